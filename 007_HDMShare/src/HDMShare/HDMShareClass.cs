/*
 * Keeps the licence keys the program knows about, their per-key client lists, and a cache of
 * client passwords. Signatures is a shared instance that holds one SignatureStrk per
 * five-character signature. LoadSignatures reads an XML file of encrypted keys, checks each key
 * with the native serial checkers through SignatureSave.DecryptKey, and files it under its
 * signature through AddOrModifyLicense. FlushSignatures re-encrypts every entry with a key and
 * writes the same file back. Passwords is a separate shared instance that maps Base64 SHA-256
 * hashes to entries marking a password as known and holding it encrypted.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Reflection;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Serialization;
using RdtGateLib;


namespace HDMShare
{
    #region Signatures and licenses

    //klasse zum Abspeichern aller vorhandenen Signaturen und Zugriff von ueberall
    public class SignatureSave
    {
        /// <summary>
        /// Returns null for null, empty, a single space or a single NUL character, so callers must
        /// skip null results. Otherwise it encrypts with fixed parameters that must stay identical
        /// to those in DecryptKey, or saved keys can no longer be read back.
        /// </summary>
        internal string EncryptKey(string inKey)
        {
            string _outkey = null;

            if ((inKey != null) && (inKey.Length > 0) && (inKey != " ") && (inKey != "\0"))
            {
                _outkey = RijndaelSimple.Encrypt(inKey, "<RIJNDAEL_PASSPHRASE>",
                    "<RIJNDAEL_SALT>",
                    "SHA1",
                    2,
                    "<RIJNDAEL_IV_16>",
                    256);
            }


            return _outkey;
        }

        /// <summary>
        /// Decrypts one stored key and validates it, returning true only when a checker accepts it.
        /// The outputs are the 20-character key, its first five characters as the signature, the
        /// client limit and the release byte. Values from the optional 13-character tail override
        /// the checker's values only when they are positive.
        /// </summary>
        internal bool DecryptKey(string inCryptKey, out string outFullkey, out string outSig,
                                  out int outMaxCl, out byte outKeyRelease, out bool outHasLoadedExtendedData)
        {
            bool _out = false;
            // Out values are set first so every exit, including rejection, leaves them defined.
            outFullkey = "";
            outSig = "";
            outMaxCl = 0;
            outKeyRelease = 0;
            outHasLoadedExtendedData = false;
            var _keyRelease = default(byte);
            var _maxClients = default(int);
            var _expireDate = default(DateTime);


            if ((inCryptKey != null) && (inCryptKey.Length > 0) && (inCryptKey != " ") && (inCryptKey != "\0") )
            {
                // Dashes are stripped after decryption, so a key saved with or without dashes
                // parses the same way.
                string _decry = RijndaelSimple.Decrypt(inCryptKey, "<RIJNDAEL_PASSPHRASE>",
                    "<RIJNDAEL_SALT>",
                    "SHA1",
                    2,
                    "<RIJNDAEL_IV_16>",
                    256).Replace("-", ""); ;
                // A 33-character string is the 20-character key plus a tail written by saveSig: 2
                // release digits, 5 client digits, then a 4-digit year and a 2-digit month.
                // Example: key + "07" + "00025" + "000101" gives release 7, 25 clients and year 1,
                // month 1.
                if (_decry.Length == 33)
                {
                    // If any part of the tail fails to parse, the string stays 33 characters long,
                    // so the 20-character branch below is skipped and the method returns false.
                    try
                    {
                        _keyRelease = Convert.ToByte(_decry.Substring(20, 2));
                        _maxClients = Convert.ToInt32(_decry.Substring(22, 5));
                        _expireDate = new DateTime(Convert.ToInt16(_decry.Substring(27, 4)),
                                            Convert.ToInt16(_decry.Substring(31, 2)),
                                            1);

                        // A tail written from DateTime.MinValue reads back as year 1, month 1.
                        // That value is mapped back to MinValue, which means no expiry date.
                        if (_expireDate.Year == DateTime.MinValue.Year && _expireDate.Month == DateTime.MinValue.Month)
                            _expireDate = DateTime.MinValue;
                        // Cuts the tail off so the code below sees only the 20-character key.
                        _decry = _decry.Remove(20);
                        outHasLoadedExtendedData = true;
                    }
                    catch
                    {
                   
                    }
               

                }
                // Only a bare 20-character key reaches the checkers; any other length returns
                // false.
                if (_decry.Length == 20)
                {

                    tSerialStrk _sInfov11 = new tSerialStrk();
                    // The key is passed with a leading character whose code is the key length
                    // (20), and the version argument starts at 15.
                    uint rTicks = HDGUARDDll.isHDGUARDSerialConform(System.Convert.ToChar(_decry.Length) + _decry, 15, ref _sInfov11);
                    // On result 1004, the check is repeated with the version the first call
                    // reported, but only for the listed version values.
                    if (rTicks == 1004)
                    {
                       
                        if (_sInfov11.Version == 1 || _sInfov11.Version == 3 || _sInfov11.Version == 5 || _sInfov11.Version == 7
                          || _sInfov11.Version == 9 || _sInfov11.Version == 14)
                        {
                            rTicks = HDGUARDDll.isHDGUARDSerialConform(System.Convert.ToChar(_decry.Length) + _decry, _sInfov11.Version, ref _sInfov11);
                        }
                    }
                    // Result 0 accepts the key and takes the client count and version from the
                    // tSerialStrk result unless the tail supplied them.
                    if (rTicks == 0)
                    {

                        outFullkey = _decry;
                        outSig = _decry.Substring(0, 5);
                        // A tail value of 0 (or no tail) falls back to the checker's client count.
                        if (_maxClients > 0)
                            outMaxCl = _maxClients;
                        else
                            outMaxCl = _sInfov11.UserCount;

                        if (_keyRelease > 0)
                            outKeyRelease = _keyRelease;
                        else
                            outKeyRelease = _sInfov11.Version;
                         _out = true;
                        
                    }
                    else if (rTicks != 1004 && rTicks != 1460)
                    {
                        // Keys rejected by the first checker with a result other than 1004 or 1460
                        // get a second check through HDG9CheckNewSerial.
                        ClassHDMComDLL.SERIAL_INFO sInfo171 = new ClassHDMComDLL.SERIAL_INFO();
                        uint rtime = 0;
                        if (ClassHDMComDLL.HDG9CheckNewSerial(_decry.ToCharArray(), ref sInfo171, ref rtime, 0)) // Seriennummer OK?
                        {
                            // The key is accepted if that checker reports it unexpired with
                            // product type 0. It is also accepted when the tail gave a positive
                            // release and the tail date is MinValue or still in the future. The
                            // parsed expiry date is not returned; it only affects acceptance here.
                            if ( (Convert.ToBoolean(sInfo171.hasExpired) == false && sInfo171.ProductType == 0) 
                                || ( _keyRelease > 0 && (_expireDate == DateTime.MinValue || _expireDate > DateTime.Now ) ))
                            {
                                
                                outFullkey = _decry;
                                if (_maxClients > 0)
                                    outMaxCl = _maxClients;
                                else
                                    outMaxCl = sInfo171.ClientCount;

                                if (_keyRelease > 0)
                                    outKeyRelease = _keyRelease;
                                else
                                    outKeyRelease = Convert.ToByte(sInfo171.VersionNumber - 9 + 20);
                                outSig = _decry.Substring(0, 5);
                                _out = true;

                            }
                        }
                    }

                }
            }


            return _out;
        }

        /// <summary>
        /// Serialized to XML as the list of encrypted keys; the signature names themselves are not
        /// stored.
        /// </summary>
        private List<string> _signaturen = new List<string>();
        public List<string> Signaturen
        {
            get { return _signaturen; }
            set { _signaturen = value; }
        }

    }

    public class Signatures
    {
        /// <summary>
        /// Created eagerly once, and GetInstance always returns this object. The constructor is
        /// internal, so code outside the assembly cannot make a second list.
        /// </summary>
        private static Signatures instance = new Signatures();
        private Dictionary<string, SignatureStrk> _signaturelist;




        /// <summary>
        /// Builds a fresh SignatureSave from the current entries and overwrites the XML file. Any
        /// exception, such as an unwritable directory, is swallowed and reported as false.
        /// </summary>
        private bool saveSig()
        {
            bool _out = false;
            try
            {
                SignatureSave _save = new SignatureSave();

                foreach (SignatureStrk l in _signaturelist.Values)
                {
                    // Entries without a stored key are not written, so they are not restored by
                    // loadSig. This covers the placeholders from the one-argument
                    // AddOrModifyLicense and the RTWNX and GSVBN entries.
                    if (l.EncLicensekey != null && l.EncLicensekey.Length > 0 && l.EncLicensekey != " " && l.EncLicensekey != "\0")
                    {
                        // The stored key is decrypted back to plain text, and the 33-character
                        // layout that DecryptKey parses is appended. Example: release 3, 10
                        // clients and MinValue expiry append "03", "00010" and "000101".
                        _save.Signaturen.Add(_save.EncryptKey(SharedFunctions.DecryptString64(l.EncLicensekey,"<LICENSE_KEY_SECRET>") 
                                             + l.KeyRelease.ToString("D2") + l.Maxclients.ToString("D5")
                                             + l.ExpireDate.Date.ToString("yyyyMM")));
                    }
                }

                XmlSerializer _ser = new XmlSerializer(typeof(SignatureSave));
                // The file lives next to the executable, so loadSig reads the same path.
                TextWriter _writer = new StreamWriter(Application.StartupPath + @"\HDGUARD.masterSignatures.xml");
                _ser.Serialize(_writer, _save);
                _writer.Close();
                _out = true;
            }
            catch
            {
                _out = false;
            }
            return _out;
        }

        /// <summary>
        /// Returns false when the file is missing or reading it throws. Keys that fail DecryptKey
        /// are skipped silently, and the method still returns true.
        /// </summary>
        private bool loadSig()
        {
            bool _out = false;
            try
            {
                String _encFilepath = Application.StartupPath + @"\HDGUARD.masterSignatures.xml";
                if (File.Exists(_encFilepath))
                {
                    XmlSerializer xser = new XmlSerializer(typeof(SignatureSave));
                    FileStream xStream = new FileStream(_encFilepath, FileMode.Open);
                    SignatureSave encInfo = (SignatureSave)xser.Deserialize(xStream);
                    xStream.Close();



                    string _src, _sig;
                    int _mClients;
                    byte _keyrelease;
                    bool _hasExtendedData;
                    foreach (string k in encInfo.Signaturen)
                    {
                        if (encInfo.DecryptKey(k, out _src, out _sig, out _mClients, 
                            out _keyrelease, out _hasExtendedData))
                        {
                            // Keys saved without the tail may have a pending activation answer
                            // stored in a Sig_<checksum>.dat file named from the signature.
                            if (_hasExtendedData == false)
                            {
                                //now using state file
                                //mal die offline datei suchen
                                String PathName = Path.Combine(Application.StartupPath,
                                                                        "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(_sig) + ".dat");
                                if (File.Exists(PathName))
                                {
                                    ClassHDMComDLL.SERIAL_INFO sInfo = new ClassHDMComDLL.SERIAL_INFO();

                                    var fs = File.OpenRead(PathName);
                                    byte[] l_encStateBytes = new byte[fs.Length];
                                    fs.Read(l_encStateBytes, 0, l_encStateBytes.Length);
                                    fs.Close();

                                    byte[] l_serial_withdash = new byte[20];
                                    // Puts the key into the fixed 20-byte buffer the native check
                                    // expects.
                                    AllShared.InsertStringWithFixedLength(out l_serial_withdash, _src, 20);

                                    // The byte array is pinned so the native call gets a stable
                                    // address. The handle is freed right after the call.
                                    GCHandle l_enc_data = GCHandle.Alloc(l_encStateBytes, GCHandleType.Pinned);
                                    IntPtr l_enc_ptr = l_enc_data.AddrOfPinnedObject();
                                    int rt = ClassHDMComDLL.HDM9LocalCheckActivationAnswer(l_enc_ptr, l_encStateBytes.Length, l_serial_withdash, ref sInfo);
                                    l_enc_data.Free();

                                    // activate key if it is not expired
                                    if (rt >  0)
                                    {
                                        // A positive result replaces the client limit and release
                                        // from DecryptKey with the values from the activation
                                        // answer. The release uses the same
                                        // version-minus-9-plus-20 mapping as DecryptKey.
                                        _mClients = sInfo.ClientCount;
                                        _keyrelease = Convert.ToByte(sInfo.VersionNumber - 9 + 20);
                                      
                                    }
                                    // The activation file is deleted whether or not it was
                                    // accepted, so it is processed at most once. A failed delete
                                    // is ignored.
                                    try
                                    {
                                        // delete offline file
                                        File.Delete(PathName);
                                    }
                                    catch { }
                                }

                            }
                            // Loaded keys go through the normal add path. An existing entry with
                            // the same client limit is therefore left as it was.
                            AddOrModifyLicense(_sig, _src, _mClients, _keyrelease);

                        }
                    }

                    _out = true;
                }
            }
            catch
            {
                _out = false;
            }
            return _out;
        }



        internal Signatures()
        {
            _signaturelist = new Dictionary<string, SignatureStrk>();
        }


        /// <summary>
        /// Always returns the single eagerly created instance.
        /// </summary>
        public static Signatures GetInstance()
        {
            return instance;
        }
       
        /// <summary>
        /// The setter replaces the whole dictionary, and later lookups and saves use the new one.
        /// </summary>
        public Dictionary<string, SignatureStrk> Signaturelist
        {
            get { return _signaturelist; }
            set { _signaturelist = value; }
        }

        /// <summary>
        /// Returns the entry for the signature, creating it if absent. An existing entry is updated
        /// only when the new client limit is not -1 and a key is given. It must also hold -1 or a
        /// different limit, so a repeat call with the same limit changes nothing.
        /// </summary>
        public SignatureStrk AddOrModifyLicense(string inSignatureName, string inFullLicense, int inMaxClients, byte inKeyRelease)
        {
            SignatureStrk l = null;
            if (Signaturelist.ContainsKey(inSignatureName) == true)
            {
                Signaturelist.TryGetValue(inSignatureName, out l);
                if (l != null && (l.Maxclients == -1 || l.Maxclients != inMaxClients)
                    && inMaxClients != -1 && (inFullLicense != null && inFullLicense.Length > 0))
                {
                    l.ModifyNullInitialisedSignature(inFullLicense, inMaxClients, inKeyRelease);
                }

            }
            else
            {
                // Two names get fixed entries with 999 clients and releases 99 and 98. Names that
                // are not five characters long get an entry with 0 clients. In all these cases any
                // given key is ignored.
                if (inSignatureName == "RTWNX")
                    l = new SignatureStrk(inSignatureName, "", 999, 99, null);
                else if (inSignatureName == "GSVBN")
                    l = new SignatureStrk(inSignatureName, "", 999, 98, null);
                else if (inSignatureName.Length != 5)
                    l = new SignatureStrk(inSignatureName, "", 0, 0, null);
                else
                    l = new SignatureStrk(inSignatureName, inFullLicense, inMaxClients, inKeyRelease, null);

                if (l != null)
                    Signaturelist.Add(inSignatureName, l);
            }


            return l;
        }

        /// <summary>
        /// Registers a signature without a key: a new five-character name gets client limit -1 and
        /// release 0. Because the limit passed is -1, an existing entry is never changed.
        /// </summary>
        public SignatureStrk AddOrModifyLicense(string inSignatureName)
        {
            return AddOrModifyLicense(inSignatureName, null, -1, 0);
        }

        /// <summary>
        /// Writes the current list to disk; see saveSig.
        /// </summary>
        public bool FlushSignatures()
        {

            return saveSig();
        }

        /// <summary>
        /// Replaces nothing; keys from the file are merged into the current list.
        /// </summary>
        public bool LoadSignatures()
        {
            return loadSig();
        }

    }


    // ein Hasheintrag mit Schluessel, Signatur, Clients, Maximalanzahl
    public class SignatureStrk : INotifyPropertyChanged
    {
        //name der Signatur

        private string _name;
        public string Name { get { return _name; } }
        //der Schlüssel, der die Signatur generiert hat

        private string _enclicensekey;
        /// <summary>
        /// Holds the key encrypted with dashes removed, or an empty string when none was given.
        /// </summary>
        public string EncLicensekey { get { return _enclicensekey; } }

        //wie viele Clients dürfen gleichzeitig angemeldet sein
        private int _maxclients;
        public int Maxclients { get { return _maxclients; } }

        //welche Clients sind aktuell angemeldet
        private List<String> _clients;
        /// <summary>
        /// DateTime.MinValue means no expiry date. Entries built by AddOrModifyLicense keep this
        /// value.
        /// </summary>
        private DateTime _expiredate = DateTime.MinValue;
        /// <summary>
        /// Reads the count under the same lock that AddClient and RemoveClient take, so it never
        /// sees a list in mid-change.
        /// </summary>
        public int Clientcount
        {

            get
            {
                bool lockTaken = false;
                try
                {
                   System.Threading.Monitor.Enter((_clients), ref lockTaken); 
                   return _clients.Count;
                }
                finally
                {
                    if (lockTaken)
                        System.Threading.Monitor.Exit(_clients);
                }
            }
        }
        //zu wissen wann welches Release


        private byte _keyrelease;
        public byte KeyRelease { get { return _keyrelease; } }
        public DateTime ExpireDate { get { return _expiredate; } }

        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        private ClassHDMComDLL.SERIAL_INFO? _hdg9serinfo;
        /// <summary>What the checker of version 9 and later reported for the key, when it was entered in this session.</summary>
        public ClassHDMComDLL.SERIAL_INFO? Hdg9serinfo { get { return _hdg9serinfo; } }
        public bool LicenseIsExpired
        {
            // MinValue never counts as expired; any other date counts as expired once it is in the
            // past.
            get { return _expiredate != DateTime.MinValue && _expiredate < DateTime.Now; }
        }
        public bool HDGUARDdeploy
        {
            // False until the six-argument ModifyNullInitialisedSignature has supplied checker
            // data; the same holds for HDGUARDmaster.
            get { return _hdg9serinfo.HasValue && Convert.ToBoolean(_hdg9serinfo.Value.WithSoftwareDistribution); }
        }
        public bool HDGUARDmaster
        {
            get { return _hdg9serinfo.HasValue && Convert.ToBoolean(_hdg9serinfo.Value.WithMaster); }
        }
        public string FormatedName { get { return formatedName; } }
        public string FormatedKeyRelease { get { return formatedKeyRelease; } }

        public string formatedName
        {
            get 
            {
                // A new ResourceManager is built on every read. The two special signature names
                // and the trial name map to localized strings; other names are shown as they are.
                var rm =
      new System.Resources.ResourceManager("HDMShare.DLLTextResourceFile",
      Assembly.GetExecutingAssembly());
                string f_out;
                if (_name == "RTWNX")
                    f_out = rm.GetString("INiSLicense");
                else if (_name == "GSVBN")
                    f_out = rm.GetString("INiSsmileLicense");
                else if (_name == "HDGUARDTrial")
                    f_out = "HDGUARD " + rm.GetString("TrialVersion");
                else
                    f_out = _name;
                return f_out;
            }
            

        }
        public string formatedMaxClients 
        { 
            get
            {
                var rm =
  new System.Resources.ResourceManager("HDMShare.DLLTextResourceFile",
  Assembly.GetExecutingAssembly());

                string t_out;
                // A limit of 999 is shown as a number only for releases 10 to 97. Releases 98 and
                // 99, given to the two special entries, show the localized enterprise text
                // instead.
                if (_maxclients == 999)
                {
                    if ((int)_keyrelease >= 10 && (int)_keyrelease < 98)
                    {
                        t_out = _maxclients.ToString();
                    }
                    else
                    {
                        t_out = rm.GetString("EnterpriceLicense");
                    }
                }
                else if (_name == "HDGUARDTrial")
                    t_out = rm.GetString("TrialVersion");
                else
                    t_out = _maxclients.ToString();

                return t_out;
            } 
        }
        public string formatedKeyRelease 
        {
            get
            {
                var rm =
    new System.Resources.ResourceManager("HDMShare.DLLTextResourceFile",
    Assembly.GetExecutingAssembly());
                string _s = string.Empty;
                // The special and trial entries have no release text, so an empty string is
                // returned for them.
                if (_name != "RTWNX" && _name != "GSVBN" && _name != "HDGUARDTrial")
                {
                    _s = HDGUARDReleases.asString(_keyrelease);
                }

                return _s;
            }
        }


        /// <summary>
        /// The key is stored encrypted after dashes are removed. The client list always starts
        /// empty, and without an expiry date MinValue is kept.
        /// </summary>
        public SignatureStrk(string inName, String inLicenseKey, int inMaxClients, byte inKeyRelease, DateTime? inExpireDate = null)
        {
            _clients = new List<string>();
            _name = inName;
            if (string.IsNullOrEmpty(inLicenseKey))
            {
                _enclicensekey = string.Empty;
            }
            else
            {
                _enclicensekey = SharedFunctions.CryptString64(inLicenseKey.Replace("-", ""),"<LICENSE_KEY_SECRET>");

            }


            _maxclients = inMaxClients;
            _keyrelease = inKeyRelease;

            if (inExpireDate != null)
                _expiredate = (DateTime)inExpireDate;
        }
        /// <summary>
        /// Overwrites the limit, key and release of an existing entry. It leaves the client list,
        /// expiry date and checker data untouched and raises no PropertyChanged event.
        /// </summary>
        public bool ModifyNullInitialisedSignature(String inLicenseKey, int inMaxClients, byte inKeyRelease)
        {
            _maxclients = inMaxClients;
            if (string.IsNullOrEmpty(inLicenseKey))
            {
                _enclicensekey = string.Empty;
            }
            else
            {
                _enclicensekey = SharedFunctions.CryptString64(inLicenseKey.Replace("-", ""),"<LICENSE_KEY_SECRET>");

            }
            _keyrelease = inKeyRelease;
            return true;
        }

        /// <summary>
        /// Also stores the expiry date and the checker result that HDGUARDdeploy and HDGUARDmaster
        /// read, then delegates the rest.
        /// </summary>
        public bool ModifyNullInitialisedSignature(String inLicenseKey, int inMaxClients, byte inKeyRelease, DateTime inExpireDate,
                                                   tSerialStrk? inHdg8SerialInfo, ClassHDMComDLL.SERIAL_INFO? inHdg9SerialInfo)
        {
            _expiredate = inExpireDate;
            _hdg9serinfo = inHdg9SerialInfo;
            return ModifyNullInitialisedSignature(inLicenseKey, inMaxClients, inKeyRelease);
        }

        //fuege einen Client zur Liste der Nutzer einer Signatur hinzu


        public void AddClient(String inClientName)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((_clients), ref lockTaken);
                // Names are stored in upper case, so adding "pc1" after "PC1" is ignored and
                // raises no event.
                if (!_clients.Contains(inClientName.ToUpper()))
                {
                    _clients.Add(inClientName.ToUpper());
			        // The event is raised while the list lock is held, so handlers run inside the
			        // lock.
			        NotifyPropertyChanged("Clientcount");
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_clients);
                }
            }
           
            
        }

        //entferne Client aus der Nutzerliste einer Signatur
        public void RemoveClient(String inClientName)
        {
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter((_clients), ref lockTaken);
                // Matching is done in upper case, the same as in AddClient; removing an unknown
                // name does nothing.
                if (_clients.Contains(inClientName.ToUpper()))
                {
                    _clients.Remove(inClientName.ToUpper());
			        NotifyPropertyChanged("Clientcount");
                }
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_clients);
                }
            }
        }

        // pruefe ob ein Client noch erlaubt
        public bool ClientCoveredByLicense(String inClientName)
        {
            bool _out = false;
            bool lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(_clients, ref lockTaken);
                // Clientcount takes the same lock again, which works because Monitor locks are
                // re-entrant for the same thread. The result is true only for a listed client
                // while the count does not exceed the limit. With a limit of -1, no client is ever
                // covered.
                _out = _clients.Contains(inClientName.ToUpper()) && !(Clientcount > Maxclients);
            }
            finally
            {
                if (lockTaken)
                {
                    System.Threading.Monitor.Exit(_clients);
                }
            }

            return _out;
        }
    };

    #endregion

    #region Passwordhandling
    //Passwordverwaltung
    //es geht hier nur um das zwischenspeichern von Midleware-Clientpasswoertern
    //damit diese nicht jedesmal erfragt werden muessen

    public class PasswordListEntry
    {
        /// <summary>
        /// Holds the password encrypted with the cache key, not in clear text.
        /// </summary>
        public string PWD;
        public bool Known;

        public PasswordListEntry()
        {
            PWD = null;
            Known = false;
        }

    }
    public class Passwords
    {
        public static readonly byte[] NullByteSha256 = { 102, 104, 122, 173, 248, 98, 189, 119, 108, 143, 193, 139, 142, 159, 142, 32, 8, 151, 20, 133, 110, 226, 51, 179, 144, 42, 89, 29, 13, 95, 41, 37 };


        /// <summary>
        /// Eagerly created shared instance. The constructor is public, so separately created
        /// Passwords objects keep their own lists.
        /// </summary>
        private static Passwords instance = new Passwords();
        private Dictionary<string, PasswordListEntry> _passwordlist;
        public Passwords()
        {
            _passwordlist = new Dictionary<string, PasswordListEntry>();
        }


        public static Passwords GetInstance()
        {
            return instance;
        }
        public Dictionary<string, PasswordListEntry> PasswordList
        {
            get { return _passwordlist; }
            set { _passwordlist = value; }
        }



        // pruefe auf bekanntes Passwort
        public bool CheckPasswordKnown(string inClearTypePWD)
        {
            // The dictionary key is the Base64 SHA-256 hash of the fixed 32-byte buffer the
            // password is placed into. It must match exactly what SetPasswordKnown computes, or
            // lookups miss.
            var sha256alg = SHA256.Create();
            var pwdAsByteArray = new byte[32];
            AllShared.InsertUnicodeStringWithFixedLength(out pwdAsByteArray, inClearTypePWD, 32);
            var hash = sha256alg.ComputeHash(pwdAsByteArray);
            string _converted = Convert.ToBase64String(hash);
            PasswordListEntry l;

            // An entry that exists but is not marked Known counts as unknown.
            return _passwordlist.ContainsKey(_converted) && _passwordlist.TryGetValue(_converted, out l) && l.Known;

        }

        /// <summary>
        /// Clients without a password always pass. Clients below version 9001000 are checked by
        /// their PasswordSha. Newer clients pass if either the admin or the master hash is known.
        /// </summary>
        public bool CheckPasswordKnown(ClientStrk inClientData)
        {
            // if there is no password we are fine
            bool _out = false;
            if (!inClientData.HasPassword)
            {
                _out = true;
            }
            else
            {
                PasswordListEntry l;
                if (inClientData.Version < 9001000) // 9.0x old password handling changed in declaration
                {
                    if (PasswordList.TryGetValue(inClientData.PasswordSha, out l) && l.Known)
                    {
                        _out = true;
                    }

                }
                else
                {
                    if (PasswordList.TryGetValue(inClientData.AdminPassword, out l) && l.Known)
                    {
                        _out = true;
                    }
                    else if (PasswordList.TryGetValue(inClientData.MasterPassword, out l) && l.Known)
                    {
                        _out = true;
                    }
                }
            }

            return _out;
        }

        //check for user entered password and return it
        public String GetUserEnteredPassword(ClientStrk inClientStrk)
        {
            // if there is no password we are fine
            String _out = "";
            if (inClientStrk.HasPassword)
            {
                PasswordListEntry l;
                // For newer clients, the master hash is looked up only when the admin hash is
                // absent from the list. Then the entry found must be Known with a non-blank PWD,
                // otherwise an empty string is returned.
                if ((inClientStrk.Version < 9001000 && PasswordList.TryGetValue(inClientStrk.PasswordSha, out l)) ||
                    ((inClientStrk.Version >= 9001000) && (PasswordList.TryGetValue(inClientStrk.AdminPassword, out l)
                    || PasswordList.TryGetValue(inClientStrk.MasterPassword, out l))))  //9.0x old password handling got changed with new version 
                {
                    // pwd is known, try to get it
                    if (l.Known && !String.IsNullOrWhiteSpace(l.PWD))
                    {
                        // Decrypts with the same key that SetSHAKnown and SetPasswordKnown use to
                        // encrypt.
                        _out = Encryption.DecryptString(l.PWD, "<PASSWORD_CACHE_KEY>");
                    }

                }
            }

            return _out;
        }

        // a request for a unknown password has been answered by an client manager 
        public bool SetSHAKnown(byte[] inSha)
        {
            // Marks the hash as known, creating the entry if needed. The stored PWD is the Base64
            // of the hash's first 32 bytes, not a clear-text password, so GetUserEnteredPassword
            // returns that text for such entries. A hash shorter than 32 bytes makes Convert
            // throw.
            bool l_out = false;
            string _converted = Convert.ToBase64String(inSha);
            PasswordListEntry l;
            if (PasswordList.TryGetValue(_converted, out l))
            {
                l.Known = true;
                l.PWD = Encryption.EncryptString(Convert.ToBase64String(inSha, 0, 32), "<PASSWORD_CACHE_KEY>");
            }
            else
            {
                l = new PasswordListEntry();
                l.PWD = Encryption.EncryptString(Convert.ToBase64String(inSha, 0, 32), "<PASSWORD_CACHE_KEY>");
                l.Known = true;
                PasswordList.Add(_converted, l);
            }

            l_out = l.Known;

            return l_out;

        }


        // a request for a unknown password has been answered by an client manager or the user entered the pwd
        // inClearTypePWD is so long as the user or admin may enter it
        public bool SetPasswordKnown(string inClearTypePWD)
        {
            bool l_out = false;

            var sha256alg = SHA256.Create();
            var pwdAsByteArray = new byte[32];
            // The hash is built the same way as in CheckPasswordKnown, so a later check with the
            // same password finds this entry.
            AllShared.InsertUnicodeStringWithFixedLength(out pwdAsByteArray, inClearTypePWD, 32);
            var hash = sha256alg.ComputeHash(pwdAsByteArray);
            string _converted = Convert.ToBase64String(hash);


            PasswordListEntry l;
            if (PasswordList.TryGetValue(_converted, out l))
            {
                l.Known = true;
                // An existing entry has its stored password replaced as well as being marked
                // Known.
                l.PWD = Encryption.EncryptString(inClearTypePWD, "<PASSWORD_CACHE_KEY>");
            }
            else
            {
                l = new PasswordListEntry();
                l.PWD = Encryption.EncryptString(inClearTypePWD, "<PASSWORD_CACHE_KEY>");
                l.Known = true;
                PasswordList.Add(_converted, l);
            }

            l_out = l.Known;

            return l_out;

        }







    }

    #endregion
}
