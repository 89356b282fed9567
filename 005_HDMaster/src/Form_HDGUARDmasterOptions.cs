/*
 * Edits an Options object in a modal dialog. Simple flags and the HTTP proxy server fields reach
 * it through the two binding sources, while language, central-service host and port, proxy
 * credentials, remote-control popup entries and the deploy packages folder are loaded and handled
 * by hand. OptionsForm_Load fills every tab and starts a worker thread that sums the current
 * deploy folder's size into _globalHDGUARDdeployFolderSize. Accept runs two gates in order:
 * RDPPopupEntriesAreDone for a half-edited popup entry, then HDGUARDdeployFilesDoNotNeedToBeMoved,
 * which may start ClassCopyHDGUARDdeployFolder on another thread. Its callbacks are marshalled
 * back with Invoke, and _cancloseoptions makes FormClosing refuse every close while files are
 * moving.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    public partial class Form_HDGUARDmasterOptions : Form
    {
        /// <summary>
        /// Signature of the static FileCopyProgress event; the int is the percentage taken from a
        /// DownloadProgressChangedEventArgs.
        /// </summary>
        public delegate void IntDelegate(int Int);

        /// <summary>
        /// The instance handed in by the caller; bindings and handlers write into it directly, and
        /// a completed folder move also flushes it.
        /// </summary>
        private readonly Options _mainoptions;
        /// <summary>
        /// Byte size of the current deploy packages folder, 0 until the size thread reports. A move
        /// copies this value when it starts and uses it as its 100% mark, so a move started before
        /// the report shows 0% throughout.
        /// </summary>
        private long _globalHDGUARDdeployFolderSize;
        /// <summary>
        /// Holds the remote-control popup entries, built from _mainoptions when the form is
        /// created. The dialog looks entries up by name, and each entry's panel in
        /// flowLayoutPanel_RemoteControl carries that same name as its Name.
        /// </summary>
        internal ClassRDPPopupHelper RDPPopupEntryListInstance;
        /// <summary>
        /// Read by FormClosing, which cancels every close while this is false. It is set false when
        /// a folder move starts and true again when the move ends, or when it fails with no files
        /// in flight.
        /// </summary>
        private bool _cancloseoptions = true;
        /// <summary>
        /// True while the move thread is moving files.
        /// </summary>
        private bool _moveinprogress;

        public Form_HDGUARDmasterOptions(Options inOptions)
        {
            _mainoptions = inOptions;
            // Immer eine neue Liste laden
            RDPPopupEntryListInstance = new ClassRDPPopupHelper(_mainoptions);
            // Nothing is read from the options here; the controls are filled only in
            // OptionsForm_Load.
            InitializeComponent();
        }
    
        /// <summary>
        /// Raised by DownloadProgress with each percentage reported by the WebClient started in
        /// CopyFileWithProgress. It is static, so its subscribers are shared by every instance of
        /// this form.
        /// </summary>
        public static event IntDelegate FileCopyProgress;

        /// <summary>
        /// These private delegates let the Set... methods re-invoke themselves on the UI thread
        /// through Control.Invoke.
        /// </summary>
        private delegate void SetHDGUARDdeployFolderMoveErrorDelegate(string inErrroMsg);

        private delegate void SetHDGUARDdeployFolderMoveProgressDelegate(int inProgressInPercent, bool inFinished, string inHDGdplFolderPath);

        private delegate void SetHDGUARDdeployFoldersizeValueDelegate(long inFolderSize);

        /// <summary>
        /// Starts an asynchronous WebClient download from source to destination and returns at
        /// once; source must parse as an absolute Uri. Progress percentages go to FileCopyProgress
        /// through DownloadProgress, and no completion handler is attached here.
        /// </summary>
        public static void CopyFileWithProgress(string source, string destination)
        {
            var client = new WebClient();
            client.DownloadProgressChanged += DownloadProgress;
            client.DownloadFileAsync(new Uri(source), destination);
        }

        #region - FolderSize -

        /// <summary>
        /// Callback for ClassCheckHDGUARDdeployFolderSize, called on its worker thread. The size is
        /// stored before the thread check, so it is kept even when the label is already gone. Off
        /// the UI thread the method re-enters itself through Invoke, which blocks the worker until
        /// the UI thread has set the label text.
        /// </summary>
        private void SetHDGUARDdeployFoldersizeValue(long inFolderSize)
        {
            _globalHDGUARDdeployFolderSize = inFolderSize;

            // Try to call back on correct thread
            if ((label_deployFolder_SizeValue != null) && (!label_deployFolder_SizeValue.IsDisposed))
            {
                if (label_deployFolder_SizeValue.InvokeRequired)
                {
                    var name = new SetHDGUARDdeployFoldersizeValueDelegate(SetHDGUARDdeployFoldersizeValue);
                    Invoke(name, new object[] { inFolderSize });
                    return;
                }

                // Call the method
                label_deployFolder_SizeValue.Text = SWAPSizes.FormatDiskSize(inFolderSize);
            }
        }

        #endregion - FolderSize -

        #region - Events -

        /// <summary>
        /// Fills every tab from _mainoptions and from the gate client's configuration. Some
        /// assignments here raise CheckedChanged handlers, and that is how the enable states of
        /// dependent controls get set; an assignment that leaves a button's state unchanged raises
        /// nothing.
        /// </summary>
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            // Replaces the design-time type with the live object, so the bound check boxes show
            // its values and write their changes back into that same instance.
            BindingSource_Options.DataSource = _mainoptions;
            BindingSource_Options.ResetBindings(false);
            BindingSource_Options.ResumeBinding();

            // Proxy server, port and the need-password flag bind to the Proxy sub-object; user
            // name and password are not bound and are filled separately below.
            bindingSource_Proxy.DataSource = _mainoptions.Proxy;
            bindingSource_Proxy.ResetBindings(false);
            bindingSource_Proxy.ResumeBinding();

            // Die RadioButtons für Sprachauswahl verwalten
            radioButton_English.Checked = _mainoptions.Language == "en";
            // Both buttons are set from Language, so a value other than "en" or "de" leaves
            // neither checked. Checking one raises radioButton1_CheckedChanged, which finds
            // Language already equal and changes nothing.
            radioButton_German.Checked = _mainoptions.Language == "de";

            // Add and Update share one spot and are shown one at a time. This aligns Update's
            // right edge with Add's: with Add at Left 200 and Width 80, and Update Width 100,
            // Update gets Left 180, so both end at 280.
            button_RemoteControlUpdate.Left = button_RemoteControlAdd.Left + button_RemoteControlAdd.Width - button_RemoteControlUpdate.Width;

            // An empty RemoteHost selects local mode; otherwise remote mode is selected with the
            // stored host. The port is taken from the configuration in both cases.
            var gateClient = HDMComDll.GetInstance(false).theGateClient;

            // Die Zentrale wurde vorbereitet, um die Deployment Packages zu verwalten
            if (string.IsNullOrEmpty(gateClient.Config.RemoteHost))
            {
                // Die .config ist Standardmässig leer, wenn die Remote Verbindung deaktiviert ist
                radioButton_CentralServiceLocal.Checked = true;

                // Try to call the KernelDLL
                var dc = new ClassHDMComDLL._MASTER_CONNECT();
                // In local mode the host box is pre-filled only when GetMasterAddress's return
                // converts to true. nodeName is read as UTF-16, its first 256 bytes (128
                // characters), with trailing NUL characters stripped. On failure the box keeps its
                // previous text.
                if (Convert.ToBoolean(ClassHDMComDLL.GetMasterAddress(ref dc)))
                {
                    // Convert array to string
                    var masterName = System.Text.Encoding.Unicode.GetString(dc.nodeName, 0, 256).TrimEnd('\0');

                    TextBox_ConnectionHost.Text = masterName;
                }
            }
            else
            {
                // Checking Remote unchecks Local, which runs
                // radioButton_CentralServiceLocal_CheckedChanged and enables the host and port
                // fields.
                radioButton_CentralServiceRemote.Checked = true;
                TextBox_ConnectionHost.Text = gateClient.Config.RemoteHost;
            }

            TextBox_ConnectionPort.Text = gateClient.Config.RemotePort;

            // The stored user name and password are encrypted, and both are decrypted with the
            // same fixed RijndaelSimple parameters. A blank stored value skips decryption, and any
            // exception leaves the box as it was.
            if (!string.IsNullOrWhiteSpace(_mainoptions.Proxy.HTTPProxyUsername))
            {
                try
                {
                    textBox_HTTPProxyUserName.Text = RijndaelSimple.Decrypt(_mainoptions.Proxy.HTTPProxyUsername, @"PASSPHRASE_PLACEHOLDER", @"SALT_PLACEHOLDER", @"SHA1", 2, @"IV_PLACEHOLDER16", 256);
                }
                catch
                {
                    // Alte Daten nicht gegeneinander prüfen können
                }
            }

            if (!string.IsNullOrWhiteSpace(_mainoptions.Proxy.HTTPProxyPassword))
            {
                try
                {
                    textBox_HTTPProxyPWD.Text = RijndaelSimple.Decrypt(_mainoptions.Proxy.HTTPProxyPassword, @"PASSPHRASE_PLACEHOLDER", @"SALT_PLACEHOLDER", @"SHA1", 2, @"IV_PLACEHOLDER16", 256);
                }
                catch
                {
                    // Alte Daten nicht gegeneinander prüfen können
                }
            }

            // Whenever either assignment changes a button, the shared
            // radioButton_Proxy_CheckedChanged recomputes every proxy field from
            // radioButton_Proxy. With UseHTTPProxy true, the second assignment runs it last, with
            // the final value.
            radioButton_NoProxy.Checked = !_mainoptions.Proxy.UseHTTPProxy;
            radioButton_Proxy.Checked = _mainoptions.Proxy.UseHTTPProxy;

            // Options with a Version of 11001 or more get one panel per stored popup entry. Older
            // versions lose the remote-control tab; that tab can then never be selected, so
            // RDPPopupEntriesAreDone always returns true.
            if (_mainoptions.Version >= 11001)
            {
                foreach (var rpe in RDPPopupEntryListInstance.RDPPopupEntryList.Values)
                {
                    AddRDPPopupEntryClickDummy(rpe);
                }
            }
            else
            {
                // Bearbeiten von RC unterdrücken, da Aktiviert aber nicht möglich in diese Version
                tabControl_Options.TabPages.Remove(tabPage_RemoteControl);
            }

            // Ordnergröße in Thread ergmitteln, um Wartezeit der GUI zu verkürzen
            new ClassCheckHDGUARDdeployFolderSize(_mainoptions, SetHDGUARDdeployFoldersizeValue);

            // The default folder is StartupPath plus PackageManager with a trailing separator. For
            // example, StartupPath C:\App gives C:\App\PackageManager\. The case-insensitive
            // comparison below matches it to a stored c:\app\packagemanager\ and selects the
            // master button, while any other stored text selects custom.
            var masterhdgdepldefaultpath = Path.Combine(Application.StartupPath, @"PackageManager");
            if (!masterhdgdepldefaultpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                masterhdgdepldefaultpath = masterhdgdepldefaultpath + Path.DirectorySeparatorChar;
            }

            textBox_deployfolder_path.Text = _mainoptions.HDGUARDdeployPackagesFolder;

            if (string.Compare(masterhdgdepldefaultpath, _mainoptions.HDGUARDdeployPackagesFolder, true) == 0)
            {
                radioButton_deployfolder_master.Checked = true;
            }
            else
            {
                // Checking custom raises radioButton_deployfolder_master_CheckedChanged, which
                // enables the path box and the browse button.
                radioButton_deployfolder_custom.Checked = true;
            }
        }

        /// <summary>
        /// Shared by both language buttons and raised on check and uncheck alike. When the user
        /// switches, the button losing its check fires first and finds Language already set to its
        /// own code, so only the newly checked button changes the value. Language is written
        /// straight into _mainoptions, not through the binding source.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (sender.Equals(radioButton_English))
            {
                // Hat sich etwas geändert ?
                if (_mainoptions.Language != "en")
                {
                    _mainoptions.Language = "en";
                }
            }
            if (sender.Equals(radioButton_German))
            {
                // Hat sich etwas geändert ?
                if (_mainoptions.Language != "de")
                {
                    _mainoptions.Language = "de";
                }
            }
        }

        /// <summary>
        /// The minor-update option is allowed only while update marks are shown at all. The handler
        /// also runs when the binding first sets the box at load, if that changes its state.
        /// </summary>
        private void checkBoxShowUpdateMark_CheckedChanged(object sender, EventArgs e)
        {
            checkBox_ShowOnlyMinorUpdateMark.Enabled = checkBox_ShowUpdateMark.Checked;
        }

        /// <summary>
        /// The credential fields are enabled only when a password is needed and the proxy is
        /// selected. radioButton_Proxy_CheckedChanged repeats the same four lines, so toggling
        /// either control recomputes them.
        /// </summary>
        private void checkBox_HTTPProxyNeedPWD_CheckedChanged(object sender, EventArgs e)
        {
            textBox_HTTPProxyUserName.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            textBox_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyUsername.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
        }

        /// <summary>
        /// Everything proxy-related follows radioButton_Proxy; the credential fields also need the
        /// password check box.
        /// </summary>
        private void radioButton_Proxy_CheckedChanged(object sender, EventArgs e)
        {
            label_HTTPProxy.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyServer.Enabled = radioButton_Proxy.Checked;
            label_HTTPProxyPort.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyPort.Enabled = radioButton_Proxy.Checked;
            checkBox_HTTPProxyNeedPWD.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyUserName.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            textBox_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyUsername.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
            label_HTTPProxyPWD.Enabled = checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked;
        }

        /// <summary>
        /// Resolves this machine's host name through DNS and reports whether any returned address
        /// equals inIP by IPAddress.Equals. The lookup blocks the calling thread, which during
        /// validation is the UI thread, and exceptions from Dns propagate to the caller.
        /// </summary>
        public bool IPisOwnIP(IPAddress inIP)
        {
            var checkflag = false;

            var host = Dns.GetHostEntry(Dns.GetHostName());

            foreach (var e in host.AddressList)
            {
                // Werte prüfen
                if (e.Equals(inIP))
                {
                    checkflag = true;
                    break;
                }
            }

            return checkflag;
        }

        /// <summary>
        /// Decides whether the central-service host text is acceptable; on refusal the message is
        /// one of the two error labels' texts, so callers tell errors apart by comparing the
        /// message with those labels. In order: the local machine name is refused. Text that
        /// GetIPVersion maps to IPAddress.None passes as a name, without being resolved. Private
        /// IPv4 and link-local IPv6 addresses pass unless they belong to this machine. Other
        /// addresses pass only with WithRemote set, again unless local. An address of any other
        /// family returns false with an empty message.
        /// </summary>
        public bool ValidEmailAddress(string inUserEnteredAddress, out string errorMessage)
        {
            var validIP = false;

            errorMessage = string.Empty;

            // Compared without regard to case, so "server01" matches a machine named SERVER01.
            if (string.Equals(inUserEnteredAddress, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
            {
                errorMessage = label_ConnectionHost_LocalHostError.Text;
                return false;
            }

            var testIP = SharedFunctions.GetIPVersion(inUserEnteredAddress);

            // DNS Name auflösbar
            if (testIP == IPAddress.None)
            {
                validIP = true;
            }
            else
            {
                // IPv4 address
                if (testIP.AddressFamily == AddressFamily.InterNetwork)
                {
                    var checkflag = false;

                    Byte[] ipBytes = testIP.GetAddressBytes();

                    // Class A, 10.x.x.x
                    if (ipBytes[0] == 10)
                    {
                        checkflag = true;
                    }

                    // Class B, 172.16.x.x - 172.31.x.x.
                    if (ipBytes[0] == 172 && ipBytes[1] >= 16 && ipBytes[1] <= 31)
                    {
                        checkflag = true;
                    }

                    // Class C, 192.168.x.x.
                    if (ipBytes[0] == 192 && ipBytes[1] == 168)
                    {
                        checkflag = true;
                    }

                    // Bereich LAN ohne Remote
                    if (checkflag)
                    {
                        // Wenn es nicht die eigene IP
                        if (IPisOwnIP(testIP))
                        {
                            // A private address that belongs to this machine gets the local-host
                            // message and stays invalid.
                            errorMessage = label_ConnectionHost_LocalHostError.Text;
                        }
                        else
                        {
                            validIP = true;
                        }
                    }
                    else
                    {
                        // Remote aktiv
                        if (_mainoptions.WithRemote)
                        {
                            // Wenn es nicht die eigene IP
                            if (IPisOwnIP(testIP))
                            {
                                errorMessage = label_ConnectionHost_LocalHostError.Text;
                            }
                            else
                            {
                                validIP = true;
                            }
                        }
                        else
                        {
                            // A public IPv4 address without WithRemote gets the general host
                            // error.
                            errorMessage = label_ConnectionHost_Error.Text;
                        }
                    }
                }

                // IPv6 address
                if (testIP.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    // LocalSite/LocalLink Adresse
                    if (testIP.IsIPv6LinkLocal)
                    {
                        // Wenn es nicht die eigene IP
                        if (IPisOwnIP(testIP))
                        {
                            // Link-local IPv6 is handled like private IPv4; any other IPv6 address
                            // needs WithRemote.
                            errorMessage = label_ConnectionHost_LocalHostError.Text;
                        }
                        else
                        {
                            validIP = true;
                        }
                    }
                    else
                    {
                        // Remote aktiv
                        if (_mainoptions.WithRemote)
                        {
                            // Wenn es nicht die eigene IP
                            if (IPisOwnIP(testIP))
                            {
                                errorMessage = label_ConnectionHost_LocalHostError.Text;
                            }
                            else
                            {
                                validIP = true;
                            }
                        }
                        else
                        {
                            errorMessage = label_ConnectionHost_Error.Text;
                        }
                    }
                }
            }

            return validIP;
        }

        /// <summary>
        /// Runs when focus leaves the host box, and an empty box always passes. On failure, Cancel
        /// keeps focus in the box, and Accept stays disabled until Validated runs after a valid
        /// entry. button_Cancel has CausesValidation off, so the dialog can still be cancelled.
        /// </summary>
        private void TextBox_ConnectionHost_Validating(object sender, CancelEventArgs e)
        {
            // Confirm that the Entered Name is Valid
            string errmsg;
            if ((!string.IsNullOrEmpty(TextBox_ConnectionHost.Text)) && (!ValidEmailAddress(TextBox_ConnectionHost.Text, out errmsg)))
            {
                // Cancel the event and select the text to be corrected by the user.
                e.Cancel = true;
                TextBox_ConnectionHost.Select(0, TextBox_ConnectionHost.Text.Length);
                // Set the ErrorProvider error with the text to display.
                errorProvider1.SetError(TextBox_ConnectionHost, errmsg);

                // Die Änderungen noch nicht bestätigen bei falscher IP. Buttons deaktivieren zum beenden
                button_Accept.Enabled = false;

                // Each label is shown only when errmsg is its own text. LocalHostError is moved to
                // the Error label's Top, so whichever label shows appears in the same place.
                label_ConnectionHost_Error.Visible = errmsg == label_ConnectionHost_Error.Text;
                label_ConnectionHost_LocalHostError.Top = label_ConnectionHost_Error.Top;
                label_ConnectionHost_LocalHostError.Visible = errmsg == label_ConnectionHost_LocalHostError.Text;
            }
        }

        /// <summary>
        /// Runs only after Validating did not cancel. It clears the error icon and re-enables
        /// Accept.
        /// </summary>
        private void TextBox_ConnectionHost_Validated(object sender, EventArgs e)
        {
            errorProvider1.SetError(TextBox_ConnectionHost, "");
            button_Accept.Enabled = true;
            label_ConnectionHost_Error.Visible = false;
        }

        #region - RDPPopupList -

        /// <summary>
        /// Builds the clickable panel for one entry: 130×24, named after the entry, holding a label
        /// with the name. Selection is kept only in the panel's look, a Fixed3D border with
        /// ButtonHighlight background, which GetSelectedRDPPopupEntryItem and the remove handler
        /// search for.
        /// </summary>
        private void AddRDPPopupEntryClickDummy(RDPPopupEntry inItem)
        {
            // Generate a Dummy Panel Entry for RDP Popup list, for new entry and also for old entry
            var newPanel = new Panel
            {
                Width = 130,
                Height = 24,
                BorderStyle = BorderStyle.FixedSingle,
                Margin = new Padding(1),
                BackColor = SystemColors.ButtonFace,
                Name = inItem.Name
            };

            newPanel.Click += panelRDPPopupEntryClickDummyClick;

            // File name text label
            var fileNameLabel = new Label
            {
                AutoSize = true,
                Location = new System.Drawing.Point(3, 3),
                Text = inItem.Name
            };

            // Must also swallow the click
            fileNameLabel.Click += panelRDPPopupEntryClickDummyClick;
            // panelRDPPopupEntryClickDummyClick maps a click on this label to its parent panel, so
            // clicks on the text select the entry too.
            newPanel.Controls.Add(fileNameLabel);

            // Add the panel to the local panel
            flowLayoutPanel_RemoteControl.Controls.Add(newPanel);
        }

        /// <summary>
        /// Appends an entry made from the three input fields at the next end position, adds its
        /// panel and the helper entry, then clears the inputs. This method does no duplicate check
        /// of its own; it relies on the enable rules in textBox_RemoteControlName_TextChanged to
        /// avoid a name already in the list.
        /// </summary>
        private void AddRDPPopupListEntry()
        {
            // Deselects first, so no older panel still looks selected once the new one is added;
            // this also disables Remove.
            UnselectAllRDPPopupEntryClickDummys();

            // Create RemoteItem entry
            var rpetoadd = new RDPPopupEntry
            {
                Name = textBox_RemoteControlName.Text,
                CommandLine = textBox_RemoteControlCommandLine.Text,
                CommandArgs = comboBox_RemoteControlCommandArgs.Text,
                Visible = true,
                Position = RDPPopupEntryListInstance.GetNextPositionAtTheEndOfList()
            };

            // Generate Dummy
            AddRDPPopupEntryClickDummy(rpetoadd);

            // Add RemoteItem entry
            RDPPopupEntryListInstance.AddRDPPopupListEntry(rpetoadd);

            // Leere Eingabefelder
            ClearAllRDPPopupInputFields();
        }

        #endregion

        #region - Events -

        private void button_RemoteControlAdd_Click(object sender, EventArgs e)
        {
            AddRDPPopupListEntry();
        }

        /// <summary>
        /// Returns the Name of the first panel with the selected look, and that panel through
        /// outPanel. When none is selected, it returns an empty string and null.
        /// </summary>
        private string GetSelectedRDPPopupEntryItem(out Panel outPanel)
        {
            Panel selectedPanel = null;

            foreach (Control panelcontrol in flowLayoutPanel_RemoteControl.Controls)
            {
                var panel = panelcontrol as Panel;
                if ((panel != null) && (panel.BorderStyle == BorderStyle.Fixed3D) && (panel.BackColor == SystemColors.ButtonHighlight))
                {
                    selectedPanel = (Panel)panelcontrol;
                    break;
                }
            }
            outPanel = selectedPanel;
            if (outPanel != null) return outPanel.Name;
            return string.Empty;
        }

        // Externe vom Benutzer editierte Liste in die Hauptliste übertragen
        private void UpdateRDPPopupListEntry()
        {
            // Remove current selected panel
            Panel selectedPanel;
            // An update is a remove plus an append. The selected entry and its panel are dropped,
            // then AddRDPPopupListEntry builds a new entry from the fields, so the edited entry
            // takes a new position at the end of the list and its panel moves last. With nothing
            // selected, this is the same as Add.
            var selectedPanelName = GetSelectedRDPPopupEntryItem(out selectedPanel);

            if ((selectedPanel != null) && (!string.IsNullOrWhiteSpace(selectedPanelName)))
            {
                // Remove RemoteItem entry
                RDPPopupEntryListInstance.RDPPopupEntryList.Remove(selectedPanelName);

                // Remove Dummy Panel
                flowLayoutPanel_RemoteControl.Controls.Remove(selectedPanel);
                // Removing a control from its parent does not dispose it, so the panel and its
                // label are disposed here.
                selectedPanel.Dispose();
            }

            AddRDPPopupListEntry();
        }

        private void button_RemoteControlUpdate_Click(object sender, EventArgs e)
        {
            UpdateRDPPopupListEntry();
        }

        // Machbar für die eingegebenen Werte
        private void ClearAllRDPPopupInputFields()
        {
            // Clearing the three inputs raises their TextChanged handler, which disables Add and
            // Update because the name is now blank.
            textBox_RemoteControlName.Text = string.Empty;
            textBox_RemoteControlCommandLine.Text = string.Empty;
            comboBox_RemoteControlCommandArgs.Text = string.Empty;

            // Back to add mode: Add shown, Update hidden.
            button_RemoteControlAdd.Visible = true;
            button_RemoteControlUpdate.Visible = false;
        }

        /// <summary>
        /// Gives every panel the unselected look and disables Remove, since nothing is selected
        /// afterwards.
        /// </summary>
        private void UnselectAllRDPPopupEntryClickDummys()
        {
            foreach (var panelcontrol in flowLayoutPanel_RemoteControl.Controls)
            {
                var panel = panelcontrol as Panel;
                if (panel != null)
                {
                    panel.BorderStyle = BorderStyle.FixedSingle;
                    panel.BackColor = SystemColors.ButtonFace;
                }
            }
            button_RemoteControlRemove.Enabled = false;
        }

        /// <summary>
        /// Selects the clicked panel and loads its entry into the inputs, switching to edit mode.
        /// Setting the texts raises TextChanged, which enables Update because the name equals the
        /// selected panel's name. The explicit disable that follows keeps Update off until the user
        /// actually changes a field.
        /// </summary>
        private void panelRDPPopupEntryClickDummyClick(object sender, EventArgs e)
        {
            // Deactivate all items
            var label = sender as Label;
            if (label != null)
            {
                if (label.Parent is Panel)
                {
                    sender = label.Parent;
                }
            }
            var panel = sender as Panel;
            if (panel != null)
            {
                UnselectAllRDPPopupEntryClickDummys();

                // Activate current panel
                panel.BorderStyle = BorderStyle.Fixed3D;
                panel.BackColor = SystemColors.ButtonHighlight;
                button_RemoteControlRemove.Enabled = true;

                RDPPopupEntry rpe;
                // A panel whose name is not in the list, or an entry with a blank name, stays
                // selected but leaves the inputs and the mode unchanged.
                if (RDPPopupEntryListInstance.RDPPopupEntryList.TryGetValue(panel.Name, out rpe))
                {
                    if (!string.IsNullOrWhiteSpace(rpe.Name))
                    {
                        textBox_RemoteControlName.Text = rpe.Name;
                        textBox_RemoteControlCommandLine.Text = rpe.CommandLine;
                        comboBox_RemoteControlCommandArgs.Text = rpe.CommandArgs;

                        // Edit
                        button_RemoteControlUpdate.Enabled = false;
                        button_RemoteControlAdd.Visible = false;
                        button_RemoteControlUpdate.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the name box, the command line box and the arguments combo. Both buttons need
        /// a non-blank name and command line, and a name that is either not in the list yet or
        /// equal to the selected panel's name, so an entry can keep its own name when updated. For
        /// example, with entries A and B and A selected, typing B disables them and typing A
        /// enables them. Arguments may be blank here.
        /// </summary>
        private void textBox_RemoteControlName_TextChanged(object sender, EventArgs e)
        {
            Panel selectedPanel;
            var enableButton = !string.IsNullOrWhiteSpace(textBox_RemoteControlName.Text) &&
                               !string.IsNullOrWhiteSpace(textBox_RemoteControlCommandLine.Text) &&
                               (!RDPPopupEntryListInstance.IsNameAlreadyInsideList(textBox_RemoteControlName.Text) ||
                                (textBox_RemoteControlName.Text == GetSelectedRDPPopupEntryItem(out selectedPanel)));

            button_RemoteControlAdd.Enabled = enableButton;
            button_RemoteControlUpdate.Enabled = enableButton;
        }

        /// <summary>
        /// Enables or disables the tab's editing controls together with this check box, which is
        /// bound to RDPPopupIsVisible. Its button rule is stricter than the TextChanged one: the
        /// arguments must be non-blank too, and any name already in the list, including the
        /// selected entry's own, disables both buttons.
        /// </summary>
        private void checkBox_RemoteControl_CheckedChanged(object sender, EventArgs e)
        {
            // Steuerelemente auch sperren, wenn nicht aktiv
            flowLayoutPanel_RemoteControl.Enabled = checkBox_RemoteControl.Checked;
            label_RemoteControlName.Enabled = checkBox_RemoteControl.Checked;
            textBox_RemoteControlName.Enabled = checkBox_RemoteControl.Checked;
            textBox_RemoteControlCommandLine.Enabled = checkBox_RemoteControl.Checked;
            label_RemoteControlCommandLine.Enabled = checkBox_RemoteControl.Checked;
            button_RemoteControlCommandLine.Enabled = checkBox_RemoteControl.Checked;
            comboBox_RemoteControlCommandArgs.Enabled = checkBox_RemoteControl.Checked;
            label_RemoteControlCommandArgs.Enabled = checkBox_RemoteControl.Checked;

            var enableButton = checkBox_RemoteControl.Checked &&
                               !string.IsNullOrWhiteSpace(textBox_RemoteControlName.Text) &&
                               !string.IsNullOrWhiteSpace(textBox_RemoteControlCommandLine.Text) &&
                               !string.IsNullOrWhiteSpace(comboBox_RemoteControlCommandArgs.Text) &&
                               !RDPPopupEntryListInstance.IsNameAlreadyInsideList(textBox_RemoteControlName.Text);

            button_RemoteControlAdd.Enabled = enableButton;
            button_RemoteControlUpdate.Enabled = enableButton;
        }

        /// <summary>
        /// The list background is white while editable and ButtonFace while locked, matching the
        /// designer's initial ButtonFace.
        /// </summary>
        private void flowLayoutPanel_RemoteControl_EnabledChanged(object sender, EventArgs e)
        {
            // Select white as disabled/enabled background color
            if (flowLayoutPanel_RemoteControl.Enabled)
            {
                flowLayoutPanel_RemoteControl.BackColor = Color.White;
            }
            else
            {
                flowLayoutPanel_RemoteControl.BackColor = SystemColors.ButtonFace;
            }
        }

        /// <summary>
        /// MouseClick reaches this panel only for clicks on its empty area, since the entry panels
        /// and their labels take their own clicks. It cancels any selection and returns to add
        /// mode.
        /// </summary>
        private void flowLayoutPanel_RemoteControl_MouseClick(object sender, MouseEventArgs e)
        {
            UnselectAllRDPPopupEntryClickDummys();
            ClearAllRDPPopupInputFields();
        }

        /// <summary>
        /// Finds the selected panel by the same look test as GetSelectedRDPPopupEntryItem, drops it
        /// from the list by name and from the panel, then returns to add mode.
        /// </summary>
        private void button_RemoteControlRemove_Click(object sender, EventArgs e)
        {
            Panel selectedPanel = null;
            foreach (var panelcontrol in flowLayoutPanel_RemoteControl.Controls)
            {
                var panel = panelcontrol as Panel;
                if ((panel != null) && (panel.BorderStyle == BorderStyle.Fixed3D) && (panel.BackColor == SystemColors.ButtonHighlight))
                {
                    selectedPanel = panel;
                    break;
                }
            }
            if (selectedPanel != null)
            {
                // Remove RemoteItem entry
                RDPPopupEntryListInstance.RDPPopupEntryList.Remove(selectedPanel.Name);

                // Remove Dummy Panel
                flowLayoutPanel_RemoteControl.Controls.Remove(selectedPanel);
                selectedPanel.Dispose();
            }

            ClearAllRDPPopupInputFields();
            button_RemoteControlRemove.Enabled = false;
        }

        /// <summary>
        /// Fills only the command line box with the chosen file path; the arguments are entered
        /// separately.
        /// </summary>
        private void button_RemoteControlCommandLine_Click(object sender, EventArgs e)
        {
            if (openFileDialog_CommandLine.ShowDialog() == DialogResult.OK)
            {
                textBox_RemoteControlCommandLine.Text = openFileDialog_CommandLine.FileName;
            }
        }

        /// <summary>
        /// Ask if leaving tabpage or closing settings
        /// </summary>
        /// <returns>True if OK, False if continue editing</returns>
        private bool RDPPopupEntriesAreDone()
        {
            // Called from Accept and from Deselecting. During Deselecting, SelectedTab is still
            // the tab being left, so the check applies when leaving the remote-control tab; on any
            // other tab it returns true at once.
            if (tabControl_Options.SelectedTab == tabPage_RemoteControl)
            {
                // Is something in edit mode
                if (((!string.IsNullOrWhiteSpace(textBox_RemoteControlName.Text)) || (!string.IsNullOrWhiteSpace(textBox_RemoteControlCommandLine.Text))))
                {
                    // Valid input means the visible Add or Update button is enabled. Then Yes
                    // saves the entry with that button's action, No discards it, and Cancel stays.
                    // Invalid input gets a Yes/No question instead, where Yes discards and No
                    // stays.
                    if ((button_RemoteControlAdd.Visible && (button_RemoteControlAdd.Enabled)) ||
                        (button_RemoteControlUpdate.Visible && (button_RemoteControlUpdate.Enabled)))
                    {
                        // The resource texts carry a literal backslash-n sequence, which is
                        // replaced by a real line break before display.
                        var result1 = MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("RequestUnsavedOptionsText").Replace(@"\n", Environment.NewLine),
                                                      HDMasterMainForm.TranslatedResources.GetString("RequestUnsavedOptionsCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                        // Closing rejected, let user edit options
                        switch (result1)
                        {
                            case DialogResult.Cancel:
                                return false;

                            case DialogResult.No:
                                UnselectAllRDPPopupEntryClickDummys();
                                ClearAllRDPPopupInputFields();
                                return true;

                            case DialogResult.Yes:
                                if (button_RemoteControlAdd.Visible)
                                {
                                    AddRDPPopupListEntry();
                                }
                                else
                                {
                                    UpdateRDPPopupListEntry();
                                }
                                return true;
                        }
                        // Any result outside the three handled ones is treated as staying to edit.
                        return false;
                    }

                    // Inputs are invalid
                    var result2 = MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("RequestIncompleteOptionsText").Replace(@"\n", Environment.NewLine),
                                                  HDMasterMainForm.TranslatedResources.GetString("RequestIncompleteOptionsCaption"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result2 == DialogResult.Yes) {
                        UnselectAllRDPPopupEntryClickDummys();
                        ClearAllRDPPopupInputFields();                                             
                        return true;
                    }
                    // Closing rejected, let user edit options
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true when the dialog may close: the folder is unchanged, or the user answered
        /// No. It returns false to stay open after the marker-file error, after Cancel, and after
        /// Yes, where the move is started and the dialog is later closed from
        /// SetHDGUARDdeployFolderMoveProgress. Answering No closes without moving and without
        /// storing the new folder, since only a finished clean move assigns
        /// HDGUARDdeployPackagesFolder in this class.
        /// </summary>
        private bool HDGUARDdeployFilesDoNotNeedToBeMoved()
        {
            var oldfolder = _mainoptions.HDGUARDdeployPackagesFolder;
            var newfolder = string.Empty;

            if (radioButton_deployfolder_master.Checked)
            {
                newfolder = Path.Combine(Application.StartupPath, @"PackageManager");
            }
            else
            {
                newfolder = textBox_deployfolder_path.Text;
            }

            // The trailing separator makes a browsed path and the default path compare in the same
            // form as the stored folder, which itself is compared as it is.
            if (!newfolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                newfolder = newfolder + Path.DirectorySeparatorChar;
            }

            // For example, a stored C:\App\PackageManager\ with master selected gives
            // C:\App\PackageManager\ again, which is equal ignoring case, so nothing is asked.
            if (string.Compare(newfolder, oldfolder, true) != 0)
            {
                // The message texts come from HDMShare's DLLTextResourceFile; the \x and \y
                // sequences in them are replaced by the quoted old and new folder.
                var dll = System.Reflection.Assembly.Load("HDMShare");
                var rm = new ResourceManager("HDMShare.DLLTextResourceFile", dll);

                // Check if new folder matches prerequisites for HDGUARD deployment packages
                if (File.Exists(Path.Combine(newfolder, "tallavia.db")))
                {
                    // Target folder has already a tallavia.db
                    // which means it is probably a HDGUARD deployment packages folder
                    // do not allow to use it to avoid user mistakes
                    MessageBox.Show(rm.GetString("ErrorMoveHDGUARDdeployDirectoryText").Replace(@"\n", Environment.NewLine).Replace(@"\y", "\"" + newfolder + "\""),
                                    rm.GetString("RequestMoveHDGUARDdeployDirectoryCaption"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                var result1 = MessageBox.Show(rm.GetString("RequestMoveHDGUARDdeployDirectoryText").Replace(@"\n", Environment.NewLine).Replace(@"\x", "\"" + oldfolder + "\"").Replace(@"\y", "\"" + newfolder + "\""),
                                                            rm.GetString("RequestMoveHDGUARDdeployDirectoryCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                // Closing rejected, let user edit options
                switch (result1)
                {
                    case DialogResult.Cancel:
                        return false;

                    case DialogResult.No:
                        return true;

                    // Locks the tabs and both buttons and shows the move panel before the thread
                    // starts, so the first callbacks find the UI already in move state.
                    case DialogResult.Yes:
                        tabControl_Options.Enabled = false;
                        panel_deployFolder_Move.Show();
                        button_Accept.Enabled = false;
                        button_Cancel.Enabled = false;

                        // From here on, FormClosing cancels every close until a callback sets the
                        // flag back.
                        _cancloseoptions = false;
                        // Wait for completion
                        new ClassCopyHDGUARDdeployFolder(oldfolder, newfolder, _globalHDGUARDdeployFolderSize, SetHDGUARDdeployFolderMoveProgress, SetHDGUARDdeployFolderMoveError);
                        // False keeps the dialog open; the successful end of the move sets
                        // DialogResult itself.
                        return false;
                }
            }
            return true;
        }

        // Accept the Options
        private void button_Accept_Click(object sender, EventArgs e)
        {
            // The popup check runs first. The folder question is asked only once no popup edit is
            // pending, and OK is set only when both checks allow closing.
            if (RDPPopupEntriesAreDone())
            {
                if (HDGUARDdeployFilesDoNotNeedToBeMoved())
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }

        private void tabControl_Options_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }

        /// <summary>
        /// Cancelling the event keeps the user on the remote-control tab when an edit is pending
        /// and they chose to stay.
        /// </summary>
        private void tabControl_Options_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Wechsel verbieten, wenn nicht geschlossen werden kann
            if (!RDPPopupEntriesAreDone())
            {
                e.Cancel = true;
            }
        }

        #endregion - Events -

        #endregion - RDPPopupList -

        /// <summary>
        /// Wired only to the Local button but reads Remote. Remote already holds its new state when
        /// Local's event fires, because checking either button unchecks the other before the
        /// checked button's event runs. The host and port fields are editable only in remote mode.
        /// </summary>
        private void radioButton_CentralServiceLocal_CheckedChanged(object sender, EventArgs e)
        {
            label_ConnectionHost.Enabled = radioButton_CentralServiceRemote.Checked;
            label_ConnectionPort.Enabled = radioButton_CentralServiceRemote.Checked;
            TextBox_ConnectionHost.Enabled = radioButton_CentralServiceRemote.Checked;
            TextBox_ConnectionPort.Enabled = radioButton_CentralServiceRemote.Checked;
        }

        /// <summary>
        /// Wired to both folder buttons; the path box and the browse button are enabled only for
        /// custom.
        /// </summary>
        private void radioButton_deployfolder_master_CheckedChanged(object sender, EventArgs e)
        {
            textBox_deployfolder_path.Enabled = radioButton_deployfolder_custom.Checked;
            button_deployfolder_browse.Enabled = radioButton_deployfolder_custom.Checked;
        }

        /// <summary>
        /// Forwards each WebClient progress percentage to the FileCopyProgress subscribers, and
        /// does nothing when there are none.
        /// </summary>
        private static void DownloadProgress(object sender, DownloadProgressChangedEventArgs e)
        {
            if (FileCopyProgress != null)
            {
                FileCopyProgress(e.ProgressPercentage);
            }
        }

        #region - Copy HDGUARD deployment folder -

        /// <summary>
        /// These public delegates are the callback types the two worker classes accept. The form's
        /// Set... methods match them, and the workers call them on their own threads.
        /// </summary>
        public delegate void ShowCopyHDGUARDdeployFolderErrorDelegate(string outErrorMsg);

        public delegate void ShowCopyHDGUARDdeployFolderProgressDelegate(int inProgressInPercent, bool inFinished, string inHDGdplFolderPath);

        public delegate void ShowHDGUARDdeployFolderSizeDelegate(long inFolderSize);

        /// <summary>
        /// Progress callback of the move, called with inFinished false after each file and once
        /// with true and the target folder at the end. Off the UI thread it re-enters through
        /// Invoke, which blocks the worker. Error and progress calls therefore reach the UI in the
        /// order the worker made them, which lets the final call decide success by whether
        /// label_deployFolder_MoveError was made visible.
        /// </summary>
        private void SetHDGUARDdeployFolderMoveProgress(int inProgressInPercent, bool inFinished, string inHDGdplFolderPath)
        {
            // Try to call back on correct thread
            if ((progressBar_deployFolder_MoveProgress != null) && (!progressBar_deployFolder_MoveProgress.IsDisposed))
            {
                if (progressBar_deployFolder_MoveProgress.InvokeRequired)
                {
                    var name = new SetHDGUARDdeployFolderMoveProgressDelegate(SetHDGUARDdeployFolderMoveProgress);
                    Invoke(name, new object[] { inProgressInPercent, inFinished, inHDGdplFolderPath });
                    return;
                }

                // Call the method
                progressBar_deployFolder_MoveProgress.Value = inProgressInPercent;
                // Read by SetHDGUARDdeployFolderMoveError to decide whether Cancel may be
                // re-enabled.
                _moveinprogress = !inFinished;
                if (!inFinished)
                {
                    // Files are still being moved, so an error on the first file does not leave
                    // Cancel usable.
                    _cancloseoptions = false;
                    button_Cancel.Enabled = false;
                }
                // Visible reads true only while the label, the move panel and the form are all
                // shown, which holds during a move. In this branch, Accept and the tabs stay
                // disabled and the panel stays up, so Cancel is the only way out.
                if (inFinished && label_deployFolder_MoveError.Visible)
                {
                    // Files that were not moved are still in the old folder, so it stays stored;
                    // the error stays shown and Cancel closes the dialog.
                    _cancloseoptions = true;
                    button_Cancel.Enabled = true;
                }
                else if (inFinished)
                {
                    panel_deployFolder_Move.Hide();
                    tabControl_Options.Enabled = true;

                    // The new folder is stored and flushed only here, after a move with no
                    // reported errors.
                    _mainoptions.HDGUARDdeployPackagesFolder = inHDGdplFolderPath;
                    _mainoptions.FlushOptions();
                    // Set before DialogResult is assigned, because assigning it closes the modal
                    // dialog, and FormClosing would otherwise cancel that close.
                    _cancloseoptions = true;

                    button_Cancel.Enabled = true;
                    button_Accept.Enabled = true;

                    var dll = System.Reflection.Assembly.Load("HDMShare");
                    var rm = new ResourceManager("HDMShare.DLLTextResourceFile", dll);
                    MessageBox.Show(rm.GetString("MessageMoveHDGUARDdeployDirectoryText").Replace(@"\n", Environment.NewLine).Replace(@"\x", "\"" + inHDGdplFolderPath + "\""),
                                rm.GetString("RequestMoveHDGUARDdeployDirectoryCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Yes gives the caller a result distinct from the OK that Accept sets.
                    DialogResult = DialogResult.Yes;
                }
            }
        }

        /// <summary>
        /// Error callback of the move, which may come many times, once per failing file or folder.
        /// Each call replaces the shown text, so only the last message stays visible.
        /// </summary>
        private void SetHDGUARDdeployFolderMoveError(string inErrroMsg)
        {
            // Try to call back on correct thread
            if ((label_deployFolder_MoveError != null) && (!label_deployFolder_MoveError.IsDisposed))
            {
                // The label is hidden until now and may have no handle, so the form tells the thread.
                if (InvokeRequired)
                {
                    var name = new SetHDGUARDdeployFolderMoveErrorDelegate(SetHDGUARDdeployFolderMoveError);
                    Invoke(name, new object[] { inErrroMsg });
                    return;
                }

                // Call the method
                label_deployFolder_MoveError.Text = inErrroMsg;
                label_deployFolder_MoveWait.Visible = false;
                label_deployFolder_MoveError.Visible = true;

                // Only Cancel is re-enabled here, and only while no files are being moved. Accept
                // and the tabs come back only through the finished progress callback.
                if (!_moveinprogress)
                {
                    _cancloseoptions = true;
                    button_Cancel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Sums the size of the configured deploy packages folder on a thread started by the
        /// constructor, and passes the result to the callback once. The form keeps no reference to
        /// the instance; the running thread holds it.
        /// </summary>
        internal class ClassCheckHDGUARDdeployFolderSize
        {
            private readonly Options tempoptions;
            private readonly ShowHDGUARDdeployFolderSizeDelegate tempcallback;

            internal ClassCheckHDGUARDdeployFolderSize(Options inOptions, ShowHDGUARDdeployFolderSizeDelegate inCallback)
            {
                tempoptions = inOptions;
                tempcallback = inCallback;
                // A new Thread is a foreground thread by default, so the process does not end
                // while a large folder is still being summed.
                new Thread(DoCheck) { Name = "GetHdgdplSizeThread" }.Start();
            }

            /// <summary>
            /// Recursive sum of every file length below d. An exception from GetFiles or
            /// GetDirectories at any depth propagates to DoCheck, which then reports 0 for the
            /// whole folder.
            /// </summary>
            private static long DirSize(DirectoryInfo d)
            {
                long size = 0;

                // Add file sizes.
                FileInfo[] fis = d.GetFiles();
                foreach (var fi in fis)
                {
                    size += fi.Length;
                }

                // Add subdirectory sizes.
                var dis = d.GetDirectories();
                foreach (var di in dis)
                {
                    size += DirSize(di);
                }
                return size;
            }

            /// <summary>
            /// A blank or missing folder reports 0, the same value as a failed scan.
            /// </summary>
            private void DoCheck()
            {
                var gesamtOrdnerGroesse = 0L;

                // Wenn die Ordnerangabe (a folder not created yet holds nothing)
                if (!string.IsNullOrWhiteSpace(tempoptions.HDGUARDdeployPackagesFolder) && Directory.Exists(tempoptions.HDGUARDdeployPackagesFolder))
                {
                    try
                    {
                        gesamtOrdnerGroesse = DirSize(new System.IO.DirectoryInfo(tempoptions.HDGUARDdeployPackagesFolder));
                    }
                    catch (Exception)
                    {
                        gesamtOrdnerGroesse = 0L;
                    }
                }

                if (tempcallback != null)
                {
                    tempcallback(gesamtOrdnerGroesse);
                }
            }
        }

        /// <summary>
        /// Moves every file from the old deploy folder tree into the new one on a worker thread,
        /// keeping the subfolder structure. Files are moved one by one rather than whole folders,
        /// and the emptied source folders are left in place. Errors do not stop the move: each goes
        /// to the error callback, and the final progress call still comes whenever the start checks
        /// in DoCopy passed.
        /// </summary>
        internal class ClassCopyHDGUARDdeployFolder
        {
            private readonly string _sourcefolder;
            private readonly string _targetfolder;
            /// <summary>
            /// Total bytes measured before the move, used as the 100% mark; a value of 0 keeps
            /// every reported percentage at 0.
            /// </summary>
            private readonly long _hdgdplfoldersize;
            /// <summary>
            /// Bytes counted so far across all recursion levels; only the worker thread touches it.
            /// </summary>
            private long _hdgdplfolderprogress;
            private readonly ShowCopyHDGUARDdeployFolderProgressDelegate _progresscallback;
            private readonly ShowCopyHDGUARDdeployFolderErrorDelegate _errorcallback;

            internal ClassCopyHDGUARDdeployFolder(string inSourceFolder, string inTargetFolder, long inHDGUARDdeployFolderSize, ShowCopyHDGUARDdeployFolderProgressDelegate inProgressCallback, ShowCopyHDGUARDdeployFolderErrorDelegate inErrorCallback)
            {
                _sourcefolder = inSourceFolder;
                _targetfolder = inTargetFolder;
                _progresscallback = inProgressCallback;
                _errorcallback = inErrorCallback;
                _hdgdplfoldersize = inHDGUARDdeployFolderSize;

                // Also a foreground thread, so the process stays alive until the move has ended.
                new Thread(DoCopy) { Name = "MoveHDGdplFolderThread" }.Start();
            }

            /// <summary>
            /// Moves the files of one folder, then recurses into each subfolder with a matching
            /// target path. Failing to list the files reports the error and skips the whole folder,
            /// subfolders included; failing to list the subfolders skips only them.
            /// </summary>
            private void MoveCompleteFolder(DirectoryInfo insourcefolder, DirectoryInfo intargetfolder)
            {
                FileInfo[] files;
                try
                {
                    files = insourcefolder.GetFiles();
                }
                catch (Exception ex)
                {
                    if (_errorcallback != null)
                    {
                        _errorcallback(ex.Message);
                    }
                    return;
                }

                foreach (var subItem in files)
                {
                    try
                    {
                        // The target folder is created inside the loop, so a source folder without
                        // files gets no counterpart unless a deeper folder with files creates it
                        // through CreateDirectory.
                        if (!Directory.Exists(intargetfolder.FullName)) Directory.CreateDirectory(intargetfolder.FullName);
                    }
                    // ReSharper disable once EmptyGeneralCatchClause
                    catch { }

                    // File.Move refuses an existing destination, so a file of the same name in the
                    // target is deleted first. If that delete fails, the move below fails as well,
                    // and both errors are reported.
                    var destinationPath = Path.Combine(intargetfolder.FullName, subItem.Name);
                    // Delete destination file if it exists
                    if (File.Exists(destinationPath))
                    {
                        try
                        {
                            File.Delete(destinationPath);
                        }
                        catch (Exception ex)
                        {
                            if (_errorcallback != null)
                            {
                                _errorcallback(ex.Message);
                            }
                        }
                    }

                    // Move file to target destination
                    try
                    {
                        File.Move(subItem.FullName, destinationPath);
                    }
                    catch (Exception ex)
                    {
                        if (_errorcallback != null)
                        {
                            _errorcallback(ex.Message);
                        }
                    }
                    
                    // Counted whether or not the move succeeded, so progress still reaches the end
                    // when files fail.
                    _hdgdplfolderprogress += subItem.Length;

                    // Percentage of bytes done, rounded half away from zero and capped at 100,
                    // because the total was measured earlier and files may have grown since. For
                    // example, a total of 2,000,000 bytes with 500,000 done gives 500000 / 20000 =
                    // 25.
                    var progressval = _hdgdplfoldersize > 0
                        ? Math.Min(100, Convert.ToInt32(Math.Round(_hdgdplfolderprogress / (_hdgdplfoldersize / 100d), MidpointRounding.AwayFromZero)))
                        : 0;

                    _progresscallback(progressval, false, string.Empty);
                }

                // Copy sub folders recursively to target folder
                DirectoryInfo[] subDirs;
                try
                {
                    subDirs = insourcefolder.GetDirectories();
                }
                catch (Exception ex)
                {
                    if (_errorcallback != null)
                    {
                        _errorcallback(ex.Message);
                    }
                    return;
                }

                // For example, moving C:\Pkg\ to C:\Pkg\New\ meets the subfolder C:\Pkg\New, which
                // equals the target once trailing separators are trimmed and is skipped. Otherwise
                // the files just moved into it would be moved again into a deeper copy of itself.
                foreach (var subDir in subDirs)
                {
                    // A target inside the source folder is not moved into itself.
                    if (string.Compare(subDir.FullName.TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(_targetfolder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        continue;
                    }
                    MoveCompleteFolder(subDir, new DirectoryInfo(Path.Combine(intargetfolder.FullName, subDir.Name)));
                }
            }

            /// <summary>
            /// Checks the inputs in order and creates the target folder. The first failure goes to
            /// the error callback and no progress call follows, so the dialog keeps Accept and the
            /// tabs disabled, with only Cancel available.
            /// </summary>
            private void DoCopy()
            {
                var errorMsg = string.Empty;

                if (string.IsNullOrWhiteSpace(_sourcefolder))
                {
                    errorMsg = @"Error: Source folder must not be empty!";
                }
                else if (string.IsNullOrWhiteSpace(_targetfolder))
                {
                    errorMsg = @"Error: Target folder must not be empty!";
                }
                else if (!Directory.Exists(_sourcefolder))
                {
                    errorMsg = @"Error source folder not found!";
                }
                else
                {
                    try
                    {
                        if (!Directory.Exists(_targetfolder))
                            Directory.CreateDirectory(_targetfolder);
                    }
                    catch (Exception ex)
                    {
                        errorMsg = ex.Message;
                    }
                }

                if (!string.IsNullOrWhiteSpace(errorMsg))
                {
                    if (_errorcallback != null)
                    {
                        _errorcallback(errorMsg);
                    }
                }
                else
                {
                    MoveCompleteFolder(new DirectoryInfo(_sourcefolder), new DirectoryInfo(_targetfolder));

                    // Reached whenever validation passed, also when single files reported errors
                    // through the error callback; the window takes the target folder as the new
                    // package folder only when none did.
                    _progresscallback(100, true, _targetfolder);
                }
            }
        }

        #endregion - Copy HDGUARD deployment folder -

        /// <summary>
        /// Opens the folder browser at the stored folder and writes the choice with a trailing
        /// separator, so the later comparison sees it in the same form as the default path.
        /// </summary>
        private void button_deployfolder_browse_Click(object sender, EventArgs e)
        {
            folderBrowserDialog_HDGdpl.SelectedPath = _mainoptions.HDGUARDdeployPackagesFolder;

            if (folderBrowserDialog_HDGdpl.ShowDialog() == DialogResult.OK)
            {
                textBox_deployfolder_path.Text = folderBrowserDialog_HDGdpl.SelectedPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folderBrowserDialog_HDGdpl.SelectedPath : folderBrowserDialog_HDGdpl.SelectedPath + Path.DirectorySeparatorChar;
            }
        }

        /// <summary>
        /// Cancels any close while _cancloseoptions is false, whatever its source, including an
        /// assigned DialogResult.
        /// </summary>
        private void Form_HDGUARDmasterOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = !_cancloseoptions;
        }
    }
}
