/*
 * Marks a directory as in use by holding an exclusive handle on a marker file inside it, kept in a
 * static stream until UnLock closes it. IsLocked probes the same file by trying to open it
 * exclusively.
 */
namespace TorsaNor.Sys
{
    using System.IO;

    public static class LockHolder
    {
        public const string LockFileName = "pt_lock.lck";

        static FileStream lockStream;

        public static void UnLock()
        {
            try
            {
                if (lockStream != null)
                {
                    lockStream.Close();
                    lockStream.Dispose();
                }
            }
            catch { }
        }

        public static bool Lock(string directory)
        {
            try
            {
                // Releases any earlier handle first, so only one directory is held at a time.
                UnLock();
                string path = Path.Combine(directory, LockFileName);
                if (!File.Exists(path)) { File.WriteAllText(path, "project_lock_marker"); }
                lockStream = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None);
                return true;
            }
            catch { return false; }
        }

        public static bool IsLocked(string directory)
        {
            string path = Path.Combine(directory, LockFileName);
            if (!File.Exists(path)) { return false; }
            FileStream fsTest = null;
            try
            {
                // An exclusive open fails while any handle is open, this process's own included,
                // and every failure is reported as locked; a missing file means unlocked.
                fsTest = File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None);
                return false;
            }
            catch { return true; }
            finally
            {
                if (fsTest != null) { fsTest.Close(); fsTest.Dispose(); }
            }
        }
    }
}
