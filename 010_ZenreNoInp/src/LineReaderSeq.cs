/*
 * Walks the comma-separated values of one line through static state, so only one line can be read
 * at a time; Initialize resets the cursor, and GetNext must return true before IsIntValue or
 * StrValue are used.
 */
namespace ZenreNo.Inp
{
  /// <summary>
  /// Class that implements basic methods for reading ABAQUS data lines sequencially.
  /// </summary>
  internal class LineReaderSeq
  {
    /* ABAQUS place value separators. */
    private static char DataSeparator = ',';
    private static char[] Separators = new char[1] { DataSeparator };

    private static string [] valuesList;
    private static int length;
    private static int pointer;

    internal static void Initialize(string line)
    {
      valuesList = line.Split(Separators, System.StringSplitOptions.RemoveEmptyEntries);
      length = valuesList.Length;
      pointer = -1;
    }

    internal static bool GetNext()
    {
      pointer += 1;
      while (pointer < length)
      {
        // RemoveEmptyEntries drops only zero-length entries, so whitespace-only ones such as " "
        // are skipped here.
        if (valuesList[pointer].Trim() != string.Empty)
          return true;

        pointer += 1;
      }
      return false;
    }

    internal static bool IsIntValue(out int val)
    {
      return int.TryParse(valuesList[pointer], out val);
    }

    internal static string StrValue()
    {
      return valuesList[pointer].Trim();
    }
  }
}
