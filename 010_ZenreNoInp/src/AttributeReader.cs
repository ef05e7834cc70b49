using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZenreNo.Inp
{
  /// <summary>
  /// Class for obtaining values of attribures of input file keywords.
  /// </summary>
  internal class AttributeReader
  {
    /* These methods assume all tokens are string type. */

    /* Attribute separator. */
    private static char AttributeSeparator = ',';
    private static char[] Separators = new char[1] { AttributeSeparator };

    /* Splits ',' separated string into list of strings. */
    internal static List<string> Split(string attributes)
    {
      List<string> list = new List<string>();
      // StringSplitOptions.None keeps empty entries, so "A,,B" gives three items, the middle one
      // empty.
      string[] arr = attributes.Split(Separators, StringSplitOptions.None);
      foreach (string x in arr)
        list.Add(x.Trim());
      return list;
    }

    /* Returns string data of a line where key at start of line has the non-empty data after '='. */
    internal static string GetValueByKey(List<string> list, string key)
    {
      foreach (string x in list)
      {
        // The key must match exactly before '=', e.g. key "NAME" matches "NAME=X" but not
        // "NAMES=X".
        if (x.StartsWith(key + "="))
        {
          int eix = x.IndexOf("=");
          return x.Substring(eix + 1).Trim();
        }
      }
      // A missing required attribute aborts parsing; use GetValueOrEmptyByKey for optional ones.
      throw new Exception("Missing attribute key: " + key);
    }

    /* Same as GetValueByKey, but if data sector is absent return empty string. */
    internal static string GetValueOrEmptyByKey(List<string> list, string key)
    {
      foreach (string x in list)
      {
        if (x.StartsWith(key + "="))
        {
          int eix = x.IndexOf("=");
          return x.Substring(eix + 1).Trim();
        }
      }
      return string.Empty;
    }

    /* Returns true if line exists with the requested key. */
    internal static bool HasAttribute(List<string> list, string attrib)
    {
      foreach (string x in list)
        if (x.StartsWith(attrib))
          return true;

      return false;
    }

    /* Returns true if line exists with the requested key and with the requested option. */
    internal static bool HasAttributeOption(List<string> list, string attrib, string option)
    {
      foreach (string x in list)
      {
        if (x.StartsWith(attrib))
        {
          int eix = x.IndexOf("=");
          // eix > 0 means an '=' was found after the first character.
          if (eix > 0)
          {
            if (option == x.Substring(eix + 1).Trim())
              return true;
            else
              return false; /* Option entry differs than passed. */
          }
          else
            return false; /* No option specified, requested presence is false. */
        }
      }

      return false;
    }

    /* Returns true if line exists with the requested key and if numeric parameter is non-zero. */
    internal static bool HasAttributeWithNonZeroValue(List<string> list, string attrib)
    {
      foreach (string x in list)
      {
        if (x.StartsWith(attrib))
        {
          int eix = x.IndexOf("=");
          if (eix > 0)
          {
            // A value that is not a number throws here instead of returning false.
            float parvalue = ToFlt(x.Substring(eix + 1).Trim());
            if (parvalue != 0)
              return true; /* Non-zero parameter specified. */
            else
              return false; /* Zero parameter specified. */
          }
          else
            return false; /* No parameter specified, requested presence is false. */
        }
      }

      return false;
    }

    /* It implicitly assumes that data are valid numbers satisfying numerial type requirements. */
    private static int ToInt(string data)
    {
      return Convert.ToInt32(data, CultureInfo.InvariantCulture);
    }
    private static double ToDbl(string data)
    {
      // Parses as single, so the returned double has only float precision.
      return Convert.ToSingle(data, CultureInfo.InvariantCulture);
    }
    private static float ToFlt(string data)
    {
      return Convert.ToSingle(data, CultureInfo.InvariantCulture);
    }
  }
}
