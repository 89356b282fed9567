/*
 * A modal dialog for entering a 20-character license key, either typed into the masked box or
 * picked from a menu of stored licenses, which checks the key against the release codes derived
 * from the client versions passed to the constructor. Every text change re-validates the key:
 * first through the HDG9 serial check when the client releases allow it, otherwise through the
 * older per-release check. HDG9 keys that need software activation are handed to a one-second
 * timer, whose tick contacts the server and then redraws the result. The outcome is exposed
 * through the NewEnteredLicenseKey* properties for the caller to read after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;   

using JSON = Newtonsoft.Json;
using System.Data.Odbc;
using HDMShare;
using MiriLia;

namespace HDMaster
{
    public partial class Client_NewLicense_Form : Form
    {
        /// <summary>
        /// Sorted, duplicate-free release codes derived from the client versions; both validation
        /// paths test keys against these.
        /// </summary>
        int[] _clientreleases = null;
        /// <summary>
        /// Validation results for the current key; reset to 0 on each full-length text change, so a
        /// key that fails validation reports 0 here.
        /// </summary>
        int _newenteredlicensekeymaxcount = 0;
        byte _newenteredlicensekeyrelease = 0;
        /// <summary>
        /// Decrypted key of a stored license picked from the menu, used while the box shows the
        /// masked placeholder; any key press clears it.
        /// </summary>
        string AutoSerialString = "";

        private readonly Options _mainoptions;
        /// <summary>
        /// Serial info handed from SetFormularControlsDependingEnteredKey to the timer tick, which
        /// passes it on to the online activation.
        /// </summary>
        private HDMShare.ClassHDMComDLL.SERIAL_INFO _tempserialinfo;
        private tSerialStrk? _hdg8serstrk = null;
        private ClassHDMComDLL.SERIAL_INFO? _hdg9serstrk = null;
        private DateTime? _serialexpiredate = null;


        /// <summary>
        /// Appends inWert to inArray only if it is not already present, growing the array by one;
        /// the caller's reference is replaced with the resized array.
        /// </summary>
        private void Arrinsert(int inWert, ref int[] inArray)
        {
            if (!Array.Exists(inArray, delegate (int Wert) { return Wert == inWert; }))
            {
                Array.Resize(ref inArray, inArray.Length + 1);
                inArray[inArray.Length - 1] = inWert;
            }
        }

        /// <summary>
        /// Maps each client version to the release code(s) of its range by testing thresholds from
        /// highest to lowest; e.g. 8005000 fails 12000000 through 9001000, meets 8001000 and adds
        /// 15. A version from 6001000 up to 7000999 adds both 7 and 9. The result is sorted
        /// ascending; an empty input list gives an empty array.
        /// </summary>
        private void GenerateClientReleases(List<int> inClientVersions)
        {
            int[] result = new int[0];

            foreach (int clientVersion in inClientVersions)
            {
                if (clientVersion >= 12000000) Arrinsert(23, ref result);
                else if (clientVersion >= 11001000) Arrinsert(22, ref result);
                else if (clientVersion >= 10001000) Arrinsert(21, ref result);
                else if (clientVersion >= 9001000) Arrinsert(20, ref result);
                else if (clientVersion >= 8001000) Arrinsert(15, ref result);
                else if (clientVersion >= 7001000) Arrinsert(14, ref result);
                else if (clientVersion >= 6001000)
                {
                    Arrinsert(7, ref result); //5xx 
                    Arrinsert(9, ref result); //5xx 

                }
                else if (clientVersion >= 5001000) Arrinsert(5, ref result);
                else if (clientVersion >= 3003000) Arrinsert(3, ref result);
                else Arrinsert(1, ref result);
            };

            Array.Sort(result);
            _clientreleases = result; ;
        }

        /// <summary>
        /// Key to store for the client: the stored license key as decrypted (not stripped of
        /// dashes) when the placeholder is shown, otherwise the typed text with its dashes removed.
        /// </summary>
        public string NewEnteredLicenseKey
        {
            get
            {
                if (maskedTextBox_EnteredLicense.Text.Contains("●●●●●") && AutoSerialString.Length > 0)
                {
                    return AutoSerialString;
                }
                else
                {
                    return maskedTextBox_EnteredLicense.Text.Replace("-", "");
                }
            }

        }

        public int NewEnteredLicenseKeyMaxCount
        {
            get { return _newenteredlicensekeymaxcount; }
        }

        public byte NewEnteredLicenseKeyRelease
        {
            get { return _newenteredlicensekeyrelease; }
        }

        public tSerialStrk? NewEnteredLicenseKeyHdg8SerStrk
        {
            get { return _hdg8serstrk; }
            set { _hdg8serstrk = value; }
        }

        public ClassHDMComDLL.SERIAL_INFO? NewEnteredLicenseKeyHdg9SerStrk
        {
            get { return _hdg9serstrk; }
            set { _hdg9serstrk = value; }
        }

        public DateTime? NewEnteredLicenseKeyExpireDate
        {
            get { return _serialexpiredate; }
            set { _serialexpiredate = value; }
        }

        /// <summary>
        /// The release codes are built before the controls are created, because the text-change
        /// handler reads _clientreleases.
        /// </summary>
        public Client_NewLicense_Form(List<int> inHDGUARDClientVersions, Options inOptions)
        {
            _mainoptions = inOptions;
            GenerateClientReleases(inHDGUARDClientVersions);                                     

            InitializeComponent();            
        }

        /// <summary>
        /// Returns true if the serial could be from a client with this releaseindex <paramref name="inSerialReleaseCode"/>
        /// </summary>
        private bool SerialReleaseCodeIsForThisClient(int[] inClientReleases, int inSerialReleaseCode)
        {
            bool _result = false;
            foreach (int inSingleClientRelease in inClientReleases)
            {
                if (inSingleClientRelease <= inSerialReleaseCode)
                {
                    _result = true;
                    break;
                }
            }
            return _result;
        }

        /// <summary>
        /// True if any client release is 15 or 20 and above, i.e. some client can take keys checked
        /// by the HDG9 routine.
        /// </summary>
        private bool ShouldUseNewSerialValidation(int[] inClientReleases)
        {
            bool _result = false;
            foreach (int inSingleClientRelease in inClientReleases)
            {
                if (inSingleClientRelease >= 20 || inSingleClientRelease == 15)
                {
                    _result = true; break;
                }
            }
            return _result;
        }

        /// <summary>
        /// Re-validates on every edit, but only once the box holds 23 characters (20 key characters
        /// plus three dashes); shorter input hides every result indicator.
        /// </summary>
        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {
            if (maskedTextBox_EnteredLicense.Text.Length != 23)
            {
                pictureBox_LicenseCheck_Failed.Visible = false;
                pictureBox_LicenseCheck_OK.Visible = false;
                pictureBox_Loading.Visible = false;
                label_LicenseCheck.Visible = false;
                label_ActivationResult.Visible = false;
                return;
            }

            string newserial;
            // The masked placeholder from a menu pick stands for AutoSerialString, so the real key
            // is validated instead of the dots.
            if (maskedTextBox_EnteredLicense.Text.Contains("●●●●●") && AutoSerialString.Length > 0)
            {
                newserial = AutoSerialString.Replace("-", "");
            }
            else
            {
                newserial = maskedTextBox_EnteredLicense.Text.Replace("-", "");
            }

            HDMShare.tSerialStrk strk = new HDMShare.tSerialStrk();
            string tempserial;
            // tempserial, with a character of code 20 in front, is passed only to the older check
            // below; newserial goes to the HDG9 check unchanged.
            char istop = Convert.ToChar(20);
            tempserial = istop.ToString() + newserial;
            // Cleared first so that values from an earlier key are not reported if this key fails.
            _newenteredlicensekeymaxcount = 0;
            _newenteredlicensekeyrelease = 0;
            
            //HDG9    
            ClassHDMComDLL.SERIAL_INFO hdg9strk = new ClassHDMComDLL.SERIAL_INFO();
            uint enforcefeatures = 0;

            // An HDG9 key accepted here skips the older check entirely; if the HDG9 check rejects
            // the key, or no client release qualifies, the older check runs as the fallback.
            if (ShouldUseNewSerialValidation(_clientreleases) && (ClassHDMComDLL.HDG9CheckNewSerial(newserial.ToCharArray(), ref hdg9strk, ref enforcefeatures, 0)))
            {
                //It's a good serial for HDM 9 or better
                SetFormularControlsDependingEnteredKey(hdg9strk, true);
                return;
            }

            #region 'Bisher verwendete man immer nur den Releasecode des Servers. Jetzt werden für diese Prüfung alle im Server verfügbaren Releases durchgegangen.
            // Tries each client release in ascending order until one accepts the key, one reports
            // a corrupt key, or all releases are used; serresult and strk keep the last call's
            // outcome. With releases {14, 15}, a rejection for 14 followed by OK for 15 ends with
            // OK.
            int i = 0;
            uint serresult;
            do
            {

                serresult = HDMShare.HDGUARDDll.isHDGUARDSerialConform(tempserial, System.Convert.ToByte(_clientreleases[i]), ref strk);
                i++;

            } while (!((serresult == HDMShare.HDGUARDDll.HDGUARD_OK) || serresult == HDMShare.HDGUARDDll.HDGUARD_ERR_SERKEYCORRUPT || i >= _clientreleases.Length));

            #endregion
            // Any result other than these three leaves the label text unchanged; the visibility
            // rule below hides the label in that case.
            switch (serresult)
            {
                case HDMShare.HDGUARDDll.HDGUARD_OK:
                    label_LicenseCheck.ForeColor = System.Drawing.Color.ForestGreen;
                    _newenteredlicensekeymaxcount = (int)strk.UserCount;
                    _newenteredlicensekeyrelease = strk.Version;
                    // Only an accepted key fills the output properties; the other branches leave
                    // count and release at the 0 set above.
                    _serialexpiredate = HDMShare.SharedFunctions.GetDateTimeFromSerStrkExpireDate(strk);
                    _hdg8serstrk = strk;
                    // The ampersand is doubled so the label shows it literally instead of treating
                    // it as a mnemonic marker.
                    label_LicenseCheck.Text = HDMShare.HDGUARDReleases.asString(strk.Version).Replace("&", "&&") + " - " + strk.UserCount.ToString() + " " + HDMasterMainForm.TranslatedResources.GetString("User");
                    break;

                case HDMShare.HDGUARDDll.HDGUARD_ERR_NOWINSCHOOL:
                    label_LicenseCheck.ForeColor = System.Drawing.Color.OrangeRed;
                    label_LicenseCheck.Text = HDMShare.HDGUARDReleases.asString(strk.Version).Replace("&", "&&") + " " + HDMasterMainForm.TranslatedResources.GetString("LicenseKey");
                    break;

                case HDMShare.HDGUARDDll.HDGUARD_ERR_SERKEYCORRUPT:
                    label_LicenseCheck.ForeColor = System.Drawing.Color.OrangeRed;
                    label_LicenseCheck.Text = HDMasterMainForm.TranslatedResources.GetString("ErrorLicenseKeyRunOut");
                    break;
            }

            pictureBox_LicenseCheck_Failed.Visible = serresult != HDMShare.HDGUARDDll.HDGUARD_OK;
            pictureBox_LicenseCheck_OK.Visible = serresult == HDMShare.HDGUARDDll.HDGUARD_OK;
            label_LicenseCheck.Visible =
                    serresult == HDMShare.HDGUARDDll.HDGUARD_OK ||
                    serresult == HDMShare.HDGUARDDll.HDGUARD_ERR_NOWINSCHOOL ||
                    serresult == HDMShare.HDGUARDDll.HDGUARD_ERR_SERKEYCORRUPT;

            // Accept stays enabled only for a key the older check fully accepted.
            button_Accept.Enabled = serresult == HDMShare.HDGUARDDll.HDGUARD_OK;

        }
        

        private void NewClientLicenseForm_Load(object sender, EventArgs e)
        {
            // Offers one menu entry for each stored signature whose name has exactly five
            // characters, other than the two excluded names, that has more than zero clients and
            // is not expired. The entry text is the name plus the masked suffix, 5 + 18 = 23
            // characters, which matches the length the text-change handler validates.
            pictureBox_DialogImage.Location = new Point(30, 55);
            Signatures signs = Signatures.GetInstance();
            // The shared signature list is read under a lock on the singleton instance; the menu
            // click handler takes the same lock.
            lock (signs)
            {
                foreach (SignatureStrk signentry in signs.Signaturelist.Values)
                {
                    if(signentry.Name != "RTWNX" && signentry.Name != "GSVBN" && signentry.Name.Length == 5 && signentry.Maxclients>0 && signentry.LicenseIsExpired==false)
                    contextMenuStrip_Licenses.Items.Add(signentry.Name + "-●●●●●-●●●●●-●●●●●", Resource_NewIcons._24x24_License);
                }
            }

            // The browse button is enabled and click handlers attached only when at least one
            // stored license is offered.
            if (contextMenuStrip_Licenses.Items.Count > 0)
            {
                button_Browse.Enabled = true;
                foreach (ToolStripMenuItem it in contextMenuStrip_Licenses.Items)
                {
                    it.Click += SignaturToolStripMenuItem_Click;
                }
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            contextMenuStrip_Licenses.Show(button_Browse, new Point(10, 20), ToolStripDropDownDirection.BelowLeft);
        }

        private void SignaturToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender.GetType() == typeof(ToolStripMenuItem))
            {
                // The first five characters are the signature name, because the load handler only
                // adds entries whose name has five characters.
                string signature = ((ToolStripMenuItem)sender).Text.Substring(0, 5);
                Signatures signs = Signatures.GetInstance();
                lock (signs)
                {
                    if (signs.Signaturelist.ContainsKey(signature))
                    {
                        SignatureStrk lic;
                        if (signs.Signaturelist.TryGetValue(signature, out lic))
                        {
                            // AutoSerialString must be set before the box text changes, because
                            // setting the text raises TextChanged, which then validates this
                            // stored key instead of the placeholder dots.
                            AutoSerialString = HDMShare.SharedFunctions.DecryptString64(lic.EncLicensekey, "PLACEHOLDER_KEY"); ;
                            maskedTextBox_EnteredLicense.Text = lic.Name + "-●●●●●-●●●●●-●●●●●";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Any typed character means manual entry, so the stored key no longer applies.
        /// </summary>
        private void maskedTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoSerialString = "";
        }

        /// <summary>
        /// KeyPreview is set on the form, so these keys reach the form even while a control has
        /// focus.
        /// </summary>
        private void NewClientLicenseForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            if (e.KeyData == Keys.F1)
            {
                //Open Help
           
                if (!HDMShare.SharedFunctions.ShowPDFHelp(System.IO.Path.Combine(Application.StartupPath, _mainoptions.GetLanguageSufix () + "\\HDGUARD.pdf"), "ClientNewLicense"))
                {
                    Help.ShowHelp(this, Application.StartupPath + "\\" + _mainoptions.GetLanguageSufix () + "\\HDGUARD_MASTER.chm", HelpNavigator.TopicId, (100 * 3 + 2) + "");
                }
                
            }
        }

#region HDM9 Serialprüfung
        /// <summary>
        /// Sets the label for an HDG9 key and decides whether online activation is needed. An
        /// expired key or a regular key (ProductType 0) requires activation; a key for another
        /// product type is shown as such and is never sent online. HDG9 version numbers map to
        /// release codes by adding 11, e.g. version 9 becomes 20 and version 10 becomes 21,
        /// matching the codes GenerateClientReleases builds.
        /// </summary>
        private void SetFormularControlsDependingEnteredKey(HDMShare.ClassHDMComDLL.SERIAL_INFO inSerStrk, bool inShouldValidateOnline)
        {
            bool _softwareValidationRequired = false;
            uint _serialcheckresult;

            if (HDMShare.ClassHDMComDLL.SerialIsExpired(inSerStrk))
            {
                _serialcheckresult = HDMShare.HDGUARDDll.HDGUARD_ERR_SERKEYCORRUPT;
                label_LicenseCheck.ForeColor = System.Drawing.Color.OrangeRed;
                label_LicenseCheck.Text = HDMasterMainForm.TranslatedResources.GetString("ErrorLicenseKeyRunOut");
                _softwareValidationRequired = true;
            }
            else if (inSerStrk.ProductType != 0)
            {
                _serialcheckresult = HDMShare.HDGUARDDll.HDGUARD_ERR_NOWINSCHOOL;
                label_LicenseCheck.ForeColor = System.Drawing.Color.OrangeRed;

                //WinSCHOOL => 1, KlausurManager => 2
                switch (inSerStrk.ProductType)
                {
                    case 1:
                        label_LicenseCheck.Text = "WinSCHOOL";
                        break;
                    case 2:
                        label_LicenseCheck.Text = "KlausurManager";
                        break;
                    default:
                        label_LicenseCheck.Text = "[unknown]";
                        break;
                }
                label_LicenseCheck.Text += " " + HDMasterMainForm.TranslatedResources.GetString("LicenseKey");
            }
            else
            {
                //Serialprüfung unbedingt nötig, da auch noch besondere Features abgeprüft werden müssen

                _softwareValidationRequired = true;

                if (SerialReleaseCodeIsForThisClient(_clientreleases, inSerStrk.VersionNumber + 20 - 9))
                {
                    _serialcheckresult = HDMShare.HDGUARDDll.HDGUARD_OK;
                    label_LicenseCheck.ForeColor = Color.ForestGreen;
                }
                else
                {
                    _serialcheckresult = HDMShare.HDGUARDDll.HDGUARD_ERR_NOWINSCHOOL;
                    label_LicenseCheck.ForeColor = Color.OrangeRed;
                }

                // With WithMaster set, the user count shown adds MasterOldClientCount to
                // ClientCount.
                if (Convert.ToBoolean(inSerStrk.WithMaster) == false)
                {
                    label_LicenseCheck.Text = HDMShare.HDGUARDReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&") + " - " + inSerStrk.ClientCount.ToString() + " " + HDMasterMainForm.TranslatedResources.GetString("User");
                }
                else
                {
                    label_LicenseCheck.Text = HDMShare.HDGUARDReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&") + " " + HDMasterMainForm.TranslatedResources.GetString("LicenseWithHDGUARDmaster") + " - " + (inSerStrk.ClientCount + inSerStrk.MasterOldClientCount).ToString() + " " + HDMasterMainForm.TranslatedResources.GetString("User");
                }
            }

            // The server request is deferred to the timer tick (1000 ms interval), so this handler
            // returns and the loading picture can be shown first. The offline result is stored in
            // the timer's Tag so that a failed request can still display it, and Accept stays
            // disabled until the request finishes. Calls coming back from the activation pass
            // false here, so they never restart the timer.
            if (_softwareValidationRequired && inShouldValidateOnline)
            {
                pictureBox_Loading.Visible = true;
                timer_Onlineaktivierung.Tag = _serialcheckresult;
                button_Accept.Enabled = false;
                _tempserialinfo = inSerStrk;
                timer_Onlineaktivierung.Start();
            }
            else
            {
                SetFormularControlsDependingEnteredKey(_serialcheckresult);
            }
        }

        /// <summary>
        /// Applies a check result to the indicators and Accept; only HDGUARD_OK enables Accept. The
        /// listed codes, including 183, keep the label visible.
        /// </summary>
        private void SetFormularControlsDependingEnteredKey(uint inSerialCheckResult)
        {
            pictureBox_LicenseCheck_Failed.Visible = inSerialCheckResult != HDMShare.HDGUARDDll.HDGUARD_OK;
            pictureBox_LicenseCheck_OK.Visible = inSerialCheckResult == HDMShare.HDGUARDDll.HDGUARD_OK;
            pictureBox_Loading.Visible = false;
            label_LicenseCheck.Visible = inSerialCheckResult == HDMShare.HDGUARDDll.HDGUARD_OK ||
                                        inSerialCheckResult == HDMShare.HDGUARDDll.HDGUARD_ERR_NOWINSCHOOL ||
                                        inSerialCheckResult == HDMShare.HDGUARDDll.HDGUARD_ERR_SERKEYCORRUPT ||
                                        inSerialCheckResult == 183u;
            button_Accept.Enabled = inSerialCheckResult == HDMShare.HDGUARDDll.HDGUARD_OK;
        }

        private void timer_Onlineaktivierung_Tick(object sender, EventArgs e)
        {
            // Stopped first so that each Start yields a single activation attempt.
            timer_Onlineaktivierung.Stop();
            string newserial;
            // Any placeholder dot means the key came from a stored license, so AutoSerialString is
            // used.
            if (!maskedTextBox_EnteredLicense.Text.Contains("●"))
            {
                newserial = maskedTextBox_EnteredLicense.Text.Replace("-", "");
            }
            else
            {
                newserial = AutoSerialString.Replace("-", "");
            }

            // Only a full key goes online: 23 characters minus three dashes gives 20; anything
            // else ends here without a request.
            if (newserial.Length == 20)
            {
                ValidateLicenseAndSoftwareActivation(newserial, _tempserialinfo);
            }
        }

        #endregion
        /// <summary>
        /// Sends the key, padded into a fixed 20-byte buffer, together with the configured proxy
        /// settings to the HDG9 server, then redraws the dialog from the response.
        /// </summary>
        private void ValidateLicenseAndSoftwareActivation(string inLicense, HDMShare.ClassHDMComDLL.SERIAL_INFO inSerialStrk)
        {
            byte[] licensebytes;
            AllShared.InsertStringWithFixedLength(out licensebytes, inLicense, 20);

            StringBuilder proxy;
            StringBuilder proxyusername;
            StringBuilder proxypassword;
            ushort proxyport;

            if (_mainoptions.Proxy.UseHTTPProxy)
            {
                proxy = new StringBuilder(_mainoptions.Proxy.HTTPProxyServer);
                // An unparsable port is sent as 0 rather than aborting activation.
                try { proxyport = Convert.ToUInt16(_mainoptions.Proxy.HTTPProxyPort); }
                catch { proxyport = 0; }
                // Proxy credentials are decrypted only when the proxy needs a password; otherwise
                // empty buffers are passed, as they are when no proxy is used.
                if (_mainoptions.Proxy.HTTPProxyNeedPassword) { proxyusername = new StringBuilder(HDMShare.RijndaelSimple.Decrypt(_mainoptions.Proxy.HTTPProxyUsername, "PLACEHOLDER_PASSPHRASE", "PLACEHOLDER_SALT", "SHA1", 2, "PLACEHOLDER_IV16", 256)); proxypassword = new StringBuilder(HDMShare.RijndaelSimple.Decrypt(_mainoptions.Proxy.HTTPProxyPassword, "PLACEHOLDER_PASSPHRASE", "PLACEHOLDER_SALT", "SHA1", 2, "PLACEHOLDER_IV16", 256)); }
                else { proxyusername = new StringBuilder(0); proxypassword = new StringBuilder(0); }
            }
            else
            {
                proxy = new StringBuilder(0);
                proxyusername = new StringBuilder(0);
                proxypassword = new StringBuilder(0);
                proxyport = 0;
            }

            // Starts as 0 (false); the server call sets it along with serialstrk.
            int ispaidlicense = Convert.ToInt32(false);
            ClassHDMComDLL.SERIAL_INFO serialstrk = new ClassHDMComDLL.SERIAL_INFO();

            if (Convert.ToBoolean(ClassHDMComDLL.HDM9GetUpdatedSerialInfoFromServer(licensebytes, proxy, proxyport, proxyusername, proxypassword, ref ispaidlicense, ref serialstrk)))
            {
                //request succeeded
                this.label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationCompleted");
                this.label_ActivationResult.ForeColor = System.Drawing.Color.ForestGreen;
                this.label_ActivationResult.Visible = true;
                // A paid license takes the count, release and serial info from the server's
                // response; otherwise the locally checked serial info is kept. The release byte
                // uses the same offset as before, e.g. version 10 gives 10 - 9 + 20 = 21.
                if (Convert.ToBoolean(ispaidlicense) == true)
                {
                    _newenteredlicensekeymaxcount = serialstrk.ClientCount;
                    _newenteredlicensekeyrelease = Convert.ToByte(serialstrk.VersionNumber - 9 + 20);
                    _hdg9serstrk = serialstrk;
                    _serialexpiredate = HDMShare.SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(serialstrk);
                    // Passing false redraws from the server's data without starting another online
                    // round.
                    SetFormularControlsDependingEnteredKey(serialstrk, false);
                }
                else
                {
                    _newenteredlicensekeymaxcount = inSerialStrk.ClientCount;
                    _newenteredlicensekeyrelease = Convert.ToByte(inSerialStrk.VersionNumber - 9 + 20);
                    _hdg9serstrk = inSerialStrk;
                    _serialexpiredate = HDMShare.SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(serialstrk);
                    SetFormularControlsDependingEnteredKey(inSerialStrk, false);
                }
            }
            else
            {
                //request failed              
                SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
                this.label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationFailed_ConnectionRefused");
                this.label_ActivationResult.ForeColor = System.Drawing.Color.OrangeRed;
                this.label_ActivationResult.Visible = true;
            }

        }
    }
}
