/*
 * Modal dialog that collects a new password, optionally after the old one. The constructor flag
 * decides in the Shown handler which boxes start enabled. Typing the old password unlocks the
 * others, and edits to the new or confirm box gate Accept on a match and refresh a strength bar.
 * Callers read both texts through the properties after it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    public class HDGUARDmasterNewPasswordForm : Form
    {
        private bool _hasoldpassword;
        private Options MainOptions;
        private IContainer components;
        private TextBox textBox_ConfirmPassword;
        private TextBox textBox_NewPassword;
        private TextBox textBox_OldPassword;
        private Label label_ConfirmPassword;
        private Label label_NewPassword;
        private Button button_Cancel;
        private Button button_Accept;
        private Label label_OldPassword;
        private Label label_DialogText;
        private PictureBox pictureBox_DialogImage;
        private VistaStyleProgressBar.ProgressBar progressBar_Security;
        private Label label_Security;

        public string NewEnteredPassword
        {
            get { return textBox_NewPassword.Text; }
        }

        public string OldEnteredPassword
        {
            get { return textBox_OldPassword.Text; }
        }

        public HDGUARDmasterNewPasswordForm(bool inhasOldPassword, Options inOptions)
        {
            this._hasoldpassword = inhasOldPassword;
            this.MainOptions = inOptions;
            this.InitializeComponent();
        }

        /// <summary>
        /// Wired only to the old-password box; greys its background when disabled. The exact type
        /// check skips any sender that is not a plain TextBox.
        /// </summary>
        private void textBox1_EnabledChanged(object sender, EventArgs e)
        {
            if (sender.GetType() != typeof (TextBox))
                return;
            if (((Control) sender).Enabled)
                ((TextBoxBase) sender).BackColor = SystemColors.Window;
            else
                ((TextBoxBase) sender).BackColor = SystemColors.InactiveBorder;
        }

        /// <summary>
        /// Shared by the new and confirm boxes; Accept stays enabled only while both texts are
        /// equal, including both empty, and the strength score is cast to int.
        /// </summary>
        private void textBox2_TextChanged(object sender, EventArgs e)
        {
            this.button_Accept.Enabled = this.textBox_NewPassword.Text == this.textBox_ConfirmPassword.Text;
            this.progressBar_Security.Value = (int) AllShared.HowSecureIsMyPassword(this.textBox_NewPassword.Text);
        }

        /// <summary>
        /// With an old password only the old box starts enabled; without one, the new and confirm
        /// boxes start enabled instead.
        /// </summary>
        private void HDGUARDmasterNewPasswordForm_Shown(object sender, EventArgs e)
        {
            this.textBox_OldPassword.Enabled = this._hasoldpassword;
            this.textBox_NewPassword.Enabled = !this._hasoldpassword;
            this.textBox_ConfirmPassword.Enabled = this.textBox_NewPassword.Enabled;
        }

        /// <summary>
        /// Non-empty old text enables the rest and Accept without comparing new and confirm; the
        /// match check applies again on their next edit.
        /// </summary>
        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            this.textBox_NewPassword.Enabled = this.textBox_OldPassword.Text.Length > 0;
            this.textBox_ConfirmPassword.Enabled = this.textBox_NewPassword.Enabled;
            this.button_Accept.Enabled = this.textBox_NewPassword.Enabled;
        }

        /// <summary>
        /// Escape sets Cancel, closing the modal dialog; F1 tries PDF help and opens CHM topic 203
        /// only when that returns false.
        /// </summary>
        private void HDGUARDmasterNewPasswordForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
            if (e.KeyData != Keys.F1 || SharedFunctions.ShowPDFHelp(Path.Combine(Application.StartupPath, this.MainOptions.GetLanguageSufix() + "\\HDGUARD.pdf"), "HDGUARDmasterNewPassword"))
                return;
            Help.ShowHelp((Control) this, Application.StartupPath + "\\" + this.MainOptions.GetLanguageSufix() + "\\HDGUARD_MASTER.chm", HelpNavigator.TopicId, (object) "203");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HDGUARDmasterNewPasswordForm));
            this.textBox_ConfirmPassword = new TextBox();
            this.textBox_NewPassword = new TextBox();
            this.textBox_OldPassword = new TextBox();
            this.label_ConfirmPassword = new Label();
            this.label_NewPassword = new Label();
            this.button_Cancel = new Button();
            this.button_Accept = new Button();
            this.label_OldPassword = new Label();
            this.label_DialogText = new Label();
            this.progressBar_Security = new VistaStyleProgressBar.ProgressBar();
            this.label_Security = new Label();
            this.pictureBox_DialogImage = new PictureBox();
            ((ISupportInitialize) this.pictureBox_DialogImage).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources((object) this.textBox_ConfirmPassword, "textBox_ConfirmPassword");
            this.textBox_ConfirmPassword.Name = "textBox_ConfirmPassword";
            this.textBox_ConfirmPassword.UseSystemPasswordChar = true;
            this.textBox_ConfirmPassword.TextChanged += new EventHandler(this.textBox2_TextChanged);
            resources.ApplyResources((object) this.textBox_NewPassword, "textBox_NewPassword");
            this.textBox_NewPassword.Name = "textBox_NewPassword";
            this.textBox_NewPassword.UseSystemPasswordChar = true;
            this.textBox_NewPassword.TextChanged += new EventHandler(this.textBox2_TextChanged);
            resources.ApplyResources((object) this.textBox_OldPassword, "textBox_OldPassword");
            this.textBox_OldPassword.Name = "textBox_OldPassword";
            this.textBox_OldPassword.UseSystemPasswordChar = true;
            this.textBox_OldPassword.EnabledChanged += new EventHandler(this.textBox1_EnabledChanged);
            this.textBox_OldPassword.TextChanged += new EventHandler(this.textBox1_TextChanged);
            resources.ApplyResources((object) this.label_ConfirmPassword, "label_ConfirmPassword");
            this.label_ConfirmPassword.Name = "label_ConfirmPassword";
            resources.ApplyResources((object) this.label_NewPassword, "label_NewPassword");
            this.label_NewPassword.Name = "label_NewPassword";
            resources.ApplyResources((object) this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            resources.ApplyResources((object) this.button_Accept, "button_Accept");
            this.button_Accept.DialogResult = DialogResult.OK;
            this.button_Accept.Name = "button_Accept";
            this.button_Accept.UseVisualStyleBackColor = true;
            resources.ApplyResources((object) this.label_OldPassword, "label_OldPassword");
            this.label_OldPassword.Name = "label_OldPassword";
            resources.ApplyResources((object) this.label_DialogText, "label_DialogText");
            this.label_DialogText.Name = "label_DialogText";
            resources.ApplyResources((object) this.progressBar_Security, "progressBar_Security");
            this.progressBar_Security.Animate = false;
            this.progressBar_Security.BackColor = Color.Transparent;
            this.progressBar_Security.EndColor = Color.LawnGreen;
            this.progressBar_Security.Name = "progressBar_Security";
            this.progressBar_Security.StartColor = Color.Crimson;
            resources.ApplyResources((object) this.label_Security, "label_Security");
            this.label_Security.Name = "label_Security";
            resources.ApplyResources((object) this.pictureBox_DialogImage, "pictureBox_DialogImage");
            this.pictureBox_DialogImage.Image = (Image) Resource_NewIcons._96x96_Password;
            this.pictureBox_DialogImage.Name = "pictureBox_DialogImage";
            this.pictureBox_DialogImage.TabStop = false;
            this.AcceptButton = (IButtonControl) this.button_Accept;
            resources.ApplyResources((object) this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = (IButtonControl) this.button_Cancel;
            this.Controls.Add((Control) this.label_Security);
            this.Controls.Add((Control) this.progressBar_Security);
            this.Controls.Add((Control) this.textBox_ConfirmPassword);
            this.Controls.Add((Control) this.textBox_NewPassword);
            this.Controls.Add((Control) this.textBox_OldPassword);
            this.Controls.Add((Control) this.label_ConfirmPassword);
            this.Controls.Add((Control) this.label_NewPassword);
            this.Controls.Add((Control) this.button_Cancel);
            this.Controls.Add((Control) this.button_Accept);
            this.Controls.Add((Control) this.label_OldPassword);
            this.Controls.Add((Control) this.label_DialogText);
            this.Controls.Add((Control) this.pictureBox_DialogImage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HDGUARDmasterNewPasswordForm";
            this.ShowInTaskbar = false;
            this.Shown += new EventHandler(this.HDGUARDmasterNewPasswordForm_Shown);
            this.KeyDown += new KeyEventHandler(this.HDGUARDmasterNewPasswordForm_KeyDown);
            ((ISupportInitialize) this.pictureBox_DialogImage).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
