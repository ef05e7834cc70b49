/*
 * Checks installer rules with xUnit facts, each working inside a new temporary folder under the
 * system temp path. xUnit builds a new class instance per fact, so the constructor creates that
 * folder and Dispose deletes it for every fact. The facts cover four rules: the
 * KopirajDatotekoOptSkipToolkit copy job on locked files, the licence keys MngApp writes into the
 * config file, the toolkit registry file and its single config.pro entry, and reading a version
 * from an executable. Copy jobs go through JobTests.Copy, and the other facts call MngApp and Sys
 * directly.
 */
using System;
using System.IO;
using NorroVel;
using Xunit;

namespace NorroVel.Tests
{
    // Rules the installer's jobs rest on.
    public class RuleTests : IDisposable
    {
        /// <summary>
        /// The GUID in N format (32 hex digits, no dashes) keeps separate runs, and any folder a
        /// failed run left behind, from sharing a folder.
        /// </summary>
        readonly string root = Path.Combine(Path.GetTempPath(), "NorroVelRules_" + Guid.NewGuid().ToString("N"));

        public RuleTests()
        {
            Directory.CreateDirectory(root);
        }

        public void Dispose()
        {
            // The recursive delete removes whatever the fact wrote, including the .new side file
            // and the config subfolder.
            Directory.Delete(root, true);
        }

        [Fact]
        public void ProductCopy_LockedToolkitDllGoesBesideAsNew_OtherLockedFileAborts()
        {
            string source = Path.Combine(root, "src.dll");
            File.WriteAllText(source, "new");
            string toolkit = Path.Combine(root, "protopx.dll");
            string other = Path.Combine(root, "other.dll");
            File.WriteAllText(toolkit, "old");
            File.WriteAllText(other, "old");

            // held open the way a running Creo holds protopx.dll
            using (new FileStream(toolkit, FileMode.Open, FileAccess.Read, FileShare.None))
            using (new FileStream(other, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                // With the target protopx.dll locked, the job must not throw. Its content is
                // expected to land beside the target as protopx.dll.new.
                JobTests.Copy("KopirajDatotekoOptSkipToolkit", source, toolkit);
                // A locked file with any other name makes the same job throw IOException and leave
                // no .new file behind.
                Assert.Throws<IOException>(() => JobTests.Copy("KopirajDatotekoOptSkipToolkit", source, other));
            }

            // This is checked after both FileShare.None handles are released, so reading the side
            // file cannot clash with them.
            Assert.Equal("new", File.ReadAllText(toolkit + ".new"));
            Assert.False(File.Exists(other + ".new"));
        }

        [Fact]
        public void ConfigFile_LicenceKeysReplacedOtherLinesKept_EvaluationHasNoServer()
        {
            // The config path checked below sits under the second constructor argument, not under
            // the Dorvavel folder.
            MngApp MyApp = new MngApp(Path.Combine(root, "Dorvavel"), root);
            string file = Path.Combine(root, "RalnoVioX", "RalnoVio.config");
            Directory.CreateDirectory(Path.GetDirectoryName(file));

            // With no config file present, the check creates an empty one.
            MyApp.CheckWriteIniConfigFile();
            Assert.Equal(string.Empty, File.ReadAllText(file));

            File.WriteAllLines(file, new[] { "Ui.WhiteBackground=1", "License.ServerIPName=old", "License.ServerPort=55000" });
            // On a file that already exists, the check keeps its lines, and the two updates
            // rewrite only the License keys, with the later call winning. The empty server name
            // gives GetFromServer=0, an empty ServerIPName and port 55301, while
            // Ui.WhiteBackground=1 stays first.
            MyApp.CheckWriteIniConfigFile();
            MyApp.UpdateConfigFile("server.lan", 56000);
            MyApp.UpdateConfigFile(string.Empty, 55301);

            Assert.Equal(new[] { "Ui.WhiteBackground=1", "License.GetFromServer=0", "License.ServerIPName=", "License.ServerPort=55301" },
                File.ReadAllLines(file));
        }

        [Fact]
        public void Creo_ToolkitFilePerGeneration_ConfigProPointsAtItOnce()
        {
            // Both folders are root here, so the toolkit file and the protopx.dll path resolve
            // under AppInstallDirectory.
            MngApp MyApp = new MngApp(root, root);
            Directory.CreateDirectory(MyApp.AppInstallDirectory);
            string configPro = Path.Combine(root, "config.pro");
            File.WriteAllText(configPro, "display_mode shade" + Environment.NewLine);

            // Generation "3" gives protk_creo3.dat, whose exec_file line points at protopx.dll in
            // the install folder.
            MyApp.WriteCreoToolkitFile("3");
            MyApp.ModifyCreoConfigProFile("3", configPro);
            // The second call checks that the registry line is written once, not once per call,
            // and that the file's existing first line stays in place.
            MyApp.ModifyCreoConfigProFile("3", configPro);

            string protk = Path.Combine(MyApp.AppInstallDirectory, "protk_creo3.dat");
            Assert.Contains("exec_file " + Path.Combine(MyApp.AppInstallDirectory, "protopx.dll"), File.ReadAllLines(protk));
            string[] lines = File.ReadAllLines(configPro);
            Assert.Equal("display_mode shade", lines[0]);
            Assert.Single(lines, l => l == "toolkit_registry_file " + protk);
        }

        [Fact]
        public void UpgradeVersion_FromInstalledExe_EmptyWhenAbsent()
        {
            string exe = typeof(MainForm).Assembly.Location;

            // The assembly location of MainForm is the built exe. Its version reads as 2.9.000000,
            // and with a name it reads as the name and version joined by three spaces.
            Assert.Equal("2.9.000000", Sys.AssemblyVersionFromExe(exe));
            Assert.Equal("RalnoVio   2.9.000000", Sys.AssemblyVersionBuildFromExe("RalnoVio", exe));
            // No exe exists under root, so the version comes back as an empty string rather than
            // an exception.
            Assert.Equal(string.Empty, Sys.AssemblyVersionFromExe(MngApp.AppExecutablePath(root)));
        }
    }
}
