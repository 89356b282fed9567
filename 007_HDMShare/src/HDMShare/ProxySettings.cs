/*
 * Holds HTTP proxy settings as plain read/write properties with no checks or rules between fields.
 * A new instance means no proxy, no password needed, and an empty server, port, user name and
 * password. The public parameterless constructor and public get/set pairs are what XmlSerializer
 * needs to round-trip the class.
 */
using System.Windows.Forms;
using System.Resources;

using System.Xml.Serialization;


namespace HDMShare
{
    public class ProxySettings
    {
        private bool _useproxy = false;
        /// <summary>
        /// The credential fields are stored whatever this flag says, and nothing here clears them
        /// when it is false.
        /// </summary>
        private bool _proxyneedpwd = false;  
        private string _proxyserver = string.Empty;
        /// <summary>
        /// The port is kept as text and never parsed here, so any value, including a non-numeric
        /// one, is stored as given.
        /// </summary>
        private string _proxyport = string.Empty;
        private string _proxyusername = string.Empty;
        private string _proxypassword = string.Empty;

        // Properties
        public string HTTPProxyPassword
        {
            get
            {
                return _proxypassword;
            }
            set
            {
                _proxypassword = value;
            }
        }

        public string HTTPProxyServer
        {
            get
            {
                return _proxyserver;
            }
            set
            {
                _proxyserver = value;
            }
        }

        public string HTTPProxyPort
        {
            get
            {
                return _proxyport;
            }
            set
            {
                _proxyport = value;
            }
        }

        public string HTTPProxyUsername
        {
            get
            {
                return _proxyusername;
            }
            set
            {
                _proxyusername = value;
            }
        }

        public bool UseHTTPProxy
        {
            get
            {
                return _useproxy;
            }
            set
            {
                _useproxy = value;
            }
        }

        public bool HTTPProxyNeedPassword
        {
            get
            {
                return _proxyneedpwd;
            }
            set
            {
                _proxyneedpwd = value;
            }
        }

    }
}
