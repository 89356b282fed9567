/*
 * Merges one client's HDG8 update-schedule settings into the form's shared editing controls, so
 * that several selected clients can be shown at once in the same three update-period panels. The
 * method first asks ClientStillShowing whether the named client is still displayed, and does
 * nothing if it is not. Each control's Tag carries state across calls: a null Tag marks a control
 * that no client has filled yet, and the first call stores a reference value there. Later calls
 * compare each client against those references and raise the matching differentValues labels,
 * which then stay visible. All values are read and compared before the Tags are written at the
 * end, and that order is what keeps the comparison meaningful.
 */
#region Using

using HDMShare;

using System;


using Timer = System.Windows.Forms.Timer;
using System.Windows.Forms;
using System.Threading;

#endregion

namespace HDMaster
{
	#region HDMasterMainForm
	public partial class HDMasterMainForm : Form
	{
		#region Überarbeitung 
		/// <summary>
		/// Fills or checks the controls of the three update periods (Period1 to Period3 of
		/// ScheduleSet) and the shared login fields from inClientTaskStrk. It is meant to be called
		/// once per shown client. While the Tags are still null, a call sets the controls directly;
		/// each later call only merges check states and flags differences. inOldPackage is a value
		/// parameter, so widening it below does not affect the caller.
		/// </summary>
		private void CheckClientStillShowAndShowTaskData(string inName, ClientScheduleConfigHdg8 inClientTaskStrk, bool inOldPackage)
		{
			// ClientStillShowing supplies the client record, and the bAllClients result is not
			// read here. If the client is no longer shown, the incoming data is dropped without
			// touching any control.
			if (ClientStillShowing(inName, out ClientStrk lClientStrk, out bool bAllClients))
			{
				// An offline client is treated like an old package, so its data is still shown but
				// it can never unlock the period checkboxes below.
				inOldPackage = inOldPackage || !lClientStrk.Online;
				// The checkboxes are enabled only for an inactive, online client on the current
				// package. In every other case they keep whatever Enabled value they already had,
				// so one qualifying client is enough to leave them enabled.
				if (!lClientStrk.Active && !inOldPackage)
				{
					this.checkBox_HDG8_UpdatePeriod1_active.Enabled = true;
					this.checkBox_HDG8_UpdatePeriod2_active.Enabled = true;
					this.checkBox_HDG8_UpdatePeriod3_active.Enabled = true;
				}


				// A period counts as active when its Period value is nonzero. MakeCheckState
				// receives the box's current state, this client's value, and a flag that is true
				// only while Tag is still null. The Tag is filled with the CheckState at the end
				// of this method, so from the second client on the flag is false.
				this.checkBox_HDG8_UpdatePeriod1_active.CheckState = this.MakeCheckState(this.checkBox_HDG8_UpdatePeriod1_active.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].Period != 0, this.checkBox_HDG8_UpdatePeriod1_active.Tag == null);
				this.checkBox_HDG8_UpdatePeriod2_active.CheckState = this.MakeCheckState(this.checkBox_HDG8_UpdatePeriod2_active.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].Period != 0, this.checkBox_HDG8_UpdatePeriod2_active.Tag == null);
				this.checkBox_HDG8_UpdatePeriod3_active.CheckState = this.MakeCheckState(this.checkBox_HDG8_UpdatePeriod3_active.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].Period != 0, this.checkBox_HDG8_UpdatePeriod3_active.Tag == null);


