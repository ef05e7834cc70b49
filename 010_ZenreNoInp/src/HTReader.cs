/*
 * Splits identifiers made of letters followed by a number: GetHead returns the leading letters and
 * GetTailId parses from the first digit to the end, e.g. "SET12" gives "SET" and 12.
 */
using System;
using System.Globalization;

namespace ZenreNo.Inp
{
  internal class HTReader
  {
    internal static string GetHead(string data)
    {
      for (int i = 0; i < data.Length; i++)
      {
        if (!Char.IsLetter(Convert.ToChar(data.Substring(i, 1))))
          return data.Substring(0, i);
      }
      return data;
    }

    internal static int GetTailId(string data)
    {
      for (int i = 0; i < data.Length; i++)
      {
        if (Char.IsDigit(Convert.ToChar(data.Substring(i, 1))))
          return Convert.ToInt32(data.Substring(i), CultureInfo.InvariantCulture);
      }
      throw new Exception("Unsupported Head/Tail data in: " + data);
    }
  }
}
