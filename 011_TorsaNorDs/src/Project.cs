using System;
using System.Collections.Generic;
using System.IO;
using TorsaNor.Sys;

namespace TorsaNor.Ds
{
    /// <summary>
    /// The open project: its file &lt;folder&gt;\&lt;name&gt;.ptpro, the imported model in
    /// &lt;folder&gt;\Model and the sessions in &lt;folder&gt;\Sessions\S001, S002, … . The project
    /// file holds key=value lines: Version, SourceFile, State, Session (the current session).
    /// </summary>
    public static class Project
    {
        private enum States { Empty = 0, Created = 1, Modeled = 2 }

        private const string ModelFolderName = "Model";
        private const string SessionsFolderName = "Sessions";

        private static string projectFileName = string.Empty;
        private static string sourceFileName = string.Empty;
        private static string sessionName = string.Empty;
        private static States state = States.Empty;

        public static string ProjectName => projectFileName == string.Empty ? string.Empty : Path.GetFileNameWithoutExtension(projectFileName);
        public static string ProjectDirectory => projectFileName == string.Empty ? string.Empty : Path.GetDirectoryName(projectFileName);
        public static string ModelDirectory => projectFileName == string.Empty ? string.Empty : Path.Combine(ProjectDirectory, ModelFolderName);
        private static string SessionsDirectory => projectFileName == string.Empty ? string.Empty : Path.Combine(ProjectDirectory, SessionsFolderName);

        public static string SourceFileName() => sourceFileName;

        /// <summary>
        /// Names the source model file the import reads; the project file keeps it.
        /// </summary>
        public static void SetSourceFileName(string sourcefilename)
        {
            sourceFileName = sourcefilename;
            Save();
        }

        /// <summary>
        /// A new project for the source model file: the project file, its model folder and the
        /// first session, which becomes the open session.
        /// </summary>
        public static void New(string projectfilename, string sourcefilename)
        {
            Empty();
            Session.Empty();
            projectFileName = Path.GetFullPath(projectfilename);
            sourceFileName = sourcefilename;
            Directory.CreateDirectory(ModelDirectory);
            Directory.CreateDirectory(SessionsDirectory);
            sessionName = "S001";
            state = States.Created;
            Session.Open(Path.Combine(SessionsDirectory, sessionName));
            Save();
        }

        /// <summary>
        /// Opens a project file and its current session; a project written by a version this
        /// program does not accept is refused.
        /// </summary>
        public static void Open(string projectfilename)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            foreach (string line in File.ReadAllLines(projectfilename))
            {
                int i = line.IndexOf('=');
                if (i > 0) d[line.Substring(0, i).Trim()] = line.Substring(i + 1).Trim();
            }
            d.TryGetValue("Version", out string ver);
            if (!Global.IsAcceptableProjectInputVersion(ver ?? string.Empty) || string.IsNullOrEmpty(ver))
                throw new Exception("Project file version [" + ver + "] is not supported: " + projectfilename);

            Empty();
            Session.Empty();
            projectFileName = Path.GetFullPath(projectfilename);
            sourceFileName = d.TryGetValue("SourceFile", out string src) ? src : string.Empty;
            state = d.TryGetValue("State", out string st) ? (States)Enum.Parse(typeof(States), st) : States.Created;
            sessionName = d.TryGetValue("Session", out string ses) && ses != string.Empty ? ses : "S001";
            Directory.CreateDirectory(ModelDirectory);
            Session.Open(Path.Combine(SessionsDirectory, sessionName));
        }

        /// <summary>
        /// Writes the project file and saves the open session's data.
        /// </summary>
        public static void Save()
        {
            if (projectFileName == string.Empty) return;
            File.WriteAllLines(projectFileName, new[]
            {
                "Version=" + Global.AppVersion,
                "SourceFile=" + sourceFileName,
                "State=" + state.ToString(),
                "Session=" + sessionName,
            });
            Session.DsShrani();
        }

        /// <summary>
        /// Forgets the project's model (the state goes back to created), before a new import or
        /// after its results were cleaned; writes the project file when save is set.
        /// </summary>
        public static void Clear(bool save)
        {
            if (state > States.Created) state = States.Created;
            if (save) Save();
        }

        /// <summary>
        /// Deletes all results of the project: every session folder but the open one, and the
        /// preprocessed data and results of the open one.
        /// </summary>
        public static void CleanSessions()
        {
            if (Directory.Exists(SessionsDirectory))
                foreach (string dir in Directory.GetDirectories(SessionsDirectory))
                    if (Path.GetFileName(dir) != sessionName) Directory.Delete(dir, true);
            Session.ClearMxpqr();
        }

        public static void Empty()
        {
            projectFileName = string.Empty;
            sourceFileName = string.Empty;
            sessionName = string.Empty;
            state = States.Empty;
        }

        public static bool IsStateNotEmpty() => state != States.Empty;

        public static void SetStateModeled()
        {
            state = States.Modeled;
            Save();
        }

        /// <summary>
        /// Deletes the FEMM files the importers wrote into the model folder.
        /// </summary>
        public static void DeleteFemmFiles() => Session.DeleteFiles(ModelDirectory, "*.femm");

        /// <summary>
        /// Copies the model (mx.*, mxm.*) from the model folder into a session folder.
        /// </summary>
        public static void PushModelToSession(string sessiondirectory)
        {
            Directory.CreateDirectory(sessiondirectory);
            foreach (string pattern in new[] { "mx.*", "mxm.*" })
                foreach (string f in Directory.GetFiles(ModelDirectory, pattern))
                    File.Copy(f, Path.Combine(sessiondirectory, Path.GetFileName(f)), true);
        }

        /// <summary>
        /// Saves the open session, copies its folder (without the temporary folder) to the next
        /// free S### folder and opens the copy as the session.
        /// </summary>
        public static void CreateNewSessionClone()
        {
            Session.DsShrani();
            string src = Session.SessionDirectory;
            int k = 1;
            while (Directory.Exists(Path.Combine(SessionsDirectory, "S" + k.ToString("000")))) k++;
            string name = "S" + k.ToString("000");
            string dst = Path.Combine(SessionsDirectory, name);
            CopyFolder(src, dst, Path.Combine(src, "Tmp"));
            sessionName = name;
            Session.Open(dst);
            Save();
        }

        /// <summary>
        /// Saves the open session and opens the project's session folder of that name (S###) as
        /// the session.
        /// </summary>
        public static void OpenSession(string name)
        {
            Session.DsShrani();
            sessionName = name;
            Session.Open(Path.Combine(SessionsDirectory, name));
            Save();
        }

        private static void CopyFolder(string src, string dst, string skip)
        {
            Directory.CreateDirectory(dst);
            foreach (string f in Directory.GetFiles(src))
                File.Copy(f, Path.Combine(dst, Path.GetFileName(f)), true);
            foreach (string d in Directory.GetDirectories(src))
                if (d != skip) CopyFolder(d, Path.Combine(dst, Path.GetFileName(d)), skip);
        }
    }
}
