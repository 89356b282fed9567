using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Windows.Forms;
using BelreVel;
using RdtGateLib;

namespace HDMShare
{
    public delegate void AddNewActionDelegate(ClientStrk inClientStrk, byte inAction, ActionMode inActionMode);
    public delegate void ActionSendErrorDelegate(string inClientName, byte inAction, string inErrorText);

    /// <summary>
    /// Helpers every window uses: the gate calls, the licence arithmetic, the crypto helpers and
    /// the keys and texts of the client lists.
    /// </summary>
    public static class SharedFunctions
    {
        public enum SystemErrorCodes : uint
        {
            ERROR_BAD_ENVIRONMENT = 10,
            ERROR_NOT_SUPPORTED = 50,
            ERROR_REM_NOT_LIST = 51,
            ERROR_ADAP_HDW_ERR = 57,
            ERROR_INVALID_PASSWORD = 86,
            ERROR_ALREADY_EXISTS = 183,
            ERROR_SEM_NOT_FOUND = 187,
            ERROR_SERVICE_ALREADY_RUNNING = 1056,
            ERROR_OLD_WIN_VERSION = 1150,
            ERROR_EXTENDED_ERROR = 1208,
            ERROR_HOST_UNREACHABLE = 1232,
            ERROR_CONNECTION_ABORTED = 1236,
            ERROR_NOT_CONNECTED = 2250,
        }

        public const string RoomNamespace = "ROOM";
        public const string RoomClientsNamespace = "ROOMCLIENTS";
        public const string ExtendedDataSuffix = "_EXTENDEDDATA";

        /// <summary>The vendor's activation server (placeholder host: it cannot be reached from here).</summary>
        const string ActivationServerUrl = "http://activation.example/rdtactivation/activate";

        static ResourceManager Texts
        {
            get { return new ResourceManager("HDMShare.DLLTextResourceFile", Assembly.GetExecutingAssembly()); }
        }

        #region gate

        /// <summary>
        /// Connects the shared gate client; it reconnects by itself afterwards and reports its
        /// state through its ConnectionCallback. True when connected already.
        /// </summary>
        public static bool ConnectToTheGate()
        {
            return HDMComDll.GetInstance().theGateClient.connect();
        }

        /// <summary>Subscribes the namespaces of rooms, room clients, workgroups and every known licence.</summary>
        public static void RegisterNeededNamespaces(GateClient inGateClient)
        {
            inGateClient.setNamespace(RoomNamespace);
            inGateClient.setNamespace("ROOMIMAGE");
            inGateClient.setNamespace(RoomClientsNamespace);
            inGateClient.setNamespace("WORKGROUPCLIENTS");
            List<string> names;
            lock (Signatures.GetInstance())
                names = new List<string>(Signatures.GetInstance().Signaturelist.Keys);
            names.Add("HDGUARDTrial");
            foreach (string sig in names)
            {
                inGateClient.setNamespace(sig);
                inGateClient.setNamespace(sig + ExtendedDataSuffix);
            }
        }

        /// <summary>As above, plus the namespaces of the master's own licence.</summary>
        public static void RegisterNeededNamespaces(GateClient inGateClient, Options inOptions)
        {
            RegisterNeededNamespaces(inGateClient);
            if (inOptions != null && inOptions.MasterSerialMaxClients > 0)
            {
                inGateClient.setNamespace(inOptions.MasterSignature);
                inGateClient.setNamespace(inOptions.MasterSignature + ExtendedDataSuffix);
            }
        }

        /// <summary>
        /// The client's own package, to which an action for the client is addressed; null when the
        /// gate does not know the client (or, with inMustBeOnline, the client is offline).
        /// </summary>
        public static GatePackage VerifyActionPackage(string inClientName, string inSignatureName, bool inMustBeOnline = false)
        {
            if (string.IsNullOrEmpty(inClientName) || string.IsNullOrEmpty(inSignatureName))
                return null;
            GatePackage package = HDMComDll.GetInstance().theGateClient.getPackage(inSignatureName, HttpUtility.UrlEncode(inClientName.ToUpper()));
            if (package == null || package.Version < 1 || (inMustBeOnline && !package.isOnline))
                return null;
            return package;
        }

        /// <summary>An action without data: "EXTENDED" and the Base64 of its head (kind and password).</summary>
        public static string GetSimpleSendString(string inActionKind, string inPassword)
        {
            ExtendedSendActionStrk head = new ExtendedSendActionStrk();
            AllShared.InsertStringWithFixedLength(out head.Action, inActionKind, 40);
            AllShared.InsertStringWithFixedLength(out head.Password, inPassword, 50);
            return "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(head));
        }

