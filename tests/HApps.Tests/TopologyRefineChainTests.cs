/*
 * Tests drive the topology run window and the model-stage refinement window through Ui, which
 * calls their click handlers by name and pumps messages until the tool status leaves Running. Each
 * topology test builds a modeled session with a load case and sets the cycle count. It then checks
 * the cycles file in the reporting directory, the update-needed events and the command file in the
 * session directory. Dispose closes every form so that no window carries over to the next test.
 */
using System.IO;
using System.Linq;
using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Tools;
using Xunit;

// The topology run and the model-stage refinement through their own code and the HApps stand-in.
public class TopologyRefineChainTests : System.IDisposable
{
    public void Dispose() => Ui.CloseAll();

    static RunTOpFrm TopologyRun(int cycles)
    {
        Model.ModeledSession();
        Model.AddLoadCaseAndRNode();
        Sistem.InitializeMachineInfo();
        var f = Ui.Show<RunTOpFrm>();
        ((System.Windows.Forms.NumericUpDown)Ui.Get(f, "spCycles")).Value = cycles;
        return f;
    }

    /// <summary>
    /// Each line of the cycles file starts with its cycle number before the first ';', which the
    /// tests read by splitting.
    /// </summary>
    static string[] CycleLines() => File.ReadAllLines(Path.Combine(Session.ReportingDirectory, Session.CyclesFileName));

    [Fact]
    public void TopologyRun_RecordsEachCycleAndRaisesUpdateNeeded()
    {
        var f = TopologyRun(3);
        Assert.Equal("Ready", Ui.Run(f, "tsbRun_Click"));
        Assert.Equal(3, Session.TotalCyclesCount);
        // the analysed start design (cycle 0), then one line and one update per cycle
        Assert.Equal(new[] { "0", "1", "2", "3" }, CycleLines().Select(l => l.Split(';')[0]));
        Assert.Equal(4, Ui.Events.Count(e => e.IsUpdateNeeded()));
        Assert.True(File.Exists(Path.Combine(Session.SessionDirectory, "pt_topprm_cmd.txt")));
    }

    [Fact]
    public void TopologyRun_StopEndsTheRunAfterTheCurrentCycle()
    {
        var f = TopologyRun(5);
        // The stop handler runs inside the update event raised when the count reaches 2, so the
        // run ends there. The file then holds lines for cycles 0, 1 and 2, three in all.
        f.RequestAction += (s, e) => { if (e.IsUpdateNeeded() && Session.TotalCyclesCount == 2) Ui.Run(f, "tsbStop_Click"); };
        Ui.Run(f, "tsbRun_Click");
        Ui.Until(() => Ui.Status(f) == "Ready");
        Assert.Equal(2, Session.TotalCyclesCount);
        Assert.Equal(3, CycleLines().Length);
    }

    [Fact]
    public void FeaRefine_AnalyzeShowsTheHelpersEdgeFiguresThenRefines()
    {
        Model.ModeledSession();
        var f = Ui.Show<FeaRefineFrm>();
        ((System.Windows.Forms.CheckedListBox)Ui.Get(f, "chbMaterials")).SetItemChecked(0, true);
        Assert.Equal("Ready", Ui.Run(f, "tsbAnalyze_Click"));
        object results = Ui.Get(f, "results");
        Assert.Equal(1f, Ui.Prop(results, "MinEdgeLength"));
        // The largest edge length is compared with the square root of two to five decimal places.
        Assert.Equal((float)System.Math.Sqrt(2), (float)Ui.Prop(results, "MaxEdgeLength"), 5);
        Assert.Contains("Set.MatRegFlags=1", File.ReadAllLines(Path.Combine(Session.SessionDirectory, "pt_mppx_cmd.txt")));
        Assert.Equal("Ready", Ui.Run(f, "tsbRefine_Click"));
        Assert.True(Ui.Reported(e => e.IsSuccess()));
        Assert.Empty(Ui.Messages);
    }
}
