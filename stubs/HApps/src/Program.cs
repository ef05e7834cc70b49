// Stand-in for the HApps helper programs of RalnoVio: the mesh and solver engine (pt_mpp, pt_mppct,
// pt_mppch, pt_mppg, pt_mppq, pt_mppimp, pt_mppreg, pt_mpprm, pt_mpppat, pt_mppalg, pt_mppx,
// pt_mppcln, pt_drvsmt, pt_spp, pt_sppcfg, pt_sppg, pt_sopprm, pt_topprm, pt_expg, pt_mexp and the
// solver images pt_fea/pt_fea_it that PrcMngX starts), which are not in this tree. One plain
// program, copied under each tool name; it neither meshes nor solves. It reads <tool>_cmd.txt
// (Set.Key=Value), writes the files and the Data<Key: k><Value: v> log lines the project's own
// readers take next, and exits 0. The imported model (nodes and outer faces of ModelMesh.femm) is
// carried through; other values are neutral. A missing required key or input file: an
// Error<Msg: ...> line and exit code 1.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace HApps
{
    static class Program
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static string tool, workDir, dir;
        static string[] flagArgs;
        static Dictionary<string, string> cmd = new Dictionary<string, string>();
        static List<string> log = new List<string>();

        static int Main(string[] args)
        {
            tool = Path.GetFileNameWithoutExtension(typeof(Program).Assembly.Location);
            workDir = Directory.GetCurrentDirectory();
            string root = tool, logName = tool + "_log.txt";
            var rest = new List<string>(args);
            int image = 0, numImages = 0;
            // PrcMngX starts solver images with "<imageid> <numImages> <numCpus> <args>".
            if (args.Length >= 3 && int.TryParse(args[0], out image) && int.TryParse(args[1], out numImages) && int.TryParse(args[2], out _))
            {
                rest.RemoveRange(0, 3);
                root = SolverRoot();
                logName = root + "_log." + image.ToString("0000") + ".txt";
            }
            else image = 0;
            dir = rest.Count > 0 && Directory.Exists(rest[0]) ? rest[0] : workDir;
            flagArgs = rest.Where(a => a.StartsWith("-")).ToArray();
            int exitCode = 0;
            try
            {
                ReadCmd(Path.Combine(workDir, root + "_cmd.txt"));
                if (image > 0) Solver(image, numImages);
                else Run();
            }
            catch (Exception exc)
            {
                log.Add("Error<Msg: " + exc.Message.Replace('>', ')').Replace('\r', ' ').Replace('\n', ' ') + ">");
                exitCode = 1;
            }
            File.WriteAllLines(Path.Combine(workDir, logName), log.ToArray());
            return exitCode;
        }

        static void Run()
        {
            switch (tool)
            {
                case "pt_mpp":
                    Need("AutoGenLoadSurfaces", "AutoGenSuppSurfaces");
                    ImportModel();
                    break;
                case "pt_mppct":
                    var m = Mesh.Load(dir);
                    m.ConvertToLinear();
                    m.Save(dir);
                    break;
                case "pt_mppch":
                    Need("NumSessionLCases");
                    Mesh.Load(dir);
                    break;
                case "pt_mppg":
                    Mesh.Load(dir).SaveShell(dir);
                    break;
                case "pt_mppq":
                    Mesh.Load(dir).SaveData(dir);
                    break;
                case "pt_mppimp":
                    Need("BadQualityLimit");
                    Quality("NumActElems", "MinSiqIni", "AveSiqIni");
                    Quality(null, "MinSiq", "AveSiq");
                    Data("PassedCycles", 0);
                    Data("FailedCycles", 0);
                    break;
                case "pt_mppreg":
                    Need("OperationMode");
                    var mr = Mesh.Load(dir);
                    Data("NumDisconRegions", mr.CountRegions());
                    Data("AveSurfaceEdge", mr.AveShellEdge());
                    Data("NumConnections", 0);
                    break;
                case "pt_mpprm":
                    Need("OperationMode");
                    var mm = Mesh.Load(dir);
                    // mode 1 removes the elements of the regions (materials) in MatRegFlags; the
                    // nodes stay
                    int nrem = 0;
                    if (cmd["OperationMode"] == "1")
                    {
                        Need("MatRegFlags");
                        long rf = long.Parse(cmd["MatRegFlags"], Inv);
                        nrem = mm.Elems.RemoveAll(x => (rf & (1L << (x.Mat - 1))) != 0);
                        mm.Save(dir);
                    }
                    Data("NumRemElems", nrem);
                    Data("NumRemNodes", 0);
                    break;
                case "pt_mpppat":
                    Need("OperationMode");
                    Mesh.Load(dir);
                    Data("NumAddedSurfaces", 0);
                    break;
                case "pt_mppalg":
                    Need("ExpandBandWidth", "SmoothLevel");
                    Mesh.Load(dir);
                    break;
                case "pt_mppx":
                    Need("SelectionMode");
                    var mx = Mesh.Load(dir);
                    float[] e = mx.EdgeStats();
                    Data("MinEdgeLength", e[0]);
                    Data("MaxEdgeLength", e[1]);
                    Data("AveEdgeLength", e[2]);
                    Data("TotalDivCount", 0);
                    break;
                case "pt_mppcln":
                    Need("MaxCleanCycles");
                    Mesh.Load(dir);
                    break;
                case "pt_drvsmt":
                    if (!cmd.ContainsKey("AnalysisOnly")) Need("IntensityFactor", "CenteringFactor");
                    Data("Volume", Mesh.Load(dir).Volume());
                    Quality("NumActElems", "MinActSiq", "AveActSiq");
                    break;
                case "pt_spp":
                    Need("LCases.Count");
                    Mesh.Load(dir);
                    break;
                case "pt_sppcfg":
                    Need("Configs.1.IdKey");
                    Mesh.Load(dir);
                    break;
                case "pt_sopprm":
                    Need("IntensityFactor", "LocalizationFactor");
                    Mesh.Load(dir);
                    break;
                case "pt_topprm":
                    Need("RunCmn.OpActBandWidth", "RunCmn.OpActTParLimit", "RunCmn.OpConvToler");
                    Mesh.Load(dir);
                    break;
                case "pt_expg":
                    Need("MatRegFlags");
                    Mesh.Load(dir).SaveSurface(dir, long.Parse(cmd["MatRegFlags"], Inv));
                    break;
                case "pt_sppg":
                    Sppg();
                    break;
                case "pt_mexp":
                    Need("MexFileName");
                    Mesh.Load(dir).SaveInp(cmd["MexFileName"] + ".inp", Flag("ExportMesh"));
                    break;
                default:
                    throw new Exception("Unknown tool " + tool + ".");
            }
        }

        // Writes the files the viewer stages read: -exp the export surface, -cfg the configurator
        // shell, -com the optimised shell with (zero) default fields.
        static void Sppg()
        {
            var m = Mesh.Load(dir);
            if (flagArgs.Contains("-exp"))
            {
                if (!File.Exists(Path.Combine(dir, "mxr.surface"))) m.SaveSurface(dir, 0);
            }
            else if (flagArgs.Contains("-cfg"))
                m.SaveStageShell(Path.Combine(dir, "mxp.shell"), 0);
            else if (flagArgs.Contains("-com"))
            {
                Need("MatRegFlags");
                m.SaveStageShell(Path.Combine(dir, "mxr.shell"), long.Parse(cmd["MatRegFlags"], Inv));
                foreach (var f in new[] { "mxr.ndis", "mxr.nams", "mxr.negm" })
                    Bin.Write(Path.Combine(dir, f), w => Bin.Floats(w, new float[m.Nodes.Count]));
            }
            else throw new Exception("Missing argument -exp, -cfg or -com.");
        }

        static void ImportModel()
        {
            string femm = Path.Combine(dir, "ModelMesh.femm");
            if (!File.Exists(femm)) throw new Exception("Missing file ModelMesh.femm.");
            var m = Mesh.FromFemm(femm);
            m.Save(dir);
            m.SaveShell(dir);
            m.SaveData(dir);
            m.SaveLCases(dir);
            m.SavePatches(dir);
        }

        // Neutral element quality: every active element counts as perfect (1.0).
        static void Quality(string countKey, string minKey, string aveKey)
        {
            var m = Mesh.Load(dir);
            if (countKey != null) Data(countKey, m.Elems.Count);
            Data(minKey, 1f);
            Data(aveKey, 1f);
        }

        static void Solver(int image, int numImages)
        {
            var m = Mesh.Load(dir);
            string lcf = Path.Combine(dir, "mxr.lcflags");
            if (!File.Exists(lcf)) throw new Exception("Missing file mxr.lcflags.");
            float volume = m.Volume();
            // reference nodes as pt_spp got them (Set.RNodes.N.NodeId), with zero values
            var spp = new Dictionary<string, string>(cmd);
            cmd.Clear();
            ReadCmd(Path.Combine(dir, "pt_spp_cmd.txt"));
            var rnodes = cmd.Where(kv => kv.Key.StartsWith("RNodes.") && kv.Key.EndsWith(".NodeId")).Select(kv => int.Parse(kv.Value, Inv)).ToList();
            cmd = spp;
            // Each image takes the cases id = image, image + numImages, ...; the combined flag
            // file is updated under an exclusive lock, one image at a time.
            var solved = new List<int>();
            int n = 0;
            Lcflags(lcf, (flags, fac) =>
            {
                n = flags.Length;
                for (int id = image; id <= n; id += numImages)
                    if ((flags[id - 1] & 1) != 0 && (flags[id - 1] & 4) == 0) solved.Add(id);
            });
            foreach (int id in solved)
            {
                string s = id.ToString("0000");
                float[] zero = new float[m.Nodes.Count];
                Bin.Write(Path.Combine(dir, "mxr.comval." + s), w =>
                {
                    w.Write(id); w.Write(0); w.Write(0); w.Write(0f);
                    w.Write(volume); w.Write(volume * m.Density); w.Write(volume);
                    Bin.Raw(w, new float[7]);
                });
                Bin.Write(Path.Combine(dir, "mxr.rnval." + s), w =>
                {
                    w.Write(rnodes.Count);
                    foreach (int node in rnodes) { w.Write(node); Bin.Raw(w, new float[5]); }
                });
                Bin.Write(Path.Combine(dir, "mxr.sstate." + s), w => { w.Write(1); w.Write(3 * zero.Length); Bin.Raw(w, new float[3 * zero.Length]); });
                foreach (var f in new[] { "mxr.disval.", "mxr.amsval.", "mxr.egmval." })
                    Bin.Write(Path.Combine(dir, f + s), w => Bin.Floats(w, zero));
                Bin.Write(Path.Combine(dir, "mxr.lcflags." + s), w => { w.Write(id); w.Write(3); });
            }
            // the default fields of the optimised stage (mxr.shell, mxr.ndis/nams/negm)
            if (image == 1)
            {
                m.SaveStageShell(Path.Combine(dir, "mxr.shell"), 0);
                foreach (var f in new[] { "mxr.ndis", "mxr.nams", "mxr.negm" })
                    Bin.Write(Path.Combine(dir, f), w => Bin.Floats(w, new float[m.Nodes.Count]));
            }
            Lcflags(lcf, (flags, fac) =>
            {
                foreach (int id in solved) { flags[id - 1] |= 2; fac[id - 1] = 1f; }
            });
        }

        // Reads mxr.lcflags (int n, n flags, n factors), lets the action change it, writes it back;
        // one image at a time, under the lock file mxr.lcflags.lock (created exclusively). A lock
        // left by a killed image is taken over after 10 s.
        static void Lcflags(string path, Action<int[], float[]> action)
        {
            string lockPath = path + ".lock";
            for (int attempt = 0; ; attempt++)
            {
                FileStream lck;
                try { lck = new FileStream(lockPath, FileMode.CreateNew, FileAccess.Write, FileShare.None); }
                catch (IOException)
                {
                    if (attempt == 400) File.Delete(lockPath);
                    System.Threading.Thread.Sleep(25);
                    continue;
                }
                try
                {
                    int n;
                    int[] flags;
                    float[] fac;
                    using (var br = new BinaryReader(File.OpenRead(path)))
                    {
                        n = br.ReadInt32();
                        flags = new int[n];
                        fac = new float[n];
                        for (int i = 0; i < n; i++) flags[i] = br.ReadInt32();
                        for (int i = 0; i < n; i++) fac[i] = br.ReadSingle();
                    }
                    action(flags, fac);
                    Bin.Write(path, w =>
                    {
                        w.Write(n);
                        foreach (int f in flags) w.Write(f);
                        Bin.Raw(w, fac);
                    });
                    return;
                }
                finally
                {
                    lck.Dispose();
                    File.Delete(lockPath);
                }
            }
        }

        // The log of a solver image is named from the tool root without the mode decoration, the
        // same root as its command file.
        static string SolverRoot()
        {
            for (string r = tool; r.Length > 0; r = r.Substring(0, r.Length - 1))
                if (File.Exists(Path.Combine(workDir, r + "_cmd.txt"))) return r;
            return tool;
        }

        static void ReadCmd(string path)
        {
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int eq = line.IndexOf('=');
                if (!line.StartsWith("Set.") || eq < 0) continue;
                cmd[line.Substring(4, eq - 4).Trim()] = line.Substring(eq + 1).Trim();
            }
        }

        static void Need(params string[] keys)
        {
            foreach (string k in keys)
                if (!cmd.ContainsKey(k)) throw new Exception("Missing command key Set." + k + " in " + tool + "_cmd.txt.");
        }

        static bool Flag(string key) { return cmd.TryGetValue(key, out string v) && v != "0" && v.ToLowerInvariant() != "false"; }

        static void Data(string key, int value) { log.Add("Data<Key: " + key + "><Value: " + value.ToString(Inv) + ">"); }
        static void Data(string key, float value) { log.Add("Data<Key: " + key + "><Value: " + value.ToString("R", Inv) + ">"); }
    }

    static class Bin
    {
        public static void Write(string path, Action<BinaryWriter> body)
        {
            using (var bw = new BinaryWriter(File.Create(path))) body(bw);
        }

        // int count, then the floats
        public static void Floats(BinaryWriter w, float[] values)
        {
            w.Write(values.Length);
            Raw(w, values);
        }

        public static void Raw(BinaryWriter w, float[] values)
        {
            foreach (float v in values) w.Write(v);
        }
    }
}