				//**** DayCombobox with SelectedIndex for repeated Execution in UpdatePeriod 1
				int days = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].Period;
				// Maps the repeat interval of period 1 onto the combo entries: 2 goes to index 0,
				// 4 to 9 go to indexes 1 to 6, and 3 comes last at index 7. For example, Period 6
				// selects index 3. Any other value, such as 0 for an inactive period, matches no
				// case and leaves SelectedIndex as it was. The combo is passed again further down
				// to CheckTaskComboBoxs, together with the result of GetTaskDayComboBoxSollIndex.
				switch (days)
				{
					case 2:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 0;
						break;
					case 4:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 1;
						break;
					case 5:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 2;
						break;
					case 6:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 3;
						break;
					case 7:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 4;
						break;
					case 8:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 5;
						break;
					case 9:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 6;
						break;
					case 3:
						this.comboBox_HDG8_UP1_Days.SelectedIndex = 7;
						break;
				}
				//**** DayCombobox with SelectedIndex for repeated Execution in UpdatePeriod 2
				int days2 = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].Period;
				// Uses the same mapping as period 1, applied to the period 2 combo. The three
				// switches must stay in step with each other and with the order of the combo
				// items.
				switch (days2)
				{
					case 2:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 0;
						break;
					case 4:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 1;
						break;
					case 5:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 2;
						break;
					case 6:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 3;
						break;
					case 7:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 4;
						break;
					case 8:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 5;
						break;
					case 9:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 6;
						break;
					case 3:
						this.comboBox_HDG8_UP2_Days.SelectedIndex = 7;
						break;
				}
				//**** DayCombobox with SelectedIndex for repeated Execution in UpdatePeriod 3
				int days3 = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].Period;
				// Uses the same mapping for period 3. For example, Period 9 selects index 6, while
				// Period 1 changes nothing.
				switch (days3)
				{
					case 2:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 0;
						break;
					case 4:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 1;
						break;
					case 5:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 2;
						break;
					case 6:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 3;
						break;
					case 7:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 4;
						break;
					case 8:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 5;
						break;
					case 9:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 6;
						break;
					case 3:
						this.comboBox_HDG8_UP3_Days.SelectedIndex = 7;
						break;
				}

				// The start time is written only while the picker's Tag is null, that is, for the
				// first client. It uses today's date with the period's Hour and Minute and zero
				// seconds, so Hour 22 and Minute 30 give today at 22:30:00. Later clients leave
				// the picker alone and are compared against the stored Tag further down.
				if (this.dateTimePicker__HDG8_UP1_Time.Tag == null)
				{
					this.dateTimePicker__HDG8_UP1_Time.Value = new DateTime(
						DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
						inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].Hour, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].Minute, 0);
				}
				if (this.dateTimePicker__HDG8_UP2_Time.Tag == null)
				{
					this.dateTimePicker__HDG8_UP2_Time.Value = new DateTime(
						DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
						inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].Hour, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].Minute, 0);
				}
				if (this.dateTimePicker__HDG8_UP3_Time.Tag == null)
				{
					this.dateTimePicker__HDG8_UP3_Time.Value = new DateTime(
						DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day,
						inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].Hour, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].Minute, 0);
				}

				// The Windows update flags of each period go through the same MakeCheckState merge
				// as the active checkboxes.
				this.checkBox_HDG8_UP1_WindowsUpdate.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_WindowsUpdate.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].DoWindowsUpdate, this.checkBox_HDG8_UP1_WindowsUpdate.Tag == null);
				this.checkBox_HDG8_UP2_WindowsUpdate.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_WindowsUpdate.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].DoWindowsUpdate, this.checkBox_HDG8_UP2_WindowsUpdate.Tag == null);
				this.checkBox_HDG8_UP3_WindowsUpdate.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_WindowsUpdate.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].DoWindowsUpdate, this.checkBox_HDG8_UP3_WindowsUpdate.Tag == null);



				// The execute-command-line flags are merged the same way, before the text boxes
				// below read their state.
				this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].ExecuteCommandLine, this.checkBox_HDG8_UP1_ExecuteCommandLine.Tag == null);
				this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].ExecuteCommandLine, this.checkBox_HDG8_UP2_ExecuteCommandLine.Tag == null);
				this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].ExecuteCommandLine, this.checkBox_HDG8_UP3_ExecuteCommandLine.Tag == null);

				// The command line text box stays editable while its checkbox is Checked or
				// Indeterminate, so mixed values across clients still allow editing; only
				// Unchecked disables it. These lines must follow the MakeCheckState calls so that
				// they read the merged state.
				this.textBox_HDG8_UP1_CommandLine.Enabled = this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState != CheckState.Unchecked;
				this.textBox_HDG8_UP2_CommandLine.Enabled = this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState != CheckState.Unchecked;
				this.textBox_HDG8_UP3_CommandLine.Enabled = this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState != CheckState.Unchecked;

				// The Shutdown and Restart radio buttons are set as a complementary pair from
				// RestartAtEnd and are overwritten on every call, so the last client shown wins.
				// Differences between clients are reported through the Restart label and its Tag
				// instead.
				this.radioButton_HDG8_UP1_Shutdown.Checked = !inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].RestartAtEnd;
				this.radioButton_HDG8_UP1_Restart.Checked = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].RestartAtEnd;

				this.radioButton_HDG8_UP2_Shutdown.Checked = !inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].RestartAtEnd;
				this.radioButton_HDG8_UP2_Restart.Checked = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].RestartAtEnd;

				this.radioButton_HDG8_UP3_Shutdown.Checked = !inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].RestartAtEnd;
				this.radioButton_HDG8_UP3_Restart.Checked = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].RestartAtEnd;

				// A null or empty command line leaves the text box unchanged, so a client without
				// a command line does not wipe text that an earlier client put there.
				if (inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].CommandLine != null &&
					inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].CommandLine.Length > 0)
				{
					this.textBox_HDG8_UP1_CommandLine.Text = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].CommandLine;
				}

				if (inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].CommandLine != null &&
					inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].CommandLine.Length > 0)
				{
					this.textBox_HDG8_UP2_CommandLine.Text = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].CommandLine;
				}

				if (inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].CommandLine != null &&
					inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].CommandLine.Length > 0)
				{
					this.textBox_HDG8_UP3_CommandLine.Text = inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].CommandLine;
				}


				//****************************************************************//
				//*** ComboBox Days for the three different UpdatePeriods with Index and control of different values (SelectedIndex)
				//*** Index for Update 1 
				this.CheckTaskComboBoxs(this.comboBox_HDG8_UP1_Days, this.GetTaskDayComboBoxSollIndex(inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1]));
				//*** Index for Update 2 
				this.CheckTaskComboBoxs(this.comboBox_HDG8_UP2_Days, this.GetTaskDayComboBoxSollIndex(inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2]));
				//*** Index for Update 3 
				this.CheckTaskComboBoxs(this.comboBox_HDG8_UP3_Days, this.GetTaskDayComboBoxSollIndex(inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3]));


				//****************************************************************//
				//*** ComboBox Duration with Index and control of different values
				//*** Update 1
				this.CheckTaskComboBoxs(this.comboBox_HDG8_UP1_Duration, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].Duration);
				//*** Update 2 
				this.CheckTaskComboBoxs(this.comboBox_HDG8_UP2_Duration, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].Duration);
				//*** Update 3 
				this.CheckTaskComboBoxs(this.comboBox_HDG8_UP3_Duration, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].Duration);


				// The admin login and auto login flags of each period are merged with the same
				// MakeCheckState rule, unlike the duration and day combos above, which go through
				// CheckTaskComboBoxs.
				this.checkBox_HDG8_UP1_AdminLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_AdminLogin.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].AllowLogin, this.checkBox_HDG8_UP1_AdminLogin.Tag == null);
				this.checkBox_HDG8_UP2_AdminLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_AdminLogin.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].AllowLogin, this.checkBox_HDG8_UP2_AdminLogin.Tag == null);
				this.checkBox_HDG8_UP3_AdminLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_AdminLogin.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].AllowLogin, this.checkBox_HDG8_UP3_AdminLogin.Tag == null);
				this.checkBox_HDG8_UP1_AutoLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_AutoLogin.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].AutoLogin, this.checkBox_HDG8_UP1_AutoLogin.Tag == null);
				this.checkBox_HDG8_UP2_AutoLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_AutoLogin.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].AutoLogin, this.checkBox_HDG8_UP2_AutoLogin.Tag == null);
				this.checkBox_HDG8_UP3_AutoLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_AutoLogin.CheckState, inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].AutoLogin, this.checkBox_HDG8_UP3_AutoLogin.Tag == null);


				// The credential fields are shared by all three periods and follow the command
				// line rule: only non-empty values overwrite the text, so a blank value in a later
				// client keeps the earlier one.
				if (inClientTaskStrk.AdminName != null &&
					inClientTaskStrk.AdminName.Length > 0)
				{
					this.textBox_HDG8_UpdatePeriod_AdminName.Text = inClientTaskStrk.AdminName;
				}

				if (inClientTaskStrk.UserName != null &&
					inClientTaskStrk.UserName.Length > 0)
				{
					this.textBox_HDG8_UpdatePeriod_UserName.Text = inClientTaskStrk.UserName;
				}

				if (inClientTaskStrk.UserPass != null &&
					inClientTaskStrk.UserPass.Length > 0)
				{
					this.textBox_HDG8_UpdatePeriod_UserPWD.Text = inClientTaskStrk.UserPass;
				}

				if (inClientTaskStrk.UserDomain != null &&
					inClientTaskStrk.UserDomain.Length > 0)
				{
					this.textBox_HDG8_UpdatePeriod_UserDomain.Text = inClientTaskStrk.UserDomain;
				}



				// The leading OR keeps the label visible once it has been raised. It is raised
				// when the picker's Tag holds a DateTime whose hour or minute differs from this
				// client's period 1 time; seconds and date are ignored. For example, a Tag of
				// 06:15 against a client set to 6:45 shows the label. On the first call the Tag is
				// still null, so nothing is compared.
				this.label_HDG8_UP1_Time_differentValues.Visible = this.label_HDG8_UP1_Time_differentValues.Visible ||
					(
						this.dateTimePicker__HDG8_UP1_Time.Tag != null &&
						this.dateTimePicker__HDG8_UP1_Time.Tag.GetType() == typeof(DateTime) &&
						(((DateTime)this.dateTimePicker__HDG8_UP1_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].Hour ||
						((DateTime)this.dateTimePicker__HDG8_UP1_Time.Tag).Minute != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].Minute));
				// Applies the same sticky comparison to the period 2 time.
				this.label_HDG8_UP2_Time_differentValues.Visible = this.label_HDG8_UP2_Time_differentValues.Visible ||
					(
						this.dateTimePicker__HDG8_UP2_Time.Tag != null &&
						this.dateTimePicker__HDG8_UP2_Time.Tag.GetType() == typeof(DateTime) &&
						(((DateTime)this.dateTimePicker__HDG8_UP2_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].Hour ||
						((DateTime)this.dateTimePicker__HDG8_UP2_Time.Tag).Minute != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].Minute));
				// Applies the same sticky comparison to the period 3 time.
				this.label_HDG8_UP3_Time_differentValues.Visible = this.label_HDG8_UP3_Time_differentValues.Visible ||
					(
						this.dateTimePicker__HDG8_UP3_Time.Tag != null &&
						this.dateTimePicker__HDG8_UP3_Time.Tag.GetType() == typeof(DateTime) &&
						(((DateTime)this.dateTimePicker__HDG8_UP3_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].Hour ||
						((DateTime)this.dateTimePicker__HDG8_UP3_Time.Tag).Minute != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].Minute));
				// The Restart Tag holds the Checked value left by the first client, and a later
				// client whose RestartAtEnd differs raises the label. The type check guards the
				// unboxing cast, which would throw if Tag held anything other than a bool.
				this.label_HDG8_UP1_Restart_differentValues.Visible = this.label_HDG8_UP1_Restart_differentValues.Visible ||
					(
						this.radioButton_HDG8_UP1_Restart.Tag != null &&
						this.radioButton_HDG8_UP1_Restart.Tag.GetType() == typeof(bool) &&
						(bool)this.radioButton_HDG8_UP1_Restart.Tag != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].RestartAtEnd);
				this.label_HDG8_UP2_Restart_differentValues.Visible = this.label_HDG8_UP2_Restart_differentValues.Visible ||
					(
						this.radioButton_HDG8_UP2_Restart.Tag != null &&
						this.radioButton_HDG8_UP2_Restart.Tag.GetType() == typeof(bool) &&
						(bool)this.radioButton_HDG8_UP2_Restart.Tag != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].RestartAtEnd);
				this.label_HDG8_UP3_Restart_differentValues.Visible = this.label_HDG8_UP3_Restart_differentValues.Visible ||
					(
						this.radioButton_HDG8_UP3_Restart.Tag != null &&
						this.radioButton_HDG8_UP3_Restart.Tag.GetType() == typeof(bool) &&
						(bool)this.radioButton_HDG8_UP3_Restart.Tag != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].RestartAtEnd);
				// Compares the text remembered in Tag with this client's command line using string
				// value equality. After the first call the Tag holds the box's text, which may be
				// text already in the box if that client's command line was empty. A null command
				// line never equals the non-null string Tag.
				this.label_HDG8_UP1_ExecuteCommandLine_differentValues.Visible = this.label_HDG8_UP1_ExecuteCommandLine_differentValues.Visible ||
					(
						this.textBox_HDG8_UP1_CommandLine.Tag != null &&
						this.textBox_HDG8_UP1_CommandLine.Tag.GetType() == typeof(string) &&
						(string)this.textBox_HDG8_UP1_CommandLine.Tag != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period1].CommandLine);
				this.label_HDG8_UP2_ExecuteCommandLine_differentValues.Visible = this.label_HDG8_UP2_ExecuteCommandLine_differentValues.Visible ||
					(
						this.textBox_HDG8_UP2_CommandLine.Tag != null &&
						this.textBox_HDG8_UP2_CommandLine.Tag.GetType() == typeof(string) &&
						(string)this.textBox_HDG8_UP2_CommandLine.Tag != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period2].CommandLine);
				this.label_HDG8_UP3_ExecuteCommandLine_differentValues.Visible = this.label_HDG8_UP3_ExecuteCommandLine_differentValues.Visible ||
					(
						this.textBox_HDG8_UP3_CommandLine.Tag != null &&
						this.textBox_HDG8_UP3_CommandLine.Tag.GetType() == typeof(string) &&
						(string)this.textBox_HDG8_UP3_CommandLine.Tag != inClientTaskStrk.ScheduleSet[(int)UpdatePeriodIndexEnum.Period3].CommandLine);
				// The four credential labels use the same sticky comparison, each against the text
				// stored in its own box's Tag.
				this.label_HDG8_UpdatePeriod_AdminName_differentValue.Visible = this.label_HDG8_UpdatePeriod_AdminName_differentValue.Visible ||
					(
						this.textBox_HDG8_UpdatePeriod_AdminName.Tag != null &&
						this.textBox_HDG8_UpdatePeriod_AdminName.Tag.GetType() == typeof(string) &&
						(string)this.textBox_HDG8_UpdatePeriod_AdminName.Tag != inClientTaskStrk.AdminName);
				this.label_HDG8_UpdatePeriod_UserName_differentValue.Visible = this.label_HDG8_UpdatePeriod_UserName_differentValue.Visible ||
					(
						this.textBox_HDG8_UpdatePeriod_UserName.Tag != null &&
						this.textBox_HDG8_UpdatePeriod_UserName.Tag.GetType() == typeof(string) &&
						(string)this.textBox_HDG8_UpdatePeriod_UserName.Tag != inClientTaskStrk.UserName);
				this.label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible = this.label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible ||
					(
						this.textBox_HDG8_UpdatePeriod_UserPWD.Tag != null &&
						this.textBox_HDG8_UpdatePeriod_UserPWD.Tag.GetType() == typeof(string) &&
						(string)this.textBox_HDG8_UpdatePeriod_UserPWD.Tag != inClientTaskStrk.UserPass);
				this.label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible = this.label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible ||
					(
						this.textBox_HDG8_UpdatePeriod_UserDomain.Tag != null &&
						this.textBox_HDG8_UpdatePeriod_UserDomain.Tag.GetType() == typeof(string) &&
						(string)this.textBox_HDG8_UpdatePeriod_UserDomain.Tag != inClientTaskStrk.UserDomain);
				// The shared hint is recomputed from the four credential labels rather than ORed
				// with its own previous state, so it shows exactly when any of them is visible.
				this.label_HDG8_UpdatePeriod_differentValuesHint.Visible = this.label_HDG8_UpdatePeriod_AdminName_differentValue.Visible ||
					this.label_HDG8_UpdatePeriod_UserName_differentValue.Visible ||
					this.label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible ||
					this.label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible;


				// These Tags are overwritten with the merged CheckState on every call, not only
				// the first. That makes them non-null from now on, which turns off the Tag-null
				// flag that MakeCheckState receives for later clients. They must stay after the
				// merge above.
				this.checkBox_HDG8_UP1_AutoLogin.Tag = this.checkBox_HDG8_UP1_AutoLogin.CheckState;
				this.checkBox_HDG8_UP2_AutoLogin.Tag = this.checkBox_HDG8_UP2_AutoLogin.CheckState;
				this.checkBox_HDG8_UP3_AutoLogin.Tag = this.checkBox_HDG8_UP3_AutoLogin.CheckState;


				// Stores the active-period states in the same way, so that the next client's
				// MakeCheckState call is no longer treated as the first.
				this.checkBox_HDG8_UpdatePeriod1_active.Tag = this.checkBox_HDG8_UpdatePeriod1_active.CheckState;
				this.checkBox_HDG8_UpdatePeriod2_active.Tag = this.checkBox_HDG8_UpdatePeriod2_active.CheckState;
				this.checkBox_HDG8_UpdatePeriod3_active.Tag = this.checkBox_HDG8_UpdatePeriod3_active.CheckState;

				this.checkBox_HDG8_UP1_WindowsUpdate.Tag = this.checkBox_HDG8_UP1_WindowsUpdate.CheckState;
				this.checkBox_HDG8_UP2_WindowsUpdate.Tag = this.checkBox_HDG8_UP2_WindowsUpdate.CheckState;
				this.checkBox_HDG8_UP3_WindowsUpdate.Tag = this.checkBox_HDG8_UP3_WindowsUpdate.CheckState;


				this.checkBox_HDG8_UP1_ExecuteCommandLine.Tag = this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState;
				this.checkBox_HDG8_UP2_ExecuteCommandLine.Tag = this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState;
				this.checkBox_HDG8_UP3_ExecuteCommandLine.Tag = this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState;


				this.checkBox_HDG8_UP1_AdminLogin.Tag = this.checkBox_HDG8_UP1_AdminLogin.CheckState;
				this.checkBox_HDG8_UP2_AdminLogin.Tag = this.checkBox_HDG8_UP2_AdminLogin.CheckState;
				this.checkBox_HDG8_UP3_AdminLogin.Tag = this.checkBox_HDG8_UP3_AdminLogin.CheckState;

				// Each combo Tag records the SelectedIndex after every call, which is -1 when
				// nothing is selected. Like the checkbox Tags, these are refreshed each time.
				this.comboBox_HDG8_UP2_Duration.Tag = this.comboBox_HDG8_UP2_Duration.SelectedIndex;
				this.comboBox_HDG8_UP2_Days.Tag = this.comboBox_HDG8_UP2_Days.SelectedIndex;

				this.comboBox_HDG8_UP3_Duration.Tag = this.comboBox_HDG8_UP3_Duration.SelectedIndex;
				this.comboBox_HDG8_UP3_Days.Tag = this.comboBox_HDG8_UP3_Days.SelectedIndex;

				this.comboBox_HDG8_UP1_Duration.Tag = this.comboBox_HDG8_UP1_Duration.SelectedIndex;
				this.comboBox_HDG8_UP1_Days.Tag = this.comboBox_HDG8_UP1_Days.SelectedIndex;


				// The radio, text and time Tags are set only once, while still null, so they keep
				// the first client's values as the reference for the differentValues checks above.
				// Overwriting them on each call would compare each client only against the
				// previous one.
				if (this.radioButton_HDG8_UP1_Restart.Tag == null)
				{
					this.radioButton_HDG8_UP1_Restart.Tag = this.radioButton_HDG8_UP1_Restart.Checked;
				}

				if (this.radioButton_HDG8_UP2_Restart.Tag == null)
				{
					this.radioButton_HDG8_UP2_Restart.Tag = this.radioButton_HDG8_UP2_Restart.Checked;
				}

				if (this.radioButton_HDG8_UP3_Restart.Tag == null)
				{
					this.radioButton_HDG8_UP3_Restart.Tag = this.radioButton_HDG8_UP3_Restart.Checked;
				}

				// Stores the command line text as it stands after this call. For the first client
				// this is its own command line or, if that was empty, whatever text the box
				// already held.
				if (this.textBox_HDG8_UP1_CommandLine.Tag == null)
				{
					this.textBox_HDG8_UP1_CommandLine.Tag = this.textBox_HDG8_UP1_CommandLine.Text;
				}

				if (this.textBox_HDG8_UP2_CommandLine.Tag == null)
				{
					this.textBox_HDG8_UP2_CommandLine.Tag = this.textBox_HDG8_UP2_CommandLine.Text;
				}

				if (textBox_HDG8_UP3_CommandLine.Tag == null)
				{
					this.textBox_HDG8_UP3_CommandLine.Tag = this.textBox_HDG8_UP3_CommandLine.Text;
				}

				// The credential Tags are captured the same way, once, from the text now in each
				// box.
				if (this.textBox_HDG8_UpdatePeriod_AdminName.Tag == null)
				{
					this.textBox_HDG8_UpdatePeriod_AdminName.Tag = this.textBox_HDG8_UpdatePeriod_AdminName.Text;
				}

				if (this.textBox_HDG8_UpdatePeriod_UserDomain.Tag == null)
				{
					this.textBox_HDG8_UpdatePeriod_UserDomain.Tag = this.textBox_HDG8_UpdatePeriod_UserDomain.Text;
				}

				if (this.textBox_HDG8_UpdatePeriod_UserPWD.Tag == null)
				{
					this.textBox_HDG8_UpdatePeriod_UserPWD.Tag = this.textBox_HDG8_UpdatePeriod_UserPWD.Text;
				}

				if (this.textBox_HDG8_UpdatePeriod_UserName.Tag == null)
				{
					this.textBox_HDG8_UpdatePeriod_UserName.Tag = this.textBox_HDG8_UpdatePeriod_UserName.Text;
				}

				// The time Tag stores the full DateTime set above, but only its Hour and Minute
				// are compared later.
				if (this.dateTimePicker__HDG8_UP1_Time.Tag == null)
				{
					this.dateTimePicker__HDG8_UP1_Time.Tag = this.dateTimePicker__HDG8_UP1_Time.Value;
				}

				if (this.dateTimePicker__HDG8_UP2_Time.Tag == null)
				{
					this.dateTimePicker__HDG8_UP2_Time.Tag = this.dateTimePicker__HDG8_UP2_Time.Value;
				}

				if (this.dateTimePicker__HDG8_UP3_Time.Tag == null)
				{
					this.dateTimePicker__HDG8_UP3_Time.Tag = this.dateTimePicker__HDG8_UP3_Time.Value;
				}
			}
		}
		#endregion

	}

	#endregion

}
