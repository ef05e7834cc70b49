/*
 * Reads the case control lines of one subcase and stores each recognised command on the subcase
 * passed in. From the caller's index it skips comment and blank lines, takes the first token of
 * each line and hands the whole raw line to the matching command constructor. A later line of the
 * same kind replaces an earlier one. Reading stops after endLineId or at a SUBCASE line, and the
 * index written back names that SUBCASE line or the line past the last one read.
 */
namespace ZenreNo.Dat.Util
{
    internal static class SubcaseCommandsReader
    {
        /// <summary>
        /// Splitting on spaces, = and parentheses makes both SPC = 1 and SPC(1) give SPC as the
        /// first token.
        /// </summary>
        private static string[] splitter = { " ", "=", "(", ")" };

        /// <summary>
        /// Shared position; it is static, so calls must not overlap.
        /// </summary>
        private static int _currentLineId;

        /// <summary>
        /// Reads all case control commands after a SUBCASE line until
        /// either a new SUBCASE line or the given line.
        /// </summary>
        public static void ReadSubcaseCommands(string[] lines, ref int currentLineId, int endLineId, ref DAT.XCommandSubcase subcase)
        {
            _currentLineId = currentLineId;

            string line;
            string[] tok;
            do
            {
                SkipAllCommentAndBlankLines(lines);

                line = lines[_currentLineId];
                tok = line.Split(splitter, System.StringSplitOptions.RemoveEmptyEntries);
                // Only the keyword is upper-cased for matching; the constructors receive the line
                // in its original case.
                tok[0] = tok[0].ToUpperInvariant();
                switch (tok[0])
                {
                    case "TITLE":
                        subcase.Title = new DAT.XCommandTitle(line);
                        break;

                    case "SUBTITLE":
                        subcase.Subtitle = new DAT.XCommandSubtitle(line);
                        break;

                    case "LABEL":
                        subcase.Label = new DAT.XCommandLabel(line);
                        break;

                    case "SPC":
                        subcase.Spc = new DAT.XCommandSpc(line);
                        break;

                    case "LOAD":
                        subcase.Load = new DAT.XCommandLoad(line);
                        break;

                    case "SUBCASE":
                        // Stepping back cancels the increment below, so the returned index stays
                        // on this SUBCASE line. A start index on a SUBCASE line therefore reads
                        // nothing.
                        _currentLineId--;
                        break;

                    // BEGIN lines are accepted with no effect and no notice.
                    case "BEGIN":
                        break;

                    default:
                        ImpLog.AddIgnoreNotice("The following case control line was ignored: '" + line + "'");
                        break;
                }

                _currentLineId++;
            }
            while (tok[0] != "SUBCASE" && _currentLineId <= endLineId);

            currentLineId = _currentLineId;
        }

        /// <summary>
        /// Skips all non-information lines from the current _currentLineId
        /// position.
        /// </summary>
        private static bool SkipAllCommentAndBlankLines(string[] lines)
        {
            // Returns false once the index reaches the end of the array, and true when it rests on
            // a line that is neither a $ comment nor blank.
            while (true)
            {
                if (_currentLineId >= lines.Length)
                {
                    return false;
                }
                if (lines[_currentLineId].StartsWith("$"))
                {
                    _currentLineId++;
                    continue;
                }
                if (lines[_currentLineId].Trim() == string.Empty)
                {
                    _currentLineId++;
                    continue;
                }
                break;
            }
            return true;
        }
    }
}
