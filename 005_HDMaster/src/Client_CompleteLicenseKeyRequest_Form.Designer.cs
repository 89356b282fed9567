namespace HDMaster
{
	partial class Client_CompleteLicenseKeyRequest_Form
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Client_CompleteLicenseKeyRequest_Form));
			this.label_DialogText = new System.Windows.Forms.Label();
			this.button_Accept = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.maskedTextBox_EnteredLicense = new System.Windows.Forms.MaskedTextBox();
			this.label_Hint = new System.Windows.Forms.Label();
			this.label_LicenseCheck = new System.Windows.Forms.Label();
			this.pictureBox_LicenseCheck_OK = new System.Windows.Forms.PictureBox();
			this.pictureBox_LicenseCheck_Failed = new System.Windows.Forms.PictureBox();
			this.pictureBox_DialogIcon = new System.Windows.Forms.PictureBox();
			this.pictureBox_Loading = new System.Windows.Forms.PictureBox();
			this.label_ActivationResult = new System.Windows.Forms.Label();
			this.timer_Onlineaktivierung = new System.Windows.Forms.Timer(this.components);
			this.label_DialogTextNewLicense = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_OK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_Failed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogIcon)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).BeginInit();
			this.SuspendLayout();
			// 
			// label_DialogText
			// 
			resources.ApplyResources(this.label_DialogText, "label_DialogText");
			this.label_DialogText.AutoEllipsis = true;
			this.label_DialogText.Name = "label_DialogText";
			// 
			// button_Accept
			// 
			resources.ApplyResources(this.button_Accept, "button_Accept");
			this.button_Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Accept.Name = "button_Accept";
			this.button_Accept.UseVisualStyleBackColor = true;
			// 
			// button_Cancel
			// 
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// maskedTextBox_EnteredLicense
			// 
			resources.ApplyResources(this.maskedTextBox_EnteredLicense, "maskedTextBox_EnteredLicense");
			this.maskedTextBox_EnteredLicense.AsciiOnly = true;
			this.maskedTextBox_EnteredLicense.Name = "maskedTextBox_EnteredLicense";
			this.maskedTextBox_EnteredLicense.TextChanged += new System.EventHandler(this.maskedTextBox1_TextChanged);
			// 
			// label_Hint
			// 
			resources.ApplyResources(this.label_Hint, "label_Hint");
			this.label_Hint.Name = "label_Hint";
			// 
			// label_LicenseCheck
			// 
			resources.ApplyResources(this.label_LicenseCheck, "label_LicenseCheck");
			this.label_LicenseCheck.Name = "label_LicenseCheck";
			// 
			// pictureBox_LicenseCheck_OK
			// 
			resources.ApplyResources(this.pictureBox_LicenseCheck_OK, "pictureBox_LicenseCheck_OK");
			this.pictureBox_LicenseCheck_OK.Image = global::HDMaster.Properties.Resources._22x22_greenV;
			this.pictureBox_LicenseCheck_OK.Name = "pictureBox_LicenseCheck_OK";
			this.pictureBox_LicenseCheck_OK.TabStop = false;
			// 
			// pictureBox_LicenseCheck_Failed
			// 
			resources.ApplyResources(this.pictureBox_LicenseCheck_Failed, "pictureBox_LicenseCheck_Failed");
			this.pictureBox_LicenseCheck_Failed.Image = global::HDMaster.Properties.Resources.all_redX;
			this.pictureBox_LicenseCheck_Failed.Name = "pictureBox_LicenseCheck_Failed";
			this.pictureBox_LicenseCheck_Failed.TabStop = false;
			// 
			// pictureBox_DialogIcon
			// 
			resources.ApplyResources(this.pictureBox_DialogIcon, "pictureBox_DialogIcon");
			this.pictureBox_DialogIcon.Image = Resource_NewIcons._96x96_addLizenz;
			this.pictureBox_DialogIcon.Name = "pictureBox_DialogIcon";
			this.pictureBox_DialogIcon.TabStop = false;
			// 
			// pictureBox_Loading
			// 
			resources.ApplyResources(this.pictureBox_Loading, "pictureBox_Loading");
			this.pictureBox_Loading.Name = "pictureBox_Loading";
			this.pictureBox_Loading.TabStop = false;
			// 
			// label_ActivationResult
			// 
			resources.ApplyResources(this.label_ActivationResult, "label_ActivationResult");
			this.label_ActivationResult.Name = "label_ActivationResult";
			// 
			// timer_Onlineaktivierung
			// 
			this.timer_Onlineaktivierung.Interval = 1000;
			this.timer_Onlineaktivierung.Tick += new System.EventHandler(this.timer_Onlineaktivierung_Tick);
			// 
			// label_DialogTextNewLicense
			// 
			resources.ApplyResources(this.label_DialogTextNewLicense, "label_DialogTextNewLicense");
			this.label_DialogTextNewLicense.AutoEllipsis = true;
			this.label_DialogTextNewLicense.Name = "label_DialogTextNewLicense";
			// 
			// Client_CompleteLicenseKeyRequest_Form
			// 
			this.AcceptButton = this.button_Accept;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.Controls.Add(this.label_DialogTextNewLicense);
			this.Controls.Add(this.label_ActivationResult);
			this.Controls.Add(this.pictureBox_Loading);
			this.Controls.Add(this.label_LicenseCheck);
			this.Controls.Add(this.pictureBox_LicenseCheck_OK);
			this.Controls.Add(this.pictureBox_LicenseCheck_Failed);
			this.Controls.Add(this.pictureBox_DialogIcon);
			this.Controls.Add(this.label_Hint);
			this.Controls.Add(this.maskedTextBox_EnteredLicense);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Accept);
			this.Controls.Add(this.label_DialogText);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Client_CompleteLicenseKeyRequest_Form";
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ClientCompleteLicenseKeyRequestForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_OK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_LicenseCheck_Failed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogIcon)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label label_DialogText;
		private System.Windows.Forms.Button button_Accept;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Label label_Hint;
		private System.Windows.Forms.PictureBox pictureBox_DialogIcon;
		private System.Windows.Forms.PictureBox pictureBox_LicenseCheck_Failed;
		private System.Windows.Forms.PictureBox pictureBox_LicenseCheck_OK;
		private System.Windows.Forms.MaskedTextBox maskedTextBox_EnteredLicense;
		private System.Windows.Forms.Label label_LicenseCheck;
		private System.Windows.Forms.PictureBox pictureBox_Loading;
		private System.Windows.Forms.Label label_ActivationResult;
		private System.Windows.Forms.Timer timer_Onlineaktivierung;
		private System.Windows.Forms.Label label_DialogTextNewLicense;
	}
}
