/*
 * Applies localized resources, nests toolbar items and panels, binds license labels, and attaches
 * event handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace HDMaster {
    public partial class HDMasterMainForm : Form {
        private void InitializeComponentPart5() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMasterMainForm));
            this.listView_Software_Pending.DoubleClick += new System.EventHandler(this.pictureBox_Software_Pending_Info_Click);
            this.listView_Software_Pending.Resize += new System.EventHandler(this.listView_Software_Pending_Resize);
            resources.ApplyResources(this.columnHeader_Software_Pending_Icon, "columnHeader_Software_Pending_Icon");
            resources.ApplyResources(this.columnHeader_Software_Pending_Name, "columnHeader_Software_Pending_Name");
            resources.ApplyResources(this.columnHeader_Software_Pending_Action, "columnHeader_Software_Pending_Action");
            resources.ApplyResources(this.columnHeader_Software_Pending_DateTime, "columnHeader_Software_Pending_DateTime");
            resources.ApplyResources(this.columnHeader_Software_Pending_Clients, "columnHeader_Software_Pending_Clients");
            resources.ApplyResources(this.columnHeader_Software_Pending_CurrentProgress, "columnHeader_Software_Pending_CurrentProgress");
            this.panel_Software_Pending.Controls.Add(this.pictureBox_Software_Pending_GetCurrentProgress);
            this.panel_Software_Pending.Controls.Add(this.pictureBox_Software_Pending_Info);
            this.panel_Software_Pending.Controls.Add(this.pictureBox_Software_Pending_Add);
            this.panel_Software_Pending.Controls.Add(this.pictureBox_Software_Pending_Delete);
            this.panel_Software_Pending.Controls.Add(this.label_Software_Pending);
            resources.ApplyResources(this.panel_Software_Pending, "panel_Software_Pending");
            this.panel_Software_Pending.Name = "panel_Software_Pending";
            // 
            // pictureBox_Software_Pending_GetCurrentProgress
            // 
            resources.ApplyResources(this.pictureBox_Software_Pending_GetCurrentProgress, "pictureBox_Software_Pending_GetCurrentProgress");
            this.pictureBox_Software_Pending_GetCurrentProgress.Image = global::HDMaster.Resource_NewIcons._20x20_Softwareverteilung_Refresh;
            this.pictureBox_Software_Pending_GetCurrentProgress.Name = "pictureBox_Software_Pending_GetCurrentProgress";
            this.pictureBox_Software_Pending_GetCurrentProgress.TabStop = false;
            this.pictureBox_Software_Pending_GetCurrentProgress.Click += new System.EventHandler(this.pictureBox_Software_Pending_GetCurrentProgress_Click);
            this.pictureBox_Software_Pending_GetCurrentProgress.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
            this.pictureBox_Software_Pending_GetCurrentProgress.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
            // 
            // pictureBox_Software_Pending_Info
            // 
            resources.ApplyResources(this.pictureBox_Software_Pending_Info, "pictureBox_Software_Pending_Info");
            this.pictureBox_Software_Pending_Info.Name = "pictureBox_Software_Pending_Info";
            this.pictureBox_Software_Pending_Info.TabStop = false;
            this.pictureBox_Software_Pending_Info.Click += new System.EventHandler(this.pictureBox_Software_Pending_Info_Click);
            this.pictureBox_Software_Pending_Info.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
            this.pictureBox_Software_Pending_Info.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
            // 
            // pictureBox_Software_Pending_Add
            // 
            resources.ApplyResources(this.pictureBox_Software_Pending_Add, "pictureBox_Software_Pending_Add");
            this.pictureBox_Software_Pending_Add.Image = global::HDMaster.Resource_NewIcons._20x20_Softwareverteilung_Add_blue;
            this.pictureBox_Software_Pending_Add.Name = "pictureBox_Software_Pending_Add";
            this.pictureBox_Software_Pending_Add.TabStop = false;
            this.pictureBox_Software_Pending_Add.Click += new System.EventHandler(this.pictureBox_Software_Pending_Add_Click);
            this.pictureBox_Software_Pending_Add.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
            this.pictureBox_Software_Pending_Add.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
            // 
            // pictureBox_Software_Pending_Delete
            // 
            resources.ApplyResources(this.pictureBox_Software_Pending_Delete, "pictureBox_Software_Pending_Delete");
            this.pictureBox_Software_Pending_Delete.Image = global::HDMaster.Resource_NewIcons._20x20_Softwareverteilung_Trash_blue;
            this.pictureBox_Software_Pending_Delete.Name = "pictureBox_Software_Pending_Delete";
            this.pictureBox_Software_Pending_Delete.TabStop = false;
            this.pictureBox_Software_Pending_Delete.Click += new System.EventHandler(this.pictureBox_Software_Pending_Delete_Click);
            this.pictureBox_Software_Pending_Delete.MouseEnter += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseEnter);
            this.pictureBox_Software_Pending_Delete.MouseLeave += new System.EventHandler(this.pictureBox_Software_Installed_Info_MouseLeave);
            // 
            // label_Software_Pending
            // 
            resources.ApplyResources(this.label_Software_Pending, "label_Software_Pending");
            this.label_Software_Pending.Name = "label_Software_Pending";
            // 
            // flowLayoutPanel_notify_SoftwarePackages
            // 
            resources.ApplyResources(this.flowLayoutPanel_notify_SoftwarePackages, "flowLayoutPanel_notify_SoftwarePackages");
            this.flowLayoutPanel_notify_SoftwarePackages.Controls.Add(this.panel_notify_SoftwarePackages_WarningINiSInstalled);
            this.flowLayoutPanel_notify_SoftwarePackages.Controls.Add(this.panel_notify_SoftwarePackages_WarningHDGUARDToOld);
            this.flowLayoutPanel_notify_SoftwarePackages.Controls.Add(this.panel_notify_SoftwarePackages_WarningHDGUARDactive);
            this.flowLayoutPanel_notify_SoftwarePackages.Controls.Add(this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense);
            this.flowLayoutPanel_notify_SoftwarePackages.Name = "flowLayoutPanel_notify_SoftwarePackages";
            this.flowLayoutPanel_notify_SoftwarePackages.Resize += new System.EventHandler(this.flowLayoutPanel_notify_SoftwarePackages_Resize);
            // 
            // panel_notify_SoftwarePackages_WarningINiSInstalled
            // 
            this.panel_notify_SoftwarePackages_WarningINiSInstalled.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_SoftwarePackages_WarningINiSInstalled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_SoftwarePackages_WarningINiSInstalled.Controls.Add(this.label_notify_SoftwarePackages_WarningINiSInstalled);
            resources.ApplyResources(this.panel_notify_SoftwarePackages_WarningINiSInstalled, "panel_notify_SoftwarePackages_WarningINiSInstalled");
            this.panel_notify_SoftwarePackages_WarningINiSInstalled.Name = "panel_notify_SoftwarePackages_WarningINiSInstalled";
            // 
            // label_notify_SoftwarePackages_WarningINiSInstalled
            // 
            resources.ApplyResources(this.label_notify_SoftwarePackages_WarningINiSInstalled, "label_notify_SoftwarePackages_WarningINiSInstalled");
            this.label_notify_SoftwarePackages_WarningINiSInstalled.Name = "label_notify_SoftwarePackages_WarningINiSInstalled";
            // 
            // panel_notify_SoftwarePackages_WarningHDGUARDToOld
            // 
            this.panel_notify_SoftwarePackages_WarningHDGUARDToOld.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_SoftwarePackages_WarningHDGUARDToOld.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_SoftwarePackages_WarningHDGUARDToOld.Controls.Add(this.label_notify_SoftwarePackages_WarningHDGUARDToOld);
            resources.ApplyResources(this.panel_notify_SoftwarePackages_WarningHDGUARDToOld, "panel_notify_SoftwarePackages_WarningHDGUARDToOld");
            this.panel_notify_SoftwarePackages_WarningHDGUARDToOld.Name = "panel_notify_SoftwarePackages_WarningHDGUARDToOld";
            // 
            // label_notify_SoftwarePackages_WarningHDGUARDToOld
            // 
            resources.ApplyResources(this.label_notify_SoftwarePackages_WarningHDGUARDToOld, "label_notify_SoftwarePackages_WarningHDGUARDToOld");
            this.label_notify_SoftwarePackages_WarningHDGUARDToOld.Name = "label_notify_SoftwarePackages_WarningHDGUARDToOld";
            // 
            // panel_notify_SoftwarePackages_WarningHDGUARDactive
            // 
            this.panel_notify_SoftwarePackages_WarningHDGUARDactive.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_SoftwarePackages_WarningHDGUARDactive.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_SoftwarePackages_WarningHDGUARDactive.Controls.Add(this.label_notify_SoftwarePackages_WarningHDGUARDactive);
            resources.ApplyResources(this.panel_notify_SoftwarePackages_WarningHDGUARDactive, "panel_notify_SoftwarePackages_WarningHDGUARDactive");
            this.panel_notify_SoftwarePackages_WarningHDGUARDactive.Name = "panel_notify_SoftwarePackages_WarningHDGUARDactive";
            // 
            // label_notify_SoftwarePackages_WarningHDGUARDactive
            // 
            resources.ApplyResources(this.label_notify_SoftwarePackages_WarningHDGUARDactive, "label_notify_SoftwarePackages_WarningHDGUARDactive");
            this.label_notify_SoftwarePackages_WarningHDGUARDactive.Name = "label_notify_SoftwarePackages_WarningHDGUARDactive";
            // 
            // panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense
            // 
            this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.BackColor = System.Drawing.Color.Cornsilk;
            this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Controls.Add(this.label_notify_SoftwarePackages_WarningHDGUARDdeployLicense);
            resources.ApplyResources(this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense, "panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense");
            this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Name = "panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense";
            // 
            // label_notify_SoftwarePackages_WarningHDGUARDdeployLicense
            // 
            resources.ApplyResources(this.label_notify_SoftwarePackages_WarningHDGUARDdeployLicense, "label_notify_SoftwarePackages_WarningHDGUARDdeployLicense");
            this.label_notify_SoftwarePackages_WarningHDGUARDdeployLicense.Name = "label_notify_SoftwarePackages_WarningHDGUARDdeployLicense";
            // 
            // imageList_TabControl
            // 
            this.imageList_TabControl.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_TabControl.ImageStream")));
            this.imageList_TabControl.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageList_TabControl.Images.SetKeyName(0, "Updateperiode");
            this.imageList_TabControl.Images.SetKeyName(1, "HDD");
            this.imageList_TabControl.Images.SetKeyName(2, "Options");
            this.imageList_TabControl.Images.SetKeyName(3, "Clients");
            this.imageList_TabControl.Images.SetKeyName(4, "ExtInfo");
            this.imageList_TabControl.Images.SetKeyName(5, "Software");
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScrollBarsEnabled = false;
            // 
            // toolStrip_FunctionButtons
            // 
            resources.ApplyResources(this.toolStrip_FunctionButtons, "toolStrip_FunctionButtons");
            this.toolStrip_FunctionButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip_FunctionButtons.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip_FunctionButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripButton_WoL,
            this.toolStripSplitButton_Restart,
            this.toolStripSplitButton_Shutdown,
            this.toolStripSplitButton_Logoff,
            this.toolStripSeparator_b,
            this.ToolStripButton_License,
            this.ToolStripButton_Password,
            this.toolStripButton_SoftwareActivation,
            this.toolStripSeparator_c,
            this.toolStripButton_LockInternet,
            this.toolStripButton_BlockUSB,
            this.toolStripButton_DarkenScreen,
            this.toolStripButton_LockPrinter,
            this.toolStripButton_MuteAudio,
            this.toolStripSeparator1,
            this.ToolStripButton_Activate,
            this.ToolStripButton_Deactivate,
            this.toolStripSeparator2,
            this.toolStripButton_ClientNote,
            this.toolStripButton_ClientHistory,
            this.toolStripSplitButton_RemoteControl,
            this.toolStripSeparator4,
            this.toolStripButton_WindowsUpdate,
            this.toolStripButton_ClientUpdate,
            this.toolStripSeparator5,
            this.toolStripButton_SoftwareDistribution,
            this.toolStripButton_SoftwareDistributionRunNow,
            this.toolStripSplitButton_SoftwareDistributionInitInstallUser,
            this.toolStripSeparator3,
            this.toolStripButton_HDGUARDos});
            this.toolStrip_FunctionButtons.Name = "toolStrip_FunctionButtons";
            this.toolStrip_FunctionButtons.TabStop = true;
            // 
            // ToolStripButton_WoL
            // 
            this.ToolStripButton_WoL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolStripButton_WoL, "ToolStripButton_WoL");
            this.ToolStripButton_WoL.Image = global::HDMaster.Resource_NewIcons._24x24_WoL;
            this.ToolStripButton_WoL.Name = "ToolStripButton_WoL";
            this.ToolStripButton_WoL.Click += new System.EventHandler(this.ToolStripButton_WakeOnLAN_Click);
            // 
            // toolStripSplitButton_Restart
            // 
            this.toolStripSplitButton_Restart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton_Restart.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Restart,
            this.ToolStripMenuItem_RestartRequest});
            resources.ApplyResources(this.toolStripSplitButton_Restart, "toolStripSplitButton_Restart");
            this.toolStripSplitButton_Restart.Image = global::HDMaster.Resource_NewIcons._24x24_restart;
            this.toolStripSplitButton_Restart.Name = "toolStripSplitButton_Restart";
            this.toolStripSplitButton_Restart.ButtonClick += new System.EventHandler(this.toolStripSplitButton_Restart_ButtonClick);
            // 
            // ToolStripMenuItem_Restart
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Restart, "ToolStripMenuItem_Restart");
            this.ToolStripMenuItem_Restart.Image = global::HDMaster.Resource_NewIcons._24x24_restart;
            this.ToolStripMenuItem_Restart.Name = "ToolStripMenuItem_Restart";
            this.ToolStripMenuItem_Restart.Click += new System.EventHandler(this.ToolStripMenuItem_Restart_Click);
            // 
            // ToolStripMenuItem_RestartRequest
            // 
            resources.ApplyResources(this.ToolStripMenuItem_RestartRequest, "ToolStripMenuItem_RestartRequest");
            this.ToolStripMenuItem_RestartRequest.Image = global::HDMaster.Resource_NewIcons._24x24_restart;
            this.ToolStripMenuItem_RestartRequest.Name = "ToolStripMenuItem_RestartRequest";
            this.ToolStripMenuItem_RestartRequest.Click += new System.EventHandler(this.ToolStripMenuItem_RestartRequest_Click);
            // 
            // toolStripSplitButton_Shutdown
            // 
            this.toolStripSplitButton_Shutdown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton_Shutdown.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Shutdown,
            this.ToolStripMenuItem_ShutdownRequest});
            resources.ApplyResources(this.toolStripSplitButton_Shutdown, "toolStripSplitButton_Shutdown");
            this.toolStripSplitButton_Shutdown.Image = global::HDMaster.Resource_NewIcons._24x24_shutdown;
            this.toolStripSplitButton_Shutdown.Name = "toolStripSplitButton_Shutdown";
            this.toolStripSplitButton_Shutdown.ButtonClick += new System.EventHandler(this.toolStripSplitButton_Shutdown_ButtonClick);
            // 
            // ToolStripMenuItem_Shutdown
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Shutdown, "ToolStripMenuItem_Shutdown");
            this.ToolStripMenuItem_Shutdown.Image = global::HDMaster.Resource_NewIcons._24x24_shutdown;
            this.ToolStripMenuItem_Shutdown.Name = "ToolStripMenuItem_Shutdown";
            this.ToolStripMenuItem_Shutdown.Click += new System.EventHandler(this.ToolStripMenuItem_Shutdown_Click);
            // 
            // ToolStripMenuItem_ShutdownRequest
            // 
            resources.ApplyResources(this.ToolStripMenuItem_ShutdownRequest, "ToolStripMenuItem_ShutdownRequest");
            this.ToolStripMenuItem_ShutdownRequest.Image = global::HDMaster.Resource_NewIcons._24x24_shutdown;
            this.ToolStripMenuItem_ShutdownRequest.Name = "ToolStripMenuItem_ShutdownRequest";
            this.ToolStripMenuItem_ShutdownRequest.Click += new System.EventHandler(this.ToolStripMenuItem_ShutdownRequest_Click);
            // 
            // toolStripSplitButton_Logoff
            // 
            this.toolStripSplitButton_Logoff.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton_Logoff.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_Logoff,
            this.ToolStripMenuItem_LogoffRequest});
            resources.ApplyResources(this.toolStripSplitButton_Logoff, "toolStripSplitButton_Logoff");
            this.toolStripSplitButton_Logoff.Image = global::HDMaster.Resource_NewIcons._24x24_Logoff;
            this.toolStripSplitButton_Logoff.Name = "toolStripSplitButton_Logoff";
            this.toolStripSplitButton_Logoff.ButtonClick += new System.EventHandler(this.toolStripSplitButton_Logoff_ButtonClick);
            // 
            // ToolStripMenuItem_Logoff
            // 
            resources.ApplyResources(this.ToolStripMenuItem_Logoff, "ToolStripMenuItem_Logoff");
            this.ToolStripMenuItem_Logoff.Image = global::HDMaster.Resource_NewIcons._24x24_Logoff;
            this.ToolStripMenuItem_Logoff.Name = "ToolStripMenuItem_Logoff";
            this.ToolStripMenuItem_Logoff.Click += new System.EventHandler(this.ToolStripMenuItem_Logoff_Click);
            // 
            // ToolStripMenuItem_LogoffRequest
            // 
            resources.ApplyResources(this.ToolStripMenuItem_LogoffRequest, "ToolStripMenuItem_LogoffRequest");
            this.ToolStripMenuItem_LogoffRequest.Image = global::HDMaster.Resource_NewIcons._24x24_Logoff;
            this.ToolStripMenuItem_LogoffRequest.Name = "ToolStripMenuItem_LogoffRequest";
            this.ToolStripMenuItem_LogoffRequest.Click += new System.EventHandler(this.ToolStripMenuItem_LogoffRequest_Click);
            // 
            // toolStripSeparator_b
            // 
            this.toolStripSeparator_b.Name = "toolStripSeparator_b";
            resources.ApplyResources(this.toolStripSeparator_b, "toolStripSeparator_b");
            // 
            // ToolStripButton_License
            // 
            this.ToolStripButton_License.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolStripButton_License, "ToolStripButton_License");
            this.ToolStripButton_License.Image = global::HDMaster.Resource_NewIcons._24x24_sendLicenseToClient;
            this.ToolStripButton_License.Name = "ToolStripButton_License";
            this.ToolStripButton_License.Click += new System.EventHandler(this.toolStripButton7_Click);
            // 
            // ToolStripButton_Password
            // 
            this.ToolStripButton_Password.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.ToolStripButton_Password, "ToolStripButton_Password");
            this.ToolStripButton_Password.Image = global::HDMaster.Resource_NewIcons._24x24_sendPasswordToClient;
            this.ToolStripButton_Password.Name = "ToolStripButton_Password";
            this.ToolStripButton_Password.Click += new System.EventHandler(this.toolStripButton8_Click);
            // 
            // toolStripButton_SoftwareActivation
            // 
            this.toolStripButton_SoftwareActivation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_SoftwareActivation, "toolStripButton_SoftwareActivation");
            this.toolStripButton_SoftwareActivation.Image = global::HDMaster.Resource_NewIcons._24x24_Onlineaktivierung;
            this.toolStripButton_SoftwareActivation.Name = "toolStripButton_SoftwareActivation";
            this.toolStripButton_SoftwareActivation.Click += new System.EventHandler(this.toolStripButton_SoftwareActivation_Click);
            // 
            // toolStripSeparator_c
            // 
            this.toolStripSeparator_c.Name = "toolStripSeparator_c";
            resources.ApplyResources(this.toolStripSeparator_c, "toolStripSeparator_c");
            // 
            // toolStripButton_LockInternet
            // 
            this.toolStripButton_LockInternet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_LockInternet, "toolStripButton_LockInternet");
            this.toolStripButton_LockInternet.Name = "toolStripButton_LockInternet";
            this.toolStripButton_LockInternet.Click += new System.EventHandler(this.toolStripButton_LockInternet_Click);
            // 
            // toolStripButton_BlockUSB
            // 
            this.toolStripButton_BlockUSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_BlockUSB, "toolStripButton_BlockUSB");
            this.toolStripButton_BlockUSB.Image = global::HDMaster.Resource_NewIcons._24x24_LockUSB;
            this.toolStripButton_BlockUSB.Name = "toolStripButton_BlockUSB";
            this.toolStripButton_BlockUSB.Click += new System.EventHandler(this.toolStripButton_BlockUSB_Click);
            // 
            // toolStripButton_DarkenScreen
            // 
            this.toolStripButton_DarkenScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_DarkenScreen, "toolStripButton_DarkenScreen");
            this.toolStripButton_DarkenScreen.Image = global::HDMaster.Resource_NewIcons._24x24_LockScreen;
            this.toolStripButton_DarkenScreen.Name = "toolStripButton_DarkenScreen";
            this.toolStripButton_DarkenScreen.Click += new System.EventHandler(this.toolStripButton_DarkenScreen_Click);
            // 
            // toolStripButton_LockPrinter
            // 
            this.toolStripButton_LockPrinter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_LockPrinter, "toolStripButton_LockPrinter");
            this.toolStripButton_LockPrinter.Image = global::HDMaster.Resource_NewIcons._24x24_LockPrinter;
            this.toolStripButton_LockPrinter.Name = "toolStripButton_LockPrinter";
            this.toolStripButton_LockPrinter.Click += new System.EventHandler(this.toolStripButton_LockPrinter_Click);
            // 
            // toolStripButton_MuteAudio
            // 
            this.toolStripButton_MuteAudio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_MuteAudio, "toolStripButton_MuteAudio");
            this.toolStripButton_MuteAudio.Image = global::HDMaster.Resource_NewIcons._24x24_LockAudio;
            this.toolStripButton_MuteAudio.Name = "toolStripButton_MuteAudio";
            this.toolStripButton_MuteAudio.Click += new System.EventHandler(this.toolStripButton_MuteAudio_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // ToolStripButton_Activate
            // 
            this.ToolStripButton_Activate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton_Activate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.activateHDGUARDAndRebootToolStripMenuItemSplit,
            this.activateHDGUARDAndShutdownToolStripMenuItemSplit,
            this.toolStripMenuItem1,
            this.seminarModeToolStripMenuItem,
            this.softwaretestModeToolStripMenuItem});
            resources.ApplyResources(this.ToolStripButton_Activate, "ToolStripButton_Activate");
            this.ToolStripButton_Activate.Image = global::HDMaster.Resource_NewIcons._24x24_aktivate_restart;
            this.ToolStripButton_Activate.Name = "ToolStripButton_Activate";
            this.ToolStripButton_Activate.ButtonClick += new System.EventHandler(this.ToolStripButton_Activate_ButtonClick);
            // 
            // activateHDGUARDAndRebootToolStripMenuItemSplit
            // 
            this.activateHDGUARDAndRebootToolStripMenuItemSplit.Image = global::HDMaster.Resource_NewIcons._24x24_aktivate_restart;
            this.activateHDGUARDAndRebootToolStripMenuItemSplit.Name = "activateHDGUARDAndRebootToolStripMenuItemSplit";
            resources.ApplyResources(this.activateHDGUARDAndRebootToolStripMenuItemSplit, "activateHDGUARDAndRebootToolStripMenuItemSplit");
            this.activateHDGUARDAndRebootToolStripMenuItemSplit.Click += new System.EventHandler(this.activateHDGUARDAndRebootToolStripMenuItemSplit_Click);
            // 
            // activateHDGUARDAndShutdownToolStripMenuItemSplit
            // 
            this.activateHDGUARDAndShutdownToolStripMenuItemSplit.Image = global::HDMaster.Resource_NewIcons._24x24_aktivate_shutdown;
            this.activateHDGUARDAndShutdownToolStripMenuItemSplit.Name = "activateHDGUARDAndShutdownToolStripMenuItemSplit";
            resources.ApplyResources(this.activateHDGUARDAndShutdownToolStripMenuItemSplit, "activateHDGUARDAndShutdownToolStripMenuItemSplit");
            this.activateHDGUARDAndShutdownToolStripMenuItemSplit.Click += new System.EventHandler(this.activateHDGUARDAndShutdownToolStripMenuItemSplit_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // seminarModeToolStripMenuItem
            // 
            this.seminarModeToolStripMenuItem.Image = global::HDMaster.Resource_NewIcons._24x24_SeminarModus;
            this.seminarModeToolStripMenuItem.Name = "seminarModeToolStripMenuItem";
            resources.ApplyResources(this.seminarModeToolStripMenuItem, "seminarModeToolStripMenuItem");
            this.seminarModeToolStripMenuItem.Click += new System.EventHandler(this.seminarModeToolStripMenuItem_Click);
            // 
            // softwaretestModeToolStripMenuItem
            // 
            this.softwaretestModeToolStripMenuItem.Image = global::HDMaster.Resource_NewIcons._24x24_SoftwareTestModus;
            this.softwaretestModeToolStripMenuItem.Name = "softwaretestModeToolStripMenuItem";
            resources.ApplyResources(this.softwaretestModeToolStripMenuItem, "softwaretestModeToolStripMenuItem");
            this.softwaretestModeToolStripMenuItem.Click += new System.EventHandler(this.softwaretestModeToolStripMenuItem_Click);
            // 
            // ToolStripButton_Deactivate
            // 
            this.ToolStripButton_Deactivate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.ToolStripButton_Deactivate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deactivateHDGUARDAndRebootToolStripMenuItemSplit,
            this.deactivateHDGUARDAndShutdownToolStripMenuItemSplit,
            this.deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit,
            this.toolStripMenuItem12,
            this.maintainChangesThroughNextRebootToolStripMenuItem,
            this.resetSystemWithNextRebootToolStripMenuItem});
            resources.ApplyResources(this.ToolStripButton_Deactivate, "ToolStripButton_Deactivate");
            this.ToolStripButton_Deactivate.Image = global::HDMaster.Resource_NewIcons._24x24_deactivate_restart;
            this.ToolStripButton_Deactivate.Name = "ToolStripButton_Deactivate";
            this.ToolStripButton_Deactivate.ButtonClick += new System.EventHandler(this.ToolStripButton_Deactivate_ButtonClick);
            // 
            // deactivateHDGUARDAndRebootToolStripMenuItemSplit
            // 
            this.deactivateHDGUARDAndRebootToolStripMenuItemSplit.Image = global::HDMaster.Resource_NewIcons._24x24_deactivate_restart;
            this.deactivateHDGUARDAndRebootToolStripMenuItemSplit.Name = "deactivateHDGUARDAndRebootToolStripMenuItemSplit";
            resources.ApplyResources(this.deactivateHDGUARDAndRebootToolStripMenuItemSplit, "deactivateHDGUARDAndRebootToolStripMenuItemSplit");
            this.deactivateHDGUARDAndRebootToolStripMenuItemSplit.Click += new System.EventHandler(this.deactivateHDGUARDAndRebootToolStripMenuItemSplit_Click);
            // 
            // deactivateHDGUARDAndShutdownToolStripMenuItemSplit
            // 
            this.deactivateHDGUARDAndShutdownToolStripMenuItemSplit.Image = global::HDMaster.Resource_NewIcons._24x24_deactivate_shutdown;
            this.deactivateHDGUARDAndShutdownToolStripMenuItemSplit.Name = "deactivateHDGUARDAndShutdownToolStripMenuItemSplit";
            resources.ApplyResources(this.deactivateHDGUARDAndShutdownToolStripMenuItemSplit, "deactivateHDGUARDAndShutdownToolStripMenuItemSplit");
            this.deactivateHDGUARDAndShutdownToolStripMenuItemSplit.Click += new System.EventHandler(this.deactivateHDGUARDAndShutdownToolStripMenuItemSplit_Click);
            // 
            // deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit
            // 
            this.deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit.Image = global::HDMaster.Resource_NewIcons._24x24_deactivate_disableWU;
            this.deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit.Name = "deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit";
            resources.ApplyResources(this.deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit, "deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit");
            this.deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit.Click += new System.EventHandler(this.deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            // 
            // maintainChangesThroughNextRebootToolStripMenuItem
            // 
            this.maintainChangesThroughNextRebootToolStripMenuItem.CheckOnClick = true;
            this.maintainChangesThroughNextRebootToolStripMenuItem.Name = "maintainChangesThroughNextRebootToolStripMenuItem";
            resources.ApplyResources(this.maintainChangesThroughNextRebootToolStripMenuItem, "maintainChangesThroughNextRebootToolStripMenuItem");
            this.maintainChangesThroughNextRebootToolStripMenuItem.Click += new System.EventHandler(this.maintainChangesThroughNextRebootToolStripMenuItem_Click);
            // 
            // resetSystemWithNextRebootToolStripMenuItem
            // 
            this.resetSystemWithNextRebootToolStripMenuItem.CheckOnClick = true;
            this.resetSystemWithNextRebootToolStripMenuItem.Name = "resetSystemWithNextRebootToolStripMenuItem";
            resources.ApplyResources(this.resetSystemWithNextRebootToolStripMenuItem, "resetSystemWithNextRebootToolStripMenuItem");
            this.resetSystemWithNextRebootToolStripMenuItem.Click += new System.EventHandler(this.maintainChangesThroughNextRebootToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // toolStripButton_ClientNote
            // 
            this.toolStripButton_ClientNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ClientNote, "toolStripButton_ClientNote");
            this.toolStripButton_ClientNote.Image = global::HDMaster.Resource_NewIcons._24x24_ClientNote;
            this.toolStripButton_ClientNote.Name = "toolStripButton_ClientNote";
            this.toolStripButton_ClientNote.Click += new System.EventHandler(this.toolStripMenuItem_ClientNote_Click);
            // 
            // toolStripButton_ClientHistory
            // 
            this.toolStripButton_ClientHistory.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ClientHistory, "toolStripButton_ClientHistory");
            this.toolStripButton_ClientHistory.Name = "toolStripButton_ClientHistory";
            this.toolStripButton_ClientHistory.Click += new System.EventHandler(this.toolStripButton_ClientHistory_Click);
            // 
            // toolStripSplitButton_RemoteControl
            // 
            this.toolStripSplitButton_RemoteControl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripSplitButton_RemoteControl, "toolStripSplitButton_RemoteControl");
            this.toolStripSplitButton_RemoteControl.Image = global::HDMaster.Resource_NewIcons._24x24_Remote_Control;
            this.toolStripSplitButton_RemoteControl.Name = "toolStripSplitButton_RemoteControl";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // toolStripButton_WindowsUpdate
            // 
            this.toolStripButton_WindowsUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_WindowsUpdate, "toolStripButton_WindowsUpdate");
            this.toolStripButton_WindowsUpdate.Image = global::HDMaster.Resource_NewIcons._24x24_WindowsUpdate;
            this.toolStripButton_WindowsUpdate.Name = "toolStripButton_WindowsUpdate";
            this.toolStripButton_WindowsUpdate.Click += new System.EventHandler(this.toolStripButton_WindowsUpdate_Click);
            // 
            // toolStripButton_ClientUpdate
            // 
            this.toolStripButton_ClientUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_ClientUpdate, "toolStripButton_ClientUpdate");
            this.toolStripButton_ClientUpdate.Image = global::HDMaster.Resource_NewIcons._24x24_Update;
            this.toolStripButton_ClientUpdate.Name = "toolStripButton_ClientUpdate";
            this.toolStripButton_ClientUpdate.Click += new System.EventHandler(this.updateHDGUARDToolStripMenuItem_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // toolStripButton_SoftwareDistribution
            // 
            this.toolStripButton_SoftwareDistribution.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_SoftwareDistribution, "toolStripButton_SoftwareDistribution");
            this.toolStripButton_SoftwareDistribution.Image = global::HDMaster.Resource_NewIcons._24x24_Softwareverteilung;
            this.toolStripButton_SoftwareDistribution.Name = "toolStripButton_SoftwareDistribution";
            // 
            // toolStripButton_SoftwareDistributionRunNow
            // 
            this.toolStripButton_SoftwareDistributionRunNow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.toolStripButton_SoftwareDistributionRunNow, "toolStripButton_SoftwareDistributionRunNow");
            this.toolStripButton_SoftwareDistributionRunNow.Image = global::HDMaster.Resource_NewIcons._24x24_Softwareverteilung_execute;
            this.toolStripButton_SoftwareDistributionRunNow.Name = "toolStripButton_SoftwareDistributionRunNow";
            this.toolStripButton_SoftwareDistributionRunNow.Click += new System.EventHandler(this.toolStripButton_SoftwareDistributionRunNow_Click);
            // 
            // toolStripSplitButton_SoftwareDistributionInitInstallUser
            // 
            this.toolStripSplitButton_SoftwareDistributionInitInstallUser.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton_SoftwareDistributionInitInstallUser.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUser,
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD,
            this.toolStripMenuItem2,
            this.ToolStripMenuItem_SoftwareDistributionInitDKI});
            resources.ApplyResources(this.toolStripSplitButton_SoftwareDistributionInitInstallUser, "toolStripSplitButton_SoftwareDistributionInitInstallUser");
            this.toolStripSplitButton_SoftwareDistributionInitInstallUser.Image = global::HDMaster.Resource_NewIcons._24x24_Softwareverteilung_InstallUser;
            this.toolStripSplitButton_SoftwareDistributionInitInstallUser.Name = "toolStripSplitButton_SoftwareDistributionInitInstallUser";
            this.toolStripSplitButton_SoftwareDistributionInitInstallUser.ButtonClick += new System.EventHandler(this.toolStripSplitButton_SoftwareDistributionInitInstallUser_ButtonClick);
            // 
            // ToolStripMenuItem_SoftwareDistributionInitInstallUser
            // 
            resources.ApplyResources(this.ToolStripMenuItem_SoftwareDistributionInitInstallUser, "ToolStripMenuItem_SoftwareDistributionInitInstallUser");
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUser.Image = global::HDMaster.Resource_NewIcons._24x24_Softwareverteilung_InstallUser;
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUser.Name = "ToolStripMenuItem_SoftwareDistributionInitInstallUser";
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUser.Click += new System.EventHandler(this.ToolStripMenuItem_SoftwareDistributionInitInstallUser_Click);
            // 
            // ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD
            // 
            resources.ApplyResources(this.ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD, "ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD");
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD.Image = global::HDMaster.Resource_NewIcons._24x24_Softwareverteilung_InstallUserPWD;
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD.Name = "ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD";
            this.ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD.Click += new System.EventHandler(this.ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // ToolStripMenuItem_SoftwareDistributionInitDKI
            // 
            this.ToolStripMenuItem_SoftwareDistributionInitDKI.Name = "ToolStripMenuItem_SoftwareDistributionInitDKI";
            resources.ApplyResources(this.ToolStripMenuItem_SoftwareDistributionInitDKI, "ToolStripMenuItem_SoftwareDistributionInitDKI");
            this.ToolStripMenuItem_SoftwareDistributionInitDKI.Click += new System.EventHandler(this.ToolStripMenuItem_SoftwareDistributionInitDKI_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // toolStripButton_HDGUARDos
            // 
            this.toolStripButton_HDGUARDos.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton_HDGUARDos.Image = global::HDMaster.Resource_NewIcons._24x24_HDGUARD_os;
            resources.ApplyResources(this.toolStripButton_HDGUARDos, "toolStripButton_HDGUARDos");
            this.toolStripButton_HDGUARDos.Name = "toolStripButton_HDGUARDos";
            this.toolStripButton_HDGUARDos.Click += new System.EventHandler(this.toolStripButton_HDGUARDos_Click);
            // 
            // splitContainer_Complete
            // 
            resources.ApplyResources(this.splitContainer_Complete, "splitContainer_Complete");
            this.splitContainer_Complete.Name = "splitContainer_Complete";
            // 
            // splitContainer_Complete.Panel1
            // 
            this.splitContainer_Complete.Panel1.Controls.Add(this.splitContainer_Left);
            // 
            // splitContainer_Complete.Panel2
            // 
            this.splitContainer_Complete.Panel2.Controls.Add(this.splitContainer4);
            // 
            // splitContainer_Left
            // 
            resources.ApplyResources(this.splitContainer_Left, "splitContainer_Left");
            this.splitContainer_Left.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer_Left.Name = "splitContainer_Left";
            // 
            // splitContainer_Left.Panel1
            // 
            this.splitContainer_Left.Panel1.Controls.Add(this.toolStripContainer2);
            // 
            // splitContainer_Left.Panel2
            // 
            this.splitContainer_Left.Panel2.Controls.Add(this.panel_Legend);
            // 
            // panel_Legend
            // 
            this.panel_Legend.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_Legend.Controls.Add(this.webBrowser_Legend);
            this.panel_Legend.Controls.Add(this.panel_LegendHeader);
            resources.ApplyResources(this.panel_Legend, "panel_Legend");
            this.panel_Legend.Name = "panel_Legend";
            // 
            // webBrowser_Legend
            // 
            this.webBrowser_Legend.AllowWebBrowserDrop = false;
            resources.ApplyResources(this.webBrowser_Legend, "webBrowser_Legend");
            this.webBrowser_Legend.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser_Legend.Name = "webBrowser_Legend";
            this.webBrowser_Legend.ScrollBarsEnabled = false;
            this.webBrowser_Legend.WebBrowserShortcutsEnabled = false;
            this.webBrowser_Legend.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser2_DocumentCompleted);
            // 
            // panel_LegendHeader
            // 
            this.panel_LegendHeader.BackColor = System.Drawing.SystemColors.ControlLight;
            this.panel_LegendHeader.Controls.Add(this.pictureBox_Legend);
            this.panel_LegendHeader.Controls.Add(this.label_Legend);
            resources.ApplyResources(this.panel_LegendHeader, "panel_LegendHeader");
            this.panel_LegendHeader.Name = "panel_LegendHeader";
            // 
            // pictureBox_Legend
            // 
            this.pictureBox_Legend.Image = global::HDMaster.Resource_NewIcons._24x24_Legende;
            resources.ApplyResources(this.pictureBox_Legend, "pictureBox_Legend");
            this.pictureBox_Legend.Name = "pictureBox_Legend";
            this.pictureBox_Legend.TabStop = false;
            this.pictureBox_Legend.DoubleClick += new System.EventHandler(this.pictureBox1_DoubleClick);
            // 
            // label_Legend
            // 
            resources.ApplyResources(this.label_Legend, "label_Legend");
            this.label_Legend.Name = "label_Legend";
            // 
            // splitContainer4
            // 
            resources.ApplyResources(this.splitContainer4, "splitContainer4");
            this.splitContainer4.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer4.Name = "splitContainer4";
            // 
            // splitContainer4.Panel1
            // 
            this.splitContainer4.Panel1.Controls.Add(this.toolStripContainer1);
            // 
            // splitContainer4.Panel2
            // 
            this.splitContainer4.Panel2.Controls.Add(this.panel_Properties);
            // 
            // panel_Properties
            // 
            resources.ApplyResources(this.panel_Properties, "panel_Properties");
            this.panel_Properties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel_Properties.Controls.Add(this.panel_PropertiesSignatur);
            this.panel_Properties.Controls.Add(this.panel_PropertiesClient);
            this.panel_Properties.Controls.Add(this.panel_PropertiesRoom);
            this.panel_Properties.Controls.Add(this.panel_PropertiesHeader);
            this.panel_Properties.Name = "panel_Properties";
            // 
            // panel_PropertiesSignatur
            // 
            resources.ApplyResources(this.panel_PropertiesSignatur, "panel_PropertiesSignatur");
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_LicenseExpiredValue);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_LicenseExpired);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_LicenseVersionValue);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_LicenseVersion);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_ClientsAssignedValue);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_ClientsAssigned);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_MaxClientsValue);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_MaxClients);
            this.panel_PropertiesSignatur.Controls.Add(this.label_PropertiesSignatur_Caption);
            this.panel_PropertiesSignatur.Name = "panel_PropertiesSignatur";
            // 
            // label_PropertiesSignatur_LicenseExpiredValue
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_LicenseExpiredValue, "label_PropertiesSignatur_LicenseExpiredValue");
            this.label_PropertiesSignatur_LicenseExpiredValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.signatureStrkBindingSource, "FormatedLicenseState", true));
            this.label_PropertiesSignatur_LicenseExpiredValue.ForeColor = System.Drawing.Color.Tomato;
            this.label_PropertiesSignatur_LicenseExpiredValue.Name = "label_PropertiesSignatur_LicenseExpiredValue";
            // 
            // signatureStrkBindingSource
            // 
            this.signatureStrkBindingSource.AllowNew = true;
            this.signatureStrkBindingSource.DataSource = typeof(HDMShare.SignatureStrk);
            // 
            // label_PropertiesSignatur_LicenseExpired
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_LicenseExpired, "label_PropertiesSignatur_LicenseExpired");
            this.label_PropertiesSignatur_LicenseExpired.Name = "label_PropertiesSignatur_LicenseExpired";
            // 
            // label_PropertiesSignatur_LicenseVersionValue
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_LicenseVersionValue, "label_PropertiesSignatur_LicenseVersionValue");
            this.label_PropertiesSignatur_LicenseVersionValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.signatureStrkBindingSource, "formatedKeyRelease", true));
            this.label_PropertiesSignatur_LicenseVersionValue.Name = "label_PropertiesSignatur_LicenseVersionValue";
            // 
            // label_PropertiesSignatur_LicenseVersion
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_LicenseVersion, "label_PropertiesSignatur_LicenseVersion");
            this.label_PropertiesSignatur_LicenseVersion.Name = "label_PropertiesSignatur_LicenseVersion";
            // 
            // label_PropertiesSignatur_ClientsAssignedValue
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_ClientsAssignedValue, "label_PropertiesSignatur_ClientsAssignedValue");
            this.label_PropertiesSignatur_ClientsAssignedValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.signatureStrkBindingSource, "Clientcount", true));
            this.label_PropertiesSignatur_ClientsAssignedValue.Name = "label_PropertiesSignatur_ClientsAssignedValue";
            // 
            // label_PropertiesSignatur_ClientsAssigned
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_ClientsAssigned, "label_PropertiesSignatur_ClientsAssigned");
            this.label_PropertiesSignatur_ClientsAssigned.Name = "label_PropertiesSignatur_ClientsAssigned";
            // 
            // label_PropertiesSignatur_MaxClientsValue
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_MaxClientsValue, "label_PropertiesSignatur_MaxClientsValue");
            this.label_PropertiesSignatur_MaxClientsValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.signatureStrkBindingSource, "formatedMaxClients", true));
            this.label_PropertiesSignatur_MaxClientsValue.Name = "label_PropertiesSignatur_MaxClientsValue";
            // 
            // label_PropertiesSignatur_MaxClients
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_MaxClients, "label_PropertiesSignatur_MaxClients");
            this.label_PropertiesSignatur_MaxClients.Name = "label_PropertiesSignatur_MaxClients";
            // 
            // label_PropertiesSignatur_Caption
            // 
            resources.ApplyResources(this.label_PropertiesSignatur_Caption, "label_PropertiesSignatur_Caption");
            this.label_PropertiesSignatur_Caption.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.signatureStrkBindingSource, "formatedName", true));
            this.label_PropertiesSignatur_Caption.ForeColor = System.Drawing.Color.SteelBlue;
            this.label_PropertiesSignatur_Caption.Name = "label_PropertiesSignatur_Caption";
            // 
            // panel_PropertiesClient
            // 
            this.panel_PropertiesClient.Controls.Add(this.flowLayoutPanel_StatusIcons);
            this.panel_PropertiesClient.Controls.Add(this.flowLayoutPanel2);
            this.panel_PropertiesClient.Controls.Add(this.label3);
            resources.ApplyResources(this.panel_PropertiesClient, "panel_PropertiesClient");
            this.panel_PropertiesClient.Name = "panel_PropertiesClient";
            // 
            // flowLayoutPanel_StatusIcons
            // 
            resources.ApplyResources(this.flowLayoutPanel_StatusIcons, "flowLayoutPanel_StatusIcons");
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_Softwaretest);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_Seminar);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_UpdateAvailable);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_UpdatePeriod);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_SoftwareActivationDone);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_SoftwareActivationPending);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_SoftwareActivationExpired);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_UnreadNotes);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_SoftwareDistributionRunning);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_InstallUserWarning);
            this.flowLayoutPanel_StatusIcons.Controls.Add(this.groupBox_PropertiesClientStatus_NoPasswordWarning);
            this.flowLayoutPanel_StatusIcons.Name = "flowLayoutPanel_StatusIcons";
            // 
            // groupBox_PropertiesClientStatus_WindowsUpdateAvailable
            // 
            this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable.Controls.Add(this.label_PropertiesClientStatus_WindowsUpdateAvailable);
            this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable.Controls.Add(this.pictureBox_PropertiesClientStatus_WindowsUpdateAvailable);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable, "groupBox_PropertiesClientStatus_WindowsUpdateAvailable");
            this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable.Name = "groupBox_PropertiesClientStatus_WindowsUpdateAvailable";
            this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable.TabStop = false;
            // 
            // label_PropertiesClientStatus_WindowsUpdateAvailable
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_WindowsUpdateAvailable, "label_PropertiesClientStatus_WindowsUpdateAvailable");
            this.label_PropertiesClientStatus_WindowsUpdateAvailable.ForeColor = System.Drawing.Color.SteelBlue;
            this.label_PropertiesClientStatus_WindowsUpdateAvailable.Name = "label_PropertiesClientStatus_WindowsUpdateAvailable";
            // 
            // pictureBox_PropertiesClientStatus_WindowsUpdateAvailable
            // 
            resources.ApplyResources(this.pictureBox_PropertiesClientStatus_WindowsUpdateAvailable, "pictureBox_PropertiesClientStatus_WindowsUpdateAvailable");
            this.pictureBox_PropertiesClientStatus_WindowsUpdateAvailable.Image = global::HDMaster.Resource_NewIcons._48x48_WindowsUpdate_Windows10;
            this.pictureBox_PropertiesClientStatus_WindowsUpdateAvailable.Name = "pictureBox_PropertiesClientStatus_WindowsUpdateAvailable";
            this.pictureBox_PropertiesClientStatus_WindowsUpdateAvailable.TabStop = false;
            // 
            // groupBox_PropertiesClientStatus_Softwaretest
            // 
            this.groupBox_PropertiesClientStatus_Softwaretest.Controls.Add(this.label_PropertiesClientStatus_Softwaretest);
            this.groupBox_PropertiesClientStatus_Softwaretest.Controls.Add(this.pictureBox_PropertiesClientStatus_Softwaretest);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_Softwaretest, "groupBox_PropertiesClientStatus_Softwaretest");
            this.groupBox_PropertiesClientStatus_Softwaretest.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_Softwaretest.Name = "groupBox_PropertiesClientStatus_Softwaretest";
            this.groupBox_PropertiesClientStatus_Softwaretest.TabStop = false;
            // 
            // label_PropertiesClientStatus_Softwaretest
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_Softwaretest, "label_PropertiesClientStatus_Softwaretest");
            this.label_PropertiesClientStatus_Softwaretest.ForeColor = System.Drawing.Color.DimGray;
            this.label_PropertiesClientStatus_Softwaretest.Name = "label_PropertiesClientStatus_Softwaretest";
            // 
            // pictureBox_PropertiesClientStatus_Softwaretest
            // 
            resources.ApplyResources(this.pictureBox_PropertiesClientStatus_Softwaretest, "pictureBox_PropertiesClientStatus_Softwaretest");
            this.pictureBox_PropertiesClientStatus_Softwaretest.Name = "pictureBox_PropertiesClientStatus_Softwaretest";
            this.pictureBox_PropertiesClientStatus_Softwaretest.TabStop = false;
            // 
            // groupBox_PropertiesClientStatus_Seminar
            // 
            this.groupBox_PropertiesClientStatus_Seminar.Controls.Add(this.pictureBox_PropertiesClientStatus_Seminar);
            this.groupBox_PropertiesClientStatus_Seminar.Controls.Add(this.label_PropertiesClientStatus_Seminar);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_Seminar, "groupBox_PropertiesClientStatus_Seminar");
            this.groupBox_PropertiesClientStatus_Seminar.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_Seminar.Name = "groupBox_PropertiesClientStatus_Seminar";
            this.groupBox_PropertiesClientStatus_Seminar.TabStop = false;
            // 
            // pictureBox_PropertiesClientStatus_Seminar
            // 
            resources.ApplyResources(this.pictureBox_PropertiesClientStatus_Seminar, "pictureBox_PropertiesClientStatus_Seminar");
            this.pictureBox_PropertiesClientStatus_Seminar.Name = "pictureBox_PropertiesClientStatus_Seminar";
            this.pictureBox_PropertiesClientStatus_Seminar.TabStop = false;
            // 
            // label_PropertiesClientStatus_Seminar
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_Seminar, "label_PropertiesClientStatus_Seminar");
            this.label_PropertiesClientStatus_Seminar.ForeColor = System.Drawing.Color.SteelBlue;
            this.label_PropertiesClientStatus_Seminar.Name = "label_PropertiesClientStatus_Seminar";
            // 
            // groupBox_PropertiesClientStatus_UpdateAvailable
            // 
            this.groupBox_PropertiesClientStatus_UpdateAvailable.Controls.Add(this.label_PropertiesClientStatus_UpdateAvailable);
            this.groupBox_PropertiesClientStatus_UpdateAvailable.Controls.Add(this.pictureBox__PropertiesClientStatus_UpdateAvailable);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_UpdateAvailable, "groupBox_PropertiesClientStatus_UpdateAvailable");
            this.groupBox_PropertiesClientStatus_UpdateAvailable.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_UpdateAvailable.Name = "groupBox_PropertiesClientStatus_UpdateAvailable";
            this.groupBox_PropertiesClientStatus_UpdateAvailable.TabStop = false;
            // 
            // label_PropertiesClientStatus_UpdateAvailable
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_UpdateAvailable, "label_PropertiesClientStatus_UpdateAvailable");
            this.label_PropertiesClientStatus_UpdateAvailable.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.label_PropertiesClientStatus_UpdateAvailable.Name = "label_PropertiesClientStatus_UpdateAvailable";
            // 
            // pictureBox__PropertiesClientStatus_UpdateAvailable
            // 
            resources.ApplyResources(this.pictureBox__PropertiesClientStatus_UpdateAvailable, "pictureBox__PropertiesClientStatus_UpdateAvailable");
            this.pictureBox__PropertiesClientStatus_UpdateAvailable.Image = global::HDMaster.Resource_NewIcons._48x48_Warning;
            this.pictureBox__PropertiesClientStatus_UpdateAvailable.Name = "pictureBox__PropertiesClientStatus_UpdateAvailable";
            this.pictureBox__PropertiesClientStatus_UpdateAvailable.TabStop = false;
            // 
            // groupBox_PropertiesClientStatus_UpdatePeriod
            // 
            this.groupBox_PropertiesClientStatus_UpdatePeriod.Controls.Add(this.label__PropertiesClientStatus_UpdatePeriod);
            this.groupBox_PropertiesClientStatus_UpdatePeriod.Controls.Add(this.pictureBox_PropertiesClientStatus_UpdatePeriod);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_UpdatePeriod, "groupBox_PropertiesClientStatus_UpdatePeriod");
            this.groupBox_PropertiesClientStatus_UpdatePeriod.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_UpdatePeriod.Name = "groupBox_PropertiesClientStatus_UpdatePeriod";
            this.groupBox_PropertiesClientStatus_UpdatePeriod.TabStop = false;
            // 
            // label__PropertiesClientStatus_UpdatePeriod
            // 
            resources.ApplyResources(this.label__PropertiesClientStatus_UpdatePeriod, "label__PropertiesClientStatus_UpdatePeriod");
            this.label__PropertiesClientStatus_UpdatePeriod.ForeColor = System.Drawing.Color.Tomato;
            this.label__PropertiesClientStatus_UpdatePeriod.Name = "label__PropertiesClientStatus_UpdatePeriod";
            // 
            // pictureBox_PropertiesClientStatus_UpdatePeriod
            // 
            resources.ApplyResources(this.pictureBox_PropertiesClientStatus_UpdatePeriod, "pictureBox_PropertiesClientStatus_UpdatePeriod");
            this.pictureBox_PropertiesClientStatus_UpdatePeriod.Name = "pictureBox_PropertiesClientStatus_UpdatePeriod";
            this.pictureBox_PropertiesClientStatus_UpdatePeriod.TabStop = false;
            // 
            // groupBox_PropertiesClientStatus_SoftwareActivationDone
            // 
            this.groupBox_PropertiesClientStatus_SoftwareActivationDone.Controls.Add(this.label_PropertiesClientStatus_SoftwareActivationDone);
            this.groupBox_PropertiesClientStatus_SoftwareActivationDone.Controls.Add(this.pictureBox_PropertiesClientStatus_SoftwareActivationDone);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_SoftwareActivationDone, "groupBox_PropertiesClientStatus_SoftwareActivationDone");
            this.groupBox_PropertiesClientStatus_SoftwareActivationDone.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_SoftwareActivationDone.Name = "groupBox_PropertiesClientStatus_SoftwareActivationDone";
            this.groupBox_PropertiesClientStatus_SoftwareActivationDone.TabStop = false;
            // 
            // label_PropertiesClientStatus_SoftwareActivationDone
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_SoftwareActivationDone, "label_PropertiesClientStatus_SoftwareActivationDone");
            this.label_PropertiesClientStatus_SoftwareActivationDone.ForeColor = System.Drawing.Color.SteelBlue;
            this.label_PropertiesClientStatus_SoftwareActivationDone.Name = "label_PropertiesClientStatus_SoftwareActivationDone";
            // 
            // pictureBox_PropertiesClientStatus_SoftwareActivationDone
            // 
            resources.ApplyResources(this.pictureBox_PropertiesClientStatus_SoftwareActivationDone, "pictureBox_PropertiesClientStatus_SoftwareActivationDone");
            this.pictureBox_PropertiesClientStatus_SoftwareActivationDone.Image = global::HDMaster.Resource_NewIcons._48x48_Onlineaktivierung_blue;
            this.pictureBox_PropertiesClientStatus_SoftwareActivationDone.Name = "pictureBox_PropertiesClientStatus_SoftwareActivationDone";
            this.pictureBox_PropertiesClientStatus_SoftwareActivationDone.TabStop = false;
            // 
            // groupBox_PropertiesClientStatus_SoftwareActivationPending
            // 
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.Controls.Add(this.label_PropertiesClientStatus_SoftwareActivationPendingDaysValue);
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.Controls.Add(this.label_PropertiesClientStatus_SoftwareActivationPendingDays);
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.Controls.Add(this.label_PropertiesClientStatus_SoftwareActivationPending);
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.Controls.Add(this.pictureBox_PropertiesClientStatus_SoftwareActivationPending);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_SoftwareActivationPending, "groupBox_PropertiesClientStatus_SoftwareActivationPending");
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.Name = "groupBox_PropertiesClientStatus_SoftwareActivationPending";
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.TabStop = false;
            // 
            // label_PropertiesClientStatus_SoftwareActivationPendingDaysValue
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_SoftwareActivationPendingDaysValue, "label_PropertiesClientStatus_SoftwareActivationPendingDaysValue");
            this.label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.label_PropertiesClientStatus_SoftwareActivationPendingDaysValue.Name = "label_PropertiesClientStatus_SoftwareActivationPendingDaysValue";
            // 
            // label_PropertiesClientStatus_SoftwareActivationPendingDays
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_SoftwareActivationPendingDays, "label_PropertiesClientStatus_SoftwareActivationPendingDays");
            this.label_PropertiesClientStatus_SoftwareActivationPendingDays.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.label_PropertiesClientStatus_SoftwareActivationPendingDays.Name = "label_PropertiesClientStatus_SoftwareActivationPendingDays";
            // 
            // label_PropertiesClientStatus_SoftwareActivationPending
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_SoftwareActivationPending, "label_PropertiesClientStatus_SoftwareActivationPending");
            this.label_PropertiesClientStatus_SoftwareActivationPending.ForeColor = System.Drawing.Color.DarkGoldenrod;
            this.label_PropertiesClientStatus_SoftwareActivationPending.Name = "label_PropertiesClientStatus_SoftwareActivationPending";
            // 
            // pictureBox_PropertiesClientStatus_SoftwareActivationPending
            // 
            resources.ApplyResources(this.pictureBox_PropertiesClientStatus_SoftwareActivationPending, "pictureBox_PropertiesClientStatus_SoftwareActivationPending");
            this.pictureBox_PropertiesClientStatus_SoftwareActivationPending.Image = global::HDMaster.Resource_NewIcons._48x48_Onlineaktivierung_yellow;
            this.pictureBox_PropertiesClientStatus_SoftwareActivationPending.Name = "pictureBox_PropertiesClientStatus_SoftwareActivationPending";
            this.pictureBox_PropertiesClientStatus_SoftwareActivationPending.TabStop = false;
            // 
            // groupBox_PropertiesClientStatus_SoftwareActivationExpired
            // 
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.Controls.Add(this.label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue);
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.Controls.Add(this.label_PropertiesClientStatus_SoftwareActivationExpiredDays);
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.Controls.Add(this.label_PropertiesClientStatus_SoftwareActivationExpired);
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.Controls.Add(this.pictureBox_PropertiesClientStatus_SoftwareActivationExpired);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_SoftwareActivationExpired, "groupBox_PropertiesClientStatus_SoftwareActivationExpired");
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.ForeColor = System.Drawing.Color.SteelBlue;
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.Name = "groupBox_PropertiesClientStatus_SoftwareActivationExpired";
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.TabStop = false;
            // 
            // label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue, "label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue");
            this.label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.ForeColor = System.Drawing.Color.Tomato;
            this.label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue.Name = "label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue";
            // 
            // label_PropertiesClientStatus_SoftwareActivationExpiredDays
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_SoftwareActivationExpiredDays, "label_PropertiesClientStatus_SoftwareActivationExpiredDays");
            this.label_PropertiesClientStatus_SoftwareActivationExpiredDays.ForeColor = System.Drawing.Color.Tomato;
            this.label_PropertiesClientStatus_SoftwareActivationExpiredDays.Name = "label_PropertiesClientStatus_SoftwareActivationExpiredDays";
            // 
            // label_PropertiesClientStatus_SoftwareActivationExpired
            // 
            resources.ApplyResources(this.label_PropertiesClientStatus_SoftwareActivationExpired, "label_PropertiesClientStatus_SoftwareActivationExpired");
            this.label_PropertiesClientStatus_SoftwareActivationExpired.ForeColor = System.Drawing.Color.Tomato;
            this.label_PropertiesClientStatus_SoftwareActivationExpired.Name = "label_PropertiesClientStatus_SoftwareActivationExpired";
            // 
            // pictureBox_PropertiesClientStatus_SoftwareActivationExpired
            // 
            resources.ApplyResources(this.pictureBox_PropertiesClientStatus_SoftwareActivationExpired, "pictureBox_PropertiesClientStatus_SoftwareActivationExpired");
            this.pictureBox_PropertiesClientStatus_SoftwareActivationExpired.Image = global::HDMaster.Resource_NewIcons._48x48_Onlineaktivierung_red;
            this.pictureBox_PropertiesClientStatus_SoftwareActivationExpired.Name = "pictureBox_PropertiesClientStatus_SoftwareActivationExpired";
            this.pictureBox_PropertiesClientStatus_SoftwareActivationExpired.TabStop = false;
            // 
            // groupBox_PropertiesClientStatus_UnreadNotes
            // 
            this.groupBox_PropertiesClientStatus_UnreadNotes.Controls.Add(this.label_PropertiesClientStatus_UnreadNotes);
            this.groupBox_PropertiesClientStatus_UnreadNotes.Controls.Add(this.pictureBox_PropertiesClientStatus_UnreadNotes);
            resources.ApplyResources(this.groupBox_PropertiesClientStatus_UnreadNotes, "groupBox_PropertiesClientStatus_UnreadNotes");
            this.groupBox_PropertiesClientStatus_UnreadNotes.ForeColor = System.Drawing.Color.SteelBlue;
        }
    }
}