        /// <summary>
        /// Queues the action for the client (through inAddAction) and sends it to the client's
        /// package. A failed send marks the queued action as failed and is reported to inOnError.
        /// </summary>
        public static bool ProgressActionSend(HDGUARDStartingProcess inStartingProcess, string inClientName, byte inAction,
                                              ActionMode inActionMode, string inSendString, GatePackage inPackage, string inUserName,
                                              AddNewActionDelegate inAddAction, ActionSendErrorDelegate inOnError)
        {
            ClientStrk client = null;
            if (inClientName != null)
                Clients.GetInstance().Clientlist.TryGetValue(inClientName, out client);
            if (inPackage == null || client == null)
                return false;
            if (inAddAction != null)
                inAddAction(client, inAction, inActionMode);
            try
            {
                HDMComDll.GetInstance().theGateClient.sendAction(inSendString, inPackage);
                return true;
            }
            catch (Exception exc)
            {
                if (inAddAction != null)
                    inAddAction(client, inAction, ActionMode.Error);
                if (inOnError != null)
                    inOnError(inClientName, inAction, inUserName + ": " + exc.Message);
                return false;
            }
        }

        /// <summary>Places a client in a room: package "room|x|y|signature" in ROOMCLIENTS.</summary>
        public static void PutRoomClientData(string inClientName, ClientRoomStrk inRoomData)
        {
            string data = inRoomData.RoomID + "|" + inRoomData.PosInsideRoom.X + "|" + inRoomData.PosInsideRoom.Y;
            if (!string.IsNullOrEmpty(inRoomData.SignatureName))
                data += "|" + inRoomData.SignatureName;
            GatePackage package = new GatePackage
            {
                Version = 1,
                Name = HttpUtility.UrlEncode(inClientName.ToUpper()),
                Namespace = RoomClientsNamespace,
                Data = Encoding.Default.GetBytes(data),
                isLocal = true,
            };
            HDMComDll.GetInstance().theGateClient.putPackage(package);
        }

        /// <summary>Moves every client of a room into another room (to the default room 1 when a room is deleted).</summary>
        public static void SendRoomClients(uint inFromRoomID, uint inToRoomID)
        {
            List<KeyValuePair<string, ClientRoomStrk>> moves = new List<KeyValuePair<string, ClientRoomStrk>>();
            foreach (KeyValuePair<string, ClientRoomStrk> kv in Clients.GetInstance().ClientInsideRoomList)
                if (kv.Value.RoomID == inFromRoomID)
                    moves.Add(kv);
            foreach (KeyValuePair<string, ClientRoomStrk> kv in moves)
                PutRoomClientData(kv.Key, new ClientRoomStrk(inToRoomID, new Point(), kv.Value.SignatureName));
        }

        public static bool ClientInsideRoom(string inClientName, uint inRoomID)
        {
            Point pos;
            return ClientInsideRoom(inClientName, inRoomID, out pos);
        }

        public static bool ClientInsideRoom(string inClientName, uint inRoomID, out Point outPosInsideRoom)
        {
            ClientRoomStrk room;
            outPosInsideRoom = new Point();
            if (inClientName == null || !Clients.GetInstance().ClientInsideRoomList.TryGetValue(inClientName, out room) || room.RoomID != inRoomID)
                return false;
            outPosInsideRoom = room.PosInsideRoom;
            return true;
        }

        public static void DeleteAllClientPackages(ClientStrk inClientStrk)
        {
            if (inClientStrk != null && inClientStrk.Signature != null)
                DeleteAllClientPackages(inClientStrk.Name, inClientStrk.Signature.Name);
        }

        /// <summary>Deletes the client's package in a licence namespace and all its extended data there.</summary>
        public static void DeleteAllClientPackages(string inClientName, string inSignatureName)
        {
            GateClient gate = HDMComDll.GetInstance().theGateClient;
            string name = HttpUtility.UrlEncode(inClientName.ToUpper());
            try
            {
                gate.delPackage(name, inSignatureName);
                for (int kind = 0; kind <= byte.MaxValue; kind++)
                    gate.delPackage(name + "_" + PackageKind.GetPackageKindString((byte)kind), inSignatureName + ExtendedDataSuffix);
            }
            catch (RdtException)
            {
                // not connected: the gate keeps the packages
            }
        }

