/*
 * Keeps a list of client actions, one row per client name, signature name and action code, and
 * turns their errors into delayed notifications for the main form. AddNewAction creates or
 * overwrites a row, and ModifyAction updates its status, removes it once it is done and attaches
 * error text; both find rows through FindAction. Each row keeps its data in subitem tags: the
 * action code at index 1, the timestamp at 2, the ActionMode at 3 and the error code at 4, with
 * display text beside them. A 1.5-second UI timer runs CheckClientActionListEntries, which raises
 * ShowMainFormErrorMsg for errors older than two seconds and then ShowMainFormErrorStatusStrip.
 * AddNewAction and the check marshal themselves to the list's thread, while the ModifyAction
 * overloads and the selection handlers use the list directly.
 */
using HDMShare;
using System;
using System.Windows.Forms;

namespace HDMaster
{
    public partial class HDMaster_ActionQueue_Form : Form
    {
        /// <summary>
        /// Instance of the form
        /// </summary>
        internal static HDMaster_ActionQueue_Form instance;


        /// <summary>
        /// Builds the controls and starts the check timer, which the designer creates already
        /// enabled, then publishes this form through the static instance field; constructing
        /// another form replaces the earlier reference.
        /// </summary>
        public HDMaster_ActionQueue_Form()
        {
            InitializeComponent();


            instance = this;
        }


        /// <summary>
        /// Returns the index of the first row whose item name equals inName, whose item is exactly
        /// an HDMClientListViewItem with a signature name of inNameSpace, and whose action subitem
        /// holds the byte inAction; returns -1 when no row matches, including on an empty list. The
        /// type tests come before the casts and &amp;&amp; stops at the first false test, so rows
        /// of another item type are skipped without being cast.
        /// </summary>
        public int FindAction(string inName, string inNameSpace, byte inAction)
        {
            int iRet = -1;

            for (int i = 0; i < listView_ClientActions.Items.Count; i++)
            {
                // The tag is compared as a boxed byte, so the action code must have been stored as
                // a byte, as AddNewAction does through its byte parameter.
                if (listView_ClientActions.Items[i].Name == inName &&
                    listView_ClientActions.Items[i].GetType() == typeof(HDMClientListViewItem) &&
                    ((HDMClientListViewItem)listView_ClientActions.Items[i]).Data.Signature.Name == inNameSpace &&
                    listView_ClientActions.Items[i].SubItems[1].Tag.GetType() == typeof(byte) &&
                    (byte)listView_ClientActions.Items[i].SubItems[1].Tag == inAction)
                {
                    iRet = i;
                    // Setting the counter to the count ends the loop after the first hit, so a
                    // duplicate row further down is never returned.
                    i = listView_ClientActions.Items.Count;
                }
            }

            return iRet;
        }


