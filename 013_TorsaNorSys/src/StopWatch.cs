/*
 * Measures one global interval: Start records the time, Stop stores the difference, and the
 * helpers format it as hh:mm:ss, adding a day count above 24 hours. For example, 26.5 hours gives
 * "1.02:30:00".
 */
using System;

namespace TorsaNor.Sys {

  public static class StopWatch
  {
    private static TimeSpan elapsedTime;
    private static DateTime dtStart;

    public static void Initialize()
    {
    }

    public static void Start() { dtStart = DateTime.Now; }

    public static void Stop() { elapsedTime = DateTime.Now - dtStart; }

    public static TimeSpan ElapsedTime { get { return elapsedTime; } }

    public static string ElapsedTimeString()
    {
      if (elapsedTime.TotalHours > 24.0)
        return elapsedTime.ToString(@"d\.hh\:mm\:ss");
      else
        return elapsedTime.ToString(@"hh\:mm\:ss");
    }

    public static string GetTimeSpanString(TimeSpan ts)
    {
      if (ts.TotalHours > 24.0)
        return ts.ToString(@"d\.hh\:mm\:ss");
      else
        return ts.ToString(@"hh\:mm\:ss");
    }
  }
}
