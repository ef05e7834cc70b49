/*
 * Constants shared by the service host, the service shell and the installer: the service name and
 * the fixed parts of the net.tcp endpoint address.
 */
namespace VelbeZo
{
    public class Env
    {
        public const string ServiceName = "VelbeZo";

        public const string ServiceAddressHead = "net.tcp://";
        public const string ServiceAddressFoot = @"/VelbeZo/MainService";

        public const int ServerServiceMessageSize = 1000000;
        /// <summary>
        /// Interpreted as minutes; Mng passes it to TimeSpan.FromMinutes for both the send and
        /// receive timeouts.
        /// </summary>
        public const int ServerServiceTimeout = 2;

        public const string InfoServerUri = "http://www.licensing.example/apps/ptts/esstsx.aspx";

    }
}
