using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;
using System.Drawing.Drawing2D;
using HDMShare;
using static HDMShare.ClassHDMComDLL;

namespace HDMaster
{
	/// <summary>
	/// Serves a disk panel within <see cref="HDDLayout"/> serves each disk in client. 
	/// </summary>
	public class HDDLayoutPanel : Panel
	{
		/// <summary>
		/// Contains all disks. the key of the collection is the client name, the value the DiskStrk.
		/// </summary>
		private Dictionary<String, ExDiskStrk> _paneldiskstrk = new Dictionary<string, ExDiskStrk>();
		public Dictionary<String, ExDiskStrk> PanelDiskStrk
		{
			get { return _paneldiskstrk; }
			set { _paneldiskstrk = value; }
		}

		/// <summary>
		/// the containing <see cref="CompleteHDDLayout"/> of the layout containing this panel
		/// </summary>
		private readonly List<ExDiskStrk> _clientcompletehddlayout;

		/// <summary>
		/// The extended partition window of this layout-panel, while it is shown.
		/// </summary>
		private ExtendedPartitionWindow _extendedinfowindow;
		public ExtendedPartitionWindow ExtendedInfoWindow
		{
			get { return _extendedinfowindow; }
			set { _extendedinfowindow = value; }
		}

		/// <summary>
		/// Indicates if modifying of this layout panel allowed at all
		/// </summary>
		private bool _modifyingallowed;
		public bool ModifyingAllowed
		{
			get { return _modifyingallowed; }
			set { _modifyingallowed = value; }
		}

		/// <summary>
		/// true, if the containing layout has HDG9Clients within
		/// </summary>
		private readonly bool _hashdg9clients;
		public bool HasHDG9Clients
		{
			get
			{
				return _hashdg9clients;
			}
		}

		/// <summary>
		/// The options passed to the extended partition window
		/// </summary>
		private readonly Options _options;

		/// <summary>
		/// true, if the panel only displays the disk without offering the extended button
		/// </summary>
		private readonly bool _withoutfunctionality;

		/// <summary>
		/// The Disk to which this panel belongs
		/// </summary>
		private readonly ExDiskStrk _thisdiskstrk;

		/// <summary>
		/// the containing <see cref="CompleteHDDLayout"/> of the layout containing this panel
		/// </summary>
		public List<ExDiskStrk> ClientCompleteHDDLayout
		{
			get
			{
				return _clientcompletehddlayout;
			}
		}

