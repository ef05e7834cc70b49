using System;
using System.IO;
using System.Windows.Forms;
using TorsaNor.Sys;

namespace NorroVel
{
    public static class Mng
    {
        // izvorne datoteke: installer stoji v NorroVel\, paketa v sosednjih RalnoVio\ in VelbeZo\
        internal static string SourceBaseDirectory
        {
            get { return Path.GetDirectoryName(Path.GetFullPath(Application.StartupPath)); }
        }

        public static string PathSourceEulaFile
        {
            get { return Path.Combine(Application.StartupPath, "EULA.html"); }
        }

        public static string DocumentationFolder
        {
            get { return Path.Combine(SourceBaseDirectory, Global.ApplicationName, "Help", "Doc"); }
        }

        /// <summary>
        /// Asks the licence service at server:port for its identity, through RalbeNia's client (no Windows
        /// authentication). null = the service answered.
        /// </summary>
        public static Exception IdentifyService(string server, int port)
        {
            RalbeNia.Config.ServerIPName = server;
            RalbeNia.Config.ServerPort = port;

            return RalbeNia.Mng.IdentifyService();
        }
    }
}
