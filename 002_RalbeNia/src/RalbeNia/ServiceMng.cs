/*
 * Controls one Windows service whose name and executable are set beforehand through write-only
 * static properties. Install, uninstall, start and stop use those values and return null on
 * success or the caught exception. Status is read as an integer code, and the reason for either
 * failure code is kept in GetLastErrorMessage. All state is static, so every caller shares one
 * target service.
 */
namespace RalbeNia
{
    using System;
    using System.Configuration.Install;
    using System.ServiceProcess;

    public class ServiceMng
    {
        // error handler on helper routine level
        private static string errorMessage = "";

        // pseudo static variables for local use and "dependency injection"
        private static string srvName = "";

        private static string srvExecutable = "";

        /// <summary>
        /// An empty argument array, passed to AssemblyInstaller as its command line.
        /// </summary>
        private static string[] srvExecutableCmdLine = new string[0];

        /// <summary>
        /// Set to 10000 ms, so start and stop each wait at most ten seconds for the target status.
        /// </summary>
        private static int srvTimeOutMiliSec = 10000;

        public static String ServiceName
        {
            set { srvName = value; }
        }

        public static string ServiceExecutable
        {
            set { srvExecutable = value; }
        }

        public static string GetLastErrorMessage
        {
            get { return errorMessage; }
        }

        /// <summary>
        /// Negative codes mean failure. 0 means any state other than running or stopped, such as a
        /// pending transition. The positive codes are the two settled states.
        /// </summary>
        public const int StatusError = -2;
        public const int StatusNotFound = -1;
        public const int StatusUnknown = 0;
        public const int StatusStopped = 1;
        public const int StatusRunning = 2;

        public static Exception InstallSrv()
        {
            try
            {
                AssemblyInstaller ai = new AssemblyInstaller(srvExecutable, srvExecutableCmdLine);

                ai.UseNewContext = true;

                // Commit runs only if Install did not throw, and an exception from either step is
                // returned.
                ai.Install(null);

                ai.Commit(null);
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        public static Exception UnInstallSrv()
        {
            try
            {
                AssemblyInstaller ai = new AssemblyInstaller(srvExecutable, srvExecutableCmdLine);
                ai.UseNewContext = true;
                // Uninstall has no separate commit step.
                ai.Uninstall(null);
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        public static Exception StartSrv()
        {
            //pripravi najvecji timeout dovoljen
            TimeSpan timeout = TimeSpan.FromMilliseconds(srvTimeOutMiliSec);

            try
            {
                ServiceController s = new ServiceController(srvName);

                s.Start();

                //cakaj na izpolnitev timeout-a

                s.WaitForStatus(ServiceControllerStatus.Running, timeout);

                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        public static Exception StopSrv()
        {
            //pripravi najvecji timeout dovoljen
            TimeSpan timeout = TimeSpan.FromMilliseconds(srvTimeOutMiliSec);

            try
            {
                ServiceController s = new ServiceController(srvName);

                s.Stop();

                //cakaj do timeout-a

                s.WaitForStatus(ServiceControllerStatus.Stopped, timeout);

                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        public static int GetSrvStatus()
        {
            try
            {
                ServiceController s = new ServiceController(srvName);

                if (s.Status == ServiceControllerStatus.Running)
                {
                    return ServiceMng.StatusRunning;
                }
                else if (s.Status == ServiceControllerStatus.Stopped)
                {
                    return ServiceMng.StatusStopped;
                }
                else
                {
                    return ServiceMng.StatusUnknown;
                }
            }
            catch (InvalidOperationException ex)
            {
                errorMessage = ex.Message;

                return ServiceMng.StatusNotFound;
            }
            catch (Exception ex)
            {
                errorMessage = ex.Message;

                return ServiceMng.StatusError;
            }
        }
    }
}
