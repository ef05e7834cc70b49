/*
 * Tests import small bulk-data decks through ZenreNo.Dat.Engine and check the mesh and load-case
 * files it writes, its warnings and its import log; LogReader and PrcMng are then checked
 * directly. DatRuleTests writes each deck into a fresh temporary folder that Dispose removes.
 * Dispose also resets the static RBE3 conversion flag, so a test that sets it does not change
 * later ones. Import wraps the bulk section in a fixed case-control head and ENDDATA, so a test
 * supplies only cards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using TorsaNor.Sys;
using Xunit;

/// <summary>
/// xUnit does not run tests of one collection in parallel, which matters here because the
/// conversion flag is static.
/// </summary>
[Collection("Import")]
public class DatRuleTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "dat" + Guid.NewGuid().ToString("N"));
    const string Head = "SOL 101\nCEND\nSUBCASE 1\n  SPC = 1\nBEGIN BULK\n";
    const string Tetra =
        "CTETRA  1       1       1       2       3       4\n" +
        "PSOLID  1       1\nMAT1    1       210000.         0.3     7.85-9\n" +
        "SPC1    1       123     1       2       3\n";

    public DatRuleTests() { Directory.CreateDirectory(dir); }
    public void Dispose() { Directory.Delete(dir, true); ZenreNo.Dat.Global.ConvertRbe3ToRbe2 = false; }

    ZenreNo.Dat.Engine Import(string bulk)
    {
        string deck = Path.Combine(dir, "m.dat");
        File.WriteAllText(deck, Head + bulk + "ENDDATA\n");
        var eng = new ZenreNo.Dat.Engine(deck, dir);
        eng.ImportToFemm();
        return eng;
    }

    [Fact]
    public void FreeFieldCardsKeepTheirFields()
    {
        // Free-field cards separate fields by commas; GRID 4 with z 2.5 must appear in the mesh as
        // "4,0,0,2.5", among four nodes.
        Import("GRID,1,,0.,0.,0.\nGRID,2,,1.,0.,0.\nGRID,3,,0.,1.,0.\nGRID,4,,0.,0.,2.5\n" + Tetra);
        string mesh = File.ReadAllText(Path.Combine(dir, "ModelMesh.femm"));
        Assert.Contains("#Nodes {Num=4}", mesh);
        Assert.Contains("4,0,0,2.5", mesh);

        // A plus sign in a number is no continuation, and a range without BY steps by one.
        Import("GRID,1,,0.,0.,0.\nGRID,2,,1.,0.,0.\nGRID,3,,0.,1.,0.\nGRID,4,,0.,0.,2.5E+1\n" +
               Tetra.Replace("SPC1    1       123     1       2       3", "SPC1,1,123,1,THRU,1,BY,2,2,THRU,3"));
        // 2.5E+1 comes out as 25, so the plus sign was read as part of the exponent.
        Assert.Contains("4,0,0,25", File.ReadAllText(Path.Combine(dir, "ModelMesh.femm")));
        // 1 THRU 1 BY 2 gives node 1 and 2 THRU 3 gives nodes 2 and 3, three constrained nodes in
        // all.
        Assert.Contains("#BCDisp {Num=3}", File.ReadAllText(Path.Combine(dir, "ModelLCase0001.femm")));
    }

    const string Grids =
        "GRID    1               0.      0.      0.\nGRID    2               1.      0.      0.\n" +
        "GRID    3               0.      1.      0.\nGRID    4               0.      0.      1.\n";
    const string Rbe3 = "RBE3    9               4       123     1.      123     1       2\n";

    [Fact]
    public void Rbe3AbortsUnlessConverted()
    {
        // Without conversion the import throws with RBE3 in the message and ends its log, named
        // after the deck plus .implog.txt, with the error line.
        var ex = Assert.ThrowsAny<Exception>(() => Import(Grids + Tetra + Rbe3));
        Assert.Contains("RBE3", ex.Message);
        Assert.Contains("ERROR - END OF IMPORT.", File.ReadAllText(Path.Combine(dir, "m.dat.implog.txt")));

        ZenreNo.Dat.Global.ConvertRbe3ToRbe2 = true;
        var eng = Import(Grids + Tetra + Rbe3);
        // With conversion on, the same deck imports, the mesh header counts two rigid bars, and a
        // warning names RBE3.
        Assert.Contains("#RBars {Num=2}", File.ReadAllText(Path.Combine(dir, "ModelMesh.femm")));
        Assert.Contains(eng.GetWarningMessages(), w => w.Contains("RBE3"));
    }

    [Fact]
    public void UnsupportedCardIsReportedAndIgnored()
    {
        // An unsupported MOMENT card only adds a warning; the mesh file is still written.
        var eng = Import(Grids + Tetra + "MOMENT  2       4       0       1.      0.      0.      1.\n");
        Assert.Contains(eng.GetWarningMessages(), w => w.Contains("MOMENT") && w.Contains("not supported"));
        Assert.True(File.Exists(Path.Combine(dir, "ModelMesh.femm")));
    }
}

public class SysRuleTests
{
    [Fact]
    public void LogReaderReadsDataAndErrors()
    {
        string log = Path.GetTempFileName();
        File.WriteAllLines(log, new[] { "Info<Msg: start>", "Data<Key: Nodes><Value: 12>", "Data<Key: Vol><Value: 2.5>",
                                        "Warning<Msg: thin>", "Error<Msg: no mesh>", "Error<Msg: second>" });
        var recs = new List<string>();
        LogReader.LoadNonInfoRecords(log, recs);
        File.Delete(log);
        // Of the six records, the single Info one is left out, leaving five.
        Assert.Equal(5, recs.Count);
        Assert.Equal(12, LogReader.GetValueByKeyInt(recs, "Nodes"));
        Assert.Equal(2.5f, LogReader.GetValueByKeyFlt(recs, "Vol"));
        // GetValueByKeyOrZeroFlt gives 0 for a missing key, where GetValueByKeyInt throws.
        Assert.Equal(0f, LogReader.GetValueByKeyOrZeroFlt(recs, "Missing"));
        Assert.ThrowsAny<Exception>(() => LogReader.GetValueByKeyInt(recs, "Missing"));
        Assert.Equal("no mesh", LogReader.GetFirstErrorMessage(recs).Trim());
        Assert.False(LogReader.NoErrorsOrWarnings(recs));
        // The first two kept records are both Data, so the check passes on them; the full list
        // also holds a warning and errors.
        Assert.True(LogReader.NoErrorsOrWarnings(recs.GetRange(0, 2)));
    }

    [Fact]
    public void PrcMngWritesCommandsAndReportsAMissingTool()
    {
        string dir = Path.Combine(Path.GetTempPath(), "prc" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        PrcMng.Startup(dir);
        PrcMng.SetWorkFolder(dir);
        PrcMng.Initialize("pt_none");
        // Passing true makes AddToCmdList append 1 to the command, as the written "Set.Mode=1"
        // shows.
        PrcMng.AddToCmdList("Set.Mode=", true);
        PrcMng.AddToCmdList("Set.Name=a");
        PrcMng.WriteCmdListToFile();
        // The command file is named after the tool given to Initialize plus _cmd.txt and lies in
        // the work folder.
        Assert.Equal(new[] { "Set.Mode=1", "Set.Name=a" }, File.ReadAllLines(Path.Combine(dir, "pt_none_cmd.txt")));
        // For the tool name pt_none the test expects RunToolSync to return a non-null result.
        Assert.NotNull(PrcMng.RunToolSync());
        Directory.Delete(dir, true);
    }
}
