/*
 * Sets up part of the main form's controls from its resources and wires their event handlers.
 */
using HDMShare;
using HDMaster.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Concurrent;

namespace HDMaster
{
	public partial class HDMasterMainForm : Form
	{
		/// <summary>
		/// Several controls share one handler, so changing a handler affects every control wired to
		/// it.
		/// </summary>
		private void InitializeComponentPart4()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMasterMainForm));
			PresentationControls.CheckBoxProperties checkBoxProperties4 = new PresentationControls.CheckBoxProperties();
			PresentationControls.CheckBoxProperties checkBoxProperties5 = new PresentationControls.CheckBoxProperties();
			PresentationControls.CheckBoxProperties checkBoxProperties6 = new PresentationControls.CheckBoxProperties();
			resources.ApplyResources(this.comboBox_HDG8_UP3_Days, "comboBox_HDG8_UP3_Days");
			this.comboBox_HDG8_UP3_Days.FormattingEnabled = true;
            this.comboBox_HDG8_UP3_Days.Items.AddRange(new object[] {
            resources.GetString("comboBox_HDG8_UP3_Days.Items"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items1"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items2"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items3"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items4"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items5"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items6"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items7"),
            resources.GetString("comboBox_HDG8_UP3_Days.Items8")});
			this.comboBox_HDG8_UP3_Days.Name = "comboBox_HDG8_UP3_Days";
			this.comboBox_HDG8_UP3_Days.SelectedIndexChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			this.comboBox_HDG8_UP3_Days.SelectedValueChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			resources.ApplyResources(this.label_HDG8_UP3_Days, "label_HDG8_UP3_Days");
			this.label_HDG8_UP3_Days.Name = "label_HDG8_UP3_Days";
			checkBoxProperties4.ForeColor = SystemColors.ControlText;
			this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxProperties = checkBoxProperties4;
			this.checkBoxComboBox_HDG8_UP3_Day.DisplayMemberSingleItem = "";
			this.checkBoxComboBox_HDG8_UP3_Day.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkBoxComboBox_HDG8_UP3_Day.FormattingEnabled = true;
            this.checkBoxComboBox_HDG8_UP3_Day.Items.AddRange(new object[] {
            resources.GetString("checkBoxComboBox_HDG8_UP3_Day.Items"),
            resources.GetString("checkBoxComboBox_HDG8_UP3_Day.Items1"),
            resources.GetString("checkBoxComboBox_HDG8_UP3_Day.Items2"),
            resources.GetString("checkBoxComboBox_HDG8_UP3_Day.Items3"),
            resources.GetString("checkBoxComboBox_HDG8_UP3_Day.Items4"),
            resources.GetString("checkBoxComboBox_HDG8_UP3_Day.Items5"),
            resources.GetString("checkBoxComboBox_HDG8_UP3_Day.Items6")});
			resources.ApplyResources(this.checkBoxComboBox_HDG8_UP3_Day, "checkBoxComboBox_HDG8_UP3_Day");
			this.checkBoxComboBox_HDG8_UP3_Day.Name = "checkBoxComboBox_HDG8_UP3_Day";
			this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxCheckedChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			this.checkBoxComboBox_HDG8_UP3_Day.SelectedIndexChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			this.checkBoxComboBox_HDG8_UP3_Day.SelectedValueChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			resources.ApplyResources(this.checkBox_HDG8_UpdatePeriod2_active, "checkBox_HDG8_UpdatePeriod2_active");
			this.checkBox_HDG8_UpdatePeriod2_active.BackColor = Color.Transparent;
			this.checkBox_HDG8_UpdatePeriod2_active.Name = "checkBox_HDG8_UpdatePeriod2_active";
			this.checkBox_HDG8_UpdatePeriod2_active.UseVisualStyleBackColor = false;
			this.checkBox_HDG8_UpdatePeriod2_active.CheckStateChanged += new System.EventHandler(this.checkBox78_CheckStateChanged);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBox_HDG8_UP2_HDGdeploy);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBox_HDG8_UP2_duringSeminarMode);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.label_HDG8_UP2_Restart_differentValues);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.label_HDG8_UP2_Time_differentValues);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.label_HDG8_UP2_Restart);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.radioButton_HDG8_UP2_Restart);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBox_HDG8_UP2_AutoLogin);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBox_HDG8_UP2_AdminLogin);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBox_HDG8_UP2_ExecuteCommandLine);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.dateTimePicker__HDG8_UP2_Time);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.label_HDG8_UP2_ExecuteCommandLine_differentValues);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.radioButton_HDG8_UP2_Shutdown);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.textBox_HDG8_UP2_CommandLine);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBox_HDG8_UP2_WindowsUpdate);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBox_HDG8_UP2_WakeOnLAN);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.comboBox_HDG8_UP2_Duration);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.label_HDG8_UP2_Duration);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.label_HDG8_UP2_Time);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.comboBox_HDG8_UP2_Days);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.label_HDG8_UP2_Days);
			this.groupBox_HDG8_UpdatePeriod2.Controls.Add(this.checkBoxComboBox_HDG8_UP2_Day);
			resources.ApplyResources(this.groupBox_HDG8_UpdatePeriod2, "groupBox_HDG8_UpdatePeriod2");
			this.groupBox_HDG8_UpdatePeriod2.Name = "groupBox_HDG8_UpdatePeriod2";
			this.groupBox_HDG8_UpdatePeriod2.TabStop = false;
			resources.ApplyResources(this.checkBox_HDG8_UP2_HDGdeploy, "checkBox_HDG8_UP2_HDGdeploy");
			this.checkBox_HDG8_UP2_HDGdeploy.Name = "checkBox_HDG8_UP2_HDGdeploy";
			this.checkBox_HDG8_UP2_HDGdeploy.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP2_HDGdeploy.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP2_duringSeminarMode, "checkBox_HDG8_UP2_duringSeminarMode");
			this.checkBox_HDG8_UP2_duringSeminarMode.Name = "checkBox_HDG8_UP2_duringSeminarMode";
			this.checkBox_HDG8_UP2_duringSeminarMode.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label_HDG8_UP2_Restart_differentValues, "label_HDG8_UP2_Restart_differentValues");
			this.label_HDG8_UP2_Restart_differentValues.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UP2_Restart_differentValues.Name = "label_HDG8_UP2_Restart_differentValues";
			resources.ApplyResources(this.label_HDG8_UP2_Time_differentValues, "label_HDG8_UP2_Time_differentValues");
			this.label_HDG8_UP2_Time_differentValues.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UP2_Time_differentValues.Name = "label_HDG8_UP2_Time_differentValues";
			resources.ApplyResources(this.label_HDG8_UP2_Restart, "label_HDG8_UP2_Restart");
			this.label_HDG8_UP2_Restart.Name = "label_HDG8_UP2_Restart";
			resources.ApplyResources(this.radioButton_HDG8_UP2_Restart, "radioButton_HDG8_UP2_Restart");
			this.radioButton_HDG8_UP2_Restart.Name = "radioButton_HDG8_UP2_Restart";
			this.radioButton_HDG8_UP2_Restart.TabStop = true;
			this.radioButton_HDG8_UP2_Restart.UseVisualStyleBackColor = true;
			this.radioButton_HDG8_UP2_Restart.CheckedChanged += new System.EventHandler(this.radioButton19_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP2_AutoLogin, "checkBox_HDG8_UP2_AutoLogin");
			this.checkBox_HDG8_UP2_AutoLogin.Name = "checkBox_HDG8_UP2_AutoLogin";
			this.checkBox_HDG8_UP2_AutoLogin.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP2_AutoLogin.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP2_AdminLogin, "checkBox_HDG8_UP2_AdminLogin");
			this.checkBox_HDG8_UP2_AdminLogin.Name = "checkBox_HDG8_UP2_AdminLogin";
			this.checkBox_HDG8_UP2_AdminLogin.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP2_AdminLogin.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP2_ExecuteCommandLine, "checkBox_HDG8_UP2_ExecuteCommandLine");
			this.checkBox_HDG8_UP2_ExecuteCommandLine.Name = "checkBox_HDG8_UP2_ExecuteCommandLine";
			this.checkBox_HDG8_UP2_ExecuteCommandLine.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.dateTimePicker__HDG8_UP2_Time, "dateTimePicker__HDG8_UP2_Time");
			this.dateTimePicker__HDG8_UP2_Time.Format = DateTimePickerFormat.Custom;
			this.dateTimePicker__HDG8_UP2_Time.Name = "dateTimePicker__HDG8_UP2_Time";
			this.dateTimePicker__HDG8_UP2_Time.ShowUpDown = true;
			this.dateTimePicker__HDG8_UP2_Time.ValueChanged += new System.EventHandler(this.dateTimePicker7_ValueChanged);
			resources.ApplyResources(this.label_HDG8_UP2_ExecuteCommandLine_differentValues, "label_HDG8_UP2_ExecuteCommandLine_differentValues");
			this.label_HDG8_UP2_ExecuteCommandLine_differentValues.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UP2_ExecuteCommandLine_differentValues.Name = "label_HDG8_UP2_ExecuteCommandLine_differentValues";
			resources.ApplyResources(this.radioButton_HDG8_UP2_Shutdown, "radioButton_HDG8_UP2_Shutdown");
			this.radioButton_HDG8_UP2_Shutdown.Name = "radioButton_HDG8_UP2_Shutdown";
			this.radioButton_HDG8_UP2_Shutdown.TabStop = true;
			this.radioButton_HDG8_UP2_Shutdown.UseVisualStyleBackColor = true;
			this.radioButton_HDG8_UP2_Shutdown.CheckedChanged += new System.EventHandler(this.radioButton19_CheckedChanged);
			resources.ApplyResources(this.textBox_HDG8_UP2_CommandLine, "textBox_HDG8_UP2_CommandLine");
			this.textBox_HDG8_UP2_CommandLine.Name = "textBox_HDG8_UP2_CommandLine";
			this.textBox_HDG8_UP2_CommandLine.TextChanged += new System.EventHandler(this.textBox39_TextChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP2_WindowsUpdate, "checkBox_HDG8_UP2_WindowsUpdate");
			this.checkBox_HDG8_UP2_WindowsUpdate.Name = "checkBox_HDG8_UP2_WindowsUpdate";
			this.checkBox_HDG8_UP2_WindowsUpdate.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP2_WindowsUpdate.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP2_WakeOnLAN, "checkBox_HDG8_UP2_WakeOnLAN");
			this.checkBox_HDG8_UP2_WakeOnLAN.Name = "checkBox_HDG8_UP2_WakeOnLAN";
			this.checkBox_HDG8_UP2_WakeOnLAN.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP2_WakeOnLAN.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			this.comboBox_HDG8_UP2_Duration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_HDG8_UP2_Duration, "comboBox_HDG8_UP2_Duration");
			this.comboBox_HDG8_UP2_Duration.FormattingEnabled = true;
            this.comboBox_HDG8_UP2_Duration.Items.AddRange(new object[] {
            resources.GetString("comboBox_HDG8_UP2_Duration.Items"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items1"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items2"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items3"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items4"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items5"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items6"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items7"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items8"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items9"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items10"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items11"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items12"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items13"),
            resources.GetString("comboBox_HDG8_UP2_Duration.Items14")});
			this.comboBox_HDG8_UP2_Duration.Name = "comboBox_HDG8_UP2_Duration";
			this.comboBox_HDG8_UP2_Duration.SelectedIndexChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			this.comboBox_HDG8_UP2_Duration.SelectedValueChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			resources.ApplyResources(this.label_HDG8_UP2_Duration, "label_HDG8_UP2_Duration");
			this.label_HDG8_UP2_Duration.Name = "label_HDG8_UP2_Duration";
			resources.ApplyResources(this.label_HDG8_UP2_Time, "label_HDG8_UP2_Time");
			this.label_HDG8_UP2_Time.Name = "label_HDG8_UP2_Time";
			this.comboBox_HDG8_UP2_Days.BackColor = SystemColors.Window;
			this.comboBox_HDG8_UP2_Days.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_HDG8_UP2_Days, "comboBox_HDG8_UP2_Days");
			this.comboBox_HDG8_UP2_Days.FormattingEnabled = true;
            this.comboBox_HDG8_UP2_Days.Items.AddRange(new object[] {
            resources.GetString("comboBox_HDG8_UP2_Days.Items"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items1"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items2"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items3"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items4"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items5"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items6"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items7"),
            resources.GetString("comboBox_HDG8_UP2_Days.Items8")});
			this.comboBox_HDG8_UP2_Days.Name = "comboBox_HDG8_UP2_Days";
			this.comboBox_HDG8_UP2_Days.SelectedIndexChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			this.comboBox_HDG8_UP2_Days.SelectedValueChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			resources.ApplyResources(this.label_HDG8_UP2_Days, "label_HDG8_UP2_Days");
			this.label_HDG8_UP2_Days.Name = "label_HDG8_UP2_Days";
			checkBoxProperties5.ForeColor = SystemColors.ControlText;
			this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxProperties = checkBoxProperties5;
			this.checkBoxComboBox_HDG8_UP2_Day.DisplayMemberSingleItem = "";
			this.checkBoxComboBox_HDG8_UP2_Day.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkBoxComboBox_HDG8_UP2_Day.FormattingEnabled = true;
            this.checkBoxComboBox_HDG8_UP2_Day.Items.AddRange(new object[] {
            resources.GetString("checkBoxComboBox_HDG8_UP2_Day.Items"),
            resources.GetString("checkBoxComboBox_HDG8_UP2_Day.Items1"),
            resources.GetString("checkBoxComboBox_HDG8_UP2_Day.Items2"),
            resources.GetString("checkBoxComboBox_HDG8_UP2_Day.Items3"),
            resources.GetString("checkBoxComboBox_HDG8_UP2_Day.Items4"),
            resources.GetString("checkBoxComboBox_HDG8_UP2_Day.Items5"),
            resources.GetString("checkBoxComboBox_HDG8_UP2_Day.Items6")});
			resources.ApplyResources(this.checkBoxComboBox_HDG8_UP2_Day, "checkBoxComboBox_HDG8_UP2_Day");
			this.checkBoxComboBox_HDG8_UP2_Day.Name = "checkBoxComboBox_HDG8_UP2_Day";
			this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxCheckedChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			this.checkBoxComboBox_HDG8_UP2_Day.SelectedIndexChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			this.checkBoxComboBox_HDG8_UP2_Day.SelectedValueChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_UserDomain_differentValue);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_UpdateUserHint);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_AdminUserHint);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_differentValuesHint);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_AdminName_differentValue);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_UserName_differentValue);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_UserPWD_differentValue);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_AdminName);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.textBox_HDG8_UpdatePeriod_AdminName);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_UserDomain);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_UserPWD);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.textBox_HDG8_UpdatePeriod_UserDomain);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.textBox_HDG8_UpdatePeriod_UserPWD);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.label_HDG8_UpdatePeriod_UserName);
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Controls.Add(this.textBox_HDG8_UpdatePeriod_UserName);
			resources.ApplyResources(this.groupBox_HDG8_UpdatePeriod_UserCredentials, "groupBox_HDG8_UpdatePeriod_UserCredentials");
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.Name = "groupBox_HDG8_UpdatePeriod_UserCredentials";
			this.groupBox_HDG8_UpdatePeriod_UserCredentials.TabStop = false;
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_UserDomain_differentValue, "label_HDG8_UpdatePeriod_UserDomain_differentValue");
			this.label_HDG8_UpdatePeriod_UserDomain_differentValue.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UpdatePeriod_UserDomain_differentValue.Name = "label_HDG8_UpdatePeriod_UserDomain_differentValue";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_UpdateUserHint, "label_HDG8_UpdatePeriod_UpdateUserHint");
			this.label_HDG8_UpdatePeriod_UpdateUserHint.ForeColor = Color.Salmon;
			this.label_HDG8_UpdatePeriod_UpdateUserHint.Name = "label_HDG8_UpdatePeriod_UpdateUserHint";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_AdminUserHint, "label_HDG8_UpdatePeriod_AdminUserHint");
			this.label_HDG8_UpdatePeriod_AdminUserHint.ForeColor = Color.Salmon;
			this.label_HDG8_UpdatePeriod_AdminUserHint.Name = "label_HDG8_UpdatePeriod_AdminUserHint";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_differentValuesHint, "label_HDG8_UpdatePeriod_differentValuesHint");
			this.label_HDG8_UpdatePeriod_differentValuesHint.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UpdatePeriod_differentValuesHint.Name = "label_HDG8_UpdatePeriod_differentValuesHint";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_AdminName_differentValue, "label_HDG8_UpdatePeriod_AdminName_differentValue");
			this.label_HDG8_UpdatePeriod_AdminName_differentValue.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UpdatePeriod_AdminName_differentValue.Name = "label_HDG8_UpdatePeriod_AdminName_differentValue";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_UserName_differentValue, "label_HDG8_UpdatePeriod_UserName_differentValue");
			this.label_HDG8_UpdatePeriod_UserName_differentValue.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UpdatePeriod_UserName_differentValue.Name = "label_HDG8_UpdatePeriod_UserName_differentValue";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_UserPWD_differentValue, "label_HDG8_UpdatePeriod_UserPWD_differentValue");
			this.label_HDG8_UpdatePeriod_UserPWD_differentValue.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UpdatePeriod_UserPWD_differentValue.Name = "label_HDG8_UpdatePeriod_UserPWD_differentValue";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_AdminName, "label_HDG8_UpdatePeriod_AdminName");
			this.label_HDG8_UpdatePeriod_AdminName.Name = "label_HDG8_UpdatePeriod_AdminName";
			resources.ApplyResources(this.textBox_HDG8_UpdatePeriod_AdminName, "textBox_HDG8_UpdatePeriod_AdminName");
			this.textBox_HDG8_UpdatePeriod_AdminName.Name = "textBox_HDG8_UpdatePeriod_AdminName";
			this.textBox_HDG8_UpdatePeriod_AdminName.TextChanged += new System.EventHandler(this.textBox39_TextChanged);
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_UserDomain, "label_HDG8_UpdatePeriod_UserDomain");
			this.label_HDG8_UpdatePeriod_UserDomain.Name = "label_HDG8_UpdatePeriod_UserDomain";
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_UserPWD, "label_HDG8_UpdatePeriod_UserPWD");
			this.label_HDG8_UpdatePeriod_UserPWD.Name = "label_HDG8_UpdatePeriod_UserPWD";
			resources.ApplyResources(this.textBox_HDG8_UpdatePeriod_UserDomain, "textBox_HDG8_UpdatePeriod_UserDomain");
			this.textBox_HDG8_UpdatePeriod_UserDomain.Name = "textBox_HDG8_UpdatePeriod_UserDomain";
			this.textBox_HDG8_UpdatePeriod_UserDomain.TextChanged += new System.EventHandler(this.textBox39_TextChanged);
			resources.ApplyResources(this.textBox_HDG8_UpdatePeriod_UserPWD, "textBox_HDG8_UpdatePeriod_UserPWD");
			this.textBox_HDG8_UpdatePeriod_UserPWD.Name = "textBox_HDG8_UpdatePeriod_UserPWD";
			this.textBox_HDG8_UpdatePeriod_UserPWD.TextChanged += new System.EventHandler(this.textBox39_TextChanged);
			resources.ApplyResources(this.label_HDG8_UpdatePeriod_UserName, "label_HDG8_UpdatePeriod_UserName");
			this.label_HDG8_UpdatePeriod_UserName.Name = "label_HDG8_UpdatePeriod_UserName";
			resources.ApplyResources(this.textBox_HDG8_UpdatePeriod_UserName, "textBox_HDG8_UpdatePeriod_UserName");
			this.textBox_HDG8_UpdatePeriod_UserName.Name = "textBox_HDG8_UpdatePeriod_UserName";
			this.textBox_HDG8_UpdatePeriod_UserName.TextChanged += new System.EventHandler(this.textBox39_TextChanged);
			resources.ApplyResources(this.checkBox_HDG8_UpdatePeriod1_active, "checkBox_HDG8_UpdatePeriod1_active");
			this.checkBox_HDG8_UpdatePeriod1_active.BackColor = Color.Transparent;
			this.checkBox_HDG8_UpdatePeriod1_active.Name = "checkBox_HDG8_UpdatePeriod1_active";
			this.checkBox_HDG8_UpdatePeriod1_active.UseVisualStyleBackColor = false;
			this.checkBox_HDG8_UpdatePeriod1_active.CheckStateChanged += new System.EventHandler(this.checkBox78_CheckStateChanged);
			resources.ApplyResources(this.button_HDG8_UpdatePeriod_Reset, "button_HDG8_UpdatePeriod_Reset");
			this.button_HDG8_UpdatePeriod_Reset.Name = "button_HDG8_UpdatePeriod_Reset";
			this.button_HDG8_UpdatePeriod_Reset.UseVisualStyleBackColor = true;
			this.button_HDG8_UpdatePeriod_Reset.Click += new System.EventHandler(this.button19_Click);
			resources.ApplyResources(this.button_HDG8_UpdatePeriod_Transmit, "button_HDG8_UpdatePeriod_Transmit");
			this.button_HDG8_UpdatePeriod_Transmit.Name = "button_HDG8_UpdatePeriod_Transmit";
			this.button_HDG8_UpdatePeriod_Transmit.UseVisualStyleBackColor = true;
			this.button_HDG8_UpdatePeriod_Transmit.Click += new System.EventHandler(this.button20_Click);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBox_HDG8_UP1_HDGdeploy);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBox_HDG8_UP1_duringSeminarMode);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.label_HDG8_UP1_Restart_differentValues);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.label_HDG8_UP1_Time_differentValues);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.label_HDG8_UP1_Restart);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.radioButton_HDG8_UP1_Restart);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBox_HDG8_UP1_AutoLogin);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBox_HDG8_UP1_AdminLogin);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBox_HDG8_UP1_ExecuteCommandLine);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.dateTimePicker__HDG8_UP1_Time);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.label_HDG8_UP1_ExecuteCommandLine_differentValues);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.radioButton_HDG8_UP1_Shutdown);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.textBox_HDG8_UP1_CommandLine);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBox_HDG8_UP1_WindowsUpdate);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBox_HDG8_UP1_WakeOnLAN);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.comboBox_HDG8_UP1_Duration);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.label_HDG8_UP1_Duration);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.label_HDG8_UP1_Time);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.comboBox_HDG8_UP1_Days);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.label_HDG8_UP1_Days);
			this.groupBox_HDG8_UpdatePeriod1.Controls.Add(this.checkBoxComboBox_HDG8_UP1_Day);
			resources.ApplyResources(this.groupBox_HDG8_UpdatePeriod1, "groupBox_HDG8_UpdatePeriod1");
			this.groupBox_HDG8_UpdatePeriod1.Name = "groupBox_HDG8_UpdatePeriod1";
			this.groupBox_HDG8_UpdatePeriod1.TabStop = false;
			resources.ApplyResources(this.checkBox_HDG8_UP1_HDGdeploy, "checkBox_HDG8_UP1_HDGdeploy");
			this.checkBox_HDG8_UP1_HDGdeploy.Name = "checkBox_HDG8_UP1_HDGdeploy";
			this.checkBox_HDG8_UP1_HDGdeploy.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP1_HDGdeploy.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP1_duringSeminarMode, "checkBox_HDG8_UP1_duringSeminarMode");
			this.checkBox_HDG8_UP1_duringSeminarMode.Name = "checkBox_HDG8_UP1_duringSeminarMode";
			this.checkBox_HDG8_UP1_duringSeminarMode.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.label_HDG8_UP1_Restart_differentValues, "label_HDG8_UP1_Restart_differentValues");
			this.label_HDG8_UP1_Restart_differentValues.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UP1_Restart_differentValues.Name = "label_HDG8_UP1_Restart_differentValues";
			resources.ApplyResources(this.label_HDG8_UP1_Time_differentValues, "label_HDG8_UP1_Time_differentValues");
			this.label_HDG8_UP1_Time_differentValues.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UP1_Time_differentValues.Name = "label_HDG8_UP1_Time_differentValues";
			resources.ApplyResources(this.label_HDG8_UP1_Restart, "label_HDG8_UP1_Restart");
			this.label_HDG8_UP1_Restart.Name = "label_HDG8_UP1_Restart";
			resources.ApplyResources(this.radioButton_HDG8_UP1_Restart, "radioButton_HDG8_UP1_Restart");
			this.radioButton_HDG8_UP1_Restart.Name = "radioButton_HDG8_UP1_Restart";
			this.radioButton_HDG8_UP1_Restart.TabStop = true;
			this.radioButton_HDG8_UP1_Restart.UseVisualStyleBackColor = true;
			this.radioButton_HDG8_UP1_Restart.CheckedChanged += new System.EventHandler(this.radioButton19_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP1_AutoLogin, "checkBox_HDG8_UP1_AutoLogin");
			this.checkBox_HDG8_UP1_AutoLogin.Name = "checkBox_HDG8_UP1_AutoLogin";
			this.checkBox_HDG8_UP1_AutoLogin.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP1_AutoLogin.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP1_AdminLogin, "checkBox_HDG8_UP1_AdminLogin");
			this.checkBox_HDG8_UP1_AdminLogin.Name = "checkBox_HDG8_UP1_AdminLogin";
			this.checkBox_HDG8_UP1_AdminLogin.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP1_AdminLogin.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP1_ExecuteCommandLine, "checkBox_HDG8_UP1_ExecuteCommandLine");
			this.checkBox_HDG8_UP1_ExecuteCommandLine.Name = "checkBox_HDG8_UP1_ExecuteCommandLine";
			this.checkBox_HDG8_UP1_ExecuteCommandLine.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.dateTimePicker__HDG8_UP1_Time, "dateTimePicker__HDG8_UP1_Time");
			this.dateTimePicker__HDG8_UP1_Time.Format = DateTimePickerFormat.Custom;
			this.dateTimePicker__HDG8_UP1_Time.Name = "dateTimePicker__HDG8_UP1_Time";
			this.dateTimePicker__HDG8_UP1_Time.ShowUpDown = true;
			this.dateTimePicker__HDG8_UP1_Time.ValueChanged += new System.EventHandler(this.dateTimePicker7_ValueChanged);
			resources.ApplyResources(this.label_HDG8_UP1_ExecuteCommandLine_differentValues, "label_HDG8_UP1_ExecuteCommandLine_differentValues");
			this.label_HDG8_UP1_ExecuteCommandLine_differentValues.ForeColor = SystemColors.InactiveCaption;
			this.label_HDG8_UP1_ExecuteCommandLine_differentValues.Name = "label_HDG8_UP1_ExecuteCommandLine_differentValues";
			resources.ApplyResources(this.radioButton_HDG8_UP1_Shutdown, "radioButton_HDG8_UP1_Shutdown");
			this.radioButton_HDG8_UP1_Shutdown.Name = "radioButton_HDG8_UP1_Shutdown";
			this.radioButton_HDG8_UP1_Shutdown.TabStop = true;
			this.radioButton_HDG8_UP1_Shutdown.UseVisualStyleBackColor = true;
			this.radioButton_HDG8_UP1_Shutdown.CheckedChanged += new System.EventHandler(this.radioButton19_CheckedChanged);
			resources.ApplyResources(this.textBox_HDG8_UP1_CommandLine, "textBox_HDG8_UP1_CommandLine");
			this.textBox_HDG8_UP1_CommandLine.Name = "textBox_HDG8_UP1_CommandLine";
			this.textBox_HDG8_UP1_CommandLine.TextChanged += new System.EventHandler(this.textBox39_TextChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP1_WindowsUpdate, "checkBox_HDG8_UP1_WindowsUpdate");
			this.checkBox_HDG8_UP1_WindowsUpdate.Name = "checkBox_HDG8_UP1_WindowsUpdate";
			this.checkBox_HDG8_UP1_WindowsUpdate.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP1_WindowsUpdate.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			resources.ApplyResources(this.checkBox_HDG8_UP1_WakeOnLAN, "checkBox_HDG8_UP1_WakeOnLAN");
			this.checkBox_HDG8_UP1_WakeOnLAN.Name = "checkBox_HDG8_UP1_WakeOnLAN";
			this.checkBox_HDG8_UP1_WakeOnLAN.UseVisualStyleBackColor = true;
			this.checkBox_HDG8_UP1_WakeOnLAN.CheckStateChanged += new System.EventHandler(this.checkBox84_CheckedChanged);
			this.comboBox_HDG8_UP1_Duration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_HDG8_UP1_Duration, "comboBox_HDG8_UP1_Duration");
			this.comboBox_HDG8_UP1_Duration.FormattingEnabled = true;
            this.comboBox_HDG8_UP1_Duration.Items.AddRange(new object[] {
            resources.GetString("comboBox_HDG8_UP1_Duration.Items"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items1"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items2"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items3"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items4"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items5"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items6"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items7"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items8"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items9"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items10"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items11"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items12"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items13"),
            resources.GetString("comboBox_HDG8_UP1_Duration.Items14")});
			this.comboBox_HDG8_UP1_Duration.Name = "comboBox_HDG8_UP1_Duration";
			this.comboBox_HDG8_UP1_Duration.SelectedIndexChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			this.comboBox_HDG8_UP1_Duration.SelectedValueChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			resources.ApplyResources(this.label_HDG8_UP1_Duration, "label_HDG8_UP1_Duration");
			this.label_HDG8_UP1_Duration.Name = "label_HDG8_UP1_Duration";
			resources.ApplyResources(this.label_HDG8_UP1_Time, "label_HDG8_UP1_Time");
			this.label_HDG8_UP1_Time.Name = "label_HDG8_UP1_Time";
			this.comboBox_HDG8_UP1_Days.BackColor = SystemColors.Window;
			this.comboBox_HDG8_UP1_Days.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.comboBox_HDG8_UP1_Days, "comboBox_HDG8_UP1_Days");
			this.comboBox_HDG8_UP1_Days.FormattingEnabled = true;
            this.comboBox_HDG8_UP1_Days.Items.AddRange(new object[] {
            resources.GetString("comboBox_HDG8_UP1_Days.Items"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items1"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items2"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items3"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items4"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items5"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items6"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items7"),
            resources.GetString("comboBox_HDG8_UP1_Days.Items8")});
			this.comboBox_HDG8_UP1_Days.Name = "comboBox_HDG8_UP1_Days";
			this.comboBox_HDG8_UP1_Days.SelectedIndexChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			this.comboBox_HDG8_UP1_Days.SelectedValueChanged += new System.EventHandler(this.comboBox49_SelectedIndexChanged);
			resources.ApplyResources(this.label_HDG8_UP1_Days, "label_HDG8_UP1_Days");
			this.label_HDG8_UP1_Days.Name = "label_HDG8_UP1_Days";
			checkBoxProperties6.ForeColor = SystemColors.ControlText;
			this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxProperties = checkBoxProperties6;
			this.checkBoxComboBox_HDG8_UP1_Day.DisplayMemberSingleItem = "";
			this.checkBoxComboBox_HDG8_UP1_Day.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.checkBoxComboBox_HDG8_UP1_Day.FormattingEnabled = true;
            this.checkBoxComboBox_HDG8_UP1_Day.Items.AddRange(new object[] {
            resources.GetString("checkBoxComboBox_HDG8_UP1_Day.Items"),
            resources.GetString("checkBoxComboBox_HDG8_UP1_Day.Items1"),
            resources.GetString("checkBoxComboBox_HDG8_UP1_Day.Items2"),
            resources.GetString("checkBoxComboBox_HDG8_UP1_Day.Items3"),
            resources.GetString("checkBoxComboBox_HDG8_UP1_Day.Items4"),
            resources.GetString("checkBoxComboBox_HDG8_UP1_Day.Items5"),
            resources.GetString("checkBoxComboBox_HDG8_UP1_Day.Items6")});
			resources.ApplyResources(this.checkBoxComboBox_HDG8_UP1_Day, "checkBoxComboBox_HDG8_UP1_Day");
			this.checkBoxComboBox_HDG8_UP1_Day.Name = "checkBoxComboBox_HDG8_UP1_Day";
			this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxCheckedChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			this.checkBoxComboBox_HDG8_UP1_Day.SelectedIndexChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			this.checkBoxComboBox_HDG8_UP1_Day.SelectedValueChanged += new System.EventHandler(this.checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged);
			resources.ApplyResources(this.flowLayoutPanel_notify_Tasks8AndHigher, "flowLayoutPanel_notify_Tasks8AndHigher");
			this.flowLayoutPanel_notify_Tasks8AndHigher.Controls.Add(this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101);
			this.flowLayoutPanel_notify_Tasks8AndHigher.Controls.Add(this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive);
			this.flowLayoutPanel_notify_Tasks8AndHigher.Controls.Add(this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld);
			this.flowLayoutPanel_notify_Tasks8AndHigher.Controls.Add(this.panel_notify_Tasks8AndHigher_WarningINiSInstalled);
			this.flowLayoutPanel_notify_Tasks8AndHigher.Controls.Add(this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001);
			this.flowLayoutPanel_notify_Tasks8AndHigher.Name = "flowLayoutPanel_notify_Tasks8AndHigher";
			this.flowLayoutPanel_notify_Tasks8AndHigher.Resize += new System.EventHandler(this.flowLayoutPanel_notify_Tasks8AndHigher_Resize);
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.BackColor = Color.Cornsilk;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.BorderStyle = BorderStyle.FixedSingle;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.Controls.Add(this.label_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101);
			resources.ApplyResources(this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101, "panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101");
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.Name = "panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101";
			resources.ApplyResources(this.label_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101, "label_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101");
			this.label_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.Name = "label_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101";
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive.BackColor = Color.Cornsilk;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive.BorderStyle = BorderStyle.FixedSingle;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive.Controls.Add(this.label_notify_Tasks8AndHigher_WarningHDGUARDactive);
			resources.ApplyResources(this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive, "panel_notify_Tasks8AndHigher_WarningHDGUARDactive");
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive.Name = "panel_notify_Tasks8AndHigher_WarningHDGUARDactive";
			resources.ApplyResources(this.label_notify_Tasks8AndHigher_WarningHDGUARDactive, "label_notify_Tasks8AndHigher_WarningHDGUARDactive");
			this.label_notify_Tasks8AndHigher_WarningHDGUARDactive.Name = "label_notify_Tasks8AndHigher_WarningHDGUARDactive";
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.BackColor = Color.Cornsilk;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.BorderStyle = BorderStyle.FixedSingle;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.Controls.Add(this.label_notify_Tasks8AndHigher_WarningHDGUARDToOld);
			resources.ApplyResources(this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld, "panel_notify_Tasks8AndHigher_WarningHDGUARDToOld");
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.Name = "panel_notify_Tasks8AndHigher_WarningHDGUARDToOld";
			resources.ApplyResources(this.label_notify_Tasks8AndHigher_WarningHDGUARDToOld, "label_notify_Tasks8AndHigher_WarningHDGUARDToOld");
			this.label_notify_Tasks8AndHigher_WarningHDGUARDToOld.Name = "label_notify_Tasks8AndHigher_WarningHDGUARDToOld";
			this.panel_notify_Tasks8AndHigher_WarningINiSInstalled.BackColor = Color.Cornsilk;
			this.panel_notify_Tasks8AndHigher_WarningINiSInstalled.BorderStyle = BorderStyle.FixedSingle;
			this.panel_notify_Tasks8AndHigher_WarningINiSInstalled.Controls.Add(this.label_notify_Tasks8AndHigher_WarningINiSInstalled);
			resources.ApplyResources(this.panel_notify_Tasks8AndHigher_WarningINiSInstalled, "panel_notify_Tasks8AndHigher_WarningINiSInstalled");
			this.panel_notify_Tasks8AndHigher_WarningINiSInstalled.Name = "panel_notify_Tasks8AndHigher_WarningINiSInstalled";
			resources.ApplyResources(this.label_notify_Tasks8AndHigher_WarningINiSInstalled, "label_notify_Tasks8AndHigher_WarningINiSInstalled");
			this.label_notify_Tasks8AndHigher_WarningINiSInstalled.Name = "label_notify_Tasks8AndHigher_WarningINiSInstalled";
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.BackColor = Color.Cornsilk;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.BorderStyle = BorderStyle.FixedSingle;
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.Controls.Add(this.label_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001);
			resources.ApplyResources(this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001, "panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001");
			this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.Name = "panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001";
			resources.ApplyResources(this.label_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001, "label_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001");
			this.label_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.Name = "label_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001";
			resources.ApplyResources(this.tabPage_Extended, "tabPage_Extended");
			this.tabPage_Extended.Controls.Add(this.panel_Extended);
			this.tabPage_Extended.Controls.Add(this.flowLayoutPanel_notify_Extended);
			this.tabPage_Extended.Name = "tabPage_Extended";
			this.tabPage_Extended.UseVisualStyleBackColor = true;
			this.panel_Extended.Controls.Add(this.fixedTabControl_Extended);
			resources.ApplyResources(this.panel_Extended, "panel_Extended");
			this.panel_Extended.Name = "panel_Extended";
			resources.ApplyResources(this.fixedTabControl_Extended, "fixedTabControl_Extended");
			this.fixedTabControl_Extended.Controls.Add(this.tabPage_Screenshot);
			this.fixedTabControl_Extended.Controls.Add(this.tabPage_Inventory);
			this.fixedTabControl_Extended.Multiline = true;
			this.fixedTabControl_Extended.Name = "fixedTabControl_Extended";
			this.fixedTabControl_Extended.SelectedIndex = 0;
			this.tabPage_Screenshot.Controls.Add(this.panel_Screenshot);
			this.tabPage_Screenshot.Controls.Add(this.panel_ScreenshotControls);
			resources.ApplyResources(this.tabPage_Screenshot, "tabPage_Screenshot");
			this.tabPage_Screenshot.Name = "tabPage_Screenshot";
			this.tabPage_Screenshot.UseVisualStyleBackColor = true;
			this.panel_Screenshot.BackColor = Color.Transparent;
			this.panel_Screenshot.Controls.Add(this.pictureBox_Screenshot);
			resources.ApplyResources(this.panel_Screenshot, "panel_Screenshot");
			this.panel_Screenshot.Name = "panel_Screenshot";
			this.pictureBox_Screenshot.BackColor = Color.Transparent;
			resources.ApplyResources(this.pictureBox_Screenshot, "pictureBox_Screenshot");
			this.pictureBox_Screenshot.Name = "pictureBox_Screenshot";
			this.pictureBox_Screenshot.TabStop = false;
			this.panel_ScreenshotControls.Controls.Add(this.panel_ScreenshotControlsBorder);
			this.panel_ScreenshotControls.Controls.Add(this.checkBox_ScreenshotSizeToFit);
			this.panel_ScreenshotControls.Controls.Add(this.button_ScreenshotSave);
			this.panel_ScreenshotControls.Controls.Add(this.button_ScreenshotRefresh);
			resources.ApplyResources(this.panel_ScreenshotControls, "panel_ScreenshotControls");
			this.panel_ScreenshotControls.Name = "panel_ScreenshotControls";
			this.panel_ScreenshotControlsBorder.BorderStyle = BorderStyle.FixedSingle;
			resources.ApplyResources(this.panel_ScreenshotControlsBorder, "panel_ScreenshotControlsBorder");
			this.panel_ScreenshotControlsBorder.Name = "panel_ScreenshotControlsBorder";
			resources.ApplyResources(this.checkBox_ScreenshotSizeToFit, "checkBox_ScreenshotSizeToFit");
			this.checkBox_ScreenshotSizeToFit.Checked = true;
			this.checkBox_ScreenshotSizeToFit.CheckState = CheckState.Checked;
			this.checkBox_ScreenshotSizeToFit.Image = Resource_NewIcons._16x16_SizeToFit;
			this.checkBox_ScreenshotSizeToFit.Name = "checkBox_ScreenshotSizeToFit";
			this.checkBox_ScreenshotSizeToFit.UseVisualStyleBackColor = true;
			this.checkBox_ScreenshotSizeToFit.CheckedChanged += new System.EventHandler(this.checkBox76_CheckedChanged);
			resources.ApplyResources(this.button_ScreenshotSave, "button_ScreenshotSave");
			this.button_ScreenshotSave.Name = "button_ScreenshotSave";
			this.button_ScreenshotSave.UseVisualStyleBackColor = true;
			this.button_ScreenshotSave.Click += new System.EventHandler(this.button23_Click);
			resources.ApplyResources(this.button_ScreenshotRefresh, "button_ScreenshotRefresh");
			this.button_ScreenshotRefresh.Image = Resource_NewIcons._16x16_Refresh;
			this.button_ScreenshotRefresh.Name = "button_ScreenshotRefresh";
			this.button_ScreenshotRefresh.UseVisualStyleBackColor = true;
			this.button_ScreenshotRefresh.Click += new System.EventHandler(this.button21_Click);
			this.tabPage_Inventory.Controls.Add(this.listView_ClientInvertory);
			resources.ApplyResources(this.tabPage_Inventory, "tabPage_Inventory");
			this.tabPage_Inventory.Name = "tabPage_Inventory";
			this.tabPage_Inventory.UseVisualStyleBackColor = true;
            this.listView_ClientInvertory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_ClientInventory_Property,
            this.columnHeader_ClientInventory_Value});
			resources.ApplyResources(this.listView_ClientInvertory, "listView_ClientInvertory");
			this.listView_ClientInvertory.HideSelection = false;
			this.listView_ClientInvertory.Name = "listView_ClientInvertory";
			this.listView_ClientInvertory.UseCompatibleStateImageBehavior = false;
			this.listView_ClientInvertory.View = System.Windows.Forms.View.Details;
			resources.ApplyResources(this.columnHeader_ClientInventory_Property, "columnHeader_ClientInventory_Property");
			resources.ApplyResources(this.columnHeader_ClientInventory_Value, "columnHeader_ClientInventory_Value");
			resources.ApplyResources(this.flowLayoutPanel_notify_Extended, "flowLayoutPanel_notify_Extended");
			this.flowLayoutPanel_notify_Extended.Controls.Add(this.panel_notify_Extended_WarningINiSInstalled);
			this.flowLayoutPanel_notify_Extended.Controls.Add(this.panel_notify_Extended_WarningHDGUARDToOld);
			this.flowLayoutPanel_notify_Extended.Name = "flowLayoutPanel_notify_Extended";
			this.flowLayoutPanel_notify_Extended.Resize += new System.EventHandler(this.flowLayoutPanel_notify_Extended_Resize);
			this.panel_notify_Extended_WarningINiSInstalled.BackColor = Color.Cornsilk;
			this.panel_notify_Extended_WarningINiSInstalled.BorderStyle = BorderStyle.FixedSingle;
			this.panel_notify_Extended_WarningINiSInstalled.Controls.Add(this.label_notify_Extended_WarningINiSInstalled);
			resources.ApplyResources(this.panel_notify_Extended_WarningINiSInstalled, "panel_notify_Extended_WarningINiSInstalled");
			this.panel_notify_Extended_WarningINiSInstalled.Name = "panel_notify_Extended_WarningINiSInstalled";
			resources.ApplyResources(this.label_notify_Extended_WarningINiSInstalled, "label_notify_Extended_WarningINiSInstalled");
			this.label_notify_Extended_WarningINiSInstalled.Name = "label_notify_Extended_WarningINiSInstalled";
			this.panel_notify_Extended_WarningHDGUARDToOld.BackColor = Color.Cornsilk;
			this.panel_notify_Extended_WarningHDGUARDToOld.BorderStyle = BorderStyle.FixedSingle;
			this.panel_notify_Extended_WarningHDGUARDToOld.Controls.Add(this.label_notify_Extended_WarningHDGUARDToOld);
			resources.ApplyResources(this.panel_notify_Extended_WarningHDGUARDToOld, "panel_notify_Extended_WarningHDGUARDToOld");
			this.panel_notify_Extended_WarningHDGUARDToOld.Name = "panel_notify_Extended_WarningHDGUARDToOld";
			resources.ApplyResources(this.label_notify_Extended_WarningHDGUARDToOld, "label_notify_Extended_WarningHDGUARDToOld");
			this.label_notify_Extended_WarningHDGUARDToOld.Name = "label_notify_Extended_WarningHDGUARDToOld";
			this.tabPage_SoftwarePackages.Controls.Add(this.splitContainer_SoftwareDistribution);
			this.tabPage_SoftwarePackages.Controls.Add(this.flowLayoutPanel_notify_SoftwarePackages);
			resources.ApplyResources(this.tabPage_SoftwarePackages, "tabPage_SoftwarePackages");
			this.tabPage_SoftwarePackages.Name = "tabPage_SoftwarePackages";
			this.tabPage_SoftwarePackages.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.splitContainer_SoftwareDistribution, "splitContainer_SoftwareDistribution");
			this.splitContainer_SoftwareDistribution.Name = "splitContainer_SoftwareDistribution";
			this.splitContainer_SoftwareDistribution.Panel1.Controls.Add(this.panel_Software_Installed_Background);
			this.splitContainer_SoftwareDistribution.Panel2.Controls.Add(this.panel_Software_Pending_Background);
			this.panel_Software_Installed_Background.Controls.Add(this.pictureBox_Software_Completed_Wait);
			this.panel_Software_Installed_Background.Controls.Add(this.listView_Software_Installed);
			this.panel_Software_Installed_Background.Controls.Add(this.panel_Software_Installed);
			resources.ApplyResources(this.panel_Software_Installed_Background, "panel_Software_Installed_Background");
			this.panel_Software_Installed_Background.Name = "panel_Software_Installed_Background";
			resources.ApplyResources(this.pictureBox_Software_Completed_Wait, "pictureBox_Software_Completed_Wait");
			this.pictureBox_Software_Completed_Wait.Name = "pictureBox_Software_Completed_Wait";
			this.pictureBox_Software_Completed_Wait.TabStop = false;
            this.listView_Software_Installed.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Software_Installed_Icon,
            this.columnHeader_Software_Installed_Name,
            this.columnHeader_Software_Installed_Action,
            this.columnHeader_Software_Installed_DateTime,
            this.columnHeader_Software_Installed_Clients});
			resources.ApplyResources(this.listView_Software_Installed, "listView_Software_Installed");
			this.listView_Software_Installed.FullRowSelect = true;
			this.listView_Software_Installed.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Software_Installed.HideSelection = false;
			this.listView_Software_Installed.Name = "listView_Software_Installed";
			this.listView_Software_Installed.OwnerDraw = true;
			this.listView_Software_Installed.SmallImageList = this.imageList_ListView_Software;
			this.listView_Software_Installed.UseCompatibleStateImageBehavior = false;
			this.listView_Software_Installed.View = System.Windows.Forms.View.Details;
			this.listView_Software_Installed.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_Software_Pending_DrawColumnHeader);
			this.listView_Software_Installed.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_Software_Pending_DrawItem);
			this.listView_Software_Installed.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_Software_Pending_DrawSubItem);
			this.listView_Software_Installed.SelectedIndexChanged += new System.EventHandler(this.listView_Software_Installed_SelectedIndexChanged);
			this.listView_Software_Installed.DoubleClick += new System.EventHandler(this.pictureBox_Software_Pending_Info_Click);
			this.listView_Software_Installed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listView_Software_Installed_KeyDown);
			this.listView_Software_Installed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listView_Software_Installed_KeyPress);
			this.listView_Software_Installed.Resize += new System.EventHandler(this.listView_Software_Installed_Resize);
			resources.ApplyResources(this.columnHeader_Software_Installed_Icon, "columnHeader_Software_Installed_Icon");
			resources.ApplyResources(this.columnHeader_Software_Installed_Name, "columnHeader_Software_Installed_Name");
			resources.ApplyResources(this.columnHeader_Software_Installed_Action, "columnHeader_Software_Installed_Action");
			resources.ApplyResources(this.columnHeader_Software_Installed_DateTime, "columnHeader_Software_Installed_DateTime");
			resources.ApplyResources(this.columnHeader_Software_Installed_Clients, "columnHeader_Software_Installed_Clients");
			this.imageList_ListView_Software.ColorDepth = ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imageList_ListView_Software, "imageList_ListView_Software");
			this.imageList_ListView_Software.TransparentColor = Color.Transparent;
			this.panel_Software_Installed.Controls.Add(this.pictureBox_Software_Installed_ReportError);
			this.panel_Software_Installed.Controls.Add(this.pictureBox_Software_Installed_DeleteHistory);
			this.panel_Software_Installed.Controls.Add(this.pictureBox_Software_Installed_Info);
			this.panel_Software_Installed.Controls.Add(this.pictureBox_Software_Installed_Uninstall);
			this.panel_Software_Installed.Controls.Add(this.label_Software_Installed);
			resources.ApplyResources(this.panel_Software_Installed, "panel_Software_Installed");
			this.panel_Software_Installed.Name = "panel_Software_Installed";
			resources.ApplyResources(this.pictureBox_Software_Installed_ReportError, "pictureBox_Software_Installed_ReportError");
			this.pictureBox_Software_Installed_ReportError.Image = Resource_NewIcons._20x20_Softwareverteilung_report;
			this.pictureBox_Software_Installed_ReportError.Name = "pictureBox_Software_Installed_ReportError";
			this.pictureBox_Software_Installed_ReportError.TabStop = false;
			this.pictureBox_Software_Installed_ReportError.Click += new System.EventHandler(this.pictureBox_Software_Installed_ReportError_Click);
			this.pictureBox_Software_Installed_ReportError.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
			this.pictureBox_Software_Installed_ReportError.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
			resources.ApplyResources(this.pictureBox_Software_Installed_DeleteHistory, "pictureBox_Software_Installed_DeleteHistory");
			this.pictureBox_Software_Installed_DeleteHistory.Image = Resource_NewIcons._20x20_Softwareverteilung_Trash_blue;
			this.pictureBox_Software_Installed_DeleteHistory.Name = "pictureBox_Software_Installed_DeleteHistory";
			this.pictureBox_Software_Installed_DeleteHistory.TabStop = false;
			this.pictureBox_Software_Installed_DeleteHistory.Click += new System.EventHandler(this.pictureBox_Software_Pending_Delete_Click);
			this.pictureBox_Software_Installed_DeleteHistory.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
			this.pictureBox_Software_Installed_DeleteHistory.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
			resources.ApplyResources(this.pictureBox_Software_Installed_Info, "pictureBox_Software_Installed_Info");
			this.pictureBox_Software_Installed_Info.Name = "pictureBox_Software_Installed_Info";
			this.pictureBox_Software_Installed_Info.TabStop = false;
			this.pictureBox_Software_Installed_Info.Click += new System.EventHandler(this.pictureBox_Software_Pending_Info_Click);
			this.pictureBox_Software_Installed_Info.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
			this.pictureBox_Software_Installed_Info.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
			resources.ApplyResources(this.pictureBox_Software_Installed_Uninstall, "pictureBox_Software_Installed_Uninstall");
			this.pictureBox_Software_Installed_Uninstall.Image = Resource_NewIcons._20x20_Softwareverteilung_uninstall_blue;
			this.pictureBox_Software_Installed_Uninstall.Name = "pictureBox_Software_Installed_Uninstall";
			this.pictureBox_Software_Installed_Uninstall.TabStop = false;
			this.pictureBox_Software_Installed_Uninstall.Click += new System.EventHandler(this.pictureBox_Software_Installed_Delete_Click);
			this.pictureBox_Software_Installed_Uninstall.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
			this.pictureBox_Software_Installed_Uninstall.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
			resources.ApplyResources(this.label_Software_Installed, "label_Software_Installed");
			this.label_Software_Installed.Name = "label_Software_Installed";
			this.panel_Software_Pending_Background.Controls.Add(this.pictureBox_Software_Pending_Wait);
			this.panel_Software_Pending_Background.Controls.Add(this.listView_Software_Pending);
			this.panel_Software_Pending_Background.Controls.Add(this.panel_Software_Pending);
			resources.ApplyResources(this.panel_Software_Pending_Background, "panel_Software_Pending_Background");
			this.panel_Software_Pending_Background.Name = "panel_Software_Pending_Background";
			resources.ApplyResources(this.pictureBox_Software_Pending_Wait, "pictureBox_Software_Pending_Wait");
			this.pictureBox_Software_Pending_Wait.Name = "pictureBox_Software_Pending_Wait";
			this.pictureBox_Software_Pending_Wait.TabStop = false;
            this.listView_Software_Pending.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Software_Pending_Icon,
            this.columnHeader_Software_Pending_Name,
            this.columnHeader_Software_Pending_Action,
            this.columnHeader_Software_Pending_DateTime,
            this.columnHeader_Software_Pending_Clients,
            this.columnHeader_Software_Pending_CurrentProgress});
			resources.ApplyResources(this.listView_Software_Pending, "listView_Software_Pending");
			this.listView_Software_Pending.FullRowSelect = true;
			this.listView_Software_Pending.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Software_Pending.HideSelection = false;
			this.listView_Software_Pending.MultiSelect = false;
			this.listView_Software_Pending.Name = "listView_Software_Pending";
			this.listView_Software_Pending.OwnerDraw = true;
			this.listView_Software_Pending.SmallImageList = this.imageList_ListView_Software;
			this.listView_Software_Pending.UseCompatibleStateImageBehavior = false;
			this.listView_Software_Pending.View = System.Windows.Forms.View.Details;
			this.listView_Software_Pending.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_Software_Pending_DrawColumnHeader);
			this.listView_Software_Pending.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_Software_Pending_DrawItem);
			this.listView_Software_Pending.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.listView_Software_Pending_DrawSubItem);
			this.listView_Software_Pending.SelectedIndexChanged += new System.EventHandler(this.listView_Software_Pending_SelectedIndexChanged);
		}
	}
}
