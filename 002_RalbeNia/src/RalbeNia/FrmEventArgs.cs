/*
 * Carries one log message string, and NewLogMsg is a shorthand for the constructor.
 */
namespace RalbeNia
{
public class FrmEventArgs
{
  public string LoggerMessage;

  public FrmEventArgs(string logmsg)
  {
    LoggerMessage = logmsg;
  }

  public static FrmEventArgs NewLogMsg(string msg)
  {
    FrmEventArgs e = new FrmEventArgs(msg);
    return e;
  }
}
}
