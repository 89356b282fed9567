/*
 * Turns the main form's toolbar, menu and list-view events into client commands and keeps the room
 * tree, context menus and the task and update-period editors in step. Most commands go through
 * SendExtendedClientAction, which writes an action kind, the client's entered password and a mode
 * into a fixed-layout structure. It sends "EXTENDED" plus that structure in base64, plus an
 * optional base64 body, into the action queue. Commands that restart or shut down hold the local
 * machine back until the user confirms. Split buttons remember their last menu choice in their
 * Tag. The update-period editor writes its shown values over each client's stored periods, and
 * controls in an indeterminate state leave the client's own value, before the result is sent back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BelreVel;
using HDMShare;
using RdtGateLib;
using PresentationControls;

namespace HDMaster
{
    public partial class HDMasterMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Product states an agent below 9207000 reports while its software activation is open or
        /// done; any other state is shown as expired.
        /// </summary>
        private enum productState
        {
            softwareActivationPending = 1,
            softwareActivationDone = 2,
        }

        #region client commands

        /// <summary>
        /// Sends one "EXTENDED" action (kind, client password, mode and an optional body) to every
        /// selected client that may be configured, through the action queue like the restart
        /// command. Returns the clients it was sent to.
        /// </summary>
        private List<ClientStrk> SendExtendedClientAction(object sender, byte inAction, int inMode, byte[] inBody = null)
        {
            // Only clients whose action was actually queued are collected, so callers can test
            // Count; button_HDD_autoassign_Click hides its warning only when at least one client
            // got the action.
            List<ClientStrk> lSentTo = new List<ClientStrk>();
            foreach (ClientStrk lClient in this.GetClientData(sender, true))
            {
                // The && short-circuits: nothing is built or queued for a client that is not
                // available for configuration, and such a client simply stays out of the result.
                if (this.ClientAvailableForConfiguration(lClient) && this.SendExtendedClientAction(lClient, inAction, inMode, inBody))
                {
                    lSentTo.Add(lClient);
                }
            }
            return lSentTo;
        }

        private bool SendExtendedClientAction(ClientStrk inClient, byte inAction, int inMode, byte[] inBody)
        {
            // Without a gate package for the client's name and signature nothing is queued, and
            // the client counts as not reached (false).
            GatePackage lGatePackage = SharedFunctions.VerifyActionPackage(inClient.Name, inClient.Signature.Name, true);
            if (lGatePackage == null)
            {
                return false;
            }
            ExtendedSendActionStrk lParameterStruct = new ExtendedSendActionStrk();
            // The kind's string form and the client's password go into fields of fixed length (40
            // and 50 here), so the structure keeps one byte layout for StructureToByteArray.
            AllShared.InsertStringWithFixedLength(out lParameterStruct.Action, PackageKind.GetPackageKindString(inAction), 40);
            // The password is the one the user entered for this client, not the new one of a
            // password change; that one travels in the body.
            AllShared.InsertStringWithFixedLength(out lParameterStruct.Password, Passwords.GetInstance().GetUserEnteredPassword(inClient), 50);
            lParameterStruct.Mode = inMode;
            // The parameter is the literal "EXTENDED" followed by the base64 of the serialised
            // structure; a body is appended as a second base64 string with no separator between
            // them.
            string lActionParam = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(lParameterStruct));
            if (inBody != null)
            {
                lActionParam += Convert.ToBase64String(inBody);
            }
            // Queued as ToSend through FormActionQueueHandling.AddNewAction with the Windows user
            // name recorded; the bool returned here is what both overloads hand back to their
            // callers.
            return SharedFunctions.ProgressActionSend(HDGUARDStartingProcess.HDMaster, inClient.Name, inAction, ActionMode.ToSend, lActionParam, lGatePackage, Environment.UserName, FormActionQueueHandling.AddNewAction, null);
        }

        /// <summary>
        /// Teacher-console toggle shared by toolbar button and menu item: the Checked state before
        /// the click picks the mode (unchecked locks), as for the printer lock.
        /// </summary>
        private bool TeacherConsoleLockRequested(object sender, ToolStripButton inButton, ToolStripMenuItem inMenuItem)
        {
            // The state before the click decides: an unchecked button or item asks for the lock
            // (true), a checked one for the unlock. Example: a click on the unchecked menu item
            // gives true and mode 1. A sender that is neither control gives false, so it always
            // unlocks.
            return (sender.Equals(inButton) && !inButton.Checked) || (sender.Equals(inMenuItem) && !inMenuItem.Checked);
        }

        private void toolStripButton_LockInternet_Click(object sender, EventArgs e)
        {
            bool lLock = this.TeacherConsoleLockRequested(sender, this.toolStripButton_LockInternet, this.lockInternetToolStripMenuItem);
            // Mode 1 locks and 0 unlocks; the button's own Checked state is not changed here.
            this.SendExtendedClientAction(sender, PackageKind.SetInternetLock, lLock ? 1 : 0);
        }

        private void toolStripButton_BlockUSB_Click(object sender, EventArgs e)
        {
            // The mode is the USB_MODE: blocked is 3 (deny read and write), as the default USB
            // lock sends it, unblocked 0.
            bool lLock = this.TeacherConsoleLockRequested(sender, this.toolStripButton_BlockUSB, this.disableUSBDevicesToolStripMenuItem);
            this.SendExtendedClientAction(sender, PackageKind.SetUSBBlock, lLock ? (int)ClassHDMComDLL.USB_MODE.USB_MODE_DENY_READ_WRITE : (int)ClassHDMComDLL.USB_MODE.USB_MODE_ALLOW);
        }

        private void toolStripButton_DarkenScreen_Click(object sender, EventArgs e)
        {
            bool lLock = this.TeacherConsoleLockRequested(sender, this.toolStripButton_DarkenScreen, this.darkenScreenToolStripMenuItem);
            // Same pattern as the internet lock: mode 1 darkens, 0 restores.
            this.SendExtendedClientAction(sender, PackageKind.SetDarkenScreen, lLock ? 1 : 0);
        }

        /// <summary>
        /// An action that restarts or shuts the clients down: like SendRestartCommand, the local
        /// machine is held back and acted on last, only after the user confirms.
        /// </summary>
        private void SendPowerStateChangingAction(object sender, byte inAction, int inMode, bool inShutdown)
        {
            // Holds the selected client whose name equals this machine's name; if several match,
            // only the last one is kept.
            ClientStrk localHostClient = null;
            foreach (ClientStrk client in GetClientData(sender, true))
            {
                // This uses the two-argument availability check, the same one as
                // SendLogoffCommand, not the one-argument form of SendExtendedClientAction's list
                // overload.
                if (ClientAvailableForConfiguration(client, true))
                {
                    // The comparison is ordinal and case-insensitive, so "pc01" matches a machine
                    // named "PC01".
                    if (string.Equals(client.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        localHostClient = client;
                    }
                    else
                    {
                        // Every other client gets the action at once, without confirmation; the
                        // individual send results are not checked.
                        this.SendExtendedClientAction(client, inAction, inMode, null);
                    }
                }
            }
            // The resource keys are built from this prefix plus "Text" or "Caption"; for a
            // shutdown that gives "WarningShutdownLocalMachineText". The text holds a literal
            // backslash-n that is turned into a line break.
            string lWarning = inShutdown ? "WarningShutdownLocalMachine" : "WarningRestartLocalMachine";
            // The question only appears when the local machine was selected; answering No leaves
            // it alone while the other clients already have the action queued.
            if (localHostClient != null && MessageBox.Show(TranslatedResources.GetString(lWarning + "Text").Replace("\\n", Environment.NewLine), TranslatedResources.GetString(lWarning + "Caption"), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                this.SendExtendedClientAction(localHostClient, inAction, inMode, null);
            }
        }

        /// <summary>
        /// Activation: mode 1 then restart, 2 then shut down. Seminar and software-test mode
        /// activate and switch the mode on. The split button repeats the last entry chosen from its
        /// own menu, kept in its Tag; without one it activates and restarts.
        /// </summary>
        private void SendActivateCommand(object sender, ToolStripMenuItem inChoice, int inMode, byte inWorkingMode)
        {
            // The choice is remembered only when the click came from the menu item itself. A
            // replay through PerformClick also has the item as sender, so the Tag is set again to
            // the same item.
            if (inChoice != null && sender == inChoice)
            {
                // Unlike the deactivate button, which stores a mode number, this Tag holds the
                // menu item, so ToolStripButton_Activate_ButtonClick can replay it, including the
                // seminar and software-test entries.
                this.ToolStripButton_Activate.Tag = inChoice;
                this.ToolStripButton_Activate.Image = inChoice.Image;
            }
            // Working mode 0 means plain activation, which changes the power state: mode 2 picks
            // the shutdown warning, every other mode the restart warning.
            if (inWorkingMode == 0)
            {
                this.SendPowerStateChangingAction(sender, PackageKind.ClientActivate, inMode, inMode == 2);
                return;
            }
            // Seminar and software-test mode have no local-machine confirmation. Each client gets
            // ClientActivate with mode 0 and then, only if that was queued, the working-mode
            // action with mode 1, so the two actions reach the queue in this order.
            foreach (ClientStrk lClient in this.GetClientData(sender, true))
            {
                if (this.ClientAvailableForConfiguration(lClient) && this.SendExtendedClientAction(lClient, PackageKind.ClientActivate, 0, null))
                {
                    this.SendExtendedClientAction(lClient, inWorkingMode, 1, null);
                }
            }
        }

        private void ToolStripButton_Activate_ButtonClick(object sender, EventArgs e)
        {
            // The Tag is null until a menu entry has been chosen once, and it is any non-menu-item
            // value that the as cast turns into null.
            ToolStripMenuItem lChoice = this.ToolStripButton_Activate.Tag as ToolStripMenuItem;
            // A remembered entry that is disabled now is not replayed; the button then falls back
            // to activate and restart.
            if (lChoice != null && lChoice.Enabled)
            {
                // PerformClick raises the item's own Click handler, so the command runs exactly as
                // if the entry had been picked from the menu.
                lChoice.PerformClick();
            }
            else
            {
                // The button itself is the sender here, and with no choice the Tag stays as it is.
                this.SendActivateCommand(sender, null, 1, 0);
            }
        }

        private void activateHDGUARDAndRebootToolStripMenuItemSplit_Click(object sender, EventArgs e)
        {
            this.SendActivateCommand(sender, this.activateHDGUARDAndRebootToolStripMenuItemSplit, 1, 0);
        }

        private void activateHDGUARDAndShutdownToolStripMenuItemSplit_Click(object sender, EventArgs e)
        {
            this.SendActivateCommand(sender, this.activateHDGUARDAndShutdownToolStripMenuItemSplit, 2, 0);
        }

        private void seminarModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SendActivateCommand(sender, this.seminarModeToolStripMenuItem, 0, PackageKind.ClientSeminarMode);
        }

        private void softwaretestModeToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SendActivateCommand(sender, this.softwaretestModeToolStripMenuItem, 0, PackageKind.ClientSoftwareTestMode);
        }

        /// <summary>
        /// Deactivation: mode 1 then restart, 2 then shut down, 3 restart keeping Windows updates
        /// disabled; the split button repeats the last mode chosen from its own menu.
        /// </summary>
        private void SendDeactivateCommand(object sender, ToolStripMenuItem inChoice, int inMode)
        {
            if (inChoice != null && sender == inChoice)
            {
                // The mode number is stored rather than the item, because only the mode differs
                // between the three entries.
                this.ToolStripButton_Deactivate.Tag = inMode;
                this.ToolStripButton_Deactivate.Image = inChoice.Image;
            }
            // Only mode 2 uses the shutdown warning; modes 1 and 3 both restart and use the
            // restart warning.
            this.SendPowerStateChangingAction(sender, PackageKind.ClientDeactivate, inMode, inMode == 2);
        }

        private void ToolStripButton_Deactivate_ButtonClick(object sender, EventArgs e)
        {
            // A Tag that is not an int (nothing chosen yet) gives mode 1. Example: after "keep
            // Windows updates disabled" was picked, the Tag is 3 and the button sends mode 3 with
            // the restart warning.
            this.SendDeactivateCommand(sender, null, (this.ToolStripButton_Deactivate.Tag is int) ? (int)this.ToolStripButton_Deactivate.Tag : 1);
        }

        private void deactivateHDGUARDAndRebootToolStripMenuItemSplit_Click(object sender, EventArgs e)
        {
            this.SendDeactivateCommand(sender, this.deactivateHDGUARDAndRebootToolStripMenuItemSplit, 1);
        }

        private void deactivateHDGUARDAndShutdownToolStripMenuItemSplit_Click(object sender, EventArgs e)
        {
            this.SendDeactivateCommand(sender, this.deactivateHDGUARDAndShutdownToolStripMenuItemSplit, 2);
        }

        private void deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit_Click(object sender, EventArgs e)
        {
            this.SendDeactivateCommand(sender, this.deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit, 3);
        }

        /// <summary>
        /// "Keep changes through the next reboot" and "reset with the next reboot" share this
        /// handler: the item checks itself on click, and its new Checked state is the mode.
        /// </summary>
        private void maintainChangesThroughNextRebootToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The sender's Checked value has already been changed by the click, so it is the new
            // state that picks mode 1 (keep) or 0.
            bool lKeep = ((ToolStripMenuItem)sender).Checked;
            // The action is sent before the other items are aligned; the loop inside
            // SendExtendedClientAction decides which clients receive it.
            this.SendExtendedClientAction(sender, PackageKind.ClientKeepChanges, lKeep ? 1 : 0);
            // All four menu items get the sender's new Checked state, so whichever is clicked next
            // toggles from the same value.
            this.maintainChangesThroughNextRebootToolStripMenuItem.Checked = lKeep;
            this.maintainChangesThroughNextRebootToolStripMenuItem1.Checked = lKeep;
            this.resetSystemWithNextRebootToolStripMenuItem.Checked = lKeep;
            this.resetSystemWithNextRebootToolStripMenuItem1.Checked = lKeep;
        }

        /// <summary>Installs the client's pending Windows updates now.</summary>
        private void toolStripButton_WindowsUpdate_Click(object sender, EventArgs e)
        {
            // Mode 1 with no body; the client list and availability filter are those of
            // SendExtendedClientAction.
            this.SendExtendedClientAction(sender, PackageKind.ClientWindowsUpdates, 1);
        }

        /// <summary>Updates the client software to the latest version of the update folder (as text).</summary>
        private void updateHDGUARDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The body is the larger of the two latest-version options as decimal text in the
            // system's default code page. Example: 12001000 and 11005000 give the bytes of
            // "12001000".
            this.SendExtendedClientAction(sender, PackageKind.ClientUpdate, 0, Encoding.Default.GetBytes(Math.Max(mainOptions.LatestHDGUARD11Version, mainOptions.LatestHDGUARD12Version).ToString()));
        }

        /// <summary>Asks the layout-incomplete clients to assign their disks themselves (34).</summary>
        private void button_HDD_autoassign_Click(object sender, EventArgs e)
        {
            // The warning banner is hidden only when at least one client actually got the request;
            // otherwise it stays visible.
            if (this.SendExtendedClientAction(sender, PackageKind.ClientHDDAutoAssign, 1).Count > 0)
            {
                this.panel_notify_HDD_WarningHDDLayoutIncomplete.Visible = false;
            }
        }

        /// <summary>
        /// A licence key may go to an online client with a known password while the master licence
        /// covers the clients (as the toolbar offers it); the client's own licence is what changes.
        /// </summary>
        private bool ClientAcceptsLicenseKey(ClientStrk inClientStrk)
        {
            // The checks short-circuit in this order, so the signature is known to exist before
            // the password lookup, and the master-licence check runs last.
            return inClientStrk.Online && inClientStrk.Signature != null && Passwords.GetInstance().CheckPasswordKnown(inClientStrk) && SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients);
        }

        /// <summary>Sends a client licence key: the key follows the action head as text.</summary>
        private void SendClientNewLicensekey(string inLicenseKey, ClientStrk inClientStrk)
        {
            // An empty key sends nothing; the client conditions are checked once more here at send
            // time, not only when the list was built.
            if (!string.IsNullOrEmpty(inLicenseKey) && this.ClientAcceptsLicenseKey(inClientStrk))
            {
                this.SendExtendedClientAction(inClientStrk, PackageKind.ClientNewLicenseKey, 0, Encoding.Default.GetBytes(inLicenseKey));
            }
        }

        /// <summary>Change the licence key of the selected clients.</summary>
        private void toolStripButton7_Click(object sender, EventArgs e)
        {
            // Only clients that may take a key are kept, and without any the dialog is not even
            // opened.
            List<ClientStrk> lClients = this.GetClientData(sender, true).Where(c => this.ClientAcceptsLicenseKey(c)).ToList();
            if (lClients.Count == 0)
            {
                return;
            }
            // The dialog gets each distinct client version once, so a selection of mixed versions
            // yields a short list.
            using (Client_NewLicense_Form lLicenseForm = new Client_NewLicense_Form(lClients.Select(c => c.Version).Distinct().ToList(), mainOptions))
            {
                // Cancel, or OK with an empty key, sends nothing; otherwise the same key goes to
                // every collected client.
                if (lLicenseForm.ShowDialog(this) == DialogResult.OK && !string.IsNullOrEmpty(lLicenseForm.NewEnteredLicenseKey))
                {
                    foreach (ClientStrk lClient in lClients)
                    {
                        this.SendClientNewLicensekey(lLicenseForm.NewEnteredLicenseKey, lClient);
                    }
                }
            }
        }

        /// <summary>
        /// Change the password of the selected clients: the old and the new password go as
        /// _CHANGE_PASSWORD (UTF-16); the new one becomes known to the master.
        /// </summary>
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            // The selection is filtered before the dialog, so without an available client no
            // password is asked for.
            List<ClientStrk> lClients = this.GetClientData(sender, true).Where(c => this.ClientAvailableForConfiguration(c)).ToList();
            if (lClients.Count == 0)
            {
                return;
            }
            using (HDGUARDmasterNewPasswordForm lPasswordForm = new HDGUARDmasterNewPasswordForm(false, mainOptions))
            {
                if (lPasswordForm.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (ClientStrk lClient in lClients)
                    {
                        // A new structure per client, because the old password is each client's
                        // own entered password while the new one is shared.
                        ClassHDMComDLL._CHANGE_PASSWORD lChange = new ClassHDMComDLL._CHANGE_PASSWORD();
                        // Both passwords are written as UTF-16 text of fixed length 32 into the
                        // structure that becomes the body.
                        AllShared.InsertUnicodeStringWithFixedLength(out lChange.OldPassword, Passwords.GetInstance().GetUserEnteredPassword(lClient), 32);
                        AllShared.InsertUnicodeStringWithFixedLength(out lChange.NewPassword, lPasswordForm.NewEnteredPassword, 32);
                        // The mode carries the PWD_HDGUARD value of _PWD_Type, and the serialised
                        // _CHANGE_PASSWORD structure travels as the body.
                        this.SendExtendedClientAction(lClient, PackageKind.ClientChangePassword, (int)ClassHDMComDLL._PWD_Type.PWD_HDGUARD, HDMComDll.StructureToByteArray(lChange));
                    }
                    // The new password is registered as known once after the loop, whether or not
                    // every client's action could be queued.
                    Passwords.GetInstance().SetPasswordKnown(lPasswordForm.NewEnteredPassword);
                }
            }
        }

        /// <summary>
        /// Shows the client history window and asks each selected client for its history; the
        /// answers arrive in the "&lt;signature&gt;_CLIENTHISTORY" namespace.
        /// </summary>
        private void toolStripButton_ClientHistory_Click(object sender, EventArgs e)
        {
            foreach (ClientStrk lClient in this.GetClientData(sender, true))
            {
                if (this.ClientAvailableForConfiguration(lClient))
                {
                    // The gate client's namespace is switched before each request; with several
                    // clients the last one set stays active after the loop.
                    HDMComDll.GetInstance().theGateClient.setNamespace(lClient.Signature.Name + "_CLIENTHISTORY");
                    this.SendExtendedClientAction(lClient, PackageKind.ClientHistory, 0, null);
                }
            }
            // The window opens and comes to the front even when no client was asked.
            FormClientHistory.Show();
            FormClientHistory.BringToFront();
        }

        /// <summary>Logoff like restart and shutdown: mode 1 forces, 0 asks the user.</summary>
        private void SendLogoffCommand(object sender, bool inForce)
        {
            foreach (ClientStrk client in GetClientData(sender, true))
            {
                // Clients without a logged-on user are skipped; mode 1 forces the logoff and 0
                // asks the user.
                if (ClientAvailableForConfiguration(client, true) && client.UserLoggedOn)
                {
                    this.SendExtendedClientAction(client, PackageKind.ClientLogoff, inForce ? 1 : 0, null);
                }
            }
        }

        /// <summary>Wake-on-LAN for another MAC of the client: the action head and the MAC.</summary>
        private string GetWOLActionSendString(string inMac, string inPassword)
        {
            // The simple head carries the Wake-on-LAN kind and the password; the MAC text follows
            // as base64 of its default-code-page bytes, with no separator.
            return SharedFunctions.GetSimpleSendString(PackageKind.GetPackageKindString(Constants.HDMGuiAction.WakeOnLAN), inPassword) + Convert.ToBase64String(Encoding.Default.GetBytes(inMac));
        }

        /// <summary>Deletes the selected offline clients and all their packages from the gate.</summary>
        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Online clients are left out silently, so only offline ones can be deleted.
            List<ClientStrk> lClients = this.GetClientData(sender, false).Where(c => !c.Online).ToList();
            // The question lists the names one per line and uses the menu item's text as caption;
            // nothing happens when no offline client is selected.
            if (lClients.Count > 0 && MessageBox.Show(String.Join(Environment.NewLine, lClients.Select(c => c.Name)), this.deleteToolStripMenuItem.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                foreach (ClientStrk lClient in lClients)
                {
                    // The client's packages are deleted first, then its entry in the room-clients
                    // namespace, keyed by the upper-cased, URL-encoded name: "pc 01" becomes
                    // "PC+01".
                    SharedFunctions.DeleteAllClientPackages(lClient);
                    HDMComDll.GetInstance().theGateClient.delPackage(System.Web.HttpUtility.UrlEncode(lClient.Name.ToUpper()), SharedFunctions.RoomClientsNamespace);
                }
            }
        }

        /// <summary>
        /// Fills the remote-control split button with the visible entries of the options; an entry
        /// starts its program with %IP% and %NAME% replaced for each selected client.
        /// </summary>
        private void CreateRemoteControlPopupEntries(ToolStrip inToolStrip, Options inOptions)
        {
            // The entries are built only once: as soon as the split button has items, later calls
            // (and changed options) add nothing.
            if (toolStripSplitButton_RemoteControl.HasDropDownItems)
            {
                return;
            }
            // The helper is created on first use from the options passed then; later calls reuse
            // it and ignore their own options argument.
            if (RDPPopupEntryListInstance == null)
            {
                RDPPopupEntryListInstance = new ClassRDPPopupHelper(inOptions);
            }
            // Only visible entries are added, in ascending Position order.
            foreach (RDPPopupEntry lEntry in RDPPopupEntryListInstance.RDPPopupEntryList.Values.Where(r => r.Visible).OrderBy(r => r.Position))
            {
                // The entry travels in the Tag so RemoteControlPopupEntry_Click and the copies
                // made for the tree's context menu can reach it.
                ToolStripMenuItem lItem = new ToolStripMenuItem(lEntry.Name, toolStripSplitButton_RemoteControl.Image) { Tag = lEntry };
                lItem.Click += RemoteControlPopupEntry_Click;
                toolStripSplitButton_RemoteControl.DropDownItems.Add(lItem);
            }
            if (toolStripSplitButton_RemoteControl.HasDropDownItems)
            {
                // The first entry becomes the default item; with no visible entry the split button
                // stays without one.
                toolStripSplitButton_RemoteControl.DefaultItem = toolStripSplitButton_RemoteControl.DropDownItems[0];
            }
            // The tool strip is invalidated so it repaints with the new drop-down.
            inToolStrip.Invalidate();
        }

        private void RemoteControlPopupEntry_Click(object sender, EventArgs e)
        {
            RDPPopupEntry lEntry = (RDPPopupEntry)((ToolStripItem)sender).Tag;
            // Each selected client gets its own process, started with its own arguments.
            foreach (ClientStrk lClient in this.GetClientData(null, false))
            {
                // Missing arguments count as empty, and the placeholders are replaced
                // case-sensitively. Example: "/v:%NAME%" for client "PC01" becomes "/v:PC01".
                string lArgs = (lEntry.CommandArgs ?? string.Empty).Replace("%IP%", lClient.Ip).Replace("%NAME%", lClient.Name);
                try
                {
                    System.Diagnostics.Process.Start(lEntry.CommandLine, lArgs);
                }
                catch (Exception exc)
                {
                    // A failed start shows the command line, the arguments and the error, and the
                    // loop goes on with the next client.
                    MessageBox.Show(lEntry.CommandLine + " " + lArgs + Environment.NewLine + exc.Message, "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>Starts HDGUARDos (licensed add-on) from its registered path.</summary>
        private void toolStripButton_HDGUARDos_Click(object sender, EventArgs e)
        {
            // Without that option the click does nothing.
            if (!mainOptions.HDGUARDos)
            {
                return;
            }
            // StartMiriLia is called before the path is read from MiriLia.HDGUARDos.
            this.StartMiriLia();
            string lPath = MiriLia.HDGUARDos.Get_Path();
            if (string.IsNullOrEmpty(lPath) || !System.IO.File.Exists(lPath))
            {
                // The exception is never thrown; with a null message and a file name, .NET builds
                // its own localised file-not-found text naming the path (or "HDGUARDos" when there
                // is none).
                MessageBox.Show(new System.IO.FileNotFoundException(null, lPath ?? "HDGUARDos").Message, "HDGUARDos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            System.Diagnostics.Process.Start(lPath);
        }

        #endregion

        #region rooms, context menus, list view

        private void createRoomToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // A new room goes below the selected room (or at the top) with every console feature
            // off, and shows up when the gate echoes the package.
            RoomStrk lParent = (hdmTreeView1.SelectedNode is HDMRoomTreeNode) ? ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data : null;
            // The '&' mnemonic markers are removed from the menu text. The loop adds 2, 3, … until
            // no room has that ShowName: with "New room" taken, the next try is "New room 2", then
            // "New room 3".
            string lName = this.createRoomToolStripMenuItem.Text.Replace("&", string.Empty);
            for (int lIndex = 2; Rooms.GetInstance().Roomlist.Values.Any(r => r.ShowName == lName); lIndex++)
            {
                lName = this.createRoomToolStripMenuItem.Text.Replace("&", string.Empty) + " " + lIndex;
            }
            // The room gets the selected room as parent, or null when no room node is selected,
            // and both points start at (0, 0).
            RoomStrk lRoom = new RoomStrk(lName, lParent, new Point(0, 0), new Point(0, 0), true)
            {
                HdguardMode = true,
                TeacherConsoleEnabled = false,
                WOLAvailable = false,
                ShutdownAvailable = false,
                InternetLockAvailable = false,
                USBBlockAvailable = false,
                DarkenScreensAvailable = false,
                LockPrinterAvailable = false,
                MuteAudioAvailable = false
            };
            this.PutRoomData(lRoom);
        }

        private void renameRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The label edit ends in hdmTreeView1_AfterLabelEdit, which stores the new name.
            if (hdmTreeView1.SelectedNode is HDMRoomTreeNode && ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data != Rooms.GetInstance().DefaultRoom)
            {
                // LabelEdit is switched on only for this edit, so a room or client node cannot be
                // renamed by clicking its label.
                hdmTreeView1.LabelEdit = true;
                hdmTreeView1.SelectedNode.BeginEdit();
            }
        }

        private void deleteRoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Its clients (and those of its sub-rooms) move to the default room.
            if (hdmTreeView1.SelectedNode is HDMRoomTreeNode && ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data != null && ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data != Rooms.GetInstance().DefaultRoom)
            {
                // A null Data and the default room were ruled out by the condition above, so
                // neither can be deleted.
                RoomStrk lRoom = ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data;
                if (MessageBox.Show(lRoom.ShowName, this.deleteRoomToolStripMenuItem.Text.Replace("&", string.Empty), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.DeleteRoom(lRoom);
                }
            }
        }

        private void DeleteRoom(RoomStrk inRoom)
        {
            // Sub-rooms are deleted depth-first before their parent. The ID check keeps a room
            // listed as its own parent from recursing forever, and ToList takes the matches before
            // any deletion.
            foreach (RoomStrk lSubRoom in Rooms.GetInstance().Roomlist.Values.Where(r => r.ParentRoomID == inRoom.ID && r.ID != inRoom.ID).ToList())
            {
                this.DeleteRoom(lSubRoom);
            }
            // The room's clients are moved to the default room before its packages are removed.
            SharedFunctions.SendRoomClients(inRoom.ID, Rooms.GetInstance().DefaultRoom.ID);
            GateClient lGateClient = HDMComDll.GetInstance(false).theGateClient;
            // The image package goes before the room package; both are keyed by the URL-encoded
            // room ID.
            lGateClient.delPackage(System.Web.HttpUtility.UrlEncode(inRoom.ID.ToString()), "ROOMIMAGE");
            lGateClient.delPackage(System.Web.HttpUtility.UrlEncode(inRoom.ID.ToString()), "ROOM");
        }

        /// <summary>
        /// The tree's context menu: it acts on the clients under the clicked node (kept in its Tag
        /// for GetClientData) and offers what the toolbar offers for them.
        /// </summary>
        private void contextMenuStrip2_Opening(object sender, CancelEventArgs e)
        {
            TreeNode lNode = hdmTreeView1.SelectedNode;
            // The Tag is cleared first, so the array of the last opening does not feed the
            // GetClientData call that works out the new one.
            this.contextMenuStrip_TreeView.Tag = null;
            List<ClientStrk> lClients = this.GetClientData(null, true);
            // Stored as an array for the menu's handlers, which reach the clients through
            // GetClientData and this Tag.
            this.contextMenuStrip_TreeView.Tag = lClients.ToArray();

            bool lRoomView = hdmTreeView1.Showstate == TreeViewType.Room;
            bool lIsRoom = lNode is HDMRoomTreeNode;
            bool lIsClient = lNode is HDMClientTreeNode;
            // With the list view focused and a selection, the header shows the selected names
            // joined by ", "; otherwise the node's text, or nothing without a node.
            computerNameToolStripMenuItem.Text = listView1.Focused && lClients.Count > 0 ? string.Join(", ", lClients.Select(c => c.Name)) : lNode != null ? lNode.Text : string.Empty;
            createRoomToolStripMenuItem.Visible = lRoomView;
            renameRoomToolStripMenuItem.Visible = lRoomView;
            deleteRoomToolStripMenuItem.Visible = lRoomView;
            toolStripMenuItem_Separator7.Visible = lRoomView;
            // Rename and delete need a room node other than the default room; in other views these
            // items are hidden anyway.
            renameRoomToolStripMenuItem.Enabled = lIsRoom && ((HDMRoomTreeNode)lNode).Data != Rooms.GetInstance().DefaultRoom;
            deleteRoomToolStripMenuItem.Enabled = renameRoomToolStripMenuItem.Enabled;
            // Client deletion needs a client node or the focused list view, plus at least one
            // offline client among those collected.
            deleteToolStripMenuItem.Enabled = (lIsClient || listView1.Focused) && lClients.Any(c => !c.Online);

            // The toolbar already holds the states for the selected node.
            ToolStripMenuItem_WakeOnLAN.Enabled = ToolStripButton_WoL.Enabled;
            ToolStripMenuItem_Popup_Restart.Enabled = toolStripSplitButton_Restart.Enabled;
            ToolStripMenuItem_PopupSub_Restart.Enabled = ToolStripMenuItem_Restart.Enabled;
            ToolStripMenuItem_PopupSub_RestartRequest.Enabled = ToolStripMenuItem_RestartRequest.Enabled;
            ToolStripMenuItem_Popup_Shutdown.Enabled = toolStripSplitButton_Shutdown.Enabled;
            ToolStripMenuItem_PopupSub_Shutdown.Enabled = ToolStripMenuItem_Shutdown.Enabled;
            ToolStripMenuItem_PopupSub_ShutdownRequest.Enabled = ToolStripMenuItem_ShutdownRequest.Enabled;
            ToolStripMenuItem_Popup_Logoff.Enabled = toolStripSplitButton_Logoff.Enabled;
            ToolStripMenuItem_PopupSub_Logoff.Enabled = ToolStripMenuItem_Logoff.Enabled;
            RequestToolStripMenuItem_PopupSub_LogoffRequest.Enabled = ToolStripMenuItem_LogoffRequest.Enabled;
            changeLicenseKeyToolStripMenuItem.Enabled = ToolStripButton_License.Enabled;
            changePasswordToolStripMenuItem.Enabled = ToolStripButton_Password.Enabled;
            ToolStripMenuItem_HDGUARDSoftwareActivation.Enabled = toolStripButton_SoftwareActivation.Enabled;
            lockInternetToolStripMenuItem.Enabled = toolStripButton_LockInternet.Enabled;
            lockInternetToolStripMenuItem.Checked = toolStripButton_LockInternet.Checked;
            disableUSBDevicesToolStripMenuItem.Enabled = toolStripButton_BlockUSB.Enabled;
            disableUSBDevicesToolStripMenuItem.Checked = toolStripButton_BlockUSB.Checked;
            darkenScreenToolStripMenuItem.Enabled = toolStripButton_DarkenScreen.Enabled;
            darkenScreenToolStripMenuItem.Checked = toolStripButton_DarkenScreen.Checked;
            lockPrinterToolStripMenuItem.Enabled = toolStripButton_LockPrinter.Enabled;
            lockPrinterToolStripMenuItem.Checked = toolStripButton_LockPrinter.Checked;
            muteAudioToolStripMenuItem.Enabled = toolStripButton_MuteAudio.Enabled;
            muteAudioToolStripMenuItem.Checked = toolStripButton_MuteAudio.Checked;
            activateHDGUARDToolStripMenuItem.Enabled = ToolStripButton_Activate.Enabled;
            activateHDGUARDAndRebootToolStripMenuItem.Enabled = activateHDGUARDAndRebootToolStripMenuItemSplit.Enabled;
            activateHDGUARDAndShutdownToolStripMenuItem.Enabled = activateHDGUARDAndShutdownToolStripMenuItemSplit.Enabled;
            seminarModeToolStripMenuItem1.Enabled = seminarModeToolStripMenuItem.Enabled;
            softwaretestModeToolStripMenuItem1.Enabled = softwaretestModeToolStripMenuItem.Enabled;
            softwaretestModeToolStripMenuItem1.Visible = softwaretestModeToolStripMenuItem.Visible;
            deactivateHDGUARDToolStripMenuItem.Enabled = ToolStripButton_Deactivate.Enabled;
            deactivateHDGUARDAndShutdownToolStripMenuItem.Enabled = deactivateHDGUARDAndShutdownToolStripMenuItemSplit.Enabled;
            deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem.Enabled = deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit.Enabled;
            toolStripMenuItem_ClientNotes.Enabled = toolStripButton_ClientNote.Enabled;
            ToolStripMenuItem_remoteControl.Enabled = toolStripSplitButton_RemoteControl.Enabled;
            // The submenu is rebuilt at every opening from copies, because a WinForms
            // ToolStripItem has one owner and adding the original would move it out of the split
            // button; the copies share Tag and handler.
            ToolStripMenuItem_remoteControl.DropDownItems.Clear();
            foreach (ToolStripItem lItem in toolStripSplitButton_RemoteControl.DropDownItems)
            {
                ToolStripMenuItem lCopy = new ToolStripMenuItem(lItem.Text, lItem.Image) { Tag = lItem.Tag };
                lCopy.Click += RemoteControlPopupEntry_Click;
                ToolStripMenuItem_remoteControl.DropDownItems.Add(lCopy);
            }
            toolStripMenuItem_WindowsUpdates.Enabled = toolStripButton_WindowsUpdate.Enabled;
            updateHDGUARDToolStripMenuItem.Enabled = toolStripButton_ClientUpdate.Enabled;
            // The menu opens only when there is a node or at least one client.
            e.Cancel = lNode == null && lClients.Count == 0;
        }

        /// <summary>The list view's menu of view modes: the current mode is checked.</summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Thumbnails are the large-icon view with scrolling off; large icons with scrolling
            // check no entry.
            thumbnailsToolStripMenuItem1.Checked = listView1.View == View.LargeIcon && !listView1.Scrollable;
            tilesToolStripMenuItem.Checked = listView1.View == View.Tile;
            iconsToolStripMenuItem.Checked = listView1.View == View.SmallIcon;
            listToolStripMenuItem.Checked = listView1.View == View.List;
            detailsToolStripMenuItem.Checked = listView1.View == View.Details;
            // Arranging icons needs the room view with a room shown in the list (its Tag).
            arrangeIconsToolStripMenuItem.Enabled = hdmTreeView1.Showstate == TreeViewType.Room && listView1.Tag is RoomStrk;
        }

        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // A click on the sorted column reverses the order; a new column starts ascending.
            // Example: two clicks on column 2 give ascending, then descending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                lvwColumnSorter.Order = lvwColumnSorter.Order == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            // The sorter is assigned again before Sort.
            listView1.ListViewItemSorter = lvwColumnSorter;
            listView1.Sort();
        }

        private void listView1_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // In list mode the one column spans the view; in details the name column's width is
            // kept for the next switch to details.
            if (listView1.View == View.List)
            {
                // In list mode no resize is allowed; the new width is reset to the current one.
                e.Cancel = true;
                e.NewWidth = listView1.Columns[e.ColumnIndex].Width;
            }
            else if (listView1.View == View.Details && e.ColumnIndex == 0)
            {
                // Only the name column's width in details view is kept, for the next switch back
                // to details.
                ListView1Column0Width = e.NewWidth;
            }
        }

        /// <summary>A double click opens the client or room in the tree.</summary>
        private void listView1_DoubleClick(object sender, EventArgs e)
        {
            // Only a single selected item is followed; several or none do nothing.
            if (listView1.SelectedItems.Count == 1)
            {
                TreeNode lNode = null;
                if (listView1.SelectedItems[0] is HDMClientListViewItem && ((HDMClientListViewItem)listView1.SelectedItems[0]).Data != null)
                {
                    // Clients are found in the tree by name, rooms by ID; an item without Data
                    // finds no node.
                    lNode = hdmTreeView1.GetClientNode(((HDMClientListViewItem)listView1.SelectedItems[0]).Data.Name);
                }
                else if (listView1.SelectedItems[0] is HDMRoomListViewItem && ((HDMRoomListViewItem)listView1.SelectedItems[0]).Data != null)
                {
                    lNode = hdmTreeView1.GetRoomNode(((HDMRoomListViewItem)listView1.SelectedItems[0]).Data.ID);
                }
                if (lNode != null)
                {
                    hdmTreeView1.SelectedNode = lNode;
                    // EnsureVisible expands the parents and scrolls the node into view.
                    lNode.EnsureVisible();
                }
            }
        }

        /// <summary>
        /// Right click: on an item the client menu for the selected items, else the view modes.
        /// </summary>
        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
            {
                return;
            }
            ListViewItem lItem = listView1.GetItemAt(e.X, e.Y);
            if (lItem != null && lItem is HDMClientListViewItem)
            {
                // A right click on an unselected item makes it the only selection; on a selected
                // item the multiple selection is kept.
                if (!lItem.Selected)
                {
                    listView1.SelectedItems.Clear();
                    lItem.Selected = true;
                }
                // The toolbar states are rebuilt for exactly these clients, first all off, then on
                // per client, because contextMenuStrip2_Opening copies them into the menu when it
                // is shown.
                this.DisableToolStripButtons();
                foreach (ClientStrk lClient in this.GetClientData(null, true))
                {
                    this.EnableToolStripButtons(lClient);
                }
                this.contextMenuStrip_TreeView.Show(listView1, e.Location);
            }
            else
            {
                // Empty space and non-client items, room items among them, get the view-mode menu.
                this.contextMenuStrip_ListViewViewModi.Show(listView1, e.Location);
            }
        }

        #endregion

        #region banners and menus

        private void alphaPanel_OnlineClientUpdate_Click(object sender, EventArgs e)
        {
            // The banner is hidden before the online update runs.
            this.alphaPanel_OnlineClientUpdate.Visible = false;
            this.onlineUpdateToolStripMenuItem1_a_Click(sender, e);
        }

        private void alphaPanel_CentralServiceOldVersion_Click(object sender, EventArgs e)
        {
            // Clicking the banner only dismisses it.
            this.alphaPanel_CentralServiceOldVersion.Visible = false;
        }

        private void dalsaNoGlobalWebsiteToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // This entry runs the same handler as the global website entry.
            this.rDTGlobalWebsiteToolStripMenuItem1_Click(sender, e);
        }

        private void onlineReportHDGUARDdeployPackageToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The string from GenerateBugReportString is passed to Process.Start, which hands it
            // to the shell.
            System.Diagnostics.Process.Start(GenerateBugReportString());
        }

        #endregion

        #region task editors (HDGUARD below 8: tasks; 8 and later: update periods)

        /// <summary>A change in an enabled editor control offers transmit and reset.</summary>
        private void EnableTaskTransmitResetButtons(object sender, Button inTransmit, Button inReset)
        {
            // Only changes from enabled controls count, so the transmit and reset buttons stay as
            // they are for a disabled control's change.
            if (sender is Control && ((Control)sender).Enabled)
            {
                inTransmit.Enabled = true;
                inReset.Enabled = true;
            }
        }

        private void EnableHDG8TransmitResetButtons(object sender)
        {
            this.EnableTaskTransmitResetButtons(sender, this.button_HDG8_UpdatePeriod_Transmit, this.button_HDG8_UpdatePeriod_Reset);
        }

        /// <summary>Task 1-3 active: the task's group follows its check box.</summary>
        private void checkBox14_CheckedChanged(object sender, EventArgs e)
        {
            // Check box 12 drives group 1, 13 drives group 2 and 14 drives group 4; a group is on
            // when its box is enabled and not unchecked, indeterminate included.
            this.groupBox1.Enabled = this.checkBox12.Enabled && this.checkBox12.CheckState != CheckState.Unchecked;
            this.groupBox2.Enabled = this.checkBox13.Enabled && this.checkBox13.CheckState != CheckState.Unchecked;
            this.groupBox4.Enabled = this.checkBox14.Enabled && this.checkBox14.CheckState != CheckState.Unchecked;
            // The groups' direct child controls take on the group's state, so a group turned on
            // here also enables its entries again.
            this.EnableGroupEntries(this.groupBox1, this.groupBox2, this.groupBox4);
            this.ValidateCheckBoxColor((CheckBox)sender);
            this.EnableTaskTransmitResetButtons(sender, this.button3, this.button4);
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            this.ValidateCheckBoxColor((CheckBox)sender);
            this.EnableTaskTransmitResetButtons(sender, this.button3, this.button4);
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.EnableTaskTransmitResetButtons(sender, this.button3, this.button4);
        }

        private void textBox7_TextChanged(object sender, EventArgs e)
        {
            // Only typing in the focused box counts; text set by code while loading raises this
            // event without the focus.
            if (((Control)sender).Focused)
            {
                this.EnableTaskTransmitResetButtons(sender, this.button3, this.button4);
            }
        }

        /// <summary>
        /// Transmit the tasks ("SETTASK") of the client shown (its bound configuration) to
        /// every selected client below version 8.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            // The editor is bound to one ClientScheduleConfig; without one nothing is sent and the
            // buttons stay as they are.
            ClientScheduleConfig lConfig = this.clientScheduleConfigBindingSource.DataSource as ClientScheduleConfig;
            if (lConfig == null)
            {
                return;
            }
            // Validate pushes the focused control's pending edit into the bound configuration
            // before it is read.
            this.Validate();
            // One structure is built and the same bytes go to every qualifying client.
            lConfig.FillTotClientScheduleConfig(out tClientScheduleConfig lConfigStrk);
            foreach (ClientStrk lClient in this.GetClientData(null, true))
            {
                // Only clients below version 8001000 receive it; later versions use the
                // update-period editor.
                if (lClient.Version < 8001000 && this.ClientAvailableForConfiguration(lClient))
                {
                    // Action kind 13 with mode 0, the serialised tClientScheduleConfig as body.
                    this.SendExtendedClientAction(lClient, 13, 0, HDMComDll.StructureToByteArray(lConfigStrk));
                }
            }
            // Both buttons are switched off even when no client qualified.
            this.button3.Enabled = false;
            this.button4.Enabled = false;
        }

        /// <summary>Reset: the tasks are read again from the clients.</summary>
        private void button4_Click(object sender, EventArgs e)
        {
            // The entries are disabled first; reading the clients again refills the tab.
            this.DisableUpdatePeriodsTabEntries();
            this.GetTabRelatedClientData(this.tabPage_Tasks, this.GetClientData(null, true));
            this.button3.Enabled = false;
            this.button4.Enabled = false;
        }

        /// <summary>Update period active: its group follows the check box.</summary>
        private void checkBox78_CheckStateChanged(object sender, EventArgs e)
        {
            // Only the group of the changed check box is updated; the other two keep their state.
            if (sender == this.checkBox_HDG8_UpdatePeriod1_active)
            {
                this.groupBox_HDG8_UpdatePeriod1.Enabled = this.checkBox_HDG8_UpdatePeriod1_active.CheckState != CheckState.Unchecked;
            }
            else if (sender == this.checkBox_HDG8_UpdatePeriod2_active)
            {
                this.groupBox_HDG8_UpdatePeriod2.Enabled = this.checkBox_HDG8_UpdatePeriod2_active.CheckState != CheckState.Unchecked;
            }
            else if (sender == this.checkBox_HDG8_UpdatePeriod3_active)
            {
                this.groupBox_HDG8_UpdatePeriod3.Enabled = this.checkBox_HDG8_UpdatePeriod3_active.CheckState != CheckState.Unchecked;
            }
            // The user credentials group stays on while any period group is on.
            this.groupBox_HDG8_UpdatePeriod_UserCredentials.Enabled = this.groupBox_HDG8_UpdatePeriod1.Enabled || this.groupBox_HDG8_UpdatePeriod2.Enabled || this.groupBox_HDG8_UpdatePeriod3.Enabled;
            this.EnableGroupEntries(this.groupBox_HDG8_UpdatePeriod1, this.groupBox_HDG8_UpdatePeriod2, this.groupBox_HDG8_UpdatePeriod3, this.groupBox_HDG8_UpdatePeriod_UserCredentials);
            // A command line box needs its period group on and "execute command line" not
            // unchecked.
            this.textBox_HDG8_UP1_CommandLine.Enabled = this.groupBox_HDG8_UpdatePeriod1.Enabled && this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState != CheckState.Unchecked;
            this.textBox_HDG8_UP2_CommandLine.Enabled = this.groupBox_HDG8_UpdatePeriod2.Enabled && this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState != CheckState.Unchecked;
            this.textBox_HDG8_UP3_CommandLine.Enabled = this.groupBox_HDG8_UpdatePeriod3.Enabled && this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState != CheckState.Unchecked;
            this.ValidateCheckBoxColor((CheckBox)sender);
            this.EnableHDG8TransmitResetButtons(sender);
        }

        /// <summary>The reset of a tab disables each entry of its groups: they follow their group again.</summary>
        private void EnableGroupEntries(params GroupBox[] inGroups)
        {
            // Only direct child controls are set; nested controls follow their own parent's
            // Enabled state.
            foreach (GroupBox lGroup in inGroups)
            {
                foreach (Control lControl in lGroup.Controls)
                {
                    lControl.Enabled = lGroup.Enabled;
                }
            }
        }

        /// <summary>Update period options; the command line box follows "execute command line".</summary>
        private void checkBox84_CheckedChanged(object sender, EventArgs e)
        {
            // Here the boxes follow only their own execute check box, regardless of whether the
            // period group is on.
            this.textBox_HDG8_UP1_CommandLine.Enabled = this.checkBox_HDG8_UP1_ExecuteCommandLine.CheckState != CheckState.Unchecked;
            this.textBox_HDG8_UP2_CommandLine.Enabled = this.checkBox_HDG8_UP2_ExecuteCommandLine.CheckState != CheckState.Unchecked;
            this.textBox_HDG8_UP3_CommandLine.Enabled = this.checkBox_HDG8_UP3_ExecuteCommandLine.CheckState != CheckState.Unchecked;
            this.ValidateCheckBoxColor((CheckBox)sender);
            this.EnableHDG8TransmitResetButtons(sender);
        }

        private void radioButton19_CheckedChanged(object sender, EventArgs e)
        {
            // The focus filter skips changes made by code; only the user's choice enables the
            // buttons.
            if (((RadioButton)sender).Focused)
            {
                this.EnableHDG8TransmitResetButtons(sender);
            }
        }

        private void textBox39_TextChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                this.EnableHDG8TransmitResetButtons(sender);
            }
        }

        private void dateTimePicker7_ValueChanged(object sender, EventArgs e)
        {
            if (((Control)sender).Focused)
            {
                this.EnableHDG8TransmitResetButtons(sender);
            }
        }

        /// <summary>Duration or days: only a choice other than the loaded one counts.</summary>
        private void comboBox49_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox lComboBox = (ComboBox)sender;
            // The Tag holds the index loaded from the clients. A non-int Tag always counts as a
            // change; otherwise only a different index does. Example: loaded 2, picking 2 again
            // enables nothing.
            if (!(lComboBox.Tag is int) || (int)lComboBox.Tag != lComboBox.SelectedIndex)
            {
                this.EnableHDG8TransmitResetButtons(sender);
            }
        }

        private void checkBoxComboBox_HDG8_UP1_Day_SelectedIndexChanged(object sender, EventArgs e)
        {
            CheckBoxComboBox lDays = (CheckBoxComboBox)sender;
            this.ValidateCheckBoxComboBoxBackColor(lDays);
            // The Tag holds the loaded weekday mask; when it is not a byte, the check stops before
            // the cast. Example: loaded 0x03, a changed choice giving 0x07 enables the buttons.
            if (!(lDays.Tag is byte) || (byte)lDays.Tag != this.GetHDG8WeekdayMask(lDays, (byte)lDays.Tag))
            {
                this.EnableHDG8TransmitResetButtons(sender);
            }
        }

        /// <summary>Reset: the update periods are read again from the clients.</summary>
        private void button19_Click(object sender, EventArgs e)
        {
            // The update-period entries are disabled and read again from the selected clients.
            this.DisableUpdatePeriodsTabEntriesHdg8();
            this.GetTabRelatedClientData(this.tabPage_TasksHdg8, this.GetClientData(null, true));
            this.button_HDG8_UpdatePeriod_Transmit.Enabled = false;
            this.button_HDG8_UpdatePeriod_Reset.Enabled = false;
        }

        /// <summary>
        /// Transmit the update periods ("SETTASKHDG8"): each selected client's own periods, as last read from
        /// the gate, get every value the editor shows for all of them (mixed values stay the
        /// client's own).
        /// </summary>
        private void button20_Click(object sender, EventArgs e)
        {
            GateClient lGateClient = HDMComDll.GetInstance().theGateClient;
            foreach (ClientStrk lClient in this.GetClientData(null, true))
            {
                // Clients below version 8001000 use the task editor, and unavailable clients are
                // skipped.
                if (lClient.Version < 8001000 || !this.ClientAvailableForConfiguration(lClient))
                {
                    continue;
                }
                // The stored periods are read from the signature's "_EXTENDEDDATA" namespace under
                // the URL-encoded client name, "_" and the string of the Task_Hdg8 kind.
                GatePackage lPackage = lGateClient.getPackage(lClient.Signature.Name + "_EXTENDEDDATA", System.Web.HttpUtility.UrlEncode(lClient.Name) + "_" + PackageKind.GetPackageKindString((byte)GateHeaderKind.HeaderKind_Task_Hdg8));
                // No package, a package version below 1 or missing data yields null; otherwise the
                // payload of the gate data package.
                byte[] lData = (lPackage == null || lPackage.Version < 1 || lPackage.Data == null) ? null : HDMComDll.ByteArrayToGateDataPackage(lPackage.Data).Data;
                // A payload the size of tClientScheduleConfigHdg8 is handled as the version-8
                // layout, whatever the client's version.
                if (lData != null && lData.Length == System.Runtime.InteropServices.Marshal.SizeOf(typeof(tClientScheduleConfigHdg8)))
                {
                    ClientScheduleConfigHdg8 lConfig = new ClientScheduleConfigHdg8();
                    lConfig.FillFromtClientScheduleConfig((tClientScheduleConfigHdg8)HDMComDll.ByteArrayToStructure(lData, typeof(tClientScheduleConfigHdg8)));
                    this.ApplyHDG8UpdatePeriodEditor(lConfig);
                    lConfig.FillTotClientScheduleConfig(out tClientScheduleConfigHdg8 lStrk);
                    // The merged periods go back with the Task_Response kind and mode 0.
                    this.SendExtendedClientAction(lClient, (byte)GateHeaderKind.HeaderKind_Task_Response, 0, HDMComDll.StructureToByteArray(lStrk));
                    continue;
                }
                // Anything else needs data, version 9001000 or later and a payload matching
                // _UP_DATA_11 (from 11001000) or _UP_DATA; otherwise the client is skipped without
                // notice.
                if (lData == null || lClient.Version < 9001000 || lData.Length != System.Runtime.InteropServices.Marshal.SizeOf(lClient.Version >= 11001000 ? typeof(ClassHDMComDLL._UP_DATA_11) : typeof(ClassHDMComDLL._UP_DATA)))
                {
                    continue;
                }
                if (lClient.Version >= 11001000)
                {
                    ClientScheduleConfigHdg11 lConfig = new ClientScheduleConfigHdg11();
                    lConfig.FillFromtClientScheduleConfig((ClassHDMComDLL._UP_DATA_11)HDMComDll.ByteArrayToStructure(lData, typeof(ClassHDMComDLL._UP_DATA_11)));
                    this.ApplyHDG8UpdatePeriodEditor(lConfig, lConfig.ScheduleSet.Cast<ClientScheduleSetMainEx>().ToList());
                    // The deploy flags exist only in the version-11 layout; an indeterminate box
                    // keeps the client's own flag.
                    CheckBox[] lDeploy = { this.checkBox_HDG8_UP1_HDGdeploy, this.checkBox_HDG8_UP2_HDGdeploy, this.checkBox_HDG8_UP3_HDGdeploy };
                    for (int lIndex = 0; lIndex < 3 && lIndex < lConfig.ScheduleSet.Count; lIndex++)
                    {
                        if (lDeploy[lIndex].CheckState != CheckState.Indeterminate)
                        {
                            lConfig.ScheduleSet[lIndex].AllowHDGdeploy = lDeploy[lIndex].Checked;
                        }
                    }
                    lConfig.FillTotClientScheduleConfig(out ClassHDMComDLL._UP_DATA_11 lStrk);
                    this.SendExtendedClientAction(lClient, (byte)GateHeaderKind.HeaderKind_Task_Response, 0, HDMComDll.StructureToByteArray(lStrk));
                }
                else
                {
                    // Versions from 9001000 up to 11001000 use the _UP_DATA layout, with no deploy
                    // flags.
                    ClientScheduleConfigHdg9 lConfig = new ClientScheduleConfigHdg9();
                    lConfig.FillFromtClientScheduleConfig((ClassHDMComDLL._UP_DATA)HDMComDll.ByteArrayToStructure(lData, typeof(ClassHDMComDLL._UP_DATA)));
                    this.ApplyHDG8UpdatePeriodEditor(lConfig, lConfig.ScheduleSet.Cast<ClientScheduleSetMainEx>().ToList());
                    lConfig.FillTotClientScheduleConfig(out ClassHDMComDLL._UP_DATA lStrk);
                    this.SendExtendedClientAction(lClient, (byte)GateHeaderKind.HeaderKind_Task_Response, 0, HDMComDll.StructureToByteArray(lStrk));
                }
            }
            // Both buttons are switched off after the loop, even for clients that were skipped.
            this.button_HDG8_UpdatePeriod_Transmit.Enabled = false;
            this.button_HDG8_UpdatePeriod_Reset.Enabled = false;
        }

        private void ApplyHDG8UpdatePeriodEditor(ClientScheduleConfigMain inConfig, List<ClientScheduleSetMainEx> inPeriods)
        {
            // Each array holds the controls of periods 1 to 3, so index 0 is period 1.
            CheckBox[] lActive = { this.checkBox_HDG8_UpdatePeriod1_active, this.checkBox_HDG8_UpdatePeriod2_active, this.checkBox_HDG8_UpdatePeriod3_active };
            DateTimePicker[] lTime = { this.dateTimePicker__HDG8_UP1_Time, this.dateTimePicker__HDG8_UP2_Time, this.dateTimePicker__HDG8_UP3_Time };
            ComboBox[] lDuration = { this.comboBox_HDG8_UP1_Duration, this.comboBox_HDG8_UP2_Duration, this.comboBox_HDG8_UP3_Duration };
            CheckBoxComboBox[] lDays = { this.checkBoxComboBox_HDG8_UP1_Day, this.checkBoxComboBox_HDG8_UP2_Day, this.checkBoxComboBox_HDG8_UP3_Day };
            CheckBox[] lWindowsUpdate = { this.checkBox_HDG8_UP1_WindowsUpdate, this.checkBox_HDG8_UP2_WindowsUpdate, this.checkBox_HDG8_UP3_WindowsUpdate };
            CheckBox[] lExecute = { this.checkBox_HDG8_UP1_ExecuteCommandLine, this.checkBox_HDG8_UP2_ExecuteCommandLine, this.checkBox_HDG8_UP3_ExecuteCommandLine };
            TextBox[] lCommandLine = { this.textBox_HDG8_UP1_CommandLine, this.textBox_HDG8_UP2_CommandLine, this.textBox_HDG8_UP3_CommandLine };
            CheckBox[] lAdminLogin = { this.checkBox_HDG8_UP1_AdminLogin, this.checkBox_HDG8_UP2_AdminLogin, this.checkBox_HDG8_UP3_AdminLogin };
            CheckBox[] lAutoLogin = { this.checkBox_HDG8_UP1_AutoLogin, this.checkBox_HDG8_UP2_AutoLogin, this.checkBox_HDG8_UP3_AutoLogin };
            CheckBox[] lSeminar = { this.checkBox_HDG8_UP1_duringSeminarMode, this.checkBox_HDG8_UP2_duringSeminarMode, this.checkBox_HDG8_UP3_duringSeminarMode };
            RadioButton[] lRestart = { this.radioButton_HDG8_UP1_Restart, this.radioButton_HDG8_UP2_Restart, this.radioButton_HDG8_UP3_Restart };
            // At most three periods are edited, fewer when the client has fewer.
            for (int lIndex = 0; lIndex < 3 && lIndex < inPeriods.Count; lIndex++)
            {
                ClientScheduleSetMainEx lPeriod = inPeriods[lIndex];
                // Indeterminate means the selected clients differ, so the client keeps its own
                // value; the same pattern follows for the other check boxes.
                if (lActive[lIndex].CheckState != CheckState.Indeterminate) lPeriod.IsActive = lActive[lIndex].Checked;
                // The time pickers have no mixed state, so hour and minute always overwrite the
                // client's values.
                lPeriod.Hour = (byte)lTime[lIndex].Value.Hour;
                lPeriod.Minute = (byte)lTime[lIndex].Value.Minute;
                // No selection or the last entry of the list leaves the client's length unchanged;
                // any other entry's text is turned into minutes.
                if (lDuration[lIndex].SelectedIndex >= 0 && lDuration[lIndex].SelectedIndex < lDuration[lIndex].Items.Count - 1)
                {
                    lPeriod.LengthInMinutes = this.TranslateComboBoxTextToMinutes(lDuration[lIndex].Text);
                }
                // Mixed day items leave the weekday bits as loaded; otherwise the mask is rebuilt
                // with the loaded value for the every-day case.
                if (!this.IndeterminateValuesInsideCheckBoxComboBox(lDays[lIndex]))
                {
                    lPeriod.Weekday = this.GetHDG8WeekdayMask(lDays[lIndex], lPeriod.Weekday);
                }
                if (lWindowsUpdate[lIndex].CheckState != CheckState.Indeterminate) lPeriod.DoWindowsUpdate = lWindowsUpdate[lIndex].Checked;
                if (lExecute[lIndex].CheckState != CheckState.Indeterminate) lPeriod.ExecuteCommandLine = lExecute[lIndex].Checked;
                // CheckBox.Checked is true for the indeterminate state as well, so the text box is
                // taken whenever "execute command line" is not unchecked.
                if (lExecute[lIndex].Checked) lPeriod.CommandLine = lCommandLine[lIndex].Text;
                if (lAdminLogin[lIndex].CheckState != CheckState.Indeterminate) lPeriod.AllowLogin = lAdminLogin[lIndex].Checked;
                if (lAutoLogin[lIndex].CheckState != CheckState.Indeterminate) lPeriod.AutoLogin = lAutoLogin[lIndex].Checked;
                // The "during seminar mode" box sets ForceUpdate.
                if (lSeminar[lIndex].CheckState != CheckState.Indeterminate) lPeriod.ForceUpdate = lSeminar[lIndex].Checked;
                // The restart radio button has no mixed state and always sets RestartAtEnd.
                lPeriod.RestartAtEnd = lRestart[lIndex].Checked;
            }
            // An empty text box leaves the client's value, so credentials can be set but not
            // cleared from here.
            if (!string.IsNullOrEmpty(this.textBox_HDG8_UpdatePeriod_AdminName.Text)) inConfig.AdminName = this.textBox_HDG8_UpdatePeriod_AdminName.Text;
            if (!string.IsNullOrEmpty(this.textBox_HDG8_UpdatePeriod_UserName.Text)) inConfig.UserName = this.textBox_HDG8_UpdatePeriod_UserName.Text;
            if (!string.IsNullOrEmpty(this.textBox_HDG8_UpdatePeriod_UserDomain.Text)) inConfig.UserDomain = this.textBox_HDG8_UpdatePeriod_UserDomain.Text;
            if (!string.IsNullOrEmpty(this.textBox_HDG8_UpdatePeriod_UserPWD.Text)) inConfig.UserPass = this.textBox_HDG8_UpdatePeriod_UserPWD.Text;
        }

        /// <summary>
        /// Update periods of a version 8 client: the days list gives the period code (0 = off);
        /// the other values as for later versions.
        /// </summary>
        private void ApplyHDG8UpdatePeriodEditor(ClientScheduleConfigHdg8 inConfig)
        {
            // Maps the days combo index to the stored period code: index 0 gives 2, index 1 gives
            // 4 and index 7 gives 3; an index outside this table leaves the period as it is.
            int[] lPeriodOfDaysIndex = { 2, 4, 5, 6, 7, 8, 9, 3 };
            CheckBox[] lActive = { this.checkBox_HDG8_UpdatePeriod1_active, this.checkBox_HDG8_UpdatePeriod2_active, this.checkBox_HDG8_UpdatePeriod3_active };
            ComboBox[] lDays = { this.comboBox_HDG8_UP1_Days, this.comboBox_HDG8_UP2_Days, this.comboBox_HDG8_UP3_Days };
            CheckBox[] lWakeOnLAN = { this.checkBox_HDG8_UP1_WakeOnLAN, this.checkBox_HDG8_UP2_WakeOnLAN, this.checkBox_HDG8_UP3_WakeOnLAN };
            List<ClientScheduleSetMainEx> lPeriods = new List<ClientScheduleSetMainEx>();
            for (int lIndex = 0; lIndex < 3 && lIndex < inConfig.ScheduleSet.Count; lIndex++)
            {
                ClientScheduleSetHdg8 lSet = inConfig.ScheduleSet[lIndex];
                // Version-8 periods are copied into the shared period type so the shared editor
                // can fill them; the length is capped at 255 to fit: 300 minutes become 255.
                lPeriods.Add(new ClientScheduleSetMainEx { IsActive = lSet.IsActive, Hour = lSet.Hour, Minute = lSet.Minute, Weekday = lSet.Weekday, LengthInMinutes = (byte)Math.Min(lSet.LengthInMinutes, (ushort)255), ForceUpdate = lSet.ForceUpdate, DoWindowsUpdate = lSet.DoWindowsUpdate, AllowLogin = lSet.AllowLogin, AutoLogin = lSet.AutoLogin, RestartAtEnd = lSet.RestartAtEnd, ExecuteCommandLine = lSet.ExecuteCommandLine, CommandLine = lSet.CommandLine });
            }
            // The shared editor writes into the copies; the loop below carries them back into the
            // version-8 sets.
            this.ApplyHDG8UpdatePeriodEditor(inConfig, lPeriods);
            for (int lIndex = 0; lIndex < lPeriods.Count; lIndex++)
            {
                ClientScheduleSetHdg8 lSet = inConfig.ScheduleSet[lIndex];
                ClientScheduleSetMainEx lEdited = lPeriods[lIndex];
                int lDaysIndex = lDays[lIndex].SelectedIndex;
                if (!lEdited.IsActive)
                {
                    // An inactive period is stored as period code 0, whatever the days list shows.
                    lSet.Period = 0;
                }
                else if (lDaysIndex >= 0 && lDaysIndex < lPeriodOfDaysIndex.Length)
                {
                    lSet.Period = lPeriodOfDaysIndex[lDaysIndex];
                }
                lSet.Hour = lEdited.Hour;
                lSet.Minute = lEdited.Minute;
                // The length is written back only when it differs from the capped copy, so an
                // untouched 300 stays 300 instead of becoming 255.
                if (lEdited.LengthInMinutes != Math.Min(lSet.LengthInMinutes, (ushort)255)) lSet.LengthInMinutes = lEdited.LengthInMinutes;
                lSet.ForceUpdate = lEdited.ForceUpdate;
                lSet.DoWindowsUpdate = lEdited.DoWindowsUpdate;
                lSet.AllowLogin = lEdited.AllowLogin;
                lSet.AutoLogin = lEdited.AutoLogin;
                lSet.RestartAtEnd = lEdited.RestartAtEnd;
                lSet.ExecuteCommandLine = lEdited.ExecuteCommandLine;
                lSet.CommandLine = lEdited.CommandLine;
                // Wake-on-LAN exists only in the version-8 layout; an indeterminate box keeps the
                // client's value.
                if (lWakeOnLAN[lIndex].CheckState != CheckState.Indeterminate) lSet.WakeOnLAN = lWakeOnLAN[lIndex].Checked;
            }
        }

        /// <summary>
        /// The weekday bits of a day list as the editor shows them (items 1-6 are bits 1-6, item 7
        /// is bit 0); all days checked keep a period that had no weekday set (every day).
        /// </summary>
        private byte GetHDG8WeekdayMask(CheckBoxComboBox inDays, byte inLoaded)
        {
            byte lMask = 0;
            // Item 0 is skipped; items 1 to 7 are read, limited to what the combo holds.
            for (int lItem = 1; lItem <= 7 && lItem < inDays.CheckBoxItems.Count; lItem++)
            {
                if (inDays.CheckBoxItems[lItem].Checked)
                {
                    // Item k sets bit k % 7, so items 1 to 6 map to bits 1 to 6 and item 7 to bit
                    // 0. Example: items 1 and 7 checked give 0x03.
                    lMask |= (byte)(1 << (lItem % 7));
                }
            }
            // All seven items give 0x7F; a period loaded with 0 gets 0 back, so "every day" keeps
            // its stored form. Any other loaded value keeps 0x7F.
            return (lMask == 0x7F && inLoaded == 0) ? (byte)0 : lMask;
        }

        #endregion

        /// <summary>
        /// Like ValidateCheckBoxColor: a check box combo whose items differ between the selected
        /// clients is marked and gives false.
        /// </summary>
        private bool ValidateCheckBoxComboBoxBackColor(CheckBoxComboBox inCheckBoxComboBox)
        {
            // Mixed items between the selected clients give false and the light coral colour;
            // otherwise the window colour.
            bool result = !this.IndeterminateValuesInsideCheckBoxComboBox(inCheckBoxComboBox);
            Color lColor = result ? SystemColors.Window : Color.LightCoral;
            if (inCheckBoxComboBox.BackColor != lColor)
            {
                inCheckBoxComboBox.BackColor = lColor;
            }
            return result;
        }
    }
}
