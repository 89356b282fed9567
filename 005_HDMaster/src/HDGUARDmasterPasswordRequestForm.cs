/*
 * Modal dialog that asks for a password and exposes the typed text through EnteredPassword. Accept
 * is enabled only while the box is non-empty, and F1 opens language-specific help from the
 * application folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    public class HDGUARDmasterPasswordRequestForm : Form
    {
        private string LanguageSufix;
        private IContainer components;
        private PictureBox pictureBox_DialogImage;
        private Label label_DialogText;
        private Button button_Cancel;
        private Button button_Accept;
        internal TextBox textBox_Password;
        private Label label_Password;

        public string EnteredPassword
        {
            get { return textBox_Password.Text; }
        }


        public HDGUARDmasterPasswordRequestForm(string inLanguageSufix)
        {
            this.InitializeComponent();
            // Stored after InitializeComponent; only the KeyDown handler reads it, to build help
            // file paths.
            this.LanguageSufix = inLanguageSufix;
        }

        private void HDGUARDmasterPasswordRequestForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
                this.DialogResult = DialogResult.Cancel;
            // Escape sets Cancel to close the dialog; for F1 the PDF help is tried first and CHM
            // topic 203 opens only if that call returns false.
            if (e.KeyData != Keys.F1 || SharedFunctions.ShowPDFHelp(Path.Combine(Application.StartupPath, this.LanguageSufix + "\\HDGUARD.pdf"), "HDGUARDmasterPasswordRequest"))
                return;
            Help.ShowHelp((Control) this, Application.StartupPath + "\\" + this.LanguageSufix + "\\HDGUARD_MASTER.chm", HelpNavigator.TopicId, (object) "203");
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Re-evaluated on every edit, so clearing the box disables Accept again.
            this.button_Accept.Enabled = this.textBox_Password.Text.Length > 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(HDGUARDmasterPasswordRequestForm));
            this.label_DialogText = new Label();
            this.button_Cancel = new Button();
            this.button_Accept = new Button();
            this.textBox_Password = new TextBox();
            this.label_Password = new Label();
            this.pictureBox_DialogImage = new PictureBox();
            ((ISupportInitialize) this.pictureBox_DialogImage).BeginInit();
            this.SuspendLayout();
            resources.ApplyResources((object) this.label_DialogText, "label_DialogText");
            this.label_DialogText.Name = "label_DialogText";
            resources.ApplyResources((object) this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            resources.ApplyResources((object) this.button_Accept, "button_Accept");
            this.button_Accept.DialogResult = DialogResult.OK;
            this.button_Accept.Name = "button_Accept";
            this.button_Accept.UseVisualStyleBackColor = true;
            resources.ApplyResources((object) this.textBox_Password, "textBox_Password");
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.UseSystemPasswordChar = true;
            this.textBox_Password.TextChanged += new EventHandler(this.textBox1_TextChanged);
            resources.ApplyResources((object) this.label_Password, "label_Password");
            this.label_Password.Name = "label_Password";
            resources.ApplyResources((object) this.pictureBox_DialogImage, "pictureBox_DialogImage");
            this.pictureBox_DialogImage.Image = (Image) Resource_NewIcons._120x120_Password;
            this.pictureBox_DialogImage.Name = "pictureBox_DialogImage";
            this.pictureBox_DialogImage.TabStop = false;
            this.AcceptButton = (IButtonControl) this.button_Accept;
            resources.ApplyResources((object) this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = (IButtonControl) this.button_Cancel;
            this.Controls.Add((Control) this.button_Cancel);
            this.Controls.Add((Control) this.button_Accept);
            this.Controls.Add((Control) this.textBox_Password);
            this.Controls.Add((Control) this.label_Password);
            this.Controls.Add((Control) this.label_DialogText);
            this.Controls.Add((Control) this.pictureBox_DialogImage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HDGUARDmasterPasswordRequestForm";
            this.KeyDown += new KeyEventHandler(this.HDGUARDmasterPasswordRequestForm_KeyDown);
            ((ISupportInitialize) this.pictureBox_DialogImage).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
