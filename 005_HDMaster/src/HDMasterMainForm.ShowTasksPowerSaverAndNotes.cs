/*
 * Turns schedule, restart, power-saver, note and software-distribution data for one or more
 * clients into the state of the form's controls. Every handler first checks ClientStillShowing, so
 * data for a client that is no longer shown is dropped. When several clients' data arrive one
 * after another, control Tag properties record that a value has already been shown. Later calls
 * compare against that record and switch to a mixed, indeterminate or "different values" display
 * instead of overwriting. The two software-distribution handlers may run on worker threads; they
 * re-enter themselves on the UI thread through Invoke, update the action queue entry, then fill
 * list views whose items collect job IDs and machine names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using TallaVia.ViewModels;
using HDMShare;
using Newtonsoft.Json.Linq;

namespace HDMaster
{
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// Zusammengehörende Task-Tage in der ComboBox zusammenfassen.
        /// </summary>
        private int GetTaskDayComboBoxSollIndex(ClientScheduleSet inScheduleSet)
        {
            // Maps the schedule day to a combo box index. Day 0 gives 7, and days 1 to 6 keep
            // their own value. For example, Day 3 with IgnoreDayOfWeek false returns 3.
            int d = (int)inScheduleSet.Day;
            if ((int)inScheduleSet.Day == 0) /// Sonntag
            {
                d = 7; /// Immer
            }
            else
            {
                d = (int)inScheduleSet.Day; /// 1 ..  6
            }

            // This test runs after the day mapping, so IgnoreDayOfWeek overrides any day and
            // always yields index 0.
            if (inScheduleSet.IgnoreDayOfWeek)
            {
                d = 0; ///  Arbeitstage
            }

            return d;
        }

        /// <summary>
        /// Zusammengehörende Task-Tage in der ComboBox zusammenfassen.
        /// </summary>
        private int GetTaskDayComboBoxSollIndex(ClientScheduleSetHdg8 inScheduleSet)
        {
            // d starts at 0, so any Period value without a case below also lands on index 0, the
            // same entry as Weekdays. For example, Period Tuesday returns 3 and Period Everyday
            // returns 7.
            int d = 0;
            switch (inScheduleSet.Period)
            {
                case (int)ClientScheduleSetHdg8.ePeriod.Weekdays: // = 2, /// 0 ## Arbeitstage
                    d = 0; ///  Arbeitstage
                    break;

                case (int)ClientScheduleSetHdg8.ePeriod.Everyday: // = 3, /// 7 ## Immer
                    d = 7; /// Immer
                    break;

                case (int)ClientScheduleSetHdg8.ePeriod.Sunday: // = 4, /// 1 ## Sonntag
                    d = 1; /// Sonntag
                    break;

                case (int)ClientScheduleSetHdg8.ePeriod.Monday: // = 5, /// 2 ## Montag
                    d = 2;
                    break;

                case (int)ClientScheduleSetHdg8.ePeriod.Tuesday: // = 6, /// 3 ## Dienstag
                    d = 3;
                    break;

                case (int)ClientScheduleSetHdg8.ePeriod.Wednesday: // = 7, /// 4 ## Mittwoch
                    d = 4;
                    break;

                case (int)ClientScheduleSetHdg8.ePeriod.Thursday: // = 8, /// 5 ## Donnerstag
                    d = 5;
                    break;

                case (int)ClientScheduleSetHdg8.ePeriod.Friday: // = 9, /// 6 ## Freitag
                    d = 6;
                    break;
            }

            return d;
        }

        /// <summary>
        /// Zusammengehörende Task-Laufzeit in der ComboBox zusammenfassen.
        /// </summary>
        private int GetTaskDurationComboBoxSollIndex(ClientScheduleSetMainEx inScheduleSet)
        {
            // Rounds the run length up to the next step the combo box offers. For example, 12
            // minutes is not at most 10 but is at most 15, giving index 4. Zero or negative
            // lengths give index 0, and anything over 180 gives index 12.
            int d;

            if (inScheduleSet.LengthInMinutes <= 3)
            { d = 0; /// ## 3 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 5)
            { d = 1; /// ## 5 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 8)
            { d = 2; /// ## 8 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 10)
            { d = 3; /// ## 10 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 15)
            { d = 4; /// ## 15 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 20)
            { d = 5; /// ## 20 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 30)
            { d = 6; /// ## 30 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 45)
            { d = 7; /// ## 45 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 60)
            { d = 8; /// ## 60 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 90)
            { d = 9; /// ## 90 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 120)
            { d = 10; /// ## 120 Min
            }
            else if (inScheduleSet.LengthInMinutes <= 180)
            { d = 11; /// ## 180 Min
            }
            else
            { d = 12; /// ## Immer
            }

            return d;
        }

        /// <summary>
        /// Merges one client's value into a combo box that shows several clients, where the last
        /// item stands for mixed values. The first call after SelectedIndex is -1 adopts the wanted
        /// index. A later differing value switches to the last item, and once that item is selected
        /// no further call changes it. Example: with 14 items, selected index 4 and wanted index 6,
        /// the box moves to index 13 and stays there.
        /// </summary>
        private void CheckTaskComboBoxs(ComboBox inComboBox, int inSollIndex)
        {
            if (
                (inComboBox.SelectedIndex != inSollIndex) && // Index stimmt auch nicht
                (inComboBox.SelectedIndex != inComboBox.Items.Count - 1) // gemischte Sätze
            )
            {
                // SelectedIndex -1 means nothing has been shown yet, so the first client's value
                // is taken as is.
                if (inComboBox.SelectedIndex == -1)
                { // erste Anzeige
                    inComboBox.SelectedIndex = inSollIndex;
                }
                else
                { // Werte sind nicht gleich!
                    inComboBox.SelectedIndex = (inComboBox.Items.Count - 1);
                }
            }
        }

        /// <summary>
        /// Der Client darf nicht gelöscht worden sein.
        /// </summary>
        private void CheckClientStillShowAndShowTaskRestartData(string inName, bool inRestartAfterTask, bool inOldPackage)
        {
            // Everything below runs only while the named client is still shown; otherwise the call
            // has no effect.
            if (ClientStillShowing(inName, out ClientStrk tClientData, out bool tMultiSelected))
            {
                // inOldPackage is a by-value copy, so OR-ing in the offline state affects only
                // this call: an offline client is treated like an old package and the restart
                // controls below are disabled.
                inOldPackage |= !tClientData.Online;

                bool tSupportTaskRestart;
                // Clients from version 7001000 on report restart-after-task support; older ones do
                // not.
                if (tClientData.Version >= 7001000) // 7.001.000
                {
                    tSupportTaskRestart = true;
                }
                else
                {
                    tSupportTaskRestart = false;
                }

                // With tMultiSelected set, the radio buttons take this client's choice directly
                // and label26.Tag holds the support flag as 0 or 1. Otherwise a button is only set
                // while its Tag is still null, so only the first merged client decides the checked
                // state.
                if (tMultiSelected)
                {
                    label26.Tag = Convert.ToInt32(tSupportTaskRestart);
                    radioButton_Restart.Checked = inRestartAfterTask;
                    radioButton_Shutdown.Checked = !inRestartAfterTask;
                }
                else
                {
                    if (radioButton_Restart.Tag == null)
                    {
                        radioButton_Restart.Checked = inRestartAfterTask;
                    }

                    if (radioButton_Shutdown.Tag == null)
                    {
                        radioButton_Shutdown.Checked = !inRestartAfterTask;
                    }
                }

                // The Tags are seeded with 0 so that the int casts in the bit merge below succeed
                // on the first call.
                if (radioButton_Shutdown.Tag == null)
                {
                    radioButton_Shutdown.Tag = 0;
                }

                if (radioButton_Restart.Tag == null)
                {
                    radioButton_Restart.Tag = 0;
                }

                // Each button's Tag gathers bits across calls. Bit 0 is set once any client
                // supports restart, and bit 1 is set once any client asks for that button's
                // option. Example: a supporting client with restart gives Restart 3 and Shutdown
                // 1. A second client with shutdown raises Shutdown to 3.
                radioButton_Shutdown.Tag = (int)(radioButton_Shutdown.Tag) | Convert.ToInt32(tSupportTaskRestart) | (Convert.ToInt32(!inRestartAfterTask) << 1);
                radioButton_Restart.Tag = (int)(radioButton_Restart.Tag) | Convert.ToInt32(tSupportTaskRestart) | (Convert.ToInt32(inRestartAfterTask) << 1);

                // Bit 1 on both buttons means the merged clients disagree on restart versus
                // shutdown. The label is only ever switched on here, so it stays visible for the
                // rest of the merge.
                if (!label61.Visible && (((int)radioButton_Restart.Tag & 2) == 2) && (((int)radioButton_Shutdown.Tag & 2) == 2))
                {
                    label61.Visible = true;
                }

                // label74 follows label61 and, like it, is never hidden by this method.
                if (label61.Visible && !label74.Visible)
                {
                    label74.Visible = true;
                }

                bool tRestartAfterTaskSupported = true;
                // The enabled state is overwritten on every call, so it reflects only the client
                // processed last. It needs both version support and an online client with a
                // current package.
                tRestartAfterTaskSupported = tSupportTaskRestart && !inOldPackage;
                label26.Enabled = tRestartAfterTaskSupported;
                radioButton_Shutdown.Enabled = tRestartAfterTaskSupported;
                radioButton_Restart.Enabled = tRestartAfterTaskSupported;
            }
        }

        /// <summary>
        /// Der Client darf nicht gelöscht worden sein.
        /// </summary>
        private void CheckClientStillShowAndShowAdvData(string inName, AdvInfo inAdvInfo, bool inOldPackage)
        {
            // This method acts only when tMultiSelected is true. For any other result nothing on
            // the form changes.
            if (ClientStillShowing(inName, out ClientStrk tClientData, out bool tMultiSelected) && tMultiSelected)
            {
                // As with the restart data, an offline client is handled like an old package for
                // the rest of this call.
                inOldPackage |= !tClientData.Online;

                // Both menu items mirror bit 8 of the client's Status, but only for online, active
                // clients with a current package from version 5100000 on. Otherwise they keep
                // their earlier check state.
                if (!inOldPackage && (tClientData.Version >= 5100000) && tClientData.Active)
                { /// C_ClientVersion_HDM51_0_000_0
                    maintainChangesThroughNextRebootToolStripMenuItem.Checked = ((tClientData.Status & 8ul) == 8ul);
                    resetSystemWithNextRebootToolStripMenuItem.Checked = ((tClientData.Status & 8ul) == 8ul);
                }

                // The advanced info object becomes the binding source's data. ResetBindings(false)
                // makes bound controls re-read their values without a schema change, and
                // ResumeBinding re-enables binding in case it had been suspended.
                advInfoBindingSource.DataSource = inAdvInfo;
                advInfoBindingSource.ResetBindings(false);
                advInfoBindingSource.ResumeBinding();

                // label9 and label12 are disabled for old or offline clients, while label10 is
                // enabled in every case.
                label9.Enabled = !inOldPackage;

                label10.Enabled = true;

                label12.Enabled = !inOldPackage;
            }
        }

        /// <summary>
        /// Der Client darf nicht gelöscht worden sein.
        /// </summary>
        private void CheckClientStillShowAndShowPowerSaverData(string inName, tPowerSaverStrk inPSStrk)
        {
            // Fills the power-saver page. With inMultiSelected true, values are assigned outright.
            // Otherwise each check box is merged through MakeCheckState, with a null Tag telling
            // it that no client has been merged into that box yet.
            if (ClientStillShowing(inName, out ClientStrk tClientData, out bool inMultiSelected))
            {
                if (inMultiSelected)
                { /// alle Einträge überprüfen
                    /// Stromsparen Versionsverwaltung ab HD-32.0 7.001.000 5191302
                    if ((tClientData != null) && (tClientData.Version >= 7001000))
                    { /// 7.001.000
                        checkBox_WOL.Checked = inPSStrk.WOLEnabled;
                        checkBox_PowerSaver.Checked = inPSStrk.ShutdownEnabled;
                    }

                    // Clients below version 8001000 use checkBox1, checkBox8 and checkBox11 for
                    // the three task wake-on-LAN flags; newer ones use the HDG8 check boxes.
                    if (tClientData.Version < 8001000)
                    { /// 8.001.000
                        checkBox1.Checked = inPSStrk.Task1_WOLEnabled;
                        checkBox8.Checked = inPSStrk.Task2_WOLEnabled;
                        checkBox11.Checked = inPSStrk.Task3_WOLEnabled;
                    }
                    else
                    {
                        checkBox_HDG8_UP1_WakeOnLAN.Checked = inPSStrk.Task1_WOLEnabled;
                        checkBox_HDG8_UP2_WakeOnLAN.Checked = inPSStrk.Task2_WOLEnabled;
                        checkBox_HDG8_UP3_WakeOnLAN.Checked = inPSStrk.Task3_WOLEnabled;
                    }
                }
                else
                {
                    /// Stromsparen Versionsverwaltung ab HD-32.0 7.001.000 5191302
                    if ((tClientData != null) && (tClientData.Version >= 7001000))
                    { /// 7.001.000
                        // MakeCheckState receives the box's current state, this client's flag and
                        // whether this is the first merge; its result replaces the shown state.
                        checkBox_WOL.CheckState = MakeCheckState(checkBox_WOL.CheckState, inPSStrk.WOLEnabled, checkBox_WOL.Tag == null);
                        checkBox_PowerSaver.CheckState = MakeCheckState(checkBox_PowerSaver.CheckState, inPSStrk.ShutdownEnabled, checkBox_PowerSaver.Tag == null);

                        // The WoL warning label switches on when an earlier client left a DateTime
                        // in the picker Tag that differs from this WOLTime. It also switches on
                        // when the day list already holds indeterminate entries. It is OR-ed with
                        // its old visibility, so once shown it stays shown.
                        label_PowerSaver_WoL_DifferentValues.Visible = label_PowerSaver_WoL_DifferentValues.Visible || ((dateTimePicker_WOL.Tag != null) && (dateTimePicker_WOL.Tag.GetType() == typeof(DateTime)) && (((DateTime)dateTimePicker_WOL.Tag != inPSStrk.WOLTime) || IndeterminateValuesInsideCheckListBox(checkedListBox_PowerSaver_Days)));

                        // The shutdown warning compares only the time; the day list plays no part
                        // here.
                        label_PowerSaver_Shutdown_DifferentValues.Visible = label_PowerSaver_Shutdown_DifferentValues.Visible || ((dateTimePicker_PowerSaver.Tag != null) && (dateTimePicker_PowerSaver.Tag.GetType() == typeof(DateTime)) && ((DateTime)dateTimePicker_PowerSaver.Tag != inPSStrk.ShutdownTime));
                    }

                    /// Dieser Teil wird auch von der Task-Bearbeitung für einen einzelnen Clienten verwendet.
                    if (tClientData.Version < 8001000)
                    { /// 8.001.000
                        // This merge also serves the single-client task editing, as the note above
                        // says, so it keeps the same Tag-based first-merge rule.
                        checkBox1.CheckState = MakeCheckState(checkBox1.CheckState, inPSStrk.Task1_WOLEnabled, checkBox1.Tag == null);
                        checkBox8.CheckState = MakeCheckState(checkBox8.CheckState, inPSStrk.Task2_WOLEnabled, checkBox8.Tag == null);
                        checkBox11.CheckState = MakeCheckState(checkBox11.CheckState, inPSStrk.Task3_WOLEnabled, checkBox11.Tag == null);
                    }
                    else
                    {
                        checkBox_HDG8_UP1_WakeOnLAN.CheckState = MakeCheckState(checkBox_HDG8_UP1_WakeOnLAN.CheckState, inPSStrk.Task1_WOLEnabled, checkBox_HDG8_UP1_WakeOnLAN.Tag == null);
                        checkBox_HDG8_UP2_WakeOnLAN.CheckState = MakeCheckState(checkBox_HDG8_UP2_WakeOnLAN.CheckState, inPSStrk.Task2_WOLEnabled, checkBox_HDG8_UP2_WakeOnLAN.Tag == null);
                        checkBox_HDG8_UP3_WakeOnLAN.CheckState = MakeCheckState(checkBox_HDG8_UP3_WakeOnLAN.CheckState, inPSStrk.Task3_WOLEnabled, checkBox_HDG8_UP3_WakeOnLAN.Tag == null);
                    }
                }

                /// Stromsparen Versionsverwaltung ab HD-32.0 7.001.000 5191302
                if ((tClientData != null) && (tClientData.Version >= 7001000))
                { /// 7.001.000
                    // The pickers always display this client's times, so after a merge they show
                    // the last client's values.
                    dateTimePicker_WOL.Value = inPSStrk.WOLTime;
                    dateTimePicker_PowerSaver.Value = inPSStrk.ShutdownTime;

                    // The WOL picker Tag keeps the first client's time. On any mismatch it is
                    // replaced by a default DateTime, which is still of type DateTime, so later
                    // comparisons at the label check keep finding a difference.
                    if (dateTimePicker_WOL.Tag == null)
                    {
                        dateTimePicker_WOL.Tag = dateTimePicker_WOL.Value;
                    }
                    else if ((dateTimePicker_WOL.Tag.GetType() == typeof(DateTime)) && ((DateTime)dateTimePicker_WOL.Tag != inPSStrk.WOLTime))
                    {
                        dateTimePicker_WOL.Tag = new DateTime();
                    }

                    // Unlike the WOL Tag, the shutdown Tag is overwritten on every call, so the
                    // shutdown comparison above is against the previous client only. Example:
                    // times 22:00, 22:00 and 23:00 raise the label at the third client.
                    dateTimePicker_PowerSaver.Tag = dateTimePicker_PowerSaver.Value;

                    // The year of WOLTime minus 1900 is passed on; for example, a year of 1927
                    // passes 27. The indeterminate check and bit mask below read the list box
                    // after this call has run.
                    CheckCheckedListBoxEntries(inPSStrk.WOLTime.Year - 1900);

                    // The day list Tag becomes -1 when any entry is indeterminate; otherwise it
                    // holds the bit mask of the checked days.
                    if (IndeterminateValuesInsideCheckListBox(checkedListBox_PowerSaver_Days))
                    {
                        checkedListBox_PowerSaver_Days.Tag = -1;
                    }
                    else
                    {
                        checkedListBox_PowerSaver_Days.Tag = GetCheckedListBoxValueBitMask(checkedListBox_PowerSaver_Days);
                    }

                    // Storing the merged CheckState makes the Tag non-null, which tells the next
                    // call that this box already holds a client's value.
                    checkBox_WOL.Tag = checkBox_WOL.CheckState;
                    checkBox_PowerSaver.Tag = checkBox_PowerSaver.CheckState;
                    
                }

                /// Dieser Teil wird auch von der Task-Bearbeitung für einen einzelnen Clienten verwendet.
                if (tClientData.Version < 8001000)
                { /// 8.001.000
                    // Same first-merge marker for the three task wake-on-LAN boxes of older
                    // clients.
                    checkBox1.Tag = checkBox1.CheckState;
                    checkBox8.Tag = checkBox8.CheckState;
                    checkBox11.Tag = checkBox11.CheckState;
                }
                else
                {
                    // Same first-merge marker for the three HDG8 wake-on-LAN boxes.
                    checkBox_HDG8_UP1_WakeOnLAN.Tag = checkBox_HDG8_UP1_WakeOnLAN.CheckState;
                    checkBox_HDG8_UP2_WakeOnLAN.Tag = checkBox_HDG8_UP2_WakeOnLAN.CheckState;
                    checkBox_HDG8_UP3_WakeOnLAN.Tag = checkBox_HDG8_UP3_WakeOnLAN.CheckState;
                }

                /// Stromsparen Versionsverwaltung ab HD-32.0 7.001.000 5191302
                if ((tClientData != null) && (tClientData.Version >= 7001000))
                { /// 7.001.000
                    // Each picker stays enabled unless its box is fully unchecked, so an
                    // indeterminate state keeps it editable. The day list and its labels follow
                    // the WOL picker.
                    groupBox_PowerSaver.Enabled = true;
                    checkBox_WOL.Enabled = true;
                    checkBox_PowerSaver.Enabled = true;

                    dateTimePicker_PowerSaver.Enabled = (checkBox_PowerSaver.CheckState != CheckState.Unchecked);
                    dateTimePicker_WOL.Enabled = (checkBox_WOL.CheckState != CheckState.Unchecked);
                    label_PowerSaver_WoL_ActiveDaysValue.Enabled = dateTimePicker_WOL.Enabled;
                    label_PowerSaver_WoL_ActiveDays.Enabled = dateTimePicker_WOL.Enabled;
                    checkedListBox_PowerSaver_Days.Enabled = dateTimePicker_WOL.Enabled;
                }
            }
        }

        /// <summary>
        /// Der Client darf nicht gelöscht worden sein.
        /// </summary>
        private void CheckClientStillShowAndShowClientNotes(string inName, HDMShare.ClientNoteListStrk inClientNoteList)
        {
            // Shows or hides the unread-notes icon for the displayed client.
            if (ClientStillShowing(inName, out ClientStrk tClientData, out bool tMultiSelected))
            {
                int tUnreadNoteCount = 0;
                // idList is read as zero-terminated: counting stops at the first 0. For example,
                // [5, 9, 0, 7] counts 2, and a null list counts 0.
                if (inClientNoteList.idList != null)
                {
                    foreach (uint tNoteID in inClientNoteList.idList)
                    {
                        if (tNoteID == 0)
                        {
                            break;
                        }
                        tUnreadNoteCount++;
                    }
                }

                // Any unread note adds the notes group to the status panel and shows the panel.
                if (tUnreadNoteCount > 0)
                {
                    flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_UnreadNotes);
                    flowLayoutPanel_StatusIcons.Visible = true;
                }
                else
                {
                    // Without unread notes the group is removed, but the panel is hidden only when
                    // no other status icon remains in it.
                    flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_UnreadNotes);

                    if (flowLayoutPanel_StatusIcons.Controls.Count == 0)
                    {
                        flowLayoutPanel_StatusIcons.Hide();
                    }
                }
            }
        }

        /// <summary>
        /// Starts fetching the software-distribution tasks only when the client is still shown.
        /// </summary>
        internal void ClientStillShowAndGetTaskEntries(ClientStrk inClientData)
        {
            if (ClientStillShowing(inClientData.Name, out ClientStrk tClientData, out bool tMultiSelected))
            {
                TriggerGettingClientSoftwareDistibutionTasks(inClientData);
            }
        }

        /// <summary>
        /// Der Client darf nicht gelöscht worden sein.
        /// </summary>
        internal void ClientStillShowAndShowDKICompletedTaskEntries(ClientStrk inClientData, IReadOnlyCollection<JobToDisplay> inTaskEntries, UInt32 inErrorCode, string inErrorMessage)
        {
            // A missing or disposed tree view means the form cannot show anything, so the result
            // is dropped.
            if ((hdmTreeView1 == null) || hdmTreeView1.IsDisposed)
            { /// das HDMaster-Haupt-Form ist nicht initialisiert
            }
            else if (hdmTreeView1.InvokeRequired)
            { /// wird nicht aus dem Haupt-Thread aufgerufen
                // Invoke re-runs this method on the UI thread with the same arguments. The worker
                // thread waits until that call has finished.
                ClientStillShowAndShowDKICompletedTaskEntriesCB tFillListViewCallback = new ClientStillShowAndShowDKICompletedTaskEntriesCB(ClientStillShowAndShowDKICompletedTaskEntries);
                Invoke(tFillListViewCallback, new object[] { inClientData, inTaskEntries, inErrorCode, inErrorMessage });
            }
            else
            {// das HDMaster-Haupt-Form ist bereit UND wird aus dem Haupt-Thread aufgerufen

                // The wait indicator is hidden in every UI-thread outcome, including errors.
                pictureBox_Software_Completed_Wait.Tag = false;
                pictureBox_Software_Completed_Wait.Visible = false;

                // Null entries signal failure. The queue action is marked as an error only when a
                // message came with it; otherwise the action entry is left as it was.
                if (inTaskEntries == null)
                { /// Fehler
                    if (!string.IsNullOrEmpty(inErrorMessage))
                    {
                        FormActionQueueHandling.ModifyAction(inClientData.Name, inClientData.Signature.Name, ActionData.eType.BRD_GetSoftwareDistributionCompletedTasks, ActionMode.eError, inErrorCode, inErrorMessage);
                    }
                }
                else
                { /// okay, wir haben Daten bekommen
                    // The action is marked finished before the still-shown check, so the queue is
                    // updated even when the client has since been deselected.
                    FormActionQueueHandling.ModifyAction(inClientData.Name, inClientData.Signature.Name, ActionData.eType.BRD_GetSoftwareDistributionCompletedTasks, ActionMode.eFinished);

                    if (ClientStillShowing(inClientData.Name, out bool tMultiSelected))
                    {// der Client existiert immer noch

                        // Only the single-client view gets the clients column; the multi-selected
                        // view drops it.
                        if (tMultiSelected)
                        {
                            if (listView_Software_Installed.Columns.Contains(columnHeader_Software_Installed_Clients))
                            {
                                listView_Software_Installed.Columns.Remove(columnHeader_Software_Installed_Clients);
                            }
                        }
                        else if (!listView_Software_Installed.Columns.Contains(columnHeader_Software_Installed_Clients))
                        {
                            listView_Software_Installed.Columns.Add(columnHeader_Software_Installed_Clients);
                        }

                        foreach (JobToDisplay tJobToDisplay in inTaskEntries)
                        {
                            // Package icons are decoded once per PackageId and cached in the image
                            // list under that key. If decoding fails the exception is swallowed
                            // and the item shows without an image.
                            if (!imageList_ListView_Software.Images.ContainsKey(tJobToDisplay.SoftwarePackage.PackageId.ToString()))
                            {
                                try
                                {
                                    MemoryStream tMemoryStream_Icon = new MemoryStream();
                                    byte[] tResorce_1 = tJobToDisplay.SoftwarePackage.Icon;
                                    tMemoryStream_Icon.Write(tResorce_1, 0, Convert.ToInt32(tResorce_1.Length));
                                    tMemoryStream_Icon.Position = 0;
                                    Bitmap newBMP = new Bitmap(tMemoryStream_Icon, false);
                                    tMemoryStream_Icon.Dispose();
                                    imageList_ListView_Software.Images.Add(tJobToDisplay.SoftwarePackage.PackageId.ToString(), newBMP);
                                }
                                catch
                                {
                                }
                            }

                            ListViewItem tListViewItemNew = null;

                            // Installed items are grouped per package, keyed by PackageId with the
                            // package text as header; a missing group is created on first use.
                            ListViewGroup tListViewGroupCurrent = null;
                            foreach (var tListViewGroup in listView_Software_Installed.Groups)
                            {
                                if ((tListViewGroup as ListViewGroup).Name == tJobToDisplay.SoftwarePackage.PackageId.ToString())
                                {
                                    tListViewGroupCurrent = tListViewGroup as ListViewGroup;
                                    break;
                                }
                            }

                            if (tListViewGroupCurrent == null)
                            {
                                tListViewGroupCurrent = new ListViewGroup(tJobToDisplay.SoftwarePackage.PackageId.ToString(), tJobToDisplay.SoftwarePackage.ToString());
                                listView_Software_Installed.Groups.Add(tListViewGroupCurrent);
                            }

                            /// alteren Eintrag finden, falls vorhanden
                            foreach (ListViewItem tListViewItemRun in listView_Software_Installed.Items)
                            {
                                // An existing item matches when its Tag is this job, or a job list
                                // containing it, compared by JobId.
                                if (tListViewItemRun != null)
                                {
                                    if (
                                            (tListViewItemRun.Tag.GetType() == typeof(JobToDisplay)) &&
                                            (((JobToDisplay)tListViewItemRun.Tag).JobId == tJobToDisplay.JobId)
                                        )
                                    {/// der Tag passt, also Treffer gefunden
                                        tListViewItemNew = tListViewItemRun;
                                        break;
                                    }
                                    else if (tListViewItemRun.Tag.GetType() == typeof(List<JobToDisplay>))
                                    {
                                        foreach (JobToDisplay tTaskEntry in tListViewItemRun.Tag as List<JobToDisplay>)
                                        {
                                            if (tTaskEntry.JobId == tJobToDisplay.JobId)
                                            {/// der Tag steckt in einer Liste, also Treffer gefunden
                                                tListViewItemNew = tListViewItemRun;
                                                break;
                                            }
                                        }

                                        if (tListViewItemNew != null)
                                        {
                                            break;
                                        }
                                    }
                                } // tListViewItemRun != null
                            } // for ListViewItem


                            // A ListViewItem starts with one subitem for its own empty text, so
                            // the four Adds fill indices 1 to 4: package, deploy actions, local
                            // timestamp and client name. The later code edits index 4.
                            if (tListViewItemNew == null)
                            { /// Eintrag ist neu

                                /// ListViewItem:
                                tListViewItemNew = new ListViewItem
                                {
                                    UseItemStyleForSubItems = false, // Mitfärben
                                    Tag = tJobToDisplay,

                                    Name = tJobToDisplay.SoftwarePackage.PackageId.ToString(),
                                    ImageKey = tJobToDisplay.SoftwarePackage.PackageId.ToString(),
                                    Group = tListViewGroupCurrent,
                                };

                                tListViewItemNew.SubItems.Add(tJobToDisplay.SoftwarePackage.ToString());
                                tListViewItemNew.SubItems.Add(tJobToDisplay.DeployActions.ToString());
                                tListViewItemNew.SubItems.Add(tJobToDisplay.Timestamp.ToLocalTime().ToString());
                                tListViewItemNew.SubItems.Add(inClientData.Name); // "Rechner"

                                listView_Software_Installed.Items.Add(tListViewItemNew);

                                // The installed label and list are enabled once the first entry
                                // has been added.
                                if (!label_Software_Installed.Enabled)
                                {
                                    label_Software_Installed.Enabled = true;
                                }
                                if (!listView_Software_Installed.Enabled)
                                {
                                    listView_Software_Installed.Enabled = true;
                                }
                            }
                            else if (!tMultiSelected)
                            {
                                /// Rechner in die Zuordnung mit aufnehmen
                                tListViewItemNew.SubItems[4].Text = (string.IsNullOrEmpty(tListViewItemNew.SubItems[4].Text) ? inClientData.Name : tListViewItemNew.SubItems[4].Text + ", " + inClientData.Name);

                                // The Tag widens from a single job to a list once a different
                                // JobId joins it, and the list gains only JobIds it lacks.
                                // Example: Tag job 7, then job 9, becomes [7, 9].
                                if (tListViewItemNew.Tag == null)
                                {
                                    tListViewItemNew.Tag = tJobToDisplay;
                                }
                                else if (tListViewItemNew.Tag.GetType() == typeof(JobToDisplay))
                                {
                                    if (((JobToDisplay)tListViewItemNew.Tag).JobId != tJobToDisplay.JobId)
                                    {
                                        tListViewItemNew.Tag = new List<JobToDisplay>() {
                                                (JobToDisplay)tListViewItemNew.Tag,
                                                tJobToDisplay,
                                            };
                                    }
                                }
                                else if (tListViewItemNew.Tag.GetType() == typeof(List<JobToDisplay>))
                                {
                                    bool idAvailable = false;
                                    foreach (JobToDisplay tTaskEntryCompare in (List<JobToDisplay>)tListViewItemNew.Tag)
                                    {
                                        if (tTaskEntryCompare.JobId == tJobToDisplay.JobId)
                                        {
                                            idAvailable = true;
                                            break;
                                        }
                                    }

                                    if (!idAvailable)
                                    {
                                        ((List<JobToDisplay>)tListViewItemNew.Tag).Add(tJobToDisplay);
                                    }
                                }
                            }
                        } // alle Tasks haben wir eingetragen

                        // With tMultiSelected, an open-tasks action is queued as eNone and a
                        // Thread_DKIGetOpenTasks object is created for this client. Otherwise the
                        // completed jobs are cleared from the pending list.
                        if (tMultiSelected)
                        {
                            FormActionQueueHandling.AddNewAction(inClientData, ActionData.eType.BRD_GetSoftwareDistributionOpenTasks, ActionMode.eNone);
                            new Thread_DKIGetOpenTasks(inClientData);
                        }
                        else
                        {/// die bereits abgeschlossenen Aufträge löschen

                            /// die Tasks haben wir nun verarbeitet
                            foreach (JobToDisplay tTaskEntry in inTaskEntries)
                            {
                                // Removing each completed job from the pending list keeps a job
                                // from showing as both pending and installed.
                                DeleteSoftwareDistributionHistoryItemFromListView(listView_Software_Pending, tTaskEntry);
                            }
                        }
                    } // der Client existiert immer noch
                } // okay, wir haben Daten bekommen
            } // wird aus dem Haupt-Thread aufgerufen
        }

        /// <summary>
        /// Der Client darf nicht gelöscht worden sein.
        /// </summary>
        internal void ClientStillShowAndShowDKIOpenTaskEntries(ClientStrk inClientData, IReadOnlyCollection<JobToDisplay> inTaskEntries, UInt32 inErrorCode, string inErrorMessage)
        {
            if ((hdmTreeView1 == null) || hdmTreeView1.IsDisposed)
            { /// das HDMaster-Haupt-Form ist nicht initialisiert
            }
            else if (hdmTreeView1.InvokeRequired)
            { /// wird nicht aus dem Haupt-Thread aufgerufen
                ClientStillShowAndShowDKIOpenTaskEntriesCB tFillListViewCallback = new ClientStillShowAndShowDKIOpenTaskEntriesCB(ClientStillShowAndShowDKIOpenTaskEntries);
                Invoke(tFillListViewCallback, new object[] { inClientData, inTaskEntries, inErrorCode, inErrorMessage });
            }
            else
            {// das HDMaster-Haupt-Form ist bereit UND wird aus dem Haupt-Thread aufgerufen

                // The pending wait indicator is hidden in every UI-thread outcome.
                pictureBox_Software_Pending_Wait.Tag = false;
                pictureBox_Software_Pending_Wait.Visible = false;

                // Null entries signal failure, and only a non-empty message marks the action as an
                // error.
                if (inTaskEntries == null)
                { /// Fehler
                    if (!string.IsNullOrEmpty(inErrorMessage))
                    {
                        FormActionQueueHandling.ModifyAction(inClientData.Name, inClientData.Signature.Name, ActionData.eType.BRD_GetSoftwareDistributionOpenTasks, ActionMode.eError, inErrorCode, inErrorMessage);
                    }
                }
                else
                { /// okay, wir haben Daten bekommen
                    FormActionQueueHandling.ModifyAction(inClientData.Name, inClientData.Signature.Name, ActionData.eType.BRD_GetSoftwareDistributionOpenTasks, ActionMode.eFinished);

                    if (ClientStillShowing(inClientData.Name, out bool tMultiSelected))
                    {// der Client existiert immer noch

                        // For a single client the clients column is inserted at index 4 when the
                        // progress column exists, so it comes before that column; otherwise it is
                        // appended.
                        if (tMultiSelected)
                        {
                            if (listView_Software_Pending.Columns.Contains(columnHeader_Software_Pending_Clients))
                            {
                                listView_Software_Pending.Columns.Remove(columnHeader_Software_Pending_Clients);
                            }
                        }
                        else if (!listView_Software_Pending.Columns.Contains(columnHeader_Software_Pending_Clients))
                        {
                            if (listView_Software_Pending.Columns.Contains(columnHeader_Software_Pending_CurrentProgress))
                            {
                                listView_Software_Pending.Columns.Insert(4, columnHeader_Software_Pending_Clients);
                            }
                            else
                            {
                                listView_Software_Pending.Columns.Add(columnHeader_Software_Pending_Clients);
                            }
                        }

                        foreach (JobToDisplay tJobToDisplay in inTaskEntries)
                        {
                            if (!imageList_ListView_Software.Images.ContainsKey(tJobToDisplay.SoftwarePackage.PackageId.ToString()))
                            {
                                try
                                {
                                    MemoryStream tMemoryStream_Icon = new MemoryStream();
                                    byte[] tResorce_1 = tJobToDisplay.SoftwarePackage.Icon;
                                    tMemoryStream_Icon.Write(tResorce_1, 0, Convert.ToInt32(tResorce_1.Length));
                                    tMemoryStream_Icon.Position = 0;
                                    Bitmap newBMP = new Bitmap(tMemoryStream_Icon, false);
                                    tMemoryStream_Icon.Dispose();
                                    imageList_ListView_Software.Images.Add(tJobToDisplay.SoftwarePackage.PackageId.ToString(), newBMP);
                                }
                                catch
                                {
                                }
                            }

                            // The returned candidates are existing pending items for this job. The
                            // list may be null or empty when none exist.
                            List<ListViewItem> tListViewItemNew = GetSoftwareDistributionTaskListViewItemFromDKITask(listView_Software_Pending, tJobToDisplay);

                            bool tDoNotAddListViewItem = false;

                            if (tListViewItemNew != null)
                            {
                                /// alteren Eintrag finden, falls vorhanden
                                foreach (ListViewItem tListViewItemRun in tListViewItemNew)
                                {
                                    // The new job is skipped when any candidate already carries
                                    // its JobId, whether alone or inside a job list.
                                    if (
                                            (tListViewItemRun != null) &&
                                            (tListViewItemRun.Tag != null)
                                        )
                                    {
                                        if (
                                                (tListViewItemRun.Tag.GetType() == typeof(JobToDisplay)) &&
                                                (((JobToDisplay)tListViewItemRun.Tag).JobId == tJobToDisplay.JobId)
                                            )
                                        {/// der Tag passt, also Treffer gefunden
                                            tDoNotAddListViewItem = true;
                                            break;
                                        }
                                        else if (tListViewItemRun.Tag.GetType() == typeof(List<JobToDisplay>))
                                        {
                                            foreach (JobToDisplay tTaskEntry in tListViewItemRun.Tag as List<JobToDisplay>)
                                            {
                                                if (tTaskEntry.JobId == tJobToDisplay.JobId)
                                                {/// der Tag steckt in einer Liste, also Treffer gefunden
                                                    tDoNotAddListViewItem = true;
                                                    break;
                                                }
                                            }

                                            if (tDoNotAddListViewItem)
                                            {
                                                break;
                                            }
                                        }
                                    } // tListViewItemRun != null
                                } // for ListViewItem
                            }

                            if (!tDoNotAddListViewItem)
                            { /// Eintrag existiert noch nicht
                                ListViewItem tListViewItem;
                                // The non-short-circuit OR evaluates both sides. A fresh item is
                                // made when there are no candidates or when several clients are
                                // selected. Column 4 then stays empty for multi-selection and
                                // holds TargetMachine otherwise.
                                if (((tListViewItemNew == null) || (tListViewItemNew.Count == 0)) | tMultiSelected)
                                { /// Eintrag ist neu
                                    tListViewItem = new ListViewItem
                                    {
                                        UseItemStyleForSubItems = false, // Mitfärben
                                        Tag = tJobToDisplay,

                                        Name = tJobToDisplay.SoftwarePackage.PackageId.ToString(),
                                        ImageKey = tJobToDisplay.SoftwarePackage.PackageId.ToString(),
                                    };

                                    tListViewItem.SubItems.Add(tJobToDisplay.SoftwarePackage.ToString());
                                    tListViewItem.SubItems.Add(tJobToDisplay.DeployActions.ToString());
                                    tListViewItem.SubItems.Add(tJobToDisplay.Timestamp.ToLocalTime().ToString());
                                    tListViewItem.SubItems.Add(tMultiSelected ? string.Empty : tJobToDisplay.TargetMachine); // "ID" oder "Rechner"

                                    listView_Software_Pending.Items.Add(tListViewItem);
                                }
                                else
                                {/// da der Auftragsname ungleich ist, den aktuellsten raussuchen

                                    // Otherwise the candidate whose job timestamp lies within 10
                                    // seconds of this job is taken as the same order on another
                                    // machine.
                                    ListViewItem tListViewItemCurrent = null;
                                    foreach (ListViewItem tListViewItemRun in tListViewItemNew)
                                    {
                                        if ((tListViewItemRun != null) && (tListViewItemRun.Tag != null))
                                        {
                                            if (tListViewItemRun.Tag.GetType() == typeof(JobToDisplay))
                                            {
                                                // Math.Abs makes the tolerance work in both
                                                // directions. Example: a candidate at 10:00:00
                                                // matches jobs from 09:59:50 to 10:00:10; a job at
                                                // 10:00:15 does not.
                                                if (Math.Abs(tJobToDisplay.Timestamp.Subtract(((JobToDisplay)tListViewItemRun.Tag).Timestamp).TotalSeconds) <= 10) // Toleranz von 10 Sek.
                                                {
                                                    tListViewItemCurrent = tListViewItemRun;
                                                    break;
                                                }
                                            }
                                            if (tListViewItemRun.Tag.GetType() == typeof(List<JobToDisplay>))
                                            {
                                                foreach (JobToDisplay tTaskEntry in tListViewItemRun.Tag as List<JobToDisplay>)
                                                {
                                                    if (Math.Abs(tJobToDisplay.Timestamp.Subtract(tTaskEntry.Timestamp).TotalSeconds) <= 10) // Toleranz von 10 Sek.
                                                    {
                                                        tListViewItemCurrent = tListViewItemRun;
                                                        break;
                                                    }
                                                }
                                                if (tListViewItemCurrent != null)
                                                {
                                                    break;
                                                }
                                            }
                                        }
                                    }

                                    // No candidate within the tolerance, so the job gets its own
                                    // item with its TargetMachine.
                                    if (tListViewItemCurrent == null)
                                    {
                                        tListViewItem = new ListViewItem
                                        {
                                            UseItemStyleForSubItems = false, // Mitfärben
                                            Tag = tJobToDisplay,

                                            Name = tJobToDisplay.SoftwarePackage.PackageId.ToString(),
                                            ImageKey = tJobToDisplay.SoftwarePackage.PackageId.ToString(),
                                        };

                                        tListViewItem.SubItems.Add(tJobToDisplay.SoftwarePackage.ToString());
                                        tListViewItem.SubItems.Add(tJobToDisplay.DeployActions.ToString());
                                        tListViewItem.SubItems.Add(tJobToDisplay.Timestamp.ToLocalTime().ToString());
                                        tListViewItem.SubItems.Add(tJobToDisplay.TargetMachine); // "ID" oder "Rechner"

                                        listView_Software_Pending.Items.Add(tListViewItem);
                                    }
                                    else
                                    {/// Rechner in die Zuordnung mit aufnehmen
                                        // The client name is appended to column 4; for example
                                        // "PC1" becomes "PC1, PC2". An empty column takes the name
                                        // alone.
                                        tListViewItemCurrent.SubItems[4].Text = (string.IsNullOrEmpty(tListViewItemCurrent.SubItems[4].Text) ? inClientData.Name : tListViewItemCurrent.SubItems[4].Text + ", " + inClientData.Name);

                                        if (tListViewItemCurrent.Tag == null)
                                        {
                                            tListViewItemCurrent.Tag = tJobToDisplay;
                                        }
                                        else if (tListViewItemCurrent.Tag.GetType() == typeof(JobToDisplay))
                                        {
                                            // A single-job Tag becomes a two-element list when a
                                            // job with another JobId is matched to the item.
                                            if (((JobToDisplay)tListViewItemCurrent.Tag).JobId != tJobToDisplay.JobId)
                                            {
                                                tListViewItemCurrent.Tag = new List<JobToDisplay>() {
                                                (JobToDisplay)tListViewItemCurrent.Tag,
                                                tJobToDisplay,
                                            };
                                            }
                                        }
                                        else if (tListViewItemCurrent.Tag.GetType() == typeof(List<JobToDisplay>))
                                        {
                                            // An existing job list gains this job only if its
                                            // JobId is not yet present, so repeated results add no
                                            // duplicates.
                                            bool idAvailable = false;
                                            foreach (JobToDisplay tTaskEntryCompare in (List<JobToDisplay>)tListViewItemCurrent.Tag)
                                            {
                                                if (tTaskEntryCompare.JobId == tJobToDisplay.JobId)
                                                {
                                                    idAvailable = true;
                                                    break;
                                                }
                                            }

                                            if (!idAvailable)
                                            {
                                                ((List<JobToDisplay>)tListViewItemCurrent.Tag).Add(tJobToDisplay);
                                            }
                                        }
                                    }
                                }
                            }
                        } // alle Tasks haben wir eingetragen
                        // With pending items, run-now is always allowed for a single client. For
                        // several clients it needs this client online, at version 11001000 or
                        // later, and not already running a distribution. The progress refresh icon
                        // is enabled too.
                        if (listView_Software_Pending.Items.Count > 0)
                        {
                            toolStripButton_SoftwareDistributionRunNow.Enabled = !tMultiSelected || (inClientData.Online && (inClientData.Version >= 11001000) && !inClientData.InsideSoftwareDistributionExecution);

                            pictureBox_Software_Pending_GetCurrentProgress.Image = Resource_NewIcons._20x20_Softwareverteilung_Refresh_light;
                            pictureBox_Software_Pending_GetCurrentProgress.Enabled = true;
                        }

                        // The pending label, list and add icon are enabled once data has arrived,
                        // even with no items; the add icon's image is swapped only the first time
                        // it is enabled.
                        if (!label_Software_Pending.Enabled)
                        {
                            label_Software_Pending.Enabled = true;
                        }
                        if (!listView_Software_Pending.Enabled)
                        {
                            listView_Software_Pending.Enabled = true;
                        }
                        if (!pictureBox_Software_Pending_Add.Enabled)
                        {
                            pictureBox_Software_Pending_Add.Enabled = true;
                            pictureBox_Software_Pending_Add.Image = Resource_NewIcons._20x20_Softwareverteilung_Add_light;
                        }
                    }
                } // okay, wir haben Daten bekommen
            }
        }
    }
}
