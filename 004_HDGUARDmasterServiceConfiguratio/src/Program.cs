using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using HDMShare;

[assembly: InternalsVisibleTo("ServiceConfiguration.Tests")]

namespace HDGUARDmaster_Service_Configuration
{
    internal static class Program
    {
        /// <summary>
        /// Shows the service configuration for the options file in the start folder and saves the
        /// proxy settings when the dialog is accepted.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var options = LoadOptions();
            using (var form = new Form_HDGUARDmasterSrvConfigOptions(options))
            {
                var result = form.ShowDialog();
                // Yes: the package folder was moved (and already saved); OK: accepted without a move.
                if (result == DialogResult.OK || result == DialogResult.Yes)
                {
                    SaveProxySettings(options, form);
                }
            }
        }

        internal static Options LoadOptions()
        {
            var options = new Options();
            // The authentication key is built from the current time plus 20,000,000 ticks (two seconds).
            options.Authenticate(SharedFunctions.CryptString(Convert.ToString(DateTime.Now.Ticks + 20000000), "AUTHENTICATION_KEY"));
            options.LoadOptions();
            return options;
        }

        /// <summary>
        /// The form writes server, port and "needs password" into the options itself; user name,
        /// password and the proxy choice are taken from its controls here.
        /// </summary>
        internal static void SaveProxySettings(Options inOptions, Form_HDGUARDmasterSrvConfigOptions inForm)
        {
            inOptions.Proxy.HTTPProxyUsername = RijndaelSimple.Encrypt(inForm.textBox_HTTPProxyUserName.Text, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
            inOptions.Proxy.HTTPProxyPassword = RijndaelSimple.Encrypt(inForm.textBox_HTTPProxyPWD.Text, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
            inOptions.Proxy.UseHTTPProxy = inForm.radioButton_Proxy.Checked;
            inOptions.FlushOptions();
        }
    }
}
