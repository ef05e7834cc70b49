using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Licensing.Tests
{
    /// <summary>
    /// VelbeZo and RalbeNia share the service folder %ProgramData%\Dorvavel\VelbeZo (Mono: /usr/share/Dorvavel/VelbeZo);
    /// it is saved before the tests and put back after them.
    /// </summary>
    public class ServiceFolder : IDisposable
    {
        public static readonly string Dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Dorvavel", "VelbeZo");
        readonly string saved = Path.Combine(Path.GetTempPath(), "LicensingTests-" + Guid.NewGuid().ToString("N"));

        public ServiceFolder()
        {
            if (Directory.Exists(Dir)) Copy(Dir, saved);
        }

        public void Dispose()
        {
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            if (Directory.Exists(saved)) { Copy(saved, Dir); Directory.Delete(saved, true); }
        }

        static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from)) File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from)) Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        /// <summary>Runs windows code on its own thread; a dialog left open fails the test instead of hanging it.</summary>
        public static void OnUiThread(Action action)
        {
            Exception error = null;
            Thread t = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
            t.IsBackground = true;
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            Assert.True(t.Join(60000), "window code did not finish (a dialog is open?)");
            if (error != null) throw new Exception(error.Message, error);
        }

        static bool started;

        /// <summary>RalbeNia's start as Program.Main does it, behind its administrator check: version, splash (FrmStartup).</summary>
        public static void StartManager()
        {
            if (started) return;
            Assert.True(RalbeNia.Mng.IsUserAdministrator(), "the tests run as administrator (root)");
            RalbeNia.State.GetApplicationInfo();
            OnUiThread(() => Application.Run(new RalbeNia.Frm.FrmStartup()));
            Assert.True(RalbeNia.State.StartupSuccessfulFlag);
            // the program's own folder is RalbeNia.exe's, not the test host's
            RalbeNia.State.SetDirectoryPaths(Path.GetDirectoryName(typeof(RalbeNia.State).Assembly.Location));
            started = true;
        }
    }

    [CollectionDefinition("ServiceFolder")]
    public class ServiceFolderCollection : ICollectionFixture<ServiceFolder> { }
}
