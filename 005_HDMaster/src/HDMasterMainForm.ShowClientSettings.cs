/*
 * Fills the client settings panels of the main form from data received for one client, in four
 * areas: seminar restart schedule, icon visibility, logon user and scheduled tasks. Each method
 * first asks ClientStillShowing whether the named client is still listed and does nothing when it
 * is not. When wasSelected is true, the values are written straight into the controls. Otherwise
 * they are combined with what earlier calls left, through MakeCheckState for check boxes and
 * through 'different values' labels that stay visible once shown. Every combine step reads the
 * state that the previous call stored in each control's Tag, so the Tag writes at the end of each
 * method must come after the value updates.
 */
using System;
using System.Windows.Forms;

using HDMShare;
using BelreVel;

namespace HDMaster
{
    /// <summary>
    /// the main formular, contains all the server side scripting
    /// </summary>
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// Shows a seminar reset record. ByUser drives the manual box, the Weekday bit set drives
        /// the daily, weekly and per-day boxes, and the Day bit set drives the monthly box and its
        /// 31 combo items. Daily is tested as an exact Weekday value. When it matches, it forces
        /// every weekly box and the monthly box off, so a Weekday equal to Daily never also reads
        /// as a weekly or monthly schedule.
        /// </summary>
        private void CheckClientStillShowAndShowSeminarResetSettings(string inName, tResetSeminarStrk inSemResetStrk, bool inOldPackage)
        {
            ClientStrk theClientStrk;
            bool wasSelected;

            if (ClientStillShowing(inName, out theClientStrk, out wasSelected))
            {
                // An offline client is handled like an old package. The flag is read only by the
                // enabling block at the end, so an offline client never gets its controls enabled
                // here.
                inOldPackage = inOldPackage || (theClientStrk.Online == false);
                if (wasSelected)
                {
                    // Selected path: each box gets a plain two-state value taken from the record,
                    // replacing whatever earlier calls set.
                    checkBox_SeminarRestart_Manually.Checked = inSemResetStrk.ByUser != 0;

                    checkBox_SeminarRestart_Daily.Checked = inSemResetStrk.Weekday == (byte)DayOfWeekFlag.Daily;
                    // Weekly means at least one Weekday bit is set and the value is not exactly
                    // Daily. A Weekday of 0 leaves weekly and all seven day boxes unchecked.
                    checkBox_SeminarRestart_Weekly.Checked = inSemResetStrk.Weekday > 0x0 && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    // Each day box tests its own flag bit with a mask, so several days can be
                    // checked together. For a Weekday holding only the Monday and Friday bits,
                    // weekly, Monday and Friday are checked and the other five days are not.
                    checkBox_SeminarRestart_Weekly_Sunday.Checked = (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Sunday) == (byte)DayOfWeekFlag.Sunday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    checkBox_SeminarRestart_Weekly_Monday.Checked = (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Monday) == (byte)DayOfWeekFlag.Monday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    checkBox_SeminarRestart_Weekly_Tuesday.Checked = (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Tuesday) == (byte)DayOfWeekFlag.Tuesday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    checkBox_SeminarRestart_Weekly_Wednesday.Checked = (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Wednesday) == (byte)DayOfWeekFlag.Wednesday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    checkBox_SeminarRestart_Weekly_Thursday.Checked = (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Thursday) == (byte)DayOfWeekFlag.Thursday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    checkBox_SeminarRestart_Weekly_Friday.Checked = (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Friday) == (byte)DayOfWeekFlag.Friday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    checkBox_SeminarRestart_Weekly_Saturday.Checked = (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Saturday) == (byte)DayOfWeekFlag.Saturday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;

                    // Monthly is on when any Day bit is set, unless Weekday is exactly Daily,
                    // which overrides it.
                    checkBox_SeminarRestart_Monthly.Checked = inSemResetStrk.Day > 0 && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily;
                    for (int i = 0; i < 31; i++)
                    {
                        // Bit i of Day maps to combo item i, for i from 0 to 30. A Day of 16385 (1
                        // + 16384) has bits 0 and 14 set, so items 0 and 14 are checked and the
                        // other 29 are cleared. The loop reads items 0 to 30, so the combo is
                        // expected to hold 31 of them.
                        int mask = 1 << i;
                        checkBoxComboBox_SeminarRestart_Monthly.CheckBoxItems[i].Checked = (inSemResetStrk.Day & mask) == mask;
                    }
                }
                else
                {
                    // Other path: MakeCheckState receives the box's current state, the value from
                    // this record and whether the box's Tag is still null. Its result replaces the
                    // shown state, so this client's value is folded into the values already
                    // displayed.
                    checkBox_SeminarRestart_Manually.CheckState = MakeCheckState(checkBox_SeminarRestart_Manually.CheckState, inSemResetStrk.ByUser != 0, checkBox_SeminarRestart_Manually.Tag == null);

                    checkBox_SeminarRestart_Daily.CheckState = MakeCheckState(checkBox_SeminarRestart_Daily.CheckState, inSemResetStrk.Weekday == (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Daily.Tag == null);
                    checkBox_SeminarRestart_Weekly.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly.CheckState, inSemResetStrk.Weekday > 0x0 && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly.Tag == null);
                    checkBox_SeminarRestart_Weekly_Sunday.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly_Sunday.CheckState, (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Sunday) == (byte)DayOfWeekFlag.Sunday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly_Sunday.Tag == null);
                    checkBox_SeminarRestart_Weekly_Monday.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly_Monday.CheckState, (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Monday) == (byte)DayOfWeekFlag.Monday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly_Monday.Tag == null);
                    checkBox_SeminarRestart_Weekly_Tuesday.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly_Tuesday.CheckState, (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Tuesday) == (byte)DayOfWeekFlag.Tuesday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly_Tuesday.Tag == null);
                    checkBox_SeminarRestart_Weekly_Wednesday.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly_Wednesday.CheckState, (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Wednesday) == (byte)DayOfWeekFlag.Wednesday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly_Wednesday.Tag == null);
                    checkBox_SeminarRestart_Weekly_Thursday.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly_Thursday.CheckState, (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Thursday) == (byte)DayOfWeekFlag.Thursday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly_Thursday.Tag == null);
                    checkBox_SeminarRestart_Weekly_Friday.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly_Friday.CheckState, (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Friday) == (byte)DayOfWeekFlag.Friday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly_Friday.Tag == null);
                    checkBox_SeminarRestart_Weekly_Saturday.CheckState = MakeCheckState(checkBox_SeminarRestart_Weekly_Saturday.CheckState, (inSemResetStrk.Weekday & (byte)DayOfWeekFlag.Saturday) == (byte)DayOfWeekFlag.Saturday && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Weekly_Saturday.Tag == null);

                    checkBox_SeminarRestart_Monthly.CheckState = MakeCheckState(checkBox_SeminarRestart_Monthly.CheckState, inSemResetStrk.Day > 0 && inSemResetStrk.Weekday != (byte)DayOfWeekFlag.Daily, checkBox_SeminarRestart_Monthly.Tag == null);
                    // The combo items are combined the same way. All of them share the combo's own
                    // Tag for the null test instead of a Tag per item.
                    for (int i = 0; i < 31; i++)
                    {
                        int mask = 1 << i;
                        checkBoxComboBox_SeminarRestart_Monthly.CheckBoxItems[i].CheckState = MakeCheckState(
                            checkBoxComboBox_SeminarRestart_Monthly.CheckBoxItems[i].CheckState, (inSemResetStrk.Day & mask) == mask, checkBoxComboBox_SeminarRestart_Monthly.Tag == null);
                    }
                    // Once visible, the monthly 'different values' label stays visible. It turns
                    // on when the combo's stored Tag is a byte that differs from this record's
                    // Day, or when IndeterminateValuesInsideCheckBoxComboBox reports true for the
                    // combo. A Tag of any other type skips both checks.
                    label_SeminarRestart_Monthly_DifferentValues.Visible = label_SeminarRestart_Monthly_DifferentValues.Visible || (checkBoxComboBox_SeminarRestart_Monthly.Tag != null && checkBoxComboBox_SeminarRestart_Monthly.Tag.GetType() == typeof(byte) && ((Byte)checkBoxComboBox_SeminarRestart_Monthly.Tag != inSemResetStrk.Day || IndeterminateValuesInsideCheckBoxComboBox(checkBoxComboBox_SeminarRestart_Monthly)));
                }

                // Both paths store the resulting state in each Tag. The next call's MakeCheckState
                // null tests and label comparisons read these values, so the writes must follow
                // the updates above.
                checkBox_SeminarRestart_Manually.Tag = checkBox_SeminarRestart_Manually.CheckState;

                checkBox_SeminarRestart_Daily.Tag = checkBox_SeminarRestart_Daily.CheckState;
                checkBox_SeminarRestart_Weekly.Tag = checkBox_SeminarRestart_Weekly.CheckState;
                checkBox_SeminarRestart_Weekly_Sunday.Tag = checkBox_SeminarRestart_Weekly_Sunday.CheckState;
                checkBox_SeminarRestart_Weekly_Monday.Tag = checkBox_SeminarRestart_Weekly_Monday.CheckState;
                checkBox_SeminarRestart_Weekly_Tuesday.Tag = checkBox_SeminarRestart_Weekly_Tuesday.CheckState;
                checkBox_SeminarRestart_Weekly_Wednesday.Tag = checkBox_SeminarRestart_Weekly_Wednesday.CheckState;
                checkBox_SeminarRestart_Weekly_Thursday.Tag = checkBox_SeminarRestart_Weekly_Thursday.CheckState;
                checkBox_SeminarRestart_Weekly_Friday.Tag = checkBox_SeminarRestart_Weekly_Friday.CheckState;
                checkBox_SeminarRestart_Weekly_Saturday.Tag = checkBox_SeminarRestart_Weekly_Saturday.CheckState;
                checkBox_SeminarRestart_Monthly.Tag = checkBox_SeminarRestart_Monthly.CheckState;
                // The combo's Tag holds the bit mask that GetCheckBoxComboBoxValueBitMask builds
                // back from its items rather than a CheckState. This is the value the monthly
                // label test compares against Day.
                checkBoxComboBox_SeminarRestart_Monthly.Tag = GetCheckBoxComboBoxValueBitMask(checkBoxComboBox_SeminarRestart_Monthly);

                // Controls are only enabled in this block, never disabled, so an old or offline
                // client leaves them as earlier calls left them.
                if (!inOldPackage)
                {
                    checkBox_SeminarRestart_Manually.Enabled = true;

                    checkBox_SeminarRestart_Daily.Enabled = true;
                    // Daily excludes the weekly and monthly options. The per-day boxes and the day
                    // combo follow their parent box and are enabled while it is checked or
                    // indeterminate. For example, weekly left Indeterminate after merging two
                    // clients still enables all seven day boxes.
                    checkBox_SeminarRestart_Weekly.Enabled = !checkBox_SeminarRestart_Daily.Checked;
                    checkBox_SeminarRestart_Weekly_Sunday.Enabled = checkBox_SeminarRestart_Weekly.CheckState != CheckState.Unchecked;
                    checkBox_SeminarRestart_Weekly_Monday.Enabled = checkBox_SeminarRestart_Weekly.CheckState != CheckState.Unchecked;
                    checkBox_SeminarRestart_Weekly_Tuesday.Enabled = checkBox_SeminarRestart_Weekly.CheckState != CheckState.Unchecked;
                    checkBox_SeminarRestart_Weekly_Wednesday.Enabled = checkBox_SeminarRestart_Weekly.CheckState != CheckState.Unchecked;
                    checkBox_SeminarRestart_Weekly_Thursday.Enabled = checkBox_SeminarRestart_Weekly.CheckState != CheckState.Unchecked;
                    checkBox_SeminarRestart_Weekly_Friday.Enabled = checkBox_SeminarRestart_Weekly.CheckState != CheckState.Unchecked;
                    checkBox_SeminarRestart_Weekly_Saturday.Enabled = checkBox_SeminarRestart_Weekly.CheckState != CheckState.Unchecked;

                    checkBox_SeminarRestart_Monthly.Enabled = !checkBox_SeminarRestart_Daily.Checked;
                    checkBoxComboBox_SeminarRestart_Monthly.Enabled = checkBox_SeminarRestart_Monthly.CheckState != CheckState.Unchecked;

                    groupBox_SeminarRestartSettings.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Shows a visibility record in which six flags map one to one to check boxes. In the
        /// selected path, the admin override flag counts only when the client version is at least
        /// 12011000. Editing is enabled only for clients at version 7001000 or above that are not
        /// old packages, not offline and not Active.
        /// </summary>
        private void CheckClientStillShowAndShowVisibilityData(string inName, tVisibilityStrk10 inVisStrk, bool inOldPackage)
        {
            ClientStrk theClientStrk;
            bool wasSelected;

            if (ClientStillShowing(inName, out theClientStrk, out wasSelected))
            {
                // Same offline rule as for the seminar settings: an offline client keeps the
                // controls from being enabled below.
                inOldPackage = inOldPackage || (theClientStrk.Online == false);
                if (wasSelected)
                {
                    checkBox_Desktop.Checked = inVisStrk.HDGUARDDesktopIconExists != 0;
                    checkBox_StartMenu.Checked = inVisStrk.HDGUARDStartMenuIconExists != 0;
                    checkBox_Splash.Checked = inVisStrk.ShowHDGUARDNagScreen != 0;
                    checkBox_SysTrayIcon.Checked = inVisStrk.ShowHDGUARDTrayIcon != 0;
                    checkBox_SysTrayForm.Checked = inVisStrk.ShowHDGUARDTrayForm != 0;
                    checkBox_popupmenu.Checked = inVisStrk.EnableHDGUARDTrayIconPopup != 0;
                    // The override box is forced off for clients below version 12011000, even when
                    // the record sets the flag. The combine path below does not apply this version
                    // test.
                    checkBox_VisibilityOverrideAdmin.Checked = theClientStrk.Version >= 12011000 && inVisStrk.OverrideVisibilitySettingsForAdmin != 0;
                }
                else
                {
                    // Each box is combined with the states shown so far through MakeCheckState,
                    // and a null Tag marks a box with no stored state yet.
                    checkBox_Desktop.CheckState = MakeCheckState(checkBox_Desktop.CheckState, inVisStrk.HDGUARDDesktopIconExists != 0, checkBox_Desktop.Tag == null);
                    checkBox_StartMenu.CheckState = MakeCheckState(checkBox_StartMenu.CheckState, inVisStrk.HDGUARDStartMenuIconExists != 0, checkBox_StartMenu.Tag == null);
                    checkBox_Splash.CheckState = MakeCheckState(checkBox_Splash.CheckState, inVisStrk.ShowHDGUARDNagScreen != 0, checkBox_Splash.Tag == null);
                    checkBox_SysTrayIcon.CheckState = MakeCheckState(checkBox_SysTrayIcon.CheckState, inVisStrk.ShowHDGUARDTrayIcon != 0, checkBox_SysTrayIcon.Tag == null);
                    checkBox_SysTrayForm.CheckState = MakeCheckState(checkBox_SysTrayForm.CheckState, inVisStrk.ShowHDGUARDTrayForm != 0, checkBox_SysTrayForm.Tag == null);
                    checkBox_popupmenu.CheckState = MakeCheckState(checkBox_popupmenu.CheckState, inVisStrk.EnableHDGUARDTrayIconPopup != 0, checkBox_popupmenu.Tag == null);
                    checkBox_VisibilityOverrideAdmin.CheckState = MakeCheckState(checkBox_VisibilityOverrideAdmin.CheckState, inVisStrk.OverrideVisibilitySettingsForAdmin != 0, checkBox_VisibilityOverrideAdmin.Tag == null);
                }

                // The Tags hold the states just shown, so the next client that is combined
                // compares against them.
                checkBox_Desktop.Tag = checkBox_Desktop.CheckState;
                checkBox_StartMenu.Tag = checkBox_StartMenu.CheckState;
                checkBox_Splash.Tag = checkBox_Splash.CheckState;
                checkBox_SysTrayIcon.Tag = checkBox_SysTrayIcon.CheckState;
                checkBox_SysTrayForm.Tag = checkBox_SysTrayForm.CheckState;
                checkBox_popupmenu.Tag = checkBox_popupmenu.CheckState;
                checkBox_VisibilityOverrideAdmin.Tag = checkBox_VisibilityOverrideAdmin.CheckState;

                // Nothing is disabled when this test fails, so enabled states from earlier calls
                // remain.
                if (theClientStrk.Version >= 7001000 && !inOldPackage && !theClientStrk.Active)
                {
                    foreach (Control con in this.groupBox_Visibility.Controls)
                    {
                        // Every control in the group except three boxes is enabled
                        // unconditionally. The three get their own rules below.
                        if (!con.Equals(checkBox_SysTrayForm) && !con.Equals(checkBox_popupmenu) && !con.Equals(checkBox_VisibilityOverrideAdmin))
                        {
                            con.Enabled = true;
                        }
                        else
                        {
                            // Convert.ToBoolean turns a non-zero tray icon flag into true. With
                            // the tray icon shown, the tray form box is enabled, and the popup
                            // menu box is also enabled if the version is at least 8101000. A
                            // client between 7001000 and 8101000 leaves the popup menu box as it
                            // was.
                            if (Convert.ToBoolean(inVisStrk.ShowHDGUARDTrayIcon))
                            {

                                if (con.Equals(checkBox_SysTrayForm))
                                {
                                    con.Enabled = true;
                                }

                                if (con.Equals(checkBox_popupmenu) && theClientStrk.Version >= 8101000) con.Enabled = true;
                            }
                            // The override box depends only on a version of 12011000 or above, not
                            // on the tray icon flag.
                            if (con.Equals(checkBox_VisibilityOverrideAdmin) && theClientStrk.Version >= 12011000) con.Enabled = true;
                        }
                    }
                    groupBox_Visibility.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Shows logon settings after converting the raw record with FillFromtLogonSettingsStrk.
        /// The enable box is checked when the user is hidden or a non-empty default user is set.
        /// The radio buttons choose between hiding and naming the user, and the combo lists the
        /// entries of AllUsers. Unlike the other areas, the group is disabled again when the client
        /// does not qualify.
        /// </summary>
        private void CheckClientStillShowAndShowLogonData(string inName, tLogonSettingsStrk inLogonStrk, bool inOldPackage)
        {
            ClientStrk theClientStrk;
            bool wasSelected;

            if (ClientStillShowing(inName, out theClientStrk, out wasSelected))
            {
                inOldPackage = inOldPackage || (theClientStrk.Online == false);
                LogonSettingsStrk mLogonStrk = new LogonSettingsStrk();
                mLogonStrk.FillFromtLogonSettingsStrk(inLogonStrk);

                if (wasSelected)
                {
                    // HideLogonUser false with an empty or null DefaultLogonUser leaves the box
                    // unchecked. Either a hidden user or a named one checks it.
                    checkBox_Logon_EnableLogonChanges.Checked = mLogonStrk.HideLogonUser || (mLogonStrk.DefaultLogonUser != null && mLogonStrk.DefaultLogonUser.Length > 0);
                    radioButton_Logon_Hide.Checked = mLogonStrk.HideLogonUser;
                    // In this path, the name radio is always the opposite of the hide radio.
                    radioButton_Logon_UserName.Checked = !radioButton_Logon_Hide.Checked;

                    // The combo is rebuilt from scratch and its Tag is reset to -1. The Tag stays
                    // -1 if no listed user matches DefaultLogonUser.
                    comboBox_Logon_UserName.Items.Clear();
                    comboBox_Logon_UserName.Tag = -1;
                    if (mLogonStrk.AllUsers != null && mLogonStrk.AllUsers.Length > 0)
                    {
                        // AllUsers is a semicolon-separated list. Empty pieces and pieces starting
                        // with a NUL character are skipped, so 'a;;b' yields the two entries a and
                        // b. The entry equal to DefaultLogonUser becomes the selection and its
                        // index goes into the Tag; if the list holds duplicates, the last match
                        // wins.
                        string[] users = mLogonStrk.AllUsers.Split(';');
                        foreach (string users_af in users)
                        {
                            if (users_af != null && users_af.Length > 0 && users_af[0] != 0)
                            {
                                int indAdded = comboBox_Logon_UserName.Items.Add(users_af);
                                if (users_af == mLogonStrk.DefaultLogonUser)
                                {
                                    comboBox_Logon_UserName.SelectedIndex = indAdded;
                                    comboBox_Logon_UserName.Tag = indAdded;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Combine path: the radio buttons take this client's value only while their
                    // Tag is null, and afterwards keep what an earlier call set.
                    if (radioButton_Logon_Hide.Tag == null)
                    {
                        radioButton_Logon_Hide.Checked = mLogonStrk.HideLogonUser;
                    }
                    if (radioButton_Logon_UserName.Tag == null)
                    {
                        radioButton_Logon_UserName.Checked = !radioButton_Logon_Hide.Checked;
                    }
                    checkBox_Logon_EnableLogonChanges.CheckState = MakeCheckState(checkBox_Logon_EnableLogonChanges.CheckState,
                        mLogonStrk.HideLogonUser || (mLogonStrk.DefaultLogonUser != null && mLogonStrk.DefaultLogonUser.Length > 0),
                        checkBox_Logon_EnableLogonChanges.Tag == null);

                    // Users are merged into the existing list and names already present are not
                    // added again. The selection check runs only for newly added names, so a
                    // default user that is already listed does not move the selection.
                    if (mLogonStrk.AllUsers != null && mLogonStrk.AllUsers.Length > 0)
                    {
                        string[] users = mLogonStrk.AllUsers.Split(';');
                        for (int i = 0; i < users.Length; i++)
                        {
                            if (users[i] != null && users[i].Length > 0 && users[i][0] != 0 && !comboBox_Logon_UserName.Items.Contains(users[i]))
                            {
                                int indAdded = comboBox_Logon_UserName.Items.Add(users[i]);
                                if (users[i] == mLogonStrk.DefaultLogonUser)
                                {
                                    comboBox_Logon_UserName.SelectedIndex = indAdded;
                                    comboBox_Logon_UserName.Tag = indAdded;
                                }
                            }
                        }
                    }
                    // Both labels stay visible once shown. The hide label turns on when the stored
                    // bool Tag differs from this client's HideLogonUser.
                    label_Logon_HideUserName_DifferentValues.Visible = label_Logon_HideUserName_DifferentValues.Visible ||
                        (radioButton_Logon_Hide.Tag != null && radioButton_Logon_Hide.Tag.GetType() == typeof(bool) && (bool)radioButton_Logon_Hide.Tag != mLogonStrk.HideLogonUser);
                    // A null DefaultLogonUser is treated like an empty one, as in the path above.
                    label_Logon_UserName_DifferentValues.Visible = label_Logon_UserName_DifferentValues.Visible ||
                        (radioButton_Logon_UserName.Tag != null && radioButton_Logon_UserName.Tag.GetType() == typeof(bool) && (bool)radioButton_Logon_UserName.Tag != string.IsNullOrEmpty(mLogonStrk.DefaultLogonUser));
                }

                // The Tags are written after both paths. The hide radio Tag keeps the record's
                // HideLogonUser, and the name radio Tag keeps the opposite of the hide radio's
                // checked state; the label tests above compare later clients against these values.
                checkBox_Logon_EnableLogonChanges.Tag = checkBox_Logon_EnableLogonChanges.CheckState;
                radioButton_Logon_Hide.Tag = mLogonStrk.HideLogonUser;
                radioButton_Logon_UserName.Tag = !radioButton_Logon_Hide.Checked;


                // Clients at version 7001000 or above that are online, not old packages and not
                // Active get an editable group. Any other client disables the whole group, even if
                // an earlier call enabled it.
                if (theClientStrk.Version >= 7001000 && !inOldPackage && !theClientStrk.Active)
                {
                    groupBox_Logon.Enabled = true;
                    checkBox_Logon_EnableLogonChanges.Enabled = true;
                }
                else
                {
                    groupBox_Logon.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Shows the three scheduled task sets and the update and default account fields. For the
        /// selected client, the values come from data binding on the three ScheduleSet entries and
        /// from the combo indexes set here. For other clients, each field is combined with what is
        /// already shown, and a label is raised where a text differs. ScheduleSet must hold an
        /// entry at each of the three ScheduleSetType indexes used.
        /// </summary>
        private void CheckClientStillShowAndShowTaskData(string inName, ClientScheduleConfig inClientTaskStrk, bool inOldPackage)
        {
            ClientStrk theClientStrk;
            bool wasSelected;

            if (ClientStillShowing(inName, out theClientStrk, out wasSelected))
            {
                inOldPackage = inOldPackage || (theClientStrk.Online == false);

                // The three task boxes are enabled before either path runs and are never disabled
                // in this method.
                if (!theClientStrk.Active && !inOldPackage)
                {
                    checkBox12.Enabled = true;
                    checkBox13.Enabled = true;
                    checkBox14.Enabled = true;
                }

                if (wasSelected)
                {
                    // Each of three BindingSources gets one schedule set and the fourth gets the
                    // whole config. ResetBindings(false) makes bound controls read the new values
                    // again without a schema change, and ResumeBinding restarts binding on each
                    // source.
                    Task1BindingSource.DataSource = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one];
                    Task2BindingSource.DataSource = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two];
                    Task3BindingSource.DataSource = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three];
                    clientScheduleConfigBindingSource.DataSource = inClientTaskStrk;

                    Task1BindingSource.ResetBindings(false);
                    Task1BindingSource.ResumeBinding();
                    Task2BindingSource.ResetBindings(false);
                    Task2BindingSource.ResumeBinding();
                    Task3BindingSource.ResetBindings(false);
                    Task3BindingSource.ResumeBinding();
                    clientScheduleConfigBindingSource.ResetBindings(false);
                    clientScheduleConfigBindingSource.ResumeBinding();

                    // An empty domain box, or one holding a single space or a single NUL, or
                    // starting with NUL, falls back to the client's name. The Length == 0 test
                    // must come before Text[0] so that an empty string never reaches the indexer.
                    if (textBox3.Text == null || textBox3.Text.Length == 0 || textBox3.Text == " "
                        || textBox3.Text == "\0" || textBox3.Text[0] == '\0')
                    {
                        textBox3.Text = theClientStrk.Name;
                    }
                    if (textBox4.Text == null || textBox4.Text.Length == 0 || textBox4.Text == " "
                        || textBox4.Text == "\0" || textBox4.Text[0] == '\0')
                    {
                        textBox4.Text = theClientStrk.Name;
                    }

                    // With IgnoreDayOfWeek set, the day combo shows item 0. Otherwise Day is used
                    // directly as the item index, so it must lie within the combo's item range.
                    if (inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].IgnoreDayOfWeek)
                    {
                        comboBox2.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox2.SelectedIndex = (int)inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Day;
                    }
                    if (inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].IgnoreDayOfWeek)
                    {
                        comboBox7.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox7.SelectedIndex = (int)inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Day;
                    }
                    if (inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].IgnoreDayOfWeek)
                    {
                        comboBox10.SelectedIndex = 0;
                    }
                    else
                    {
                        comboBox10.SelectedIndex = (int)inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Day;
                    }

                    // Hour is used as the item index without an offset, so Hour 0 selects the
                    // first item.
                    comboBox3.SelectedIndex = (int)inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Hour;
                    comboBox6.SelectedIndex = (int)inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Hour;
                    comboBox9.SelectedIndex = (int)inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Hour;

                    // Duration starts at 1 while combo indexes start at 0, so Duration 1 selects
                    // index 0 and Duration 3 selects index 2. A Duration of 0 gives -1, which
                    // clears the selection.
                    comboBox4.SelectedIndex = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Duration - 1;
                    comboBox5.SelectedIndex = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Duration - 1;
                    comboBox8.SelectedIndex = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Duration - 1;
                }
                else
                {
                    // Combine path: the Active and WU flags of each set are combined with the
                    // shown states by MakeCheckState, with each box's Tag used as the null test as
                    // in the other areas.
                    checkBox12.CheckState = MakeCheckState(checkBox12.CheckState, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Active, checkBox12.Tag == null);
                    checkBox13.CheckState = MakeCheckState(checkBox13.CheckState, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Active, checkBox13.Tag == null);
                    checkBox14.CheckState = MakeCheckState(checkBox14.CheckState, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Active, checkBox14.Tag == null);

                    checkBox3.CheckState = MakeCheckState(checkBox3.CheckState, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].WU, checkBox3.Tag == null);
                    checkBox6.CheckState = MakeCheckState(checkBox6.CheckState, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].WU, checkBox6.Tag == null);
                    checkBox9.CheckState = MakeCheckState(checkBox9.CheckState, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].WU, checkBox9.Tag == null);

                    // Text fields are overwritten only by non-empty values, so an empty command
                    // from this client leaves the text from earlier calls. The difference label
                    // below still compares the stored Tag against this client's value.
                    if (inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Command != null && inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Command.Length != 0)
                    {
                        textBox7.Text = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Command;
                    }
                    if (inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Command != null && inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Command.Length != 0)
                    {
                        textBox8.Text = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Command;
                    }
                    if (inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Command != null && inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Command.Length != 0)
                    {
                        textBox9.Text = inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Command;
                    }

                    // The day, hour and duration combos are checked with CheckTaskComboBoxs
                    // against the index this client would select. The day index comes from
                    // GetTaskDayComboBoxSollIndex, and duration again subtracts 1.
                    CheckTaskComboBoxs(comboBox2, GetTaskDayComboBoxSollIndex(inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one]));
                    CheckTaskComboBoxs(comboBox7, GetTaskDayComboBoxSollIndex(inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two]));
                    CheckTaskComboBoxs(comboBox10, GetTaskDayComboBoxSollIndex(inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three]));

                    CheckTaskComboBoxs(comboBox3, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Hour);
                    CheckTaskComboBoxs(comboBox6, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Hour);
                    CheckTaskComboBoxs(comboBox9, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Hour);

                    CheckTaskComboBoxs(comboBox4, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Duration - 1);
                    CheckTaskComboBoxs(comboBox5, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Duration - 1);
                    CheckTaskComboBoxs(comboBox8, inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Duration - 1);

                    checkBox5.CheckState = MakeCheckState(checkBox5.CheckState, inClientTaskStrk.DefaultAutoLogin, checkBox5.Tag == null);

                    // The account fields follow the same non-empty overwrite rule as the commands.
                    if (inClientTaskStrk.UpdateUser != null && inClientTaskStrk.UpdateUser.Length != 0)
                    {
                        textBox1.Text = inClientTaskStrk.UpdateUser;
                    }

                    if (inClientTaskStrk.UpdatePass != null && inClientTaskStrk.UpdatePass.Length != 0)
                    {
                        textBox2.Text = inClientTaskStrk.UpdatePass;
                    }

                    if (inClientTaskStrk.UpdateDomain != null && inClientTaskStrk.UpdateDomain.Length != 0)
                    {
                        textBox3.Text = inClientTaskStrk.UpdateDomain;
                    }
                    if (inClientTaskStrk.DefaultDomain != null && inClientTaskStrk.DefaultDomain.Length != 0)
                    {
                        textBox4.Text = inClientTaskStrk.DefaultDomain;
                    }
                    if (inClientTaskStrk.DefaultPass != null && inClientTaskStrk.DefaultPass.Length != 0)
                    {
                        textBox5.Text = inClientTaskStrk.DefaultPass;
                    }
                    if (inClientTaskStrk.DefaultUser != null && inClientTaskStrk.DefaultUser.Length != 0)
                    {
                        textBox6.Text = inClientTaskStrk.DefaultUser;
                    }

                    // Each difference label stays visible once shown. It turns on when its text
                    // box holds a string Tag that differs from this client's value.
                    label63.Visible = label63.Visible || (textBox7.Tag != null && textBox7.Tag.GetType() == typeof(String) && (String)textBox7.Tag != inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.one].Command);
                    label66.Visible = label66.Visible || (textBox8.Tag != null && textBox8.Tag.GetType() == typeof(String) && (String)textBox8.Tag != inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.two].Command);
                    label67.Visible = label67.Visible || (textBox9.Tag != null && textBox9.Tag.GetType() == typeof(String) && (String)textBox9.Tag != inClientTaskStrk.ScheduleSet[(int)ScheduleSetType.three].Command);

                    label68.Visible = label68.Visible || (textBox3.Tag != null && textBox3.Tag.GetType() == typeof(String) && (String)textBox3.Tag != inClientTaskStrk.UpdateDomain);
                    label69.Visible = label69.Visible || (textBox2.Tag != null && textBox2.Tag.GetType() == typeof(String) && (String)textBox2.Tag != inClientTaskStrk.UpdatePass);
                    label70.Visible = label70.Visible || (textBox1.Tag != null && textBox1.Tag.GetType() == typeof(String) && (String)textBox1.Tag != inClientTaskStrk.UpdateUser);
                    label71.Visible = label71.Visible || (textBox4.Tag != null && textBox4.Tag.GetType() == typeof(String) && (String)textBox4.Tag != inClientTaskStrk.DefaultDomain);
                    label72.Visible = label72.Visible || (textBox5.Tag != null && textBox5.Tag.GetType() == typeof(String) && (String)textBox5.Tag != inClientTaskStrk.DefaultPass);
                    label73.Visible = label73.Visible || (textBox6.Tag != null && textBox6.Tag.GetType() == typeof(String) && (String)textBox6.Tag != inClientTaskStrk.DefaultUser);

                    // label74 sums up the account labels: it is visible when label61 or any of
                    // label68 to label73 is visible. Unlike those labels, it is recomputed on each
                    // call rather than kept.
                    label74.Visible = label61.Visible || label68.Visible || label69.Visible || label70.Visible || label71.Visible || label72.Visible || label73.Visible;
                }

                // Check box and combo Tags are replaced on every call with the current state and
                // index, so the next combine step compares against the latest shown view.
                checkBox3.Tag = checkBox3.CheckState;
                checkBox5.Tag = checkBox5.CheckState;
                checkBox6.Tag = checkBox6.CheckState;
                checkBox9.Tag = checkBox9.CheckState;
                checkBox12.Tag = checkBox12.CheckState;
                checkBox13.Tag = checkBox13.CheckState;
                checkBox14.Tag = checkBox14.CheckState;
                comboBox2.Tag = comboBox2.SelectedIndex;
                comboBox3.Tag = comboBox3.SelectedIndex;
                comboBox4.Tag = comboBox4.SelectedIndex;
                comboBox5.Tag = comboBox5.SelectedIndex;
                comboBox6.Tag = comboBox6.SelectedIndex;
                comboBox7.Tag = comboBox7.SelectedIndex;
                comboBox8.Tag = comboBox8.SelectedIndex;
                comboBox9.Tag = comboBox9.SelectedIndex;
                comboBox10.Tag = comboBox10.SelectedIndex;
                // Text box Tags are set only while null, so each keeps the text present at the
                // first call that found it null. Later differences are measured against that text.
                if (textBox1.Tag == null)
                {
                    textBox1.Tag = textBox1.Text;
                }
                if (textBox2.Tag == null)
                {
                    textBox2.Tag = textBox2.Text;
                }
                if (textBox3.Tag == null)
                {
                    textBox3.Tag = textBox3.Text;
                }
                if (textBox4.Tag == null)
                {
                    textBox4.Tag = textBox4.Text;
                }
                if (textBox5.Tag == null)
                {
                    textBox5.Tag = textBox5.Text;
                }
                if (textBox6.Tag == null)
                {
                    textBox6.Tag = textBox6.Text;
                }
                if (textBox7.Tag == null)
                {
                    textBox7.Tag = textBox7.Text;
                }
                if (textBox8.Tag == null)
                {
                    textBox8.Tag = textBox8.Text;
                }
                if (textBox9.Tag == null)
                {
                    textBox9.Tag = textBox9.Text;
                }
            }
        }
    }
}
