/*
 * A fixed-size password dialog with two masked entry boxes limited to 16 characters each. A single
 * handler on both boxes enables Accept only for a non-empty, matching pair. The caller learns the
 * outcome from the DialogResult that the Accept and Cancel buttons set, since those buttons are
 * also the form's Accept and Cancel buttons.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace HDMaster {
    /// <summary>
    ///     Form to set the password of the HDGUARDdeploy local install user
    /// </summary>
    public class Form_SoftwareDistributionInitDKI : Form {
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

        /// <summary>
        /// The designer layout is set up and Accept is enabled once both password boxes match.
        /// The result comes solely from the Accept and Cancel DialogResult values.
        /// </summary>
        public Form_SoftwareDistributionInitDKI() {
            // Must run first, because the following lines attach handlers to text boxes it
            // creates.
            InitializeComponent();
            textBox_NewPassword.TextChanged += TextBox_Password_TextChanged;
            textBox_ConfirmPassword.TextChanged += TextBox_Password_TextChanged;
        }

        private void TextBox_Password_TextChanged(object sender, System.EventArgs e) {
            // Both boxes must hold the same non-empty text. "abc" and "abc" enables Accept, "abc"
            // and "abd" disables it, and two empty boxes also keep it disabled.
            button_Accept.Enabled = textBox_NewPassword.Text.Length > 0 && textBox_NewPassword.Text == textBox_ConfirmPassword.Text;
        }

        /// <summary>
        /// Disposes the component container when one exists. The base class disposes the controls
        /// added to the form.
        /// </summary>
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
            this.label_Security = new System.Windows.Forms.Label();
            this.progressBar_Security = new VistaStyleProgressBar.ProgressBar();
            this.textBox_ConfirmPassword = new System.Windows.Forms.TextBox();
            this.textBox_NewPassword = new System.Windows.Forms.TextBox();
            this.label_ConfirmPassword = new System.Windows.Forms.Label();
            this.label_NewPassword = new System.Windows.Forms.Label();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Accept = new System.Windows.Forms.Button();
            this.label_DialogText = new System.Windows.Forms.Label();
            this.pictureBox_DialogImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogImage)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Security
            // 
            this.label_Security.AutoSize = true;
            this.label_Security.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.label_Security.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_Security.Location = new System.Drawing.Point(303, 143);
            this.label_Security.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_Security.Name = "label_Security";
            this.label_Security.Size = new System.Drawing.Size(50, 13);
            this.label_Security.TabIndex = 48;
            this.label_Security.Text = "Security:";
            // 
            // progressBar_Security
            // 
            this.progressBar_Security.Animate = false;
            this.progressBar_Security.BackColor = System.Drawing.Color.Transparent;
            this.progressBar_Security.EndColor = System.Drawing.Color.LawnGreen;
            this.progressBar_Security.Location = new System.Drawing.Point(363, 143);
            this.progressBar_Security.Margin = new System.Windows.Forms.Padding(4);
            this.progressBar_Security.Name = "progressBar_Security";
            this.progressBar_Security.Size = new System.Drawing.Size(196, 17);
            this.progressBar_Security.StartColor = System.Drawing.Color.Crimson;
            this.progressBar_Security.TabIndex = 47;
            // 
            // textBox_ConfirmPassword
            // 
            this.textBox_ConfirmPassword.Location = new System.Drawing.Point(303, 164);
            this.textBox_ConfirmPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_ConfirmPassword.MaxLength = 16;
            this.textBox_ConfirmPassword.Name = "textBox_ConfirmPassword";
            this.textBox_ConfirmPassword.Size = new System.Drawing.Size(255, 23);
            this.textBox_ConfirmPassword.TabIndex = 41;
            this.textBox_ConfirmPassword.UseSystemPasswordChar = true;
            // 
            // textBox_NewPassword
            // 
            this.textBox_NewPassword.Location = new System.Drawing.Point(303, 111);
            this.textBox_NewPassword.Margin = new System.Windows.Forms.Padding(4);
            this.textBox_NewPassword.MaxLength = 16;
            this.textBox_NewPassword.Name = "textBox_NewPassword";
            this.textBox_NewPassword.Size = new System.Drawing.Size(255, 23);
            this.textBox_NewPassword.TabIndex = 40;
            this.textBox_NewPassword.UseSystemPasswordChar = true;
            // 
            // label_ConfirmPassword
            // 
            this.label_ConfirmPassword.AutoSize = true;
            this.label_ConfirmPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_ConfirmPassword.Location = new System.Drawing.Point(147, 167);
            this.label_ConfirmPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_ConfirmPassword.Name = "label_ConfirmPassword";
            this.label_ConfirmPassword.Size = new System.Drawing.Size(116, 16);
            this.label_ConfirmPassword.TabIndex = 46;
            this.label_ConfirmPassword.Text = "Confirm password:";
            // 
            // label_NewPassword
            // 
            this.label_NewPassword.AutoSize = true;
            this.label_NewPassword.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_NewPassword.Location = new System.Drawing.Point(147, 115);
            this.label_NewPassword.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_NewPassword.Name = "label_NewPassword";
            this.label_NewPassword.Size = new System.Drawing.Size(96, 16);
            this.label_NewPassword.TabIndex = 45;
            this.label_NewPassword.Text = "New password:";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Cancel.Location = new System.Drawing.Point(471, 207);
            this.button_Cancel.Margin = new System.Windows.Forms.Padding(4);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(88, 28);
            this.button_Cancel.TabIndex = 43;
            this.button_Cancel.Text = "&Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_Accept
            // 
            this.button_Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Accept.Enabled = false;
            this.button_Accept.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_Accept.Location = new System.Drawing.Point(377, 207);
            this.button_Accept.Margin = new System.Windows.Forms.Padding(4);
            this.button_Accept.Name = "button_Accept";
            this.button_Accept.Size = new System.Drawing.Size(88, 28);
            this.button_Accept.TabIndex = 42;
            this.button_Accept.Text = "&Accept";
            this.button_Accept.UseVisualStyleBackColor = true;
            // 
            // label_DialogText
            // 
            this.label_DialogText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_DialogText.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_DialogText.Location = new System.Drawing.Point(12, 9);
            this.label_DialogText.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label_DialogText.Name = "label_DialogText";
            this.label_DialogText.Size = new System.Drawing.Size(908, 64);
            this.label_DialogText.TabIndex = 44;
            this.label_DialogText.Text = "Please define a password for the local HDGUARD.deploy install user and confirm it" +
    " once.";
            // 
            // pictureBox_DialogImage
            // 
            this.pictureBox_DialogImage.Image = global::HDMaster.Resource_NewIcons._96x96_Softwareverteilung_InstallUserPWD;
            this.pictureBox_DialogImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox_DialogImage.Location = new System.Drawing.Point(27, 89);
            this.pictureBox_DialogImage.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.pictureBox_DialogImage.Name = "pictureBox_DialogImage";
            this.pictureBox_DialogImage.Size = new System.Drawing.Size(96, 96);
            this.pictureBox_DialogImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox_DialogImage.TabIndex = 39;
            this.pictureBox_DialogImage.TabStop = false;
            // 
            // Form_SoftwareDistributionInitDKI
            // 
            this.AcceptButton = this.button_Accept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(933, 554);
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
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SoftwareDistributionInitDKI";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Setup DKS Install environment";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_DialogImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
