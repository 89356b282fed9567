/*
 * Shows an information window over a splash-screen background with license data bound from an
 * Options object: signature, maximum clients and version. On load it adds up the client counts in
 * the signature list, shows that sum next to the maximum-clients value, then raises an event
 * asking for a caption. A click on the form closes it, and the link opens a website string taken
 * from translated resources.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using HDMShare;

namespace HDMaster
{
    public class HDMaster_Info_Form : Form
    {
        /// <summary>
        /// Raised during load without a null check, so a handler must be attached before the form
        /// is shown.
        /// </summary>
        internal event InfoFormGetMasterCaptionStringFkt InfoFormGetMasterCaption;
        internal delegate void InfoFormGetMasterCaptionStringFkt(object sender, ref String outCaption);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_Signature;
        private System.Windows.Forms.LinkLabel linkLabel_Website;
        private System.Windows.Forms.Label label_ClientCount;
        private System.Windows.Forms.Label label_Version;
        private System.Windows.Forms.Label label_SignatureValue;
        private System.Windows.Forms.Label label_ClientCountValue;
        private System.Windows.Forms.Label label_VersionValue;
        private System.Windows.Forms.BindingSource optionsBindingSource;
        private System.Windows.Forms.Label label_ClientCountValueUsed;
        private System.Windows.Forms.ToolTip toolTip_Signature;

        public HDMaster_Info_Form(Options inOptions)
        {
            InitializeComponent();
            // Replaces the design-time type data source with the live Options instance, so the
            // bound labels show its values.
            this.optionsBindingSource.DataSource = inOptions;
        }

        private void InfoForm_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InfoForm_Load(object sender, EventArgs e)
        {
            Int32 totalCount = 0;
            Signatures signatures = Signatures.GetInstance();
            foreach(SignatureStrk deviceSignature in signatures.Signaturelist.Values)
            {
                // Signatures whose Maxclients is -1 are left out; counts 3, 5 and 2 (the 2 with
                // -1) display "(8)".
                if(deviceSignature.Maxclients != -1)
                {
                    totalCount += deviceSignature.Clientcount;
                }
            }
            this.label_ClientCountValueUsed.Text = "("+totalCount.ToString()+")";
            // Sits four pixels right of the maximum-clients label, whose width follows its bound
            // text.
            this.label_ClientCountValueUsed.Left = this.label_ClientCountValue.Left
                                                   +this.label_ClientCountValue.Width
                                                   +4;
            {
                String fakecaption = String.Empty;
                // The caption returned through the ref argument is discarded.
                InfoFormGetMasterCaption(this, ref fakecaption);
            }
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(HDMasterMainForm.TranslatedResources.GetString("RDTWebsite"));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMaster_Info_Form));
            this.label_Signature = new System.Windows.Forms.Label();
            this.linkLabel_Website = new System.Windows.Forms.LinkLabel();
            this.label_ClientCount = new System.Windows.Forms.Label();
            this.label_Version = new System.Windows.Forms.Label();
            this.label_SignatureValue = new System.Windows.Forms.Label();
            this.optionsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label_ClientCountValue = new System.Windows.Forms.Label();
            this.label_VersionValue = new System.Windows.Forms.Label();
            this.label_ClientCountValueUsed = new System.Windows.Forms.Label();
            this.toolTip_Signature = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.optionsBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Signature
            // 
            resources.ApplyResources(this.label_Signature, "label_Signature");
            this.label_Signature.BackColor = System.Drawing.Color.Transparent;
            this.label_Signature.Name = "label_Signature";
            this.toolTip_Signature.SetToolTip(this.label_Signature, resources.GetString("label_Signature.ToolTip"));
            // 
            // linkLabel_Website
            // 
            resources.ApplyResources(this.linkLabel_Website, "linkLabel_Website");
            this.linkLabel_Website.BackColor = System.Drawing.Color.Transparent;
            this.linkLabel_Website.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabel_Website.LinkColor = System.Drawing.Color.Navy;
            this.linkLabel_Website.Name = "linkLabel_Website";
            this.linkLabel_Website.TabStop = true;
            this.toolTip_Signature.SetToolTip(this.linkLabel_Website, resources.GetString("linkLabel_Website.ToolTip"));
            this.linkLabel_Website.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // label_ClientCount
            // 
            resources.ApplyResources(this.label_ClientCount, "label_ClientCount");
            this.label_ClientCount.BackColor = System.Drawing.Color.Transparent;
            this.label_ClientCount.Name = "label_ClientCount";
            this.toolTip_Signature.SetToolTip(this.label_ClientCount, resources.GetString("label_ClientCount.ToolTip"));
            // 
            // label_Version
            // 
            resources.ApplyResources(this.label_Version, "label_Version");
            this.label_Version.BackColor = System.Drawing.Color.Transparent;
            this.label_Version.Name = "label_Version";
            this.toolTip_Signature.SetToolTip(this.label_Version, resources.GetString("label_Version.ToolTip"));
            // 
            // label_SignatureValue
            // 
            resources.ApplyResources(this.label_SignatureValue, "label_SignatureValue");
            this.label_SignatureValue.BackColor = System.Drawing.Color.Transparent;
            this.label_SignatureValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.optionsBindingSource, "MasterSignature", true));
            this.label_SignatureValue.Name = "label_SignatureValue";
            this.toolTip_Signature.SetToolTip(this.label_SignatureValue, resources.GetString("label_SignatureValue.ToolTip"));
            // 
            // optionsBindingSource
            // 
            this.optionsBindingSource.DataSource = typeof(HDMShare.Options);
            // 
            // label_ClientCountValue
            // 
            resources.ApplyResources(this.label_ClientCountValue, "label_ClientCountValue");
            this.label_ClientCountValue.BackColor = System.Drawing.Color.Transparent;
            this.label_ClientCountValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.optionsBindingSource, "MasterSerialMaxClients", true));
            this.label_ClientCountValue.Name = "label_ClientCountValue";
            this.toolTip_Signature.SetToolTip(this.label_ClientCountValue, resources.GetString("label_ClientCountValue.ToolTip"));
            // 
            // label_VersionValue
            // 
            resources.ApplyResources(this.label_VersionValue, "label_VersionValue");
            this.label_VersionValue.BackColor = System.Drawing.Color.Transparent;
            this.label_VersionValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.optionsBindingSource, "formatedVersion", true));
            this.label_VersionValue.Name = "label_VersionValue";
            this.toolTip_Signature.SetToolTip(this.label_VersionValue, resources.GetString("label_VersionValue.ToolTip"));
            // 
            // label_ClientCountValueUsed
            // 
            resources.ApplyResources(this.label_ClientCountValueUsed, "label_ClientCountValueUsed");
            this.label_ClientCountValueUsed.BackColor = System.Drawing.Color.Transparent;
            this.label_ClientCountValueUsed.Name = "label_ClientCountValueUsed";
            this.toolTip_Signature.SetToolTip(this.label_ClientCountValueUsed, resources.GetString("label_ClientCountValueUsed.ToolTip"));
            // 
            // toolTip_Signature
            // 
            this.toolTip_Signature.IsBalloon = true;
            this.toolTip_Signature.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.toolTip_Signature.ToolTipTitle = "HDGUARD.master license:";
            // 
            // HDMaster_Info_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = Resource_NewIcons._400x300_Splashscreen;
            this.Controls.Add(this.label_ClientCountValueUsed);
            this.Controls.Add(this.label_VersionValue);
            this.Controls.Add(this.label_ClientCountValue);
            this.Controls.Add(this.label_SignatureValue);
            this.Controls.Add(this.label_Version);
            this.Controls.Add(this.label_ClientCount);
            this.Controls.Add(this.linkLabel_Website);
            this.Controls.Add(this.label_Signature);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HDMaster_Info_Form";
            this.ShowInTaskbar = false;
            this.toolTip_Signature.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.Load += new System.EventHandler(this.InfoForm_Load);
            this.Click += new System.EventHandler(this.InfoForm_Click);
            ((System.ComponentModel.ISupportInitialize)(this.optionsBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
