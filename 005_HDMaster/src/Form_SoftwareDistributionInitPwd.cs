/*
 * A dialog that collects a new password twice for the local deploy install user and shows its
 * strength on a progress bar. Accept is enabled whenever the two masked boxes hold equal text,
 * re-evaluated on every edit in either box. After the dialog closes, the caller reads the entered
 * text through NewEnteredPassword. Escape cancels the dialog. F1 opens the language-specific PDF
 * help at its topic and falls back to the compiled help file when the PDF cannot be shown. The
 * options object supplies only the language suffix used in both help paths.
 */
using System.ComponentModel;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster {
    /// <summary>
    ///     Form to set or change the master password of the local HDGUARD.deploy install user
    /// </summary>
    public class Form_SoftwareDistributionInitPwd : Form {
        /// <summary>
        /// Used only to get the language suffix for the help file paths.
        /// </summary>
        private readonly Options MainOptions;

        private IContainer components;

        private Label label_Security;
        private VistaStyleProgressBar.ProgressBar progressBar_Security;

        private TextBox textBox_ConfirmPassword;

        private TextBox textBox_NewPassword;
        private Label label_ConfirmPassword;
        private Label label_NewPassword;
        private Button button_Cancel;
        private Button button_Accept;

        private Label label_DialogText;

        private PictureBox pictureBox_DialogImage;

        // get the new entered password
        public string NewEnteredPassword {
            // Reads the first box directly, so its value is whatever is typed at the moment of the
            // call. Accept can only be pressed while it equals the confirmation box.
            get { return textBox_NewPassword.Text; }
        }

        public Form_SoftwareDistributionInitPwd(Options inOptions) {
            MainOptions = inOptions;
            InitializeComponent();
        }

        #region Form events

        private void Form_SoftwareDistributionInitPwd_KeyDown(object sender, KeyEventArgs e) {
            // Setting DialogResult on a modal form closes it, with the same result as the Cancel
            // button.
            if (e.KeyData == Keys.Escape) {
                DialogResult = DialogResult.Cancel;
            }

            // The PDF path is startup folder\suffix\HDGUARD.pdf, opened at the named topic. Only
            // when ShowPDFHelp returns false is the compiled help file under the same suffix
            // folder opened.
            if (e.KeyData == Keys.F1 &&
                !SharedFunctions.ShowPDFHelp(
                    System.IO.Path.Combine(Application.StartupPath, MainOptions.GetLanguageSufix() + "\\HDGUARD.pdf"),
                    "InitDeployUserPassword")) {
                Help.ShowHelp(this,
                              Application.StartupPath + "\\" + MainOptions.GetLanguageSufix() + "\\HDGUARD_MASTER.chm",
                              HelpNavigator.TopicId, "0");
            }
        }

        private void Form_SoftwareDistributionInitPwd_Shown(object sender, System.EventArgs e) {
            // Both boxes are enabled once the form is first displayed, whatever Enabled state the
            // resource file gave them.
            textBox_NewPassword.Enabled = true;
            textBox_ConfirmPassword.Enabled = true;
        }

        private void textBox_NewPassword_TextChanged(object sender, System.EventArgs e) {
            // The designer wires this handler to both boxes, so an edit in either one re-checks
            // the match. Only the first box's text drives the strength bar.
            button_Accept.Enabled = textBox_NewPassword.Text == textBox_ConfirmPassword.Text;

            // The strength score is cast to int before it is assigned as the progress bar value.
            progressBar_Security.Value = (int)(AllShared.HowSecureIsMyPassword(textBox_NewPassword.Text));
        }

        #endregion

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_SoftwareDistributionInitPwd));
            this.label_Security = new System.Windows.Forms.Label();
            this.textBox_ConfirmPassword = new System.Windows.Forms.TextBox();
            this.textBox_NewPassword = new System.Windows.Forms.TextBox();
            this.label_ConfirmPassword = new System.Windows.Forms.Label();
            this.label_NewPassword = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Accept = new System.Windows.Forms.Button();
            this.label_DialogText = new System.Windows.Forms.Label();
            this.pictureBox_DialogImage = new System.Windows.Forms.PictureBox();
            this.progressBar_Security = new VistaStyleProgressBar.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogImage)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Security
            // 
            resources.ApplyResources(this.label_Security, "label_Security");
            this.label_Security.Name = "label_Security";
            // 
            // textBox_ConfirmPassword
            // 
            resources.ApplyResources(this.textBox_ConfirmPassword, "textBox_ConfirmPassword");
            this.textBox_ConfirmPassword.Name = "textBox_ConfirmPassword";
            this.textBox_ConfirmPassword.UseSystemPasswordChar = true;
            this.textBox_ConfirmPassword.TextChanged += new System.EventHandler(this.textBox_NewPassword_TextChanged);
            // 
            // textBox_NewPassword
            // 
            resources.ApplyResources(this.textBox_NewPassword, "textBox_NewPassword");
            this.textBox_NewPassword.Name = "textBox_NewPassword";
            this.textBox_NewPassword.UseSystemPasswordChar = true;
            this.textBox_NewPassword.TextChanged += new System.EventHandler(this.textBox_NewPassword_TextChanged);
            // 
            // label_ConfirmPassword
            // 
            resources.ApplyResources(this.label_ConfirmPassword, "label_ConfirmPassword");
            this.label_ConfirmPassword.Name = "label_ConfirmPassword";
            // 
            // label_NewPassword
            // 
            resources.ApplyResources(this.label_NewPassword, "label_NewPassword");
            this.label_NewPassword.Name = "label_NewPassword";
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_Accept
            // 
            resources.ApplyResources(this.button_Accept, "button_Accept");
            this.button_Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Accept.Name = "button_Accept";
            this.button_Accept.UseVisualStyleBackColor = true;
            // 
            // label_DialogText
            // 
            resources.ApplyResources(this.label_DialogText, "label_DialogText");
            this.label_DialogText.Name = "label_DialogText";
            // 
            // pictureBox_DialogImage
            // 
            resources.ApplyResources(this.pictureBox_DialogImage, "pictureBox_DialogImage");
            this.pictureBox_DialogImage.Image = global::HDMaster.Resource_NewIcons._96x96_Softwareverteilung_InstallUserPWD;
            this.pictureBox_DialogImage.Name = "pictureBox_DialogImage";
            this.pictureBox_DialogImage.TabStop = false;
            // 
            // progressBar_Security
            // 
            resources.ApplyResources(this.progressBar_Security, "progressBar_Security");
            this.progressBar_Security.Animate = false;
            this.progressBar_Security.BackColor = System.Drawing.Color.Transparent;
            this.progressBar_Security.EndColor = System.Drawing.Color.LawnGreen;
            this.progressBar_Security.Name = "progressBar_Security";
            this.progressBar_Security.StartColor = System.Drawing.Color.Crimson;
            // 
            // Form_SoftwareDistributionInitPwd
            // 
            this.AcceptButton = this.button_Accept;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.label_Security);
            this.Controls.Add(this.progressBar_Security);
            this.Controls.Add(this.textBox_ConfirmPassword);
            this.Controls.Add(this.textBox_NewPassword);
            this.Controls.Add(this.label_ConfirmPassword);
            this.Controls.Add(this.label_NewPassword);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Accept);
            this.Controls.Add(this.label_DialogText);
            this.Controls.Add(this.pictureBox_DialogImage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SoftwareDistributionInitPwd";
            this.Shown += new System.EventHandler(this.Form_SoftwareDistributionInitPwd_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form_SoftwareDistributionInitPwd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
