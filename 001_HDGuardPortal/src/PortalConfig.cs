using System.Collections.ObjectModel;

namespace HDGuardPortal
{
    /// <summary>
    /// PortalConfig
    /// </summary>
    public class PortalConfig
    {
        private static PortalConfig instance = new PortalConfig();

        private string adoWebService;
        private string portalWebService;
        private string serverName;
        private int servicePort;

        #region Properties
        /// <summary>
        /// Gets Instance
        /// </summary>
        public static PortalConfig Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Gets or sets the AD web service.
        /// </summary>
        public string AdWebService
        {
            get
            {
                return this.adoWebService;
            }

            set
            {
                this.adoWebService = value;
            }
        }

        /// <summary>
        /// Gets or sets the portal web service.
        /// </summary>
        public string PortalWebService
        {
            get
            {
                return this.portalWebService;
            }

            set
            {
                this.portalWebService = value;
            }
        }

        /// <summary>
        /// Gets or sets the name of the server.
        /// </summary>
        public string ServerName
        {
            get
            {
                return this.serverName;
            }

            set
            {
                this.serverName = value;
            }
        }

        /// <summary>
        /// Gets or sets the service port.
        /// </summary>
        public int ServicePort
        {
            get
            {
                return this.servicePort;
            }

            set
            {
                this.servicePort = value;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="categoryName">category name</param>
        /// <param name="itemList">item list</param>
        public void Save(string categoryName, Collection<string> itemList)
        {
            itemList.Add("[" + categoryName + "]");
            // The key names here differ from the property names, so any reader must use
            // POWebService and ADWebService.
            itemList.Add(LC.AddItem("POWebService", this.portalWebService));
            itemList.Add(LC.AddItem("ADWebService", this.adoWebService));
            itemList.Add(LC.AddItem("ServerName", this.serverName));
            // An unset port is saved as 0.
            itemList.Add(LC.AddItem("ServicePort", this.servicePort));
        }
        #endregion
    }
}
