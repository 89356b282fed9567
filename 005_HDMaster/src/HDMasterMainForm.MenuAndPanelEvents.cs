/*
 * Partial of the main form holding UI event handlers and helpers for the lock-internet exclusion
 * lists, tab-driven client data requests, per-client extended actions, update and central-service
 * hint panels, notify-panel layout and software-distribution icons. Each exclusion handler edits a
 * List<string> kept in a list view's Tag, then calls SyncListViewAndValueList and marks the
 * options as changed by enabling the Transmit and Reset buttons. Tab selection and explicit calls
 * go through GetTabRelatedClientData, which filters clients by license, password and version
 * before triggering requests for the data a tab needs. Hint and progress methods may be called
 * from outside the UI thread and route their control updates through Invoke.
 */
using AlphaControl;
using HDMShare;
using BelreVel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics.Eventing.Reader;

namespace HDMaster
{
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// Empties both IPv4 and IPv6 exclusion value lists and refreshes the views. The list
        /// objects live in each list view's Tag, so ValidateLockInternetExclusionListsExists must
        /// run first for the casts below to find lists to work on.
        /// </summary>
        private void button_LockInternetExclusion_Clear_Click(object sender, EventArgs e)
        {
            ValidateLockInternetExclusionListsExists();
            // The change flag must be taken before Clear; afterwards both counts are zero.
            // Clearing lists that were already empty leaves the Transmit and Reset buttons
            // untouched.
            bool lExclusionListChanged = ((List<string>)listView_LockInternetExclusion_IPv4.Tag).Count > 0 || ((List<string>)listView_LockInternetExclusion_IPv6.Tag).Count > 0;

            ((List<string>)listView_LockInternetExclusion_IPv4.Tag).Clear();
            ((List<string>)listView_LockInternetExclusion_IPv6.Tag).Clear();

            // The Tag lists are the value source; the views are rebuilt from them here, after the
            // data change.
            this.SyncListViewAndValueList();

            // Only a real change marks the options dirty: both views get the normal window colour
            // and the Transmit and Reset buttons become usable so the edit can be sent or undone.
            if (lExclusionListChanged)
            {
                listView_LockInternetExclusion_IPv4.BackColor = SystemColors.Window;
                listView_LockInternetExclusion_IPv6.BackColor = SystemColors.Window;
                if (!this.button_Options_Transmit.Enabled)
                {
                    this.button_Options_Transmit.Enabled = true;
                }
                if (!this.button_Options_Reset.Enabled)
                {
                    this.button_Options_Reset.Enabled = true;
                }
                // ORing 1 changes the size only when it is even; for example 4 becomes 5, while 5
                // stays 5.
                listView_LockInternetExclusion_IPv6.VirtualListSize |= 1;
            }

            // Runs whether or not anything changed, so button states always match the now empty
            // lists.
            this.ValidateLockInternetExclusionButtonMode();
        }

        /// <summary>
        /// Same flow as the IPv4/IPv6 clear handler, but for the single exclusion list shown in the
        /// HDG11 list view.
        /// </summary>
        private void button_LockInternetExclusionHDG11_Clear_Click(object sender, EventArgs e)
        {
            ValidateLockInternetExclusionListsExists();
            // Taken before Clear, since the count is zero afterwards; an already empty list leaves
            // the option buttons unchanged.
            bool lExclusionListChanged = ((List<string>)listView_LockInternetExclusionHDG11.Tag).Count > 0;

            ((List<string>)listView_LockInternetExclusionHDG11.Tag).Clear();

            // Rebuilds the views from the Tag lists after the data change.
            this.SyncListViewAndValueList();

            if (lExclusionListChanged)
            {
                listView_LockInternetExclusionHDG11.BackColor = SystemColors.Window;
                if (!this.button_Options_Transmit.Enabled)
                {
                    this.button_Options_Transmit.Enabled = true;
                }
                if (!this.button_Options_Reset.Enabled)
                {
                    this.button_Options_Reset.Enabled = true;
                }
                // ORing 1 alters only an even size, e.g. 6 becomes 7.
                listView_LockInternetExclusionHDG11.VirtualListSize |= 1;
            }

            this.ValidateLockInternetExclusionHDG11ButtonMode();
        }

