namespace HDGUARDmaster_Service_Configuration
{
    partial class Form_HDGUARDmasterSrvConfigOptions
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_HDGUARDmasterSrvConfigOptions));
            panel_deployFolder_Move = new System.Windows.Forms.Panel();
            progressBar_deployFolder_MoveProgress = new VistaStyleProgressBar.ProgressBar();
            label_deployFolder_MoveWait = new System.Windows.Forms.Label();
            label_deployFolder_MoveProgress = new System.Windows.Forms.Label();
            label_deployFolder_MoveHint = new System.Windows.Forms.Label();
            label_deployFolder_MoveError = new System.Windows.Forms.Label();
            tabControl_Options = new System.Windows.Forms.TabControl();
            tabPage_httpproxy = new System.Windows.Forms.TabPage();
            label_HTTPProxyPWD = new System.Windows.Forms.Label();
            label_HTTPProxyUsername = new System.Windows.Forms.Label();
            label_HTTPProxyPort = new System.Windows.Forms.Label();
            textBox_HTTPProxyPWD = new System.Windows.Forms.TextBox();
            textBox_HTTPProxyUserName = new System.Windows.Forms.TextBox();
            textBox_HTTPProxyPort = new System.Windows.Forms.TextBox();
            bindingSource_Proxy = new System.Windows.Forms.BindingSource(components);
            textBox_HTTPProxyServer = new System.Windows.Forms.TextBox();
            checkBox_HTTPProxyNeedPWD = new System.Windows.Forms.CheckBox();
            label_HTTPProxy = new System.Windows.Forms.Label();
            radioButton_Proxy = new System.Windows.Forms.RadioButton();
            radioButton_NoProxy = new System.Windows.Forms.RadioButton();
            tabPage_deployfolder = new System.Windows.Forms.TabPage();
            label_deployFolder_SizeValue = new System.Windows.Forms.Label();
            label_deployFolder_Size = new System.Windows.Forms.Label();
            button_deployfolder_browse = new System.Windows.Forms.Button();
            textBox_deployfolder_path = new System.Windows.Forms.TextBox();
            radioButton_deployfolder_custom = new System.Windows.Forms.RadioButton();
            label_deployFolder_Text = new System.Windows.Forms.Label();
            radioButton_deployfolder_master = new System.Windows.Forms.RadioButton();
            button_Cancel = new System.Windows.Forms.Button();
            button_Accept = new System.Windows.Forms.Button();
            folderBrowserDialog_HDGdpl = new System.Windows.Forms.FolderBrowserDialog();
            panel_deployFolder_Move.SuspendLayout();
            tabControl_Options.SuspendLayout();
            tabPage_httpproxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)bindingSource_Proxy).BeginInit();
            tabPage_deployfolder.SuspendLayout();
            SuspendLayout();
            // 
            // panel_deployFolder_Move
            // 
            resources.ApplyResources(panel_deployFolder_Move, "panel_deployFolder_Move");
            panel_deployFolder_Move.BackColor = System.Drawing.Color.White;
            panel_deployFolder_Move.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel_deployFolder_Move.Controls.Add(progressBar_deployFolder_MoveProgress);
            panel_deployFolder_Move.Controls.Add(label_deployFolder_MoveWait);
            panel_deployFolder_Move.Controls.Add(label_deployFolder_MoveProgress);
            panel_deployFolder_Move.Controls.Add(label_deployFolder_MoveHint);
            panel_deployFolder_Move.Controls.Add(label_deployFolder_MoveError);
            panel_deployFolder_Move.Name = "panel_deployFolder_Move";
            // 
            // progressBar_deployFolder_MoveProgress
            // 
            resources.ApplyResources(progressBar_deployFolder_MoveProgress, "progressBar_deployFolder_MoveProgress");
            progressBar_deployFolder_MoveProgress.BackColor = System.Drawing.Color.Transparent;
            progressBar_deployFolder_MoveProgress.Name = "progressBar_deployFolder_MoveProgress";
            // 
            // label_deployFolder_MoveWait
            // 
            resources.ApplyResources(label_deployFolder_MoveWait, "label_deployFolder_MoveWait");
            label_deployFolder_MoveWait.Name = "label_deployFolder_MoveWait";
            // 
            // label_deployFolder_MoveProgress
            // 
            resources.ApplyResources(label_deployFolder_MoveProgress, "label_deployFolder_MoveProgress");
            label_deployFolder_MoveProgress.Name = "label_deployFolder_MoveProgress";
            // 
            // label_deployFolder_MoveHint
            // 
            resources.ApplyResources(label_deployFolder_MoveHint, "label_deployFolder_MoveHint");
            label_deployFolder_MoveHint.Name = "label_deployFolder_MoveHint";
            // 
            // label_deployFolder_MoveError
            // 
            resources.ApplyResources(label_deployFolder_MoveError, "label_deployFolder_MoveError");
            label_deployFolder_MoveError.ForeColor = System.Drawing.Color.Red;
            label_deployFolder_MoveError.Name = "label_deployFolder_MoveError";
            // 
            // tabControl_Options
            // 
            resources.ApplyResources(tabControl_Options, "tabControl_Options");
            tabControl_Options.Controls.Add(tabPage_httpproxy);
            tabControl_Options.Controls.Add(tabPage_deployfolder);
            tabControl_Options.HotTrack = true;
            tabControl_Options.Name = "tabControl_Options";
            tabControl_Options.SelectedIndex = 0;
            tabControl_Options.SelectedIndexChanged += tabControl_Options_SelectedIndexChanged;
            // 
            // tabPage_httpproxy
            // 
            resources.ApplyResources(tabPage_httpproxy, "tabPage_httpproxy");
            tabPage_httpproxy.Controls.Add(label_HTTPProxyPWD);
            tabPage_httpproxy.Controls.Add(label_HTTPProxyUsername);
            tabPage_httpproxy.Controls.Add(label_HTTPProxyPort);
            tabPage_httpproxy.Controls.Add(textBox_HTTPProxyPWD);
            tabPage_httpproxy.Controls.Add(textBox_HTTPProxyUserName);
            tabPage_httpproxy.Controls.Add(textBox_HTTPProxyPort);
            tabPage_httpproxy.Controls.Add(textBox_HTTPProxyServer);
            tabPage_httpproxy.Controls.Add(checkBox_HTTPProxyNeedPWD);
            tabPage_httpproxy.Controls.Add(label_HTTPProxy);
            tabPage_httpproxy.Controls.Add(radioButton_Proxy);
            tabPage_httpproxy.Controls.Add(radioButton_NoProxy);
            tabPage_httpproxy.Name = "tabPage_httpproxy";
            tabPage_httpproxy.UseVisualStyleBackColor = true;
            // 
            // label_HTTPProxyPWD
            // 
            resources.ApplyResources(label_HTTPProxyPWD, "label_HTTPProxyPWD");
            label_HTTPProxyPWD.Name = "label_HTTPProxyPWD";
            // 
            // label_HTTPProxyUsername
            // 
            resources.ApplyResources(label_HTTPProxyUsername, "label_HTTPProxyUsername");
            label_HTTPProxyUsername.Name = "label_HTTPProxyUsername";
            // 
            // label_HTTPProxyPort
            // 
            resources.ApplyResources(label_HTTPProxyPort, "label_HTTPProxyPort");
            label_HTTPProxyPort.Name = "label_HTTPProxyPort";
            // 
            // textBox_HTTPProxyPWD
            // 
            resources.ApplyResources(textBox_HTTPProxyPWD, "textBox_HTTPProxyPWD");
            textBox_HTTPProxyPWD.Name = "textBox_HTTPProxyPWD";
            textBox_HTTPProxyPWD.UseSystemPasswordChar = true;
            // 
            // textBox_HTTPProxyUserName
            // 
            resources.ApplyResources(textBox_HTTPProxyUserName, "textBox_HTTPProxyUserName");
            textBox_HTTPProxyUserName.Name = "textBox_HTTPProxyUserName";
            // 
            // textBox_HTTPProxyPort
            // 
            resources.ApplyResources(textBox_HTTPProxyPort, "textBox_HTTPProxyPort");
            textBox_HTTPProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindingSource_Proxy, "HTTPProxyPort", true));
            textBox_HTTPProxyPort.Name = "textBox_HTTPProxyPort";
            // 
            // bindingSource_Proxy
            // 
            bindingSource_Proxy.DataSource = typeof(HDMShare.ProxySettings);
            // 
            // textBox_HTTPProxyServer
            // 
            resources.ApplyResources(textBox_HTTPProxyServer, "textBox_HTTPProxyServer");
            textBox_HTTPProxyServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", bindingSource_Proxy, "HTTPProxyServer", true));
            textBox_HTTPProxyServer.Name = "textBox_HTTPProxyServer";
            // 
            // checkBox_HTTPProxyNeedPWD
            // 
            resources.ApplyResources(checkBox_HTTPProxyNeedPWD, "checkBox_HTTPProxyNeedPWD");
            checkBox_HTTPProxyNeedPWD.DataBindings.Add(new System.Windows.Forms.Binding("Checked", bindingSource_Proxy, "HTTPProxyNeedPassword", true));
            checkBox_HTTPProxyNeedPWD.Name = "checkBox_HTTPProxyNeedPWD";
            checkBox_HTTPProxyNeedPWD.UseVisualStyleBackColor = true;
            checkBox_HTTPProxyNeedPWD.CheckedChanged += checkBox_HTTPProxyNeedPWD_CheckedChanged;
            // 
            // label_HTTPProxy
            // 
            resources.ApplyResources(label_HTTPProxy, "label_HTTPProxy");
            label_HTTPProxy.Name = "label_HTTPProxy";
            // 
            // radioButton_Proxy
            // 
            resources.ApplyResources(radioButton_Proxy, "radioButton_Proxy");
            radioButton_Proxy.Name = "radioButton_Proxy";
            radioButton_Proxy.UseVisualStyleBackColor = true;
            radioButton_Proxy.CheckedChanged += radioButton_NoProxy_CheckedChanged;
            // 
            // radioButton_NoProxy
            // 
            resources.ApplyResources(radioButton_NoProxy, "radioButton_NoProxy");
            radioButton_NoProxy.Checked = true;
            radioButton_NoProxy.Name = "radioButton_NoProxy";
            radioButton_NoProxy.TabStop = true;
            radioButton_NoProxy.UseVisualStyleBackColor = true;
            radioButton_NoProxy.CheckedChanged += radioButton_NoProxy_CheckedChanged;
            // 
            // tabPage_deployfolder
            // 
            resources.ApplyResources(tabPage_deployfolder, "tabPage_deployfolder");
            tabPage_deployfolder.Controls.Add(label_deployFolder_SizeValue);
            tabPage_deployfolder.Controls.Add(label_deployFolder_Size);
            tabPage_deployfolder.Controls.Add(button_deployfolder_browse);
            tabPage_deployfolder.Controls.Add(textBox_deployfolder_path);
            tabPage_deployfolder.Controls.Add(radioButton_deployfolder_custom);
            tabPage_deployfolder.Controls.Add(label_deployFolder_Text);
            tabPage_deployfolder.Controls.Add(radioButton_deployfolder_master);
            tabPage_deployfolder.Name = "tabPage_deployfolder";
            tabPage_deployfolder.UseVisualStyleBackColor = true;
            // 
            // label_deployFolder_SizeValue
            // 
            resources.ApplyResources(label_deployFolder_SizeValue, "label_deployFolder_SizeValue");
            label_deployFolder_SizeValue.Name = "label_deployFolder_SizeValue";
            // 
            // label_deployFolder_Size
            // 
            resources.ApplyResources(label_deployFolder_Size, "label_deployFolder_Size");
            label_deployFolder_Size.Name = "label_deployFolder_Size";
            // 
            // button_deployfolder_browse
            // 
            resources.ApplyResources(button_deployfolder_browse, "button_deployfolder_browse");
            button_deployfolder_browse.Name = "button_deployfolder_browse";
            button_deployfolder_browse.UseVisualStyleBackColor = true;
            button_deployfolder_browse.Click += button_deployfolder_browse_Click;
            // 
            // textBox_deployfolder_path
            // 
            resources.ApplyResources(textBox_deployfolder_path, "textBox_deployfolder_path");
            textBox_deployfolder_path.Name = "textBox_deployfolder_path";
            textBox_deployfolder_path.ReadOnly = true;
            // 
            // radioButton_deployfolder_custom
            // 
            resources.ApplyResources(radioButton_deployfolder_custom, "radioButton_deployfolder_custom");
            radioButton_deployfolder_custom.Name = "radioButton_deployfolder_custom";
            radioButton_deployfolder_custom.UseVisualStyleBackColor = true;
            radioButton_deployfolder_custom.CheckedChanged += radioButton_deployfolder_master_CheckedChanged;
            // 
            // label_deployFolder_Text
            // 
            resources.ApplyResources(label_deployFolder_Text, "label_deployFolder_Text");
            label_deployFolder_Text.Name = "label_deployFolder_Text";
            // 
            // radioButton_deployfolder_master
            // 
            resources.ApplyResources(radioButton_deployfolder_master, "radioButton_deployfolder_master");
            radioButton_deployfolder_master.Checked = true;
            radioButton_deployfolder_master.Name = "radioButton_deployfolder_master";
            radioButton_deployfolder_master.TabStop = true;
            radioButton_deployfolder_master.UseVisualStyleBackColor = true;
            radioButton_deployfolder_master.CheckedChanged += radioButton_deployfolder_master_CheckedChanged;
            // 
            // button_Cancel
            // 
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.CausesValidation = false;
            button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            button_Cancel.Name = "button_Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_Accept
            // 
            resources.ApplyResources(button_Accept, "button_Accept");
            button_Accept.Name = "button_Accept";
            button_Accept.UseVisualStyleBackColor = true;
            button_Accept.Click += button_Accept_Click;
            // 
            // folderBrowserDialog_HDGdpl
            // 
            resources.ApplyResources(folderBrowserDialog_HDGdpl, "folderBrowserDialog_HDGdpl");
            // 
            // Form_HDGUARDmasterSrvConfigOptions
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(panel_deployFolder_Move);
            Controls.Add(tabControl_Options);
            Controls.Add(button_Cancel);
            Controls.Add(button_Accept);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Form_HDGUARDmasterSrvConfigOptions";
            ShowInTaskbar = false;
            FormClosing += Form_HDGUARDmasterSrvConfigOptions_FormClosing;
            Load += Form_HDGUARDmasterSrvConfigOptions_Load;
            panel_deployFolder_Move.ResumeLayout(false);
            panel_deployFolder_Move.PerformLayout();
            tabControl_Options.ResumeLayout(false);
            tabPage_httpproxy.ResumeLayout(false);
            tabPage_httpproxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)bindingSource_Proxy).EndInit();
            tabPage_deployfolder.ResumeLayout(false);
            tabPage_deployfolder.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel_deployFolder_Move;
        private System.Windows.Forms.Label label_deployFolder_MoveWait;
        private System.Windows.Forms.Label label_deployFolder_MoveProgress;
        private System.Windows.Forms.Label label_deployFolder_MoveHint;
        private System.Windows.Forms.Label label_deployFolder_MoveError;
        private System.Windows.Forms.TabControl tabControl_Options;
        private System.Windows.Forms.TabPage tabPage_httpproxy;
        private System.Windows.Forms.Label label_HTTPProxyPWD;
        private System.Windows.Forms.Label label_HTTPProxyUsername;
        private System.Windows.Forms.Label label_HTTPProxyPort;
        internal System.Windows.Forms.TextBox textBox_HTTPProxyPWD;
        internal System.Windows.Forms.TextBox textBox_HTTPProxyUserName;
        private System.Windows.Forms.TextBox textBox_HTTPProxyPort;
        private System.Windows.Forms.TextBox textBox_HTTPProxyServer;
        private System.Windows.Forms.CheckBox checkBox_HTTPProxyNeedPWD;
        private System.Windows.Forms.Label label_HTTPProxy;
        internal System.Windows.Forms.RadioButton radioButton_Proxy;
        private System.Windows.Forms.RadioButton radioButton_NoProxy;
        private System.Windows.Forms.TabPage tabPage_deployfolder;
        private System.Windows.Forms.Label label_deployFolder_SizeValue;
        private System.Windows.Forms.Label label_deployFolder_Size;
        private System.Windows.Forms.Button button_deployfolder_browse;
        private System.Windows.Forms.TextBox textBox_deployfolder_path;
        private System.Windows.Forms.RadioButton radioButton_deployfolder_custom;
        private System.Windows.Forms.Label label_deployFolder_Text;
        private System.Windows.Forms.RadioButton radioButton_deployfolder_master;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Accept;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_HDGdpl;
        private VistaStyleProgressBar.ProgressBar progressBar_deployFolder_MoveProgress;
        private System.Windows.Forms.BindingSource bindingSource_Proxy;
    }
}
