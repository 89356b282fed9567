/*
 * Event handlers for the main form, in three groups. Option checkboxes on the options tab grey out
 * the controls that depend on them, recolour themselves and switch on the Transmit and Reset
 * buttons. The toolbar switches the tree view between a room layout and a client/licence layout.
 * The room properties panel writes user edits of the bound RoomStrk back through the gate client:
 * PutRoomData sends the room under the ROOM namespace and PutRoomImageData sends background images
 * under ROOMIMAGE, both keyed by the URL-encoded room ID. In the room view, a pin warning icon is
 * computed for each room from its sub-rooms and clients and then pushed up to its parent rooms.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Management;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using HDMShare;
using Microsoft.Win32;
using PresentationControls;
using PresentationControls.Properties;
using BelreVel;
using RDT.DKIDeployFiles;
using RdtGateLib;

namespace HDMaster
{
    partial class HDMasterMainForm
    {
        private void checkBox4_CheckedChanged(object sender, EventArgs e)
        {
            // Both logon radio buttons follow the master checkbox. The user-name combo box also
            // needs the user-name radio to be selected, so unchecking the master greys out all
            // three.
            radioButton_Logon_Hide.Enabled = checkBox_Logon_EnableLogonChanges.Checked;
            radioButton_Logon_UserName.Enabled = checkBox_Logon_EnableLogonChanges.Checked;
            comboBox_Logon_UserName.Enabled = checkBox_Logon_EnableLogonChanges.Checked && radioButton_Logon_UserName.Checked;
            // change BackColor of updated checkbox controls
            if (sender.GetType() == typeof(CheckBox))
            {
                // GetType() is compared exactly, so only a plain CheckBox sender is recoloured; a
                // sender of a derived type skips this step.
                ValidateCheckBoxColor((CheckBox)sender);
            }
            // The buttons are switched on only if the sender is enabled; see
            // EnableTransmitResetButtons.
            EnableTransmitResetButtons(sender);
        }

        /// <summary>
        /// Only ever switches Transmit and Reset on, never off; button2_Click is where they go off
        /// again. IsSubclassOf returns false for an instance whose type is exactly Control, so only
        /// derived controls such as CheckBox pass. A disabled sender leaves the buttons as they
        /// are.
        /// </summary>
        private void EnableTransmitResetButtons(object sender)
        {
            if (sender.GetType().IsSubclassOf(typeof(Control)))
            {
                if (((Control)sender).Enabled)
                {
                    if (!button_Options_Transmit.Enabled)
                    {
                        button_Options_Transmit.Enabled = true;
                    }
                    if (!button_Options_Reset.Enabled)
                    {
                        button_Options_Reset.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// After a Yes, reloads the options for the selected tree node. Signature and room nodes
        /// collect their available clients and request room and licence option data for them. A
        /// client node reloads the options tab for that one client.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            // Send A Request We Got A Task For You
            if (System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("RequestGetTask").Replace("\\n", Environment.NewLine), "HDGUARD.master", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                if (hdmTreeView1.SelectedNode != null)
                {
                    // Options-tab entries are disabled before the reload, whichever node type is
                    // selected.
                    DisableOptionsTabEntries();

                    // Stays null for client nodes and for nodes whose Data is missing or of
                    // another type, so the room/licence request below runs only for signature and
                    // room nodes.
                    List<ClientStrk> clientList = null;

                    if (hdmTreeView1.SelectedNode.GetType() == typeof(HDMSignatureTreeNode))
                    {
                        if ((object)((HDMSignatureTreeNode)hdmTreeView1.SelectedNode).Data != null && ((object)((HDMSignatureTreeNode)hdmTreeView1.SelectedNode).Data).GetType() == typeof(SignatureStrk))
                        {
                            clientList = this.GetAllAvailableClients(((HDMSignatureTreeNode)hdmTreeView1.SelectedNode).Data);
                        }
                    }

                    if (hdmTreeView1.SelectedNode.GetType() == typeof(HDMRoomTreeNode))
                    {
                        if (((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data != null && ((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data.GetType() == typeof(RoomStrk))
                        {
                            clientList = this.GetAllAvailableClients(((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data);
                        }
                    }

                    if (clientList != null)
                    {
                        this.TriggerGettingRoomAndLicenseOptionsData(clientList);
                    }

                    // Checked separately from the signature and room cases above, so a client node
                    // takes only this path.
                    if (hdmTreeView1.SelectedNode.GetType() == typeof(HDMClientTreeNode))
                    {
                        if (((HDMClientTreeNode)hdmTreeView1.SelectedNode).Data != null && ((HDMClientTreeNode)hdmTreeView1.SelectedNode).Data.GetType() == typeof(ClientStrk))
                        {
                            this.GetTabRelatedClientData(this.tabPage_Options, ((HDMClientTreeNode)hdmTreeView1.SelectedNode).Data);
                        }
                    }
                }

                // Turned off after every confirmed request, even when no node was selected, so
                // they stay off until a later edit switches them on.
                button_Options_Transmit.Enabled = false;
                button_Options_Reset.Enabled = false;
            }
        }

        /// <summary>
        /// The combo's Tag holds its baseline bitmask as a uint. Any other Tag type, a null Tag or
        /// a disabled combo skips the comparison.
        /// </summary>
        private void checkBoxComboBox_SeminarRestart_Monthly_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(CheckBoxComboBox))
            {
                this.ValidateCheckBoxComboBoxBackColor((CheckBoxComboBox)sender);
                if (((CheckBoxComboBox)sender).Enabled && ((CheckBoxComboBox)sender).Tag != null && ((CheckBoxComboBox)sender).Tag.GetType() == typeof(uint))
                {
                    // Example: a Tag of 5 and a current mask of 5 change nothing; a current mask
                    // of 7 enables both buttons. Returning to the baseline later does not switch
                    // them off again.
                    if (this.GetCheckBoxComboBoxValueBitMask((CheckBoxComboBox)sender) != (uint)((CheckBoxComboBox)sender).Tag)
                    {
                        if (!button_Options_Transmit.Enabled || !button_Options_Reset.Enabled)
                        {
                            button_Options_Reset.Enabled = true;
                            button_Options_Transmit.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Daily excludes weekly and monthly: checking Daily clears and disables both, and
        /// unchecking it enables them again without restoring their old state.
        /// </summary>
        private void checkBox_SeminarRestart_Manually_CheckStateChanged(object sender, EventArgs e)
        {
            // SeminarRestart Daily Weekly Monthly
            if (checkBox_SeminarRestart_Daily.Checked)
            {
                checkBox_SeminarRestart_Weekly.Enabled = false;
                checkBox_SeminarRestart_Monthly.Enabled = false;
                checkBox_SeminarRestart_Weekly.Checked = false;
                checkBox_SeminarRestart_Monthly.Checked = false;
            }
            else
            {
                checkBox_SeminarRestart_Weekly.Enabled = true;
                checkBox_SeminarRestart_Monthly.Enabled = true;
            }

            // Each weekday box needs Weekly to be both checked and enabled, so checking Daily also
            // greys out every weekday through the block above.
            checkBox_SeminarRestart_Weekly_Monday.Enabled = checkBox_SeminarRestart_Weekly.Checked && checkBox_SeminarRestart_Weekly.Enabled;
            checkBox_SeminarRestart_Weekly_Tuesday.Enabled = checkBox_SeminarRestart_Weekly.Checked && checkBox_SeminarRestart_Weekly.Enabled;
            checkBox_SeminarRestart_Weekly_Wednesday.Enabled = checkBox_SeminarRestart_Weekly.Checked && checkBox_SeminarRestart_Weekly.Enabled;
            checkBox_SeminarRestart_Weekly_Thursday.Enabled = checkBox_SeminarRestart_Weekly.Checked && checkBox_SeminarRestart_Weekly.Enabled;
            checkBox_SeminarRestart_Weekly_Friday.Enabled = checkBox_SeminarRestart_Weekly.Checked && checkBox_SeminarRestart_Weekly.Enabled;
            checkBox_SeminarRestart_Weekly_Saturday.Enabled = checkBox_SeminarRestart_Weekly.Checked && checkBox_SeminarRestart_Weekly.Enabled;
            checkBox_SeminarRestart_Weekly_Sunday.Enabled = checkBox_SeminarRestart_Weekly.Checked && checkBox_SeminarRestart_Weekly.Enabled;

            // The monthly day combo follows the same rule as the weekday boxes.
            checkBoxComboBox_SeminarRestart_Monthly.Enabled = checkBox_SeminarRestart_Monthly.Checked && checkBox_SeminarRestart_Monthly.Enabled;
            // change BackColor of updated checkbox controls
            if (sender.GetType() == typeof(CheckBox))
            {
                ValidateCheckBoxColor((CheckBox)sender);
            }
            EnableTransmitResetButtons(sender);
        }

        private void checkBox_WOL_CheckedChanged(object sender, EventArgs e)
        {
            // The power-saver time picker is re-evaluated here as well, so this handler can serve
            // both checkboxes.
            dateTimePicker_PowerSaver.Enabled = this.checkBox_PowerSaver.Checked && this.checkBox_PowerSaver.Enabled;

            // handle WoL controls
            this.dateTimePicker_WOL.Enabled = this.checkBox_WOL.Checked && this.checkBox_WOL.Enabled;
            // The active-days label, its value and the day list all follow the WoL picker's
            // enabled state rather than reading the checkbox directly.
            this.label_PowerSaver_WoL_ActiveDaysValue.Enabled = this.dateTimePicker_WOL.Enabled;
            this.label_PowerSaver_WoL_ActiveDays.Enabled = this.dateTimePicker_WOL.Enabled;
            this.checkedListBox_PowerSaver_Days.Enabled = this.dateTimePicker_WOL.Enabled;

            // The day list is reparented to the tab page and brought to the front, so it can lie
            // over the group box as a dropdown-style overlay.
            this.checkedListBox_PowerSaver_Days.Parent = this.tabPage_Options;
            // Sums the nested offsets from the tab page down to the days label, then adds the
            // label height so the list opens just below it. Example: group box top 100, flow panel
            // top 5, margins and paddings 0+0+3+3, label top 20 and height 15 gives a list top of
            // 146.
            this.checkedListBox_PowerSaver_Days.Top = this.groupBox_PowerSaver.Top + this.flowLayoutPanel_Options.Top + this.flowLayoutPanel_Options.Margin.Top + this.flowLayoutPanel_Options.Padding.Top + this.tabPage_Options.Margin.Top + this.tabPage_Options.Padding.Top + this.label_PowerSaver_WoL_ActiveDaysValue.Top + this.label_PowerSaver_WoL_ActiveDaysValue.Height;
            this.checkedListBox_PowerSaver_Days.Left = this.groupBox_PowerSaver.Left + this.flowLayoutPanel_Options.Left + this.flowLayoutPanel_Options.Margin.Left + this.flowLayoutPanel_Options.Padding.Left + this.tabPage_Options.Margin.Left + this.tabPage_Options.Padding.Left + this.label_PowerSaver_WoL_ActiveDaysValue.Left;
            this.checkedListBox_PowerSaver_Days.BringToFront();
            // change BackColor of updated checkbox controls
            if (sender.GetType() == typeof(CheckBox))
            {
                ValidateCheckBoxColor((CheckBox)sender);
            }
            EnableTransmitResetButtons(sender);
        }

        private void checkBox_Desktop_CheckedChanged(object sender, EventArgs e)
        {
            // change BackColor of updated checkbox controls
            if (sender.GetType() == typeof(CheckBox))
            {
                ValidateCheckBoxColor((CheckBox)sender);
            }
            EnableTransmitResetButtons(sender);
        }

        private void checkBox_DefaultDarkenScreen_CheckedChanged(object sender, EventArgs e)
        {
            // The warning appears only for an enabled box that is now checked, so unchecking it,
            // or a change while it is disabled, gives no prompt.
            if (checkBox_DefaultDarkenScreen.Enabled && checkBox_DefaultDarkenScreen.CheckState == CheckState.Checked)
            {
                if (System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("WarningDefaultDarkenScreenText").Replace("\\n", Environment.NewLine), TranslatedResources.GetString("WarningDefaultDarkenScreenCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
                {
                    // Answering No clears the box again, so a refused change does not stay
                    // checked.
                    checkBox_DefaultDarkenScreen.Checked = false;
                }
            }

            if (sender.GetType() == typeof(CheckBox))
            {
                ValidateCheckBoxColor((CheckBox)sender);
            }
            EnableTransmitResetButtons(sender);
        }

        private void checkBox_SysTrayIcon_CheckedChanged(object sender, EventArgs e)
        {
            // GetClientData(sender, false) supplies the clients whose versions decide whether the
            // popup menu is allowed.
            List<ClientStrk> clients = this.GetClientData(sender, false);
            bool PopupMenuSupported = true; // (e.g. available clients within the HDGUARD version 8.1.0.1 or greater are supporting the popup menu)

            foreach (ClientStrk clientStrk in clients)
            {
                // A single client below 8101000 turns support off for the whole set; an empty list
                // leaves it true.
                if (clientStrk.Version < 8101000)
                {
                    PopupMenuSupported = false;
                    break;
                }
            }

            // change BackColor of updated checkbox controls
            if (sender.GetType() == typeof(CheckBox))
            {
                ValidateCheckBoxColor((CheckBox)sender);
            }


            //handle SysTrayForm status
            checkBox_SysTrayForm.Enabled = checkBox_SysTrayIcon.Checked;
            checkBox_popupmenu.Enabled = checkBox_SysTrayIcon.Checked && PopupMenuSupported;

            // Unchecking the tray icon also unchecks the tray form, while checking it again leaves
            // the tray form unchecked.
            checkBox_SysTrayForm.Checked = checkBox_SysTrayForm.Checked && checkBox_SysTrayIcon.Checked;
            // When any client lacks popup support, the popup box is forced checked and, through
            // the line above, disabled. Otherwise it keeps its state only while the tray icon is
            // checked.
            checkBox_popupmenu.Checked = !PopupMenuSupported || (checkBox_popupmenu.Checked && checkBox_SysTrayIcon.Checked);

            EnableTransmitResetButtons(sender);
        }

        /// <summary>
        /// Rebuilds the tree in client layout. All clients are added first, then a licence node for
        /// each gate namespace that has a matching signature; after that the last selection is
        /// restored and the room-view panels and timers are shut off.
        /// </summary>
        private void ToolStripMenuItem_License_Click(object sender, EventArgs e)
        {
            lock (hdmTreeView1)
            {
                this.ToolStripButton_LicenseView.DropDown.Close();
                this.hdmTreeView1.Showstate = TreeViewType.Clients;
                Clients rClients = Clients.GetInstance();
                lock (rClients.Clientlist)
                {
                    foreach (ClientStrk cStrk in rClients.Clientlist.Values)
                    {
                        this.hdmTreeView1.AddOrModifyClientNode(cStrk, this.mainOptions.MasterSerialMaxClients, this.mainOptions);
                    }
                }
                // Namespaces come from the gate client; only those that are keys in the signature
                // list become licence nodes.
                List<String> rNamespaces = HDMComDll.GetInstance(false).theGateClient.getNamespaces();
                Signatures rSigns = Signatures.GetInstance();
                List<SignatureStrk> rSignList = new List<SignatureStrk>();

                // The lock is taken on the Signatures singleton itself, not on its Signaturelist,
                // while the matching signatures are copied into a local list.
                lock (rSigns)
                {
                    foreach (String sNameSpace in rNamespaces)
                    {
                        SignatureStrk sStrk;

                        if (rSigns.Signaturelist.ContainsKey(sNameSpace))
                        {
                            if (rSigns.Signaturelist.TryGetValue(sNameSpace, out sStrk))
                            {
                                rSignList.Add(sStrk);
                            }
                        }
                    }
                }

                foreach (SignatureStrk sStrk in rSignList)
                {
                    // This runs inside the outer lock on the same tree view. Monitor locks are
                    // reentrant, so the same thread takes it again without blocking.
                    lock (this.hdmTreeView1)
                    {
                        this.hdmTreeView1.AddOrModifyLicenseNode(sStrk, this.mainOptions.MasterSerialMaxClients);
                    }
                    // Each licence is also added to the separate licence overview tree.
                    FormLicenseOverview.AddLicenseToLicenseOverviewTreeView(sStrk);
                }

                this.SelectLastSelectedTreeViewNode();
            }
            // not needed anymore because clients are displayed on seperate page 
            if (this.Timer_ShowRoomAlphaPanel.Enabled)
            {
                this.Timer_ShowRoomAlphaPanel.Enabled = false;
            }
            if (this.timer_ShowNotInstalled.Enabled)
            {
                this.timer_ShowNotInstalled.Enabled = false;
            }
            if (this.alphaPanel_RoomClientNotShown.Visible)
            {
                this.alphaPanel_RoomClientNotShown.Visible = false;
            }
            if (this.alphaPanel_NotInstalled.Visible)
            {
                this.alphaPanel_NotInstalled.Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the tree in room layout: room nodes, then client nodes, then a warning-icon
        /// pass per room. The icon pass comes last because it reads nodes and sub-room icons from
        /// the tree.
        /// </summary>
        private void ToolStripMenuItem_Rooms_Click(object sender, EventArgs e)
        {
            lock (hdmTreeView1)
            {
                this.hdmTreeView1.Showstate = TreeViewType.Rooms;
                Rooms rRooms = Rooms.GetInstance();
                Clients rClients;

                foreach (RoomStrk roomStrk in rRooms.Roomlist.Values)
                {
                    this.hdmTreeView1.AddOrModifyRoomNode(roomStrk);
                }

                rClients = Clients.GetInstance();
                lock (rClients.Clientlist)
                {
                    foreach (ClientStrk cStrk in rClients.Clientlist.Values)
                    {
                        this.hdmTreeView1.AddOrModifyClientNode(cStrk, this.mainOptions.MasterSerialMaxClients, this.mainOptions);
                    }
                }

                foreach (RoomStrk roomStrk in rRooms.Roomlist.Values)
                {
                    // Uses the UInt32 overload, which acts only while Showstate is Rooms. That is
                    // why Showstate is set at the top.
                    this.ValidateRoomClientWarningStatus(roomStrk.ID);
                }
                SelectLastSelectedTreeViewNode();
            }
            // The room alpha-panel timer runs only in room view; the not-installed panel and its
            // timer are shut off.
            if (!this.Timer_ShowRoomAlphaPanel.Enabled)
            {
                this.Timer_ShowRoomAlphaPanel.Enabled = true;
            }
            if (this.alphaPanel_NotInstalled.Visible)
            {
                this.alphaPanel_NotInstalled.Visible = false;
            }
            if (this.timer_ShowNotInstalled.Enabled)
            {
                this.timer_ShowNotInstalled.Enabled = false;
            }
        }

        /// <summary>
        /// The button's Tag holds the view to open, either as an int or as numeric text.
        /// </summary>
        private void ToolStripButton_LicenseView_ButtonClick(object sender, EventArgs e)
        {
            if (this.ToolStripButton_LicenseView.Tag != null)
            {
                int tabIndex = 0;

                if (this.ToolStripButton_LicenseView.Tag.GetType() == typeof(int))
                {
                    tabIndex = (int)this.ToolStripButton_LicenseView.Tag;
                }
                if (this.ToolStripButton_LicenseView.Tag.GetType() == typeof(String))
                {
                    try
                    {
                        // Text that is not a number throws and is ignored, which leaves tabIndex
                        // at 0.
                        tabIndex = Convert.ToInt32((String)this.ToolStripButton_LicenseView.Tag);
                    }
                    catch
                    {
                    }
                }

                // Example: a Tag of "2" opens the licence view and 1 opens the rooms view; 0 or
                // any other value does nothing.
                switch (tabIndex)
                {
                    case 1: // rooms
                        this.ToolStripMenuItem_Rooms_Click(this.ToolStripMenuItem_Rooms, new EventArgs());
                        break;
                    case 2: // licenses
                        this.ToolStripMenuItem_License_Click(this.ToolStripMenuItem_License, new EventArgs());
                        break;
                }
            }
        }

        private void hdguardModeCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // change HDGUARD mode of selected room
            if (sender.Equals(this.checkBox_HDGUARDTargetMode) && this.checkBox_HDGUARDTargetMode.Focused)
            {
                // The binding source must hold a single RoomStrk; any other data source writes
                // nothing.
                if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
                {
                    ((RoomStrk)this.roomStrkBindingSource.DataSource).HdguardMode = this.checkBox_HDGUARDTargetMode.Checked;
                    this.PutRoomData((RoomStrk)this.roomStrkBindingSource.DataSource);
                }
            }
        }

        /// <summary>
        /// The password field, its labels and every toolstrip function button need Teacher Console
        /// enabled and room editing switched on at the same time.
        /// </summary>
        private void teacherConsoleEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // deactivate all Teacher Console Fkt buttons when Teacher Console is disabled
            this.textBox_TeacherConsolePWD.Enabled = this.checkBox_TeacherConsoleEnabled.Checked && this.checkBox_PropertiesRoom_Edit.Checked;
            this.label_TeacherConsolePWD.Enabled = this.checkBox_TeacherConsoleEnabled.Checked && this.checkBox_PropertiesRoom_Edit.Checked;
            this.label_PropertiesRoom_Functions.Enabled = this.checkBox_TeacherConsoleEnabled.Checked && this.checkBox_PropertiesRoom_Edit.Checked;
            foreach (ToolStripItem ToolStripItem in this.toolStrip_PropertiesRoom.Items)
            {
                ToolStripItem.Enabled = this.checkBox_TeacherConsoleEnabled.Checked && this.checkBox_PropertiesRoom_Edit.Checked;
            }

            // update room
            // change TeacherConsoleMode of selected room
            if (sender.Equals(this.checkBox_TeacherConsoleEnabled) && this.checkBox_TeacherConsoleEnabled.Focused)
            {
                if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
                {
                    ((RoomStrk)this.roomStrkBindingSource.DataSource).TeacherConsoleEnabled = this.checkBox_TeacherConsoleEnabled.Checked;
                    this.PutRoomData((RoomStrk)this.roomStrkBindingSource.DataSource);
                }
            }
        }

        /// <summary>
        /// Edit-mode handler for the room properties panel: sets which room controls can be used
        /// and, on a focused change, stores ModifyEnabled on the room.
        /// </summary>
        private void checkBox2_CheckedChanged(object sender, EventArgs e)
        {
            // deactivate HDGUARD  mode radiobutton, Browse for picture and remove selected picture button when  Set maintenancemode is disabled
            bool RoomBackgroundPictureAvailable = false;
            bool LicenseSupportAndClientCountAvailable = false;

            // Both availability flags stay false when editing is off, so every dependent control
            // below ends up disabled.
            if (this.checkBox_PropertiesRoom_Edit.Checked)
            {
                if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
                {
                    // Asks the gate client for the room's ROOMIMAGE package; a non-null result
                    // means a background exists, which is what allows the delete button.
                    RoomBackgroundPictureAvailable = (HDMComDll.GetInstance(false).theGateClient.getPackage("ROOMIMAGE", HttpUtility.UrlEncode(((RoomStrk)this.roomStrkBindingSource.DataSource).ID.ToString())) != null);
                }

                // Example: a license string that is set but MasterSerialMaxClients of 0 gives
                // false, so Teacher Console cannot be enabled.
                LicenseSupportAndClientCountAvailable = !String.IsNullOrWhiteSpace(mainOptions.License) && mainOptions.MasterSerialMaxClients > 0;
            }

            this.checkBox_HDGUARDTargetMode.Enabled = this.checkBox_PropertiesRoom_Edit.Checked;
            this.button_PropertiesRoom_DeleteBackground.Enabled = this.checkBox_PropertiesRoom_Edit.Checked && RoomBackgroundPictureAvailable;
            this.button_PropertiesRoom_Background.Enabled = this.checkBox_PropertiesRoom_Edit.Checked;

            // handle Teacher Console appearance
            this.checkBox_TeacherConsoleEnabled.Enabled = this.checkBox_PropertiesRoom_Edit.Checked && LicenseSupportAndClientCountAvailable;

            // These controls repeat the Teacher Console rule but also require licence support,
            // unlike teacherConsoleEnabledCheckBox_CheckedChanged, which checks only the two
            // checkboxes.
            this.label_PropertiesRoom_Functions.Enabled = this.checkBox_PropertiesRoom_Edit.Checked && this.checkBox_TeacherConsoleEnabled.Checked && LicenseSupportAndClientCountAvailable;
            this.label_TeacherConsolePWD.Enabled = this.checkBox_PropertiesRoom_Edit.Checked && this.checkBox_TeacherConsoleEnabled.Checked && LicenseSupportAndClientCountAvailable;
            this.textBox_TeacherConsolePWD.Enabled = this.checkBox_PropertiesRoom_Edit.Checked && this.checkBox_TeacherConsoleEnabled.Checked && LicenseSupportAndClientCountAvailable;
            foreach (ToolStripItem ToolStripItem in this.toolStrip_PropertiesRoom.Items)
            {
                ToolStripItem.Enabled = this.checkBox_PropertiesRoom_Edit.Checked && LicenseSupportAndClientCountAvailable && this.checkBox_TeacherConsoleEnabled.Checked;
            }

            // update room
            // change ModifyEnabled of selected room
            if (sender.Equals(this.checkBox_PropertiesRoom_Edit) && this.checkBox_PropertiesRoom_Edit.Focused)
            {
                if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
                {
                    ((RoomStrk)this.roomStrkBindingSource.DataSource).ModifyEnabled = this.checkBox_PropertiesRoom_Edit.Checked;
                    this.PutRoomData((RoomStrk)this.roomStrkBindingSource.DataSource);
                }
            }
        }

        private void teacherConsolePWDTextBox_TextChanged(object sender, EventArgs e)
        {
            // change TeacherConsolePWD of selected room
            if (sender.Equals(this.textBox_TeacherConsolePWD) && this.textBox_TeacherConsolePWD.Focused)
            {
                textBox_TeacherConsolePWD.Tag = Environment.TickCount;
                this.Timer_TeacherConsolePWDChange.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the password only once at least 2000 ms have passed since the last keystroke.
        /// Example: keys at ticks 1000 and 1500, then timer ticks at 3000 (1500 elapsed, keep
        /// waiting) and 3500 (2000 elapsed, stop the timer and send).
        /// </summary>
        private void TeacherConsolePWDChangeTimer_Tick(object sender, EventArgs e)
        {
            if (this.textBox_TeacherConsolePWD.Tag != null && this.textBox_TeacherConsolePWD.Tag.GetType() == typeof(int))
            {
                if (Environment.TickCount - (int)this.textBox_TeacherConsolePWD.Tag >= 2000)
                {
                    // The timer is stopped before sending, so one pause sends the room once.
                    this.Timer_TeacherConsolePWDChange.Enabled = false;
                    if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
                    {
                        ((RoomStrk)this.roomStrkBindingSource.DataSource).TeacherConsolePWD = this.textBox_TeacherConsolePWD.Text;
                        this.PutRoomData((RoomStrk)this.roomStrkBindingSource.DataSource);
                    }
                }
            }
        }

        private void TeacherConsoleFkt_toolStripButton_Click(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripButton))
            {
                // Selected (Pressed under Mono, which clears Selected on the click) keeps
                // programmatic Checked changes from writing the room.
                if (((ToolStripButton)sender).Selected || ((ToolStripButton)sender).Pressed)
                {
                    if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
                    {
                        // Each toolstrip button maps to one availability flag on the room. A
                        // sender matching none of them sends the room unchanged.
                        if (sender == this.toolStripButton_PropertiesRoom_LockInternet)
                        {
                            ((RoomStrk)this.roomStrkBindingSource.DataSource).InternetLockAvailable = this.toolStripButton_PropertiesRoom_LockInternet.Checked;
                        }
                        else if (sender == this.toolStripButton_PropertiesRoom_LockUSB)
                        {
                            ((RoomStrk)this.roomStrkBindingSource.DataSource).USBBlockAvailable = this.toolStripButton_PropertiesRoom_LockUSB.Checked;
                        }
                        else if (sender == this.toolStripButton_PropertiesRoom_LockScreen)
                        {
                            ((RoomStrk)this.roomStrkBindingSource.DataSource).DarkenScreensAvailable = this.toolStripButton_PropertiesRoom_LockScreen.Checked;
                        }
                        else if (sender == this.toolStripButton_PropertiesRoom_WoL)
                        {
                            ((RoomStrk)this.roomStrkBindingSource.DataSource).WOLAvailable = this.toolStripButton_PropertiesRoom_WoL.Checked;
                        }
                        else if (sender == this.toolStripButton_PropertiesRoom_Shutdown)
                        {
                            ((RoomStrk)this.roomStrkBindingSource.DataSource).ShutdownAvailable = this.toolStripButton_PropertiesRoom_Shutdown.Checked;
                        }
                        else if (sender == this.toolStripButton_PropertiesRoom_LockAudio)
                        {
                            ((RoomStrk)this.roomStrkBindingSource.DataSource).MuteAudioAvailable = this.toolStripButton_PropertiesRoom_LockAudio.Checked;
                        }
                        else if (sender == this.toolStripButton_PropertiesRoom_LockPrinter)
                        {
                            ((RoomStrk)this.roomStrkBindingSource.DataSource).LockPrinterAvailable = this.toolStripButton_PropertiesRoom_LockPrinter.Checked;
                        }
                        this.PutRoomData((RoomStrk)this.roomStrkBindingSource.DataSource);
                    }
                }
            }
        }

        private void button6_Click(object sender, EventArgs e)
        {
            // The hint appears only outside the LargeIcon view, and the picker opens if the view
            // is LargeIcon or the user answers Yes.
            if (listView1.View == View.LargeIcon || System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("HintRoomBackgroundVisibilityText").Replace("\\n", Environment.NewLine), TranslatedResources.GetString("HintRoomBackgroundVisibilityCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
            {
                if (this.openFileDialog_RoomBackground.ShowDialog() == DialogResult.OK)
                {
                    if (File.Exists(this.openFileDialog_RoomBackground.FileName))
                    {
                        if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
                        {
                            try
                            {
                                // An unreadable or non-image file makes the Bitmap constructor
                                // throw, which lands in the error box below.
                                this.PutRoomImageData(((RoomStrk)this.roomStrkBindingSource.DataSource).ID, this.openFileDialog_RoomBackground.FileName);
                            }
                            catch
                            {
                                System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("ErrorInvalidRoomBackgroundImageText").Replace("\\n", Environment.NewLine), TranslatedResources.GetString("ErrorInvalidRoomBackgroundImageCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the room's background package if one exists; with no package, nothing happens.
        /// </summary>
        private void button5_Click(object sender, EventArgs e)
        {
            if (this.roomStrkBindingSource.DataSource != null && this.roomStrkBindingSource.DataSource.GetType() == typeof(RoomStrk))
            {
                GateClient hgClient = HDMComDll.GetInstance(false).theGateClient;
                GatePackage gPackage = hgClient.getPackage("ROOMIMAGE", System.Web.HttpUtility.UrlEncode(((RoomStrk)this.roomStrkBindingSource.DataSource).ID.ToString()));
                if (gPackage != null)
                    hgClient.delPackage(gPackage);
            }
        }

        /// <summary>
        /// Sends the whole room as version 1 under ROOM, named by the URL-encoded room ID, and
        /// marked as local.
        /// </summary>
        private void PutRoomData(RoomStrk inRoomStrk)
        {
            GateClient hgClient = HDMComDll.GetInstance(false).theGateClient;
            GatePackage gPackage = new GatePackage();
            gPackage.Version = 1;
            gPackage.Name = System.Web.HttpUtility.UrlEncode(inRoomStrk.ID.ToString());
            gPackage.Namespace = "ROOM";
            gPackage.Data = inRoomStrk.ConvertToByte();
            gPackage.isLocal = true;
            hgClient.putPackage(gPackage);
        }

        private void PutRoomImageData(UInt32 inRoomID, String inRoomImagePath)
        {
            // A room ID of 0, an empty or null path, or a missing file returns without sending
            // anything and without any error.
            if (inRoomID > 0 && inRoomImagePath != null && inRoomImagePath.Length > 0 && File.Exists(inRoomImagePath))
            {
                MemoryStream ms = new MemoryStream();
                Bitmap bmp = new Bitmap(inRoomImagePath);
                // scale image if needed
                int width = 0;
                int height = 0;
                if (bmp.Width > 1900)
                {
                    width = 1900;
                    // Example: 2400x2000 first becomes 1900 wide and round(2000*1900/2400) = 1583
                    // high. That is over 1200, so it becomes 1200 high and round(2400*1200/2000) =
                    // 1440 wide.
                    height = Convert.ToInt32(Math.Round((float)bmp.Height * ((float)1900 / bmp.Width)));
                    if (height > 1200)
                    {
                        height = 1200;
                        width = Convert.ToInt32(Math.Round((float)bmp.Width * ((float)1200 / bmp.Height)));
                    }
                }
                // Handles images within the width limit that are too tall. Example: 1000x1500
                // becomes 800x1200.
                if (height == 0 && bmp.Height > 1200)
                {
                    height = 1200;
                    width = Convert.ToInt32(Math.Round((float)bmp.Width * ((float)1200 / bmp.Height)));
                }
                if (height != 0)
                {
                    Bitmap newImage = new Bitmap(width, height);
                    Graphics gr = Graphics.FromImage(newImage);
                    gr.DrawImage(bmp, 0, 0, width, height);
                    bmp = newImage;
                }

                // JPEG for results larger than 1280x1024 in either dimension, PNG otherwise.
                // Example: 800x1200 is saved as JPEG because its height is over 1024, while
                // 1000x800 is saved as PNG.
                if (bmp.Width > 1280 || bmp.Height > 1024)
                {
                    bmp.Save(ms, ImageFormat.Jpeg);
                }
                else
                {
                    bmp.Save(ms, ImageFormat.Png);
                }

                Byte[] abImageData = ms.ToArray();
                GatePackage gPackage = new GatePackage();
                gPackage.Version = 1;
                gPackage.Name = HttpUtility.UrlEncode(inRoomID.ToString());
                gPackage.Namespace = "ROOMIMAGE";
                gPackage.Data =  abImageData;
                gPackage.isLocal = true;
                HDMComDll.GetInstance(false).theGateClient.putPackage(gPackage);
            }
        }

        /// <summary>
        /// Looks up the client's room in ClientInsideRoomList and re-checks that room; this applies
        /// only in room view and only to a known client.
        /// </summary>
        private void ValidateRoomClientWarningStatus(String inClientName)
        {
            if (this.hdmTreeView1.Showstate == TreeViewType.Rooms && inClientName != null)
            {
                Clients rClients = Clients.GetInstance();
                ClientRoomStrk rClientRoomStrk;

                if (rClients.ClientInsideRoomList.ContainsKey(inClientName) && rClients.ClientInsideRoomList.TryGetValue(inClientName, out rClientRoomStrk))
                {
                    this.ValidateRoomClientWarningStatus(rClientRoomStrk.RoomID);
                }
            }
        }

        private void ValidateRoomClientWarningStatus(ClientStrk inClientStrk)
        {
            this.ValidateRoomClientWarningStatus(inClientStrk.Name);
        }

        /// <summary>
        /// Sets a room's pin icon, with red taking priority over yellow and yellow over none.
        /// Sub-room icons are checked first, then the room's own clients if it is in HDGUARD mode.
        /// The result is then passed up to the parent rooms.
        /// </summary>
        private void ValidateRoomClientWarningStatus(UInt32 inRoomID)
        {
            if (inRoomID != 0 && this.hdmTreeView1.Showstate == TreeViewType.Rooms)
            {
                HDMRoomTreeNode hdmRoomTreeNode = this.hdmTreeView1.GetRoomNode(inRoomID);

                if (hdmRoomTreeNode != null && hdmRoomTreeNode.Data != null)
                {
                    String NewStateImageString = null; // by default no icon

                    // scan sub rooms for warning
                    foreach (RoomStrk roomStrk in Rooms.GetInstance().Roomlist.Values)
                    {
                        // A sub-room is matched by its ParentRoom referring to this node's Data
                        // object.
                        if (roomStrk.ParentRoom == hdmRoomTreeNode.Data)
                        {
                            HDMRoomTreeNode subHdmRoomTreeNode = this.hdmTreeView1.GetRoomNode(roomStrk.ID);
                            if (subHdmRoomTreeNode != null && subHdmRoomTreeNode.StateImageKey != null)
                            {
                                // Each colour has a plain key and a 256 key. Either one counts
                                // when reading a sub-room, and the key written is picked by
                                // OSUnit.Betriebssystem() >= 10.
                                if (subHdmRoomTreeNode.StateImageKey == "Pinyellow" || subHdmRoomTreeNode.StateImageKey == "Pinyellow256")
                                {
                                    if (NewStateImageString == null)
                                    {
                                        if (OSUnit.Betriebssystem() >= 10)
                                        {
                                            NewStateImageString = "Pinyellow";
                                        }
                                        else
                                        {
                                            NewStateImageString = "Pinyellow256";
                                        }
                                    }
                                }
                                if (subHdmRoomTreeNode.StateImageKey == "Pinred" || subHdmRoomTreeNode.StateImageKey == "Pinred256")
                                {
                                    // A red sub-room replaces any yellow result and ends the scan,
                                    // since nothing can outrank it.
                                    if (NewStateImageString == null || NewStateImageString == "Pinyellow" || NewStateImageString == "Pinyellow256")
                                    {
                                        if (OSUnit.Betriebssystem() >= 10)
                                        {
                                            NewStateImageString = "Pinred";
                                        }
                                        else
                                        {
                                            NewStateImageString = "Pinred256";
                                        }
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    // Clients are examined only for rooms in HDGUARD mode, and only when no red
                    // has been found yet.
                    if (hdmRoomTreeNode.Data.HdguardMode)
                        if (NewStateImageString != "Pinred" && NewStateImageString != "Pinred256")
                        {
                            Clients rClients = Clients.GetInstance();
                            // scan participant clients for warning
                            foreach (KeyValuePair<string, ClientRoomStrk> kvp in rClients.ClientInsideRoomList)
                            {
                                ClientStrk cStrk;
                                if (kvp.Value.RoomID == inRoomID && rClients.Clientlist.ContainsKey(kvp.Key) && rClients.Clientlist.TryGetValue(kvp.Key, out cStrk))
                                {
                                    // An offline client gives yellow only if nothing was set yet,
                                    // so a yellow that came from a sub-room stays as it is.
                                    if (!cStrk.Online && NewStateImageString == null)
                                    {
                                        if (OSUnit.Betriebssystem() >= 10)
                                        {
                                            NewStateImageString = "Pinyellow";
                                        }
                                        else
                                        {
                                            NewStateImageString = "Pinyellow256";
                                        }
                                    }
                                    // An online but inactive client gives red at once and ends the
                                    // scan.
                                    if (cStrk.Online && !cStrk.Active)
                                    {
                                        if (OSUnit.Betriebssystem() >= 10)
                                        {
                                            NewStateImageString = "Pinred"; break;
                                        }
                                        else
                                        {
                                            NewStateImageString = "Pinred256"; break;
                                        }
                                    }
                                }
                            }
                        }

                    // A null key clears any earlier icon when no warning was found.
                    hdmRoomTreeNode.StateImageKey = NewStateImageString;
                    
                    // The parent chain is re-evaluated through
                    // ValidateRoomClientWarningStatusRekursivUp, so ancestor rooms take on this
                    // room's new state.
                    if (hdmRoomTreeNode.Parent != null)
                    {
                        this.ValidateRoomClientWarningStatusRekursivUp(hdmRoomTreeNode.Parent);
                    }
                }
            }
        }
    }
}
