using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace HDMShare
{
    /// <summary>
    /// Kinds of the packages and actions exchanged with the client agents through the gate. A
    /// client publishes its data as package "&lt;client&gt;_&lt;kind string&gt;" in namespace
    /// "&lt;signature&gt;_EXTENDEDDATA"; an action starts with the kind string of what it asks for.
    /// An action is the kind string alone (WAKEONLAN), the kind string and the Base64 of its data
    /// (DEFAULTLOCKS), or "EXTENDED", the Base64 of an ExtendedSendActionStrk (kind string,
    /// password, mode) and the Base64 of its data. Without data it asks for the client's data of
    /// that kind; with data it sets them; the locks (4, 6, 8, 86, 87) and the commands take Mode.
    /// </summary>
    public class PackageKind
    {
        public enum Kind : byte
        {
            OptionAndUpdateSettings = 71,
            RDTActivation = 72,
        }

        public enum PKind : byte
        {
            ExtendedLockPrinter = 86,
            ExtendedMuteAudio = 87,
        }

        public const byte ExtendedInfoOnline = 40;
        public const byte ExtendedInfoOffline = 41;
        public const byte ExtendedInfoHDDProtection = 42;
        public const byte ExtendedInfoLicenseDates = 43;
        public const byte ExtendedInfo2 = 44;
        public const byte ClientForegroundViewBefore = 45;
        public const byte ClientNoteMessage = 61;
        public const byte ClientNoteMessages = 62;
        public const byte ClientNoteList = 63;
        public const byte NoITSWarePackage = 90;
        // client commands of the main window ("EXTENDED" actions; what Mode means is noted)
        /// <summary>Protection on; Mode 1 then restart, 2 then shut down.</summary>
        public const byte ClientActivate = 46;
        /// <summary>Protection off; Mode 1 then restart, 2 then shut down, 3 keeping Windows updates disabled.</summary>
        public const byte ClientDeactivate = 47;
        /// <summary>Mode 1 on, 0 off.</summary>
        public const byte ClientSeminarMode = 48;
        /// <summary>Mode 1 on, 0 off.</summary>
        public const byte ClientSoftwareTestMode = 49;
        /// <summary>Mode 1 keep the changes through the next restart, 0 reset them with it.</summary>
        public const byte ClientKeepChanges = 51;
        /// <summary>Mode 1 forced, 0 as a request to the user.</summary>
        public const byte ClientLogoff = 52;
        /// <summary>Update the client software; data: the new version as text.</summary>
        public const byte ClientUpdate = 53;
        /// <summary>Data: the new licence key (ANSI); the client checks it.</summary>
        public const byte ClientNewLicenseKey = 54;
        /// <summary>Data: ClassHDMComDLL._CHANGE_PASSWORD with the old and the new password (UTF-16).</summary>
        public const byte ClientChangePassword = 55;

        static readonly Dictionary<byte, string> names = new Dictionary<byte, string>
        {
            { 1, "TEACHERCONSOLECONFIG" }, { 2, "TEACHERCONSOLEUSBCONFIG" }, { 3, "SETPARTMODE" },
            { 4, "INTERNETLOCK" }, { 5, "DEFAULTINTERNETLOCK" }, { 6, "USBBLOCK" }, { 7, "DEFAULTUSBBLOCK" },
            { 8, "DARKENSCREEN" }, { 9, "DEFAULTDARKENSCREEN" }, { 10, "VISIBILITY" }, { 11, "SETVISIBILITY" },
            { 12, "SHUTDOWN" }, { 13, "RESTART" }, { 14, "LOGONSETTINGS" }, { 15, "SETLOGONSETTINGS" },
            { 16, "POWERSAVER" }, { 17, "SETPOWERSAVER" }, { 18, "TASK" }, { 19, "SETTASK" }, { 20, "WAKEONLAN" },
            { 21, "EXTENDEDINFO" }, { 22, "INTERNETEXCLUSION" }, { 23, "DEFAULTLOCKS" }, { 24, "HDDLAYOUT" },
            { 25, "ADVINFO" }, { 26, "SCREENSHOT" }, { 27, "RECID" }, { 28, "DEVICELOCKSETTINGS" },
            { 29, "TRANSFERUSEREXCLUSIVE" }, { 30, "REMOTEASSISTANCEENABLE" }, { 31, "REMOTEASSISTANCESECURITY" },
            { 32, "CLIENTTYPE" }, { 33, "RECONFIGCLIENT" }, { 34, "TASKRESTART" }, { 35, "LICSTATE" },
            { 36, "PRODUCTACTIVATION" }, { 37, "CLIENTHISTORY" },
            { ExtendedInfoOnline, "EXTENDEDINFOONLINE" }, { ExtendedInfoOffline, "EXTENDEDINFOOFFLINE" },
            { ExtendedInfoHDDProtection, "HDDPROTECTION" }, { ExtendedInfoLicenseDates, "LICENSEDATES" },
            { ExtendedInfo2, "EXTENDEDINFO2" }, { ClientForegroundViewBefore, "FOREGROUNDVIEWBEFORE" },
            { 50, "MASTERDATA" }, { ClientNoteMessage, "CLIENTNOTEMESSAGE" }, { ClientNoteMessages, "CLIENTNOTEMESSAGES" },
            { ClientNoteList, "CLIENTNOTELIST" }, { (byte)Kind.OptionAndUpdateSettings, "OPTIONANDUPDATESETTINGS" },
            { (byte)Kind.RDTActivation, "RDTACTIVATION" }, { 73, "SOFTWAREACTIVATIONREQUEST" }, { 76, "SOFTWAREDISTRIBUTION" },
            { 78, "WINDOWSUPDATES" }, { 80, "SEMINARSTATE" }, { 82, "TEACHERCONSOLESTATE" }, { 83, "RESETSEMINAR" },
            { (byte)PKind.ExtendedLockPrinter, "LOCKPRINTER" }, { (byte)PKind.ExtendedMuteAudio, "MUTEAUDIO" },
            { NoITSWarePackage, "NOITSWARE" }, { ClientActivate, "ACTIVATE" }, { ClientDeactivate, "DEACTIVATE" },
            { ClientSeminarMode, "SEMINARMODE" }, { ClientSoftwareTestMode, "SOFTWARETESTMODE" }, { ClientKeepChanges, "KEEPCHANGES" },
            { ClientLogoff, "LOGOFF" }, { ClientUpdate, "CLIENTUPDATE" }, { ClientNewLicenseKey, "NEWLICENSEKEY" },
            { ClientChangePassword, "CHANGEPASSWORD" },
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
    /// kind K, so that the name, the header and the queued action all carry the same kind
    /// (requests: 4, 6, 8 locks, 10 visibility, 14 logon, 19 update periods, 21 web-lock exclusions,
    /// 40 advanced info, 41 extended info, 42 disk layout, 43 licence dates, 44 extended info 2,
    /// 45 screenshot, 63 note list, 82 seminar reset; commands: 3 partition mode, 11, 12, 15, 23, 72).
    /// </summary>
    public enum GateHeaderKind : byte
    {
        HeaderKind_Teacher_Console_Config = 4,
        HeaderKind_Teacher_Console_USBConfig = 6,
        HeaderKind_Shutdown = 12,
        HeaderKind_Teacher_Console_DarkenScreen = 8,
        HeaderKind_ClientVisibility = 10,
        HeaderKind_Visibility_Response = 11,
        HeaderKind_Config_Standard_Response = 23,
        HeaderKind_Task_Message = 101,
        HeaderKind_RDTReconfigClient = 33,
        HeaderKind_ClientLogonSettings = 14,
        HeaderKind_ClientLogonSettings_Response = 15,
        HeaderKind_Task = 102,
        HeaderKind_Task_Hdg8 = 19,
        HeaderKind_TaskRestart = 34,
        HeaderKind_Task_Response = 18,
        HeaderKind_PowerSaver = 16,
        HeaderKind_HDD_Get = 3,
        HeaderKind_HDDLayout_Response = 42,
        HeaderKind_AdvInfo = 40,
        HeaderKind_ExtendedClientInfo = 41,
        HeaderKind_ExtendedClientInfo2 = 44,
        HeaderKind_Exclusion_Information = 21,
        HeaderKind_Standard_ProductActivation = 36,
        HeaderKind_Standard_ProductActivation_Response = 103,
        HeaderKind_RDT_ProductActivation_Answer = 72,
        HeaderKind_RDT_ProductActivation_PostAnswer = 104,
        HeaderKind_LicState_Hdg8 = 43,
        HeaderKind_REC_Get = 105,
        HeaderKind_Get_RecID_Hdg9 = 27,
        HeaderKind_Note_View = 63,
        HeaderKind_ScreenshotData = 45,
        HeaderKind_DeviceLockSettings = 28,
        HeaderKind_ClientTransferUserExclusive = 29,
        HeaderKind_Remote_Assistance_Enable = 30,
        HeaderKind_Remote_Assistance_Security = 31,
        HeaderKind_Seminar_ResetSeminar = 82,
        HeaderKind_ClientType = 32,
        HeaderKind_Client_Notes = 62,
        HeaderKind_Get_Client_Notes = 106,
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
            public const byte ShutdownClient = 12;
            public const byte RestartClient = 13;
            public const byte WakeOnLAN = 20;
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
