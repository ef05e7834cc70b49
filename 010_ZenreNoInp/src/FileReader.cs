using System;
using System.IO;

namespace ZenreNo.Inp
{
  /// <summary>
  /// Class for reading input file. Use it to read line by line of ABAQUS file.
  /// </summary>
  internal class FileReader
  {
    internal const int LineStatusEOF = 0;
    internal const int NEW_KEYWORD = 1;
    internal const int NEW_DATAROW = 2;

    /* List character in ABAQUS files. */
    private static char ListSeparator = ',';
    private static string ListSeparatorString = Convert.ToString(ListSeparator);

    private static string inputFileDirectory;
    private static StreamReader srMain;
    private static StreamReader srInclude;
    private static StreamReader sr;
    private static int currentLineStatus;
    private static string currentLine;
    private static string currentKey;
    private static string currentAttributes;
    private static bool isLineConsumed;
    private static bool endsWithListSeparator;

    internal static void Initialize(string maininputfile)
    {
      inputFileDirectory = Path.GetDirectoryName(maininputfile);
      srMain = new StreamReader(maininputfile);
      sr = srMain;
      srInclude = null;
      isLineConsumed = true;
      endsWithListSeparator = false;
    }

    internal static void CleanUp()
    {
      if (srInclude != null)
      {
        srInclude.Close();
        srInclude.Dispose();
      }

      if (srMain != null)
      {
        srMain.Close();
        srMain.Dispose();
      }
    }

    /// <summary>
    /// Returns the status of the next significant line, skipping comments and blank lines and
    /// leaving includes when they end.
    /// </summary>
    internal static int CheckGetNextLine()
    {
      // A line pushed back with MarkCurrentLineNotConsumed is returned once more without reading.
      if (!isLineConsumed)
      {
        isLineConsumed = true;
        return currentLineStatus;
      }

      /* This is the highest file nest level and we are at end, return EOF. */
      if (sr.EndOfStream == true)
      {
        // The main file is at its end: the whole input is done.
        if (srInclude == null)
        {
          endsWithListSeparator = false;
          currentLineStatus = LineStatusEOF;
          return currentLineStatus;
        }
        else /* We have an include redirect. We are reading nested file and we are at end, return to parrent file. */
        {
          srInclude.Close();
          srInclude.Dispose();
          srInclude = null;
          sr = srMain;

          /* We may have reached regular EOF. */
          if (sr.EndOfStream)
          {
            endsWithListSeparator = false;
            currentLineStatus = LineStatusEOF;
            return currentLineStatus;
          }
        }
      }

      /* Read the next line. */
      currentLine = sr.ReadLine().Trim().Replace(" ", string.Empty).ToUpperInvariant();
      isLineConsumed = true;

      /* Multiple-line data are ended with ListSeparator and are merged into one list, because of this we have to check EndsWith. */
      endsWithListSeparator = currentLine.EndsWith(ListSeparatorString);

      /* It is a comment, move to next line. */
      if (currentLine.StartsWith("**"))
        return CheckGetNextLine();

      /* It is an empty line, move to next line. */
      if (currentLine == string.Empty)
        return CheckGetNextLine();

      /* If above checks are true line is not empty. */
      /* If line does not start with "*", then it is a data line. */
      if (currentLine.StartsWith("*"))
      {
        /* It is a key. Firts check if it has any attributes, '*' is excluded from Substring. */
        int ixs = currentLine.IndexOf(ListSeparator);
        if (ixs > 0)
        {
          /* It has attributes. Read attributes in the next line if previous line ended in ListSeparator. */
          while (currentLine.EndsWith(ListSeparator.ToString()) & !sr.EndOfStream)
            currentLine = currentLine + sr.ReadLine().Trim().Replace(" ", string.Empty).ToUpperInvariant();

          // The key keeps its leading '*', e.g. "*STEP,NAME=A" gives key "*STEP" and attributes
          // "NAME=A".
          currentKey = currentLine.Substring(0, ixs).Trim();
          currentAttributes = currentLine.Substring(ixs + 1).Trim();
        }
        else
        {
          /* It does not have attributes. */
          currentKey = currentLine.Trim();
          currentAttributes = string.Empty;
        }

        currentLineStatus = NEW_KEYWORD;
        return currentLineStatus;
      }
      else /* Data line. */
      {
        currentLineStatus = NEW_DATAROW;
        return currentLineStatus;
      }
    }

    internal static void MarkCurrentLineNotConsumed()
    {
      isLineConsumed = false;
    }

    internal static string CurrentLine()
    {
      return currentLine;
    }

    internal static bool EndsWithListSeparator()
    {
      return endsWithListSeparator;
    }

    internal static string CurrentKey()
    {
      return currentKey;
    }

    internal static string CurrentAttributes()
    {
      return currentAttributes;
    }

    internal static void RedirectTo(string includefile)
    {
      /* If needed, first copy include file from Input directory, to preserve relative path. */
      string inxfileincl = Path.Combine(inputFileDirectory, includefile);
      // Relative paths that climb out of the input directory are refused.
      if (!IsInsideDirectory(inxfileincl, inputFileDirectory))
        throw new Exception("Include file is outside of the input file directory: " + includefile);

      if (File.Exists(inxfileincl) == false)
      {
        /* It doesn't exist, copy it. */
        string inputBaseDirectory = Directory.GetParent(inputFileDirectory).Parent.FullName;
        string inxfileinput = Path.Combine(inputBaseDirectory, includefile);
        if (IsInsideDirectory(inxfileinput, inputBaseDirectory) && File.Exists(inxfileinput))
        {
          File.Copy(inxfileinput, inxfileincl);
        }
      }

      /* Open the file. */
      if (srInclude == null)
      {
        // Only one include level is kept; a second *INCLUDE while the first is open throws.
        srInclude = new StreamReader(inxfileincl);
        sr = srInclude;
      }
      else
        throw new Exception("Nested *INCLUDE directives are not allowed.");
    }

    private static bool IsInsideDirectory(string path, string baseDirectory)
    {
      // The trailing separator stops a sibling folder such as "C:\inputX" from matching base
      // "C:\input".
      string fullBase = Path.GetFullPath(string.IsNullOrEmpty(baseDirectory) ? "." : baseDirectory);
      if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()))
        fullBase += Path.DirectorySeparatorChar;
      string fullPath = Path.GetFullPath(path);
      return fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase);
    }
  }
}
