/*
 * Defines the fixed byte layouts of the room, client, action, settings, inventory, disk and
 * schedule packages exchanged with the client agents, plus three classes that turn some of them
 * into strings, bools and lists for the windows. Every struct is sequential, so fields are laid
 * out in declaration order. All but the two room structs use Pack = 1, so their size is the plain
 * sum of their field sizes. Several package kinds have one layout per agent generation, and the
 * struct chosen for a buffer decides how its bytes are read. LogonSettingsStrk converts in both
 * directions, while ExDiskStrk and ExHDDLayoutStrk only read the marshalled form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace HDMShare
{
    // Byte layouts of the packages and actions exchanged with the client agents through the gate.
    // They are marshalled with HDMComDll.StructureToByteArray / ByteArrayToStructure; every part
    // and the client-agent stand-in use these definitions.

    /// <summary>A room package of the older layout (164 bytes).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tRoomStrk
    {
        /// <summary>
        /// No Pack is given, so default alignment applies: each bool marshals as a 4-byte Win32
        /// BOOL, and the 50-byte ShowName is followed by 2 padding bytes so ParentRoomID starts at
        /// offset 56. Trace: 4 + 50 + 2 + 4 + 8 + 8 + 4 + 50 + 2 + 8 × 4 = 164, the size given in
        /// the summary.
        /// </summary>
        public UInt32 ID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] ShowName;
        public UInt32 ParentRoomID;
        /// <summary>
        /// System.Drawing.Point marshals as two 32-bit ints, X then Y, so each position takes 8
        /// bytes.
        /// </summary>
        public Point ParentPos;
        public Point PosAtParent;
        public bool TeacherConsoleEnabled;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] TeacherConsolePWD;
        public bool HDGUARDMode;
        public bool ModifyAble;
        public bool ModifyEnabled;
        public bool DarkenScreensAvailable;
        public bool InternetLockAvailable;
        public bool ShutdownAvailable;
        public bool USBBlockAvailable;
        public bool WOLAvailable;
    }

    /// <summary>A room package since agent version 9 (172 bytes): adds the audio and printer flags.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct tRoomStrk9
    {
        /// <summary>
        /// The fields up to WOLAvailable match tRoomStrk, so the first 164 bytes read the same in
        /// both layouts; the two extra 4-byte BOOLs bring the size to 172.
        /// </summary>
        public UInt32 ID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] ShowName;
        public UInt32 ParentRoomID;
        public Point ParentPos;
        public Point PosAtParent;
        public bool TeacherConsoleEnabled;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] TeacherConsolePWD;
        public bool HDGUARDMode;
        public bool ModifyAble;
        public bool ModifyEnabled;
        public bool DarkenScreensAvailable;
        public bool InternetLockAvailable;
        public bool ShutdownAvailable;
        public bool USBBlockAvailable;
        public bool WOLAvailable;
        public bool MuteAudioAvailable;
        public bool LockPrinterAvailable;
    }

    /// <summary>
    /// The client package a client agent publishes in its signature's namespace (current layout).
    /// Older layouts are turned into this one by SharedFunctions.ConvertClientDataToClientDataDefault.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tClientDataDefault
    {
        /// <summary>
        /// With Pack = 1 no padding is inserted, so the package is 8 + 50 + 1 + 46 + 1 + 17 + 1 +
        /// 32 + 1 + 32 + 32 + 20 + 20 + 1 + 4 + 8 + 4 + 1 = 279 bytes.
        /// </summary>
        public UInt64 ClientReference;
        /// <summary>
        /// A ByValArray field is marshalled inline as exactly SizeConst elements. An array whose
        /// length differs from SizeConst makes the marshaller throw an ArgumentException when the
        /// struct is written, so each array must be allocated at its full size.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] Name;
        /// <summary>
        /// Name, IP, Mac, PWD and Signature are each followed by their own length byte; AdminPWD,
        /// MasterPWD and SerialNumber have none.
        /// </summary>
        public byte NameLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 46)]
        public byte[] IP;
        public byte IPLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public byte[] Mac;
        public byte MacLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] PWD;
        public byte PWDLen;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] AdminPWD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] MasterPWD;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] SerialNumber;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] Signature;
        public byte SignatureLen;
        public Int32 Version;
        /// <summary>ClassHDMComDLL._HDGUARD_Status bits; bits 32-35 as ClientStrk decodes them.</summary>
        public UInt64 HDGUARDStatus;
        public Int32 productState;
        public byte Online;
    }

    /// <summary>The client package of version 9.0.05 agents (no IP or passwords; the signature stands in SerialNumber).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tClientData9005
    {
        /// <summary>
        /// Pack = 1 gives 8 + 50 + 17 + 20 + 4 + 4 + 4 + 1 = 108 bytes. HDGUARDStatus is 32 bits
        /// wide here but 64 bits in tClientDataDefault, so this layout has no room for the higher
        /// status bits.
        /// </summary>
        public UInt64 ClientReference;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] Name;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 17)]
        public byte[] Mac;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public byte[] SerialNumber;
        public Int32 Version;
        public UInt32 HDGUARDStatus;
        public Int32 productState;
        public byte Online;
    }

    /// <summary>Head of an "EXTENDED" action: the kind string, the client password and a mode.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ExtendedSendActionStrk
    {
        /// <summary>
        /// With Pack = 1 the head is 40 + 50 + 4 = 94 bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] Action;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 50)]
        public byte[] Password;
        public Int32 Mode;
    }

    /// <summary>
    /// No CharSet is set, so the default Ansi marshalling stores DriveLetter as a single byte. With
    /// Pack = 1 the package is 32 + 1 + 1 + 1 + 1 + 8 = 44 bytes, and SWAPSize starts at offset 36.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SendPartModeStrk
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Password;
        public byte Disk;
        public byte Part;
        public char DriveLetter;
        public byte Mode;
        public Int64 SWAPSize;
    }

    /// <summary>
    /// 38 bytes with Pack = 1: the 32-byte password, then one byte for each lock mode in the order
    /// listed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SendDefaultLocksStrk
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Password;
        public byte ScreenLockMode;
        public byte InternetBlockMode;
        public byte AudioMuteMode;
        public byte PrinterStampMode;
        public byte PrinterLockMode;
        public byte USBBlockMode;
    }

    /// <summary>
    /// Each field marshals at the size of USB_MODE's underlying type, so this layout changes if
    /// that enum's base type changes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tTeacherConsoleConfigStrk
    {
        public ClassHDMComDLL.USB_MODE CurrentMode;
        public ClassHDMComDLL.USB_MODE DefaultMode;
    }

    /// <summary>Power saver settings; times travel as DateTime.ToBinary values.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tPowerSaverStrk
    {
        /// <summary>
        /// Only fields are marshalled, and the private Int64 backing fields count just like public
        /// ones, while the properties add no bytes. Each bool is still a 4-byte BOOL under Pack =
        /// 1, so every flag-and-time pair takes 12 bytes and the struct takes 8 × 12 = 96.
        /// </summary>
        public bool WOLEnabled;
        Int64 _woltime;
        /// <summary>
        /// ToBinary stores the DateTimeKind together with the ticks, and FromBinary restores it. A
        /// Local value is adjusted to the reading machine's time zone, and a zeroed field reads
        /// back as DateTime.MinValue.
        /// </summary>
        public DateTime WOLTime { get { return DateTime.FromBinary(_woltime); } set { _woltime = value.ToBinary(); } }
        public bool ShutdownEnabled;
        Int64 _shutdowntime;
        public DateTime ShutdownTime { get { return DateTime.FromBinary(_shutdowntime); } set { _shutdowntime = value.ToBinary(); } }
        public bool Task1_WOLEnabled;
        Int64 _task1woltime;
        public DateTime Task1_WOLTime { get { return DateTime.FromBinary(_task1woltime); } set { _task1woltime = value.ToBinary(); } }
        public bool Task1_ShutdownEnabled;
        Int64 _task1shutdowntime;
        public DateTime Task1_ShutdownTime { get { return DateTime.FromBinary(_task1shutdowntime); } set { _task1shutdowntime = value.ToBinary(); } }
        public bool Task2_WOLEnabled;
        Int64 _task2woltime;
        public DateTime Task2_WOLTime { get { return DateTime.FromBinary(_task2woltime); } set { _task2woltime = value.ToBinary(); } }
        public bool Task2_ShutdownEnabled;
        Int64 _task2shutdowntime;
        public DateTime Task2_ShutdownTime { get { return DateTime.FromBinary(_task2shutdowntime); } set { _task2shutdowntime = value.ToBinary(); } }
        public bool Task3_WOLEnabled;
        Int64 _task3woltime;
        public DateTime Task3_WOLTime { get { return DateTime.FromBinary(_task3woltime); } set { _task3woltime = value.ToBinary(); } }
        public bool Task3_ShutdownEnabled;
        Int64 _task3shutdowntime;
        public DateTime Task3_ShutdownTime { get { return DateTime.FromBinary(_task3shutdowntime); } set { _task3shutdowntime = value.ToBinary(); } }
    }

    /// <summary>Logon settings as sent: the user to preset and the list of users, NUL-separated.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tLogonSettingsStrk
    {
        /// <summary>
        /// 1 + 256 + 2048 = 2305 bytes. Both text arrays hold UTF-16 text, so they fit 128 and 1024
        /// characters, counting NUL separators and padding.
        /// </summary>
        public byte HideLogonUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] DefaultLogonUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2048)]
        public byte[] AllUsers;
    }

    /// <summary>
    /// Managed form of tLogonSettingsStrk. The two Fill methods copy it in each direction.
    /// </summary>
    public class LogonSettingsStrk
    {
        public bool HideLogonUser;
        public string DefaultLogonUser = string.Empty;
        public string AllUsers = string.Empty;

        public void FillFromtLogonSettingsStrk(tLogonSettingsStrk inStrk)
        {
            // Any non-zero byte counts as true.
            HideLogonUser = inStrk.HideLogonUser != 0;
            // Decodes the whole fixed array as UTF-16LE and strips only trailing NULs, so the
            // padding is removed while the inner separators stay. A null array yields an empty
            // string.
            DefaultLogonUser = System.Text.Encoding.Unicode.GetString(inStrk.DefaultLogonUser ?? new byte[0]).TrimEnd('\0');
            // Example: the bytes 41 00 00 00 42 00 00 00 decode to "A\0B\0", and trimming leaves
            // "A\0B" with the separator kept.
            AllUsers = System.Text.Encoding.Unicode.GetString(inStrk.AllUsers ?? new byte[0]).TrimEnd('\0');
        }

        public void FillTotLogonSettingsStrk(out tLogonSettingsStrk outStrk)
        {
            // Convert.ToByte maps true to 1 and false to 0. The lengths passed below repeat the
            // SizeConst values of the target fields (256 and 2048), so they must change together.
            outStrk.HideLogonUser = Convert.ToByte(HideLogonUser);
            AllShared.InsertUnicodeStringWithFixedLength(out outStrk.DefaultLogonUser, DefaultLogonUser, 256);
            AllShared.InsertUnicodeStringWithFixedLength(out outStrk.AllUsers, AllUsers, 2048);
        }
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tVisibilityStrk
    {
        /// <summary>
        /// Five bytes with Pack = 1. tVisibilityStrk81 and tVisibilityStrk10 repeat these fields in
        /// the same order and add one and two trailing bytes, so a shorter layout's bytes form a
        /// prefix of a longer one's.
        /// </summary>
        public byte ShowHDGUARDNagScreen;
        public byte ShowHDGUARDTrayIcon;
        public byte ShowHDGUARDTrayForm;
        public byte HDGUARDDesktopIconExists;
        public byte HDGUARDStartMenuIconExists;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tVisibilityStrk81
    {
        public byte ShowHDGUARDNagScreen;
        public byte ShowHDGUARDTrayIcon;
        public byte ShowHDGUARDTrayForm;
        public byte HDGUARDDesktopIconExists;
        public byte HDGUARDStartMenuIconExists;
        public byte EnableHDGUARDTrayIconPopup;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tVisibilityStrk10
    {
        public byte ShowHDGUARDNagScreen;
        public byte ShowHDGUARDTrayIcon;
        public byte ShowHDGUARDTrayForm;
        public byte HDGUARDDesktopIconExists;
        public byte HDGUARDStartMenuIconExists;
        public byte EnableHDGUARDTrayIconPopup;
        public byte OverrideVisibilitySettingsForAdmin;
    }

    /// <summary>When the seminar mode resets: weekday bits (Sunday = 1 ... Saturday = 64), day-of-month bits, or by the user.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tResetSeminarStrk
    {
        /// <summary>
        /// Weekday is a bit set: Monday plus Friday gives 2 + 32 = 34, and all seven days give 127.
        /// Pack = 1 puts Day at offset 1, making the package 6 bytes.
        /// </summary>
        public byte Weekday;
        public UInt32 Day;
        public byte ByUser;
    }

    /// <summary>A client note; dates travel as DateTime.ToBinary values.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ClientNoteStrk
    {
        /// <summary>
        /// Read marshals as a 4-byte BOOL, so a note is 8 + 4 + 8 + 1024 = 1044 bytes. As in
        /// tPowerSaverStrk, the private Int64 fields carry the dates and the properties add
        /// nothing.
        /// </summary>
        Int64 _createdate;
        public DateTime CreateDate { get { return DateTime.FromBinary(_createdate); } set { _createdate = value.ToBinary(); } }
        public bool Read;
        Int64 _readdate;
        public DateTime ReadDate { get { return DateTime.FromBinary(_readdate); } set { _readdate = value.ToBinary(); } }
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1024)]
        public byte[] MsgText;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ClientNoteListStrk
    {
        /// <summary>
        /// There are always 100 slots, 400 bytes in all; the layout holds no count of used slots.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 100)]
        public UInt32[] idList;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ClientHistoryStrk
    {
        /// <summary>
        /// 8 + 256 = 264 bytes. TimeStamp is a raw Int64 here, not wrapped in a DateTime property
        /// as in ClientNoteStrk.
        /// </summary>
        public Int64 TimeStamp;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] Entry;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SYSTEMTIME
    {
        /// <summary>
        /// Eight UInt16 fields in the order of the Win32 SYSTEMTIME structure, 16 bytes, embedded
        /// inline in tExtendedInfoStrk.
        /// </summary>
        public UInt16 wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
    }

    /// <summary>Inventory of a client before agent version 9 (text fields are 255-byte ANSI).</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tExtendedInfoStrk
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] CPUVendor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] CPUName;
        /// <summary>
        /// With Pack = 1 the byte and Int32 fields sit between the 255-byte arrays without padding,
        /// so each field's offset is the running sum of the sizes above it.
        /// </summary>
        public byte CPUCores;
        public Int32 CPUFreq;
        public Int32 TotalRAM;
        public SYSTEMTIME OSInstallDate;
        public byte OSx64;
        public byte ServicePackLevel;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] MBVendor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] MBName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] Domain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] OSVersion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] GCVendor;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] GCName;
        public Int32 GCXResolution;
        public Int32 GCYResolution;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] Printers;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] IPs;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] MACs;
        public byte DHCP;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] DHCPServer;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 255)] public byte[] Gateway;
    }

    /// <summary>Second inventory block of version 11 clients.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tHDG11ExtendedInfoStrk2
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] BIOSVersion;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] BIOSReleaseDate;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] BaseBoardVersion;
        /// <summary>
        /// 64 + 32 + 64 + 3 × 4 = 172 bytes.
        /// </summary>
        public UInt32 OSbuildNumber;
        public UInt32 ProductType;
        public UInt32 windowsGenuineState;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tAdvInfoStrk
    {
        /// <summary>
        /// 147 bytes: four UInt32 values (16 bytes), two bytes, the 128-byte CurrentUser and one
        /// status byte.
        /// </summary>
        public UInt32 OnlineTime;
        public UInt32 Idle;
        public UInt32 osMajorVersion;
        public UInt32 osMinorVersion;
        public byte osServer;
        public byte osX64;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
        public byte[] CurrentUser;
        public byte AdvStatus;
    }

    /// <summary>One partition of a client's disk layout as sent.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tExDiskStrk
    {
        /// <summary>
        /// Pack = 1 makes each entry 4 + 4 × 1 + 8 + 8 + 16 + 64 + 6 × 1 + 4 = 114 bytes. The
        /// layout structs below embed these entries back to back.
        /// </summary>
        public UInt32 ID;
        public byte Disk;
        public byte Part;
        public byte DriveLetter;
        public byte Parttype;
        public Int64 Len;
        public Int64 Free;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public byte[] FileSystem;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public byte[] Name;
        public byte Mode;
        public byte Mounted;
        public byte BootPartition;
        public byte HDGUARDPartition;
        public byte VirtualHidden;
        public byte SWAP;
        public UInt32 ProtectedByPartID;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tExHDDLayoutStrk
    {
        /// <summary>
        /// A 1 + 4 + 8 + 4 = 17-byte header, then 32 entries of 114 bytes, 3665 bytes in all. Fill
        /// reads no more than Count leading entries.
        /// </summary>
        public byte HDGUARDStatus;
        public UInt32 PercentUsage;
        public UInt64 ByteUsage;
        public UInt32 Count;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public tExDiskStrk[] Disks;
    }

    /// <summary>Disk layout of version 12 clients: up to 64 partitions.</summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tExHDDLayoutStrk12
    {
        /// <summary>
        /// Same header with 64 entries: 17 + 64 × 114 = 7313 bytes.
        /// </summary>
        public byte HDGUARDStatus;
        public UInt32 PercentUsage;
        public UInt64 ByteUsage;
        public UInt32 Count;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public tExDiskStrk[] Disks;
    }

    /// <summary>A partition of a client's disk layout as the windows show it.</summary>
    public class ExDiskStrk
    {
        // modes of tExDiskStrk.Mode: ClassHDMComDLL.HDG_VOL_MODE, 5 = swap target
        // the members the partition window binds by name are properties
        public UInt32 ID;
        public byte Disk { get; set; }
        public byte Part { get; set; }
        public char DriveLetter { get; set; }
        public byte Parttype;
        public Int64 Len;
        public Int64 Free;
        public string FileSystem { get; set; }
        public string Name;
        public byte Mode;
        public bool Mounted;
        public bool BootPartition;
        public bool HDGUARDPartition { get; set; }
        public byte VirtualHidden;
        public bool SWAP { get; set; }
        public UInt32 ProtectedByPartID;

        public ExDiskStrk(tExDiskStrk inStrk)
        {
            // The (char) cast takes the byte as a code point from 0 to 255, so 67 becomes 'C' and
            // 0 becomes '\0'.
            ID = inStrk.ID; Disk = inStrk.Disk; Part = inStrk.Part; DriveLetter = (char)inStrk.DriveLetter;
            Parttype = inStrk.Parttype; Len = inStrk.Len; Free = inStrk.Free;
            // FileSystem and Name are decoded with Encoding.Default, the process's default code
            // page, and lose their trailing NUL padding. A null array gives an empty string.
            FileSystem = System.Text.Encoding.Default.GetString(inStrk.FileSystem ?? new byte[0]).TrimEnd('\0');
            Name = System.Text.Encoding.Default.GetString(inStrk.Name ?? new byte[0]).TrimEnd('\0');
            // Each flag byte becomes true for any non-zero value; Mode and VirtualHidden stay raw
            // bytes.
            Mode = inStrk.Mode; Mounted = inStrk.Mounted != 0; BootPartition = inStrk.BootPartition != 0;
            HDGUARDPartition = inStrk.HDGUARDPartition != 0; VirtualHidden = inStrk.VirtualHidden;
            SWAP = inStrk.SWAP != 0; ProtectedByPartID = inStrk.ProtectedByPartID;
        }

        public Int64 Length { get { return Len; } }
        /// <summary>
        /// Each of these three properties compares Mode with a single HDG_VOL_MODE value, so a Mode
        /// matching none of them, such as the swap-target mode, leaves all three false.
        /// </summary>
        public bool ReadOnly { get { return Mode == (byte)ClassHDMComDLL.HDG_VOL_MODE.RDO; } }
        public bool Protected { get { return Mode == (byte)ClassHDMComDLL.HDG_VOL_MODE.PROTECTED; } }
        public bool NoAccess { get { return Mode == (byte)ClassHDMComDLL.HDG_VOL_MODE.NOD; } }
        public string strLength { get { return SWAPSizes.FormatDiskSize(Len); } }
        /// <summary>
        /// A negative Free gives an empty string instead of a formatted size; strLength formats Len
        /// without that check.
        /// </summary>
        public string strFree { get { return Free < 0 ? string.Empty : SWAPSizes.FormatDiskSize(Free); } }
    }

    /// <summary>A client's disk layout as the windows show it.</summary>
    public class ExHDDLayoutStrk
    {
        /// <summary>
        /// Fill clears this list before adding entries, so each call replaces the earlier layout
        /// instead of appending to it.
        /// </summary>
        public List<ExDiskStrk> HDDLayout = new List<ExDiskStrk>();
        public bool HDGUARDStatus;
        public UInt32 PercentUsage;
        public Int64 ByteUsage;

        /// <summary>
        /// The two overloads differ only in the disk array size (32 or 64 entries), and both pass
        /// their fields on to Fill.
        /// </summary>
        public void FillFromtExHDDLayoutStrk(tExHDDLayoutStrk inStrk)
        {
            Fill(inStrk.HDGUARDStatus, inStrk.PercentUsage, inStrk.ByteUsage, inStrk.Count, inStrk.Disks);
        }

        public void FillFromtExHDDLayoutStrk(tExHDDLayoutStrk12 inStrk)
        {
            Fill(inStrk.HDGUARDStatus, inStrk.PercentUsage, inStrk.ByteUsage, inStrk.Count, inStrk.Disks);
        }

        void Fill(byte inStatus, UInt32 inPercent, UInt64 inBytes, UInt32 inCount, tExDiskStrk[] inDisks)
        {
            HDGUARDStatus = inStatus != 0;
            PercentUsage = inPercent;
            // The unsigned count is cast to the signed field, so only values up to Int64.MaxValue
            // keep their meaning.
            ByteUsage = (Int64)inBytes;
            HDDLayout.Clear();
            // The loop stops at the smaller of Count and the array length and adds nothing for a
            // null array. Example: Count 3 on a 32-entry array adds 3 entries, and Count 40 adds
            // only 32.
            for (int i = 0; inDisks != null && i < inCount && i < inDisks.Length; i++)
                HDDLayout.Add(new ExDiskStrk(inDisks[i]));
        }
    }

    // Update schedules of agent version 7 (tClientSchedule*) and 8 (*Hdg8); 9 and 11 use ClassHDMComDLL._UP_DATA(_11).
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tClientScheduleSet
    {
        /// <summary>
        /// Pack = 1 gives four bytes, the 2-byte LengthInMinutes at offset 4, four more bytes and
        /// the 256-byte command: 266 bytes per set.
        /// </summary>
        public byte IsActive;
        public byte Weekday;
        public byte Hour;
        public byte Minute;
        public UInt16 LengthInMinutes;
        public byte ForceUpdate;
        public byte AutoLogin;
        /// <summary>Non-zero: every workday instead of Weekday.</summary>
        public byte IgnoreDayOfWeek;
        public byte DoWindowsUpdate;
        /// <summary>Command run in the task (ANSI).</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
        public byte[] CommandLine;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tClientScheduleConfig
    {
        /// <summary>
        /// Three sets inline (3 × 266 = 798 bytes), then DefaultAutoLogin and six 32-byte
        /// credential arrays, 991 bytes in all.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public tClientScheduleSet[] ScheduleSet;
        public byte DefaultAutoLogin;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] DefaultUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] DefaultPass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] DefaultDomain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] UpdateUser;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] UpdatePass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public byte[] UpdateDomain;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tClientScheduleSetHdg8
    {
        /// <summary>
        /// Seven flag bytes follow LengthInMinutes here instead of four, and the command takes 512
        /// bytes: 4 + 2 + 7 + 512 = 525 bytes per set.
        /// </summary>
        public byte IsActive;
        public byte Weekday;
        public byte Hour;
        public byte Minute;
        public UInt16 LengthInMinutes;
        public byte ForceUpdate;
        public byte DoWindowsUpdate;
        public byte AllowLogin;
        public byte AutoLogin;
        public byte RestartAtEnd;
        public byte WakeOnLAN;
        public byte ExecuteCommandLine;
        /// <summary>Command run in the period (UTF-16, 256 characters).</summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)]
        public byte[] CommandLine;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct tClientScheduleConfigHdg8
    {
        /// <summary>
        /// 3 × 525 = 1575 bytes of sets, then 42 + 256 + 42 + 42 + 1 + 512 + 2 = 897 more, 2472 in
        /// all, with CheckSum in the last two bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public tClientScheduleSetHdg8[] ScheduleSet;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)] public byte[] UserName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)] public byte[] UserPass;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)] public byte[] UserDomain;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 42)] public byte[] AdminName;
        public byte DayLightSavingUpd;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public byte[] HDDarkPath;
        public UInt16 CheckSum;
    }
}
