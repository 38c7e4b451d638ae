// Stand-in for ClickOnce deployment (System.Deployment.Application), which Mono leaves empty.
// The program is never installed through ClickOnce here: IsNetworkDeployed is false, and
// CurrentDeployment throws as it does outside a ClickOnce install.
using System.Reflection;

namespace System.Deployment.Application
{
    public class ApplicationDeployment
    {
        public static bool IsNetworkDeployed
        {
            get { return false; }
        }

        public static ApplicationDeployment CurrentDeployment
        {
            get { throw new InvalidOperationException("Aplikacja nie została zainstalowana przez ClickOnce."); }
        }

        public Version CurrentVersion
        {
            get { return Assembly.GetEntryAssembly().GetName().Version; }
        }

        public Version UpdatedVersion
        {
            get { return CurrentVersion; }
        }

        public UpdateCheckInfo CheckForDetailedUpdate()
        {
            return new UpdateCheckInfo();
        }

        public bool Update()
        {
            return false;
        }
    }

    public class UpdateCheckInfo
    {
        public bool UpdateAvailable
        {
            get { return false; }
        }
    }
}
