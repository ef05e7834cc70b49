/*
 * Runs the license service. Startup reads paths and configuration, checks the license through
 * LMSMng, then opens a WCF host on two net.tcp endpoints and starts a one-shot timer for a web
 * request. Every operation takes threadsLock, so calls into the native library and writes to the
 * log files never overlap. Operations catch their own exceptions, log them, and return a fallback
 * value such as an empty list, 1 or "2x" instead of faulting the WCF call.
 */
using System;
using System.IO;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.Threading;
using System.Timers;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Collections.Generic;
using System.Security.AccessControl;
using System.Security.Principal;
using LM = VelbeZo.LM;

namespace VelbeZo
{
    public class Mng
    {
        /// <summary>
        /// Shared by every service operation and by UstaviVelbeZoHost, so the host is not closed
        /// while an operation is inside the native library.
        /// </summary>
        private static object threadsLock = new Object();

        /// <summary>
        /// Stays null if startup returns before the host is created; UstaviVelbeZoHost checks for
        /// that.
        /// </summary>
        static ServiceHost VelbeZoHost = null;

        static string serverIPName;
        static string serverPort;
        /// <summary>
        /// Both flags are read from the configuration file with a default of 0, and only the value
        /// 1 switches the feature on.
        /// </summary>
        static int serverUseWinAuth;
        static int serverHideTokensList;


        static System.Timers.Timer refreshTimer;

        static string pathConfigFile;
        static string pathLogFile;
        static string pathActivityLogFile;
        static string pathLicFile;


        /// <summary>
        /// The order matters. The log files must exist before AddToLog is used, the license file is
        /// checked before the configuration is read, and the license must load before the host
        /// opens. Returns an empty string on success. Missing configuration keys or non-numeric
        /// flags throw instead of returning a message.
        /// </summary>
        public static string StartajVelbeZoHost()
        {


            // The folder itself is not created here; if it is missing, File.WriteAllText below
            // throws DirectoryNotFoundException.
            string configfolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Dorvavel\VelbeZo");
            pathLogFile = Path.Combine(configfolder, @"VelbeZo.log");
            pathActivityLogFile = Path.Combine(configfolder, @"VelbeZo.activity.log");
            pathConfigFile = Path.Combine(configfolder, @"VelbeZo.config");
            pathLicFile = Path.Combine(configfolder, @"Lic\caesslicense.clfx");


            if (!File.Exists(pathLogFile))
                File.WriteAllText(pathLogFile, "DORVAVEL License Service Log" + Environment.NewLine, Encoding.UTF8);

            if (!File.Exists(pathActivityLogFile))
                File.WriteAllText(pathActivityLogFile, "DORVAVEL License Service Activity Log" + Environment.NewLine, Encoding.UTF8);

            

            if (!File.Exists(pathLicFile))
            {
                AddToLog("Missing license file.");
                return "Missing license file.";
            }


            // SvcIPAddress and SvcPort are required and throw when absent. Convert.ToInt32 throws
            // FormatException for a flag such as "yes".
            string[] lines = File.ReadAllLines(pathConfigFile, Encoding.ASCII);
            serverIPName = Cmn.PreveriBeriKey(lines, "SvcIPAddress");
            serverPort = Cmn.PreveriBeriKey(lines, "SvcPort");
            serverUseWinAuth = Convert.ToInt32(Cmn.PreveriBeriKey(lines, "SvcUseWinAuth", "0"));
            serverHideTokensList = Convert.ToInt32(Cmn.PreveriBeriKey(lines, "HideTokensList", "0"));

            // The license is checked against the fully qualified computer name, not the short host
            // name.
            LM.LMSMng.NaloziPreveriLicenco(GetFQComputerName(), pathLicFile);
            if (LM.LMSMng.AnyError())
            {
                AddToLog("Missing or damaged license file. " + LM.LMSMng.LastErrorMessage);
                return "Missing or damaged license file.";
            }


            VelbeZoHost = new ServiceHost(typeof(MainServiceMethods));


            var tcpbinding = new NetTcpBinding();
            tcpbinding.MaxReceivedMessageSize = 1000000;
            tcpbinding.ReaderQuotas = System.Xml.XmlDictionaryReaderQuotas.Max;
            tcpbinding.SendTimeout = TimeSpan.FromMinutes(Env.ServerServiceTimeout);
            tcpbinding.ReceiveTimeout = TimeSpan.FromMinutes(Env.ServerServiceTimeout);

            // With value 1, clients must authenticate with Windows credentials over transport
            // security. Any other value turns security off for both endpoints, because they share
            // this binding.
            if (serverUseWinAuth == 1)
            {
                tcpbinding.Security.Mode = SecurityMode.Transport;
                tcpbinding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
            }
            else
            {
                tcpbinding.Security.Mode = SecurityMode.None;
            }
            string svcaddrl = Env.ServiceAddressHead + "localhost" + ":" + serverPort + "/" + Env.ServiceName + "/MainServiceLoc";
            string svcaddr = Env.ServiceAddressHead + serverIPName + ":" + serverPort + Env.ServiceAddressFoot;
            

            VelbeZoHost.AddServiceEndpoint(typeof(MainServiceMethodsInterface), tcpbinding, svcaddrl);
            VelbeZoHost.AddServiceEndpoint(typeof(MainServiceMethodsInterface), tcpbinding, svcaddr);

            VelbeZoHost.Open();

            // AutoReset is false, so the timer fires once, 15 seconds after startup; the handler
            // decides whether to start it again.
            refreshTimer = new System.Timers.Timer();
            refreshTimer.AutoReset = false;
            refreshTimer.Interval = 15000;
            refreshTimer.Elapsed += new ElapsedEventHandler(refreshTimer_Elapsed);
            refreshTimer.Start();

            AddToLog("Servis started.");
            return String.Empty;
        }


