namespace HDMaster
{
    public partial class HDMasterMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Combo boxes wire both selection events to one handler, so it may run twice per change.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMasterMainForm));
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            // 
            // textBox_LockInternetExclusionHDG11
            // 
            resources.ApplyResources(this.textBox_LockInternetExclusionHDG11, "textBox_LockInternetExclusionHDG11");
            this.textBox_LockInternetExclusionHDG11.Name = "textBox_LockInternetExclusionHDG11";
            this.textBox_LockInternetExclusionHDG11.TextChanged += new System.EventHandler(this.textBox_LockInternetExclusionHDG11_TextChanged);
            // 
            // groupBox_LockInternetExclusion
            // 
            resources.ApplyResources(this.groupBox_LockInternetExclusion, "groupBox_LockInternetExclusion");
            this.groupBox_LockInternetExclusion.Controls.Add(this.listView_LockInternetExclusion_IPv6);
            this.groupBox_LockInternetExclusion.Controls.Add(this.button_LockInternetExclusion_Clear);
            this.groupBox_LockInternetExclusion.Controls.Add(this.button_LockInternetExclusion_Remove);
            this.groupBox_LockInternetExclusion.Controls.Add(this.button_LockInternetExclusion_Add);
            this.groupBox_LockInternetExclusion.Controls.Add(this.label_LockInternetExclusion);
            this.groupBox_LockInternetExclusion.Controls.Add(this.listView_LockInternetExclusion_IPv4);
            this.groupBox_LockInternetExclusion.Controls.Add(this.textBox_LockInternetExclusion_Value);
            this.groupBox_LockInternetExclusion.Controls.Add(this.label_LockInternetExclusion_Hint);
            this.groupBox_LockInternetExclusion.Name = "groupBox_LockInternetExclusion";
            this.groupBox_LockInternetExclusion.TabStop = false;
            // 
            // listView_LockInternetExclusion_IPv6
            // 
            resources.ApplyResources(this.listView_LockInternetExclusion_IPv6, "listView_LockInternetExclusion_IPv6");
            this.listView_LockInternetExclusion_IPv6.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader28});
            this.listView_LockInternetExclusion_IPv6.GridLines = true;
            this.listView_LockInternetExclusion_IPv6.HideSelection = false;
            this.listView_LockInternetExclusion_IPv6.Name = "listView_LockInternetExclusion_IPv6";
            this.listView_LockInternetExclusion_IPv6.Scrollable = false;
            this.listView_LockInternetExclusion_IPv6.UseCompatibleStateImageBehavior = false;
            this.listView_LockInternetExclusion_IPv6.View = System.Windows.Forms.View.Details;
            this.listView_LockInternetExclusion_IPv6.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_LockInternetExclusion_ItemSelectionChanged);
            // 
            // columnHeader28
            // 
            resources.ApplyResources(this.columnHeader28, "columnHeader28");
            // 
            // button_LockInternetExclusion_Clear
            // 
            resources.ApplyResources(this.button_LockInternetExclusion_Clear, "button_LockInternetExclusion_Clear");
            this.button_LockInternetExclusion_Clear.Name = "button_LockInternetExclusion_Clear";
            this.button_LockInternetExclusion_Clear.UseVisualStyleBackColor = true;
            this.button_LockInternetExclusion_Clear.Click += new System.EventHandler(this.button_LockInternetExclusion_Clear_Click);
            // 
            // button_LockInternetExclusion_Remove
            // 
            resources.ApplyResources(this.button_LockInternetExclusion_Remove, "button_LockInternetExclusion_Remove");
            this.button_LockInternetExclusion_Remove.Name = "button_LockInternetExclusion_Remove";
            this.button_LockInternetExclusion_Remove.UseVisualStyleBackColor = true;
            this.button_LockInternetExclusion_Remove.Click += new System.EventHandler(this.button_LockInternetExclusion_Remove_Click);
            // 
            // button_LockInternetExclusion_Add
            // 
            resources.ApplyResources(this.button_LockInternetExclusion_Add, "button_LockInternetExclusion_Add");
            this.button_LockInternetExclusion_Add.Name = "button_LockInternetExclusion_Add";
            this.button_LockInternetExclusion_Add.UseVisualStyleBackColor = true;
            this.button_LockInternetExclusion_Add.Click += new System.EventHandler(this.button_LockInternetExclusion_Add_Click);
            // 
            // label_LockInternetExclusion
            // 
            resources.ApplyResources(this.label_LockInternetExclusion, "label_LockInternetExclusion");
            this.label_LockInternetExclusion.Name = "label_LockInternetExclusion";
            // 
            // listView_LockInternetExclusion_IPv4
            // 
            resources.ApplyResources(this.listView_LockInternetExclusion_IPv4, "listView_LockInternetExclusion_IPv4");
            this.listView_LockInternetExclusion_IPv4.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_IP4});
            this.listView_LockInternetExclusion_IPv4.GridLines = true;
            this.listView_LockInternetExclusion_IPv4.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_LockInternetExclusion_IPv4.HideSelection = false;
            this.listView_LockInternetExclusion_IPv4.Name = "listView_LockInternetExclusion_IPv4";
            this.listView_LockInternetExclusion_IPv4.Scrollable = false;
            this.listView_LockInternetExclusion_IPv4.UseCompatibleStateImageBehavior = false;
            this.listView_LockInternetExclusion_IPv4.View = System.Windows.Forms.View.Details;
            this.listView_LockInternetExclusion_IPv4.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_LockInternetExclusion_ItemSelectionChanged);
            // 
            // columnHeader_IP4
            // 
            resources.ApplyResources(this.columnHeader_IP4, "columnHeader_IP4");
            // 
            // textBox_LockInternetExclusion_Value
            // 
            resources.ApplyResources(this.textBox_LockInternetExclusion_Value, "textBox_LockInternetExclusion_Value");
            this.textBox_LockInternetExclusion_Value.Name = "textBox_LockInternetExclusion_Value";
            this.textBox_LockInternetExclusion_Value.TextChanged += new System.EventHandler(this.textBox_LockInternetExclusion_Value_TextChanged);
            // 
            // label_LockInternetExclusion_Hint
            // 
            resources.ApplyResources(this.label_LockInternetExclusion_Hint, "label_LockInternetExclusion_Hint");
            this.label_LockInternetExclusion_Hint.Name = "label_LockInternetExclusion_Hint";
            // 
            // groupBox_SeminarRestartSettings
            // 
            resources.ApplyResources(this.groupBox_SeminarRestartSettings, "groupBox_SeminarRestartSettings");
            this.groupBox_SeminarRestartSettings.Controls.Add(this.label_SeminarRestart_Monthly_DifferentValues);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBoxComboBox_SeminarRestart_Monthly);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly_Saturday);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly_Sunday);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly_Tuesday);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly_Wednesday);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly_Thursday);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly_Friday);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly_Monday);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Monthly);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Weekly);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Daily);
            this.groupBox_SeminarRestartSettings.Controls.Add(this.checkBox_SeminarRestart_Manually);
            this.groupBox_SeminarRestartSettings.Name = "groupBox_SeminarRestartSettings";
            this.groupBox_SeminarRestartSettings.TabStop = false;
            // 
            // label_SeminarRestart_Monthly_DifferentValues
            // 
            resources.ApplyResources(this.label_SeminarRestart_Monthly_DifferentValues, "label_SeminarRestart_Monthly_DifferentValues");
            this.label_SeminarRestart_Monthly_DifferentValues.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label_SeminarRestart_Monthly_DifferentValues.Name = "label_SeminarRestart_Monthly_DifferentValues";
            // 
            // checkBoxComboBox_SeminarRestart_Monthly
            // 
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkBoxComboBox_SeminarRestart_Monthly.CheckBoxProperties = checkBoxProperties1;
            this.checkBoxComboBox_SeminarRestart_Monthly.DisplayMemberSingleItem = "";
            this.checkBoxComboBox_SeminarRestart_Monthly.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.checkBoxComboBox_SeminarRestart_Monthly.FormattingEnabled = true;
            this.checkBoxComboBox_SeminarRestart_Monthly.Items.AddRange(new object[] {
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items1"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items2"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items3"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items4"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items5"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items6"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items7"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items8"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items9"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items10"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items11"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items12"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items13"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items14"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items15"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items16"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items17"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items18"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items19"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items20"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items21"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items22"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items23"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items24"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items25"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items26"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items27"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items28"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items29"),
            resources.GetString("checkBoxComboBox_SeminarRestart_Monthly.Items30")});
            resources.ApplyResources(this.checkBoxComboBox_SeminarRestart_Monthly, "checkBoxComboBox_SeminarRestart_Monthly");
            this.checkBoxComboBox_SeminarRestart_Monthly.Name = "checkBoxComboBox_SeminarRestart_Monthly";
            this.checkBoxComboBox_SeminarRestart_Monthly.SelectedIndexChanged += new System.EventHandler(this.checkBoxComboBox_SeminarRestart_Monthly_SelectedIndexChanged);
            this.checkBoxComboBox_SeminarRestart_Monthly.SelectedValueChanged += new System.EventHandler(this.checkBoxComboBox_SeminarRestart_Monthly_SelectedIndexChanged);
            // 
            // checkBox_SeminarRestart_Weekly_Saturday
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly_Saturday, "checkBox_SeminarRestart_Weekly_Saturday");
            this.checkBox_SeminarRestart_Weekly_Saturday.Name = "checkBox_SeminarRestart_Weekly_Saturday";
            this.checkBox_SeminarRestart_Weekly_Saturday.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly_Saturday.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Weekly_Sunday
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly_Sunday, "checkBox_SeminarRestart_Weekly_Sunday");
            this.checkBox_SeminarRestart_Weekly_Sunday.Name = "checkBox_SeminarRestart_Weekly_Sunday";
            this.checkBox_SeminarRestart_Weekly_Sunday.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly_Sunday.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Weekly_Tuesday
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly_Tuesday, "checkBox_SeminarRestart_Weekly_Tuesday");
            this.checkBox_SeminarRestart_Weekly_Tuesday.Name = "checkBox_SeminarRestart_Weekly_Tuesday";
            this.checkBox_SeminarRestart_Weekly_Tuesday.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly_Tuesday.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Weekly_Wednesday
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly_Wednesday, "checkBox_SeminarRestart_Weekly_Wednesday");
            this.checkBox_SeminarRestart_Weekly_Wednesday.Name = "checkBox_SeminarRestart_Weekly_Wednesday";
            this.checkBox_SeminarRestart_Weekly_Wednesday.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly_Wednesday.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Weekly_Thursday
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly_Thursday, "checkBox_SeminarRestart_Weekly_Thursday");
            this.checkBox_SeminarRestart_Weekly_Thursday.Name = "checkBox_SeminarRestart_Weekly_Thursday";
            this.checkBox_SeminarRestart_Weekly_Thursday.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly_Thursday.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Weekly_Friday
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly_Friday, "checkBox_SeminarRestart_Weekly_Friday");
            this.checkBox_SeminarRestart_Weekly_Friday.Name = "checkBox_SeminarRestart_Weekly_Friday";
            this.checkBox_SeminarRestart_Weekly_Friday.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly_Friday.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Weekly_Monday
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly_Monday, "checkBox_SeminarRestart_Weekly_Monday");
            this.checkBox_SeminarRestart_Weekly_Monday.Name = "checkBox_SeminarRestart_Weekly_Monday";
            this.checkBox_SeminarRestart_Weekly_Monday.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly_Monday.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Monthly
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Monthly, "checkBox_SeminarRestart_Monthly");
            this.checkBox_SeminarRestart_Monthly.Name = "checkBox_SeminarRestart_Monthly";
            this.checkBox_SeminarRestart_Monthly.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Monthly.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Weekly
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Weekly, "checkBox_SeminarRestart_Weekly");
            this.checkBox_SeminarRestart_Weekly.Name = "checkBox_SeminarRestart_Weekly";
            this.checkBox_SeminarRestart_Weekly.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Weekly.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Daily
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Daily, "checkBox_SeminarRestart_Daily");
            this.checkBox_SeminarRestart_Daily.Name = "checkBox_SeminarRestart_Daily";
            this.checkBox_SeminarRestart_Daily.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Daily.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // checkBox_SeminarRestart_Manually
            // 
            resources.ApplyResources(this.checkBox_SeminarRestart_Manually, "checkBox_SeminarRestart_Manually");
            this.checkBox_SeminarRestart_Manually.Name = "checkBox_SeminarRestart_Manually";
            this.checkBox_SeminarRestart_Manually.UseVisualStyleBackColor = true;
            this.checkBox_SeminarRestart_Manually.CheckStateChanged += new System.EventHandler(this.checkBox_SeminarRestart_Manually_CheckStateChanged);
            // 
            // flowLayoutPanel_notify_ClientOptions
            // 
            resources.ApplyResources(this.flowLayoutPanel_notify_ClientOptions, "flowLayoutPanel_notify_ClientOptions");
            this.flowLayoutPanel_notify_ClientOptions.Controls.Add(this.panel_notify_ClientOptions_WarningHDGUARDactive);
            this.flowLayoutPanel_notify_ClientOptions.Controls.Add(this.panel_notify_ClientOptions_WarningHDGUARDToOld81);
            this.flowLayoutPanel_notify_ClientOptions.Controls.Add(this.panel_notify_ClientOptions_WarningINiSinstalled);
            this.flowLayoutPanel_notify_ClientOptions.Controls.Add(this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9);
            this.flowLayoutPanel_notify_ClientOptions.Controls.Add(this.panel_notify_ClientOptions_WarningHDGUARDToold);
            this.flowLayoutPanel_notify_ClientOptions.Name = "flowLayoutPanel_notify_ClientOptions";
            this.flowLayoutPanel_notify_ClientOptions.Resize += new System.EventHandler(this.flowLayoutPanel_notify_ClientOptions_Resize);
            // 
            // panel_notify_ClientOptions_WarningHDGUARDactive
            // 
            this.panel_notify_ClientOptions_WarningHDGUARDactive.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_ClientOptions_WarningHDGUARDactive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_ClientOptions_WarningHDGUARDactive.Controls.Add(this.label_notify_ClientOptions_WarningHDGUARDactive);
            resources.ApplyResources(this.panel_notify_ClientOptions_WarningHDGUARDactive, "panel_notify_ClientOptions_WarningHDGUARDactive");
            this.panel_notify_ClientOptions_WarningHDGUARDactive.Name = "panel_notify_ClientOptions_WarningHDGUARDactive";
            // 
            // label_notify_ClientOptions_WarningHDGUARDactive
            // 
            resources.ApplyResources(this.label_notify_ClientOptions_WarningHDGUARDactive, "label_notify_ClientOptions_WarningHDGUARDactive");
            this.label_notify_ClientOptions_WarningHDGUARDactive.Name = "label_notify_ClientOptions_WarningHDGUARDactive";
            // 
            // panel_notify_ClientOptions_WarningHDGUARDToOld81
            // 
            this.panel_notify_ClientOptions_WarningHDGUARDToOld81.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_ClientOptions_WarningHDGUARDToOld81.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_ClientOptions_WarningHDGUARDToOld81.Controls.Add(this.label_notify_ClientOptions_WarningHDGUARDToOld81);
            resources.ApplyResources(this.panel_notify_ClientOptions_WarningHDGUARDToOld81, "panel_notify_ClientOptions_WarningHDGUARDToOld81");
            this.panel_notify_ClientOptions_WarningHDGUARDToOld81.Name = "panel_notify_ClientOptions_WarningHDGUARDToOld81";
            // 
            // label_notify_ClientOptions_WarningHDGUARDToOld81
            // 
            resources.ApplyResources(this.label_notify_ClientOptions_WarningHDGUARDToOld81, "label_notify_ClientOptions_WarningHDGUARDToOld81");
            this.label_notify_ClientOptions_WarningHDGUARDToOld81.Name = "label_notify_ClientOptions_WarningHDGUARDToOld81";
            // 
            // panel_notify_ClientOptions_WarningINiSinstalled
            // 
            this.panel_notify_ClientOptions_WarningINiSinstalled.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_ClientOptions_WarningINiSinstalled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_ClientOptions_WarningINiSinstalled.Controls.Add(this.label_notify_ClientOptions_WarningINiSinstalled);
            resources.ApplyResources(this.panel_notify_ClientOptions_WarningINiSinstalled, "panel_notify_ClientOptions_WarningINiSinstalled");
            this.panel_notify_ClientOptions_WarningINiSinstalled.Name = "panel_notify_ClientOptions_WarningINiSinstalled";
            // 
            // label_notify_ClientOptions_WarningINiSinstalled
            // 
            resources.ApplyResources(this.label_notify_ClientOptions_WarningINiSinstalled, "label_notify_ClientOptions_WarningINiSinstalled");
            this.label_notify_ClientOptions_WarningINiSinstalled.Name = "label_notify_ClientOptions_WarningINiSinstalled";
            // 
            // panel_notify_ClientOptions_WarningHDGUARDactiveHDG9
            // 
            this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.Controls.Add(this.label_notify_ClientOptions_WarningHDGUARDactiveHDG9);
            resources.ApplyResources(this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9, "panel_notify_ClientOptions_WarningHDGUARDactiveHDG9");
            this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.Name = "panel_notify_ClientOptions_WarningHDGUARDactiveHDG9";
            // 
            // label_notify_ClientOptions_WarningHDGUARDactiveHDG9
            // 
            resources.ApplyResources(this.label_notify_ClientOptions_WarningHDGUARDactiveHDG9, "label_notify_ClientOptions_WarningHDGUARDactiveHDG9");
            this.label_notify_ClientOptions_WarningHDGUARDactiveHDG9.Name = "label_notify_ClientOptions_WarningHDGUARDactiveHDG9";
            // 
            // panel_notify_ClientOptions_WarningHDGUARDToold
            // 
            this.panel_notify_ClientOptions_WarningHDGUARDToold.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_ClientOptions_WarningHDGUARDToold.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_ClientOptions_WarningHDGUARDToold.Controls.Add(this.label_notify_ClientOptions_WarningHDGUARDToold);
            resources.ApplyResources(this.panel_notify_ClientOptions_WarningHDGUARDToold, "panel_notify_ClientOptions_WarningHDGUARDToold");
            this.panel_notify_ClientOptions_WarningHDGUARDToold.Name = "panel_notify_ClientOptions_WarningHDGUARDToold";
            // 
            // label_notify_ClientOptions_WarningHDGUARDToold
            // 
            resources.ApplyResources(this.label_notify_ClientOptions_WarningHDGUARDToold, "label_notify_ClientOptions_WarningHDGUARDToold");
            this.label_notify_ClientOptions_WarningHDGUARDToold.Name = "label_notify_ClientOptions_WarningHDGUARDToold";
            // 
            // tabPage_Tasks
            // 
            resources.ApplyResources(this.tabPage_Tasks, "tabPage_Tasks");
            this.tabPage_Tasks.Controls.Add(this.panel8);
            this.tabPage_Tasks.Controls.Add(this.flowLayoutPanel_notify_Tasks);
            this.tabPage_Tasks.Name = "tabPage_Tasks";
            this.tabPage_Tasks.UseVisualStyleBackColor = true;
            // 
            // panel8
            // 
            this.panel8.Controls.Add(this.checkBox14);
            this.panel8.Controls.Add(this.checkBox13);
            this.panel8.Controls.Add(this.checkBox12);
            this.panel8.Controls.Add(this.groupBox4);
            this.panel8.Controls.Add(this.groupBox2);
            this.panel8.Controls.Add(this.button3);
            this.panel8.Controls.Add(this.button4);
            this.panel8.Controls.Add(this.groupBox1);
            this.panel8.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.panel8, "panel8");
            this.panel8.Name = "panel8";
            // 
            // checkBox14
            // 
            resources.ApplyResources(this.checkBox14, "checkBox14");
            this.checkBox14.BackColor = System.Drawing.Color.Transparent;
            this.checkBox14.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.Task3BindingSource, "Active", true));
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.UseVisualStyleBackColor = false;
            this.checkBox14.CheckStateChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            this.checkBox14.EnabledChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            // 
            // Task3BindingSource
            // 
            this.Task3BindingSource.DataSource = typeof(ClientScheduleSet);
            // 
            // checkBox13
            // 
            resources.ApplyResources(this.checkBox13, "checkBox13");
            this.checkBox13.BackColor = System.Drawing.Color.Transparent;
            this.checkBox13.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.Task2BindingSource, "Active", true));
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.UseVisualStyleBackColor = false;
            this.checkBox13.CheckStateChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            this.checkBox13.EnabledChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            // 
            // Task2BindingSource
            // 
            this.Task2BindingSource.DataSource = typeof(ClientScheduleSet);
            // 
            // checkBox12
            // 
            resources.ApplyResources(this.checkBox12, "checkBox12");
            this.checkBox12.BackColor = System.Drawing.Color.Transparent;
            this.checkBox12.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.Task1BindingSource, "Active", true));
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.UseVisualStyleBackColor = false;
            this.checkBox12.CheckStateChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            this.checkBox12.EnabledChanged += new System.EventHandler(this.checkBox14_CheckedChanged);
            // 
            // Task1BindingSource
            // 
            this.Task1BindingSource.DataSource = typeof(ClientScheduleSet);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label67);
            this.groupBox4.Controls.Add(this.textBox9);
            this.groupBox4.Controls.Add(this.checkBox9);
            this.groupBox4.Controls.Add(this.checkBox11);
            this.groupBox4.Controls.Add(this.label46);
            this.groupBox4.Controls.Add(this.comboBox8);
            this.groupBox4.Controls.Add(this.label41);
            this.groupBox4.Controls.Add(this.comboBox9);
            this.groupBox4.Controls.Add(this.label42);
            this.groupBox4.Controls.Add(this.comboBox10);
            this.groupBox4.Controls.Add(this.label43);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // label67
            // 
            resources.ApplyResources(this.label67, "label67");
            this.label67.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label67.Name = "label67";
            // 
            // textBox9
            // 
            this.textBox9.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Task3BindingSource, "Command", true));
            resources.ApplyResources(this.textBox9, "textBox9");
            this.textBox9.Name = "textBox9";
            this.textBox9.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            // 
            // checkBox9
            // 
            resources.ApplyResources(this.checkBox9, "checkBox9");
            this.checkBox9.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.Task3BindingSource, "WU", true));
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.UseVisualStyleBackColor = true;
            this.checkBox9.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox11
            // 
            resources.ApplyResources(this.checkBox11, "checkBox11");
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.UseVisualStyleBackColor = true;
            this.checkBox11.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // label46
            // 
            resources.ApplyResources(this.label46, "label46");
            this.label46.Name = "label46";
            // 
            // comboBox8
            // 
            resources.ApplyResources(this.comboBox8, "comboBox8");
            this.comboBox8.FormattingEnabled = true;
            this.comboBox8.Items.AddRange(new object[] {
            resources.GetString("comboBox8.Items"),
            resources.GetString("comboBox8.Items1"),
            resources.GetString("comboBox8.Items2"),
            resources.GetString("comboBox8.Items3"),
            resources.GetString("comboBox8.Items4"),
            resources.GetString("comboBox8.Items5"),
            resources.GetString("comboBox8.Items6")});
            this.comboBox8.Name = "comboBox8";
            this.comboBox8.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox8.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label41
            // 
            resources.ApplyResources(this.label41, "label41");
            this.label41.Name = "label41";
            // 
            // comboBox9
            // 
            resources.ApplyResources(this.comboBox9, "comboBox9");
            this.comboBox9.FormattingEnabled = true;
            this.comboBox9.Items.AddRange(new object[] {
            resources.GetString("comboBox9.Items"),
            resources.GetString("comboBox9.Items1"),
            resources.GetString("comboBox9.Items2"),
            resources.GetString("comboBox9.Items3"),
            resources.GetString("comboBox9.Items4"),
            resources.GetString("comboBox9.Items5"),
            resources.GetString("comboBox9.Items6"),
            resources.GetString("comboBox9.Items7"),
            resources.GetString("comboBox9.Items8"),
            resources.GetString("comboBox9.Items9"),
            resources.GetString("comboBox9.Items10"),
            resources.GetString("comboBox9.Items11"),
            resources.GetString("comboBox9.Items12"),
            resources.GetString("comboBox9.Items13"),
            resources.GetString("comboBox9.Items14"),
            resources.GetString("comboBox9.Items15"),
            resources.GetString("comboBox9.Items16"),
            resources.GetString("comboBox9.Items17"),
            resources.GetString("comboBox9.Items18"),
            resources.GetString("comboBox9.Items19"),
            resources.GetString("comboBox9.Items20"),
            resources.GetString("comboBox9.Items21"),
            resources.GetString("comboBox9.Items22"),
            resources.GetString("comboBox9.Items23"),
            resources.GetString("comboBox9.Items24")});
            this.comboBox9.Name = "comboBox9";
            this.comboBox9.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox9.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label42
            // 
            resources.ApplyResources(this.label42, "label42");
            this.label42.Name = "label42";
            // 
            // comboBox10
            // 
            resources.ApplyResources(this.comboBox10, "comboBox10");
            this.comboBox10.FormattingEnabled = true;
            this.comboBox10.Items.AddRange(new object[] {
            resources.GetString("comboBox10.Items"),
            resources.GetString("comboBox10.Items1"),
            resources.GetString("comboBox10.Items2"),
            resources.GetString("comboBox10.Items3"),
            resources.GetString("comboBox10.Items4"),
            resources.GetString("comboBox10.Items5"),
            resources.GetString("comboBox10.Items6"),
            resources.GetString("comboBox10.Items7"),
            resources.GetString("comboBox10.Items8")});
            this.comboBox10.Name = "comboBox10";
            this.comboBox10.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox10.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label43
            // 
            resources.ApplyResources(this.label43, "label43");
            this.label43.Name = "label43";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label66);
            this.groupBox2.Controls.Add(this.label45);
            this.groupBox2.Controls.Add(this.textBox8);
            this.groupBox2.Controls.Add(this.checkBox6);
            this.groupBox2.Controls.Add(this.checkBox8);
            this.groupBox2.Controls.Add(this.comboBox5);
            this.groupBox2.Controls.Add(this.label38);
            this.groupBox2.Controls.Add(this.comboBox6);
            this.groupBox2.Controls.Add(this.label39);
            this.groupBox2.Controls.Add(this.comboBox7);
            this.groupBox2.Controls.Add(this.label40);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label66
            // 
            resources.ApplyResources(this.label66, "label66");
            this.label66.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label66.Name = "label66";
            // 
            // label45
            // 
            resources.ApplyResources(this.label45, "label45");
            this.label45.Name = "label45";
            // 
            // textBox8
            // 
            this.textBox8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Task2BindingSource, "Command", true));
            resources.ApplyResources(this.textBox8, "textBox8");
            this.textBox8.Name = "textBox8";
            this.textBox8.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            // 
            // checkBox6
            // 
            resources.ApplyResources(this.checkBox6, "checkBox6");
            this.checkBox6.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.Task2BindingSource, "WU", true));
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.UseVisualStyleBackColor = true;
            this.checkBox6.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox8
            // 
            resources.ApplyResources(this.checkBox8, "checkBox8");
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.UseVisualStyleBackColor = true;
            this.checkBox8.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // comboBox5
            // 
            resources.ApplyResources(this.comboBox5, "comboBox5");
            this.comboBox5.FormattingEnabled = true;
            this.comboBox5.Items.AddRange(new object[] {
            resources.GetString("comboBox5.Items"),
            resources.GetString("comboBox5.Items1"),
            resources.GetString("comboBox5.Items2"),
            resources.GetString("comboBox5.Items3"),
            resources.GetString("comboBox5.Items4"),
            resources.GetString("comboBox5.Items5"),
            resources.GetString("comboBox5.Items6")});
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox5.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label38
            // 
            resources.ApplyResources(this.label38, "label38");
            this.label38.Name = "label38";
            // 
            // comboBox6
            // 
            resources.ApplyResources(this.comboBox6, "comboBox6");
            this.comboBox6.FormattingEnabled = true;
            this.comboBox6.Items.AddRange(new object[] {
            resources.GetString("comboBox6.Items"),
            resources.GetString("comboBox6.Items1"),
            resources.GetString("comboBox6.Items2"),
            resources.GetString("comboBox6.Items3"),
            resources.GetString("comboBox6.Items4"),
            resources.GetString("comboBox6.Items5"),
            resources.GetString("comboBox6.Items6"),
            resources.GetString("comboBox6.Items7"),
            resources.GetString("comboBox6.Items8"),
            resources.GetString("comboBox6.Items9"),
            resources.GetString("comboBox6.Items10"),
            resources.GetString("comboBox6.Items11"),
            resources.GetString("comboBox6.Items12"),
            resources.GetString("comboBox6.Items13"),
            resources.GetString("comboBox6.Items14"),
            resources.GetString("comboBox6.Items15"),
            resources.GetString("comboBox6.Items16"),
            resources.GetString("comboBox6.Items17"),
            resources.GetString("comboBox6.Items18"),
            resources.GetString("comboBox6.Items19"),
            resources.GetString("comboBox6.Items20"),
            resources.GetString("comboBox6.Items21"),
            resources.GetString("comboBox6.Items22"),
            resources.GetString("comboBox6.Items23"),
            resources.GetString("comboBox6.Items24")});
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox6.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label39
            // 
            resources.ApplyResources(this.label39, "label39");
            this.label39.Name = "label39";
            // 
            // comboBox7
            // 
            resources.ApplyResources(this.comboBox7, "comboBox7");
            this.comboBox7.FormattingEnabled = true;
            this.comboBox7.Items.AddRange(new object[] {
            resources.GetString("comboBox7.Items"),
            resources.GetString("comboBox7.Items1"),
            resources.GetString("comboBox7.Items2"),
            resources.GetString("comboBox7.Items3"),
            resources.GetString("comboBox7.Items4"),
            resources.GetString("comboBox7.Items5"),
            resources.GetString("comboBox7.Items6"),
            resources.GetString("comboBox7.Items7"),
            resources.GetString("comboBox7.Items8")});
            this.comboBox7.Name = "comboBox7";
            this.comboBox7.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox7.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label40
            // 
            resources.ApplyResources(this.label40, "label40");
            this.label40.Name = "label40";
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.Name = "button3";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button4
            // 
            resources.ApplyResources(this.button4, "button4");
            this.button4.Name = "button4";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label63);
            this.groupBox1.Controls.Add(this.label44);
            this.groupBox1.Controls.Add(this.textBox7);
            this.groupBox1.Controls.Add(this.checkBox3);
            this.groupBox1.Controls.Add(this.checkBox1);
            this.groupBox1.Controls.Add(this.comboBox4);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.comboBox3);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.comboBox2);
            this.groupBox1.Controls.Add(this.label33);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label63
            // 
            resources.ApplyResources(this.label63, "label63");
            this.label63.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label63.Name = "label63";
            // 
            // label44
            // 
            resources.ApplyResources(this.label44, "label44");
            this.label44.Name = "label44";
            // 
            // textBox7
            // 
            this.textBox7.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.Task1BindingSource, "Command", true));
            resources.ApplyResources(this.textBox7, "textBox7");
            this.textBox7.Name = "textBox7";
            this.textBox7.TextChanged += new System.EventHandler(this.textBox7_TextChanged);
            // 
            // checkBox3
            // 
            resources.ApplyResources(this.checkBox3, "checkBox3");
            this.checkBox3.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.Task1BindingSource, "WU", true));
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.UseVisualStyleBackColor = true;
            this.checkBox3.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // checkBox1
            // 
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // comboBox4
            // 
            resources.ApplyResources(this.comboBox4, "comboBox4");
            this.comboBox4.FormattingEnabled = true;
            this.comboBox4.Items.AddRange(new object[] {
            resources.GetString("comboBox4.Items"),
            resources.GetString("comboBox4.Items1"),
            resources.GetString("comboBox4.Items2"),
            resources.GetString("comboBox4.Items3"),
            resources.GetString("comboBox4.Items4"),
            resources.GetString("comboBox4.Items5"),
            resources.GetString("comboBox4.Items6")});
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox4.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label35
            // 
            resources.ApplyResources(this.label35, "label35");
            this.label35.Name = "label35";
            // 
            // comboBox3
            // 
            resources.ApplyResources(this.comboBox3, "comboBox3");
            this.comboBox3.FormattingEnabled = true;
            this.comboBox3.Items.AddRange(new object[] {
            resources.GetString("comboBox3.Items"),
            resources.GetString("comboBox3.Items1"),
            resources.GetString("comboBox3.Items2"),
            resources.GetString("comboBox3.Items3"),
            resources.GetString("comboBox3.Items4"),
            resources.GetString("comboBox3.Items5"),
            resources.GetString("comboBox3.Items6"),
            resources.GetString("comboBox3.Items7"),
            resources.GetString("comboBox3.Items8"),
            resources.GetString("comboBox3.Items9"),
            resources.GetString("comboBox3.Items10"),
            resources.GetString("comboBox3.Items11"),
            resources.GetString("comboBox3.Items12"),
            resources.GetString("comboBox3.Items13"),
            resources.GetString("comboBox3.Items14"),
            resources.GetString("comboBox3.Items15"),
            resources.GetString("comboBox3.Items16"),
            resources.GetString("comboBox3.Items17"),
            resources.GetString("comboBox3.Items18"),
            resources.GetString("comboBox3.Items19"),
            resources.GetString("comboBox3.Items20"),
            resources.GetString("comboBox3.Items21"),
            resources.GetString("comboBox3.Items22"),
            resources.GetString("comboBox3.Items23"),
            resources.GetString("comboBox3.Items24")});
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox3.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label34
            // 
            resources.ApplyResources(this.label34, "label34");
            this.label34.Name = "label34";
            // 
            // comboBox2
            // 
            this.comboBox2.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.comboBox2, "comboBox2");
            this.comboBox2.FormattingEnabled = true;
            this.comboBox2.Items.AddRange(new object[] {
            resources.GetString("comboBox2.Items"),
            resources.GetString("comboBox2.Items1"),
            resources.GetString("comboBox2.Items2"),
            resources.GetString("comboBox2.Items3"),
            resources.GetString("comboBox2.Items4"),
            resources.GetString("comboBox2.Items5"),
            resources.GetString("comboBox2.Items6"),
            resources.GetString("comboBox2.Items7"),
            resources.GetString("comboBox2.Items8")});
            this.comboBox2.Name = "comboBox2";
            this.comboBox2.SelectedIndexChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            this.comboBox2.SelectedValueChanged += new System.EventHandler(this.comboBox2_SelectedIndexChanged);
            // 
            // label33
            // 
            resources.ApplyResources(this.label33, "label33");
            this.label33.Name = "label33";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label61);
            this.groupBox5.Controls.Add(this.checkBox5);
            this.groupBox5.Controls.Add(this.label68);
            this.groupBox5.Controls.Add(this.label37);
            this.groupBox5.Controls.Add(this.label36);
            this.groupBox5.Controls.Add(this.label30);
            this.groupBox5.Controls.Add(this.label31);
            this.groupBox5.Controls.Add(this.textBox4);
            this.groupBox5.Controls.Add(this.textBox5);
            this.groupBox5.Controls.Add(this.label74);
            this.groupBox5.Controls.Add(this.label73);
            this.groupBox5.Controls.Add(this.label72);
            this.groupBox5.Controls.Add(this.label71);
            this.groupBox5.Controls.Add(this.label70);
            this.groupBox5.Controls.Add(this.label69);
            this.groupBox5.Controls.Add(this.label32);
            this.groupBox5.Controls.Add(this.textBox6);
            this.groupBox5.Controls.Add(this.label29);
            this.groupBox5.Controls.Add(this.label28);
            this.groupBox5.Controls.Add(this.textBox3);
            this.groupBox5.Controls.Add(this.textBox2);
            this.groupBox5.Controls.Add(this.label27);
            this.groupBox5.Controls.Add(this.textBox1);
            this.groupBox5.Controls.Add(this.label26);
            this.groupBox5.Controls.Add(this.radioButton_Restart);
            this.groupBox5.Controls.Add(this.radioButton_Shutdown);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // label61
            // 
            resources.ApplyResources(this.label61, "label61");
            this.label61.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label61.Name = "label61";
            // 
            // checkBox5
            // 
            resources.ApplyResources(this.checkBox5, "checkBox5");
            this.checkBox5.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.clientScheduleConfigBindingSource, "DefaultAutoLogin", true));
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.UseVisualStyleBackColor = true;
            this.checkBox5.CheckStateChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // clientScheduleConfigBindingSource
            // 
            this.clientScheduleConfigBindingSource.DataSource = typeof(ClientScheduleConfig);
            // 
            // label68
            // 
            resources.ApplyResources(this.label68, "label68");
            this.label68.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label68.Name = "label68";
            // 
            // label37
            // 
            resources.ApplyResources(this.label37, "label37");
            this.label37.ForeColor = System.Drawing.Color.Salmon;
            this.label37.Name = "label37";
            // 
            // label36
            // 
            resources.ApplyResources(this.label36, "label36");
            this.label36.ForeColor = System.Drawing.Color.Salmon;
            this.label36.Name = "label36";
            // 
            // label30
            // 
            resources.ApplyResources(this.label30, "label30");
            this.label30.Name = "label30";
            // 
            // label31
            // 
            resources.ApplyResources(this.label31, "label31");
            this.label31.Name = "label31";
            // 
            // textBox4
            // 
            this.textBox4.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientScheduleConfigBindingSource, "DefaultDomain", true));
            resources.ApplyResources(this.textBox4, "textBox4");
            this.textBox4.Name = "textBox4";
            // 
            // textBox5
            // 
            this.textBox5.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientScheduleConfigBindingSource, "DefaultPass", true));
            resources.ApplyResources(this.textBox5, "textBox5");
            this.textBox5.Name = "textBox5";
            // 
            // label74
            // 
            resources.ApplyResources(this.label74, "label74");
            this.label74.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label74.Name = "label74";
            // 
            // label73
            // 
            resources.ApplyResources(this.label73, "label73");
            this.label73.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label73.Name = "label73";
            // 
            // label72
            // 
            resources.ApplyResources(this.label72, "label72");
            this.label72.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label72.Name = "label72";
            // 
            // label71
            // 
            resources.ApplyResources(this.label71, "label71");
            this.label71.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label71.Name = "label71";
            // 
            // label70
            // 
            resources.ApplyResources(this.label70, "label70");
            this.label70.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label70.Name = "label70";
            // 
            // label69
            // 
            resources.ApplyResources(this.label69, "label69");
            this.label69.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label69.Name = "label69";
            // 
            // label32
            // 
            resources.ApplyResources(this.label32, "label32");
            this.label32.Name = "label32";
            // 
            // textBox6
            // 
            this.textBox6.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientScheduleConfigBindingSource, "DefaultUser", true));
            resources.ApplyResources(this.textBox6, "textBox6");
            this.textBox6.Name = "textBox6";
            // 
            // label29
            // 
            resources.ApplyResources(this.label29, "label29");
            this.label29.Name = "label29";
            // 
            // label28
            // 
            resources.ApplyResources(this.label28, "label28");
            this.label28.Name = "label28";
            // 
            // textBox3
            // 
            this.textBox3.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientScheduleConfigBindingSource, "UpdateDomain", true));
            resources.ApplyResources(this.textBox3, "textBox3");
            this.textBox3.Name = "textBox3";
            // 
            // textBox2
            // 
            this.textBox2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientScheduleConfigBindingSource, "UpdatePass", true));
            resources.ApplyResources(this.textBox2, "textBox2");
            this.textBox2.Name = "textBox2";
            // 
            // label27
            // 
            resources.ApplyResources(this.label27, "label27");
            this.label27.Name = "label27";
            // 
            // textBox1
            // 
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.clientScheduleConfigBindingSource, "UpdateUser", true));
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            // 
            // label26
            // 
            resources.ApplyResources(this.label26, "label26");
            this.label26.Name = "label26";
            // 
            // radioButton_Restart
            // 
            resources.ApplyResources(this.radioButton_Restart, "radioButton_Restart");
            this.radioButton_Restart.Name = "radioButton_Restart";
            this.radioButton_Restart.TabStop = true;
            this.radioButton_Restart.UseVisualStyleBackColor = true;
            // 
            // radioButton_Shutdown
            // 
            resources.ApplyResources(this.radioButton_Shutdown, "radioButton_Shutdown");
            this.radioButton_Shutdown.Name = "radioButton_Shutdown";
            this.radioButton_Shutdown.TabStop = true;
            this.radioButton_Shutdown.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel_notify_Tasks
            // 
            resources.ApplyResources(this.flowLayoutPanel_notify_Tasks, "flowLayoutPanel_notify_Tasks");
            this.flowLayoutPanel_notify_Tasks.Controls.Add(this.panel_notify_Tasks_WarningHDGUARDToOld);
            this.flowLayoutPanel_notify_Tasks.Controls.Add(this.panel_notify_Tasks_WarningHDGUARDactive);
            this.flowLayoutPanel_notify_Tasks.Name = "flowLayoutPanel_notify_Tasks";
            this.flowLayoutPanel_notify_Tasks.Resize += new System.EventHandler(this.flowLayoutPanel_notify_Tasks_Resize);
            // 
            // panel_notify_Tasks_WarningHDGUARDToOld
            // 
            this.panel_notify_Tasks_WarningHDGUARDToOld.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_Tasks_WarningHDGUARDToOld.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_Tasks_WarningHDGUARDToOld.Controls.Add(this.label_notify_Tasks_WarningHDGUARDToOld);
            resources.ApplyResources(this.panel_notify_Tasks_WarningHDGUARDToOld, "panel_notify_Tasks_WarningHDGUARDToOld");
            this.panel_notify_Tasks_WarningHDGUARDToOld.Name = "panel_notify_Tasks_WarningHDGUARDToOld";
            // 
            // label_notify_Tasks_WarningHDGUARDToOld
            // 
            resources.ApplyResources(this.label_notify_Tasks_WarningHDGUARDToOld, "label_notify_Tasks_WarningHDGUARDToOld");
            this.label_notify_Tasks_WarningHDGUARDToOld.Name = "label_notify_Tasks_WarningHDGUARDToOld";
            // 
            // panel_notify_Tasks_WarningHDGUARDactive
            // 
            this.panel_notify_Tasks_WarningHDGUARDactive.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_Tasks_WarningHDGUARDactive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_Tasks_WarningHDGUARDactive.Controls.Add(this.label_notify_Tasks_WarningHDGUARDactive);
            resources.ApplyResources(this.panel_notify_Tasks_WarningHDGUARDactive, "panel_notify_Tasks_WarningHDGUARDactive");
            this.panel_notify_Tasks_WarningHDGUARDactive.Name = "panel_notify_Tasks_WarningHDGUARDactive";
            // 
            // label_notify_Tasks_WarningHDGUARDactive
            // 
            resources.ApplyResources(this.label_notify_Tasks_WarningHDGUARDactive, "label_notify_Tasks_WarningHDGUARDactive");
            this.label_notify_Tasks_WarningHDGUARDactive.Name = "label_notify_Tasks_WarningHDGUARDactive";
            // 
            // tabPage_TasksHdg8
            // 
            resources.ApplyResources(this.tabPage_TasksHdg8, "tabPage_TasksHdg8");
            this.tabPage_TasksHdg8.Controls.Add(this.panel_HDG8_UpdatePeriod);
            this.tabPage_TasksHdg8.Controls.Add(this.flowLayoutPanel_notify_Tasks8AndHigher);
            this.tabPage_TasksHdg8.Name = "tabPage_TasksHdg8";
            this.tabPage_TasksHdg8.UseVisualStyleBackColor = true;
            // 
            // panel_HDG8_UpdatePeriod
            // 
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.checkBox_HDG8_UpdatePeriod3_active);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.groupBox_HDG8_UpdatePeriod3);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.checkBox_HDG8_UpdatePeriod2_active);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.groupBox_HDG8_UpdatePeriod2);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.groupBox_HDG8_UpdatePeriod_UserCredentials);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.checkBox_HDG8_UpdatePeriod1_active);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.button_HDG8_UpdatePeriod_Reset);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.button_HDG8_UpdatePeriod_Transmit);
            this.panel_HDG8_UpdatePeriod.Controls.Add(this.groupBox_HDG8_UpdatePeriod1);
            resources.ApplyResources(this.panel_HDG8_UpdatePeriod, "panel_HDG8_UpdatePeriod");
            this.panel_HDG8_UpdatePeriod.Name = "panel_HDG8_UpdatePeriod";
            // 
            // checkBox_HDG8_UpdatePeriod3_active
            // 
            resources.ApplyResources(this.checkBox_HDG8_UpdatePeriod3_active, "checkBox_HDG8_UpdatePeriod3_active");
            this.checkBox_HDG8_UpdatePeriod3_active.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_HDG8_UpdatePeriod3_active.Name = "checkBox_HDG8_UpdatePeriod3_active";
            this.checkBox_HDG8_UpdatePeriod3_active.UseVisualStyleBackColor = false;
            this.checkBox_HDG8_UpdatePeriod3_active.CheckStateChanged += new System.EventHandler(this.checkBox78_CheckStateChanged);
            // 
            // groupBox_HDG8_UpdatePeriod3
            // 
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBox_HDG8_UP3_duringSeminarMode);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.label_HDG8_UP3_Restart_differentValues);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBox_HDG8_UP3_HDGdeploy);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.label_HDG8_UP3_Time_differentValues);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.label_HDG8_UP3_Restart);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.radioButton_HDG8_UP3_Restart);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBox_HDG8_UP3_AutoLogin);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBox_HDG8_UP3_AdminLogin);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBox_HDG8_UP3_ExecuteCommandLine);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.dateTimePicker__HDG8_UP3_Time);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.label_HDG8_UP3_ExecuteCommandLine_differentValues);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.radioButton_HDG8_UP3_Shutdown);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.textBox_HDG8_UP3_CommandLine);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBox_HDG8_UP3_WindowsUpdate);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBox_HDG8_UP3_WakeOnLAN);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.comboBox_HDG8_UP3_Duration);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.label_HDG8_UP3_Duration);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.label_HDG8_UP3_Time);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.comboBox_HDG8_UP3_Days);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.label_HDG8_UP3_Days);
            this.groupBox_HDG8_UpdatePeriod3.Controls.Add(this.checkBoxComboBox_HDG8_UP3_Day);
            resources.ApplyResources(this.groupBox_HDG8_UpdatePeriod3, "groupBox_HDG8_UpdatePeriod3");
            this.groupBox_HDG8_UpdatePeriod3.Name = "groupBox_HDG8_UpdatePeriod3";
            this.groupBox_HDG8_UpdatePeriod3.TabStop = false;
            // 
            // checkBox_HDG8_UP3_duringSeminarMode
            // 
            resources.ApplyResources(this.checkBox_HDG8_UP3_duringSeminarMode, "checkBox_HDG8_UP3_duringSeminarMode");
            this.checkBox_HDG8_UP3_duringSeminarMode.Name = "checkBox_HDG8_UP3_duringSeminarMode";
            this.checkBox_HDG8_UP3_duringSeminarMode.UseVisualStyleBackColor = true;
            // 
            // label_HDG8_UP3_Restart_differentValues
            // 
            resources.ApplyResources(this.label_HDG8_UP3_Restart_differentValues, "label_HDG8_UP3_Restart_differentValues");
            this.label_HDG8_UP3_Restart_differentValues.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label_HDG8_UP3_Restart_differentValues.Name = "label_HDG8_UP3_Restart_differentValues";
            // 
            // checkBox_HDG8_UP3_HDGdeploy
            // 
            resources.ApplyResources(this.checkBox_HDG8_UP3_HDGdeploy, "checkBox_HDG8_UP3_HDGdeploy");
            this.checkBox_HDG8_UP3_HDGdeploy.Name = "checkBox_HDG8_UP3_HDGdeploy";
            this.checkBox_HDG8_UP3_HDGdeploy.UseVisualStyleBackColor = true;
            this.checkBox_HDG8_UP3_HDGdeploy.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
            // 
            // label_HDG8_UP3_Time_differentValues
            // 
            resources.ApplyResources(this.label_HDG8_UP3_Time_differentValues, "label_HDG8_UP3_Time_differentValues");
            this.label_HDG8_UP3_Time_differentValues.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label_HDG8_UP3_Time_differentValues.Name = "label_HDG8_UP3_Time_differentValues";
            // 
            // label_HDG8_UP3_Restart
            // 
            resources.ApplyResources(this.label_HDG8_UP3_Restart, "label_HDG8_UP3_Restart");
            this.label_HDG8_UP3_Restart.Name = "label_HDG8_UP3_Restart";
            // 
            // radioButton_HDG8_UP3_Restart
            // 
            resources.ApplyResources(this.radioButton_HDG8_UP3_Restart, "radioButton_HDG8_UP3_Restart");
            this.radioButton_HDG8_UP3_Restart.Name = "radioButton_HDG8_UP3_Restart";
            this.radioButton_HDG8_UP3_Restart.TabStop = true;
            this.radioButton_HDG8_UP3_Restart.UseVisualStyleBackColor = true;
            this.radioButton_HDG8_UP3_Restart.CheckedChanged += new System.EventHandler(this.radioButton19_CheckedChanged);
            // 
            // checkBox_HDG8_UP3_AutoLogin
            // 
            resources.ApplyResources(this.checkBox_HDG8_UP3_AutoLogin, "checkBox_HDG8_UP3_AutoLogin");
            this.checkBox_HDG8_UP3_AutoLogin.Name = "checkBox_HDG8_UP3_AutoLogin";
            this.checkBox_HDG8_UP3_AutoLogin.UseVisualStyleBackColor = true;
            this.checkBox_HDG8_UP3_AutoLogin.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
            // 
            // checkBox_HDG8_UP3_AdminLogin
            // 
            resources.ApplyResources(this.checkBox_HDG8_UP3_AdminLogin, "checkBox_HDG8_UP3_AdminLogin");
            this.checkBox_HDG8_UP3_AdminLogin.Name = "checkBox_HDG8_UP3_AdminLogin";
            this.checkBox_HDG8_UP3_AdminLogin.UseVisualStyleBackColor = true;
            this.checkBox_HDG8_UP3_AdminLogin.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
            // 
            // checkBox_HDG8_UP3_ExecuteCommandLine
            // 
            resources.ApplyResources(this.checkBox_HDG8_UP3_ExecuteCommandLine, "checkBox_HDG8_UP3_ExecuteCommandLine");
            this.checkBox_HDG8_UP3_ExecuteCommandLine.Name = "checkBox_HDG8_UP3_ExecuteCommandLine";
            this.checkBox_HDG8_UP3_ExecuteCommandLine.UseVisualStyleBackColor = true;
            this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
            // 
            // dateTimePicker__HDG8_UP3_Time
            // 
            resources.ApplyResources(this.dateTimePicker__HDG8_UP3_Time, "dateTimePicker__HDG8_UP3_Time");
            this.dateTimePicker__HDG8_UP3_Time.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker__HDG8_UP3_Time.Name = "dateTimePicker__HDG8_UP3_Time";
            this.dateTimePicker__HDG8_UP3_Time.ShowUpDown = true;
            this.dateTimePicker__HDG8_UP3_Time.ValueChanged += new System.EventHandler(this.dateTimePicker7_ValueChanged);
            // 
            // label_HDG8_UP3_ExecuteCommandLine_differentValues
            // 
            resources.ApplyResources(this.label_HDG8_UP3_ExecuteCommandLine_differentValues, "label_HDG8_UP3_ExecuteCommandLine_differentValues");
            this.label_HDG8_UP3_ExecuteCommandLine_differentValues.ForeColor = System.Drawing.SystemColors.InactiveCaption;
            this.label_HDG8_UP3_ExecuteCommandLine_differentValues.Name = "label_HDG8_UP3_ExecuteCommandLine_differentValues";
            // 
            // radioButton_HDG8_UP3_Shutdown
            // 
            resources.ApplyResources(this.radioButton_HDG8_UP3_Shutdown, "radioButton_HDG8_UP3_Shutdown");
            this.radioButton_HDG8_UP3_Shutdown.Name = "radioButton_HDG8_UP3_Shutdown";
            this.radioButton_HDG8_UP3_Shutdown.TabStop = true;
            this.radioButton_HDG8_UP3_Shutdown.UseVisualStyleBackColor = true;
            this.radioButton_HDG8_UP3_Shutdown.CheckedChanged += new System.EventHandler(this.radioButton19_CheckedChanged);
            // 
            // textBox_HDG8_UP3_CommandLine
            // 
            resources.ApplyResources(this.textBox_HDG8_UP3_CommandLine, "textBox_HDG8_UP3_CommandLine");
            this.textBox_HDG8_UP3_CommandLine.Name = "textBox_HDG8_UP3_CommandLine";
            this.textBox_HDG8_UP3_CommandLine.TextChanged += new System.EventHandler(this.textBox39_TextChanged);
            // 
            // checkBox_HDG8_UP3_WindowsUpdate
            // 
            resources.ApplyResources(this.checkBox_HDG8_UP3_WindowsUpdate, "checkBox_HDG8_UP3_WindowsUpdate");
            this.checkBox_HDG8_UP3_WindowsUpdate.Name = "checkBox_HDG8_UP3_WindowsUpdate";
            this.checkBox_HDG8_UP3_WindowsUpdate.UseVisualStyleBackColor = true;
            this.checkBox_HDG8_UP3_WindowsUpdate.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
            // 
            // checkBox_HDG8_UP3_WakeOnLAN
            // 
            resources.ApplyResources(this.checkBox_HDG8_UP3_WakeOnLAN, "checkBox_HDG8_UP3_WakeOnLAN");
            this.checkBox_HDG8_UP3_WakeOnLAN.Name = "checkBox_HDG8_UP3_WakeOnLAN";
            this.checkBox_HDG8_UP3_WakeOnLAN.UseVisualStyleBackColor = true;
            this.checkBox_HDG8_UP3_WakeOnLAN.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
            // 
            // comboBox_HDG8_UP3_Duration
            // 
            this.comboBox_HDG8_UP3_Duration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBox_HDG8_UP3_Duration, "comboBox_HDG8_UP3_Duration");
            this.comboBox_HDG8_UP3_Duration.FormattingEnabled = true;
            this.comboBox_HDG8_UP3_Duration.Items.AddRange(new object[] {
            resources.GetString("comboBox_HDG8_UP3_Duration.Items"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items1"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items2"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items3"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items4"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items5"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items6"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items7"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items8"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items9"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items10"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items11"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items12"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items13"),
            resources.GetString("comboBox_HDG8_UP3_Duration.Items14")});
            this.comboBox_HDG8_UP3_Duration.Name = "comboBox_HDG8_UP3_Duration";
            this.comboBox_HDG8_UP3_Duration.SelectedIndexChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
            this.comboBox_HDG8_UP3_Duration.SelectedValueChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
            // 
            // label_HDG8_UP3_Duration
            // 
            resources.ApplyResources(this.label_HDG8_UP3_Duration, "label_HDG8_UP3_Duration");
            this.label_HDG8_UP3_Duration.Name = "label_HDG8_UP3_Duration";
            // 
            // label_HDG8_UP3_Time
            // 
            resources.ApplyResources(this.label_HDG8_UP3_Time, "label_HDG8_UP3_Time");
            this.label_HDG8_UP3_Time.Name = "label_HDG8_UP3_Time";
            // 
            // comboBox_HDG8_UP3_Days
            // 
            this.comboBox_HDG8_UP3_Days.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_HDG8_UP3_Days.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        }
    }
}
