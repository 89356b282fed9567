using System;

namespace HDMaster {
	public partial class HDMasterMainForm : System.Windows.Forms.Form {
		void WorkThroughOptions() {
			switch(mainOptions.ActionToolBarPos) {
				case System.Windows.Forms.DockStyle.Top:
					this.toolStrip_FunctionButtons.Parent = this.toolStripContainer1.TopToolStripPanel;
					break;
				case System.Windows.Forms.DockStyle.Bottom:
					this.toolStrip_FunctionButtons.Parent = this.toolStripContainer1.BottomToolStripPanel;
					break;
				case System.Windows.Forms.DockStyle.Right:
					this.toolStrip_FunctionButtons.Parent = this.toolStripContainer1.RightToolStripPanel;
					break;
				case System.Windows.Forms.DockStyle.Left:
					this.toolStrip_FunctionButtons.Parent = this.toolStripContainer1.LeftToolStripPanel;
					break;
			}

			this.hdmTreeView1.SortIt = mainOptions.ClientSort;
			if(mainOptions.ClientSort) {
				this.lvwColumnSorter.SortColumn = 0;
				this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
			}

			// If the stored location cannot be applied, the current position is kept.
			try {
				this.Left  = mainOptions.Location.X;
				this.Top   = mainOptions.Location.Y;
			} catch {
			}

			if(mainOptions.Maximized) {
				this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			}

			this.SetApplicationCaptionAndEnableLicenseDependingButtons(mainOptions);
			this.SetSoftwareDistributionMenuItemsEnableStateDependingOnLicense(mainOptions);
			this.SetHDGUARDosMenuItemsEnableStateDependingOnLicense(mainOptions);

			if(mainOptions.ShowToolBarCaption) {
				foreach(System.Windows.Forms.ToolStripItem TSIcur in this.toolStrip_FunctionButtons.Items) {
					// Exact type comparison skips separators, labels and anything derived from
					// these two button types.
					if(TSIcur.GetType() == typeof(System.Windows.Forms.ToolStripButton) || TSIcur.GetType() == typeof(System.Windows.Forms.ToolStripSplitButton)) {
						TSIcur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
					}
				}
				this.ToolStripButton_LicenseView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
				this.ToolStripButton_LicenseView.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular);
			}

			// Size is applied after the toolbar caption style, and a failure keeps the current
			// size.
			try {
				this.Height = mainOptions.Size.Height;
				this.Width = mainOptions.Size.Width;
			} catch {
			}

			this.hdmTreeView1.Showstate = mainOptions.TreeViewShowMode;

			this.listView1.View = mainOptions.ListViewShowMode;
			// Large icon view always runs without scrolling; every other view scrolls.
			this.listView1.Scrollable = this.listView1.View != System.Windows.Forms.View.LargeIcon;

			switch(mainOptions.TreeViewToolBarPos) {
				case System.Windows.Forms.DockStyle.Top:
					this.toolStrip_TreeView.Parent = this.toolStripContainer2.TopToolStripPanel;
					break;
				case System.Windows.Forms.DockStyle.Bottom:
					this.toolStrip_TreeView.Parent = this.toolStripContainer2.BottomToolStripPanel;
					break;
				case System.Windows.Forms.DockStyle.Right:
					this.toolStrip_TreeView.Parent = this.toolStripContainer2.RightToolStripPanel;
					break;
				case System.Windows.Forms.DockStyle.Left:
					this.toolStrip_TreeView.Parent = this.toolStripContainer2.LeftToolStripPanel;
					break;
			}

			if(mainOptions.TimeFormat24h) {
				this.dateTimePicker_PowerSaver.CustomFormat = "HH':'mm";
			} else {
				this.dateTimePicker_PowerSaver.CustomFormat = "hh':'mm tt";
			}
			// The WOL picker copies the power saver format, so it must follow the branch above.
			this.dateTimePicker_WOL.CustomFormat = this.dateTimePicker_PowerSaver.CustomFormat;

			// The action queue window gets its bounds before its window state, matching the order
			// FillOptions saves them in.
			FormActionQueueHandling.Left = mainOptions.ActionQueuePos.X;
			FormActionQueueHandling.Top = mainOptions.ActionQueuePos.Y;
			FormActionQueueHandling.Width = mainOptions.ActionQueueSize.Width;
			FormActionQueueHandling.Height = mainOptions.ActionQueueSize.Height;
			FormActionQueueHandling.WindowState = mainOptions.ActionQueueWindowState;
			if(mainOptions.ActionQueueShow) {
				FormActionQueueHandling.Show();
			}

