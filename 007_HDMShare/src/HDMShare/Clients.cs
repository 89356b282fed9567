/*
 * Keeps the console's view of each managed computer. ClientStrk is filled from a native
 * tClientDataDefault record by ConvertFromtClientData. That method decodes the name and address
 * bytes, picks password hashes by agent version, and splits the HDGUARDStatus bit field into flags
 * and USB modes. It also registers the client's name with its SignatureStrk, and the finalizer
 * removes that name again. ClientRoomStrk ties a client to a room ID and a position in that room.
 * Clients holds two tables keyed by computer name, compared case-insensitively, which
 * RoomStrk.Clientcount joins to count clients per room.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Resources;
using System.Reflection;

namespace HDMShare
{
    /// <summary>
    /// Mutable snapshot of one client. Most properties are plain storage, while the formated*, Has*
    /// and status-bit properties compute their values from the fields below on each read.
    /// </summary>
    public class ClientStrk
    {
        // veränderbare daten
        String _name;
        String _ip;
        String _mac;
        SignatureStrk _signature;
        String _workgroup;
        String _passwordsha;
        String _masterpassword;
        String _adminpassword;
        String _seminarpassword;
        bool _online;
        bool _active;
        /// <summary>
        /// Raw status word copied from HDGUARDStatus at the end of ConvertFromtClientData. The four
        /// bit properties further down read it directly, so they reflect whatever was last
        /// converted or assigned to Status.
        /// </summary>
        UInt64 _status;
        /// <summary>
        /// Compared against 9001000 to decide which password fields apply, both when converting and
        /// in HasPassword.
        /// </summary>
        Int32 _version;
        Int64 _timestamp;
        bool _hasactionhandler;
        Boolean _inisinstalled;
        Int32 _productstate;
        Boolean _insideupdateperiod;
        ClassHDMComDLL.USB_MODE _teacherconsoleusbblockmode;
        Boolean _teacherconsolelockinternet;
        Boolean _teacherconsolemuteaudio;
        Boolean _teacherconsoledisableprinter;
        Boolean _teacherconsoledarkenscreen;
        ClassHDMComDLL.USB_MODE _teacherconsoledefaultusbblockmode;
        Boolean _teacherconsoledefaultlockinternet;
        Boolean _teacherconsoledefaultmuteaudio;
        Boolean _teacherconsoledefaultdisableprinter;
        Boolean _teacherconsoledefaultdarkenscreen;

        /// <summary>
        /// Computername des Clients
        /// </summary>
        public String Name
        {
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// IP-Adresse des Clients
        /// </summary>
        public String Ip
        {
            get { return this._ip; }
            set { this._ip = value; }
        }

        public String Mac
        {
            get { return this._mac; }
            set {this._mac = value;}
        }

        public SignatureStrk Signature
        {
            get { return this._signature; }
            set { this._signature = value; }
        }

        public String Workgroup
        {
            get { return this._workgroup; }
            set { this._workgroup = value; }
        }


        public String PasswordSha
        {
            get { return this._passwordsha; }
            set { this._passwordsha = value; }
        }

        public String MasterPassword
        {
            get { return this._masterpassword; }
            set { this._masterpassword = value; }
        }

        public String AdminPassword
        {
            get { return this._adminpassword; }
            set { this._adminpassword = value; }
        }

        public String SeminarPassword
        {
            get { return this._seminarpassword; }
            set { this._seminarpassword = value; }
        }

        public bool Online
        {
            get { return this._online; }
            set { this._online = value; }
        }

        public bool Active
        {
            get { return this._active; }
            set { this._active = value; }
        }

        public UInt64 Status
        {
            get { return this._status; }
            set { this._status = value; }
        }


        /// <summary>
        /// client hdguard version
        /// </summary>
        public Int32 Version
        {
            get { return this._version; }
            set { this._version = value; }
        }

        public String formatedVersion
        {
            get
            {
                String retValue = String.Empty;
                
                if (_version != 0)
                {
                    String ver = _version.ToString();
                    // The value needs at least three characters for this Remove. A value from 100
                    // to 999 leaves an empty string, which comes out as empty text; shorter
                    // strings make Remove throw.
                    ver = ver.Remove(ver.Length - 3);
                    if (ver.Length >= 4)
                    {
                        retValue = ver.Insert(ver.Length - 3, ".");
                        retValue = retValue.Insert(retValue.Length - 2, ".");
                        retValue = retValue.Insert(retValue.Length - 1, ".");
                    }
                    else
                    {
                        foreach (var c in ver)
                        {
                            retValue += c.ToString() + ".";
                        }
                        retValue = retValue.TrimEnd(new char[] { '.' });
                    }
                }
                else
                {
                    // A new ResourceManager is created on each read; GetString looks the text up
                    // in the embedded HDMShare.DLLTextResourceFile for the current UI culture.
                    ResourceManager rm = new ResourceManager("HDMShare.DLLTextResourceFile", Assembly.GetExecutingAssembly());
                    retValue = rm.GetString("Unknown");
                }
                return retValue;
            }
        }

        /// <summary>
        /// Zero is the only value treated as no version, the same test that sends formatedVersion
        /// to the "Unknown" text.
        /// </summary>
        public Boolean HasValidVersion
        {
            get { return this._version == 0 ? false : true; }
        }

        /// <summary>
        /// Returns the stored address unchanged, or the localized "Unknown" text when it is null,
        /// empty or whitespace. HasValidIP applies the same test.
        /// </summary>
        public String formatedIP
        {
            get
            {
                String retValue = String.Empty;

                if (!String.IsNullOrWhiteSpace(_ip))
                {
                    retValue = _ip;
                }
                else
                {
                    ResourceManager rm = new ResourceManager("HDMShare.DLLTextResourceFile", Assembly.GetExecutingAssembly());
                    retValue = rm.GetString("Unknown");
                }
                return retValue;
            }
        }

        public Boolean HasValidIP
        {
            get { return String.IsNullOrWhiteSpace(this._ip) ? false : true; }
        }

        /// <summary>
        /// Same pattern as formatedIP: the stored text, or "Unknown" for null, empty or whitespace;
        /// HasValidMAC uses the same test.
        /// </summary>
        public String formatedMAC
        {
            get 
            {
                String retValue = String.Empty;

                if (!String.IsNullOrWhiteSpace(_mac))
                {
                    retValue = _mac;
                }
                else
                {
                    ResourceManager rm = new ResourceManager("HDMShare.DLLTextResourceFile", Assembly.GetExecutingAssembly());
                    retValue = rm.GetString("Unknown");
                }
                return retValue;
            }
        }

        public Boolean HasValidMAC
        {
            get { return String.IsNullOrWhiteSpace(this._mac) ? false : true; }
        }

        /// <summary>
        /// der timestamp des letzten updates
        /// </summary>
        public Int64 Timestamp
        {
            get { return this._timestamp; }
            set { this._timestamp = value; }
        }

        /// <summary>
        /// does this client have a actionhandler loaded
        /// </summary>
        public bool HasActionHandler
        {
            get { return this._hasactionhandler; }
            set { this._hasactionhandler = value; }
        }

        /// <summary>
        /// Chooses the source by Version. Below 9001000 only the legacy _passwordsha counts; at or
        /// above it only _adminpassword does, matching which fields ConvertFromtClientData fills.
        /// Null, empty and a single "\0" count as no password on both paths. On the newer path the
        /// Base64 text of Passwords.NullByteSha256 also counts as none; that is the same encoding
        /// ConvertFromtClientData applies to AdminPWD. A client with Version 0 goes through the
        /// legacy path.
        /// </summary>
        public Boolean HasPassword
        {
            get 
            { 
                return ((this._passwordsha != null &&
                        this._passwordsha.Length > 0 &&
                        this._passwordsha != "\0" &&
                        this.Version < 9001000
                       ) ||
                       (this._adminpassword != null &&
                        this._adminpassword.Length > 0 &&
                        this._adminpassword != "\0" &&
                        this._adminpassword != System.Convert.ToBase64String(Passwords.NullByteSha256) &&
                        this.Version >= 9001000
                       )) ? true : false;
            }
        }

        /// <summary>
        /// true wenn das inis in richtiger Version auf dem Client installiert ist
        /// damit der Remote Queue Viewer genutzt werden kann.
        /// </summary>
        public Boolean INiSinstalled
        {
            get { return this._inisinstalled; }
            set { this._inisinstalled = value; }
        }

        public Int32 ProductState
        {
            get { return this._productstate; }
            set { this._productstate = value; }
        }

        public Boolean InsideUpdatePeriod
        {
            get { return this._insideupdateperiod; }
            set { this._insideupdateperiod = value; }
        }

        // status bits above the native _HDGUARD_Status ones, sent by version 11 agents
        public Boolean InsideSoftwareDistributionExecution
        {
            // Tests bit 32 of the 64-bit status; the next three properties test bits 33, 34 and
            // 35. They are only true if the value stored in Status carries these high bits.
            get { return (this._status & 0x100000000UL) != 0; }
        }

        public Boolean WindowsUpdatesAvailable
        {
            get { return (this._status & 0x200000000UL) != 0; }
        }

        public Boolean SoftwareDistributionUserInitialized
        {
            get { return (this._status & 0x400000000UL) != 0; }
        }

        public Boolean UserLoggedOn
        {
            get { return (this._status & 0x800000000UL) != 0; }
        }

        public ClassHDMComDLL.USB_MODE TeacherConsole_USBBlockMode
        {
            get { return this._teacherconsoleusbblockmode; }
            set { this._teacherconsoleusbblockmode = value; }
        }

        public Boolean TeacherConsole_LockInternet
        {
            get { return this._teacherconsolelockinternet; }
            set { this._teacherconsolelockinternet = value; }
        }

        public Boolean TeacherConsole_MuteAudio
        {
            get { return this._teacherconsolemuteaudio; }
            set { this._teacherconsolemuteaudio = value; }
        }

        public Boolean TeacherConsole_DisablePrinter
        {
            get { return this._teacherconsoledisableprinter; }
            set { this._teacherconsoledisableprinter = value; }
        }

        public Boolean TeacherConsole_DarkenScreen
        {
            get{ return this._teacherconsoledarkenscreen;}
            set {this._teacherconsoledarkenscreen = value;}
        }

        public ClassHDMComDLL.USB_MODE TeacherConsole_DefaultUSBBlockMode
        {
            get { return this._teacherconsoledefaultusbblockmode; }
            set { this._teacherconsoledefaultusbblockmode = value; }
        }

        public Boolean TeacherConsole_DefaultLockInternet
        {
            get { return this._teacherconsoledefaultlockinternet; }
            set { this._teacherconsoledefaultlockinternet = value; }
        }

        public Boolean TeacherConsole_DefaultMuteAudio
        {
            get { return this._teacherconsoledefaultmuteaudio; }
            set { this._teacherconsoledefaultmuteaudio = value; }
        }

        public Boolean TeacherConsole_DefaultDisablePrinter
        {
            get { return this._teacherconsoledefaultdisableprinter; }
            set { this._teacherconsoledefaultdisableprinter = value; }
        }

        public Boolean TeacherConsole_DefaultDarkenScreen
        {
            get { return this._teacherconsoledefaultdarkenscreen; }
            set { this._teacherconsoledefaultdarkenscreen = value; }
        }

        /// <summary>
        /// Overwrites this object from one native record. Byte fields are decoded with the system
        /// default code page up to their stated lengths and stripped of trailing NULs. The name is
        /// upper-cased and registered with inSignature before anything else is decoded. Password
        /// fields are only written when their version test matches, so values from an earlier call
        /// survive otherwise. Status, Version, Timestamp, HasActionHandler and ProductState are
        /// assigned last.
        /// </summary>
        public void ConvertFromtClientData(tClientDataDefault inClientData, SignatureStrk inSignature, Int64 inTimestamp, Boolean inHasActionHandler)
        {
            this.Name = System.Text.Encoding.Default.GetString(inClientData.Name, 0, (Int32)inClientData.NameLen).TrimEnd(new char[] { '\0' }).ToUpper();
            this.Ip = System.Text.Encoding.Default.GetString(inClientData.IP, 0, (Int32)inClientData.IPLen).TrimEnd(new char[] { '\0' });
            this.Mac = System.Text.Encoding.Default.GetString(inClientData.Mac, 0, (Int32)inClientData.MacLen).TrimEnd(new char[] { '\0' });
            this.Signature = inSignature;
            // The signature receives the upper-cased name. The finalizer removes whatever Name
            // holds at that time, so both calls only match if Name stays unchanged.
            inSignature.AddClient(this.Name);

            // passwort wurde nur bei Versionen unter 9.1 gesendet. Ab 9.1 ist to UTF-8 codierung dazu gekommen, im hdguard aber (noch?) nicht benutzt.
            if (inClientData.Version < 9001000 && inClientData.PWD != null && inClientData.PWD[0] != 0 && inClientData.PWDLen > 0)
            {
                // Only the first 32 bytes of PWD are encoded, whatever PWDLen says. A leading zero
                // byte counts as no password and leaves _passwordsha as it was.
                this._passwordsha = System.Convert.ToBase64String(inClientData.PWD, 0, 32);
            }

            if (inClientData.Version >= 9001000)
            {
                // From 9001000 on, both arrays are stored as Base64 in full, whatever they
                // contain; HasPassword compares the admin value against Passwords.NullByteSha256.
                this._adminpassword = System.Convert.ToBase64String(inClientData.AdminPWD);
                this._masterpassword = System.Convert.ToBase64String(inClientData.MasterPWD);
            }

            if (inClientData.Online == 0)
            {
                this.Online = false;
            }
            else
            {
                this.Online = true;
            }

            // Any of bits 4 to 7 (16, 32, 64, 128) marks the client as inside an update period.
            if ((inClientData.HDGUARDStatus & 16) == 16 ||
                (inClientData.HDGUARDStatus & 32) == 32 ||
                (inClientData.HDGUARDStatus & 64) == 64 ||
                (inClientData.HDGUARDStatus & 128) == 128)
            {
                this._insideupdateperiod = true;
            }
            else
            {
                this._insideupdateperiod = false;
            }
            // Bit 0 or bit 1 (1 or 2) makes the client active.
            if (((inClientData.HDGUARDStatus & 1) == 1)
                || ((inClientData.HDGUARDStatus & 2) == 2))
            {
                this.Active = true;
            }
            else
            {
                this.Active = false;
            }

            // Bit 28 alone sets INiSinstalled.
            if ((inClientData.HDGUARDStatus & 268435456L) == 268435456L)
            {
                this.INiSinstalled = true;
            }
            else
            {
                this.INiSinstalled = false;
            }

            // hier wird jetzt der Wert zusammen gebaut.
            if ((inClientData.HDGUARDStatus & 256L) == 256L)
            {
                // Bits 8 and 9 (256, 512) form a two-bit USB mode. Both set gives DENY_READ_WRITE,
                // only 256 gives EJECTALL, only 512 gives DENY_WRITE, and neither gives ALLOW.
                // Example: a status of 768 yields DENY_READ_WRITE.
                if ((inClientData.HDGUARDStatus & 512L) == 512L)
                {
                    this.TeacherConsole_USBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_DENY_READ_WRITE;
                }
                else
                {
                    this.TeacherConsole_USBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_EJECTALL;
                }
            }
            else
                if ((inClientData.HDGUARDStatus & 512L) == 512L)
                {
                    this.TeacherConsole_USBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_DENY_WRITE;
                }
                else
                {
                    this.TeacherConsole_USBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_ALLOW;
                }

            // Each current teacher-console flag has its default twin one bit higher: 4096/8192 for
            // internet lock, 16384/32768 for darken screen, 65536/131072 for mute and
            // 262144/524288 for printer. The USB pair 1024/2048 mirrors 256/512.
            if ((inClientData.HDGUARDStatus & 4096L) == 4096L)
            {
                this.TeacherConsole_LockInternet = true;
            }
            else
            {
                this.TeacherConsole_LockInternet = false;
            }

            if ((inClientData.HDGUARDStatus & 65536L) == 65536L)
            {
                this.TeacherConsole_MuteAudio = true;
            }
            else
            {
                this.TeacherConsole_MuteAudio = false;
            }

            if ((inClientData.HDGUARDStatus & 262144L) == 262144L)
            {
                this.TeacherConsole_DisablePrinter = true;
            }
            else
            {
                this.TeacherConsole_DisablePrinter = false;
            }

            if ((inClientData.HDGUARDStatus & 16384L) == 16384L)
            {
                this.TeacherConsole_DarkenScreen = true;
            }
            else
            {
                this.TeacherConsole_DarkenScreen = false;
            }

            // jetzt für die defaultwerte
            if ((inClientData.HDGUARDStatus & 1024L) == 1024L)
            {
                // Same two-bit decoding as the current USB mode, using bits 10 and 11 (1024, 2048)
                // for the default mode.
                if ((inClientData.HDGUARDStatus & 2048L) == 2048L)
                {
                    this.TeacherConsole_DefaultUSBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_DENY_READ_WRITE;
                }
                else
                {
                    this.TeacherConsole_DefaultUSBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_EJECTALL;
                }
            }
            else
                if ((inClientData.HDGUARDStatus & 2048L) == 2048L)
                {
                    this.TeacherConsole_DefaultUSBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_DENY_WRITE;
                }
                else
                {
                    this.TeacherConsole_DefaultUSBBlockMode = ClassHDMComDLL.USB_MODE.USB_MODE_ALLOW;
                }

            if ((inClientData.HDGUARDStatus & 8192L) == 8192L)
            {
                this.TeacherConsole_DefaultLockInternet = true;
            }
            else
            {
                this.TeacherConsole_DefaultLockInternet = false;
            }

            if ((inClientData.HDGUARDStatus & 131072L) == 131072L)
            {
                this.TeacherConsole_DefaultMuteAudio = true;
            }
            else
            {
                this.TeacherConsole_DefaultMuteAudio = false;
            }

            if ((inClientData.HDGUARDStatus & 524288L) == 524288L)
            {
                this.TeacherConsole_DefaultDisablePrinter = true;
            }
            else
            {
                this.TeacherConsole_DefaultDisablePrinter = false;
            }

            if ((inClientData.HDGUARDStatus & 32768L) == 32768L)
            {
                this.TeacherConsole_DefaultDarkenScreen = true;
            }
            else
            {
                this.TeacherConsole_DefaultDarkenScreen = false;
            }
            // The raw word is kept alongside the decoded flags, because the high-bit properties
            // such as UserLoggedOn read it later.
            this.Status = inClientData.HDGUARDStatus;
            this.Version = inClientData.Version;
            this.Timestamp = inTimestamp;
            this.HasActionHandler = inHasActionHandler;
            this.ProductState = inClientData.productState;
        }

        /// <summary>
        /// Runs on the garbage collector's finalizer thread at some time after the object becomes
        /// unreachable, so the name stays registered with the signature until then. Nothing is
        /// removed when either Signature or Name is null.
        /// </summary>
        ~ClientStrk()
        {
            if (this.Signature != null && this.Name != null)
            {
                this.Signature.RemoveClient(this.Name);
            }
        }
    }

    /// <summary>
    /// Placement of one client, stored in Clients.ClientInsideRoomList under the client's name.
    /// RoomStrk.Clientcount matches RoomID against its own ID.
    /// </summary>
    public class ClientRoomStrk
    {
        public UInt32 RoomID;
        public System.Drawing.Point PosInsideRoom;
        public String SignatureName;

        public ClientRoomStrk(UInt32 inRoomID, System.Drawing.Point inRoomPos, string inSignatureName)
        {
            this.RoomID = inRoomID;
            this.PosInsideRoom = inRoomPos;
            this.SignatureName = inSignatureName;
        }
    }

    /// <summary>
    /// GetInstance returns the instance created during type initialization. The constructor is
    /// public, though, so further instances with their own empty tables can also be made.
    /// </summary>
    public class Clients
    {
        Dictionary<string, ClientStrk> _clientlist;
        Dictionary<string, ClientRoomStrk> _clieninsideroomlist;

        //singleton implementation
        private static Clients instance = new Clients();

        /// <summary>
        /// default constructor
        /// </summary>
        public Clients() {
            // Keys compare case-insensitively under the current culture, so "pc01" and "PC01"
            // address the same entry.
            this._clientlist = new Dictionary<string, ClientStrk>(StringComparer.CurrentCultureIgnoreCase);
            this._clieninsideroomlist = new Dictionary<string, ClientRoomStrk>(StringComparer.CurrentCultureIgnoreCase);
        }

        public static Clients GetInstance()
        {
            return instance;
        }


        /// <summary>
        /// all registered clients (identified by computername)
        /// </summary>
        public Dictionary<string, ClientStrk> Clientlist
        {
            // The setter takes the caller's dictionary as it is. Case-insensitive lookup then only
            // holds if the replacement was built with such a comparer.
            get { return this._clientlist; }
            set { this._clientlist = value; }
        }

        /// <summary>
        /// all clients and their rooms
        /// </summary>
        public Dictionary<String, ClientRoomStrk> ClientInsideRoomList
        {
            get { return this._clieninsideroomlist; }
            set { this._clieninsideroomlist = value; }
        }

    }

}
