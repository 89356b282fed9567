/*
 * Updates the main form after background software-distribution, room and client work reports back.
 * Each callback first checks that hdmTreeView1 still exists. Called from another thread, it
 * re-runs itself on the UI thread through Invoke. On the UI thread it closes its
 * FormActionQueueHandling entry with end or error, then changes the UI only when
 * ClientStillShowing or a room check confirms the same client or room is still displayed.
 * ShowClientWarnings recomputes the warning panels and status icons from one ClientStrk and ends
 * by resizing the scroll area through ValidatePropertiesSizeAndScrollbars.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Management;
using System.Net.Http;
using System.Resources;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using MiriLia;
using HDMaster.Properties;
using TallaVia.ViewModels;
using Microsoft.Win32;
using Newtonsoft.Json;
using RdtGateLib;
using RDT.DKIDeployFiles;
using HDMShare;
using System.Data;

namespace HDMaster {
    public partial class HDMasterMainForm : Form {
        /// <summary>
        /// Removes one job from a list view whose rows carry either a single JobToDisplay or a
        /// List&lt;JobToDisplay&gt; that groups several target machines. A grouped row loses only
        /// the matching job and that machine's name in the fifth column. A row is removed whole
        /// when the matching job was the only one left in its group, or when its single job has the
        /// same JobId. A null job does nothing.
        /// </summary>
        internal void DeleteSoftwareDistributionHistoryItemFromListView(ListView inListView, JobToDisplay inJobToDelete) {
            if (inJobToDelete != null) {
                // The candidate rows come from GetSoftwareDistributionTaskListViewItemFromDKITask;
                // a null or empty result leaves the view unchanged.
                List<ListViewItem> task = GetSoftwareDistributionTaskListViewItemFromDKITask(inListView, inJobToDelete);
                if (task != null && task.Count() > 0)
                    foreach (ListViewItem tsk in task)
                        try {
                            // remItem marks a row to drop entirely; itemToDelete marks one entry
                            // to drop from a grouped row.
                            var remItem = (ListViewItem)null;
                            if (tsk.Tag.GetType() == typeof(List<JobToDisplay>)) {
                                var itemToDelete = (JobToDisplay)null;
                                foreach (var item in (List<JobToDisplay>)tsk.Tag) {
                                    if (item.JobId == inJobToDelete.JobId) {
                                        // When the match is the group's only job, the whole row
                                        // goes instead of the entry, so no row is left behind
                                        // holding an empty list.
                                        if (((List<JobToDisplay>)tsk.Tag).Count() == 1)
                                            remItem = tsk;
                                        else
                                            itemToDelete = item;
                                        // Only the first job with the wanted JobId is taken from a
                                        // group.
                                        break;
                                    }
                                }
                                // The fifth column holds a comma-separated machine list, and the
                                // name is cut from the start, the end or the middle. For example,
                                // in "PC1, PC2, PC3", removing PC1 gives "PC2, PC3", removing PC3
                                // gives "PC1, PC2", and removing PC2 strips " PC2," to give "PC1,
                                // PC3".
                                if (itemToDelete != null) {
                                    ((List<JobToDisplay>)tsk.Tag).Remove(itemToDelete);
                                    if (tsk.SubItems[4].Text.ToLower().StartsWith(inJobToDelete.TargetMachine.ToLower() + ", "))
                                        tsk.SubItems[4].Text = tsk.SubItems[4].Text.Substring((inJobToDelete.TargetMachine + ", ").Length);
                                    else if (tsk.SubItems[4].Text.ToLower().EndsWith(", " + inJobToDelete.TargetMachine.ToLower()))
                                        tsk.SubItems[4].Text = tsk.SubItems[4].Text.Remove(tsk.SubItems[4].Text.Length - (", " + inJobToDelete.TargetMachine).Length);
                                    else
                                        tsk.SubItems[4].Text = tsk.SubItems[4].Text.Replace(" " + inJobToDelete.TargetMachine + ",", string.Empty);
                                }
                            }
                            // When Tag is a list, this type test is false, so the two removal
                            // rules never both apply to one row.
                            if (tsk.Tag.GetType() == typeof(JobToDisplay) && ((JobToDisplay)tsk.Tag).JobId == inJobToDelete.JobId)
                                remItem = tsk;
                            // The loop walks the separate list returned by the lookup, not
                            // inListView.Items, so removing a row here does not disturb the
                            // iteration.
                            if (remItem != null)
                                inListView.Items.Remove(remItem);
                        }
                        catch {
                        }
            }
        }

        /// <summary>
        /// Completion callback for deleting a software-distribution task. It closes the
        /// SoftwareDistributionTaskDeletingEnd action, as error if a message was passed and
        /// otherwise as end. If the target machine is still displayed, it then removes the job from
        /// both the pending and the installed views.
        /// </summary>
        internal void ClientStillShowAndTaskEntryHasBeenDeleted(JobToDisplay inJobToDelete, string inErrorMessage, ClientStrk inClientData) {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed) {
                // Off the UI thread the method calls itself again through Invoke with the same
                // arguments; the else branch therefore runs only on the UI thread.
                if (hdmTreeView1.InvokeRequired) {
                    var d = new ClientStillShowAndTaskEntryHasBeenDeletedCB(ClientStillShowAndTaskEntryHasBeenDeleted);
                    Invoke(d, new object[] { inJobToDelete, inErrorMessage, inClientData });
                }
                else {
                    // The action is closed before the display check, so it ends whether or not the
                    // client is still shown. The rows below are removed even when an error message
                    // was passed.
                    if (!string.IsNullOrEmpty(inErrorMessage))
                        FormActionQueueHandling.ModifyAction(inClientData.Name, inClientData.Signature.Name, (byte)Tasknumber.SoftwareDistributionTaskDeletingEnd, ActionMode.error, 0, inErrorMessage);
                    else
                        FormActionQueueHandling.ModifyAction(inClientData.Name, inClientData.Signature.Name, (byte)Tasknumber.SoftwareDistributionTaskDeletingEnd, ActionMode.end);

                    bool result2;
                    // The list views are touched only while the job's target machine is still the
                    // displayed client.
                    if (ClientStillShowing(inJobToDelete.TargetMachine, out result2)) {
                        DeleteSoftwareDistributionHistoryItemFromListView(listView_Software_Pending, inJobToDelete);
                        DeleteSoftwareDistributionHistoryItemFromListView(listView_Software_Installed, inJobToDelete);
                        // With no pending rows left, the run-now button and the progress picture
                        // are disabled and the picture switches to the gray refresh image.
                        if (listView_Software_Pending.Items.Count == 0) {
                            toolStripButton_SoftwareDistributionRunNow.Enabled = false;
                            pictureBox_Software_Pending_GetCurrentProgress.Enabled = false;
                            pictureBox_Software_Pending_GetCurrentProgress.Image = (Image)Resource_NewIcons._20x20_Softwareverteilung_Refresh_gray;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Completion callback for adding a software-distribution task. It closes the adding action
        /// and, for packages of kind NoITSWarePackage, triggers the client's open tasks to run.
        /// Both happen even if the client is no longer shown. Only when the client is still
        /// displayed does it start a refresh of its open-task list.
        /// </summary>
        internal void ClientStillShowAndTaskEntryHasBeenAdded(
        ClientStrk inClientStrk,
        DeployActions inDeployAction,
        byte inPackageKind,
        SoftwarePackageToDisplay inSoftwarePackage) {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed) {
                if (hdmTreeView1.InvokeRequired) {
                    var d = new ClientStillShowAndTaskEntryHasBeenAddedCB(ClientStillShowAndTaskEntryHasBeenAdded);
                    Invoke(d, new object[] { inClientStrk, inDeployAction, inPackageKind, inSoftwarePackage });
                }
                else {
                    FormActionQueueHandling.ModifyAction(inClientStrk.Name, inClientStrk.Signature.Name, (byte)Tasknumber.SoftwareDistributionTaskAddingEnd, ActionMode.end);
                    if (inPackageKind == (byte)PackageKind.NoITSWarePackage)
                        TriggerRunOpenSoftwareDistributionTasks(inClientStrk);

                    bool result2;
                    // When the client is still shown, a SoftwareDistributionRefreshOpenTasks
                    // action is started before the fetch object is created. The new
                    // Thread_DKIGetOpenTasks is not stored anywhere, so whatever it does has to
                    // start from its constructor.
                    if (ClientStillShowing(inClientStrk.Name, out result2)) {
                        FormActionQueueHandling.AddNewAction(inClientStrk, (byte)Tasknumber.SoftwareDistributionRefreshOpenTasks, ActionMode.start);
                        new Thread_DKIGetOpenTasks(inClientStrk);
                    }
                }
            }
        }

        /// <summary>
        /// Completion callback for a history request. It closes the
        /// SoftwareDistributionRequestHistoryItem action and, on success, hands the history to
        /// FormSofwareDistributionTaskHistory when that machine is still displayed.
        /// </summary>
        internal void ClientStillShowAndShowDKITaskHistory(ReadHistoryResult inTaskHistory, JobToDisplay inJobItem, string inErrorMessage, ClientStrk inClientStrk) {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed) {
                if (hdmTreeView1.InvokeRequired) {
                    var d = new ClientStillShowAndShowDKITaskHistoryCB(ClientStillShowAndShowDKITaskHistory);
                    Invoke(d, new object[] { inTaskHistory, inJobItem, inErrorMessage, inClientStrk });
                }
                else {
                    // A whitespace-only message counts as success here, because IsNullOrWhiteSpace
                    // treats it as empty.
                    if (!string.IsNullOrWhiteSpace(inErrorMessage))
                        FormActionQueueHandling.ModifyAction(inClientStrk.Name, inClientStrk.Signature.Name, (byte)Tasknumber.SoftwareDistributionRequestHistoryItem, ActionMode.error, 0, inErrorMessage);
                    else {
                        FormActionQueueHandling.ModifyAction(inClientStrk.Name, inClientStrk.Signature.Name, (byte)Tasknumber.SoftwareDistributionRequestHistoryItem, ActionMode.end);
                        bool historyTMP;
                        // A null history with no error still closes the action as end but shows
                        // nothing. The machine checked is the one in the history result, not the
                        // one in inJobItem.
                        if (inTaskHistory != null && ClientStillShowing(inTaskHistory.TargetMachine, out historyTMP)) {
                            FormSofwareDistributionTaskHistory.AddHistoryItem(inTaskHistory, inJobItem);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Completion callback for a progress request. On success, it writes download or install
        /// progress into the matching rows of the pending view, adding the progress column first if
        /// it is missing.
        /// </summary>
        internal void ClientStillShowAndShowDKITaskProgress(ProgressResult inTaskProgress, JobToDisplay inJobItem, ClientStrk inClientStrk, string inErrorMessage) {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed) {
                if (hdmTreeView1.InvokeRequired) {
                    var d = new ClientStillShowAndShowDKITaskProgressCB(ClientStillShowAndShowDKITaskProgress);
                    Invoke(d, new object[] { inTaskProgress, inJobItem, inClientStrk, inErrorMessage });
                }
                else {
                    if (!string.IsNullOrWhiteSpace(inErrorMessage))
                        FormActionQueueHandling.ModifyAction(inClientStrk.Name, inClientStrk.Signature.Name, (byte)Tasknumber.SoftwareDistributionRequestProgressItem, ActionMode.error, 0, inErrorMessage);
                    else {
                        FormActionQueueHandling.ModifyAction(inClientStrk.Name, inClientStrk.Signature.Name, (byte)Tasknumber.SoftwareDistributionRequestProgressItem, ActionMode.end);
                        bool progressTMP;
                        if (ClientStillShowing(inJobItem.TargetMachine, out progressTMP)) {
                            List<ListViewItem> pendingItems = GetSoftwareDistributionTaskListViewItemFromDKITask(listView_Software_Pending, inJobItem);
                            // The progress column is added the first time progress arrives; later
                            // calls find it already present.
                            if (!listView_Software_Pending.Columns.Contains(columnHeader_Software_Pending_CurrentProgress))
                                listView_Software_Pending.Columns.Add(columnHeader_Software_Pending_CurrentProgress);

                            if (pendingItems != null && pendingItems.Count() > 0)
                                foreach (ListViewItem newItem in pendingItems) {
                                    if (newItem == null)
                                        continue;

                                    // The result is tested first as DownloadProgressResult and
                                    // then as InstallProgressResult. Any other type, or null,
                                    // leaves the rows unchanged, although the column has already
                                    // been added.
                                    var downloadProgress = inTaskProgress as DownloadProgressResult;
                                    if (downloadProgress != null) {
                                        // The progress cell sits at sub-item index 5 while the
                                        // Clients column is shown, and at index 4 otherwise. A row
                                        // with fewer sub-items gets a new one appended. The "0.0%"
                                        // format multiplies by 100, so a Progress of 0.425 shows
                                        // as "Download: 42.5%".
                                        if (listView_Software_Pending.Columns.Contains(columnHeader_Software_Pending_Clients)) {
                                            if (newItem.SubItems.Count >= 6)
                                                newItem.SubItems[5].Text = "Download: " + downloadProgress.Progress.ToString("0.0%");
                                            else
                                                newItem.SubItems.Add("Download: " + downloadProgress.Progress.ToString("0.0%"));
                                        }
                                        else {
                                            if (newItem.SubItems.Count >= 5)
                                                newItem.SubItems[4].Text = "Download: " + downloadProgress.Progress.ToString("0.0%");
                                            else
                                                newItem.SubItems.Add("Download: " + downloadProgress.Progress.ToString("0.0%"));
                                        }
                                    }
                                    else {
                                        var installProgress = inTaskProgress as InstallProgressResult;
                                        if (installProgress != null) {
                                            if (listView_Software_Pending.Columns.Contains(columnHeader_Software_Pending_Clients)) {
                                                // Install progress shows every status message joined
                                                // with newlines; for example, statuses "Copying" and
                                                // "Installing" become two lines in one cell.
                                                if (newItem.SubItems.Count >= 6)
                                                    newItem.SubItems[5].Text = string.Join("\n", installProgress.Statuses.Select(x => x.Message));
                                                else
                                                    newItem.SubItems.Add(string.Join("\n", installProgress.Statuses.Select(x => x.Message)));
                                            }
                                            else {
                                                if (newItem.SubItems.Count >= 5)
                                                    newItem.SubItems[4].Text = string.Join("\n", installProgress.Statuses.Select(x => x.Message));
                                                else
                                                    newItem.SubItems.Add(string.Join("\n", installProgress.Statuses.Select(x => x.Message)));
                                            }
                                        }
                                    }
                                }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs when a client reports it is inside a software distribution. Both
        /// ClientStillShowing's return value and results2 must be true. Then the
        /// SoftwareClientInSoftwareDistribution action is closed and the warnings are redrawn from
        /// the client object the lookup returned.
        /// </summary>
        private void CheckClientStillShowAndShowInsideSoftwareDistribution(string inNamespace, string inName) {
            ClientStrk client;
            bool results2;
            if (ClientStillShowing(inName, out client, out results2) & results2) {
                FormActionQueueHandling.ModifyAction(inName, inNamespace, (byte)Tasknumber.SoftwareClientInSoftwareDistribution, ActionMode.end);
                ShowClientWarnings(client);
            }
        }

        /// <summary>
        /// Same pattern as the method above, for a client reporting it is inside its update period:
        /// it closes action number 70 and redraws the warnings from the looked-up client.
        /// </summary>
        private void CheckClientStillShowAndShowUpdatePeriodRunning(string inNamespace, string inName) {
            ClientStrk client;
            bool results2;
            if (ClientStillShowing(inName, out client, out results2) & results2) {
                FormActionQueueHandling.ModifyAction(inName, inNamespace, (byte)70, ActionMode.end);
                ShowClientWarnings(client);
            }
        }

        /// <summary>
        /// Refreshes listView1's background picture after a room picture changed. The
        /// InvokeRequired test here is made on listView1, while the disposal guard uses
        /// hdmTreeView1.
        /// </summary>
        internal void CheckRoomStillShowingUpdateListViewBackground(uint inRoomID) {
            if (hdmTreeView1 != null && !hdmTreeView1.IsDisposed) {
                if (listView1.InvokeRequired) {
                    var d = new CheckRoomStillShowingUpdateListViewBackgroundCB(CheckRoomStillShowingUpdateListViewBackground);
                    Invoke(d, new object[] { inRoomID });
                }
                else {
                    // The picture is applied only when listView1 currently shows the room with
                    // this ID in Details view. The delete-background button is enabled only when a
                    // picture was found for the room.
                    if (listView1.Tag != null && listView1.Tag.GetType() == typeof(RoomStrk) && ((RoomStrk)listView1.Tag).ID == inRoomID && listView1.View == View.Details) {
                        Cursor = Cursors.WaitCursor;
                        Rooms.GetInstance().RoomPictureList.TryGetValue(inRoomID, out Bitmap pict);
                        // BeginUpdate and EndUpdate suspend redrawing while the background is
                        // swapped, and the wait cursor covers the swap.
                        listView1.BeginUpdate();
                        listView1.BackgroundImage = pict;
                        listView1.EndUpdate();
                        Cursor = Cursors.Default;
                        button_PropertiesRoom_DeleteBackground.Enabled = pict != null;
                    }
                    // ShowListViewDefaultBackground runs whether or not the room matched.
                    ShowListViewDefaultBackground();
                }
            }
        }

        /// <summary>
        /// Refreshes the room property controls, but only when the tree is in Room mode and the
        /// selected node is exactly an HDMRoomTreeNode whose Data has this ID. A subclass of
        /// HDMRoomTreeNode fails the exact type test.
        /// </summary>
        private void CheckRoomStillShowingAndShowRoomData(uint inRoomID) {
            if (hdmTreeView1.Showstate == TreeViewType.Room && hdmTreeView1.SelectedNode != null && hdmTreeView1.SelectedNode.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data != null && ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data.ID == inRoomID) {
                var data = ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data;
                // ResetBindings(false) tells bound controls to re-read values without a schema
                // change, and ResumeBinding restarts binding if it was suspended.
                roomStrkBindingSource.ResetBindings(false);
                roomStrkBindingSource.ResumeBinding();
                // The edit box follows ModifyAble; when the room cannot be modified it is also
                // unchecked, so no edit state stays on.
                checkBox_PropertiesRoom_Edit.Enabled = data.ModifyAble;
                if (!checkBox_PropertiesRoom_Edit.Enabled)
                    checkBox_PropertiesRoom_Edit.Checked = false;
                // Each toolbar button's checked state mirrors the matching availability flag of
                // the room data.
                toolStripButton_PropertiesRoom_WoL.Checked = data.WOLAvailable;
                toolStripButton_PropertiesRoom_Shutdown.Checked = data.ShutdownAvailable;
                toolStripButton_PropertiesRoom_LockInternet.Checked = data.InternetLockAvailable;
                toolStripButton_PropertiesRoom_LockUSB.Checked = data.USBBlockAvailable;
                toolStripButton_PropertiesRoom_LockScreen.Checked = data.DarkenScreensAvailable;
                toolStripButton_PropertiesRoom_LockAudio.Checked = data.MuteAudioAvailable;
                toolStripButton_PropertiesRoom_LockPrinter.Checked = data.LockPrinterAvailable;
            }
        }

        /// <summary>
        /// Hides the HDD, ClientOptions, Tasks and Tasks8AndHigher notification groups together
        /// with their warning panels, and hides the Extended and SoftwarePackages warning panels.
        /// </summary>
        private void DisableClientWarnings() {
            flowLayoutPanel_notify_HDD.Visible = false;
            panel_notify_HDD_INiSinstalled.Visible = false;
            panel_notify_HDD_WarningHDDLayoutIncomplete.Visible = false;
            panel_notify_HDD_WarningHDGUARDactive.Visible = false;

            flowLayoutPanel_notify_ClientOptions.Visible = false;
            panel_notify_ClientOptions_WarningHDGUARDactive.Visible = false;
            panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.Visible = false;
            panel_notify_ClientOptions_WarningHDGUARDToold.Visible = false;
            panel_notify_ClientOptions_WarningHDGUARDToOld81.Visible = false;
            panel_notify_ClientOptions_WarningINiSinstalled.Visible = false;

            flowLayoutPanel_notify_Tasks.Visible = false;
            panel_notify_Tasks_WarningHDGUARDactive.Visible = false;
            panel_notify_Tasks_WarningHDGUARDToOld.Visible = false;

            flowLayoutPanel_notify_Tasks8AndHigher.Visible = false;
            panel_notify_Tasks8AndHigher_WarningHDGUARDactive.Visible = false;
            panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.Visible = false;
            panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.Visible = false;
            panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.Visible = false;
            panel_notify_Tasks8AndHigher_WarningINiSInstalled.Visible = false;

            panel_notify_Extended_WarningINiSInstalled.Visible = false;
            panel_notify_Extended_WarningHDGUARDToOld.Visible = false;

            panel_notify_SoftwarePackages_WarningINiSInstalled.Visible = false;
            panel_notify_SoftwarePackages_WarningHDGUARDactive.Visible = false;
            panel_notify_SoftwarePackages_WarningHDGUARDToOld.Visible = false;
            panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Visible = false;
        }

        /// <summary>
        /// Sets the two software-package license panels from a signature, but only for a signature
        /// whose name has exactly five characters and that either has a non-blank EncLicensekey or
        /// carries one of two fixed names. KeyRelease below 22 shows the too-old panel. KeyRelease
        /// 22 or higher without HDGUARDdeploy shows the deploy-license panel instead; for example,
        /// 21 shows only the first, and 22 with HDGUARDdeploy false shows only the second.
        /// Otherwise both panels keep their state.
        /// </summary>
        private void ShowLicenseWarnings(SignatureStrk inSignature) {
            if (inSignature != null && inSignature.Name != null && inSignature.Name.Length == 5) {
                if (!string.IsNullOrWhiteSpace(inSignature.EncLicensekey) || inSignature.Name == "RTWNX" || inSignature.Name == "GSVBN") {
                    panel_notify_SoftwarePackages_WarningHDGUARDToOld.Visible = inSignature.KeyRelease < 22;
                    panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Visible = inSignature.KeyRelease >= 22 && !inSignature.HDGUARDdeploy;
                }
            }
        }

        /// <summary>
        /// Rebuilds the client's warning panels and status icons from one ClientStrk. Most panels
        /// require Online and HasActionHandler and are then gated by Version ranges, Active and
        /// INiSinstalled. Status icons are re-added to flowLayoutPanel_StatusIcons according to
        /// status bits, versions and flags.
        /// </summary>
        private void ShowClientWarnings(ClientStrk inClientStrk) {
            var anyIconsVisible = false;
            // Icons of an earlier call are taken out; the unread-notes icon comes from the notes
            // list, not from these flags, so it stays.
            foreach (Control icon in flowLayoutPanel_StatusIcons.Controls.Cast<Control>().ToList())
                if (icon != groupBox_PropertiesClientStatus_UnreadNotes)
                    flowLayoutPanel_StatusIcons.Controls.Remove(icon);

            // Group visibility, traced for an online client with a handler, Version 8500000, not
            // Active and no INiS. ClientOptions, Tasks, Extended and HDD are hidden.
            // Tasks8AndHigher and SoftwarePackages are shown because 8500000 is below 11001000.
            flowLayoutPanel_notify_ClientOptions.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && (inClientStrk.Version < 8101000 || inClientStrk.Active || inClientStrk.INiSinstalled);
            flowLayoutPanel_notify_Tasks.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && (inClientStrk.Version < 7001000 || inClientStrk.Active);
            flowLayoutPanel_notify_Tasks8AndHigher.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && (inClientStrk.Version < 11001000 || inClientStrk.INiSinstalled);
            flowLayoutPanel_notify_Extended.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && (inClientStrk.Version < 8001000 || inClientStrk.INiSinstalled);
            flowLayoutPanel_notify_HDD.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && (inClientStrk.Active || inClientStrk.INiSinstalled);
            flowLayoutPanel_notify_SoftwarePackages.Visible = inClientStrk.Online && inClientStrk.HasActionHandler
                                                              && ((inClientStrk.Version < 11001000) || inClientStrk.INiSinstalled || inClientStrk.Active);


            // The layout-incomplete panel is always hidden by this method.
            panel_notify_HDD_WarningHDDLayoutIncomplete.Visible = false;

            // Tasks8AndHigher gets at most one age panel: below 8001000 it is ToOld, from 8001000
            // up to 9001000 it is olderThan9101, and from 9001000 up to 11001000 it is
            // olderThan11001. For example, Version 9500000 shows only olderThan11001.
            panel_notify_ClientOptions_WarningHDGUARDToold.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Version < 7001000;
            panel_notify_Tasks_WarningHDGUARDToOld.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Version < 7001000;
            panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Version < 8001000;
            panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Version >= 8001000 && inClientStrk.Version < 9001000;
            panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Version >= 9001000 && inClientStrk.Version < 11001000;
            panel_notify_Extended_WarningHDGUARDToOld.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Version < 8001000;
            // These two panels are the same ones ShowLicenseWarnings sets, so whichever method
            // runs later decides them. The too-old panel here depends on Version alone. The
            // license panel needs Hdg9serinfo to have a value whose WithSoftwareDistribution
            // converts to false.
            panel_notify_SoftwarePackages_WarningHDGUARDToOld.Visible = inClientStrk.Version < 11001000;
            panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Visible = inClientStrk.Signature != null && inClientStrk.Signature.Hdg9serinfo.HasValue && !Convert.ToBoolean(inClientStrk.Signature.Hdg9serinfo.Value.WithSoftwareDistribution);

            panel_notify_ClientOptions_WarningHDGUARDToOld81.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Version < 8101000;
            // For an active client the ClientOptions warning splits at 9001000: from 7001000 up to
            // 9001000 the plain panel shows, and from 9001000 upward the HDG9 panel shows. Below
            // 7001000 neither shows.
            panel_notify_ClientOptions_WarningHDGUARDactive.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Active && inClientStrk.Version >= 7001000 && inClientStrk.Version < 9001000;
            panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Active && inClientStrk.Version >= 9001000;
            panel_notify_Tasks_WarningHDGUARDactive.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Active;
            panel_notify_Tasks8AndHigher_WarningHDGUARDactive.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Active && inClientStrk.Version >= 8001000 && inClientStrk.Version < 9001000;
            panel_notify_HDD_WarningHDGUARDactive.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Active;

            // Each of these five INiS panels shows exactly when the client is online, has a
            // handler and has INiS installed.
            panel_notify_ClientOptions_WarningINiSinstalled.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.INiSinstalled;
            panel_notify_Tasks8AndHigher_WarningINiSInstalled.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.INiSinstalled;
            panel_notify_Extended_WarningINiSInstalled.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.INiSinstalled;
            panel_notify_HDD_INiSinstalled.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.INiSinstalled;
            panel_notify_SoftwarePackages_WarningINiSInstalled.Visible = inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.INiSinstalled;

            // Status bits are tested only for an online, handled, active client. The bit with
            // value 4 adds the Softwaretest icon, and only below Version 11301000. The bit with
            // value 2 adds the Seminar icon. For example, Status 6 at Version 11000000 shows both
            // icons.
            if (inClientStrk.Online && inClientStrk.HasActionHandler && inClientStrk.Active) {
                if (inClientStrk.Version < 11301000 && (inClientStrk.Status & 4u) == 4u) {
                    if (!flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_Softwaretest))
                        flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_Softwaretest);
                    anyIconsVisible = true;
                }
                if ((inClientStrk.Status & 2u) == 2u) {
                    if (!flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_Seminar))
                        flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_Seminar);
                    anyIconsVisible = true;
                }
            }
            if (inClientStrk.Version >= 7001000) {
                // && binds tighter than ||, so the update icon shows when Version is below
                // LatestHDGUARD11Version, or below LatestHDGUARD12Version when that value exceeds
                // 12000000. For example, with Latest11 at 11500000 and Latest12 at 0, Version
                // 11600000 shows no icon.
                if (inClientStrk.Version < mainOptions.LatestHDGUARD11Version || inClientStrk.Version < mainOptions.LatestHDGUARD12Version && mainOptions.LatestHDGUARD12Version > 12000000) {
                    if (!flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_UpdateAvailable))
                        flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_UpdateAvailable);
                    anyIconsVisible = true;
                }
            }
            if (inClientStrk.Version >= 9001000) {
                if (inClientStrk.InsideUpdatePeriod) {
                    if (!flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_UpdatePeriod))
                        flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_UpdatePeriod);
                    anyIconsVisible = true;
                }
                // For Version from 9001000 up to 9207000, exactly one activation icon is always
                // added: pending, done, or expired for any other ProductState. The pending and
                // expired icons hide their day labels and move their text to Top 30.
                if (inClientStrk.Version < 9207000) {
                    switch (inClientStrk.ProductState) {
                        case (int)productState.softwareActivationPending:
                            if (!flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareActivationPending))
                                flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_SoftwareActivationPending);
                            label_PropertiesClientStatus_SoftwareActivationPending.Top = 30;
                            label_PropertiesClientStatus_SoftwareActivationPendingDays.Visible = false;
                            label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.Visible = false;
                            break;
                        case (int)productState.softwareActivationDone:
                            if (!flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareActivationDone))
                                flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_SoftwareActivationDone);
                            break;
                        default:
                            if (!flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareActivationExpired))
                                flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_SoftwareActivationExpired);
                            label_PropertiesClientStatus_SoftwareActivationExpired.Top = 30;
                            label_PropertiesClientStatus_SoftwareActivationExpiredDays.Visible = false;
                            label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.Visible = false;
                            break;
                    }
                    anyIconsVisible = true;
                }
            }
            // These icons are added without a Contains check; the removal loop at the top of the
            // method has already taken them out of the panel.
            if (inClientStrk.Version >= 11001000 && inClientStrk.InsideSoftwareDistributionExecution) {
                flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_SoftwareDistributionRunning);
                anyIconsVisible = true;
            }
            if (inClientStrk.Version >= 11001000 && inClientStrk.WindowsUpdatesAvailable) {
                flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_WindowsUpdateAvailable);
                anyIconsVisible = true;
            }
            // The install-user warning needs Version 11301000 or higher, HDGUARDdeploy on the
            // signature, and SoftwareDistributionUserInitialized false.
            if (inClientStrk.Version >= 11301000 && inClientStrk.Signature.HDGUARDdeploy && !inClientStrk.SoftwareDistributionUserInitialized) {
                flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_InstallUserWarning);
                anyIconsVisible = true;
            }
            // The no-password icon depends only on HasPassword, with no online or version
            // condition.
            if (!inClientStrk.HasPassword) {
                flowLayoutPanel_StatusIcons.Controls.Add(groupBox_PropertiesClientStatus_NoPasswordWarning);
                anyIconsVisible = true;
            }

            // The icon panel is hidden when no check in this call added an icon; the kept
            // unread-notes box does not count toward this.
            flowLayoutPanel_StatusIcons.Visible = anyIconsVisible;
            // Visibility changed above, so the scroll area is recalculated last.
            ValidatePropertiesSizeAndScrollbars();
        }

        /// <summary>
        /// Sets the client property panel's AutoScrollMinSize from the right and bottom edges of
        /// the visible child panels plus a margin. For example, flowLayoutPanel2 at Top 10 with
        /// Height 300 gives 318, and status icons at Top 20 with Height 100 give 100+2*20=140, so
        /// the height is 318. With both panels hidden the size is 0 by 0.
        /// </summary>
        private void ValidatePropertiesSizeAndScrollbars() {
            var maxWidth = 0;
            var maxHeight = 0;
            if (flowLayoutPanel2.Visible) {
                maxHeight = flowLayoutPanel2.Height + flowLayoutPanel2.Top + 8;
                maxWidth = flowLayoutPanel2.Width + flowLayoutPanel2.Left + 8;
            }
            if (flowLayoutPanel_StatusIcons.Visible) {
                maxHeight = System.Math.Max(maxHeight, flowLayoutPanel_StatusIcons.Height + 2 * flowLayoutPanel_StatusIcons.Top);
                maxWidth = System.Math.Max(maxWidth, flowLayoutPanel_StatusIcons.Width + flowLayoutPanel_StatusIcons.Left + 8);
            }
            panel_PropertiesClient.AutoScrollMinSize = new Size(maxWidth, maxHeight);
        }

        /// <summary>
        /// Copies the controls to a list first because disposing a child control removes it from
        /// its parent's Controls collection, which would break a direct enumeration. Only controls
        /// whose exact type is HDDLayout are disposed.
        /// </summary>
        private void RemoveHDDLayout() {
            foreach (Control ctl in panel_HDDLayout.Controls.Cast<Control>().ToList())
                if (ctl.GetType() == typeof(HDDLayout))
                    ctl.Dispose();
        }
    }
}
