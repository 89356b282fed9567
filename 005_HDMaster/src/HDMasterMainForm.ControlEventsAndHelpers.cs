namespace HDMaster
{
   using System;
   using System.Collections.Generic;
   using System.Drawing;
   using System.Drawing.Imaging;
   using System.Net;
   using System.Net.Sockets;
   using System.Security.Cryptography;
   using System.Windows.Forms;
   using HDMShare;
   using Microsoft.Win32;
   using PresentationControls;

   /// <summary>
   /// Provide the main form of the application.
   /// </summary>
   public partial class HDMasterMainForm : Form
   {
      #region methods

      #region internal methods

      /// <summary>
      /// Provide a method which can determine whether a given client is known to the master or not.
      /// </summary>
      /// <param name="inClientData"><see cref="ClientStrk">Client data</see> for which it should be checked whether
      /// it's password is known to the master or not.</param>
      /// <param name="inRequestPWD"><code>True</code>if an password dialog should be shown, otherwise <code>false</code>.</param>
      /// <returns><code>True</code>if the password is known to the master, otherwise <code>false</code>.</returns>
      internal bool CheckAndRequestKnownClientPassword(ClientStrk inClientData, bool inRequestPWD)
      {
         // A password is asked for only when the master does not already know it, the client is
         // online, the caller allows a dialog and the client has a password set; otherwise the
         // known-state is returned unchanged.
         bool rv = Passwords.GetInstance().CheckPasswordKnown(inClientData);

         if (!rv && inClientData.Online && inRequestPWD && inClientData.HasPassword)
         {
            if (Client_PasswordRequest_Form.AskUserAfterClientPassword(inClientData.Name, this.mainOptions, out var pwd))
            {
               // Both hashes are taken over a fixed 32-character Unicode field rather than the raw
               // string, so the padding produced by InsertUnicodeStringWithFixedLength must match
               // what the client hashed or no comparison can succeed.
               SHA256 sha256 = SHA256.Create();

               AllShared.InsertUnicodeStringWithFixedLength(out byte[] pwdField, pwd, 32);
               // The upper-cased variant is hashed as well because older clients compare against a
               // hash of the upper-cased password.
               AllShared.InsertUnicodeStringWithFixedLength(out byte[] uppCasePwdField,  pwd.ToUpper(), 32);

               byte[] pwdBa = sha256.ComputeHash(pwdField);
               byte[] upperCasePwdBa = sha256.ComputeHash(uppCasePwdField);

               // Clients report their hashes as Base64 strings, so the comparison is done on the
               // encoded form rather than on the raw bytes.
               string pwdB64 = Convert.ToBase64String(pwdBa);
               string upperCasePwdB64 = Convert.ToBase64String(upperCasePwdBa);

               // match password for pre-5.1 clients
               if (inClientData.Version < 5001000 && inClientData.PasswordSha == upperCasePwdB64)
               {
                  // found a matching password, add to list
                  if (Passwords.GetInstance().SetPasswordKnown(pwd.ToUpper()))
                  {
                     // Other clients sharing this password become accessible at the same moment,
                     // so they are looked up and repainted here too.
                     this.EnumClientWithSamePasswordAndRepaintThemStrk(inClientData);
                     rv = true;
                  }
               }

               // match password for pre-9.1 clients
               if ((inClientData.Version < 9001000
                     && (inClientData.PasswordSha == pwdB64))
                  || (inClientData.Version >= 9001000
                      && (inClientData.AdminPassword == pwdB64
                          || inClientData.MasterPassword == pwdB64)))
               {
                  // found a matching password, add to list
                  if (Passwords.GetInstance().SetPasswordKnown(pwd))
                  {
                     // When both the upper-case and the exact match succeed, the repaint and the
                     // known-password registration may run twice; rv stays true either way.
                     this.EnumClientWithSamePasswordAndRepaintThemStrk(inClientData);
                     rv = true;
                  }
               }
            }
         }

         // Returns true if the password was already known, or if a newly entered password matched
         // and was accepted by SetPasswordKnown.
         return rv;
      }

      /// <summary>
      /// Hide the search picture box (thread safe).
      /// </summary>
      /// <param name="inMode"><code>True</code> to show the search picture box, <code>false</code> to hide it.</param>
      internal void ChangeSearchPictureBoxVisibility(bool inMode)
      {
         // The picture box may already be disposed while the form shuts down; touching it then
         // would throw.
         if (this.pictureBox_search != null && !this.pictureBox_search.IsDisposed)
         {
            // Callers may be on worker threads, so the call is marshalled to the UI thread and
            // this method is re-entered there.
            if (this.pictureBox_search.InvokeRequired)
            {
               ChangeSearchPictureBoxVisibilityCB cb = new ChangeSearchPictureBoxVisibilityCB(this.ChangeSearchPictureBoxVisibility);
               this.Invoke(cb, new object[] { inMode });
               return;
            }

            // Only hiding is applied; a true argument leaves the picture box as it is.
            if (!inMode)
            {
               if (this.pictureBox_search.Visible != inMode)
               {
                  this.pictureBox_search.Visible = inMode;
               }
            }
         }
      }

      #endregion internal methods

      #region private methods

      #region Events

      /// <summary>
      /// Validate the (enable / disable) mode of the IPv4 / IPv6 exclusion buttons.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void listView_LockInternetExclusion_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
      {
         // Only one of the two IP lists may have a selection at a time, so selecting in one clears
         // the other before the buttons are re-evaluated.
         if (sender.GetType() == typeof(ListView))
         {
            if (sender.Equals(this.listView_LockInternetExclusion_IPv4))
            {
               this.listView_LockInternetExclusion_IPv6.SelectedItems.Clear();
            }

            if (sender.Equals(this.listView_LockInternetExclusion_IPv6))
            {
               this.listView_LockInternetExclusion_IPv4.SelectedItems.Clear();
            }
         }

         this.ValidateLockInternetExclusionButtonMode();
      }

      /// <summary>
      /// Validate the (enable / disable) mode of the URL exclusion buttons.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void listView_LockInternetExclusionHDG11_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
      {
         this.ValidateLockInternetExclusionHDG11ButtonMode();
      }

      /// <summary>
      /// Validate the (enable / disable) mode of the URL exclusion buttons.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void textBox_LockInternetExclusionHDG11_TextChanged(object sender, EventArgs e)
      {
         this.ValidateLockInternetExclusionHDG11ButtonMode();
      }

      /// <summary>
      /// Validate the (enable / disable) mode of the IPv4 / IPv6 exclusion buttons.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void textBox_LockInternetExclusion_Value_TextChanged(object sender, EventArgs e)
      {
         this.ValidateLockInternetExclusionButtonMode();
      }

      /// <summary>
      /// Add an URL to the list box.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void button_LockInternetExclusionHDG11_Add_Click(object sender, EventArgs e)
      {
         // The text box is cleared only after a successful add, so a rejected or duplicate URL
         // stays visible for correction.
         if (this.AddURLToLockInternetExclusionListView(this.textBox_LockInternetExclusionHDG11.Text, true))
         {
            this.listView_LockInternetExclusionHDG11.BackColor = SystemColors.Window;
            this.textBox_LockInternetExclusionHDG11.Clear();
            if (!this.button_Options_Transmit.Enabled)
            {
               this.button_Options_Transmit.Enabled = true;
            }

            if (!this.button_Options_Reset.Enabled)
            {
               this.button_Options_Reset.Enabled = true;
            }

            // VirtualListSize is used as a flag field here, not as a list size: bit 1 marks the
            // URL list as changed, and bit 2 is set by AddURLToLockInternetExclusionListView and
            // read by LockInternetExclusionAreEqual.
            this.listView_LockInternetExclusionHDG11.VirtualListSize = this.listView_LockInternetExclusionHDG11.VirtualListSize | 1;
         }
      }

      /// <summary>
      /// Add an IP address to the buttons listboxes for IPv4 / IPv6 help.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void button_LockInternetExclusion_Add_Click(object sender, EventArgs e)
      {
         if (this.AddIPAddressToLockInternetExclusionListView(this.textBox_LockInternetExclusion_Value.Text, true))
         {
            this.listView_LockInternetExclusion_IPv4.BackColor = SystemColors.Window;
            this.listView_LockInternetExclusion_IPv6.BackColor = SystemColors.Window;
            this.textBox_LockInternetExclusion_Value.Clear();
            if (!this.button_Options_Transmit.Enabled)
            {
               this.button_Options_Transmit.Enabled = true;
            }

            if (!this.button_Options_Reset.Enabled)
            {
               this.button_Options_Reset.Enabled = true;
            }

            // Sets the "changed" bit (value 1) on the IPv6 list only, for both IPv4 and IPv6
            // additions.
            this.listView_LockInternetExclusion_IPv6.VirtualListSize = this.listView_LockInternetExclusion_IPv6.VirtualListSize | 1;
         }
      }

      /// <summary>
      /// Handle the "TextChanged" event of the "label_PowerSaver_WoL_ActiveDaysValue" label. It is used to calculate
      /// the new position of the "label_PowerSaver_WoL_DifferentValues" label.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void label75_TextChanged(object sender, EventArgs e)
      {
         // Keeps the "different values" label 4 pixels to the right of the day summary, whatever
         // its current text width.
         this.label_PowerSaver_WoL_DifferentValues.Left = this.label_PowerSaver_WoL_ActiveDaysValue.Left
                                                          + this.label_PowerSaver_WoL_ActiveDaysValue.Width + 4;
      }

      /// <summary>
      /// Handle the "tick" event of the PowerSaverWOL days timer. It is used to hide the checkList box after leaving the cursor
      /// over the "label_PowerSaver_WoL_ActiveDaysValue" label or the checkList box.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void PowerSaverWOLDaysTimer_Tick(object sender, EventArgs e)
      {
         // Stopped first so the hide runs once per mouse leave rather than on every tick.
         this.Timer_PowerSaverWOLDays.Stop();
         if (this.checkedListBox_PowerSaver_Days.Visible)
         {
            this.checkedListBox_PowerSaver_Days.Hide();
         }

         // Despite its name, noDay becomes true when at least one day is checked or indeterminate;
         // only when all seven are unchecked is wake-on-LAN switched off.
         bool noDay = false;
         for (int i = 0; i < this.checkedListBox_PowerSaver_Days.Items.Count; i++)
         {
            if (this.checkedListBox_PowerSaver_Days.GetItemCheckState(i) != CheckState.Unchecked)
            {
               noDay = true;
            }
         }

         if (!noDay)
         {
            this.checkBox_WOL.Checked = false;
         }
      }

      /// <summary>
      /// Handle the "MouseLeave" event of the label "label_PowerSaver_WoL_ActiveDays". It is used to start the
      /// <see cref="Timer">PowerSaverWOL days timer</see>.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's arguments.</param>
      private void label75_MouseLeave(object sender, EventArgs e)
      {
         // Starting an already running timer is skipped, so repeated leave events do not restart
         // the countdown.
         if (!this.Timer_PowerSaverWOLDays.Enabled)
         {
            this.Timer_PowerSaverWOLDays.Start();
         }
      }

      /// <summary>
      /// Handle the "MouseMove" event of the "label_PowerSaver_WoL_ActiveDaysValue" label. Let the check list
      /// box to visible and stop the <see cref="Timer">PowerSaverWOL days timer</see> if was running.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument.</param>
      private void label75_MouseMove(object sender, MouseEventArgs e)
      {
         if (!this.checkedListBox_PowerSaver_Days.Visible)
         {
            this.checkedListBox_PowerSaver_Days.Show();
         }

         // Moving back over the label cancels a pending hide.
         if (this.Timer_PowerSaverWOLDays.Enabled)
         {
            this.Timer_PowerSaverWOLDays.Stop();
         }
      }

      /// <summary>
      /// Handle the "ItemCheck" event of the PowerSaver days check list box. It is used to update the
      /// "label_PowerSaver_WoL_ActiveDaysValue" label with the selected days.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void checkedListBox1_ItemCheck(object sender, ItemCheckEventArgs e)
      {
         // ItemCheck fires before the new state is applied, so the changed item is read from
         // e.NewValue and every other item from its current state.
         string days = string.Empty;
         Color foreColor = SystemColors.ControlText;
         int dayBitMask = 0;

         for (int i = 0; i < this.checkedListBox_PowerSaver_Days.Items.Count; i++)
         {
            if ((i == e.Index && e.NewValue != CheckState.Unchecked)
                || (i != e.Index && this.checkedListBox_PowerSaver_Days.GetItemCheckState(i) != CheckState.Unchecked))
            {
               // Each day is shortened to its first three characters, for example "Mon, Tue, ";
               // the trailing separator is trimmed below. Item texts shorter than three characters
               // would throw.
               days = days + ((string)this.checkedListBox_PowerSaver_Days.Items[i]).Substring(0, 3) + ", ";
               // Bit i stands for item i, so with seven days the mask ranges from 0 to 127; 127
               // means every day.
               dayBitMask |= 1 << i;
               // Indeterminate marks days on which the selected clients differ; the label turns
               // light coral to show that mixed state.
               if (i != e.Index && this.checkedListBox_PowerSaver_Days.GetItemCheckState(i) == CheckState.Indeterminate)
               {
                  foreColor = Color.LightCoral;
               }
            }
         }

         this.label_PowerSaver_WoL_ActiveDaysValue.ForeColor = foreColor;

         if (dayBitMask == 0)
         {
            days = TranslatedResources.GetString("None");
         }

         // For example, checking all seven items gives 1+2+4+8+16+32+64 = 127 and shows "All"
         // instead of the list.
         if (dayBitMask == 127)
         {
            days = TranslatedResources.GetString("All");
         }

         this.label_PowerSaver_WoL_ActiveDaysValue.Text = days.TrimEnd(' ', ',');
         this.EnableTransmitResetButtons(sender);
      }

      /// <summary>
      /// Handle the "ValueChanged" event of the WOL date time picker.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void dateTimePicker_WOL_ValueChanged(object sender, EventArgs e)
      {
         this.EnableTransmitResetButtons(sender);
      }

      /// <summary>
      /// Check the available license on master and if it is ok request the extended client data.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void button21_Click(object sender, EventArgs e)
      {
         // Extended data is requested only for exactly one selected client that is licensed,
         // covered by the master license, reports version 8001000 or later and has a known
         // password.
         List<ClientStrk> selClients = this.GetClientData(sender, false);

         if (selClients.Count == 1
             && SharedFunctions.ClientsAreCoveredByMasterLicense(this.mainOptions.MasterSerialMaxClients)
             && selClients[0] != null
             && selClients[0].Version >= 8001000
             && SharedFunctions.ClientIsLicensed(selClients[0], true)
             && Passwords.GetInstance().CheckPasswordKnown(selClients[0]))
         {
            this.GetTabRelatedClientData(this.tabPage_Extended, selClients[0]);
         }
      }

      /// <summary>
      /// Switch the screenshot display between "size to fit" and original size.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument.</param>
      private void checkBox76_CheckedChanged(object sender, EventArgs e)
      {
         // In size-to-fit mode the picture fills the panel and is zoomed, so scrolling is turned
         // off; in original size the picture box grows with the image and the panel scrolls.
         if (this.checkBox_ScreenshotSizeToFit.Checked)
         {
            this.panel_Screenshot.AutoScroll = false;
            this.pictureBox_Screenshot.Dock = DockStyle.Fill;
            this.pictureBox_Screenshot.SizeMode = PictureBoxSizeMode.Zoom;
         }
         else
         {
            this.panel_Screenshot.AutoScroll = true;
            this.pictureBox_Screenshot.Dock = DockStyle.None;
            this.pictureBox_Screenshot.SizeMode = PictureBoxSizeMode.AutoSize;
         }
      }

      /// <summary>
      /// Save the displayed screenshot as jpeg / png / bitmap / gif image.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument.</param>
      private void button23_Click(object sender, EventArgs e)
      {
         if (this.saveFileDialog_ClientScreenShot.ShowDialog() == DialogResult.OK)
         {
            // The cases follow the order of the save dialog's filter entries (1 = JPEG, 2 = PNG, 3
            // = BMP, 4 = GIF); any other index saves nothing.
            switch (this.saveFileDialog_ClientScreenShot.FilterIndex)
            {
               case 1:
                  this.pictureBox_Screenshot.Image.Save(this.saveFileDialog_ClientScreenShot.FileName, ImageFormat.Jpeg);
                  break;
               case 2:
                  this.pictureBox_Screenshot.Image.Save(this.saveFileDialog_ClientScreenShot.FileName, ImageFormat.Png);
                  break;
               case 3:
                  this.pictureBox_Screenshot.Image.Save(this.saveFileDialog_ClientScreenShot.FileName, ImageFormat.Bmp);
                  break;
               case 4:
                  this.pictureBox_Screenshot.Image.Save(this.saveFileDialog_ClientScreenShot.FileName, ImageFormat.Gif);
                  break;
            }
         }
      }

      /// <summary>
      /// Align the positions of the clients inside the shown room to a 20 pixel grid.
      /// </summary>
      /// <param name="sender">A reference to the object which has issued this event.</param>
      /// <param name="e">The event's argument.</param>
      private void arrangeIconsToolStripMenuItem_Click(object sender, EventArgs e)
      {
         // Only the icon view of a real room is arranged; the default room has no positions to
         // snap.
         if (this.listView1.View == View.LargeIcon && this.listView1.Tag != null
             && this.listView1.Tag.GetType() == typeof(RoomStrk)
             && (RoomStrk)this.listView1.Tag != Rooms.GetInstance().DefaultRoom)
         {
            List<KeyValuePair<string, ClientRoomStrk>> a = new List<KeyValuePair<string, ClientRoomStrk>>();
            foreach (KeyValuePair<string, ClientRoomStrk> kv in Clients.GetInstance().ClientInsideRoomList)
            {
               Point point;
               if (SharedFunctions.ClientInsideRoom(kv.Key, ((RoomStrk)this.listView1.Tag).ID, out point)
                   && !point.IsEmpty)
               {
                  // Each coordinate is rounded to the nearest multiple of 20, with halves rounded
                  // away from zero; for example X = 30 becomes 40 and X = 29 becomes 20.
                  point = new Point(
                     (int)(Math.Round((double)kv.Value.PosInsideRoom.X / 20, 0, MidpointRounding.AwayFromZero) * 20),
                     (int)(Math.Round((double)kv.Value.PosInsideRoom.Y / 20, 0, MidpointRounding.AwayFromZero) * 20));

                  // Only clients whose position actually changes are collected, so unchanged
                  // clients are not written back.
                  if (point.X != kv.Value.PosInsideRoom.X || point.Y != kv.Value.PosInsideRoom.Y)
                  {
                     a.Add(new KeyValuePair<string, ClientRoomStrk>(
                              kv.Key,
                              new ClientRoomStrk(kv.Value.RoomID, point, kv.Value.SignatureName)));
                  }
               }
            }

            // Writes are done after the loop because PutRoomClientData may change
            // ClientInsideRoomList while it is being enumerated.
            foreach (KeyValuePair<string, ClientRoomStrk> kv in a)
            {
               SharedFunctions.PutRoomClientData(kv.Key, kv.Value);
            }
         }
      }

      /// <summary>
      /// Handle the "tick" event of the start master timer. It is used to show the HDM license warning panel.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void timer_StartMaster_Tick(object sender, EventArgs e)
      {
         // Turned off first so the warning is shown only once.
         this.Timer_StartMaster.Enabled = false;
         this.alphaPanel_HDMLicense.PanelText = TranslatedResources.GetString("WarningHDMNotLicensed").Replace("\\n", Environment.NewLine);
         this.alphaPanel_HDMLicense.Visible = true;
      }

      /// <summary>
      /// Handle the <see cref="Control.Click">Click</see> event of an <see cref="AlphaControl.AlphaPanel">alpha panel's</see>
      /// <see cref="PictureBox">picture box</see>. It is used to close / hide the corresponding alpha panel.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument(s).</param>
      private void pictureBox_Close_Click(object sender, EventArgs e)
      {
         // The panel is hidden only when the sender's exact type is AlphaPanel; a derived type or
         // any other sender is ignored.
         if (sender != null && sender.GetType() == typeof(AlphaControl.AlphaPanel))
         {
            ((AlphaControl.AlphaPanel)sender).Visible = false;
         }
      }

      /// <summary>
      /// Handle the "Timer_ShowRoom" event. It is used to validate whether the alpha panel "RoomClientNotShown"
      /// (used to inform about not valid / activated room clients) can be shown.
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument.</param>
      private void timer_ShowRooms_Tick(object sender, EventArgs e)
      {
         // The first tick may use a different start delay; later runs use 4000 ms.
         this.Timer_ShowRoomAlphaPanel.Enabled = false;
         if (this.Timer_ShowRoomAlphaPanel.Interval != 4000)
         {
            this.Timer_ShowRoomAlphaPanel.Interval = 4000;
         }

         Clients clients = Clients.GetInstance();
         foreach (ClientStrk cl in clients.Clientlist.Values)
         {
            if (cl?.Signature != null)
            {
               // A client counts as unlicensed when its encrypted license key is empty; the two
               // named signatures are exempt from this warning.
               if (cl.Signature.EncLicensekey == string.Empty || cl.Signature.EncLicensekey.Length == 0)
               {
                  // client without license key, the signatures RTWNX and GSVBN are excluded
                  if (cl.Signature.Name != "RTWNX" && cl.Signature.Name != "GSVBN")
                  {
                     ClientRoomStrk roomclient;
                     // The warning is raised only for unlicensed clients placed in a room other
                     // than the default room, and one such client is enough.
                     if (clients.ClientInsideRoomList.ContainsKey(cl.Name)
                         && clients.ClientInsideRoomList.TryGetValue(cl.Name, out roomclient)
                         && roomclient.RoomID != Rooms.GetInstance().DefaultRoom.ID)
                     {
                        this.alphaPanel_RoomClientNotShown.PanelText = TranslatedResources.GetString("WarningRoomClientsNotLicensed").Replace("\\n", Environment.NewLine);
                        this.alphaPanel_RoomClientNotShown.Visible = true;
                        break;
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Handle the "timer_ShowNotInstalled" event. It is used to show the alpha panel "NotInstalled"
      /// (used to inform about not installed clients).
      /// </summary>
      /// <param name="sender">A reference to the object which has fired this event.</param>
      /// <param name="e">The event's argument.</param>
      private void timer_ShowNotInstalled_Tick(object sender, EventArgs e)
      {
         this.timer_ShowNotInstalled.Enabled = false;
         this.alphaPanel_NotInstalled.PanelText = TranslatedResources.GetString("WarningNotInstalledClients").Replace("\\n", Environment.NewLine);
         this.alphaPanel_NotInstalled.Visible = true;
      }

      #endregion Events

      /// <summary>
      /// Validate the <see cref="RegistryKey">registry key</see> for the client application on the master.
      /// </summary>
      private void ValidateHDGUARDmasterAppPath()
      {
         // The key is opened writable because its default value is corrected below; it is created
         // when missing, which needs write access to HKLM.
         RegistryKey appPaths = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\hdmaster.exe", true);
         if (appPaths == null)
         {
            appPaths = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\hdmaster.exe");
         }

         object o = appPaths.GetValue(string.Empty);
         // The default value is rewritten only when it is missing, not a string, or points to
         // another executable path.
         if (o == null || o.GetType() != typeof(string) || (string)o != Application.ExecutablePath)
         {
            appPaths.SetValue(string.Empty, Application.ExecutablePath);
         }
      }

      /// <summary>
      /// Select the last manually selected node.
      /// </summary>
      /// <returns><code>True</code>if the node was found and selected / expanded, otherwise <code>false</code>.</returns>
      private bool SelectLastSelectedNode()
      {
         Boolean rv = false;

         // Root nodes are searched in order and the first match wins.
         foreach (TreeNode node in this.hdmTreeView1.Nodes)
         {
            rv = this.SelectLastSelectedNode(node);

            if (rv)
            {
               break;
            }
         }

         return rv;
      }

      /// <summary>
      /// Select the last manually selected node from a specific node.
      /// </summary>
      /// <param name="inNode">A reference to a tree node.</param>
      /// <returns><code>True</code>if the node was found and selected / expanded, otherwise <code>false</code>.</returns>
      private bool SelectLastSelectedNode(TreeNode inNode)
      {
         bool rv = false;

         // All collapsed ancestors are expanded so the restored selection is visible.
         if (inNode.Name == this.mainOptions.SelectedTreeviewItem)
         {
            for (TreeNode psn = inNode.Parent; psn != null; psn = psn.Parent)
            {
               if (!psn.IsExpanded)
               {
                  psn.Expand();
               }
            }

            this.hdmTreeView1.SelectedNode = inNode;
            rv = true;
         }

         // Depth-first search of the children, stopping at the first match.
         if (!rv && inNode.Nodes.Count > 0)
         {
            foreach (TreeNode node in inNode.Nodes)
            {
               rv = this.SelectLastSelectedNode(node);

               if (rv)
               {
                  break;
               }
            }
         }

         return rv;
      }

      /// <summary>
      /// Set the check states of the PowerSaver days check list box according to a day bit mask.
      /// </summary>
      /// <param name="inDayBitMask">A bit mask of the active days.</param>
      private void CheckCheckedListBoxEntries(int inDayBitMask)
      {
         Color foreColor = SystemColors.ControlText;
         bool differentValues;

         // A null Tag or an int Tag above 127 means a single source, so days are set plainly; any
         // other Tag value marks the days as mixed.
         if (this.checkedListBox_PowerSaver_Days.Tag == null
             || (this.checkedListBox_PowerSaver_Days.Tag.GetType() == typeof(int) && (int)this.checkedListBox_PowerSaver_Days.Tag > 127))
         {
            differentValues = false;
         }
         else
         {
            differentValues = true;
         }

         // Bits above the seven days are cut off by clamping: any mask above 127 is treated as all
         // days, for example 200 becomes 127.
         if (inDayBitMask > 127)
         {
            inDayBitMask = 127;
         }

         for (int i = 0; i <= 6; i++)
         {
            int dayBit = 1 << i;
            if ((inDayBitMask & dayBit) == dayBit)
            {
               if (this.checkedListBox_PowerSaver_Days.GetItemCheckState(i) != CheckState.Checked)
               {
                  // With mixed sources, a day whose state would change is shown as indeterminate
                  // instead of taking the new value.
                  if (differentValues)
                  {
                     this.checkedListBox_PowerSaver_Days.SetItemCheckState(i, CheckState.Indeterminate);
                     foreColor = Color.LightCoral;
                  }
                  else
                  {
                     this.checkedListBox_PowerSaver_Days.SetItemCheckState(i, CheckState.Checked);
                  }
               }
            }
            else if (this.checkedListBox_PowerSaver_Days.GetItemCheckState(i) != CheckState.Unchecked)
            {
               if (differentValues)
               {
                  this.checkedListBox_PowerSaver_Days.SetItemCheckState(i, CheckState.Indeterminate);
                  foreColor = Color.LightCoral;
               }
               else
               {
                  this.checkedListBox_PowerSaver_Days.SetItemCheckState(i, CheckState.Unchecked);
               }
            }
         }

         this.label_PowerSaver_WoL_ActiveDaysValue.ForeColor = foreColor;
      }

      /// <summary>
      /// Determine whether a check list box holds indeterminate entries.
      /// </summary>
      /// <param name="sender">The check list box to test.</param>
      /// <returns><code>True</code> if an indeterminate entry was found, otherwise <code>false</code>.</returns>
      private bool IndeterminateValuesInsideCheckListBox(CheckedListBox sender)
      {
         bool rv = false;

         for (int i = 0; i < sender.Items.Count; i++)
         {
            if (sender.GetItemCheckState(i) == CheckState.Indeterminate)
            {
               rv = true;
               break;
            }
         }

         // Besides the check, this updates the day label's colour when the days list is tested.
         if (sender == this.checkedListBox_PowerSaver_Days)
         {
            if (rv)
            {
               this.label_PowerSaver_WoL_ActiveDaysValue.ForeColor = Color.LightCoral;
            }
            else
            {
               this.label_PowerSaver_WoL_ActiveDaysValue.ForeColor = SystemColors.ControlText;
            }
         }

         return rv;
      }

      /// <summary>
      /// Get the bit mask of the checked entries of a check list box.
      /// </summary>
      /// <param name="sender">The check list box.</param>
      /// <returns>The bit mask of the not unchecked entries.</returns>
      private int GetCheckedListBoxValueBitMask(CheckedListBox sender)
      {
         int rv = 0;

         for (int i = 0; i < sender.Items.Count; i++)
         {
            if (sender.GetItemCheckState(i) != CheckState.Unchecked)
            {
               // Indeterminate counts as set, so mixed days stay in the mask.
               rv |= 1 << i;
            }
         }

         return rv;
      }

      /// <summary>
      /// Get the bit mask of the checked entries of a check box combo box.
      /// </summary>
      /// <param name="sender">The check box combo box.</param>
      /// <returns>The bit mask of the not unchecked entries.</returns>
      private uint GetCheckBoxComboBoxValueBitMask(CheckBoxComboBox sender)
      {
         int rv = 0;

         for (int i = 0; i < sender.Items.Count; i++)
         {
            if (sender.CheckBoxItems[i].CheckState != CheckState.Unchecked)
            {
               // Built as int and returned as uint, so with 32 items bit 31 survives as the high
               // bit instead of a negative sign.
               rv |= 1 << i;
            }
         }

         return (uint)rv;
      }

      /// <summary>
      /// Determine whether a check box combo box holds indeterminate entries.
      /// </summary>
      /// <param name="sender">The check box combo box to test.</param>
      /// <returns><code>True</code> if an indeterminate entry was found, otherwise <code>false</code>.</returns>
      private bool IndeterminateValuesInsideCheckBoxComboBox(CheckBoxComboBox sender)
      {
         bool rv = false;

         for (int i = 0; i < sender.Items.Count; i++)
         {
            if (sender.CheckBoxItems[i].CheckState == CheckState.Indeterminate)
            {
               rv = true;
               break;
            }
         }

         return rv;
      }

      /// <summary>
      /// Get the show name of the room a client is placed in.
      /// </summary>
      /// <param name="inClientStrk">The client data.</param>
      /// <returns>The show name of the client's room, or of the default room.</returns>
      private string GetClientsRoomShowName(ClientStrk inClientStrk)
      {
         Clients clients = Clients.GetInstance();
         Rooms rooms = Rooms.GetInstance();
         string rv = rooms.DefaultRoom.ShowName;
         ClientRoomStrk roomclient;
         RoomStrk room;

         // Falls back to the default room name when the client has no room entry, the entry is
         // null, or its room no longer exists.
         if (clients.ClientInsideRoomList.ContainsKey(inClientStrk.Name)
             && clients.ClientInsideRoomList.TryGetValue(inClientStrk.Name, out roomclient)
             && roomclient != null
             && rooms.Roomlist.ContainsKey(roomclient.RoomID)
             && rooms.Roomlist.TryGetValue(roomclient.RoomID, out room)
             && room != null)
         {
            rv = room.ShowName;
         }

         return rv;
      }

      /// <summary>
      /// Convert a picture to gray scale.
      /// </summary>
      /// <param name="inPicture">The source picture.</param>
      /// <param name="outPicture">The converted picture.</param>
      private void makeSephia(Bitmap inPicture, out Bitmap outPicture)
      {
         // Works on a clone so the source image stays in colour.
         outPicture = (Bitmap)inPicture.Clone();
         int height = outPicture.Size.Height;
         int width = outPicture.Size.Width;

         for (int y = 0; y < height; y++)
         {
            for (int x = 0; x < width; x++)
            {
               Color pixel = outPicture.GetPixel(x, y);
               // A plain average of the three channels; for example (90, 120, 150) gives 120.
               // Alpha is dropped and the result is opaque.
               int gray = (pixel.R + pixel.G + pixel.B) / 3;
               outPicture.SetPixel(x, y, Color.FromArgb(gray, gray, gray));
            }
         }
      }

      /// <summary>
      /// Validate LockInternetException lists / arrays.
      /// </summary>
      private void ValidateLockInternetExclusionListsExists()
      {
         // Each Tag holds the value list behind its list view; a missing or wrongly typed Tag is
         // replaced by an empty list.
         if (this.listView_LockInternetExclusion_IPv4.Tag == null || this.listView_LockInternetExclusion_IPv4.Tag.GetType() != typeof(List<string>))
         {
            this.listView_LockInternetExclusion_IPv4.Tag = new List<string>();
         }

         if (this.listView_LockInternetExclusion_IPv6.Tag == null || this.listView_LockInternetExclusion_IPv6.Tag.GetType() != typeof(List<string>))
         {
            this.listView_LockInternetExclusion_IPv6.Tag = new List<string>();
         }

         if (this.listView_LockInternetExclusionHDG11.Tag == null || this.listView_LockInternetExclusionHDG11.Tag.GetType() != typeof(List<string>))
         {
            this.listView_LockInternetExclusionHDG11.Tag = new List<string>();
         }
      }

      /// <summary>
      /// Sync ListView items with value list.
      /// </summary>
      private void SyncListViewAndValueList()
      {
         this.ValidateLockInternetExclusionListsExists();

         ((List<string>)this.listView_LockInternetExclusion_IPv4.Tag).Sort();
         ((List<string>)this.listView_LockInternetExclusion_IPv6.Tag).Sort();
         ((List<string>)this.listView_LockInternetExclusionHDG11.Tag).Sort();

         // sync ListView with Values
         int ctr = 0;
         foreach (string strIP in (List<string>)this.listView_LockInternetExclusion_IPv4.Tag)
         {
            this.listView_LockInternetExclusion_IPv4.Items[ctr].Text = strIP;
            ctr++;
         }

         // The IP list views have exactly ten fixed rows; slots after the last value are blanked.
         // More than ten values would index past the rows.
         for (; ctr < 10; ctr++)
         {
            this.listView_LockInternetExclusion_IPv4.Items[ctr].Text = string.Empty;
         }

         ctr = 0;
         foreach (string strIP in (List<string>)this.listView_LockInternetExclusion_IPv6.Tag)
         {
            this.listView_LockInternetExclusion_IPv6.Items[ctr].Text = strIP;
            ctr++;
         }

         for (; ctr < 10; ctr++)
         {
            this.listView_LockInternetExclusion_IPv6.Items[ctr].Text = string.Empty;
         }

         // The URL list has no fixed rows and is rebuilt from the value list.
         this.listView_LockInternetExclusionHDG11.Items.Clear();
         foreach (string strIP in (List<string>)this.listView_LockInternetExclusionHDG11.Tag)
         {
            this.listView_LockInternetExclusionHDG11.Items.Add(strIP);
         }
      }

      /// <summary>
      /// Validate and set the correct state for the IP help buttons.
      /// </summary>
      private void ValidateLockInternetExclusionButtonMode()
      {
         // validate, ListViews can be empty and not initialized
         this.ValidateLockInternetExclusionListsExists();

         if (((List<string>)this.listView_LockInternetExclusion_IPv4.Tag).Count > 0
             || ((List<string>)this.listView_LockInternetExclusion_IPv6.Tag).Count > 0)
         {
            this.button_LockInternetExclusion_Clear.Enabled = true;
         }
         else
         {
            this.button_LockInternetExclusion_Clear.Enabled = false;
         }

         bool foundMatch = false;

         foreach (ListViewItem item in this.listView_LockInternetExclusion_IPv4.SelectedItems)
         {
            // Blank fixed rows may be selected, but they do not enable Remove.
            if (item.Text != string.Empty)
            {
               foundMatch = true;
               break;
            }
         }

         if (!foundMatch)
         {
            foreach (ListViewItem item in this.listView_LockInternetExclusion_IPv6.SelectedItems)
            {
               if (item.Text != string.Empty)
               {
                  foundMatch = true;
                  break;
               }
            }
         }

         this.button_LockInternetExclusion_Remove.Enabled = foundMatch;
         this.button_LockInternetExclusion_Add.Enabled = !string.IsNullOrEmpty(this.textBox_LockInternetExclusion_Value.Text);
      }

      /// <summary>
      /// Validate and set the correct state for the URL help buttons.
      /// </summary>
      private void ValidateLockInternetExclusionHDG11ButtonMode()
      {
         // validate, ListViews can be empty and not initialized
         this.ValidateLockInternetExclusionListsExists();

         if (((List<string>)this.listView_LockInternetExclusionHDG11.Tag).Count > 0)
         {
            this.button_LockInternetExclusionHDG11_Clear.Enabled = true;
         }
         else
         {
            this.button_LockInternetExclusionHDG11_Clear.Enabled = false;
         }

         if (this.listView_LockInternetExclusionHDG11.SelectedItems.Count > 0)
         {
            this.button_LockInternetExclusionHDG11_Remove.Enabled = true;
         }
         else
         {
            this.button_LockInternetExclusionHDG11_Remove.Enabled = false;
         }

         this.button_LockInternetExclusionHDG11_Add.Enabled = !string.IsNullOrEmpty(this.textBox_LockInternetExclusionHDG11.Text);
      }

      /// <summary>
      /// Compare a URL list with the one which is actual stored.
      /// </summary>
      /// <param name="inURLList">A new URL list.</param>
      /// <returns><code>True</code> if the URL lists are equal, otherwise <code>false</code>.</returns>
      private bool LockInternetExclusionAreEqual(List<string> inURLList)
      {
         bool rv = true;

         // Empty entries are removed from the caller's list in place before comparing.
         while (inURLList.Contains(string.Empty))
         {
            inURLList.Remove(string.Empty);
         }

         this.ValidateLockInternetExclusionListsExists();

         // If bit 2 is not set the list was never edited here, and the lists count as equal.
         if ((this.listView_LockInternetExclusionHDG11.VirtualListSize & 2) == 2)
         {
            // Equal count plus containment is the test, so duplicates in the new list could make
            // different lists compare as equal.
            if (inURLList.Count == ((List<string>)this.listView_LockInternetExclusionHDG11.Tag).Count)
            {
               foreach (string strIP in inURLList)
               {
                  if (!((List<string>)this.listView_LockInternetExclusionHDG11.Tag).Contains(strIP))
                  {
                     rv = false;
                     break;
                  }
               }
            }
            else
            {
               rv = false;
            }
         }

         return rv;
      }

      /// <summary>
      /// Add URL to ListView
      /// </summary>
      /// <param name="inURL">URL to add</param>
      /// <param name="inShowErrorMsg">Show or suppress an error message</param>
      /// <returns>Add successful</returns>
      private bool AddURLToLockInternetExclusionListView(string inURL, bool inShowErrorMsg)
      {
         bool rv = false;

         // validate, ListViews can be empty and not initialized
         this.ValidateLockInternetExclusionListsExists();
         // Marks the URL list as edited, even when the add below fails.
         this.listView_LockInternetExclusionHDG11.VirtualListSize = this.listView_LockInternetExclusionHDG11.VirtualListSize | 2;

         try
         {
            if (inURL != string.Empty)
            {
               // URLs are stored lower-case, so entries differing only in case count as
               // duplicates.
               if (!((List<string>)this.listView_LockInternetExclusionHDG11.Tag).Contains(inURL.ToLower()))
               {
                  ((List<string>)this.listView_LockInternetExclusionHDG11.Tag).Add(inURL.ToLower());
                  this.SyncListViewAndValueList();
                  rv = true;
               }
               else if (inShowErrorMsg)
               {
                  MessageBox.Show(
                     TranslatedResources.GetString("ErrorURLAlreadyExistsText").Replace("\\n", Environment.NewLine),
                     TranslatedResources.GetString("ErrorIPAlreadyExistsCaption"),
                     MessageBoxButtons.OK,
                     MessageBoxIcon.Information);
               }
            }
         }
         catch
         {
            if (inShowErrorMsg)
            {
               MessageBox.Show(
                  TranslatedResources.GetString("ErrorInvalidURLText").Replace("\\n", Environment.NewLine),
                  TranslatedResources.GetString("ErrorInvalidIPAddressCaption"),
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
            }
         }

         // This re-evaluates the IP buttons, not the URL buttons.
         this.ValidateLockInternetExclusionButtonMode();
         return rv;
      }

      /// <summary>
      /// Compare IPv4 / IPv6 lists with the ones which are actual stored.
      /// </summary>
      /// <param name="inIPv4List">A new IPv4 list.</param>
      /// <param name="inIPv6List">A new IPv6 list.</param>
      /// <returns><code>True</code> if the IP lists are equal, otherwise <code>false</code>.</returns>
      private bool LockInternetExclusionAreEqual(List<string> inIPv4List, List<string> inIPv6List)
      {
         bool rv = true;

         while (inIPv4List.Contains(string.Empty))
         {
            inIPv4List.Remove(string.Empty);
         }

         while (inIPv6List.Contains(string.Empty))
         {
            inIPv6List.Remove(string.Empty);
         }

         this.ValidateLockInternetExclusionListsExists();

         if ((this.listView_LockInternetExclusion_IPv4.VirtualListSize & 2) == 2
             || (this.listView_LockInternetExclusion_IPv6.VirtualListSize & 2) == 2)
         {
            if (inIPv4List.Count == ((List<string>)this.listView_LockInternetExclusion_IPv4.Tag).Count
                && inIPv6List.Count == ((List<string>)this.listView_LockInternetExclusion_IPv6.Tag).Count)
            {
               foreach (string strIP in inIPv4List)
               {
                  if (!((List<string>)this.listView_LockInternetExclusion_IPv4.Tag).Contains(strIP))
                  {
                     rv = false;
                     break;
                  }
               }

               if (rv)
               {
                  foreach (string strIP in inIPv6List)
                  {
                     if (!((List<string>)this.listView_LockInternetExclusion_IPv6.Tag).Contains(strIP))
                     {
                        rv = false;
                        break;
                     }
                  }
               }
            }
            else
            {
               rv = false;
            }
         }

         return rv;
      }

      /// <summary>
      /// Add IP address to ListView
      /// </summary>
      /// <param name="inIP">IP to add</param>
      /// <param name="inShowErrorMsg">Show or suppress an error message</param>
      /// <returns>Add successful</returns>
      private bool AddIPAddressToLockInternetExclusionListView(string inIP, bool inShowErrorMsg)
      {
         bool rv = false;

         // validate, ListViews can be empty and not initialized
         this.ValidateLockInternetExclusionListsExists();
         // Marks both IP lists as edited before any validation, so even a rejected entry makes
         // LockInternetExclusionAreEqual compare the lists.
         this.listView_LockInternetExclusion_IPv4.VirtualListSize = this.listView_LockInternetExclusion_IPv4.VirtualListSize | 2;
         this.listView_LockInternetExclusion_IPv6.VirtualListSize = this.listView_LockInternetExclusion_IPv6.VirtualListSize | 2;

         try
         {
            if (inIP != string.Empty)
            {
               // Parse throws on invalid text, which ends in the invalid-address message below.
               var tmpIP = IPAddress.Parse(inIP);
               // At most ten entries per family, matching the ten fixed rows; an eleventh address
               // is silently rejected with no message.
               if (tmpIP.AddressFamily == AddressFamily.InterNetwork
                   && ((List<string>)this.listView_LockInternetExclusion_IPv4.Tag).Count <= 9)
               {
                  // Duplicates are compared in the parsed, normalised string form, so differently
                  // written forms of the same address are caught.
                  if (!((List<string>)this.listView_LockInternetExclusion_IPv4.Tag).Contains(tmpIP.ToString()))
                  {
                     ((List<string>)this.listView_LockInternetExclusion_IPv4.Tag).Add(tmpIP.ToString());
                     this.SyncListViewAndValueList();
                     rv = true;
                  }
                  else if (inShowErrorMsg)
                  {
                     MessageBox.Show(
                        TranslatedResources.GetString("ErrorIPAlreadyExistsText").Replace("\\n", Environment.NewLine),
                        TranslatedResources.GetString("ErrorIPAlreadyExistsCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                  }
               }

               if (tmpIP.AddressFamily == AddressFamily.InterNetworkV6
                   && ((List<string>)this.listView_LockInternetExclusion_IPv6.Tag).Count <= 9)
               {
                  if (!((List<string>)this.listView_LockInternetExclusion_IPv6.Tag).Contains(tmpIP.ToString()))
                  {
                     ((List<string>)this.listView_LockInternetExclusion_IPv6.Tag).Add(tmpIP.ToString());
                     this.SyncListViewAndValueList();
                     rv = true;
                  }
                  else if (inShowErrorMsg)
                  {
                     MessageBox.Show(
                        TranslatedResources.GetString("ErrorIPAlreadyExistsText").Replace("\\n", Environment.NewLine),
                        TranslatedResources.GetString("ErrorIPAlreadyExistsCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                  }
               }
            }
         }
         catch
         {
            if (inShowErrorMsg)
            {
               MessageBox.Show(
                  TranslatedResources.GetString("ErrorInvalidIPAddressText").Replace("\\n", Environment.NewLine),
                  TranslatedResources.GetString("ErrorInvalidIPAddressCaption"),
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Warning);
            }
         }

         this.ValidateLockInternetExclusionButtonMode();
         return rv;
      }

      #endregion private methods

      #endregion methods
   }
}