        /// <summary>Strips "_&lt;kind string&gt;" from the name of a client's extended-data package.</summary>
        public static string GetClearedClientname(string inPackageName, byte inKind)
        {
            string suffix = "_" + PackageKind.GetPackageKindString(inKind);
            if (inPackageName != null && inPackageName.EndsWith(suffix))
                return inPackageName.Substring(0, inPackageName.Length - suffix.Length);
            return inPackageName;
        }

        /// <summary>
        /// Decodes a client package of any agent version into the current layout (the 9.0.05 layout
        /// carries the signature in SerialNumber).
        /// </summary>
        public static tClientDataDefault ConvertClientDataToClientDataDefault(byte[] inData)
        {
            if (inData != null && inData.Length == Marshal.SizeOf(typeof(tClientData9005)))
            {
                tClientData9005 old = (tClientData9005)HDMComDll.ByteArrayToStructure(inData, typeof(tClientData9005));
                tClientDataDefault res = (tClientDataDefault)HDMComDll.ByteArrayToStructure(new byte[0], typeof(tClientDataDefault));
                res.ClientReference = old.ClientReference;
                res.Name = old.Name;
                res.NameLen = (byte)CStringLength(old.Name);
                res.Mac = old.Mac;
                res.MacLen = (byte)CStringLength(old.Mac);
                res.SerialNumber = old.SerialNumber;
                int sigLen = CStringLength(old.SerialNumber);
                if (sigLen == 20)
                    sigLen = 5;
                Array.Copy(old.SerialNumber, res.Signature, Math.Min(sigLen, res.Signature.Length));
                res.SignatureLen = (byte)Math.Min(sigLen, res.Signature.Length);
                res.Version = old.Version;
                res.HDGUARDStatus = old.HDGUARDStatus;
                res.productState = old.productState;
                res.Online = old.Online;
                return res;
            }
            return (tClientDataDefault)HDMComDll.ByteArrayToStructure(inData ?? new byte[0], typeof(tClientDataDefault));
        }

        static int CStringLength(byte[] inBytes)
        {
            int i = 0;
            while (inBytes != null && i < inBytes.Length && inBytes[i] != 0)
                i++;
            return i;
        }

        #endregion

        #region licences

        /// <summary>True while the number of known clients stays within the master licence.</summary>
        public static bool ClientsAreCoveredByMasterLicense(ushort inMasterSerialMaxClients)
        {
            return Clients.GetInstance().Clientlist.Count <= inMasterSerialMaxClients;
        }

        /// <summary>True when the client's licence covers it (and, with inCheckExpiry, has not expired).</summary>
        public static bool ClientIsLicensed(ClientStrk inClientStrk, bool inCheckExpiry)
        {
            if (inClientStrk == null || inClientStrk.Signature == null || inClientStrk.Signature.Maxclients <= 0)
                return false;
            if (inCheckExpiry && inClientStrk.Signature.LicenseIsExpired)
                return false;
            return inClientStrk.Signature.ClientCoveredByLicense(inClientStrk.Name);
        }

        public static bool ValidateHDGUARDClientProductState(int inProductState)
        {
            return inProductState == (int)Hdgu_Product_State_Lib420.HdgLicenseState.Licensed;
        }

        /// <summary>A client may be configured when it is online with its agent, licensed and its password is known.</summary>
        public static bool ClientAvailableForConfiguration(ClientStrk inClientStrk, ushort inMasterSerialMaxClients)
        {
            return inClientStrk != null && inClientStrk.Online && inClientStrk.HasActionHandler
                && ClientIsLicensed(inClientStrk, true) && ClientsAreCoveredByMasterLicense(inMasterSerialMaxClients)
                && Passwords.GetInstance().CheckPasswordKnown(inClientStrk);
        }

        /// <summary>Registers the client part of a master key as a client licence and saves the licences.</summary>
        public static void NewHDGUARDClientLicenseToAdd(string inLicense, int inClientCount, byte inKeyRelease)
        {
            string key = inLicense.Replace("-", "");
            Signatures signatures = Signatures.GetInstance();
            lock (signatures)
            {
                signatures.AddOrModifyLicense(key.Substring(0, 5), key, inClientCount, inKeyRelease);
                signatures.FlushSignatures();
            }
        }

        public static DateTime GetDateTimeFromSERIAL_INFOExpireDate(ClassHDMComDLL.SERIAL_INFO inSerialInfo)
        {
            return ExpireDate(inSerialInfo.EndYear, inSerialInfo.EndMonth);
        }

        public static DateTime GetDateTimeFromSerStrkExpireDate(tSerialStrk inSerialStrk)
        {
            return ExpireDate(inSerialStrk.ExpireYear, inSerialStrk.ExpireMonth);
        }

