/*
 * Checks how LMCMng.CreateActivateTicket reports a failed activation: it returns an Exception,
 * whose message contains "not available" when nothing listens on Config.LicenseServerPort and
 * "refused" when a service answers with an empty ticket. Each test sets the port first, then calls
 * Inicializiraj and only then asks for a ticket.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorsaNor.Ds.LM;
using TorsaNor.Sys;
using Xunit;

namespace Ds.Tests
{
    /// <summary>
    /// A licence service that declines every ticket, under VelbeZo's contract name.
    /// </summary>
    [ServiceContract(Namespace = "http://www.dorvavel.eu.VelbeZo", Name = "MainServiceMethodsInterface")]
    public interface IDecliningService
    {
        [OperationContract]
        string ActivateTicket(string userid, string ticket);
    }

    /// <summary>
    /// ServiceHost built from an object instance needs InstanceContextMode.Single, so every call
    /// reaches this one svc.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class DecliningService : IDecliningService
    {
        /// <summary>
        /// Counts requests, letting the test confirm that the client reached the service exactly
        /// once.
        /// </summary>
        public int Calls;
        public string ActivateTicket(string userid, string ticket) { Calls++; return string.Empty; }
    }

    public class LicenseTests
    {
        private static int FreePort()
        {
            // Port 0 lets the OS choose a free loopback port. It is read and released, so nothing
            // is listening on it when the test starts.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void NoTicketWhenNoLicenceServiceListens()
        {
            Config.LicenseServerPort = FreePort();

            LMCMng.Inicializiraj();
            Exception exc = LMCMng.CreateActivateTicket();

            Assert.NotNull(exc);
            Assert.Contains("not available", exc.Message);
        }

        [Fact]
        public void DeclinedTicketIsAnError()
        {
            int port = FreePort();
            Config.LicenseServerPort = port;
            var svc = new DecliningService();
            var host = new ServiceHost(svc);
            // The endpoint uses an unsecured NetTcpBinding, with an address built from the same
            // Global parts, server name and chosen port.
            host.AddServiceEndpoint(typeof(IDecliningService), new NetTcpBinding(SecurityMode.None),
                Global.ServiceAddressHead + Config.LicenseServerIPName + ":" + port + Global.ServiceAddressFoot);
            host.Open();
            try
            {
                LMCMng.Inicializiraj();
                Exception exc = LMCMng.CreateActivateTicket();

                Assert.Equal(1, svc.Calls);
                Assert.NotNull(exc);
                Assert.Contains("refused", exc.Message);
            }
            finally
            {
                // Abort closes the host without waiting, and the finally block runs it even when
                // an assertion fails.
                host.Abort();
            }
        }
    }
}