        /// <summary>
        /// Removes the selected entries from whichever exclusion view has a selection. The IPv6
        /// check runs after the IPv4 one, so when both views have selected items the IPv6 view is
        /// the one processed.
        /// </summary>
        private void button_LockInternetExclusion_Remove_Click(object sender, EventArgs e)
        {
            ValidateLockInternetExclusionListsExists();
            bool lExclusionListChanged = false;

            // Stays null when neither view has a selection; then nothing is removed and only the
            // button mode is revalidated.
            ListView lListView = null;
            if(listView_LockInternetExclusion_IPv4.SelectedItems != null && listView_LockInternetExclusion_IPv4.SelectedItems.Count > 0)
            {
                lListView = listView_LockInternetExclusion_IPv4;
            }
            if (listView_LockInternetExclusion_IPv6.SelectedItems != null && listView_LockInternetExclusion_IPv6.SelectedItems.Count > 0)
            {
                lListView = listView_LockInternetExclusion_IPv6;
            }

            if (lListView != null)
            {
                foreach (ListViewItem lItem in lListView.SelectedItems)
                {
                    // Empty texts are skipped, and Contains ensures the flag is set only for
                    // entries actually present in the value list, so a selection of unknown items
                    // does not mark the options as changed.
                    if (lItem.Text != String.Empty && ((List<string>)lListView.Tag).Contains(lItem.Text))
                    {
                        ((List<string>)lListView.Tag).Remove(lItem.Text);
                        lExclusionListChanged = true;
                    }
                }

                // Sync runs once after all removals rather than per item, because the loop
                // enumerates SelectedItems of the view being rebuilt.
                this.SyncListViewAndValueList();

                // Clearing the selection afterwards keeps a later Remove click from acting on a
                // stale selection.
                lListView.SelectedItems.Clear();

                // Options count as changed only when at least one entry left a value list; then
                // both views are reset to the window colour and Transmit and Reset are enabled.
                if (lExclusionListChanged)
                {
                    listView_LockInternetExclusion_IPv4.BackColor = SystemColors.Window;
                    listView_LockInternetExclusion_IPv6.BackColor = SystemColors.Window;
                    if (!this.button_Options_Transmit.Enabled)
                    {
                        this.button_Options_Transmit.Enabled = true;
                    }
                    if (!this.button_Options_Reset.Enabled)
                    {
                        this.button_Options_Reset.Enabled = true;
                    }
                    // Only the IPv6 view's size is touched here, with the same OR-with-1 rule: an
                    // even value rises by one, an odd value stays.
                    listView_LockInternetExclusion_IPv6.VirtualListSize |= 1;
                }
            }

            // Always runs, so Remove and related buttons reflect the new list contents even when
            // nothing matched.
            this.ValidateLockInternetExclusionButtonMode();
        }

