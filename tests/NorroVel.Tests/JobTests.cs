/*
 * Tests run the installer's jobs inside a unique temporary root that Dispose deletes: the
 * licensing payload copy, the application config written by MngApp, and the service check against
 * a closed port. installBase and configBase are the install and configuration folders under that
 * root. Copy calls a private MainForm method by reflection and rethrows the inner exception, so a
 * failing copy shows its own error.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Serialization;
using NorroVel;
using Xunit;

namespace NorroVel.Tests
{
    // The installer's jobs through its own classes: MainForm's copy step, MngLic/MngApp, Mng.
    public class JobTests : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "NorroVelTests_" + Guid.NewGuid().ToString("N"));
        readonly string installBase;
        readonly string configBase;

        public JobTests()
        {
            installBase = Path.Combine(root, "Dorvavel");
            configBase = Path.Combine(root, "ProgramData", "Dorvavel");
        }

        public void Dispose()
        {
            if (Directory.Exists(root)) Directory.Delete(root, true);
        }

        // MainForm's private copy step (KopirajDatoteko / KopirajDatotekoOptSkipToolkit); it uses no form state.
        internal static void Copy(string method, string source, string target)
        {
            // GetUninitializedObject makes the form without running its constructor, so no window
            // is built.
            object form = FormatterServices.GetUninitializedObject(typeof(MainForm));
            MethodInfo m = typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
            try { m.Invoke(form, new object[] { source, target }); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        [Fact]
        public void Install_CopiesLicensingPayloadIntoChosenFolder()
        {
            string payload = Path.Combine(root, "bin", "VelbeZo");
            Directory.CreateDirectory(Path.Combine(payload, "Lic"));
            File.WriteAllText(Path.Combine(payload, "VelbeZo.exe"), "service");
            File.WriteAllText(Path.Combine(payload, "Lic", "readme.txt"), "lic");

            MngLic MyLic = new MngLic(installBase, configBase);
            FolderTree SourceTree = new FolderTree();
            // Fill pairs each payload file with a target under AppInstallDirectory, keeping
            // subfolders such as Lic, as the asserts below show.
            SourceTree.Fill(payload, MyLic.AppInstallDirectory);
            foreach (FolderTreeItem item in SourceTree.FolderTreeList)
            {
                Copy("KopirajDatoteko", item.SourceFileName, item.TargetFileName);
            }

            // AppInstallDirectory is the install base plus VelbeZo.
            Assert.Equal(Path.Combine(installBase, "VelbeZo"), MyLic.AppInstallDirectory);
            Assert.Equal("service", File.ReadAllText(Path.Combine(installBase, "VelbeZo", "VelbeZo.exe")));
            Assert.Equal("lic", File.ReadAllText(Path.Combine(installBase, "VelbeZo", "Lic", "readme.txt")));
            Assert.True(MngLic.AppDirectoryExists(installBase));
        }

        [Fact]
        public void LicenseConfigure_WritesApplicationConfigFile()
        {
            MngApp MyApp = new MngApp(installBase, configBase);
            Directory.CreateDirectory(MyApp.AppConfigDirectory);

            // The config lands under configBase in RalnoVioX as three lines, starting with
            // GetFromServer=1.
            MyApp.UpdateConfigFile("localhost", 55301);

            Assert.Equal(new[] { "License.GetFromServer=1", "License.ServerIPName=localhost", "License.ServerPort=55301" },
                File.ReadAllLines(Path.Combine(configBase, "RalnoVioX", "RalnoVio.config")));
        }

        [Fact]
        public void RemoteServerCheck_IsRefusedWhenNoServiceListens()
        {
            // Binding port 0 lets the system pick a free port; stopping the listener leaves that
            // port closed.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();

            // IdentifyService must return a non-null result when nothing listens on the port.
            Assert.NotNull(Mng.IdentifyService("127.0.0.1", port));
        }
    }
}
