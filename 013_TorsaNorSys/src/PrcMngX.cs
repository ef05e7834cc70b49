/*
 * Runs an external tool as several parallel processes ("images") in one working directory,
 * collects their log files and exit codes, and times the runs to choose between direct and
 * iterative solver modes. The call order is: Startup sets the folders and the check interval;
 * Initialize picks the tool and resets the lists; AddArgument and AddToCmdList build the inputs;
 * WriteCmdListToFile writes them; RunToolSync launches the processes and waits. TryKillProcess can
 * be called while a run is going; it sets a flag that RunToolSync reports as an ExceptionAbort.
 * All state is static, so the class holds the state of one run at a time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Threading.Tasks;
using System.Diagnostics;

namespace TorsaNor.Sys {
  public class PrcMngX {

    private static string toolNameRoot;   // dorvavel, grad2d, grad3d, pro etc.
    private static string toolExecutable;   // file name of executable used in analysis
    private static string executableDirectory;   // file directory of executable used in analysis

    private static string workingDirectory;   // working directory of current analysis

    /// <summary>
    /// Caps Parallel.For concurrency at numberImages; Initialize sets the cap.
    /// </summary>
    private static ParallelOptions parOptions = new ParallelOptions();

    private static string commandsPathFileName;
    private static List<string> commandFileLines = new List<string>();

    private static List<string> loggerFileLines = new List<string>();
    private static List<int> processIdList = new List<int>();
    private static List<int> processExitCodes = new List<int>();
    private static int numberImages;
    private static int numberCpus;
    private static bool processKillFlag;
    private static bool processKillAllowed;

    private static bool lowerPriority;
    private static string commandArguments;

    // class globals to be used (kept for comparisons) during adaptive algorithm change in GQ and Vsh
    // main algorithm is direct, but with time check iteration is used in some cases unless is slower than direct

    private static bool isDirectMode;            // is isDirectMode analysis
    private static double processRunTimeIter;       // seconds required to execute last iteration mode analysis
    private static double processRunTimeDir;        // seconds required to execute last direct mode analysis
    private static int processRunCount;          // to avoid time check after each analyis

    private static int processCheckInterval;                 // analysis interval between (time) checks if iteration is faster than direct
    private static int processCheckIntervalBase;             // process check base interval

    public static List<string> ToolLoggerRecords { get { return loggerFileLines; } }

    public static int GetLogValueInt(string key)
    {
      return LogReader.GetValueByKeyInt(loggerFileLines, key);
    }

    public static float GetLogValueFlt(string key)
    {
      return LogReader.GetValueByKeyFlt(loggerFileLines, key);
    }

    /// <summary>
    /// Searches only the lines that LogReader treats as table data.
    /// </summary>
    public static bool LogContainsKey(string key)
    {
      foreach (string line in loggerFileLines)
        if (LogReader.IsTableData(line))
          if (LogReader.ContainsKey(line, key))
            return true;

      return false;
    }

    public static void SetLowerPriority( bool setlower )
    { lowerPriority = setlower; }

    /// <summary>
    /// Resets the mode timings and the run counter, so SuggestSolverMode starts again from direct
    /// mode.
    /// </summary>
    public static void Startup(string exedir, string workdir, int checkintervalbase)
    {
      executableDirectory = exedir;
      workingDirectory = workdir;

      processRunTimeIter   = 0;
      processRunTimeDir    = 0;
      processRunCount      = 0;

      processCheckIntervalBase = checkintervalbase;
      processCheckInterval     = processCheckIntervalBase;
    }

    /// <summary>
    /// After a kill this must be called, or every later RunToolSync returns an abort at once.
    /// </summary>
    public static void ClearFlags()
    {
      processKillFlag = false;
    }

    /// <summary>
    /// Returns any nonzero requested mode unchanged. For mode 0 it decides whether the next run
    /// should try mode 1. With no direct timing yet it returns 0. With no iteration timing yet it
    /// returns 1 once processRunCount reaches the interval. If iteration was faster, it returns 1.
    /// Otherwise the interval grows with how much slower iteration was. Example: base 10, direct 4
    /// s, iteration 7 s. Since 7 &gt; 6 (1.5×4) but 7 is not &gt; 8, the interval becomes 50, so
    /// mode 1 is tried again only after 50 timed runs.
    /// </summary>
    public static int SuggestSolverMode( int cursolvermode )
    {
      if ( cursolvermode != 0)
        return cursolvermode;
      
      if (processRunTimeDir == 0)
        return 0;
      
      if (processRunTimeIter == 0)
      {
        if (processRunCount < processCheckInterval)
          return 0;
        else
        { 
          // Resetting the counter restarts the wait for the next trial of iteration mode.
          processRunCount = 0;
          return 1;
        }
      }
      
      if (processRunTimeIter < processRunTimeDir)
      {
        processRunCount = 0;
        return 1;
      }
      else if (processRunTimeIter > 2 * processRunTimeDir )
         processCheckInterval = processCheckIntervalBase * 100;
      else if (processRunTimeIter > 1.5 * processRunTimeDir)
        processCheckInterval = processCheckIntervalBase * 5;
      else if (processRunTimeIter > 1.2 * processRunTimeDir)
        processCheckInterval = processCheckIntervalBase * 2;
      else 
         processCheckInterval = processCheckIntervalBase;

      if (processRunCount < processCheckInterval)
        return 0;
      else
      { 
        processRunCount = 0;
        return 1;
      }
    }

    #region Run specific functions
    /// <summary>
    /// Requesting 8 images on 4 physical cores gives 4 processes. An empty toolNameExt marks direct
    /// mode, which decides which timing slot RunToolSync fills.
    /// </summary>
    public static void Initialize(int numimages, string toolName, string toolNameExt)
    {

      numberCpus = Sistem.MachineNumPhysicalCores;

      numberImages = System.Math.Min(numimages, numberCpus);   // no more threads than processor cores

      parOptions.MaxDegreeOfParallelism = numberImages;

      toolNameRoot = toolName;
      toolExecutable = toolNameRoot + toolNameExt + ".exe";
      isDirectMode = toolNameExt == string.Empty;

      commandsPathFileName = Path.Combine(workingDirectory, toolNameRoot + "_cmd.txt");

      processKillAllowed = true;
      lowerPriority = true;   // default
      commandArguments = string.Empty;

      commandFileLines.Clear();
      loggerFileLines.Clear();
      processIdList.Clear();
      processExitCodes.Clear();
    }

    /// <summary>
    /// Each argument is trimmed, wrapped in double quotes and joined with spaces. For example, " a
    /// b " and then "c" give "a b" "c" with their quotes kept.
    /// </summary>
    public static void AddArgument(string arg)
    {
      string quotedarg = "\"" + arg.Trim() + "\"";

      if (commandArguments == string.Empty)
        commandArguments = quotedarg;
      else
        commandArguments = commandArguments + " " + quotedarg;
    }

    public static void AddToCmdList(String line)
    { commandFileLines.Add(line); }

    public static void AddToCmdList(List<string> lines)
    { commandFileLines.AddRange(lines); }

    /// <summary>
    /// Appends a 1 or 0 flag digit, e.g. line "X" becomes "X1" when the flag is true.
    /// </summary>
    public static void AddToCmdList(String line, bool flag)
    {
      if (flag)
        commandFileLines.Add(line + "1");
      else
        commandFileLines.Add(line + "0");
    }

    public static void WriteCmdListToFile()
    {
      File.WriteAllLines(commandsPathFileName, commandFileLines.ToArray());    
    }

    /// <summary>
    /// Writes the given list and leaves commandFileLines unchanged.
    /// </summary>
    public static void WriteCmdListToFile(List<string> cmdLinesList)
    {
      File.WriteAllLines(commandsPathFileName, cmdLinesList.ToArray());
    }
   #endregion Run specific functions

    public static string ToolExecutable() // debug only
    { return toolExecutable; }

    #region Run Tool
    /// <summary>
    /// Returns null on success or an Exception object instead of throwing one. Image ids run from 1
    /// to numberImages, and each process gets "id count cores" followed by commandArguments. For
    /// example, image 2 of 4 on 8 cores gets "2 4 8 …".
    /// </summary>
    public static Exception RunToolSync(bool timing)
    {
      // Checking before launch means an abort requested between runs also stops the next run.
      if (processKillAllowed & processKillFlag)
        return new ExceptionAbort
          ("Warning. Processing was aborted due to a user request. Current state might be invalid.");

      processIdList.Clear();
      processExitCodes.Clear();
      // -1 marks a slot with no live process or no exit code yet. TryKillProcess skips these
      // slots, and an image that never reports an exit code is treated as failed below.
      for (int i = 0; i < numberImages; i++)
      {
        processIdList.Add(-1);
        processExitCodes.Add(-1);
      }

      DateTime t1 = DateTime.Now;

      ParallelLoopResult lpr = Parallel.For(1, numberImages + 1, parOptions,
              (int imageid, ParallelLoopState state) =>
      {

        try
        {
          using (Process p = new Process())
          {
            // remove previously created image logger file
            string imageloggerfilename = ImageLoggerFileName(imageid);

            // Deleting the old log stops a stale file from being read as this run's output.
            if (File.Exists(imageloggerfilename))
              File.Delete(imageloggerfilename);

            // Prepare the process to run
            p.StartInfo.FileName = Path.Combine(executableDirectory, toolExecutable);
            p.StartInfo.WorkingDirectory = workingDirectory;

            p.StartInfo.Arguments = imageid.ToString() + " " +
                                    numberImages.ToString() + " " +
                                    numberCpus.ToString() + " " +
                                    commandArguments;

            // Start the process
            p.Start();

            // run will imediately fail if toool already existed with zero exitcode so keep reorder
            processIdList[imageid - 1] = p.Id;

            // A failed priority change is ignored, for example when the process has already
            // exited.
            if (lowerPriority)
            {
              try
              {
                p.PriorityClass = ProcessPriorityClass.BelowNormal;
              }
              catch
              {
              }
            }

            // Wait for the process to finish
            p.WaitForExit();

            processExitCodes[imageid - 1] = p.ExitCode;   // index start with 0 while id starts with 1
            // Clearing the id tells TryKillProcess this process no longer needs killing.
            processIdList[imageid - 1] = -1;
          }
        }
        catch
        {
          // Any failure in an image (delete, start or wait) stops the remaining iterations, and
          // that image's exit code stays -1.
          state.Stop();
        }
        
      });

      // This is the wall-clock time of all images together.
      TimeSpan res = DateTime.Now - t1;
      double secs = res.TotalSeconds;  // seconds required to execute previous mode analysis

      if (!lpr.IsCompleted)
        Logger.AddErrRecord("The following tool ended with an error: [" + toolNameRoot + ".exe]");

      // Logs are loaded even after a failure so that diagnostics are available. loggerFileLines is
      // only cleared by Initialize, so records from repeated runs accumulate.
      for (int i = 1; i < numberImages + 1; i++)
        LogReader.LoadNonInfoRecords(ImageLoggerFileName(i), loggerFileLines);

      // The first nonzero exit code decides the result. It becomes an abort if a kill was
      // requested, and a tool error carrying the code otherwise.
      for ( int i=1; i<numberImages+1; i++)  
        if ( processExitCodes[i-1] != 0 )
        { 
          if ( processKillAllowed & processKillFlag)
            return new ExceptionAbort
               ("Warning. Processing was aborted due to a user request. Current state might be invalid.");
          else
            return new Exception("The " + toolNameRoot + " tool exited with error code: " +  processExitCodes[i-1].ToString() + ".");
        }

      // all processes exited properly with code 0

      if (timing && LogReader.NoErrorsOrWarnings(loggerFileLines) )
      {
        // Only timed runs free of errors and warnings advance the counter and update the direct or
        // iteration timing.
        processRunCount++;

        if (isDirectMode)   // direct mode analysis switch
          processRunTimeDir = secs;
        else
          processRunTimeIter = secs;
      }

      return null;
    }

    private static string ImageLoggerFileName(int imageid)
    {
      // For example, image 3 of tool root "tool" gives workingDirectory\tool_log.0003.txt.
      return Path.Combine(workingDirectory, toolNameRoot + "_log." + imageid.ToString("0000") + ".txt");
    }

    public static void TryKillProcess()
    {
      // The flag is set before killing so that RunToolSync reports an abort rather than a plain
      // tool error.
      processKillFlag = true;

      // ToArray takes a snapshot because the parallel workers write this list while it is being
      // read. Kill failures, such as a process that has already exited, are ignored.
      foreach (int prcid in processIdList.ToArray())
      { 
        if ( processKillAllowed & prcid > 0 )
          try
          {
            using (Process p = Process.GetProcessById(prcid))
            { p.Kill(); }
          }
          catch {}
      }
    }

    #endregion Run Tool

  }
}
