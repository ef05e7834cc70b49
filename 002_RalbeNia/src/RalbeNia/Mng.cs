/*
 * Gathers the manager's static helpers in three groups: license-file creation, revocation, loading
 * and activation through LMMMng, with its error count checked after each call; WCF calls to the
 * license service over net.tcp; and host queries for admin rights, IPv4 addresses and the fully
 * qualified machine name. The license methods work on the paths in State, and loading copies the
 * file text into State's license string, user fields and license records. Each service call builds
 * a fresh client, opens it, makes one call and closes it, aborting on failure. Failures are
 * returned as an Exception instead of being thrown, and results are kept in static fields.
 */
namespace RalbeNia
{
    using RalbeNia.LM;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Net.Sockets;
    using System.Security.AccessControl;
    using System.Security.Principal;
    using System.ServiceModel;
    using System.Text;
    using System.Xml;

    public static class Mng
    {
        //license manager related

        public static void KreirajZacetneLicDatoteke()
        {
            // LMMMng reports failures through a later ZadnjaNapaka call that fills this count, so
            // that call must follow the operation it checks.
            int nErrors = 0;

            LMMMng.KreirajNoveLicDat(Mng.GetFQComputerName(), State.ServiceLicFile);

            string errstr = LMMMng.ZadnjaNapaka(ref nErrors);

            // On any error both the license file and its W companion are deleted, so no
            // half-written pair is left behind, and then the error text is thrown.
            if (nErrors > 0)
            {
                File.Delete(State.ServiceLicFile);
                File.Delete(State.ServiceLicWFile);

                throw new Exception("Error. " + errstr);
            }

            // Reached only on success: both files get the broadened access rule, a step that is
            // skipped without error on platforms that have no file ACLs.
            LowerFileAccessSecurity(State.ServiceLicFile);
            LowerFileAccessSecurity(State.ServiceLicWFile);
        }

        /// <summary>
        /// Same sequence as the creation method: call LMMMng with this machine's name, check the
        /// error count, delete both files and throw on failure, otherwise widen access on both
        /// files.
        /// </summary>
        public static void RazveljaviLicDatoteke()
        {
            int nErrors = 0;

            LMMMng.RazveljaviLicDat(Mng.GetFQComputerName(), State.ServiceLicFile);

            string errstr = LMMMng.ZadnjaNapaka(ref nErrors);

            if (nErrors > 0)
            {
                File.Delete(State.ServiceLicFile);
                File.Delete(State.ServiceLicWFile);

                throw new Exception("Error. " + errstr);
            }

            LowerFileAccessSecurity(State.ServiceLicFile);
            LowerFileAccessSecurity(State.ServiceLicWFile);
        }

        public static void NaloziVsebinoLicDatoteke()
        {
            // inicializira vsebino datoteke v pomnilniku programa
            string txt = File.ReadAllText(State.ServiceLicFile, Encoding.ASCII);

            // The trimmed text is what HaveActivatedLicense measures, so leading or trailing
            // whitespace and line breaks never count toward its length threshold.
            State.LicensePackString = txt.Trim();

            if (State.HaveActivatedLicense())  //datoteka ni prazna in je klicna
            {
                //preberi podatke o uporabniku
                string userstr = LMMMng.PoberiUporabnika(State.LicensePackString);

                State.PolniUporabnika(userstr);

                //preberi podatke o licencah 
                string licstr = LMMMng.PoberiLicence(State.LicensePackString);

                State.PolniLicence(licstr);
            }
            else  // datoteka je prazna zato je neklicna (tudi ko so v njej pomembni podatki)
            {
                // An empty string clears all user fields because it splits into one part, fewer
                // than six. It also clears the license records, because the loop over the '#'
                // parts starts past index 0.
                State.PolniUporabnika(string.Empty);

                State.PolniLicence(string.Empty);
            }
        }

