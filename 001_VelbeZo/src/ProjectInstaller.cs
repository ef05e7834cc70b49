/*
 * Installer that setup tools honouring RunInstaller(true) discover. It registers the service to
 * run as LocalSystem and start automatically.
 */
using System.ServiceProcess;
using System.ComponentModel;
using System.Configuration.Install;


namespace VelbeZo
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller;
        private ServiceInstaller serviceInstaller;

        public ProjectInstaller()
        {
            InitializeComponent();
        }


        /// <summary>
        /// The name set here must equal Env.ServiceName, which MainService uses when it runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceProcessInstaller = new ServiceProcessInstaller();
            this.serviceInstaller = new ServiceInstaller();

            this.serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
            this.serviceProcessInstaller.Password = null;
            this.serviceProcessInstaller.Username = null;

            this.serviceInstaller.ServiceName = "VelbeZo";
            this.serviceInstaller.StartType = ServiceStartMode.Automatic;
                        
            this.Installers.AddRange(new Installer[] { this.serviceProcessInstaller, this.serviceInstaller });
        }
    }
}
