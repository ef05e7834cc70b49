/*
 * Tests start the licence service through a subclass that calls its protected OnStart, with the
 * shared service folder holding its licence, config and logs. Each start first runs the manager so
 * its licence files exist, then writes the service config, so the outcome rests on the licence
 * check. Every start here ends with the service stopped. NothingListens then expects the manager's
 * IdentifyService to return non-null at the configured address. Config key parsing, the service
 * operations without a licence and web answer parsing are tested directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using VelbeZo;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>VelbeZo, the licence service, started as mono-service starts it, over the refusing licensing library.</summary>
    [Collection("ServiceFolder")]
    public class VelbeZoTests
    {
        static readonly string LicFile = Path.Combine(ServiceFolder.Dir, "Lic", "caesslicense.clfx");
        static readonly string ConfigFile = Path.Combine(ServiceFolder.Dir, "VelbeZo.config");

        class Service : MainService
        {
            /// <summary>
            /// OnStart is protected, so this subclass exposes it with an empty argument array.
            /// </summary>
            public void Start() { OnStart(new string[0]); }
        }

        static string[] Log() { return File.ReadAllLines(Path.Combine(ServiceFolder.Dir, "VelbeZo.log")); }
        static string ActivityLog() { return File.ReadAllText(Path.Combine(ServiceFolder.Dir, "VelbeZo.activity.log")); }

        /// <summary>Start behind the licence check: the manager's unactivated licence files, the service config at 127.0.0.1.</summary>
        static void StartRefused(string config)
        {
            ServiceFolder.StartManager();
            if (!File.Exists(LicFile)) RalbeNia.Mng.KreirajZacetneLicDatoteke();
            // The config is written as ASCII before each start.
            File.WriteAllText(ConfigFile, config, Encoding.ASCII);
            new Service().Start();
        }

        static void NothingListens()
        {
            RalbeNia.Config.Load(ConfigFile);
            Assert.NotNull(RalbeNia.Mng.IdentifyService());
        }

        [Fact]
        public void StartWithoutLicenceFileLogsMissingAndStops()
        {
            ServiceFolder.StartManager();
            if (!File.Exists(LicFile)) RalbeNia.Mng.KreirajZacetneLicDatoteke();
            File.WriteAllText(ConfigFile, "SvcIPAddress=127.0.0.1\nSvcPort=55301\n", Encoding.ASCII);
            string aside = LicFile + ".aside";
            // The licence file is moved aside and moved back in finally, so this test reaches the
            // missing-file path but later tests still find the file even if Start throws.
            File.Move(LicFile, aside);
            try
            {
                new Service().Start();
            }
            finally { File.Move(aside, LicFile); }

            string[] log = Log();
            // The last two log lines are the reason and the stop message; each line's prefix ends
            // with ']'.
            Assert.EndsWith("] Missing license file.", log[log.Length - 2]);
            Assert.EndsWith("] Servis stopped.", log[log.Length - 1]);
            NothingListens();
        }

        [Fact]
        public void StartWithLicenceFileIsRefusedAndStops()
        {
            StartRefused("SvcIPAddress=127.0.0.1\nSvcPort=55301\nSvcUseWinAuth=0\nHideTokensList=0\n");

            string[] log = Log();
            Assert.EndsWith("] Missing or damaged license file. License is not activated for this computer.", log[log.Length - 2]);
            Assert.EndsWith("] Servis stopped.", log[log.Length - 1]);
            NothingListens();
        }

        [Fact]
        public void OperationsBehindTheCheckRefuseAndLog()
        {
            // This config has no SvcUseWinAuth key, unlike the one in the refused-start test.
            StartRefused("SvcIPAddress=127.0.0.1\nSvcPort=55301\nHideTokensList=1\n");
            MainServiceMethods ops = new MainServiceMethods();

            // The identity is the name, version, two spaces, then a timestamp.
            Assert.Matches(@"^VelbeZo Version .*  \d{4}-\d\d-\d\d \d\d:\d\d:\d\d$", ops.IdentifyService());
            Assert.Equal("", ops.LicenseOwner());
            Assert.Empty(ops.ActiveTicketsListMng());
            Assert.Empty(ops.ActiveTicketsListClient());

            // The token request is declined: it returns "2x", writes DECLINED with the user to the
            // activity log and an error to the service log.
            Assert.Equal("2x", ops.ActivateTicket("u17", "old-ticket"));
            Assert.EndsWith("Token request; #From=; #UserId=u17; [DECLINED]", ActivityLog());
            Assert.EndsWith("] ERROR. No license token available.", Log().Last());

            // Both release calls return 0, and each writes its own line to the activity log.
            Assert.Equal(0, ops.DeActivateTicket("u17", "old-ticket"));
            Assert.EndsWith("Token release; #UserId=u17", ActivityLog());

            Assert.Equal(0, ops.DeActivateTicketId(7));
            Assert.EndsWith("Administrator token release; #TokenId=7", ActivityLog());
        }

        [Fact]
        public void ConfigKeysAreRequiredNonEmptyOrDefaulted()
        {
            // The lines are a comment, a key with spaces, an empty SvcPort and HideTokensList;
            // SvcUseWinAuth is absent.
            string[] lines = { "# VelbeZo", "SvcIPAddress = 127.0.0.1 ", "SvcPort=", "HideTokensList=1" };

            Assert.Equal("127.0.0.1", Cmn.PreveriBeriKey(lines, "SvcIPAddress"));
            // Without a default, a missing key throws naming it, and an empty value throws naming
            // its key.
            Assert.Contains("Missing key: SvcUseWinAuth", Assert.Throws<Exception>(() => Cmn.PreveriBeriKey(lines, "SvcUseWinAuth")).Message);
            Assert.Contains("at key: SvcPort", Assert.Throws<Exception>(() => Cmn.PreveriBeriKey(lines, "SvcPort")).Message);

            // With a default, a missing key gives the default and a present key its own value, but
            // an empty value still throws.
            Assert.Equal("0", Cmn.PreveriBeriKey(lines, "SvcUseWinAuth", "0"));
            Assert.Equal("1", Cmn.PreveriBeriKey(lines, "HideTokensList", "0"));
            Assert.Throws<Exception>(() => Cmn.PreveriBeriKey(lines, "SvcPort", "55301"));
        }

        [Fact]
        public void WebReqAnswerIsTheTrimmedTextBetweenTheMarkers()
        {
            // The answer is the trimmed text between [[ and ]]; with no markers, or markers in
            // reverse order, it is empty.
            Assert.Equal("ab", Answer("x[[ ab ]]y"));
            Assert.Equal("", Answer("no markers"));
            Assert.Equal("", Answer("]] before [[ only"));
        }

        static string Answer(string body)
        {
            using (HttpListener http = new HttpListener())
            {
                int port = 55390;
                http.Prefixes.Add("http://127.0.0.1:" + port + "/");
                http.Start();
                // The server thread answers one request with the body and closes the response.
                Thread server = new Thread(() =>
                {
                    HttpListenerContext c = http.GetContext();
                    byte[] b = Encoding.UTF8.GetBytes(body);
                    c.Response.OutputStream.Write(b, 0, b.Length);
                    c.Response.Close();
                });
                server.Start();
                WebReq wr = new WebReq();
                wr.IzvediZahtevekSync("http://127.0.0.1:" + port + "/apps/ptts/esstsx.aspx?RT=0");
                // Join waits at most five seconds for the server thread before the answer is read.
                server.Join(5000);
                return wr.Odgovor;
            }
        }
    }
}
