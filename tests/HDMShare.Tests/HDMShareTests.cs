using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using HDMShare;
using Xunit;

namespace HDMShare.Tests
{
    // Options, signatures and clients are process-wide singletons and files beside the program.
    [CollectionDefinition("HDMShare", DisableParallelization = true)]
    public class HDMShareCollection { }

    /// <summary>
    /// Runs a job of this program in a child process: Options and Signatures keep their files
    /// beside the program, so the child (started from the test folder) writes there.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// A token is an expiry time in ticks, encrypted with the key. 20000000 ticks is 2 seconds,
        /// at 100 ns per tick.
        /// </summary>
        public static string Token(long inTicks) => SharedFunctions.CryptString(inTicks.ToString(), "AUTHENTICATION_KEY");

        /// <summary>
        /// Child-process entry: args[0] picks the job. Any other value prints nothing and returns
        /// 0.
        /// </summary>
        public static int Main(string[] args)
        {
            if (args[0] == "options")
            {
                var options = new Options();
                // Options must be authenticated before use; unauthenticated LoadOptions and
                // GetLicense throw.
                options.Authenticate(Token(DateTime.Now.Ticks + 20000000));
                options.Language = "de";
                options.latestHDGUARD9Version = 9005000;
                options.latestHDGUARD10Version = 10002000;
                options.HDGUARDdeployPackagesFolder = "/srv/packages/";
                bool saved = options.FlushOptions();
                var loaded = new Options();
                // Authentication belongs to the instance, so the second Options needs its own
                // token.
                loaded.Authenticate(Token(DateTime.Now.Ticks + 20000000));
                bool read = loaded.LoadOptions();
                // The field order must match the expected string in
                // OptionsAreSavedAndLoadedWithAValidToken. The folder is printed from
                // HDGUARDdeployServicePackagesFolder after setting HDGUARDdeployPackagesFolder.
                Console.WriteLine(string.Join("|", saved, read, loaded.Language, loaded.latestHDGUARD9Version,
                    loaded.latestHDGUARD10Version, loaded.HDGUARDdeployServicePackagesFolder, loaded.MasterSignature));
            }
            else if (args[0] == "signatures")
            {
                var signatures = Signatures.GetInstance();
                // One signature with a key and one bare; the saved file is expected to hold a
                // single "string" element.
                signatures.AddOrModifyLicense("ABCDE", "ABCDE-FGHIJ-KLMNO-PQRST", 25, 21);
                signatures.AddOrModifyLicense("RTWNX");
                bool saved = signatures.FlushSignatures();
                var doc = new System.Xml.XmlDocument();
                // The file is read directly to count the saved records before the list is cleared
                // and reloaded.
                doc.LoadXml(File.ReadAllText(Application.StartupPath + @"\HDGUARD.masterSignatures.xml"));
                // Cleared so that the count after loading shows only what LoadSignatures accepts,
                // which is expected to be 0.
                signatures.Signaturelist.Clear();
                bool read = signatures.LoadSignatures();
                Console.WriteLine(string.Join("|", saved, doc.GetElementsByTagName("string").Count, read, signatures.Signaturelist.Count));
            }
            return 0;
        }

