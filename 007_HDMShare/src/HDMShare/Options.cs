/*
 * Keeps the master console's saved settings (window layout, toolbar and list modes, update,
 * language and proxy choices) together with license and password state, and writes and reads them
 * as XML in the program's start folder. Authenticate must accept a token before LoadOptions,
 * GetLicense or GetPassword will run; saving also needs it, because the checksum step reads the
 * password. A license comes in either through AddLicense, which checks a serial with native DLL
 * calls and stores an encrypted copy plus an activation file, or through the License setter, which
 * checks the encrypted copy again against that file when XML is read. An MD5 checksum over the
 * plain serial and password is saved with the settings and compared on load; a mismatch clears the
 * license.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace HDMShare
{
    /// <summary>
    /// XmlSerializer creates instances through the public parameterless constructor and fills every
    /// public read/write property, so the checking setters (Location, Language, the size limits and
    /// License) also filter values read from the file; get-only properties and private fields, such
    /// as the plain serial and the authentication flag, are never written.
    /// </summary>
    public class Options 
    {
        /// <summary>
        /// Set only by Authenticate and never cleared in this class; LoadOptions, GetLicense and
        /// GetPassword throw while it is false.
        /// </summary>
        private bool _hasauthentication = false;
        private bool _maximized = true;
        private System.Drawing.Point _location = new System.Drawing.Point(0, 0);
        private System.Drawing.Size _size = new System.Drawing.Size(980, 600);
        /// <summary>
        /// Default pane sizes; the setters keep these unless a new value is at most 1024.
        /// </summary>
        private ushort _treeviewwidth = 205;
        private ushort _legendheight = 150;
        private ushort _propertiesheight = 340;
        private DockStyle _treeviewtoolbarpos = DockStyle.Top;
        private DockStyle _actiontoolbarpos = DockStyle.Top;
        private bool _clientsort = true;
        private TreeViewType _treeviewshowmode;
        private View _listviewshowmode;
        private bool _showtoolbarcaption;
        /// <summary>
        /// Holds encrypted text, either of the real password or of the sentinel string that
        /// SetPassword uses for "no password"; plain text comes only from GetPassword.
        /// </summary>
        private string _pwd;
        /// <summary>
        /// Encrypted serial as assigned to License or produced by AddLicense; this is the form that
        /// goes into the XML file.
        /// </summary>
        private string _license = string.Empty;
        /// <summary>
        /// Plain 20-character serial once a license has been accepted; empty means no active
        /// license, which also turns HDGUARDdeploy and HDGUARDos off.
        /// </summary>
        private string _internallicense = string.Empty;
        /// <summary>
        /// Filled from the second line of info.rdt by loadOpt, or 0 when that line cannot be read.
        /// </summary>
        private ushort _version;
        /// <summary>
        /// Default latest versions per major release; loadOpt replaces them with saved values and
        /// LatestHDGUARDVersion takes their maximum.
        /// </summary>
        private int _latesthdguard7version = 7001000;
        private int _latesthdguard8version = 8001000;
        private int _latesthdguard9version = 9001000;
        private int _latesthdguard10version = 10001000;
        private bool _checkautomaticallyforupdates = true;
        private bool _showupdatemark = true;
        private bool _showupdatemarkonlyforminorupdates;
        private bool _timeformat24h = true;
        private string _language = "en";
        private System.Drawing.Point _actionqueuepos = new System.Drawing.Point(200, 200);
        private System.Drawing.Size _actionqueuesize = new System.Drawing.Size(515, 400);
        private bool _actionqueueshow;
        private FormWindowState _actionqueuewindowstate;
        /// <summary>
        /// First five characters of the accepted serial; null after ResetLicenses, which makes
        /// MasterSignature report the trial text.
        /// </summary>
        private string _hdguardmastersignatur;
        private string _selectedtreeviewitem;
        /// <summary>
        /// Client count granted by the license (ClientCount plus MasterOldClientCount, or UserCount
        /// for the older serial format).
        /// </summary>
        private ushort _hdguardmastermaxusercount;
        private bool _hdguardmasterwithremote;
        /// <summary>
        /// 16-byte MD5 from CalculateNewChecksum; the value read from XML is compared against a
        /// freshly computed one in loadOpt.
        /// </summary>
        private byte[] _checksum;
        private string _updatesendip;
        private System.Drawing.Point _clnUpdRptpos = new System.Drawing.Point(200, 600);
        private System.Drawing.Size _clnUpdRptsize = new System.Drawing.Size(515, 400);
        private bool _clnUpdRptshow;
        private FormWindowState _clnUpdRptwindowstate;
        private System.Drawing.Point _validateupdfilespos = new  System.Drawing.Point(200, 600);
        private bool _validateupdfilesshow;
        private int _latesthdguard11version = 11001000;
        private int _latesthdguard12version = 12001000;
        /// <summary>
        /// Defaults to a PackageManager folder under the start folder, ending in a directory
        /// separator.
        /// </summary>
        private string _hdguarddeploypackagesfolder = Path.Combine(Application.StartupPath, "PackageManager") + Path.DirectorySeparatorChar;
        private bool _hdguardmasterwithdeploy;
        private bool _hdguardmasterwithos;
        /// <summary>
        /// AddLicense sets this before any check, so rejected keys are remembered too.
        /// </summary>
        private string _lastusedlicensekey;
        /// <summary>
        /// Starts as an empty list; loadOpt replaces it with the deserialized list object.
        /// </summary>
        private System.Collections.Generic.List<string> _rdppopupentrylist = new System.Collections.Generic.List<string>();
        private bool _rdppopupisvisible;
        private bool _usedebughdguarddeploydownloadserver;
        /// <summary>
        /// Proxy settings are serialized with the rest; loadOpt replaces the object with the one
        /// read from the file.
        /// </summary>
        public ProxySettings Proxy { get; set; } 
        /// <summary>
        /// Also the constructor XmlSerializer calls, so Proxy is never left null by construction.
        /// </summary>
        public Options()
        {
            Proxy = new ProxySettings();
        }
        /// <summary>
        /// Writes a copy of these settings to HDGUARD.masterOptions.xml and returns true on
        /// success; the same path is read by loadOpt.
        /// </summary>
        private bool saveOpt()
        {
            bool bolAns = false; 
            try
            {
                
                XmlSerializer serOpt = new XmlSerializer(typeof(Options));
                // StreamWriter creates or overwrites the options file before any serialization
                // happens.
                StreamWriter stwOptions = new StreamWriter(Application.StartupPath + "\\HDGUARD.masterOptions.xml");
                

                // MemberwiseClone makes a shallow copy, so the checksum and blanked serial below
                // change only the copy; it also copies the authentication flag, which the copy's
                // GetPassword needs.
                Options _resOptions = (Options)this.MemberwiseClone();

                // recalculate checksum for saveOpt
                _resOptions.CalculateNewChecksum();
                // Blanked only after the checksum so the hash still covers the plain serial while
                // the file carries only the encrypted License; blanking first would hash an empty
                // serial, and loadOpt's compare would then clear every valid license.
                _resOptions._internallicense = string.Empty;
                // Serialization calls each public getter, including Password, which fills an empty
                // _pwd with the encrypted sentinel, so the file always has a password value.
                serOpt.Serialize(stwOptions, _resOptions);

                stwOptions.Close();
                bolAns = true;
            }
            catch (System.AccessViolationException)
            {
            }
            catch (System.Exception exc)
            {
                // Any other failure, such as the "No Authentication" exception the checksum raises
                // before Authenticate has succeeded, is shown to the user and reported as false;
                // access violations give false without a message.
                MessageBox.Show(exc.Message);
                bolAns = false;
            }
            return bolAns;
        }
        /// <summary>
        /// Returns true only when the options file existed and was read completely; the version
        /// lookup and the update-folder check run even when the file is missing.
        /// </summary>
        private bool loadOpt()
        {
            bool bolAns = false;
            try
            {
                string strPathFile = Application.StartupPath + "\\HDGUARD.masterOptions.xml";
                if (File.Exists(strPathFile))
                {
                    XmlSerializer serOpt = new XmlSerializer(typeof(Options));
                    FileStream fsReadStr = new FileStream(strPathFile, FileMode.Open, FileAccess.Read);
                    // Deserialize runs every public setter on the new instance, so its License
                    // setter has already done a full check; the values are then copied field by
                    // field, skipping this instance's setters except License.
                    Options _resOptions = (Options)serOpt.Deserialize(fsReadStr);
                    fsReadStr.Close();

                    _maximized = _resOptions.Maximized;
                    _location = _resOptions._location;
                    _size = _resOptions._size;
                    _treeviewwidth = _resOptions._treeviewwidth;
                    _legendheight = _resOptions._legendheight;
                    _propertiesheight = _resOptions._propertiesheight;
                    _treeviewtoolbarpos = _resOptions._treeviewtoolbarpos;
                    _actiontoolbarpos = _resOptions._actiontoolbarpos;
                    _clientsort = _resOptions._clientsort;
                    _treeviewshowmode = _resOptions._treeviewshowmode;
                    _listviewshowmode = _resOptions._listviewshowmode;
                    _showtoolbarcaption = _resOptions._showtoolbarcaption;
                    _latesthdguard7version = _resOptions._latesthdguard7version;
                    _latesthdguard8version = _resOptions._latesthdguard8version;
                    _latesthdguard9version = _resOptions._latesthdguard9version;
                    _latesthdguard10version = _resOptions._latesthdguard10version;
                    _latesthdguard11version = _resOptions._latesthdguard11version;
                    _latesthdguard12version = _resOptions._latesthdguard12version;
                    _hdguarddeploypackagesfolder = _resOptions._hdguarddeploypackagesfolder;
                    _lastusedlicensekey = _resOptions._lastusedlicensekey;
                    // The list object is taken over from the deserialized instance, not copied
                    // element by element.
                    _rdppopupentrylist = _resOptions._rdppopupentrylist;
                    _rdppopupisvisible = _resOptions._rdppopupisvisible;
                    _usedebughdguarddeploydownloadserver = _resOptions._usedebughdguarddeploydownloadserver;
                    _checkautomaticallyforupdates = _resOptions._checkautomaticallyforupdates;
                    _showupdatemark = _resOptions._showupdatemark;
                    _showupdatemarkonlyforminorupdates = _resOptions._showupdatemarkonlyforminorupdates;
                    _timeformat24h = _resOptions._timeformat24h;
                    _language = _resOptions._language;
                    _actionqueuepos = _resOptions._actionqueuepos;
                    _actionqueuesize = _resOptions._actionqueuesize;
                    _actionqueueshow = _resOptions._actionqueueshow;
                    _actionqueuewindowstate = _resOptions._actionqueuewindowstate;
                    _clnUpdRptpos = _resOptions._clnUpdRptpos;
                    _clnUpdRptsize = _resOptions._clnUpdRptsize;
                    _clnUpdRptshow = _resOptions._clnUpdRptshow;
                    _clnUpdRptwindowstate = _resOptions._clnUpdRptwindowstate;
                    _selectedtreeviewitem = _resOptions._selectedtreeviewitem;
                    _updatesendip = _resOptions._updatesendip;
                    Proxy = _resOptions.Proxy;
                    _validateupdfilespos = _resOptions._validateupdfilespos;
                    _validateupdfilesshow = _resOptions._validateupdfilesshow;
                    // Assigning through the setter repeats the full check on this instance; if it
                    // is rejected, this instance keeps the license state it already had.
                    License = _resOptions.License;

                    // The password is restored only when the license was accepted; otherwise _pwd
                    // keeps its current value.
                    if (!string.IsNullOrWhiteSpace(_internallicense))
                    {
                        // A license whose saved password is missing is treated like a tampered
                        // file and cleared.
                        if (string.IsNullOrEmpty(_resOptions.Password))
                            ResetLicenses();
                        else{
                            // Decrypts with the same password parameters that SetPassword and
                            // GetPassword use.
                            string pwdres = RijndaelSimple.Decrypt(_resOptions.Password, "PASSWORD_PASSPHRASE", "PASSWORD_SALT", "SHA1", 2, "PASSWORD_INIT_VECTOR", 256);
                            // An empty decrypt result clears the license; the sentinel restores
                            // "no password" through SetPassword(null); anything else is encrypted
                            // again as the real password.
                            if (string.IsNullOrEmpty(pwdres))
                                ResetLicenses();
                            else if (pwdres == "n0nePa55wordisSetY3t!")
                                SetPassword(null);
                            else
                                SetPassword(pwdres);
                        }
                    }

                    // The hash is computed from this instance's restored serial and password and
                    // compared as Base64 text, since byte arrays compare by reference. If the
                    // password in the file was edited, the decrypted text differs, the hash
                    // differs and the license is reset; a missing or empty saved checksum also
                    // resets it.
                    CalculateNewChecksum();
                    if (_resOptions.CheckSum == null || _resOptions.CheckSum.Length == 0 || Convert.ToBase64String(this.CheckSum) != Convert.ToBase64String(_resOptions.CheckSum))
                        ResetLicenses();
                    bolAns = true;

                }
                try
                {
                    using (StreamReader sr = new StreamReader(Application.StartupPath + "\\info.rdt"))
                    {
                        string strLine = "";
                        int pos = 0;
                        while ((strLine = sr.ReadLine()) != null)
                        {
                            if (pos == 1)
                                _version = Convert.ToUInt16(strLine.Replace(".", ""));
                            pos++;
                        }
                    }
                }
                catch
                {
                    _version = 0;
                }
                // Runs after _version is known and whether or not the options file existed.
                SharedFunctions.ValidateUpdateFolderHDGUARDVersion(this); 
            }
            catch 
            {
                // Fields already copied before a failure keep their new values.
                bolAns = false;
            }
            return bolAns;
        }
        
        public bool Maximized
        {
            get { return this._maximized; }
            set { this._maximized = value; }
        }
        public System.Drawing.Point Location
        {
            get { return this._location; }
            // A point with any negative coordinate is ignored and the previous location kept.
            set { if (value.X >= 0 && value.Y >= 0)this._location = value; }
        }
        public System.Drawing.Size Size
        {
            get { return this._size; }
            set { this._size = value; }
        }
        public ushort TreeViewWidth
        {
            get { return this._treeviewwidth; }
            // A ushort is never negative, so in effect only values above 1024 are refused and the
            // previous width kept.
            set { if (value >= 0 && value <= 1024) this._treeviewwidth = value; }
        }
        public ushort LegendHeight
        {
            get { return this._legendheight; }
            // Same 1024 limit as TreeViewWidth.
            set { if (value >= 0 && value <= 1024) this._legendheight = value; }
        }
        public ushort PropertiesHeight
        {
            get { return this._propertiesheight; }
            // Same 1024 limit as TreeViewWidth.
            set { if (value >= 0 && value <= 1024) this._propertiesheight = value; }
        }
        public DockStyle TreeViewToolBarPos
        {
            get { return this._treeviewtoolbarpos; }
            set { this._treeviewtoolbarpos = value; }
        }
        public DockStyle ActionToolBarPos
        {
            get { return this._actiontoolbarpos; }
            set { this._actiontoolbarpos = value; }
        }
        public bool ClientSort
        {
            get { return this._clientsort; }
            set { this._clientsort = value; }
        }
        public TreeViewType TreeViewShowMode
        {
            get { return this._treeviewshowmode; }
            set { this._treeviewshowmode = value; }
        }
        public View ListViewShowMode
        {
            get { return this._listviewshowmode; }
            set { this._listviewshowmode = value; }
        }
        public bool ShowToolBarCaption
        {
            get { return this._showtoolbarcaption; }
            set { this._showtoolbarcaption = value; }
        }
        public System.Drawing.Point ActionQueuePos
        {
            get { return this._actionqueuepos; }
            set { this._actionqueuepos = value; }
        }
        public System.Drawing.Size ActionQueueSize
        {
            get { return this._actionqueuesize; }
            set { this._actionqueuesize = value; }
        }
        public bool ActionQueueShow
        {
            get { return this._actionqueueshow; }
            set { this._actionqueueshow = value; }
        }
        public FormWindowState ActionQueueWindowState
        {
            get { return this._actionqueuewindowstate; }
            set { this._actionqueuewindowstate = value; }
        }
        public System.Drawing.Point ClnUpdRptPos
        {
            get { return this._clnUpdRptpos; }
            set { this._clnUpdRptpos = value; }
        }
        public System.Drawing.Size ClnUpdRptSize
        {
            get { return this._clnUpdRptsize; }
            set { this._clnUpdRptsize = value; }
        }
        public bool ClnUpdRptShow
        {
            get { return this._clnUpdRptshow; }
            set { this._clnUpdRptshow = value; }
        }
        public FormWindowState ClnUpdRptWindowState
        {
            get { return this._clnUpdRptwindowstate; }
            set { this._clnUpdRptwindowstate = value; }
        }
        public System.Drawing.Point ValidateUpdFilePos
        {
            get { return this._validateupdfilespos; }
            set { this._validateupdfilespos = value; }
        }
        public bool ValidateUpdFilesShow
        {
            get { return this._validateupdfilesshow; }
            set { this._validateupdfilesshow = value; }
        }
        /// <summary>
        /// Exists for XML; holds the encrypted form, not plain text.
        /// </summary>
        public string Password
        {
            get {
                // Fills an empty password with the encrypted sentinel the first time it is read,
                // so the serialized value is never empty.
                if (string.IsNullOrEmpty(_pwd))
                    _pwd = RijndaelSimple.Encrypt("n0nePa55wordisSetY3t!", "PASSWORD_PASSPHRASE", "PASSWORD_SALT", "SHA1", 2, "PASSWORD_INIT_VECTOR", 256);
                return _pwd;
            }
            // Stores the text exactly as given; loadOpt later decrypts it, so it must be in the
            // encrypted form SetPassword produces.
            set { this._pwd = value; }
        }
        public ushort Version
        {
            get { return _version; }
        }
        public string formatedVersion
        {
            get
            {
                string inStr = _version.ToString();
                string strTemp = "";
                foreach (char chTemp in inStr)
                {
                    if (inStr.Length == 5 && strTemp.Length == 0)
                        strTemp += chTemp.ToString();
                    else
                        strTemp += (chTemp.ToString() + ".");
                }
                // Removes the dot left after the last digit.
                strTemp = strTemp.TrimEnd('.');
                return strTemp;
            }
        }
        /// <summary>
        /// Same text as formatedVersion under a capitalised name.
        /// </summary>
        public string FormatedVersion
        {
            get { return formatedVersion; }
        }
        public string MasterSignature
        {
            get {
                // Null or empty signature, as after ResetLicenses, is shown as "Trial version".
                if (this._hdguardmastersignatur == null || this._hdguardmastersignatur.Length == 0)
                    return "Trial version";
                return this._hdguardmastersignatur; 
            }
        }
        public ushort MasterSerialMaxClients
        {
            get { return this._hdguardmastermaxusercount; }
        }
        /// <summary>
        /// The setter checks an encrypted serial against the native DLL and the saved activation
        /// file, and makes it the active license only if every step passes; otherwise nothing
        /// changes.
        /// </summary>
        public string License
        {
            get { return _license; }
            set {
                // Null, empty or whitespace values are ignored, leaving the current license in
                // place.
                if( !string.IsNullOrWhiteSpace(value)){
                    string serstr = RijndaelSimple.Decrypt(value, "LICENSE_PASSPHRASE", "LICENSE_SALT", "SHA1", 2, "LICENSE_INIT_VECTOR", 256);
                    // The decrypted serial must be exactly 20 characters.
                    if (serstr.Length == 20)
                    {
                        uint tmpans = 1004;
                        ClassHDMComDLL.SERIAL_INFO si = new ClassHDMComDLL.SERIAL_INFO();
                        uint bolshowissueskey = 0;
                        if (ClassHDMComDLL.HDG9CheckNewSerial(serstr.ToCharArray(), ref si, ref bolshowissueskey, 1) == true)
                        {
                            // The file name comes from the signature checksum of the serial's
                            // first five characters, the same name AddLicense writes to.
                            string finalActivationFile = Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(serstr.Substring(0, 5)) + ".dat");

                            // Without a saved activation file the serial is not accepted here.
                            if (File.Exists(finalActivationFile))
                            {
                                FileStream fs = File.OpenRead(finalActivationFile);
                                byte[] bytActivationAnswer = new byte[fs.Length];
                                fs.Read(bytActivationAnswer, 0, bytActivationAnswer.Length);
                                fs.Close();
                                byte[] serbytes = new byte[20];
                                AllShared.InsertStringWithFixedLength(out serbytes, serstr, 20);
                                // The buffer is pinned so the garbage collector cannot move it
                                // while the native code reads through the pointer; it is freed
                                // right after the checks.
                                GCHandle hActivationAnswer = GCHandle.Alloc(bytActivationAnswer, GCHandleType.Pinned);
                                IntPtr hActivationAnswerPointer = hActivationAnswer.AddrOfPinnedObject();
                                int res = ClassHDMComDLL.HDM9LocalCheckActivationAnswer(hActivationAnswerPointer, bytActivationAnswer.Length, serbytes, ref si);
                                // A result of -111 from the first check leads to a second try with
                                // the R variant; only a result above 0 counts as success.
                                if (res == -111)
                                    res = ClassHDMComDLL.HDM9LocalCheckActivationAnswerR(hActivationAnswerPointer, bytActivationAnswer.Length, serbytes, ref si);
                                hActivationAnswer.Free();


                                if (res > 0)
                                {
                                    // An expired license leaves the setter at once without
                                    // changing any state.
                                    if (Convert.ToBoolean(si.hasExpired)){
                                        tmpans = 1460;
                                        return;
                                    }
                                    // Product types 0 and 1 pass only when WithMaster is set; type
                                    // 2 and any other type are refused.
                                    if (si.ProductType == 0)
                                        tmpans = Convert.ToBoolean(si.WithMaster) ? 0 : (uint)1004;
                                    else if (si.ProductType == 1)
                                        tmpans = Convert.ToBoolean(si.WithMaster) ? 0 : (uint)1004;
                                    else if (si.ProductType == 2)
                                        tmpans = 1004;
                                    else
                                        tmpans = 1004;
                                    if (tmpans == 0)
                                    {
                                        // Example: ClientCount 50 and MasterOldClientCount 10 give
                                        // a limit of 60 clients.
                                        _hdguardmastermaxusercount = Convert.ToUInt16(si.ClientCount + si.MasterOldClientCount);
                                        _internallicense = serstr;
                                        // The encrypted value is kept exactly as given, so saving
                                        // writes it back unchanged.
                                        _license = value;
                                        _hdguardmasterwithremote = Convert.ToBoolean(si.WithMasterRemote);
                                        _hdguardmasterwithdeploy = Convert.ToBoolean(si.WithSoftwareDistribution);
                                        _hdguardmasterwithos = Convert.ToBoolean(si.WithHDGUARDos);
                                        _hdguardmastersignatur = this._internallicense.Substring(0, 5);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        public int latestHDGUARD7Version
        {
            get { return _latesthdguard7version; }
            set { _latesthdguard7version = value; }
        }
        public int latestHDGUARD8Version
        {
            get { return _latesthdguard8version; }
            set { _latesthdguard8version = value; }
        }
        public int latestHDGUARD9Version
        {
            get { return _latesthdguard9version; }
            set { _latesthdguard9version = value; }
        }
        public int latestHDGUARD10Version
        {
            get { return _latesthdguard10version; }
            set { _latesthdguard10version = value; }
        }
        public int LatestHDGUARD11Version
        {
            get { return _latesthdguard11version; }
            set { _latesthdguard11version = value; }
        }
        public int LatestHDGUARD12Version
        {
            get { return _latesthdguard12version; }
            set { _latesthdguard12version = value; }
        }
        /// <summary>The newest client version of any HDGUARD release known.</summary>
        public int LatestHDGUARDVersion
        {
            // Maximum of all six majors; with the defaults this is 12001000.
            get { return Math.Max(Math.Max(Math.Max(_latesthdguard7version, _latesthdguard8version), Math.Max(_latesthdguard9version, _latesthdguard10version)), Math.Max(_latesthdguard11version, _latesthdguard12version)); }
        }
        /// <summary>
        /// Returns the stored latest version for majors 7 to 12, and 0 for any other major.
        /// </summary>
        internal int GetLatestHDGUARDVersion(int inMajor)
        {
            switch (inMajor)
            {
                case 7: return _latesthdguard7version;
                case 8: return _latesthdguard8version;
                case 9: return _latesthdguard9version;
                case 10: return _latesthdguard10version;
                case 11: return _latesthdguard11version;
                case 12: return _latesthdguard12version;
                default: return 0;
            }
        }
        /// <summary>
        /// Majors outside 7 to 12 are ignored without error.
        /// </summary>
        internal void SetLatestHDGUARDVersion(int inMajor, int inVersion)
        {
            switch (inMajor)
            {
                case 7: _latesthdguard7version = inVersion; break;
                case 8: _latesthdguard8version = inVersion; break;
                case 9: _latesthdguard9version = inVersion; break;
                case 10: _latesthdguard10version = inVersion; break;
                case 11: _latesthdguard11version = inVersion; break;
                case 12: _latesthdguard12version = inVersion; break;
            }
        }
        /// <summary>Folder of the software packages HDGUARDdeploy hands out (the service configuration calls it HDGUARDdeployServicePackagesFolder).</summary>
        public string HDGUARDdeployPackagesFolder
        {
            get { return _hdguarddeploypackagesfolder; }
            set { _hdguarddeploypackagesfolder = value; }
        }
        /// <summary>
        /// XmlIgnore keeps the folder from being written twice, once under each name.
        /// </summary>
        [XmlIgnore]
        public string HDGUARDdeployServicePackagesFolder
        {
            get { return HDGUARDdeployPackagesFolder; }
            set { HDGUARDdeployPackagesFolder = value; }
        }
        /// <summary>The master licence includes software distribution (HDGUARDdeploy).</summary>
        public bool HDGUARDdeploy
        {
            // True only with an active license; ResetLicenses empties _internallicense, which
            // turns this off without clearing the flag.
            get { return _hdguardmasterwithdeploy && !string.IsNullOrEmpty(_internallicense); }
        }
        /// <summary>The master licence includes HDGUARDos.</summary>
        public bool HDGUARDos
        {
            // Same active-license rule as HDGUARDdeploy.
            get { return _hdguardmasterwithos && !string.IsNullOrEmpty(_internallicense); }
        }
        public string LastUsedLicenseKey
        {
            get { return _lastusedlicensekey; }
            set { _lastusedlicensekey = value; }
        }
        public System.Collections.Generic.List<string> RDPPopupEntryList
        {
            get { return _rdppopupentrylist; }
            set { _rdppopupentrylist = value; }
        }
        public bool RDPPopupIsVisible
        {
            get { return _rdppopupisvisible; }
            set { _rdppopupisvisible = value; }
        }
        public bool UseDebugHDGUARDdeployDownloadServer
        {
            get { return _usedebughdguarddeploydownloadserver; }
            set { _usedebughdguarddeploydownloadserver = value; }
        }
        public bool CheckAutomaticallyForUpdates
        {
            get { return _checkautomaticallyforupdates; }
            set { _checkautomaticallyforupdates = value; }
        }
        public bool ShowUpdateMark
        {
            get { return _showupdatemark; }
            set { _showupdatemark = value; }
        }
        public bool ShowUpdateMarkOnlyForMinorUpdates
        {
            get { return _showupdatemarkonlyforminorupdates; }
            set { _showupdatemarkonlyforminorupdates = value; }
        }
        public bool TimeFormat24h
        {
            get { return _timeformat24h; }
            set { _timeformat24h = value; }
        }
        public string Language
        {
            get { return this._language; }
            set
            {
                // Only "de" and "en" are stored; anything else, including null, is ignored and the
                // current language kept.
                if (value == "de" || value == "en")
                    _language = value;
            }
        }
        public string SelectedTreeviewItem
        {
            get { return this._selectedtreeviewitem; }
            set { this._selectedtreeviewitem = value; }
        }
        public string UpdateSendIP
        {
            get { return this._updatesendip; }
            set { this._updatesendip = value; }
        }  
        /// <summary>
        /// Throws on a rejected token; on success it unlocks the authenticated methods for the
        /// lifetime of this instance.
        /// </summary>
        public void Authenticate(string inAuthentication)
        {
            if (Options.AuthenticationCorrect(inAuthentication))
            {
                _hasauthentication = true;
            }
            else
                throw new System.Exception("Invalid Authentication");
        }
        /// <summary>
        /// Reads the token as hex, decrypts it with AES under an MD5-derived key, and accepts it
        /// only if the decrypted text is a tick count later than the current time.
        /// </summary>
        private static bool AuthenticationCorrect(string inAuthentication)
        {
            // try to convert the hex string to a Rijndael encrypted date+time string
            bool bolAns = false;
            RijndaelManaged RijndaelThis = new RijndaelManaged();
            int intIVBytestLen = 16;
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            // The MD5 of the key text gives 16 bytes, so the cipher runs with a 128-bit key.
            byte[] passwordbytes = md5Hasher.ComputeHash(System.Text.Encoding.UTF8.GetBytes("AUTHENTICATION_KEY"));
            md5Hasher.Clear();
            // Integer division happens before rounding, so an odd trailing hex digit is dropped;
            // e.g. 65 characters give 32 bytes. Non-hex characters make Int32.Parse throw out of
            // this method.
            byte[] dChiphAuthByteArray = new Byte[Convert.ToInt32(Math.Round(Convert.ToDouble(inAuthentication.Length / 2)))];
            for (int count = 0; count < dChiphAuthByteArray.Length; count++)
                dChiphAuthByteArray[count] = Convert.ToByte(Int32.Parse(inAuthentication.Substring(count * 2, 2), System.Globalization.NumberStyles.HexNumber));
            System.IO.MemoryStream ms = new System.IO.MemoryStream(dChiphAuthByteArray);
            byte[] IVaBytes = new Byte[16];
            // The first 16 bytes are the IV; the CryptoStream then decrypts from position 16 to
            // the end.
            ms.Read(IVaBytes, 0, intIVBytestLen);
            RijndaelThis.IV = IVaBytes;
            RijndaelThis.Key = passwordbytes;
            CryptoStream decStreamAuthReader = new CryptoStream(ms, RijndaelThis.CreateDecryptor(), CryptoStreamMode.Read);
            // The buffer is one byte larger than the ciphertext, and plaintext is never longer
            // than ciphertext, so the decrypted text fits; dataByteBytesCount marks how much of it
            // is real.
            byte[] bytesAuthToReadReceivedInBytes = new Byte[ms.Length - intIVBytestLen + 1];
            int dataByteBytesCount = decStreamAuthReader.Read(bytesAuthToReadReceivedInBytes, 0, bytesAuthToReadReceivedInBytes.Length);
            decStreamAuthReader.Close();
            RijndaelThis.Clear();
            try
            {
                // Only this parse is guarded; errors from hex parsing or decryption above
                // propagate to the caller. Non-numeric text leaves the result false.
                Int64 tmpAuth = Convert.ToInt64(System.Text.Encoding.UTF8.GetString(bytesAuthToReadReceivedInBytes, 0, dataByteBytesCount));
                if (tmpAuth > DateTime.Now.Ticks)
                    bolAns = true;
            }
            catch { }
            return bolAns;
        }
        public bool FlushOptions()
        {
            // There is no authentication check here, but the checksum step inside saveOpt throws
            // without it, making this return false.
            return this.saveOpt();
        }
        public bool LoadOptions()
        {
            if (_hasauthentication)
                return this.loadOpt();
            else
                throw new System.Exception("No Authentication");
        }
        /// <summary>
        /// Clears only the serial, its encrypted form, the client count and the signature; the
        /// password and the remote, deploy and OS flags keep their values.
        /// </summary>
        public void ResetLicenses()
        {
            _license = string.Empty;
            _internallicense = string.Empty;
            _hdguardmastermaxusercount = 0;
            _hdguardmastersignatur = null;
        }
        /// <summary>
        /// Returns the plain serial, which is empty when no license is active.
        /// </summary>
        public string GetLicense()
        {
            if (_hasauthentication)
                return _internallicense;
            else
                throw new System.Exception("No Authentication");
        }
        /// <summary>
        /// Accepts a serial with or without dashes, checks it with the native DLL, and on success
        /// makes it the active license and returns true.
        /// </summary>
        public bool AddLicense(string inLicense, Byte[] inActivationData)
        {
            bool bolAns = false;

            // Dashes are removed first, e.g. "XXXXX-XXXXX-XXXXX-XXXXX" becomes 20 characters; any
            // other length fails at once.
            inLicense = inLicense.Replace("-", "");
            _lastusedlicensekey = inLicense;

            if (inLicense.Length == 20)
            {
                uint tmpans = 1004;
                ClassHDMComDLL.SERIAL_INFO si = new ClassHDMComDLL.SERIAL_INFO();
                uint bolshowissueskey = 0;
                bool withans = false;
                // With activation data the serial is checked against that answer, including the
                // retry on -111; without it only the serial itself is checked.
                if (inActivationData != null && inActivationData.Length > 0)
                {
                    GCHandle hActivationAnswer = GCHandle.Alloc(inActivationData, GCHandleType.Pinned);
                    IntPtr hActivationAnswerPointer = hActivationAnswer.AddrOfPinnedObject();
                    byte[] serbytes = new byte[20];
                    AllShared.InsertStringWithFixedLength(out serbytes, inLicense, 20);
                    int res = ClassHDMComDLL.HDM9LocalCheckActivationAnswer(hActivationAnswerPointer, inActivationData.Length, serbytes, ref si);
                    if (res == -111)
                        res = ClassHDMComDLL.HDM9LocalCheckActivationAnswerR(hActivationAnswerPointer, inActivationData.Length, serbytes, ref si);
                    hActivationAnswer.Free();
                    withans = res > 0;
                }
                else
                {
                    withans = ClassHDMComDLL.HDG9CheckNewSerial(inLicense.ToCharArray(), ref si, ref bolshowissueskey, 1);
                }
                if (withans == true)
                {
                    // 1460 marks an expired license and 1004 a refused one; only 0 counts as
                    // accepted.
                    if (Convert.ToBoolean(si.hasExpired))
                        tmpans = 1460;
                    else
                    {
                        if (si.ProductType == 0)
                            tmpans = Convert.ToBoolean(si.WithMaster) ? 0 : (uint)1004;
                        else if (si.ProductType == 1)
                            tmpans = Convert.ToBoolean(si.WithMaster) ? 0 : (uint)1004;
                        else if (si.ProductType==2)
                            tmpans = 1004;
                        else
                            tmpans = 1004;
                    }
                    if (tmpans == 0)
                    {
                        _hdguardmastermaxusercount = Convert.ToUInt16(si.ClientCount + si.MasterOldClientCount);
                        _hdguardmasterwithremote = Convert.ToBoolean(si.WithMasterRemote);
                        _hdguardmasterwithdeploy = Convert.ToBoolean(si.WithSoftwareDistribution);
                        _hdguardmasterwithos = Convert.ToBoolean(si.WithHDGUARDos);
                        // Client licenses are also registered for versions 9 and 10 only, passing
                        // 20 and 21 respectively.
                        if (si.ClientCount > 0)
                        {
                            if (si.VersionNumber == 9)
                                SharedFunctions.NewHDGUARDClientLicenseToAdd(inLicense, si.ClientCount, 20);
                            if (si.VersionNumber == 10)
                                SharedFunctions.NewHDGUARDClientLicenseToAdd(inLicense, si.ClientCount, 21);
                        }
                    }
                }
                else
                {
                    // When the newer checks fail, the serial is tried in the older format, whose
                    // call expects the string prefixed by its length as a character (code 20 for a
                    // 20-character serial).
                    tSerialStrk sstrk = new tSerialStrk();
                    
                    string tmpLic = System.Convert.ToChar(inLicense.Length) + inLicense;
                    // Starts with 16; if that refuses with 1004 and sstrk.Version reports 18, 17
                    // or 19, the check runs again with that number, in that order, each time using
                    // the sstrk filled by the previous call.
                    tmpans = HDGUARDDll.isHDGUARDSerialConform(tmpLic, 16, ref sstrk);
                    if (tmpans == 1004 && sstrk.Version == 18)
                        tmpans = HDGUARDDll.isHDGUARDSerialConform(tmpLic, 18, ref sstrk);
                    if (tmpans == 1004 && sstrk.Version == 17)
                        tmpans = HDGUARDDll.isHDGUARDSerialConform(tmpLic, 17, ref sstrk);
                    if (tmpans == 1004 && sstrk.Version == 19)
                        tmpans = HDGUARDDll.isHDGUARDSerialConform(tmpLic, 19, ref sstrk);
                
                    if (tmpans == 0)
                    {
                        // In this older format only the user count is set, and only when
                        // AllowHdg9Usage is set; the remote, deploy and OS flags keep their
                        // earlier values.
                        if (Convert.ToBoolean(sstrk.AllowHdg9Usage))
                            _hdguardmastermaxusercount = Convert.ToUInt16(sstrk.UserCount);
                        else
                            tmpans = 1004;// Not valid serial :( ...
                    }
                }
                if (tmpans == 0)
                {
                    _internallicense = inLicense;
                    _hdguardmastersignatur = this._internallicense.Substring(0, 5);
                    // The encrypted serial is what gets saved; the License setter later decrypts
                    // it with the same parameters.
                    string encstr = RijndaelSimple.Encrypt(inLicense, "LICENSE_PASSPHRASE", "LICENSE_SALT", "SHA1", 2, "LICENSE_INIT_VECTOR", 256);
                    if( _license != encstr )
                        _license = encstr;
                    try
                    {
                        
                        // Writes the activation data to the Sig_ file that the License setter
                        // later reads; any write failure is ignored and the license stays accepted
                        // for this session only.
                        string finalActivationFile = Path.Combine(Application.StartupPath, "Sig_" + SharedFunctions.CalculateSignatureChecksumHex(inLicense.Substring(0, 5)) + ".dat");
                        System.IO.BinaryWriter binWrt = new System.IO.BinaryWriter(File.Open(finalActivationFile, System.IO.FileMode.OpenOrCreate));
                        binWrt.Write(inActivationData);
                        binWrt.Flush(); binWrt.Close();
                    }
                    catch { }
                    bolAns = true;
                }
                
            }
            
            return bolAns;
        }
        /// <summary>
        /// Returns the plain password, or null when none is set or only the sentinel is stored;
        /// throws without authentication.
        /// </summary>
        public string GetPassword()
        {
            if (_hasauthentication)
            {
                if (!string.IsNullOrEmpty(_pwd))
                {
                    string pwdres = RijndaelSimple.Decrypt(_pwd, "PASSWORD_PASSPHRASE", "PASSWORD_SALT", "SHA1", 2, "PASSWORD_INIT_VECTOR", 256);
                    if (pwdres != "n0nePa55wordisSetY3t!")
                        return pwdres;
                    return null;
                }
                return null;
            }
            else
                throw new System.Exception("No Authentication");
        }
        /// <summary>
        /// Null or empty input stores the encrypted sentinel, which GetPassword reports as null.
        /// </summary>
        public void SetPassword(string inPassword)
        {
            if (string.IsNullOrEmpty(inPassword))
                _pwd = RijndaelSimple.Encrypt("n0nePa55wordisSetY3t!", "PASSWORD_PASSPHRASE", "PASSWORD_SALT", "SHA1", 2, "PASSWORD_INIT_VECTOR", 256);
            else
                _pwd = RijndaelSimple.Encrypt(inPassword, "PASSWORD_PASSPHRASE", "PASSWORD_SALT", "SHA1", 2, "PASSWORD_INIT_VECTOR", 256);
 
        }
        public byte[] CheckSum
        {
            get { return this._checksum; }
            set { this._checksum = value; }
        }
        /// <summary>
        /// MD5 over UTF-8 of the plain serial followed by the password; a null password adds
        /// nothing. It calls GetPassword, so it throws without authentication.
        /// </summary>
        private void CalculateNewChecksum()
        {
            string tmpStr = _internallicense + GetPassword();
            Byte[] sourceBytes = System.Text.Encoding.UTF8.GetBytes(tmpStr);
            MD5CryptoServiceProvider md5Hasher = new MD5CryptoServiceProvider();
            this._checksum = md5Hasher.ComputeHash(sourceBytes);
        }
        /// <summary>
        /// Returns "german" for "de" and "english" for "en" or any other value.
        /// </summary>
        public string GetLanguageSufix()
        {
            string tmpstr = "english";
            switch (_language)
            {
                case "de":
                    tmpstr = "german";
                    break;
                case "en":
                    tmpstr = "english";
                    break;
                default:
                    tmpstr = "english";
                    break;
            }
            return tmpstr;
        }
        /// <summary>
        /// Unlike HDGUARDdeploy it does not require an active license, and ResetLicenses leaves it
        /// unchanged.
        /// </summary>
        public bool WithRemote
        {
            get { return this._hdguardmasterwithremote; }
        }
    }
}