			FormClientUpdateReport.Left = mainOptions.ClnUpdRptPos.X;
			FormClientUpdateReport.Top = mainOptions.ClnUpdRptPos.Y;
			FormClientUpdateReport.Width = mainOptions.ClnUpdRptSize.Width;
			FormClientUpdateReport.Height = mainOptions.ClnUpdRptSize.Height;
			FormClientUpdateReport.WindowState = mainOptions.ClnUpdRptWindowState;
			if(mainOptions.ClnUpdRptShow) {
				FormClientUpdateReport.Show();
			}

			// A stored width that is not smaller than the container keeps the designer splitter
			// position.
			if(mainOptions.TreeViewWidth < this.splitContainer_Complete.Width) {
				this.splitContainer_Complete.SplitterDistance = mainOptions.TreeViewWidth;
			}

			// This runs after the form size is applied, because it depends on the current
			// container height. With a height of 600 and a LegendHeight of 150, the splitter goes
			// to 450. The check keeps the distance from going negative.
			if(this.splitContainer_Left.Height >= mainOptions.LegendHeight) {
				this.splitContainer_Left.SplitterDistance = this.splitContainer_Left.Size.Height - mainOptions.LegendHeight;
			}
			if(this.splitContainer4.Height >= mainOptions.PropertiesHeight) {
				this.splitContainer4.SplitterDistance = this.splitContainer4.Size.Height - mainOptions.PropertiesHeight;
			}
		}

