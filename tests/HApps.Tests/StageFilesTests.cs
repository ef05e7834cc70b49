using System.IO;
using TorsaNor.Ds;
using TorsaNor.Gr;
using TorsaNor.Sys;
using Xunit;

// The files the stand-in writes, read by the project's own loaders (012) and Session (011).
public class StageFilesTests
{
    [Fact]
    public void PreprocessAndFea_GiveConfiguratorShellSolvedCasesAndFields()
    {
        // more cases than one image takes: every image marks its own cases solved
        Model.AnalysedSession(5);
        GEngine.PartCfgLoad(Session.SessionDirectory);
        Assert.Equal(4, GEngine.PartCfg.NumTriangles());
        Assert.False(LoadCaseFlags.AnyFailedFea());
        Assert.True(LoadCaseFlags.IsFeaSolved(5));
        Assert.Equal(1f / 6, Session.CurrentVolumeTotal, 5);
        MxrRnval.Load(Session.SessionDirectory, Session.DsLCases);
        Assert.Equal(4, MxrRnval.GetNodeId(MxrRnval.GetLcDataIndex(1), 0));
        GEngine.PartOptLoadDefault(Session.SessionDirectory);
        Assert.Equal(4, GEngine.PartOpt.NumTriangles());
    }
}
