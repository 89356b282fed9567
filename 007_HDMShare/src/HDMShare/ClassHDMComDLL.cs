/*
 * Declares the managed side of the native library named by HDMComDLLName: platform-invoke entry
 * points that read and change settings on client PCs identified by a UInt64 client reference, plus
 * local serial and activation checks, and the packed structs and byte-sized enums those calls
 * exchange. Every import uses StdCall and the same library constant. Many client calls share one
 * shape: client reference, password bytes, a struct or mode value, then an error-message buffer
 * and its length. The structs use Pack = 1 with explicit alignment arrays, so their managed field
 * order and sizes are the byte layout the library reads and writes. Apart from small property
 * aliases, SerialIsExpired is the only managed logic, combining a SERIAL_INFO's expired flag with
 * its end date.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows;
using System.Net.NetworkInformation;

namespace HDMShare
{
    public class ClassHDMComDLL
    {
        /// <summary>
        /// Library name for agent version 9; nothing binds to it directly, since every import goes
        /// through HDMComDLLName below.
        /// </summary>
        const String HDMCom9DLLName = "HDM9Com.DLL";
        const String HDMCom10DLLName = "HDM10Com.DLL";
        /// <summary>
        /// DllImport needs a compile-time constant, so every import in this class binds to whatever
        /// this resolves to; pointing it at HDMCom9DLLName would move the whole set of entry points
        /// to that library on the next build, and there is no switch at run time.
        /// </summary>
        public const String HDMComDLLName = HDMCom10DLLName;

        /// <summary>
        /// Four distinct request kinds, 0 through 3, typed UInt64 like the inProductType parameter
        /// of HDG9CheckNewSerial.
        /// </summary>
        public const UInt64 HDGUARD_CLIENT_ACTIVATION_REQUEST = 0;
        public const UInt64 HDGUARD_MASTER_ACTIVATION_REQUEST = 1;
        public const UInt64 HDGUARD_SERVICE_ACTIVATION_REQUEST = 2;
        public const UInt64 HDGUARD_TYPE4_ACTIVATION_REQUEST = 3;


        /// <summary>
        /// The Boolean result is marshalled by default as a four-byte Win32 BOOL, where any
        /// non-zero value reads as true. The ref parameters let the library write the decoded
        /// serial and the customer product number back into the caller's variables.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "CheckNewSerial", CallingConvention = CallingConvention.StdCall)]
        public static extern Boolean HDG9CheckNewSerial(Char[] inSerial, ref SERIAL_INFO outSerialStrk, ref UInt32 outCustomerProductNumber, UInt64 inProductType);

        /// <summary>
        /// Takes a raw function pointer. If it comes from Marshal.GetFunctionPointerForDelegate,
        /// the delegate must stay referenced for as long as the library can call it, or the garbage
        /// collector may free it while native code still holds the pointer.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMMulticastServerInit", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 HDM9MulticastServerInit(IntPtr DLLCallBack);

        /// <summary>
        /// Many calls below take password bytes with no length argument and end with an error
        /// buffer. The StringBuilder is marshalled as a UTF-16 buffer sized from its capacity,
        /// while inErrMsgBufferLen goes separately, so create the builder with at least that
        /// capacity.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMRestartClientPC", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9RestartClientPC(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        [DllImport(HDMComDLLName, EntryPoint = "HDMShutdownClientPC", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9ShutdownClientPC(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// No CharSet is given, so the default Ansi applies and both strings travel as
        /// null-terminated ANSI text.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMWOLClient", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9WOLClient(String inMac, String inIP);

        /// <summary>
        /// Passed by ref, so the 736-byte struct (648 bytes of tHDG9HDDLayoutStrk plus 16, 64 and
        /// 8) is copied in and back out; index selects the volume.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetHDDLayout", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetHDDLayout(UInt64 inClientReference, UInt32 index, ref _GET_VOLUME_INFO_FOR_MASTER outClientHddLayoutStrk);

        /// <summary>
        /// The Ex struct repeats the non-Ex layout and appends SwapFileUsage for 744 bytes, so
        /// every shared field sits at the same offset in both results.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetHDDLayoutEx", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetHDDLayoutEx(UInt64 inClientReference, UInt32 index, ref _GET_VOLUME_INFO_FOR_MASTER_EX outClientHddLayoutStrk);

        /// <summary>
        /// Mixes encodings: the new serial goes out as ANSI (LPStr) while the error text comes back
        /// as UTF-16 (LPWStr).
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMSetClientSerial", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetClientSerial(UInt64 inClientReference, Byte[] inPassword, [In, MarshalAs(UnmanagedType.LPStr)] String inNewSerial, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        [DllImport(HDMComDLLName, EntryPoint = "HDMGetAdvInfo", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetAdvInfo(UInt64 inClientReference, ref tHDG9AdvInfoStrk outAdvInfoStrk);

        [DllImport(HDMComDLLName, EntryPoint = "HDMGetExtendedInfo", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetExtendedInfo(UInt64 inClientReference, ref tHDG9ExtendedInfoStrk outExtendedInfoStrk);

        /// <summary>
        /// Both USB_MODE arguments are single bytes passed by ref, so the call can write a current
        /// and a default mode back.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetUSBMode", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetUSBMode(UInt64 inClientReference, ref USB_MODE outUSBMode, ref USB_MODE outDefaultUSBMode);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetActUSBMode", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetActUSBMode(UInt64 inClientReference, Byte[] inPassword, USB_MODE inUSBMode, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// Like the other Get calls with two ref Int32 arguments, this yields a current and a
        /// default value; the matching _HDGUARD_Status bits also come in current and default pairs.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetInternetBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetInternetBlock(UInt64 inClientReference, ref Int32 outInternetBlockMode, ref Int32 outDefaultInternetBlockMode);

        [DllImport(HDMComDLLName, EntryPoint = "HDMGetDarkenScreen", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetDarkenScreen(UInt64 inClientReference, ref Int32 outScreenLockMode, ref Int32 outDefaultScreenLockMode);

        [DllImport(HDMComDLLName, EntryPoint = "HDMGetPrintersBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetPrintersBlock(UInt64 inClientReference, ref Int32 outPrinterBlockMode, ref Int32 outDefaultPrinterBlockMode);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetActPrintersBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetActPrintersBlock(UInt64 inClientReference, Byte[] inPassword, Int32 inPrinterBlockMode, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// All three outputs go by ref here; HDM9SetVisibility below sends the same three values by
        /// value.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetVisibility", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetVisibility(UInt64 inClientReference, ref _VISIBILITY outVisibilityStrk, ref int outDesktopLink, ref int outStartMenuLink);

        [DllImport(HDMComDLLName, EntryPoint = "HDMGetInternetBlockException", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetInternetBlockException(UInt64 inClientReference, ref _INET_POS_LIST outInternetBlockExceptionStrk);

        /// <summary>
        /// The passwords travel inside _CHANGE_PASSWORD as two fixed 32-byte arrays rather than
        /// through a separate inPassword argument, and the single-byte _PWD_Type at the end picks
        /// one of its three values.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMSetClientPassword", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetClientPassword(UInt64 inClientReference, ref _CHANGE_PASSWORD inChangePWDStrk, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen, _PWD_Type inPWDToChange);

        [DllImport(HDMComDLLName, EntryPoint = "HDMGetMute", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetMute(UInt64 inClientReference, ref Int32 outAudioMuteMode, ref Int32 outDefaultAudioMuteMode);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetActMute", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetActMute(UInt64 inClientReference, Byte[] inPassword, Int32 inAudioMuteMode, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// The six defaults are positional: five Int32 values and a byte-sized USB_MODE. Their
        /// order must match the native signature exactly, since nothing checks them by name.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMSetDefBlockValues", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetDefBlockValues(UInt64 inClientReference, Byte[] inPassword, Int32 inDefaultScreenLockMode, Int32 inDefaultInternetBlockMode, Int32 inDefaultAudioMuteMode, Int32 inDefaultPrinterStampMode, Int32 inDefaultPrinterBlockMode, USB_MODE inDefaultUSBMode, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// _UP_DATA is 1980 bytes (three 532-byte periods plus the 384-byte user block) and goes by
        /// ref, so each nested ByValArray must have its declared element count before the call.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMSetClientTasks", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetClientTasks(UInt64 inClientReference, Byte[] inPassword, ref _UP_DATA inUpdateData, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// Reads the same 1980-byte layout back through the ref; this read also takes the password
        /// bytes.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetClientTasks", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetClientTasks(UInt64 inClientReference, Byte[] inPassword, ref _UP_DATA outUpdateData, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetActInternetBlock", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetActInternetBlock(UInt64 inClientReference, Byte[] inPassword, Int32 inBlockInternetMode, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// _VISIBILITY and both link values go by value, so the library only reads them in this
        /// call.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMSetVisibility", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetVisibility(UInt64 inClientReference, Byte[] inPassword, _VISIBILITY inVisibilityStrk, Int32 outDesktopLink, Int32 outStartMenuLink, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// Returns Int32 rather than the UInt32 of the HDM calls and takes no client reference;
        /// _MASTER_CONNECT receives two fixed byte buffers of 256 and 128 bytes.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "GetMasterAddress", CallingConvention = CallingConvention.StdCall)]
        public static extern Int32 GetMasterAddress(ref _MASTER_CONNECT outNames);

        /// <summary>
        /// Request data comes back through the 56-byte _RDT_PRODUCTACTIVATION_ANSWER by ref, the
        /// same struct the local request generators below fill.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetActivationRequest", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetActivationRequest(UInt64 inClientReference, Byte[] inPassword, ref _RDT_PRODUCTACTIVATION_ANSWER outRequestData, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetInternetBlockException", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetInternetBlockException(UInt64 inClientReference, Byte[] inPassword, ref _INET_POS_LIST inInternetBlockExceptionStrk, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetSeminarReset", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetSeminarReset(UInt64 inClientReference, Byte[] inPassword, Int32 inclearAtNextBoot, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetWorkingMode", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetWorkingMode(UInt64 inClientReference, Byte[] inPassword, _HDG_WORK_MODE inDriverMode, Int32 inShutdown, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// A StringBuilder is marshalled in and out by default, so the command line is copied to an
        /// ANSI buffer for the call and copied back afterwards.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMUpdateClientPC", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9UpdateClientPC(UInt64 inClientReference, Byte[] inPassword, [MarshalAs(UnmanagedType.LPStr)] StringBuilder inCommandLineParameter);

        /// <summary>
        /// The caller supplies an unmanaged buffer through outPicture and its size in inBufSize;
        /// the size goes by ref, so the library can write a value back and it should be read after
        /// the call rather than assumed unchanged.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetClientScreen", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetClientScreen(UInt64 inClientReference, Byte[] inPassword, ref Int32 inBufSize, IntPtr outPicture);

        [DllImport(HDMComDLLName, EntryPoint = "HDMSetActDarkenScreen", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetActDarkenScreen(UInt64 inClientReference, Byte[] inPassword, Int32 inDarkScreen, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// The answer goes as a raw pointer plus a length, so the caller must allocate or pin the
        /// bytes and keep them valid until the call returns.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMSetActivationAnswer", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetActivationAnswer(UInt64 inClientReference, Byte[] inPassword, IntPtr inAnswerData, Int32 inAnswerLength, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        [DllImport(HDMComDLLName, EntryPoint = "HDMGetSerialInfo", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9GetSerialInfo(UInt64 inClientReference, Byte[] inPassword, ref SERIAL_INFO inRequest, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// HDG_VOLUME_INFO has the same fields as the 32-byte tail of tHDG9HDDLayoutStrk, so values
        /// read with HDM9GetHDDLayout can be copied across field by field and sent back here.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMSetPart", CallingConvention = CallingConvention.StdCall)]
        internal static extern UInt32 HDM9SetPart(UInt64 inClientReference, Byte[] inPassword, ref HDG_VOLUME_INFO inPartData, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsg, Int32 inErrMsgBufferLen);

        /// <summary>
        /// The local calls take no client reference and work on a serial passed as bytes; the R
        /// variants below have the same signatures under different entry points.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "LocalGenerateActivationRequest", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 HDM9LocalGenerateActivationRequest(Byte[] inSerial, ref _RDT_PRODUCTACTIVATION_ANSWER outRequestData);

        /// <summary>
        /// Returns int, not UInt32, and like HDM9SetActivationAnswer needs the answer buffer to
        /// stay valid for the duration of the call.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "LocalCheckActivationAnswer", CallingConvention = CallingConvention.StdCall)]
        public static extern int HDM9LocalCheckActivationAnswer(IntPtr inAnswerData, Int32 inAnswerLength, Byte[] inSerial, ref SERIAL_INFO outSerialInfo);

        [DllImport(HDMComDLLName, EntryPoint = "LocalRGenerateActivationRequest", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 HDM9LocalGenerateActivationRequestR(Byte[] inSerial, ref _RDT_PRODUCTACTIVATION_ANSWER outRequestData);

        [DllImport(HDMComDLLName, EntryPoint = "LocalRCheckActivationAnswer", CallingConvention = CallingConvention.StdCall)]
        public static extern int HDM9LocalCheckActivationAnswerR(IntPtr inAnswerData, Int32 inAnswerLength, Byte[] inSerial, ref SERIAL_INFO outSerialInfo);

        /// <summary>
        /// The only import with an explicit CharSet; the three proxy StringBuilders are ANSI and,
        /// being StringBuilders, are copied back after the call. The two ref outputs are written by
        /// the library.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "GetUpdatedSerialInfoFromServer", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        public static extern int HDM9GetUpdatedSerialInfoFromServer(Byte[] inSerial, [MarshalAs(UnmanagedType.LPStr)] StringBuilder proxyAddr, UInt16 proxyPort, [MarshalAs(UnmanagedType.LPStr)] StringBuilder proxyUserName, [MarshalAs(UnmanagedType.LPStr)] StringBuilder proxyPassword, ref int outStructUpdated, ref SERIAL_INFO outSerialInfo);

        /// <summary>
        /// _LICENSE_DATES is three packed UInt64 values, 24 bytes, written back through the ref.
        /// </summary>
        [DllImport(HDMComDLLName, EntryPoint = "HDMGetLicenseDates", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 HDM9GetLicenseDates(UInt64 inClientReference, ref _LICENSE_DATES outlicenseDates);

        [DllImport(HDMComDLLName, EntryPoint = "HDMAutoConfig", CallingConvention = CallingConvention.StdCall)]
        public static extern UInt32 HDM9AutoConfig(UInt64 inClientReference, Byte[] inPassword, [Out, MarshalAs(UnmanagedType.LPWStr)] StringBuilder outErrMsgref, Int32 inErrMsgBufferLen);

        /// <summary>
        /// Result codes of the serial checks (HDGUARDDll.isHDGUARDSerialConform): 0 valid, 1004 valid
        /// for another product or release, 1460 expired.
        /// </summary>
        public static class HSCodes
        {
            public const UInt32 ERR_OK = 0;
            public const UInt32 ERR_MASK_CHECK_FAILED = 1004;
            public const UInt32 ERR_EXPIREDATE_RUNOUT = 1460;
            /// <summary>
            /// SerialIsExpired does not consult these codes; it works from the SERIAL_INFO fields
            /// alone.
            /// </summary>
            public const UInt32 ERR_EXPIREDATE_WRONG = 1461;
        }

        /// <summary>
        /// True when the checker marked the serial expired or its end month lies in the past.
        /// </summary>
        public static bool SerialIsExpired(SERIAL_INFO inSerialInfo)
        {
            // Convert.ToBoolean treats any non-zero UInt16 as true, so hasExpired = 1 or 2 returns
            // here without looking at the date.
            if (Convert.ToBoolean(inSerialInfo.hasExpired))
                return true;
            // The end date is derived from the struct by a shared helper; a result of
            // DateTime.MinValue is treated as having no usable end date.
            DateTime expire = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(inSerialInfo);
            // MinValue never counts as expired, so such a serial is expired only through
            // hasExpired. Any other date is compared with local time from DateTime.Now.
            return expire != DateTime.MinValue && expire < DateTime.Now;
        }

        #region Structures

        // RDT_PRODUCTACTIVATION_ANSWER
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _RDT_PRODUCTACTIVATION_ANSWER
        {
            /// <summary>
            /// Packed to 56 bytes: 8 + 8 + 20 + 20. The arrays must hold exactly their SizeConst
            /// elements when the struct is marshalled to native code.
            /// </summary>
            public UInt64 SignDateUTC;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] UpdatedSerialInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] SerialNumber;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
            public byte[] HardDriveSerialNumber;
        }

        // HDG_An_DescNote
        public enum _HDGUARD_Status : uint
        {
            /// <summary>
            /// Bit flags, each member a distinct bit from 0x1 up to 0x10000000, combined with OR;
            /// for example protectionOn | internetBlocked = 0x1001. There is no [Flags] attribute,
            /// so ToString on a combination prints the number instead of the member names.
            /// </summary>
            protectionOn = 0x0000001,
            seminarMode = 0x0000002,
            dummy = 0x0000004,
            seminarReset = 0x0000008,
            updPeriod1 = 0x0000010,
            updPeriod2 = 0x0000020,
            updPeriod3 = 0x0000040,
            updPeriodAuto = 0x0000080,
            /// <summary>
            /// Most blocking features pair a current bit with its default directly above it
            /// (internetBlocked 0x1000, defaultInternetBlocked 0x2000). The USB bits differ: each
            /// default sits two places higher (usbBlocked 0x100, defaultUsbBlocked 0x400).
            /// </summary>
            usbBlocked = 0x0000100,
            usbBlocked2 = 0x0000200, // USB "write protect" switch
            defaultUsbBlocked = 0x0000400,
            defaultUsbBlocked2 = 0x0000800, // USB "write protect" switch
            internetBlocked = 0x0001000,
            defaultInternetBlocked = 0x0002000,
            darkendScreen = 0x0004000,
            defaultDarkendScreen = 0x0008000,
            mutedSound = 0x0010000,
            defaultMutedSound = 0x0020000,
            printersBlocked = 0x0040000,
            defaultPrintersBlocked = 0x0080000,
            pageStamp = 0x0100000,
            defaultPageStamp = 0x0200000,
            disabledSplash = 0x0400000,
            disabledTraySymbol = 0x0800000,
            disabledTrayWindow = 0x1000000,
            disabledTrayPopup = 0x2000000,
            desktopLink = 0x4000000,
            startmenuLink = 0x8000000,
            INiSinstalled = 0x10000000,
        }
        public enum _HDG_WORK_MODE : byte
        {
            /// <summary>
            /// Byte-sized to match the inDriverMode parameter of HDM9SetWorkingMode; the eight
            /// modes are 0x00 to 0x07, and DRV_MODE_MAX (0x08) comes directly after them.
            /// </summary>
            DRV_MODE_DISABLED = 0x00,
            DRV_MODE_DISCARD = 0x01,
            DRV_MODE_MANUAL_HOLD = 0x02,
            DRV_MODE_AFTER_AC = 0x03,
            DRV_MODE_UPDATE_TIMEZONE = 0x04,
            DRV_MODE_UPDATE_SCHED1 = 0x05,
            DRV_MODE_UPDATE_SCHED2 = 0x06,
            DRV_MODE_UPDATE_SCHED3 = 0x07,

            DRV_MODE_MAX = 0x08,
        }

        // HDG9_HDDLAYOUT
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tHDG9HDDLayoutStrk
        {
            /// <summary>
            /// Offsets under Pack = 1: Size at 0, ObjectName at 8, Win32Name at 72, DeviceNumber at
            /// 592, PartitionNumber at 596, VolModeCurrent at 600 and the four flag bytes at 601 to
            /// 604.
            /// </summary>
            public UInt64 Size;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] ObjectName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 520)]
            public byte[] Win32Name;
            public UInt32 DeviceNumber;       // physical device number
            public UInt32 PartitionNumber;    // partition number withing device
            public HDG_VOL_MODE VolModeCurrent;
            public byte USBdevice;
            public byte AllowedUSBdevice;	// 0 = default, 1 = HighSecurityMode, 2=DiskAlwaysAllowed
            public byte FATvolume;
            public byte ExceptionPart;
            /// <summary>
            /// Three bytes bring the offset from 605 to 608, so SwapFileSize starts on an
            /// eight-byte boundary; removing or resizing this array shifts every later field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] AllignmentBuffer;	// needs to get in sync
            /// <summary>
            /// The fields from here through AllignmentBuffer2 match HDG_VOLUME_INFO field for
            /// field (32 bytes). The two layouts must change together.
            /// </summary>
            public UInt64 SwapFileSize;
            public UInt64 SwapRamSize;
            public UInt32 Index;
            public UInt32 TargetIndex;
            public HDG_VOL_MODE VolModeOnNextStart;
            /// <summary>
            /// Seven bytes pad VolModeOnNextStart at 632 up to 640, where ActSwapRamSize starts;
            /// the whole struct is 648 bytes.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] AllignmentBuffer2;
            public UInt64 ActSwapRamSize;
        }

        public enum HDG_VOL_MODE : byte
        {
            /// <summary>
            /// This is a single byte in both layout structs and in HDG_VOLUME_INFO. Widening the
            /// underlying type would break all three layouts.
            /// </summary>
            VOL_MODE_NON = 0,
            VOL_MODE_READONLY = 1,
            VOL_MODE_REDIR = 2,
            VOL_MODE_FORBIDDEN = 3,
            VOL_MODE_MAX = 4,
            // names the partition dialogs use for the same modes
            NONE = VOL_MODE_NON,
            /// <summary>
            /// The aliases share values with the VOL_MODE_ names, so RDO and VOL_MODE_READONLY are
            /// both 1 and marshal as the same byte; ToString on such a value may return either
            /// name.
            /// </summary>
            RDO = VOL_MODE_READONLY,
            PROTECTED = VOL_MODE_REDIR,
            NOD = VOL_MODE_FORBIDDEN,
        };

        // GET_VOLUME_INFO_FOR_MASTER
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _GET_VOLUME_INFO_FOR_MASTER
        {
            /// <summary>
            /// Embeds the full 648-byte layout first, followed by file system (16), label (64) and
            /// free space (8), for 736 bytes.
            /// </summary>
            public tHDG9HDDLayoutStrk volInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] fileSystem;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] label;
            public UInt64 freeSpace;
        };

        // GET_VOLUME_INFO_FOR_MASTER_EX
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _GET_VOLUME_INFO_FOR_MASTER_EX
        {
            /// <summary>
            /// Same prefix as _GET_VOLUME_INFO_FOR_MASTER, plus SwapFileUsage at offset 736.
            /// </summary>
            public tHDG9HDDLayoutStrk volInfo;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
            public byte[] fileSystem;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] label;
            public UInt64 freeSpace;
            public UInt64 SwapFileUsage;
        };

        // HDG_CHANGE_PASSWORD
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _CHANGE_PASSWORD
        {
            /// <summary>
            /// 64 bytes; each password occupies a fixed 32-byte field, and the arrays must be
            /// exactly that length when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] OldPassword;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] NewPassword;
        };

        // HDG_PASSWORD_TYPE
        public enum _PWD_Type : byte
        {
            /// <summary>
            /// Byte-sized because it is passed as the final byte argument of HDM9SetClientPassword.
            /// </summary>
            PWD_SEMINAR_MODE = 0,
            PWD_HDGUARD = 1,
            PWD_SERVICE = 2,
        };

        // USB_MODE
        public enum USB_MODE : byte
        {
            /// <summary>
            /// Modes 0 to 3, with USB_MODE_MAX (0x04) directly after them; Off is an alias of
            /// USB_MODE_ALLOW, both 0.
            /// </summary>
            USB_MODE_ALLOW = 0,
            USB_MODE_EJECTALL = 1,
            USB_MODE_DENY_WRITE = 2,
            USB_MODE_DENY_READ_WRITE = 3,

            USB_MODE_MAX = 0x04,
            Off = USB_MODE_ALLOW,
        }

        // INET_POS_LIST
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _INET_POS_LIST
        {
            /// <summary>
            /// 200 bytes: ten 16-byte IPv6 entries first, then ten 4-byte IPv4 entries; both arrays
            /// need exactly ten elements before the struct is marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public in6_addr[] Inet6Pos;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public in_addr[] Inet4Pos;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _LICENSE_DATES
        {
            /// <summary>
            /// 24 bytes with no padding; the library writes all three values through the ref in
            /// HDM9GetLicenseDates.
            /// </summary>
            public UInt64 InstallDate;
            public UInt64 DateForTrialVersionRanOut;
            public UInt64 LatesDateForSoftwareActivation;
        }

        // VISIBILITY
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _VISIBILITY
        {
            /// <summary>
            /// Four single-byte flags, 4 bytes in all, exchanged by ref in HDM9GetVisibility and by
            /// value in HDM9SetVisibility.
            /// </summary>
            public byte DisableSplash;
            public byte DisableTraySymbol;
            public byte DisableTrayWindow;
            public byte DisableTrayPopup;
        };

        // SERIAL_INFO
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct SERIAL_INFO
        {
            /// <summary>
            /// The fixed part is 16 bytes (eight single bytes and four UInt16), and the 80-byte
            /// buffer makes 96. hasExpired is a UInt16, which is why SerialIsExpired converts it
            /// rather than reading a bool.
            /// </summary>
            public byte ProductType;
            public byte EndMonth;
            public UInt16 EndYear;
            public UInt16 hasExpired;
            public UInt16 ClientCount;
            public byte VersionNumber;
            public byte WithMaster;
            public UInt16 MasterOldClientCount;
            public byte WithINiS;
            public byte WithMasterRemote;
            public byte WithSoftwareDistribution;
            public byte WithHDGUARDos;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 80)]
            public byte[] AllignmentBuffer;
        }

        // HDG9_ADVINFO
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tHDG9AdvInfoStrk
        {
            /// <summary>
            /// Four UInt32 values, two bytes, the 128-byte user field and AdvStatus: 147 bytes,
            /// with no trailing padding under Pack = 1.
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

        // HDG9_EXTENDINFO
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct tHDG9ExtendedInfoStrk
        {
            /// <summary>
            /// With Pack = 1, CPUCores sits at offset 88 and CPUFreq follows unaligned at 89;
            /// inserting or reordering anything before these fields moves everything after them.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 24)]
            public byte[] CPUVendor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] CPUName;
            public byte CPUCores;      // this is well defined locaion in struct cause of cut ki package
            public UInt32 CPUFreq;
            public UInt64 TotalRAM;
            public Int64 OSInstallDate;
            public byte OSx64;
            public byte ServicePackLevel; // this is well defined locaion in struct cause of cut ki package
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] MBVendor;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] MBName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public byte[] Domain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] OSCaption;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] GCCaption; //graphics card
            public UInt32 GCXResolution;
            public UInt32 GCYResolution;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] Printers;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] IPs; //decimal string
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
            public byte[] MACs; //hexadecimal hh:hh:hh:hh:hh:hh
            public byte DHCP;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public byte[] DHCPServer;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 48)]
            public byte[] Gateway;
        }

        // in_addr
        [StructLayout(LayoutKind.Explicit, Size = 4)]
        public struct in_addr
        {
            /// <summary>
            /// A four-byte union in which the byte, word and uint fields overlay the same memory.
            /// On a little-endian machine, bytes 1, 2, 3, 4 in s_b1 to s_b4 read as S_addr
            /// 0x04030201 and s_w1 0x0201.
            /// </summary>
            [FieldOffset(0)]
            internal byte s_b1;
            [FieldOffset(1)]
            internal byte s_b2;
            [FieldOffset(2)]
            internal byte s_b3;
            [FieldOffset(3)]
            internal byte s_b4;
            [FieldOffset(0)]
            internal ushort s_w1;
            [FieldOffset(2)]
            internal ushort s_w2;

            [FieldOffset(0)]
            internal uint S_addr;       /* The 32bit address. */
            /// <summary>
            /// These read-only properties add no storage; they only re-expose the fields above, so
            /// Size = 4 still holds.
            /// </summary>
            internal uint s_addr { get { return S_addr; } }		/* The 32bit address. */
            internal byte s_host { get { return s_b2; } } /* Host on imp.  */
            internal byte s_net { get { return s_b1; } }  /* Network number.  */
            internal ushort s_imp { get { return s_w2; } } /* Imp number.  */
            internal byte s_impno { get { return /* Imp # on host.  */ s_b4; } }
            internal byte s_lh { get { return s_b3; } }   /* Logical host.  */
        }

        // in6_addr
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        public struct in6_addr
        {
            /// <summary>
            /// A 16-byte union: each Word_n overlays Byte_(2n) and Byte_(2n+1).
            /// </summary>
            [FieldOffset(0x00)]
            internal byte Byte_0;
            [FieldOffset(0x01)]
            internal byte Byte_1;
            [FieldOffset(0x02)]
            internal byte Byte_2;
            [FieldOffset(0x03)]
            internal byte Byte_3;
            [FieldOffset(0x04)]
            internal byte Byte_4;
            [FieldOffset(0x05)]
            internal byte Byte_5;
            [FieldOffset(0x06)]
            internal byte Byte_6;
            [FieldOffset(0x07)]
            internal byte Byte_7;
            [FieldOffset(0x08)]
            internal byte Byte_8;
            [FieldOffset(0x09)]
            internal byte Byte_9;
            [FieldOffset(0x0A)]
            internal byte Byte_10;
            [FieldOffset(0x0B)]
            internal byte Byte_11;
            [FieldOffset(0x0C)]
            internal byte Byte_12;
            [FieldOffset(0x0D)]
            internal byte Byte_13;
            [FieldOffset(0x0E)]
            internal byte Byte_14;
            [FieldOffset(0x0F)]
            internal byte Byte_15;

            /// <summary>
            /// The words are signed Int16 read in host byte order. On little-endian hardware,
            /// Byte_0 = 0x20 and Byte_1 = 0x01 give Word_0 = 0x0120, and a word holding 0x8000
            /// reads as -32768.
            /// </summary>
            [FieldOffset(0x00)]
            internal Int16 Word_0;
            [FieldOffset(0x02)]
            internal Int16 Word_1;
            [FieldOffset(0x04)]
            internal Int16 Word_2;
            [FieldOffset(0x06)]
            internal Int16 Word_3;
            [FieldOffset(0x08)]
            internal Int16 Word_4;
            [FieldOffset(0x0A)]
            internal Int16 Word_5;
            [FieldOffset(0x0C)]
            internal Int16 Word_6;
            [FieldOffset(0x0E)]
            internal Int16 Word_7;
        }

        // UPDATE_PERIOD_INFO
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UPDATE_PERIOD_INFO
        {
            /// <summary>
            /// 532 bytes: Day takes 4, the eleven single-byte fields reach offset 15, three
            /// alignment bytes reach 18, the 512-byte CommandLine reaches 530 and the two trailing
            /// bytes reach 532.
            /// </summary>
            public UInt32 Day;
            public byte Hour;
            public byte Minute;
            public byte Weekday;
            public byte LengthInMinutes;
            public byte ForceUpdate;
            public byte DoWindowsUpdate;
            public byte AllowLogin;
            public byte AutoLogin;
            public byte RestartAtEnd;
            public byte IsActive;
            public byte ExecuteCommandLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public byte[] AlignmentDummy;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256 * 2)]
            public byte[] CommandLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] DummyMustBeZeroed;
        };

        // UPDATE_USER_INFO
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UPDATE_USER_INFO
        {
            /// <summary>
            /// 384 bytes: three 42-byte name fields, a 256-byte password field, PassLen and one
            /// padding byte.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21 * 2)]
            public byte[] UserName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128 * 2)]
            public byte[] UserPass;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21 * 2)]
            public byte[] UserDomain;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 21 * 2)]
            public byte[] AdminName;
            public byte PassLen;
            public byte AlignmentDummy;
        };

        // UP_DATA
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UP_DATA
        {
            /// <summary>
            /// Three 532-byte periods and then the user block, 1980 bytes; the periods array must
            /// hold exactly three elements.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public UPDATE_PERIOD_INFO[] updatePeriods;
            public _UPDATE_USER_INFO userInfo;
        }

        // UPDATE_PERIOD_INFO of agent version 11: the same record (532 bytes, so _UP_DATA_11 has the size of
        // _UP_DATA) with the deploy flag after DoWindowsUpdate, taking one byte of the alignment
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UPDATE_PERIOD_INFO_11
        {
            public UInt32 Day;
            public byte Hour;
            public byte Minute;
            public byte Weekday;
            public byte LengthInMinutes;
            public byte ForceUpdate;
            public byte DoWindowsUpdate;
            /// <summary>
            /// Every field from here to ExecuteCommandLine sits one byte later than in
            /// UPDATE_PERIOD_INFO, while CommandLine starts at offset 18 in both. Reading a record
            /// in the older layout with this struct therefore misreads AllowLogin through
            /// ExecuteCommandLine.
            /// </summary>
            public byte SoftwareDeploy;
            public byte AllowLogin;
            public byte AutoLogin;
            public byte RestartAtEnd;
            public byte IsActive;
            public byte ExecuteCommandLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] AlignmentDummy;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256 * 2)]
            public byte[] CommandLine;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
            public byte[] DummyMustBeZeroed;
        };

        // UP_DATA of agent version 11
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _UP_DATA_11
        {
            /// <summary>
            /// The same 1980-byte size as _UP_DATA; the task imports above are declared with
            /// _UP_DATA, not this struct.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
            public _UPDATE_PERIOD_INFO_11[] updatePeriods;
            public _UPDATE_USER_INFO userInfo;
        }

        // MASTER_CONNECT
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct _MASTER_CONNECT
        {
            /// <summary>
            /// 384 bytes: two fixed byte buffers that GetMasterAddress writes through its ref.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
            public byte[] nodeName;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 128)]
            public byte[] serviceName;
        }

        // HDG_VOLUME_INFO
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HDG_VOLUME_INFO
        {
            /// <summary>
            /// 32 bytes, passed by ref to HDM9SetPart; VolModeOnNextStart is the single byte at
            /// offset 24, and AlignmentBuffer pads the struct out to 32.
            /// </summary>
            public UInt64 SwapFileSize;
            public UInt64 SwapRamSize;
            public UInt32 Index;
            public UInt32 TargetIndex;
            public HDG_VOL_MODE VolModeOnNextStart;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 7)]
            public byte[] AlignmentBuffer;
        }

        #endregion
    }
}