		void FillOptions() {
			mainOptions.Maximized = (this.WindowState == System.Windows.Forms.FormWindowState.Maximized);
			// A minimized form is set back to Normal before Location and Size are read further
			// down, so no minimized position gets saved.
			if(WindowState == System.Windows.Forms.FormWindowState.Minimized) {
				WindowState = System.Windows.Forms.FormWindowState.Normal;
			}

			// If the toolbar is in none of these panels, the previously stored position stays.
			if(this.toolStrip_FunctionButtons.Parent == this.toolStripContainer1.TopToolStripPanel) {
				mainOptions.ActionToolBarPos = System.Windows.Forms.DockStyle.Top;
			}
			if(this.toolStrip_FunctionButtons.Parent == this.toolStripContainer1.BottomToolStripPanel) {
				mainOptions.ActionToolBarPos = System.Windows.Forms.DockStyle.Bottom;
			}
			if(this.toolStrip_FunctionButtons.Parent == this.toolStripContainer1.RightToolStripPanel) {
				mainOptions.ActionToolBarPos = System.Windows.Forms.DockStyle.Right;
			}
			if(this.toolStrip_FunctionButtons.Parent == this.toolStripContainer1.LeftToolStripPanel) {
				mainOptions.ActionToolBarPos = System.Windows.Forms.DockStyle.Left;
			}
			
			try {
				// The difference is checked before the ushort cast because a negative value would
				// wrap. For a height of 600 and a splitter at 450, 150 is stored. Any exception
				// leaves the old value.
				if(this.splitContainer_Left.Size.Height - this.splitContainer_Left.SplitterDistance >= 0) {
					mainOptions.LegendHeight = (ushort)(this.splitContainer_Left.Size.Height - this.splitContainer_Left.SplitterDistance);
				}
			} catch {
			}
			mainOptions.Location = this.Location;
			mainOptions.Size = this.Size;
			try {
				if(this.splitContainer4.Size.Height - this.splitContainer4.SplitterDistance >= 0) {
					mainOptions.PropertiesHeight = (ushort)(this.splitContainer4.Size.Height - this.splitContainer4.SplitterDistance);
				}
			} catch {
			}
			mainOptions.TreeViewShowMode = this.hdmTreeView1.Showstate;
			mainOptions.ListViewShowMode = this.listView1.View;
			if(this.toolStrip_TreeView.Parent == this.toolStripContainer2.TopToolStripPanel) {
				mainOptions.TreeViewToolBarPos = System.Windows.Forms.DockStyle.Top;
			}
			if(this.toolStrip_TreeView.Parent == this.toolStripContainer2.BottomToolStripPanel) {
				mainOptions.TreeViewToolBarPos = System.Windows.Forms.DockStyle.Bottom;
			}
			if(this.toolStrip_TreeView.Parent == this.toolStripContainer2.RightToolStripPanel) {
				mainOptions.TreeViewToolBarPos = System.Windows.Forms.DockStyle.Right;
			}
			if(this.toolStrip_TreeView.Parent == this.toolStripContainer2.LeftToolStripPanel) {
				mainOptions.TreeViewToolBarPos = System.Windows.Forms.DockStyle.Left;
			}
			// This cast has no guard; a splitter distance above 65535 would wrap.
			mainOptions.TreeViewWidth = (ushort)this.splitContainer_Complete.SplitterDistance;

			mainOptions.ActionQueueShow = FormActionQueueHandling.Visible;
			mainOptions.ActionQueueWindowState = FormActionQueueHandling.WindowState;
			// The window state is stored before it is reset to Normal, so Location and Size below
			// hold the normal bounds. WorkThroughOptions restores the bounds first and the state
			// after them.
			if(FormActionQueueHandling.WindowState != System.Windows.Forms.FormWindowState.Normal) {
				FormActionQueueHandling.WindowState = System.Windows.Forms.FormWindowState.Normal;
			}
			mainOptions.ActionQueuePos = FormActionQueueHandling.Location;
			mainOptions.ActionQueueSize = FormActionQueueHandling.Size;

			mainOptions.ClnUpdRptShow = FormClientUpdateReport.Visible;
			mainOptions.ClnUpdRptWindowState = FormClientUpdateReport.WindowState;
			if(FormClientUpdateReport.WindowState != System.Windows.Forms.FormWindowState.Normal) {
				FormClientUpdateReport.WindowState = System.Windows.Forms.FormWindowState.Normal;
			}
			mainOptions.ClnUpdRptPos = FormClientUpdateReport.Location;
			mainOptions.ClnUpdRptSize = FormClientUpdateReport.Size;

			// This form can be null; its stored values are then left unchanged.
			if(FormValidateCentralServiceUpdateProgress != null) {
				mainOptions.ValidateUpdFilePos = FormValidateCentralServiceUpdateProgress.Location;
				mainOptions.ValidateUpdFilesShow = FormValidateCentralServiceUpdateProgress.Visible;
			}

			if(this.hdmTreeView1.SelectedNode != null) {
				// The checks use exact types, so subclasses are skipped. If no branch matches, the
				// previous SelectedTreeviewItem stays. Room nodes need a non-empty ShowName but
				// store their ID.
				if(this.hdmTreeView1.SelectedNode.GetType() == typeof(HDMClientTreeNode) && ((HDMClientTreeNode)this.hdmTreeView1.SelectedNode).Data != null && !String.IsNullOrEmpty(((HDMClientTreeNode)this.hdmTreeView1.SelectedNode).Data.Name)) {
					mainOptions.SelectedTreeviewItem = ((HDMClientTreeNode)this.hdmTreeView1.SelectedNode).Data.Name;
				}
				if(this.hdmTreeView1.SelectedNode.GetType() == typeof(HDMSignatureTreeNode) && ((HDMSignatureTreeNode)this.hdmTreeView1.SelectedNode).Data != null && !String.IsNullOrEmpty(((HDMSignatureTreeNode)this.hdmTreeView1.SelectedNode).Data.Name)) {
					mainOptions.SelectedTreeviewItem = ((HDMSignatureTreeNode)this.hdmTreeView1.SelectedNode).Data.Name;
				}
				if(this.hdmTreeView1.SelectedNode.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)this.hdmTreeView1.SelectedNode).Data != null && !String.IsNullOrEmpty(((HDMRoomTreeNode)this.hdmTreeView1.SelectedNode).Data.ShowName)) {
					mainOptions.SelectedTreeviewItem = ((HDMRoomTreeNode)this.hdmTreeView1.SelectedNode).Data.ID.ToString();
				}
			}

			// Options are persisted only here; the assignments above only change mainOptions in
			// memory.
			mainOptions.FlushOptions();
		}

		/// <summary>
		/// The options are re-saved and the gate reconnected only when the dialog returns OK. Only
		/// the license and room views are reloaded; any other view stays as it is.
		/// </summary>
		void RunLicenseForm(in bool inRetryLastUsedLicenseKey) {
			Form_License licenseForm = new Form_License(in mainOptions, in inRetryLastUsedLicenseKey);
			System.Windows.Forms.DialogResult result = licenseForm.ShowDialog();

			if(result == System.Windows.Forms.DialogResult.OK) {
				this.SetApplicationCaptionAndEnableLicenseDependingButtons(mainOptions);
				this.SetSoftwareDistributionMenuItemsEnableStateDependingOnLicense(mainOptions);
				this.SetHDGUARDosMenuItemsEnableStateDependingOnLicense(mainOptions);
				FillOptions();
				HDMShare.SharedFunctions.ConnectToTheGate();
				switch(this.hdmTreeView1.Showstate) {
					case HDMShare.TreeViewType.local_license:
						ToolStripMenuItem_License_Click(this.ToolStripMenuItem_License, new System.EventArgs());
						break;
					case HDMShare.TreeViewType.room_list:
						ToolStripMenuItem_Rooms_Click(this.ToolStripMenuItem_Rooms, new System.EventArgs());
						break;
					default:
						break;
				}
			}
		}

		void hDGUARDmasterLicenseToolStripMenuItem_Click(object sender, System.EventArgs e) {
			bool tryLastKeyUsed = false;
			RunLicenseForm(in tryLastKeyUsed);
		}

		void hDGUARDmasterPasswordToolStripMenuItem_Click(object sender, System.EventArgs e) {
			// A password can only be set once a license exists; a null or whitespace license shows
			// the message instead.
			if(String.IsNullOrWhiteSpace(mainOptions.GetLicense())) {
				System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("UnableSettingPwdNoLicenseText").Replace("\\n", System.Environment.NewLine), TranslatedResources.GetString("UnableSettingPwdNoLicenseCaption"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
			} else {
				// The old password is asked for only if one is set; null and empty both count as
				// none.
				bool inputOldPassword = mainOptions.GetPassword() != null && mainOptions.GetPassword().Length > 0;
				HDGUARDmasterNewPasswordForm tmpTestNewPasswordForm = new HDGUARDmasterNewPasswordForm(inputOldPassword, mainOptions);
				if(tmpTestNewPasswordForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
					// The old password is compared only after the dialog closes. A mismatch aborts
					// before anything is stored.
					if(inputOldPassword && tmpTestNewPasswordForm.OldEnteredPassword != mainOptions.GetPassword()) {
						System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("UnableSettingPwdWrongOldPwdText").Replace("\\n", System.Environment.NewLine), TranslatedResources.GetString("UnableSettingPwdWrongOldPwdCaption"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
						return;
					}
					
					mainOptions.SetPassword(tmpTestNewPasswordForm.NewEnteredPassword);
					
					// Clients are repainted only when SetPasswordKnown returns true.
					if(HDMShare.Passwords.GetInstance().SetPasswordKnown(tmpTestNewPasswordForm.NewEnteredPassword)) {
						EnumClientWithSamePasswordAndRepaintThem(tmpTestNewPasswordForm.NewEnteredPassword, false);
					}
				}
			}
		}

		void viewToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e) {
			thumbnailsToolStripMenuItem.Checked = (listView1.View == System.Windows.Forms.View.LargeIcon);
			tileToolStripMenuItem1.Checked = (listView1.View == System.Windows.Forms.View.Tile);
			iconsToolStripMenuItem2.Checked = (listView1.View == System.Windows.Forms.View.SmallIcon);
			listToolStripMenuItem2.Checked = (listView1.View == System.Windows.Forms.View.List);
			detailsToolStripMenuItem2.Checked = (listView1.View == System.Windows.Forms.View.Details);

			thumbnailsToolStripMenuItem.Enabled = this.listView1.Visible;
			tileToolStripMenuItem1.Enabled = this.listView1.Visible;
			iconsToolStripMenuItem2.Enabled = this.listView1.Visible;
			listToolStripMenuItem2.Enabled = this.listView1.Visible;
			detailsToolStripMenuItem2.Enabled = this.listView1.Visible;

			// Properties counts as shown when its panel is at least 210 pixels tall, and the
			// legend when it is at least 150.
			propertiesToolStripMenuItem.Checked = splitContainer4.SplitterDistance <= (splitContainer4.Size.Height - 210);
			legendToolStripMenuItem1.Checked = splitContainer_Left.SplitterDistance <= (splitContainer_Left.Size.Height - 150);
			ClientMessageQueueToolStripMenuItem.Checked = FormActionQueueHandling.Visible;
			clientUpdateStatusToolStripMenuItem.Checked = FormClientUpdateReport.Visible;
			// The validation form may be null, which counts as hidden.
			clientUpdateFilesValidationToolStripMenuItem.Checked = (FormValidateCentralServiceUpdateProgress != null && FormValidateCentralServiceUpdateProgress.Visible);

			this.licenseViewToolStripMenuItem.Checked = (this.hdmTreeView1.Showstate == HDMShare.TreeViewType.local_license);
			this.roomViewToolStripMenuItem.Checked = (this.hdmTreeView1.Showstate == HDMShare.TreeViewType.room_list);
		}

		void fileToolStripMenuItem_DropDownOpening(object sender, System.EventArgs e) {
			// This only changes the color; the item stays clickable, and its click handler checks
			// the license again.
			if(!String.IsNullOrWhiteSpace(mainOptions.GetLicense())) {
				this.HDGUARDmasterPasswordToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
			} else {
				this.HDGUARDmasterPasswordToolStripMenuItem.ForeColor = System.Drawing.Color.Gray;
			}
		}

		void exitToolStripMenuItem_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		/// <summary>
		/// Scrollable is switched off around the view change and always ends up true.
		/// </summary>
		void tileToolStripMenuItem1_Click(object sender, System.EventArgs e) {
			if(this.listView1.Scrollable) {
				this.listView1.Scrollable = false;
			}
			this.listView1.View = System.Windows.Forms.View.Tile;
			if(!this.listView1.Scrollable) {
				this.listView1.Scrollable = true;
			}
			if(this.listView1.BackgroundImage != null) {
				this.listView1.BackgroundImage = null;
			}
		}

		void iconsToolStripMenuItem2_Click(object sender, System.EventArgs e) {
			if(this.listView1.Scrollable) {
				this.listView1.Scrollable = false;
			}
			this.listView1.View = System.Windows.Forms.View.SmallIcon;
			if(this.listView1.BackgroundImage != null) {
				this.listView1.BackgroundImage = null;
			}
			if(!this.listView1.Scrollable) {
				this.listView1.Scrollable = true;
			}
		}

		void listToolStripMenuItem2_Click(object sender, System.EventArgs e) {
			this.listView1.View = System.Windows.Forms.View.List;
			if(this.listView1.BackgroundImage != null) {
				this.listView1.BackgroundImage = null;
			} if(!this.listView1.Scrollable) {
				this.listView1.Scrollable = true;
			}
			// In list view column 0 spans the whole control, and details view restores
			// ListView1Column0Width. Both need at least one column.
			this.listView1.Columns[0].Width = this.listView1.Width;
		}

		void detailsToolStripMenuItem2_Click(object sender, System.EventArgs e) {
			this.listView1.View = System.Windows.Forms.View.Details;
			if(this.listView1.BackgroundImage != null) {
				this.listView1.BackgroundImage = null;
			} if(!this.listView1.Scrollable) {
				this.listView1.Scrollable = true;
			}
			this.listView1.Columns[0].Width = ListView1Column0Width;
		}

		void thumbnailsToolStripMenuItem_Click(object sender, System.EventArgs e) {
			this.listView1.View = System.Windows.Forms.View.LargeIcon;
			if(this.listView1.Scrollable) {
				this.listView1.Scrollable = false;
			}
			// Large icon view turns scrolling off, as WorkThroughOptions does, and starts
			// Timer_ListView.
			Timer_ListView.Enabled = true;
		}

		void clientStaToolStripMenuItem_Click(object sender, System.EventArgs e) {
			FormStatistics.Show();
			FormStatistics.BringToFront();
		}

		void hDGUARDmasterHelpToolStripMenuItem_Click(object sender, System.EventArgs e) {
			try {
				string lngSufix = mainOptions.GetLanguageSufix();
				// A PDF topic is tried first, with the CHM topic ID as the fallback. Other views
				// show no help. Any exception shows the help-not-found message.
				switch(this.hdmTreeView1.Showstate) {
					case HDMShare.TreeViewType.local_license:
						if(!HDMShare.SharedFunctions.ShowPDFHelp(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, lngSufix + "\\HDGUARD.pdf"), "HDMasterMainFormLicense")) {
							System.Windows.Forms.Help.ShowHelp(this, System.Windows.Forms.Application.StartupPath + "\\" + lngSufix + "\\HDGUARD_MASTER.chm", System.Windows.Forms.HelpNavigator.TopicId, "100");
						}
						break;
					case HDMShare.TreeViewType.room_list:
						if(!HDMShare.SharedFunctions.ShowPDFHelp(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, lngSufix + "\\HDGUARD.pdf"), "HDMasterMainFormRooms")) {
							System.Windows.Forms.Help.ShowHelp(this, System.Windows.Forms.Application.StartupPath + "\\" + lngSufix + "\\HDGUARD_MASTER.chm", System.Windows.Forms.HelpNavigator.TopicId, "407");
						}
						break;
					default:
						break;
				}
			} catch {
				System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("ErrorHelpNotFoundText").Replace("\\n", System.Environment.NewLine), TranslatedResources.GetString("ErrorHelpNotFoundCaption").Replace("\\n", System.Environment.NewLine), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}
		}

		void rDTGlobalWebsiteToolStripMenuItem1_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start(TranslatedResources.GetString("ISTWebsite"));
		}

		void onlineBugReportToolStripMenuItem_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start(GenerateBugReportString());
		}

		void onlineFeedbackToolStripMenuItem_Click(object sender, System.EventArgs e) {
			System.Diagnostics.Process.Start(GenerateFeedbackString());
		}

		/// <summary>
		/// Cancel does nothing. Yes passes /START with this executable's path and then closes the
		/// form. No waits for the updater to exit, then reloads the current view and starts the
		/// central service file check.
		/// </summary>
		internal void onlineUpdateToolStripMenuItem1_a_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.DialogResult UpdateQueryResult = System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("HintClosingHDGUARDmasterForUpdateText").Replace("\\n", System.Environment.NewLine), TranslatedResources.GetString("HintClosingHDGUARDmasterForUpdateCaption").Replace("\\n", System.Environment.NewLine), System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);
			if(UpdateQueryResult != System.Windows.Forms.DialogResult.Cancel) {
				// The /S list is semicolon-separated with a single space before /L. /L takes the
				// upper-cased language, and /M takes the encrypted signature in quotes with a
				// leading '#'.
				string startParameterString = "/S "+
				                              "HDGUARDmaster11;"+
				                              "HDGUARDmaster12;"+
				                              "HDGUARD7;"+
				                              "HDGUARD8;"+
				                              "HDGUARD9;"+
				                              "HDGUARD10;"+
				                              "HDGUARD11;"+
				                              "HDGUARD12;"+
				                              "HDGUARD7remoteInstall;"+
				                              "HDGUARD8remoteInstall;"+
				                              "HDGUARD9remoteInstall;"+
				                              "HDGUARD10remoteInstall;"+
				                              "HDGUARD11remoteInstall;"+
				                              "HDGUARD12remoteInstall "+
				                              "/L " + mainOptions.Language.ToUpper() + " /M \"#" + HDMShare.SharedFunctions.CryptString(HDMShare.SharedFunctions.GenerateSignatureString(mainOptions), "CRYPT_KEY_PLACEHOLDER") + "\"";
				if(UpdateQueryResult == System.Windows.Forms.DialogResult.Yes) {
					startParameterString += " /START \"" + System.Windows.Forms.Application.ExecutablePath + "\"";
				}
				
				this.ValidateHDGUARDmasterAppPath();

				var iUpdateProcess = System.Diagnostics.Process.Start(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Update\\iUpdate.exe"), startParameterString);

				// WaitForInputIdle can throw once the process has exited, so it is guarded. The
				// updater may still exit between the check and the call.
				if (!iUpdateProcess.HasExited) {
					iUpdateProcess.WaitForInputIdle();
				}

				if(UpdateQueryResult == System.Windows.Forms.DialogResult.Yes) {
					this.Close();
				} else {
					if (!iUpdateProcess.HasExited) {
						iUpdateProcess.WaitForExit();
					}

					if(HDMShare.SharedFunctions.ValidateUpdateFolderHDGUARDVersion(mainOptions)) {
						switch(this.hdmTreeView1.Showstate) {
							case HDMShare.TreeViewType.local_license:
								ToolStripMenuItem_License_Click(this.ToolStripMenuItem_License, new System.EventArgs());
								break;
							case HDMShare.TreeViewType.room_list:
								ToolStripMenuItem_Rooms_Click(this.ToolStripMenuItem_Rooms, new System.EventArgs());
								break;
							default:
								break;
						}
					}

					// The instance is not stored; only its construction is relied on here.
					new HDMShare.ClassValidateCentralServiceUpdateFiles(mainOptions,CentralServiceValidationProgress);
				}
			}
		}

		void infoToolStripMenuItem2_Click(object sender, System.EventArgs e) {
			HDMaster_Info_Form infoForm = new HDMaster_Info_Form(mainOptions);
			infoForm.InfoFormGetMasterCaption += new HDMaster_Info_Form.InfoFormGetMasterCaptionStringFkt(this.handler_InfoFormGetMasterCaption);
			infoForm.ShowDialog();
		}

		void handler_InfoFormGetMasterCaption(object sender, ref string outCaption) {
			outCaption = this.MasterCaptionString();
		}

		void optionsToolStripMenuItem1_Click(object sender, System.EventArgs e) {
			// These values are captured before the dialog, which receives mainOptions. The
			// comparisons after OK detect what it changed.
			string oldLanguage = mainOptions.Language;
			bool oldShowUpdateMark = mainOptions.ShowUpdateMark;
			bool oldShowUpdateMarkOnlyForMinorUpdates = mainOptions.ShowUpdateMarkOnlyForMinorUpdates;
			Form_HDGUARDmasterOptions OptionsForm = new Form_HDGUARDmasterOptions(mainOptions);
			if(OptionsForm.ShowDialog() == System.Windows.Forms.DialogResult.OK) {
				RdtGateLib.GateClient CurGateClient = HDMShare.HDMComDll.GetInstance(false).theGateClient;

				// Local mode clears the host and both security values, but rewrites the config
				// only if a remote host was set.
				if(OptionsForm.radioButton_CentralServiceLocal.Checked) {
					if(!String.IsNullOrEmpty(CurGateClient.Config.RemoteHost)) {
						CurGateClient.Config.RemoteHost = string.Empty;
						CurGateClient.Config.LocalSecurity = null;
						CurGateClient.Config.RemoteSecurity = null;
						CurGateClient.writeConfig();
					}
				} else {
					// Any change of host or port, or any leftover security value, rewrites the
					// config with security cleared.
					if(CurGateClient.Config.RemoteHost != OptionsForm.TextBox_ConnectionHost.Text
							|| CurGateClient.Config.RemotePort != OptionsForm.TextBox_ConnectionPort.Text
							|| !String.IsNullOrWhiteSpace(CurGateClient.Config.LocalSecurity)
							|| !String.IsNullOrWhiteSpace(CurGateClient.Config.RemoteSecurity)) {
						CurGateClient.Config.RemoteHost = OptionsForm.TextBox_ConnectionHost.Text;
						CurGateClient.Config.RemotePort = OptionsForm.TextBox_ConnectionPort.Text;
						CurGateClient.Config.LocalSecurity = null;
						CurGateClient.Config.RemoteSecurity = null;
						CurGateClient.writeConfig();
					}
				}

				// Both proxy fields are re-encrypted on every OK, even when unchanged.
				mainOptions.Proxy.HTTPProxyUsername = HDMShare.RijndaelSimple.Encrypt(OptionsForm.textBox_HTTPProxyUserName.Text, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
				mainOptions.Proxy.HTTPProxyPassword = HDMShare.RijndaelSimple.Encrypt(OptionsForm.textBox_HTTPProxyPWD.Text, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
				mainOptions.Proxy.UseHTTPProxy = OptionsForm.radioButton_Proxy.Checked;

				RDPPopupEntryListInstance.RDPPopupEntryList = OptionsForm.RDPPopupEntryListInstance.RDPPopupEntryList;
				RDPPopupEntryListInstance.SaveRDPEntryListToOptions(mainOptions);

				if(mainOptions.Language != oldLanguage) {
					// On restart the method returns and skips the updates below. Answering No
					// applies them with the new language stored.
					if(System.Windows.Forms.MessageBox.Show(TranslatedResources.GetString("RequestRestartHDGUARDmaster").Replace("\\n", System.Environment.NewLine), "HDGUARD.master", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes) {
						System.Windows.Forms.Application.Restart();
						return;
					}
				}

				// The WoL button's display style serves as the marker for the current caption
				// state, so items are only restyled when it differs.
				if(mainOptions.ShowToolBarCaption && this.ToolStripButton_WoL.DisplayStyle != System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText) {
					foreach(System.Windows.Forms.ToolStripItem TSIcur in this.toolStrip_FunctionButtons.Items) {
						if(TSIcur.GetType() == typeof(System.Windows.Forms.ToolStripButton) || TSIcur.GetType() == typeof(System.Windows.Forms.ToolStripSplitButton)) {
							TSIcur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.ImageAndText;
						}
					}
					this.ToolStripButton_LicenseView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
					this.ToolStripButton_LicenseView.Font = new System.Drawing.Font("Tahoma", 6.75f, System.Drawing.FontStyle.Regular);
				}

				if(!mainOptions.ShowToolBarCaption && this.ToolStripButton_WoL.DisplayStyle != System.Windows.Forms.ToolStripItemDisplayStyle.Image) {
					foreach(System.Windows.Forms.ToolStripItem TSIcur in this.toolStrip_FunctionButtons.Items) {
						if(TSIcur.GetType() == typeof(System.Windows.Forms.ToolStripButton) || TSIcur.GetType() == typeof(System.Windows.Forms.ToolStripSplitButton)) {
							TSIcur.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
						}
					}
					this.ToolStripButton_LicenseView.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
					this.ToolStripButton_LicenseView.Font = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Regular);
				}

				// The list sorter is reset only when sorting is switched on, not when it is
				// switched off.
				if(mainOptions.ClientSort != this.hdmTreeView1.SortIt) {
					this.hdmTreeView1.SortIt = mainOptions.ClientSort;
					if(mainOptions.ClientSort) {
						this.lvwColumnSorter.SortColumn = 0;
						this.lvwColumnSorter.Order = System.Windows.Forms.SortOrder.Ascending;
					}
				}

				// State icons are repainted only when one of the two update-mark options changed.
				if(mainOptions.ShowUpdateMark != oldShowUpdateMark
					|| mainOptions.ShowUpdateMarkOnlyForMinorUpdates != oldShowUpdateMarkOnlyForMinorUpdates) {
					this.hdmTreeView1.RekursivRepaintClientStateIcons(mainOptions);
					this.ListViewRekursivRepaintClientStateIcons();
				}
			}
		}

		void helpToolStripMenuItem1_DropDownOpened(object sender, System.EventArgs e) {
			// The item is enabled only while StartStopServices.exe exists.
			MaintenanceToolStripMenuItem.Enabled = System.IO.File.Exists(System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "StartStopServices.exe"));
		}

		void restartServicesToolStripMenuItem_Click(object sender, System.EventArgs e) {
			string tmpStartStopServicesPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "StartStopServices.exe");
			// Existence is checked again because the file can disappear after the menu was opened.
			// A sender that matches none of the three items starts nothing.
			if(System.IO.File.Exists(tmpStartStopServicesPath)) {
				if(sender.Equals(this.restartServicesToolStripMenuItem)) {
					System.Diagnostics.Process.Start(tmpStartStopServicesPath, "STOP START");
				}
				if(sender.Equals(this.stopServicesToolStripMenuItem)) {
					System.Diagnostics.Process.Start(tmpStartStopServicesPath, "STOP");
				}
				if(sender.Equals(this.startServicesToolStripMenuItem)) {
					System.Diagnostics.Process.Start(tmpStartStopServicesPath, "START");
				}
			}
		}

		/// <summary>
		/// The client must be online unless inClientsNeedsToBeOnline is false. It must be licensed
		/// and within MasterSerialMaxClients, and have a version below 9001000 or a ProductState
		/// above 0. Only then does the password check decide.
		/// </summary>
		bool ClientAvailableForConfiguration(HDMShare.ClientStrk inClientStrk,bool inClientsNeedsToBeOnline = true) {
			if(inClientStrk.Online || !inClientsNeedsToBeOnline) {
				if(HDMShare.SharedFunctions.ClientIsLicensed(inClientStrk,true) && HDMShare.SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients)) {
					if(inClientStrk.Version < 9001000 || inClientStrk.ProductState > 0) {
						return CheckAndRequestKnownClientPassword(inClientStrk,false);
					}
				}
			}
			return false;
		}
	}
}
