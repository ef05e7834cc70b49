/*
 * Reads an FNF text file line by line through static state, so only one file can be read at a
 * time, and Initialize must be called with the reader first. CheckGetNextLine trims and
 * upper-cases each line, skips blank and '#' lines, joins lines ending in a backslash, and
 * classifies the result as a '%' key line, a data line or end of file. Callers read CurrentLine,
 * CurrentKey and CurrentData after each call. They can push a line back with
 * MarkCurrentLineNotConsumed, and the next call then returns it again without reading.
 */
using System;
using System.IO;

namespace ZenreNo.Fnf.FNF
{
    class FileReader
    {
        static char KeySeparator = ' ';
        static string ContinuationChar = @"\";

        internal const int LineStatusEOF = 0;
        internal const int LineStatusKey = 1;
        internal const int LineStatusData = 2;

        private static int currentLineStatus;
        private static string currentLine;
        private static string currentKey;
        private static string currentData;

        private static bool isLineConsumed;

        private static StreamReader sr;
        private static System.Text.StringBuilder sb;


        internal static void Initialize(StreamReader reader)
        {
            sr = reader;
            sb = new System.Text.StringBuilder();
            isLineConsumed = true;
        }

        internal static int CheckGetNextLine()
        {
            // A pushed-back line is returned once more with its earlier status and fields
            // unchanged.
            if (!isLineConsumed)
            {
                isLineConsumed = true;
                return currentLineStatus;
            }

            string tmp = sr.ReadLine();
            isLineConsumed = true;

            if (tmp==null)
            {
                currentLineStatus = LineStatusEOF;
                return currentLineStatus;
            }

            currentLine = tmp.Trim().ToUpperInvariant();

            if (currentLine.Length == 0) { return CheckGetNextLine(); }
            if (currentLine.StartsWith("#")) { return CheckGetNextLine(); }

            // Continuation lines are joined with single spaces after each trailing backslash is
            // dropped, so "%A 1 \" followed by "2 3" becomes "%A 1 2 3".
            if (currentLine.EndsWith(ContinuationChar))
            {
                sb.Clear();
                sb.Append(currentLine.Substring(0, currentLine.Length - 1).Trim());

                string tmp2;
                while (true)
                {
                    tmp2 = sr.ReadLine().Trim().ToUpperInvariant();
                    if (!tmp2.EndsWith(ContinuationChar)) { break; }

                    sb.Append(" ");
                    sb.Append(tmp2.Substring(0, tmp2.Length - 1).Trim());
                }

                sb.Append(" ");
                sb.Append(tmp2);

                currentLine = sb.ToString();
            }


            if (currentLine.StartsWith("%"))
            {
                // The key runs up to the first space, so "%NODES 1 2" gives key "%NODES" and data
                // "1 2". A data line leaves CurrentKey and CurrentData as set by the last key
                // line.
                int pos = currentLine.IndexOf(KeySeparator) ;
                if (pos > 0)
                {
                    currentKey = currentLine.Substring(0, pos).Trim();
                    currentData = currentLine.Substring(pos + 1).Trim();
                }
                else
                {
                    currentKey = currentLine.Trim();
                    currentData = string.Empty;
                }
                currentLineStatus = LineStatusKey;
            }
            else
            {
                currentLineStatus = LineStatusData;
            }
            return currentLineStatus;
        }

        internal static string CurrentLine
        {
            get
            {
                return currentLine;
            }
        }

        internal static string CurrentKey
        {
            get
            {
                return currentKey;
            }
        }

        internal static string CurrentData
        {
            get
            {
                return currentData;
            }
        }

        internal static void MarkCurrentLineNotConsumed()
        {
            isLineConsumed = false;
        }

    }
}
