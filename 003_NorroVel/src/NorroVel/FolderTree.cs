/*
 * Walks a source folder recursively and records, for each file found, its full path paired with
 * the matching path under a target folder. Fill must run first: it resolves the source to a full
 * path, replaces the list and starts the walk. DiveDirectory then adds a folder's own files before
 * descending into each subfolder, so parents come before children in the list.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace NorroVel
{
    public class FolderTreeItem
    {
        public string SourceFileName;
        public string TargetFileName;

        public FolderTreeItem(string source, string target)
        {
            SourceFileName = source;
            TargetFileName = target;
        }
    }

    public class FolderTree
    {
        public List<FolderTreeItem> FolderTreeList;
        private string sourceFolder;
        private string targetFolder;
        
        
        public FolderTree()
		{
			// Intentionally empty
		}

        public void Fill(string sourcefolder, string targetfolder)
        {
            // The source is made absolute so that its length matches the prefix of each file's
            // FullName, which the mapping below cuts off.
            sourceFolder = new DirectoryInfo(sourcefolder).FullName;
            targetFolder = targetfolder;
            // A fresh list on each call, so results from an earlier Fill are dropped.
            FolderTreeList = new List<FolderTreeItem>();

            DirectoryInfo dir = new DirectoryInfo(sourceFolder);
            
            DiveDirectory(dir);
        }

        private void DiveDirectory(DirectoryInfo di)
        {
            FileInfo[] files = di.GetFiles();

            foreach (FileInfo file in files)
            {
                // The path below the source folder is appended to the target folder. For example, C:\src to
                // C:\dst maps C:\src\a.txt to C:\dst\a.txt.
                FolderTreeList.Add(new FolderTreeItem(file.FullName, Path.Combine(targetFolder, file.FullName.Substring(sourceFolder.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar))));
            }

            DirectoryInfo[] subfolders = di.GetDirectories();

            foreach (DirectoryInfo subfolder in subfolders)
            {
                DiveDirectory(subfolder);
            }
        }
    }
}