        /// <summary>
        /// Creates or refreshes the row for a client action. An existing row, found by client name,
        /// signature name and action code, gets the new mode and the current time but keeps its
        /// action text and error column; otherwise a new HDMClientListViewItem with five columns is
        /// appended.
        /// </summary>
        public void AddNewAction(HDMShare.ClientStrk inClientStrk, byte inAction, HDMShare.ActionMode inActionMode)
        {
            int iCheck;
            DateTime dtNow;


            // Calls made before the list exists or after it has been disposed are ignored.
            if ((listView_ClientActions != null) && (!listView_ClientActions.IsDisposed))
            {
                //Calls from other threads are passed on to the thread that created the list
                if (listView_ClientActions.InvokeRequired)
                {
                    // Invoke blocks the calling thread until the UI thread has run this same
                    // method with the same arguments, so the row exists when the call returns; the
                    // return keeps the worker thread from touching the list itself.
                    this.Invoke(new AddNewActionDG(AddNewAction), new object[] { inClientStrk, inAction, inActionMode });
                    return;
                }

                //Perform action
                iCheck = FindAction(inClientStrk.Name, inClientStrk.Signature.Name, inAction);

                //REMARK: the complete analysis, what the current state of the ListViewItems is, has already been done before
                //calling AddNewAction(). Entries already in the list are overwritten regardless of their status, all others are added
                dtNow = DateTime.Now;
                if (iCheck != -1)
                {
                    listView_ClientActions.Items[iCheck].SubItems[3].Tag = inActionMode;
                    listView_ClientActions.Items[iCheck].SubItems[3].Text = GetActionModeClearText(inActionMode);

                    listView_ClientActions.Items[iCheck].SubItems[2].Tag = dtNow;
                    // The time is built from hours, minutes and seconds padded to two digits, e.g.
                    // 9:05:03 gives "09:05:03"; the tag keeps the full DateTime, which
                    // CheckClientActionListEntries uses to measure how old an error is.
                    listView_ClientActions.Items[iCheck].SubItems[2].Text = dtNow.TimeOfDay.Hours.ToString("00") + ":" + dtNow.TimeOfDay.Minutes.ToString("00") + ":" + dtNow.TimeOfDay.Seconds.ToString("00");

                    //Display icon for errors
                    if (inActionMode == HDMShare.ActionMode.Error)
                    {
                        // The key names the only image the designer puts in the state image list;
                        // it is set only here, when an existing row switches to Error, and not
                        // when a row is created.
                        listView_ClientActions.Items[iCheck].ImageKey = "Error";
                    }
                }
                else
                {
                    // The constructor text becomes subitem 0, the client name column; Name is set
                    // separately because FindAction and the error check compare Name, not Text.
                    HDMClientListViewItem li = new HDMClientListViewItem(inClientStrk.Name);
                    ListViewItem.ListViewSubItem oSubItem;


                    li.Name = inClientStrk.Name;
                    // Data keeps the whole client structure so that FindAction can compare its
                    // Signature.Name later.
                    li.Data = inClientStrk;

                    //Name the action
                    oSubItem = new ListViewItem.ListViewSubItem();
                    oSubItem.Tag = inAction;
                    oSubItem.Text = GetActionKindClearText(inAction);
                    li.SubItems.Add(oSubItem);

                    //Execution time
                    oSubItem = new ListViewItem.ListViewSubItem();
                    oSubItem.Tag = dtNow;
                    oSubItem.Text = dtNow.TimeOfDay.Hours.ToString("00") + ":" + dtNow.TimeOfDay.Minutes.ToString("00") + ":" + dtNow.TimeOfDay.Seconds.ToString("00");
                    li.SubItems.Add(oSubItem);

                    //Action status
                    oSubItem = new ListViewItem.ListViewSubItem();
                    // This ActionMode tag is what CheckClientActionListEntries and both selection
                    // handlers test before they treat a row as an error.
                    oSubItem.Tag = inActionMode;
                    oSubItem.Text = GetActionModeClearText(inActionMode);
                    li.SubItems.Add(oSubItem);

                    //Error message
                    oSubItem = new ListViewItem.ListViewSubItem();
                    // The error column starts with code 0 as an int and no text; ModifyAction
                    // fills it with the uint error code and the message when the action fails, and
                    // the double-click and selection handlers ignore rows whose text is empty.
                    oSubItem.Tag = 0;
                    oSubItem.Text = null;
                    li.SubItems.Add(oSubItem);

                    //Add action to the action list
                    this.listView_ClientActions.Items.Add(li);
                }
            }
        }


        /// <summary>
        /// Applies a new status to the matching row and returns its index, or -1 when no row
        /// matches or when mode Done has removed the row. Any other mode only replaces the status
        /// text and tag; the time, action and error columns stay unchanged. Unlike AddNewAction, it
        /// accesses the list without marshalling to the UI thread.
        /// </summary>
        public int ModifyAction(string inName, string inNamespace, byte inActionKind, HDMShare.ActionMode inActionMode)
        {
            //Search for action of client
            int iClientQueue = FindAction(inName, inNamespace, inActionKind);

            int iRet = -1;


            if (iClientQueue != -1)
            {
                //IF Action has been completed delete it in queue, otherwise change it
                if (inActionMode == HDMShare.ActionMode.Done)
                {
                    // Because the row is removed, -1 is returned here as well, which keeps the
                    // overload below from writing error text into a row that no longer exists or
                    // into the row that moved into its place.
                    listView_ClientActions.Items.Remove(listView_ClientActions.Items[iClientQueue]);
                }
                else
                {
                    //Action is not completed. Change the queue associated with the action
                    iRet = iClientQueue;
                    // Only the status column changes; the returned index lets the overload below
                    // add the error details to the same row.
                    listView_ClientActions.Items[iClientQueue].SubItems[3].Tag = inActionMode;
                    listView_ClientActions.Items[iClientQueue].SubItems[3].Text = GetActionModeClearText(inActionMode);
                }
            }

            return iRet;
        }


