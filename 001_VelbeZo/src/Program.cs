/*
 * Entry point of the service process. Sets the invariant culture, stores the assembly's
 * Major.Minor version for IdentifyService, and hands control to the service control manager.
 */
using System;
using System.Reflection;
using System.ServiceProcess;


namespace VelbeZo
{
    static class Program
    {
        public static string AppVersion;

        static void Main()
        {
            // Setting both the current thread and the thread defaults keeps number parsing and
            // date formatting the same on every machine locale.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;

            Assembly thisAssem = Assembly.GetExecutingAssembly();
            Version appver = thisAssem.GetName().Version;
            AppVersion = appver.Major.ToString() + "." + appver.Minor.ToString();

            ServiceBase[] ServicesToRun = new ServiceBase[] { new MainService() };
            // Blocks until the service stops.
            ServiceBase.Run(ServicesToRun);
        }
    }
}
