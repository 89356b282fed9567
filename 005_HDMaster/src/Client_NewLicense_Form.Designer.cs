namespace HDMaster
{
    partial class Client_NewLicense_Form
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Client_NewLicense_Form));
            this.button_Accept = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.label_LicenseKey = new System.Windows.Forms.Label();
            this.label_DialogText = new System.Windows.Forms.Label();
            this.maskedTextBox_EnteredLicense = new System.Windows.Forms.MaskedTextBox();
            this.contextMenuStrip_Licenses = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.pictureBox_DialogImage = new System.Windows.Forms.PictureBox();
            this.button_Browse = new System.Windows.Forms.Button();
            this.timer_Onlineaktivierung = new System.Windows.Forms.Timer(this.components);
            this.label_ActivationResult = new System.Windows.Forms.Label();
            this.label_LicenseCheck = new System.Windows.Forms.Label();
            this.pictureBox_Loading = new System.Windows.Forms.PictureBox();
            this.pictureBox_LicenseCheck_OK = new System.Windows.Forms.PictureBox();
            this.pictureBox_LicenseCheck_Failed = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_OK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_Failed)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Accept
            // 
            this.button_Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.button_Accept, "button_Accept");
            this.button_Accept.Name = "button_Accept";
            this.button_Accept.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // label_LicenseKey
            // 
            resources.ApplyResources(this.label_LicenseKey, "label_LicenseKey");
            this.label_LicenseKey.Name = "label_LicenseKey";
            // 
            // label_DialogText
            // 
            resources.ApplyResources(this.label_DialogText, "label_DialogText");
            this.label_DialogText.BackColor = System.Drawing.Color.Transparent;
            this.label_DialogText.Name = "label_DialogText";
            // 
            // maskedTextBox_EnteredLicense
            // 
            resources.ApplyResources(this.maskedTextBox_EnteredLicense, "maskedTextBox_EnteredLicense");
            this.maskedTextBox_EnteredLicense.Name = "maskedTextBox_EnteredLicense";
            this.maskedTextBox_EnteredLicense.TextChanged += new System.EventHandler(this.maskedTextBox1_TextChanged);
            this.maskedTextBox_EnteredLicense.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.maskedTextBox1_KeyPress);
            // 
            // contextMenuStrip_Licenses
            // 
            this.contextMenuStrip_Licenses.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip_Licenses, "contextMenuStrip_Licenses");
            // 
            // pictureBox_DialogImage
            // 
            this.pictureBox_DialogImage.Image = Resource_NewIcons._96x96_SendLicenseToClient;
            resources.ApplyResources(this.pictureBox_DialogImage, "pictureBox_DialogImage");
            this.pictureBox_DialogImage.Name = "pictureBox_DialogImage";
            this.pictureBox_DialogImage.TabStop = false;
            // 
            // button_Browse
            // 
            resources.ApplyResources(this.button_Browse, "button_Browse");
            this.button_Browse.Image = global::HDMaster.Properties.Resources._15x15_DropDown;
            this.button_Browse.Name = "button_Browse";
            this.button_Browse.UseVisualStyleBackColor = true;
            this.button_Browse.Click += new System.EventHandler(this.button3_Click);
            // 
            // timer_Onlineaktivierung
            // 
            this.timer_Onlineaktivierung.Interval = 1000;
            this.timer_Onlineaktivierung.Tick += new System.EventHandler(this.timer_Onlineaktivierung_Tick);
            // 
            // label_ActivationResult
            // 
            resources.ApplyResources(this.label_ActivationResult, "label_ActivationResult");
            this.label_ActivationResult.Name = "label_ActivationResult";
            // 
            // label_LicenseCheck
            // 
            resources.ApplyResources(this.label_LicenseCheck, "label_LicenseCheck");
            this.label_LicenseCheck.Name = "label_LicenseCheck";
            // 
            // pictureBox_Loading
            // 
            resources.ApplyResources(this.pictureBox_Loading, "pictureBox_Loading");
            this.pictureBox_Loading.Name = "pictureBox_Loading";
            this.pictureBox_Loading.TabStop = false;
            // 
            // pictureBox_LicenseCheck_OK
            // 
            this.pictureBox_LicenseCheck_OK.Image = global::HDMaster.Properties.Resources._22x22_greenV;
            resources.ApplyResources(this.pictureBox_LicenseCheck_OK, "pictureBox_LicenseCheck_OK");
            this.pictureBox_LicenseCheck_OK.Name = "pictureBox_LicenseCheck_OK";
            this.pictureBox_LicenseCheck_OK.TabStop = false;
            // 
            // pictureBox_LicenseCheck_Failed
            // 
            this.pictureBox_LicenseCheck_Failed.Image = global::HDMaster.Properties.Resources.all_redX;
            resources.ApplyResources(this.pictureBox_LicenseCheck_Failed, "pictureBox_LicenseCheck_Failed");
            this.pictureBox_LicenseCheck_Failed.Name = "pictureBox_LicenseCheck_Failed";
            this.pictureBox_LicenseCheck_Failed.TabStop = false;
            // 
            // Client_NewLicense_Form
            // 
            this.AcceptButton = this.button_Accept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.pictureBox_LicenseCheck_Failed);
            this.Controls.Add(this.pictureBox_LicenseCheck_OK);
            this.Controls.Add(this.pictureBox_Loading);
            this.Controls.Add(this.label_ActivationResult);
            this.Controls.Add(this.label_LicenseCheck);
            this.Controls.Add(this.label_DialogText);
            this.Controls.Add(this.pictureBox_DialogImage);
            this.Controls.Add(this.maskedTextBox_EnteredLicense);
            this.Controls.Add(this.button_Browse);
            this.Controls.Add(this.label_LicenseKey);
            this.Controls.Add(this.button_Accept);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Client_NewLicense_Form";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.NewClientLicenseForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.NewClientLicenseForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_OK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_Failed)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button_Accept;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Label label_LicenseKey;
        private System.Windows.Forms.Label label_DialogText;
        private System.Windows.Forms.PictureBox pictureBox_DialogImage;
        private System.Windows.Forms.MaskedTextBox maskedTextBox_EnteredLicense;
        private System.Windows.Forms.Button button_Browse;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Licenses;
        private System.Windows.Forms.Timer timer_Onlineaktivierung;
        private System.Windows.Forms.Label label_ActivationResult;
        private System.Windows.Forms.Label label_LicenseCheck;
        private System.Windows.Forms.PictureBox pictureBox_Loading;
        private System.Windows.Forms.PictureBox pictureBox_LicenseCheck_OK;
        private System.Windows.Forms.PictureBox pictureBox_LicenseCheck_Failed;
    }
}
