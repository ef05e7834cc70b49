using System;
using System.ServiceModel;
using System.Xml;
using TorsaNor.Sys;

namespace TorsaNor.Ds.LM
{
    /// <summary>
    /// Client side of the VelbeZo licence service: the operation RalnoVio calls, under the
    /// service's contract name and namespace (001 MainServiceMethodsInterface).
    /// </summary>
    [ServiceContract(Namespace = "http://www.dorvavel.eu.VelbeZo", Name = "MainServiceMethodsInterface")]
    internal interface ILicenseService
    {
        [OperationContract]
        string ActivateTicket(string userid, string ticket);
    }

    /// <summary>
    /// Licence ticket of this program, taken from the VelbeZo service at Config's License.*
    /// address and port. It grants nothing by itself: only a ticket the service hands out counts.
    /// </summary>
    public static class LMCMng
    {
        private static string userId = string.Empty;
        private static string ticket = string.Empty;

        public static void Inicializiraj()
        {
            userId = Environment.UserName + "@" + Environment.MachineName;
            ticket = string.Empty;
        }

        /// <summary>
        /// Asks the service to activate (or renew) the ticket. Returns null when the service gave
        /// a ticket, otherwise the failure: no service, or the ticket refused.
        /// </summary>
        public static Exception CreateActivateTicket()
        {
            ChannelFactory<ILicenseService> factory = null;
            try
            {
                NetTcpBinding binding = new NetTcpBinding();
                binding.MaxReceivedMessageSize = Global.ServiceMessageSize;
                binding.ReaderQuotas = XmlDictionaryReaderQuotas.Max;
                binding.OpenTimeout = new TimeSpan(0, 0, 30);
                binding.CloseTimeout = new TimeSpan(0, 0, 30);
                binding.SendTimeout = new TimeSpan(0, 2, 0);
                binding.ReceiveTimeout = new TimeSpan(0, 2, 0);
                if (Config.LiceseServerWinAuthentication)
                {
                    binding.Security.Mode = SecurityMode.Transport;
                    binding.Security.Transport.ClientCredentialType = TcpClientCredentialType.Windows;
                }
                else
                {
                    binding.Security.Mode = SecurityMode.None;
                }

                string address = Global.ServiceAddressHead + Config.LicenseServerIPName + ":" + Config.LicenseServerPort + Global.ServiceAddressFoot;
                factory = new ChannelFactory<ILicenseService>(binding, new EndpointAddress(address));
                ILicenseService channel = factory.CreateChannel();
                string answer = channel.ActivateTicket(userId, ticket);
                ((IClientChannel)channel).Close();
                factory.Close();

                // The service answers "" when it declines and "2x" when its licence library fails.
                if (string.IsNullOrEmpty(answer) || answer == "2x")
                {
                    ticket = string.Empty;
                    return new Exception("The license service refused the license ticket.");
                }
                ticket = answer;
                return null;
            }
            catch (Exception ex)
            {
                ticket = string.Empty;
                try { factory?.Abort(); } catch { }
                return new Exception("The license service is not available. " + ex.Message, ex);
            }
        }
    }
}
