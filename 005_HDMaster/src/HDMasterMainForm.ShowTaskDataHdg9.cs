/*
 * Merges one client's three-period update schedule into the HDG8 "update period" controls of the
 * main form, so that several selected clients can be shown together in one set of controls. It
 * runs only when ClientStillShowing confirms the named client and hands back its ClientStrk record
 * and a flag. Each control's Tag serves as the shared memory between successive calls: a null Tag
 * marks a control not yet filled, and a non-null Tag holds the value captured from an earlier
 * client. Controls are first written through MakeCheckState or direct assignment, then "different
 * values" labels are raised where this client disagrees with the stored Tag. Tags are refreshed
 * last, so the comparisons always see the previous snapshot and not this client's data.
 */
using System;
using System.Windows.Forms;
using HDMShare;
using RdtGateLib;
using RDT.DKIDeployFiles;
using System.IO.Compression;
using System.Resources;
using System.Xml.Serialization;
using System.Data.Common;

namespace HDMaster
{
    public partial class HDMasterMainForm : System.Windows.Forms.Form
    {
        #region  Methods

        /// <summary>
        /// Expects inClientTaskStrk.ScheduleSet to hold at least three entries, indexes 0 to 2, one
        /// per update-period group; every block below repeats the same step for those three
        /// entries. inOldPackage is a by-value copy, so widening it below affects only this call.
        /// Called once per client, in turn, the method builds up the combined view, because each
        /// step reads state left by the call before it.
        /// </summary>
        private void CheckClientStillShowAndShowTaskData(string inName, ClientScheduleConfigHdg9 inClientTaskStrk, bool inOldPackage)
        {
            // Both out values come from ClientStillShowing: tmp supplies the Online state, and
            // tmpBool is ORed into every "overwrite" condition and negated in every difference
            // test. When tmpBool is true, each merged control takes this client's value and no
            // difference label is newly raised.
            HDMShare.ClientStrk tmp;
            bool tmpBool;
            // When the client is not reported as still showing, nothing on the form changes, and
            // no Tag is written.
            if (ClientStillShowing(inName, out tmp, out tmpBool))
            {
                // An offline client is handled like an old package. It still updates the visible
                // controls, but it does not enable the period checkboxes, does not fire the period
                // handler and does not refresh any Tag snapshot.
                inOldPackage = (inOldPackage || !tmp.Online);
                if (!inOldPackage)
                {
                    checkBox_HDG8_UpdatePeriod1_active.Enabled = true;
                    checkBox_HDG8_UpdatePeriod2_active.Enabled = true;
                    checkBox_HDG8_UpdatePeriod3_active.Enabled = true;
                }
                // The group boxes keep a reference to the schedule entries of the latest client
                // that is not an old package; each such call overwrites the previous reference.
                if (!inOldPackage)
                {
                    groupBox_HDG8_UpdatePeriod1.Tag = inClientTaskStrk.ScheduleSet[0];
                    groupBox_HDG8_UpdatePeriod2.Tag = inClientTaskStrk.ScheduleSet[1];
                    groupBox_HDG8_UpdatePeriod3.Tag = inClientTaskStrk.ScheduleSet[2];
                }
                // Captured before MakeCheckState changes the checkboxes, so each flag shows the
                // state left by earlier calls: a period box that was not unchecked while its group
                // box was disabled. It is evaluated once per period and used only by the handler
                // calls that follow.
                bool tmp1 = (checkBox_HDG8_UpdatePeriod1_active.CheckState != CheckState.Unchecked &&
                     !groupBox_HDG8_UpdatePeriod1.Enabled);
                bool tmp2 = (checkBox_HDG8_UpdatePeriod2_active.CheckState != CheckState.Unchecked &&
                     !groupBox_HDG8_UpdatePeriod2.Enabled);
                bool tmp3 = (checkBox_HDG8_UpdatePeriod3_active.CheckState != CheckState.Unchecked &&
                     !groupBox_HDG8_UpdatePeriod3.Enabled);
                // The third argument is true when the checkbox has no stored Tag yet or tmpBool is
                // set. The single | on bools evaluates both sides and gives the same result as ||,
                // since neither side has side effects.
                checkBox_HDG8_UpdatePeriod1_active.CheckState =
                     MakeCheckState(checkBox_HDG8_UpdatePeriod1_active.CheckState,
                     inClientTaskStrk.ScheduleSet[0].IsActive,
                     ((checkBox_HDG8_UpdatePeriod1_active.Tag == null) | tmpBool));
                checkBox_HDG8_UpdatePeriod2_active.CheckState =
                     MakeCheckState(checkBox_HDG8_UpdatePeriod2_active.CheckState,
                     inClientTaskStrk.ScheduleSet[1].IsActive,
                     ((checkBox_HDG8_UpdatePeriod2_active.Tag == null) | tmpBool));
                checkBox_HDG8_UpdatePeriod3_active.CheckState =
                     MakeCheckState(checkBox_HDG8_UpdatePeriod3_active.CheckState,
                     inClientTaskStrk.ScheduleSet[2].IsActive,
                     ((checkBox_HDG8_UpdatePeriod3_active.Tag == null) | tmpBool));
                // checkBox78_CheckStateChanged is called directly for a period whose box was
                // already not unchecked while its group box was disabled, and is still not
                // unchecked after the merge. In that case MakeCheckState may leave CheckState as
                // it was, and WinForms raises CheckStateChanged only when the value actually
                // changes, so the handler would otherwise not run for this period.
                if (!inOldPackage &&
                    tmp1 &&
                    (checkBox_HDG8_UpdatePeriod1_active.CheckState != CheckState.Unchecked))
                {
                    checkBox78_CheckStateChanged(checkBox_HDG8_UpdatePeriod1_active, new EventArgs());
                }
                if (!inOldPackage &&
                    tmp2 &&
                    (checkBox_HDG8_UpdatePeriod2_active.CheckState != CheckState.Unchecked))
                {
                    checkBox78_CheckStateChanged(checkBox_HDG8_UpdatePeriod2_active, new EventArgs());
                }
                if (!inOldPackage &&
                    tmp3 &&
                    (checkBox_HDG8_UpdatePeriod3_active.CheckState != CheckState.Unchecked))
                {
                    checkBox78_CheckStateChanged(checkBox_HDG8_UpdatePeriod3_active, new EventArgs());
                }
                // The weekday boxes read Weekday as a bit mask: items 1 to 6 test bits 1 to 6, and
                // item 7 tests bit 0. Convert.ToByte(Math.Pow(2, n)) equals 1 << n. When both
                // Weekday and Day are 0, every item is checked. Example: Weekday 0x03 sets bits 0
                // and 1, so items 7 and 1 are checked and items 2 to 6 are cleared. Item 0 is not
                // written here.
                checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[1].Checked =
                     ((inClientTaskStrk.ScheduleSet[0].Weekday == 0) && (inClientTaskStrk.ScheduleSet[0].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[0].Weekday &
                     Convert.ToByte(Math.Pow(2, 1))) ==
                     Convert.ToByte(Math.Pow(2, 1)));
                checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[2].Checked =
                     ((inClientTaskStrk.ScheduleSet[0].Weekday == 0) && (inClientTaskStrk.ScheduleSet[0].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[0].Weekday &
                     Convert.ToByte(Math.Pow(2, 2))) ==
                     Convert.ToByte(Math.Pow(2, 2)));
                checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[3].Checked =
                     ((inClientTaskStrk.ScheduleSet[0].Weekday == 0) && (inClientTaskStrk.ScheduleSet[0].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[0].Weekday &
                     Convert.ToByte(Math.Pow(2, 3))) ==
                     Convert.ToByte(Math.Pow(2, 3)));
                checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[4].Checked =
                     ((inClientTaskStrk.ScheduleSet[0].Weekday == 0) && (inClientTaskStrk.ScheduleSet[0].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[0].Weekday &
                     Convert.ToByte(Math.Pow(2, 4))) ==
                     Convert.ToByte(Math.Pow(2, 4)));
                checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[5].Checked =
                     ((inClientTaskStrk.ScheduleSet[0].Weekday == 0) && (inClientTaskStrk.ScheduleSet[0].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[0].Weekday &
                     Convert.ToByte(Math.Pow(2, 5))) ==
                     Convert.ToByte(Math.Pow(2, 5)));
                checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[6].Checked =
                     ((inClientTaskStrk.ScheduleSet[0].Weekday == 0) && (inClientTaskStrk.ScheduleSet[0].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[0].Weekday &
                     Convert.ToByte(Math.Pow(2, 6))) ==
                     Convert.ToByte(Math.Pow(2, 6)));
                // Bit 0 goes to the last item, not the first, so items 1 to 6 line up with bits 1
                // to 6 and item 7 takes the low bit.
                checkBoxComboBox_HDG8_UP1_Day.CheckBoxItems[7].Checked =
                     ((inClientTaskStrk.ScheduleSet[0].Weekday == 0) && (inClientTaskStrk.ScheduleSet[0].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[0].Weekday &
                     Convert.ToByte(Math.Pow(2, 0))) ==
                     Convert.ToByte(Math.Pow(2, 0)));
                // The same bit-to-item mapping, applied to the second schedule entry. The day
                // items are assigned outright, with no Tag check, so the client processed last
                // decides what these boxes show.
                checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[1].Checked =
                     ((inClientTaskStrk.ScheduleSet[1].Weekday == 0) && (inClientTaskStrk.ScheduleSet[1].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[1].Weekday &
                     Convert.ToByte(Math.Pow(2, 1))) ==
                     Convert.ToByte(Math.Pow(2, 1)));
                checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[2].Checked =
                     ((inClientTaskStrk.ScheduleSet[1].Weekday == 0) && (inClientTaskStrk.ScheduleSet[1].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[1].Weekday &
                     Convert.ToByte(Math.Pow(2, 2))) ==
                     Convert.ToByte(Math.Pow(2, 2)));
                checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[3].Checked =
                     ((inClientTaskStrk.ScheduleSet[1].Weekday == 0) && (inClientTaskStrk.ScheduleSet[1].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[1].Weekday &
                     Convert.ToByte(Math.Pow(2, 3))) ==
                     Convert.ToByte(Math.Pow(2, 3)));
                checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[4].Checked =
                     ((inClientTaskStrk.ScheduleSet[1].Weekday == 0) && (inClientTaskStrk.ScheduleSet[1].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[1].Weekday &
                     Convert.ToByte(Math.Pow(2, 4))) ==
                     Convert.ToByte(Math.Pow(2, 4)));
                checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[5].Checked =
                     ((inClientTaskStrk.ScheduleSet[1].Weekday == 0) && (inClientTaskStrk.ScheduleSet[1].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[1].Weekday &
                     Convert.ToByte(Math.Pow(2, 5))) ==
                     Convert.ToByte(Math.Pow(2, 5)));
                checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[6].Checked =
                     ((inClientTaskStrk.ScheduleSet[1].Weekday == 0) && (inClientTaskStrk.ScheduleSet[1].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[1].Weekday &
                     Convert.ToByte(Math.Pow(2, 6))) ==
                     Convert.ToByte(Math.Pow(2, 6)));
                checkBoxComboBox_HDG8_UP2_Day.CheckBoxItems[7].Checked =
                     ((inClientTaskStrk.ScheduleSet[1].Weekday == 0) && (inClientTaskStrk.ScheduleSet[1].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[1].Weekday &
                     Convert.ToByte(Math.Pow(2, 0))) ==
                     Convert.ToByte(Math.Pow(2, 0)));
                // The same bit-to-item mapping, applied to the third schedule entry.
                checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[1].Checked =
                     ((inClientTaskStrk.ScheduleSet[2].Weekday == 0) && (inClientTaskStrk.ScheduleSet[2].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[2].Weekday &
                     Convert.ToByte(Math.Pow(2, 1))) ==
                     Convert.ToByte(Math.Pow(2, 1)));
                checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[2].Checked =
                     ((inClientTaskStrk.ScheduleSet[2].Weekday == 0) && (inClientTaskStrk.ScheduleSet[2].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[2].Weekday &
                     Convert.ToByte(Math.Pow(2, 2))) ==
                     Convert.ToByte(Math.Pow(2, 2)));
                checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[3].Checked =
                     ((inClientTaskStrk.ScheduleSet[2].Weekday == 0) && (inClientTaskStrk.ScheduleSet[2].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[2].Weekday &
                     Convert.ToByte(Math.Pow(2, 3))) ==
                     Convert.ToByte(Math.Pow(2, 3)));
                checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[4].Checked =
                     ((inClientTaskStrk.ScheduleSet[2].Weekday == 0) && (inClientTaskStrk.ScheduleSet[2].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[2].Weekday &
                     Convert.ToByte(Math.Pow(2, 4))) ==
                     Convert.ToByte(Math.Pow(2, 4)));
                checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[5].Checked =
                     ((inClientTaskStrk.ScheduleSet[2].Weekday == 0) && (inClientTaskStrk.ScheduleSet[2].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[2].Weekday &
                     Convert.ToByte(Math.Pow(2, 5))) ==
                     Convert.ToByte(Math.Pow(2, 5)));
                checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[6].Checked =
                     ((inClientTaskStrk.ScheduleSet[2].Weekday == 0) && (inClientTaskStrk.ScheduleSet[2].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[2].Weekday &
                     Convert.ToByte(Math.Pow(2, 6))) ==
                     Convert.ToByte(Math.Pow(2, 6)));
                checkBoxComboBox_HDG8_UP3_Day.CheckBoxItems[7].Checked =
                     ((inClientTaskStrk.ScheduleSet[2].Weekday == 0) && (inClientTaskStrk.ScheduleSet[2].Day == 0))
                     ||
                     ((inClientTaskStrk.ScheduleSet[2].Weekday &
                     Convert.ToByte(Math.Pow(2, 0))) ==
                     Convert.ToByte(Math.Pow(2, 0)));
                // The time is written only for a picker with no stored Tag, or when tmpBool is
                // set. Otherwise the first client's time stays on screen, and any mismatch is
                // reported by the Time_differentValues labels further down.
                if ((dateTimePicker__HDG8_UP1_Time.Tag == null) | tmpBool)
                {
                    // The picker carries today's date with the schedule's hour and minute, and
                    // seconds set to 0. An Hour above 23 or a Minute above 59 makes the DateTime
                    // constructor throw ArgumentOutOfRangeException. Example: Hour 6 and Minute 30
                    // give today at 06:30:00.
                    dateTimePicker__HDG8_UP1_Time.Value =
                         new DateTime(DateTime.Now.Year,
                         DateTime.Now.Month, DateTime.Now.Day,
                         inClientTaskStrk.ScheduleSet[0].Hour, inClientTaskStrk.ScheduleSet[0].Minute, 0);
                }
                if ((dateTimePicker__HDG8_UP2_Time.Tag == null) | tmpBool)
                {
                    dateTimePicker__HDG8_UP2_Time.Value =
                         new DateTime(DateTime.Now.Year,
                         DateTime.Now.Month, DateTime.Now.Day,
                         inClientTaskStrk.ScheduleSet[1].Hour, inClientTaskStrk.ScheduleSet[1].Minute, 0);
                }
                if ((dateTimePicker__HDG8_UP3_Time.Tag == null) | tmpBool)
                {
                    dateTimePicker__HDG8_UP3_Time.Value =
                         new DateTime(DateTime.Now.Year,
                         DateTime.Now.Month, DateTime.Now.Day,
                         inClientTaskStrk.ScheduleSet[2].Hour, inClientTaskStrk.ScheduleSet[2].Minute, 0);
                }
                // Windows Update, command-line execution, admin login, auto login and the
                // seminar-mode boxes are all merged the same way: MakeCheckState receives the
                // current state, this client's flag, and the "no Tag yet or tmpBool" condition.
                checkBox_HDG8_UP1_WindowsUpdate.CheckState =
                     MakeCheckState(checkBox_HDG8_UP1_WindowsUpdate.CheckState,
                     inClientTaskStrk.ScheduleSet[0].DoWindowsUpdate,
                     ((checkBox_HDG8_UP1_WindowsUpdate.Tag == null) | tmpBool));
                checkBox_HDG8_UP2_WindowsUpdate.CheckState =
                     MakeCheckState(checkBox_HDG8_UP2_WindowsUpdate.CheckState,
                     inClientTaskStrk.ScheduleSet[1].DoWindowsUpdate,
                     ((checkBox_HDG8_UP2_WindowsUpdate.Tag == null) | tmpBool));
                checkBox_HDG8_UP3_WindowsUpdate.CheckState =
                     MakeCheckState(checkBox_HDG8_UP3_WindowsUpdate.CheckState,
                     inClientTaskStrk.ScheduleSet[2].DoWindowsUpdate,
                     ((checkBox_HDG8_UP3_WindowsUpdate.Tag == null) | tmpBool));
                checkBox_HDG8_UP1_ExecuteCommandLine.CheckState =
                     MakeCheckState(checkBox_HDG8_UP1_ExecuteCommandLine.CheckState,
                     inClientTaskStrk.ScheduleSet[0].ExecuteCommandLine,
                     ((checkBox_HDG8_UP1_ExecuteCommandLine.Tag == null) | tmpBool));
                checkBox_HDG8_UP2_ExecuteCommandLine.CheckState =
                     MakeCheckState(checkBox_HDG8_UP2_ExecuteCommandLine.CheckState,
                     inClientTaskStrk.ScheduleSet[1].ExecuteCommandLine,
                     ((checkBox_HDG8_UP2_ExecuteCommandLine.Tag == null) | tmpBool));
                checkBox_HDG8_UP3_ExecuteCommandLine.CheckState =
                     MakeCheckState(checkBox_HDG8_UP3_ExecuteCommandLine.CheckState,
                     inClientTaskStrk.ScheduleSet[2].ExecuteCommandLine,
                     ((checkBox_HDG8_UP3_ExecuteCommandLine.Tag == null) | tmpBool));
                // The command-line text box stays editable while its checkbox is Checked or
                // Indeterminate; it is disabled only when the box is Unchecked. This runs after
                // the merge above, so the box's final state decides.
                textBox_HDG8_UP1_CommandLine.Enabled =
                     (checkBox_HDG8_UP1_ExecuteCommandLine.CheckState != CheckState.Unchecked);
                textBox_HDG8_UP2_CommandLine.Enabled =
                     (checkBox_HDG8_UP2_ExecuteCommandLine.CheckState != CheckState.Unchecked);
                textBox_HDG8_UP3_CommandLine.Enabled =
                     (checkBox_HDG8_UP3_ExecuteCommandLine.CheckState != CheckState.Unchecked);
                // The Shutdown and Restart radio buttons are set outright from RestartAtEnd,
                // always as opposite values, with no merging. A disagreement between clients is
                // reported only through the Restart_differentValues labels.
                radioButton_HDG8_UP1_Shutdown.Checked =
                     (!inClientTaskStrk.ScheduleSet[0].RestartAtEnd);
                radioButton_HDG8_UP1_Restart.Checked =
                     (inClientTaskStrk.ScheduleSet[0].RestartAtEnd);
                radioButton_HDG8_UP2_Shutdown.Checked =
                     (!inClientTaskStrk.ScheduleSet[1].RestartAtEnd);
                radioButton_HDG8_UP2_Restart.Checked =
                     (inClientTaskStrk.ScheduleSet[1].RestartAtEnd);
                radioButton_HDG8_UP3_Shutdown.Checked =
                     (!inClientTaskStrk.ScheduleSet[2].RestartAtEnd);
                radioButton_HDG8_UP3_Restart.Checked =
                     (inClientTaskStrk.ScheduleSet[2].RestartAtEnd);
                // A null or whitespace-only command line leaves the text box as it is, so an empty
                // entry never erases text shown for an earlier client.
                if (inClientTaskStrk.ScheduleSet[0].CommandLine != null &&
                     inClientTaskStrk.ScheduleSet[0].CommandLine.Trim() != "")
                {
                    textBox_HDG8_UP1_CommandLine.Text =
                         inClientTaskStrk.ScheduleSet[0].CommandLine;
                }
                if (inClientTaskStrk.ScheduleSet[1].CommandLine != null &&
                     inClientTaskStrk.ScheduleSet[1].CommandLine.Trim() != "")
                {
                    textBox_HDG8_UP2_CommandLine.Text =
                         inClientTaskStrk.ScheduleSet[1].CommandLine;
                }
                if (inClientTaskStrk.ScheduleSet[2].CommandLine != null &&
                     inClientTaskStrk.ScheduleSet[2].CommandLine.Trim() != "")
                {
                    textBox_HDG8_UP3_CommandLine.Text =
                         inClientTaskStrk.ScheduleSet[2].CommandLine;
                }
                // For each period, the duration combo box and the index that
                // GetTaskDurationComboBoxSollIndex computes from that period's schedule entry are
                // passed to CheckTaskComboBoxs. The resulting SelectedIndex is stored in the
                // combo's Tag in the final block.
                CheckTaskComboBoxs(comboBox_HDG8_UP1_Duration, GetTaskDurationComboBoxSollIndex(inClientTaskStrk.ScheduleSet[0]));
                CheckTaskComboBoxs(comboBox_HDG8_UP2_Duration, GetTaskDurationComboBoxSollIndex(inClientTaskStrk.ScheduleSet[1]));
                CheckTaskComboBoxs(comboBox_HDG8_UP3_Duration, GetTaskDurationComboBoxSollIndex(inClientTaskStrk.ScheduleSet[2]));
                // AllowLogin feeds the AdminLogin checkboxes, while AutoLogin and ForceUpdate feed
                // the AutoLogin and duringSeminarMode boxes below. All of them use the same
                // overwrite condition.
                checkBox_HDG8_UP1_AdminLogin.CheckState =
                     MakeCheckState(checkBox_HDG8_UP1_AdminLogin.CheckState,
                     inClientTaskStrk.ScheduleSet[0].AllowLogin,
                     ((checkBox_HDG8_UP1_AdminLogin.Tag == null) | tmpBool));
                checkBox_HDG8_UP2_AdminLogin.CheckState =
                     MakeCheckState(checkBox_HDG8_UP2_AdminLogin.CheckState,
                     inClientTaskStrk.ScheduleSet[1].AllowLogin,
                     ((checkBox_HDG8_UP2_AdminLogin.Tag == null) | tmpBool));
                checkBox_HDG8_UP3_AdminLogin.CheckState =
                     MakeCheckState(checkBox_HDG8_UP3_AdminLogin.CheckState,
                     inClientTaskStrk.ScheduleSet[2].AllowLogin,
                     ((checkBox_HDG8_UP3_AdminLogin.Tag == null) | tmpBool));
                checkBox_HDG8_UP1_AutoLogin.CheckState =
                     MakeCheckState(checkBox_HDG8_UP1_AutoLogin.CheckState,
                     inClientTaskStrk.ScheduleSet[0].AutoLogin,
                     ((checkBox_HDG8_UP1_AutoLogin.Tag == null) | tmpBool));
                checkBox_HDG8_UP2_AutoLogin.CheckState =
                     MakeCheckState(checkBox_HDG8_UP2_AutoLogin.CheckState,
                     inClientTaskStrk.ScheduleSet[1].AutoLogin,
                     ((checkBox_HDG8_UP2_AutoLogin.Tag == null) | tmpBool));
                checkBox_HDG8_UP3_AutoLogin.CheckState =
                     MakeCheckState(checkBox_HDG8_UP3_AutoLogin.CheckState,
                     inClientTaskStrk.ScheduleSet[2].AutoLogin,
                     ((checkBox_HDG8_UP3_AutoLogin.Tag == null) | tmpBool));
                // ForceUpdate is the value shown in the duringSeminarMode checkboxes.
                checkBox_HDG8_UP1_duringSeminarMode.CheckState =
                     MakeCheckState(checkBox_HDG8_UP1_duringSeminarMode.CheckState,
                     inClientTaskStrk.ScheduleSet[0].ForceUpdate,
                     ((checkBox_HDG8_UP1_duringSeminarMode.Tag == null) | tmpBool));
                checkBox_HDG8_UP2_duringSeminarMode.CheckState =
                     MakeCheckState(checkBox_HDG8_UP2_duringSeminarMode.CheckState,
                     inClientTaskStrk.ScheduleSet[1].ForceUpdate,
                     ((checkBox_HDG8_UP2_duringSeminarMode.Tag == null) | tmpBool));
                checkBox_HDG8_UP3_duringSeminarMode.CheckState =
                     MakeCheckState(checkBox_HDG8_UP3_duringSeminarMode.CheckState,
                     inClientTaskStrk.ScheduleSet[2].ForceUpdate,
                     ((checkBox_HDG8_UP3_duringSeminarMode.Tag == null) | tmpBool));
                // Credential fields overwrite the text only when the value is neither null nor
                // empty. Unlike the command-line check, no Trim is applied, so a value made only
                // of spaces is copied.
                if (inClientTaskStrk.AdminName != null &&
                     inClientTaskStrk.AdminName != "")
                {
                    textBox_HDG8_UpdatePeriod_AdminName.Text =
                         inClientTaskStrk.AdminName;
                }
                if (inClientTaskStrk.UserName != null &&
                     inClientTaskStrk.UserName != "")
                {
                    textBox_HDG8_UpdatePeriod_UserName.Text =
                         inClientTaskStrk.UserName;
                }
                // UserPass is copied into the password box under the same non-empty rule as the
                // other credential fields.
                if (inClientTaskStrk.UserPass != null &&
                     inClientTaskStrk.UserPass != "")
                {
                    textBox_HDG8_UpdatePeriod_UserPWD.Text =
                         inClientTaskStrk.UserPass;
                }
                if (inClientTaskStrk.UserDomain != null &&
                     inClientTaskStrk.UserDomain != "")
                {
                    textBox_HDG8_UpdatePeriod_UserDomain.Text =
                         inClientTaskStrk.UserDomain;
                }
                // Each difference label is sticky: once visible it stays visible, because its
                // current Visible value is ORed in. It becomes visible only when tmpBool is false,
                // the picker's Tag holds a DateTime, and that DateTime differs from this client's
                // time in hour or minute. Example: a Tag of 06:30 against a schedule time of 06:45
                // shows the label.
                label_HDG8_UP1_Time_differentValues.Visible =
                    label_HDG8_UP1_Time_differentValues.Visible
                    ||
                    (!tmpBool &&
                   (dateTimePicker__HDG8_UP1_Time.Tag != null) &&
                   (dateTimePicker__HDG8_UP1_Time.Tag.GetType() == typeof(DateTime)) &&
                   (((DateTime)dateTimePicker__HDG8_UP1_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[0].Hour ||
                     ((DateTime)dateTimePicker__HDG8_UP1_Time.Tag).Minute != inClientTaskStrk.ScheduleSet[0].Minute));
                label_HDG8_UP2_Time_differentValues.Visible =
                     label_HDG8_UP2_Time_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (dateTimePicker__HDG8_UP2_Time.Tag != null) &&
                   (dateTimePicker__HDG8_UP2_Time.Tag.GetType() == typeof(DateTime)) &&
                   (((DateTime)dateTimePicker__HDG8_UP2_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[1].Hour ||
                     ((DateTime)dateTimePicker__HDG8_UP2_Time.Tag).Minute != inClientTaskStrk.ScheduleSet[1].Minute));
                label_HDG8_UP3_Time_differentValues.Visible =
                     label_HDG8_UP3_Time_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (dateTimePicker__HDG8_UP3_Time.Tag != null) &&
                   (dateTimePicker__HDG8_UP3_Time.Tag.GetType() == typeof(DateTime)) &&
                   (((DateTime)dateTimePicker__HDG8_UP3_Time.Tag).Hour != inClientTaskStrk.ScheduleSet[2].Hour ||
                     ((DateTime)dateTimePicker__HDG8_UP3_Time.Tag).Minute != inClientTaskStrk.ScheduleSet[2].Minute));
                // The Restart Tag holds the Restart button's Checked value as stored on the first
                // pass, and it is compared with this client's RestartAtEnd. The type check keeps
                // the cast from failing when the Tag holds some other object.
                label_HDG8_UP1_Restart_differentValues.Visible =
                     label_HDG8_UP1_Restart_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (radioButton_HDG8_UP1_Restart.Tag != null) &&
                   (radioButton_HDG8_UP1_Restart.Tag.GetType() == typeof(bool)) &&
                   ((bool)radioButton_HDG8_UP1_Restart.Tag != inClientTaskStrk.ScheduleSet[0].RestartAtEnd));
                label_HDG8_UP2_Restart_differentValues.Visible =
                     label_HDG8_UP2_Restart_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (radioButton_HDG8_UP2_Restart.Tag != null) &&
                   (radioButton_HDG8_UP2_Restart.Tag.GetType() == typeof(bool)) &&
                   ((bool)radioButton_HDG8_UP2_Restart.Tag != inClientTaskStrk.ScheduleSet[1].RestartAtEnd));
                label_HDG8_UP3_Restart_differentValues.Visible =
                     label_HDG8_UP3_Restart_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (radioButton_HDG8_UP3_Restart.Tag != null) &&
                   (radioButton_HDG8_UP3_Restart.Tag.GetType() == typeof(bool)) &&
                   ((bool)radioButton_HDG8_UP3_Restart.Tag != inClientTaskStrk.ScheduleSet[2].RestartAtEnd));
                // The command-line Tag holds the text box text as first stored, and != on strings
                // compares their contents. A Tag of "run.cmd" against a client value of "run2.cmd"
                // shows the label.
                label_HDG8_UP1_ExecuteCommandLine_differentValues.Visible =
                     label_HDG8_UP1_ExecuteCommandLine_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (textBox_HDG8_UP1_CommandLine.Tag != null) &&
                   (textBox_HDG8_UP1_CommandLine.Tag.GetType() == typeof(string)) &&
                   ((string)textBox_HDG8_UP1_CommandLine.Tag != inClientTaskStrk.ScheduleSet[0].CommandLine));
                label_HDG8_UP2_ExecuteCommandLine_differentValues.Visible =
                     label_HDG8_UP2_ExecuteCommandLine_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (textBox_HDG8_UP2_CommandLine.Tag != null) &&
                   (textBox_HDG8_UP2_CommandLine.Tag.GetType() == typeof(string)) &&
                   ((string)textBox_HDG8_UP2_CommandLine.Tag != inClientTaskStrk.ScheduleSet[1].CommandLine));
                label_HDG8_UP3_ExecuteCommandLine_differentValues.Visible =
                     label_HDG8_UP3_ExecuteCommandLine_differentValues.Visible
                     ||
                     (!tmpBool &&
                   (textBox_HDG8_UP3_CommandLine.Tag != null) &&
                   (textBox_HDG8_UP3_CommandLine.Tag.GetType() == typeof(string)) &&
                   ((string)textBox_HDG8_UP3_CommandLine.Tag != inClientTaskStrk.ScheduleSet[2].CommandLine));
                // The credential labels compare each text box's stored Tag string with the raw
                // value from inClientTaskStrk. The comparison happens even when the text above was
                // left unchanged because the client's value was empty.
                label_HDG8_UpdatePeriod_AdminName_differentValue.Visible =
                     label_HDG8_UpdatePeriod_AdminName_differentValue.Visible
                     ||
                     (!tmpBool &&
                   (textBox_HDG8_UpdatePeriod_AdminName.Tag != null) &&
                   (textBox_HDG8_UpdatePeriod_AdminName.Tag.GetType() == typeof(string)) &&
                   ((string)textBox_HDG8_UpdatePeriod_AdminName.Tag != inClientTaskStrk.AdminName));
                label_HDG8_UpdatePeriod_UserName_differentValue.Visible =
                     label_HDG8_UpdatePeriod_UserName_differentValue.Visible
                     ||
                     (!tmpBool &&
                   (textBox_HDG8_UpdatePeriod_UserName.Tag != null) &&
                   (textBox_HDG8_UpdatePeriod_UserName.Tag.GetType() == typeof(string)) &&
                   ((string)textBox_HDG8_UpdatePeriod_UserName.Tag != inClientTaskStrk.UserName));
                label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible =
                     label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible
                     ||
                     (!tmpBool &&
                   (textBox_HDG8_UpdatePeriod_UserPWD.Tag != null) &&
                   (textBox_HDG8_UpdatePeriod_UserPWD.Tag.GetType() == typeof(string)) &&
                   ((string)textBox_HDG8_UpdatePeriod_UserPWD.Tag != inClientTaskStrk.UserPass));
                label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible =
                     label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible
                     ||
                     (!tmpBool &&
                   (textBox_HDG8_UpdatePeriod_UserDomain.Tag != null) &&
                   (textBox_HDG8_UpdatePeriod_UserDomain.Tag.GetType() == typeof(string)) &&
                   ((string)textBox_HDG8_UpdatePeriod_UserDomain.Tag != inClientTaskStrk.UserDomain));
                // The shared hint reflects only the four credential labels; time, restart and
                // command-line differences do not turn it on.
                label_HDG8_UpdatePeriod_differentValuesHint.Visible =
                     label_HDG8_UpdatePeriod_AdminName_differentValue.Visible ||
                     label_HDG8_UpdatePeriod_UserName_differentValue.Visible ||
                     label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible ||
                     label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible;
                // Snapshots are taken only for clients that are not old packages and are online.
                // These are the values the next call reads as the Tag-not-null case and as the
                // comparison baseline.
                if (!inOldPackage)
                {
                    // The checkbox Tags are overwritten on each qualifying call with the merged
                    // CheckState, so after this block they are never null and later calls pass
                    // "Tag == null" as false to MakeCheckState.
                    checkBox_HDG8_UP1_AutoLogin.Tag =
                         checkBox_HDG8_UP1_AutoLogin.CheckState;
                    checkBox_HDG8_UP2_AutoLogin.Tag =
                         checkBox_HDG8_UP2_AutoLogin.CheckState;
                    checkBox_HDG8_UP3_AutoLogin.Tag =
                         checkBox_HDG8_UP3_AutoLogin.CheckState;
                    checkBox_HDG8_UpdatePeriod1_active.Tag =
                         checkBox_HDG8_UpdatePeriod1_active.CheckState;
                    checkBox_HDG8_UpdatePeriod2_active.Tag =
                         checkBox_HDG8_UpdatePeriod2_active.CheckState;
                    checkBox_HDG8_UpdatePeriod3_active.Tag =
                         checkBox_HDG8_UpdatePeriod3_active.CheckState;
                    checkBox_HDG8_UP1_WindowsUpdate.Tag =
                         checkBox_HDG8_UP1_WindowsUpdate.CheckState;
                    checkBox_HDG8_UP2_WindowsUpdate.Tag =
                         checkBox_HDG8_UP2_WindowsUpdate.CheckState;
                    checkBox_HDG8_UP3_WindowsUpdate.Tag =
                         checkBox_HDG8_UP3_WindowsUpdate.CheckState;
                    checkBox_HDG8_UP1_ExecuteCommandLine.Tag =
                         checkBox_HDG8_UP1_ExecuteCommandLine.CheckState;
                    checkBox_HDG8_UP2_ExecuteCommandLine.Tag =
                         checkBox_HDG8_UP2_ExecuteCommandLine.CheckState;
                    checkBox_HDG8_UP3_ExecuteCommandLine.Tag =
                         checkBox_HDG8_UP3_ExecuteCommandLine.CheckState;
                    checkBox_HDG8_UP1_AdminLogin.Tag =
                         checkBox_HDG8_UP1_AdminLogin.CheckState;
                    checkBox_HDG8_UP2_AdminLogin.Tag =
                         checkBox_HDG8_UP2_AdminLogin.CheckState;
                    checkBox_HDG8_UP3_AdminLogin.Tag =
                         checkBox_HDG8_UP3_AdminLogin.CheckState;
                    checkBox_HDG8_UP1_duringSeminarMode.Tag =
                         checkBox_HDG8_UP1_duringSeminarMode.CheckState;
                    checkBox_HDG8_UP2_duringSeminarMode.Tag =
                         checkBox_HDG8_UP2_duringSeminarMode.CheckState;
                    checkBox_HDG8_UP3_duringSeminarMode.Tag =
                         checkBox_HDG8_UP3_duringSeminarMode.CheckState;
                    // Each duration combo keeps its current SelectedIndex as its Tag, replaced on
                    // every qualifying call.
                    comboBox_HDG8_UP2_Duration.Tag =
                         comboBox_HDG8_UP2_Duration.SelectedIndex;
                    comboBox_HDG8_UP3_Duration.Tag =
                         comboBox_HDG8_UP3_Duration.SelectedIndex;
                    comboBox_HDG8_UP1_Duration.Tag =
                         comboBox_HDG8_UP1_Duration.SelectedIndex;
                    // The Restart Tags, unlike the checkbox Tags, are written only once while
                    // still null. This keeps the first client's value as the fixed baseline for
                    // the Restart difference labels.
                    if (radioButton_HDG8_UP1_Restart.Tag == null)
                    {
                        radioButton_HDG8_UP1_Restart.Tag = radioButton_HDG8_UP1_Restart.Checked;
                    }
                    if (radioButton_HDG8_UP2_Restart.Tag == null)
                    {
                        radioButton_HDG8_UP2_Restart.Tag = radioButton_HDG8_UP2_Restart.Checked;
                    }
                    if (radioButton_HDG8_UP3_Restart.Tag == null)
                    {
                        radioButton_HDG8_UP3_Restart.Tag = radioButton_HDG8_UP3_Restart.Checked;
                    }
                    // The day Tag stores the raw Weekday mask from the schedule, not the state of
                    // the items. It too is set only while null.
                    if (checkBoxComboBox_HDG8_UP1_Day.Tag == null)
                    {
                        checkBoxComboBox_HDG8_UP1_Day.Tag = inClientTaskStrk.ScheduleSet[0].Weekday;
                    }
                    if (checkBoxComboBox_HDG8_UP2_Day.Tag == null)
                    {
                        checkBoxComboBox_HDG8_UP2_Day.Tag = inClientTaskStrk.ScheduleSet[1].Weekday;
                    }
                    if (checkBoxComboBox_HDG8_UP3_Day.Tag == null)
                    {
                        checkBoxComboBox_HDG8_UP3_Day.Tag = inClientTaskStrk.ScheduleSet[2].Weekday;
                    }
                    // The command-line and credential Tags take the text box text that is shown
                    // after this call's update, and keep it as the baseline for later string
                    // comparisons.
                    if (textBox_HDG8_UP1_CommandLine.Tag == null)
                    {
                        textBox_HDG8_UP1_CommandLine.Tag = textBox_HDG8_UP1_CommandLine.Text;
                    }
                    if (textBox_HDG8_UP2_CommandLine.Tag == null)
                    {
                        textBox_HDG8_UP2_CommandLine.Tag = textBox_HDG8_UP2_CommandLine.Text;
                    }
                    if (textBox_HDG8_UP3_CommandLine.Tag == null)
                    {
                        textBox_HDG8_UP3_CommandLine.Tag = textBox_HDG8_UP3_CommandLine.Text;
                    }
                    // The same store-once rule is used for the admin name, user domain, password
                    // and user name Tags.
                    if (textBox_HDG8_UpdatePeriod_AdminName.Tag == null)
                    {
                        textBox_HDG8_UpdatePeriod_AdminName.Tag =
                             textBox_HDG8_UpdatePeriod_AdminName.Text;
                    }
                    if (textBox_HDG8_UpdatePeriod_UserDomain.Tag == null)
                    {
                        textBox_HDG8_UpdatePeriod_UserDomain.Tag =
                             textBox_HDG8_UpdatePeriod_UserDomain.Text;
                    }
                    if (textBox_HDG8_UpdatePeriod_UserPWD.Tag == null)
                    {
                        textBox_HDG8_UpdatePeriod_UserPWD.Tag =
                             textBox_HDG8_UpdatePeriod_UserPWD.Text;
                    }
                    if (textBox_HDG8_UpdatePeriod_UserName.Tag == null)
                    {
                        textBox_HDG8_UpdatePeriod_UserName.Tag =
                             textBox_HDG8_UpdatePeriod_UserName.Text;
                    }
                    // The time Tags store the full picker DateTime on first fill. Later difference
                    // tests read only its Hour and Minute.
                    if (dateTimePicker__HDG8_UP1_Time.Tag == null)
                    {
                        dateTimePicker__HDG8_UP1_Time.Tag = dateTimePicker__HDG8_UP1_Time.Value;
                    }
                    if (dateTimePicker__HDG8_UP2_Time.Tag == null)
                    {
                        dateTimePicker__HDG8_UP2_Time.Tag = dateTimePicker__HDG8_UP2_Time.Value;
                    }
                    if (dateTimePicker__HDG8_UP3_Time.Tag == null)
                    {
                        dateTimePicker__HDG8_UP3_Time.Tag = dateTimePicker__HDG8_UP3_Time.Value;
                    }
                }
            }
        }

        #endregion
    }
}