        /// <summary>Last day of the expiry month; DateTime.MinValue for a key without expiry.</summary>
        static DateTime ExpireDate(int inYear, int inMonth)
        {
            if (inYear < 1 || inMonth < 1 || inMonth > 12)
                return DateTime.MinValue;
            return new DateTime(inYear, inMonth, 1).AddMonths(1).AddDays(-1);
        }

        /// <summary>
        /// Sends an activation request to the vendor's activation server and returns 0 with its
        /// answer, or an error code with the error text.
        /// </summary>
        public static uint SendActivationStrkToOnlineServer(ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER inRequest, out byte[] outData, out string outErrorMessage, ProxySettings inProxy)
        {
            outData = null;
            outErrorMessage = string.Empty;
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.Proxy = GetProxy(inProxy);
                    outData = client.UploadData(ActivationServerUrl, HDMComDll.StructureToByteArray(inRequest));
                }
                return outData != null && outData.Length > 0 ? 0u : (uint)EnumHttpInterfaceResultCode.Localized.NoData;
            }
            catch (Exception exc)
            {
                outErrorMessage = exc.Message;
                return (uint)EnumHttpInterfaceResultCode.Localized.ConnectionFailed;
            }
        }

        /// <summary>
        /// Reads the client versions of the update folder (Update\HDGUARD&lt;major&gt;\info.rdt, version on
        /// line 2) into the options; true when one of them is newer than the one known.
        /// </summary>
        public static bool ValidateUpdateFolderHDGUARDVersion(Options inOptions)
        {
            bool changed = false;
            for (int major = 7; major <= 12; major++)
            {
                string info = Path.Combine(Path.Combine(Path.Combine(Application.StartupPath, "Update"), "HDGUARD" + major), "info.rdt");
                if (!File.Exists(info))
                    continue;
                string[] lines = File.ReadAllLines(info);
                int version;
                if (lines.Length < 2 || !int.TryParse(lines[1].Replace(".", "").Trim(), out version))
                    continue;
                version *= 1000;
                if (version > inOptions.GetLatestHDGUARDVersion(major))
                {
                    inOptions.SetLatestHDGUARDVersion(major, version);
                    changed = true;
                }
            }
            return changed;
        }

        #endregion

        #region crypto

        internal static byte[] AesEncrypt(byte[] inPlain, byte[] inKey)
        {
            using (RijndaelManaged aes = new RijndaelManaged { Key = inKey, Mode = CipherMode.CBC })
            {
                aes.GenerateIV();
                using (MemoryStream ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, 16);
                    using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        cs.Write(inPlain, 0, inPlain.Length);
                    return ms.ToArray();
                }
            }
        }

        /// <summary>Null when the data was not encrypted with this key.</summary>
        internal static byte[] AesDecrypt(byte[] inCipher, byte[] inKey)
        {
            if (inCipher == null || inCipher.Length < 32)
                return null;
            try
            {
                byte[] iv = new byte[16];
                Array.Copy(inCipher, iv, 16);
                using (RijndaelManaged aes = new RijndaelManaged { Key = inKey, IV = iv, Mode = CipherMode.CBC })
                    return aes.CreateDecryptor().TransformFinalBlock(inCipher, 16, inCipher.Length - 16);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }

        static byte[] Md5(string inText)
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(Encoding.UTF8.GetBytes(inText));
        }

        /// <summary>Hex of IV and AES-CBC cipher text under the key MD5(inKey); Options.Authenticate reads this form.</summary>
        public static string CryptString(string inText, string inKey)
        {
            return BitConverter.ToString(AesEncrypt(Encoding.UTF8.GetBytes(inText), Md5(inKey))).Replace("-", "");
        }

        /// <summary>Base64 of IV and AES-CBC cipher text under the key MD5(inKey).</summary>
        public static string CryptString64(string inText, string inKey)
        {
            return Convert.ToBase64String(AesEncrypt(Encoding.UTF8.GetBytes(inText), Md5(inKey)));
        }

        /// <summary>Reverses CryptString64; empty for text that was not encrypted with this key.</summary>
        public static string DecryptString64(string inText, string inKey)
        {
            try
            {
                byte[] plain = AesDecrypt(Convert.FromBase64String(inText ?? string.Empty), Md5(inKey));
                return plain == null ? string.Empty : Encoding.UTF8.GetString(plain);
            }
            catch (FormatException)
            {
                return string.Empty;
            }
        }

        /// <summary>Hex MD5 of a signature name: names the offline activation file Sig_&lt;hex&gt;.dat.</summary>
        public static string CalculateSignatureChecksumHex(string inSignature)
        {
            return BitConverter.ToString(Md5(inSignature)).Replace("-", "");
        }

        /// <summary>Identifies this master to the update tool: signature, client count and version.</summary>
        public static string GenerateSignatureString(Options inOptions)
        {
            return inOptions.MasterSignature + ";" + inOptions.MasterSerialMaxClients + ";" + inOptions.FormatedVersion + ";" + DateTime.Now.Ticks;
        }

        #endregion

        #region UI

        /// <summary>
        /// Image key of a client in the tree and list views: Offline, NotLicensed, NetworkPCPassword,
        /// NetworkPC (version unknown), OwnPC*/NetworkPC* Active/Inactive.
        /// </summary>
        public static string GetImageKey(ClientStrk inClientStrk, bool blShowClientVersion, ushort inMasterSerialMaxClients, bool blIgnorePassword)
        {
            if (!inClientStrk.Online)
                return "Offline";
            if (!ClientIsLicensed(inClientStrk, true) || !ClientsAreCoveredByMasterLicense(inMasterSerialMaxClients))
                return "NotLicensed";
            if (!blIgnorePassword && !Passwords.GetInstance().CheckPasswordKnown(inClientStrk))
                return "NetworkPCPassword";
            if (blShowClientVersion && !inClientStrk.HasValidVersion)
                return "NetworkPC";
            bool own = string.Compare(inClientStrk.Name, Environment.MachineName, true) == 0;
            return (own ? "OwnPC" : "NetworkPC") + (inClientStrk.Active ? "Active" : "Inactive");
        }

        /// <summary>State image: no agent to take actions, or a newer HDGUARD in the update folder.</summary>
        public static string GetStateImageKey(ClientStrk inClientStrk, Options inOptions)
        {
            if (!inClientStrk.Online)
                return string.Empty;
            if (!inClientStrk.HasActionHandler)
                return "NoActionHandler";
            int major = inClientStrk.Version / 1000000;
            if (inOptions != null && inOptions.ShowUpdateMark && inClientStrk.HasValidVersion
                && inClientStrk.Version < inOptions.GetLatestHDGUARDVersion(major))
                return "yellowWarning";
            return string.Empty;
        }

        public static string GetListViewClientStatusText(ClientStrk inClientStrk, bool blHtmlformatet, ushort inMasterSerialMaxClients)
        {
            ResourceManager rm = Texts;
            string text;
            if (!inClientStrk.Online)
                text = rm.GetString("Offline");
            else if (!ClientIsLicensed(inClientStrk, true) || !ClientsAreCoveredByMasterLicense(inMasterSerialMaxClients))
                text = rm.GetString("NotLicensed");
            else
                text = rm.GetString(inClientStrk.Active ? "ListViewStatusTextActive" : "ListViewStatusTextNotActive");
            return blHtmlformatet ? HttpUtility.HtmlEncode(text) : text;
        }

        /// <summary>Opens the manual; false when it is not there or cannot be opened.</summary>
        public static bool ShowPDFHelp(string inPdfPath, string inTopic)
        {
            if (!File.Exists(inPdfPath))
                return false;
            try
            {
                System.Diagnostics.Process.Start(inPdfPath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static IWebProxy GetProxy(ProxySettings inProxySettings)
        {
            if (inProxySettings == null || !inProxySettings.UseHTTPProxy || string.IsNullOrEmpty(inProxySettings.HTTPProxyServer))
                return WebRequest.DefaultWebProxy;
            WebProxy proxy = new WebProxy(inProxySettings.HTTPProxyServer + (string.IsNullOrEmpty(inProxySettings.HTTPProxyPort) ? "" : ":" + inProxySettings.HTTPProxyPort));
            // user and password are stored encrypted as the options window writes them
            if (inProxySettings.HTTPProxyNeedPassword)
                proxy.Credentials = new NetworkCredential(
                    RijndaelSimple.Decrypt(inProxySettings.HTTPProxyUsername, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256),
                    RijndaelSimple.Decrypt(inProxySettings.HTTPProxyPassword, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256));
            return proxy;
        }

        /// <summary>The address typed by the user, or IPAddress.None when it is a host name.</summary>
        public static IPAddress GetIPVersion(string inAddress)
        {
            IPAddress address;
            return IPAddress.TryParse(inAddress, out address) ? address : IPAddress.None;
        }

        #endregion
    }
}
