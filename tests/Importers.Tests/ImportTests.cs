/*
 * Runs each deck importer (Dat, Fnf, Geo, Inp) on a small deck in a fresh temporary folder and
 * checks the FEMM text files it writes there. Each test builds an engine from the deck path and
 * output folder, calls ImportToFemm, then searches the mesh and load-case files for expected
 * substrings. The constructor creates the folder and Dispose deletes it recursively, so each test
 * starts empty.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

// The importers keep their log and readers in static state: one import at a time.
[CollectionDefinition("Import", DisableParallelization = true)]
public class ImportCollection { }

[Collection("Import")]
public class ImportTests : IDisposable
{
    /// <summary>
    /// The "N" format gives 32 hex digits without hyphens, so each test instance gets its own
    /// folder.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "imp" + Guid.NewGuid().ToString("N"));

    public ImportTests() { Directory.CreateDirectory(dir); }
    public void Dispose() { Directory.Delete(dir, true); }

    /// <summary>
    /// With no text, copies the named deck from the "decks" folder beside the test assembly;
    /// otherwise writes the text. File.Copy throws if that name already exists in the folder, so
    /// each name is used once per test.
    /// </summary>
    string Deck(string name, string text = null)
    {
        string p = Path.Combine(dir, name);
        if (text == null) File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "decks", name), p);
        else File.WriteAllText(p, text);
        return p;
    }

    /// <summary>
    /// Throws if the importer did not write the named file.
    /// </summary>
    string Femm(string name) { return File.ReadAllText(Path.Combine(dir, name)); }

    /// <summary>
    /// Checks for one four-node TTH4S element with the given material name and elastic modulus
    /// 210000.
    /// </summary>
    static void AssertTetra(string mesh, string material)
    {
        Assert.Contains("#Nodes {Num=4}", mesh);
        Assert.Contains("#Elements {Num=1}", mesh);
        Assert.Contains("Code=TTH4S", mesh);
        Assert.Contains("Name=" + material, mesh);
        Assert.Contains("ElaM=210000", mesh);
    }

    [Fact]
    public void Dat_ImportsDeck()
    {
        var eng = new ZenreNo.Dat.Engine(Deck("tiny.dat"), dir);
        eng.ImportToFemm();
        AssertTetra(Femm("ModelMesh.femm"), "Mat_1");
        Assert.True(File.Exists(Path.Combine(dir, "ModelGeo1.femm")));
        string lc = Femm("ModelLCase0001.femm");
        Assert.Contains("Name=LC_0001", lc);
        Assert.Contains("Status=0", lc);
        Assert.Contains("#CLoads {Num=1}", lc);
        Assert.Contains("1,-1,1,1,0,5,0,0,0", lc);
        Assert.Empty(eng.GetWarningMessages());
        Assert.Contains("END OF IMPORT.", File.ReadAllText(Path.Combine(dir, "tiny.dat.implog.txt")));
    }

    [Fact]
    public void Fnf_ImportsDeck()
    {
        new ZenreNo.Fnf.Engine(Deck("tiny.fnf"), dir).ImportToFemm();
        AssertTetra(Femm("ModelMesh.femm"), "STEEL");
        string lc = Femm("ModelLCase0001.femm");
        Assert.Contains("Name=LC_CASE1", lc);
        Assert.Contains("Code=P", lc);
        Assert.Contains("#DSLoads {Num=1}", lc);
    }

    [Fact]
    public void Geo_ImportsDeckWithCoordinateSystem()
    {
        new ZenreNo.Geo.Engine(Deck("cs.geo"), dir).ImportToFemm();
        string mesh = Femm("ModelMesh.femm");
        AssertTetra(mesh, "Mat_1");
        Assert.Contains("#CSystem {Num=1}", mesh);
        Assert.Contains("Origin=5,0,0", mesh);
        string lc = Femm("ModelLCase0001.femm");
        Assert.Contains("Name=LC_cs.geo", lc);
        Assert.Contains("Code=Acc", lc);
        Assert.Contains("DVec=0,0,-1", lc);
        // This Geo deck yields no geometry file, unlike the Dat deck.
        Assert.False(File.Exists(Path.Combine(dir, "ModelGeo1.femm")));

        // The axes are read a vector at a time, and a DND range may end in a decimal point.
        string deck = File.ReadAllText(Path.Combine(dir, "cs.geo"))
            .Replace("12, 0, 1.,0.,0., 0.,1.,0.,", "12, 0, 0.,1.,0., -1.,0.,0.,").Replace("0., 3, 1,", "0., 3., 1.,");
        new ZenreNo.Geo.Engine(Deck("rot.geo", deck), dir).ImportToFemm();
        mesh = Femm("ModelMesh.femm");
        // The expected E1 and E2 are the two vectors swapped into the deck text above.
        Assert.Contains("E1=0,1,0; E2=-1,0,0; E3=0,0,1", mesh);
    }

    [Fact]
    public void Inp_ImportsDeck()
    {
        new ZenreNo.Inp.Engine(Deck("tiny.inp"), dir).ImportToFemm();
        AssertTetra(Femm("ModelMesh.femm"), "STEEL");
        string lc = Femm("ModelLCase0001.femm");
        Assert.Contains("Name=LC_LC1", lc);
        Assert.Contains("1,-1,1,1,0,5,0,0,0", lc);
        Assert.Contains("#BCDisp {Num=3}", lc);

        // An input that ends inside a step is read to its end; one that ends inside a part
        // returns with the import's error.
        string deck = File.ReadAllText(Path.Combine(dir, "tiny.inp"));
        // Deleting the load-case file first makes the later check prove that the step.inp import
        // wrote it anew.
        File.Delete(Path.Combine(dir, "ModelLCase0001.femm"));
        // Running on a task lets Wait(20000) bound the import instead of hanging the test.
        var step = Task.Run(() => new ZenreNo.Inp.Engine(Deck("step.inp", deck.Replace("*END STEP", "")), dir).ImportToFemm());
        Assert.True(step.Wait(20000));
        Assert.Contains("Name=LC_LC1", Femm("ModelLCase0001.femm"));
        string partDeck = "*PART, NAME=P\n" + deck.Substring(0, deck.IndexOf("*STEP"));
        var part = Task.Run(() => new ZenreNo.Inp.Engine(Deck("part.inp", partDeck), dir).ImportToFemm());
        // An exception thrown inside the task comes out of Wait as an AggregateException whose
        // InnerException carries the import's message.
        Assert.Contains("No ASSEMBLY", Assert.Throws<AggregateException>(() => part.Wait(20000)).InnerException.Message);

        // A geometry export step's face set is read back with its highest surface id.
        new ZenreNo.Inp.Engine(Deck("geo.inp", deck.Replace("NAME=LC1", "NAME=LC1_EXPGEO")), dir).ImportToFemm();
        // The _EXPGEO suffix on the step name makes this import write ModelGeo1.femm, which is
        // then read.
        Assert.Equal(1, ZenreNo.Femm.FEMM.Model.GetFemmMaxSurfaceId(Path.Combine(dir, "ModelGeo1.femm")));
    }
}
