/*
 * Windows service shell. OnStart hands all setup to Mng.StartajVelbeZoHost, which returns an empty
 * string on success and a message on a handled failure. Any other failure is thrown as an
 * exception. In both failure cases the service writes an error to its event log and stops itself.
 * Stop and system shutdown both close the host through Mng.UstaviVelbeZoHost.
 */
using System.ServiceProcess;


namespace VelbeZo
{
    public class MainService : ServiceBase
    {
        public MainService()
        {
            this.CanShutdown = true;
            // The name must match the one the installer registers, or the service control manager
            // will not associate this process with the installed service.
            this.ServiceName = Env.ServiceName;;
        }


        protected override void OnStart(string[] args)
        {
            try
            {
                // Configuration errors such as a missing SvcPort key come back as exceptions, not
                // as a returned message, so the catch below handles them.
                string res = Mng.StartajVelbeZoHost();
                if (res == string.Empty)
                    EventLog.WriteEntry("Active and listening.", System.Diagnostics.EventLogEntryType.Information);
                else
                {
                    EventLog.WriteEntry("Activation failed. " + res, System.Diagnostics.EventLogEntryType.Error);
                    Stop();
                }
            }
            catch (System.Exception e)
            {
                EventLog.WriteEntry("Activation failed." + e.Message, System.Diagnostics.EventLogEntryType.Error);
                Stop();
            }
        }


        protected override void OnStop()
        {
            if (this != null)
            {
                try { RequestAdditionalTime(4000); } catch (System.NotImplementedException) { } // Mono has no SCM to ask
                Mng.UstaviVelbeZoHost("STOP");
            }
        }


        protected override void OnShutdown()
        {
            // Needed because CanShutdown is true, which routes system shutdown here instead of
            // OnStop.
            Mng.UstaviVelbeZoHost("SHUTDOWN");
        }


    }


}
