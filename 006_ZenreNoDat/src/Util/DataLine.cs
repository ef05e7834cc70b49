/*
 * Returns the trimmed text after the first equals sign, or an empty string when that sign is
 * missing, comes first, or ends the line.
 */
namespace ZenreNo.Dat.Util
{
    public static class DataLine
    {
        public static string AfterEqualSignText(string line)
        {
            int signIndex = line.IndexOf("=");

            if (signIndex > 0 & line.Length > signIndex + 1)
            {
                return line.Substring(signIndex + 1).Trim();
            }

            return string.Empty;
        }
    }
}
