/*
 * Resets the main form's property tabs to an empty, disabled state and fills small parts of the
 * properties area for the node selected in hdmTreeView1. The Disable… methods walk fixed
 * containers. They disable controls, clear values and Tags, undo the LightCoral marker colour on
 * fields, and then hide their "different values" labels. DisablePanelEntries clears the client
 * summary and pulls optional group boxes out of their flow panels. SetUsageProgressBarValues and
 * showLegendEntry fill the disk usage bar and choose a legend page for a client, and
 * webBrowser2_DocumentCompleted trims that page once it has loaded. Label and picture box handlers
 * move the tree selection or toggle splitter positions.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HDMaster
{
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// Clears the options tab so no values from a previous client remain. Only the direct
        /// children of flowLayoutPanel_Options are touched, plus the direct children of its
        /// GroupBox and Panel entries. A container nested deeper is disabled, but its own contents
        /// keep their values. Type checks use GetType() equality, so a control of a derived type
        /// matches none of the branches written for its base type; it is only disabled and has its
        /// Tag cleared.
        /// </summary>
        private void DisableOptionsTabEntries()
        {
            foreach (Control control in flowLayoutPanel_Options.Controls)
            {
                // Top-level Panels stay enabled, and only their children are disabled below. Every
                // other top-level control, GroupBoxes included, is disabled itself.
                if (control.GetType() != typeof(Panel))
                {
                    control.Enabled = false;
                }

                // Only GroupBox and Panel containers get their children reset; for any other
                // top-level control the disable above is all that happens.
                if (control.GetType() == typeof(GroupBox) || control.GetType() == typeof(Panel))
                {
                    foreach (Control groupPanelControl in control.Controls)
                    {
                        groupPanelControl.Enabled = false;
                        // Tag is cleared on every child, so any per-control value stored there is
                        // dropped by the reset.
                        if (groupPanelControl.Tag != null)
                        {
                            groupPanelControl.Tag = null;
                        }
                        if (groupPanelControl.GetType() == typeof(CheckBox))
                        {
                            ((CheckBox)groupPanelControl).Checked = false;
                            // The colour test reads the enclosing container, not the check box. A
                            // LightCoral fore colour on the GroupBox or Panel is set back to the
                            // default text colour whenever it holds a CheckBox; later passes find
                            // the default colour and do nothing.
                            if (control.ForeColor == Color.LightCoral)
                            {
                                control.ForeColor = SystemColors.ControlText;
                            }
                        }
                        if (groupPanelControl.GetType() == typeof(RadioButton))
                        {
                            ((RadioButton)groupPanelControl).Checked = false;
                        }
                        if (groupPanelControl.GetType() == typeof(DateTimePicker))
                        {
                            ((DateTimePicker)groupPanelControl).Value = DateTime.Now.Date;
                        }
                        // The selection is reset before the items are removed, which leaves the
                        // box empty with nothing selected. It must be refilled before anything can
                        // be picked again.
                        if (groupPanelControl.GetType() == typeof(ComboBox))
                        {
                            ((ComboBox)groupPanelControl).SelectedIndex = -1;
                            ((ComboBox)groupPanelControl).Items.Clear();
                            // Same container-level marker as for check boxes, here on the
                            // background, which is set back to the window colour.
                            if (control.BackColor == Color.LightCoral)
                            {
                                control.BackColor = SystemColors.Window;
                            }
                        }
                        if (groupPanelControl.GetType() == typeof(TextBox))
                        {
                            ((TextBox)groupPanelControl).Text = string.Empty;
                        }
                        // Blanks each item's text, drops the selection and sets VirtualListSize to
                        // 0, the size used when the list view runs in virtual mode.
                        if (groupPanelControl.GetType() == typeof(ListView))
                        {
                            foreach (ListViewItem lvi in ((ListView)groupPanelControl).Items)
                            {
                                lvi.Text = string.Empty;
                            }
                            if (groupPanelControl.BackColor == Color.LightCoral)
                            {
                                groupPanelControl.BackColor = SystemColors.Window;
                            }
                            ((ListView)groupPanelControl).SelectedItems.Clear();
                            ((ListView)groupPanelControl).VirtualListSize = 0;
                        }
                        // Unchecks every entry of the multi-select combo box. Its entries
                        // themselves are kept, unlike in the plain ComboBox branch above.
                        if (groupPanelControl.GetType() == typeof(PresentationControls.CheckBoxComboBox))
                        {
                            foreach (PresentationControls.CheckBoxComboBoxItem checkBoxComboBoxTag in ((PresentationControls.CheckBoxComboBox)groupPanelControl).CheckBoxItems)
                            {
                                checkBoxComboBoxTag.Checked = false;
                            }
                        }
                    }
                }
            }
            // The loop does not set Visible, so these indicator labels are hidden explicitly. The
            // day list's Tag is cleared here as well.
            label_PowerSaver_WoL_DifferentValues.Visible = false;
            label_PowerSaver_Shutdown_DifferentValues.Visible = false;
            label_Logon_HideUserName_DifferentValues.Visible = false;
            label_Logon_UserName_DifferentValues.Visible = false;
            checkedListBox_PowerSaver_Days.Tag = null;
        }

        /// <summary>
        /// Empties the extra-information tab: the screenshot is dropped, its buttons are disabled,
        /// and the inventory list is emptied and disabled.
        /// </summary>
        private void DisableExtInfoTabEntries()
        {
            pictureBox_Screenshot.Image = null;
            checkBox_ScreenshotSizeToFit.Enabled = false;
            button_ScreenshotRefresh.Enabled = false;
            button_ScreenshotSave.Enabled = false;
            listView_ClientInvertory.Enabled = false;
            listView_ClientInvertory.Items.Clear();
        }
        /// <summary>
        /// Puts the software deployment tab into its idle look. Every action icon is disabled and
        /// swapped for its gray image, the wait indicators are hidden, and both lists are disabled
        /// and emptied.
        /// </summary>
        private void DisableSoftwareDeploymentTabEntries()
        {
            pictureBox_Software_Installed_Uninstall.Enabled = false;
            pictureBox_Software_Installed_Info.Enabled = false;
            pictureBox_Software_Installed_DeleteHistory.Enabled = false;
            pictureBox_Software_Installed_ReportError.Enabled = false;
            pictureBox_Software_Pending_Add.Enabled = false;
            pictureBox_Software_Pending_Info.Enabled = false;
            pictureBox_Software_Pending_Delete.Enabled = false;
            pictureBox_Software_Pending_GetCurrentProgress.Enabled = false;

            pictureBox_Software_Installed_Uninstall.Image = Resource_NewIcons._20x20_Softwareverteilung_uninstall_gray;
            pictureBox_Software_Installed_Info.Image = Resource_NewIcons._20x20_Softwareverteilung_Info_gray;
            pictureBox_Software_Installed_DeleteHistory.Image = Resource_NewIcons._20x20_Softwareverteilung_Trash_gray;
            pictureBox_Software_Installed_ReportError.Image = Resource_NewIcons._20x20_Softwareverteilung_report_gray;
            pictureBox_Software_Pending_Add.Image = Resource_NewIcons._20x20_Softwareverteilung_Add_gray;
            pictureBox_Software_Pending_Info.Image = Resource_NewIcons._20x20_Softwareverteilung_Info_gray;
            pictureBox_Software_Pending_Delete.Image = Resource_NewIcons._20x20_Softwareverteilung_Trash_gray;
            pictureBox_Software_Pending_GetCurrentProgress.Image = Resource_NewIcons._20x20_Softwareverteilung_Refresh_gray;

            // Tag holds false on the two wait indicators, a flag reset together with their
            // visibility.
            pictureBox_Software_Pending_Wait.Tag = false;
            pictureBox_Software_Pending_Wait.Visible = false;
            pictureBox_Software_Completed_Wait.Tag = false;
            pictureBox_Software_Completed_Wait.Visible = false;

            label_Software_Installed.Enabled = false;
            label_Software_Pending.Enabled = false;

            listView_Software_Installed.Enabled = false;
            listView_Software_Pending.Enabled = false;
            listView_Software_Installed.Items.Clear();
            listView_Software_Pending.Items.Clear();

            // The Contains check removes the progress column only while it is part of the list.
            // Repeated calls therefore leave the column list unchanged.
            if (listView_Software_Pending.Columns.Contains(columnHeader_Software_Pending_CurrentProgress))
            {
                listView_Software_Pending.Columns.Remove(columnHeader_Software_Pending_CurrentProgress);
            }
        }

        /// <summary>
        /// Same idea as DisableOptionsTabEntries, but for panel8. Here every top-level control is
        /// disabled, Panels included, and top-level check boxes are also unchecked and lose their
        /// Tag.
        /// </summary>
        private void DisableUpdatePeriodsTabEntries()
        {
            foreach (Control control in panel8.Controls)
            {
                control.Enabled = false;
                if (control.GetType() == typeof(CheckBox))
                {
                    ((CheckBox)control).Checked = false;
                    if (((CheckBox)control).Tag != null)
                    {
                        ((CheckBox)control).Tag = null;
                    }
                    if (control.ForeColor == Color.LightCoral)
                    {
                        control.ForeColor = SystemColors.ControlText;
                    }
                }
                // GroupBox children are reset one level deep. ComboBoxes here only lose their
                // selection and keep their items, unlike on the options tab.
                if (control.GetType() == typeof(GroupBox))
                {
                    foreach (Control control1 in control.Controls)
                    {
                        control1.Enabled = false;
                        if (control1.Tag != null)
                        {
                            control1.Tag = null;
                        }
                        // The GroupBox's own colours are checked inside the child loop. A
                        // LightCoral marker on the box is therefore cleared only if the box has at
                        // least one child, and an empty box keeps its colour.
                        if (control.ForeColor == Color.LightCoral)
                        {
                            control.ForeColor = SystemColors.ControlText;
                        }
                        if (control.BackColor == Color.LightCoral)
                        {
                            control.BackColor = SystemColors.Window;
                        }
                        if (control1.GetType() == typeof(TextBox))
                        {
                            ((TextBox)control1).Text = "";
                        }
                        if (control1.GetType() == typeof(CheckBox))
                        {
                            ((CheckBox)control1).Checked = false;
                        }
                        if (control1.GetType() == typeof(ComboBox))
                        {
                            ((ComboBox)control1).SelectedIndex = -1;
                        }
                        if (control1.GetType() == typeof(RadioButton))
                        {
                            ((RadioButton)control1).Checked = false;
                        }
                    }
                }
            }

            // These labels are hidden explicitly, since the loop above never changes Visible.
            label61.Visible = false;
            label63.Visible = false;
            label66.Visible = false;
            label67.Visible = false;
            label68.Visible = false;
            label69.Visible = false;
            label70.Visible = false;
            label71.Visible = false;
            label72.Visible = false;
            label73.Visible = false;
            label74.Visible = false;
        }
        /// <summary>
        /// Variant for the panel_HDG8_UpdatePeriod layout. Besides what
        /// DisableUpdatePeriodsTabEntries does, it resets DateTimePickers to today at midnight and
        /// unchecks every CheckBoxComboBox entry.
        /// </summary>
        private void DisableUpdatePeriodsTabEntriesHdg8()
        {
            foreach (Control control in panel_HDG8_UpdatePeriod.Controls)
            {
                control.Enabled = false;
                if (control.GetType() == typeof(CheckBox))
                {
                    ((CheckBox)control).Checked = false;
                    if (((CheckBox)control).Tag != null)
                    {
                        ((CheckBox)control).Tag = null;
                    }
                    if (control.ForeColor == Color.LightCoral)
                    {
                        control.ForeColor = SystemColors.ControlText;
                    }
                }
                if (control.GetType() == typeof(GroupBox))
                {
                    // Unlike the panel8 variant, each GroupBox's own Tag is cleared too, not only
                    // its children's.
                    control.Tag = null;
                    foreach (Control control1 in control.Controls)
                    {
                        control1.Enabled = false;
                        if (control1.Tag != null)
                        {
                            control1.Tag = null;
                        }
                        if (control.ForeColor == Color.LightCoral)
                        {
                            control.ForeColor = SystemColors.ControlText;
                        }
                        if (control.BackColor == Color.LightCoral)
                        {
                            control.BackColor = SystemColors.Window;
                        }
                        if (control1.GetType() == typeof(TextBox))
                        {
                            ((TextBox)control1).Text = "";
                        }
                        if (control1.GetType() == typeof(CheckBox))
                        {
                            ((CheckBox)control1).Checked = false;
                        }
                        if (control1.GetType() == typeof(ComboBox))
                        {
                            ((ComboBox)control1).SelectedIndex = -1;
                        }
                        if (control1.GetType() == typeof(RadioButton))
                        {
                            ((RadioButton)control1).Checked = false;
                        }
                        // Builds midnight of the current day from the clock's year, month and day,
                        // the same value DateTime.Now.Date gives on the options tab.
                        if (control1.GetType() == typeof(DateTimePicker))
                        {
                            ((DateTimePicker)control1).Value = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, 0, 0, 0);
                        }
                        if (control1.GetType() == typeof(PresentationControls.CheckBoxComboBox))
                        {
                            foreach (PresentationControls.CheckBoxComboBoxItem entry in ((PresentationControls.CheckBoxComboBox)control1).CheckBoxItems)
                            {
                                entry.Checked = false;
                            }
                        }
                    }
                }
            }

            // Hides every "different values" indicator for the three update periods and the
            // account fields, plus the hint label. Each stays hidden until other code shows it
            // again.
            label_HDG8_UP1_Time_differentValues.Visible = false;
            label_HDG8_UP1_Restart_differentValues.Visible = false;
            label_HDG8_UP1_ExecuteCommandLine_differentValues.Visible = false;
            label_HDG8_UP2_Restart_differentValues.Visible = false;
            label_HDG8_UP2_Time_differentValues.Visible = false;
            label_HDG8_UP2_ExecuteCommandLine_differentValues.Visible = false;
            label_HDG8_UP3_Time_differentValues.Visible = false;
            label_HDG8_UP3_Restart_differentValues.Visible = false;
            label_HDG8_UP3_ExecuteCommandLine_differentValues.Visible = false;
            label_HDG8_UpdatePeriod_UserDomain_differentValue.Visible = false;
            label_HDG8_UpdatePeriod_differentValuesHint.Visible = false;
            label_HDG8_UpdatePeriod_AdminName_differentValue.Visible = false;
            label_HDG8_UpdatePeriod_UserName_differentValue.Visible = false;
            label_HDG8_UpdatePeriod_UserPWD_differentValue.Visible = false;
        }

        /// <summary>
        /// Shows the disk usage bar for an active client with nonzero usage; otherwise groupBox10
        /// is taken off flowLayoutPanel2. inOldPackage dims the colours and disables the group
        /// box's children, while the bar still shows the value.
        /// </summary>
        private void SetUsageProgressBarValues(HDMShare.ExHDDLayoutStrk inHDDLayout, bool inOldPackage, HDMShare.ClientStrk inClienStrk)
        {
            if (inClienStrk.Active && inHDDLayout.PercentUsage != 0)
            {
                // The cast binds before the division. PercentUsage is truncated to an integer and
                // then divided by 100 with integer division, so 4567 gives 45, 4567.9 also gives
                // 45, and any value from 1 to 99 gives 0 even though the zero check above passed.
                progressBar1.Value = (int)inHDDLayout.PercentUsage / 100;
                foreach(Control conrol in groupBox10.Controls)
                {
                    conrol.Enabled = !(inOldPackage);
                }

                // Colour bands: 0–50 green, 51–89 gold, 90 and above red. With inOldPackage the
                // muted DarkSeaGreen, Khaki and IndianRed are used instead. For example, a value
                // of 90 fails the < 90 test and turns red.
                if (progressBar1.Value <= 50)
                {
                    if (inOldPackage)
                    {
                        progressBar1.StartColor = Color.DarkSeaGreen;
                    }
                    else
                    {
                        progressBar1.StartColor = Color.Green;
                    }
                }
                else if (progressBar1.Value < 90)
                {
                    if (inOldPackage)
                    {
                        progressBar1.StartColor = Color.Khaki;
                    }
                    else
                    {
                        progressBar1.StartColor = Color.Gold;
                    }
                }
                else
                {
                    if (inOldPackage)
                    {
                        progressBar1.StartColor = Color.IndianRed;
                    }
                    else
                    {
                        progressBar1.StartColor = Color.Red;
                    }
                }
                // Setting EndColor to StartColor gives the bar one colour from start to end.
                progressBar1.EndColor = progressBar1.StartColor;
                // The positions below are computed after the texts are set, so they use the
                // labels' current widths. Both labels are right-aligned to the bar's right edge:
                // with the bar at Left 10 and Width 200, a label 40 wide gets Left 170.
                label99.Text = "(" + HDMShare.SWAPSizes.FormatDiskSize(inHDDLayout.ByteUsage) + ")";
                label100.Text = progressBar1.Value.ToString() + " %";
                label99.Left = progressBar1.Left + progressBar1.Width - label99.Width;
                label100.Left = progressBar1.Left + progressBar1.Width - label100.Width;
                // The Contains guard keeps the box from being added twice when the method runs
                // again.
                if (!flowLayoutPanel2.Controls.Contains(groupBox10))
                {
                    flowLayoutPanel2.Controls.Add(groupBox10);
                }
            }
            else
            {
                if (flowLayoutPanel2.Controls.Contains(groupBox10))
                {
                    flowLayoutPanel2.Controls.Remove(groupBox10);
                }
            }

            // Runs in both branches, so the panel layout follows whether the box was added, kept
            // or removed.
            ValidatePropertiesSizeAndScrollbars();
        }

        /// <summary>
        /// Double-click toggle for the lower panel of splitContainer4. If the splitter is within
        /// 170 pixels of the bottom, it moves to 340 pixels above the bottom; otherwise it moves to
        /// the full height. With a height of 800, a distance of 700 becomes 460, and 460 becomes
        /// 800.
        /// </summary>
        private void pictureBox2_DoubleClick(object sender, EventArgs e)
        {
            if (splitContainer4.SplitterDistance > splitContainer4.Size.Height - 170)
            {
                splitContainer4.SplitterDistance = splitContainer4.Size.Height - 340;
            }
            else
            {
                splitContainer4.SplitterDistance = splitContainer4.Size.Height;
            }
        }

        /// <summary>
        /// Makes label4 and the client properties panel usable again after DisablePanelEntries has
        /// hidden and disabled them.
        /// </summary>
        private void EnableClientPanelEntries()
        {
            label4.Enabled = true;
            panel_PropertiesClient.Visible = true;
        }

        /// <summary>
        /// Puts the translated "QueryInformation" text into label9, label10 and label12, three of
        /// the labels DisablePanelEntries sets to "Unknown".
        /// </summary>
        private void SettingWaitInformations()
        {
            this.label9.Text = TranslatedResources.GetString("QueryInformation");
            this.label10.Text = TranslatedResources.GetString("QueryInformation");
            this.label12.Text = TranslatedResources.GetString("QueryInformation");
        }

        /// <summary>
        /// Empties the properties area. The client, signature and room panels are hidden, and the
        /// summary labels show the translated "Unknown" and are disabled. The usage box and every
        /// client status group box are removed from their flow panels. Each removal is guarded by
        /// Contains, so the method works whether some, all or none of those boxes are currently
        /// shown.
        /// </summary>
        private void DisablePanelEntries()
        {
            // Suspending binding first stops clientStrkBindingSource from updating the bound
            // controls while they are reset here. Binding is still suspended when this method
            // returns.
            clientStrkBindingSource.SuspendBinding();
            panel_PropertiesClient.Visible = false;
            panel_PropertiesSignatur.Visible = false;
            panel_PropertiesRoom.Visible = false;

            this.label4.Text = TranslatedResources.GetString("Unknown");
            this.label4.Enabled = false;
            this.label77.Text = TranslatedResources.GetString("Unknown");
            this.label77.Enabled = false;
            this.label8.Text = TranslatedResources.GetString("Unknown");
            this.label8.Enabled = false;
            this.label9.Text = TranslatedResources.GetString("Unknown");
            this.label9.Enabled = false;
            this.label10.Text = TranslatedResources.GetString("Unknown");
            this.label10.Enabled = false;
            this.label12.Text = TranslatedResources.GetString("Unknown");
            this.label12.Enabled = false;
            this.label14.Text = TranslatedResources.GetString("Unknown");
            this.label14.Enabled = false;
            this.label15.Text = TranslatedResources.GetString("Unknown");
            this.label15.Enabled = false;

            if (flowLayoutPanel2.Controls.Contains(groupBox10))
            {
                flowLayoutPanel2.Controls.Remove(groupBox10);
            }

            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_Softwaretest))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_Softwaretest);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_Seminar))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_Seminar);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_UpdateAvailable))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_UpdateAvailable);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_UpdatePeriod))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_UpdatePeriod);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareActivationDone))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_SoftwareActivationDone);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareActivationExpired))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_SoftwareActivationExpired);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareActivationPending))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_SoftwareActivationPending);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_UnreadNotes))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_UnreadNotes);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_SoftwareDistributionRunning))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_SoftwareDistributionRunning);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_WindowsUpdateAvailable))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_WindowsUpdateAvailable);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_InstallUserWarning))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_InstallUserWarning);
            }
            if (flowLayoutPanel_StatusIcons.Controls.Contains(groupBox_PropertiesClientStatus_NoPasswordWarning))
            {
                flowLayoutPanel_StatusIcons.Controls.Remove(groupBox_PropertiesClientStatus_NoPasswordWarning);
            }
            // Layout is recomputed once, after all removals, rather than after each one.
            ValidatePropertiesSizeAndScrollbars();
        }

        /// <summary>
        /// Shared hover handler. label4, label77 and label60 get an underlined font on enter and
        /// the regular style back on leave, and any other sender is ignored. Each change creates a
        /// new Font from the label's current one.
        /// </summary>
        private void label4_MouseEnter(object sender, EventArgs e)
        {
            if (sender.Equals(label4) || sender.Equals(label77) || sender.Equals(label60))
            {
                ((Label)sender).Font = new Font(((Label)sender).Font, FontStyle.Underline);
            }
        }

        private void label4_MouseLeave(object sender, EventArgs e)
        {
            if (sender.Equals(label4) || sender.Equals(label77) || sender.Equals(label60))
            {
                ((Label)sender).Font = new Font(((Label)sender).Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// Click handler that moves the tree to a related node. If a room with a parent room is
        /// selected, the parent room is selected, whichever label was clicked. If a client is
        /// selected, label4 leads to the client's signature node and label77 to the room that holds
        /// the client.
        /// </summary>
        private void label4_Click(object sender, EventArgs e)
        {
            if (hdmTreeView1.SelectedNode != null)
            {
                if (hdmTreeView1.SelectedNode.GetType() == typeof(HDMRoomTreeNode))
                {
                    if (((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data != null)
                    {
                        if (((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data.ParentRoom != null)
                        {
                            hdmTreeView1.SelectedNode = hdmTreeView1.GetRoomNode(((HDMRoomTreeNode)hdmTreeView1.SelectedNode).Data.ParentRoom.ID);
                        }
                    }
                }
                // The type is read again from SelectedNode, which the room branch above may just
                // have changed, so this test sees the new selection.
                if (hdmTreeView1.SelectedNode.GetType() == typeof(HDMClientTreeNode))
                {
                    if (((HDMClientTreeNode)hdmTreeView1.SelectedNode).Data != null)
                    {
                        HDMShare.ClientStrk client = ((HDMClientTreeNode)hdmTreeView1.SelectedNode).Data;
                        if (sender.Equals(label4))
                        {
                            // Only a signature with a non-null, non-empty name is followed;
                            // otherwise the click does nothing.
                            if (client.Signature != null && client.Signature.Name != null && client.Signature.Name.Length > 0)
                            {
                                // The tree is switched to the license view through the menu
                                // handler before GetSignatureNode runs, so the lookup happens with
                                // the tree already in that state. The switch is skipped when that
                                // view is already shown.
                                if (hdmTreeView1.Showstate != HDMShare.TreeViewType.ttvtLicenses)
                                {
                                    this.ToolStripMenuItem_License_Click(ToolStripMenuItem_License, new EventArgs());
                                }
                                hdmTreeView1.SelectedNode = hdmTreeView1.GetSignatureNode(client.Signature.Name);
                            }
                        }
                        if (sender.Equals(label77))
                        {
                            HDMShare.Clients tmpClients = HDMShare.Clients.GetInstance();
                            uint roomId;
                            HDMShare.ClientRoomStrk tmpclientRoom;
                            // A client missing from ClientInsideRoomList, or mapped to null there,
                            // falls back to the default room's ID.
                            if (tmpClients.ClientInsideRoomList.ContainsKey(client.Name) && tmpClients.ClientInsideRoomList.TryGetValue(client.Name, out tmpclientRoom) && tmpclientRoom != null)
                            {
                                roomId = tmpclientRoom.RoomID;
                            }
                            else
                            {
                                roomId = HDMShare.Rooms.GetInstance().DefaultRoom.ID;
                            }
                            // Same order as for signatures: the room view is switched on first,
                            // and the room node is selected after that.
                            if (hdmTreeView1.Showstate != HDMShare.TreeViewType.ttvtRooms)
                            {
                                this.ToolStripMenuItem_Rooms_Click(ToolStripMenuItem_Rooms, new EventArgs());
                            }
                            hdmTreeView1.SelectedNode = hdmTreeView1.GetRoomNode(roomId);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same toggle as pictureBox2_DoubleClick, for splitContainer_Left, with a 75-pixel
        /// threshold and a 150-pixel open size. With a height of 600, a distance of 550 becomes
        /// 450, and 450 becomes 600.
        /// </summary>
        private void pictureBox1_DoubleClick(object sender, EventArgs e)
        {
            if (splitContainer_Left.SplitterDistance > splitContainer_Left.Size.Height - 75)
            {
                splitContainer_Left.SplitterDistance = splitContainer_Left.Size.Height - 150;
            }
            else
            {
                splitContainer_Left.SplitterDistance = splitContainer_Left.Size.Height;
            }
        }

        /// <summary>
        /// Loads one legend page for the client into webBrowser_Legend, from a subfolder of the
        /// application folder named by the language suffix. The checks run in order and the first
        /// match wins: offline, no signature, not licensed or not covered by the master license,
        /// missing software activation, unknown password. Only a client passing all of them gets
        /// one of four pages, chosen by Active and by whether it is the local machine.
        /// </summary>
        private void showLegendEntry(HDMShare.ClientStrk inClStrk)
        {
            string tmpSufix = mainOptions.GetLanguageSufix();
            if (inClStrk.Online == false)
            {
                webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\offline.html");
            }
            else if (inClStrk.Signature == null)
            {
                webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\withoutHDGUARD.html");
            }
            else if (!HDMShare.SharedFunctions.ClientIsLicensed(inClStrk, true) ||
                    !HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
            {
                // Either failing license check leads here. The master license check takes no
                // client argument and depends only on MasterSerialMaxClients, so when it fails,
                // every online client with a signature lands on this page.
                webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\notlicensed.html");
            }
            else if (inClStrk.Version >= 9001000 &&
                    inClStrk.ProductState <= 0)
            {
                // Applies only to clients whose Version is at or above 9001000 and whose
                // ProductState is zero or negative; clients with a lower Version skip this check.
                webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\nosoftwareactivation.html");
            }
            else if (!HDMShare.Passwords.GetInstance().CheckPasswordKnown(inClStrk))
            {
                webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\passwordprotected.html");
            }
            else
            {
                if (inClStrk.Active)
                {
                    // The name comparison ignores case, so a client whose name matches
                    // Environment.MachineName in any casing gets the local page.
                    if (string.Equals(inClStrk.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\localHDGUARDactive.html");
                    }
                    else
                    {
                        webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\HDGUARDactive.html");
                    }
                }
                else
                {
                    if (string.Equals(inClStrk.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
                    {
                        webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\localHDGUARDinactive.html");
                    }
                    else
                    {
                        webBrowser_Legend.Navigate("file:///" + Application.StartupPath + @"\" + tmpSufix + @"\html\legend\HDGUARDinactive.html");
                    }
                }
            }
        }

        /// <summary>
        /// Runs after a legend page has loaded. It removes elements from the page by id, according
        /// to the selected tree node's StateImageKey, so mainly the explanations for the shown
        /// state icon remain. Setting OuterHtml to an empty string takes an element out of the
        /// page, and each removal is skipped when the page lacks that element. Keys are compared
        /// case-sensitively with ==, and an unlisted key leaves the page as loaded.
        /// </summary>
        private void webBrowser2_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            if (hdmTreeView1.SelectedNode != null)
            {
                // With no state icon, the whole "stateicons" block is removed and the method
                // returns. If the page lacks that block, the checks below run instead, but none of
                // them matches an empty or null key.
                if (hdmTreeView1.SelectedNode.StateImageKey == null || hdmTreeView1.SelectedNode.StateImageKey.Length == 0)
                {
                    if (webBrowser_Legend.Document.All["stateicons"] != null)
                    {
                        webBrowser_Legend.Document.All["stateicons"].OuterHtml = "";
                        return;
                    }
                }
                // A red pin keeps the red explanation and drops the yellow one; the next block
                // does the reverse for a yellow pin. The 256 variants are handled like the plain
                // keys.
                if (hdmTreeView1.SelectedNode.StateImageKey == "Pinred" || hdmTreeView1.SelectedNode.StateImageKey == "Pinred256")
                {
                    if (webBrowser_Legend.Document.All["stateyellow"] != null)
                    {
                        webBrowser_Legend.Document.All["stateyellow"].OuterHtml = "";
                    }
                }
                if (hdmTreeView1.SelectedNode.StateImageKey == "Pinyellow" || hdmTreeView1.SelectedNode.StateImageKey == "Pinyellow256")
                {
                    if (webBrowser_Legend.Document.All["statered"] != null)
                    {
                        webBrowser_Legend.Document.All["statered"].OuterHtml = "";
                    }
                }
                // For NoActionHandler, the update, note and no-password entries are removed.
                if (hdmTreeView1.SelectedNode.StateImageKey == "NoActionHandler" || hdmTreeView1.SelectedNode.StateImageKey == "NoActionHandler256")
                {
                    if (webBrowser_Legend.Document.All["stateupdate"] != null)
                    {
                        webBrowser_Legend.Document.All["stateupdate"].OuterHtml = "";
                    }
                    if (webBrowser_Legend.Document.All["statenote"] != null)
                    {
                        webBrowser_Legend.Document.All["statenote"].OuterHtml = "";
                    }
                    if (webBrowser_Legend.Document.All["StateNoPWD"] != null)
                    {
                        webBrowser_Legend.Document.All["StateNoPWD"].OuterHtml = "";
                    }
                }
                // Warning keys drop the "statelost" entry. The note entry is dropped too, except
                // for ClientnoteAndUpdate, whose note stays. That key also reaches the next block,
                // whose second "statelost" removal is covered by the same null check.
                if (hdmTreeView1.SelectedNode.StateImageKey == "yellowWarning" || hdmTreeView1.SelectedNode.StateImageKey == "yellowWarning256" || hdmTreeView1.SelectedNode.StateImageKey == "ClientnoteAndUpdate")
                {
                    if (webBrowser_Legend.Document.All["statelost"] != null)
                    {
                        webBrowser_Legend.Document.All["statelost"].OuterHtml = "";
                    }
                    if (hdmTreeView1.SelectedNode.StateImageKey != "ClientnoteAndUpdate")
                    {
                        if (webBrowser_Legend.Document.All["statenote"] != null)
                        {
                            webBrowser_Legend.Document.All["statenote"].OuterHtml = "";
                        }
                    }
                }
                if (hdmTreeView1.SelectedNode.StateImageKey == "Clientnote" || hdmTreeView1.SelectedNode.StateImageKey == "ClientnoteAndUpdate")
                {
                    if (webBrowser_Legend.Document.All["statelost"] != null)
                    {
                        webBrowser_Legend.Document.All["statelost"].OuterHtml = "";
                    }
                }
                // A client showing the no-password icon keeps its no-password explanation and
                // loses only the "statelost" entry.
                if (hdmTreeView1.SelectedNode.StateImageKey == "StateNoPWD")
                {
                    if (webBrowser_Legend.Document.All["statelost"] != null)
                    {
                        webBrowser_Legend.Document.All["statelost"].OuterHtml = "";
                    }
                }
            }
        }
    }
}
