namespace HDMaster
{
    partial class Form_HDGUARDmasterOptions
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button button_Accept;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.BindingSource BindingSource_Options;
        private System.Windows.Forms.TabControl tabControl_Options;
        private System.Windows.Forms.TabPage tabPage_General;
        private System.Windows.Forms.TabPage tabPage_Proxy;
        private System.Windows.Forms.CheckBox CheckBox_timeFormat24h;
        private System.Windows.Forms.CheckBox CheckBox_showToolBarCaption;
        private System.Windows.Forms.CheckBox CheckBox_clientSort;
        private System.Windows.Forms.RadioButton radioButton_German;
        private System.Windows.Forms.RadioButton radioButton_English;
        private System.Windows.Forms.Label label_HintLanguage;
        internal System.Windows.Forms.TextBox TextBox_ConnectionPort;
        internal System.Windows.Forms.TextBox TextBox_ConnectionHost;
        private System.Windows.Forms.TabPage tabPage_ClientUpdate;
        private System.Windows.Forms.CheckBox checkBox_ShowOnlyMinorUpdateMark;
        private System.Windows.Forms.CheckBox checkBox_ShowUpdateMark;
        private System.Windows.Forms.CheckBox checkBox_CheckOnlineUpdate;
        private System.Windows.Forms.TabPage tabPage_httpproxy;
        private System.Windows.Forms.Label label_HTTPProxyPWD;
        private System.Windows.Forms.Label label_HTTPProxyUsername;
        private System.Windows.Forms.Label label_HTTPProxyPort;
        private System.Windows.Forms.TextBox textBox_HTTPProxyPort;
        private System.Windows.Forms.TextBox textBox_HTTPProxyServer;
        private System.Windows.Forms.CheckBox checkBox_HTTPProxyNeedPWD;
        private System.Windows.Forms.Label label_HTTPProxy;
        private System.Windows.Forms.RadioButton radioButton_NoProxy;
        internal System.Windows.Forms.TextBox textBox_HTTPProxyPWD;
        internal System.Windows.Forms.TextBox textBox_HTTPProxyUserName;
        private System.Windows.Forms.BindingSource bindingSource_Proxy;
        internal System.Windows.Forms.RadioButton radioButton_Proxy;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label label_ConnectionHost_Error;
        private System.Windows.Forms.Label label_ConnectionHost_LocalHostError;
        private System.Windows.Forms.TabPage tabPage_RemoteControl;
        private System.Windows.Forms.Button button_RemoteControlAdd;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_RemoteControl;
        private System.Windows.Forms.CheckBox checkBox_RemoteControl;
        private System.Windows.Forms.TextBox textBox_RemoteControlCommandLine;
        private System.Windows.Forms.TextBox textBox_RemoteControlName;
        private System.Windows.Forms.Label label_RemoteControlCommandArgs;
        private System.Windows.Forms.Button button_RemoteControlCommandLine;
        private System.Windows.Forms.Label label_RemoteControlCommandLine;
        private System.Windows.Forms.Label label_RemoteControlName;
        private System.Windows.Forms.ComboBox comboBox_RemoteControlCommandArgs;
        private System.Windows.Forms.OpenFileDialog openFileDialog_CommandLine;
        private System.Windows.Forms.Button button_RemoteControlRemove;
        private System.Windows.Forms.Button button_RemoteControlUpdate;
        private System.Windows.Forms.Label label_Language;
        private System.Windows.Forms.Label label_ConnectionPort;
        private System.Windows.Forms.Label label_ConnectionHost;
        internal System.Windows.Forms.RadioButton radioButton_CentralServiceRemote;
        internal System.Windows.Forms.RadioButton radioButton_CentralServiceLocal;
        private System.Windows.Forms.TabPage tabPage_deployfolder;
        private System.Windows.Forms.Button button_deployfolder_browse;
        private System.Windows.Forms.TextBox textBox_deployfolder_path;
        private System.Windows.Forms.RadioButton radioButton_deployfolder_custom;
        private System.Windows.Forms.Label label_deployFolder_Text;
        private System.Windows.Forms.RadioButton radioButton_deployfolder_master;
        private System.Windows.Forms.Label label_deployFolder_SizeValue;
        private System.Windows.Forms.Label label_deployFolder_Size;
        private System.Windows.Forms.Panel panel_deployFolder_Move;
        private System.Windows.Forms.Label label_deployFolder_MoveWait;
        private VistaStyleProgressBar.ProgressBar progressBar_deployFolder_MoveProgress;
        private System.Windows.Forms.Label label_deployFolder_MoveProgress;
        private System.Windows.Forms.Label label_deployFolder_MoveHint;
        private System.Windows.Forms.Label label_deployFolder_MoveError;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog_HDGdpl;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_HDGUARDmasterOptions));
            this.button_Accept = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.tabControl_Options = new System.Windows.Forms.TabControl();
            this.tabPage_General = new System.Windows.Forms.TabPage();
            this.label_HintLanguage = new System.Windows.Forms.Label();
            this.radioButton_German = new System.Windows.Forms.RadioButton();
            this.radioButton_English = new System.Windows.Forms.RadioButton();
            this.CheckBox_timeFormat24h = new System.Windows.Forms.CheckBox();
            this.BindingSource_Options = new System.Windows.Forms.BindingSource(this.components);
            this.CheckBox_showToolBarCaption = new System.Windows.Forms.CheckBox();
            this.label_Language = new System.Windows.Forms.Label();
            this.CheckBox_clientSort = new System.Windows.Forms.CheckBox();
            this.tabPage_Proxy = new System.Windows.Forms.TabPage();
            this.radioButton_CentralServiceRemote = new System.Windows.Forms.RadioButton();
            this.radioButton_CentralServiceLocal = new System.Windows.Forms.RadioButton();
            this.label_ConnectionHost_LocalHostError = new System.Windows.Forms.Label();
            this.label_ConnectionHost_Error = new System.Windows.Forms.Label();
            this.label_ConnectionPort = new System.Windows.Forms.Label();
            this.TextBox_ConnectionPort = new System.Windows.Forms.TextBox();
            this.label_ConnectionHost = new System.Windows.Forms.Label();
            this.TextBox_ConnectionHost = new System.Windows.Forms.TextBox();
            this.tabPage_ClientUpdate = new System.Windows.Forms.TabPage();
            this.checkBox_CheckOnlineUpdate = new System.Windows.Forms.CheckBox();
            this.checkBox_ShowOnlyMinorUpdateMark = new System.Windows.Forms.CheckBox();
            this.checkBox_ShowUpdateMark = new System.Windows.Forms.CheckBox();
            this.tabPage_httpproxy = new System.Windows.Forms.TabPage();
            this.label_HTTPProxyPWD = new System.Windows.Forms.Label();
            this.label_HTTPProxyUsername = new System.Windows.Forms.Label();
            this.label_HTTPProxyPort = new System.Windows.Forms.Label();
            this.textBox_HTTPProxyPWD = new System.Windows.Forms.TextBox();
            this.textBox_HTTPProxyUserName = new System.Windows.Forms.TextBox();
            this.textBox_HTTPProxyPort = new System.Windows.Forms.TextBox();
            this.bindingSource_Proxy = new System.Windows.Forms.BindingSource(this.components);
            this.textBox_HTTPProxyServer = new System.Windows.Forms.TextBox();
            this.checkBox_HTTPProxyNeedPWD = new System.Windows.Forms.CheckBox();
            this.label_HTTPProxy = new System.Windows.Forms.Label();
            this.radioButton_Proxy = new System.Windows.Forms.RadioButton();
            this.radioButton_NoProxy = new System.Windows.Forms.RadioButton();
            this.tabPage_RemoteControl = new System.Windows.Forms.TabPage();
            this.button_RemoteControlUpdate = new System.Windows.Forms.Button();
            this.button_RemoteControlRemove = new System.Windows.Forms.Button();
            this.comboBox_RemoteControlCommandArgs = new System.Windows.Forms.ComboBox();
            this.label_RemoteControlCommandArgs = new System.Windows.Forms.Label();
            this.button_RemoteControlCommandLine = new System.Windows.Forms.Button();
            this.label_RemoteControlCommandLine = new System.Windows.Forms.Label();
            this.label_RemoteControlName = new System.Windows.Forms.Label();
            this.textBox_RemoteControlCommandLine = new System.Windows.Forms.TextBox();
            this.textBox_RemoteControlName = new System.Windows.Forms.TextBox();
            this.button_RemoteControlAdd = new System.Windows.Forms.Button();
            this.flowLayoutPanel_RemoteControl = new System.Windows.Forms.FlowLayoutPanel();
            this.checkBox_RemoteControl = new System.Windows.Forms.CheckBox();
            this.tabPage_deployfolder = new System.Windows.Forms.TabPage();
            this.label_deployFolder_SizeValue = new System.Windows.Forms.Label();
            this.label_deployFolder_Size = new System.Windows.Forms.Label();
            this.button_deployfolder_browse = new System.Windows.Forms.Button();
            this.textBox_deployfolder_path = new System.Windows.Forms.TextBox();
            this.radioButton_deployfolder_custom = new System.Windows.Forms.RadioButton();
            this.label_deployFolder_Text = new System.Windows.Forms.Label();
            this.radioButton_deployfolder_master = new System.Windows.Forms.RadioButton();
            this.panel_deployFolder_Move = new System.Windows.Forms.Panel();
            this.label_deployFolder_MoveWait = new System.Windows.Forms.Label();
            this.progressBar_deployFolder_MoveProgress = new VistaStyleProgressBar.ProgressBar();
            this.label_deployFolder_MoveProgress = new System.Windows.Forms.Label();
            this.label_deployFolder_MoveHint = new System.Windows.Forms.Label();
            this.label_deployFolder_MoveError = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.openFileDialog_CommandLine = new System.Windows.Forms.OpenFileDialog();
            this.folderBrowserDialog_HDGdpl = new System.Windows.Forms.FolderBrowserDialog();
            this.tabControl_Options.SuspendLayout();
            this.tabPage_General.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSource_Options)).BeginInit();
            this.tabPage_Proxy.SuspendLayout();
            this.tabPage_ClientUpdate.SuspendLayout();
            this.tabPage_httpproxy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_Proxy)).BeginInit();
            this.tabPage_RemoteControl.SuspendLayout();
            this.tabPage_deployfolder.SuspendLayout();
            this.panel_deployFolder_Move.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_Accept
            // 
            resources.ApplyResources(this.button_Accept, "button_Accept");
            this.button_Accept.Name = "button_Accept";
            this.button_Accept.UseVisualStyleBackColor = true;
            this.button_Accept.Click += new System.EventHandler(this.button_Accept_Click);
            // 
            // button_Cancel
            // 
            resources.ApplyResources(this.button_Cancel, "button_Cancel");
            this.button_Cancel.CausesValidation = false;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // tabControl_Options
            // 
            resources.ApplyResources(this.tabControl_Options, "tabControl_Options");
            this.tabControl_Options.Controls.Add(this.tabPage_General);
            this.tabControl_Options.Controls.Add(this.tabPage_Proxy);
            this.tabControl_Options.Controls.Add(this.tabPage_ClientUpdate);
            this.tabControl_Options.Controls.Add(this.tabPage_httpproxy);
            this.tabControl_Options.Controls.Add(this.tabPage_RemoteControl);
            this.tabControl_Options.Controls.Add(this.tabPage_deployfolder);
            this.tabControl_Options.HotTrack = true;
            this.tabControl_Options.Name = "tabControl_Options";
            this.tabControl_Options.SelectedIndex = 0;
            this.tabControl_Options.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Options_Selecting);
            this.tabControl_Options.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl_Options_Deselecting);
            // 
            // tabPage_General
            // 
            resources.ApplyResources(this.tabPage_General, "tabPage_General");
            this.tabPage_General.Controls.Add(this.label_HintLanguage);
            this.tabPage_General.Controls.Add(this.radioButton_German);
            this.tabPage_General.Controls.Add(this.radioButton_English);
            this.tabPage_General.Controls.Add(this.CheckBox_timeFormat24h);
            this.tabPage_General.Controls.Add(this.CheckBox_showToolBarCaption);
            this.tabPage_General.Controls.Add(this.label_Language);
            this.tabPage_General.Controls.Add(this.CheckBox_clientSort);
            this.tabPage_General.Name = "tabPage_General";
            this.tabPage_General.UseVisualStyleBackColor = true;
            // 
            // label_HintLanguage
            // 
            resources.ApplyResources(this.label_HintLanguage, "label_HintLanguage");
            this.label_HintLanguage.ForeColor = System.Drawing.Color.LightCoral;
            this.label_HintLanguage.Name = "label_HintLanguage";
            // 
            // radioButton_German
            // 
            resources.ApplyResources(this.radioButton_German, "radioButton_German");
            this.radioButton_German.Name = "radioButton_German";
            this.radioButton_German.TabStop = true;
            this.radioButton_German.UseVisualStyleBackColor = true;
            this.radioButton_German.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // radioButton_English
            // 
            resources.ApplyResources(this.radioButton_English, "radioButton_English");
            this.radioButton_English.Name = "radioButton_English";
            this.radioButton_English.TabStop = true;
            this.radioButton_English.UseVisualStyleBackColor = true;
            this.radioButton_English.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // CheckBox_timeFormat24h
            // 
            resources.ApplyResources(this.CheckBox_timeFormat24h, "CheckBox_timeFormat24h");
            this.CheckBox_timeFormat24h.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_Options, "TimeFormat24h", true));
            this.CheckBox_timeFormat24h.Name = "CheckBox_timeFormat24h";
            this.CheckBox_timeFormat24h.UseVisualStyleBackColor = true;
            // 
            // BindingSource_Options
            // 
            this.BindingSource_Options.DataSource = typeof(HDMShare.Options);
            // 
            // CheckBox_showToolBarCaption
            // 
            resources.ApplyResources(this.CheckBox_showToolBarCaption, "CheckBox_showToolBarCaption");
            this.CheckBox_showToolBarCaption.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_Options, "ShowToolBarCaption", true));
            this.CheckBox_showToolBarCaption.Name = "CheckBox_showToolBarCaption";
            this.CheckBox_showToolBarCaption.UseVisualStyleBackColor = true;
            // 
            // label_Language
            // 
            resources.ApplyResources(this.label_Language, "label_Language");
            this.label_Language.Name = "label_Language";
            // 
            // CheckBox_clientSort
            // 
            resources.ApplyResources(this.CheckBox_clientSort, "CheckBox_clientSort");
            this.CheckBox_clientSort.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_Options, "ClientSort", true));
            this.CheckBox_clientSort.Name = "CheckBox_clientSort";
            this.CheckBox_clientSort.UseVisualStyleBackColor = true;
            // 
            // tabPage_Proxy
            // 
            this.tabPage_Proxy.Controls.Add(this.radioButton_CentralServiceRemote);
            this.tabPage_Proxy.Controls.Add(this.radioButton_CentralServiceLocal);
            this.tabPage_Proxy.Controls.Add(this.label_ConnectionHost_LocalHostError);
            this.tabPage_Proxy.Controls.Add(this.label_ConnectionHost_Error);
            this.tabPage_Proxy.Controls.Add(this.label_ConnectionPort);
            this.tabPage_Proxy.Controls.Add(this.TextBox_ConnectionPort);
            this.tabPage_Proxy.Controls.Add(this.label_ConnectionHost);
            this.tabPage_Proxy.Controls.Add(this.TextBox_ConnectionHost);
            resources.ApplyResources(this.tabPage_Proxy, "tabPage_Proxy");
            this.tabPage_Proxy.Name = "tabPage_Proxy";
            this.tabPage_Proxy.UseVisualStyleBackColor = true;
            // 
            // radioButton_CentralServiceRemote
            // 
            resources.ApplyResources(this.radioButton_CentralServiceRemote, "radioButton_CentralServiceRemote");
            this.radioButton_CentralServiceRemote.Name = "radioButton_CentralServiceRemote";
            this.radioButton_CentralServiceRemote.UseVisualStyleBackColor = true;
            // 
            // radioButton_CentralServiceLocal
            // 
            resources.ApplyResources(this.radioButton_CentralServiceLocal, "radioButton_CentralServiceLocal");
            this.radioButton_CentralServiceLocal.Checked = true;
            this.radioButton_CentralServiceLocal.Name = "radioButton_CentralServiceLocal";
            this.radioButton_CentralServiceLocal.TabStop = true;
            this.radioButton_CentralServiceLocal.UseVisualStyleBackColor = true;
            this.radioButton_CentralServiceLocal.CheckedChanged += new System.EventHandler(this.radioButton_CentralServiceLocal_CheckedChanged);
            // 
            // label_ConnectionHost_LocalHostError
            // 
            resources.ApplyResources(this.label_ConnectionHost_LocalHostError, "label_ConnectionHost_LocalHostError");
            this.label_ConnectionHost_LocalHostError.ForeColor = System.Drawing.Color.Red;
            this.label_ConnectionHost_LocalHostError.Name = "label_ConnectionHost_LocalHostError";
            // 
            // label_ConnectionHost_Error
            // 
            resources.ApplyResources(this.label_ConnectionHost_Error, "label_ConnectionHost_Error");
            this.label_ConnectionHost_Error.ForeColor = System.Drawing.Color.Red;
            this.label_ConnectionHost_Error.Name = "label_ConnectionHost_Error";
            // 
            // label_ConnectionPort
            // 
            resources.ApplyResources(this.label_ConnectionPort, "label_ConnectionPort");
            this.label_ConnectionPort.Name = "label_ConnectionPort";
            // 
            // TextBox_ConnectionPort
            // 
            resources.ApplyResources(this.TextBox_ConnectionPort, "TextBox_ConnectionPort");
            this.TextBox_ConnectionPort.Name = "TextBox_ConnectionPort";
            // 
            // label_ConnectionHost
            // 
            resources.ApplyResources(this.label_ConnectionHost, "label_ConnectionHost");
            this.label_ConnectionHost.Name = "label_ConnectionHost";
            // 
            // TextBox_ConnectionHost
            // 
            resources.ApplyResources(this.TextBox_ConnectionHost, "TextBox_ConnectionHost");
            this.TextBox_ConnectionHost.Name = "TextBox_ConnectionHost";
            this.TextBox_ConnectionHost.Validating += new System.ComponentModel.CancelEventHandler(this.TextBox_ConnectionHost_Validating);
            this.TextBox_ConnectionHost.Validated += new System.EventHandler(this.TextBox_ConnectionHost_Validated);
            // 
            // tabPage_ClientUpdate
            // 
            this.tabPage_ClientUpdate.Controls.Add(this.checkBox_CheckOnlineUpdate);
            this.tabPage_ClientUpdate.Controls.Add(this.checkBox_ShowOnlyMinorUpdateMark);
            this.tabPage_ClientUpdate.Controls.Add(this.checkBox_ShowUpdateMark);
            resources.ApplyResources(this.tabPage_ClientUpdate, "tabPage_ClientUpdate");
            this.tabPage_ClientUpdate.Name = "tabPage_ClientUpdate";
            this.tabPage_ClientUpdate.UseVisualStyleBackColor = true;
            // 
            // checkBox_CheckOnlineUpdate
            // 
            resources.ApplyResources(this.checkBox_CheckOnlineUpdate, "checkBox_CheckOnlineUpdate");
            this.checkBox_CheckOnlineUpdate.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_Options, "CheckAutomaticallyForUpdates", true));
            this.checkBox_CheckOnlineUpdate.Name = "checkBox_CheckOnlineUpdate";
            this.checkBox_CheckOnlineUpdate.UseVisualStyleBackColor = true;
            // 
            // checkBox_ShowOnlyMinorUpdateMark
            // 
            resources.ApplyResources(this.checkBox_ShowOnlyMinorUpdateMark, "checkBox_ShowOnlyMinorUpdateMark");
            this.checkBox_ShowOnlyMinorUpdateMark.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_Options, "ShowUpdateMarkOnlyForMinorUpdates", true));
            this.checkBox_ShowOnlyMinorUpdateMark.Name = "checkBox_ShowOnlyMinorUpdateMark";
            this.checkBox_ShowOnlyMinorUpdateMark.UseVisualStyleBackColor = true;
            // 
            // checkBox_ShowUpdateMark
            // 
            resources.ApplyResources(this.checkBox_ShowUpdateMark, "checkBox_ShowUpdateMark");
            this.checkBox_ShowUpdateMark.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_Options, "ShowUpdateMark", true));
            this.checkBox_ShowUpdateMark.Name = "checkBox_ShowUpdateMark";
            this.checkBox_ShowUpdateMark.UseVisualStyleBackColor = true;
            this.checkBox_ShowUpdateMark.CheckedChanged += new System.EventHandler(this.checkBoxShowUpdateMark_CheckedChanged);
            // 
            // tabPage_httpproxy
            // 
            this.tabPage_httpproxy.Controls.Add(this.label_HTTPProxyPWD);
            this.tabPage_httpproxy.Controls.Add(this.label_HTTPProxyUsername);
            this.tabPage_httpproxy.Controls.Add(this.label_HTTPProxyPort);
            this.tabPage_httpproxy.Controls.Add(this.textBox_HTTPProxyPWD);
            this.tabPage_httpproxy.Controls.Add(this.textBox_HTTPProxyUserName);
            this.tabPage_httpproxy.Controls.Add(this.textBox_HTTPProxyPort);
            this.tabPage_httpproxy.Controls.Add(this.textBox_HTTPProxyServer);
            this.tabPage_httpproxy.Controls.Add(this.checkBox_HTTPProxyNeedPWD);
            this.tabPage_httpproxy.Controls.Add(this.label_HTTPProxy);
            this.tabPage_httpproxy.Controls.Add(this.radioButton_Proxy);
            this.tabPage_httpproxy.Controls.Add(this.radioButton_NoProxy);
            resources.ApplyResources(this.tabPage_httpproxy, "tabPage_httpproxy");
            this.tabPage_httpproxy.Name = "tabPage_httpproxy";
            this.tabPage_httpproxy.UseVisualStyleBackColor = true;
            // 
            // label_HTTPProxyPWD
            // 
            resources.ApplyResources(this.label_HTTPProxyPWD, "label_HTTPProxyPWD");
            this.label_HTTPProxyPWD.Name = "label_HTTPProxyPWD";
            // 
            // label_HTTPProxyUsername
            // 
            resources.ApplyResources(this.label_HTTPProxyUsername, "label_HTTPProxyUsername");
            this.label_HTTPProxyUsername.Name = "label_HTTPProxyUsername";
            // 
            // label_HTTPProxyPort
            // 
            resources.ApplyResources(this.label_HTTPProxyPort, "label_HTTPProxyPort");
            this.label_HTTPProxyPort.Name = "label_HTTPProxyPort";
            // 
            // textBox_HTTPProxyPWD
            // 
            resources.ApplyResources(this.textBox_HTTPProxyPWD, "textBox_HTTPProxyPWD");
            this.textBox_HTTPProxyPWD.Name = "textBox_HTTPProxyPWD";
            this.textBox_HTTPProxyPWD.UseSystemPasswordChar = true;
            // 
            // textBox_HTTPProxyUserName
            // 
            resources.ApplyResources(this.textBox_HTTPProxyUserName, "textBox_HTTPProxyUserName");
            this.textBox_HTTPProxyUserName.Name = "textBox_HTTPProxyUserName";
            // 
            // textBox_HTTPProxyPort
            // 
            this.textBox_HTTPProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource_Proxy, "HTTPProxyPort", true));
            resources.ApplyResources(this.textBox_HTTPProxyPort, "textBox_HTTPProxyPort");
            this.textBox_HTTPProxyPort.Name = "textBox_HTTPProxyPort";
            // 
            // bindingSource_Proxy
            // 
            this.bindingSource_Proxy.DataSource = typeof(HDMShare.ProxySettings);
            // 
            // textBox_HTTPProxyServer
            // 
            this.textBox_HTTPProxyServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource_Proxy, "HTTPProxyServer", true));
            resources.ApplyResources(this.textBox_HTTPProxyServer, "textBox_HTTPProxyServer");
            this.textBox_HTTPProxyServer.Name = "textBox_HTTPProxyServer";
            // 
            // checkBox_HTTPProxyNeedPWD
            // 
            resources.ApplyResources(this.checkBox_HTTPProxyNeedPWD, "checkBox_HTTPProxyNeedPWD");
            this.checkBox_HTTPProxyNeedPWD.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.bindingSource_Proxy, "HTTPProxyNeedPassword", true));
            this.checkBox_HTTPProxyNeedPWD.Name = "checkBox_HTTPProxyNeedPWD";
            this.checkBox_HTTPProxyNeedPWD.UseVisualStyleBackColor = true;
            this.checkBox_HTTPProxyNeedPWD.CheckedChanged += new System.EventHandler(this.checkBox_HTTPProxyNeedPWD_CheckedChanged);
            // 
            // label_HTTPProxy
            // 
            resources.ApplyResources(this.label_HTTPProxy, "label_HTTPProxy");
            this.label_HTTPProxy.Name = "label_HTTPProxy";
            // 
            // radioButton_Proxy
            // 
            resources.ApplyResources(this.radioButton_Proxy, "radioButton_Proxy");
            this.radioButton_Proxy.Name = "radioButton_Proxy";
            this.radioButton_Proxy.UseVisualStyleBackColor = true;
            this.radioButton_Proxy.CheckedChanged += new System.EventHandler(this.radioButton_Proxy_CheckedChanged);
            // 
            // radioButton_NoProxy
            // 
            resources.ApplyResources(this.radioButton_NoProxy, "radioButton_NoProxy");
            this.radioButton_NoProxy.Checked = true;
            this.radioButton_NoProxy.Name = "radioButton_NoProxy";
            this.radioButton_NoProxy.TabStop = true;
            this.radioButton_NoProxy.UseVisualStyleBackColor = true;
            this.radioButton_NoProxy.CheckedChanged += new System.EventHandler(this.radioButton_Proxy_CheckedChanged);
            // 
            // tabPage_RemoteControl
            // 
            this.tabPage_RemoteControl.Controls.Add(this.button_RemoteControlUpdate);
            this.tabPage_RemoteControl.Controls.Add(this.button_RemoteControlRemove);
            this.tabPage_RemoteControl.Controls.Add(this.comboBox_RemoteControlCommandArgs);
            this.tabPage_RemoteControl.Controls.Add(this.label_RemoteControlCommandArgs);
            this.tabPage_RemoteControl.Controls.Add(this.button_RemoteControlCommandLine);
            this.tabPage_RemoteControl.Controls.Add(this.label_RemoteControlCommandLine);
            this.tabPage_RemoteControl.Controls.Add(this.label_RemoteControlName);
            this.tabPage_RemoteControl.Controls.Add(this.textBox_RemoteControlCommandLine);
            this.tabPage_RemoteControl.Controls.Add(this.textBox_RemoteControlName);
            this.tabPage_RemoteControl.Controls.Add(this.button_RemoteControlAdd);
            this.tabPage_RemoteControl.Controls.Add(this.flowLayoutPanel_RemoteControl);
            this.tabPage_RemoteControl.Controls.Add(this.checkBox_RemoteControl);
            resources.ApplyResources(this.tabPage_RemoteControl, "tabPage_RemoteControl");
            this.tabPage_RemoteControl.Name = "tabPage_RemoteControl";
            this.tabPage_RemoteControl.UseVisualStyleBackColor = true;
            // 
            // button_RemoteControlUpdate
            // 
            resources.ApplyResources(this.button_RemoteControlUpdate, "button_RemoteControlUpdate");
            this.button_RemoteControlUpdate.Name = "button_RemoteControlUpdate";
            this.button_RemoteControlUpdate.UseVisualStyleBackColor = true;
            this.button_RemoteControlUpdate.Click += new System.EventHandler(this.button_RemoteControlUpdate_Click);
            // 
            // button_RemoteControlRemove
            // 
            resources.ApplyResources(this.button_RemoteControlRemove, "button_RemoteControlRemove");
            this.button_RemoteControlRemove.Name = "button_RemoteControlRemove";
            this.button_RemoteControlRemove.UseVisualStyleBackColor = true;
            this.button_RemoteControlRemove.Click += new System.EventHandler(this.button_RemoteControlRemove_Click);
            // 
            // comboBox_RemoteControlCommandArgs
            // 
            resources.ApplyResources(this.comboBox_RemoteControlCommandArgs, "comboBox_RemoteControlCommandArgs");
            this.comboBox_RemoteControlCommandArgs.FormattingEnabled = true;
            this.comboBox_RemoteControlCommandArgs.Items.AddRange(new object[] {
            resources.GetString("comboBox_RemoteControlCommandArgs.Items"),
            resources.GetString("comboBox_RemoteControlCommandArgs.Items1"),
            resources.GetString("comboBox_RemoteControlCommandArgs.Items2"),
            resources.GetString("comboBox_RemoteControlCommandArgs.Items3")});
            this.comboBox_RemoteControlCommandArgs.Name = "comboBox_RemoteControlCommandArgs";
            this.comboBox_RemoteControlCommandArgs.TextChanged += new System.EventHandler(this.textBox_RemoteControlName_TextChanged);
            // 
            // label_RemoteControlCommandArgs
            // 
            resources.ApplyResources(this.label_RemoteControlCommandArgs, "label_RemoteControlCommandArgs");
            this.label_RemoteControlCommandArgs.Name = "label_RemoteControlCommandArgs";
            // 
            // button_RemoteControlCommandLine
            // 
            resources.ApplyResources(this.button_RemoteControlCommandLine, "button_RemoteControlCommandLine");
            this.button_RemoteControlCommandLine.Name = "button_RemoteControlCommandLine";
            this.button_RemoteControlCommandLine.UseVisualStyleBackColor = true;
            this.button_RemoteControlCommandLine.Click += new System.EventHandler(this.button_RemoteControlCommandLine_Click);
            // 
            // label_RemoteControlCommandLine
            // 
            resources.ApplyResources(this.label_RemoteControlCommandLine, "label_RemoteControlCommandLine");
            this.label_RemoteControlCommandLine.Name = "label_RemoteControlCommandLine";
            // 
            // label_RemoteControlName
            // 
            resources.ApplyResources(this.label_RemoteControlName, "label_RemoteControlName");
            this.label_RemoteControlName.Name = "label_RemoteControlName";
            // 
            // textBox_RemoteControlCommandLine
            // 
            resources.ApplyResources(this.textBox_RemoteControlCommandLine, "textBox_RemoteControlCommandLine");
            this.textBox_RemoteControlCommandLine.Name = "textBox_RemoteControlCommandLine";
            this.textBox_RemoteControlCommandLine.TextChanged += new System.EventHandler(this.textBox_RemoteControlName_TextChanged);
            // 
            // textBox_RemoteControlName
            // 
            resources.ApplyResources(this.textBox_RemoteControlName, "textBox_RemoteControlName");
            this.textBox_RemoteControlName.Name = "textBox_RemoteControlName";
            this.textBox_RemoteControlName.TextChanged += new System.EventHandler(this.textBox_RemoteControlName_TextChanged);
            // 
            // button_RemoteControlAdd
            // 
            resources.ApplyResources(this.button_RemoteControlAdd, "button_RemoteControlAdd");
            this.button_RemoteControlAdd.Name = "button_RemoteControlAdd";
            this.button_RemoteControlAdd.UseVisualStyleBackColor = true;
            this.button_RemoteControlAdd.Click += new System.EventHandler(this.button_RemoteControlAdd_Click);
            // 
            // flowLayoutPanel_RemoteControl
            // 
            resources.ApplyResources(this.flowLayoutPanel_RemoteControl, "flowLayoutPanel_RemoteControl");
            this.flowLayoutPanel_RemoteControl.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.flowLayoutPanel_RemoteControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel_RemoteControl.Name = "flowLayoutPanel_RemoteControl";
            this.flowLayoutPanel_RemoteControl.EnabledChanged += new System.EventHandler(this.flowLayoutPanel_RemoteControl_EnabledChanged);
            this.flowLayoutPanel_RemoteControl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.flowLayoutPanel_RemoteControl_MouseClick);
            // 
            // checkBox_RemoteControl
            // 
            resources.ApplyResources(this.checkBox_RemoteControl, "checkBox_RemoteControl");
            this.checkBox_RemoteControl.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_Options, "RDPPopupIsVisible", true));
            this.checkBox_RemoteControl.Name = "checkBox_RemoteControl";
            this.checkBox_RemoteControl.UseVisualStyleBackColor = true;
            this.checkBox_RemoteControl.CheckedChanged += new System.EventHandler(this.checkBox_RemoteControl_CheckedChanged);
            // 
            // tabPage_deployfolder
            // 
            this.tabPage_deployfolder.Controls.Add(this.label_deployFolder_SizeValue);
            this.tabPage_deployfolder.Controls.Add(this.label_deployFolder_Size);
            this.tabPage_deployfolder.Controls.Add(this.button_deployfolder_browse);
            this.tabPage_deployfolder.Controls.Add(this.textBox_deployfolder_path);
            this.tabPage_deployfolder.Controls.Add(this.radioButton_deployfolder_custom);
            this.tabPage_deployfolder.Controls.Add(this.label_deployFolder_Text);
            this.tabPage_deployfolder.Controls.Add(this.radioButton_deployfolder_master);
            resources.ApplyResources(this.tabPage_deployfolder, "tabPage_deployfolder");
            this.tabPage_deployfolder.Name = "tabPage_deployfolder";
            this.tabPage_deployfolder.UseVisualStyleBackColor = true;
            // 
            // label_deployFolder_SizeValue
            // 
            resources.ApplyResources(this.label_deployFolder_SizeValue, "label_deployFolder_SizeValue");
            this.label_deployFolder_SizeValue.Name = "label_deployFolder_SizeValue";
            // 
            // label_deployFolder_Size
            // 
            resources.ApplyResources(this.label_deployFolder_Size, "label_deployFolder_Size");
            this.label_deployFolder_Size.Name = "label_deployFolder_Size";
            // 
            // button_deployfolder_browse
            // 
            resources.ApplyResources(this.button_deployfolder_browse, "button_deployfolder_browse");
            this.button_deployfolder_browse.Name = "button_deployfolder_browse";
            this.button_deployfolder_browse.UseVisualStyleBackColor = true;
            this.button_deployfolder_browse.Click += new System.EventHandler(this.button_deployfolder_browse_Click);
            // 
            // textBox_deployfolder_path
            // 
            resources.ApplyResources(this.textBox_deployfolder_path, "textBox_deployfolder_path");
            this.textBox_deployfolder_path.Name = "textBox_deployfolder_path";
            this.textBox_deployfolder_path.ReadOnly = true;
            // 
            // radioButton_deployfolder_custom
            // 
            resources.ApplyResources(this.radioButton_deployfolder_custom, "radioButton_deployfolder_custom");
            this.radioButton_deployfolder_custom.Name = "radioButton_deployfolder_custom";
            this.radioButton_deployfolder_custom.UseVisualStyleBackColor = true;
            this.radioButton_deployfolder_custom.CheckedChanged += new System.EventHandler(this.radioButton_deployfolder_master_CheckedChanged);
            // 
            // label_deployFolder_Text
            // 
            resources.ApplyResources(this.label_deployFolder_Text, "label_deployFolder_Text");
            this.label_deployFolder_Text.Name = "label_deployFolder_Text";
            // 
            // radioButton_deployfolder_master
            // 
            resources.ApplyResources(this.radioButton_deployfolder_master, "radioButton_deployfolder_master");
            this.radioButton_deployfolder_master.Checked = true;
            this.radioButton_deployfolder_master.Name = "radioButton_deployfolder_master";
            this.radioButton_deployfolder_master.TabStop = true;
            this.radioButton_deployfolder_master.UseVisualStyleBackColor = true;
            this.radioButton_deployfolder_master.CheckedChanged += new System.EventHandler(this.radioButton_deployfolder_master_CheckedChanged);
            // 
            // panel_deployFolder_Move
            // 
            this.panel_deployFolder_Move.BackColor = System.Drawing.Color.White;
            this.panel_deployFolder_Move.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_deployFolder_Move.Controls.Add(this.label_deployFolder_MoveWait);
            this.panel_deployFolder_Move.Controls.Add(this.progressBar_deployFolder_MoveProgress);
            this.panel_deployFolder_Move.Controls.Add(this.label_deployFolder_MoveProgress);
            this.panel_deployFolder_Move.Controls.Add(this.label_deployFolder_MoveHint);
            this.panel_deployFolder_Move.Controls.Add(this.label_deployFolder_MoveError);
            resources.ApplyResources(this.panel_deployFolder_Move, "panel_deployFolder_Move");
            this.panel_deployFolder_Move.Name = "panel_deployFolder_Move";
            // 
            // label_deployFolder_MoveWait
            // 
            resources.ApplyResources(this.label_deployFolder_MoveWait, "label_deployFolder_MoveWait");
            this.label_deployFolder_MoveWait.Name = "label_deployFolder_MoveWait";
            // 
            // progressBar_deployFolder_MoveProgress
            // 
            this.progressBar_deployFolder_MoveProgress.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.progressBar_deployFolder_MoveProgress, "progressBar_deployFolder_MoveProgress");
            this.progressBar_deployFolder_MoveProgress.Name = "progressBar_deployFolder_MoveProgress";
            // 
            // label_deployFolder_MoveProgress
            // 
            resources.ApplyResources(this.label_deployFolder_MoveProgress, "label_deployFolder_MoveProgress");
            this.label_deployFolder_MoveProgress.Name = "label_deployFolder_MoveProgress";
            // 
            // label_deployFolder_MoveHint
            // 
            resources.ApplyResources(this.label_deployFolder_MoveHint, "label_deployFolder_MoveHint");
            this.label_deployFolder_MoveHint.Name = "label_deployFolder_MoveHint";
            // 
            // label_deployFolder_MoveError
            // 
            this.label_deployFolder_MoveError.ForeColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.label_deployFolder_MoveError, "label_deployFolder_MoveError");
            this.label_deployFolder_MoveError.Name = "label_deployFolder_MoveError";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // openFileDialog_CommandLine
            // 
            this.openFileDialog_CommandLine.FileName = "openFileDialog1";
            // 
            // Form_HDGUARDmasterOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Cancel;
            this.Controls.Add(this.panel_deployFolder_Move);
            this.Controls.Add(this.tabControl_Options);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_Accept);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_HDGUARDmasterOptions";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_HDGUARDmasterOptions_FormClosing);
            this.Load += new System.EventHandler(this.OptionsForm_Load);
            this.tabControl_Options.ResumeLayout(false);
            this.tabPage_General.ResumeLayout(false);
            this.tabPage_General.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BindingSource_Options)).EndInit();
            this.tabPage_Proxy.ResumeLayout(false);
            this.tabPage_Proxy.PerformLayout();
            this.tabPage_ClientUpdate.ResumeLayout(false);
            this.tabPage_ClientUpdate.PerformLayout();
            this.tabPage_httpproxy.ResumeLayout(false);
            this.tabPage_httpproxy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource_Proxy)).EndInit();
            this.tabPage_RemoteControl.ResumeLayout(false);
            this.tabPage_RemoteControl.PerformLayout();
            this.tabPage_deployfolder.ResumeLayout(false);
            this.tabPage_deployfolder.PerformLayout();
            this.panel_deployFolder_Move.ResumeLayout(false);
            this.panel_deployFolder_Move.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
