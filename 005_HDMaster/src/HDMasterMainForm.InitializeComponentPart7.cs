/*
 * Configures the form's timers, tooltip, dialog, images, properties and events, then resumes
 * layout on its controls.
 */
namespace HDMaster
{
    using System.Drawing;
    using System.Windows.Forms;

    public partial class HDMasterMainForm
    {
        /// <summary>
        /// Layout runs only at the end, once every control is configured.
        /// </summary>
        private void InitializeComponentPart7()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMasterMainForm));

            // Timers / UI Komponenten
            toolTipMainFormControls.ToolTipTitle = "HDGUARD.master";

            Timer_ListView.Interval = 25;
            Timer_ListView.Tick += new System.EventHandler(ListViewTimer_Tick);

            Timer_PowerSaverWOLDays.Interval = 500;
            Timer_PowerSaverWOLDays.Tick += new System.EventHandler(PowerSaverWOLDaysTimer_Tick);

            saveFileDialog_ClientScreenShot.DefaultExt = "jpg";
            resources.ApplyResources(this.saveFileDialog_ClientScreenShot, "saveFileDialog_ClientScreenShot");

            Timer_StartMaster.Interval = 4000;
            Timer_StartMaster.Tick += new System.EventHandler(this.timer_StartMaster_Tick);

            Timer_ShowRoomAlphaPanel.Interval = 4000;
            Timer_ShowRoomAlphaPanel.Tick += new System.EventHandler(this.timer_ShowRooms_Tick);

            timer_ShowNotInstalled.Interval = 4000;
            timer_ShowNotInstalled.Tick += new System.EventHandler(this.timer_ShowNotInstalled_Tick);

            timer_ConnectingCentralService.Interval = 3000;
            timer_ConnectingCentralService.Tick += new System.EventHandler(this.timer_ConnectingCentralService_Tick);

            timer_CheckRemoteConnection.Interval = 500;
            timer_CheckRemoteConnection.Tick += new System.EventHandler(this.timer_CheckRemoteConnection_Tick);

            imageList_CloseImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_CloseImage.ImageStream")));
            imageList_CloseImage.TransparentColor = System.Drawing.Color.Transparent;
            imageList_CloseImage.Images.SetKeyName(0, "close");
            imageList_CloseImage.Images.SetKeyName(1, "close_highlight");

            // Form Settings
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.SystemColors.Control;

            Controls.Add(this.flowLayoutPanel_AlphaPanels);
            Controls.Add(this.panel_GateConnectionState);
            Controls.Add(this.splitContainer_Complete);
            Controls.Add(this.menuStrip1);
            Controls.Add(this.statusStrip1);

            KeyPreview = true;
            MainMenuStrip = this.menuStrip1;
            Name = "HDMasterMainForm";
            TopMost = true;

            Activated += new System.EventHandler(this.HDMasterMainForm_Activated);
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            Load += new System.EventHandler(this.Form1_Load);
            Shown += new System.EventHandler(this.HDMasterMainForm_Shown);
            KeyDown += new System.Windows.Forms.KeyEventHandler(this.HDMasterMainForm_KeyDown);

            this.toolStripContainer2.ContentPanel.ResumeLayout(false);
            this.toolStripContainer2.ContentPanel.PerformLayout();
            this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer2.TopToolStripPanel.PerformLayout();
            this.toolStripContainer2.ResumeLayout(false);
            this.toolStripContainer2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_search)).EndInit();
            this.contextMenuStrip_TreeView.ResumeLayout(false);
            this.toolStrip_TreeView.ResumeLayout(false);
            this.toolStrip_TreeView.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_ListView.ResumeLayout(false);
            this.tabPage_HDD.ResumeLayout(false);
            this.tabPage_HDD.PerformLayout();
            this.flowLayoutPanel_notify_HDD.ResumeLayout(false);
            this.panel_notify_HDD_INiSinstalled.ResumeLayout(false);
            this.panel_notify_HDD_INiSinstalled.PerformLayout();
            this.panel_notify_HDD_WarningHDGUARDactive.ResumeLayout(false);
            this.panel_notify_HDD_WarningHDGUARDactive.PerformLayout();
            this.panel_notify_HDD_WarningHDDLayoutIncomplete.ResumeLayout(false);
            this.panel_notify_HDD_WarningHDDLayoutIncomplete.PerformLayout();
            this.tabPage_Options.ResumeLayout(false);
            this.tabPage_Options.PerformLayout();
            this.flowLayoutPanel_Options.ResumeLayout(false);
            this.panel_PowerSaver.ResumeLayout(false);
            this.groupBox_PowerSaver.ResumeLayout(false);
            this.groupBox_PowerSaver.PerformLayout();
            this.groupBox_Visibility.ResumeLayout(false);
            this.groupBox_Visibility.PerformLayout();
            this.groupBox_TeacherConsoleDefaults.ResumeLayout(false);
            this.groupBox_TeacherConsoleDefaults.PerformLayout();
            this.groupBox_Logon.ResumeLayout(false);
            this.groupBox_Logon.PerformLayout();
            this.groupBox_LockInternetExclusionHDG11.ResumeLayout(false);
            this.groupBox_LockInternetExclusionHDG11.PerformLayout();
            this.groupBox_LockInternetExclusion.ResumeLayout(false);
            this.groupBox_LockInternetExclusion.PerformLayout();
            this.groupBox_SeminarRestartSettings.ResumeLayout(false);
            this.groupBox_SeminarRestartSettings.PerformLayout();
            this.flowLayoutPanel_notify_ClientOptions.ResumeLayout(false);
            this.panel_notify_ClientOptions_WarningHDGUARDactive.ResumeLayout(false);
            this.panel_notify_ClientOptions_WarningHDGUARDactive.PerformLayout();
            this.panel_notify_ClientOptions_WarningHDGUARDToOld81.ResumeLayout(false);
            this.panel_notify_ClientOptions_WarningHDGUARDToOld81.PerformLayout();
            this.panel_notify_ClientOptions_WarningINiSinstalled.ResumeLayout(false);
            this.panel_notify_ClientOptions_WarningINiSinstalled.PerformLayout();
            this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.ResumeLayout(false);
            this.panel_notify_ClientOptions_WarningHDGUARDactiveHDG9.PerformLayout();
            this.panel_notify_ClientOptions_WarningHDGUARDToold.ResumeLayout(false);
            this.panel_notify_ClientOptions_WarningHDGUARDToold.PerformLayout();
            this.tabPage_Tasks.ResumeLayout(false);
            this.tabPage_Tasks.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Task3BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Task2BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Task1BindingSource)).EndInit();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientScheduleConfigBindingSource)).EndInit();
            this.flowLayoutPanel_notify_Tasks.ResumeLayout(false);
            this.panel_notify_Tasks_WarningHDGUARDToOld.ResumeLayout(false);
            this.panel_notify_Tasks_WarningHDGUARDToOld.PerformLayout();
            this.panel_notify_Tasks_WarningHDGUARDactive.ResumeLayout(false);
            this.panel_notify_Tasks_WarningHDGUARDactive.PerformLayout();
            this.tabPage_TasksHdg8.ResumeLayout(false);
            this.tabPage_TasksHdg8.PerformLayout();
            this.panel_HDG8_UpdatePeriod.ResumeLayout(false);
            this.panel_HDG8_UpdatePeriod.PerformLayout();
            this.groupBox_HDG8_UpdatePeriod3.ResumeLayout(false);
            this.groupBox_HDG8_UpdatePeriod3.PerformLayout();
            this.groupBox_HDG8_UpdatePeriod2.ResumeLayout(false);
            this.groupBox_HDG8_UpdatePeriod2.PerformLayout();
            this.groupBox_HDG8_UpdatePeriod_UserCredentials.ResumeLayout(false);
            this.groupBox_HDG8_UpdatePeriod_UserCredentials.PerformLayout();
            this.groupBox_HDG8_UpdatePeriod1.ResumeLayout(false);
            this.groupBox_HDG8_UpdatePeriod1.PerformLayout();
            this.flowLayoutPanel_notify_Tasks8AndHigher.ResumeLayout(false);
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.ResumeLayout(false);
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101.PerformLayout();
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive.ResumeLayout(false);
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDactive.PerformLayout();
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.ResumeLayout(false);
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDToOld.PerformLayout();
            this.panel_notify_Tasks8AndHigher_WarningINiSInstalled.ResumeLayout(false);
            this.panel_notify_Tasks8AndHigher_WarningINiSInstalled.PerformLayout();
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.ResumeLayout(false);
            this.panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001.PerformLayout();
            this.tabPage_Extended.ResumeLayout(false);
            this.tabPage_Extended.PerformLayout();
            this.panel_Extended.ResumeLayout(false);
            this.fixedTabControl_Extended.ResumeLayout(false);
            this.tabPage_Screenshot.ResumeLayout(false);
            this.panel_Screenshot.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Screenshot)).EndInit();
            this.panel_ScreenshotControls.ResumeLayout(false);
            this.tabPage_Inventory.ResumeLayout(false);
            this.flowLayoutPanel_notify_Extended.ResumeLayout(false);
            this.panel_notify_Extended_WarningINiSInstalled.ResumeLayout(false);
            this.panel_notify_Extended_WarningINiSInstalled.PerformLayout();
            this.panel_notify_Extended_WarningHDGUARDToOld.ResumeLayout(false);
            this.panel_notify_Extended_WarningHDGUARDToOld.PerformLayout();
            this.tabPage_SoftwarePackages.ResumeLayout(false);
            this.tabPage_SoftwarePackages.PerformLayout();
            this.splitContainer_SoftwareDistribution.Panel1.ResumeLayout(false);
            this.splitContainer_SoftwareDistribution.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_SoftwareDistribution)).EndInit();
            this.splitContainer_SoftwareDistribution.ResumeLayout(false);
            this.panel_Software_Installed_Background.ResumeLayout(false);
            this.panel_Software_Installed_Background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Completed_Wait)).EndInit();
            this.panel_Software_Installed.ResumeLayout(false);
            this.panel_Software_Installed.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Installed_ReportError)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Installed_DeleteHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Installed_Info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Installed_Uninstall)).EndInit();
            this.panel_Software_Pending_Background.ResumeLayout(false);
            this.panel_Software_Pending_Background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Pending_Wait)).EndInit();
            this.panel_Software_Pending.ResumeLayout(false);
            this.panel_Software_Pending.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Pending_GetCurrentProgress)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Pending_Info)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Pending_Add)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Software_Pending_Delete)).EndInit();
            this.flowLayoutPanel_notify_SoftwarePackages.ResumeLayout(false);
            this.panel_notify_SoftwarePackages_WarningINiSInstalled.ResumeLayout(false);
            this.panel_notify_SoftwarePackages_WarningINiSInstalled.PerformLayout();
            this.panel_notify_SoftwarePackages_WarningHDGUARDToOld.ResumeLayout(false);
            this.panel_notify_SoftwarePackages_WarningHDGUARDToOld.PerformLayout();
            this.panel_notify_SoftwarePackages_WarningHDGUARDactive.ResumeLayout(false);
            this.panel_notify_SoftwarePackages_WarningHDGUARDactive.PerformLayout();
            this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.ResumeLayout(false);
            this.panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense.PerformLayout();
            this.toolStrip_FunctionButtons.ResumeLayout(false);
            this.toolStrip_FunctionButtons.PerformLayout();
            this.splitContainer_Complete.Panel1.ResumeLayout(false);
            this.splitContainer_Complete.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Complete)).EndInit();
            this.splitContainer_Complete.ResumeLayout(false);
            this.splitContainer_Left.Panel1.ResumeLayout(false);
            this.splitContainer_Left.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer_Left)).EndInit();
            this.splitContainer_Left.ResumeLayout(false);
            this.panel_Legend.ResumeLayout(false);
            this.panel_LegendHeader.ResumeLayout(false);
            this.panel_LegendHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Legend)).EndInit();
            this.splitContainer4.Panel1.ResumeLayout(false);
            this.splitContainer4.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
            this.splitContainer4.ResumeLayout(false);
            this.panel_Properties.ResumeLayout(false);
            this.panel_PropertiesSignatur.ResumeLayout(false);
            this.panel_PropertiesSignatur.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.signatureStrkBindingSource)).EndInit();
            this.panel_PropertiesClient.ResumeLayout(false);
            this.panel_PropertiesClient.PerformLayout();
            this.flowLayoutPanel_StatusIcons.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_WindowsUpdateAvailable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_WindowsUpdateAvailable)).EndInit();
            this.groupBox_PropertiesClientStatus_Softwaretest.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_Softwaretest.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_Softwaretest)).EndInit();
            this.groupBox_PropertiesClientStatus_Seminar.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_Seminar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_Seminar)).EndInit();
            this.groupBox_PropertiesClientStatus_UpdateAvailable.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_UpdateAvailable.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox__PropertiesClientStatus_UpdateAvailable)).EndInit();
            this.groupBox_PropertiesClientStatus_UpdatePeriod.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_UpdatePeriod.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_UpdatePeriod)).EndInit();
            this.groupBox_PropertiesClientStatus_SoftwareActivationDone.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_SoftwareActivationDone.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_SoftwareActivationDone)).EndInit();
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_SoftwareActivationPending.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_SoftwareActivationPending)).EndInit();
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_SoftwareActivationExpired.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_SoftwareActivationExpired)).EndInit();
            this.groupBox_PropertiesClientStatus_UnreadNotes.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_UnreadNotes.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_UnreadNotes)).EndInit();
            this.groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks)).EndInit();
            this.groupBox_PropertiesClientStatus_SoftwareDistributionRunning.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_SoftwareDistributionRunning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_SoftwareDistributionRunning)).EndInit();
            this.groupBox_PropertiesClientStatus_InstallUserWarning.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_InstallUserWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_InstallUserWarning)).EndInit();
            this.groupBox_PropertiesClientStatus_NoPasswordWarning.ResumeLayout(false);
            this.groupBox_PropertiesClientStatus_NoPasswordWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_PropertiesClientStatus_NoPasswordWarning)).EndInit();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.clientStrkBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.advInfoBindingSource)).EndInit();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.panel_PropertiesRoom.ResumeLayout(false);
            this.panel_PropertiesRoom.PerformLayout();
            this.groupBox_PropertiesRoom.ResumeLayout(false);
            this.groupBox_PropertiesRoom.PerformLayout();
            this.toolStrip_PropertiesRoom.ResumeLayout(false);
            this.toolStrip_PropertiesRoom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.roomStrkBindingSource)).EndInit();
            this.panel_PropertiesHeader.ResumeLayout(false);
            this.panel_PropertiesHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Properties)).EndInit();
            this.contextMenuStrip_ListViewViewModi.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel_GateConnectionState.ResumeLayout(false);
            this.panel_GateConnectionState.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_remote)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_local)).EndInit();
            this.flowLayoutPanel_AlphaPanels.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
