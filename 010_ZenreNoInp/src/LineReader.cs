using System;
using System.Globalization;

namespace ZenreNo.Inp
{
  /// <summary>
  /// Class that implements basic methods for reading ABAQUS data lines.
  /// </summary>
  internal class LineReader
  {
    /* ABAQUS place value separators. */
    private static char DataSeparator = ',';
    private static char[] Separators = new char[1] { DataSeparator };

    private string[] valuesList;

    internal LineReader()
    {
    }

    /* Splits current line to values. */
    internal void SplitLine(string line)
    {
      // Empty fields are kept, so the field positions of the input line do not shift.
      valuesList = line.Split(Separators, StringSplitOptions.None);
    }

    /* Utility. */
    internal void SplitLineRemEmpty(string line)
    {
      valuesList = line.Split(Separators, StringSplitOptions.RemoveEmptyEntries);
    }

    /* Utility. */
    internal void SplitAddLineRemEmpty(string line)
    {
      // valuesList must already be set by an earlier split, or this throws.
      System.Collections.Generic.List<string> workingSet = new System.Collections.Generic.List<string>(valuesList);
      workingSet.AddRange(line.Split(Separators, StringSplitOptions.RemoveEmptyEntries));
      valuesList = workingSet.ToArray();
    }

    /* Size of read line. */
    internal int Length
    {
      get { return valuesList.Length; }
    }

    /* Get string data at index. */
    internal string GetStrAtInx(int inx)
    {
      return valuesList[inx];
    }

    /* Get int data at index. */
    internal int GetIntAtInx(int inx)
    {
      return ToInt(valuesList[inx]);
    }

    /* Get integer value at index or returns 1 when not present. */
    internal int GetIntOrOneAtInx(int inx)
    {
      // A missing or empty field means 1.
      if (inx < valuesList.Length)
      {
        if (valuesList[inx].Trim() == string.Empty)
          return 1;
        else
          return ToInt(valuesList[inx]);
      }
      else
        return 1;
    }

    /* Get double data at index. */
    internal double GetDblAtInx(int inx)
    {
      return ToDbl(valuesList[inx]);
    }

    /* Get double value at index or returns 0 when not present. */
    internal double GetDblOrZeroAtInx(int inx)
    {
      // A missing or empty field means 0.
      if (inx < valuesList.Length)
      {
        if (valuesList[inx].Trim() == string.Empty)
          return 0;
        else
          return ToDbl(valuesList[inx]);
      }
      else
        return 0;
    }

    /* Converts 3 double values in data line, starting at index inx, to 3D vector in local CS. */
    internal void GetVec3DAtInx(int inx, ref Vec3D vec)
    {
      // Needs three values from inx on; a short line throws IndexOutOfRangeException.
      vec.x = ToDbl(valuesList[inx]);
      vec.y = ToDbl(valuesList[inx + 1]);
      vec.z = ToDbl(valuesList[inx + 2]);
    }

    /* It is implicitly assumed that DataString is valid number of valid format. */
    private int ToInt(string data)
    {
      return Convert.ToInt32(data, CultureInfo.InvariantCulture);
    }
    private double ToDbl(string data)
    {
      return Convert.ToDouble(data, CultureInfo.InvariantCulture);
    }
    private float ToFlt(string data)
    {
      return Convert.ToSingle(data, CultureInfo.InvariantCulture);
    }
  }
}
