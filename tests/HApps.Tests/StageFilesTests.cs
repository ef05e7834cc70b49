using TorsaNor.Ds;
using TorsaNor.Gr;
using Xunit;

// The files the stand-in writes, read by the project's own loaders (012) and Session (011).
public class StageFilesTests
{
    [Fact]
    public void Fea_MarksEveryImagesCasesSolvedAndGivesTheOptimisedStage()
    {
        // more cases than one image takes: every image marks its own cases solved
        Model.AnalysedSession(5);
        Assert.False(LoadCaseFlags.AnyFailedFea());
        Assert.True(LoadCaseFlags.IsFeaSolved(5));
        GEngine.PartOptLoadDefault(Session.SessionDirectory);
        Assert.Equal(4, GEngine.PartOpt.NumTriangles());
    }
}
