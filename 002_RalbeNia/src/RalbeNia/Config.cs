/*
 * Holds the service connection settings and a token-list flag as static fields with built-in
 * defaults, and reads or writes them as key=value lines in an ASCII text file. Load overrides only
 * the keys it finds with a non-empty value. Write sets the fields first and then replaces the file
 * with all four keys, so a later Load gives back the same values.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

    namespace RalbeNia
    {
        public class Config
        {
            const string KeyIPAddress = "SvcIPAddress";
            const string KeyPort = "SvcPort";
            const string KeyUseWinAuth = "SvcUseWinAuth";
            const string KeyHideTokensList = "HideTokensList";
            static public string ServerIPName = "localhost";
            static public int ServerPort = 55301;
            static public int ServerUseWinAuth = 0;

            static public int HideTokensList = 0;


            /// <summary>
            /// Throws if the file cannot be read, or if a numeric key holds text that
            /// Convert.ToInt32 cannot parse. Fields assigned before the failure keep their new
            /// values.
            /// </summary>
            public static void Load(string file)
            {
                string[] lines = System.IO.File.ReadAllLines(file, Encoding.ASCII);
                string value = GetValueByKey(lines, KeyIPAddress);
                if (value != string.Empty) ServerIPName = value;
                value = GetValueByKey(lines, KeyPort);
                if (value != string.Empty) ServerPort = Convert.ToInt32(value);
                value = GetValueByKey(lines, KeyUseWinAuth);
                if (value != string.Empty) ServerUseWinAuth = Convert.ToInt32(value);

                value = GetValueByKey(lines, KeyHideTokensList);
                if (value != string.Empty) HideTokensList = Convert.ToInt32(value);

             }

            /// <summary>
            /// The two bool flags are stored as 1 or 0, and ipadr is trimmed before it is kept and
            /// written.
            /// </summary>
            public static void Write(string file, string ipadr, int port, bool useauth, bool hidelist)
            {
                ServerIPName = ipadr.Trim();
                ServerPort = port;
                ServerUseWinAuth = 0;
                if (useauth) ServerUseWinAuth = 1;
                HideTokensList = 0;
                if (hidelist) HideTokensList = 1;

                List<string> lines = new List<string>();
                lines.Add(KeyIPAddress + "=" + ServerIPName);
                lines.Add(KeyPort + "=" + ServerPort.ToString());
                lines.Add(KeyUseWinAuth + "=" + ServerUseWinAuth.ToString());
                lines.Add(KeyHideTokensList + "=" + HideTokensList.ToString());
                System.IO.File.WriteAllLines(file, lines.ToArray(), Encoding.ASCII);
            }

            /// <summary>
            /// Only the value 1 counts as enabled, so any other number read from the file gives
            /// false.
            /// </summary>
            public static bool ServiceUsesWinAuth()
            {return ServerUseWinAuth == 1;}

            public static bool HideActTokensList()
            { return HideTokensList == 1; }

            /// <summary>
            /// Uses the first '=' in each line and needs a key of at least one character plus at
            /// least one character after the '='. For SvcPort=55301, p is 7 and the length 13
            /// reaches the needed 9, giving key SvcPort and value 55301, while SvcPort= on its own
            /// is skipped. Keys are compared case-sensitively after trimming, the first matching
            /// line wins, and an absent key returns an empty string.
            /// </summary>
            private static string GetValueByKey(string[] lines, string key)
            {
                int p; string k, v;
                foreach (string l in lines)
                {
                    p = l.IndexOf("=");
                    if (p >= 1 && l.Length >= (p + 2))
                    {
                        k = (l.Substring(0, p)).Trim();
                        if (k == key)
                        {
                            v = (l.Substring(p + 1)).Trim();
                            return v;
                        }
                    }

                }
                return string.Empty;

            }

        }

    }
