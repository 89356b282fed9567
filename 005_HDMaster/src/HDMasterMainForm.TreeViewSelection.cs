/*
 * Drives the main form's reaction to the tree view. Selecting a client, signature or room node
 * first disables the toolbar, panels and tab entries, then rebuilds the view for that node type.
 * For a client node, a chain of install, password and license checks decides between an HTML
 * notice in webBrowser1 and the tab control bound to the client. The Trigger methods read a
 * client's cached package from the gate client and hand it to OnPackageUpdateWork; for online
 * clients they also record a request in ActionWorkerList under its lock. Before a show-state
 * change the selected client is saved, and SelectLastSelectedTreeViewNode later selects it again
 * by name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Security.Principal;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using HDMShare;
using Timer = System.Timers.Timer;

namespace HDMaster
{
	public partial class HDMasterMainForm : Form
	{
        #region events
        /// <summary>
        /// Runs on every selection change and also re-enters itself after an incomplete signature
        /// has been completed. The node's runtime type picks one of three branches: client,
        /// signature or room. The blocks are separate ifs compared with exact type equality, so a
        /// subclass of these node types matches no branch and only the reset at the top takes
        /// effect.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Clears everything the previous selection may have enabled, so a branch only has to
            // switch on what applies to the new node. A null node leaves the form in this fully
            // disabled state.
            DisableToolStripButtons();
            DisablePanelEntries();
            DisableOptionsTabEntries();
            DisableUpdatePeriodsTabEntries();
            DisableUpdatePeriodsTabEntriesHdg8();
            DisableExtInfoTabEntries();
            DisableSoftwareDeploymentTabEntries();
            DisableClientWarnings();
            RemoveHDDLayout();

            if (e.Node != null)
            {
                // The language suffix names the subfolder under the startup path that holds the
                // localized HTML notice pages, as in StartupPath\<suffix>\html\offline.html.
                string language = mainOptions.GetLanguageSufix();

                if (e.Node.GetType() == typeof(HDMClientTreeNode))
                {
                    // client selected
                    // hide lis tview ...
                    tabControl1.Selecting -= tabControl1_Selecting;
                    // The Selecting handler is detached just above and reattached after the task
                    // tabs have been swapped, so the tab removals, inserts and SelectedTab changes
                    // below do not run that handler.
                    tabControl1.TabPages.Remove(tabPage_ListView);
                    listView1.BackgroundImage = null;

                    // enable the toolstripbuttons
                    EnableToolStripButtons(((HDMClientTreeNode)e.Node).Data);

                    showLegendEntry(((HDMClientTreeNode)e.Node).Data);

                    var clientStrk = ((HDMClientTreeNode)e.Node).Data;
                    // Records whether either task tab is showing before the swap, so the selection
                    // can move to whichever task tab replaces it. Otherwise removing the selected
                    // page would leave the control on a different tab.
                    var hDMTasksSelected =
                        (tabControl1.TabPages.Contains(tabPage_Tasks) && tabControl1.SelectedTab == tabPage_Tasks)
                        || (tabControl1.TabPages.Contains(tabPage_TasksHdg8) && tabControl1.SelectedTab == tabPage_TasksHdg8);


                    // Client versions at or above 8001000 get the Hdg8 task page and others get
                    // the older one. Both are inserted at index 2, so the task page keeps the same
                    // slot.
                    if (clientStrk.Version >= 8001000)
                    {
                        if (tabControl1.TabPages.Contains(tabPage_Tasks))
                            tabControl1.TabPages.Remove(tabPage_Tasks);

                        if (!tabControl1.TabPages.Contains(tabPage_TasksHdg8))
                            tabControl1.TabPages.Insert(2, tabPage_TasksHdg8);

                        if (hDMTasksSelected)
                            tabControl1.SelectedTab = tabPage_TasksHdg8;

                        // The three day pickers switch at 9001000. A client at 9000999 keeps the
                        // plain day combo boxes, while one at 9001000 shows the check-box combo
                        // boxes instead.
                        comboBox_HDG8_UP1_Days.Visible = clientStrk.Version < 9001000;
                        comboBox_HDG8_UP2_Days.Visible = clientStrk.Version < 9001000;
                        comboBox_HDG8_UP3_Days.Visible = clientStrk.Version < 9001000;
                        checkBoxComboBox_HDG8_UP1_Day.Visible = clientStrk.Version >= 9001000;
                        checkBoxComboBox_HDG8_UP2_Day.Visible = clientStrk.Version >= 9001000;
                        checkBoxComboBox_HDG8_UP3_Day.Visible = clientStrk.Version >= 9001000;
                    }
                    else
                    {
                        if (tabControl1.TabPages.Contains(tabPage_TasksHdg8))
                            tabControl1.TabPages.Remove(tabPage_TasksHdg8);

                        if (!tabControl1.TabPages.Contains(tabPage_Tasks))
                            tabControl1.TabPages.Insert(2, tabPage_Tasks);

                        if (hDMTasksSelected) tabControl1.SelectedTab = tabPage_Tasks;
                    }


                    // Logon settings are shown only for client versions below 9001000, the same
                    // threshold as the day pickers.
                    groupBox_Logon.Visible = clientStrk.Version < 9001000;

                    tabControl1.Selecting += tabControl1_Selecting;

                    // The checks below run in this order, and the first one that fails replaces
                    // the tab control with a notice page. Most of them show the offline page
                    // instead when the client is not online. A missing signature is treated as a
                    // client that is not installed.
                    if (clientStrk.Signature == null)
                    {
                        // client is not installed
                        tabControl1.Visible = false;

                        if (!clientStrk.Online)
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\offline.html"); }
                        else
                        {
                            webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\notinstalled.html");

                            // IP and MAC labels are filled only for an online, not-installed
                            // client. A MAC made of all zeros is skipped like an empty one.
                            if (!string.IsNullOrEmpty(clientStrk.Ip))
                            {
                                label14.Text = clientStrk.Ip;
                                label14.Enabled = true;
                            }
                            if (!string.IsNullOrEmpty(clientStrk.Mac) && clientStrk.Mac != "00-00-00-00-00-00")
                            {
                                label15.Text = clientStrk.Mac;
                                label15.Enabled = true;
                            }
                            panel_PropertiesClient.Visible = true;
                        }

                        webBrowser1.Visible = true;
                    }
                    else if (!CheckAndRequestKnownClientPassword(clientStrk, true))
                    {
                        // client password check failed
                        tabControl1.Visible = false;

                        if (!clientStrk.Online)
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\offline.html"); }
                        else
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\invalidpassword.html"); }

                        webBrowser1.Visible = true;
                    }
                    else if (clientStrk.Signature.Maxclients == 0)
                    {
                        // client trial license is in use
                        tabControl1.Visible = false;

                        if (!clientStrk.Online)
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\offline.html"); }
                        else
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\triallicense.html"); }

                        webBrowser1.Visible = true;
                    }
                    else if (!SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
                    {
                        // client master license is insufficient
                        tabControl1.Visible = false;

                        if (!clientStrk.Online)
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\offline.html"); }
                        else
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\insufficientmasterlicense.html"); }

                        webBrowser1.Visible = true;
                    }
                    else if (clientStrk.Signature.LicenseIsExpired)
                    {
                        // client time limited license key is expired
                        tabControl1.Visible = false;
                        // Unlike the other notices, the expired-key page is shown whether the
                        // client is online or not.
                        webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\timelimitedlicensekey.html");
                        webBrowser1.Visible = true;
                    }
                    else if (clientStrk.Version > 9000999 && !SharedFunctions.ValidateHDGUARDClientProductState(clientStrk.ProductState))
                    {
                        // client license state is not OK
                        tabControl1.Visible = false;

                        if (!clientStrk.Online)
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\offline.html"); }
                        else
                        {
                            switch (clientStrk.ProductState)
                            {
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.Unlicensed:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\notlicensed.html");
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.InActivateClient:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\clientlicensenotactivated.html");
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.NoClientsInsideLicense:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\noclientsinsidelicense.html");
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.WrongMajorVersion:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\wrongmajorversion.html"); // "Wrong major version."
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.ErrorCreateTypeKey:
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.DatModelNameMismatch:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\wronglicenseactivationdata.html"); // "Act. data / HW key mismatch"
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.CounterError:
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.LicenseExpired:
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.LicenseInvalid:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\wrongtime.html"); // "Licensed time counter mismatch."
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.TimedLicenseExpired:
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.TimedLicenseMissing:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\timelimitedlicensekey.html");
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.NoSignature:
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.InvalidSignature:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\invalidactivationdata.html");
                                    break;
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.InvalidHardware:
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.NotInitialized:
                                case (int)Hdgu_Product_State_Lib420.HdgLicenseState.TimeExpiredRestore:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\errorhardware.html"); // "Computer HW verification failed."
                                    break;
                                default:
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\invalidactivationdata.html");
                                    break;
							}
                        }

                        webBrowser1.Visible = true;
                    }
                    else if (!SharedFunctions.ClientIsLicensed(clientStrk, true))
                    {
                        // client license is not sufficient
                        tabControl1.Visible = false;

                        if (!clientStrk.Online)
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\offline.html"); }
                        else
                        { webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\insufficientclientlicense.html"); }

                        webBrowser1.Visible = true;
                    }
                    else
                    {
                        // Every check passed, so the client's own data is shown in the tabs and
                        // the notice browser is hidden.
                        EnableToolStripButtons(clientStrk);
                        showLegendEntry(clientStrk);
                        webBrowser1.Visible = false;

                        if (!tabControl1.Visible)
                        {
                            tabControl1.Visible = true;
                        }

                        // Resumes the bindings before resetting them, so the controls show the newly
                        // assigned client instead of the previous one (Mono pushes only on the reset).
                        clientStrkBindingSource.DataSource = clientStrk;
                        clientStrkBindingSource.ResumeBinding();
                        clientStrkBindingSource.ResetBindings(false);
                        // label77 shows the room name resolved for this client, and label4 shows
                        // the signature's formatted name.
                        label77.Text = GetClientsRoomShowName(clientStrk);
                        label77.Enabled = true;
                        label4.Text = clientStrk.Signature.FormatedName;
                        EnableClientPanelEntries();
                        ShowClientWarnings(clientStrk);

                        // Gezielte Ermittlung der erweiterten Client-Infos
                        byte triggerExtendedInfoNeeded = 0;
                        // The extended-info flag has three values. It is 0 when the client version
                        // is below 3007000, and 1 when the version is high enough and cached data
                        // is usable. It is 2 when the client is offline and its cached HDD
                        // protection package is missing, has a version below 1, cannot be parsed,
                        // or carries a nonzero return code.
                        if (clientStrk.Version >= 3007000)
                        {
                            triggerExtendedInfoNeeded = 1;
                            var gateClient = HDMComDll.GetInstance(false).theGateClient;
                            if (clientStrk.Online)
                            {
                                var extendedOnlineInfo =
                                    gateClient.getPackage(clientStrk.Signature.Name + "_EXTENDEDDATA",
                                        HttpUtility.UrlEncode(clientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ExtendedInfoOnline));

                                // For an online client without cached online info, the panels are
                                // set to a waiting state until the data arrives.
                                if (extendedOnlineInfo==null || extendedOnlineInfo.Version < 1)
                                { SettingWaitInformations(); }
                            }
                            else
                            {
                                var extendedOfflineInfo =
                                    gateClient.getPackage(clientStrk.Signature.Name + "_EXTENDEDDATA",
                                        HttpUtility.UrlEncode(clientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ExtendedInfoHDDProtection));

                                if (extendedOfflineInfo == null)
                                    triggerExtendedInfoNeeded = 2;
                                else if (extendedOfflineInfo.Version < 1)
                                    triggerExtendedInfoNeeded = 2;
                                else
                                {
                                    // Parsing the cached bytes may throw. Any exception is treated
                                    // the same way as a bad return code and sets the flag to 2.
                                    try
                                    {
                                        if (HDMComDll.ByteArrayToGateDataPackage(extendedOfflineInfo.Data).Header.ReturnCode != 0)
                                            triggerExtendedInfoNeeded = 2;
                                    }
                                    catch
                                    {
                                        triggerExtendedInfoNeeded = 2;
                                    }
                                }
                            }
                        }
                        // Abfrage für die jeweilig aktive Tab-Page
                        GetTabRelatedClientData(tabControl1.SelectedTab,  clientStrk);

                        // Options are fetched as well for clients below 9001000 even when the
                        // Options tab is not selected, so that tab already holds data for them.
                        if (tabControl1.SelectedTab != tabPage_Options && clientStrk.Version < 9001000)
                            GetTabRelatedClientData(tabPage_Options,  clientStrk);

                        // ggf die erweiterten Daten (interval, updateperiods, extDataKind) holen
                        // aber erst mal nur, wenn der Client nicht online ist...
                        // ...und er nicht HDG10 kann (ALL CLIENT UPDATE)
                        if (!clientStrk.Online || !clientStrk.HasActionHandler)
                        {
                            if (triggerExtendedInfoNeeded == 0 || triggerExtendedInfoNeeded == 2)
                            {
                                if (!clientStrk.Signature.HDGUARDdeploy)
                                {
                                    tabControl1.Visible = false;
                                    webBrowser1.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\offline.html");
                                    webBrowser1.Visible = true;
                                }
                            }
                        }
                    }
                }

                if (e.Node.GetType() == typeof(HDMSignatureTreeNode))
                {
                    webBrowser1.Visible = false;
                    // hide lis tview ...
                    listView1.BackgroundImage = null;
                    // The node itself is kept here, not its Data, because the incomplete-key path
                    // below passes the node to UnCompleteLicenseRequest.
                    var sigStrk = ((HDMSignatureTreeNode)e.Node);

                    // A signature counts as a complete license key unless all of these hold: its
                    // name has exactly five characters, it is neither of the two listed names, and
                    // it has no encrypted key. The same test, negated, appears in
                    // hdmTreeView1_BeforeExpand.
                    if (sigStrk.Data.Name.Length != 5 || sigStrk.Data.Name == "RTWNX" || sigStrk.Data.Name == "GSVBN" || sigStrk.Data.EncLicensekey.Length > 0)
                    {
                        //license key

                        webBrowser_Legend.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\legend\\license.html");

                        signatureStrkBindingSource.DataSource = sigStrk.Data;
                        signatureStrkBindingSource.ResetBindings(false);
                        signatureStrkBindingSource.ResumeBinding();

                        label_PropertiesSignatur_LicenseVersion.Visible = !string.IsNullOrWhiteSpace(sigStrk.Data.FormatedKeyRelease);
                        label_PropertiesSignatur_LicenseVersionValue.Visible = !string.IsNullOrWhiteSpace(sigStrk.Data.FormatedKeyRelease);
                        // The expired labels are hidden for the trial signature. For other
                        // signatures they show when the license has expired or when Maxclients is
                        // zero or less.
                        label_PropertiesSignatur_LicenseExpired.Visible = sigStrk.Data.Name != "HDGUARDTrial" && (sigStrk.Data.LicenseIsExpired || sigStrk.Data.Maxclients <= 0);
                        label_PropertiesSignatur_LicenseExpiredValue.Visible = sigStrk.Data.Name != "HDGUARDTrial" && (sigStrk.Data.LicenseIsExpired || sigStrk.Data.Maxclients <= 0);

                        panel_PropertiesSignatur.Visible = true;

                        //show selected node signature listview
                        ShowSignatureClients(sigStrk.Data);

                        // enable the toolstripbuttons
                        EnableToolStripButtons(sigStrk.Data);

                        //the listview is not exists ? add it!
                        if (!tabControl1.TabPages.Contains(tabPage_ListView))
                        {
                            //insert the tabpage at position 0
                            tabControl1.TabPages.Insert(0, tabPage_ListView);
                            // The list view tab is selected only when it had to be inserted, so an
                            // existing tab selection is kept.
                            tabControl1.SelectedTab = tabPage_ListView;
                        }

                        var hDMTasksSelected =
                        (tabControl1.TabPages.Contains(tabPage_Tasks) && tabControl1.SelectedTab == tabPage_Tasks)
                        || (tabControl1.TabPages.Contains(tabPage_TasksHdg8) && tabControl1.SelectedTab == tabPage_TasksHdg8);

                        // HDG8 oder HDG10
                        if (sigStrk.Data.KeyRelease >= 15)
                        {
                            if (tabControl1.TabPages.Contains(tabPage_Tasks))
                                tabControl1.TabPages.Remove(tabPage_Tasks);

                            if (!tabControl1.TabPages.Contains(tabPage_TasksHdg8))
                                tabControl1.TabPages.Insert(2, tabPage_TasksHdg8);

                            if (hDMTasksSelected)
                                tabControl1.SelectedTab = tabPage_TasksHdg8;

                            comboBox_HDG8_UP1_Days.Visible = sigStrk.Data.KeyRelease < 20;
                            comboBox_HDG8_UP2_Days.Visible = sigStrk.Data.KeyRelease < 20;
                            comboBox_HDG8_UP3_Days.Visible = sigStrk.Data.KeyRelease < 20;
                            checkBoxComboBox_HDG8_UP1_Day.Visible = sigStrk.Data.KeyRelease >= 20;
                            checkBoxComboBox_HDG8_UP2_Day.Visible = sigStrk.Data.KeyRelease >= 20;
                            checkBoxComboBox_HDG8_UP3_Day.Visible = sigStrk.Data.KeyRelease >= 20;
                        }
                        else
                        {
                            if (tabControl1.TabPages.Contains(tabPage_TasksHdg8))
                                tabControl1.TabPages.Remove(tabPage_TasksHdg8);

                            if (!tabControl1.TabPages.Contains(tabPage_Tasks))
                                tabControl1.TabPages.Insert(2, tabPage_Tasks);

                            if (hDMTasksSelected) tabControl1.SelectedTab = tabPage_Tasks;
                        }

                        tabControl1.Visible = true;

                        ShowLicenseWarnings(sigStrk.Data);

                        // The selected tab is filled with data for every available client under
                        // this signature, not for a single client.
                        GetTabRelatedClientData(tabControl1.SelectedTab, GetAllAvailableClients(sigStrk.Data));
                    }
                    else
                    {
                        tabControl1.Visible = false;

                        // An incomplete key opens the completion dialog. On success the client
                        // nodes are repainted and this handler runs again with the same arguments,
                        // so the now-completed signature is shown through the branch above.
                        if (UnCompleteLicenseRequest(sigStrk))
                        {
                            hdmTreeView1.RekursivRepaintClientNodes(mainOptions.MasterSerialMaxClients);
                            this.treeView1_AfterSelect(sender, e);
                        }
                    }
                }

                if (e.Node.GetType() == typeof(HDMRoomTreeNode))
                {
                    webBrowser1.Visible = false;
                    // hide list view ...
                    listView1.BackgroundImage = null;
                    // The node is cast once here; its Data feeds the room bindings, the toolbar
                    // states and the client list below.
                    var roomStrk = (HDMRoomTreeNode)e.Node;

                    webBrowser_Legend.Navigate("file:///" + Application.StartupPath + "\\" + language + "\\html\\legend\\room.html");

                    roomStrkBindingSource.DataSource = roomStrk.Data;
                    roomStrkBindingSource.ResetBindings(false);
                    roomStrkBindingSource.ResumeBinding();
                    // Rooms that cannot be modified get a disabled edit check box, and it is also
                    // unchecked so no edit mode is left active.
                    checkBox_PropertiesRoom_Edit.Enabled = roomStrk.Data.ModifyAble;

                    if (!checkBox_PropertiesRoom_Edit.Enabled)
                    {
                        checkBox_PropertiesRoom_Edit.Checked = false;
                    }

                    // The room toolbar buttons mirror the room's availability flags through their
                    // Checked state.
                    toolStripButton_PropertiesRoom_WoL.Checked = roomStrk.Data.WOLAvailable;
                    toolStripButton_PropertiesRoom_Shutdown.Checked = roomStrk.Data.ShutdownAvailable;
                    toolStripButton_PropertiesRoom_LockInternet.Checked = roomStrk.Data.InternetLockAvailable;
                    toolStripButton_PropertiesRoom_LockUSB.Checked = roomStrk.Data.USBBlockAvailable;
                    toolStripButton_PropertiesRoom_LockScreen.Checked = roomStrk.Data.DarkenScreensAvailable;
                    toolStripButton_PropertiesRoom_LockPrinter.Checked = roomStrk.Data.LockPrinterAvailable;
                    toolStripButton_PropertiesRoom_LockAudio.Checked = roomStrk.Data.MuteAudioAvailable;

                    panel_PropertiesRoom.Visible = true;

                    //the listview is not exists ? add it!
                    if (!tabControl1.TabPages.Contains(tabPage_ListView))
                    {
                        //insert the tabpage at position 0
                        tabControl1.TabPages.Insert(0, tabPage_ListView);
                        tabControl1.SelectedTab = tabPage_ListView;
                    }

                    //show selected node room listview
                    ShowRoomClients(roomStrk.Data);

                    // Options, HDD and task data are requested for all clients in the room in one
                    // pass after the list view has been filled.
                    var roomClientList = GetAllAvailableClients(roomStrk.Data);

                    TriggerGettingRoomAndLicenseOptionsData(roomClientList);
                    TriggerGettingRoomAndLicenseHDDData(roomClientList);
                    TriggerGettingRoomAndLicenseTaskData(roomClientList);

                    // enable the toolstripbuttons
                    EnableToolStripButtons(roomStrk.Data);

                    // The client positions are checked only when the tab control was hidden before
                    // this selection.
                    if (!tabControl1.Visible)
                    {
                        //show tabcontrol1
                        tabControl1.Visible = true;

                        VerifyRoomClientsPosition();
                    }
                }

                // #HD-190 Reset ListView Background
                ShowListViewDefaultBackground();

                // Keeps keyboard focus on the tree after panels, tabs and browsers have been
                // swapped during the selection.
                if (!hdmTreeView1.Focused)
                    hdmTreeView1.Focus();
            }
        }

        // #HD-682 expand Licensing Signature only when nodes were imported and modified
        private void hdmTreeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // cancel expanding Signatures with incomplete client-nodes
            if (e.Node.GetType() == typeof(HDMSignatureTreeNode))
            {
                // Only incomplete keys are affected, using the same five-character test as in
                // treeView1_AfterSelect. Complete signatures and all other node types expand
                // normally.
                HDMSignatureTreeNode signatureEntry = (HDMSignatureTreeNode)e.Node;

                // incomplete license Key entries
                if (signatureEntry.Data.Name.Length == 5 && signatureEntry.Data.Name != "RTWNX" && signatureEntry.Data.Name != "GSVBN" && signatureEntry.Data.EncLicensekey.Length == 0)
                {
                    // Signature selected expand afterLabelEdit allowed
                    if (hdmTreeView1.SelectedNode == signatureEntry)
                    {
                        // An already selected incomplete signature may expand only if the
                        // completion dialog succeeds. Cancelling the dialog cancels the expansion.
                        if (UnCompleteLicenseRequest(signatureEntry))
                        {
                            hdmTreeView1.RekursivRepaintClientNodes(mainOptions.MasterSerialMaxClients);
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                    else
                    {
                        // Signature was not selected, select instead...
                        e.Cancel = true;
                        // Selecting the node raises AfterSelect, which opens the completion dialog
                        // through the signature branch there. The expansion itself is cancelled.
                        hdmTreeView1.SelectedNode = e.Node;
                    }
                }
            }
        }

        /// <summary>
        /// Runs before the tree switches between views. A selected client is remembered so it can
        /// be selected again afterwards, and the form is disabled and its tabs and browser are
        /// hidden while the tree is rebuilt.
        /// </summary>
        private void hdmTreeView1_BeforeShowStateChange(object sender, EventArgs e)
        {
            // #HD-92 prepare client restoring
            if (hdmTreeView1.SelectedNode != null && hdmTreeView1.SelectedNode.GetType() == typeof(HDMClientTreeNode))
            {
                LastSelectedTreeViewNode = ((HDMClientTreeNode)hdmTreeView1.SelectedNode).Data;
            }

            DisableToolStripButtons();
            DisablePanelEntries();
            DisableOptionsTabEntries();
            DisableUpdatePeriodsTabEntries();
            DisableUpdatePeriodsTabEntriesHdg8();
            DisableExtInfoTabEntries();
            RemoveHDDLayout();

            tabControl1.Visible = false;
            webBrowser1.Visible = false;
        }

        // #HD-92 select last selected node now, looks like the selection is cleared in ShowStateChange
        private void SelectLastSelectedTreeViewNode()
        {
            // The client is looked up again by name because the tree may hold new node objects
            // after the view change. The stored value is cleared after one attempt, whether or not
            // a node was found.
            if (LastSelectedTreeViewNode != null)
            {
                TreeNode node = hdmTreeView1.GetClientNode(LastSelectedTreeViewNode.Name);
                if (node != null)
                {
                    hdmTreeView1.SelectedNode = node;
                }
                LastSelectedTreeViewNode = null;
            }
        }

        /// <summary>
        /// Copies Tag, tooltip text and image from the menu item of the current view to the view
        /// toggle button. Show states other than License and Room leave the button unchanged, but
        /// the two menu check marks are updated for every state.
        /// </summary>
        private void hdmTreeView1_ShowStateChanged(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItemPattern = null;

            switch (hdmTreeView1.Showstate)
            {
                case TreeViewType.License:
                    menuItemPattern = ToolStripMenuItem_License;
                    break;
                case TreeViewType.Room:
                    menuItemPattern = ToolStripMenuItem_Rooms;
                    break;
            }

            if (menuItemPattern != null)
            {
                ToolStripButton_LicenseView.Tag = menuItemPattern.Tag;
                ToolStripButton_LicenseView.Text = menuItemPattern.ToolTipText;
                ToolStripButton_LicenseView.Image = menuItemPattern.Image;
            }

            roomViewToolStripMenuItem.Checked = hdmTreeView1.Showstate == TreeViewType.Room;
            licenseViewToolStripMenuItem.Checked = hdmTreeView1.Showstate == TreeViewType.License;
        }

        private void hdmTreeView1_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // Label editing is switched off again after each edit, so it must be enabled
            // explicitly before the next one.
            hdmTreeView1.LabelEdit = false;

            // In Windows Forms a cancelled edit reports a null label. Renames are saved only for
            // room nodes other than the default room, and only when the new label is non-empty and
            // differs from the current show name.
            if (e.Label != null && e.Label.Length > 0 && 
                e.Node != null && e.Node.GetType() == typeof(HDMRoomTreeNode) && 
                ((HDMRoomTreeNode)e.Node).Data != null && ((HDMRoomTreeNode)e.Node).Data != HDMShare.Rooms.GetInstance().DefaultRoom &&
                e.Label != ((HDMRoomTreeNode)e.Node).Data.ShowName)
            {
                ((HDMRoomTreeNode)e.Node).Data.ShowName = e.Label;
                PutRoomData(((HDMRoomTreeNode)e.Node).Data);
            }
        }
        #endregion

        #region methods

        #region validate/update/request data
        // validate/update the client Note Status Icon
        private void ValidateClientNoteStatusIcon(string inClientName, ClientNoteListStrk inClientNoteList)
        {
            // Notes are present when idList has at least one entry and its first id is nonzero. A
            // node with no state key gets "Clientnote", and a yellow warning becomes
            // "ClientnoteAndUpdate". Without notes, "Clientnote" is cleared and
            // "ClientnoteAndUpdate" falls back to "yellowWarning256". Any other key stays
            // unchanged, and a client with no node is ignored.
            HDMClientTreeNode clientNode = hdmTreeView1.GetClientNode(inClientName);
            if (clientNode != null)
            {
                if (inClientNoteList.idList != null && inClientNoteList.idList.Count() > 0 && inClientNoteList.idList[0] != 0)
                {
                    if (string.IsNullOrWhiteSpace(clientNode.StateImageKey))
                    {
                        clientNode.StateImageKey = "Clientnote";
                    }
                    else if (clientNode.StateImageKey == "yellowWarning256" || clientNode.StateImageKey == "yellowWarning")
                    {
                        clientNode.StateImageKey = "ClientnoteAndUpdate"; // Keep Key in sync with "createHDMTree" - LocalVariable "imageListkeys" 
                    }
                }
                else
                {
                    if (clientNode.StateImageKey == "Clientnote")
                    {
                        clientNode.StateImageKey = string.Empty;
                    }
                    if (clientNode.StateImageKey == "ClientnoteAndUpdate")
                    {
                        clientNode.StateImageKey = "yellowWarning256"; // Keep Key in sync with "createHDMTree" - LocalVariable "imageListkeys" 
                    }
                }
            }
        }


        // #HD-682 nur wenn passende Ziel-Licence vorhanden ist, diesen nodes zuteilen!
        private bool UnCompleteLicenseRequest(HDMSignatureTreeNode inNode)
        {
            bool result = false;
            // The dialog asks for the missing key data for this signature name. The signature is
            // changed only when the dialog returns OK and the modification succeeds.
            var licenseRequestForm = new Client_CompleteLicenseKeyRequest_Form(mainOptions, false) { Signature = inNode.Data.Name };
            if (licenseRequestForm.ShowDialog() == DialogResult.OK)
            {
                if (inNode.Data.ModifyNullInitialisedSignature(licenseRequestForm.Licensekey, licenseRequestForm.LicenseMaxClients, licenseRequestForm.LicenseKeyRelease, licenseRequestForm.LicenseExpireDate, licenseRequestForm.HDG8SerStrk, licenseRequestForm.HDG9SerStrk))
                {
                    inNode.SyncSigDataAndLayout(mainOptions.MasterSerialMaxClients);
                    result = true;
                }
            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // after its values have been read.
            licenseRequestForm.Dispose();

            return result;
        }

        // client HDD Daten triggern
        private bool TriggerGettingHDDClientData(ClientStrk inClientStrk, bool inSendImmediately)
        {
            bool extendedInfoReceived;
            // Cached packages are looked up under the signature name plus "_EXTENDEDDATA", with an
            // id built from the URL-encoded client name, an underscore and the package kind
            // string. A package counts as present only from version 1 on.
            var gpData = HDMComDll.GetInstance().theGateClient.getPackage(inClientStrk.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inClientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ExtendedInfoHDDProtection));

            if (gpData != null && gpData.Version >= 1)
            {
                List<BelreVel.GatePackage> gpList = new List<BelreVel.GatePackage>();
                gpList.Add(gpData);

                // Cached data is processed right away, so the display is filled before any fresh
                // reply arrives. The return value reports only whether cached data was found, not
                // whether a request was sent.
                OnPackageUpdateWork(gpList);
                extendedInfoReceived = true;
            }
            else
                extendedInfoReceived = false;

            if (inClientStrk.Online)
            {
                //HDD-Daten triggern ...
                if (!inSendImmediately)
                {
                    // When not sending immediately, the request is recorded in ActionWorkerList,
                    // which holds one client per package kind. The existing entry is removed
                    // before adding, so the latest client wins and Add cannot throw on a duplicate
                    // key. ActionWorkerListTimer is reset on each change.
                    lock (ActionWorkerList)
                    {
                        ActionWorkerListTimer = DateTime.Now;
                        if (ActionWorkerList.ContainsKey(PackageKind.ExtendedInfoHDDProtection))
                        { ActionWorkerList.Remove(PackageKind.ExtendedInfoHDDProtection); }
                        ActionWorkerList.Add(PackageKind.ExtendedInfoHDDProtection,  inClientStrk);
                    }
                }
                else
                {
                    // When sending immediately, nothing is sent if VerifyActionPackage returns
                    // null. Otherwise the action is queued first and then sent with the password
                    // the user entered for this client.
                    var sPkt = SharedFunctions.VerifyActionPackage( inClientStrk.Name, inClientStrk.Signature.Name, true);
                    if (sPkt != null)
                    {
                        // Add action NOW cause sendAction may not trigger OnPackageSendReady(...)
                        FormActionQueueHandling.AddNewAction( inClientStrk, PackageKind.ExtendedInfoHDDProtection, ActionMode.Empty);
                        string tmpPassWord = Passwords.GetInstance().GetUserEnteredPassword( inClientStrk);
                        HDMComDll.GetInstance().theGateClient.sendAction(SharedFunctions.GetSimpleSendString(PackageKind.GetPackageKindString(PackageKind.ExtendedInfoHDDProtection), tmpPassWord), sPkt);
                    }
                }
            }

            return extendedInfoReceived;
        }

        // client license trigern
        private bool TriggerGettingLicenseDates( ClientStrk inClientStrk)
        {
            bool extendedInfoReceived;
            // Same pattern as the HDD data request, for the license dates package, but an online
            // client's request always goes through ActionWorkerList.
            var gpData = HDMComDll.GetInstance().theGateClient.getPackage(inClientStrk.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inClientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ExtendedInfoLicenseDates));

            if (gpData != null && gpData.Version >= 1)
            {
                List<BelreVel.GatePackage> gpList = new List<BelreVel.GatePackage>();
                gpList.Add(gpData);

                OnPackageUpdateWork(gpList);

                extendedInfoReceived = true;
            }
            else
                extendedInfoReceived = false;

            if (inClientStrk.Online)
            {
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;
                    if (ActionWorkerList.ContainsKey(PackageKind.ExtendedInfoLicenseDates))
                    { ActionWorkerList.Remove(PackageKind.ExtendedInfoLicenseDates); }
                    ActionWorkerList.Add(PackageKind.ExtendedInfoLicenseDates,  inClientStrk);
                }
            }

            return extendedInfoReceived;
        }

        // client note trigern
        private bool TriggerGettingClientNoteData( ClientStrk inClientData)
        {
            bool extendedInfoReceived;
            // Only the cached client note list is processed. No request is recorded, even for
            // online clients.
            var gpData = HDMComDll.GetInstance().theGateClient.getPackage(inClientData.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ClientNoteList));

            if (gpData != null && gpData.Version >= 1)
            {
                List<BelreVel.GatePackage> gpList = new List<BelreVel.GatePackage>();
                gpList.Add(gpData);

                OnPackageUpdateWork(gpList);

                extendedInfoReceived = true;
            }
            else
                extendedInfoReceived = false;

            return extendedInfoReceived;
        }

        // advanced client Infos trigern
        private bool TriggerGettingAdvancedData(ClientStrk inclientStrk)
        {
            bool extendedInfoReceived;
            // Same pattern for the online extended info package; an online client is recorded in
            // ActionWorkerList under that kind.
            var gpData = HDMComDll.GetInstance().theGateClient.getPackage(inclientStrk.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inclientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ExtendedInfoOnline));

            if (gpData != null && gpData.Version >= 1)
            {
                List<BelreVel.GatePackage> gpList = new List<BelreVel.GatePackage>();
                gpList.Add(gpData);

                OnPackageUpdateWork(gpList);

                extendedInfoReceived = true;
            }
            else
                extendedInfoReceived = false;

            if (inclientStrk.Online)
            {
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;
                    if (ActionWorkerList.ContainsKey(PackageKind.ExtendedInfoOnline))
                    { ActionWorkerList.Remove(PackageKind.ExtendedInfoOnline); }
                    ActionWorkerList.Add(PackageKind.ExtendedInfoOnline, inclientStrk);
                }
            }

            return extendedInfoReceived;
        }

        // extended client Infos trigern
        private void TriggerGettingExtendedInfo(ClientStrk inClientStrk, bool inExtendedInfoWithoutScreenshot = false)
        {
            // The offline extended info is always read. The foreground screenshot is read only for
            // clients at version 11001000 or above, and only when inExtendedInfoWithoutScreenshot
            // is false.
            var gateClient = HDMComDll.GetInstance().theGateClient;

            // client extended Info
            var extendedOfflineInfo = gateClient.getPackage(inClientStrk.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inClientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ExtendedInfoOffline));

            // Letztes Client-Foreground-View - Screenshot
            BelreVel.GatePackage screenShot = null;
            if (inClientStrk.Version >= 11001000 && !inExtendedInfoWithoutScreenshot)
            {
                screenShot = gateClient.getPackage(inClientStrk.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inClientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ClientForegroundViewBefore));
            }

            // list of packages with updates and requests added at the end of OnPackageUpdate
            List<BelreVel.GatePackage> packageList = new List<BelreVel.GatePackage>();
            if (extendedOfflineInfo != null && extendedOfflineInfo.Version >= 1)
            {
                packageList.Add(extendedOfflineInfo);
            }
            if (screenShot != null && screenShot.Version >= 1)
            {
                packageList.Add(screenShot);
            }
            // Both cached packages go into a single OnPackageUpdateWork call, which is skipped
            // when neither is present.
            if (packageList.Count > 0)
            {
                OnPackageUpdateWork(packageList);
            }

            if (inClientStrk.Online)
            {
                //Extended Info trigern ...
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;

                    if (ActionWorkerList.ContainsKey(PackageKind.ExtendedInfoOffline))
                    { ActionWorkerList.Remove(PackageKind.ExtendedInfoOffline); }
                    ActionWorkerList.Add(PackageKind.ExtendedInfoOffline, inClientStrk);

                    // The screenshot request uses the same version and flag condition as the
                    // cached read, so ActionWorkerList gets one or two entries for this client.
                    if (inClientStrk.Version >= 11001000 && !inExtendedInfoWithoutScreenshot)
                    {
                        if (ActionWorkerList.ContainsKey(PackageKind.ClientForegroundViewBefore))
                        { ActionWorkerList.Remove(PackageKind.ClientForegroundViewBefore); }
                        ActionWorkerList.Add(PackageKind.ClientForegroundViewBefore, inClientStrk);
                    }
                }
            }
        }

        // extended2 client Infos trigern
        private void TriggerGettingExtendedInfo2(ClientStrk inClientStrk)
        {
            // Same cache-then-request pattern for the second extended info package, with one entry
            // kept under that kind.
            var extendedInfo2 = HDMComDll.GetInstance().theGateClient.getPackage(inClientStrk.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inClientStrk.Name) + "_" + PackageKind.GetPackageKindString(PackageKind.ExtendedInfo2));

            // list of packages with updates and requests added at the end of OnPackageUpdate
            List<BelreVel.GatePackage> packageList = new List<BelreVel.GatePackage>();
            if (extendedInfo2 != null && extendedInfo2.Version >= 1)
            {
                packageList.Add(extendedInfo2);
                OnPackageUpdateWork(packageList);
            }
            if (inClientStrk.Online)
            {
                //Extended Info2 trigern ...
                lock (ActionWorkerList)
                {
                    ActionWorkerListTimer = DateTime.Now;
                    if (ActionWorkerList.ContainsKey(PackageKind.ExtendedInfo2))
                    { ActionWorkerList.Remove(PackageKind.ExtendedInfo2); }
                    ActionWorkerList.Add(PackageKind.ExtendedInfo2, inClientStrk);
                }
            }
        }
        #endregion validate/update/request data

        #endregion
    }
}
