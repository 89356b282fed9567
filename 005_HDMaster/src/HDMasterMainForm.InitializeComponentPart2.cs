/*
 * Suspends layout, then builds and wires the tree, list, menu and options controls.
 */
using HDMaster.Properties;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HDMaster;

public partial class HDMasterMainForm : Form
{
    private void InitializeComponentPart2()
    {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(HDMasterMainForm));

        splitContainer_Left.Panel1.SuspendLayout();
        splitContainer_Left.Panel2.SuspendLayout();
        splitContainer_Left.SuspendLayout();
        panel_Legend.SuspendLayout();
        panel_LegendHeader.SuspendLayout();
        ((ISupportInitialize)pictureBox_Legend).BeginInit();
        ((ISupportInitialize)splitContainer4).BeginInit();
        splitContainer4.Panel1.SuspendLayout();
        splitContainer4.Panel2.SuspendLayout();
        splitContainer4.SuspendLayout();
        panel_Properties.SuspendLayout();
        panel_PropertiesSignatur.SuspendLayout();
        ((ISupportInitialize)signatureStrkBindingSource).BeginInit();
        panel_PropertiesClient.SuspendLayout();
        flowLayoutPanel_StatusIcons.SuspendLayout();
        groupBox_PropertiesClientStatus_WindowsUpdateAvailable.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_WindowsUpdateAvailable).BeginInit();
        groupBox_PropertiesClientStatus_Softwaretest.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_Softwaretest).BeginInit();
        groupBox_PropertiesClientStatus_Seminar.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_Seminar).BeginInit();
        groupBox_PropertiesClientStatus_UpdateAvailable.SuspendLayout();
        ((ISupportInitialize)pictureBox__PropertiesClientStatus_UpdateAvailable).BeginInit();
        groupBox_PropertiesClientStatus_UpdatePeriod.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_UpdatePeriod).BeginInit();
        groupBox_PropertiesClientStatus_SoftwareActivationDone.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_SoftwareActivationDone).BeginInit();
        groupBox_PropertiesClientStatus_SoftwareActivationPending.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_SoftwareActivationPending).BeginInit();
        groupBox_PropertiesClientStatus_SoftwareActivationExpired.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_SoftwareActivationExpired).BeginInit();
        groupBox_PropertiesClientStatus_UnreadNotes.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_UnreadNotes).BeginInit();
        groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks).BeginInit();
        groupBox_PropertiesClientStatus_SoftwareDistributionRunning.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_SoftwareDistributionRunning).BeginInit();
        groupBox_PropertiesClientStatus_InstallUserWarning.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_InstallUserWarning).BeginInit();
        groupBox_PropertiesClientStatus_NoPasswordWarning.SuspendLayout();
        ((ISupportInitialize)pictureBox_PropertiesClientStatus_NoPasswordWarning).BeginInit();
        flowLayoutPanel2.SuspendLayout();
        groupBox9.SuspendLayout();
        ((ISupportInitialize)clientStrkBindingSource).BeginInit();
        ((ISupportInitialize)advInfoBindingSource).BeginInit();
        groupBox10.SuspendLayout();
        panel_PropertiesRoom.SuspendLayout();
        groupBox_PropertiesRoom.SuspendLayout();
        toolStrip_PropertiesRoom.SuspendLayout();
        ((ISupportInitialize)roomStrkBindingSource).BeginInit();
        panel_PropertiesHeader.SuspendLayout();
        ((ISupportInitialize)pictureBox_Properties).BeginInit();
        contextMenuStrip_ListViewViewModi.SuspendLayout();
        menuStrip1.SuspendLayout();
        statusStrip1.SuspendLayout();
        panel_GateConnectionState.SuspendLayout();
        ((ISupportInitialize)pictureBox_remote).BeginInit();
        ((ISupportInitialize)pictureBox_local).BeginInit();
        flowLayoutPanel_AlphaPanels.SuspendLayout();
        SuspendLayout();

        toolStripContainer2.ContentPanel.Controls.Add(pictureBox_search);
        toolStripContainer2.ContentPanel.Controls.Add(hdmTreeView1);
        componentResourceManager.ApplyResources(toolStripContainer2.ContentPanel, "toolStripContainer2.ContentPanel");
        componentResourceManager.ApplyResources(toolStripContainer2, "toolStripContainer2");
        toolStripContainer2.Name = "toolStripContainer2";
        toolStripContainer2.TopToolStripPanel.Controls.Add(toolStrip_TreeView);

        componentResourceManager.ApplyResources(pictureBox_search, "pictureBox_search");
        pictureBox_search.BackColor = Color.White;
        pictureBox_search.Name = "pictureBox_search";
        pictureBox_search.TabStop = false;

        hdmTreeView1.AllowDrop = true;
        hdmTreeView1.ContextMenuStrip = contextMenuStrip_TreeView;
        componentResourceManager.ApplyResources(hdmTreeView1, "hdmTreeView1");
        hdmTreeView1.HideSelection = false;
        hdmTreeView1.ImageList = imageList_TreeView;
        hdmTreeView1.Name = "hdmTreeView1";
        hdmTreeView1.StateImageList = imageList_TreeViewState;
        hdmTreeView1.StrLicenseConst = "License";
        hdmTreeView1.StrTrialConst = "Trial version";
        hdmTreeView1.StrUserConst = "User";
        hdmTreeView1.AfterShowStateChanged += hdmTreeView1_ShowStateChanged;
        hdmTreeView1.BeforeShowStateChange += hdmTreeView1_BeforeShowStateChange;
        hdmTreeView1.AfterLabelEdit += hdmTreeView1_AfterLabelEdit;
        hdmTreeView1.BeforeExpand += hdmTreeView1_BeforeExpand;
        hdmTreeView1.ItemDrag += hdmTreeView1_ItemDrag;
        hdmTreeView1.AfterSelect += treeView1_AfterSelect;
        hdmTreeView1.NodeMouseClick += treeView1_NodeMouseClick;
        hdmTreeView1.DragDrop += new DragEventHandler(hdmTreeView1_DragDrop);
        hdmTreeView1.DragOver += new DragEventHandler(hdmTreeView1_DragOver);
        hdmTreeView1.MouseDown += hdmTreeView1_MouseDown;

        contextMenuStrip_TreeView.ImageScalingSize = new Size(24, 24);
        contextMenuStrip_TreeView.Items.AddRange(new ToolStripItem[]
        {
            computerNameToolStripMenuItem,
            toolStripMenuItem_Separator1,
            ToolStripMenuItem_WakeOnLAN,
            ToolStripMenuItem_Popup_Restart,
            ToolStripMenuItem_Popup_Shutdown,
            ToolStripMenuItem_Popup_Logoff,
            toolStripMenuItem_Separator2,
            changeLicenseKeyToolStripMenuItem,
            changePasswordToolStripMenuItem,
            ToolStripMenuItem_HDGUARDSoftwareActivation,
            toolStripMenuItem_Separator3,
            lockInternetToolStripMenuItem,
            disableUSBDevicesToolStripMenuItem,
            darkenScreenToolStripMenuItem,
            lockPrinterToolStripMenuItem,
            muteAudioToolStripMenuItem,
            toolStripMenuItem_Separator4,
            activateHDGUARDToolStripMenuItem,
            deactivateHDGUARDToolStripMenuItem,
            toolStripMenuItem_Separator5,
            toolStripMenuItem_ClientNotes,
            ToolStripMenuItem_remoteControl,
            toolStripMenuItem_Separator6,
            toolStripMenuItem_WindowsUpdates,
            updateHDGUARDToolStripMenuItem,
            toolStripMenuItem_Separator8,
            deleteToolStripMenuItem,
            toolStripMenuItem_Separator7,
            createRoomToolStripMenuItem,
            renameRoomToolStripMenuItem,
            deleteRoomToolStripMenuItem
        });
        contextMenuStrip_TreeView.Name = "contextMenuStrip2";
        componentResourceManager.ApplyResources(contextMenuStrip_TreeView, "contextMenuStrip_TreeView");
        contextMenuStrip_TreeView.Opening += contextMenuStrip2_Opening;

        componentResourceManager.ApplyResources(computerNameToolStripMenuItem, "computerNameToolStripMenuItem");
        computerNameToolStripMenuItem.Name = "computerNameToolStripMenuItem";
        toolStripMenuItem_Separator1.Name = "toolStripMenuItem_Separator1";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator1, "toolStripMenuItem_Separator1");

        ToolStripMenuItem_WakeOnLAN.Image = (Image)Resource_NewIcons._24x24_WoL;
        componentResourceManager.ApplyResources(ToolStripMenuItem_WakeOnLAN, "ToolStripMenuItem_WakeOnLAN");
        ToolStripMenuItem_WakeOnLAN.Name = "ToolStripMenuItem_WakeOnLAN";
        ToolStripMenuItem_WakeOnLAN.Click += ToolStripButton_WakeOnLAN_Click;
        ToolStripMenuItem_Popup_Restart.DropDownItems.AddRange(new ToolStripItem[]
        {
            ToolStripMenuItem_PopupSub_Restart,
            ToolStripMenuItem_PopupSub_RestartRequest
        });
        ToolStripMenuItem_Popup_Restart.Image = (Image)Resource_NewIcons._24x24_restart;
        componentResourceManager.ApplyResources(ToolStripMenuItem_Popup_Restart, "ToolStripMenuItem_Popup_Restart");
        ToolStripMenuItem_Popup_Restart.Name = "ToolStripMenuItem_Popup_Restart";
        ToolStripMenuItem_PopupSub_Restart.Image = (Image)Resource_NewIcons._24x24_restart;
        ToolStripMenuItem_PopupSub_Restart.Name = "ToolStripMenuItem_PopupSub_Restart";
        componentResourceManager.ApplyResources(ToolStripMenuItem_PopupSub_Restart, "ToolStripMenuItem_PopupSub_Restart");
        ToolStripMenuItem_PopupSub_Restart.Click += ToolStripMenuItem_Restart_Click;
        ToolStripMenuItem_PopupSub_RestartRequest.Image = (Image)Resource_NewIcons._24x24_restart;
        ToolStripMenuItem_PopupSub_RestartRequest.Name = "ToolStripMenuItem_PopupSub_RestartRequest";
        componentResourceManager.ApplyResources(ToolStripMenuItem_PopupSub_RestartRequest, "ToolStripMenuItem_PopupSub_RestartRequest");
        ToolStripMenuItem_PopupSub_RestartRequest.Click += ToolStripMenuItem_RestartRequest_Click;
        ToolStripMenuItem_Popup_Shutdown.DropDownItems.AddRange(new ToolStripItem[]
        {
            ToolStripMenuItem_PopupSub_Shutdown,
            ToolStripMenuItem_PopupSub_ShutdownRequest
        });
        ToolStripMenuItem_Popup_Shutdown.Image = (Image)Resource_NewIcons._24x24_shutdown;
        componentResourceManager.ApplyResources(ToolStripMenuItem_Popup_Shutdown, "ToolStripMenuItem_Popup_Shutdown");
        ToolStripMenuItem_Popup_Shutdown.Name = "ToolStripMenuItem_Popup_Shutdown";
        ToolStripMenuItem_PopupSub_Shutdown.Image = (Image)Resource_NewIcons._24x24_shutdown;
        ToolStripMenuItem_PopupSub_Shutdown.Name = "ToolStripMenuItem_PopupSub_Shutdown";
        componentResourceManager.ApplyResources(ToolStripMenuItem_PopupSub_Shutdown, "ToolStripMenuItem_PopupSub_Shutdown");
        ToolStripMenuItem_PopupSub_Shutdown.Click += ToolStripMenuItem_Shutdown_Click;
        ToolStripMenuItem_PopupSub_ShutdownRequest.Image = (Image)Resource_NewIcons._24x24_shutdown;
        ToolStripMenuItem_PopupSub_ShutdownRequest.Name = "ToolStripMenuItem_PopupSub_ShutdownRequest";
        componentResourceManager.ApplyResources(ToolStripMenuItem_PopupSub_ShutdownRequest, "ToolStripMenuItem_PopupSub_ShutdownRequest");
        ToolStripMenuItem_PopupSub_ShutdownRequest.Click += ToolStripMenuItem_ShutdownRequest_Click;
        ToolStripMenuItem_Popup_Logoff.DropDownItems.AddRange(new ToolStripItem[]
        {
            ToolStripMenuItem_PopupSub_Logoff,
            RequestToolStripMenuItem_PopupSub_LogoffRequest
        });
        ToolStripMenuItem_Popup_Logoff.Image = (Image)Resource_NewIcons._24x24_Logoff;
        ToolStripMenuItem_Popup_Logoff.Name = "ToolStripMenuItem_Popup_Logoff";
        componentResourceManager.ApplyResources(ToolStripMenuItem_Popup_Logoff, "ToolStripMenuItem_Popup_Logoff");
        ToolStripMenuItem_PopupSub_Logoff.Image = (Image)Resource_NewIcons._24x24_Logoff;
        ToolStripMenuItem_PopupSub_Logoff.Name = "ToolStripMenuItem_PopupSub_Logoff";
        componentResourceManager.ApplyResources(ToolStripMenuItem_PopupSub_Logoff, "ToolStripMenuItem_PopupSub_Logoff");
        ToolStripMenuItem_PopupSub_Logoff.Click += ToolStripMenuItem_Logoff_Click;
        RequestToolStripMenuItem_PopupSub_LogoffRequest.Image = (Image)Resource_NewIcons._24x24_Logoff;
        RequestToolStripMenuItem_PopupSub_LogoffRequest.Name = "RequestToolStripMenuItem_PopupSub_LogoffRequest";
        componentResourceManager.ApplyResources(RequestToolStripMenuItem_PopupSub_LogoffRequest, "RequestToolStripMenuItem_PopupSub_LogoffRequest");
        RequestToolStripMenuItem_PopupSub_LogoffRequest.Click += ToolStripMenuItem_LogoffRequest_Click;
        toolStripMenuItem_Separator2.Name = "toolStripMenuItem_Separator2";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator2, "toolStripMenuItem_Separator2");
        changeLicenseKeyToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_sendLicenseToClient;
        componentResourceManager.ApplyResources(changeLicenseKeyToolStripMenuItem, "changeLicenseKeyToolStripMenuItem");
        changeLicenseKeyToolStripMenuItem.Name = "changeLicenseKeyToolStripMenuItem";
        changeLicenseKeyToolStripMenuItem.Click += toolStripButton7_Click;
        changePasswordToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_sendPasswordToClient;
        componentResourceManager.ApplyResources(changePasswordToolStripMenuItem, "changePasswordToolStripMenuItem");
        changePasswordToolStripMenuItem.Name = "changePasswordToolStripMenuItem";
        changePasswordToolStripMenuItem.Click += toolStripButton8_Click;
        ToolStripMenuItem_HDGUARDSoftwareActivation.Image = (Image)Resource_NewIcons._24x24_Onlineaktivierung;
        componentResourceManager.ApplyResources(ToolStripMenuItem_HDGUARDSoftwareActivation, "ToolStripMenuItem_HDGUARDSoftwareActivation");
        ToolStripMenuItem_HDGUARDSoftwareActivation.Name = "ToolStripMenuItem_HDGUARDSoftwareActivation";
        ToolStripMenuItem_HDGUARDSoftwareActivation.Click += toolStripButton_SoftwareActivation_Click;
        toolStripMenuItem_Separator3.Name = "toolStripMenuItem_Separator3";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator3, "toolStripMenuItem_Separator3");
        lockInternetToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_lockInternet;
        componentResourceManager.ApplyResources(lockInternetToolStripMenuItem, "lockInternetToolStripMenuItem");
        lockInternetToolStripMenuItem.Name = "lockInternetToolStripMenuItem";
        lockInternetToolStripMenuItem.Click += toolStripButton_LockInternet_Click;
        disableUSBDevicesToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_LockUSB;
        componentResourceManager.ApplyResources(disableUSBDevicesToolStripMenuItem, "disableUSBDevicesToolStripMenuItem");
        disableUSBDevicesToolStripMenuItem.Name = "disableUSBDevicesToolStripMenuItem";
        disableUSBDevicesToolStripMenuItem.Click += toolStripButton_BlockUSB_Click;
        darkenScreenToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_LockScreen;
        componentResourceManager.ApplyResources(darkenScreenToolStripMenuItem, "darkenScreenToolStripMenuItem");
        darkenScreenToolStripMenuItem.Name = "darkenScreenToolStripMenuItem";
        darkenScreenToolStripMenuItem.Click += toolStripButton_DarkenScreen_Click;
        lockPrinterToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_LockPrinter;
        componentResourceManager.ApplyResources(lockPrinterToolStripMenuItem, "lockPrinterToolStripMenuItem");
        lockPrinterToolStripMenuItem.Name = "lockPrinterToolStripMenuItem";
        lockPrinterToolStripMenuItem.Click += toolStripButton_LockPrinter_Click;
        muteAudioToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_LockAudio;
        componentResourceManager.ApplyResources(muteAudioToolStripMenuItem, "muteAudioToolStripMenuItem");
        muteAudioToolStripMenuItem.Name = "muteAudioToolStripMenuItem";
        muteAudioToolStripMenuItem.Click += toolStripButton_MuteAudio_Click;
        toolStripMenuItem_Separator4.Name = "toolStripMenuItem_Separator4";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator4, "toolStripMenuItem_Separator4");
        activateHDGUARDToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
        {
            activateHDGUARDAndRebootToolStripMenuItem,
            activateHDGUARDAndShutdownToolStripMenuItem,
            toolStripMenuItem8,
            seminarModeToolStripMenuItem1,
            softwaretestModeToolStripMenuItem1
        });
        activateHDGUARDToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_aktivate_restart;
        componentResourceManager.ApplyResources(activateHDGUARDToolStripMenuItem, "activateHDGUARDToolStripMenuItem");
        activateHDGUARDToolStripMenuItem.Name = "activateHDGUARDToolStripMenuItem";
        activateHDGUARDAndRebootToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_aktivate_restart;
        componentResourceManager.ApplyResources(activateHDGUARDAndRebootToolStripMenuItem, "activateHDGUARDAndRebootToolStripMenuItem");
        activateHDGUARDAndRebootToolStripMenuItem.Name = "activateHDGUARDAndRebootToolStripMenuItem";
        activateHDGUARDAndRebootToolStripMenuItem.Click += activateHDGUARDAndRebootToolStripMenuItemSplit_Click;
        activateHDGUARDAndShutdownToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_aktivate_shutdown;
        componentResourceManager.ApplyResources(activateHDGUARDAndShutdownToolStripMenuItem, "activateHDGUARDAndShutdownToolStripMenuItem");
        activateHDGUARDAndShutdownToolStripMenuItem.Name = "activateHDGUARDAndShutdownToolStripMenuItem";
        activateHDGUARDAndShutdownToolStripMenuItem.Click += activateHDGUARDAndShutdownToolStripMenuItemSplit_Click;
        toolStripMenuItem8.Name = "toolStripMenuItem8";
        componentResourceManager.ApplyResources(toolStripMenuItem8, "toolStripMenuItem8");

        seminarModeToolStripMenuItem1.Image = (Image)Resource_NewIcons._24x24_SeminarModus;
        componentResourceManager.ApplyResources(seminarModeToolStripMenuItem1, "seminarModeToolStripMenuItem1");
        seminarModeToolStripMenuItem1.Name = "seminarModeToolStripMenuItem1";
        seminarModeToolStripMenuItem1.Click += seminarModeToolStripMenuItem_Click;
        softwaretestModeToolStripMenuItem1.Image = (Image)Resource_NewIcons._24x24_SoftwareTestModus;
        componentResourceManager.ApplyResources(softwaretestModeToolStripMenuItem1, "softwaretestModeToolStripMenuItem1");
        softwaretestModeToolStripMenuItem1.Name = "softwaretestModeToolStripMenuItem1";
        softwaretestModeToolStripMenuItem1.Click += softwaretestModeToolStripMenuItem_Click;
        deactivateHDGUARDToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[]
        {
            deactivateHDGUARDAndRebootToolStripMenuItem,
            deactivateHDGUARDAndShutdownToolStripMenuItem,
            deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem,
            toolStripMenuItem15,
            maintainChangesThroughNextRebootToolStripMenuItem1,
            resetSystemWithNextRebootToolStripMenuItem1
        });
        deactivateHDGUARDToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_deactivate_restart;
        componentResourceManager.ApplyResources(deactivateHDGUARDToolStripMenuItem, "deactivateHDGUARDToolStripMenuItem");
        deactivateHDGUARDToolStripMenuItem.Name = "deactivateHDGUARDToolStripMenuItem";
        deactivateHDGUARDAndRebootToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_deactivate_restart;
        componentResourceManager.ApplyResources(deactivateHDGUARDAndRebootToolStripMenuItem, "deactivateHDGUARDAndRebootToolStripMenuItem");
        deactivateHDGUARDAndRebootToolStripMenuItem.Name = "deactivateHDGUARDAndRebootToolStripMenuItem";
        deactivateHDGUARDAndRebootToolStripMenuItem.Click += deactivateHDGUARDAndRebootToolStripMenuItemSplit_Click;
        deactivateHDGUARDAndShutdownToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_deactivate_shutdown;
        componentResourceManager.ApplyResources(deactivateHDGUARDAndShutdownToolStripMenuItem, "deactivateHDGUARDAndShutdownToolStripMenuItem");
        deactivateHDGUARDAndShutdownToolStripMenuItem.Name = "deactivateHDGUARDAndShutdownToolStripMenuItem";
        deactivateHDGUARDAndShutdownToolStripMenuItem.Click += deactivateHDGUARDAndShutdownToolStripMenuItemSplit_Click;
        deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_deactivate_disableWU;
        deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem.Name = "deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem";
        componentResourceManager.ApplyResources(deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem, "deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem");
        deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem.Click += deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit_Click;
        toolStripMenuItem15.Name = "toolStripMenuItem15";
        componentResourceManager.ApplyResources(toolStripMenuItem15, "toolStripMenuItem15");
        maintainChangesThroughNextRebootToolStripMenuItem1.CheckOnClick = true;
        maintainChangesThroughNextRebootToolStripMenuItem1.Name = "maintainChangesThroughNextRebootToolStripMenuItem1";
        componentResourceManager.ApplyResources(maintainChangesThroughNextRebootToolStripMenuItem1, "maintainChangesThroughNextRebootToolStripMenuItem1");
        maintainChangesThroughNextRebootToolStripMenuItem1.Click += maintainChangesThroughNextRebootToolStripMenuItem_Click;
        resetSystemWithNextRebootToolStripMenuItem1.CheckOnClick = true;
        resetSystemWithNextRebootToolStripMenuItem1.Name = "resetSystemWithNextRebootToolStripMenuItem1";
        componentResourceManager.ApplyResources(resetSystemWithNextRebootToolStripMenuItem1, "resetSystemWithNextRebootToolStripMenuItem1");
        resetSystemWithNextRebootToolStripMenuItem1.Click += maintainChangesThroughNextRebootToolStripMenuItem_Click;
        toolStripMenuItem_Separator5.Name = "toolStripMenuItem_Separator5";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator5, "toolStripMenuItem_Separator5");

        toolStripMenuItem_ClientNotes.Image = (Image)Resource_NewIcons._24x24_ClientNote;
        componentResourceManager.ApplyResources(toolStripMenuItem_ClientNotes, "toolStripMenuItem_ClientNotes");
        toolStripMenuItem_ClientNotes.Name = "toolStripMenuItem_ClientNotes";
        toolStripMenuItem_ClientNotes.Click += toolStripMenuItem_ClientNote_Click;
        ToolStripMenuItem_remoteControl.Image = (Image)Resource_NewIcons._24x24_Remote_Control;
        componentResourceManager.ApplyResources(ToolStripMenuItem_remoteControl, "ToolStripMenuItem_remoteControl");
        ToolStripMenuItem_remoteControl.Name = "ToolStripMenuItem_remoteControl";
        toolStripMenuItem_Separator6.Name = "toolStripMenuItem_Separator6";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator6, "toolStripMenuItem_Separator6");

        toolStripMenuItem_WindowsUpdates.Image = (Image)Resource_NewIcons._24x24_WindowsUpdate;
        componentResourceManager.ApplyResources(toolStripMenuItem_WindowsUpdates, "toolStripMenuItem_WindowsUpdates");
        toolStripMenuItem_WindowsUpdates.Name = "toolStripMenuItem_WindowsUpdates";
        toolStripMenuItem_WindowsUpdates.Click += toolStripButton_WindowsUpdate_Click;
        updateHDGUARDToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_Update;
        componentResourceManager.ApplyResources(updateHDGUARDToolStripMenuItem, "updateHDGUARDToolStripMenuItem");
        updateHDGUARDToolStripMenuItem.Name = "updateHDGUARDToolStripMenuItem";
        updateHDGUARDToolStripMenuItem.Click += updateHDGUARDToolStripMenuItem_Click;
        toolStripMenuItem_Separator8.Name = "toolStripMenuItem_Separator8";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator8, "toolStripMenuItem_Separator8");
        deleteToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_DeleteClient;
        componentResourceManager.ApplyResources(deleteToolStripMenuItem, "deleteToolStripMenuItem");
        deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
        deleteToolStripMenuItem.Click += deleteToolStripMenuItem_Click;
        toolStripMenuItem_Separator7.Name = "toolStripMenuItem_Separator7";
        componentResourceManager.ApplyResources(toolStripMenuItem_Separator7, "toolStripMenuItem_Separator7");
        createRoomToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_NewRoom;
        componentResourceManager.ApplyResources(createRoomToolStripMenuItem, "createRoomToolStripMenuItem");
        createRoomToolStripMenuItem.Name = "createRoomToolStripMenuItem";
        createRoomToolStripMenuItem.Click += createRoomToolStripMenuItem1_Click;
        renameRoomToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_RenameRoom;
        componentResourceManager.ApplyResources(renameRoomToolStripMenuItem, "renameRoomToolStripMenuItem");
        renameRoomToolStripMenuItem.Name = "renameRoomToolStripMenuItem";
        renameRoomToolStripMenuItem.Click += renameRoomToolStripMenuItem_Click;
        deleteRoomToolStripMenuItem.Image = (Image)Resource_NewIcons._24x24_DeleteRoom;
        componentResourceManager.ApplyResources(deleteRoomToolStripMenuItem, "deleteRoomToolStripMenuItem");
        deleteRoomToolStripMenuItem.Name = "deleteRoomToolStripMenuItem";
        deleteRoomToolStripMenuItem.Click += deleteRoomToolStripMenuItem_Click;

        imageList_TreeView.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList_TreeView.ImageStream");
        imageList_TreeView.TransparentColor = Color.Fuchsia;
        imageList_TreeView.Images.SetKeyName(0, "License");
        imageList_TreeView.Images.SetKeyName(1, "NetworkPC");
        imageList_TreeView.Images.SetKeyName(2, "NetworkPCActive");
        imageList_TreeView.Images.SetKeyName(3, "NetworkPCInactive");
        imageList_TreeView.Images.SetKeyName(4, "NetworkPCPassword");
        imageList_TreeView.Images.SetKeyName(5, "NotLicensed");
        imageList_TreeView.Images.SetKeyName(6, "Offline");
        imageList_TreeView.Images.SetKeyName(7, "OwnPCActive");
        imageList_TreeView.Images.SetKeyName(8, "OwnPCInactive");
        imageList_TreeView.Images.SetKeyName(9, "Room");
        imageList_TreeView.Images.SetKeyName(10, "Workgroup");
        imageList_TreeViewState.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList_TreeViewState.ImageStream");
        imageList_TreeViewState.TransparentColor = Color.Transparent;
        imageList_TreeViewState.Images.SetKeyName(0, "yellowWarning");
        imageList_TreeViewState.Images.SetKeyName(1, "yellowWarning256");
        imageList_TreeViewState.Images.SetKeyName(2, "NoActionHandler");
        imageList_TreeViewState.Images.SetKeyName(3, "NoActionHandler256");
        imageList_TreeViewState.Images.SetKeyName(4, "Pinred");
        imageList_TreeViewState.Images.SetKeyName(5, "Pinred256");
        imageList_TreeViewState.Images.SetKeyName(6, "Pinyellow");
        imageList_TreeViewState.Images.SetKeyName(7, "Pinyellow256");
        imageList_TreeViewState.Images.SetKeyName(8, "Clientnote");
        imageList_TreeViewState.Images.SetKeyName(9, "ClientnoteAndUpdate");
        imageList_TreeViewState.Images.SetKeyName(10, "StateNoPwd");
        
        componentResourceManager.ApplyResources(toolStrip_TreeView, "toolStrip_TreeView");
        toolStrip_TreeView.GripStyle = ToolStripGripStyle.Hidden;
        toolStrip_TreeView.ImageScalingSize = new Size(24, 24);
        toolStrip_TreeView.Items.AddRange(new ToolStripItem[] {ToolStripButton_LicenseView});
        toolStrip_TreeView.Name = "toolStrip_TreeView";
        toolStrip_TreeView.TabStop = true;
        ToolStripButton_LicenseView.DropDownItems.AddRange(new ToolStripItem[]
        {
            ToolStripMenuItem_License,
            ToolStripMenuItem_Rooms
        });
        ToolStripButton_LicenseView.Image = (Image)Resource_NewIcons._24x24_Licenseview;
        componentResourceManager.ApplyResources(ToolStripButton_LicenseView, "ToolStripButton_LicenseView");
        ToolStripButton_LicenseView.Name = "ToolStripButton_LicenseView";
        ToolStripButton_LicenseView.Tag = "1";
        ToolStripButton_LicenseView.ButtonClick += ToolStripButton_LicenseView_ButtonClick;
        ToolStripMenuItem_License.Image = (Image)Resource_NewIcons._24x24_Licenseview;
        ToolStripMenuItem_License.Name = "ToolStripMenuItem_License";
        componentResourceManager.ApplyResources(ToolStripMenuItem_License, "ToolStripMenuItem_License");
        ToolStripMenuItem_License.Tag = "1";
        ToolStripMenuItem_License.Click += ToolStripMenuItem_License_Click;
        ToolStripMenuItem_Rooms.Image = (Image)Resource_NewIcons._24x24_Roomview;
        ToolStripMenuItem_Rooms.Name = "ToolStripMenuItem_Rooms";
        componentResourceManager.ApplyResources(ToolStripMenuItem_Rooms, "ToolStripMenuItem_Rooms");
        ToolStripMenuItem_Rooms.Tag = "2";
        ToolStripMenuItem_Rooms.Click += ToolStripMenuItem_Rooms_Click;
        toolStripContainer1.ContentPanel.BackColor = SystemColors.Control;
        toolStripContainer1.ContentPanel.Controls.Add(tabControl1);
        toolStripContainer1.ContentPanel.Controls.Add(webBrowser1);
        componentResourceManager.ApplyResources(toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
        componentResourceManager.ApplyResources(toolStripContainer1, "toolStripContainer1");
        toolStripContainer1.Name = "toolStripContainer1";
        toolStripContainer1.TopToolStripPanel.Controls.Add(toolStrip_FunctionButtons);
        tabControl1.Controls.Add(tabPage_ListView);
        tabControl1.Controls.Add(tabPage_HDD);
        tabControl1.Controls.Add(tabPage_Options);
        tabControl1.Controls.Add(tabPage_Tasks);
        tabControl1.Controls.Add(tabPage_TasksHdg8);
        tabControl1.Controls.Add(tabPage_Extended);
        tabControl1.Controls.Add(tabPage_SoftwarePackages);

        componentResourceManager.ApplyResources(tabControl1, "tabControl1");
        tabControl1.ImageList = imageList_TabControl;
        tabControl1.Multiline = true;
        tabControl1.Name = "tabControl1";
        tabControl1.SelectedIndex = 0;
        tabControl1.Selecting += tabControl1_Selecting;

        tabPage_ListView.Controls.Add(listView1);
        componentResourceManager.ApplyResources(tabPage_ListView, "tabPage_ListView");
        tabPage_ListView.Name = "tabPage_ListView";
        tabPage_ListView.UseVisualStyleBackColor = true;

        componentResourceManager.ApplyResources(listView1, "listView1");
        listView1.AllowDrop = true;
        listView1.AutoArrange = false;
        listView1.BackgroundImage = Resources._640x480_ListviewBackground;
        listView1.Columns.AddRange(new ColumnHeader[]
        {
            NameColumn,
            StateColumn,
            SignatureColumn,
            IPColumn,
            MacColumn,
            VersionColumn
        });
        listView1.HideSelection = false;
        listView1.LargeImageList = imageList_ListView;
        listView1.Name = "listView1";
        listView1.ShowItemToolTips = true;
        listView1.SmallImageList = imageList_TreeView;
        listView1.Sorting = SortOrder.Ascending;
        listView1.TileSize = new Size(150, 90);
        listView1.UseCompatibleStateImageBehavior = false;
        listView1.View = View.Details;
        listView1.ColumnClick += listView1_ColumnClick;
        listView1.ColumnWidthChanging += new ColumnWidthChangingEventHandler(listView1_ColumnWidthChanging);
        listView1.ItemDrag += new ItemDragEventHandler(listView1_ItemDrag);
        listView1.DragDrop += new DragEventHandler(listView1_DragDrop);
        listView1.DragOver += new DragEventHandler(listView1_DragOver);

        listView1.DoubleClick += listView1_DoubleClick;
        listView1.MouseUp += listView1_MouseUp;

        componentResourceManager.ApplyResources(NameColumn, "NameColumn");
        componentResourceManager.ApplyResources(StateColumn, "StateColumn");
        componentResourceManager.ApplyResources(SignatureColumn, "SignatureColumn");
        componentResourceManager.ApplyResources(IPColumn, "IPColumn");
        componentResourceManager.ApplyResources(MacColumn, "MacColumn");
        componentResourceManager.ApplyResources(VersionColumn, "VersionColumn");
        imageList_ListView.ImageStream = (ImageListStreamer)componentResourceManager.GetObject("imageList_ListView.ImageStream");
        imageList_ListView.TransparentColor = Color.Fuchsia;
        imageList_ListView.Images.SetKeyName(0, "License");
        imageList_ListView.Images.SetKeyName(1, "NetworkPC");
        imageList_ListView.Images.SetKeyName(2, "NetworkPCActive");
        imageList_ListView.Images.SetKeyName(3, "NetworkPCInactive");
        imageList_ListView.Images.SetKeyName(4, "NetworkPCPassword");
        imageList_ListView.Images.SetKeyName(5, "NotLicensed");
        imageList_ListView.Images.SetKeyName(6, "Offline");
        imageList_ListView.Images.SetKeyName(7, "OwnPCActive");
        imageList_ListView.Images.SetKeyName(8, "OwnPCInactive");
        imageList_ListView.Images.SetKeyName(9, "Room");
        imageList_ListView.Images.SetKeyName(10, "Workgroup");
        componentResourceManager.ApplyResources(tabPage_HDD, "tabPage_HDD");
        tabPage_HDD.Controls.Add(panel_HDDLayout);
        tabPage_HDD.Controls.Add(flowLayoutPanel_notify_HDD);
        tabPage_HDD.Name = "tabPage_HDD";
        tabPage_HDD.UseVisualStyleBackColor = true;

        componentResourceManager.ApplyResources(panel_HDDLayout, "panel_HDDLayout");
        panel_HDDLayout.Name = "panel_HDDLayout";


        componentResourceManager.ApplyResources(flowLayoutPanel_notify_HDD, "flowLayoutPanel_notify_HDD");
        flowLayoutPanel_notify_HDD.Controls.Add(panel_notify_HDD_INiSinstalled);
        flowLayoutPanel_notify_HDD.Controls.Add(panel_notify_HDD_WarningHDGUARDactive);
        flowLayoutPanel_notify_HDD.Controls.Add(panel_notify_HDD_WarningHDDLayoutIncomplete);

        flowLayoutPanel_notify_HDD.Name = "flowLayoutPanel_notify_HDD";
        flowLayoutPanel_notify_HDD.Resize += flowLayoutPanel_notify_HDD_Resize;

        panel_notify_HDD_INiSinstalled.BackColor = Color.Cornsilk;
        panel_notify_HDD_INiSinstalled.BorderStyle = BorderStyle.FixedSingle;
        panel_notify_HDD_INiSinstalled.Controls.Add(label_notify_HDD_INiSinstalled);
        componentResourceManager.ApplyResources(panel_notify_HDD_INiSinstalled, "panel_notify_HDD_INiSinstalled");
        panel_notify_HDD_INiSinstalled.Name = "panel_notify_HDD_INiSinstalled";

        componentResourceManager.ApplyResources(label_notify_HDD_INiSinstalled, "label_notify_HDD_INiSinstalled");
        label_notify_HDD_INiSinstalled.Name = "label_notify_HDD_INiSinstalled";

        panel_notify_HDD_WarningHDGUARDactive.BackColor = Color.Cornsilk;
        panel_notify_HDD_WarningHDGUARDactive.BorderStyle = BorderStyle.FixedSingle;
        panel_notify_HDD_WarningHDGUARDactive.Controls.Add(label_notify_HDD_WarningHDGUARDactive);
        componentResourceManager.ApplyResources(panel_notify_HDD_WarningHDGUARDactive, "panel_notify_HDD_WarningHDGUARDactive");
        panel_notify_HDD_WarningHDGUARDactive.Name = "panel_notify_HDD_WarningHDGUARDactive";

        componentResourceManager.ApplyResources(label_notify_HDD_WarningHDGUARDactive, "label_notify_HDD_WarningHDGUARDactive");
        label_notify_HDD_WarningHDGUARDactive.Name = "label_notify_HDD_WarningHDGUARDactive";

        panel_notify_HDD_WarningHDDLayoutIncomplete.BackColor = Color.Cornsilk;
        panel_notify_HDD_WarningHDDLayoutIncomplete.BorderStyle = BorderStyle.FixedSingle;
        panel_notify_HDD_WarningHDDLayoutIncomplete.Controls.Add(button_HDD_autoassign);
        panel_notify_HDD_WarningHDDLayoutIncomplete.Controls.Add(label_notify_HDD_WarningHDDLayoutIncomplete);
        componentResourceManager.ApplyResources(panel_notify_HDD_WarningHDDLayoutIncomplete, "panel_notify_HDD_WarningHDDLayoutIncomplete");
        panel_notify_HDD_WarningHDDLayoutIncomplete.Name = "panel_notify_HDD_WarningHDDLayoutIncomplete";
        panel_notify_HDD_WarningHDDLayoutIncomplete.Resize += panel_notify_HDD_WarningHDDLayoutIncomplete_Resize;

        componentResourceManager.ApplyResources(button_HDD_autoassign, "button_HDD_autoassign");
        button_HDD_autoassign.Name = "button_HDD_autoassign";
        button_HDD_autoassign.UseVisualStyleBackColor = true;
        button_HDD_autoassign.Click += button_HDD_autoassign_Click;

        componentResourceManager.ApplyResources(label_notify_HDD_WarningHDDLayoutIncomplete, "label_notify_HDD_WarningHDDLayoutIncomplete");
        label_notify_HDD_WarningHDDLayoutIncomplete.Name = "label_notify_HDD_WarningHDDLayoutIncomplete";

        componentResourceManager.ApplyResources(tabPage_Options, "tabPage_Options");
        tabPage_Options.Controls.Add(flowLayoutPanel_Options);
        tabPage_Options.Controls.Add(flowLayoutPanel_notify_ClientOptions);
        tabPage_Options.Name = "tabPage_Options";
        tabPage_Options.UseVisualStyleBackColor = true;
        flowLayoutPanel_Options.Controls.Add(panel_PowerSaver);
        flowLayoutPanel_Options.Controls.Add(groupBox_Visibility);
        flowLayoutPanel_Options.Controls.Add(groupBox_TeacherConsoleDefaults);
        flowLayoutPanel_Options.Controls.Add(groupBox_Logon);
        flowLayoutPanel_Options.Controls.Add(groupBox_LockInternetExclusionHDG11);
        flowLayoutPanel_Options.Controls.Add(groupBox_LockInternetExclusion);
        flowLayoutPanel_Options.Controls.Add(groupBox_SeminarRestartSettings);
        componentResourceManager.ApplyResources(flowLayoutPanel_Options, "flowLayoutPanel_Options");
        flowLayoutPanel_Options.Name = "flowLayoutPanel_Options";
        panel_PowerSaver.Controls.Add(groupBox_PowerSaver);
        panel_PowerSaver.Controls.Add(button_Options_Transmit);
        panel_PowerSaver.Controls.Add(button_Options_Reset);
        componentResourceManager.ApplyResources(panel_PowerSaver, "panel_PowerSaver");
        panel_PowerSaver.Name = "panel_PowerSaver";
        componentResourceManager.ApplyResources(groupBox_PowerSaver, "groupBox_PowerSaver");
        groupBox_PowerSaver.Controls.Add(label_PowerSaver_WoL_ActiveDays);
        groupBox_PowerSaver.Controls.Add(label_PowerSaver_WoL_ActiveDaysValue);
        groupBox_PowerSaver.Controls.Add(checkedListBox_PowerSaver_Days);
        groupBox_PowerSaver.Controls.Add(label_PowerSaver_Shutdown_DifferentValues);
        groupBox_PowerSaver.Controls.Add(label_PowerSaver_WoL_DifferentValues);
        groupBox_PowerSaver.Controls.Add(dateTimePicker_WOL);
        groupBox_PowerSaver.Controls.Add(checkBox_WOL);
        groupBox_PowerSaver.Controls.Add(dateTimePicker_PowerSaver);
        groupBox_PowerSaver.Controls.Add(checkBox_PowerSaver);
        groupBox_PowerSaver.Name = "groupBox_PowerSaver";
        groupBox_PowerSaver.TabStop = false;
        componentResourceManager.ApplyResources(label_PowerSaver_WoL_ActiveDays, "label_PowerSaver_WoL_ActiveDays");
        label_PowerSaver_WoL_ActiveDays.Name = "label_PowerSaver_WoL_ActiveDays";
        componentResourceManager.ApplyResources(label_PowerSaver_WoL_ActiveDaysValue, "label_PowerSaver_WoL_ActiveDaysValue");
        label_PowerSaver_WoL_ActiveDaysValue.Name = "label_PowerSaver_WoL_ActiveDaysValue";
        label_PowerSaver_WoL_ActiveDaysValue.MouseLeave += label75_MouseLeave;
        label_PowerSaver_WoL_ActiveDaysValue.MouseMove += label75_MouseMove;
        label_PowerSaver_WoL_ActiveDaysValue.Resize += label75_TextChanged;
        checkedListBox_PowerSaver_Days.CheckOnClick = true;
        checkedListBox_PowerSaver_Days.FormattingEnabled = true;
        checkedListBox_PowerSaver_Days.Items.AddRange(new object[]
        {
            componentResourceManager.GetString("checkedListBox_PowerSaver_Days.Items"),
            componentResourceManager.GetString("checkedListBox_PowerSaver_Days.Items1"),
            componentResourceManager.GetString("checkedListBox_PowerSaver_Days.Items2"),
            componentResourceManager.GetString("checkedListBox_PowerSaver_Days.Items3"),
            componentResourceManager.GetString("checkedListBox_PowerSaver_Days.Items4"),
            componentResourceManager.GetString("checkedListBox_PowerSaver_Days.Items5"),
            componentResourceManager.GetString("checkedListBox_PowerSaver_Days.Items6")
        });
        componentResourceManager.ApplyResources(checkedListBox_PowerSaver_Days, "checkedListBox_PowerSaver_Days");
        checkedListBox_PowerSaver_Days.Name = "checkedListBox_PowerSaver_Days";
        checkedListBox_PowerSaver_Days.ItemCheck += checkedListBox1_ItemCheck;
        checkedListBox_PowerSaver_Days.MouseLeave += label75_MouseLeave;
        checkedListBox_PowerSaver_Days.MouseMove += label75_MouseMove;
        componentResourceManager.ApplyResources(label_PowerSaver_Shutdown_DifferentValues, "label_PowerSaver_Shutdown_DifferentValues");
        label_PowerSaver_Shutdown_DifferentValues.ForeColor = SystemColors.InactiveCaption;
        label_PowerSaver_Shutdown_DifferentValues.Name = "label_PowerSaver_Shutdown_DifferentValues";
        componentResourceManager.ApplyResources(label_PowerSaver_WoL_DifferentValues, "label_PowerSaver_WoL_DifferentValues");
        label_PowerSaver_WoL_DifferentValues.ForeColor = SystemColors.InactiveCaption;
        label_PowerSaver_WoL_DifferentValues.Name = "label_PowerSaver_WoL_DifferentValues";
        componentResourceManager.ApplyResources(dateTimePicker_WOL, "dateTimePicker_WOL");
        dateTimePicker_WOL.Format = DateTimePickerFormat.Custom;
        dateTimePicker_WOL.Name = "dateTimePicker_WOL";
        dateTimePicker_WOL.ShowUpDown = true;
        dateTimePicker_WOL.ValueChanged += dateTimePicker_WOL_ValueChanged;
        componentResourceManager.ApplyResources(checkBox_WOL, "checkBox_WOL");
        checkBox_WOL.Name = "checkBox_WOL";
        checkBox_WOL.UseVisualStyleBackColor = true;
        checkBox_WOL.CheckStateChanged += checkBox_WOL_CheckedChanged;
        componentResourceManager.ApplyResources(dateTimePicker_PowerSaver, "dateTimePicker_PowerSaver");
        dateTimePicker_PowerSaver.Format = DateTimePickerFormat.Custom;
        dateTimePicker_PowerSaver.Name = "dateTimePicker_PowerSaver";
        dateTimePicker_PowerSaver.ShowUpDown = true;
        dateTimePicker_PowerSaver.ValueChanged += dateTimePicker_WOL_ValueChanged;
        componentResourceManager.ApplyResources(checkBox_PowerSaver, "checkBox_PowerSaver");
        checkBox_PowerSaver.Name = "checkBox_PowerSaver";
        checkBox_PowerSaver.UseVisualStyleBackColor = true;
        checkBox_PowerSaver.CheckStateChanged += checkBox_WOL_CheckedChanged;
        componentResourceManager.ApplyResources(button_Options_Transmit, "button_Options_Transmit");
        button_Options_Transmit.Name = "button_Options_Transmit";
        button_Options_Transmit.UseVisualStyleBackColor = true;
        button_Options_Transmit.Click += button_TransmitClientOptions_Click;
        componentResourceManager.ApplyResources(button_Options_Reset, "button_Options_Reset");
        button_Options_Reset.Name = "button_Options_Reset";
        button_Options_Reset.UseVisualStyleBackColor = true;
        button_Options_Reset.Click += button2_Click;
        componentResourceManager.ApplyResources(groupBox_Visibility, "groupBox_Visibility");
        groupBox_Visibility.Controls.Add(checkBox_VisibilityOverrideAdmin);
        groupBox_Visibility.Controls.Add(checkBox_popupmenu);
        groupBox_Visibility.Controls.Add(label_Visibility_Hint);
        groupBox_Visibility.Controls.Add(checkBox_SysTrayForm);
        groupBox_Visibility.Controls.Add(checkBox_SysTrayIcon);
        groupBox_Visibility.Controls.Add(checkBox_Splash);
        groupBox_Visibility.Controls.Add(checkBox_StartMenu);
        groupBox_Visibility.Controls.Add(checkBox_Desktop);
        groupBox_Visibility.Name = "groupBox_Visibility";
        groupBox_Visibility.TabStop = false;
        componentResourceManager.ApplyResources(checkBox_VisibilityOverrideAdmin, "checkBox_VisibilityOverrideAdmin");
        checkBox_VisibilityOverrideAdmin.Name = "checkBox_VisibilityOverrideAdmin";
        checkBox_VisibilityOverrideAdmin.UseVisualStyleBackColor = true;
        checkBox_VisibilityOverrideAdmin.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_popupmenu, "checkBox_popupmenu");
        checkBox_popupmenu.Name = "checkBox_popupmenu";
        checkBox_popupmenu.UseVisualStyleBackColor = true;
        checkBox_popupmenu.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(label_Visibility_Hint, "label_Visibility_Hint");
        label_Visibility_Hint.Name = "label_Visibility_Hint";
        componentResourceManager.ApplyResources(checkBox_SysTrayForm, "checkBox_SysTrayForm");
        checkBox_SysTrayForm.Name = "checkBox_SysTrayForm";
        checkBox_SysTrayForm.UseVisualStyleBackColor = true;
        checkBox_SysTrayForm.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_SysTrayIcon, "checkBox_SysTrayIcon");
        checkBox_SysTrayIcon.Name = "checkBox_SysTrayIcon";
        checkBox_SysTrayIcon.UseVisualStyleBackColor = true;
        checkBox_SysTrayIcon.CheckStateChanged += checkBox_SysTrayIcon_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_Splash, "checkBox_Splash");
        checkBox_Splash.Name = "checkBox_Splash";
        checkBox_Splash.UseVisualStyleBackColor = true;
        checkBox_Splash.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_StartMenu, "checkBox_StartMenu");
        checkBox_StartMenu.Name = "checkBox_StartMenu";
        checkBox_StartMenu.UseVisualStyleBackColor = true;
        checkBox_StartMenu.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_Desktop, "checkBox_Desktop");
        checkBox_Desktop.Name = "checkBox_Desktop";
        checkBox_Desktop.UseVisualStyleBackColor = true;
        checkBox_Desktop.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(groupBox_TeacherConsoleDefaults, "groupBox_TeacherConsoleDefaults");
        groupBox_TeacherConsoleDefaults.Controls.Add(checkBox_DefaultLockPrinter);
        groupBox_TeacherConsoleDefaults.Controls.Add(checkBox_DefaultMuteAudio);
        groupBox_TeacherConsoleDefaults.Controls.Add(checkBox_DefaultDarkenScreen);
        groupBox_TeacherConsoleDefaults.Controls.Add(label_TeacherConsoleDefaults_Hint);
        groupBox_TeacherConsoleDefaults.Controls.Add(checkBox_DefaultUSBBlock);
        groupBox_TeacherConsoleDefaults.Controls.Add(checkBox_DefaultInternetLock);
        groupBox_TeacherConsoleDefaults.Name = "groupBox_TeacherConsoleDefaults";
        groupBox_TeacherConsoleDefaults.TabStop = false;
        componentResourceManager.ApplyResources(checkBox_DefaultLockPrinter, "checkBox_DefaultLockPrinter");
        checkBox_DefaultLockPrinter.Name = "checkBox_DefaultLockPrinter";
        checkBox_DefaultLockPrinter.UseVisualStyleBackColor = true;
        checkBox_DefaultLockPrinter.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_DefaultMuteAudio, "checkBox_DefaultMuteAudio");
        checkBox_DefaultMuteAudio.Name = "checkBox_DefaultMuteAudio";
        checkBox_DefaultMuteAudio.UseVisualStyleBackColor = true;
        checkBox_DefaultMuteAudio.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_DefaultDarkenScreen, "checkBox_DefaultDarkenScreen");
        checkBox_DefaultDarkenScreen.Name = "checkBox_DefaultDarkenScreen";
        checkBox_DefaultDarkenScreen.UseVisualStyleBackColor = true;
        checkBox_DefaultDarkenScreen.CheckStateChanged += checkBox_DefaultDarkenScreen_CheckedChanged;
        componentResourceManager.ApplyResources(label_TeacherConsoleDefaults_Hint, "label_TeacherConsoleDefaults_Hint");
        label_TeacherConsoleDefaults_Hint.Name = "label_TeacherConsoleDefaults_Hint";
        componentResourceManager.ApplyResources(checkBox_DefaultUSBBlock, "checkBox_DefaultUSBBlock");
        checkBox_DefaultUSBBlock.Name = "checkBox_DefaultUSBBlock";
        checkBox_DefaultUSBBlock.UseVisualStyleBackColor = true;
        checkBox_DefaultUSBBlock.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(checkBox_DefaultInternetLock, "checkBox_DefaultInternetLock");
        checkBox_DefaultInternetLock.Name = "checkBox_DefaultInternetLock";
        checkBox_DefaultInternetLock.UseVisualStyleBackColor = true;
        checkBox_DefaultInternetLock.CheckStateChanged += checkBox_Desktop_CheckedChanged;
        componentResourceManager.ApplyResources(groupBox_Logon, "groupBox_Logon");
        groupBox_Logon.Controls.Add(label_Logon_UserName_DifferentValues);
        groupBox_Logon.Controls.Add(label_Logon_HideUserName_DifferentValues);
        groupBox_Logon.Controls.Add(label_Logon_Hint);
        groupBox_Logon.Controls.Add(comboBox_Logon_UserName);
        groupBox_Logon.Controls.Add(checkBox_Logon_EnableLogonChanges);
        groupBox_Logon.Controls.Add(radioButton_Logon_UserName);
        groupBox_Logon.Controls.Add(radioButton_Logon_Hide);
        groupBox_Logon.Name = "groupBox_Logon";
        groupBox_Logon.TabStop = false;
        componentResourceManager.ApplyResources(label_Logon_UserName_DifferentValues, "label_Logon_UserName_DifferentValues");
        label_Logon_UserName_DifferentValues.ForeColor = SystemColors.InactiveCaption;
        label_Logon_UserName_DifferentValues.Name = "label_Logon_UserName_DifferentValues";
        componentResourceManager.ApplyResources(label_Logon_HideUserName_DifferentValues, "label_Logon_HideUserName_DifferentValues");
        label_Logon_HideUserName_DifferentValues.ForeColor = SystemColors.InactiveCaption;
        label_Logon_HideUserName_DifferentValues.Name = "label_Logon_HideUserName_DifferentValues";
        componentResourceManager.ApplyResources(label_Logon_Hint, "label_Logon_Hint");
        label_Logon_Hint.Name = "label_Logon_Hint";
        componentResourceManager.ApplyResources(comboBox_Logon_UserName, "comboBox_Logon_UserName");
        comboBox_Logon_UserName.FormattingEnabled = true;
        comboBox_Logon_UserName.Name = "comboBox_Logon_UserName";
        componentResourceManager.ApplyResources(checkBox_Logon_EnableLogonChanges, "checkBox_Logon_EnableLogonChanges");
        checkBox_Logon_EnableLogonChanges.Name = "checkBox_Logon_EnableLogonChanges";
        checkBox_Logon_EnableLogonChanges.UseVisualStyleBackColor = true;
        checkBox_Logon_EnableLogonChanges.CheckStateChanged += checkBox4_CheckedChanged;
        componentResourceManager.ApplyResources(radioButton_Logon_UserName, "radioButton_Logon_UserName");
        radioButton_Logon_UserName.Name = "radioButton_Logon_UserName";
        radioButton_Logon_UserName.TabStop = true;
        radioButton_Logon_UserName.UseVisualStyleBackColor = true;
        radioButton_Logon_UserName.CheckedChanged += checkBox4_CheckedChanged;
        componentResourceManager.ApplyResources(radioButton_Logon_Hide, "radioButton_Logon_Hide");
        radioButton_Logon_Hide.Name = "radioButton_Logon_Hide";
        radioButton_Logon_Hide.TabStop = true;
        radioButton_Logon_Hide.UseVisualStyleBackColor = true;
        radioButton_Logon_Hide.CheckedChanged += checkBox4_CheckedChanged;
        componentResourceManager.ApplyResources(groupBox_LockInternetExclusionHDG11, "groupBox_LockInternetExclusionHDG11");
        groupBox_LockInternetExclusionHDG11.Controls.Add(listView_LockInternetExclusionHDG11);
        groupBox_LockInternetExclusionHDG11.Controls.Add(button_LockInternetExclusionHDG11_Clear);
        groupBox_LockInternetExclusionHDG11.Controls.Add(button_LockInternetExclusionHDG11_Remove);
        groupBox_LockInternetExclusionHDG11.Controls.Add(button_LockInternetExclusionHDG11_Add);
        groupBox_LockInternetExclusionHDG11.Controls.Add(label_LockInternetExclusionHDG11);
        groupBox_LockInternetExclusionHDG11.Controls.Add(textBox_LockInternetExclusionHDG11);
        groupBox_LockInternetExclusionHDG11.Name = "groupBox_LockInternetExclusionHDG11";
        groupBox_LockInternetExclusionHDG11.TabStop = false;
        componentResourceManager.ApplyResources(listView_LockInternetExclusionHDG11, "listView_LockInternetExclusionHDG11");
        listView_LockInternetExclusionHDG11.Columns.AddRange(new ColumnHeader[] { columnHeader7 });
        listView_LockInternetExclusionHDG11.GridLines = true;
        listView_LockInternetExclusionHDG11.HeaderStyle = ColumnHeaderStyle.None;
        listView_LockInternetExclusionHDG11.HideSelection = false;
        listView_LockInternetExclusionHDG11.Name = "listView_LockInternetExclusionHDG11";
        listView_LockInternetExclusionHDG11.Scrollable = false;
        listView_LockInternetExclusionHDG11.UseCompatibleStateImageBehavior = false;
        listView_LockInternetExclusionHDG11.View = View.Details;
        listView_LockInternetExclusionHDG11.ItemSelectionChanged += listView_LockInternetExclusionHDG11_ItemSelectionChanged;
        componentResourceManager.ApplyResources(columnHeader7, "columnHeader7");
        componentResourceManager.ApplyResources(button_LockInternetExclusionHDG11_Clear, "button_LockInternetExclusionHDG11_Clear");
        button_LockInternetExclusionHDG11_Clear.Name = "button_LockInternetExclusionHDG11_Clear";
        button_LockInternetExclusionHDG11_Clear.UseVisualStyleBackColor = true;
        button_LockInternetExclusionHDG11_Clear.Click += button_LockInternetExclusionHDG11_Clear_Click;
        componentResourceManager.ApplyResources(button_LockInternetExclusionHDG11_Remove, "button_LockInternetExclusionHDG11_Remove");
        button_LockInternetExclusionHDG11_Remove.Name = "button_LockInternetExclusionHDG11_Remove";
        button_LockInternetExclusionHDG11_Remove.UseVisualStyleBackColor = true;
        button_LockInternetExclusionHDG11_Remove.Click += button_LockInternetExclusionHDG11_Remove_Click;
        componentResourceManager.ApplyResources(button_LockInternetExclusionHDG11_Add, "button_LockInternetExclusionHDG11_Add");
        button_LockInternetExclusionHDG11_Add.Name = "button_LockInternetExclusionHDG11_Add";
        button_LockInternetExclusionHDG11_Add.UseVisualStyleBackColor = true;
        button_LockInternetExclusionHDG11_Add.Click += button_LockInternetExclusionHDG11_Add_Click;
        componentResourceManager.ApplyResources(label_LockInternetExclusionHDG11, "label_LockInternetExclusionHDG11");
        label_LockInternetExclusionHDG11.Name = "label_LockInternetExclusionHDG11";
    }
}
