/*
 * Tests cover the licence manager's library calls and windows against the shared service folder.
 * The constructor starts the manager once per test run, creates the initial licence file pair if
 * either file is missing, then loads its content, so each test begins from a loaded, unactivated
 * licence. Window tests build forms on a separate STA thread through ServiceFolder.OnUiThread and
 * read controls by name with Find. TempFile gives unique temporary paths that each test deletes
 * itself. The config test reloads the real service config in a finally block so later tests see
 * its values again.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RalbeNia;
using RalbeNia.CC;
using RalbeNia.DS;
using RalbeNia.LM;
using Xunit;

namespace Licensing.Tests
{
    /// <summary>RalbeNia, the licence service manager, behind its administrator check, over the refusing licensing library.</summary>
    [Collection("ServiceFolder")]
    public class RalbeNiaTests
    {
        public RalbeNiaTests()
        {
            // xUnit makes a new instance for each test, so this runs before every test;
            // StartManager returns at once after its first call.
            ServiceFolder.StartManager();
            // The single | evaluates both File.Exists checks; if either file is missing, the pair
            // is created.
            if (!File.Exists(State.ServiceLicFile) | !File.Exists(State.ServiceLicWFile)) Mng.KreirajZacetneLicDatoteke();
            Mng.NaloziVsebinoLicDatoteke();
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Controls.Find searches nested controls too, and Single throws if the name matches no
            // control or more than one.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static string TempFile(string name, string text)
        {
            // The Guid makes the path unique; name is only a suffix such as ".txt".
            string f = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + name);
            // With null text only the path is returned, and the code under test creates the file.
            if (text != null) File.WriteAllText(f, text);
            return f;
        }

        [Fact]
        public void StartCreatesFilesAndOpensUnlicensedOnLicenseTab()
        {
            Assert.Equal("2.0", State.AssemVersion);
            Assert.True(File.Exists(State.ManagerLogFile));
            Assert.True(File.Exists(State.ServiceLicWFile));
            Assert.Contains("SvcPort=", File.ReadAllText(State.ServiceConfigFile));
            Assert.False(State.HaveActivatedLicense());

            ServiceFolder.OnUiThread(() =>
            {
                using (MainForm form = new MainForm())
                {
                    form.Show();
                    Application.DoEvents();
                    TabControl tabs = Find<TabControl>(form, "tabControlMain");
                    // An unactivated manager opens on the licences tab with the activate button
                    // shown and an empty user id label.
                    Assert.Equal("tabPageLicenses", tabs.SelectedTab.Name);
                    Assert.Equal("Activate ...", Find<Button>(form, "btnLicFileActivate").Text);
                    Assert.Equal("", Find<Label>(form, "labLicUserId").Text);
                    form.Close();
                }
            });
            // The starting message must be in the manager log once the form has run.
            Assert.Contains("License Service Manager starting ...", File.ReadAllText(State.ManagerLogFile));
        }

        [Fact]
        public void RequestGivesThisMachinesIdentityAndSavesTheRequest()
        {
            // The request number, MAC and server id come from the library; ZadnjaNapaka then
            // writes into napak through ref, and the test requires 0.
            string stev = LMMMng.PoberiServerReqNum(State.ServiceLicFile);
            string mres = LMMMng.PoberiServerMac();
            string id = LMMMng.PoberiServerID(true, State.ServiceLicFile);
            int napak = 0;
            LMMMng.ZadnjaNapaka(ref napak);
            Assert.Equal(0, napak);

            string file = TempFile(".txt", null);
            string logged = "";
            ServiceFolder.OnUiThread(() =>
            {
                using (FrmReqLic req = new FrmReqLic(stev, mres, id, "Jana", "Novak", "jana@example.com", "Firma"))
                {
                    // Log entries raised while saving are collected so that the saved-path message
                    // can be checked.
                    req.NewLogEntry += (s, e) => logged += e.LoggerMessage + "\n";
                    req.ShraniZahtevek(file);
                }
            });
            string text = File.ReadAllText(file);
            File.Delete(file);
            // The saved request holds each identity value after its #key= marker.
            Assert.Contains("#RequestNumber=" + stev, text);
            Assert.Contains("#MAC=" + mres, text);
            Assert.Contains("#ServerId=" + id, text);
            Assert.Contains("#Surname=Novak", text);
            Assert.Contains("License request saved: " + file, logged);
        }

        [Fact]
        public void ActivateIsRefusedByTheLibraryOrFailsWithoutPackage()
        {
            // In pkg the package marker starts a line and activation throws the library's refusal
            // message. In none the marker line is indented after a line without one, and
            // activation returns false without throwing.
            string pkg = TempFile(".act_txt", "DORVAVEL\n#ActivationPackage= QUJDRA== \n");
            string none = TempFile(".act_txt", "DORVAVEL\nno package\n  #ActivationPackage=QUJDRA==\n");
            try
            {
                Exception ex = Assert.ThrowsAny<Exception>(() => Mng.AktivirajLicenco(pkg));
                Assert.Equal("The activation package is not valid for this license file.", ex.Message);
                Assert.False(Mng.AktivirajLicenco(none));
            }
            finally { File.Delete(pkg); File.Delete(none); }

            // Reloading afterwards shows that neither attempt activated the licence.
            Mng.NaloziVsebinoLicDatoteke();
            Assert.False(State.HaveActivatedLicense());
        }

        [Fact]
        public void ClearLicenseLeavesADisabledFileAndANewUnactivatedPair()
        {
            // The count is taken first so that disabled files left by earlier runs do not affect
            // the check.
            int before = Directory.GetFiles(State.ServiceLicDirectory, "*.disabled").Length;
            string old = File.ReadAllText(State.ServiceLicFile);

            Mng.RazveljaviLicDatoteke();

            string[] disabled = Directory.GetFiles(State.ServiceLicDirectory, "*.disabled");
            Assert.Equal(before + 1, disabled.Length);
            // One of the disabled files holds exactly the old content, so the old licence is set
            // aside, not deleted.
            Assert.Contains(disabled, f => File.ReadAllText(f) == old);
            // The single & checks both files of the new pair.
            Assert.True(File.Exists(State.ServiceLicFile) & File.Exists(State.ServiceLicWFile));
            Mng.NaloziVsebinoLicDatoteke();
            Assert.False(State.HaveActivatedLicense());
            // The new pair loads with no licence item records.
            Assert.Empty(State.LicenseItemsRecords);
        }

        [Fact]
        public void LogViewersShowTheLogFiles()
        {
            ServiceFolder.OnUiThread(() =>
            {
                using (FrmLog log = new FrmLog("DORVAVEL License Manager Log", State.ManagerLogFile))
                {
                    Assert.Equal("DORVAVEL License Manager Log", log.Text);
                    // The text may begin with a byte order mark, which is trimmed before the
                    // heading is checked.
                    Assert.StartsWith("DORVAVEL License Manager Log", Find<TextBox>(log, "txtLog").Text.TrimStart('\uFEFF'));
                }
                // For a missing file the viewer does not throw; its text names the file.
                using (FrmLog log = new FrmLog("DORVAVEL License Service Activity Log", Path.Combine(State.ServiceLicDirectory, "none.log")))
                    Assert.Contains("none.log", Find<TextBox>(log, "txtLog").Text);
            });
        }

        [Fact]
        public void HelpSupportAndAboutWindowsShowTheirContent()
        {
            Assert.Contains("License Service Manager", File.ReadAllText(State.ManagerHelpFile));
            Assert.True(File.Exists(State.ManagerHowToFile));
            ServiceFolder.OnUiThread(() =>
            {
                using (FrmHelp help = new FrmHelp())
                    Assert.Contains("Help", help.Text);
                using (FrmReqSup sup = new FrmReqSup("0123456789", "02-FC-00-00-00-01", "7C49-58E9-E140-7EC1"))
                {
                    // The support text lists each constructor value under its own label.
                    string data = Find<TextBox>(sup, "txtData").Text;
                    Assert.Contains("Request number: 0123456789", data);
                    Assert.Contains("MAC address: 02-FC-00-00-00-01", data);
                    Assert.Contains("Server ID: 7C49-58E9-E140-7EC1", data);
                }
                using (FrmAbout about = new FrmAbout())
                    Assert.Equal("Version 2.0", Find<Label>(about, "lbVersion").Text);
            });
        }

        [Fact]
        public void ConfigIsWrittenWithFourKeysAndReadBackWithDefaults()
        {
            string file = TempFile(".config", null);
            try
            {
                // Write trims the address and writes both true flags as 1, one key per line in a
                // fixed order.
                Config.Write(file, " 127.0.0.1 ", 55400, true, true);
                Assert.Equal(new[] { "SvcIPAddress=127.0.0.1", "SvcPort=55400", "SvcUseWinAuth=1", "HideTokensList=1" }, File.ReadAllLines(file));

                // The fields are set to other values first so that Load is seen to overwrite them.
                Config.ServerIPName = "localhost"; Config.ServerPort = 55301; Config.ServerUseWinAuth = 0; Config.HideTokensList = 0;
                Config.Load(file);
                Assert.Equal("127.0.0.1", Config.ServerIPName);
                Assert.Equal(55400, Config.ServerPort);
                Assert.True(Config.ServiceUsesWinAuth() & Config.HideActTokensList());

                // An empty SvcPort keeps the 55400 already loaded, and spaces around key and value
                // are trimmed. SvcUseWinAuth=2 does not count as using Windows authentication.
                File.WriteAllLines(file, new[] { "SvcPort=", " SvcIPAddress = host1 ", "SvcUseWinAuth=2" });
                Config.Load(file);
                Assert.Equal("host1", Config.ServerIPName);
                Assert.Equal(55400, Config.ServerPort);
                Assert.False(Config.ServiceUsesWinAuth());

                File.WriteAllLines(file, new[] { "SvcPort=port" });
                // A non-numeric port makes Load throw FormatException.
                Assert.Throws<FormatException>(() => Config.Load(file));
            }
            finally { File.Delete(file); Config.Load(State.ServiceConfigFile); }
        }

        [Fact]
        public void TicketListEntriesBecomeActiveRowsAndTheSelectedRowGivesItsTokenId()
        {
            StateDataSet ds = new StateDataSet();
            // Each entry splits on ';' into the token id and three text columns, the second of
            // them Computer.
            foreach (string actitem in new[] { "3;RalnoVio;pc1;u1", "7;RalnoVioCI;●●●●●●;u2" })
            {
                string[] items = actitem.Split(';');
                ds.Active.AddActiveRow(Convert.ToInt32(items[0]), items[1], items[2], items[3]);
            }
            // The masked computer text is stored exactly as given.
            Assert.Equal("●●●●●●", ds.Active.Rows[1]["Computer"]);

            ServiceFolder.OnUiThread(() =>
            {
                using (GridViewUpr grid = new GridViewUpr())
                {
                    BindingSource bs = new BindingSource();
                    bs.DataSource = ds.Active;
                    grid.DataSource = bs;
                    // Position 1 selects the second row, so TrenutnaVrstica returns the row with
                    // token id 7.
                    bs.Position = 1;
                    Assert.Equal(7, (grid.TrenutnaVrstica() as StateDataSet.ActiveRow).TokenId);
                }
            });
        }
    }
}