        public static bool AktivirajLicenco(string actfile)
        {
            //pogledami vsebino datoteke
            foreach (string line in File.ReadAllLines(actfile))
            {
                if (line.StartsWith("#ActivationPackage"))
                {
                    // The key is everything after the first '='. If the line has no '=', IndexOf
                    // gives -1 and Substring(0) takes the whole line, tag included.
                    int i = line.IndexOf("=");

                    string skey = line.Substring(i + 1).Trim();

                    int nErrors = 0;

                    LMMMng.AktivirajLicDat(State.ServiceLicFile, skey);

                    var errstr = LMMMng.ZadnjaNapaka(ref nErrors);

                    if (nErrors > 0)
                    {
                        throw new Exception(errstr);
                    }

                    // Only the first matching line is used, and the lines after it are never
                    // examined.
                    return true;
                }
            }

            //ne vsebuje zakodiranega paketa aktivacije
            return false;
        }

        /// <summary>
        /// The client is built from Config on every call, so changed host, port or authentication
        /// settings apply to the next service call without a restart.
        /// </summary>
        private static ServerInterfaceClient NovServerClient()
        {
            //nastavi nov uri service naslova na podlagi podatkov iz konfigruacije
            string newaddr = State.ServiceAddressHead + Config.ServerIPName + ":" + Config.ServerPort + State.ServiceAddressFoot;

            EndpointAddress endAdr = new EndpointAddress(newaddr);

            //nastavi nov binding objekt za new channel za izbrano sodobno zaščito 
            NetTcpBinding newBind = new NetTcpBinding();

            newBind.MaxReceivedMessageSize = State.ServiceMessageSize;
            newBind.ReaderQuotas = XmlDictionaryReaderQuotas.Max;

            // Send and receive allow six minutes per operation, while opening and closing allow
            // thirty seconds each.
            newBind.SendTimeout = new TimeSpan(0, 6, 0);
            newBind.ReceiveTimeout = new TimeSpan(0, 6, 0);
            newBind.OpenTimeout = new TimeSpan(0, 0, 30);
            newBind.CloseTimeout = new TimeSpan(0, 0, 30);

            // Transport security with Windows credentials is used only when the configuration asks
            // for it; otherwise the channel has no security. The service side must use the same
            // mode, or the channel will not open.
            if (Config.ServiceUsesWinAuth())
            {
                newBind.Security.Mode = SecurityMode.Transport;
                newBind.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
            }
            else
            {
                newBind.Security.Mode = SecurityMode.None;
            }

            //nov service client na podlagi vira konfiguracijske informacije
            ServerInterfaceClient newclient = new ServerInterfaceClient(newBind, endAdr);

            return newclient;
        }

        public static string ServiceIdentifyString = string.Empty;

        /// <summary>
        /// Returns null on success and the caught exception otherwise, so callers test the return
        /// value instead of wrapping the call in try/catch.
        /// </summary>
        public static Exception IdentifyService()
        {
            try
            {
                //poveži se na strezniski fasadni streznik
                ServerInterfaceClient client = NovServerClient();

                try
                {
                    client.Open();

                    string identstr = client.IdentifyService();

                    client.Close();

                    // ker se je klic zaključil uspešno
                    ServiceIdentifyString = identstr;

                    return null;
                }
                catch (Exception ex)
                {
                    ServiceIdentifyString = string.Empty;

                    // Abort is used instead of Close because closing a faulted channel can throw
                    // again.
                    client.Abort();

                    return ex;
                }
            }
            catch (Exception ex)
            {
                //neuspešna klic

                ServiceIdentifyString = string.Empty;

                // The outer catch covers failures while building the client, when there is no
                // client to abort yet. The identify string is cleared on both failure paths.
                return ex;
            }
        }

        public static List<string> ActiveTokensList = new List<string>();

