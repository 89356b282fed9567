/*
 * Shows a license order page in an embedded browser, passing the caller's string as the Signatures
 * query value. Whenever a loaded page's URL contains "sendsuccessful", it sets the main form's
 * license validator LastCheck to DateTime.MinValue.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace HDMaster
{
    public class Form_LicenseoverviewOrder : Form
    {
        private IContainer components;

        private WebBrowser webBrowser_OnlineUpdateUpgrade;

        public Form_LicenseoverviewOrder(string inUri) {
            InitializeComponent();
            // inUri is concatenated as-is, without URL encoding.
            webBrowser_OnlineUpdateUpgrade.Navigate("http://licensing.example/order?Signatures=" + inUri);
        }

        private void webBrowser_OnlineUpdateUpgrade_DocumentCompleted(object sender,
                                                                      WebBrowserDocumentCompletedEventArgs e) {
            // Lowercasing makes the match case-insensitive; the handler runs per completed
            // document, so this can repeat.
            if (e.Url.ToString().ToLower().Contains("sendsuccessful"))
                HDMasterMainForm.instance.ThreadValidateLicenseInstance.LastCheck = DateTime.MinValue;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_LicenseoverviewOrder));
            this.webBrowser_OnlineUpdateUpgrade = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBrowser_OnlineUpdateUpgrade
            // 
            resources.ApplyResources(this.webBrowser_OnlineUpdateUpgrade, "webBrowser_OnlineUpdateUpgrade");
            this.webBrowser_OnlineUpdateUpgrade.AllowWebBrowserDrop = false;
            this.webBrowser_OnlineUpdateUpgrade.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_OnlineUpdateUpgrade.Name = "webBrowser_OnlineUpdateUpgrade";
            this.webBrowser_OnlineUpdateUpgrade.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_OnlineUpdateUpgrade_DocumentCompleted);
            // 
            // Form_LicenseoverviewOrder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBrowser_OnlineUpdateUpgrade);
            this.Name = "Form_LicenseoverviewOrder";
            this.ResumeLayout(false);
        }
    }
}
