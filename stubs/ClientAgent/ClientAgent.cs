/*
 * Stand-in for the client agent of one client PC: the service that runs on every PC HDMaster
 * administers (outside software that can't be had here). It logs in to the local gate as the action
 * handler of its own packages (RdtGateLib.GateClient, receiveActions, GateClient.DefaultProduct),
 * publishes the PC's client package, its room placement and its extended data built with HDMShare's
 * wire structs (PackageKind, GateHeaderKind, WireStructs), and answers the actions HDMaster sends by
 * changing its own state as the action asks and publishing that state again. Restart takes it off
 * the gate and back; shutdown reports it offline until a wake-on-LAN arrives. Told to run its open
 * deploy tasks, it plays the PC's part on the deploy service's (TallaVia's) agent routes. Its state lives in
 * memory only: it has no UI and touches nothing on the machine (no lock, mode or power change is
 * applied to this computer). Licence checks stay in force: it starts unlicensed; new keys and activation answers go
 * through HDMShare's licence library, whose stand-in refuses them. It runs until it is ended.
 *
 *   mono ClientAgent.exe <name> <mac> <ip> <signature> <gate port> [password=<pwd>] [version=<n>]
 *        [room=<id>[:<name>]] [key=<licence key>] [user=<logged-on user>] [restartdelay=<seconds>]
 *        [deploy=<TallaVia address, else the DeployGatewayAddress setting or http://127.0.0.1:5080/>]
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Script.Serialization;
using BelreVel;
using HDMShare;
using RdtGateLib;

namespace ClientAgent
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("ClientAgent <name> <mac> <ip> <signature> <gate port> [password=] [version=] [room=id[:name]] [key=] [user=] [restartdelay=] [deploy=]");
                return 1;
            }
            Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string arg in args.Skip(5))
            {
                int eq = arg.IndexOf('=');
                if (eq > 0)
                    options[arg.Substring(0, eq)] = arg.Substring(eq + 1);
            }
            Agent agent = new Agent(args[0], args[1], args[2], args[3], args[4], options);
            ManualResetEvent ended = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; ended.Set(); };
            agent.Start();
            ended.WaitOne();
            agent.Stop();
            return 0;
        }
    }

    /// <summary>The agent of one client PC: its state, its packages and its answers to actions.</summary>
    class Agent
    {
        const string ExtendedPrefix = "EXTENDED";
        static readonly int HeadSize = Marshal.SizeOf(typeof(ExtendedSendActionStrk));
        static readonly int HeadBase64Length = (HeadSize + 2) / 3 * 4;

        readonly string name, mac, ip, signature, user;
        readonly uint roomId;
        readonly string roomName;
        readonly int restartDelay;
        readonly string deployAddress;
        uint answerNumber;
        readonly GateClient gate;
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        readonly DateTime bootTime0 = DateTime.Now;

        // the PC's state
        int version;
        ulong status;
        bool poweredOn = true;
        bool restarting;
        DateTime bootTime;
        byte[] adminPasswordHash;
        string licenseKey = string.Empty;
        int productState = (int)Hdgu_Product_State_Lib420.HdgLicenseState.Unlicensed;
        string currentUser;
        tVisibilityStrk10 visibility = new tVisibilityStrk10 { ShowHDGUARDNagScreen = 1, ShowHDGUARDTrayIcon = 1, ShowHDGUARDTrayForm = 1, HDGUARDDesktopIconExists = 1, HDGUARDStartMenuIconExists = 1, EnableHDGUARDTrayIconPopup = 1 };
        LogonSettingsStrk logon = new LogonSettingsStrk();
        tResetSeminarStrk seminarReset = new tResetSeminarStrk { ByUser = 1 };
        List<string> exclusions = new List<string>();
        byte[] taskData;
        bool restartAfterTask;
        tExHDDLayoutStrk12 disks = Blank<tExHDDLayoutStrk12>();
        tPowerSaverStrk powerSaver;
        byte[] powerSaverData;
        readonly List<ClientHistoryStrk> history = new List<ClientHistoryStrk>();

        string PackageName { get { return HttpUtility.UrlEncode(name); } }
        string ExtendedNamespace { get { return signature + SharedFunctions.ExtendedDataSuffix; } }
        bool Active { get { return (status & (ulong)ClassHDMComDLL._HDGUARD_Status.protectionOn) != 0; } }

        public Agent(string inName, string inMac, string inIp, string inSignature, string inGatePort, Dictionary<string, string> inOptions)
        {
            name = inName.ToUpper();
            mac = inMac;
            ip = inIp;
            signature = inSignature;
            string value;
            version = inOptions.TryGetValue("version", out value) ? int.Parse(value) : 12101000;
            user = inOptions.TryGetValue("user", out value) ? value : "student";
            currentUser = user;
            restartDelay = inOptions.TryGetValue("restartdelay", out value) ? int.Parse(value) : 5;
            deployAddress = inOptions.TryGetValue("deploy", out value) ? value : System.Configuration.ConfigurationManager.AppSettings["DeployGatewayAddress"] ?? "http://127.0.0.1:5080/";
            adminPasswordHash = PasswordHash(inOptions.TryGetValue("password", out value) ? value : string.Empty);
            if (inOptions.TryGetValue("room", out value))
            {
                string[] parts = value.Split(new[] { ':' }, 2);
                roomId = uint.Parse(parts[0]);
                roomName = parts.Length > 1 ? parts[1] : "Room " + roomId;
            }
            if (inOptions.TryGetValue("key", out value) && !TakeLicenseKey(value))
                productState = (int)Hdgu_Product_State_Lib420.HdgLicenseState.LicenseInvalid;

            status = (ulong)ClassHDMComDLL._HDGUARD_Status.protectionOn | 0x800000000UL | 0x200000000UL; // protected, user logged on, Windows updates waiting
            logon.AllUsers = "Administrator\0" + user;
            ClassHDMComDLL._UP_DATA_11 tasks = Blank<ClassHDMComDLL._UP_DATA_11>();
            for (int i = 0; i < 3; i++)
            {
                tasks.updatePeriods[i].Hour = (byte)(18 + i);
                tasks.updatePeriods[i].LengthInMinutes = 60;
                tasks.updatePeriods[i].Weekday = 0x3E; // Monday to Friday
            }
            taskData = HDMComDll.StructureToByteArray(tasks);
            AddDisk(1, 0, 1, 'C', "NTFS", "System", 120L << 30, 80L << 30, ClassHDMComDLL.HDG_VOL_MODE.PROTECTED, true);
            AddDisk(2, 0, 2, 'D', "NTFS", "Data", 200L << 30, 150L << 30, ClassHDMComDLL.HDG_VOL_MODE.NONE, false);
            AddDisk(3, 0, 3, '\0', "NTFS", "HDGUARD", 30L << 30, 30L << 30, ClassHDMComDLL.HDG_VOL_MODE.NONE, false, true);

            BelreVelConfig config = new BelreVelConfig(false);
            config.LocalPort = inGatePort;
            gate = new GateClient(config, GateClient.DefaultProduct, true);
            gate.ActionCallback = (action, package) => work.Add(() => OnAction(action));
            gate.UpdatePackageCallback = packages => work.Add(() => OnPackages(packages, false));
            gate.DeletePackageCallback = packages => work.Add(() => OnPackages(packages, true));
            gate.ConnectionCallback = state =>
            {
                Log("gate: " + state);
                if (state == RdtGateConnectionState.Connected)
                    work.Add(PublishAll);
            };
            gate.setNamespace(signature);
            gate.setNamespace(ExtendedNamespace);
            gate.setNamespace(SharedFunctions.RoomNamespace);
            gate.setNamespace(SharedFunctions.RoomClientsNamespace);
        }

        public void Start()
        {
            bootTime = DateTime.Now;
            AddHistory("Agent started");
            new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) Run(a); }) { IsBackground = true, Name = "Agent" }.Start();
            gate.connect();
        }

        public void Stop()
        {
            work.CompleteAdding();
            gate.disconnect();
        }

        static void Run(Action inAction)
        {
            try
            {
                inAction();
            }
            catch (Exception e)
            {
                Log("failed: " + e.Message);
            }
        }

        static void Log(string inText)
        {
            Console.WriteLine(DateTime.Now.ToString("HH:mm:ss") + " " + inText);
        }

        #region publishing

        static T Blank<T>()
        {
            return (T)HDMComDll.ByteArrayToStructure(new byte[0], typeof(T));
        }

        static byte[] PasswordHash(string inPassword)
        {
            byte[] field;
            AllShared.InsertUnicodeStringWithFixedLength(out field, inPassword, 32);
            using (SHA256 sha = SHA256.Create())
                return sha.ComputeHash(field);
        }

        static byte[] Ansi(string inText, int inLength)
        {
            byte[] bytes;
            AllShared.InsertStringWithFixedLength(out bytes, inText, inLength);
            return bytes;
        }

        tClientDataDefault ClientData()
        {
            tClientDataDefault data = Blank<tClientDataDefault>();
            data.ClientReference = (ulong)mac.GetHashCode() & 0xFFFFFFFFUL;
            data.Name = Ansi(name, 50);
            data.NameLen = (byte)Math.Min(name.Length, 50);
            data.IP = Ansi(ip, 46);
            data.IPLen = (byte)Math.Min(ip.Length, 46);
            data.Mac = Ansi(mac, 17);
            data.MacLen = (byte)Math.Min(mac.Length, 17);
            data.AdminPWD = adminPasswordHash;
            data.MasterPWD = (byte[])Passwords.NullByteSha256.Clone();
            data.SerialNumber = Ansi(licenseKey, 20);
            data.Signature = Ansi(signature, 20);
            data.SignatureLen = (byte)Math.Min(signature.Length, 20);
            data.Version = version;
            data.HDGUARDStatus = status;
            data.productState = productState;
            data.Online = (byte)(poweredOn && !restarting ? 1 : 0);
            return data;
        }

        GatePackage Package(string inNamespace, string inName, byte[] inData)
        {
            return new GatePackage { Version = 1, Namespace = inNamespace, Name = inName, Data = inData, isLocal = true };
        }

        void Put(params GatePackage[] inPackages)
        {
            if (gate.State == RdtGateConnectionState.Connected)
                gate.putPackages(new List<GatePackage>(inPackages));
        }

        void PublishClient()
        {
            Put(Package(signature, PackageName, HDMComDll.StructureToByteArray(ClientData())));
        }

        /// <summary>Answer of kind inKind: package "&lt;client&gt;_&lt;kind string&gt;" in the extended-data namespace.</summary>
        void Answer(byte inKind, byte[] inData, uint inReturnCode = 0, string inError = null)
        {
            GateDataPackage answer = new GateDataPackage { Data = inData ?? new byte[0] };
            answer.Header.Kind = inKind;
            answer.Header.ReturnCode = inReturnCode;
            answer.Header.Description = Ansi(inError, 256);
            // The gate fans out only changed packages: a running number makes a repeated answer new, in the
            // description's tail on success and as the data of a refusal (HDMaster reads neither there).
            if (inError == null)
                BitConverter.GetBytes(++answerNumber).CopyTo(answer.Header.Description, 252);
            else
                answer.Data = BitConverter.GetBytes(++answerNumber);
            Put(Package(ExtendedNamespace, PackageName + "_" + PackageKind.GetPackageKindString(inKind), HDMComDll.GateDataPackageToByteArray(answer)));
        }

        void Answer(byte inKind, object inStruct)
        {
            Answer(inKind, HDMComDll.StructureToByteArray(inStruct));
        }

        void Refuse(byte inKind, SharedFunctions.SystemErrorCodes inCode, string inError)
        {
            Log("refused " + PackageKind.GetPackageKindString(inKind) + ": " + inError);
            Answer(inKind, null, (uint)inCode, inError);
        }

        void PublishAll()
        {
            if (restarting)
                return;
            PublishClient();
            if (roomId > 0)
            {
                Thread.Sleep(1000); // the rooms the gate holds arrive first: a room the master changed stays as it is
                if (gate.getPackage(SharedFunctions.RoomNamespace, HttpUtility.UrlEncode(roomId.ToString())) == null)
                    Put(Package(SharedFunctions.RoomNamespace, HttpUtility.UrlEncode(roomId.ToString()), new RoomStrk(roomId, roomName).ConvertToByte()));
                // placed in the room by the last number of its address, eight to a row, unless the master moved it
                int host;
                int.TryParse(ip.Substring(ip.LastIndexOf('.') + 1), out host);
                host %= 64;
                if (gate.getPackage(SharedFunctions.RoomClientsNamespace, PackageName) == null)
                    Put(Package(SharedFunctions.RoomClientsNamespace, PackageName, Encoding.Default.GetBytes(roomId + "|" + (host % 8 * 100) + "|" + (host / 8 * 100) + "|" + signature)));
            }
            if (poweredOn)
                PublishData();
        }

        /// <summary>Everything HDMaster reads of a client that is not asked for by an action first.</summary>
        void PublishData()
        {
            Answer(PackageKind.ExtendedInfoOnline, AdvInfo());
            Answer(PackageKind.ExtendedInfoOffline, ExtendedInfo());
            Answer(PackageKind.ExtendedInfoHDDProtection, disks);
            Answer(PackageKind.ExtendedInfoLicenseDates, LicenseDates());
            Answer(PackageKind.ExtendedInfo2, ExtendedInfo2());
            Answer(PackageKind.ClientForegroundViewBefore, Screenshot());
            Answer((byte)GateHeaderKind.HeaderKind_ClientVisibility, visibility);
            Answer((byte)GateHeaderKind.HeaderKind_ClientLogonSettings, LogonData());
            Answer((byte)GateHeaderKind.HeaderKind_Task_Hdg8, taskData);
            Answer((byte)GateHeaderKind.HeaderKind_TaskRestart, new[] { (byte)(restartAfterTask ? 1 : 0) });
            Answer((byte)GateHeaderKind.HeaderKind_Exclusion_Information, ExclusionData());
            Answer((byte)GateHeaderKind.HeaderKind_Seminar_ResetSeminar, seminarReset);
        }

        #endregion

        #region state as HDMaster reads it

        void AddDisk(uint inId, byte inDisk, byte inPart, char inLetter, string inFileSystem, string inLabel, long inLength, long inFree, ClassHDMComDLL.HDG_VOL_MODE inMode, bool inBoot, bool inHDGUARDPartition = false)
        {
            tExDiskStrk d = disks.Disks[disks.Count];
            d.ID = inId;
            d.Disk = inDisk;
            d.Part = inPart;
            d.DriveLetter = (byte)inLetter;
            d.Parttype = 7;
            d.Len = inLength;
            d.Free = inFree;
            d.FileSystem = Ansi(inFileSystem, 16);
            d.Name = Ansi(inLabel, 64);
            d.Mode = (byte)inMode;
            d.Mounted = (byte)(inLetter != '\0' ? 1 : 0);
            d.BootPartition = (byte)(inBoot ? 1 : 0);
            d.HDGUARDPartition = (byte)(inHDGUARDPartition ? 1 : 0);
            d.ProtectedByPartID = inMode == ClassHDMComDLL.HDG_VOL_MODE.PROTECTED ? 3u : 0u;
            disks.Disks[disks.Count] = d;
            disks.Count++;
            RecountDisks();
        }

        void RecountDisks()
        {
            long used = 0, total = 0;
            for (int i = 0; i < disks.Count; i++)
            {
                total += disks.Disks[i].Len;
                used += disks.Disks[i].Len - disks.Disks[i].Free;
            }
            disks.HDGUARDStatus = (byte)(Active ? 1 : 0);
            disks.ByteUsage = (ulong)used;
            disks.PercentUsage = total == 0 ? 0 : (uint)(used * 10000 / total); // in hundredths of a percent
        }

        tAdvInfoStrk AdvInfo()
        {
            tAdvInfoStrk adv = Blank<tAdvInfoStrk>();
            adv.OnlineTime = (uint)DateTime.Now.Subtract(bootTime).TotalSeconds;
            adv.osMajorVersion = 10;
            adv.osX64 = 1;
            adv.CurrentUser = Ansi(currentUser ?? string.Empty, 128);
            adv.AdvStatus = (byte)((status >> 1) & 0x07);
            return adv;
        }

        tExtendedInfoStrk ExtendedInfo()
        {
            tExtendedInfoStrk ext = Blank<tExtendedInfoStrk>();
            ext.CPUVendor = Ansi("GenuineIntel", 255);
            ext.CPUName = Ansi("Intel(R) Core(TM) i5 CPU", 255);
            ext.CPUCores = 4;
            ext.CPUFreq = 3200;
            ext.TotalRAM = 8192;
            DateTime installed = bootTime0.AddYears(-1);
            ext.OSInstallDate = new SYSTEMTIME { wYear = (ushort)installed.Year, wMonth = (ushort)installed.Month, wDay = (ushort)installed.Day, wDayOfWeek = (ushort)installed.DayOfWeek };
            ext.OSx64 = 1;
            ext.MBVendor = Ansi("Stand-in", 255);
            ext.MBName = Ansi("Client PC " + name, 255);
            ext.Domain = Ansi("SCHOOL", 255);
            ext.OSVersion = Ansi("Windows 10 Pro", 255);
            ext.GCVendor = Ansi("Stand-in", 255);
            ext.GCName = Ansi("Display adapter", 255);
            ext.GCXResolution = 1920;
            ext.GCYResolution = 1080;
            ext.Printers = Ansi((status & (ulong)ClassHDMComDLL._HDGUARD_Status.printersBlocked) != 0 ? string.Empty : "Classroom printer", 255);
            ext.IPs = Ansi(ip, 255);
            ext.MACs = Ansi(mac, 255);
            ext.DHCP = 1;
            ext.DHCPServer = Ansi(ip.Substring(0, ip.LastIndexOf('.') + 1) + "1", 255);
            ext.Gateway = Ansi(ip.Substring(0, ip.LastIndexOf('.') + 1) + "1", 255);
            return ext;
        }

        tHDG11ExtendedInfoStrk2 ExtendedInfo2()
        {
            tHDG11ExtendedInfoStrk2 ext = Blank<tHDG11ExtendedInfoStrk2>();
            ext.BIOSVersion = Ansi("1.0", 64);
            ext.BIOSReleaseDate = Ansi(bootTime0.AddYears(-2).ToString("yyyy-MM-dd"), 32);
            ext.BaseBoardVersion = Ansi("1.0", 64);
            ext.OSbuildNumber = 19045;
            ext.ProductType = 1;
            ext.windowsGenuineState = 1;
            return ext;
        }

        ClassHDMComDLL._LICENSE_DATES LicenseDates()
        {
            return new ClassHDMComDLL._LICENSE_DATES
            {
                InstallDate = (ulong)bootTime0.AddYears(-1).ToFileTime(),
                DateForTrialVersionRanOut = (ulong)bootTime0.AddYears(-1).AddDays(30).ToFileTime(),
                LatesDateForSoftwareActivation = (ulong)bootTime0.AddYears(-1).AddDays(30).ToFileTime(),
            };
        }

        tLogonSettingsStrk LogonData()
        {
            tLogonSettingsStrk data;
            logon.FillTotLogonSettingsStrk(out data);
            return data;
        }

        /// <summary>The web-lock exclusions as version 11 agents send them: one per line.</summary>
        byte[] ExclusionData()
        {
            return Encoding.Default.GetBytes(string.Join("\n", exclusions));
        }

        tTeacherConsoleConfigStrk LockData(ClassHDMComDLL._HDGUARD_Status inCurrentBit, ClassHDMComDLL._HDGUARD_Status inDefaultBit)
        {
            return new tTeacherConsoleConfigStrk
            {
                CurrentMode = (ClassHDMComDLL.USB_MODE)((status & (ulong)inCurrentBit) != 0 ? 1 : 0),
                DefaultMode = (ClassHDMComDLL.USB_MODE)((status & (ulong)inDefaultBit) != 0 ? 1 : 0),
            };
        }

        tTeacherConsoleConfigStrk InternetData()
        {
            return LockData(ClassHDMComDLL._HDGUARD_Status.internetBlocked, ClassHDMComDLL._HDGUARD_Status.defaultInternetBlocked);
        }

        tTeacherConsoleConfigStrk DarkenData()
        {
            return LockData(ClassHDMComDLL._HDGUARD_Status.darkendScreen, ClassHDMComDLL._HDGUARD_Status.defaultDarkendScreen);
        }

        tTeacherConsoleConfigStrk UsbData()
        {
            return new tTeacherConsoleConfigStrk { CurrentMode = (ClassHDMComDLL.USB_MODE)((status >> 8) & 3), DefaultMode = (ClassHDMComDLL.USB_MODE)((status >> 10) & 3) };
        }

        /// <summary>What the PC's screen shows now (PNG): the desktop, or black when darkened.</summary>
        byte[] Screenshot()
        {
            bool dark = (status & (ulong)ClassHDMComDLL._HDGUARD_Status.darkendScreen) != 0;
            using (Bitmap bmp = new Bitmap(320, 200))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(dark ? Color.Black : Color.SteelBlue);
                if (!dark)
                    using (Font font = new Font(FontFamily.GenericSansSerif, 12))
                        g.DrawString(name + Environment.NewLine + (currentUser ?? "(no user)"), font, Brushes.White, 10, 10);
                bmp.Save(ms, ImageFormat.Png);
                return ms.ToArray();
            }
        }

        void AddHistory(string inEntry)
        {
            ClientHistoryStrk entry = new ClientHistoryStrk { TimeStamp = DateTime.Now.ToFileTime(), Entry = Ansi(inEntry, 256) };
            history.Add(entry);
            Log(inEntry);
        }

        #endregion

        #region actions

        void OnAction(string inAction)
        {
            string kindName;
            ExtendedSendActionStrk head = Blank<ExtendedSendActionStrk>();
            byte[] data = null;
            string password = null;
            if (inAction.StartsWith(ExtendedPrefix) && inAction.Length >= ExtendedPrefix.Length + HeadBase64Length)
            {
                head = (ExtendedSendActionStrk)HDMComDll.ByteArrayToStructure(Convert.FromBase64String(inAction.Substring(ExtendedPrefix.Length, HeadBase64Length)), typeof(ExtendedSendActionStrk));
                kindName = CString(head.Action);
                password = CString(head.Password);
                string rest = inAction.Substring(ExtendedPrefix.Length + HeadBase64Length);
                if (rest.Length > 0)
                    data = Convert.FromBase64String(rest);
            }
            else
            {
                // the kind string, then (DEFAULTLOCKS) the Base64 of its data
                kindName = Enumerable.Range(0, 256).Select(k => PackageKind.GetPackageKindString((byte)k))
                    .Where(inAction.StartsWith).OrderByDescending(k => k.Length).FirstOrDefault() ?? inAction;
                string rest = inAction.Substring(kindName.Length);
                if (rest.Length > 0)
                    data = Convert.FromBase64String(rest);
            }
            byte kind = KindOf(kindName);
            Log("action " + kindName + " mode " + head.Mode + (data != null ? " with " + data.Length + " bytes" : string.Empty));

            if (!poweredOn)
            {
                // switched off: only the network card listens, for its wake-up
                if (kind == Constants.HDMGuiAction.WakeOnLAN && (data == null || string.Equals(Encoding.Default.GetString(data).TrimEnd('\0'), mac, StringComparison.OrdinalIgnoreCase)))
                    PowerOn();
                return;
            }
            if (kind == (byte)GateHeaderKind.HeaderKind_Config_Standard_Response && data != null)
            {
                SendDefaultLocksStrk locks = (SendDefaultLocksStrk)HDMComDll.ByteArrayToStructure(data, typeof(SendDefaultLocksStrk));
                password = CString(locks.Password);
                if (!CheckPassword(kind, password))
                    return;
                SetBit(ClassHDMComDLL._HDGUARD_Status.defaultInternetBlocked, locks.InternetBlockMode != 0);
                SetBit(ClassHDMComDLL._HDGUARD_Status.defaultDarkendScreen, locks.ScreenLockMode != 0);
                SetBit(ClassHDMComDLL._HDGUARD_Status.defaultMutedSound, locks.AudioMuteMode != 0);
                SetBit(ClassHDMComDLL._HDGUARD_Status.defaultPrintersBlocked, locks.PrinterLockMode != 0);
                SetBit(ClassHDMComDLL._HDGUARD_Status.defaultPageStamp, locks.PrinterStampMode != 0);
                status = (status & ~0xC00UL) | ((ulong)(locks.USBBlockMode & 3) << 10);
                AddHistory("Default locks set");
                Answer(kind, null);
                PublishClient();
                return;
            }
            if (password != null && !CheckPassword(kind, password))
                return;
            Handle(kind, kindName, head.Mode, data);
        }

        static string CString(byte[] inBytes)
        {
            return Encoding.Default.GetString(inBytes ?? new byte[0]).Split('\0')[0];
        }

        static byte KindOf(string inName)
        {
            for (int k = 0; k <= byte.MaxValue; k++)
                if (PackageKind.GetPackageKindString((byte)k) == inName)
                    return (byte)k;
            return 0;
        }

        bool CheckPassword(byte inKind, string inPassword)
        {
            if (adminPasswordHash.SequenceEqual(Passwords.NullByteSha256) || adminPasswordHash.SequenceEqual(PasswordHash(inPassword)))
                return true;
            Refuse(inKind, SharedFunctions.SystemErrorCodes.ERROR_INVALID_PASSWORD, "Wrong client password");
            return false;
        }

        void SetBit(ClassHDMComDLL._HDGUARD_Status inBit, bool inOn)
        {
            if (inOn)
                status |= (ulong)inBit;
            else
                status &= ~(ulong)inBit;
        }

        const ulong UserLoggedOn = 0x800000000UL, WindowsUpdatesWaiting = 0x200000000UL, InstallUserSetUp = 0x400000000UL, DeployRunning = 0x100000000UL;

        void Handle(byte inKind, string inKindName, int inMode, byte[] inData)
        {
            bool toDefault = inData != null && Encoding.Default.GetString(inData).TrimEnd('\0') == "DEFAULT";
            switch (inKind)
            {
                case (byte)GateHeaderKind.HeaderKind_HDD_Get: // SETPARTMODE: HDG_VOLUME_INFO of the partition
                    ClassHDMComDLL.HDG_VOLUME_INFO volume = (ClassHDMComDLL.HDG_VOLUME_INFO)HDMComDll.ByteArrayToStructure(inData ?? new byte[0], typeof(ClassHDMComDLL.HDG_VOLUME_INFO));
                    int index = Array.FindIndex(disks.Disks, 0, (int)disks.Count, d => d.ID == volume.Index);
                    if (index < 0)
                    {
                        Refuse(inKind, SharedFunctions.SystemErrorCodes.ERROR_SEM_NOT_FOUND, "No partition " + volume.Index);
                        return;
                    }
                    disks.Disks[index].Mode = (byte)volume.VolModeOnNextStart;
                    disks.Disks[index].ProtectedByPartID = volume.VolModeOnNextStart == ClassHDMComDLL.HDG_VOL_MODE.PROTECTED ? 3u : 0u;
                    AddHistory("Partition " + volume.Index + " mode " + volume.VolModeOnNextStart);
                    Answer(PackageKind.ExtendedInfoHDDProtection, disks);
                    Answer(inKind, null);
                    break;
                case (byte)GateHeaderKind.HeaderKind_Teacher_Console_Config: // get
                    Answer(inKind, InternetData());
                    break;
                case PackageKind.SetInternetLock:
                    SetBit(toDefault ? ClassHDMComDLL._HDGUARD_Status.defaultInternetBlocked : ClassHDMComDLL._HDGUARD_Status.internetBlocked, inMode != 0);
                    Changed(inKind, (toDefault ? "Default: internet " : "Internet ") + (inMode != 0 ? "locked" : "unlocked"), (byte)GateHeaderKind.HeaderKind_Teacher_Console_Config, InternetData());
                    break;
                case (byte)GateHeaderKind.HeaderKind_Teacher_Console_USBConfig:
                    Answer(inKind, UsbData());
                    break;
                case PackageKind.SetUSBBlock: // Mode = USB_MODE
                    int shift = toDefault ? 10 : 8;
                    status = (status & ~(3UL << shift)) | ((ulong)(inMode & 3) << shift);
                    Changed(inKind, (toDefault ? "Default: USB " : "USB ") + (ClassHDMComDLL.USB_MODE)(inMode & 3), (byte)GateHeaderKind.HeaderKind_Teacher_Console_USBConfig, UsbData());
                    break;
                case (byte)GateHeaderKind.HeaderKind_Teacher_Console_DarkenScreen:
                    Answer(inKind, DarkenData());
                    break;
                case PackageKind.SetDarkenScreen:
                    SetBit(toDefault ? ClassHDMComDLL._HDGUARD_Status.defaultDarkendScreen : ClassHDMComDLL._HDGUARD_Status.darkendScreen, inMode != 0);
                    Changed(inKind, (toDefault ? "Default: screen " : "Screen ") + (inMode != 0 ? "darkened" : "lit"), (byte)GateHeaderKind.HeaderKind_Teacher_Console_DarkenScreen, DarkenData());
                    Answer(PackageKind.ClientForegroundViewBefore, Screenshot());
                    break;
                case 24: // MUTEAUDIO
                    Answer(inKind, LockData(ClassHDMComDLL._HDGUARD_Status.mutedSound, ClassHDMComDLL._HDGUARD_Status.defaultMutedSound));
                    break;
                case (byte)PackageKind.PKind.ExtendedMuteAudio:
                    SetBit(ClassHDMComDLL._HDGUARD_Status.mutedSound, inMode != 0);
                    Changed(inKind, "Audio " + (inMode != 0 ? "muted" : "on"), 24, LockData(ClassHDMComDLL._HDGUARD_Status.mutedSound, ClassHDMComDLL._HDGUARD_Status.defaultMutedSound));
                    break;
                case 26: // LOCKPRINTER
                    Answer(inKind, LockData(ClassHDMComDLL._HDGUARD_Status.printersBlocked, ClassHDMComDLL._HDGUARD_Status.defaultPrintersBlocked));
                    break;
                case (byte)PackageKind.PKind.ExtendedLockPrinter:
                    SetBit(ClassHDMComDLL._HDGUARD_Status.printersBlocked, inMode != 0);
                    Changed(inKind, "Printers " + (inMode != 0 ? "locked" : "unlocked"), 26, LockData(ClassHDMComDLL._HDGUARD_Status.printersBlocked, ClassHDMComDLL._HDGUARD_Status.defaultPrintersBlocked));
                    break;
                case (byte)GateHeaderKind.HeaderKind_ClientVisibility:
                    Answer(inKind, visibility);
                    break;
                case (byte)GateHeaderKind.HeaderKind_Visibility_Response: // SETVISIBILITY
                    visibility = (tVisibilityStrk10)HDMComDll.ByteArrayToStructure(inData ?? new byte[0], typeof(tVisibilityStrk10));
                    SetBit(ClassHDMComDLL._HDGUARD_Status.disabledSplash, visibility.ShowHDGUARDNagScreen == 0);
                    SetBit(ClassHDMComDLL._HDGUARD_Status.disabledTraySymbol, visibility.ShowHDGUARDTrayIcon == 0);
                    SetBit(ClassHDMComDLL._HDGUARD_Status.disabledTrayWindow, visibility.ShowHDGUARDTrayForm == 0);
                    SetBit(ClassHDMComDLL._HDGUARD_Status.disabledTrayPopup, visibility.EnableHDGUARDTrayIconPopup == 0);
                    SetBit(ClassHDMComDLL._HDGUARD_Status.desktopLink, visibility.HDGUARDDesktopIconExists != 0);
                    SetBit(ClassHDMComDLL._HDGUARD_Status.startmenuLink, visibility.HDGUARDStartMenuIconExists != 0);
                    Changed(inKind, "Visibility set", (byte)GateHeaderKind.HeaderKind_ClientVisibility, visibility);
                    break;
                case (byte)GateHeaderKind.HeaderKind_ClientLogonSettings:
                    Answer(inKind, LogonData());
                    break;
                case (byte)GateHeaderKind.HeaderKind_ClientLogonSettings_Response: // SETLOGONSETTINGS
                    string allUsers = logon.AllUsers;
                    logon.FillFromtLogonSettingsStrk((tLogonSettingsStrk)HDMComDll.ByteArrayToStructure(inData ?? new byte[0], typeof(tLogonSettingsStrk)));
                    logon.AllUsers = allUsers;
                    Changed(inKind, "Logon settings: " + (logon.HideLogonUser ? "hide user" : "user " + logon.DefaultLogonUser), (byte)GateHeaderKind.HeaderKind_ClientLogonSettings, LogonData());
                    break;
                case (byte)GateHeaderKind.HeaderKind_Task: // the update periods, in the layout of the agent's version
                case (byte)GateHeaderKind.HeaderKind_Task_Hdg8:
                    Answer((byte)GateHeaderKind.HeaderKind_Task_Hdg8, taskData);
                    break;
                case (byte)GateHeaderKind.HeaderKind_RDTReconfigClient: // SETTASK (before 8)
                case (byte)GateHeaderKind.HeaderKind_Task_Response: // SETTASKHDG8
                    taskData = inData ?? taskData; // kept as sent
                    Changed(inKind, "Update periods set", (byte)GateHeaderKind.HeaderKind_Task_Hdg8, taskData);
                    break;
                case (byte)GateHeaderKind.HeaderKind_TaskRestart:
                    Answer(inKind, new[] { (byte)(restartAfterTask ? 1 : 0) });
                    break;
                case 17: // SETTASKRESTART
                    restartAfterTask = inMode != 0;
                    Changed(inKind, "Restart after update period " + restartAfterTask, (byte)GateHeaderKind.HeaderKind_TaskRestart, new[] { (byte)inMode });
                    break;
                case (byte)GateHeaderKind.HeaderKind_PowerSaver:
                    Answer(inKind, powerSaver);
                    break;
                case (byte)GateHeaderKind.HeaderKind_Exclusion_Information:
                    Answer(inKind, ExclusionData());
                    break;
                case 22: // SETINTERNETEXCLUSION: NUL-separated list ending in two NULs
                    exclusions = Encoding.Default.GetString(inData ?? new byte[0]).Split(new[] { '\0', '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    Changed(inKind, "Web-lock exclusions: " + exclusions.Count, (byte)GateHeaderKind.HeaderKind_Exclusion_Information, ExclusionData());
                    break;
                case PackageKind.ExtendedInfoHDDProtection:
                    RecountDisks();
                    Answer(inKind, disks);
                    break;
                case PackageKind.ClientHDDAutoAssign: // the layout is complete: it is read again
                    RecountDisks();
                    Changed(inKind, "Disk layout assigned", PackageKind.ExtendedInfoHDDProtection, disks);
                    break;
                case PackageKind.ExtendedInfoOnline:
                    Answer(inKind, AdvInfo());
                    break;
                case PackageKind.ExtendedInfoOffline:
                    Answer(inKind, ExtendedInfo());
                    break;
                case PackageKind.ExtendedInfoLicenseDates:
                    Answer(inKind, LicenseDates());
                    break;
                case PackageKind.ExtendedInfo2:
                    Answer(inKind, ExtendedInfo2());
                    break;
                case PackageKind.ClientForegroundViewBefore:
                    Answer(inKind, Screenshot());
                    break;
                case (byte)GateHeaderKind.HeaderKind_Seminar_ResetSeminar:
                    Answer(inKind, seminarReset);
                    break;
                case 83: // SETSEMINARRESET
                    seminarReset = (tResetSeminarStrk)HDMComDll.ByteArrayToStructure(inData ?? new byte[0], typeof(tResetSeminarStrk));
                    Changed(inKind, "Seminar reset: weekdays " + seminarReset.Weekday + ", days " + seminarReset.Day + ", by user " + seminarReset.ByUser, (byte)GateHeaderKind.HeaderKind_Seminar_ResetSeminar, seminarReset);
                    break;
                case PackageKind.ClientNoteList:
                    PublishNotes();
                    break;
                case PackageKind.ClientHistory: // one put per entry in <signature>_CLIENTHISTORY
                    foreach (ClientHistoryStrk entry in history.ToList())
                    {
                        GateDataPackage answer = new GateDataPackage { Data = HDMComDll.StructureToByteArray(entry) };
                        answer.Header.Kind = inKind;
                        answer.Header.Description = new byte[256];
                        Put(Package(signature + "_CLIENTHISTORY", PackageName + "_" + PackageKind.GetPackageKindString(inKind), HDMComDll.GateDataPackageToByteArray(answer)));
                    }
                    break;
                case Constants.HDMGuiAction.ShutdownClient:
                    AddHistory("Shut down" + (inMode != 0 ? " (forced)" : string.Empty));
                    Answer(inKind, null);
                    PowerOff();
                    break;
                case Constants.HDMGuiAction.RestartClient:
                    AddHistory("Restart" + (inMode != 0 ? " (forced)" : string.Empty));
                    Answer(inKind, null);
                    Restart();
                    break;
                case Constants.HDMGuiAction.WakeOnLAN: // already on
                    break;
                case PackageKind.ClientActivate:
                case PackageKind.ClientDeactivate:
                    bool on = inKind == PackageKind.ClientActivate;
                    SetBit(ClassHDMComDLL._HDGUARD_Status.protectionOn, on);
                    if (!on)
                        status &= ~(ulong)(ClassHDMComDLL._HDGUARD_Status.seminarMode | ClassHDMComDLL._HDGUARD_Status.dummy | ClassHDMComDLL._HDGUARD_Status.seminarReset);
                    RecountDisks();
                    Changed(inKind, "Protection " + (on ? "activated" : "deactivated") + (inMode == 3 ? ", Windows updates stay disabled" : string.Empty), PackageKind.ExtendedInfoHDDProtection, disks);
                    if (inMode == 1 || inMode == 3)
                        Restart();
                    else if (inMode == 2)
                        PowerOff();
                    break;
                case PackageKind.ClientSeminarMode:
                case PackageKind.ClientSoftwareTestMode:
                case PackageKind.ClientKeepChanges:
                    if (!Active)
                    {
                        Refuse(inKind, SharedFunctions.SystemErrorCodes.ERROR_NOT_SUPPORTED, "Protection is not active");
                        return;
                    }
                    ClassHDMComDLL._HDGUARD_Status bit = inKind == PackageKind.ClientSeminarMode ? ClassHDMComDLL._HDGUARD_Status.seminarMode
                        : inKind == PackageKind.ClientSoftwareTestMode ? ClassHDMComDLL._HDGUARD_Status.dummy : ClassHDMComDLL._HDGUARD_Status.seminarReset;
                    SetBit(bit, inMode != 0);
                    Changed(inKind, inKindName + " " + (inMode != 0 ? "on" : "off"), inKind, null);
                    break;
                case PackageKind.ClientLogoff:
                    currentUser = null;
                    status &= ~UserLoggedOn;
                    Changed(inKind, "User logged off" + (inMode != 0 ? " (forced)" : string.Empty), PackageKind.ExtendedInfoOnline, AdvInfo());
                    break;
                case PackageKind.ClientWindowsUpdates:
                    status &= ~WindowsUpdatesWaiting;
                    Changed(inKind, "Windows updates installed", inKind, null);
                    break;
                case 78: // INITINSTALLUSER
                case 80: // SETINSTALLUSER with the install user's password
                    status |= InstallUserSetUp;
                    Changed(inKind, "Install user set up", inKind, null);
                    break;
                case 71: // RUNOPENTASKS: the open deploy tasks of the deploy service (TallaVia)
                    int run;
                    try
                    {
                        run = RunOpenTasks();
                    }
                    catch (WebException e)
                    {
                        Refuse(inKind, SharedFunctions.SystemErrorCodes.ERROR_HOST_UNREACHABLE, "Deploy service: " + e.Message);
                        return;
                    }
                    Changed(inKind, "Open deploy tasks run: " + run, inKind, null);
                    break;
                case (byte)PackageKind.Kind.OptionAndUpdateSettings: // ACTIVATIONDATA: the data of an activation request
                    Answer(inKind, ActivationRequest());
                    break;
                case (byte)PackageKind.Kind.RDTActivation: // SETACTIVATION: the answer of the licence server
                    CheckActivationAnswer(inData ?? new byte[0]);
                    break;
                case PackageKind.ClientUpdate:
                    int newVersion;
                    if (inData != null && int.TryParse(Encoding.Default.GetString(inData).TrimEnd('\0').Replace(".", ""), out newVersion) && newVersion > version)
                        version = newVersion;
                    Changed(inKind, "Client software at version " + version, inKind, null);
                    Restart();
                    break;
                case PackageKind.ClientNewLicenseKey:
                case 36: // PRODUCTACTIVATION with the key
                    if (!TakeLicenseKey(Encoding.Default.GetString(inData ?? new byte[0]).TrimEnd('\0')))
                    {
                        Refuse(inKind, SharedFunctions.SystemErrorCodes.ERROR_INVALID_PASSWORD, "Licence key refused");
                        return;
                    }
                    Changed(inKind, "Licence key taken", inKind, null);
                    break;
                case PackageKind.ClientChangePassword:
                    ClassHDMComDLL._CHANGE_PASSWORD change = (ClassHDMComDLL._CHANGE_PASSWORD)HDMComDll.ByteArrayToStructure(inData ?? new byte[0], typeof(ClassHDMComDLL._CHANGE_PASSWORD));
                    string oldPassword = Encoding.Unicode.GetString(change.OldPassword).TrimEnd('\0');
                    if (!adminPasswordHash.SequenceEqual(Passwords.NullByteSha256) && !adminPasswordHash.SequenceEqual(PasswordHash(oldPassword)))
                    {
                        Refuse(inKind, SharedFunctions.SystemErrorCodes.ERROR_INVALID_PASSWORD, "Old password wrong");
                        return;
                    }
                    adminPasswordHash = PasswordHash(Encoding.Unicode.GetString(change.NewPassword).TrimEnd('\0'));
                    Changed(inKind, "Client password changed", inKind, null);
                    break;
                default:
                    Refuse(inKind, SharedFunctions.SystemErrorCodes.ERROR_NOT_SUPPORTED, "Action " + inKindName + " not supported");
                    break;
            }
        }

        /// <summary>
        /// The PC's part of each pending deploy task on TallaVia's agent routes: its configuration
        /// file, the package download with its progress, the install reports, a history entry and the
        /// task done. The package is read, not installed. Returns the number of tasks run.
        /// </summary>
        int RunOpenTasks()
        {
            JavaScriptSerializer json = new JavaScriptSerializer();
            int count = 0;
            using (WebClient web = new WebClient { BaseAddress = deployAddress.TrimEnd('/') + "/api/deploy/" })
            {
                Func<string, string, Dictionary<string, object>> call = (route, body) =>
                {
                    web.Headers[HttpRequestHeader.ContentType] = "application/json";
                    Dictionary<string, object> result = json.Deserialize<Dictionary<string, object>>(body == null ? web.DownloadString(route) : web.UploadString(route, body));
                    if (result != null && Convert.ToUInt32(result["statusCode"]) != 0)
                        throw new InvalidOperationException(route + ": " + result["statusCodeText"]);
                    return result;
                };
                foreach (Dictionary<string, object> job in (System.Collections.IEnumerable)call("ListPendingJobs?targetMachine=" + HttpUtility.UrlEncode(name), null)["jobs"])
                {
                    string id = (string)job["jobId"];
                    try
                    {
                        string config = (string)call("RetrieveConfigurationFile?jobId=" + id, null)["configurationFile"];
                        string file = config.Split('\n').Select(l => l.Trim()).FirstOrDefault(l => l.StartsWith("Filename="))?.Substring(9);
                        long length = 0, read = 0;
                        using (Stream package = web.OpenRead("RetrievePackage?jobId=" + id))
                        {
                            long.TryParse(web.ResponseHeaders["Content-Length"], out length);
                            byte[] buffer = new byte[65536];
                            for (int n; (n = package.Read(buffer, 0, buffer.Length)) > 0; )
                            {
                                read += n;
                                if (read >> 20 != (read - n) >> 20 || read == length) // each MB and the end
                                    call("Report", json.Serialize(new { type = 0, jobId = id, downloadProgress = (float)read / Math.Max(1, length) }));
                            }
                        }
                        call("Report", json.Serialize(new { type = 1, jobId = id, installationStatus = "Installing " + file, protectionActive = Active }));
                        call("WriteHistory?jobId=" + id + "&protectionActive=" + Active + "&historyEntry=" + HttpUtility.UrlEncode(file + ": " + read + " bytes received by " + name), null);
                        web.Headers[HttpRequestHeader.ContentType] = "application/json"; // the last report writes the progress to the history and marks the task done
                        web.UploadString("ReportBinary", json.Serialize(new { jobId = Convert.ToBase64String(new Guid(id).ToByteArray()), installationStatus = "Installed " + file, intMessage = 2, protectionActive = Active }));
                    }
                    catch (Exception e)
                    {
                        Log("deploy task " + id + " failed: " + e.Message);
                        call("WriteHistory?jobId=" + id + "&historyEntry=" + HttpUtility.UrlEncode("Failed: " + e.Message), null);
                        call("MarkJobAsDone?jobId=" + id, null);
                    }
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// A changed state: history, the answer of the set kind, the new state as the answer of
        /// its get kind and the client package again.
        /// </summary>
        void Changed(byte inKind, string inHistory, byte inStateKind, object inState)
        {
            AddHistory(inHistory);
            if (inStateKind != inKind && inState != null)
                Answer(inStateKind, inState as byte[] ?? HDMComDll.StructureToByteArray(inState));
            Answer(inKind, inStateKind == inKind ? inState as byte[] : null);
            PublishClient();
        }

        /// <summary>Checks a key with the licence library; a refused key changes nothing.</summary>
        bool TakeLicenseKey(string inKey)
        {
            ClassHDMComDLL.SERIAL_INFO info = Blank<ClassHDMComDLL.SERIAL_INFO>();
            uint product = 0;
            string key = inKey.Replace("-", "");
            bool valid = key.Length > 0 && ClassHDMComDLL.HDG9CheckNewSerial(key.ToCharArray(), ref info, ref product, 0);
            if (!valid)
                return false;
            licenseKey = key;
            productState = (int)Hdgu_Product_State_Lib420.HdgLicenseState.Licensed;
            return true;
        }

        ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER ActivationRequest()
        {
            ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER request = Blank<ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER>();
            request.SignDateUTC = (ulong)DateTime.UtcNow.ToFileTimeUtc();
            request.SerialNumber = Ansi(licenseKey, 20);
            request.HardDriveSerialNumber = Ansi(mac.Replace(":", "").Replace("-", ""), 20);
            return request;
        }

        void CheckActivationAnswer(byte[] inAnswer)
        {
            ClassHDMComDLL.SERIAL_INFO info = Blank<ClassHDMComDLL.SERIAL_INFO>();
            IntPtr buffer = Marshal.AllocHGlobal(Math.Max(1, inAnswer.Length));
            int result;
            try
            {
                Marshal.Copy(inAnswer, 0, buffer, inAnswer.Length);
                result = ClassHDMComDLL.HDM9LocalCheckActivationAnswer(buffer, inAnswer.Length, Ansi(licenseKey, 20), ref info);
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
            if (result != 0)
            {
                AddHistory("Activation answer refused (" + result + ")");
                Answer((byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_PostAnswer, null, 0x0103, "Activation answer refused");
                return;
            }
            productState = (int)Hdgu_Product_State_Lib420.HdgLicenseState.Licensed;
            AddHistory("Activated");
            Answer((byte)GateHeaderKind.HeaderKind_RDT_ProductActivation_PostAnswer, null);
            PublishClient();
        }

        void PowerOff()
        {
            poweredOn = false;
            currentUser = null;
            status &= ~0x800000000UL;
            PublishClient();
        }

        void PowerOn()
        {
            poweredOn = true;
            bootTime = DateTime.Now;
            currentUser = user;
            status |= 0x800000000UL;
            AddHistory("Woken by wake-on-LAN");
            PublishAll();
        }

        /// <summary>Offline, off the gate for restartdelay seconds, then back with a new boot time.</summary>
        void Restart()
        {
            restarting = true;
            PublishClient();
            Thread.Sleep(500);
            gate.disconnect();
            Thread.Sleep(restartDelay * 1000);
            restarting = false;
            poweredOn = true;
            bootTime = DateTime.Now;
            currentUser = user;
            status = (status | 0x800000000UL) & ~(ulong)ClassHDMComDLL._HDGUARD_Status.seminarReset;
            gate.connect();
        }

        #endregion

        #region packages from the master

        void OnPackages(List<GatePackage> inPackages, bool inDeleted)
        {
            foreach (GatePackage gp in inPackages)
            {
                if (gp.Namespace != ExtendedNamespace)
                    continue;
                if (gp.Name == PackageName + "_" + PackageKind.GetPackageKindString(50) && !inDeleted && !gp.Data.SequenceEqual(powerSaverData ?? new byte[0]))
                {
                    powerSaverData = gp.Data;
                    powerSaver = (tPowerSaverStrk)HDMComDll.ByteArrayToStructure(HDMComDll.ByteArrayToGateDataPackage(gp.Data).Data, typeof(tPowerSaverStrk));
                    AddHistory("Power saver: shutdown " + (powerSaver.ShutdownEnabled ? powerSaver.ShutdownTime.ToShortTimeString() : "off") + ", wake " + (powerSaver.WOLEnabled ? powerSaver.WOLTime.ToShortTimeString() : "off"));
                }
                else if (gp.Name.StartsWith(PackageName + "_" + PackageKind.GetPackageKindString(PackageKind.ClientNoteMessage)) && poweredOn)
                    PublishNotes();
            }
        }

        /// <summary>The notes the master left for this PC that are not read yet (CLIENTNOTELIST).</summary>
        void PublishNotes()
        {
            string prefix = PackageName + "_";
            GatePackage listPackage = gate.getPackage(ExtendedNamespace, prefix + PackageKind.GetPackageKindString(PackageKind.ClientNoteMessages));
            ClientNoteListStrk unread = new ClientNoteListStrk { idList = new uint[100] };
            int count = 0;
            if (listPackage != null)
            {
                ClientNoteListStrk all = (ClientNoteListStrk)HDMComDll.ByteArrayToStructure(HDMComDll.ByteArrayToGateDataPackage(listPackage.Data).Data, typeof(ClientNoteListStrk));
                foreach (uint id in all.idList.Where(i => i != 0))
                {
                    GatePackage note = gate.getPackage(ExtendedNamespace, prefix + PackageKind.GetPackageKindString(PackageKind.ClientNoteMessage) + id);
                    if (note != null && !((ClientNoteStrk)HDMComDll.ByteArrayToStructure(HDMComDll.ByteArrayToGateDataPackage(note.Data).Data, typeof(ClientNoteStrk))).Read)
                        unread.idList[count++] = id;
                }
            }
            Answer(PackageKind.ClientNoteList, unread);
        }

        #endregion
    }
}
