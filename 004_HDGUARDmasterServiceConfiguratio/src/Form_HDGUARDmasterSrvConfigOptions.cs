/*
 * Shows an options dialog for HTTP proxy settings and for where the deploy package folder lives,
 * and moves that folder's files on a worker thread when the folder changes. On load, a second
 * worker thread adds up the current folder's size. It hands the total back through
 * SetHDGUARDdeployFoldersizeValue, which keeps it as the base for move progress. Accept compares
 * the stored folder with the chosen one; if the user agrees to move, ClassCopyHDGUARDdeployFolder
 * reports progress and errors through delegates that return to the UI thread via Invoke. The
 * _cancloseoptions flag blocks closing while a move runs, and a finished move saves the new folder
 * into the shared Options and closes the dialog with DialogResult.Yes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using HDMShare;


namespace HDGUARDmaster_Service_Configuration
{
    public partial class Form_HDGUARDmasterSrvConfigOptions : Form
    {
        #region Variablendefinition

        /// <summary>
        /// Shared options object read by the load, browse and accept handlers and by the size
        /// thread; a finished move writes the new folder back into it and flushes it.
        /// </summary>
        private readonly Options _mainoptions;

        /// <summary>
        /// Byte total of the current deploy folder as reported by the size thread; it stays 0 until
        /// that thread has called back, and it is passed to the copy thread as the 100 percent
        /// mark.
        /// </summary>
        private long _globalHDGUARDdeployFolderSize;

        /// <summary>
        /// Cleared when a move starts and set again when the move finishes or fails; FormClosing
        /// cancels every close attempt while it is false.
        /// </summary>
        private bool _cancloseoptions = true;

        #endregion Variablendefinition

        #region allgemeine Funktionen

        /// <summary>
        /// Leaves _mainoptions unset, while Load and the button handlers dereference it.
        /// </summary>
        public Form_HDGUARDmasterSrvConfigOptions()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dialog works on the caller's Options instance directly, so saved changes are visible
        /// to the caller after the dialog closes.
        /// </summary>
        public Form_HDGUARDmasterSrvConfigOptions(Options inOptions)
        {
            _mainoptions = inOptions;

            InitializeComponent();
        }

        /// <summary>
        /// Called on the size thread, so it stores the value first and then updates the label,
        /// marshalling the call back to the UI thread when needed; the stored size is kept even if
        /// the label is already disposed.
        /// </summary>
        private void SetHDGUARDdeployFoldersizeValue(long inFolderSize)
        {
            _globalHDGUARDdeployFolderSize = inFolderSize;

            if ((label_deployFolder_SizeValue != null) && (!label_deployFolder_SizeValue.IsDisposed))
            {
                if (label_deployFolder_SizeValue.InvokeRequired)
                {
                    SetHDGUARDdeployFoldersizeValueDelegate d = SetHDGUARDdeployFoldersizeValue;
                    // Invoke blocks the size thread until the UI thread has run this method again,
                    // and on that second pass InvokeRequired is false.
                    Invoke(d, inFolderSize);
                }
                else
                {
                    label_deployFolder_SizeValue.Text = SWAPSizes.FormatDiskSize(inFolderSize);
                }
            }
        }

        #region Schließen verhindern wenn Kopiervorgang läuft

        /// <summary>
        /// While a move is running, _cancloseoptions is false, which cancels closing by the title
        /// bar, Escape or an assigned DialogResult.
        /// </summary>
        private void Form_HDGUARDmasterSrvConfigOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = (!_cancloseoptions);
        }

        #endregion Schließen verhindern wenn Kopiervorgang läuft

        #endregion allgemeine Funktionen

        #region Fenster- und Controlevents

        #region Auswahl HDGUARDdploy-Ordner

        private void button_deployfolder_browse_Click(object sender, EventArgs e)
        {
            // Opens the browser at the currently stored folder rather than the text box value.
            folderBrowserDialog_HDGdpl.SelectedPath = _mainoptions.HDGUARDdeployServicePackagesFolder;

            if (folderBrowserDialog_HDGdpl.ShowDialog() == DialogResult.OK)
            {
                // Appends a directory separator when it is missing, so the path matches the
                // trailing-separator form that the accept check compares against.
                textBox_deployfolder_path.Text = !folderBrowserDialog_HDGdpl.SelectedPath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? folderBrowserDialog_HDGdpl.SelectedPath + Path.DirectorySeparatorChar : folderBrowserDialog_HDGdpl.SelectedPath;
            }
        }

        #endregion Auswahl HDGUARDdploy-Ordner

        #region Radiobutton Proxy

        /// <summary>
        /// Reads radioButton_Proxy.Checked rather than the sender, so the result is the same
        /// whichever proxy radio button fires it; credential fields need both the proxy choice and
        /// the password checkbox.
        /// </summary>
        private void radioButton_NoProxy_CheckedChanged(object sender, EventArgs e)
        {
            label_HTTPProxy.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyServer.Enabled = radioButton_Proxy.Checked;
            label_HTTPProxyPort.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyPort.Enabled = radioButton_Proxy.Checked;
            checkBox_HTTPProxyNeedPWD.Enabled = radioButton_Proxy.Checked;
            textBox_HTTPProxyUserName.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
            textBox_HTTPProxyPWD.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
            label_HTTPProxyUsername.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
            label_HTTPProxyPWD.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
        }

        #endregion Radiobutton Proxy

        #region Proxy benötigt Username und Passwort

        /// <summary>
        /// Applies the same two-condition rule as the proxy radio handler, so the credential fields
        /// stay disabled whenever no proxy is selected, even if the checkbox is ticked.
        /// </summary>
        private void checkBox_HTTPProxyNeedPWD_CheckedChanged(object sender, EventArgs e)
        {
            textBox_HTTPProxyUserName.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
            textBox_HTTPProxyPWD.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
            label_HTTPProxyUsername.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
            label_HTTPProxyPWD.Enabled = (checkBox_HTTPProxyNeedPWD.Checked && radioButton_Proxy.Checked);
        }

        #endregion Proxy benötigt Username und Passwort

        #region Einschränken ob der HDGUARDdeploy-Pfand editiert werden kann.

        /// <summary>
        /// The path box and browse button can only be edited when the custom folder option is
        /// selected; the default choice uses a fixed path built in the accept check.
        /// </summary>
        private void radioButton_deployfolder_master_CheckedChanged(object sender, EventArgs e)
        {
            textBox_deployfolder_path.Enabled = radioButton_deployfolder_custom.Checked;
            button_deployfolder_browse.Enabled = radioButton_deployfolder_custom.Checked;
        }

        #endregion Einschränken ob der HDGUARDdeploy-Pfand editiert werden kann.

        #region HDGUARDdeploy-Ordner Kopieren mit Progressanzeige und Fehlermeldung

        /// <summary>
        /// Runs on the copy thread and switches to the UI thread before touching controls; it only
        /// re-enables closing and the Cancel button, leaving the tab control and Accept disabled.
        /// </summary>
        private void SetHDGUARDdeployFolderMoveError(string inErrroMsg)
        {
            if ((label_deployFolder_MoveError != null) && (!label_deployFolder_MoveError.IsDisposed))
            {
                // The label is hidden until now and may have no handle, so the form tells the thread.
                if (InvokeRequired)
                {
                    SetHDGUARDdeployFolderMoveErrorDelegate d = SetHDGUARDdeployFolderMoveError;
                    Invoke(d, inErrroMsg);
                }
                else
                {
                    label_deployFolder_MoveError.Text = inErrroMsg;
                    label_deployFolder_MoveWait.Visible = false;
                    label_deployFolder_MoveError.Visible = true;
                    _cancloseoptions = true;
                    button_Cancel.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Runs on the copy thread for each moved file and once more at the end; Invoke makes the
        /// worker wait until the UI update is done.
        /// </summary>
        private void SetHDGUARDdeployFolderMoveProgress(int inProgressInPercent, bool inFinished, string inHDGdplFolderPath)
        {
            if ((progressBar_deployFolder_MoveProgress != null) && (!progressBar_deployFolder_MoveProgress.IsDisposed))
            {
                if (progressBar_deployFolder_MoveProgress.InvokeRequired)
                {
                    SetHDGUARDdeployFolderMoveProgressDelegate d = SetHDGUARDdeployFolderMoveProgress;
                    Invoke(d, inProgressInPercent, inFinished, inHDGdplFolderPath);
                }
                else
                {
                    // The copy thread caps values at 100, so the value stays within the bar's
                    // default range.
                    progressBar_deployFolder_MoveProgress.Value = inProgressInPercent;
                    if (inFinished)
                    {
                        panel_deployFolder_Move.Hide();
                        tabControl_Options.Enabled = true;
                        _mainoptions.HDGUARDdeployServicePackagesFolder = inHDGdplFolderPath;
                        _mainoptions.FlushOptions();
                        // Closing has to be re-allowed before DialogResult is set below, or
                        // FormClosing would cancel the close that the assignment triggers.
                        _cancloseoptions = true;
                        button_Cancel.Enabled = true;
                        button_Accept.Enabled = true;

                        var asm = Assembly.Load("HDMShare");
                        var rm = new ResourceManager("HDMShare.DLLTextResourceFile", asm);
                        // The resource text contains literal \n and \x markers; \n becomes a line
                        // break and \x becomes the new folder in quotes.
                        MessageBox.Show(rm.GetString("MessageMoveHDGUARDdeployDirectoryText").Replace("\\n", Environment.NewLine.ToString(CultureInfo.InvariantCulture)).Replace("\\x", "\"" + inHDGdplFolderPath + "\""), rm.GetString("RequestMoveHDGUARDdeployDirectoryCaption"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        // Setting DialogResult on a modal dialog closes it; Yes tells the caller
                        // that the folder was moved and saved, unlike OK from a plain accept.
                        DialogResult = DialogResult.Yes;
                    }
                }
            }
        }

        /// <summary>
        /// Starts its worker thread from the constructor, so creating an instance starts the move
        /// and nothing needs to keep a reference to it.
        /// </summary>
        internal class ClassCopyHDGUARDdeployFolder
        {
            private readonly string _sourcefolder;
            private readonly string _targetfolder;
            private readonly long _hdgdplfoldersize;
            /// <summary>
            /// Running byte count of files moved so far; divided by _hdgdplfoldersize, it gives the
            /// percent sent to the progress callback.
            /// </summary>
            private long _hdgdplfolderprogress;
            /// <summary>
            /// Set at the first failed delete or move; later calls to MoveCompleteFolder then do
            /// nothing, and the final success callback is skipped.
            /// </summary>
            private bool _moveerror;
            private readonly ShowCopyHDGUARDdeployFolderProgressDelegate _progresscallback;
            private readonly ShowCopyHDGUARDdeployFolderErrorDelegate _errorcallback;

            internal ClassCopyHDGUARDdeployFolder(string inSourceFolder, string inTargetFolder, long inHDGUARDdeployFolderSize, ShowCopyHDGUARDdeployFolderProgressDelegate inProgressCallback, ShowCopyHDGUARDdeployFolderErrorDelegate inErrorCallback)
            {
                _sourcefolder = inSourceFolder;
                _targetfolder = inTargetFolder;
                _progresscallback = inProgressCallback;
                _errorcallback = inErrorCallback;
                _hdgdplfoldersize = inHDGUARDdeployFolderSize;

                var t = new Thread(DoCopy) { Name = "MoveHDGdplFolderThread" };
                t.Start();
            }

            /// <summary>
            /// Recursively moves files only: the target directory is created before the first file,
            /// so source folders that contain no files are not recreated, and source directories
            /// are left in place.
            /// </summary>
            private void MoveCompleteFolder(DirectoryInfo insourcefolder, DirectoryInfo intargetfolder)
            {
                if (insourcefolder != null && !_moveerror)
                {
                    foreach (var fi in insourcefolder.GetFiles())
                    {
                        try
                        {
                            // Errors here are swallowed; if the directory really could not be
                            // created, the File.Move below fails and reports the problem.
                            if (!Directory.Exists(intargetfolder.FullName))
                            {
                                Directory.CreateDirectory(intargetfolder.FullName);
                            }
                        }
                        catch
                        {
                            // ignored
                        }

                        var tempstring = Path.Combine(intargetfolder.FullName, fi.Name);

                        // File.Move fails when the destination file exists, so an existing target
                        // file is deleted first and replaced by the source file.
                        if (File.Exists(tempstring))
                        {
                            try
                            {
                                File.Delete(tempstring);
                            }
                            catch (Exception ex)
                            {
                                if (_errorcallback != null)
                                {
                                    _errorcallback(ex.Message);
                                }
                                _moveerror = true;
                                return;
                            }
                        }

                        try
                        {
                            File.Move(fi.FullName, tempstring);
                        }
                        catch (Exception ex)
                        {
                            if (_errorcallback != null)
                            {
                                _errorcallback(ex.Message);
                            }
                            _moveerror = true;
                            return;
                        }

                        _hdgdplfolderprogress += fi.Length;
                        // Percent is moved bytes divided by one hundredth of the total, e.g.
                        // 500,000 of 2,000,000 bytes gives 500000 / 20000 = 25. The Min caps it at
                        // 100 when files grew after measuring, and a total of 0 (size not reported
                        // yet) gives 100 each time.
                        var progressinpercent = _hdgdplfoldersize > 0
                            ? Math.Min(100, Convert.ToInt32(Math.Round(_hdgdplfolderprogress / (_hdgdplfoldersize / 100.0), MidpointRounding.AwayFromZero)))
                            : 100;
                        _progresscallback(progressinpercent, false, string.Empty);
                    }

                    foreach (var subfolder in insourcefolder.GetDirectories())
                    {
                        // When the target lies inside the source, that subfolder is skipped so the
                        // move does not descend into its own output; both sides are compared as
                        // full paths without a trailing separator and without case.
                        if (string.Compare(subfolder.FullName.TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(_targetfolder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            continue;
                        }
                        // An exception from GetFiles or GetDirectories in this recursion is not
                        // caught here; it goes up to DoCopy, which reports it.
                        MoveCompleteFolder(subfolder, new DirectoryInfo(Path.Combine(intargetfolder.FullName, subfolder.Name)));
                    }
                }
            }

            /// <summary>
            /// Thread body: checks both paths, makes sure the target exists, then moves everything
            /// and sends a final 100 percent call with the target path only if no error was
            /// recorded.
            /// </summary>
            private void DoCopy()
            {
                var errmsg = string.Empty;

                if (string.IsNullOrWhiteSpace(_sourcefolder))
                {
                    errmsg = "Error: Source folder must not be empty!";
                }
                else if (string.IsNullOrWhiteSpace(_targetfolder))
                {
                    errmsg = "Error: Target folder must not be empty!";
                }
                else if (!Directory.Exists(_sourcefolder))
                {
                    errmsg = "Error source folder not found!";
                }
                else
                {
                    try
                    {
                        if (!Directory.Exists(_targetfolder))
                        {
                            Directory.CreateDirectory(_targetfolder);
                        }
                    }
                    catch (Exception ex)
                    {
                        errmsg = ex.Message;
                    }
                }

                // Failed checks report their message and end the thread without calling the
                // progress callback, so the dialog stays in its waiting state until the error
                // label appears.
                if (!string.IsNullOrWhiteSpace(errmsg))
                {
                    if (_errorcallback != null)
                    {
                        _errorcallback(errmsg);
                    }
                }
                else
                {
                    try
                    {
                        MoveCompleteFolder(new DirectoryInfo(_sourcefolder), new DirectoryInfo(_targetfolder));
                    }
                    catch (Exception ex)
                    {
                        // A folder that cannot be listed ends the move like a failed file.
                        if (_errorcallback != null)
                        {
                            _errorcallback(ex.Message);
                        }
                        _moveerror = true;
                    }
                    if (!_moveerror)
                    {
                        _progresscallback(100, true, _targetfolder);
                    }
                }
            }
        }

        #endregion HDGUARDdeploy-Ordner Kopieren mit Progressanzeige und Fehlermeldung

        #region Accept Button für Übernahme aller Einstellungen

        /// <summary>
        /// Returns true when Accept may close at once, and false when the dialog must stay open,
        /// either because the user cancelled or because a move has just been started.
        /// </summary>
        private bool HDGUARDdeployFilesDoNotNeedToBeMoved()
        {
            var oldfolder = string.Empty;
            var newfolder = string.Empty;

            #region HDGUARDdeploy-Ordner ermitteln

            oldfolder = _mainoptions.HDGUARDdeployServicePackagesFolder;

            // A relative folder lies in the deploy gateway's folder, where the gateway looks for it.
            if (!string.IsNullOrWhiteSpace(oldfolder) && !Path.IsPathRooted(oldfolder))
            {
                // A relative stored value is resolved under the application's startup folder and
                // given a trailing separator, e.g. "PackageManager" becomes
                // <startup>\TallaVia\PackageManager\.
                oldfolder = Path.Combine(Path.Combine(Application.StartupPath, "TallaVia"), oldfolder) + Path.DirectorySeparatorChar;
            }

            newfolder = radioButton_deployfolder_master.Checked ? 
                // default Wert, Ordner /TallaVia/ im Masterpfad
                Path.Combine(Path.Combine(Application.StartupPath, "TallaVia"), "PackageManager") : 
                // benutzerdefinierter Wert
                textBox_deployfolder_path.Text;

            // Both sides end with a separator before comparing, but a rooted stored value is used
            // as stored, so a rooted path without the trailing separator never matches.
            if (!newfolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                newfolder += Path.DirectorySeparatorChar.ToString();
            }

            #endregion HDGUARDdeploy-Ordner ermitteln

            if (string.Compare(newfolder, oldfolder, StringComparison.CurrentCultureIgnoreCase) != 0)
            {
                var asm = Assembly.Load("HDMShare");
                var rm = new ResourceManager("HDMShare.DLLTextResourceFile", asm);
                // The resource text uses \n for line breaks, \x for the old folder and \y for the
                // new folder, each inserted in quotes.
                var msgboxanswer = MessageBox.Show(rm.GetString("RequestMoveHDGUARDdeployDirectoryText").Replace("\\n", Environment.NewLine).Replace("\\x", "\"" + oldfolder + "\"").Replace("\\y", "\"" + newfolder + "\""), rm.GetString("RequestMoveHDGUARDdeployDirectoryCaption"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                switch (msgboxanswer)
                {
                    case DialogResult.Yes:
                        tabControl_Options.Enabled = false;
                        panel_deployFolder_Move.Show();
                        button_Accept.Enabled = false;
                        button_Cancel.Enabled = false;
                        _cancloseoptions = false;
                        // The instance starts its own thread, and the move then ends through
                        // SetHDGUARDdeployFolderMoveProgress or SetHDGUARDdeployFolderMoveError.
                        new ClassCopyHDGUARDdeployFolder(oldfolder, newfolder, _globalHDGUARDdeployFolderSize, SetHDGUARDdeployFolderMoveProgress, SetHDGUARDdeployFolderMoveError);
                        return false;

                    case DialogResult.Cancel:
                        return false;

                    // Answering No lets the dialog close with OK without moving files; this method
                    // does not change the stored folder in that case.
                    default:
                        return true;
                }
            }

            return true;
        }

        /// <summary>
        /// Assigning OK closes the dialog; when a move is started or cancelled, the dialog stays
        /// open.
        /// </summary>
        private void button_Accept_Click(object sender, EventArgs e)
        {
            if (HDGUARDdeployFilesDoNotNeedToBeMoved())
            {
                DialogResult = DialogResult.OK;
            }
        }

        #endregion Accept Button für Übernahme aller Einstellungen

        #region Formular geladen

        private void Form_HDGUARDmasterSrvConfigOptions_Load(object sender, EventArgs e)
        {
            #region HTTP-(S)-Proxyeinstellungen anzeigen

            // Binds the shared proxy object to the form; ResetBindings and ResumeBinding refresh
            // the bound controls with its current values.
            bindingSource_Proxy.DataSource = _mainoptions.Proxy;
            bindingSource_Proxy.ResetBindings(false);
            bindingSource_Proxy.ResumeBinding();

            // The stored user name and password are encrypted; if decryption fails, the exception
            // is swallowed and the text box keeps its previous text.
            if (!string.IsNullOrWhiteSpace(_mainoptions.Proxy.HTTPProxyUsername))
                try
                {
                    textBox_HTTPProxyUserName.Text = RijndaelSimple.Decrypt(_mainoptions.Proxy.HTTPProxyUsername, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                }
                catch
                {
                    // ignored
                }

            if (!string.IsNullOrWhiteSpace(_mainoptions.Proxy.HTTPProxyPassword))
                try
                {
                    textBox_HTTPProxyPWD.Text = RijndaelSimple.Decrypt(_mainoptions.Proxy.HTTPProxyPassword, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
                }
                catch
                {
                    // ignored
                }

            radioButton_NoProxy.Checked = !_mainoptions.Proxy.UseHTTPProxy;
            radioButton_Proxy.Checked = _mainoptions.Proxy.UseHTTPProxy;

            #endregion HTTP-(S)-Proxyeinstellungen anzeigen

            #region Checkmethoden starten

            // Starts the size thread; its result arrives later on that thread through
            // SetHDGUARDdeployFoldersizeValue.
            new ClassCheckHDGUARDdeployFolderSize(_mainoptions, SetHDGUARDdeployFoldersizeValue);

            #endregion Checkmethoden starten

            #region HDGUARDdeploy-Einstellungen anzeigen

            var hdgdplfolder = Path.Combine(Path.Combine(Application.StartupPath, "TallaVia"), "PackageManager");

            if (!hdgdplfolder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                hdgdplfolder += Path.DirectorySeparatorChar.ToString();
            }

            textBox_deployfolder_path.Text = _mainoptions.HDGUARDdeployServicePackagesFolder;

            // Selects the default option when the stored value is either the rooted default path
            // with a trailing separator or the relative name "PackageManager", compared without
            // case; any other value, including the default path without a separator, selects
            // custom.
            if ((Path.IsPathRooted(_mainoptions.HDGUARDdeployServicePackagesFolder) && string.Compare(hdgdplfolder, _mainoptions.HDGUARDdeployServicePackagesFolder, StringComparison.CurrentCultureIgnoreCase) == 0) || (!Path.IsPathRooted(_mainoptions.HDGUARDdeployServicePackagesFolder) && string.Compare("PackageManager", _mainoptions.HDGUARDdeployServicePackagesFolder, StringComparison.CurrentCultureIgnoreCase) == 0))
            {
                radioButton_deployfolder_master.Checked = true;
            }
            else
            {
                radioButton_deployfolder_custom.Checked = true;
            }

            // Only a missing, paused or stopped gateway service leaves the folder tab usable; any
            // other status, such as running or starting, disables every control on that tab.
            if ((Class_ServiceHelper.GetInstance().HDGUARDdeployGatewayService == null)
                || (Class_ServiceHelper.GetInstance().HDGUARDdeployGatewayService.Status == System.ServiceProcess.ServiceControllerStatus.Paused)
                || (Class_ServiceHelper.GetInstance().HDGUARDdeployGatewayService.Status == System.ServiceProcess.ServiceControllerStatus.Stopped))
            {
                label_deployFolder_Text.Enabled = true;
                label_deployFolder_Size.Enabled = true;
                label_deployFolder_SizeValue.Enabled = true;
            }
            else // HDGUARD Deploy-Service installiert und läuft
            {
                foreach (Control c in tabPage_deployfolder.Controls)
                {
                    c.Enabled = false;
                }
            }

            #endregion HDGUARDdeploy-Einstellungen anzeigen
        }

        #endregion Formular geladen

        #region TabPage HDGUARDdeploy Aktivieren/Deaktivieren abhängig vom Zustand des Services

        /// <summary>
        /// Shows a warning when the folder tab is opened while the gateway service is running,
        /// which explains why its controls were disabled at load.
        /// </summary>
        private void tabControl_Options_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((tabControl_Options.SelectedTab == tabPage_deployfolder) && (Class_ServiceHelper.GetInstance().HDGUARDdeployGatewayService != null) && (Class_ServiceHelper.GetInstance().HDGUARDdeployGatewayService.Status == System.ServiceProcess.ServiceControllerStatus.Running))
            {
                var rm = new ResourceManager("HDGUARDmaster_Service_Configuration.Resource_Text", Assembly.GetExecutingAssembly());
                MessageBox.Show(rm.GetString("HintOptionDisabledDueRunningServiceText"), rm.GetString("HintOptionDisabledDueRunningServiceCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion TabPage HDGUARDdeploy Aktivieren/Deaktivieren abhängig vom Zustand des Services

        #endregion Fenster- und Controlevents

        #region Threads

        /// <summary>
        /// Runs one background pass that sums the bytes of every file under the deploy folder and
        /// reports the total through the callback.
        /// </summary>
        internal class ClassCheckHDGUARDdeployFolderSize
        {
            private readonly Options tempoptions;
            private readonly ShowHDGUARDdeployFolderSizeDelegate tempcallback;

            internal ClassCheckHDGUARDdeployFolderSize(Options inOptions, ShowHDGUARDdeployFolderSizeDelegate inCallback)
            {
                tempoptions = inOptions;
                tempcallback = inCallback;

                var t = new Thread(DoCheck) { Name = "GetHdgdplSizeThread" };
                t.Start();
            }

            /// <summary>
            /// Adds file lengths first, then recurses into subfolders; a folder that throws while
            /// being listed adds only what was counted before the failure, and a null argument
            /// gives 0.
            /// </summary>
            private static long DirSize(DirectoryInfo d)
            {
                long size = 0;
                
                if (d != null)
                {
                    try
                    {
                        FileInfo[] fis = d.GetFiles();
                        size += fis.Sum(fi => fi.Length);
                        DirectoryInfo[] dis = d.GetDirectories();
                        size += dis.Sum(di => DirSize(di));
                    }
                    catch
                    {
                        // ignored
                    }
                }
                
                return (size);
            }

            private void DoCheck()
            {
                long sizehdgdpl = 0;

                // A relative stored folder is resolved under the same startup subfolder as in the
                // accept check; a missing or empty folder reports a size of 0.
                var folder = tempoptions.HDGUARDdeployServicePackagesFolder;
                if (!string.IsNullOrWhiteSpace(folder) && !Path.IsPathRooted(folder))
                {
                    folder = Path.Combine(Path.Combine(Application.StartupPath, "TallaVia"), folder);
                }

                if (!string.IsNullOrWhiteSpace(folder) && Directory.Exists(folder))
                {
                    sizehdgdpl = DirSize(new DirectoryInfo(folder));
                }

                if (tempcallback != null)
                {
                    tempcallback(sizehdgdpl);
                }
            }
        }

        #endregion Threads

        #region Delegates

        /// <summary>
        /// Signature the copy thread uses for progress; the final call has inFinished set to true
        /// and carries the target folder path.
        /// </summary>
        public delegate void ShowCopyHDGUARDdeployFolderProgressDelegate(int inProgressInPercent, bool inFinished, string inHDGdplFolderPath);
        public delegate void ShowCopyHDGUARDdeployFolderErrorDelegate(string outErrorMsg);
        public delegate void ShowHDGUARDdeployFolderSizeDelegate(long inFolderSize);
        /// <summary>
        /// The three private delegates let the UI setters pass themselves to Invoke when they are
        /// called from a worker thread.
        /// </summary>
        private delegate void SetHDGUARDdeployFolderMoveErrorDelegate(string inErrroMsg);
        private delegate void SetHDGUARDdeployFolderMoveProgressDelegate(int inProgressInPercent, bool inFinished, string inHDGdplFolderPath);
        private delegate void SetHDGUARDdeployFoldersizeValueDelegate(long inFolderSize);

        #endregion Delegates
    }
}
