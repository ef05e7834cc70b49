/*
 * Keeps a single undo backup of working-folder files, and SetFolders must be called first.
 * CheckCreateBackupFiles copies the files that match semicolon-separated patterns into the backup
 * folder; further calls do nothing until TryDeleteBackupFiles clears the flag.
 * TryRestoreBackupFiles copies the backups back over the originals and skips files that fail.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace TorsaNor.Sys
{
  public class UndoMng {

    private static bool isBackupCreated;
    private static char[] PatternSeparators = { ';' };
    private static List<string> sourceFilesList = new List<string>();
    private static string workingFolder;
    private static string backupFolder;

    public static void Startup()
    {
      isBackupCreated = false;
      sourceFilesList.Clear();
    }

    public static void SetFolders(string workfolder,string bakfolder)
    {
      workingFolder = workfolder;
      backupFolder = bakfolder;
    }

    public static void CheckCreateBackupFiles( String patterns )
    {
      // check needed because same object might run MakeBackup several times

      if (isBackupCreated)
        return;

      sourceFilesList.Clear();

      // For example, "*.txt;*.dat" gives two patterns. A file matching both is copied twice, which
      // overwrite allows.
      string[] globalPattern = patterns.Split(PatternSeparators);

      foreach (string pattern in globalPattern)
        sourceFilesList.AddRange(Directory.GetFiles(workingFolder, pattern, SearchOption.TopDirectoryOnly));

      foreach (string file in sourceFilesList)
        File.Copy(file, Path.Combine( backupFolder, Path.GetFileName(file)), true);

      isBackupCreated = true;
    }

    public static void TryRestoreBackupFiles()
    {
      foreach (string file in sourceFilesList)
      {
        string backupfile = Path.Combine(backupFolder, Path.GetFileName(file));
        try { File.Copy(backupfile, file, true); }
        catch {}
      }
    }

    public static void TryDeleteBackupFiles()
    {
      foreach (string file in sourceFilesList)
      {
        string backupfile = Path.Combine(backupFolder, Path.GetFileName(file));
        try { File.Delete(backupfile); }
        catch {}
      }
      
      isBackupCreated = false;
    }

    public static bool IsBackupAvailable { get { return isBackupCreated; } }
  }
}
