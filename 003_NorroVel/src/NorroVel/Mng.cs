using System;
using System.IO;
using System.ServiceModel;
using System.Windows.Forms;
using System.Xml;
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
        /// Asks the licence service at server:port for its identity. null = the service answered.
        /// </summary>
        public static Exception IdentifyService(string server, int port)
        {
            try
            {
                EndpointAddress endAdr = new EndpointAddress(Global.ServiceAddressHead + server + ":" + port + Global.ServiceAddressFoot);

                NetTcpBinding newBind = new NetTcpBinding();
                newBind.MaxReceivedMessageSize = Global.ServiceMessageSize;
                newBind.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
                newBind.SendTimeout = new TimeSpan(0, 6, 0);
                newBind.ReceiveTimeout = new TimeSpan(0, 6, 0);
                newBind.OpenTimeout = new TimeSpan(0, 0, 30);
                newBind.CloseTimeout = new TimeSpan(0, 0, 30);
                newBind.Security.Mode = SecurityMode.None;

                ServerInterfaceClient client = new ServerInterfaceClient(newBind, endAdr);

                try
                {
                    client.Open();
                    client.IdentifyService();
                    client.Close();

                    return null;
                }
                catch (Exception ex)
                {
                    client.Abort();

                    return ex;
                }
            }
            catch (Exception ex)
            {
                return ex;
            }
        }
    }
}
