using System;
using System.IO;
using System.Linq;
using TorsaNor.Gr;
using Xunit;

namespace Gr.Tests
{
    // Writes the small binary stage files the Part readers take, in their documented layouts, and
    // reads back the XOBJ of the shown stage.
    static class Files
    {
        public static string NewDir()
        {
            var d = Path.Combine(Path.GetTempPath(), "grtests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            return d;
        }

        static void Write(string path, Action<BinaryWriter> body)
        {
            using (var bw = new BinaryWriter(File.Create(path))) body(bw);
        }

        // mxm.mmetr: Cx, Cy, Cz, ScF, LenX, LenY, LenZ
        public static void Metrics(string dir, float cx, float cy, float cz, float scf)
        {
            Write(Path.Combine(dir, "mxm.mmetr"), bw => { foreach (var f in new[] { cx, cy, cz, scf, 4f, 4f, 0f }) bw.Write(f); });
        }

        // faces: { matid (1-based), flags, i1, i2, i3 (1-based) }
        static void Faces(BinaryWriter bw, int[][] faces)
        {
            bw.Write(faces.Length);
            foreach (var f in faces)
            {
                bw.Write((short)f[0]); bw.Write((short)f[1]);
                bw.Write(f[2]); bw.Write(f[3]); bw.Write(f[4]);
            }
        }

        // mxm.mshell + mx.nodes (model stage)
        public static void Model(string dir, int[][] faces, float[][] nodes)
        {
            Write(Path.Combine(dir, "mxm.mshell"), bw => Faces(bw, faces));
            Write(Path.Combine(dir, "mx.nodes"), bw =>
            {
                bw.Write(1); bw.Write(nodes.Length);
                foreach (var n in nodes) { bw.Write(n[0]); bw.Write(n[1]); bw.Write(n[2]); }
            });
        }

        // mxp.shell, rep_mxp.shell, mxr.shell: faces, then vertices { map entry, x, y, z }
        public static void Shell(string path, int[][] faces, float[][] vertices, int[] map)
        {
            Write(path, bw =>
            {
                Faces(bw, faces);
                bw.Write(vertices.Length);
                for (int i = 0; i < vertices.Length; i++)
                {
                    bw.Write(map[i]); bw.Write(vertices[i][0]); bw.Write(vertices[i][1]); bw.Write(vertices[i][2]);
                }
            });
        }

        // result files (rep_mxr.ndis, mxr.ndis, ...): count, values
        public static void Values(string path, params float[] values)
        {
            Write(path, bw => { bw.Write(values.Length); foreach (var v in values) bw.Write(v); });
        }

        // the shown stage written to an XOBJ file: its lines that start with prefix
        public static string[] SavedXobj(string dir, string prefix)
        {
            var f = Path.Combine(dir, "shown.xobj");
            Assert.True(GEngine.SaveCurrentToXobj(f));
            return File.ReadAllLines(f).Where(l => l.StartsWith(prefix)).ToArray();
        }

        // mxr.surface: 8 header floats, n, n x (feature, flags, x, y, z), t, t x 3 indices (1-based)
        public static void Surface(string dir, float[][] vertices, short[] flags, int[][] triangles)
        {
            Write(Path.Combine(dir, "mxr.surface"), bw =>
            {
                for (int i = 0; i < 8; i++) bw.Write(0f);
                bw.Write(vertices.Length);
                for (int i = 0; i < vertices.Length; i++)
                {
                    bw.Write((short)0); bw.Write(flags[i]);
                    bw.Write(vertices[i][0]); bw.Write(vertices[i][1]); bw.Write(vertices[i][2]);
                }
                bw.Write(triangles.Length);
                foreach (var t in triangles) { bw.Write(t[0]); bw.Write(t[1]); bw.Write(t[2]); }
            });
        }
    }
}
