/*
 * Parses one object line at a time into static fields. Analyze splits the line on spaces and tabs,
 * reads the first token as the object id, and keeps the text after the first ':' as the object
 * data. The accessors then read tokens of the last analysed line, where index 0 is the id. Split
 * and the To... helpers are stateless conversions of other strings. Floats and doubles are parsed
 * with the invariant culture.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace ZenreNo.Fnf.FNF
{
    class LineAnalyzer
    {
        private static char[] Separators = {' ', '\t'};
        private const char HeadDataDelimiterChar = ':';
        private const string DefinitionHeadString = "DEF";


        private static string[] lineSplit;
        private static int objectId;
        private static string objectData;


        internal static void Analyze(string line)
        {
            lineSplit = line.Split(LineAnalyzer.Separators, StringSplitOptions.RemoveEmptyEntries);
            objectId = Convert.ToInt32(lineSplit[0]);

            // With no ':' in the line, IndexOf gives -1 and the data is the whole trimmed line.
            // For example, "12 DEF : 1.5 2" gives id 12, ObjectHead "DEF", IsDefinition true and
            // ObjectData "1.5 2".
            int pos = line.IndexOf(HeadDataDelimiterChar);
            objectData = line.Substring(pos + 1).Trim();
        }

        internal static int ObjectId
        {
            get
            {
                return objectId;
            }
        }

        internal static bool IsDefinition
        {
            get
            {
                // This needs at least two tokens; a line holding only an id makes it throw
                // IndexOutOfRangeException.
                return (lineSplit[1] == DefinitionHeadString) ? true : false;
            }
        }

        internal static string ObjectHead
        {
            get
            {
                return lineSplit[1];
            }
        }

        internal static string ObjectData
        {
            get
            {
                return objectData;
            }
        }

        internal static int NumDataItems
        {
            get
            {
                return lineSplit.Length;
            }
        }

        internal static string StrAt(int index)
        {
            return lineSplit[index];
        }

        internal static float FltAt(int index)
        {
            return Convert.ToSingle(lineSplit[index], CultureInfo.InvariantCulture);
        }

        internal static int IntAt(int index)
        {
            return Convert.ToInt32(lineSplit[index]);
        }

        internal static int IntOrZeroAt(int index)
        {
            // A "*" token stands for 0 here; any other token must parse as an integer.
            if (lineSplit[index] == "*") return 0;
            return Convert.ToInt32(lineSplit[index]);
        }

        internal static string[] Split(string dataline)
        {
            return dataline.Split(LineAnalyzer.Separators, StringSplitOptions.RemoveEmptyEntries);
        }

        internal static List<int> ToIntList(string[] values)
        {
            List<int> retlist = new List<int>(values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                retlist.Add(Convert.ToInt32(values[i]));
            }
            return retlist;
        }

        internal static int ToInt(string valuestring)
        {
            return Convert.ToInt32(valuestring);
        }

        internal static double ToDbl(string valuestring)
        {
            return Convert.ToDouble(valuestring, CultureInfo.InvariantCulture);
        }

        internal static float ToFlt(string valuestring)
        {
            return Convert.ToSingle(valuestring, CultureInfo.InvariantCulture);
        }

        internal static List<double> ToDblList(string[] values)
        {
            List<double> retlist = new List<double>(values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                retlist.Add(Convert.ToDouble(values[i], CultureInfo.InvariantCulture));
            }
            return retlist;
        }

    }
}
