using System;
using System.Linq;
using System.ServiceProcess;

namespace HDGUARDmaster_Service_Configuration
{
    /// <summary>
    /// Finds the Windows service of the deploy gateway, whose package folder this tool moves.
    /// </summary>
    internal class Class_ServiceHelper
    {
        private const string HDGUARDdeployGatewayServiceName = "HDGUARDdeploy Gateway";

        private static readonly Class_ServiceHelper _instance = new Class_ServiceHelper();

        private Class_ServiceHelper()
        {
        }

        public static Class_ServiceHelper GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// The deploy gateway service with its current status, or null if it is not installed or the
        /// service control manager cannot be asked (Mono throws NotImplementedException).
        /// </summary>
        public ServiceController HDGUARDdeployGatewayService
        {
            get
            {
                try
                {
                    return ServiceController.GetServices().FirstOrDefault(s =>
                        string.Equals(s.ServiceName, HDGUARDdeployGatewayServiceName, StringComparison.OrdinalIgnoreCase) ||
                        string.Equals(s.DisplayName, HDGUARDdeployGatewayServiceName, StringComparison.OrdinalIgnoreCase));
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
    }
}
