/*
 * Loads one client's schedule configuration into the HDG8 update-period controls of the main form:
 * three update periods plus shared login credentials. This happens only while ClientStillShowing
 * reports the client as still on display. Most controls keep a baseline in their Tag. A call that
 * finds a field's Tag empty writes the schedule into it, and the end of the method records
 * baselines. Later calls for an unchanged client leave those fields alone and instead turn on
 * "different values" labels where the schedule disagrees with the baseline. A changed client makes
 * the schedule overwrite the controls again, and an old package or offline client skips enabling,
 * handler calls and baseline recording.
 */
using HDMShare;
using Microsoft.Win32;
using System;
using System.Management;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Formatters.Binary;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using HDMShare;
using System.Resources;
using MiriLia;
using Newtonsoft.Json;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web.UI.WebControls;

namespace HDMaster
{
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// ScheduleSet is read at indices 0, 1 and 2 without a bounds check, so it must hold at
        /// least three entries or an exception is thrown. inName is only passed on to
        /// ClientStillShowing. inOldPackage is a value parameter, so widening it below does not
        /// reach the caller.
        /// </summary>
        private void CheckClientStillShowAndShowTaskData(string inName, ClientScheduleConfigHdg11 inClientTaskStrk, bool inOldPackage)
        {
            // Both values come out of ClientStillShowing. ClientChanged is used throughout as the
            // switch between overwriting controls with the schedule and comparing the schedule
            // with their stored baselines.
            ClientStrk ClientStill;
            bool ClientChanged;
            // When ClientStillShowing returns false the method does nothing, and no control, tag
            // or label is touched.
            if (ClientStillShowing(inName, out ClientStill, out ClientChanged))
            {
                // An offline client is handled like an old package. Example: inOldPackage false
                // with Online false gives true. From here on that blocks enabling the period
                // boxes, tagging the group boxes, invoking the period handler and recording
                // baselines.
                inOldPackage = inOldPackage || !ClientStill.Online;
                if (!inOldPackage)
                {
                    // When inOldPackage is true these checkboxes keep whatever Enabled state they
                    // already had.
                    this.checkBox_HDG8_UpdatePeriod1_active.Enabled = true;
                    this.checkBox_HDG8_UpdatePeriod2_active.Enabled = true;
                    this.checkBox_HDG8_UpdatePeriod3_active.Enabled = true;
                }
                if (!inOldPackage)
                {
                    // Each period group box carries its own schedule entry in Tag: index 0 for
                    // period 1, 1 for period 2, 2 for period 3. These tags are replaced on every
                    // non-old call, unlike the null-guarded baseline tags at the end.
                    this.groupBox_HDG8_UpdatePeriod1.Tag = inClientTaskStrk.ScheduleSet[0];
                    this.groupBox_HDG8_UpdatePeriod2.Tag = inClientTaskStrk.ScheduleSet[1];
                    this.groupBox_HDG8_UpdatePeriod3.Tag = inClientTaskStrk.ScheduleSet[2];
                }
                // These flags must be taken before MakeCheckState overwrites the check states.
                // Each is true when the period box is Checked or Indeterminate while its group box
                // is still disabled.
                bool hdg8PeriodOne = this.checkBox_HDG8_UpdatePeriod1_active.CheckState != CheckState.Unchecked && !this.groupBox_HDG8_UpdatePeriod1.Enabled;
                bool hdg8PeriodTwo = this.checkBox_HDG8_UpdatePeriod2_active.CheckState != CheckState.Unchecked && !this.groupBox_HDG8_UpdatePeriod2.Enabled;
                bool hdg8PeriodThree = this.checkBox_HDG8_UpdatePeriod3_active.CheckState != CheckState.Unchecked && !this.groupBox_HDG8_UpdatePeriod3.Enabled;
                // MakeCheckState receives the current state, the schedule's IsActive and an
                // overwrite flag, and its result replaces the current state. The flag is true when
                // the box has no baseline Tag yet or the client changed.
                this.checkBox_HDG8_UpdatePeriod1_active.CheckState = this.MakeCheckState(this.checkBox_HDG8_UpdatePeriod1_active.CheckState, inClientTaskStrk.ScheduleSet[0].IsActive, this.checkBox_HDG8_UpdatePeriod1_active.Tag == null || ClientChanged);
                this.checkBox_HDG8_UpdatePeriod2_active.CheckState = this.MakeCheckState(this.checkBox_HDG8_UpdatePeriod2_active.CheckState, inClientTaskStrk.ScheduleSet[1].IsActive, this.checkBox_HDG8_UpdatePeriod2_active.Tag == null || ClientChanged);
                this.checkBox_HDG8_UpdatePeriod3_active.CheckState = this.MakeCheckState(this.checkBox_HDG8_UpdatePeriod3_active.CheckState, inClientTaskStrk.ScheduleSet[2].IsActive, this.checkBox_HDG8_UpdatePeriod3_active.Tag == null || ClientChanged);
                // The handler is invoked directly, with the box as sender and empty event args.
                // This happens only when the box was non-unchecked with a disabled group before
                // the update and is still non-unchecked after it. Assigning an unchanged
                // CheckState raises no CheckStateChanged event in WinForms, so this call does not
                // depend on the assignment above having changed anything.
                if (!inOldPackage && hdg8PeriodOne && this.checkBox_HDG8_UpdatePeriod1_active.CheckState != CheckState.Unchecked)
                {
                    this.checkBox78_CheckStateChanged(this.checkBox_HDG8_UpdatePeriod1_active, EventArgs.Empty);
                }
                if (!inOldPackage && hdg8PeriodTwo && this.checkBox_HDG8_UpdatePeriod2_active.CheckState != CheckState.Unchecked)
                {
                    this.checkBox78_CheckStateChanged(this.checkBox_HDG8_UpdatePeriod2_active, EventArgs.Empty);
                }
                if (!inOldPackage && hdg8PeriodThree && this.checkBox_HDG8_UpdatePeriod3_active.CheckState != CheckState.Unchecked)
                {
                    this.checkBox78_CheckStateChanged(this.checkBox_HDG8_UpdatePeriod3_active, EventArgs.Empty);
                }
                //Day
                this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[1].Checked = ((inClientTaskStrk.ScheduleSet[0].Weekday == 0 && inClientTaskStrk.ScheduleSet[0].Day == 0) || ((inClientTaskStrk.ScheduleSet[0].Weekday & ((byte)Math.Pow(2, 1))) == ((byte)Math.Pow(2, 1))));
                // Items 1 to 6 of each day list follow bits 1 to 6 of the schedule's Weekday mask,
                // item 7 follows bit 0, and item 0 is not set here. (byte)Math.Pow(2, k) is the
                // single-bit mask 1 << k. A Weekday of 0 together with a Day of 0 checks all seven
                // items. These lists are rewritten on each call that gets past ClientStillShowing,
                // with no Tag or ClientChanged guard.
                this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[2].Checked = ((inClientTaskStrk.ScheduleSet[0].Weekday == 0 && inClientTaskStrk.ScheduleSet[0].Day == 0) || ((inClientTaskStrk.ScheduleSet[0].Weekday & ((byte)Math.Pow(2, 2))) == ((byte)Math.Pow(2, 2))));
                this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[3].Checked = ((inClientTaskStrk.ScheduleSet[0].Weekday == 0 && inClientTaskStrk.ScheduleSet[0].Day == 0) || ((inClientTaskStrk.ScheduleSet[0].Weekday & ((byte)Math.Pow(2, 3))) == ((byte)Math.Pow(2, 3))));
                this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[4].Checked = ((inClientTaskStrk.ScheduleSet[0].Weekday == 0 && inClientTaskStrk.ScheduleSet[0].Day == 0) || ((inClientTaskStrk.ScheduleSet[0].Weekday & ((byte)Math.Pow(2, 4))) == ((byte)Math.Pow(2, 4))));
                this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[5].Checked = ((inClientTaskStrk.ScheduleSet[0].Weekday == 0 && inClientTaskStrk.ScheduleSet[0].Day == 0) || ((inClientTaskStrk.ScheduleSet[0].Weekday & ((byte)Math.Pow(2, 5))) == ((byte)Math.Pow(2, 5))));
                this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[6].Checked = ((inClientTaskStrk.ScheduleSet[0].Weekday == 0 && inClientTaskStrk.ScheduleSet[0].Day == 0) || ((inClientTaskStrk.ScheduleSet[0].Weekday & ((byte)Math.Pow(2, 6))) == ((byte)Math.Pow(2, 6))));
                // Worked example: Weekday 3 (bits 0 and 1) checks item 1 through bit 1 and item 7
                // through bit 0, and clears items 2 to 6. Weekday 0 with Day 5 clears all seven,
                // because the all-days case also needs Day to be 0.
                this.checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[7].Checked = ((inClientTaskStrk.ScheduleSet[0].Weekday == 0 && inClientTaskStrk.ScheduleSet[0].Day == 0) || ((inClientTaskStrk.ScheduleSet[0].Weekday & ((byte)Math.Pow(2, 0))) == ((byte)Math.Pow(2, 0))));
                // Same mapping for period 2 from ScheduleSet[1]; period 3 below uses
                // ScheduleSet[2].
                this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[1].Checked = ((inClientTaskStrk.ScheduleSet[1].Weekday == 0 && inClientTaskStrk.ScheduleSet[1].Day == 0) || ((inClientTaskStrk.ScheduleSet[1].Weekday & ((byte)Math.Pow(2, 1))) == ((byte)Math.Pow(2, 1))));
                this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[2].Checked = ((inClientTaskStrk.ScheduleSet[1].Weekday == 0 && inClientTaskStrk.ScheduleSet[1].Day == 0) || ((inClientTaskStrk.ScheduleSet[1].Weekday & ((byte)Math.Pow(2, 2))) == ((byte)Math.Pow(2, 2))));
                this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[3].Checked = ((inClientTaskStrk.ScheduleSet[1].Weekday == 0 && inClientTaskStrk.ScheduleSet[1].Day == 0) || ((inClientTaskStrk.ScheduleSet[1].Weekday & ((byte)Math.Pow(2, 3))) == ((byte)Math.Pow(2, 3))));
                this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[4].Checked = ((inClientTaskStrk.ScheduleSet[1].Weekday == 0 && inClientTaskStrk.ScheduleSet[1].Day == 0) || ((inClientTaskStrk.ScheduleSet[1].Weekday & ((byte)Math.Pow(2, 4))) == ((byte)Math.Pow(2, 4))));
                this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[5].Checked = ((inClientTaskStrk.ScheduleSet[1].Weekday == 0 && inClientTaskStrk.ScheduleSet[1].Day == 0) || ((inClientTaskStrk.ScheduleSet[1].Weekday & ((byte)Math.Pow(2, 5))) == ((byte)Math.Pow(2, 5))));
                this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[6].Checked = ((inClientTaskStrk.ScheduleSet[1].Weekday == 0 && inClientTaskStrk.ScheduleSet[1].Day == 0) || ((inClientTaskStrk.ScheduleSet[1].Weekday & ((byte)Math.Pow(2, 6))) == ((byte)Math.Pow(2, 6))));
                this.checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[7].Checked = ((inClientTaskStrk.ScheduleSet[1].Weekday == 0 && inClientTaskStrk.ScheduleSet[1].Day == 0) || ((inClientTaskStrk.ScheduleSet[1].Weekday & ((byte)Math.Pow(2, 0))) == ((byte)Math.Pow(2, 0))));
                this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[1].Checked = ((inClientTaskStrk.ScheduleSet[2].Weekday == 0 && inClientTaskStrk.ScheduleSet[2].Day == 0) || ((inClientTaskStrk.ScheduleSet[2].Weekday & ((byte)Math.Pow(2, 1))) == ((byte)Math.Pow(2, 1))));
                this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[2].Checked = ((inClientTaskStrk.ScheduleSet[2].Weekday == 0 && inClientTaskStrk.ScheduleSet[2].Day == 0) || ((inClientTaskStrk.ScheduleSet[2].Weekday & ((byte)Math.Pow(2, 2))) == ((byte)Math.Pow(2, 2))));
                this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[3].Checked = ((inClientTaskStrk.ScheduleSet[2].Weekday == 0 && inClientTaskStrk.ScheduleSet[2].Day == 0) || ((inClientTaskStrk.ScheduleSet[2].Weekday & ((byte)Math.Pow(2, 3))) == ((byte)Math.Pow(2, 3))));
                this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[4].Checked = ((inClientTaskStrk.ScheduleSet[2].Weekday == 0 && inClientTaskStrk.ScheduleSet[2].Day == 0) || ((inClientTaskStrk.ScheduleSet[2].Weekday & ((byte)Math.Pow(2, 4))) == ((byte)Math.Pow(2, 4))));
                this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[5].Checked = ((inClientTaskStrk.ScheduleSet[2].Weekday == 0 && inClientTaskStrk.ScheduleSet[2].Day == 0) || ((inClientTaskStrk.ScheduleSet[2].Weekday & ((byte)Math.Pow(2, 5))) == ((byte)Math.Pow(2, 5))));
                this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[6].Checked = ((inClientTaskStrk.ScheduleSet[2].Weekday == 0 && inClientTaskStrk.ScheduleSet[2].Day == 0) || ((inClientTaskStrk.ScheduleSet[2].Weekday & ((byte)Math.Pow(2, 6))) == ((byte)Math.Pow(2, 6))));
                this.checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[7].Checked = ((inClientTaskStrk.ScheduleSet[2].Weekday == 0 && inClientTaskStrk.ScheduleSet[2].Day == 0) || ((inClientTaskStrk.ScheduleSet[2].Weekday & ((byte)Math.Pow(2, 0))) == ((byte)Math.Pow(2, 0))));

                //Time
                if (this.dateTimePicker__HDG8_UP1_Time.Tag == null || ClientChanged)
                {
                    // The picker gets today's date, the schedule's hour and minute, and seconds 0.
                    // It is rewritten only while it has no baseline Tag or the client changed;
                    // otherwise a mismatch shows through the time label further down. An Hour
                    // above 23 or a Minute above 59 makes the DateTime constructor throw
                    // ArgumentOutOfRangeException.
                    this.dateTimePicker__HDG8_UP1_Time.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, inClientTaskStrk.ScheduleSet[0].Hour, inClientTaskStrk.ScheduleSet[0].Minute, 00);
                }
                if (this.dateTimePicker__HDG8_UP2_Time.Tag == null || ClientChanged)
                {
                    this.dateTimePicker__HDG8_UP2_Time.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, inClientTaskStrk.ScheduleSet[1].Hour, inClientTaskStrk.ScheduleSet[1].Minute, 00);
                }
                if (this.dateTimePicker__HDG8_UP3_Time.Tag == null || ClientChanged)
                {
                    this.dateTimePicker__HDG8_UP3_Time.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, inClientTaskStrk.ScheduleSet[2].Hour, inClientTaskStrk.ScheduleSet[2].Minute, 00);
                }
                // The option checkboxes of all three periods use the same MakeCheckState pattern
                // as the period activation boxes. Each box's overwrite flag is built from its own
                // Tag and ClientChanged.
                this.checkBox_HDG8_UP1_WindowsUpdate.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_WindowsUpdate.CheckState, inClientTaskStrk.ScheduleSet[0].DoWindowsUpdate, this.checkBox_HDG8_UP1_WindowsUpdate.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP2_WindowsUpdate.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_WindowsUpdate.CheckState, inClientTaskStrk.ScheduleSet[1].DoWindowsUpdate, this.checkBox_HDG8_UP2_WindowsUpdate.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP3_WindowsUpdate.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_WindowsUpdate.CheckState, inClientTaskStrk.ScheduleSet[2].DoWindowsUpdate, this.checkBox_HDG8_UP3_WindowsUpdate.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP1_HDGdeploy.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_HDGdeploy.CheckState, inClientTaskStrk.ScheduleSet[0].AllowHDGdeploy, this.checkBox_HDG8_UP1_HDGdeploy.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP2_HDGdeploy.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_HDGdeploy.CheckState, inClientTaskStrk.ScheduleSet[1].AllowHDGdeploy, this.checkBox_HDG8_UP2_HDGdeploy.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP3_HDGdeploy.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_HDGdeploy.CheckState, inClientTaskStrk.ScheduleSet[2].AllowHDGdeploy, this.checkBox_HDG8_UP3_HDGdeploy.Tag == null || ClientChanged);
                // The ExecuteCommandLine states have to be settled here before the text box
                // Enabled lines below read them.
                this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState, inClientTaskStrk.ScheduleSet[0].ExecuteCommandLine, this.checkBox_HDG8_UP1_ExecuteCommandLine.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState, inClientTaskStrk.ScheduleSet[1].ExecuteCommandLine, this.checkBox_HDG8_UP2_ExecuteCommandLine.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState, inClientTaskStrk.ScheduleSet[2].ExecuteCommandLine, this.checkBox_HDG8_UP3_ExecuteCommandLine.Tag == null || ClientChanged);
                // A command line box is enabled for both Checked and Indeterminate and disabled
                // only for Unchecked.
                this.textBox_HDG8_UP1_CommandLine.Enabled = this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState != CheckState.Unchecked;
                this.textBox_HDG8_UP2_CommandLine.Enabled = this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState != CheckState.Unchecked;
                this.textBox_HDG8_UP3_CommandLine.Enabled = this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState != CheckState.Unchecked;
                // The Shutdown and Restart radio buttons follow RestartAtEnd on each call with no
                // guard, so the schedule shown last decides them. A disagreement with the baseline
                // is flagged by the restart labels below.
                this.radioButton_HDG8_UP1_Shutdown.Checked = !inClientTaskStrk.ScheduleSet[0].RestartAtEnd;
                this.radioButton_HDG8_UP1_Restart.Checked = inClientTaskStrk.ScheduleSet[0].RestartAtEnd;
                this.radioButton_HDG8_UP2_Shutdown.Checked = !inClientTaskStrk.ScheduleSet[1].RestartAtEnd;
                this.radioButton_HDG8_UP2_Restart.Checked = inClientTaskStrk.ScheduleSet[1].RestartAtEnd;
                this.radioButton_HDG8_UP3_Shutdown.Checked = !inClientTaskStrk.ScheduleSet[2].RestartAtEnd;
                this.radioButton_HDG8_UP3_Restart.Checked = inClientTaskStrk.ScheduleSet[2].RestartAtEnd;
                // A null, empty or whitespace-only command line leaves the text box as it is, so
                // text from an earlier call stays instead of being cleared.
                if (!string.IsNullOrWhiteSpace(inClientTaskStrk.ScheduleSet[0].CommandLine))
                {
                    this.textBox_HDG8_UP1_CommandLine.Text = inClientTaskStrk.ScheduleSet[0].CommandLine;
                }
                if (!string.IsNullOrWhiteSpace(inClientTaskStrk.ScheduleSet[1].CommandLine))
                {
                    this.textBox_HDG8_UP2_CommandLine.Text = inClientTaskStrk.ScheduleSet[1].CommandLine;
                }
                if (!string.IsNullOrWhiteSpace(inClientTaskStrk.ScheduleSet[2].CommandLine))
                {
                    this.textBox_HDG8_UP3_CommandLine.Text = inClientTaskStrk.ScheduleSet[2].CommandLine;
                }
                // Each duration combo box is passed the index GetTaskDurationComboBoxSollIndex
                // derives from that period's schedule.
                this.CheckTaskComboBoxs(this.comboBox_HDG8_UP1_Duration, this.GetTaskDurationComboBoxSollIndex(inClientTaskStrk.ScheduleSet[0]));
                this.CheckTaskComboBoxs(this.comboBox_HDG8_UP2_Duration, this.GetTaskDurationComboBoxSollIndex(inClientTaskStrk.ScheduleSet[1]));
                this.CheckTaskComboBoxs(this.comboBox_HDG8_UP3_Duration, this.GetTaskDurationComboBoxSollIndex(inClientTaskStrk.ScheduleSet[2]));
                this.checkBox_HDG8_UP1_AdminLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_AdminLogin.CheckState, inClientTaskStrk.ScheduleSet[0].AllowLogin, this.checkBox_HDG8_UP1_AdminLogin.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP2_AdminLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_AdminLogin.CheckState, inClientTaskStrk.ScheduleSet[1].AllowLogin, this.checkBox_HDG8_UP2_AdminLogin.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP3_AdminLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_AdminLogin.CheckState, inClientTaskStrk.ScheduleSet[2].AllowLogin, this.checkBox_HDG8_UP3_AdminLogin.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP1_AutoLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_AutoLogin.CheckState, inClientTaskStrk.ScheduleSet[0].AutoLogin, this.checkBox_HDG8_UP1_AutoLogin.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP2_AutoLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_AutoLogin.CheckState, inClientTaskStrk.ScheduleSet[1].AutoLogin, this.checkBox_HDG8_UP2_AutoLogin.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP3_AutoLogin.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_AutoLogin.CheckState, inClientTaskStrk.ScheduleSet[2].AutoLogin, this.checkBox_HDG8_UP3_AutoLogin.Tag == null || ClientChanged);
                // The seminar-mode checkboxes take their value from the schedule's ForceUpdate
                // field.
                this.checkBox_HDG8_UP1_duringSeminarMode.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP1_duringSeminarMode.CheckState, inClientTaskStrk.ScheduleSet[0].ForceUpdate, this.checkBox_HDG8_UP1_duringSeminarMode.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP2_duringSeminarMode.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP2_duringSeminarMode.CheckState, inClientTaskStrk.ScheduleSet[1].ForceUpdate, this.checkBox_HDG8_UP2_duringSeminarMode.Tag == null || ClientChanged);
                this.checkBox_HDG8_UP3_duringSeminarMode.CheckState = this.MakeCheckState(this.checkBox_HDG8_UP3_duringSeminarMode.CheckState, inClientTaskStrk.ScheduleSet[2].ForceUpdate, this.checkBox_HDG8_UP3_duringSeminarMode.Tag == null || ClientChanged);
                // The credential boxes are shared by all three periods. Each is written only when
                // the schedule holds a non-empty value, so a null or empty name, password or
                // domain keeps the current text.
                if (inClientTaskStrk.AdminName != null && inClientTaskStrk.AdminName.Length > 0)
                {
                    this.textBox_HDG8_UpdatePeriod_AdminName.Text = inClientTaskStrk.AdminName;
                }
                if (inClientTaskStrk.UserName != null && inClientTaskStrk.UserName.Length > 0)
                {
                    this.textBox_HDG8_UpdatePeriod_UserName.Text = inClientTaskStrk.UserName;
                }
                if (inClientTaskStrk.UserPass != null && inClientTaskStrk.UserPass.Length > 0)
                {
                    this.textBox_HDG8_UpdatePeriod_UserPWD.Text = inClientTaskStrk.UserPass;
                }
                if (inClientTaskStrk.UserDomain != null && inClientTaskStrk.UserDomain.Length > 0)
                {
                    this.textBox_HDG8_UpdatePeriod_UserDomain.Text = inClientTaskStrk.UserDomain;
                }
                // Each "different values" label is sticky: the old Visible value is ORed in, so
                // once shown it stays shown here. It turns on only for an unchanged client whose
                // picker Tag holds a DateTime baseline differing from this schedule in hour or
                // minute. Example: baseline 22:30 against a schedule of 22:45 shows the label;
                // 22:30 against 22:30 leaves it as it was.
                this.label_HDG8_UP1_Time_differentValues.Visible = this.label_HDG8_UP1_Time_differentValues.Visible
                    || (!(ClientChanged) && this.dateTimePicker__HDG8_UP1_Time.Tag != null && this.dateTimePicker__HDG8_UP1_Time.Tag.GetType() == typeof(DateTime)
                    && ((((DateTime)this.dateTimePicker__HDG8_UP1_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[0].Hour) || !(((DateTime)this.dateTimePicker__HDG8_UP1_Time.Tag).Minute == inClientTaskStrk.ScheduleSet[0].Minute)));
                this.label_HDG8_UP2_Time_differentValues.Visible = this.label_HDG8_UP2_Time_differentValues.Visible
                    || (!(ClientChanged) && this.dateTimePicker__HDG8_UP2_Time.Tag != null && this.dateTimePicker__HDG8_UP2_Time.Tag.GetType() == typeof(DateTime)
                    && ((((DateTime)this.dateTimePicker__HDG8_UP2_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[1].Hour) || !(((DateTime)this.dateTimePicker__HDG8_UP2_Time.Tag).Minute == inClientTaskStrk.ScheduleSet[1].Minute)));
                this.label_HDG8_UP3_Time_differentValues.Visible = this.label_HDG8_UP3_Time_differentValues.Visible
                    || (!(ClientChanged) && this.dateTimePicker__HDG8_UP3_Time.Tag != null && this.dateTimePicker__HDG8_UP3_Time.Tag.GetType() == typeof(DateTime)
                    && ((((DateTime)this.dateTimePicker__HDG8_UP3_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[2].Hour) || !(((DateTime)this.dateTimePicker__HDG8_UP3_Time.Tag).Minute == inClientTaskStrk.ScheduleSet[2].Minute)));
                // The restart baseline is the bool taken from the Restart radio button, and the
                // label shows when it differs from RestartAtEnd. A null Tag or a Tag of another
                // type leaves the label unchanged.
                this.label_HDG8_UP1_Restart_differentValues.Visible = this.label_HDG8_UP1_Restart_differentValues.Visible
                    || (!(ClientChanged) && this.radioButton_HDG8_UP1_Restart.Tag != null && this.radioButton_HDG8_UP1_Restart.Tag.GetType() == typeof(bool)
                    && !((bool)this.radioButton_HDG8_UP1_Restart.Tag == inClientTaskStrk.ScheduleSet[0].RestartAtEnd));
                this.label_HDG8_UP2_Restart_differentValues.Visible = this.label_HDG8_UP2_Restart_differentValues.Visible
                    || (!(ClientChanged) && this.radioButton_HDG8_UP2_Restart.Tag != null && this.radioButton_HDG8_UP2_Restart.Tag.GetType() == typeof(bool)
                    && !((bool)this.radioButton_HDG8_UP2_Restart.Tag == inClientTaskStrk.ScheduleSet[1].RestartAtEnd));
                this.label_HDG8_UP3_Restart_differentValues.Visible = this.label_HDG8_UP3_Restart_differentValues.Visible
                    || (!(ClientChanged) && this.radioButton_HDG8_UP3_Restart.Tag != null && this.radioButton_HDG8_UP3_Restart.Tag.GetType() == typeof(bool)
                    && !((bool)this.radioButton_HDG8_UP3_Restart.Tag == inClientTaskStrk.ScheduleSet[2].RestartAtEnd));
                // The baseline string is compared by value with the schedule's CommandLine, so an
                // empty baseline and a null schedule string count as different.
                this.label_HDG8_UP1_ExecuteCommandLine_differentValues.Visible = this.label_HDG8_UP1_ExecuteCommandLine_differentValues.Visible
                    || (!(ClientChanged) && this.textBox_HDG8_UP1_CommandLine.Tag != null && this.textBox_HDG8_UP1_CommandLine.Tag.GetType() == typeof(string)
                    && ((string)this.textBox_HDG8_UP1_CommandLine.Tag != inClientTaskStrk.ScheduleSet[0].CommandLine));
                this.label_HDG8_UP2_ExecuteCommandLine_differentValues.Visible = this.label_HDG8_UP2_ExecuteCommandLine_differentValues.Visible
                    || (!(ClientChanged) && this.textBox_HDG8_UP2_CommandLine.Tag != null && this.textBox_HDG8_UP2_CommandLine.Tag.GetType() == typeof(string)
                    && ((string)this.textBox_HDG8_UP2_CommandLine.Tag != inClientTaskStrk.ScheduleSet[1].CommandLine));
                this.label_HDG8_UP3_ExecuteCommandLine_differentValues.Visible = this.label_HDG8_UP3_ExecuteCommandLine_differentValues.Visible
                    || (!(ClientChanged) && this.textBox_HDG8_UP3_CommandLine.Tag != null && this.textBox_HDG8_UP3_CommandLine.Tag.GetType() == typeof(string)
                    && ((string)this.textBox_HDG8_UP3_CommandLine.Tag != inClientTaskStrk.ScheduleSet[2].CommandLine));
                // The credential labels compare each box's string Tag, taken from the box text
                // when the baseline was recorded, with the matching schedule field.
                this.label_HDG8_UpdatePeriod_AdminName_differentValue.Visible = this.label_HDG8_UpdatePeriod_AdminName_differentValue.Visible
                    || (!(ClientChanged) && this.textBox_HDG8_UpdatePeriod_AdminName.Tag != null && this.textBox_HDG8_UpdatePeriod_AdminName.Tag.GetType() == typeof(string)
                    && ((string)this.textBox_HDG8_UpdatePeriod_AdminName.Tag != inClientTaskStrk.AdminName));
                this.label_HDG8_UpdatePeriod_UserName_differentValue.Visible = this.label_HDG8_UpdatePeriod_UserName_differentValue.Visible
                    || (!(ClientChanged) && this.textBox_HDG8_UpdatePeriod_UserName.Tag != null && this.textBox_HDG8_UpdatePeriod_UserName.Tag.GetType() == typeof(string)
                    && ((string)this.textBox_HDG8_UpdatePeriod_UserName.Tag != inClientTaskStrk.UserName));
                this.label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible = this.label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible
                    || (!(ClientChanged) && this.textBox_HDG8_UpdatePeriod_UserPWD.Tag != null && this.textBox_HDG8_UpdatePeriod_UserPWD.Tag.GetType() == typeof(string)
                    && ((string)this.textBox_HDG8_UpdatePeriod_UserPWD.Tag != inClientTaskStrk.UserPass));
                this.label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible = this.label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible
                    || (!(ClientChanged) && this.textBox_HDG8_UpdatePeriod_UserDomain.Tag != null && this.textBox_HDG8_UpdatePeriod_UserDomain.Tag.GetType() == typeof(string)
                    && ((string)this.textBox_HDG8_UpdatePeriod_UserDomain.Tag != inClientTaskStrk.UserDomain));
                // Unlike the per-field labels, this hint is recomputed on each call from the four
                // credential labels. It shows whenever at least one of them is visible.
                this.label_HDG8_UpdatePeriod_differentValuesHint.Visible = this.label_HDG8_UpdatePeriod_AdminName_differentValue.Visible ||
                    this.label_HDG8_UpdatePeriod_UserName_differentValue.Visible ||
                    this.label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible ||
                    this.label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible;
                
                // Baselines are recorded only here, after all comparisons, so this call compares
                // against tags set by earlier calls. Checkbox and duration tags are overwritten
                // with the current state on every non-old call. From the next call on, that leaves
                // ClientChanged alone deciding MakeCheckState's overwrite flag. When inOldPackage
                // is true no tag is set, so still-null tags keep letting the schedule overwrite
                // those controls.
                if (!inOldPackage)
                {
                    //Tags
                    this.checkBox_HDG8_UP1_AutoLogin.Tag = this.checkBox_HDG8_UP1_AutoLogin.CheckState;
                    this.checkBox_HDG8_UP2_AutoLogin.Tag = this.checkBox_HDG8_UP2_AutoLogin.CheckState;
                    this.checkBox_HDG8_UP3_AutoLogin.Tag = this.checkBox_HDG8_UP3_AutoLogin.CheckState;
                    this.checkBox_HDG8_UpdatePeriod1_active.Tag = this.checkBox_HDG8_UpdatePeriod1_active.CheckState;
                    this.checkBox_HDG8_UpdatePeriod2_active.Tag = this.checkBox_HDG8_UpdatePeriod2_active.CheckState;
                    this.checkBox_HDG8_UpdatePeriod3_active.Tag = this.checkBox_HDG8_UpdatePeriod3_active.CheckState;
                    this.checkBox_HDG8_UP1_WindowsUpdate.Tag = this.checkBox_HDG8_UP1_WindowsUpdate.CheckState;
                    this.checkBox_HDG8_UP2_WindowsUpdate.Tag = this.checkBox_HDG8_UP2_WindowsUpdate.CheckState;
                    this.checkBox_HDG8_UP3_WindowsUpdate.Tag = this.checkBox_HDG8_UP3_WindowsUpdate.CheckState;
                    this.checkBox_HDG8_UP1_HDGdeploy.Tag = this.checkBox_HDG8_UP1_HDGdeploy.CheckState;
                    this.checkBox_HDG8_UP2_HDGdeploy.Tag = this.checkBox_HDG8_UP2_HDGdeploy.CheckState;
                    this.checkBox_HDG8_UP3_HDGdeploy.Tag = this.checkBox_HDG8_UP3_HDGdeploy.CheckState;
                    this.checkBox_HDG8_UP1_ExecuteCommandLine.Tag = this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState;
                    this.checkBox_HDG8_UP2_ExecuteCommandLine.Tag = this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState;
                    this.checkBox_HDG8_UP3_ExecuteCommandLine.Tag = this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState;
                    this.checkBox_HDG8_UP1_AdminLogin.Tag = this.checkBox_HDG8_UP1_AdminLogin.CheckState;
                    this.checkBox_HDG8_UP2_AdminLogin.Tag = this.checkBox_HDG8_UP2_AdminLogin.CheckState;
                    this.checkBox_HDG8_UP3_AdminLogin.Tag = this.checkBox_HDG8_UP3_AdminLogin.CheckState;
                    this.checkBox_HDG8_UP1_duringSeminarMode.Tag = this.checkBox_HDG8_UP1_duringSeminarMode.CheckState;
                    this.checkBox_HDG8_UP2_duringSeminarMode.Tag = this.checkBox_HDG8_UP2_duringSeminarMode.CheckState;
                    this.checkBox_HDG8_UP3_duringSeminarMode.Tag = this.checkBox_HDG8_UP3_duringSeminarMode.CheckState;
                    // The duration tags store SelectedIndex as an int, including -1 when nothing
                    // is selected.
                    this.comboBox_HDG8_UP2_Duration.Tag = this.comboBox_HDG8_UP2_Duration.SelectedIndex;
                    this.comboBox_HDG8_UP3_Duration.Tag = this.comboBox_HDG8_UP3_Duration.SelectedIndex;
                    this.comboBox_HDG8_UP1_Duration.Tag = this.comboBox_HDG8_UP1_Duration.SelectedIndex;
                    // From here on a tag is set only while it is still null, so the first recorded
                    // baseline stays and ClientChanged does not replace it. The restart baseline
                    // is the Restart radio's Checked value, which was just taken from this
                    // schedule's RestartAtEnd.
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
                    // The day lists store the schedule's raw Weekday value, not the checked items,
                    // so Day is not part of this baseline.
                    if (this.checkBoxComboBox_HDG8_UP1_Day.Tag == null)
                    {
                        this.checkBoxComboBox_HDG8_UP1_Day.Tag = inClientTaskStrk.ScheduleSet[0].Weekday;
                    }
                    if (this.checkBoxComboBox_HDG8_UP2_Day.Tag == null)
                    {
                        this.checkBoxComboBox_HDG8_UP2_Day.Tag = inClientTaskStrk.ScheduleSet[1].Weekday;
                    }
                    if (this.checkBoxComboBox_HDG8_UP3_Day.Tag == null)
                    {
                        this.checkBoxComboBox_HDG8_UP3_Day.Tag = inClientTaskStrk.ScheduleSet[2].Weekday;
                    }
                    // The command line baseline is the box text after the update above. That is
                    // the earlier text whenever this schedule's CommandLine was blank.
                    if (this.textBox_HDG8_UP1_CommandLine.Tag == null)
                    {
                        this.textBox_HDG8_UP1_CommandLine.Tag = this.textBox_HDG8_UP1_CommandLine.Text;
                    }
                    if (this.textBox_HDG8_UP2_CommandLine.Tag == null)
                    {
                        this.textBox_HDG8_UP2_CommandLine.Tag = this.textBox_HDG8_UP2_CommandLine.Text;
                    }
                    if (this.textBox_HDG8_UP3_CommandLine.Tag == null)
                    {
                        this.textBox_HDG8_UP3_CommandLine.Tag = this.textBox_HDG8_UP3_CommandLine.Text;
                    }
                    // The credential baselines are recorded the same way from the current box
                    // text. The credential labels compare against them on later calls.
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
                    // The picker baselines are the DateTime values built above, today's date with
                    // the schedule's time. Only their hour and minute are read by the time label
                    // checks.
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
        }
    }
}
