/*
 * Pushes the client options edited on the form to the selected clients that are licensed and whose
 * password is known, sending only the option groups that differ from their saved baseline. Each
 * control's Tag holds the value last loaded or sent. The handler refuses to run while any option
 * is flagged by its validation check, then computes one change flag per group before it touches
 * any client. For each eligible client it stores the power-saver settings as a package through the
 * gate client and sends the other groups as action strings, with the client's Version choosing the
 * format. After a group is sent, its Tags are set to the current values, so the next click finds
 * no change.
 */
using System;
using System.Drawing;
using System.Web;
using System.Windows.Forms;
using HDMaster.Properties;
using HDMShare;

namespace HDMaster
{
  public partial class HDMasterMainForm : Form
  {
    /// <summary>
    /// Click handler for the transmit button. The change flags are computed once, before the client
    /// loop, so updating Tags while handling the first client does not stop later clients from
    /// receiving the same change.
    /// </summary>
    private void button_TransmitClientOptions_Click(object sender, EventArgs e)
    {
      // Nothing is sent if any listed check box or the monthly combo fails its validation helper,
      // or if either IP exclusion list view has a LightCoral background. The user must resolve
      // those controls first.
      if (!ValidateCheckBoxColor(checkBox_WOL) ||
          !ValidateCheckBoxColor(checkBox_PowerSaver) ||
          !ValidateCheckBoxColor(checkBox_Logon_EnableLogonChanges) ||
          !ValidateCheckBoxColor(checkBox_Desktop) ||
          !ValidateCheckBoxColor(checkBox_StartMenu) ||
          !ValidateCheckBoxColor(checkBox_Splash) ||
          !ValidateCheckBoxColor(checkBox_SysTrayForm) ||
          !ValidateCheckBoxColor(checkBox_SysTrayIcon) ||
          !ValidateCheckBoxColor(checkBox_popupmenu) ||
          !ValidateCheckBoxColor(checkBox_VisibilityOverrideAdmin) ||
          !ValidateCheckBoxColor(checkBox_DefaultInternetLock) ||
          !ValidateCheckBoxColor(checkBox_DefaultUSBBlock) ||
          !ValidateCheckBoxColor(checkBox_DefaultDarkenScreen) ||
          !ValidateCheckBoxColor(checkBox_DefaultMuteAudio) ||
          !ValidateCheckBoxColor(checkBox_DefaultLockPrinter) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Manually) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Daily) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly_Monday) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly_Tuesday) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly_Wednesday) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly_Thursday) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly_Friday) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly_Saturday) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Weekly_Sunday) ||
          !ValidateCheckBoxColor(checkBox_SeminarRestart_Monthly) ||
          !ValidateCheckBoxComboBoxBackColor(checkBoxComboBox_SeminarRestart_Monthly) ||
          listView_LockInternetExclusion_IPv4.BackColor == Color.LightCoral ||
          listView_LockInternetExclusion_IPv6.BackColor == Color.LightCoral)
      {
        // The resource text stores line breaks as a backslash followed by n, and these are
        // replaced with real newlines before display.
        MessageBox.Show(TranslatedResources.GetString("WarningOptionAreIndeterminateText").Replace(@"\n", Environment.NewLine),
                        TranslatedResources.GetString("WarningOptionAreIndeterminateCaption"),
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
        return;
      }

      // A null Tag means no baseline was recorded, so the group counts as unchanged and is not
      // sent. The week-day list is compared as an int bitmask from GetCheckedListBoxValueBitMask
      // against the int kept in its Tag.
      bool HasChanges_PowerSaver = (checkBox_WOL.Tag != null
                                    && checkBox_PowerSaver.Tag != null
                                    && checkedListBox_PowerSaver_Days.Tag != null
                                    && ((checkBox_WOL.CheckState != (CheckState)checkBox_WOL.Tag)
                                        || (dateTimePicker_WOL.Value != (DateTime)dateTimePicker_WOL.Tag)
                                        || (checkBox_PowerSaver.CheckState != (CheckState)checkBox_PowerSaver.Tag)
                                        || (dateTimePicker_PowerSaver.Value != (DateTime)dateTimePicker_PowerSaver.Tag)
                                        || (GetCheckedListBoxValueBitMask(checkedListBox_PowerSaver_Days) != (int)checkedListBox_PowerSaver_Days.Tag)));

      // Logon counts as changed when the enable box, either radio button or the selected index of
      // the user combo differs from its stored Tag.
      bool HasChanges_Logon = (checkBox_Logon_EnableLogonChanges.Tag != null
                               && radioButton_Logon_Hide.Tag != null
                               && radioButton_Logon_UserName.Tag != null
                               && comboBox_Logon_UserName.Tag != null
                               && ((checkBox_Logon_EnableLogonChanges.CheckState != (CheckState)checkBox_Logon_EnableLogonChanges.Tag)
                                   || (radioButton_Logon_Hide.Checked != (bool)radioButton_Logon_Hide.Tag)
                                   || (radioButton_Logon_UserName.Checked != (bool)radioButton_Logon_UserName.Tag)
                                   || (comboBox_Logon_UserName.SelectedIndex != (int)comboBox_Logon_UserName.Tag)));

      // If any one of the seven visibility boxes differs from its Tag, the whole visibility
      // structure is sent.
      bool HasChanges_Visiblity = (checkBox_Desktop.Tag != null
                                   && checkBox_StartMenu.Tag != null
                                   && checkBox_Splash.Tag != null
                                   && checkBox_SysTrayIcon.Tag != null
                                   && checkBox_SysTrayForm.Tag != null
                                   && checkBox_popupmenu.Tag != null
                                   && checkBox_VisibilityOverrideAdmin.Tag != null
                                   && ((checkBox_Desktop.CheckState != (CheckState)checkBox_Desktop.Tag)
                                       || (checkBox_StartMenu.CheckState != (CheckState)checkBox_StartMenu.Tag)
                                       || (checkBox_Splash.CheckState != (CheckState)checkBox_Splash.Tag)
                                       || (checkBox_SysTrayIcon.CheckState != (CheckState)checkBox_SysTrayIcon.Tag)
                                       || (checkBox_SysTrayForm.CheckState != (CheckState)checkBox_SysTrayForm.Tag)
                                       || (checkBox_popupmenu.CheckState != (CheckState)checkBox_popupmenu.Tag)
                                       || (checkBox_VisibilityOverrideAdmin.CheckState != (CheckState)checkBox_VisibilityOverrideAdmin.Tag)));

      // Compliance options
      bool HasChanges_Default_Internet = (checkBox_DefaultInternetLock.Tag != null && (checkBox_DefaultInternetLock.CheckState != (CheckState)checkBox_DefaultInternetLock.Tag));
      // Each default lock has its own flag because clients below Version 9001000 receive separate
      // actions for some of these locks.
      bool HasChanges_Default_USB = (checkBox_DefaultUSBBlock.Tag != null && (checkBox_DefaultUSBBlock.CheckState != (CheckState)checkBox_DefaultUSBBlock.Tag));
      bool HasChanges_Default_Screen = (checkBox_DefaultDarkenScreen.Tag != null && (checkBox_DefaultDarkenScreen.CheckState != (CheckState)checkBox_DefaultDarkenScreen.Tag));
      bool HasChanges_Default_Audio = (checkBox_DefaultMuteAudio.Tag != null && (checkBox_DefaultMuteAudio.CheckState != (CheckState)checkBox_DefaultMuteAudio.Tag));
      bool HasChanges_Default_Printer = (checkBox_DefaultLockPrinter.Tag != null && (checkBox_DefaultLockPrinter.CheckState != (CheckState)checkBox_DefaultLockPrinter.Tag));
      // The exclusion lists have no baseline Tag here. A list counts as changed when its
      // VirtualListSize is odd, and the sending code resets the size to 0 afterwards, so the test
      // turns false again.
      bool HasChanges_WebMonitoring = ((listView_LockInternetExclusion_IPv4.VirtualListSize % 2 == 1) || (listView_LockInternetExclusion_IPv6.VirtualListSize % 2 == 1) || (listView_LockInternetExclusionHDG11.VirtualListSize % 2 == 1));

      // Seminar Options
      bool HasChanges_Seminar = ((checkBox_SeminarRestart_Manually.Tag != null && checkBox_SeminarRestart_Manually.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Manually.CheckState != (CheckState)checkBox_SeminarRestart_Manually.Tag)
                                 || (checkBox_SeminarRestart_Daily.Tag != null && checkBox_SeminarRestart_Daily.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Daily.CheckState != (CheckState)checkBox_SeminarRestart_Daily.Tag)
                                 || (checkBox_SeminarRestart_Weekly.Tag != null && checkBox_SeminarRestart_Weekly.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly.CheckState != (CheckState)checkBox_SeminarRestart_Weekly.Tag)
                                 || (checkBox_SeminarRestart_Weekly_Monday.Tag != null && checkBox_SeminarRestart_Weekly_Monday.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly_Monday.CheckState != (CheckState)checkBox_SeminarRestart_Weekly_Monday.Tag)
                                 || (checkBox_SeminarRestart_Weekly_Tuesday.Tag != null && checkBox_SeminarRestart_Weekly_Tuesday.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly_Tuesday.CheckState != (CheckState)checkBox_SeminarRestart_Weekly_Tuesday.Tag)
                                 || (checkBox_SeminarRestart_Weekly_Wednesday.Tag != null && checkBox_SeminarRestart_Weekly_Wednesday.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly_Wednesday.CheckState != (CheckState)checkBox_SeminarRestart_Weekly_Wednesday.Tag)
                                 || (checkBox_SeminarRestart_Weekly_Thursday.Tag != null && checkBox_SeminarRestart_Weekly_Thursday.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly_Thursday.CheckState != (CheckState)checkBox_SeminarRestart_Weekly_Thursday.Tag)
                                 || (checkBox_SeminarRestart_Weekly_Friday.Tag != null && checkBox_SeminarRestart_Weekly_Friday.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly_Friday.CheckState != (CheckState)checkBox_SeminarRestart_Weekly_Friday.Tag)
                                 || (checkBox_SeminarRestart_Weekly_Saturday.Tag != null && checkBox_SeminarRestart_Weekly_Saturday.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly_Saturday.CheckState != (CheckState)checkBox_SeminarRestart_Weekly_Saturday.Tag)
                                 || (checkBox_SeminarRestart_Weekly_Sunday.Tag != null && checkBox_SeminarRestart_Weekly_Sunday.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Weekly_Sunday.CheckState != (CheckState)checkBox_SeminarRestart_Weekly_Sunday.Tag)
                                 || (checkBox_SeminarRestart_Monthly.Tag != null && checkBox_SeminarRestart_Monthly.Tag.GetType() == typeof(CheckState) && checkBox_SeminarRestart_Monthly.CheckState != (CheckState)checkBox_SeminarRestart_Monthly.Tag)
                                 || (checkBoxComboBox_SeminarRestart_Monthly.Tag != null && checkBoxComboBox_SeminarRestart_Monthly.Tag.GetType() == typeof(uint) && (GetCheckBoxComboBoxValueBitMask(checkBoxComboBox_SeminarRestart_Monthly) != (uint)checkBoxComboBox_SeminarRestart_Monthly.Tag)));

      // The returned list may contain null entries, and both loops below skip them.
      System.Collections.Generic.List<ClientStrk> Clients = GetClientData(sender, true);

      // When the master licence does not cover the client count, the handler does nothing: no
      // warning, no sending, and the transmit buttons stay enabled.
      if (SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients))
      {
        Passwords UserEnteredPasswords = Passwords.GetInstance();
        // A client counts as old when it is offline, or when it is active with a Version below
        // 9001000.
        bool containsOldClients = false;
        // This becomes true at the first client that is unlicensed, not covered by the master
        // licence, or whose password is unknown.
        bool cInS_with_noOptions = false;
        foreach (ClientStrk item in Clients)
        {
          if (item == null) continue;
          // Example: an online client that is not active counts as old only if it is offline, so
          // an inactive online client at Version 8000000 is not old, while the same client when
          // active is.
          if (!item.Online || (item.Active && item.Version < 9001000)) { containsOldClients = true; }
          if (!SharedFunctions.ClientIsLicensed(item, true) || !SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients) || !UserEnteredPasswords.CheckPasswordKnown(item)) { cInS_with_noOptions = true; }

          // The scan stops at the first such client because the warning will be shown anyway, so
          // containsOldClients then reflects only the clients examined up to that point.
          if (cInS_with_noOptions) break;
        }
        // Old clients trigger the warning only for logon, visibility and default-lock changes.
        // Power-saver, exclusion and seminar changes do not count. The warning only informs:
        // sending continues below for every client that qualifies.
        if (cInS_with_noOptions || (containsOldClients && (HasChanges_Logon
                                                           || HasChanges_Visiblity
                                                           || HasChanges_Default_Internet
                                                           || HasChanges_Default_USB
                                                           || HasChanges_Default_Screen
                                                           || HasChanges_Default_Audio
                                                           || HasChanges_Default_Printer)))
        {
          MessageBox.Show(TranslatedResources.GetString("WarningClientsNotAvailableText").Replace(@"\n", Environment.NewLine),
                          TranslatedResources.GetString("WarningClientsNotAvailableCaption"),
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Warning);
        }
        // One gate client instance handles all package reads, package writes and actions in the
        // loop.
        RdtGateLib.GateClient gateClient = HDMComDll.GetInstance(false).theGateClient;

        foreach (ClientStrk item in Clients)
        {
          // This is the same eligibility test as the scan above, and ineligible clients are
          // skipped without any further message.
          if (item == null || !SharedFunctions.ClientIsLicensed(item, true) || !SharedFunctions.ClientsAreCoveredByMasterLicense(mainOptions.MasterSerialMaxClients) || !UserEnteredPasswords.CheckPasswordKnown(item)) continue;

          // A null result skips the client entirely, including the power-saver package. The
          // returned package is passed to every sendAction call for this client.
          BelreVel.GatePackage signatureGatePackage = SharedFunctions.VerifyActionPackage(item.Name, item.Signature.Name, true);
          if (signatureGatePackage != null)
          {
            // This password fills the Password field of every extended action sent to this client.
            string tempString = Passwords.GetInstance().GetUserEnteredPassword(item);

            // Power-saver settings are written as a stored package rather than sent as an action.
            // This happens before the Version and Online test below, so offline and older clients
            // also get the package.
            if (HasChanges_PowerSaver)
            {
              tPowerSaverStrk powerSaverStrk;

              // The package is addressed by a namespace (signature name plus "_EXTENDEDDATA") and
              // by a name (URL-encoded client name, an underscore, then the kind string for 50).
              // The write below uses the same pair, so it replaces this package.
              BelreVel.GatePackage tempPackage = gateClient.getPackage(item.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(item.Name) + "_" + PackageKind.GetPackageKindString(50));

              // Reading the existing package first keeps the Task1 to Task3 fields, which the form
              // does not edit. Only the main shutdown and WOL fields are overwritten below.
              if (tempPackage != null && tempPackage.Version >= 1)
              {
                // The stored bytes are a GateDataPackage whose Data field holds the serialized
                // structure, so the structure is unpacked in two steps.
                GateDataPackage temp = HDMComDll.ByteArrayToGateDataPackage(tempPackage.Data);
                powerSaverStrk = (tPowerSaverStrk)HDMComDll.ByteArrayToStructure(temp.Data, typeof(tPowerSaverStrk));
              }
              else
              {
                // When there is no package, or its Version is below 1, all three tasks start
                // disabled with their times set to midnight of the current day.
                powerSaverStrk = new tPowerSaverStrk
                  {
                    Task1_ShutdownEnabled = false,
                    Task1_ShutdownTime = DateTime.Now.Date,
                    Task1_WOLEnabled = false,
                    Task1_WOLTime = DateTime.Now.Date,
                    Task2_ShutdownEnabled = false,
                    Task2_ShutdownTime = DateTime.Now.Date,
                    Task2_WOLEnabled = false,
                    Task2_WOLTime = DateTime.Now.Date,
                    Task3_ShutdownEnabled = false,
                    Task3_ShutdownTime = DateTime.Now.Date,
                    Task3_WOLEnabled = false,
                    Task3_WOLTime = DateTime.Now.Date
                  };
              }
              powerSaverStrk.ShutdownEnabled = checkBox_PowerSaver.Checked;
              powerSaverStrk.ShutdownTime = dateTimePicker_PowerSaver.Value;
              powerSaverStrk.WOLEnabled = checkBox_WOL.Checked;
              powerSaverStrk.WOLTime = dateTimePicker_WOL.Value;
              // The week-day bitmask is stored in the year of WOLTime: adding -Year + mask + 1900
              // years sets the year to 1900 + mask. Example: year 2024 and mask 5 give
              // AddYears(-2024 + 5 + 1900) = AddYears(-119), so the year becomes 1905.
              powerSaverStrk.WOLTime = powerSaverStrk.WOLTime.AddYears(powerSaverStrk.WOLTime.Year * -1 + GetCheckedListBoxValueBitMask(checkedListBox_PowerSaver_Days) + 1900);

              // The structure is wrapped in a GateDataPackage with header Kind 50 and ReturnCode
              // 0, which is the same layout the read path above unpacks.
              GateDataPackage pPowerSaver = default(GateDataPackage);
              pPowerSaver.Header.ReturnCode = 0;
              pPowerSaver.Header.Kind = 50;
              pPowerSaver.Data = HDMComDll.StructureToByteArray(powerSaverStrk);

              // Version 1 is written so that the check above accepts this package the next time it
              // is read.
              tempPackage = new BelreVel.GatePackage
                {
                  Version = 1,
                  Name = HttpUtility.UrlEncode(item.Name) + "_" + PackageKind.GetPackageKindString(50),
                  Namespace = item.Signature.Name + "_EXTENDEDDATA",
                  Data = HDMComDll.GateDataPackageToByteArray(pPowerSaver)
                };

              gateClient.putPackage(tempPackage);
              // The new baseline is stored in the Tags. This runs for each client, but it has no
              // effect on the flag, which was fixed before the loop.
              checkBox_PowerSaver.Tag = checkBox_PowerSaver.CheckState;
              checkBox_WOL.Tag = checkBox_WOL.CheckState;
              dateTimePicker_PowerSaver.Tag = dateTimePicker_PowerSaver.Value;
              dateTimePicker_WOL.Tag = dateTimePicker_WOL.Value;
              checkedListBox_PowerSaver_Days.Tag = GetCheckedListBoxValueBitMask(checkedListBox_PowerSaver_Days);
              dateTimePicker_WOL.Tag = dateTimePicker_WOL.Value;
              dateTimePicker_PowerSaver.Tag = dateTimePicker_PowerSaver.Value;
              // All clients that received the package now share these values, so the label that
              // marks differing values is hidden.
              label_PowerSaver_WoL_DifferentValues.Visible = false;
            }

            // Actions go only to online clients at Version 7001000 or higher, and an active client
            // must also be at 9001000 or higher. Example: an online, active client at 8000000 is
            // skipped, while the same client when not active passes.
            if (item.Version >= 7001000 && item.Online && (!item.Active || item.Version >= 9001000))
            {
              if (HasChanges_Logon)
              {
                // The action is recorded in the form's action queue with kind 15 in Request mode
                // before the string is sent.
                FormActionQueueHandling.AddNewAction(item, 15, ActionMode.Request);
                // HideLogonUser is true only when both the enable box and the hide radio button
                // are checked. DefaultLogonUser is set only when the enable box and the user-name
                // radio button are checked; otherwise it keeps its default.
                LogonSettingsStrk logonSettings = new LogonSettingsStrk { HideLogonUser = (checkBox_Logon_EnableLogonChanges.Checked && radioButton_Logon_Hide.Checked) };
                if (checkBox_Logon_EnableLogonChanges.Checked && radioButton_Logon_UserName.Checked)
                {
                  logonSettings.DefaultLogonUser = comboBox_Logon_UserName.Text;
                }
                tLogonSettingsStrk logonSettingsStrk;
                // The settings are converted into the fixed-layout structure that is serialized
                // into the payload.
                logonSettings.FillTotLogonSettingsStrk(out logonSettingsStrk);

                ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                // The header uses fixed-length fields: 40 characters for the kind string and 50
                // for the password.
                AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(15), 40);
                AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);

                // An extended action is the text "EXTENDED", then the Base64 of the header
                // structure, then the Base64 of the payload structure, joined with no separator.
                string tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(HDMComDll.StructureToByteArray(logonSettingsStrk));
                gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                // The Tags record the sent state so the next click finds no logon change.
                checkBox_Logon_EnableLogonChanges.Tag = checkBox_Logon_EnableLogonChanges.CheckState;
                radioButton_Logon_Hide.Tag = radioButton_Logon_Hide.Checked;
                radioButton_Logon_UserName.Tag = radioButton_Logon_UserName.Checked;
                comboBox_Logon_UserName.Tag = comboBox_Logon_UserName.SelectedIndex;
              }
              if (HasChanges_Visiblity)
              {
                // Convert.ToByte turns each Checked value into 1 or 0 for the visibility
                // structure.
                FormActionQueueHandling.AddNewAction(item, 11, ActionMode.Request);
                tVisibilityStrk10 visibilityStrk = new tVisibilityStrk10
                  {
                    HDGUARDDesktopIconExists = Convert.ToByte(checkBox_Desktop.Checked),
                    HDGUARDStartMenuIconExists = Convert.ToByte(checkBox_StartMenu.Checked),
                    ShowHDGUARDNagScreen = Convert.ToByte(checkBox_Splash.Checked),
                    ShowHDGUARDTrayForm = Convert.ToByte(checkBox_SysTrayForm.Checked),
                    ShowHDGUARDTrayIcon = Convert.ToByte(checkBox_SysTrayIcon.Checked),
                    EnableHDGUARDTrayIconPopup = Convert.ToByte(checkBox_popupmenu.Checked),
                    OverrideVisibilitySettingsForAdmin = Convert.ToByte(checkBox_VisibilityOverrideAdmin.Checked)
                  };

                ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(11), 40);
                AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);

                // This uses the same extended format as the logon action, with kind 11 in the
                // header and the visibility structure as the payload.
                string tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(HDMComDll.StructureToByteArray(visibilityStrk));
                gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                checkBox_Desktop.Tag = checkBox_Desktop.CheckState;
                checkBox_StartMenu.Tag = checkBox_StartMenu.CheckState;
                checkBox_Splash.Tag = checkBox_Splash.CheckState;
                checkBox_SysTrayForm.Tag = checkBox_SysTrayForm.CheckState;
                checkBox_SysTrayIcon.Tag = checkBox_SysTrayIcon.CheckState;
                checkBox_popupmenu.Tag = checkBox_popupmenu.CheckState;
                checkBox_VisibilityOverrideAdmin.Tag = checkBox_VisibilityOverrideAdmin.CheckState;
              }
              // Clients at Version 9001000 or higher receive all five default locks in one kind-23
              // structure. Older clients receive separate actions for the internet, USB and screen
              // locks only, so audio and printer changes are not sent to them and those Tags keep
              // their old values.
              if (item.Version >= 9001000)
              {
                if (HasChanges_Default_Internet || HasChanges_Default_USB || HasChanges_Default_Screen || HasChanges_Default_Audio || HasChanges_Default_Printer)
                {
                  FormActionQueueHandling.AddNewAction(item, 23, ActionMode.Request);
                  SendDefaultLocksStrk locksStrk = default(SendDefaultLocksStrk);
                  // This structure has its own password field, 32 characters long, filled from a
                  // fresh password lookup.
                  AllShared.InsertStringWithFixedLength(out locksStrk.Password, Passwords.GetInstance().GetUserEnteredPassword(item), 32);
                  locksStrk.AudioMuteMode = Convert.ToByte(checkBox_DefaultMuteAudio.Checked);
                  locksStrk.InternetBlockMode = Convert.ToByte(checkBox_DefaultInternetLock.Checked);
                  locksStrk.PrinterLockMode = Convert.ToByte(checkBox_DefaultLockPrinter.Checked);
                  // The stamp mode is always sent as 0.
                  locksStrk.PrinterStampMode = Convert.ToByte(0);
                  locksStrk.ScreenLockMode = Convert.ToByte(checkBox_DefaultDarkenScreen.Checked);
                  locksStrk.USBBlockMode = Convert.ToByte(checkBox_DefaultUSBBlock.Checked);

                  // Unlike the extended actions, this string is the kind string followed directly
                  // by the Base64 structure, with no "EXTENDED" prefix and no separate header.
                  string tempSendActionStr = PackageKind.GetPackageKindString(23) + Convert.ToBase64String(HDMComDll.StructureToByteArray(locksStrk));
                  gateClient.sendAction(tempSendActionStr, signatureGatePackage);

                  // All five Tags are updated even when only one lock changed, because the
                  // structure carried all five values.
                  checkBox_DefaultInternetLock.Tag = checkBox_DefaultInternetLock.CheckState;
                  checkBox_DefaultUSBBlock.Tag = checkBox_DefaultUSBBlock.CheckState;
                  checkBox_DefaultDarkenScreen.Tag = checkBox_DefaultDarkenScreen.CheckState;
                  checkBox_DefaultLockPrinter.Tag = checkBox_DefaultLockPrinter.CheckState;
                  checkBox_DefaultMuteAudio.Tag = checkBox_DefaultMuteAudio.CheckState;
                }
              }
              else
              {
                if (HasChanges_Default_Internet)
                {
                  FormActionQueueHandling.AddNewAction(item, 5, ActionMode.Request);
                  ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(5), 40);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);
                  // Mode is 1 when the internet lock box is checked and 0 otherwise.
                  aExtendedData.Mode = Convert.ToInt32(checkBox_DefaultInternetLock.Checked);
                  // For these per-lock actions the payload is the bytes of the text "DEFAULT" in
                  // the system default encoding, not a structure.
                  string tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("DEFAULT"));

                  gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                  checkBox_DefaultInternetLock.Tag = checkBox_DefaultInternetLock.CheckState;
                }
                if (HasChanges_Default_USB)
                {
                  FormActionQueueHandling.AddNewAction(item, 7, ActionMode.Request);
                  ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(7), 40);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);
                  // For USB the Mode is 3 when blocked and 0 otherwise, unlike the 1-or-0 Mode of
                  // the other locks.
                  if (checkBox_DefaultUSBBlock.Checked)
                  {
                    aExtendedData.Mode = 3;
                  }
                  else
                  {
                    aExtendedData.Mode = 0;
                  }
                  string tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("DEFAULT"));

                  gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                  checkBox_DefaultUSBBlock.Tag = checkBox_DefaultUSBBlock.CheckState;
                }
                if (HasChanges_Default_Screen)
                {
                  FormActionQueueHandling.AddNewAction(item, 9, ActionMode.Request);
                  ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(9), 40);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);
                  // The screen lock uses the same Mode rule as the internet lock: 1 when checked,
                  // 0 otherwise.
                  aExtendedData.Mode = Convert.ToInt32(checkBox_DefaultDarkenScreen.Checked);
                  string tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes("DEFAULT"));

                  gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                  checkBox_DefaultDarkenScreen.Tag = checkBox_DefaultDarkenScreen.CheckState;
                }
              }

              // Clients at Version 11001000 or higher receive the list from the HDG11 view as
              // NUL-separated text. Older clients receive the IPv4 and IPv6 lists as comma-joined
              // text.
              if (HasChanges_WebMonitoring)
              {
                FormActionQueueHandling.AddNewAction(item, 22, ActionMode.Request);
                if (item.Version >= 11001000)
                {
                  string tempExclusions;
                  // Each exclusion view keeps its entries as a List<string> in its Tag. Example:
                  // entries a and b join to "a\0b", the next line makes "a\0b\0", and the check
                  // below appends one more NUL, so the text ends in "\0\0". An empty list also
                  // ends up as "\0\0".
                  tempExclusions = String.Join('\0'.ToString(), ((System.Collections.Generic.List<string>)listView_LockInternetExclusionHDG11.Tag).ToArray());
                  tempExclusions = tempExclusions + '\0';

                  if (!tempExclusions.EndsWith("\0\0"))
                  {
                    if (!tempExclusions.EndsWith('\0'.ToString()))
                    { tempExclusions = tempExclusions + 0; }
                    else
                    { tempExclusions = tempExclusions + '\0'; }
                  }

                  ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(22), 40);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);
                  String tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(tempExclusions));

                  gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                  // Resetting VirtualListSize to 0 makes the odd-size test false, so the
                  // exclusions no longer count as changed.
                  listView_LockInternetExclusionHDG11.VirtualListSize = 0;
                }
                else
                {
                  // Example: IPv4 entries x and y with IPv6 entry z give the payload "x,y|z".
                  string tempExclusions_IPv4 = String.Join(",", ((System.Collections.Generic.List<string>)listView_LockInternetExclusion_IPv4.Tag).ToArray());
                  string tempExclusions_IPv6 = String.Join(",", ((System.Collections.Generic.List<string>)listView_LockInternetExclusion_IPv6.Tag).ToArray());
                  ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(22), 40);
                  AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);
                  String tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(System.Text.Encoding.Default.GetBytes(tempExclusions_IPv4 + "|" + tempExclusions_IPv6));

                  gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                  // Both lists are reset because the single action carried both of them.
                  listView_LockInternetExclusion_IPv4.VirtualListSize = 0;
                  listView_LockInternetExclusion_IPv6.VirtualListSize = 0;
                }
              }

              // Each control in the seminar flag is compared only when its Tag holds a CheckState,
              // or a uint for the monthly combo. A Tag of any other type leaves that control out
              // of the test.
              if (HasChanges_Seminar)
              {
                FormActionQueueHandling.AddNewAction(item, 83, ActionMode.Request);

                ExtendedSendActionStrk aExtendedData = default(ExtendedSendActionStrk);
                AllShared.InsertStringWithFixedLength(out aExtendedData.Action, PackageKind.GetPackageKindString(83), 40);
                AllShared.InsertStringWithFixedLength(out aExtendedData.Password, tempString, 50);

                // ByUser is 1 or 0, taken from the manual restart box.
                tResetSeminarStrk pResetSeminarStrk = new tResetSeminarStrk
                  {
                    ByUser = Convert.ToByte(checkBox_SeminarRestart_Manually.Checked),
                  };

                // Daily sets all seven weekday bits and clears Day. Otherwise each checked weekday
                // adds its bit, from Sunday as bit 0 to Saturday as bit 6, and Day takes the
                // monthly combo bitmask. Example: Monday and Friday give 0b00000010 + 0b00100000 =
                // 0b00100010. The Weekly and Monthly boxes themselves are not read here, only the
                // day boxes and the combo.
                if (checkBox_SeminarRestart_Daily.Checked)
                {
                  pResetSeminarStrk.Weekday = 0b01111111;
                  pResetSeminarStrk.Day     = 0;
                }
                else
                {
                  pResetSeminarStrk.Weekday = 0;
                  if (checkBox_SeminarRestart_Weekly_Sunday.Checked) pResetSeminarStrk.Weekday += 0b00000001;
                  if (checkBox_SeminarRestart_Weekly_Monday.Checked) pResetSeminarStrk.Weekday += 0b00000010;
                  if (checkBox_SeminarRestart_Weekly_Tuesday.Checked) pResetSeminarStrk.Weekday += 0b00000100;
                  if (checkBox_SeminarRestart_Weekly_Wednesday.Checked) pResetSeminarStrk.Weekday += 0b00001000;
                  if (checkBox_SeminarRestart_Weekly_Thursday.Checked) pResetSeminarStrk.Weekday += 0b00010000;
                  if (checkBox_SeminarRestart_Weekly_Friday.Checked) pResetSeminarStrk.Weekday += 0b00100000;
                  if (checkBox_SeminarRestart_Weekly_Saturday.Checked) pResetSeminarStrk.Weekday += 0b01000000;
                  pResetSeminarStrk.Day = GetCheckBoxComboBoxValueBitMask(checkBoxComboBox_SeminarRestart_Monthly);
                }

                // This uses the same extended format as the other actions, with kind 83 in the
                // header and the seminar structure as the payload.
                String tempSendActionStr = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(aExtendedData)) + Convert.ToBase64String(HDMComDll.StructureToByteArray(pResetSeminarStrk));

                gateClient.sendAction(tempSendActionStr, signatureGatePackage);
                checkBox_SeminarRestart_Manually.Tag = checkBox_SeminarRestart_Manually.CheckState;
                checkBox_SeminarRestart_Daily.Tag = checkBox_SeminarRestart_Daily.CheckState;
                checkBox_SeminarRestart_Weekly.Tag = checkBox_SeminarRestart_Weekly.CheckState;
                checkBox_SeminarRestart_Weekly_Monday.Tag = checkBox_SeminarRestart_Weekly_Monday.CheckState;
                checkBox_SeminarRestart_Weekly_Tuesday.Tag = checkBox_SeminarRestart_Weekly_Tuesday.CheckState;
                checkBox_SeminarRestart_Weekly_Wednesday.Tag = checkBox_SeminarRestart_Weekly_Wednesday.CheckState;
                checkBox_SeminarRestart_Weekly_Thursday.Tag = checkBox_SeminarRestart_Weekly_Thursday.CheckState;
                checkBox_SeminarRestart_Weekly_Friday.Tag = checkBox_SeminarRestart_Weekly_Friday.CheckState;
                checkBox_SeminarRestart_Weekly_Saturday.Tag = checkBox_SeminarRestart_Weekly_Saturday.CheckState;
                checkBox_SeminarRestart_Weekly_Sunday.Tag = checkBox_SeminarRestart_Weekly_Sunday.CheckState;
                checkBox_SeminarRestart_Monthly.Tag = checkBox_SeminarRestart_Monthly.CheckState;
                // The combo Tag is refreshed from the same bitmask helper that the seminar flag
                // compares against.
                checkBoxComboBox_SeminarRestart_Monthly.Tag = GetCheckBoxComboBoxValueBitMask(checkBoxComboBox_SeminarRestart_Monthly);
              }
            }
          }
        }
        // Both buttons are disabled once the loop finishes, however many clients received
        // anything. This line runs only when the licence check above passed.
        button_Options_Transmit.Enabled = false;
        button_Options_Reset.Enabled = false;
      }
    }
  }
}