        /// <summary>
        /// Overload that also records error details. With mode Error and error code 1 only the
        /// search runs, and no entry is changed. Otherwise the status is applied through the method
        /// above, and for Error with non-null text the error code goes into the tag of column 4 and
        /// a message into its text, built from the translated heading, the action name and the
        /// error text on separate lines.
        /// </summary>
        public void ModifyAction(string inName, string inNamespace, byte inActionKind, HDMShare.ActionMode inActionMode, uint inErrorCode = 0, string error = null)
        {
            //REMARK: a client returns the error code "1" if exceptions were triggered in the client yet there is no real
            //error! This mode is special and if needed is considered also in HDMAControlAdmBl.ReceiveMsg_UC17()
            if ((inActionMode == HDMShare.ActionMode.Error) && (inErrorCode == 1))
                FindAction(inName, inNamespace, inActionKind);
            else
            {
                // With four arguments C# picks the overload without optional parameters, so this
                // calls the int-returning version above and not this method again.
                int iClientQueue = ModifyAction(inName, inNamespace, inActionKind, inActionMode);


                //Write down error message
                if ((iClientQueue != -1) && (inActionMode == HDMShare.ActionMode.Error) && (error != null))
                {
                    // E.g. error code 5 stores 5 in the tag, which CheckClientActionListEntries
                    // later compares to remove repeated errors of the same client together.
                    listView_ClientActions.Items[iClientQueue].SubItems[4].Tag = inErrorCode;
                    listView_ClientActions.Items[iClientQueue].SubItems[4].Text = HDMasterMainForm.TranslatedResources.GetString("ErrorClientAction") + Environment.NewLine +
                                                                  GetActionKindClearText(inActionKind) + Environment.NewLine + Environment.NewLine + error;
                }
            }
        }


        /// <summary>
        /// Maps an ActionMode to its translated label; any mode not listed in the switch keeps the
        /// translated "Unknown" text.
        /// </summary>
        internal string GetActionModeClearText(HDMShare.ActionMode inActionMode)
        {
            string sRet = HDMasterMainForm.TranslatedResources.GetString("Unknown");


            switch (inActionMode)
            {
                case HDMShare.ActionMode.Done:    
                    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete");
                    break;

                case HDMShare.ActionMode.Pending:    
                    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusPending");
                    break;

                case HDMShare.ActionMode.Send:    
                    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusSend");
                    break;

                case HDMShare.ActionMode.Error:    
                    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError");
                    break;
            }

            return sRet;
        }


        /// <summary>
        /// Maps a numeric action code to its translated label for the action column and the error
        /// message. Several codes share one resource key, for example 54, 55 and 56, and any code
        /// without a case yields the translated "Unknown" text.
        /// </summary>
        internal string GetActionKindClearText(byte inAction)
        {
            string sRet = HDMasterMainForm.TranslatedResources.GetString("Unknown");


            switch (inAction)
            {
                case 54:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivate");
                            break;

                case 55:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivate");
                            break;

                case 56:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivate");
                            break;

                case 59:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivateShutdown");
                            break;

                case 60:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivateShutdown");
                            break;

                case 61:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivateShutdown");
                            break;

                case 1:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionAdvanced");
                            break;

                case 9:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionDarken");
                            break;

                case 57:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionDeactivate");
                            break;

                case 8:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetDarken");
                            break;

                case 4:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetIE");
                            break;

                case 6:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetUSB");
                            break;

                case 10:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionVisibility");
                            break;

                case 11:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionVisibility");
                            break;

                case 14:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetLogonSettings");
                            break;

                case 15:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetLogonSettings");
                            break;

                case 12:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetTask");
                            break;

                case 13:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetTask");
                            break;

                case 19:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetTask");
                            break;

                case 20:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetTask");
                            break;

                case 2:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDD");
                            break;

                case 5:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionIE");
                            break;

                case 32:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionReset");
                            break;

                case 30:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionLicense");
                            break;

                case 31:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionPassword");
                            break;

                case 50:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionPowerSaver");
                            break;

                case 52:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionRestart");
                            break;

                case 3:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionPart");
                            break;

                case 53:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionShutdown");
                            break;

                case 7:     sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionUSB");
                            break;

                case 51:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionWOL");
                            break;

                case 16:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionRestartTask");
                            break;

                case 17:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionRestartTask");
                            break;

                case 58:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueActionUpdate");
                            break;

                case 18:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionExtInfo");
                            break;

                case 65:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionExtInfo2");
                            break;

                case 21:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionLockInternetExclusion");
                            break;

                case 22:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionLockInternetExclusion");
                            break;

                case 23:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9SetDefaultLocks");
                            break;

                case 24:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9GetAudioMuteMode");
                            break;

                case 25:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9SetAudioMuteMode");
                            break;

                case 26:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9GetPrinterBlockMode");
                            break;

                case 27:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9SetPrinterBlockMode");
                            break;

                case 28:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9GetActivationData");
                            break;

                case 29:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9SetActivation");
                            break;

                case 33:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9GetLicenseDates");
                            break;

                case 34:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG9SetHDDAutoConfig");
                            break;

                case 66:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11GetClientScreen");
                            break;

                case 70:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11StartInstantUpdatePeriod");
                            break;

                case 71:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionStartWorkThroughOpenTasks");
                            break;

                case 72:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionGetOpenTasks");
                            break;

                case 73:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionGetCompletedTasks");
                            break;

                case 74:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionAddNewTasks");
                            break;

                case 84:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionAddNewTasksAndExecute");
                            break;

                case 75:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionDeleteTasks");
                            break;

                case 76:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionGetHistory");
                            break;

                case 77:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionGetCurrentProgress");
                            break;

                case 78:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionInitInstallUser");
                            break;

                case 80:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SoftwareDistributionInitInstallUser");
                            break;

                case 79:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11LogoffUser");
                            break;

                case 67:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11ClientHistory");
                            break;

                case 82:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11GetSeminarReset");
                            break;

                case 83:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG11SetSeminarReset");
                            break;

                case 85:    sRet = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDG12ChangeWindowsUpdateWorkingMode");
                            break;
            }

            return sRet;
        }
        #region Events


