using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HDMShare
{
    /// <summary>
    /// Kinds of the packages and actions exchanged with the client agents through the gate; the
    /// action queue names an action by the same number (HDMaster_ActionQueue_Form.GetActionText).
    /// A client publishes its data as package "&lt;client&gt;_&lt;kind string&gt;" in namespace
    /// "&lt;signature&gt;_EXTENDEDDATA"; an action starts with the kind string of what it asks for.
    /// An action is the kind string alone (WAKEONLAN), the kind string and the Base64 of its data
    /// (DEFAULTLOCKS), or "EXTENDED", the Base64 of an ExtendedSendActionStrk (kind string,
    /// password, mode) and the Base64 of its data. A get kind asks for the client's data, a set
    /// kind carries them; the locks (5, 7, 9, 25, 27) and the commands take Mode.
    /// </summary>
    public class PackageKind
    {
        public enum Kind : byte
        {
            /// <summary>Get the data of a software activation request.</summary>
            OptionAndUpdateSettings = 28,
            /// <summary>Set the activation answer of the licence server.</summary>
            RDTActivation = 29,
        }

        public enum PKind : byte
        {
            ExtendedMuteAudio = 25,
            ExtendedLockPrinter = 27,
        }

        public const byte ExtendedInfoOnline = 1;
        public const byte ExtendedInfoHDDProtection = 2;
        /// <summary>Mode 1 on, 0 off; with the data "DEFAULT" the default instead of the current state.</summary>
        public const byte SetInternetLock = 5;
        /// <summary>Mode: ClassHDMComDLL.USB_MODE; with the data "DEFAULT" the default.</summary>
        public const byte SetUSBBlock = 7;
        /// <summary>Mode 1 on, 0 off; with the data "DEFAULT" the default.</summary>
        public const byte SetDarkenScreen = 9;
        public const byte ExtendedInfoOffline = 18;
        public const byte ExtendedInfoLicenseDates = 33;
        public const byte ExtendedInfo2 = 65;
        public const byte ClientForegroundViewBefore = 66;
        public const byte ClientNoteMessage = 61;
        public const byte ClientNoteMessages = 62;
        public const byte ClientNoteList = 63;
        public const byte NoITSWarePackage = 90;
        // client commands of the main window ("EXTENDED" actions; what Mode means is noted)
        /// <summary>Data: the new licence key (ANSI); the client checks it.</summary>
        public const byte ClientNewLicenseKey = 30;
        /// <summary>Data: ClassHDMComDLL._CHANGE_PASSWORD with the old and the new password (UTF-16).</summary>
        public const byte ClientChangePassword = 31;
        /// <summary>Mode 1 keep the changes through the next restart, 0 reset them with it.</summary>
        public const byte ClientKeepChanges = 32;
        /// <summary>Mode 1: the client assigns its unassigned disks itself.</summary>
        public const byte ClientHDDAutoAssign = 34;
        /// <summary>Protection on; Mode 1 then restart, 2 then shut down.</summary>
        public const byte ClientActivate = 54;
        /// <summary>Mode 1 on, 0 off.</summary>
        public const byte ClientSeminarMode = 55;
        /// <summary>Mode 1 on, 0 off.</summary>
        public const byte ClientSoftwareTestMode = 56;
        /// <summary>Protection off; Mode 1 then restart, 2 then shut down, 3 keeping Windows updates disabled.</summary>
        public const byte ClientDeactivate = 57;
        /// <summary>Update the client software; data: the new version as text.</summary>
        public const byte ClientUpdate = 58;
        /// <summary>The client's history, answered in namespace "&lt;signature&gt;_CLIENTHISTORY".</summary>
        public const byte ClientHistory = 67;
        /// <summary>Mode 1 forced, 0 as a request to the user.</summary>
        public const byte ClientLogoff = 79;
        /// <summary>Install the pending Windows updates.</summary>
        public const byte ClientWindowsUpdates = 85;

        static readonly Dictionary<byte, string> names = new Dictionary<byte, string>
        {
            { ExtendedInfoOnline, "ADVINFO" }, { ExtendedInfoHDDProtection, "HDDPROTECTION" }, { 3, "SETPARTMODE" },
            { 4, "INTERNETLOCK" }, { SetInternetLock, "SETINTERNETLOCK" }, { 6, "USBBLOCK" }, { SetUSBBlock, "SETUSBBLOCK" },
            { 8, "DARKENSCREEN" }, { SetDarkenScreen, "SETDARKENSCREEN" }, { 10, "VISIBILITY" }, { 11, "SETVISIBILITY" },
            { 12, "TASK" }, { 13, "SETTASK" }, { 14, "LOGONSETTINGS" }, { 15, "SETLOGONSETTINGS" },
            { 16, "TASKRESTART" }, { 17, "SETTASKRESTART" }, { ExtendedInfoOffline, "EXTENDEDINFO" }, { 19, "TASKHDG8" },
            { 20, "SETTASKHDG8" }, { 21, "INTERNETEXCLUSION" }, { 22, "SETINTERNETEXCLUSION" }, { 23, "DEFAULTLOCKS" },
            { 24, "MUTEAUDIO" }, { (byte)PKind.ExtendedMuteAudio, "SETMUTEAUDIO" }, { 26, "LOCKPRINTER" },
            { (byte)PKind.ExtendedLockPrinter, "SETLOCKPRINTER" }, { (byte)Kind.OptionAndUpdateSettings, "ACTIVATIONDATA" },
            { (byte)Kind.RDTActivation, "SETACTIVATION" }, { ClientNewLicenseKey, "NEWLICENSEKEY" },
            { ClientChangePassword, "CHANGEPASSWORD" }, { ClientKeepChanges, "KEEPCHANGES" },
            { ExtendedInfoLicenseDates, "LICENSEDATES" }, { ClientHDDAutoAssign, "HDDAUTOASSIGN" }, { 36, "PRODUCTACTIVATION" },
            { 50, "POWERSAVER" }, { 51, "WAKEONLAN" }, { 52, "RESTART" }, { 53, "SHUTDOWN" },
            { ClientActivate, "ACTIVATE" }, { ClientSeminarMode, "SEMINARMODE" }, { ClientSoftwareTestMode, "SOFTWARETESTMODE" },
            { ClientDeactivate, "DEACTIVATE" }, { ClientUpdate, "CLIENTUPDATE" },
            { ClientNoteMessage, "CLIENTNOTEMESSAGE" }, { ClientNoteMessages, "CLIENTNOTEMESSAGES" }, { ClientNoteList, "CLIENTNOTELIST" },
            { ExtendedInfo2, "EXTENDEDINFO2" }, { ClientForegroundViewBefore, "CLIENTSCREEN" }, { ClientHistory, "CLIENTHISTORY" },
            { 70, "STARTUPDATEPERIOD" }, { 71, "RUNOPENTASKS" }, { 72, "OPENTASKS" }, { 73, "COMPLETEDTASKS" },
            { 74, "ADDTASKS" }, { 75, "DELETETASKS" }, { 76, "TASKHISTORY" }, { 77, "TASKPROGRESS" },
            { 78, "INITINSTALLUSER" }, { ClientLogoff, "LOGOFF" }, { 80, "SETINSTALLUSER" }, { 82, "SEMINARRESET" },
            { 83, "SETSEMINARRESET" }, { 84, "ADDTASKSEXECUTE" }, { ClientWindowsUpdates, "WINDOWSUPDATES" },
            { NoITSWarePackage, "NOITSWARE" },
        };

        /// <summary>
        /// Name of a kind in package names and action strings; kinds without a name of their own
        /// are written "KIND" and the number.
        /// </summary>
        public static string GetPackageKindString(byte inKind)
        {
            string name;
            return names.TryGetValue(inKind, out name) ? name : "KIND" + inKind.ToString("D3");
        }
    }

    /// <summary>
    /// Header kinds of the answers (GateDataPackage.Header.Kind) a client agent publishes. An answer
    /// to a request or command of kind K is published as "&lt;client&gt;_&lt;kind string of K&gt;" with header
    /// kind K, so that the name, the header and the queued action all carry the same kind.
    /// </summary>
    public enum GateHeaderKind : byte
    {
        HeaderKind_AdvInfo = PackageKind.ExtendedInfoOnline,
        HeaderKind_HDDLayout_Response = PackageKind.ExtendedInfoHDDProtection,
        HeaderKind_HDD_Get = 3,
        HeaderKind_Teacher_Console_Config = 4,
        HeaderKind_Teacher_Console_USBConfig = 6,
        HeaderKind_Teacher_Console_DarkenScreen = 8,
        HeaderKind_ClientVisibility = 10,
        HeaderKind_Visibility_Response = 11,
        HeaderKind_Task = 12,
        HeaderKind_RDTReconfigClient = 13,
        HeaderKind_ClientLogonSettings = 14,
        HeaderKind_ClientLogonSettings_Response = 15,
        HeaderKind_TaskRestart = 16,
        HeaderKind_ExtendedClientInfo = PackageKind.ExtendedInfoOffline,
        HeaderKind_Task_Hdg8 = 19,
        HeaderKind_Task_Response = 20,
        HeaderKind_Exclusion_Information = 21,
        HeaderKind_Config_Standard_Response = 23,
        HeaderKind_RDT_ProductActivation_Answer = (byte)PackageKind.Kind.OptionAndUpdateSettings,
        HeaderKind_RDT_ProductActivation_PostAnswer = (byte)PackageKind.Kind.RDTActivation,
        HeaderKind_Remote_Assistance_Enable = PackageKind.ClientNewLicenseKey,
        HeaderKind_Remote_Assistance_Security = PackageKind.ClientChangePassword,
        HeaderKind_ClientType = PackageKind.ClientKeepChanges,
        HeaderKind_LicState_Hdg8 = PackageKind.ExtendedInfoLicenseDates,
        HeaderKind_REC_Get = PackageKind.ClientHDDAutoAssign,
        HeaderKind_Standard_ProductActivation = 36,
        HeaderKind_PowerSaver = 50,
        HeaderKind_Shutdown = 53,
        HeaderKind_Client_Notes = PackageKind.ClientNoteMessages,
        HeaderKind_Note_View = PackageKind.ClientNoteList,
        HeaderKind_ExtendedClientInfo2 = PackageKind.ExtendedInfo2,
        HeaderKind_ScreenshotData = PackageKind.ClientForegroundViewBefore,
        HeaderKind_Seminar_ResetSeminar = 82,
        HeaderKind_Task_Message = 101,
        HeaderKind_Standard_ProductActivation_Response = 103,
        HeaderKind_Get_RecID_Hdg9 = 105,
        HeaderKind_Get_Client_Notes = 106,
        HeaderKind_DeviceLockSettings = 107,
        HeaderKind_ClientTransferUserExclusive = 108,
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct GateDataHeader
    {
        public UInt32 ReturnCode;
        public byte Kind;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Description;
    }

    /// <summary>
    /// A client answer: header (return code, kind, error text) followed by the kind's data.
    /// </summary>
    public struct GateDataPackage
    {
        public GateDataHeader Header;
        public byte[] Data;
    }

    public enum DataPckgReturnCode : uint
    {
        DataPackageOk = 0,
        DataPackageError = 1,
    }

    /// <summary>
    /// State of an action in the action queue. The windows name the same four states in several
    /// ways; every spelling is kept as a member with the state's value.
    /// </summary>
    public enum ActionMode
    {
        Pending = 0, Request = Pending, REQUESTED = Pending, requesting = Pending, start = Pending,
        Normal = Pending, WRITE = Pending, Empty = Pending, eNone = Pending, AllClients = Pending,
        Send = 1, send = Send, ToSend = Send,
        Done = 2, done = Done, end = Done, eFinished = Done, Transmited = Done,
        Error = 3, error = Error, eError = Error, OnError = Error,
    }

    /// <summary>
    /// What the tree view shows: clients by licence or by room (each spelling the windows use).
    /// </summary>
    public enum TreeViewType
    {
        License = 0, ClientLicense = License, local_license = License, Clients = License, ttvtLicenses = License,
        Room = 1, RoomClient = Room, room_list = Room, Rooms = Room, ttvtRooms = Room,
    }

    public static class Constants
    {
        public static class HDMGuiAction
        {
            public const byte WakeOnLAN = 51;
            public const byte RestartClient = 52;
            public const byte ShutdownClient = 53;
        }

        public static class ProtocolAction
        {
            /// <summary>The extended info (inventory with the MAC addresses) a client publishes.</summary>
            public const byte a_getExtendedData = PackageKind.ExtendedInfoOffline;
        }
    }

    public enum HDGUARDStartingProcess
    {
        HDMaster,
        RemoteClient,
    }

    /// <summary>Licence state a client reports in tClientDataDefault.productState.</summary>
    public static class Hdgu_Product_State_Lib420
    {
        public enum HdgLicenseState
        {
            // HDMaster configures a client of 9.1 and later only with a state above 0
            Licensed = 1, Unlicensed, InActivateClient, NoClientsInsideLicense, WrongMajorVersion,
            ErrorCreateTypeKey, DatModelNameMismatch, CounterError, LicenseExpired, LicenseInvalid,
            TimedLicenseExpired, TimedLicenseMissing, NoSignature, InvalidSignature, InvalidHardware,
            NotInitialized, TimeExpiredRestore,
        }
    }

    public static class EnumProductState
    {
        /// <summary>productState of a client without HDGUARD (or not yet reported).</summary>
        public const int NoHDGUARD = -1;
    }

    public static class EnumUsbBlockMode
    {
        public const ClassHDMComDLL.USB_MODE UsbBlockModeNone = ClassHDMComDLL.USB_MODE.USB_MODE_ALLOW;
    }

    public static class EnumHttpInterfaceResultCode
    {
        public enum Localized : uint
        {
            Ok = 0,
            NoData = 1,
            ConnectionFailed = 2,
        }
    }

    public delegate void ShowNewVersionUpdateHintDelegate(int inVersion, string inVersionText, string inHistory);
}