        /// <summary>
        /// HDG11 counterpart of the remove handler, working on the single HDG11 exclusion list view
        /// and its Tag list.
        /// </summary>
        private void button_LockInternetExclusionHDG11_Remove_Click(object sender, EventArgs e)
        {
            ValidateLockInternetExclusionListsExists();
            bool lExclusionListChanged = false;

            if (listView_LockInternetExclusionHDG11.SelectedItems != null)
            {
                foreach (ListViewItem lItem in listView_LockInternetExclusionHDG11.SelectedItems)
                {
                    // Only entries with text that are present in the Tag list are removed and
                    // counted as a change.
                    if (lItem.Text != String.Empty && ((List<string>)listView_LockInternetExclusionHDG11.Tag).Contains(lItem.Text))
                    {
                        ((List<string>)listView_LockInternetExclusionHDG11.Tag).Remove(lItem.Text);
                        lExclusionListChanged = true;
                    }
                }

                // Rebuilds the views from the modified value lists before the selection is
                // cleared.
                this.SyncListViewAndValueList();

                listView_LockInternetExclusionHDG11.SelectedItems.Clear();

                if (lExclusionListChanged)
                {
                    listView_LockInternetExclusionHDG11.BackColor = SystemColors.Window;
                    if (!this.button_Options_Transmit.Enabled)
                    {
                        this.button_Options_Transmit.Enabled = true;
                    }
                    if (!this.button_Options_Reset.Enabled)
                    {
                        this.button_Options_Reset.Enabled = true;
                    }
                    listView_LockInternetExclusionHDG11.VirtualListSize |= 1;
                }
            }

            // Revalidated in every case so button states follow the list contents.
            this.ValidateLockInternetExclusionHDG11ButtonMode();
        }
        //hier alles zum holen der inhalte von tabpages für einen client
        private void GetTabRelatedClientData(TabPage inTabPage, List<ClientStrk> inClientsData)
        {
                // A null or empty client list does nothing, not even disabling tab entries.
                if (inClientsData != null && inClientsData.Count > 0)
                {
                    // Either task tab disables the period entries of both task variants before
                    // requests go out, so stale values are not edited while new data is pending.
                    if (inTabPage == this.tabPage_Tasks || inTabPage == this.tabPage_TasksHdg8)
                    {
                    this.DisableUpdatePeriodsTabEntries();
                    this.DisableUpdatePeriodsTabEntriesHdg8();
                    }
                    if (inTabPage == tabPage_SoftwarePackages)
                    {
                        this.DisableSoftwareDeploymentTabEntries();
                    }
                    //Informationen von den Stationen holen
                    foreach (ClientStrk lClientData in inClientsData)
                    {
                        // The master-license coverage check takes no per-client argument, so it
                        // gives the same answer for each client in the loop.
                        if (SharedFunctions.ClientIsLicensed(lClientData, true) && SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
                        {
                            // This condition guards the whole password block below: a client at
                            // version 9001000 or above with ProductState 0 gets no request at all.
                            // For example Version 9500000 with ProductState 0 is skipped, while
                            // Version 8000000 passes regardless of ProductState.
                            if (lClientData.Version < 9001000 || lClientData.ProductState > 0)
                            if (CheckAndRequestKnownClientPassword(lClientData, false))
                            {
                                // Version gates are cumulative: a client at 9207000 passes both
                                // this check and the next, so it triggers advanced data and
                                // license dates.
                                if (lClientData.Version >= 3007000)
                                {
                                    this.TriggerGettingAdvancedData(lClientData);
                                }
                                if (lClientData.Version >= 9207000)
                                {
                                    this.TriggerGettingLicenseDates(lClientData);
                                }
                                // Disk data and client notes are requested for every client that
                                // got this far, whatever tab is shown; the existing German comment
                                // notes the notes are needed for the note indicator.
                                this.TriggerGettingHDDClientData(lClientData, true);

                                //Um in den Client-Notes anzuzeigen, ob eine Client-Note existiert, müssen wir die Notes auch holen ohne das der Tab "Bemerkungen" aktiv sein muss.
                                this.TriggerGettingClientNoteData(lClientData);

                                //Showed TabPage not specified? Or is showed tabPage "tabPage_Options"? After that the data from "Options" is needed
                                if (inTabPage == null || inTabPage == this.tabPage_Options)
                                {
                                    // Of options-tab clients, those from 7001000 get visibility
                                    // data; below 9001000 the full options data follows, from
                                    // 9001000 on the teacher console data path is taken instead.
                                    // Example: 8500000 gets options data, 9100000 gets the teacher
                                    // console call.
                                    if (lClientData.Version >= 7001000)
                                    {
                                        this.TriggerGettingClientOptionsVisibilityData(lClientData);

                                        if (lClientData.Version < 9001000)
                                        {
                                            this.TriggerGettingClientOptionsData(lClientData);
                                        }
                                        else
                                        {
                                            this.CheckClientStillShowAndSetTeacherConsoleData(lClientData);
                                        }
                                    }

                                    if (lClientData.Version >= 8101000)
                                    {
                                        // The second argument is true only when exactly one client
                                        // was passed in.
                                        this.TriggerGettingLockInternetExclusionInfo(lClientData, inClientsData.Count == 1);
                                    }

                                    // With a null tab page a client at 4006000 or above triggers
                                    // power-saver data both here and in the tasks block below.
                                    if (lClientData.Version >= 4006000)
                                    {
                                        this.TriggerGettingPowerSaverData(lClientData);
                                    }

                                    if (lClientData.Version >= 11501000)
                                    {
                                        this.TriggerGettingClientSeminarResetData(lClientData);
                                    }
                                }

                                // A null tab page means every tab's data is wanted, so the
                                // options, tasks and extended blocks all run for it.
                                if (inTabPage == null || inTabPage == this.tabPage_Tasks || inTabPage == this.tabPage_TasksHdg8)
                                {
                                    if (lClientData.Version >= 4006000)
                                    {
                                        this.TriggerGettingClientTaskData(lClientData);
                                        this.TriggerGettingPowerSaverData(lClientData);
                                    }
                                }

                                if (inTabPage == null || inTabPage == this.tabPage_Extended)
                                {
                                    // Extended info is requested only for a single client at
                                    // 8001000 or above; multi-client selections skip it.
                                    if (inClientsData.Count == 1 && lClientData.Version >= 8001000)
                                    {
                                        this.TriggerGettingExtendedInfo(lClientData, false);
                                    }
                                }

                                // Software package tasks are fetched only when that tab is passed
                                // explicitly, not for a null tab page, and only for clients at
                                // 11001000 or above whose signature has HDGUARDdeploy set.
                                if (inTabPage == this.tabPage_SoftwarePackages)
                                {
                                    if (lClientData.Version >= 11001000 && lClientData.Signature.HDGUARDdeploy)
                                    {
                                        this.TriggerGettingClientSoftwareDistibutionTasks(lClientData);
                                    }
                                }
                            }
                        }
                    }
                }
        }
        //Client daten der Ausgewählten Client für einen bestimmten Tab holen
        private void GetTabRelatedClientData(TabPage inTabPage, ClientStrk inClientData)
        {
            // Wraps one client in a list so the single and multi-client cases share the same
            // filtering path; a null client still yields a one-element list.
            this.GetTabRelatedClientData(inTabPage, new List<ClientStrk> { inClientData });
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Requests data for the tab that is about to be shown, using the e.TabPage being
            // selected rather than the current one.
            this.GetTabRelatedClientData(e.TabPage, this.GetClientData(null, false));
        }

        /// <summary>
        /// Sends a lock-printer action to every selected client available for configuration. The
        /// button's or menu item's Checked value is read before any toggle takes effect here, so an
        /// unchecked control requests lock mode 1 and a checked one mode 0.
        /// </summary>
        private void toolStripButton_LockPrinter_Click(object sender, EventArgs e)
        {
            // Any sender other than the two named controls keeps mode 0.
            byte lPrintLockMode = 0x00;
            if ((sender.Equals(this.toolStripButton_LockPrinter) && !this.toolStripButton_LockPrinter.Checked) ||
                        (sender.Equals(this.lockPrinterToolStripMenuItem) && !this.lockPrinterToolStripMenuItem.Checked))
            {
                lPrintLockMode = 0x01;
            }

            List<ClientStrk> lClientData = this.GetClientData(sender);

            foreach (ClientStrk lClient in lClientData)
            {
                if (this.ClientAvailableForConfiguration(lClient))
                {
                    // The action name and user-entered password are written into the struct with
                    // lengths 40 and 50; the struct bytes are then Base64 encoded and prefixed
                    // with "EXTENDED" to form the action parameter.
                    ExtendedSendActionStrk lParameterStruct = new ExtendedSendActionStrk();
                    AllShared.InsertStringWithFixedLength(out lParameterStruct.Action, PackageKind.GetPackageKindString((byte)PackageKind.PKind.ExtendedLockPrinter), 40);
                    AllShared.InsertStringWithFixedLength(out lParameterStruct.Password,
                                                    Passwords.GetInstance().GetUserEnteredPassword(lClient), 50);
                    lParameterStruct.Mode = lPrintLockMode;
                    string lActionParam = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(lParameterStruct));

                    // A null package means the action is neither queued nor sent for this client.
                    GatePackage lGatePackage = SharedFunctions.VerifyActionPackage(lClient.Name, lClient.Signature.Name);
                    if (lGatePackage != null)
                    {
                        // The queue entry is added as REQUESTED before sending, so it already
                        // exists when the send goes out.
                        FormActionQueueHandling.AddNewAction(lClient, (byte)PackageKind.PKind.ExtendedLockPrinter, ActionMode.REQUESTED);
                        HDMComDll.GetInstance().theGateClient.sendAction(lActionParam, lGatePackage);
                    }
                }
            }

        }

