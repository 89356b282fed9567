using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// Asks for the password of a client PC whose password the master does not know yet.
    /// </summary>
    public class Client_PasswordRequest_Form : Form
    {
        private readonly string LanguageSufix;
        private IContainer components;
        private Label label_DialogText;
        private Label label_Password;
        private TextBox textBox_Password;
        private Button button_Accept;
        private Button button_Cancel;

        public Client_PasswordRequest_Form(string inClientName, Options inOptions)
        {
            InitializeComponent();
            LanguageSufix = inOptions.GetLanguageSufix();
            // The resource text takes the client name at {0}. A stray brace in that text would
            // make string.Format throw.
            label_DialogText.Text = string.Format(label_DialogText.Text, inClientName);
        }

        /// <summary>
        /// Shows the dialog for the client; true with the entered password if the user accepted
        /// it, false (and an empty password) on cancel.
        /// </summary>
        public static bool AskUserAfterClientPassword(string inClientName, Options inOptions, out string outPassword)
        {
            using (Client_PasswordRequest_Form form = new Client_PasswordRequest_Form(inClientName, inOptions))
            {
                // An empty password counts as a cancel even when the dialog ended with OK.
                bool ok = form.ShowDialog() == DialogResult.OK && form.textBox_Password.Text.Length > 0;
                // The text is read before the using block disposes the form.
                outPassword = ok ? form.textBox_Password.Text : string.Empty;
                return ok;
            }
        }

        private void textBox_Password_TextChanged(object sender, EventArgs e)
        {
            // Accept is enabled only while something is typed; it starts disabled.
            button_Accept.Enabled = textBox_Password.Text.Length > 0;
        }

        /// <summary>
        /// F1 opens the help (PDF first, the compiled help file if that fails).
        /// </summary>
        private void Client_PasswordRequest_Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Other keys return at once. F1 returns here when the PDF help opened, and otherwise
            // falls through to the compiled help.
            if (e.KeyData != Keys.F1 || SharedFunctions.ShowPDFHelp(Path.Combine(Application.StartupPath, LanguageSufix + "\\HDGUARD.pdf"), "ClientPasswordRequest"))
                return;
            Help.ShowHelp(this, Application.StartupPath + "\\" + LanguageSufix + "\\HDGUARD_MASTER.chm", HelpNavigator.TopicId, "203");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Client_PasswordRequest_Form));
            components = new Container();
            label_DialogText = new Label();
            label_Password = new Label();
            textBox_Password = new TextBox();
            button_Accept = new Button();
            button_Cancel = new Button();
            SuspendLayout();
            resources.ApplyResources(label_DialogText, "label_DialogText");
            label_DialogText.Name = "label_DialogText";
            resources.ApplyResources(label_Password, "label_Password");
            label_Password.Name = "label_Password";
            resources.ApplyResources(textBox_Password, "textBox_Password");
            textBox_Password.Name = "textBox_Password";
            textBox_Password.UseSystemPasswordChar = true;
            textBox_Password.TextChanged += textBox_Password_TextChanged;
            resources.ApplyResources(button_Accept, "button_Accept");
            button_Accept.DialogResult = DialogResult.OK;
            button_Accept.Enabled = false;
            button_Accept.Name = "button_Accept";
            button_Accept.UseVisualStyleBackColor = true;
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Name = "button_Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            AcceptButton = button_Accept;
            CancelButton = button_Cancel;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(label_DialogText);
            Controls.Add(label_Password);
            Controls.Add(textBox_Password);
            Controls.Add(button_Accept);
            Controls.Add(button_Cancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            KeyPreview = true;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Client_PasswordRequest_Form";
            KeyDown += Client_PasswordRequest_Form_KeyDown;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