        /// <summary>
        /// Closing the window only hides it: the close is cancelled, so the form, its list and its
        /// running timer survive and can be shown again through the same instance.
        /// </summary>
        private void ActionQueueForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Visible = false;
            e.Cancel     = true;
        }


        /// <summary>
        /// Scans the list for error rows that are at least two seconds old and reports each through
        /// ShowMainFormErrorMsg. When a handler sets the ref flag to true, that row and every later
        /// row of the same client in Error mode with an equal error tag are removed. Rows that are
        /// reported but not shown stay in the list and make the final ShowMainFormErrorStatusStrip
        /// call pass true.
        /// </summary>
        public void CheckClientActionListEntries()
        {
            if ((listView_ClientActions != null) && (!listView_ClientActions.IsDisposed))
            {
                //Calls from other threads are passed on to the thread that created the list
                if (listView_ClientActions.InvokeRequired)
                {
                    // BeginInvoke queues the call on the UI thread and returns at once, unlike the
                    // blocking Invoke in AddNewAction; the timer path already runs on the UI
                    // thread and does not get here.
                    this.BeginInvoke(new CheckClientActionListEntriesDelegate(CheckClientActionListEntries));
                    return;
                }

                //Go through the list and deal with waiting time
                bool   bShowStatusStrip = false;
                bool   bIsStillShowing = false;
                TimeSpan       ts;


                // z only advances when the row at z stays; after a removal the next row has moved
                // down to index z and is checked next.
                int z = 0;
                while (z < listView_ClientActions.Items.Count)
                {
                    //Only entries in the collection of error messages
                    if ((listView_ClientActions.Items[z].SubItems[3].Tag.GetType() == typeof(HDMShare.ActionMode)) &&
                        ((HDMShare.ActionMode)listView_ClientActions.Items[z].SubItems[3].Tag == HDMShare.ActionMode.Error) &&
                        (listView_ClientActions.Items[z].SubItems[2].Tag.GetType() == typeof(DateTime)))
                    {
                        //Check the time between the current time and the time at which the entry was entered. If exceeded, the
                        //error message will be displayed
                        ts = DateTime.Now - (DateTime)listView_ClientActions.Items[z].SubItems[2].Tag;
                        // E.g. a row stamped 10:00:00 is skipped by a tick at 10:00:01.5 and
                        // reported by the tick at 10:00:03, so AddNewAction or ModifyAction still
                        // has at least two seconds to change or remove the error first.
                        if (ts.TotalSeconds >= 2)
                        {
                            //Now raise event and display error message
                            ShowMainFormErrorMsg?.Invoke(this, listView_ClientActions.Items[z].Name, 
                                listView_ClientActions.Items[z].SubItems[4].Text, ref bIsStillShowing);

                            //If entry was displayed, it can be deleted. The same errors of the current client that succeeded one after the
                            //other will also be deleted
                            if (bIsStillShowing)
                            {
                                // The name and error tag of the shown row are copied first,
                                // because the inner loop removes that row itself as its first
                                // match.
                                string sName     = listView_ClientActions.Items[z].Name;
                                object oErrorTag = listView_ClientActions.Items[z].SubItems[4].Tag;

                                // i only advances past rows that stay, as z does; rows before z
                                // are never checked, so only the shown row and later matches are
                                // removed.
                                for (int i = z; i < listView_ClientActions.Items.Count; )
                                {
                                    //Client has the same name, ActionState AND the same error code => Delete!
                                    if ((listView_ClientActions.Items[i].Name == sName) &&
                                        (listView_ClientActions.Items[i].SubItems[3].Tag.GetType() == typeof(HDMShare.ActionMode)) &&
                                        ((HDMShare.ActionMode)listView_ClientActions.Items[i].SubItems[3].Tag == HDMShare.ActionMode.Error) &&
                                        Equals(listView_ClientActions.Items[i].SubItems[4].Tag, oErrorTag))
                                    {
                                        listView_ClientActions.Items.Remove(listView_ClientActions.Items[i]);
                                    }
                                    else
                                        i++;
                                }
                            }
                            else
                            {
                                // The error was not shown, so the row is kept for a later tick and
                                // the main form is told that an unshown error exists.
                                z += 1;
                                bShowStatusStrip = true;
                            }
                        }
                        else
                            z += 1;
                    }
                    else
                        z += 1;
                }


                //Refresh the error display in the status strip of the main form
                if (ShowMainFormErrorStatusStrip != null)
                    ShowMainFormErrorStatusStrip(this, bShowStatusStrip);
            }
        }