        /// <summary>
        /// Same flow as the lock-printer handler, for audio muting: an unchecked button or menu
        /// item sends mode 1, a checked one mode 0.
        /// </summary>
        private void toolStripButton_MuteAudio_Click(object sender, EventArgs e)
        {
            byte lAudioMute = 0x00;
            if ((sender.Equals(this.toolStripButton_MuteAudio) && !this.toolStripButton_MuteAudio.Checked) ||
                        (sender.Equals(this.muteAudioToolStripMenuItem) && !this.muteAudioToolStripMenuItem.Checked))
            {
                lAudioMute = 0x01;
            }

            List<ClientStrk> lClientData = this.GetClientData(sender);

            foreach (ClientStrk lClient in lClientData)
            {
                if (this.ClientAvailableForConfiguration(lClient))
                {
                    ExtendedSendActionStrk lParameterStruct = new ExtendedSendActionStrk();
                    // Action name with length 40 and password with length 50 go into the struct
                    // before it is serialized.
                    AllShared.InsertStringWithFixedLength(out lParameterStruct.Action, PackageKind.GetPackageKindString((byte)PackageKind.PKind.ExtendedMuteAudio), 40);
                    AllShared.InsertStringWithFixedLength(out lParameterStruct.Password,
                                                    Passwords.GetInstance().GetUserEnteredPassword(lClient), 50);
                    lParameterStruct.Mode = lAudioMute;
                    // Parameter format: "EXTENDED" followed by the Base64 of the struct bytes.
                    string lActionParam = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(lParameterStruct));

                    // No package, no queue entry and no send for this client.
                    GatePackage lGatePackage = SharedFunctions.VerifyActionPackage(lClient.Name, lClient.Signature.Name);
                    if (lGatePackage != null)
                    {
                        FormActionQueueHandling.AddNewAction(lClient, (byte)PackageKind.PKind.ExtendedMuteAudio, ActionMode.REQUESTED);
                        HDMComDll.GetInstance().theGateClient.sendAction(lActionParam, lGatePackage);
                    }
                }
            }

        }

        private void toolStripButton_SoftwareActivation_Click(object sender, EventArgs e)
        {
            // All clients returned for the sender are handed over, together with the master
            // license limit, for the activation form to work with.
            List<ClientStrk> lClientsData = this.GetClientData(sender);

            FormClientSoftwareActivation.UpdateClientSoftwareActivationForm(lClientsData, mainOptions.MasterSerialMaxClients);
        }

        /// <summary>
        /// Builds a display name for a disk: text before the first " [" is kept, a blank or
        /// single-NUL name is replaced by the translated "LocalDisk" string, and a nonzero
        /// DriveLetter is appended. Example: Name "Data [Disk 1]" gives "Data", then " (" +
        /// DriveLetter + ":)" is added.
        /// </summary>
        internal static string GetDriveNameFromDiskStrk(ExDiskStrk inDiskStrk)
        {
            string lDriveName;
            // Without " [" the whole name is used unchanged.
            if (inDiskStrk.Name.Contains(" ["))
            {
                lDriveName = inDiskStrk.Name.Remove(inDiskStrk.Name.IndexOf(" ["));
            }
            else
            {
                lDriveName = inDiskStrk.Name;
            }
            // The "\0" check covers a name made of just one NUL character, which
            // IsNullOrWhiteSpace does not treat as blank.
            if (String.IsNullOrWhiteSpace(lDriveName) || lDriveName == "\0")
            {
                lDriveName = TranslatedResources.GetString("LocalDisk");
            }
            // A DriveLetter of 0 adds no suffix, so the name is shown without parentheses.
            if (inDiskStrk.DriveLetter != 0)
            {
                lDriveName += " (" + inDiskStrk.DriveLetter + ":)";
            }

            return lDriveName;
        }
        /// <summary>
        /// Stopping the timer first makes it fire once per Start; the tick then shows the
        /// connecting panel with the translated hint.
        /// </summary>
        private void timer_ConnectingCentralService_Tick(object sender, EventArgs e)
        {
            this.timer_ConnectingCentralService.Stop();

            // The resource text holds literal backslash-n pairs that are turned into real line
            // breaks here.
            this.alphaPanel_ConnectingCentralService.PanelText = TranslatedResources.GetString("HintConnectingToCentralService").Replace("\\n", Environment.NewLine);
            this.alphaPanel_ConnectingCentralService.Visible = true;
        }

        private void timer_CheckRemoteConnection_Tick(object sender, EventArgs e)
        {
            // Only disables the timer, so it does not tick again until re-enabled.
            this.timer_CheckRemoteConnection.Enabled = false;
        }

        /// <summary>
        /// Shows the update panel when the reported version is newer than mainOptions.Version,
        /// otherwise hides it.
        /// </summary>
        private void ShowNewVersionUpdateHint(int inNewVersion, string inNewVersionStr, string inNewVersionText)
        {
            // The online update check calls back on its own thread: both branches go through Invoke.
            if (inNewVersion > mainOptions.Version)
            {
                // The panel is filled only when hidden, so while it is visible later calls keep
                // the text and Tag from the first notice.
                if (!(alphaPanel_Onlineupdate.Visible))
                {
                    this.Invoke(new MethodInvoker(()=>
                   {
                       // %p is replaced with the running formatted version and %q with the new
                       // version string.
                       this.alphaPanel_Onlineupdate.PanelText = TranslatedResources.GetString("HintNewHDGUARDmasterUpdateText").Replace("\\n", Environment.NewLine).Replace("%p", mainOptions.FormatedVersion).Replace("%q", inNewVersionStr);
                       // Tag carries the version text that the panel's click handler passes to the
                       // update dialog.
                       this.alphaPanel_Onlineupdate.Tag = inNewVersionText;
                       this.alphaPanel_Onlineupdate.Visible = true;
                   } ));
                }
            }
            else
            {
                this.Invoke(new MethodInvoker(() => this.alphaPanel_Onlineupdate.Visible = false));
            }
        }

        /// <summary>
        /// Shows a hint when the central service reports a version lower than mainOptions.Version,
        /// and hides it otherwise.
        /// </summary>
        private void ShowCentralServiceOldVersionHint(int inCentralServiceVersion)
        {
            if (inCentralServiceVersion < mainOptions.Version)
            {
                // As with the update panel, an already visible hint is not rebuilt.
                if (!(this.alphaPanel_CentralServiceOldVersion.Visible))
                {
                    this.Invoke(new MethodInvoker(()=>
                    {
                        try
                        {
                            // The remote host is inserted as the {0} placeholder of the translated
                            // text.
                            this.alphaPanel_CentralServiceOldVersion.PanelText = String.Format(TranslatedResources.GetString("HintCentralServiceToOld").Replace("\\n", Environment.NewLine), HDMComDll.GetInstance().theGateClient.Config.RemoteHost);
                            this.alphaPanel_CentralServiceOldVersion.Visible = true;
                        }
                        catch (Exception)
                        {
                        }
                    } ));
                }
            }
            else
            {
                this.alphaPanel_CentralServiceOldVersion.Visible = false;
            }
        }

        /// <summary>
        /// Compares the latest client version found online with mainOptions.LatestHDGUARDVersion
        /// and shows or hides the client update panel; a disposed or null panel is ignored.
        /// </summary>
        private void GetCurrentOnlineHDGClientVersion(int inNewHDGClientVersion, string inNewHDGClientVersionStr)
        {
            if (this.alphaPanel_OnlineClientUpdate != null && !(this.alphaPanel_OnlineClientUpdate.IsDisposed))
            {
                if (this.alphaPanel_OnlineClientUpdate.InvokeRequired)
                {
                    // Off the UI thread the method re-invokes itself through the form with the
                    // same arguments; on that second pass InvokeRequired is false and the else
                    // branch runs.
                    GetCurrentOnlineHDGClientVersionDelegate lUpd = new GetCurrentOnlineHDGClientVersionDelegate(GetCurrentOnlineHDGClientVersion);
                    this.Invoke(lUpd, new object[] { inNewHDGClientVersion, inNewHDGClientVersionStr });
                }
                else
                {
                    if (inNewHDGClientVersion > mainOptions.LatestHDGUARDVersion)
                    {
                        // Only a hidden panel is updated, so the first notice's text and Tag stay
                        // while it is shown.
                        if (!(this.alphaPanel_OnlineClientUpdate.Visible))
                        {
                            this.alphaPanel_OnlineClientUpdate.PanelText = TranslatedResources.GetString("HintNewHDGUARDClientUpdateText").Replace("\\n", Environment.NewLine).Replace("%q", inNewHDGClientVersionStr);
                            // Unlike the master update panel, Tag here holds the integer version
                            // rather than a text.
                            this.alphaPanel_OnlineClientUpdate.Tag = inNewHDGClientVersion;
                            this.alphaPanel_OnlineClientUpdate.Visible = true;
                        }
                    }
                    else
                    {
                        // An equal or lower online version hides the panel.
                        this.alphaPanel_OnlineClientUpdate.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reports progress of the central service update-folder validation on the UI thread,
        /// creating the progress form on first use; nothing happens once the shutdown event is set.
        /// </summary>
        private void CentralServiceValidationProgress(int inCurrentStep, int inCurrentProgress, int inMaxProgress, string inCurrentDescription, bool inStoped = false)
        {
            // Captured by the lambda; Invoke runs the delegate before returning, so the flag is
            // set and read inside the same UI-thread call.
            bool lValidateUpdFileJustCreated = false;

            // WaitOne with a 1 ms timeout returns true if shutdown is signalled, which skips the
            // Invoke during shutdown.
            if (!MasterShutdownEvent.WaitOne(1, false))
            {
                this.Invoke(new MethodInvoker(()=>
                {
                    // Lazy creation: the first progress report builds the form, places it at the
                    // stored position and enables the menu item that toggles it.
                    if (FormValidateCentralServiceUpdateProgress == null)
                    {
                        FormValidateCentralServiceUpdateProgress = new Form_ValidateCentralServiceUpdateFolder();
                        FormValidateCentralServiceUpdateProgress.Location = mainOptions.ValidateUpdFilePos;
                        this.clientUpdateFilesValidationToolStripMenuItem.Enabled = true;
                        lValidateUpdFileJustCreated = true;
                    }
                    FormValidateCentralServiceUpdateProgress.SetProgress(inCurrentStep, inCurrentProgress, inMaxProgress, inCurrentDescription, inStoped);

                    // The form is shown automatically only on the call that created it and only
                    // when ValidateUpdFilesShow is set; later reports just update progress.
                    if (lValidateUpdFileJustCreated && mainOptions.ValidateUpdFilesShow)
                    {
                        FormValidateCentralServiceUpdateProgress.Show();
                    }
                } ));
            }
        }

        /// <summary>
        /// Reacts only when the sender is exactly an AlphaPanel and is the online update panel;
        /// subclasses or other panels are ignored.
        /// </summary>
        private void alphaPanel_Onlineupdate_Click(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == (typeof(AlphaPanel)) && sender == this.alphaPanel_Onlineupdate)
            {
                // The panel's Tag, set by ShowNewVersionUpdateHint, supplies the version text for
                // the dialog; a confirmed dialog starts the master update through the menu item's
                // handler.
                if (Form_UpdateHistoryRequest.ShowUpdateRequestDialog(TranslatedResources.GetString("HintClosingHDGUARDmasterForUpdateCaption"),
                      TranslatedResources.GetString("RequestNewHDGUARDmasterUpdateText"),
                      (string)this.alphaPanel_Onlineupdate.Tag,
                      TranslatedResources.GetString("RequestNewHDGUARDmasterUpdateProcessText")))
                {
                    // The menu handler is called directly with its own menu item as sender.
                    this.onlineUpdateToolStripMenuItem1_a_Click(this.onlineUpdateToolStripMenuItem1_a, EventArgs.Empty);
                }

                ((AlphaPanel)sender).Visible = false;
            }
        }

        /// <summary>
        /// Mirrors the menu item's Checked state onto the progress form's visibility; before the
        /// form exists the click has no effect.
        /// </summary>
        private void clientUpdateFilesValidationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormValidateCentralServiceUpdateProgress != null)
            {
                FormValidateCentralServiceUpdateProgress.Visible = this.clientUpdateFilesValidationToolStripMenuItem.Checked;
            }
        }

        /// <summary>
        /// Stretches each notify panel to the flow panel's client width minus 2, e.g. a client
        /// width of 500 gives 498. Width is assigned only when it differs.
        /// </summary>
        private void flowLayoutPanel_notify_HDD_Resize(object sender, EventArgs e)
        {
            if (panel_notify_HDD_INiSinstalled.Width != flowLayoutPanel_notify_HDD.ClientSize.Width - 2)
            {
                panel_notify_HDD_INiSinstalled.Width = flowLayoutPanel_notify_HDD.ClientSize.Width - 2;
            }
            if (panel_notify_HDD_WarningHDDLayoutIncomplete.Width != flowLayoutPanel_notify_HDD.ClientSize.Width - 2)
            {
                panel_notify_HDD_WarningHDDLayoutIncomplete.Width = flowLayoutPanel_notify_HDD.ClientSize.Width - 2;
            }
            if (panel_notify_HDD_WarningHDGUARDactive.Width != flowLayoutPanel_notify_HDD.ClientSize.Width - 2)
            {
                panel_notify_HDD_WarningHDGUARDactive.Width = flowLayoutPanel_notify_HDD.ClientSize.Width - 2;
            }
        }

        /// <summary>
        /// Same width rule for the client options notify panels: client width minus 2, assigned
        /// only on difference.
        /// </summary>
        private void flowLayoutPanel_notify_ClientOptions_Resize(object sender, EventArgs e)
        {
            if (panel_notify_ClientOptions_WarningHDGUARDactive.Width != flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2)
            {
                panel_notify_ClientOptions_WarningHDGUARDactive.Width = flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2;
            }
            if (panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.Width != flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2)
            {
                panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.Width = flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2;
            }
            if (panel_notify_ClientOptions_WarningHDGUARDToold.Width != flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2)
            {
                panel_notify_ClientOptions_WarningHDGUARDToold.Width = flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2;
            }
            if (panel_notify_ClientOptions_WarningHDGUARDToOld81.Width != flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2)
            {
                panel_notify_ClientOptions_WarningHDGUARDToOld81.Width = flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2;
            }
            if (panel_notify_ClientOptions_WarningINiSinstalled.Width != flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2)
            {
                panel_notify_ClientOptions_WarningINiSinstalled.Width = flowLayoutPanel_notify_ClientOptions.ClientSize.Width - 2;
            }
        }

        /// <summary>
        /// Same width rule for the task tab notify panels.
        /// </summary>
        private void flowLayoutPanel_notify_Tasks_Resize(object sender, EventArgs e)
        {
            if (panel_notify_Tasks_WarningHDGUARDactive.Width != flowLayoutPanel_notify_Tasks.ClientSize.Width - 2)
            {
                panel_notify_Tasks_WarningHDGUARDactive.Width = flowLayoutPanel_notify_Tasks.ClientSize.Width - 2;
            }
            if (panel_notify_Tasks_WarningHDGUARDToOld.Width != flowLayoutPanel_notify_Tasks.ClientSize.Width - 2)
            {
                panel_notify_Tasks_WarningHDGUARDToOld.Width = flowLayoutPanel_notify_Tasks.ClientSize.Width - 2;
            }
        }

        /// <summary>
        /// Same width rule for the notify panels of the newer task tab.
        /// </summary>
        private void flowLayoutPanel_notify_Tasks8AndHigher_Resize(object sender, EventArgs e)
        {
            if (panel_notify_Tasks8AndHigher_WarningHDGUARDactive.Width != flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2)
            {
                panel_notify_Tasks8AndHigher_WarningHDGUARDactive.Width = flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2;
            }
            if (panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.Width != flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2)
            {
                panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.Width = flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2;
            }
            if (panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.Width != flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2)
            {
                panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.Width = flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2;
            }
            if (panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.Width != flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2)
            {
                panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.Width = flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2;
            }
            if (panel_notify_Tasks8AndHigher_WarningINiSInstalled.Width != flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2)
            {
                panel_notify_Tasks8AndHigher_WarningINiSInstalled.Width = flowLayoutPanel_notify_Tasks8AndHigher.ClientSize.Width - 2;
            }
        }

        /// <summary>
        /// Same width rule for the extended tab notify panels.
        /// </summary>
        private void flowLayoutPanel_notify_Extended_Resize(object sender, EventArgs e)
        {
            if (panel_notify_Extended_WarningHDGUARDToOld.Width != flowLayoutPanel_notify_Extended.ClientSize.Width - 2)
            {
                panel_notify_Extended_WarningHDGUARDToOld.Width = flowLayoutPanel_notify_Extended.ClientSize.Width - 2;
            }
            if (panel_notify_Extended_WarningINiSInstalled.Width != flowLayoutPanel_notify_Extended.ClientSize.Width - 2)
            {
                panel_notify_Extended_WarningINiSInstalled.Width = flowLayoutPanel_notify_Extended.ClientSize.Width - 2;
            }
        }

        /// <summary>
        /// Same width rule for the software package notify panels.
        /// </summary>
        private void flowLayoutPanel_notify_SoftwarePackages_Resize(object sender, EventArgs e)
        {
            if (panel_notify_SoftwarePackages_WarningHDGUARDactive.Width != flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2)
            {
                panel_notify_SoftwarePackages_WarningHDGUARDactive.Width = flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2;
            }
            if (panel_notify_SoftwarePackages_WarningHDGUARDToOld.Width != flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2)
            {
                panel_notify_SoftwarePackages_WarningHDGUARDToOld.Width = flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2;
            }
            if (panel_notify_SoftwarePackages_WarningINiSInstalled.Width != flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2)
            {
                panel_notify_SoftwarePackages_WarningINiSInstalled.Width = flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2;
            }
            if (panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Width != flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2)
            {
                panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Width = flowLayoutPanel_notify_SoftwarePackages.ClientSize.Width - 2;
            }
        }

        /// <summary>
        /// Only the first returned client gets a note dialog, even when several are selected; an
        /// empty result opens nothing.
        /// </summary>
        private void toolStripMenuItem_ClientNote_Click(object sender, EventArgs e)
        {
            List<ClientStrk> lClientsData = this.GetClientData(sender);

            if (lClientsData.Count >= 1)
            {
                Form_ClientNote lFormClientNote = new Form_ClientNote(lClientsData[0]);

                // Modal, so the main form waits until the note dialog closes.
                lFormClientNote.ShowDialog();
            }
        }

        private void licenseOverviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Show followed by BringToFront surfaces the overview window even when it is already
            // open behind other windows.
            FormLicenseOverview.Show();
            FormLicenseOverview.BringToFront();
        }

        private void ToolStripMenuItem_PackageManager_Click(object sender, EventArgs e)
        {
            // Passes the main options to the management form's opener.
            Form_SoftwareDistributionManagment.OpenSoftwareDistributionManagmentForm(mainOptions);
        }

        private void panel_notify_HDD_WarningHDDLayoutIncomplete_Resize(object sender, EventArgs e)
        {
            // Keeps the auto-assign button right-aligned in its parent with a 2 px gap at the top.
            // Example: parent width 400 and button width 100 give x = 298.
            this.button_HDD_autoassign.Location = new Point(this.button_HDD_autoassign.Parent.Width - (this.button_HDD_autoassign.Width + 2), 0);
        }

        /// <summary>
        /// Hover effect for the software distribution icons: only enabled PictureBoxes of exactly
        /// that type change, each to its highlighted image; other senders are left alone.
        /// </summary>
        private void pictureBox_Software_Installed_Info_MouseEnter(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(PictureBox) && ((PictureBox)sender).Enabled)
            {
                // Info and delete icons of the installed and pending lists share images, so each
                // pair is handled by one branch.
                if (sender == this.pictureBox_Software_Installed_Info || sender == this.pictureBox_Software_Pending_Info)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Info_blue;
                }
                else if (sender == this.pictureBox_Software_Installed_DeleteHistory || sender == this.pictureBox_Software_Pending_Delete)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Trash_blue;
                }
                else if (sender == this.pictureBox_Software_Installed_Uninstall)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_uninstall_blue;
                }
                else if (sender == this.pictureBox_Software_Pending_Add)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Add_blue;
                }
                else if (sender == this.pictureBox_Software_Pending_GetCurrentProgress)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Refresh;
                }
                else if (sender == this.pictureBox_Software_Installed_ReportError)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_report;
                }
            }
        }

        /// <summary>
        /// Restores the light images when the pointer leaves; disabled PictureBoxes are skipped
        /// just as on enter.
        /// </summary>
        private void pictureBox_Software_Installed_Info_MouseLeave(object sender, EventArgs e)
        {
            if (sender != null && sender.GetType() == typeof(PictureBox) && ((PictureBox)sender).Enabled)
            {
                // Same pairing as on enter: info icons share one image, the delete icons another.
                if (sender == this.pictureBox_Software_Installed_Info || sender == this.pictureBox_Software_Pending_Info)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Info_light;
                }
                else if (sender == this.pictureBox_Software_Installed_DeleteHistory || sender == this.pictureBox_Software_Pending_Delete)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Trash_light;
                }
                else if (sender == this.pictureBox_Software_Installed_Uninstall)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_uninstall_light;
                }
                else if (sender == this.pictureBox_Software_Pending_Add)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Add_light;
                }
                else if (sender == this.pictureBox_Software_Pending_GetCurrentProgress)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_Refresh_light;
                }
                else if (sender == this.pictureBox_Software_Installed_ReportError)
                {
                    ((PictureBox)sender).Image = Resource_NewIcons._20x20_Softwareverteilung_report_light;
                }
            }
        }

        /// <summary>
        /// Gathers all pending jobs shown in the pending list and hands them, with the selected
        /// clients, to the add-tasks form for an install action.
        /// </summary>
        private void pictureBox_Software_Pending_Add_Click(object sender, EventArgs e)
        {
            List<ClientStrk> lSelectedClients = this.GetClientData(sender);

            List<TallaVia.ViewModels.JobToDisplay> lPendingTasks = new List<TallaVia.ViewModels.JobToDisplay>();

            foreach (ListViewItem lItem in this.listView_Software_Pending.Items)
            {
                // Item tags may hold a single job or a list of jobs; both are flattened into one
                // list, and other tag types are ignored.
                if (lItem.Tag != null)
                {
                    if (lItem.Tag.GetType() == typeof(TallaVia.ViewModels.JobToDisplay))
                    {
                        lPendingTasks.Add((TallaVia.ViewModels.JobToDisplay)lItem.Tag);
                    }
                    if (lItem.Tag.GetType() == typeof(List<TallaVia.ViewModels.JobToDisplay>))
                    {
                        lPendingTasks.AddRange((List<TallaVia.ViewModels.JobToDisplay>)lItem.Tag);
                    }
                }
            }

            // With no selected clients a warning is shown instead of opening the task form.
            if (lSelectedClients.Count > 0)
            {
                Form_SoftwareDistributionAddTasks.DKICreateTaskForStation(lSelectedClients, RDT.DKIDeployFiles.DeployActions.Install, lPendingTasks, mainOptions);
            }
            else
            {
                MessageBox.Show(TranslatedResources.GetString("SoftwareDistributionErrorNoClients").Replace("\\n", Environment.NewLine), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