        public static string Run(string inJob)
        {
            string exe = typeof(Program).Assembly.Location;
            // Under Mono the test assembly is run through "mono" with its path as the first
            // argument. Elsewhere it is started directly.
            var psi = new System.Diagnostics.ProcessStartInfo(Type.GetType("Mono.Runtime") != null ? "mono" : exe,
                (Type.GetType("Mono.Runtime") != null ? "\"" + exe + "\" " : "") + inJob)
            { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(exe) };
            using (var p = System.Diagnostics.Process.Start(psi))
            {
                // Output is read to the end before WaitForExit, because waiting first can block
                // once the child fills the pipe.
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return output;
            }
        }
    }

    [Collection("HDMShare")]
    public class OptionsTests
    {
        [Fact]
        public void OptionsAreSavedAndLoadedWithAValidToken()
        {
            Assert.Equal("True|True|de|9005000|10002000|/srv/packages/|Trial version", Program.Run("options"));
        }

        [Fact]
        public void OptionsRefuseAnExpiredTokenOrNone()
        {
            var options = new Options();
            // One tick in the past is already expired. ThrowsAny also accepts derived exception
            // types, here for a token made with another key.
            Assert.Throws<Exception>(() => options.Authenticate(Program.Token(DateTime.Now.Ticks - 1)));
            Assert.ThrowsAny<Exception>(() => options.Authenticate(SharedFunctions.CryptString((DateTime.Now.Ticks + 20000000).ToString(), "OTHER_KEY")));
            Assert.Throws<Exception>(() => options.LoadOptions());
            Assert.Throws<Exception>(() => options.GetLicense());
        }

        [Fact]
        public void ALicenceKeyIsRefused()
        {
            var options = new Options();
            options.Authenticate(Program.Token(DateTime.Now.Ticks + 20000000));
            // Neither a null nor a four-byte array gets the key accepted, so the license, client
            // limit and deploy flag stay at their empty values.
            Assert.False(options.AddLicense("ABCDE-FGHIJ-KLMNO-PQRST", null));
            Assert.False(options.AddLicense("ABCDE-FGHIJ-KLMNO-PQRST", new byte[] { 1, 2, 3, 4 }));
            Assert.Equal(string.Empty, options.GetLicense());
            Assert.Equal(0, options.MasterSerialMaxClients);
            Assert.False(options.HDGUARDdeploy);
        }
    }

    [Collection("HDMShare")]
    public class SignatureTests
    {
        [Fact]
        public void SignaturesAreSavedAndStoredKeysRecheckedOnLoad()
        {
            var sig = new SignatureStrk("ABCDE", "ABCDE-FGHIJ-KLMNO-PQRST", 25, 21);
            // EncLicensekey holds the key with its dashes removed.
            Assert.Equal("ABCDEFGHIJKLMNOPQRST", SharedFunctions.DecryptString64(sig.EncLicensekey, "<LICENSE_KEY_SECRET>"));
            // saved: one record (the built-in RTWNX has no key); on load the checkers refuse the key
            Assert.Equal("True|1|True|0", Program.Run("signatures"));
        }
    }

    [Collection("HDMShare")]
    public class ModelTests
    {
        [Fact]
        public void ARoomSurvivesTheWireInBothLayouts()
        {
            var room = new RoomStrk(77, "Lab 3") { TeacherConsoleEnabled = true, WOLAvailable = true, MuteAudioAvailable = true, ParentPos = new Point(3, 4) };
            byte[] bytes = room.ConvertToByte();
            // The current layout is 172 bytes and the older tRoomStrk is 164. The byte constructor
            // takes both, and flags the old layout lacks come back false.
            Assert.Equal(172, bytes.Length);
            var back = new RoomStrk(bytes);
            Assert.Equal(77u, back.ID);
            Assert.Equal("Lab 3", back.ShowName);
            Assert.True(back.TeacherConsoleEnabled && back.WOLAvailable && back.MuteAudioAvailable);
            Assert.False(back.LockPrinterAvailable);
            Assert.Equal(new Point(3, 4), back.ParentPos);

            var old = new tRoomStrk { ID = 78, ShutdownAvailable = true };
            AllShared.InsertStringWithFixedLength(out old.ShowName, "Old room", 50);
            AllShared.InsertStringWithFixedLength(out old.TeacherConsolePWD, "", 50);
            byte[] oldBytes = HDMComDll.StructureToByteArray(old);
            Assert.Equal(164, oldBytes.Length);
            var oldRoom = new RoomStrk(oldBytes);
            Assert.Equal("Old room", oldRoom.ShowName);
            Assert.True(oldRoom.ShutdownAvailable);
            Assert.False(oldRoom.MuteAudioAvailable);

            // A listed room takes the flags it is received with and keeps its child rooms.
            byte[] received = new RoomStrk(790, "Lab 4") { MuteAudioAvailable = true, LockPrinterAvailable = true }.ConvertToByte();
            var rooms = Rooms.GetInstance();
            var lab = new RoomStrk(790, "Lab 4");
            var labA = new RoomStrk(791, "Lab 4a") { ParentRoom = lab };
            rooms.AddOrModifyRoom(lab);
            rooms.AddOrModifyRoom(labA);
            // A received room with a listed ID updates the listed object in place, so lab gets the
            // flags and labA still points to it.
            rooms.AddOrModifyRoom(new RoomStrk(received));
            Assert.True(lab.MuteAudioAvailable && lab.LockPrinterAvailable);
            Assert.Same(lab, labA.ParentRoom);
        }

        static tClientDataDefault ClientData(string inName, ulong inStatus, int inVersion)
        {
            // Decoding an empty array gives a zero-filled struct, the base the fields below are
            // set on.
            var data = (tClientDataDefault)HDMComDll.ByteArrayToStructure(new byte[0], typeof(tClientDataDefault));
            AllShared.InsertStringWithFixedLength(out data.Name, inName, 50);
            data.NameLen = (byte)inName.Length;
            AllShared.InsertStringWithFixedLength(out data.IP, "10.0.0.7", 46);
            data.IPLen = 8;
            data.HDGUARDStatus = inStatus;
            data.Version = inVersion;
            data.Online = 1;
            return data;
        }

        [Fact]
        public void ClientDataIsDecodedFromTheWire()
        {
            var sig = new SignatureStrk("QWERT", null, 5, 21);
            // protection on, USB default deny-write (2048), internet locked (4096), INiS, software distribution running
            byte[] wire = HDMComDll.StructureToByteArray(ClientData("pc01", 1 | 2048 | 4096 | 0x10000000UL | 0x100000000UL, 11301000));
            var client = new ClientStrk();
            client.ConvertFromtClientData(SharedFunctions.ConvertClientDataToClientDataDefault(wire), sig, 42, true);
            // The name is stored upper-case.
            Assert.Equal("PC01", client.Name);
            Assert.Equal("10.0.0.7", client.Ip);
            Assert.True(client.Active && client.Online && client.INiSinstalled && client.TeacherConsole_LockInternet);
            Assert.Equal(ClassHDMComDLL.USB_MODE.USB_MODE_DENY_WRITE, client.TeacherConsole_DefaultUSBBlockMode);
            Assert.Equal(ClassHDMComDLL.USB_MODE.Off, client.TeacherConsole_USBBlockMode);
            Assert.True(client.InsideSoftwareDistributionExecution);
            Assert.False(client.InsideUpdatePeriod);
            // Converting a client onto a signature raises that signature's Clientcount.
            Assert.Equal(1, sig.Clientcount);

            // the 9.0.05 layout carries the signature in its serial number field
            var old = new tClientData9005 { Version = 9005000, Online = 1 };
            AllShared.InsertStringWithFixedLength(out old.Name, "PC02", 50);
            AllShared.InsertStringWithFixedLength(out old.Mac, "00:11:22:33:44:55", 17);
            AllShared.InsertStringWithFixedLength(out old.SerialNumber, "ASDFG", 20);
            var converted = SharedFunctions.ConvertClientDataToClientDataDefault(HDMComDll.StructureToByteArray(old));
            Assert.Equal("ASDFG", Encoding.Default.GetString(converted.Signature, 0, converted.SignatureLen));
            Assert.Equal("PC02", Encoding.Default.GetString(converted.Name, 0, converted.NameLen));
            Assert.Equal(17, converted.MacLen);
        }

        [Fact]
        public void LicencesCoverOnlyTheClientsTheyAllow()
        {
            // Clientlist is process-wide, so it is cleared at the start and the end, leaving no
            // clients for other tests.
            Clients.GetInstance().Clientlist.Clear();
            var sig = new SignatureStrk("ZXCVB", null, 1, 21);
            var first = new ClientStrk();
            first.ConvertFromtClientData(ClientData("A1", 0, 11001000), sig, 1, true);
            Clients.GetInstance().Clientlist.Add(first.Name, first);
            Assert.True(SharedFunctions.ClientIsLicensed(first, true));
            // With one listed client, 1 covers it and 0 does not.
            Assert.True(SharedFunctions.ClientsAreCoveredByMasterLicense(1));
            Assert.False(SharedFunctions.ClientsAreCoveredByMasterLicense(0));

            var second = new ClientStrk();
            second.ConvertFromtClientData(ClientData("A2", 0, 11001000), sig, 1, true);
            Clients.GetInstance().Clientlist.Add(second.Name, second);
            // two clients on a one-client licence: neither is covered any more
            Assert.False(SharedFunctions.ClientIsLicensed(first, true));
            Assert.False(SharedFunctions.ClientIsLicensed(second, true));
            Assert.False(SharedFunctions.ClientsAreCoveredByMasterLicense(1));

            var expired = new SignatureStrk("EXPRD", null, 10, 21, new DateTime(2001, 1, 1));
            var third = new ClientStrk();
            third.ConvertFromtClientData(ClientData("A3", 0, 11001000), expired, 1, true);
            // The signature's date has passed: passing true refuses the client, passing false
            // accepts it.
            Assert.False(SharedFunctions.ClientIsLicensed(third, true));
            Assert.True(SharedFunctions.ClientIsLicensed(third, false));
            // A client that was never converted onto a signature is not licensed.
            Assert.False(SharedFunctions.ClientIsLicensed(new ClientStrk(), true));
            Clients.GetInstance().Clientlist.Clear();
        }

        [Fact]
        public void GateDataPackagesAndStructsRoundTrip()
        {
            var note = new ClientNoteStrk { CreateDate = new DateTime(2024, 5, 6, 7, 8, 9), Read = true };
            // MsgText is UTF-16 and read back with Encoding.Unicode; Description is read with
            // Encoding.Default. Both are fixed-length, hence the trimmed NULs.
            AllShared.InsertUnicodeStringWithFixedLength(out note.MsgText, "hello", 1024);
            var package = new GateDataPackage { Data = HDMComDll.StructureToByteArray(note) };
            package.Header.ReturnCode = (uint)DataPckgReturnCode.DataPackageOk;
            package.Header.Kind = PackageKind.ClientNoteMessage;
            AllShared.InsertStringWithFixedLength(out package.Header.Description, "ok", 256);

            var back = HDMComDll.ByteArrayToGateDataPackage(HDMComDll.GateDataPackageToByteArray(package));
            Assert.Equal(PackageKind.ClientNoteMessage, back.Header.Kind);
            Assert.Equal("ok", Encoding.Default.GetString(back.Header.Description).TrimEnd('\0'));
            var noteBack = (ClientNoteStrk)HDMComDll.ByteArrayToStructure(back.Data, typeof(ClientNoteStrk));
            Assert.Equal(note.CreateDate, noteBack.CreateDate);
            Assert.True(noteBack.Read);
            Assert.Equal("hello", Encoding.Unicode.GetString(noteBack.MsgText).TrimEnd('\0'));

            // short data is padded with zeros
            var head = (ExtendedSendActionStrk)HDMComDll.ByteArrayToStructure(Encoding.ASCII.GetBytes("RESTART"), typeof(ExtendedSendActionStrk));
            Assert.Equal("RESTART", Encoding.ASCII.GetString(head.Action).TrimEnd('\0'));
            Assert.Equal(0, head.Mode);
            // For this package kind, the "_HDDPROTECTION" suffix is removed from the client name.
            Assert.Equal("PC01", SharedFunctions.GetClearedClientname("PC01_HDDPROTECTION", PackageKind.ExtendedInfoHDDProtection));
        }
    }
}