        /// <summary>
        /// Runs the error check on each tick of the 1500 ms timer. The timer is switched off while
        /// the check runs, so no further tick can start it again before it has finished, and
        /// switching it back on restarts the interval.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            //Timer stop. It is deactivated for the time the appropriate code is running
            timer_CheckActions.Enabled = false;

            //Now handle the error messages
            CheckClientActionListEntries();


            //Timer activate
            timer_CheckActions.Enabled = true;
        }


        /// <summary>
        /// Shows the stored error text of the selected row in a message box, but only for a row in
        /// Error mode whose text is not null, not a single NUL character and not empty; MultiSelect
        /// is off, so index 0 is the only selection.
        /// </summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            if ((listView_ClientActions.SelectedItems.Count > 0) &&
                (listView_ClientActions.SelectedItems[0].SubItems[3].Tag.GetType() == typeof(HDMShare.ActionMode)) &&
                ((HDMShare.ActionMode)listView_ClientActions.SelectedItems[0].SubItems[3].Tag == HDMShare.ActionMode.Error) &&
                (listView_ClientActions.SelectedItems[0].SubItems[4].Text != null) && (listView_ClientActions.SelectedItems[0].SubItems[4].Text != "\0") && 
                (listView_ClientActions.SelectedItems[0].SubItems[4].Text.Length > 0))
            {
                // The caption is a fixed string; the text is the full message built in
                // ModifyAction, including its line breaks.
                MessageBox.Show(listView_ClientActions.SelectedItems[0].SubItems[4].Text, "HDGUARD.master",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        /// <summary>
        /// Applies the same test as the double-click handler: the status label shows the error text
        /// of a selected Error row and is cleared for any other row or when nothing is selected.
        /// </summary>
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((listView_ClientActions.SelectedItems.Count > 0) &&
                (listView_ClientActions.SelectedItems[0].SubItems[3].Tag.GetType() == typeof(HDMShare.ActionMode)) &&
                ((HDMShare.ActionMode)listView_ClientActions.SelectedItems[0].SubItems[3].Tag == HDMShare.ActionMode.Error) &&
                (listView_ClientActions.SelectedItems[0].SubItems[4].Text != null) && (listView_ClientActions.SelectedItems[0].SubItems[4].Text != "\0") &&
                (listView_ClientActions.SelectedItems[0].SubItems[4].Text.Length > 0))
            {
           toolStripStatusLabel_ClientState.Text = listView_ClientActions.SelectedItems[0].SubItems[4].Text;

            }
            else
                toolStripStatusLabel_ClientState.Text = "";
        }
    }
}
