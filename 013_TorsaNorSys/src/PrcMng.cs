/*
 * Runs one external tool at a time as a child process and collects its log, keeping all state in
 * static fields. The expected order is Startup and SetWorkFolder for the folders, then Initialize
 * to reset per-run state and derive '<tool>_cmd.txt' and '<tool>_log.txt' in the work folder.
 * AddArgument and AddToCmdList with WriteCmdListToFile come next, then RunToolSync or
 * RunToolAsync. Afterwards the non-Info log lines feed the GetLog* lookups, and TryKillProcess can
 * stop a running tool from another thread.
 */
namespace TorsaNor.Sys
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;

    public class PrcMng
    {
        static string toolNameRoot;
        static string executableDirectory;
        static string workingDirectory;
        static string commandsPathFileName;
        static string loggerPathFileName;
        static List<string> commandFileLines = new List<string>();
        static List<string> loggerFileLines  = new List<string>();
        static bool processKillFlag;
        static bool processKillAllowed;
        static int processId;
        static string executableExtension;
        static bool lowerPriority;
        static string commandArguments;

        /// <summary>
        /// Both setters must follow Initialize, which resets the extension to '.exe' and priority
        /// lowering to true; a decor of '64' makes the executable '&lt;tool&gt;64.exe'.
        /// </summary>
        public static void SetToolnameDecor(string decor) { executableExtension = decor + ".exe"; }
        public static void SetLowerPriority(bool setlower) { lowerPriority = setlower; }

        /// <summary>
        /// Exposes the live list, not a copy; Initialize clears it and each run fills it.
        /// </summary>
        public static List<string> ToolLoggerRecords { get { return loggerFileLines; } }
        public static int  GetLogValueInt(string key) { return LogReader.GetValueByKeyInt(loggerFileLines, key); }
        public static int GetLogValueOrZeroInt(string key) { return LogReader.GetValueByKeyOrZeroInt(loggerFileLines, key); }
        public static Int64 GetLogValueInt8(string key) { return LogReader.GetValueByKeyInt8(loggerFileLines, key); }
        public static float GetLogValueFlt(string key) { return LogReader.GetValueByKeyFlt(loggerFileLines, key); }
        public static float GetLogValueOrZeroFlt(string key) { return LogReader.GetValueByKeyOrZeroFlt(loggerFileLines, key); }
        public static bool LogContainsKey(string key)
        {
            foreach(string rec in loggerFileLines)
            {
                if(LogReader.IsTableData(rec) && LogReader.ContainsKey(rec, key)) { return true; }
            }
            return false;
        }

        public static void Startup(string exedir)
        {
            executableDirectory = exedir;
            processKillFlag = false;
        }

        public static void SetWorkFolder(string workdir)
        {
            workingDirectory = workdir;
        }

        /// <summary>
        /// The kill flag survives Initialize, so after an abort it must be cleared here or through
        /// Startup, or the next abortable run stops before starting.
        /// </summary>
        public static void ClearFlags()
        {
            processKillFlag = false;
        }

        public static void Initialize(string toolName)
        {
            Initialize(toolName, false);
        }

        public static void Initialize(string toolName, bool allowAbort)
        {
            toolNameRoot             = toolName;
            // SetWorkFolder must have run first, as Path.Combine throws on a null folder.
            commandsPathFileName     = Path.Combine(workingDirectory, toolNameRoot + "_cmd.txt");
            loggerPathFileName       = Path.Combine(workingDirectory, toolNameRoot + "_log.txt");
            processKillAllowed       = allowAbort;
            processId                = -1;
            executableExtension      = ".exe";
            lowerPriority            = true;
            commandArguments         = string.Empty;
            commandFileLines.Clear();
            loggerFileLines.Clear();
        }

        public static void AddArgument(string arg)
        {
            // Escapes by Windows command-line rules: a quote becomes \" and any backslashes right
            // before it are doubled, so a"b turns into a\"b.
            string escaped = Regex.Replace(arg.Trim(), @"(\\*)""", "$1$1\\\"");
            // Trailing backslashes are doubled so they do not escape the closing quote: C:\dir\
            // ends up as "C:\dir\\".
            escaped = Regex.Replace(escaped, @"(\\+)$", "$1$1");
            string tmparg = "\"" + escaped + "\"";
            if (commandArguments == string.Empty) { commandArguments = tmparg; return; }
            commandArguments += " " + tmparg;
        }

        public static void AddToCmdList(string line)
        {
            commandFileLines.Add(line);
        }

        public static void AddToCmdList(List<string> lines)
        {
            commandFileLines.AddRange(lines);
        }

        /// <summary>
        /// Appends 1 or 0 to the line, so ('X', true) is written as 'X1'.
        /// </summary>
        public static void AddToCmdList(string line, bool flag)
        {
            if (flag) { commandFileLines.Add(line + "1"); }
            else { commandFileLines.Add(line + "0"); }
        }

        public static void WriteCmdListToFile()
        {
            File.WriteAllLines(commandsPathFileName, commandFileLines.ToArray());
        }

        public static void WriteCmdListToFile(List<string> cmdLinesList)
        {
            File.WriteAllLines(commandsPathFileName, cmdLinesList.ToArray());
        }

        public static string ToolExecutable()
        {
            return toolNameRoot + executableExtension;
        }

        public static Task<Exception> RunToolAsync()
        {
            return Task.Run(() => RunToolSync());
        }

        public static Exception RunToolSync()
        {
            try
            {
                // The old log is deleted first, so a run that writes none cannot pass off a
                // previous run's records.
                if (File.Exists(loggerPathFileName)) { File.Delete(loggerPathFileName); }
                // A stop requested before the start returns at once, but only when aborting was
                // allowed in Initialize.
                if (processKillAllowed & processKillFlag) { return new ExceptionAbort("Warning. Processing was aborted due to a user request. Current state might be invalid."); }
                int exitCode = -1;
                using (Process prcTemp = new Process())
                {
                    prcTemp.StartInfo.FileName = Path.Combine(executableDirectory, toolNameRoot + executableExtension);
                    prcTemp.StartInfo.WorkingDirectory = workingDirectory;
                    prcTemp.StartInfo.Arguments = commandArguments;
                    prcTemp.Start();
                    // Stored so TryKillProcess, called from another thread, can find the process;
                    // reset to -1 once it exits.
                    processId = prcTemp.Id;
                    if (lowerPriority)
                    {
                        // Lowering priority can fail, e.g. if the tool has already exited; the
                        // error is ignored and the run goes on.
                        try { prcTemp.PriorityClass = ProcessPriorityClass.BelowNormal; } catch { }
                    }                    
                    prcTemp.WaitForExit();
                    exitCode = prcTemp.ExitCode;
                    processId = -1;
                }
                // Log lines are loaded even after a failed exit and are appended, so Initialize
                // must run before each run or the first-match lookups return older values.
                LogReader.LoadNonInfoRecords(loggerPathFileName, loggerFileLines);
                if (exitCode == 0) { return null; }
                if (processKillAllowed & processKillFlag) { return new ExceptionAbort("Warning. Processing was aborted due to a user request. Current state might be invalid."); }
                // A nonzero code that is not a user abort, e.g. 3 for a tool named mesh, gives
                // 'The mesh tool exited with error code: 3.'
                return new Exception("The " + toolNameRoot + " tool exited with error code: " + exitCode + ".");
            }
            catch (Exception exc)
            {
                processId = -1;
                // Tags the exception with the tool name, always with '.exe' even when a decor is
                // set, for Logger.AddErrRecord(Exception) to append.
                Logger.AddExceptionData(exc, "[" + toolNameRoot + ".exe]");
                return exc;
            }
        }

        public static void TryKillProcess()
        {
            // The flag is set even when killing is not allowed or no process runs; a failed kill,
            // such as for a process that has already exited, is ignored.
            processKillFlag = true;
            if (processKillAllowed & processId > 0)
            {
                try
                {
                    using (Process prcKill = Process.GetProcessById(processId))
                    {
                        prcKill.Kill();
                    }
                }
                catch { }
            }
        }
    }
}