		/// <summary>
		/// Is this panel selected within the layout?
		/// </summary>
		public bool isSelected
		{
			get
			{
				if (Tag != null && (int)Tag != 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			set{
				if (value){
					SelectLayoutPanel();
				} else {
					UnSelectLayoutPanel();
				}
			}
		}

		/// <summary>
		/// The Disk to which this panel belongs
		/// </summary>
		public ExDiskStrk ThisDiskStrk
		{
			get
			{
				return _thisdiskstrk;
			}
		}

		/// <summary>
		/// Contains One layout panel, of each client one complete layout panel is created
		/// </summary>
		/// <param name="inClientName">The client-Name to this layout-panel</param>
		/// <param name="inHasHDG9Clients">True, if containing <see cref="HDDLayout"/> has <see cref="HDG9Client"/>s within</param>
		/// <param name="inCompleteHDDLayout">The Complete Layout of the Client this layour-panel belongs to</param>
		/// <param name="inCurrentDisk">The Disk to which this panel belongs</param>
		/// <param name="inEnabled">Is this panel enabled</param>
		/// <param name="inOptions">The options passed to the extended partition window</param>
		/// <param name="inWithoutFunctionality">True, if the extended button is not offered</param>
		public HDDLayoutPanel(string inClientName, bool inHasHDG9Clients, List<ExDiskStrk> inCompleteHDDLayout, ExDiskStrk inCurrentDisk, bool inEnabled, Options inOptions, bool inWithoutFunctionality = false)
		{
			_options = inOptions;
			_withoutfunctionality = inWithoutFunctionality;
			_hashdg9clients = inHasHDG9Clients;
			_clientcompletehddlayout = inCompleteHDDLayout;

			// Basic visualisation
            Margin = new Padding(5 , 5 , 5 , 5);
            Padding = new Padding(0);
            Width = 219;
            Height = 50;
            BackgroundImageLayout = ImageLayout.Stretch;
            AutoSize = false;


            // Add this disk to panel disk collection.
            PanelDiskStrk.Add(inClientName, inCurrentDisk);
			_thisdiskstrk = inCurrentDisk;

			// Register needed Events for resetting highlighted panel faces
			MouseClick += new MouseEventHandler(internalOnMouseClick);
			MouseLeave += new EventHandler(internalOnMouseLeave);
			MouseEnter += new EventHandler(internalOnMouseEnter);

			// add Harddisk image on left side
			PictureBox piPanel = new PictureBox
			{
				Parent = this,
				Left = 2,
				Top = 1,
				Height = 49,
				Width = 49,
				BackColor = Color.Transparent,
				Enabled = inEnabled,
				Image = Properties.Resources._48x48_Harddisk
			};
			// Register needed Events for resetting highlighted panel faces
			RegisterMouseEnterLeaveEvents(piPanel);
			RegisterMouseClickEvent(piPanel);

			// add client name over all
			Label lblClientName = CreateLabel(HDMasterMainForm.GetDriveNameFromDiskStrk(inCurrentDisk), new Point(51 , 2), new Font("Segoe UI", 9F, FontStyle.Regular), Color.Black, "DriveName", inEnabled); // i chose not to use TranslatedResources.GetString, because ther would be not enough space for long words within two translations.
			// Scales the panel to the height of the drive-name label. The value 18 is the label
			// bottom the fixed 219x50 layout expects, so a label ending at row 27 gives a factor
			// of 1.5 and a 329x75 panel.
			double factor = (lblClientName.Top + lblClientName.Height + 1)/18.0;
			if (factor != 1)
			{
				// Width and height are scaled before the progress bar and the right-aligned labels
				// are placed, because those read Width. Moving this block below them would leave
				// them positioned for the unscaled size.
				Width = Convert.ToInt32(Math.Round(Width*factor));
				Height = Convert.ToInt32(Math.Round(Height*factor));
			}


			// add visible data container
			VistaStyleProgressBar.ProgressBar piProgBar = new VistaStyleProgressBar.ProgressBar
			{
				Parent = this,
				Left = 56,
				Top = lblClientName.Top + lblClientName.Height + 1,
				Width = Width - 60,
				Height = 13,
				MaxValue = Math.Max(1, (int)(inCurrentDisk.Length/Math.Pow(1024, 2)))
			};

			String diskToolTipText = HDMasterMainForm.TranslatedResources.GetString("DiskSize") + " " + SWAPSizes.FormatDiskSize(inCurrentDisk.Length);
			// A Free of -1 means usage is unknown. The bar then stays empty and the tooltip shows
			// only the size.
			if (inCurrentDisk.Free == -1)
			{
				piProgBar.Value = 0;
			}
			else
			{
				// Used space in MiB on the same scale as MaxValue. For example, Length 3072 MiB
				// with Free 1024 MiB gives 2048.
				piProgBar.Value = (int)((inCurrentDisk.Length - inCurrentDisk.Free)/Math.Pow(1024, 2));
				diskToolTipText += "\n" + HDMasterMainForm.TranslatedResources.GetString("DiskFree") + " " + SWAPSizes.FormatDiskSize(inCurrentDisk.Free);
			}
			piProgBar.Animate = false;
			if (inEnabled)
			{
				piProgBar.StartColor = Color.Green;
			}
			else
			{
				piProgBar.StartColor = Color.DarkSeaGreen;
			}
			piProgBar.EndColor = piProgBar.StartColor;
			piProgBar.Enabled = inEnabled;
			RegisterMouseEnterLeaveEvents(piProgBar);
			RegisterMouseClickEvent(piProgBar);
			ToolTip piToolTip = new ToolTip();
			piToolTip.SetToolTip(piProgBar, diskToolTipText);

			// Only one of the mode labels 2, 3, 1 and 5 can match, so they share one position
			// under the bar.
			if (inCurrentDisk.Mode == 2)
			{
				CreateLabel(HDMasterMainForm.TranslatedResources.GetString("PartProtected"), new Point(55 , piProgBar.Top + piProgBar.Height + 1), new Font("Segoe UI", 8F, FontStyle.Italic), Color.Tomato, "Protected", inEnabled);
			}
			if (inCurrentDisk.Mode == 3)
			{
				CreateLabel(HDMasterMainForm.TranslatedResources.GetString("PartHDGUARD"), new Point(55 , piProgBar.Top + piProgBar.Height + 1), new Font("Segoe UI", 8F, FontStyle.Italic), Color.CornflowerBlue, "Hidden", inEnabled);
			}
			if (inCurrentDisk.Mode == 1)
			{
				CreateLabel(HDMasterMainForm.TranslatedResources.GetString("PartReadonly"), new Point(55 , piProgBar.Top + piProgBar.Height + 1), new Font("Segoe UI", 8F, FontStyle.Italic), Color.DarkOrange, "Readonly", inEnabled);
			}
			if (inCurrentDisk.Mode == 5)
			{
				CreateLabel(HDMasterMainForm.TranslatedResources.GetString("PartNoAccess"), new Point(55 , piProgBar.Top + piProgBar.Height + 1), new Font("Segoe UI", 8F, FontStyle.Italic), Color.DarkOrange, "NoAccess", inEnabled);
			}
			if (inCurrentDisk.VirtualHidden == 1 || inCurrentDisk.VirtualHidden == 2)
			{
				Label lblPartIsSWAP = CreateLabel(HDMasterMainForm.TranslatedResources.GetString("PartSWAP"), new Point(125 , piProgBar.Top + piProgBar.Height + 1), new Font("Segoe UI", 8F, FontStyle.Italic), Color.CornflowerBlue, "Swap", inEnabled);
				// The swap label is right-aligned after its AutoSize width is known, so the
				// initial X of 125 is replaced.
				lblPartIsSWAP.Left = (Width - (lblPartIsSWAP.Width + 2));
			}

			// The protected-by label is drawn at the right edge of the same row as the mode label.
			// It appears only for a writable partition that is not in mode 5 and has a positive
			// protecting ID.
			if (inCurrentDisk.ReadOnly == false && inCurrentDisk.Mode != 5 && inCurrentDisk.ProtectedByPartID > 0) // << Print ProtectedBy only if Readonly = false so that only protected partitions display a ProtectedBy entry and also only if Mode is not "No Access"
			{
				// evaluate protecting partition letter
				string protectedByLetter = String.Empty;
				// The first entry in the client layout with a matching ID supplies the letter.
				// With no match the text is formatted with an empty letter.
				foreach (ExDiskStrk inPossibleProtectingPart in inCompleteHDDLayout)
				{
					if (inPossibleProtectingPart.ID == inCurrentDisk.ProtectedByPartID)
					{
						protectedByLetter = inPossibleProtectingPart.DriveLetter + ":";
						break;
					}
				}
				String labelText = String.Format(HDMasterMainForm.TranslatedResources.GetString("PartProtectedBy"), protectedByLetter);
				Font labelFont = new Font("Segoe UI", 8F, FontStyle.Italic);
				Size labelTextSize = TextRenderer.MeasureText(labelText, labelFont);
				CreateLabel(labelText, new Point(this.Width - (labelTextSize.Width+4), piProgBar.Top + piProgBar.Height + 1), labelFont, Color.CornflowerBlue, "Protectedby", inEnabled);
			}

			// add extended 
			PictureBox piExtendedButton = new PictureBox
			{
				Name = "Extended",
				Parent = this,
				Tag = 0,
				Left = Width - 17,
				Top = 2,
				Height = 15,
				Width = 15,
				BackColor = Color.Transparent,
				Image = Properties.Resources._15x15_DropDown,
				Visible = false,
				Enabled = inEnabled
			};
			// Register needed Events for resetting highlighted panel faces
			RegisterMouseEnterLeaveEvents(piExtendedButton);
			// Register required Event for clicking on this extended button
			piExtendedButton.MouseClick += new MouseEventHandler(internalExtendedOnMouseClick);

			// add all controls to layout
			Controls.Add(piPanel);
			Controls.Add(piProgBar);
			Controls.Add(piExtendedButton);
			// The dropdown button is kept above the labels. CreateLabel sends every label to the
			// back.
			piExtendedButton.BringToFront();
		}

		// one layout panel can be represented by more than one control, due to this, those are the methode for easy adding controls
		#region AddLabel
		/// <summary>
		/// Serves for easy labelcreation
		/// </summary>
		/// <param name="inText">Text to display</param>
		/// <param name="inPoint">Initial Position</param>
		/// <param name="inFont">Text Font</param>
		/// <param name="inColor">Text Color</param>
		/// <returns>The resultung label</returns>
		internal Label CreateLabel(string inText, Point inPoint, Font inFont, Color inColor, String inName, bool inEnabled)
		{
			// Each label is wired to the panel's enter, leave and click handlers. Hovering or
			// clicking the text then acts like hovering or clicking the panel.
			Label resultingLable = new Label
			{
				Parent = this,
				Name = inName,
				BackColor = Color.Transparent,
				ForeColor = inColor,
				AutoSize = true,
				Font = inFont,
				Left = inPoint.X,
				Top = inPoint.Y,
				Text = inText,
				Enabled = inEnabled
			};
			resultingLable.SendToBack();

			// Register needed Events for resetting highlighted panel faces
			RegisterMouseEnterLeaveEvents(resultingLable);
			RegisterMouseClickEvent(resultingLable);
			Controls.Add(resultingLable);
			return resultingLable;
		}
		#endregion

		#region .MouseEvents+
		/// <summary>
		/// Tunnels the events to the needed overriden one
		/// </summary>
		/// <param name="sender">Origin of the event</param>
		/// <param name="e">e</param>
		void control_MouseEnter(object sender, EventArgs e)
		{
			// The handler calls this panel's own OnMouseEnter with the child's EventArgs.
			// internalOnMouseEnter therefore receives this panel as sender, not the child control.
			OnMouseEnter(e);
		}

		/// <summary>
		/// Tunnels the events to the needed overriden one
		/// </summary>
		/// <param name="sender">Origin of the event</param>
		/// <param name="e">e</param>
		void control_MouseLeave(object sender, EventArgs e)
		{
			OnMouseLeave(e);
		}

		/// <summary>
		/// Tunnels the events to the needed overriden one
		/// </summary>
		/// <param name="sender">Origin of the event</param>
		/// <param name="e">e</param>
		void control_MouseClick(object sender, MouseEventArgs e)
		{
			// tunnel this event to our own click-method
            OnMouseClick(e);
		}

		/// <summary>
		/// Registers the commonm mouse entered and leave events to given control
		/// </summary>
		/// <param name="control">Control to register</param>
		private void RegisterMouseEnterLeaveEvents(Control control)
		{
			control.MouseEnter += new EventHandler(control_MouseEnter);
			control.MouseLeave += new EventHandler(control_MouseLeave);
		}

		/// <summary>
		/// Registers the commonm mouse click to given control
		/// </summary>
		/// <param name="control">Control to register</param>
		private void RegisterMouseClickEvent(Control control)
		{
			control.MouseClick += new MouseEventHandler(control_MouseClick);
		}

		/// <summary>
		/// Returns the sender, because it can be this panel itself, or any subcontrol so this methode serves for all events to get the right panel
		/// </summary>
		/// <param name="sender">Whos is the sender</param>
		/// <returns>The Sender this panel</returns>
		private HDDLayoutPanel GetSender(object sender)
		{
			// Null tells the callers not to change the highlight.
			HDDLayoutPanel senderPanel = null;
			//If SenderType is HDDLayoutPanel or one of is childs, assign the sender to this panel
			Type senderType = sender.GetType();
			if (senderType == typeof(HDDLayoutPanel))
			{
				senderPanel = (HDDLayoutPanel)sender;
			}
			if (senderType == typeof(PictureBox) && ((PictureBox)sender).Parent.GetType() == typeof(HDDLayoutPanel))
			{
				senderPanel = (HDDLayoutPanel)((PictureBox)sender).Parent;
			}
			if (senderType == typeof(Label) && ((Label)sender).Parent.GetType() == typeof(HDDLayoutPanel))
			{
				senderPanel = (HDDLayoutPanel)((Label)sender).Parent;
			}
			if (senderType == typeof(VistaStyleProgressBar.ProgressBar) && ((VistaStyleProgressBar.ProgressBar)sender).Parent.GetType() == typeof(HDDLayoutPanel))
			{
                // Here is not (VistaStyleProgressBar.ProgressBar)sender.Parent possible for some reason, even both are haivng .Parent member.
                senderPanel = (HDDLayoutPanel)((VistaStyleProgressBar.ProgressBar)sender).Parent;
			}
			return senderPanel;
		}
		#endregion

		#region Extended
		#region ExtendedVisibility
		/// <summary>
		/// Changim the visibility for given panel
		/// </summary>
		/// <param name="inPanel">The parent panel</param>
		/// <param name="Show">True to show extended window, false to hide</param>
		private void ChangeExtendedPartitionWindowViewMode(HDDLayoutPanel inPanel, bool Show)
		{
			// Display the window only on left click on the panel
			if (Show)
			{
				// The window is created lazily and is always closed and discarded at the end, so
				// each opening builds a fresh one.
				if (inPanel.ExtendedInfoWindow == null)
				{
					inPanel.ExtendedInfoWindow = new ExtendedPartitionWindow(this._options, inPanel.HasHDG9Clients)
					{
						PanelDiskStrk = inPanel.PanelDiskStrk,
						ClientCompleteHDDLayout = inPanel.ClientCompleteHDDLayout
					};
				}
				Point lPoint = new Point(0 , inPanel.Height);
				lPoint = inPanel.PointToScreen(lPoint);
				// we do not bind the data on construction because we also use this dialog to setup partitions from scratch, therefore we bind the data before displaying the window
				if (inPanel.PanelDiskStrk.Count == 1)
				{
					foreach (ExDiskStrk iDisk in inPanel.PanelDiskStrk.Values)
					{
						inPanel.ExtendedInfoWindow.BindingSource_exDiskStrk.DataSource = iDisk;
					}
				}
				else
				{
					foreach (Control iControl in inPanel.ExtendedInfoWindow.Controls)
					{
						if (iControl.DataBindings != null)
						{
							iControl.DataBindings.Clear();
						}
					}
				}
				inPanel.ExtendedInfoWindow.Location = lPoint;

				// Show Extended Panel
				if (inPanel.ModifyingAllowed)
				{
					// ModifyingAllowed is only ever set to true here, never reset. A fresh window
					// is made on each opening, so the default of the new window applies.
					inPanel.ExtendedInfoWindow.ModifyingAllowed = true;
				}
				if (inPanel.ExtendedInfoWindow.ShowDialog() == DialogResult.OK)
				{
					// Write settings to targets
					RdtGateLib.GateClient gateClient = HDMComDll.GetInstance(false).theGateClient;
					// Actions are sent only when the panel is hosted directly in an HDDLayout
					// whose client collection exists. Otherwise a confirmed dialog sends nothing.
					if (inPanel.Parent != null && inPanel.Parent.GetType() == typeof(HDDLayout) && ((HDDLayout)inPanel.Parent).InstanceClientStrk != null && ((HDDLayout)inPanel.Parent).InstanceClientStrk.Values != null)
					{
						foreach (ClientStrk iClientStrk in ((HDDLayout)inPanel.Parent).InstanceClientStrk.Values)
						{
							// check if the target exists at all, it may have been uninstalled meanwhile
							BelreVel.GatePackage targetgate_ext = SharedFunctions.VerifyActionPackage(iClientStrk.Name, iClientStrk.Signature.Name, true);
							ExDiskStrk thediskstrk;
							// A client gets actions only when its action package still verifies,
							// Active is false, and this panel holds a disk under that client's
							// name.
							if (targetgate_ext != null && iClientStrk.Active == false && inPanel.PanelDiskStrk.TryGetValue(iClientStrk.Name, out thediskstrk))
							{
								// Fill ExtendedActionStrk
								ExtendedSendActionStrk exsendactionstrk = new ExtendedSendActionStrk();
								// The fixed widths 40 and 50 are the field sizes in the marshalled
								// structure. InsertStringWithFixedLength fills the out field to
								// that width.
								AllShared.InsertStringWithFixedLength(out exsendactionstrk.Action, PackageKind.GetPackageKindString(3), 40);
								AllShared.InsertStringWithFixedLength(out exsendactionstrk.Password, Passwords.GetInstance().GetUserEnteredPassword(iClientStrk), 50);

								// get partition info long STRK
								HDG_VOLUME_INFO volumeinfo = new HDG_VOLUME_INFO
								{
									Index = thediskstrk.ID
								};

								// get partition info STRK, depending on client version
								SendPartModeStrk fillmodestrk = new SendPartModeStrk();
								AllShared.InsertStringWithFixedLength(out fillmodestrk.Password, Passwords.GetInstance().GetUserEnteredPassword(iClientStrk), 50);
								fillmodestrk.Disk = thediskstrk.Disk;
								fillmodestrk.Part = thediskstrk.Part;
								fillmodestrk.DriveLetter = thediskstrk.DriveLetter;


								// slightly order the actions to close re-openning the disk for the next operation
								Boolean lastactionwassent = false;
								if (inPanel.ExtendedInfoWindow.checkBox_Protected.Checked != thediskstrk.Protected)
								{

									if (inPanel.ExtendedInfoWindow.checkBox_Protected.Checked)
									{
										fillmodestrk.Mode = 2; // protected
										// For newer clients the window may put a full
										// HDG_VOLUME_INFO into the checkbox Tag. That replaces the
										// default struct, including its Index, so the protect key
										// is carried along.
										if (iClientStrk.Version >= 9001000 && inPanel.ExtendedInfoWindow.checkBox_Protected.Tag != null && inPanel.ExtendedInfoWindow.checkBox_Protected.Tag.GetType() == typeof(HDG_VOLUME_INFO)) // get the protect key in case of protection
										{
											volumeinfo = (HDG_VOLUME_INFO)inPanel.ExtendedInfoWindow.checkBox_Protected.Tag;
										}
									}
									else
									{
										fillmodestrk.Mode = 0; // not protected
										// Unprotecting resets the next-start mode to NONE. Later
										// blocks in the same pass edit the same volumeinfo, so
										// their sends carry this value as well.
										volumeinfo.VolModeOnNextStart = HDG_VOL_MODE.NONE;
									}
									// A SWAPSize of -1 tells the client to leave the swap settings
									// as they are. Only the swap block sends a real size.
									fillmodestrk.SWAPSize = -1; // SWAP is existing, but do not care about values here, they will not applied
									// The command is "EXTENDED" followed by two separate Base64
									// blocks, the header structure and then the mode structure.
									// The receiver has to split them at the header's encoded
									// length.
									String lExplicitPartModeWriteOutCommand = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(exsendactionstrk));
									if (iClientStrk.Version >= 9001000)
									{
										lExplicitPartModeWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(volumeinfo));
									}
									else
									{
										lExplicitPartModeWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(fillmodestrk));
									}

									// The action is recorded in the queue before it is sent, so it
									// appears even if sendAction does not return normally.
									HDMaster_ActionQueue_Form.instance.AddNewAction(iClientStrk, 3, ActionMode.WRITE);
									gateClient.sendAction(lExplicitPartModeWriteOutCommand, targetgate_ext);
									lastactionwassent = true;
								}

								// Swap and hidden-partition changes are sent only to clients below
								// 9001000. Newer clients do not receive these changes from this
								// dialog.
								if (iClientStrk.Version < 9001000 && inPanel.ExtendedInfoWindow.checkBox_SWAP.Checked != thediskstrk.SWAP)
								{
									fillmodestrk.Mode = 4; // swap
									if (inPanel.ExtendedInfoWindow.checkBox_SWAP.Checked)
									{
										// The checkbox Tag must hold a boxed long when swap is
										// checked. Any other type throws an InvalidCastException
										// during the send loop.
										fillmodestrk.SWAPSize = (long)inPanel.ExtendedInfoWindow.checkBox_SWAP.Tag;
									}
									else
									{
										fillmodestrk.SWAPSize = 0; // set to 0 without asking for further dimensioning
									}

									String SwapSpaceWriteOutCommand = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(exsendactionstrk));
									if (iClientStrk.Version >= 9001000)
									{
										SwapSpaceWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(volumeinfo));
									}
									else
									{
										SwapSpaceWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(fillmodestrk));
									}

									if (lastactionwassent == true)
									{
										// Thread.Sleep runs on the UI thread, so the console is
										// frozen for 2 seconds per extra action per client.
										Thread.Sleep(2000);
									}
									HDMaster_ActionQueue_Form.instance.AddNewAction(iClientStrk, 3, ActionMode.WRITE);
									gateClient.sendAction(SwapSpaceWriteOutCommand, targetgate_ext);
									lastactionwassent = true;
								}

								if (iClientStrk.Version < 9001000 && inPanel.ExtendedInfoWindow.checkBox_Partition.Checked != thediskstrk.HDGUARDPartition)
								{
									if (inPanel.ExtendedInfoWindow.checkBox_Partition.Checked)
									{
										fillmodestrk.Mode = 3; // partition
									}
									else
									{
										fillmodestrk.Mode = 0; // not protected
									}
									fillmodestrk.SWAPSize = -1;


									if (lastactionwassent == true)
									{
										Thread.Sleep(2000);
									}
									String ExplicitPartModeWriteOutCommand = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(exsendactionstrk));
									if (iClientStrk.Version >= 9001000)
									{
										ExplicitPartModeWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(volumeinfo));
									}
									else
									{
										ExplicitPartModeWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(fillmodestrk));
									}
									HDMaster_ActionQueue_Form.instance.AddNewAction(iClientStrk, 3, ActionMode.WRITE);
									gateClient.sendAction(ExplicitPartModeWriteOutCommand, targetgate_ext);
									lastactionwassent = true;
								}

