using System.IO;
using TorsaNor.Ds;
using TorsaNor.Sys;
using TorsaNor.Tools;
using Xunit;

// The current design window's analysis through its own code and the HApps stand-in: the
// figures the solver's results give are the ones the window shows.
public class OptDsgChainTests : System.IDisposable
{
    public void Dispose() => Ui.CloseAll();

    [Fact]
    public void CurrentDesign_AnalyzeShowsTheSolversFiguresAndReports()
    {
        Model.ModeledSession();
        Model.AddLoadCaseAndRNode();
        Sistem.InitializeMachineInfo();
        var f = Ui.Show<OptDsgFrm>();
        Assert.Equal("Ready", Ui.Run(f, "tsbAnalyze_Click"));
        Assert.True(Ui.Reported(e => e.IsUpdateNeeded()));
        var results = Ui.Get(f, "results");
        float volume = (float)Ui.Prop(results, "VolumeTotal"), mass = (float)Ui.Prop(results, "MassTotal");
        Assert.Equal(1f / 6, volume, 5);
        Assert.Equal(7.85e-9, mass / volume, 12);
        Assert.True(File.Exists(Path.Combine(Session.ReportingDirectory, "rep_mxp.shell")));
    }
}