        /// <summary>
        /// Closes the host, if it was created, and logs the stop while holding the same lock as the
        /// operations.
        /// </summary>
        public static void UstaviVelbeZoHost(string dogodek)
        {
            lock (threadsLock)
            {
                if (VelbeZoHost != null)
                    VelbeZoHost.Close();
                AddToLog("Servis stopped.");
            }
        }


        // ********* LOGGING *********
        private static void AddToLog(string msg)
        {
            // Opens, appends and closes the file on every call. Each entry looks like "[yyyy-MM-dd
            // HH:mm:ss] msg" followed by a newline.
            using (StreamWriter w = File.AppendText(pathLogFile))
            {
                w.WriteLine("[" + Cmn.DatumUra() + "] " + msg);
            }
        }

        private static void AddToActivityLog(string msg)
        {
            using (StreamWriter w = File.AppendText(pathActivityLogFile))
            {
                // The newline goes before the entry, not after it, so AppendToActivityLog can
                // continue the same line, as ActivateTicket does with the token details.
                w.Write(Environment.NewLine + "[" + Cmn.DatumUra() + "] " + msg);
            }
        }

        private static void AppendToActivityLog(string msg)
        {
            using (StreamWriter w = File.AppendText(pathActivityLogFile))
            {
                w.Write(msg);
            }
        }



        /// <summary>
        /// Stops the timer and asks the license library for a request type. A negative value leaves
        /// the timer stopped, so no further requests follow. Otherwise an HTTP request carrying the
        /// type as RT is sent, and the timer restarts with 500,000,000 ms, which is about 5.8 days.
        /// </summary>
        private static async void refreshTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            refreshTimer.Stop();

            int reqtype = LM.LMSMng.ReqType();
            if (reqtype >= 0)
            {
                WebReq wr = new WebReq();
                Exception err = await wr.IzvediZahtevekAsync("http://www.licensing.example/apps/ptts/esstsx.aspx?RT=" + reqtype.ToString());
                if (err == null && wr.Odgovor != string.Empty) { }

                refreshTimer.Interval = 500000000;
                refreshTimer.Start();
            }
        }



        // MAIN SERVICE METHODS *****************

        public static List<string> ActiveTicketsListMng()
        {
            // Returns every active entry with the computer names unmasked, or an empty list after
            // logging an exception.
            lock (threadsLock)
            {
                try
                {
                    var ctoklist = LM.LMSMng.SestaviSeznamAktivnih(false);
                    return ctoklist;
                }
                catch (Exception e)
                {
                    AddToLog("ERROR. " + e.Message);
                    return new List<string>();
                }
            }
        }



        /// <summary>
        /// The activity entry is written before the native call, so it appears even if the release
        /// throws. Returns 0 unless an exception escapes, in which case it logs and returns 1.
        /// </summary>
        public static int DeActivateTicketId(int itemid)
        {
            lock (threadsLock)
            {
                try
                {

                    AddToActivityLog("Administrator token release; #TokenId=" + itemid.ToString());
                    LM.LMSMng.DeAktivirajTicketId(itemid);

                    return 0; // ok
                }
                catch (Exception e)
                {
                    AddToLog("ERROR. " + e.Message);
                    return 1;
                }
            }
        }








