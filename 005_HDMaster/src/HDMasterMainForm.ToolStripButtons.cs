/*
 * Drives the form's function toolbar. It collects the clients an action targets from whichever
 * control holds the selection, resets the toolbar to a disabled state, and re-enables the items
 * that each selected client's online state, known password, license and reported version allow.
 * The click handlers then build wake, restart, shutdown and logoff actions and send them to those
 * clients through the gate client. Most assignments in EnableToolStripButtons only set Enabled to
 * true, so calling it for several clients leaves an item enabled if any one client allows it.
 * DisableToolStripButtons is what switches items off again. The restart, shutdown and logoff split
 * buttons remember the last chosen mode in their Tag, 1 for the forced item and 0 for the request
 * item, and their button click reads that Tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Resources;
using System.Text;
using System.Windows.Forms;

using MiriLia;
using HDMShare;
using BelreVel;
using Timer = System.Windows.Forms.Timer;
using System.Web;

using RDT.DKIDeployFiles;
namespace HDMaster
{
    public partial class HDMasterMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the target list from three sources, checked in a fixed order with exact type
        /// matches, so subclasses never qualify. First, a tree context-menu click whose menu Tag
        /// holds a ClientStrk array. Second, the focused list view's selection. Third, the selected
        /// tree node. The method returns an empty list when nothing matches. A client selected
        /// directly and also reached through its selected room is added twice.
        /// </summary>
        private List<ClientStrk> GetClientData(object sender, bool inWithSubRooms = false)
        {
            List<ClientStrk> data = new List<ClientStrk>();
            // This path wins even when the list view has focus, as long as the sender is a
            // ToolStripMenuItem and the tree context menu carries a ClientStrk array in its Tag.
            // Null array entries are skipped.
            if(sender != null && sender.GetType() == typeof(ToolStripMenuItem) && contextMenuStrip_TreeView.Tag != null && contextMenuStrip_TreeView.Tag.GetType() == typeof(ClientStrk[]))
            {
                foreach(ClientStrk client in (ClientStrk[])contextMenuStrip_TreeView.Tag)
                {
                    if(client != null)
                    {
                        data.Add(client);
                    }
                }
            }
            else if(listView1.Focused && listView1.SelectedItems != null)
            {
                foreach(ListViewItem item in listView1.SelectedItems)
                {
                    if(item != null)
                    {
                        if(item.GetType() == typeof(HDMClientListViewItem) && ((HDMClientListViewItem)item).Data != null)
                        {
                            data.Add(((HDMClientListViewItem)item).Data);
                        }
                        // inWithSubRooms only affects list-view room items. The tree path below
                        // always expands room and signature nodes, whatever the flag is.
                        if(inWithSubRooms && item.GetType() == typeof(HDMRoomListViewItem) && ((HDMRoomListViewItem)item).Data != null)
                        {
                            Clients theInstance = Clients.GetInstance();
                            foreach(KeyValuePair <string, ClientRoomStrk> pair in theInstance.ClientInsideRoomList)
                            {
                                // Room membership is keyed by the same string as Clientlist. A
                                // client counts when its membership entry names this room's ID and
                                // the key still resolves to a non-null client.
                                if(pair.Value != null && pair.Value.RoomID == ((HDMRoomListViewItem)item).Data.ID && theInstance.Clientlist.ContainsKey(pair.Key) && theInstance.Clientlist.TryGetValue(pair.Key, out ClientStrk cl) && cl != null)
                                {
                                    data.Add(cl);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // A client node contributes its own Data. A room or signature node contributes
                // only its direct child client nodes; deeper descendants are not visited.
                if(GetSelectedTreeViewNode(out TreeNode node) && node != null)
                {
                    if(node.GetType() == typeof(HDMClientTreeNode))
                    {
                        data.Add(((HDMClientTreeNode)node).Data);
                    }
                    if ((node.GetType() == typeof(HDMRoomTreeNode) || node.GetType() == typeof(HDMSignatureTreeNode)))
                    {
                        foreach (TreeNode sub_node in node.Nodes)
                        {
                            if (sub_node.GetType() == typeof(HDMClientTreeNode))
                            {
                                data.Add(((HDMClientTreeNode)sub_node).Data);
                            }
                        }
                    }
                }
            }
            return data;
        }

        /// <summary>
        /// Returns the toolbar to its neutral state before the Enable overloads run. Every item
        /// except the software distribution and HDGUARDos buttons is disabled, and plain
        /// ToolStripButtons are also unchecked. The remote-control drop-down is emptied, to be
        /// rebuilt by CreateRemoteControlPopupEntries when a client qualifies.
        /// </summary>
        private void DisableToolStripButtons()
        {
            foreach (ToolStripItem item in toolStrip_FunctionButtons.Items)
            {
                if (item != toolStripButton_SoftwareDistribution && item != toolStripButton_HDGUARDos)
                {
                    item.Enabled = false;
                    // The exact type test means only plain ToolStripButtons are unchecked; split
                    // buttons and other item types keep their state here.
                    if (item.GetType() == typeof(ToolStripButton) && ((ToolStripButton)item).Checked)
                    {
                        ((ToolStripButton)item).Checked = false;
                    }
                }
            }
            if (toolStripSplitButton_RemoteControl.HasDropDownItems)
            {
                toolStripSplitButton_RemoteControl.DropDownItems.Clear();
            }
            // Puts the reboot variant's image back on the activate button.
            ToolStripButton_Activate.Image = activateHDGUARDAndRebootToolStripMenuItemSplit.Image;
            // Clearing these Tags makes the next EnableToolStripButtons call pass true as
            // MakeCheckState's last argument for the five console buttons. After that first call,
            // the Tags hold a CheckState, so later clients pass false.
            ToolStripButton_Activate.Tag = null;
            toolStripButton_LockInternet.Tag = null;
            toolStripButton_BlockUSB.Tag = null;
            toolStripButton_DarkenScreen.Tag = null;
            toolStripButton_LockPrinter.Tag = null;
            toolStripButton_MuteAudio.Tag = null;
            maintainChangesThroughNextRebootToolStripMenuItem.Enabled = false;
            maintainChangesThroughNextRebootToolStripMenuItem1.Enabled = false;
            resetSystemWithNextRebootToolStripMenuItem.Enabled = false;
            resetSystemWithNextRebootToolStripMenuItem1.Enabled = false;
            activateHDGUARDAndRebootToolStripMenuItemSplit.Enabled = false;
            activateHDGUARDAndShutdownToolStripMenuItemSplit.Enabled = false;
            seminarModeToolStripMenuItem.Enabled = false;
            // The software-test item is hidden as well as disabled; only
            // EnableActivateHDGUARDToolStripButton shows it again, and only for clients below
            // version 9001000.
            softwaretestModeToolStripMenuItem.Visible = false;
            softwaretestModeToolStripMenuItem.Enabled = false;
            deactivateHDGUARDAndShutdownToolStripMenuItemSplit.Enabled = false;
            deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit.Enabled = false;
            // These items stay hidden until EnableToolStripButtons finds the matching Status bits
            // on an active client.
            maintainChangesThroughNextRebootToolStripMenuItem.Visible = false;
            maintainChangesThroughNextRebootToolStripMenuItem1.Visible = false;
            toolStripMenuItem1.Visible = false;
            toolStripMenuItem15.Visible = false;
            resetSystemWithNextRebootToolStripMenuItem.Visible = false;
            resetSystemWithNextRebootToolStripMenuItem1.Visible = false;
            toolStripMenuItem12.Visible = false;
            maintainChangesThroughNextRebootToolStripMenuItem.Checked = false;
            resetSystemWithNextRebootToolStripMenuItem.Checked = false;
            ToolStripMenuItem_SoftwareDistributionInitInstallUser.Enabled = false;
            ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD.Enabled = false;
        }

        /// <summary>
        /// Enables the buttons for every client in the global client list whose Signature equals
        /// inSignature. It walks Clientlist rather than the tree, so clients not shown under the
        /// node still count.
        /// </summary>
        private void EnableToolStripButtons(SignatureStrk inSignature)
        {
            foreach (KeyValuePair<string, ClientStrk> pair in Clients.GetInstance().Clientlist)
            {
                if(pair.Value != null && pair.Value.Signature != null && pair.Value.Signature == inSignature)
                {
                    EnableToolStripButtons(pair.Value);
                }
            }
        }

        /// <summary>
        /// Enables the buttons for each client whose room membership entry carries inRoom's ID and
        /// whose key still resolves in Clientlist.
        /// </summary>
        private void EnableToolStripButtons(RoomStrk inRoom)
        {
            Clients cls = Clients.GetInstance();
            foreach (KeyValuePair<string, ClientRoomStrk> pair in cls.ClientInsideRoomList)
            {
                if(pair.Value.RoomID == inRoom.ID && cls.Clientlist.ContainsKey(pair.Key) && cls.Clientlist.TryGetValue(pair.Key, out ClientStrk cl) && cl != null)
                {
                    EnableToolStripButtons(cl);
                }
            }
        }

        /// <summary>
        /// Applies one client's capabilities to the toolbar. An offline client can only enable Wake
        /// on LAN, and only when it has an action handler. An online client needs a signature, a
        /// known password and master-license coverage before anything else is enabled. It then
        /// needs its own license check before the remaining items are considered.
        /// </summary>
        private void EnableToolStripButtons(ClientStrk inClStrk)
        {
            if (!inClStrk.Online)
            {
                if (inClStrk.HasActionHandler)
                {
                    ToolStripButton_WoL.Enabled = true;
                }
            }
            else if(inClStrk.Signature != null && Passwords.GetInstance().CheckPasswordKnown(inClStrk) && SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
            {
                ToolStripButton_License.Enabled = true;
                if (SharedFunctions.ClientIsLicensed(inClStrk, true))
                {
                    // These two thresholds test mainOptions.Version, the local option value, not
                    // the client's version.
                    if(mainOptions.Version >= 11001)
                    {
                        toolStripButton_ClientNote.Enabled = true;
                    }
                    if (mainOptions.Version >= 11201)
                    {
                        toolStripButton_ClientHistory.Enabled = true;
                    }
                    if (inClStrk.Version >= 9001000)
                    {
                        toolStripButton_SoftwareActivation.Enabled = true;
                    }
                    // The power, password and further items need either a client below 9001000 or
                    // a ProductState greater than NoHDGUARD in the enum's order.
                    if (inClStrk.Version < 9001000 || inClStrk.ProductState > EnumProductState.NoHDGUARD)
                    {
                        toolStripSplitButton_Restart.Enabled = true;
                        toolStripSplitButton_Shutdown.Enabled = true;

                        ToolStripButton_Password.Enabled = true;
                        // The forced and request variants are chosen by client version. For
                        // example, a client at 11000000 gets only the forced items, one at
                        // 12050000 gets only the request items, and one at 12101000 or above gets
                        // both. These assignments can also set false, so with several clients the
                        // last one processed decides. The split button click falls back on
                        // ToolStripMenuItem_Restart.Enabled when it has no mode Tag.
                        ToolStripMenuItem_Restart.Enabled = inClStrk.Version < 12011000 || inClStrk.Version >= 12101000;
                        ToolStripMenuItem_RestartRequest.Enabled = inClStrk.Version >= 12011000;
                        ToolStripMenuItem_Shutdown.Enabled = inClStrk.Version < 12011000 || inClStrk.Version >= 12101000;
                        ToolStripMenuItem_ShutdownRequest.Enabled = inClStrk.Version >= 12011000;
                        // Logoff needs version 11331000 and a logged-on user. The forced logoff
                        // item additionally needs 12101000, while the request item is always
                        // enabled here.
                        if(inClStrk.Version >= 11331000 && inClStrk.UserLoggedOn)
                        {
                            toolStripSplitButton_Logoff.Enabled = true;
                            ToolStripMenuItem_Logoff.Enabled = inClStrk.Version >= 12101000;
                            ToolStripMenuItem_LogoffRequest.Enabled = true;
                        }

                        // The remote-control entries are rebuilt from mainOptions each time a
                        // qualifying client is processed; DisableToolStripButtons cleared them
                        // beforehand.
                        if(inClStrk.Version >= 11001000 && mainOptions.RDPPopupIsVisible && mainOptions.RDPPopupEntryList.Count > 0)
                        {
                            CreateRemoteControlPopupEntries(toolStrip_FunctionButtons, mainOptions);
                            toolStripSplitButton_RemoteControl.Enabled = true;
                        }

                        // The console buttons need a client at 7001000 or above without
                        // INiSinstalled; their check states are synced only from 9001000.
                        if(!inClStrk.INiSinstalled && inClStrk.Version >= 7001000)
                        {
                            toolStripButton_LockInternet.Enabled = true;
                            toolStripButton_BlockUSB.Enabled = true;
                            toolStripButton_DarkenScreen.Enabled = true;

                            if (inClStrk.Version >= 9001000)
                            {
                                toolStripButton_LockPrinter.Enabled = true;
                                toolStripButton_MuteAudio.Enabled = true;

                                // MakeCheckState receives the button's current state, this
                                // client's flag, and whether this is the first client since the
                                // last reset. USB counts as on for any block mode other than
                                // UsbBlockModeNone.
                                toolStripButton_LockInternet.CheckState = MakeCheckState(toolStripButton_LockInternet.CheckState, inClStrk.TeacherConsole_LockInternet, toolStripButton_LockInternet.Tag == null);
                                toolStripButton_BlockUSB.CheckState = MakeCheckState(toolStripButton_BlockUSB.CheckState, inClStrk.TeacherConsole_USBBlockMode != EnumUsbBlockMode.UsbBlockModeNone, toolStripButton_BlockUSB.Tag == null);
                                toolStripButton_DarkenScreen.CheckState = MakeCheckState(toolStripButton_DarkenScreen.CheckState, inClStrk.TeacherConsole_DarkenScreen, toolStripButton_DarkenScreen.Tag == null);
                                toolStripButton_LockPrinter.CheckState = MakeCheckState(toolStripButton_LockPrinter.CheckState, inClStrk.TeacherConsole_DisablePrinter, toolStripButton_LockPrinter.Tag == null);
                                toolStripButton_MuteAudio.CheckState = MakeCheckState(toolStripButton_MuteAudio.CheckState, inClStrk.TeacherConsole_MuteAudio, toolStripButton_MuteAudio.Tag == null);

                                // Storing the state makes Tag non-null, so the following clients
                                // are merged against it instead of being treated as the first.
                                toolStripButton_LockInternet.Tag = toolStripButton_LockInternet.CheckState;
                                toolStripButton_BlockUSB.Tag = toolStripButton_BlockUSB.CheckState;
                                toolStripButton_DarkenScreen.Tag = toolStripButton_DarkenScreen.CheckState;
                                toolStripButton_LockPrinter.Tag = toolStripButton_LockPrinter.CheckState;
                                toolStripButton_MuteAudio.Tag = toolStripButton_MuteAudio.CheckState;
                            }
                        }

                        // Signature is known to be non-null here from the outer check. The
                        // user-initialization items need an inactive client at 11301000 or above,
                        // whose signature has HDGUARDdeploy and which is not yet initialized. The
                        // variant with a password also needs 12011000.
                        if(!inClStrk.Active && inClStrk.Version >= 11301000 && inClStrk.Signature.HDGUARDdeploy && !inClStrk.SoftwareDistributionUserInitialized)
                        {
                            toolStripSplitButton_SoftwareDistributionInitInstallUser.Enabled = true;
                            ToolStripMenuItem_SoftwareDistributionInitInstallUser.Enabled = true;
                            ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD.Enabled = inClStrk.Version >= 12011000;
                        }

                        if (!inClStrk.Active && inClStrk.Version >= 7001000)
                        {
                            // The update button is enabled when the client is older than
                            // LatestHDGUARD11Version, or older than LatestHDGUARD12Version while
                            // that value exceeds 12000000. For example, a client at 11500000 with
                            // latest values 11400000 and 12200000 fails the first test but passes
                            // the second.
                            if(inClStrk.Version < mainOptions.LatestHDGUARD11Version || (inClStrk.Version < mainOptions.LatestHDGUARD12Version && mainOptions.LatestHDGUARD12Version > 12000000))
                            {
                                toolStripButton_ClientUpdate.Enabled = true;
                            }
                        }

                        if (inClStrk.Active)
                        {
                            ToolStripButton_Deactivate.Enabled = true;
                            // Windows Update is offered only when updates are reported and the
                            // client is neither inside an update period nor running a software
                            // distribution.
                            if(inClStrk.Version >= 11001000 && inClStrk.WindowsUpdatesAvailable && !inClStrk.InsideUpdatePeriod && !inClStrk.InsideSoftwareDistributionExecution)
                            {
                                toolStripButton_WindowsUpdate.Enabled = true;
                            }
                            if(inClStrk.Version >= 5100000)
                            {
                                maintainChangesThroughNextRebootToolStripMenuItem.Enabled = true;
                                maintainChangesThroughNextRebootToolStripMenuItem1.Enabled = true;
                                resetSystemWithNextRebootToolStripMenuItem.Enabled = true;
                                resetSystemWithNextRebootToolStripMenuItem1.Enabled = true;
                                if (inClStrk.Version >= 7201000)
                                {
                                    deactivateHDGUARDAndShutdownToolStripMenuItemSplit.Enabled = true;
                                }
                                if (inClStrk.Version >= 12001000)
                                {
                                    deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit.Enabled = true;
                                }
                                // Status bits drive visibility. Bit 4 on clients below 11301000
                                // shows the maintain item, bit 2 shows the reset item, and
                                // toolStripMenuItem1 appears with either. Bit 8 checks both items.
                                // For example, Status 6 on a client at 11000000 shows both items
                                // and the separator-style items, but leaves them unchecked,
                                // because 6 & 8 is 0.
                                if ((inClStrk.Version < 11301000 && (inClStrk.Status & 4ul) == 4ul))
                                {
                                    maintainChangesThroughNextRebootToolStripMenuItem.Visible = true;
                                    toolStripMenuItem1.Visible = true;
                                }
                                if ((inClStrk.Status & 2ul) == 2ul)
                                {
                                    resetSystemWithNextRebootToolStripMenuItem.Visible = true;
                                    toolStripMenuItem1.Visible = true;
                                }
                                if ((inClStrk.Status & 8ul) == 8ul)
                                {
                                    maintainChangesThroughNextRebootToolStripMenuItem.Checked = true;
                                    resetSystemWithNextRebootToolStripMenuItem.Checked = true;
                                }
                                // toolStripMenuItem12 appears under exactly the union of the two
                                // visibility conditions above.
                                if ((inClStrk.Version < 11301000 && (inClStrk.Status & 4ul) == 4ul) || (inClStrk.Status & 2ul) == 2ul)
                                {
                                    toolStripMenuItem12.Visible = true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Enables the activation items when the layout holds both a protected disk and a guard
        /// area and the client is inactive. It returns true only when neither was found, so a true
        /// result and enabled activation never occur together. A client at 9001000 or above inside
        /// its update period skips the check entirely: the method returns false and enables
        /// nothing.
        /// </summary>
        private bool EnableActivateHDGUARDToolStripButton(ExHDDLayoutStrk inHDDLayout, ClientStrk inClientStrk)
        {
            bool validPartitionConfiguration = false;
            if(inClientStrk.Version < 9001000 || !inClientStrk.InsideUpdatePeriod)
            {
                ValidateHDGUARDClientPartitionConfiguration(inHDDLayout, out bool toProtectFound, out bool hdguardAreaFound);

                validPartitionConfiguration = !toProtectFound && !hdguardAreaFound;

                if (toProtectFound && hdguardAreaFound && !inClientStrk.Active)
                {
                    ToolStripButton_Activate.Enabled = true;
                    activateHDGUARDAndRebootToolStripMenuItemSplit.Enabled = true;
                    // Seminar mode needs 5100000. Software-test mode is shown only for versions
                    // from 5100000 up to, but not including, 9001000. The shutdown variant needs
                    // 7201000.
                    if (inClientStrk.Version >= 5100000)
                    {
                        if(inClientStrk.Version < 9001000)
                        {
                            softwaretestModeToolStripMenuItem.Visible = true;
                            softwaretestModeToolStripMenuItem.Enabled = true;
                        }
                        seminarModeToolStripMenuItem.Enabled = true;
                    }
                    if (inClientStrk.Version >= 7201000)
                    {
                        activateHDGUARDAndShutdownToolStripMenuItemSplit.Enabled = true;
                    }
                }
            }
            return validPartitionConfiguration;
        }

        /// <summary>
        /// Scans every disk; both flags start false, so an empty layout reports neither. A disk
        /// counts as guard area when it is the guard partition or VirtualHidden is 1 or 2. It also
        /// counts when it is protected, not read-only and protected by another partition ID above
        /// 0. Any protected disk sets ToProtectFound, so that last case sets both flags.
        /// </summary>
        private static void ValidateHDGUARDClientPartitionConfiguration(ExHDDLayoutStrk inHDDLayout, out bool ToProtectFound, out bool HDGUARDAreaFound)
        {
            ToProtectFound = false;
            HDGUARDAreaFound = false;
            foreach (ExDiskStrk disk in inHDDLayout.HDDLayout)
            {
                if (disk.HDGUARDPartition || disk.VirtualHidden == 1 || disk.VirtualHidden == 2 || (disk.ProtectedByPartID > 0 && !disk.ReadOnly && disk.Protected))
                {
                    HDGUARDAreaFound = true;
                }
                if (disk.Protected)
                {
                    ToProtectFound = true;
                }
            }
        }

        

        /// <summary>
        /// Wakes each offline target, with room members included. The action is queued and sent
        /// once per client, with each package checked by VerifyActionPackage. The method then reads
        /// the client's extended data to find further MAC addresses and sends a separate wake
        /// action for each one. Any exception in the extended-data part is swallowed, so only the
        /// extra MACs are lost; the primary wake has already been sent.
        /// </summary>
        private void ToolStripButton_WakeOnLAN_Click(object sender, EventArgs e)
        {
            foreach (ClientStrk client in GetClientData(sender, true))
            {
                if (!client.Online)
                {
                    GatePackage package = SharedFunctions.VerifyActionPackage(client.Name, client.Signature.Name, true);
                    if (package != null)
                    {
                        FormActionQueueHandling.AddNewAction(client, Constants.HDMGuiAction.WakeOnLAN, ActionMode.ToSend);
                        HDMComDll.GetInstance().theGateClient.sendAction(PackageKind.GetPackageKindString(Constants.HDMGuiAction.WakeOnLAN), package);
                        try
                        {
                            // The extended data is fetched under the signature name plus
                            // "_EXTENDEDDATA", with the client name URL-encoded in the key.
                            GatePackage extendedPackage = HDMComDll.GetInstance().theGateClient.getPackage(client.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(client.Name) + "_" + PackageKind.GetPackageKindString(Constants.ProtocolAction.a_getExtendedData));
                            if (extendedPackage != null && extendedPackage.Version >= 1 && extendedPackage.Data != null)
                            {
                                GateDataPackage extendedData = HDMComDll.ByteArrayToGateDataPackage(extendedPackage.Data);
                                if (extendedData.Data != null)
                                {
                                    string m_Macs = string.Empty;
                                    // The payload layout is picked by exact length. A payload the
                                    // size of tHDG9ExtendedInfoStrk has its first 64 MAC bytes
                                    // decoded with the default encoding and trailing NULs trimmed.
                                    // Any other length is split into a tExtendedInfoStrk-sized
                                    // head and a remainder.
                                    if (extendedData.Data.Length == Marshal.SizeOf(typeof(ClassHDMComDLL.tHDG9ExtendedInfoStrk)))
                                    {

                                        ClassHDMComDLL.tHDG9ExtendedInfoStrk ext9 =
                                            (ClassHDMComDLL.tHDG9ExtendedInfoStrk)HDMComDll.ByteArrayToStructure(extendedData.Data, typeof(ClassHDMComDLL.tHDG9ExtendedInfoStrk));

                                        m_Macs = Encoding.Default.GetString(ext9.MACs, 0, 64).TrimEnd('\0');

                                    }
                                    else
                                    {
                                        AllShared.SeperateByteArray(extendedData.Data, out byte[] Part1, Marshal.SizeOf(typeof(tExtendedInfoStrk)), out byte[] RestPart);
                                        if(RestPart.Length > 0)
                                        {
                                            try
                                            {
                                                Image.FromStream(new MemoryStream(RestPart));
                                            }
                                            catch { }
                                        }
                                        try
                                        {
                                            // If conversion fails, m_Macs stays empty. Splitting
                                            // an empty string yields one empty entry, which the
                                            // whitespace check below skips, so nothing extra is
                                            // sent.
                                            ExtendedInfoStrk exInf = new ExtendedInfoStrk((tExtendedInfoStrk)HDMComDll.ByteArrayToStructure(Part1, typeof(tExtendedInfoStrk)));
                                            m_Macs = exInf.MACs;
                                        }
                                        catch
                                        {
                                        }
                                    }
                                    // The list is comma-separated. Blank entries and the client's
                                    // primary Mac are skipped; for example, "A,B," with Mac "A"
                                    // sends only to "B".
                                    foreach(string mac in m_Macs.Split(new char[]{ ','}))
                                    {
                                        if(!string.IsNullOrWhiteSpace(mac) && mac != client.Mac)
                                        {
                                            // Each extra MAC gets its own action string from
                                            // GetWOLActionSendString, carrying the user-entered
                                            // password and reusing the verified package.
                                            HDMComDll.GetInstance().theGateClient.sendAction(GetWOLActionSendString(mac, Passwords.GetInstance().GetUserEnteredPassword(client)), package);
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

        /// <summary>
        /// With no int Tag yet, the mode follows whether the forced restart item is enabled, which
        /// EnableToolStripButtons sets by client version. Once a menu item has stored an int,
        /// nonzero means forced.
        /// </summary>
        private void toolStripSplitButton_Restart_ButtonClick(object sender, EventArgs e)
        {
            bool inForce = ToolStripMenuItem_Restart.Enabled;
            if(toolStripSplitButton_Restart.Tag != null && toolStripSplitButton_Restart.Tag.GetType() == typeof(int))
            {
                inForce = (int)toolStripSplitButton_Restart.Tag != 0;
            }
            SendRestartCommand(sender, inForce);
        }

        private void ToolStripMenuItem_Restart_Click(object sender, EventArgs e)
        {
            // Choosing the forced item stores 1 and copies its text and image onto the split
            // button, so later button clicks repeat this mode. DisableToolStripButtons does not
            // reset this Tag, so the choice persists across selections.
            if (toolStripSplitButton_Restart.Tag == null || toolStripSplitButton_Restart.Tag.GetType() != typeof(int) || (int)toolStripSplitButton_Restart.Tag != 1)
            {
                toolStripSplitButton_Restart.Tag = 1;
                toolStripSplitButton_Restart.Text = ToolStripMenuItem_Restart.Text;
                toolStripSplitButton_Restart.Image = ToolStripMenuItem_Restart.Image;
            }
            toolStripSplitButton_Restart_ButtonClick(sender, new EventArgs());
        }

        private void ToolStripMenuItem_RestartRequest_Click(object sender, EventArgs e)
        {
            // Same as the forced item, but stores 0 for a restart request.
            if (toolStripSplitButton_Restart.Tag == null || toolStripSplitButton_Restart.Tag.GetType() != typeof(int) || (int)toolStripSplitButton_Restart.Tag != 0)
            {
                toolStripSplitButton_Restart.Tag = 0;
                toolStripSplitButton_Restart.Text = ToolStripMenuItem_RestartRequest.Text;
                toolStripSplitButton_Restart.Image = ToolStripMenuItem_RestartRequest.Image;
            }
            toolStripSplitButton_Restart_ButtonClick(sender, new EventArgs());
        }

        /// <summary>
        /// Sends a restart to every target that passes ClientAvailableForConfiguration, with room
        /// members included. Remote clients are sent immediately. A target whose name matches the
        /// local machine name, ignoring case, is held back until all the others are sent and then
        /// needs confirmation. If several names match, only the last is kept.
        /// </summary>
        private void SendRestartCommand(object sender, bool inForce)
        {
            List<ClientStrk> data = GetClientData(sender, true);
            ClientStrk localHostClient = null;
            foreach (ClientStrk client in data)
            {
                if (ClientAvailableForConfiguration(client, true))
                {
                    if(string.Equals(client.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        localHostClient = client;
                    }
                    else
                    {
                        GatePackage package = SharedFunctions.VerifyActionPackage(client.Name, client.Signature.Name, true);
                        if (package != null)
                        {
                            ExtendedSendActionStrk extendedMessage = new ExtendedSendActionStrk();
                            // Action and password are written into fixed-length fields of 40 and
                            // 50. Mode is 1 for forced and 0 for a request. The serialized
                            // structure is sent as "EXTENDED" followed by its Base64 text.
                            AllShared.InsertStringWithFixedLength(out extendedMessage.Action, PackageKind.GetPackageKindString(Constants.HDMGuiAction.RestartClient), 40);
                            AllShared.InsertStringWithFixedLength(out extendedMessage.Password, Passwords.GetInstance().GetUserEnteredPassword(client), 50);
                            extendedMessage.Mode = inForce ? 1 : 0;
                            string sendString = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(extendedMessage));
                            SharedFunctions.ProgressActionSend(HDGUARDStartingProcess.HDMaster, client.Name, Constants.HDMGuiAction.RestartClient, ActionMode.ToSend, sendString, package, Environment.UserName, FormActionQueueHandling.AddNewAction, null);
                        }
                    }
                }
            }
            if(localHostClient != null)
            {
                // The translated text stores line breaks as a literal backslash-n, which is
                // replaced before display.
                if(MessageBox.Show(TranslatedResources.GetString("WarningRestartLocalMachineText").Replace("\\n", Environment.NewLine), TranslatedResources.GetString("WarningRestartLocalMachineCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    GatePackage package = SharedFunctions.VerifyActionPackage(localHostClient.Name, localHostClient.Signature.Name, true);
                    if (package != null)
                    {
                        // The local action is queued first. The loop then keeps the form
                        // processing messages for about 2.5 seconds (10 × 250 ms) before the
                        // action goes out directly through theGateClient instead of
                        // ProgressActionSend.
                        FormActionQueueHandling.AddNewAction(localHostClient, Constants.HDMGuiAction.RestartClient, ActionMode.ToSend);
                        for (int index = 0; index < 10; index++)
                        {
                            Thread.Sleep(250);
                            Application.DoEvents();
                        }
                        ExtendedSendActionStrk extendedMessage = new ExtendedSendActionStrk();
                        AllShared.InsertStringWithFixedLength(out extendedMessage.Action, PackageKind.GetPackageKindString(Constants.HDMGuiAction.RestartClient), 40);
                        AllShared.InsertStringWithFixedLength(out extendedMessage.Password, Passwords.GetInstance().GetUserEnteredPassword(localHostClient), 50);
                        extendedMessage.Mode = inForce ? 1 : 0;
                        string sendString = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(extendedMessage));
                        HDMComDll.GetInstance().theGateClient.sendAction(sendString, package);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the restart button: the forced shutdown item's enabled state is the default, and
        /// an int Tag chosen from the menu overrides it.
        /// </summary>
        private void toolStripSplitButton_Shutdown_ButtonClick(object sender, EventArgs e)
        {
            bool inForce = ToolStripMenuItem_Shutdown.Enabled;
            if (toolStripSplitButton_Shutdown.Tag != null && toolStripSplitButton_Shutdown.Tag.GetType() == typeof(int))
            {
                inForce = (int)toolStripSplitButton_Shutdown.Tag != 0;
            }
            SendShutdownCommand(sender, inForce);
        }

        /// <summary>
        /// Stores 1 and shows the forced shutdown item's text and image on the split button before
        /// sending.
        /// </summary>
        private void ToolStripMenuItem_Shutdown_Click(object sender, EventArgs e)
        {
            if (toolStripSplitButton_Shutdown.Tag == null || toolStripSplitButton_Shutdown.Tag.GetType() != typeof(int) || (int)toolStripSplitButton_Shutdown.Tag != 1)
            {
                toolStripSplitButton_Shutdown.Tag = 1;
                toolStripSplitButton_Shutdown.Text = ToolStripMenuItem_Shutdown.Text;
                toolStripSplitButton_Shutdown.Image = ToolStripMenuItem_Shutdown.Image;
            }
            toolStripSplitButton_Shutdown_ButtonClick(sender, new EventArgs());
        }

        /// <summary>
        /// Stores 0 and shows the shutdown request item's text and image on the split button before
        /// sending.
        /// </summary>
        private void ToolStripMenuItem_ShutdownRequest_Click(object sender, EventArgs e)
        {
            if (toolStripSplitButton_Shutdown.Tag == null || toolStripSplitButton_Shutdown.Tag.GetType() != typeof(int) || (int)toolStripSplitButton_Shutdown.Tag != 0)
            {
                toolStripSplitButton_Shutdown.Tag = 0;
                toolStripSplitButton_Shutdown.Text = ToolStripMenuItem_ShutdownRequest.Text;
                toolStripSplitButton_Shutdown.Image = ToolStripMenuItem_ShutdownRequest.Image;
            }
            toolStripSplitButton_Shutdown_ButtonClick(sender, new EventArgs());
        }

        /// <summary>
        /// Same flow as SendRestartCommand with the ShutdownClient action. Remote targets are sent
        /// at once, and a local-machine target is sent last, after a Yes in the confirmation
        /// dialog.
        /// </summary>
        private void SendShutdownCommand(object sender, bool inForce)
        {
            List<ClientStrk> data = GetClientData(sender, true);
            ClientStrk localHostClient = null;
            foreach (ClientStrk client in data)
            {
                if (ClientAvailableForConfiguration(client, true))
                {
                    if (string.Equals(client.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        localHostClient = client;
                    }
                    else
                    {
                        GatePackage package = SharedFunctions.VerifyActionPackage(client.Name, client.Signature.Name, true);
                        if (package != null)
                        {
                            ExtendedSendActionStrk extendedMessage = new ExtendedSendActionStrk();
                            AllShared.InsertStringWithFixedLength(out extendedMessage.Action, PackageKind.GetPackageKindString(Constants.HDMGuiAction.ShutdownClient), 40);
                            AllShared.InsertStringWithFixedLength(out extendedMessage.Password, Passwords.GetInstance().GetUserEnteredPassword(client), 50);
                            extendedMessage.Mode = inForce ? 1 : 0;
                            string sendString = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(extendedMessage));
                            SharedFunctions.ProgressActionSend(HDGUARDStartingProcess.HDMaster, client.Name, Constants.HDMGuiAction.ShutdownClient, ActionMode.ToSend, sendString, package, Environment.UserName, FormActionQueueHandling.AddNewAction, null);
                        }
                    }
                }
            }
            if (localHostClient != null)
            {
                if (MessageBox.Show(TranslatedResources.GetString("WarningShutdownLocalMachineText").Replace("\\n", Environment.NewLine), TranslatedResources.GetString("WarningShutdownLocalMachineCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Yes)
                {
                    GatePackage package = SharedFunctions.VerifyActionPackage(localHostClient.Name, localHostClient.Signature.Name, true);
                    if (package != null)
                    {
                        // As with restart, the local action is queued and messages are processed
                        // for about 2.5 seconds before the direct send.
                        FormActionQueueHandling.AddNewAction(localHostClient, Constants.HDMGuiAction.ShutdownClient, ActionMode.ToSend);
                        for (int index = 0; index < 10; index++)
                        {
                            Thread.Sleep(250);
                            Application.DoEvents();
                        }
                        ExtendedSendActionStrk extendedMessage = new ExtendedSendActionStrk();
                        AllShared.InsertStringWithFixedLength(out extendedMessage.Action, PackageKind.GetPackageKindString(Constants.HDMGuiAction.ShutdownClient), 40);
                        AllShared.InsertStringWithFixedLength(out extendedMessage.Password, Passwords.GetInstance().GetUserEnteredPassword(localHostClient), 50);
                        extendedMessage.Mode = inForce ? 1 : 0;
                        string sendString = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(extendedMessage));
                        HDMComDll.GetInstance().theGateClient.sendAction(sendString, package);
                    }
                }
            }
        }

        #region Logoff
        
        /// <summary>
        /// Same mode rule as restart and shutdown. Without an int Tag, the mode follows
        /// ToolStripMenuItem_Logoff.Enabled, which only clients at 12101000 or above turn on.
        /// </summary>
        private void toolStripSplitButton_Logoff_ButtonClick(object sender, EventArgs e)
        {
            bool inForce = ToolStripMenuItem_Logoff.Enabled;
            if (toolStripSplitButton_Logoff.Tag != null && toolStripSplitButton_Logoff.Tag.GetType() == typeof(int))
            {
                inForce = (int)toolStripSplitButton_Logoff.Tag != 0;
            }
            SendLogoffCommand(sender, inForce);
        }

        /// <summary>
        /// Stores 1 so the split button repeats the forced logoff, and copies the item's text and
        /// image onto it.
        /// </summary>
        private void ToolStripMenuItem_Logoff_Click(object sender, EventArgs e)
        {
            if (toolStripSplitButton_Logoff.Tag == null || toolStripSplitButton_Logoff.Tag.GetType() != typeof(int) || (int)toolStripSplitButton_Logoff.Tag != 1)
            {
                toolStripSplitButton_Logoff.Tag = 1;
                toolStripSplitButton_Logoff.Text = ToolStripMenuItem_Logoff.Text;
                toolStripSplitButton_Logoff.Image = ToolStripMenuItem_Logoff.Image;
            }
            toolStripSplitButton_Logoff_ButtonClick(sender, new EventArgs());
        }

        /// <summary>
        /// Stores 0 so the split button repeats the logoff request, and copies the item's text and
        /// image onto it.
        /// </summary>
        private void ToolStripMenuItem_LogoffRequest_Click(object sender, EventArgs e)
        {
            if (toolStripSplitButton_Logoff.Tag == null || toolStripSplitButton_Logoff.Tag.GetType() != typeof(int) || (int)toolStripSplitButton_Logoff.Tag != 0)
            {
                toolStripSplitButton_Logoff.Tag = 0;
                toolStripSplitButton_Logoff.Text = ToolStripMenuItem_LogoffRequest.Text;
                toolStripSplitButton_Logoff.Image = ToolStripMenuItem_LogoffRequest.Image;
            }
            toolStripSplitButton_Logoff_ButtonClick(sender, new EventArgs());
        }
        #endregion
    }
}
