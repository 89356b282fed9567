/*
 * Turns incoming gate packages into updates of the main form: where a client sits in a room,
 * client history entries, and the answers clients send to actions the master queued. Room packages
 * carry '|'-separated text, while history and extended-data packages are unpacked with
 * ByteArrayToGateDataPackage and then with ByteArrayToStructure. The handlers read and change the
 * shared Clients and Rooms singletons, and they move queued actions forward through
 * FormActionQueueHandling.ModifyAction. Decoded data goes on to the tree view, the list view, the
 * per-client detail helpers and the statistics form. Most decoding failures are caught and
 * dropped, so a bad package changes nothing instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using HDMShare;
using HDMaster.Properties;
using Microsoft.Win32;
using System.Management;
using System.IO;
using static HDMShare.ClassHDMComDLL;
using BelreVel;
using static HDMShare.HDMComDll;
using System.Web;

namespace HDMaster
{
    /// <summary>
    /// Main form for HD.Master
    /// </summary>
    public partial class HDMasterMainForm : Form
    {
        #region public delegates/events/classes/structures/variables/constants/enumerations/types

        /// <summary>
        /// Stores the room, and optionally the position and text, that a client reports. The
        /// client's old room entry is replaced, and the old room's warning state is checked again.
        /// The client's tree and list nodes are then refreshed. The ref flag is only ever set to
        /// true here and never cleared, so it tells the caller whether any room-client package
        /// arrived while FirstTimeRoomClient was set.
        /// </summary>
        private void OnPackageUpdateWork_RoomClientsPackage(GatePackage Package, ref bool RoomClientPackageWasInside)
        {
            ClientRoomStrk roomStrk = null;
            // Data is decoded with Encoding.Default, and trailing NUL padding is cut off before
            // the split on '|'. The field count picks the layout: "7" gives room 7 with no text,
            // and "7|120|45|Lab" gives room 7 at point (120,45) with text "Lab". Convert.ToUInt32
            // and Convert.ToInt32 throw a FormatException on non-numeric fields, and nothing in
            // this method catches it.
            var tmpStrings = (Encoding.Default.GetString(Package.Data)).TrimEnd('\0').Split(new[] { '|' });
            if (tmpStrings.Length == 1)
            {
                // One field means only a room ID, so the position stays at the default point (0,0)
                // and the text stays null.
                roomStrk = new ClientRoomStrk(Convert.ToUInt32(tmpStrings[0]), new Point(), null);
            }

            if (tmpStrings.Length == 2)
            {
                // Two fields give the room ID and text, with no position.
                roomStrk = new ClientRoomStrk(Convert.ToUInt32(tmpStrings[0]), new Point(), tmpStrings[1]);
            }

            if (tmpStrings.Length == 3)
            {
                // Three fields give the room ID and X/Y coordinates, with no text.
                roomStrk = new ClientRoomStrk(Convert.ToUInt32(tmpStrings[0]), new Point(Convert.ToInt32(tmpStrings[1]), Convert.ToInt32(tmpStrings[2])), null);
            }

            if (tmpStrings.Length == 4)
            {
                // Four fields give the room ID, X/Y coordinates and the text.
                roomStrk = new ClientRoomStrk(Convert.ToUInt32(tmpStrings[0]), new Point(Convert.ToInt32(tmpStrings[1]), Convert.ToInt32(tmpStrings[2])), tmpStrings[3]);
            }

            // With no fields or more than four, roomStrk stays null, so the client's stored room
            // entry and the UI are left unchanged. Only the FirstTimeRoomClient flag below still
            // runs.
            if (roomStrk != null)
            {
                var cl = Clients.GetInstance();
                // The package name arrives URL-encoded, and its decoded form is the key used in
                // both ClientInsideRoomList and Clientlist.
                var myClientName = HttpUtility.UrlDecode(Package.Name);
                if (cl.ClientInsideRoomList.ContainsKey(myClientName))
                {
                    // look if room warning status must be reset!
                    ClientRoomStrk myPreviousRoomStrk = cl.ClientInsideRoomList[myClientName];
                    // The old entry is removed first so that the Add further down always inserts a
                    // fresh key rather than meeting an existing one.
                    cl.ClientInsideRoomList.Remove(myClientName);

                    if (myPreviousRoomStrk != null)
                    {
                        // A previous RoomID of 0 is skipped, so no room lookup or revalidation
                        // happens for it.
                        if (myPreviousRoomStrk.RoomID != 0)
                        {
                            var rms = Rooms.GetInstance();
                            if (rms.Roomlist.ContainsKey(myPreviousRoomStrk.RoomID))
                            {
                                // TryGetValue follows the ContainsKey check, and the value itself
                                // can still be null, so it is tested again before use.
                                rms.Roomlist.TryGetValue(myPreviousRoomStrk.RoomID, out var roomStrkToTest);
                                if (roomStrkToTest != null)
                                {
                                    // Only rooms in HdguardMode have their warning status checked
                                    // again when a client leaves them.
                                    if (roomStrkToTest.HdguardMode)
                                    {
                                        // This runs after the client's old entry has been removed,
                                        // so anything it reads from ClientInsideRoomList no longer
                                        // sees this client in its former room.
                                        ValidateRoomClientWarningStatus(roomStrkToTest.ID);
                                    }
                                }
                            }
                        }
                    }
                }
                // The new room entry is stored even when the client is not in Clientlist; only the
                // UI refresh below depends on that.
                cl.ClientInsideRoomList.Add(myClientName, roomStrk);
                if (cl.Clientlist.ContainsKey(myClientName))
                {
                    cl.Clientlist.TryGetValue(myClientName, out var cs);
                    // Locking hdmTreeView1 keeps these UI updates from mixing with other code that
                    // locks the same tree view.
                    lock (hdmTreeView1)
                    {
                        hdmTreeView1.AddOrModifyClientNode(cs, this.mainOptions.MasterSerialMaxClients, this.mainOptions);
                        AddOrModifyListViewClient(cs);
                        VerifyRoomClientsPosition();
                        // Suspending and then at once resuming the binding makes controls bound to
                        // roomStrkBindingSource read its current data again.
                        roomStrkBindingSource.SuspendBinding();
                        roomStrkBindingSource.ResumeBinding();
                        // This overload takes the client name, while the call above takes a room
                        // ID, so the client's own warning state is checked against its new room.
                        ValidateRoomClientWarningStatus(myClientName);
                    }
                }
            }
            if (FirstTimeRoomClient)
            {
                // The flag is raised even when the room text could not be parsed, so it marks only
                // that such a package came in.
                if (!RoomClientPackageWasInside)
                {
                    RoomClientPackageWasInside = true;
                }
            }
        }

        /// <summary>
        /// Handles one client-history package. A non-zero return code marks the matching queued
        /// action as failed, and the payload is then added to the history form. The two trailing
        /// parameters are not read here.
        /// </summary>
        private void OnPackageUpdateWork_ClientHistoryPackage(GatePackage Package, List<GatePackage> updatedPackages, bool inFirstPackages)
        {
            GateDataPackage gPackage = ByteArrayToGateDataPackage(Package.Data);

            // WurzelPfad is the namespace up to the first "_CLIENTHISTORY", so
            // "ROOT_CLIENTHISTORY" gives "ROOT". Without that marker, IndexOf returns -1 and
            // Remove throws.
            string WurzelPfad = Package.Namespace.Remove(Package.Namespace.IndexOf("_CLIENTHISTORY"));
            // The URL-decoded name is passed through GetClearedClientname together with the header
            // kind, and the result is the key for the action queue.
            var myClientName = SharedFunctions.GetClearedClientname(HttpUtility.UrlDecode(Package.Name), gPackage.Header.Kind);

            if (gPackage.Header.ReturnCode != 0)
            {
                // With no description text, the error text comes from GetErrorText using only the
                // return code. Otherwise the description bytes, decoded and stripped of NULs, are
                // shown as the message.
                if (gPackage.Header.Description == null || gPackage.Header.Description[0] == 0)
                {
                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, gPackage.Header.Kind, ActionMode.OnError, gPackage.Header.ReturnCode, GetErrorText(gPackage.Header.ReturnCode));
                }
                else
                {
                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, gPackage.Header.Kind, ActionMode.OnError, gPackage.Header.ReturnCode, Encoding.Default.GetString(gPackage.Header.Description).TrimEnd('\0'));
                }
            }

            // The history entry is added whatever the return code was. A payload that fails to
            // convert to ClientHistoryStrk is dropped silently.
            try
            {
                var prt = (ClientHistoryStrk)ByteArrayToStructure(gPackage.Data, typeof(ClientHistoryStrk));
                FormClientHistory.AddHistroyEntry(prt);
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Handles the answer a client sends for a queued action, keyed by the header kind. The
        /// action is marked failed or transmitted, and the payload is decoded and shown for that
        /// kind. Whole packages are ignored during the first load, and also when the batch already
        /// holds 100 or more updated packages.
        /// </summary>
        private void OnPackageUpdateWork_ExtendedDataPackage(GatePackage Package, List<GatePackage> updatedPackages, bool inFirstPackages)
        {
            GateDataPackage gPackage = ByteArrayToGateDataPackage(Package.Data);
            if (!inFirstPackages && updatedPackages.Count < 100)
            {
                // Same root-path rule as for history packages, but cut at "_EXTENDEDDATA". The
                // namespace must contain that marker, or Remove throws.
                string WurzelPfad = Package.Namespace.Remove(Package.Namespace.IndexOf("_EXTENDEDDATA"));
                var myClientName = SharedFunctions.GetClearedClientname(HttpUtility.UrlDecode(Package.Name), gPackage.Header.Kind);

                if (gPackage.Header.Kind == (byte)GateHeaderKind.HeaderKind_Task && gPackage.Header.ReturnCode == 1208) // old HDG restart problem
                {
                    // Only when this code comes with no description is it cleared to 0. The error
                    // branch below then skips the answer, and it is handled as a successful task.
                    if (gPackage.Header.Description == null || gPackage.Header.Description.Length == 0 || gPackage.Header.Description[0] == 0)
                    {
                        gPackage.Header.ReturnCode = 0;
                    }
                }
                if (gPackage.Header.ReturnCode != 0)
                {
                    if (gPackage.Header.Description == null || gPackage.Header.Description[0] == 0)
                    {
                        // Here GetErrorText is given the kind as well, so the same return code can
                        // map to different text for different kinds.
                        FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, gPackage.Header.Kind, ActionMode.OnError, gPackage.Header.ReturnCode, GetErrorText(gPackage.Header.Kind, gPackage.Header.ReturnCode));
                    }
                    else
                    {
                        FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, gPackage.Header.Kind, ActionMode.OnError, gPackage.Header.ReturnCode, Encoding.Default.GetString(gPackage.Header.Description).TrimEnd('\0'));
                    }
                }
                // Only successful answers reach the switch. The two product-activation answers are
                // the exception, because their cases read a non-zero return code themselves and
                // pass it on.
                if (gPackage.Header.ReturnCode == 0 || gPackage.Header.Kind == (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_Answer || gPackage.Header.Kind == (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_PostAnswer)
                {
                    bool bError = false;
                    var LastUpdate = Package.TimeStamp;
                    // A package whose timestamp is more than 20 whole seconds older than the
                    // current UTC ticks counts as stale. The division truncates, so an age of 20.9
                    // s gives -20 and is not stale, while 25 s gives -25 and is. A stale package
                    // never marks its action transmitted, but it is still shown, with bError
                    // passed along.
                    if (((LastUpdate - DateTime.UtcNow.Ticks) / TimeSpan.TicksPerSecond) < -20)
                    {
                        bError = true;
                    }

                    // In cases that decode the payload before calling ModifyAction inside the same
                    // try, a failed decode means the action is never marked transmitted. Cases
                    // that call ModifyAction first mark it regardless.
                    switch (gPackage.Header.Kind)
                    {
                        #region (byte)GateHeaderKind.HeaderKind_CS_Config

                        case (byte)GateHeaderKind.HeaderKind_Teacher_Console_Config:
                            try
                            {
                                // Internet-lock answers are decoded as tTeacherConsoleConfigStrk,
                                // the same structure that the USB and darken-screen cases use.
                                var cfg = (tTeacherConsoleConfigStrk)ByteArrayToStructure(gPackage.Data, typeof(tTeacherConsoleConfigStrk));
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Teacher_Console_Config, ActionMode.Transmited);
                                }

                                CheckClientStillShowAndShowInternetLockData(myClientName, cfg, bError);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_Config

                        #region (byte)GateHeaderKind.HeaderKind_CS_USBConfig

                        case (byte)GateHeaderKind.HeaderKind_Teacher_Console_USBConfig:
                            try
                            {
                                // The USB answer reuses tTeacherConsoleConfigStrk, but it is shown
                                // through the USB-block helper instead of the internet-lock one.
                                var cfg = (tTeacherConsoleConfigStrk)ByteArrayToStructure(gPackage.Data, typeof(tTeacherConsoleConfigStrk));
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Teacher_Console_USBConfig, ActionMode.Transmited);
                                }

                                CheckClientStillShowAndShowUSBBlockData(myClientName, cfg, bError);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_USBConfig

                        #region (byte)GateHeaderKind.HeaderKind_Schicht_Reset

                        case (byte)GateHeaderKind.HeaderKind_Shutdown:
                            // A shutdown answer carries no data to show, so only the queued action
                            // is advanced.
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Shutdown, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Schicht_Reset

                        #region (byte)GateHeaderKind.HeaderKind_CS_DarkenScreen

                        case (byte)GateHeaderKind.HeaderKind_Teacher_Console_DarkenScreen:
                            try
                            {
                                // A darkened-screen answer is decoded into the shared console
                                // structure and handed to the darken-screen helper.
                                var cfg = (tTeacherConsoleConfigStrk)ByteArrayToStructure(gPackage.Data, typeof(tTeacherConsoleConfigStrk));
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Teacher_Console_DarkenScreen, ActionMode.Transmited);
                                }

                                CheckClientStillShowAndShowDarkenScreenData(myClientName, cfg, bError);
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_DarkenScreen

                        #region (byte)GateHeaderKind.HeaderKind_CS_Visibility

                        case (byte)GateHeaderKind.HeaderKind_ClientVisibility:
                            try
                            {
                                // The payload length picks the visibility layout. Lengths 5 and 6
                                // are widened into tVisibilityStrk10, 7 is read directly, and any
                                // other length is shown as a default, zero-filled
                                // tVisibilityStrk10.
                                switch (gPackage.Data.Length)
                                {
                                    case 5:
                                        {
                                            // Five bytes carry no tray-popup field, so
                                            // EnableHDGUARDTrayIconPopup is set to 1.
                                            // OverrideVisibilitySettingsForAdmin is set to 0
                                            // because neither short layout is copied into it.
                                            var tmpDat = (tVisibilityStrk)ByteArrayToStructure(gPackage.Data, typeof(tVisibilityStrk));
                                            var cfg = new tVisibilityStrk10
                                            { // ReSharper disable once IdentifierTypo
                                                EnableHDGUARDTrayIconPopup = 1,
                                                HDGUARDDesktopIconExists = tmpDat.HDGUARDDesktopIconExists,
                                                HDGUARDStartMenuIconExists = tmpDat.HDGUARDStartMenuIconExists,
                                                ShowHDGUARDNagScreen = tmpDat.ShowHDGUARDNagScreen,
                                                ShowHDGUARDTrayForm = tmpDat.ShowHDGUARDTrayForm,
                                                ShowHDGUARDTrayIcon = tmpDat.ShowHDGUARDTrayIcon,
                                                OverrideVisibilitySettingsForAdmin = 0
                                            };
                                            if (!bError)
                                            {
                                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientVisibility, ActionMode.Transmited);
                                            }

                                            CheckClientStillShowAndShowVisibilityData(myClientName, cfg, bError);
                                            break;
                                        }
                                    case 6:
                                        {
                                            // Six bytes add the tray-popup field, which is copied
                                            // across. The admin override is still fixed at 0.
                                            var tmpDat = (tVisibilityStrk81)ByteArrayToStructure(gPackage.Data, typeof(tVisibilityStrk81));
                                            var cfg = new tVisibilityStrk10
                                            { // ReSharper disable once IdentifierTypo
                                                EnableHDGUARDTrayIconPopup = tmpDat.EnableHDGUARDTrayIconPopup,
                                                HDGUARDDesktopIconExists = tmpDat.HDGUARDDesktopIconExists,
                                                HDGUARDStartMenuIconExists = tmpDat.HDGUARDStartMenuIconExists,
                                                ShowHDGUARDNagScreen = tmpDat.ShowHDGUARDNagScreen,
                                                ShowHDGUARDTrayForm = tmpDat.ShowHDGUARDTrayForm,
                                                ShowHDGUARDTrayIcon = tmpDat.ShowHDGUARDTrayIcon,
                                                OverrideVisibilitySettingsForAdmin = 0
                                            };
                                            if (!bError)
                                            {
                                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientVisibility, ActionMode.Transmited);
                                            }

                                            CheckClientStillShowAndShowVisibilityData(myClientName, cfg, bError);
                                            break;
                                        }
                                    case 7:
                                        {
                                            // Seven bytes already match tVisibilityStrk10 and need
                                            // no conversion.
                                            var cfg = (tVisibilityStrk10)ByteArrayToStructure(gPackage.Data, typeof(tVisibilityStrk10));
                                            if (!bError)
                                            {
                                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientVisibility, ActionMode.Transmited);
                                            }

                                            CheckClientStillShowAndShowVisibilityData(myClientName, cfg, bError);
                                            break;
                                        }
                                    default:
                                        {
                                            // An unrecognised length still marks the action
                                            // transmitted, but it shows an all-default structure
                                            // instead of client data.
                                            var cfg = new tVisibilityStrk10();
                                            if (!bError)
                                            {
                                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientVisibility, ActionMode.Transmited);
                                            }

                                            CheckClientStillShowAndShowVisibilityData(myClientName, cfg, bError);
                                            break;
                                        }
                                }
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_Visibility

                        #region (byte)GateHeaderKind.HeaderKind_CS_ConfigStandard_Response

                        case (byte)GateHeaderKind.HeaderKind_Config_Standard_Response:
                            // This response kind, like the visibility, task-message and
                            // reconfigure responses below, has nothing to display. It only
                            // advances the queued action.
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Config_Standard_Response, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_ConfigStandard_Response

                        #region (byte)GateHeaderKind.HeaderKind_CS_Visibility_Response

                        case (byte)GateHeaderKind.HeaderKind_Visibility_Response:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Visibility_Response, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_Visibility_Response

                        #region (byte)GateHeaderKind.HeaderKind_CS_TaskMessage

                        case (byte)GateHeaderKind.HeaderKind_Task_Message:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Task_Message, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_TaskMessage

                        #region (byte)GateHeaderKind.HeaderKind_CS_ResetKioskPassword

                        case (byte)GateHeaderKind.HeaderKind_RDTReconfigClient:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_RDTReconfigClient, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_ResetKioskPassword

                        #region (byte)GateHeaderKind.HeaderKind_FLS_Login

                        case (byte)GateHeaderKind.HeaderKind_ClientLogonSettings:
                            try
                            {
                                // Logon settings are decoded first, so a payload that does not
                                // convert leaves the action untransmitted and shows nothing.
                                var cfg = (tLogonSettingsStrk)ByteArrayToStructure(gPackage.Data, typeof(tLogonSettingsStrk));
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientLogonSettings, ActionMode.Transmited);
                                }

                                CheckClientStillShowAndShowLogonData(myClientName, cfg, bError);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_FLS_Login

                        #region (byte)GateHeaderKind.HeaderKind_FLS_Response

                        case (byte)GateHeaderKind.HeaderKind_ClientLogonSettings_Response:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientLogonSettings_Response, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_FLS_Response

                        #region (byte)GateHeaderKind.HeaderKind_Task

                        case (byte)GateHeaderKind.HeaderKind_Task:
                            try
                            {
                                // The raw tClientScheduleConfig is copied into a
                                // ClientScheduleConfig object before display, so the helper works
                                // with the managed wrapper.
                                var cfg = (tClientScheduleConfig)ByteArrayToStructure(gPackage.Data, typeof(tClientScheduleConfig));
                                var tmpDat = new ClientScheduleConfig();
                                tmpDat.FillFromtClientScheduleConfig(cfg);

                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Task, ActionMode.Transmited);
                                }
                                CheckClientStillShowAndShowTaskData(myClientName, tmpDat, bError);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Task

                        #region (byte)GateHeaderKind.HeaderKind_Task_Hdg8

                        case (byte)GateHeaderKind.HeaderKind_Task_Hdg8:
                            var cfgHdg8 = new tClientScheduleConfigHdg8();
                            var cfgHdg9 = new _UP_DATA();

                            // Unlike the plain task case, this one marks the action transmitted
                            // before looking at the payload, so even an unreadable payload counts
                            // as transmitted.
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Task_Hdg8, ActionMode.Transmited);
                            }
                            try
                            {
                                // The payload size picks the schedule layout. A length equal to
                                // the marshalled size of tClientScheduleConfigHdg8 is read as that
                                // structure, and a length matching no layout shows nothing.
                                if (gPackage.Data.Length == Marshal.SizeOf(cfgHdg8))
                                {
                                    cfgHdg8 = (tClientScheduleConfigHdg8)ByteArrayToStructure(gPackage.Data, typeof(tClientScheduleConfigHdg8));
                                    var tmpDat = new ClientScheduleConfigHdg8();
                                    tmpDat.FillFromtClientScheduleConfig(cfgHdg8);
                                    CheckClientStillShowAndShowTaskData(myClientName, tmpDat, bError);
                                }
                                // A length equal to the size of _UP_DATA is decoded only while
                                // ClientStillShowing finds the client. The client's Version then
                                // picks between two layouts that share this byte length.
                                if (gPackage.Data.Length == Marshal.SizeOf(cfgHdg9) && ClientStillShowing(myClientName, out var cs, out bool _))
                                {
                                    // Clients with Version 11001000 or higher have their data read
                                    // as _UP_DATA_11, and lower versions as _UP_DATA.
                                    if (cs.Version >= 11001000)
                                    {
                                        var cfgHdg11 = (_UP_DATA_11)ByteArrayToStructure(gPackage.Data, typeof(_UP_DATA_11));
                                        var tmpDat = new ClientScheduleConfigHdg11();
                                        tmpDat.FillFromtClientScheduleConfig(cfgHdg11);
                                        CheckClientStillShowAndShowTaskData(myClientName, tmpDat, bError);
                                    }
                                    else
                                    {
                                        cfgHdg9 = (_UP_DATA)ByteArrayToStructure(gPackage.Data, typeof(_UP_DATA));
                                        var tmpDat = new ClientScheduleConfigHdg9();
                                        tmpDat.FillFromtClientScheduleConfig(cfgHdg9);
                                        CheckClientStillShowAndShowTaskData(myClientName, tmpDat, bError);
                                    }
                                }
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Task_Hdg8

                        #region (byte)GateHeaderKind.HeaderKind_TaskRestart

                        case (byte)GateHeaderKind.HeaderKind_TaskRestart:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_TaskRestart, ActionMode.Transmited);
                            }
                            // Only the first byte is read, and Convert.ToBoolean turns any
                            // non-zero value into true. This line sits outside any try.
                            CheckClientStillShowAndShowTaskRestartData(myClientName, Convert.ToBoolean(gPackage.Data[0]), bError);
                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_TaskRestart

                        #region (byte)GateHeaderKind.HeaderKind_Task_Response

                        case (byte)GateHeaderKind.HeaderKind_Task_Response:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Task_Response, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Task_Response

                        #region (byte)GateHeaderKind.HeaderKind_CS_Info_868

                        case (byte)GateHeaderKind.HeaderKind_PowerSaver:
                            try
                            {
                                // The power-saver case never calls ModifyAction, so it only
                                // updates the display and leaves the queued action unchanged.
                                var cfg = (tPowerSaverStrk)ByteArrayToStructure(gPackage.Data, typeof(tPowerSaverStrk));
                                CheckClientStillShowAndShowPowerSaverData(myClientName, cfg);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_CS_Info_868

                        #region (byte)GateHeaderKind.HeaderKind_HDD_Get

                        case (byte)GateHeaderKind.HeaderKind_HDD_Get:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_HDD_Get, ActionMode.Transmited);
                            }

                            // The HDD-get answer carries no layout. It starts a new fetch of HDD
                            // data for the client, and only while the client is still shown.
                            if (ClientStillShowing(myClientName, out var cs1, out _))
                            {
                                TriggerGettingHDDClientData(cs1, true);
                            }
                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_HDD_Get

                        #region (byte)GateHeaderKind.HeaderKind_HDDLayout

                        case (byte)GateHeaderKind.HeaderKind_HDDLayout_Response:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_HDDLayout_Response, ActionMode.Transmited);
                            }

                            try
                            {
                                var locxHdd = new tExHDDLayoutStrk();
                                var locxHdd2 = new tExHDDLayoutStrk12();
                                var tmpDat = new ExHDDLayoutStrk();
                                // The byte length selects tExHDDLayoutStrk or tExHDDLayoutStrk12,
                                // and both fill the same ExHDDLayoutStrk.
                                if (gPackage.Data.Length == Marshal.SizeOf(locxHdd))
                                {
                                    locxHdd = (tExHDDLayoutStrk)ByteArrayToStructure(gPackage.Data, typeof(tExHDDLayoutStrk));
                                    tmpDat.FillFromtExHDDLayoutStrk(locxHdd);
                                }

                                if (gPackage.Data.Length == Marshal.SizeOf(locxHdd2))
                                {
                                    locxHdd2 = (tExHDDLayoutStrk12)ByteArrayToStructure(gPackage.Data, typeof(tExHDDLayoutStrk12));
                                    tmpDat.FillFromtExHDDLayoutStrk(locxHdd2);
                                }

                                // When neither size matches, the newly constructed tmpDat is still
                                // shown and added to the statistics form unfilled.
                                CheckClientStillShowAndShowHDDData(myClientName, tmpDat, bError);
                                FormStatistics.AddClientHDDDataToStatisticsForm(myClientName, tmpDat, mainOptions);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_HDDLayout

                        #region (byte)GateHeaderKind.HeaderKind_AdvInfo

                        case (byte)GateHeaderKind.HeaderKind_AdvInfo:
                            try
                            {
                                var prt = (tAdvInfoStrk)ByteArrayToStructure(gPackage.Data, typeof(tAdvInfoStrk));
                                var tmpAIS = new AdvInfo();
                                tmpAIS.FillFromtAdvInfoStrk(prt);

                                var clients = Clients.GetInstance();
                                if (clients.Clientlist.ContainsKey(myClientName))
                                {
                                    clients.Clientlist.TryGetValue(myClientName, out var tmpClientStrk);
                                    // Only clients below Version 9001000 have their Status rebuilt
                                    // here from the advanced-info bits. Newer clients keep the
                                    // Status they already have.
                                    if (tmpClientStrk != null && tmpClientStrk.Version < 9001000)
                                    {
                                        var advStatus = tmpAIS.AdvStatus;
                                        // Status is rebuilt from zero. Bit 0 is the client's
                                        // Active flag, and AdvStatus bits 0, 1 and 2 move up one
                                        // place into bits 1, 2 and 3. For example, an active
                                        // client with AdvStatus 0x05 gets 0x01 | 0x02 | 0x08 =
                                        // 0x0B. Any other bits of the old Status are dropped.
                                        ulong newStatus = 0;
                                        if (tmpClientStrk.Active)
                                        {
                                            newStatus = 1;
                                        }

                                        if ((advStatus & 0x01) == 1)
                                        { newStatus |= 0x02; }
                                        if ((advStatus & 0x02) == 2)
                                        { newStatus |= 0x04; }
                                        if ((advStatus & 0x04) == 4)
                                        { newStatus |= 0x08; }
                                        // Status is assigned only when it changes, which avoids a
                                        // redundant write to the client object.
                                        if (tmpClientStrk.Status != newStatus)
                                        {
                                            tmpClientStrk.Status = newStatus;
                                        }
                                    }
                                }

                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_AdvInfo, ActionMode.Transmited);
                                }

                                CheckClientStillShowAndShowAdvData(myClientName, tmpAIS, bError);
                                // Unlike the HDD and extended-info calls, this statistics update
                                // gets no client name or data, only the options.
                                FormStatistics.AddClientAdvancedDataToStatisticsForm(mainOptions);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_AdvInfo

                        #region (byte)GateHeaderKind.HeaderKind_ClientInfo

                        case (byte)GateHeaderKind.HeaderKind_ExtendedClientInfo:
                            {
                                // A payload exactly the size of tHDG9ExtendedInfoStrk is shown and
                                // added to statistics directly. This branch runs outside any try
                                // and does not mark the action transmitted.
                                if (gPackage.Data.Length == Marshal.SizeOf(typeof(tHDG9ExtendedInfoStrk)))
                                {
                                    var prt = (tHDG9ExtendedInfoStrk)ByteArrayToStructure(gPackage.Data, typeof(tHDG9ExtendedInfoStrk));
                                    CheckClientStillShowAndShowExtInfo(myClientName, prt, bError);
                                    FormStatistics.AddClientExtendedDataToStatisticsForm(myClientName, prt, mainOptions);
                                }
                                else
                                {
                                    // Otherwise the payload is split at the size of
                                    // tExtendedInfoStrk into block and screen, and screen, if it
                                    // is not empty, is decoded as an image.
                                    AllShared.SeperateByteArray(gPackage.Data, out var block, Marshal.SizeOf(typeof(tExtendedInfoStrk)), out var screen);

                                    Image img = null;
                                    if (screen.Length != 0)
                                    {
                                        try
                                        {
                                            // An Image made by Image.FromStream needs its stream
                                            // to stay open for as long as the image is used, so
                                            // ms2 is not disposed here. If decoding fails, img
                                            // stays null.
                                            var ms2 = new MemoryStream(screen);
                                            img = Image.FromStream(ms2);
                                        }
                                        catch
                                        {
                                            // ignored
                                        }
                                    }
                                    try
                                    {
                                        // The info structure is read from the start of the full
                                        // payload. If that fails, the screenshot decoded above is
                                        // also never shown, because both display calls sit in this
                                        // try.
                                        var prt = (tExtendedInfoStrk)ByteArrayToStructure(gPackage.Data, typeof(tExtendedInfoStrk));
                                        var tmpExtInfo = new ExtendedInfoStrk(prt);
                                        if (!bError)
                                        {
                                            FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ExtendedClientInfo, ActionMode.Transmited);
                                        }

                                        CheckClientStillShowAndShowExtInfo(myClientName, tmpExtInfo, bError);
                                        CheckClientStillShowAndShowScreenshot(myClientName, img, bError);
                                        FormStatistics.AddClientExtendedDataToStatisticsForm(myClientName, tmpExtInfo, mainOptions);
                                    }
                                    catch
                                    {
                                        // ignored
                                    }
                                }

                                break;
                            }
                        #endregion (byte)GateHeaderKind.HeaderKind_ClientInfo

                        #region (byte)GateHeaderKind.HeaderKind_Exclusion_Information

                        case (byte)GateHeaderKind.HeaderKind_Exclusion_Information:
                            {
                                // The action is marked transmitted before the client lookup, so it
                                // advances even when the client is no longer in Clientlist.
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Exclusion_Information, ActionMode.Transmited);
                                }

                                if (!Clients.GetInstance().Clientlist.ContainsKey(myClientName))
                                {
                                    break;
                                }

                                Clients.GetInstance().Clientlist.TryGetValue(myClientName, out var cs);
                                if (cs == null)
                                {
                                    break;
                                }

                                // Clients at Version 11001000 or higher send a newline-separated
                                // list of exclusions. Older clients send one "program|path" pair.
                                if (cs.Version >= 11001000)
                                {
                                    var stringToHandle = string.Empty;
                                    if (gPackage.Data != null)
                                    {
                                        // With null data the string stays empty, and splitting it
                                        // gives a one-item list holding an empty string.
                                        stringToHandle = Encoding.Default.GetString(gPackage.Data).TrimEnd('\0');
                                    }
                                    var sepAll = stringToHandle.Split(new[] { '\n' }).ToList();
                                    CheckClientStillShowAndShowLockInternetExclusionHDG11Info(myClientName, sepAll, bError);
                                }
                                else
                                {

                                    var prog = string.Empty;
                                    string path = string.Empty;
                                    if (gPackage.Data != null)
                                    {
                                        // String.Split always returns at least one element, so
                                        // prog is always set. Given "app.exe|C:\Tools", prog is
                                        // "app.exe" and path is "C:\Tools", and a missing second
                                        // part leaves path empty.
                                        var sAll = Encoding.Default.GetString(gPackage.Data).TrimEnd('\0').Split(new[] { '|' });
                                        if (sAll.Length >= 1)
                                        {
                                            prog = sAll[0];
                                        }

                                        if (sAll.Length >= 2)
                                        {
                                            path = sAll[1];
                                        }
                                    }

                                    CheckClientStillShowAndShowLockInternetExclusionInfo(myClientName, prog, path, bError);
                                }
                                break;
                            }
                        #endregion (byte)GateHeaderKind.HeaderKind_Exclusion_Information

                        #region (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation

                        case (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation

                        #region (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation_Response

                        case (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation_Response:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation_Response, ActionMode.Transmited);
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Standard_ProductActivation_Response

                        #region (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_Answer and ~Post

                        case (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_Answer:
                        case (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_PostAnswer:
                            // A stale activation answer is dropped before the action is marked,
                            // unlike most kinds, which still display stale data.
                            if (bError)
                            {
                                break;
                            }

                            FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, gPackage.Header.Kind, ActionMode.Transmited);

                            var strToHandle = string.Empty;
                            // The description is used as message text only when the return code
                            // signals an error and the first description byte is non-zero.
                            if (gPackage.Header.ReturnCode != 0 && gPackage.Header.Description != null && gPackage.Header.Description[0] != 0)
                            {
                                strToHandle = (Encoding.Default.GetString(gPackage.Header.Description)).TrimEnd('\0');
                            }
                            if (!Clients.GetInstance().Clientlist.ContainsKey(myClientName))
                            {
                                break;
                            }

                            Clients.GetInstance().Clientlist.TryGetValue(myClientName, out var cls);
                            // Activation results are passed on only for known clients at Version
                            // 9001000 or higher.
                            if (cls == null || cls.Version < 9001000)
                            {
                                break;
                            }

                            if (gPackage.Header.Kind == (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_Answer)
                            {
                                _RDT_PRODUCTACTIVATION_ANSWER ret;
                                try
                                {
                                    // The answer structure is decoded only for a successful code
                                    // with a non-empty payload. Otherwise an empty default answer
                                    // is passed on, together with the original code.
                                    if (gPackage.Header.ReturnCode == 0 && gPackage.Data.Length != 0)
                                    {
                                        ret = (_RDT_PRODUCTACTIVATION_ANSWER)ByteArrayToStructure(gPackage.Data, typeof(_RDT_PRODUCTACTIVATION_ANSWER));
                                    }
                                    else
                                    {
                                        ret = new _RDT_PRODUCTACTIVATION_ANSWER();
                                    }
                                }
                                catch
                                {
                                    if (gPackage.Header.ReturnCode == 0)
                                    {
                                        // If decoding fails on an answer that claimed success, the
                                        // return code is replaced by 0x0103. The activation form
                                        // then receives a non-zero code together with the empty
                                        // answer.
                                        gPackage.Header.ReturnCode = 0x0103;
                                    }
                                    ret = new _RDT_PRODUCTACTIVATION_ANSWER();
                                }

                                FormClientSoftwareActivation.SetActivationRequestDataForClient(cls, ret, mainOptions, gPackage.Header.ReturnCode, strToHandle);
                            }

                            // The plain answer stops here. The post-answer does not set up request
                            // data and only reports the result of sending the answer.
                            if (gPackage.Header.Kind != (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_PostAnswer)
                            {
                                break;
                            }

                            FormClientSoftwareActivation.SetSendActivationAnswerResult(cls, gPackage.Header.ReturnCode, strToHandle);
                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_Answer and ~Post

                        #region (byte)GateHeaderKind.HeaderKind_LicState_Hdg8

                        case (byte)GateHeaderKind.HeaderKind_LicState_Hdg8:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_LicState_Hdg8, ActionMode.Transmited);
                            }
                            try
                            {
                                // License dates are shown per client, and the statistics form is
                                // told to refresh its license view.
                                var prt = (_LICENSE_DATES)ByteArrayToStructure(gPackage.Data, typeof(_LICENSE_DATES));
                                CheckClientStillShowAndShowLicenseDates(myClientName, prt);
                                FormStatistics.AddClientLicenseDataToStatisticsForm(mainOptions);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_LicState_Hdg8

                        #region (byte)GateHeaderKind.HeaderKind_REC_Get

                        case (byte)GateHeaderKind.HeaderKind_REC_Get:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_REC_Get, ActionMode.Transmited);
                            }

                            // The REC-get answer, like the HDD-get one, only starts a fresh HDD
                            // data fetch for a client that is still shown.
                            if (ClientStillShowing(myClientName, out var cs2, out _))
                            {
                                TriggerGettingHDDClientData(cs2, true);
                            }
                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_REC_Get

                        #region (byte)GateHeaderKind.HeaderKind_Note_View

                        case (byte)GateHeaderKind.HeaderKind_Note_View:
                            try
                            {
                                var prt = (ClientNoteListStrk)ByteArrayToStructure(gPackage.Data, typeof(ClientNoteListStrk));
                                // The note status icon is updated before the notes are shown, from
                                // the same decoded list.
                                ValidateClientNoteStatusIcon(myClientName, prt);
                                CheckClientStillShowAndShowClientNotes(myClientName, prt);
                            }
                            catch
                            {
                                // ignored
                            }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Note_View

                        #region (byte)GateHeaderKind.HeaderKind_ExtendedClientInfo2

                        case (byte)GateHeaderKind.HeaderKind_ExtendedClientInfo2:
                            try
                            {
                                // This extended info is sent only to the statistics form; nothing
                                // is shown per client.
                                var prt = (tHDG11ExtendedInfoStrk2)ByteArrayToStructure(gPackage.Data, typeof(tHDG11ExtendedInfoStrk2));
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ExtendedClientInfo2, ActionMode.Transmited);
                                }

                                FormStatistics.AddClientExtendedData2ToStatisticsForm(myClientName, prt, mainOptions);
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_ExtendedClientInfo2

                        #region (byte)GateHeaderKind.HeaderKind_ExtendedClientData2

                        case (byte)GateHeaderKind.HeaderKind_ScreenshotData:
                            {
                                // An empty screenshot payload ends the case before the action is
                                // marked transmitted.
                                if (gPackage.Data == null || gPackage.Data.Length == 0)
                                {
                                    break;
                                }

                                Image img = null;
                                try
                                {
                                    var ms2 = new MemoryStream(gPackage.Data);
                                    img = Image.FromStream(ms2);
                                }
                                catch
                                {
                                    // ignored
                                }

                                // A payload that cannot be decoded as an image still marks the
                                // action transmitted and passes a null image on for display.
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ScreenshotData, ActionMode.Transmited);
                                }

                                CheckClientStillShowAndShowScreenshot(myClientName, img, bError);
                                break;
                            }
                        #endregion (byte)GateHeaderKind.HeaderKind_ExtendedClientData2

                        #region (byte)GateHeaderKind.HeaderKind_Get_RecID_Hdg9

                        case (byte)GateHeaderKind.HeaderKind_Get_RecID_Hdg9:
                            try
                            {
                                // This kind and the next five carry nothing that is displayed.
                                // Each only advances its queued action when the package is not
                                // stale.
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Get_RecID_Hdg9, ActionMode.Transmited);
                                }
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Get_RecID_Hdg9

                        #region (byte)GateHeaderKind.HeaderKind_HDGCaptureAndSPICEDataDevice_Hdg9

                        case (byte)GateHeaderKind.HeaderKind_DeviceLockSettings:
                            try
                            {
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_DeviceLockSettings, ActionMode.Transmited);
                                }
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_HDGCaptureAndSPICEDataDevice_Hdg9

                        #region (byte)GateHeaderKind.HeaderKind_ClientTransferUserExclusive_Hdg9

                        case (byte)GateHeaderKind.HeaderKind_ClientTransferUserExclusive:
                            try
                            {
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientTransferUserExclusive, ActionMode.Transmited);
                                }
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_ClientTransferUserExclusive_Hdg9

                        #region (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Enable_Hdg11

                        case (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Enable:
                            try
                            {
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Enable, ActionMode.Transmited);
                                }
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Enable_Hdg11

                        #region (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Security_Hdg11

                        case (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Security:
                            try
                            {
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Security, ActionMode.Transmited);
                                }
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Remote_Assistance_Security_Hdg11

                        #region (byte)GateHeaderKind.HeaderKind_Seminar_ResetSeminar_Hdg11

                        case (byte)GateHeaderKind.HeaderKind_Seminar_ResetSeminar:
                            try
                            {
                                // The seminar-reset settings are decoded before the action is
                                // marked, so a payload that does not convert leaves the action
                                // untransmitted.
                                var prt = (tResetSeminarStrk)ByteArrayToStructure(gPackage.Data, typeof(tResetSeminarStrk));
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Seminar_ResetSeminar, ActionMode.Transmited);
                                }

                                CheckClientStillShowAndShowSeminarResetSettings(myClientName, prt, bError);
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Seminar_ResetSeminar_Hdg11

                        #region (byte)GateHeaderKind.HeaderKind_ClientType_Hdg11

                        case (byte)GateHeaderKind.HeaderKind_ClientType:
                            try
                            {
                                if (!bError)
                                {
                                    FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_ClientType, ActionMode.Transmited);
                                }
                            }
                            catch
                            { }

                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_ClientType_Hdg11

                        #region (byte)GateHeaderKind.HeaderKind_Client_Notes

                        case (byte)GateHeaderKind.HeaderKind_Client_Notes:
                            // One notes answer completes two queued actions, the note send and the
                            // note fetch.
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Client_Notes, ActionMode.Transmited);
                            }
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, (byte)GateHeaderKind.HeaderKind_Get_Client_Notes, ActionMode.Transmited);
                            }
                            break;

                        #endregion (byte)GateHeaderKind.HeaderKind_Client_Notes

                        // The client commands' own answers carry no data: they end their action.
                        default:
                            if (!bError)
                            {
                                FormActionQueueHandling.ModifyAction(myClientName, WurzelPfad, gPackage.Header.Kind, ActionMode.Transmited);
                            }
                            break;
                    }
                }
            }
        }

        #endregion public delegates/events/classes/structures/variables/constants/enumerations/types
    }
}
