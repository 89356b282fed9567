/*
 * Fills the main form's client detail panels with data reported by a client, either for a single
 * client node or merged across a group of clients. Each handler first asks ClientStillShowing
 * whether the named entry is still on screen and gets its ClientStrk plus a flag telling whether
 * it is a single client node, and does nothing otherwise. Two overloads render the hardware/OS
 * inventory list, one from a managed structure and one from a structure of fixed-size byte
 * buffers. Other handlers fill the IP and URL internet-lock exclusion lists and the USB-block and
 * darken-screen teacher-console states. For a group, MakeCheckState merges one client's flag at a
 * time into a tri-state value, and each control's Tag holds the state merged so far.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using HDMShare;
using static HDMShare.ClassHDMComDLL;
using System.Collections.Generic;
using System.Management;
using System.Data;
using System.Drawing;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Runtime.Remoting.Messaging;
using System.Security.Principal;
using System.Net.NetworkInformation;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Newtonsoft.Json.Linq;

namespace HDMaster
{
    public partial class HDMasterMainForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Rebuilds the inventory list view from a managed extended-info structure. Nothing happens
        /// unless ClientStillShowing returns true for inName, so a reply for an entry that is no
        /// longer displayed is dropped.
        /// </summary>
        private void CheckClientStillShowAndShowExtInfo(string inName, ExtendedInfoStrk inExtInfo, bool inOldPackage)
        {
            ClientStrk LClientData = null;
            bool LIsClientNode;
            if (ClientStillShowing(inName, out LClientData, out LIsClientNode))
            {
                // When inOldPackage is true, the screenshot and inventory controls are disabled
                // but the list is still filled, so the data stays visible yet cannot be used.
                pictureBox_Screenshot.Enabled = !inOldPackage;
                listView_ClientInvertory.Enabled = !inOldPackage;
                button_ScreenshotRefresh.Enabled = !inOldPackage;
                button_ScreenshotSave.Enabled = !inOldPackage;
                checkBox_ScreenshotSizeToFit.Enabled = !inOldPackage;
                // The list is cleared first, so every call replaces all rows rather than
                // appending; row order is fixed by the sequence of Add calls below.
                listView_ClientInvertory.Items.Clear();
                ListViewItem LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUVendor"));
                LItem.SubItems.Add(inExtInfo.CPUVendor);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUName"));
                LItem.SubItems.Add(inExtInfo.CPUName);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUCoreCount"));
                LItem.SubItems.Add(inExtInfo.CPUCores.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUFreq"));
                LItem.SubItems.Add(inExtInfo.CPUFreq.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoTotalRAM"));
                LItem.SubItems.Add(inExtInfo.TotalRAM.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoOSVer"));
                LItem.SubItems.Add(inExtInfo.OSVersion);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoOSSP"));
                LItem.SubItems.Add(inExtInfo.ServicePackLevel.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoInstallDate"));
                // The install date cell stays empty unless a date strictly between
                // DateTime.MinValue and DateTime.MaxValue is present, so either boundary value
                // shows as blank.
                string LValue = string.Empty;
                try
                {
                    // Any exception thrown while formatting is swallowed by the empty catch, which
                    // also leaves the cell empty.
                    if (inExtInfo.OSInstallDate < DateTime.MaxValue && inExtInfo.OSInstallDate > DateTime.MinValue)
                    {
                        LValue = inExtInfo.OSInstallDate.ToLongDateString();
                    }
                }
                catch
                {
                }
                LItem.SubItems.Add(LValue);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoGCName"));
                LItem.SubItems.Add(inExtInfo.GCName);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoGCRes"));
                // Resolution is shown as "X x Y", for example 1920 and 1080 give "1920 x 1080".
                LItem.SubItems.Add(inExtInfo.GCXResolution.ToString() + " x " + inExtInfo.GCYResolution.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoMBName"));
                LItem.SubItems.Add(inExtInfo.MBName);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoPrinters"));
                LItem.SubItems.Add(inExtInfo.Printers);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoDomain"));
                LItem.SubItems.Add(inExtInfo.Domain);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoIPs"));
                LItem.SubItems.Add(inExtInfo.IPs);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoMACs"));
                LItem.SubItems.Add(inExtInfo.MACs);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoDHCPServer"));
                LItem.SubItems.Add(inExtInfo.DHCPServer);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoDHCP"));
                LItem.SubItems.Add(inExtInfo.DHCP.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoGateway"));
                LItem.SubItems.Add(inExtInfo.Gateway);
                listView_ClientInvertory.Items.Add(LItem);
            }
        }

        /// <summary>
        /// Same row layout as the overload above, but the text fields arrive as fixed-length byte
        /// arrays and the install date as a 64-bit file time, so each value is decoded before
        /// display.
        /// </summary>
        private void CheckClientStillShowAndShowExtInfo(string inName, HDMShare.ClassHDMComDLL.tHDG9ExtendedInfoStrk inExtInfo, bool inOldPackage)
        {
            ClientStrk LClientData = null;
            bool LIsClientNode;
            if (ClientStillShowing(inName, out LClientData, out LIsClientNode))
            {
                pictureBox_Screenshot.Enabled = !inOldPackage;
                listView_ClientInvertory.Enabled = !inOldPackage;
                button_ScreenshotRefresh.Enabled = !inOldPackage;
                button_ScreenshotSave.Enabled = !inOldPackage;
                checkBox_ScreenshotSizeToFit.Enabled = !inOldPackage;
                listView_ClientInvertory.Items.Clear();
                ListViewItem LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUVendor"));
                // Decodes exactly 24 bytes with Encoding.Default and trims trailing NUL padding,
                // so the array must hold at least that many bytes or GetString throws; each buffer
                // below follows the same pattern with its own fixed length.
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.CPUVendor,0,24).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUName"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.CPUName, 0, 64).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUCoreCount"));
                LItem.SubItems.Add(inExtInfo.CPUCores.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoCPUFreq"));
                LItem.SubItems.Add(inExtInfo.CPUFreq.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoTotalRAM"));
                LItem.SubItems.Add(inExtInfo.TotalRAM.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoOSVer"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.OSCaption, 0, 64).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoOSSP"));
                LItem.SubItems.Add(inExtInfo.ServicePackLevel.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoInstallDate"));
                string LValue = string.Empty;
                try
                {
                    // A file time of 0 or less, or one not below the file time of
                    // DateTime.MaxValue, is treated as absent and leaves the cell empty.
                    if (inExtInfo.OSInstallDate < DateTime.MaxValue.ToFileTime() && inExtInfo.OSInstallDate > 0)
                    {
                        // DateTime.FromFileTime converts the value to local time before it is
                        // formatted as a long date.
                        LValue = DateTime.FromFileTime(inExtInfo.OSInstallDate).ToLongDateString();
                    }
                }
                catch
                {
                }
                LItem.SubItems.Add(LValue);
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoGCName"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.GCCaption, 0, 64).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoGCRes"));
                LItem.SubItems.Add(inExtInfo.GCXResolution.ToString() + " x " + inExtInfo.GCYResolution.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoMBName"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.MBName, 0, 32).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoPrinters"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.Printers, 0, 255).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoDomain"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.Domain, 0, 48).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoIPs"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.IPs, 0, 255).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoMACs"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.MACs, 0, 64).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoDHCPServer"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.DHCPServer, 0, 48).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoDHCP"));
                LItem.SubItems.Add(inExtInfo.DHCP.ToString());
                listView_ClientInvertory.Items.Add(LItem);
                LItem = new ListViewItem(TranslatedResources.GetString("ExtInfoGateway"));
                LItem.SubItems.Add(Encoding.Default.GetString(inExtInfo.Gateway, 0, 48).TrimEnd('\0'));
                listView_ClientInvertory.Items.Add(LItem);
            }
        }

        /// <summary>
        /// Shows the IPv4 and IPv6 internet-lock exclusion entries of a client or group. Both
        /// inputs are comma-separated strings, and the controls are enabled only when the client's
        /// version, online state and flags allow editing.
        /// </summary>
        private void CheckClientStillShowAndShowLockInternetExclusionInfo(string inName, string inIPv4Value, string inIPv6Value, bool inOldPackage)
        {
            ClientStrk LClientData = null;
            bool LIsClientNode;
            if (ClientStillShowing(inName, out LClientData, out LIsClientNode))
            {
                // An offline client is handled like an old package, which keeps the edit controls
                // below from being enabled.
                inOldPackage = inOldPackage || !LClientData.Online;
                // Update Listview from value to make shure that both representations are equal
                if (!inOldPackage && LIsClientNode)
                {
                    // For a single online client the lists kept in the list views' Tag properties
                    // are emptied and then synced, so the view rebuilt below matches exactly what
                    // this client reported.
                    ValidateLockInternetExclusionListsExists();
                    ((List<string>)listView_LockInternetExclusion_IPv4.Tag).Clear();
                    ((List<string>)listView_LockInternetExclusion_IPv6.Tag).Clear();
                    SyncListViewAndValueList();
                }
                string[] LIPv4Items = inIPv4Value.Split(new char[] { ',' });
                string[] LIPv6Items = inIPv6Value.Split(new char[] { ',' });
                // For a group, the list views turn light coral when this client's entries differ
                // from those already shown, marking that the group's clients disagree.
                if (!LIsClientNode && !LockInternetExclusionAreEqual(new List<string>(LIPv4Items), new List<string>(LIPv6Items)))
                {
                    listView_LockInternetExclusion_IPv4.BackColor = System.Drawing.Color.LightCoral;
                    listView_LockInternetExclusion_IPv6.BackColor = System.Drawing.Color.LightCoral;
                }
                // Entries are added with false as the second argument, and IPv4 and IPv6 pieces go
                // through the same AddIPAddressToLockInternetExclusionListView call.
                foreach (string LEntry in LIPv4Items)
                {
                    if (!string.IsNullOrWhiteSpace(LEntry))
                    {
                        AddIPAddressToLockInternetExclusionListView(LEntry, false);
                    }
                }
                foreach (string LEntry in LIPv6Items)
                {
                    if (!string.IsNullOrWhiteSpace(LEntry))
                    {
                        AddIPAddressToLockInternetExclusionListView(LEntry, false);
                    }
                }
                // Only one of the two exclusion group boxes is shown: this handler hides the
                // URL-based HDG11 box and shows the IP-based one.
                if (groupBox_LockInternetExclusionHDG11.Visible)
                {
                    groupBox_LockInternetExclusionHDG11.Visible = false;
                }
                if (!groupBox_LockInternetExclusion.Visible)
                {
                    groupBox_LockInternetExclusion.Visible = true;
                }
                // Controls are only ever enabled here, never disabled. Editing needs version
                // 8101000 or later and a current package, plus either an inactive client or
                // version 9001000 or later, and INiSinstalled must be false.
                if (LClientData.Version >= 8101000 && !inOldPackage)
                {
                    if (!LClientData.Active || LClientData.Version >= 9001000)
                    {
                        if (!LClientData.INiSinstalled)
                        {
                            textBox_LockInternetExclusion_Value.Enabled = true;
                            listView_LockInternetExclusion_IPv4.Enabled = true;
                            listView_LockInternetExclusion_IPv6.Enabled = true;
                            groupBox_LockInternetExclusion.Enabled = true;
                            label_LockInternetExclusion_Hint.Enabled = true;
                            label_LockInternetExclusion.Enabled = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// URL-based counterpart of the IP exclusion handler, taking an already-split list instead
        /// of comma-separated strings and filling the HDG11 list view.
        /// </summary>
        private void CheckClientStillShowAndShowLockInternetExclusionHDG11Info(string inName, List<string> inURLList, bool inOldPackage)
        {
            ClientStrk LClientData = null;
            bool LIsClientNode;
            if (ClientStillShowing(inName, out LClientData, out LIsClientNode))
            {
                // An offline client counts as an old package, so the edit controls stay as they
                // are.
                inOldPackage = inOldPackage || !LClientData.Online;
                // Update Listview from value to make shure that both representations are equal
                if (!inOldPackage && LIsClientNode)
                {
                    ValidateLockInternetExclusionListsExists();
                    ((List<string>)listView_LockInternetExclusionHDG11.Tag).Clear();
                    SyncListViewAndValueList();
                }
                // For a group, a list that differs from what is already shown colors the view
                // light coral to mark disagreement.
                if (!LIsClientNode && !LockInternetExclusionAreEqual(inURLList))
                {
                    listView_LockInternetExclusionHDG11.BackColor = System.Drawing.Color.LightCoral;
                }
                // Blank or whitespace-only URLs are skipped; the rest are added with false as the
                // second argument.
                foreach (string LEntry in inURLList)
                {
                    if (!string.IsNullOrWhiteSpace(LEntry))
                    {
                        AddURLToLockInternetExclusionListView(LEntry, false);
                    }
                }
                // Swaps visibility so the HDG11 URL box is shown and the IP-based box is hidden.
                if (groupBox_LockInternetExclusion.Visible)
                {
                    groupBox_LockInternetExclusion.Visible = false;
                }
                if (!groupBox_LockInternetExclusionHDG11.Visible)
                {
                    groupBox_LockInternetExclusionHDG11.Visible = true;
                }
                // Needs version 11001000 or later and a current package, and unlike the IP variant
                // it needs both an inactive client and INiSinstalled false, with no newer-version
                // exception.
                if (LClientData.Version >= 11001000 && !inOldPackage)
                {
                    if (!LClientData.Active && !LClientData.INiSinstalled)
                    {
                        textBox_LockInternetExclusionHDG11.Enabled = true;
                        listView_LockInternetExclusionHDG11.Enabled = true;
                        groupBox_LockInternetExclusionHDG11.Enabled = true;
                        label_LockInternetExclusionHDG11.Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Merges one boolean into a tri-state check value. With inInitWithCheckTwo the boolean
        /// alone sets the result, which starts the merge. Otherwise the result is Checked only if
        /// inCheckOne is Checked and inCheckTwo is true, Unchecked only if inCheckOne is Unchecked
        /// and inCheckTwo is false, and Indeterminate in every other case. Example: merging true,
        /// true, false gives Checked, Checked, then Indeterminate, and any later value stays
        /// Indeterminate.
        /// </summary>
        private CheckState MakeCheckState(CheckState inCheckOne, bool inCheckTwo, bool inInitWithCheckTwo)
        {
            CheckState LResult = CheckState.Indeterminate;
            if (inInitWithCheckTwo)
            {
                if (inCheckTwo)
                {
                    LResult = CheckState.Checked;
                }
                else
                {
                    LResult = CheckState.Unchecked;
                }
            }
            else
            {
                // An Indeterminate inCheckOne matches neither branch, so the default Indeterminate
                // is returned.
                if (inCheckOne == CheckState.Checked)
                {
                    if (inCheckTwo)
                    {
                        LResult = CheckState.Checked;
                    }
                }
                else if (inCheckOne == CheckState.Unchecked)
                {
                    if (!inCheckTwo)
                    {
                        LResult = CheckState.Unchecked;
                    }
                }
            }

            return LResult;
        }

        /// <summary>
        /// Shows the USB-block current and default states. Single clients reporting version 9001000
        /// or later are skipped here, as the existing comment notes, because
        /// CheckClientStillShowAndSetTeacherConsoleData sets their defaults.
        /// </summary>
        private void CheckClientStillShowAndShowUSBBlockData(string inName, HDMShare.tTeacherConsoleConfigStrk inTCCStrk, bool inOldPackage)
        {
            ClientStrk LClientData = null;
            bool LIsClientNode;
            if (ClientStillShowing(inName, out LClientData, out LIsClientNode))
            {
                if (!LIsClientNode || LClientData.Version < 9001000) // ignored from HDG v9.1
                {
                    // An offline client is handled like an old package, which decides the enable
                    // branch below.
                    inOldPackage = inOldPackage || !LClientData.Online;
                    // A single client's modes are copied directly, and any mode other than
                    // USB_MODE.Off counts as checked.
                    if (LIsClientNode)
                    {
                        toolStripButton_BlockUSB.Checked = (inTCCStrk.CurrentMode != USB_MODE.Off);
                        checkBox_DefaultUSBBlock.Checked = (inTCCStrk.DefaultMode != USB_MODE.Off);
                    }
                    else
                    {
                        // For a group, a null Tag marks the first client merged, so its value
                        // starts the state; later clients are merged against the state already
                        // shown.
                        toolStripButton_BlockUSB.CheckState = MakeCheckState(toolStripButton_BlockUSB.CheckState, inTCCStrk.CurrentMode != USB_MODE.Off, toolStripButton_BlockUSB.Tag == null);
                        checkBox_DefaultUSBBlock.CheckState = MakeCheckState(checkBox_DefaultUSBBlock.CheckState, inTCCStrk.DefaultMode != USB_MODE.Off, checkBox_DefaultUSBBlock.Tag == null);
                    }
                    // Storing the resulting state in Tag makes it non-null, so the next client in
                    // the group is merged instead of overwriting.
                    toolStripButton_BlockUSB.Tag = toolStripButton_BlockUSB.CheckState;
                    checkBox_DefaultUSBBlock.Tag = checkBox_DefaultUSBBlock.CheckState;
                    // The default checkbox and its group box are enabled only for version 7001000
                    // or later with a current package, and only when the client is inactive or at
                    // version 9001000 or later.
                    if (LClientData.Version >= 7001000 && !inOldPackage && (!LClientData.Active || LClientData.Version >= 9001000))
                    {
                        checkBox_DefaultUSBBlock.Enabled = true;
                        groupBox_TeacherConsoleDefaults.Enabled = true;
                    }
                    else
                    {
                        // Otherwise the group box stays enabled only if another default checkbox
                        // is already enabled, so this handler does not disable a box that another
                        // handler enabled.
                        groupBox_TeacherConsoleDefaults.Enabled = checkBox_DefaultDarkenScreen.Enabled || checkBox_DefaultInternetLock.Enabled;
                    }
                    // The hint label always follows the group box's enabled state.
                    label_TeacherConsoleDefaults_Hint.Enabled = groupBox_TeacherConsoleDefaults.Enabled;
                }
            }
        }

        /// <summary>
        /// Sets the five teacher-console default checkboxes from a client at version 9001000 or
        /// later; older clients are left to the per-feature handlers such as the USB and
        /// darken-screen ones. It checks the tree selection directly instead of calling
        /// ClientStillShowing.
        /// </summary>
        private void CheckClientStillShowAndSetTeacherConsoleData(HDMShare.ClientStrk inClientData)
        {
            if (inClientData.Version >= 9001000)
            {
                HDMClientTreeNode LClientNode = hdmTreeView1.GetClientNode(inClientData.Name);
                // If this client's own node is the selected node, its values are copied directly;
                // otherwise the client is treated as one member of a selected group and merged.
                if (LClientNode != null && hdmTreeView1.SelectedNode != null && LClientNode == hdmTreeView1.SelectedNode)
                {
                    checkBox_DefaultDarkenScreen.Checked = inClientData.TeacherConsole_DefaultDarkenScreen;
                    checkBox_DefaultUSBBlock.Checked = (inClientData.TeacherConsole_DefaultUSBBlockMode != USB_MODE.Off);
                    checkBox_DefaultInternetLock.Checked = inClientData.TeacherConsole_DefaultLockInternet;
                    checkBox_DefaultLockPrinter.Checked = inClientData.TeacherConsole_DefaultDisablePrinter;
                    checkBox_DefaultMuteAudio.Checked = inClientData.TeacherConsole_DefaultMuteAudio;
                }
                else
                {
                    // Each checkbox is merged on its own, and a null Tag starts its merge with
                    // this client's value.
                    checkBox_DefaultDarkenScreen.CheckState = MakeCheckState(checkBox_DefaultDarkenScreen.CheckState, inClientData.TeacherConsole_DefaultDarkenScreen, checkBox_DefaultDarkenScreen.Tag == null);
                    checkBox_DefaultUSBBlock.CheckState = MakeCheckState(checkBox_DefaultUSBBlock.CheckState, inClientData.TeacherConsole_DefaultUSBBlockMode != USB_MODE.Off, checkBox_DefaultUSBBlock.Tag == null);
                    checkBox_DefaultInternetLock.CheckState = MakeCheckState(checkBox_DefaultInternetLock.CheckState, inClientData.TeacherConsole_DefaultLockInternet, checkBox_DefaultInternetLock.Tag == null);
                    checkBox_DefaultLockPrinter.CheckState = MakeCheckState(checkBox_DefaultLockPrinter.CheckState, inClientData.TeacherConsole_DefaultDisablePrinter, checkBox_DefaultLockPrinter.Tag == null);
                    checkBox_DefaultMuteAudio.CheckState = MakeCheckState(checkBox_DefaultMuteAudio.CheckState, inClientData.TeacherConsole_DefaultMuteAudio, checkBox_DefaultMuteAudio.Tag == null);
                }
                // The merged states go into Tag so the next client in the group merges against
                // them.
                checkBox_DefaultDarkenScreen.Tag = checkBox_DefaultDarkenScreen.CheckState;
                checkBox_DefaultUSBBlock.Tag = checkBox_DefaultUSBBlock.CheckState;
                checkBox_DefaultInternetLock.Tag = checkBox_DefaultInternetLock.CheckState;
                checkBox_DefaultLockPrinter.Tag = checkBox_DefaultLockPrinter.CheckState;
                checkBox_DefaultMuteAudio.Tag = checkBox_DefaultMuteAudio.CheckState;
                // Checkboxes and the group box are only enabled here, for an online client; for an
                // offline client they keep whatever state they had.
                if (inClientData.Online)
                {
                    checkBox_DefaultInternetLock.Enabled = true;
                    checkBox_DefaultDarkenScreen.Enabled = true;
                    checkBox_DefaultUSBBlock.Enabled = true;
                    checkBox_DefaultLockPrinter.Enabled = true;
                    checkBox_DefaultMuteAudio.Enabled = true;
                    groupBox_TeacherConsoleDefaults.Enabled = true;
                }
                // The hint label follows the group box, including when an offline client left it
                // as it was.
                label_TeacherConsoleDefaults_Hint.Enabled = groupBox_TeacherConsoleDefaults.Enabled;
            }
        }

        /// <summary>
        /// Darken-screen counterpart of the USB-block handler, with the same version gate,
        /// Tag-based group merge and enable rules, applied to the darken-screen button and default
        /// checkbox.
        /// </summary>
        private void CheckClientStillShowAndShowDarkenScreenData(string inName, HDMShare.tTeacherConsoleConfigStrk inTCCStrk, bool inOldPackage)
        {
            ClientStrk LClientData = null;
            bool LIsClientNode;
            if (ClientStillShowing(inName, out LClientData, out LIsClientNode))
            {
                if (!LIsClientNode || LClientData.Version < 9001000) // ignored from HDG v9.1
                {
                    // An offline client is treated as an old package, so the default checkbox
                    // stays as it is.
                    inOldPackage = inOldPackage || !LClientData.Online;
                    if (LIsClientNode)
                    {
                        // Any mode other than USB_MODE.Off is shown as checked, for both the
                        // current and the default value.
                        toolStripButton_DarkenScreen.Checked = (inTCCStrk.CurrentMode != USB_MODE.Off);
                        checkBox_DefaultDarkenScreen.Checked = (inTCCStrk.DefaultMode != USB_MODE.Off);
                    }
                    else
                    {
                        // For a group, a null Tag starts the merge with this client; later clients
                        // merge into the tri-state value.
                        toolStripButton_DarkenScreen.CheckState = MakeCheckState(toolStripButton_DarkenScreen.CheckState, inTCCStrk.CurrentMode != USB_MODE.Off, toolStripButton_DarkenScreen.Tag == null);
                        checkBox_DefaultDarkenScreen.CheckState = MakeCheckState(checkBox_DefaultDarkenScreen.CheckState, inTCCStrk.DefaultMode != USB_MODE.Off, checkBox_DefaultDarkenScreen.Tag == null);
                    }
                    // Saving the state in Tag keeps the merge going for the next client in the
                    // group.
                    toolStripButton_DarkenScreen.Tag = toolStripButton_DarkenScreen.CheckState;
                    checkBox_DefaultDarkenScreen.Tag = checkBox_DefaultDarkenScreen.CheckState;
                    // Enabling needs version 7001000 or later, a current package, and either an
                    // inactive client or version 9001000 or later.
                    if (LClientData.Version >= 7001000 && !inOldPackage && (!LClientData.Active || LClientData.Version >= 9001000))
                    {
                        checkBox_DefaultDarkenScreen.Enabled = true;
                        groupBox_TeacherConsoleDefaults.Enabled = true;
                    }
                    else
                    {
                        // Otherwise the group box stays enabled only when the internet-lock or USB
                        // default checkbox is enabled.
                        groupBox_TeacherConsoleDefaults.Enabled = checkBox_DefaultInternetLock.Enabled || checkBox_DefaultUSBBlock.Enabled;
                    }
                    label_TeacherConsoleDefaults_Hint.Enabled = groupBox_TeacherConsoleDefaults.Enabled;
                }
            }
        }
    }
}
