using TorsaNor.Sys;
using Xunit;

// A helper started through PrcMng with a wrong command: the error the code reads.
public class StandInTests
{
    [Fact]
    public void MissingRequiredKey_ExitsNonZeroWithErrorLine()
    {
        string dir = Model.Imported();
        var exc = Model.Run(dir, "pt_mppreg", new[] { "Set.RelToleranceFac=1.0" });
        Assert.Contains("exited with error code: 1", exc.Message);
        Assert.Contains("Set.OperationMode", LogReader.GetFirstErrorMessage(PrcMng.ToolLoggerRecords));
    }
}