        /// <summary>
        /// The list is cleared before opening, so a failed open or call leaves it empty rather than
        /// holding old contents. Items are appended only after the whole list has arrived.
        /// </summary>
        public static Exception UpdateActiveTokensList()
        {
            try
            {
                //poveži se na strezniski fasadni streznik
                ServerInterfaceClient client = NovServerClient();

                try
                {
                    //na novo kreiraj zbirko aktivnih žetonov
                    ActiveTokensList.Clear();

                    client.Open();

                    ActiveTokensList.AddRange(client.ActiveTicketsListMng());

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
                //neuspešna klic

                return ex;
            }
        }

        /// <summary>
        /// The id that DeactivateTokenId sends. Callers set it before that call, and it starts at
        /// 0.
        /// </summary>
        public static int LicenseTokenId = 0;

        public static Exception DeactivateTokenId()
        {
            try
            {
                //poveži se na strezniski fasadni streznik
                ServerInterfaceClient client = NovServerClient();

                try
                {
                    client.Open();

                    // The service reports success as 0. Any other value becomes a returned
                    // exception, created after the channel has been closed.
                    int mkres = client.DeActivateTicketId(LicenseTokenId);

                    client.Close();

                    if (mkres != 0)
                    {
                        return new Exception("Error during license token deactivation.");
                    }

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

        /// <summary>
        /// Adds an Allow rule for the world SID on top of the file's existing rules. It covers
        /// reading, writing, appending, deleting, execute, attribute access and reading
        /// permissions, but not changing permissions or taking ownership.
        /// </summary>
        public static void LowerFileAccessSecurity(string file)
        {
            // kreiraj novi FileSecurity objekt in daj dodatno pravico poljubni osebi

            //vir: http://support.microsoft.com/kb/908158/en-us

            FileSecurity fs;
            // When the runtime has no file ACL support, the method returns and leaves the file
            // unchanged.
            try { fs = File.GetAccessControl(file); } catch (PlatformNotSupportedException) { return; } // Mono: no file ACLs, Unix modes stay

            SecurityIdentifier everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

            FileSystemAccessRule nep = new FileSystemAccessRule(everyone, FileSystemRights.ReadData | FileSystemRights.WriteData | FileSystemRights.AppendData | FileSystemRights.ReadExtendedAttributes | FileSystemRights.WriteExtendedAttributes | FileSystemRights.ExecuteFile | FileSystemRights.ReadAttributes | FileSystemRights.WriteAttributes | FileSystemRights.Delete | FileSystemRights.ReadPermissions | FileSystemRights.Synchronize, AccessControlType.Allow);

            fs.AddAccessRule(nep);

            File.SetAccessControl(file, fs);
        }

        /// <summary>
        /// Any exception from the identity or role check yields false, so a check that fails counts
        /// as a non-administrator.
        /// </summary>
        public static bool IsUserAdministrator()
        {
            bool bRet = false;

            try
            {
                WindowsIdentity idn = WindowsIdentity.GetCurrent();

                WindowsPrincipal sip = new WindowsPrincipal(idn);

                bRet = sip.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (UnauthorizedAccessException)
            {
                bRet = false;
            }
            catch
            {
                bRet = false;
            }

            return bRet;
        }

        public static List<string>  GetHostIPAddresses()
        {
            List<string> res = new List<string>();

            // Only IPv4 entries are kept and IPv6 addresses are skipped. The fully qualified
            // machine name is always appended as the last item.
            IPHostEntry host = Dns.GetHostEntry(Dns.GetHostName());

            foreach (var ip in host.AddressList)
            {
                if (ip.AddressFamily == AddressFamily.InterNetwork)
                {
                    res.Add(ip.ToString());
                }
            }

            // dodaj polno ime racunalnika listi
            res.Add(GetFQComputerName());

            return res;
        }

        public static string GetFQComputerName()
        {
            string domainName = IPGlobalProperties.GetIPGlobalProperties().DomainName;

            string hostName = Dns.GetHostName();

            // The domain is appended only when the host name does not already end with it: pc1
            // with domain corp.local gives pc1.corp.local. An empty domain name always satisfies
            // EndsWith, so the bare host name is returned.
            if (!hostName.EndsWith(domainName))
            {
                return (hostName + "." + domainName);
            }

            return hostName;
        }
    }
}
