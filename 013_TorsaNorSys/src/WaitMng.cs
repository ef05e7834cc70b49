/*
 * Returns an already started task that sleeps on a pool thread (50 ms by default) and then yields
 * 0. The delay passes through a static field that Wait reads when the task runs.
 */
using System.Threading;
using System.Threading.Tasks;

namespace TorsaNor.Sys
{
  public class WaitMng
  {
    private static int waitIntervalMiliseconds;

    public static Task<int> WaitAsync()
    {
      waitIntervalMiliseconds = 50;

      Task<int> Task1 = new Task<int>(() => Wait());
      Task1.Start();
      return Task1;
    }

    public static Task<int> WaitAsync( int miliseconds )
    {
      waitIntervalMiliseconds = miliseconds;
    
      Task<int> Task1 = new Task<int>(() => Wait());
      Task1.Start();
      return Task1;
    }

    private static int Wait()
    {
      Thread.Sleep(waitIntervalMiliseconds);

      return 0;
    }
  }
}