								// Read-only is sent to every client version: old ones get Mode 1
								// or 0, new ones get RDO or NONE in volumeinfo. This block does
								// not set lastactionwassent.
								if (inPanel.ExtendedInfoWindow.checkBox_ReadOnly.Checked != thediskstrk.ReadOnly)
								{
									if (inPanel.ExtendedInfoWindow.checkBox_ReadOnly.Checked)
									{
										fillmodestrk.Mode = 1; // read only
										volumeinfo.VolModeOnNextStart = HDG_VOL_MODE.RDO;
									}
									else
									{
										fillmodestrk.Mode = 0; // not protected
										volumeinfo.VolModeOnNextStart = HDG_VOL_MODE.NONE;
									}
									fillmodestrk.SWAPSize = -1;


									if (lastactionwassent == true)
									{
										Thread.Sleep(2000);
									}
                                    String ReadOnlyWriteOutCommand = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(exsendactionstrk));
									if (iClientStrk.Version >= 9001000)
									{
										ReadOnlyWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(volumeinfo));
									}
									else
									{
										ReadOnlyWriteOutCommand += Convert.ToBase64String(HDMComDll.StructureToByteArray(fillmodestrk));
									}
									HDMaster_ActionQueue_Form.instance.AddNewAction(iClientStrk, 3, ActionMode.WRITE);
									gateClient.sendAction(ReadOnlyWriteOutCommand, targetgate_ext);
								}

								// No-access exists only for clients from version 9001000 on and
								// always uses the volume info structure.
								if (inPanel.ExtendedInfoWindow.checkBox_NoAccess.Checked != thediskstrk.NoAccess && iClientStrk.Version >= 9001000)
								{
									if (inPanel.ExtendedInfoWindow.checkBox_NoAccess.Checked)
									{
										volumeinfo.VolModeOnNextStart = HDG_VOL_MODE.NOD;
									}
									else
									{
										volumeinfo.VolModeOnNextStart = HDG_VOL_MODE.NONE;
									}

									String NoAccessWriteOutCommand = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(exsendactionstrk)) + Convert.ToBase64String(HDMComDll.StructureToByteArray(volumeinfo));

									// This wait depends only on the protect, swap and partition
									// blocks. A read-only send just before it does not cause a
									// delay.
									if (lastactionwassent == true)
									{
										Thread.Sleep(2000);
									}
									HDMaster_ActionQueue_Form.instance.AddNewAction(iClientStrk, 3, ActionMode.WRITE);
									gateClient.sendAction(NoAccessWriteOutCommand, targetgate_ext);
								}
							}
						}
					}
				}
				// The window is closed and dropped whether the dialog returned OK or not, so the
				// next opening starts with a new window and new bindings.
				inPanel.ExtendedInfoWindow.Close();
				inPanel.ExtendedInfoWindow = null;
			}
		}

		/// <summary>
		/// Changim the visibility for given panel
		/// </summary>
		/// <param name="inPanel">The parent panel</param>
		/// <param name="Show">True to show extended button, false to hide</param>
		private void ChangeExtendeButtonViewMode(Panel inPanel, bool Show)
		{
			// Searches only the direct children for the control named "Extended". A missing button
			// is ignored.
			Control[] controls = inPanel.Controls.Find("Extended", false);
			if (controls.Length > 0)
			{
				controls[0].Visible = Show;
			}
		}
		#endregion ExtendedVisibility

		#region ExtendedHighlighting
		/// <summary>
		/// Starts animation of extended button
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="inHighlighted"></param>
		private void ChangeExtendedButtonHighlight(object sender, bool inHighlighted)
		{
			// Only the dropdown button reacts. Enter and leave on any other control are ignored
			// here.
			if (sender.GetType() == typeof(PictureBox) && ((PictureBox)sender).Name == "Extended")
			{
				PictureBox senderPicture = (PictureBox)sender;

				// Thats ugly somehow, because sender.Tag holds values for:
				// 0 = Button ist down and idle
				// 1 = Button is down and highlighted
				// 2 = Button is up and idle
				// 3 = Button is up and highlighted
				// thats whe the changing-logic starts here for all bit-settings:
				if (inHighlighted)
				{
					if ((int)senderPicture.Tag == 0)
					{
						senderPicture.Image = Properties.Resources._15x15_DropDown_Highlighted;
					}
					if ((int)senderPicture.Tag == 2)
					{
						senderPicture.Image = Properties.Resources._15x15_DropDown_up_Highlighted;
					}
					// Adding 1 on enter and subtracting 1 on leave keeps the Tag in 0–3 only while
					// enter and leave alternate. A leave without a matching enter moves it outside
					// that range.
					senderPicture.Tag = (int)senderPicture.Tag + 1;
				}
				else
				{
					if ((int)senderPicture.Tag == 1)
					{
						senderPicture.Image = Properties.Resources._15x15_DropDown;
					}
					if ((int)senderPicture.Tag == 3)
					{
						senderPicture.Image = Properties.Resources._15x15_DropDown_up;
					}
					senderPicture.Tag = (int)senderPicture.Tag - 1;
				}
			}
		}
		#endregion
		void internalExtendedOnMouseClick(object sender, MouseEventArgs e)
		{
			// Clicks are handled only when the Tag is 0, the down and idle state. In any other
			// state the click does nothing.
			if (sender.GetType() == typeof(PictureBox) && ((PictureBox)sender).Tag != null)
			{
                // Only reaction on left click events here, this event is just only relevant on this
				if (e.Button == MouseButtons.Left)
				{

					if (((PictureBox)sender).Parent.GetType() == typeof(HDDLayoutPanel))
					{
						// Get only needed data from the sender
						PictureBox senderPictureBox = (PictureBox)sender;
						HDDLayoutPanel senderPanel = (HDDLayoutPanel)((PictureBox)sender).Parent;

						// Unselect all pannels 
						UnselectAllHDDPanels(senderPanel);

						// Thats ugly somehow, because sender.Tag holds values for:
						// 0 = Button ist down and idle
						// 1 = Button is down and highlighted (left mouse button is down)
						// 2 = Button is up and idle
						// 3 = Button is up and highlighted (left mouse button is down)
						if ((int)senderPictureBox.Tag == 0)
						{
							senderPictureBox.Image = Properties.Resources._15x15_DropDown_up_Highlighted;
							senderPictureBox.Tag = 3;
							// The panel is shown as selected before the modal dialog opens. The
							// button is reset only after the dialog returns.
							senderPanel.BackgroundImage = Properties.Resources._219x50_HDDPanel_Background; // show the panel-area surrounding the selected panel highlighted
							senderPanel.Tag = 1; // Set panel as active, because here is the extended window shown
							ChangeExtendedPartitionWindowViewMode(senderPanel, true);
							// after showing the window we reset button
							senderPictureBox.Image = Properties.Resources._15x15_DropDown;
							senderPictureBox.Tag = 0;
						}
					}
				}
			}
		}

		private void UnselectAllHDDPanels(HDDLayoutPanel _sender)
		{
			// The cast in the foreach assumes every sibling is an HDDLayoutPanel. Any other child
			// in the container throws an InvalidCastException.
			if (_sender.Parent.GetType() == typeof(HDDLayout) || _sender.Parent.GetType() == typeof(FlowLayoutPanel))
			{
				// Only the other panels currently marked as selected with Tag 1 are reset. The
				// sender keeps its own state.
				foreach (HDDLayoutPanel layoutPanel in _sender.Parent.Controls)
				{
					if (layoutPanel.Equals(_sender) == false)
					{
						// Hide other extended buttons
						if (layoutPanel.Tag != null && (int)layoutPanel.Tag == 1)
						{
							layoutPanel.BackgroundImage = null;
							layoutPanel.Tag = 0;
							Control[] controls = layoutPanel.Controls.Find("Extended", false);
							if (controls.Length > 0 && controls[0].GetType() == typeof(PictureBox))
							{
								// Tag 2 is the up and idle state. Any other state only hides the
								// button.
								if ((int)controls[0].Tag == 2)
								{
									((PictureBox)controls[0]).Image = Properties.Resources._15x15_DropDown;
									((PictureBox)controls[0]).Tag = 0;
									ChangeExtendedPartitionWindowViewMode(layoutPanel, false);
								}
								else
								{
									ChangeExtendeButtonViewMode(layoutPanel, false);
								}
							}
						}
					}
				}
			}
		}
		#endregion

		#region MouseEvents
		/// <summary>
		/// This serves to highlight the panels, its children and all others panels within the layout
		/// </summary>
		/// <param name="sender">who's the eventsender</param>
		/// <param name="e">e</param>
		void internalOnMouseEnter(object sender, EventArgs e)
		{
			ChangeExtendedButtonHighlight(sender, true);
			HDDLayoutPanel senderPanel = GetSender(sender);
			if (senderPanel != null)
			{
				// Only change background when not clicked
				if (senderPanel.Tag == null || (int)senderPanel.Tag == 0)
				{
					senderPanel.BackgroundImage = Properties.Resources._219x50_HDDPanel_Highlighted;
					if (_withoutfunctionality == false)
					{
						ChangeExtendeButtonViewMode(senderPanel, true);
					}
				}
			}
		}

		/// <summary>
		/// Controls what to do if mouse leaves a panel or any of its childs
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void internalOnMouseLeave(object sender, EventArgs e)
		{
			ChangeExtendedButtonHighlight(sender, false);
			HDDLayoutPanel senderPanel = GetSender(sender);
			if (senderPanel != null)
			{
				// Only change background and extended button if panel is not clicked
				if (senderPanel.Tag == null || (int)senderPanel.Tag == 0)
				{
					// Prevent flickering on mouse leave when mouse points on sender-Childs
					if ((senderPanel.PointToClient(MousePosition).X < senderPanel.Width) && (senderPanel.PointToClient(MousePosition).X > 0) && (senderPanel.PointToClient(MousePosition).Y < senderPanel.Height) && (senderPanel.PointToClient(MousePosition).Y > 0))
					{
						//nothing
					}
					else
					{
						senderPanel.BackgroundImage = null;
						ChangeExtendeButtonViewMode(senderPanel, false);
					}
				}
			}
		}
		#endregion

		#region Click
		private void UnSelectLayoutPanel()
		{
			// Deactivate extended button and close window
			ChangeExtendedPartitionWindowViewMode(this, false);
			// After unselecting, the hover image is shown, because the pointer is still over the
			// panel that was clicked.
			BackgroundImage = Properties.Resources._219x50_HDDPanel_Highlighted;
			Tag = 0;
		}

		private void SelectLayoutPanel()
		{
			// Deactivate all but this one
			UnselectAllHDDPanels(this);
			// Clearing the other panels first keeps at most one panel in the group with Tag 1.
			BackgroundImage = Properties.Resources._219x50_HDDPanel_Background;
			Tag = 1;
		}

		void internalOnMouseClick(object sender, MouseEventArgs e)
		{
			// Each click on the panel or one of its tunneled children toggles the selection.
			if (isSelected)
			{
				UnSelectLayoutPanel();
			}
			else
			{
				SelectLayoutPanel();
			}
		}
		#endregion
	}
}