        /// <summary>
        /// When the ticket id is positive and isnew is 1, the request is logged with the client
        /// address and application. App id 1 is logged as RalnoVioCI and any other id as RalnoVio.
        /// A positive id with isnew 0 logs nothing, and an id of 0 or below logs a declined entry.
        /// A native error found by AnyError is turned into an exception, so the caller gets "2x"
        /// instead of the token.
        /// </summary>
        public static string ActivateTicket(string userid, string ticket)
        {
            lock (threadsLock)
            {
                try
                {
                    int ticketid;
                    int appid;
                    int isnew;

                    string newtok = LM.LMSMng.AktivirajTicket(ticket, out appid, out ticketid, out isnew);
                    if (ticketid > 0)
                    {
                        if (isnew == 1)
                        {
                            AddToActivityLog("Token request; #From=" + GetClientIP() + "; #UserId=" + userid);
                            if (appid == 1)
                                AppendToActivityLog("; #TokenId=" + ticketid.ToString() + "; #AppId=RalnoVioCI");
                            else
                                AppendToActivityLog("; #TokenId=" + ticketid.ToString() + "; #AppId=RalnoVio");
                        }
                    }
                    else
                        AddToActivityLog("Token request; #From=" + GetClientIP() + "; #UserId=" + userid + "; [DECLINED]");


                    if (LM.LMSMng.AnyError())
                        throw new Exception(LM.LMSMng.LastErrorMessage);


                    // ok
                    return newtok;
                }
                catch (Exception e)
                {
                    AddToLog("ERROR. " + e.Message);
                    return "2x";
                }
            }
        }




        /// <summary>
        /// Logs the release and passes the ticket to the library. Returns 1 only when an exception
        /// escapes.
        /// </summary>
        public static int DeActivateTicket(string userid, string ticket)
        {
            lock (threadsLock)
            {
                try
                {
                    AddToActivityLog("Token release; #UserId=" + userid);
                    LM.LMSMng.DeAktivirajTicket(ticket);
                    return 0; // ok
                }
                catch (Exception e)
                {
                    AddToLog("ERROR. " + e.Message);
                    return 1;
                }
            }
        }


        /// <summary>
        /// The computer field is masked only when HideTokensList is 1 in the configuration.
        /// </summary>
        public static List<string> ActiveTicketsListClient()
        {
            lock (threadsLock)
            {
                try
                {
                    bool hidecomps = serverHideTokensList == 1 ? true : false;
                    var ctoklist = LM.LMSMng.SestaviSeznamAktivnih(hidecomps);
                    return ctoklist;
                }
                catch (Exception e)
                {
                    AddToLog("ERROR. " + e.Message);
                    return new List<string>();
                }
            }
        }




        /// <summary>
        /// Reads the file's current ACL and adds an allow rule for the World SID with the listed
        /// read, write, delete and attribute rights. Existing rules stay in place.
        /// </summary>
        public static void LowerFileAccessSecurity(string file)
        {
            FileSecurity fs = File.GetAccessControl(file);
            SecurityIdentifier identity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

            fs.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.ReadData | FileSystemRights.WriteData
                | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes
                | FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete
                | FileSystemRights.ReadPermissions | FileSystemRights.Synchronize, AccessControlType.Allow));

            File.SetAccessControl(file, fs);
        }


        /// <summary>
        /// Checks whether the identity of the current process belongs to the built-in
        /// Administrators role. Any exception gives false.
        /// </summary>
        public static bool IsUserAdministrator()
        {
            bool isAdmin;
            try
            {
                WindowsIdentity user = WindowsIdentity.GetCurrent();
                WindowsPrincipal principal = new WindowsPrincipal(user);
                isAdmin = principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException ex)
            {
                isAdmin = false;
            }
            catch (Exception ex)
            {
                isAdmin = false;
            }
            return isAdmin;
        }


        /// <summary>
        /// Lists only IPv4 addresses of the local host, then appends the fully qualified computer
        /// name as the last item.
        /// </summary>
        public static List<string> GetHostIPAddresses()
        {
            var retips = new List<string>();

            IPHostEntry host = default(IPHostEntry);
            host = Dns.GetHostEntry(Dns.GetHostName());
            foreach (IPAddress ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    retips.Add(ip.ToString());
                }
            }
            retips.Add(GetFQComputerName());

            return retips;
        }


        /// <summary>
        /// Host "srv01" with domain "corp.local" gives "srv01.corp.local". With an empty domain,
        /// EndsWith("") is true, so the bare host name is returned.
        /// </summary>
        public static string GetFQComputerName()
        {
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;
            string compName = Dns.GetHostName();
            if (!compName.EndsWith(domainName))
                return compName + "." + domainName;
            else
                return compName;
        }


        /// <summary>
        /// Returns an empty string when there is no operation context, for example on the timer
        /// thread, or when reading the remote endpoint throws.
        /// </summary>
        private static string GetClientIP()
        {
            try
            {
                var ctx = OperationContext.Current;
                if (ctx != null)
                {
                    MessageProperties prop = ctx.IncomingMessageProperties;
                    RemoteEndpointMessageProperty endpoint = prop[RemoteEndpointMessageProperty.Name] as RemoteEndpointMessageProperty;

                    return endpoint.Address;
                }
                else
                    return string.Empty;
            }
            catch
            {
                return string.Empty;
            }
        }

        

    }
}
