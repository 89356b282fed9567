/*
 * Drives the program's secondary windows and worker classes one at a time. Private controls are
 * set and handlers called through reflection via Member and Call, and the tests check what lands
 * in files, options or controls. Network partners are local: a UdpClient plays an update station,
 * and LocalProxy answers the HTTP requests that the options' proxy setting routes to it. Work done
 * off the test thread reports through the test thread's message loop, which Until keeps pumping
 * while it polls. xUnit builds the class once per test, so the constructor loads the translated
 * texts the asserts compare against before every test.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using HDMShare;
using Xunit;

namespace HDMaster.Tests
{
    /// <summary>The other windows of the main window, each through its own code path.</summary>
    public class WindowTests
    {
        public WindowTests()
        {
            // Several asserts compare label texts with these resources, so they have to be loaded
            // first.
            HDMasterMainForm.TranslatedResources = Program.TranslatedTexts();
        }

        static object Member(object inObject, string inName)
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
            // Looks for a field first and falls back to a property of that name; if neither
            // exists, GetProperty returns null and the call throws.
            return (object)inObject.GetType().GetField(inName, flags)?.GetValue(inObject) ?? inObject.GetType().GetProperty(inName, flags).GetValue(inObject);
        }

        static object Call(object inObject, string inName, params object[] inArgs)
        {
            // Only non-public instance methods are found; click handlers are called with a null
            // sender and EventArgs.Empty.
            return inObject.GetType().GetMethod(inName, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(inObject, inArgs);
        }

        static void Until(Func<bool> inCondition, string inWhat)
        {
            // The condition is polled every 100 ms for up to 20 seconds, then checked once more,
            // so a timeout fails with inWhat as the message.
            DateTime end = DateTime.Now.AddSeconds(20);
            // Pumps the test thread's messages: a window made here takes its cross-thread calls through them.
            while (!inCondition() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            Assert.True(inCondition(), inWhat);
        }

        static Options NewOptions()
        {
            var options = new Options();
            // The authentication string is a tick count 20,000,000 ticks ahead of now (two seconds
            // at 100 ns per tick), encrypted by CryptString.
            options.Authenticate(SharedFunctions.CryptString(Convert.ToString(DateTime.Now.Ticks + 20000000), "AUTHENTICATION_KEY"));
            return options;
        }

        /// <summary>
        /// An HTTP proxy on this machine: the hosts the code names (.example) are reached through
        /// the proxy setting of the options. Answers each request with the given status and body.
        /// </summary>
        static ProxySettings LocalProxy(string inStatus, string inBody, StringBuilder outRequests)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The thread serves a single connection and then stops the listener, so each test
            // request needs its own LocalProxy call.
            new Thread(() =>
            {
                using (TcpClient client = listener.AcceptTcpClient())
                {
                    NetworkStream stream = client.GetStream();
                    var head = new StringBuilder();
                    // Reads the request head byte by byte up to the blank line; any request body
                    // is left unread.
                    while (!head.ToString().EndsWith("\r\n\r\n"))
                        head.Append((char)stream.ReadByte());
                    // The head is appended under a lock because this runs on the background
                    // thread.
                    lock (outRequests)
                        outRequests.Append(head);
                    byte[] body = Encoding.UTF8.GetBytes(inBody);
                    // Content-Length counts the UTF-8 bytes of the body, not its characters;
                    // Connection: close ends the exchange after this one answer.
                    byte[] answer = Encoding.ASCII.GetBytes("HTTP/1.1 " + inStatus + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(answer, 0, answer.Length);
                    stream.Write(body, 0, body.Length);
                    // Waits half a second after writing before the using block closes the
                    // connection.
                    Thread.Sleep(500);
                }
                listener.Stop();
            }) { IsBackground = true }.Start();
            // Points the HTTP proxy at the loopback port, so the requests of the code under test
            // arrive at this listener.
            return new ProxySettings { UseHTTPProxy = true, HTTPProxyServer = "127.0.0.1", HTTPProxyPort = ((IPEndPoint)listener.LocalEndpoint).Port.ToString() };
        }

        /// <summary>
        /// libc's symlink returns 0 on success; a test uses it to make a link to a file that does
        /// not exist.
        /// </summary>
        [DllImport("libc")]
        static extern int symlink(string inTarget, string inLink);

        /// <summary>
        /// Builds a T with every byte zero by copying a zero array into unmanaged memory and
        /// marshalling it back. The struct's array fields then exist and can be written into, as
        /// CPUName is below.
        /// </summary>
        static T Zeroed<T>()
        {
            IntPtr block = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(T)));
            try
            {
                Marshal.Copy(new byte[Marshal.SizeOf(typeof(T))], 0, block, Marshal.SizeOf(typeof(T)));
                return (T)Marshal.PtrToStructure(block, typeof(T));
            }
            finally
            {
                Marshal.FreeHGlobal(block);
            }
        }

        [Fact]
        public void StatisticsExportWritesOneLinePerClientWithTheValuesInTheirColumns()
        {
            // Only the CPU fields and RAM are filled in; the rest of the struct stays zero.
            var info = Zeroed<ClassHDMComDLL.tHDG9ExtendedInfoStrk>();
            Encoding.ASCII.GetBytes("Test CPU").CopyTo(info.CPUName, 0);
            Encoding.ASCII.GetBytes("GenuineTest").CopyTo(info.CPUVendor, 0);
            info.CPUFreq = 2400;
            info.CPUCores = 4;
            info.TotalRAM = 8UL << 30;
            var statistics = new Form_Statistics();
            statistics.AddClientExtendedDataToStatisticsForm("PC-STAT01", info, NewOptions());
            statistics.AddClientExtendedDataToStatisticsForm("PC-STAT02", info, NewOptions());

            string file = Path.GetTempFileName();
            // The private export returns a bool for success.
            Assert.True((bool)Call(statistics, "ExportStatisticsToCSVFile", file));
            // Blank lines are dropped; the three left are one header line and one line per client.
            string[] lines = File.ReadAllLines(file).Where(l => l.Length > 0).ToArray();
            File.Delete(file);
            Assert.Equal(3, lines.Length);
            // After the client name come six empty columns, then CPU name, vendor, frequency,
            // cores and RAM in MiB.
            Assert.StartsWith("PC-STAT01;;;;;;Test CPU;GenuineTest;2400;4;8192;", lines[1]);
            Assert.StartsWith("PC-STAT02;", lines[2]);
        }

        [Fact]
        public void UpdateReportShowsEachStationsMessagesFromUdp()
        {
            // A window of its own: the program's one may have a handle on a test's ended UI thread.
            if (HDMasterMainForm.FormClientUpdateReport.reportServer.Active())
                HDMasterMainForm.FormClientUpdateReport.reportServer.Stop();
            // The new window starts its own report server; Until waits until it is listening.
            var report = new HDMaster_ClientUpdateReport_Form();
            Until(() => report.reportServer.Active(), "report server listening");
            using (var station = new UdpClient())
            try
            {
                // The listener thread runs before its socket is bound: the station repeats its message until seen.
                Until(() => station.Send(Encoding.ASCII.GetBytes("8"), 1, "127.0.0.1", 25650) == 1 && report.GetUpdateControlByIp("127.0.0.1") != null, "station shown");
                UpdateControl control = report.GetUpdateControlByIp("127.0.0.1");
                Func<string> text = () => ((Label)Member(control, "label_Text")).Text;
                // The message "8" alone sets the control to the updating text.
                Until(() => text() == HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Updating"), "updating");

                // "11>42" must set the progress bar to 42 and switch the text to the loading
                // message.
                byte[] percent = Encoding.ASCII.GetBytes("11>42");
                station.Send(percent, percent.Length, "127.0.0.1", 25650);
                Until(() => ((ProgressBar)Member(control, "progressBar")).Value == 42, "download progress");
                Assert.Equal(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Loading"), text());
                // Both messages came from one IP, so the panel holds a single control.
                Assert.Single(report.Controls.Find("flowLayoutPanel_ClientUpdate", true)[0].Controls.Cast<Control>());
            }
            finally
            {
                // Stopped in finally, so the report server is not left running for later tests
                // even when an assert fails.
                report.reportServer.Stop();
            }
        }

        [Fact]
        public void LicenceDialogsRefuseMasterAndClientKeysAndActivationAnswers()
        {
            Options options = NewOptions();
            // The OK handler is called directly with a serial in the box; afterwards the options
            // must hold no licence and a client maximum of 0.
            using (var dialog = new Form_License(options))
            {
                ((MaskedTextBox)Member(dialog, "maskedTextBox_Serial")).Text = "ABCDE-FGHIJ-KLMNO-PQRST";
                Call(dialog, "button1_Click", null, EventArgs.Empty);
            }
            Assert.True(string.IsNullOrEmpty(options.GetLicense()));
            Assert.Equal(0, options.MasterSerialMaxClients);
            // the stored activation answer is checked again and refused as well
            Assert.False(options.AddLicense("ABCDEFGHIJKLMNOPQRST", new byte[56]));
            Assert.True(string.IsNullOrEmpty(options.GetLicense()));

            // a client's new key is checked by the same refusing library: Accept stays off
            using (var clientDialog = new Client_NewLicense_Form(new System.Collections.Generic.List<int> { 12001000 }, options))
            {
                ((MaskedTextBox)Member(clientDialog, "maskedTextBox_EnteredLicense")).Text = "ABCDE-FGHIJ-KLMNO-PQRST";
                // Typing the key leaves Accept disabled and the entered maximum count at 0.
                Assert.False(((Button)Member(clientDialog, "button_Accept")).Enabled);
                Assert.Equal(0, clientDialog.NewEnteredLicenseKeyMaxCount);
            }
        }

        [Fact]
        public void ClientSoftwareActivationShowsTheActivationServersRefusal()
        {
            var requests = new StringBuilder();
            Options options = NewOptions();
            // The proxy answers 403 to the one request the activation sends.
            options.Proxy = LocalProxy("403 Forbidden", "", requests);
            var client = new ClientStrk { Name = "PC-ACT01" };
            var form = new Client_SoftwareActivation_Form();
            form.SetActivationRequestDataForClient(client, Zeroed<ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER>(), options);

            // Rows are keyed by client name; column 1 shows the action as complete and column 2
            // shows the error text with the status code.
            ListViewItem row = ((ListView)Member(form, "listView_Clients")).Items["PC-ACT01"];
            Assert.Equal(HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete"), row.SubItems[1].Text);
            Assert.StartsWith(HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError") + " - ", row.SubItems[2].Text);
            Assert.Contains("403", row.SubItems[2].Text);
            // The request line carries the full activation URL, as HTTP requests sent through a
            // proxy do.
            Assert.Contains("POST http://activation.example/", requests.ToString());
        }

        [Fact]
        public void PasswordIsChangedOnlyWithMatchingNewPasswords()
        {
            Options options = NewOptions();
            using (var dialog = new HDGUARDmasterNewPasswordForm(true, options))
            {
                dialog.Show();
                ((TextBox)Member(dialog, "textBox_OldPassword")).Text = "old";
                ((TextBox)Member(dialog, "textBox_NewPassword")).Text = "n3w-Secret";
                ((TextBox)Member(dialog, "textBox_ConfirmPassword")).Text = "n3w-Secre";
                // Accept stays disabled while the confirmation differs from the new password by
                // one character, and becomes enabled once they match.
                Assert.False(((Button)Member(dialog, "button_Accept")).Enabled);
                ((TextBox)Member(dialog, "textBox_ConfirmPassword")).Text = "n3w-Secret";
                Assert.True(((Button)Member(dialog, "button_Accept")).Enabled);
                Assert.Equal("old", dialog.OldEnteredPassword);
                // The test stores the entered password through SetPassword and reads it back
                // through GetPassword below.
                options.SetPassword(dialog.NewEnteredPassword);
            }
            Assert.Equal("n3w-Secret", options.GetPassword());

        }

        [Fact]
        public void OptionsDialogShowsTheStoredProxyAndWritesEditsBack()
        {
            Options options = NewOptions();
            options.Proxy = new ProxySettings { UseHTTPProxy = true, HTTPProxyServer = "proxy.local", HTTPProxyPort = "3128" };
            options.Proxy.HTTPProxyUsername = RijndaelSimple.Encrypt("user1", "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256);
            using (var dialog = new Form_HDGUARDmasterOptions(options))
            {
                dialog.Show();
                Assert.Equal("proxy.local", ((TextBox)Member(dialog, "textBox_HTTPProxyServer")).Text);
                Assert.Equal("user1", dialog.textBox_HTTPProxyUserName.Text);
                Assert.True(dialog.radioButton_Proxy.Checked);

                ((TabControl)Member(dialog, "tabControl_Options")).SelectedTab = (TabPage)Member(dialog, "tabPage_httpproxy");
                var port = (TextBox)Member(dialog, "textBox_HTTPProxyPort");
                dialog.ActiveControl = port;
                port.Text = "8080";
                // leaving the box validates it, which writes the edit into the options
                dialog.ActiveControl = (TextBox)Member(dialog, "textBox_HTTPProxyServer");
                // After the edit is validated, Accept must close with OK and leave the new port in
                // the options.
                Call(dialog, "button_Accept_Click", null, EventArgs.Empty);
                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal("8080", options.Proxy.HTTPProxyPort);
        }

        [Fact]
        public void DeployFolderMovesWithItsSubfoldersToTheNewFolder()
        {
            // Two files of 300 and 700 bytes are moved with a stated total of 1000 bytes.
            string source = Path.Combine(Path.GetTempPath(), "hdm-move-" + Guid.NewGuid().ToString("N")), target = source + "-new";
            Directory.CreateDirectory(Path.Combine(source, "Download"));
            File.WriteAllBytes(Path.Combine(source, "PackageLibrary.xml"), new byte[300]);
            File.WriteAllBytes(Path.Combine(source, "Download", "editor.zip"), new byte[700]);
            var percents = new System.Collections.Concurrent.ConcurrentQueue<int>();
            string newFolder = null, error = null;
            try
            {
                new Form_HDGUARDmasterOptions.ClassCopyHDGUARDdeployFolder(source, target, 1000,
                    (percent, finished, folder) => { percents.Enqueue(percent); if (finished) newFolder = folder; }, message => error = message);
                Until(() => newFolder != null, "move finished");
                Assert.Null(error);
                Assert.Equal(700, new FileInfo(Path.Combine(target, "Download", "editor.zip")).Length);
                Assert.False(File.Exists(Path.Combine(source, "PackageLibrary.xml")));
                // 300 of 1000 bytes gives 30, all 1000 bytes give 100, and a last report at 100
                // comes with finished set.
                Assert.Equal(new[] { 30, 100, 100 }, percents.ToArray());

                // A file that cannot be moved (a folder of its name stands in the target): the window
                // keeps the old folder and the error, and Cancel closes it.
                File.WriteAllBytes(Path.Combine(source, "locked.zip"), new byte[10]);
                // A folder named locked.zip in the target makes that one file impossible to move.
                Directory.CreateDirectory(Path.Combine(target, "locked.zip"));
                Options options = NewOptions();
                options.HDGUARDdeployPackagesFolder = source;
                using (var dialog = new Form_HDGUARDmasterOptions(options))
                {
                    dialog.Show();
                    ((Panel)Member(dialog, "panel_deployFolder_Move")).Show();
                    // Every 200 ms the timer closes any open form other than the dialog, so no
                    // other window the move opens can keep the test waiting.
                    var answer = new System.Windows.Forms.Timer { Interval = 200 };
                    answer.Tick += (s, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f != dialog).ToList()) open.Close(); };
                    answer.Start();
                    // Binds private methods of the dialog, by name, to the mover's progress and
                    // error delegate types.
                    Func<Type, string, Delegate> callback = (type, name) => Delegate.CreateDelegate(type, dialog, typeof(Form_HDGUARDmasterOptions).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance));
                    // The total of 10 bytes is the size of locked.zip.
                    new Form_HDGUARDmasterOptions.ClassCopyHDGUARDdeployFolder(source, target, 10,
                        (Form_HDGUARDmasterOptions.ShowCopyHDGUARDdeployFolderProgressDelegate)callback(typeof(Form_HDGUARDmasterOptions.ShowCopyHDGUARDdeployFolderProgressDelegate), "SetHDGUARDdeployFolderMoveProgress"),
                        (Form_HDGUARDmasterOptions.ShowCopyHDGUARDdeployFolderErrorDelegate)callback(typeof(Form_HDGUARDmasterOptions.ShowCopyHDGUARDdeployFolderErrorDelegate), "SetHDGUARDdeployFolderMoveError"));
                    // Waits until the bar reaches 100 and the dialog's move flag is cleared.
                    Until(() => ((VistaStyleProgressBar.ProgressBar)Member(dialog, "progressBar_deployFolder_MoveProgress")).Value == 100 && !(bool)Member(dialog, "_moveinprogress"), "move finished");
                    answer.Stop();
                    // After the failed move, the folder setting still names the source, the error
                    // label is visible and Cancel is enabled.
                    Assert.Equal(source, options.HDGUARDdeployPackagesFolder);
                    Assert.True(((Label)Member(dialog, "label_deployFolder_MoveError")).Visible);
                    Assert.True(((Button)Member(dialog, "button_Cancel")).Enabled);
                    Assert.NotEqual(DialogResult.Yes, dialog.DialogResult);
                }
            }
            finally
            {
                // Deletes both folders whatever the outcome; the target may be missing if the
                // first move failed.
                Directory.Delete(source, true);
                if (Directory.Exists(target))
                    Directory.Delete(target, true);
            }
        }

        [Fact]
        public void UpdateFolderCheckFillsItsFourStepsAndStopsAtAnUnreadableFile()
        {
            // The update folder lies under the program's startup path; its HDGUARD9 info.rdt
            // carries the version line "9.0.07".
            string folder = Path.Combine(Application.StartupPath, "Update");
            Directory.CreateDirectory(Path.Combine(folder, "HDGUARD9"));
            File.WriteAllText(Path.Combine(folder, "HDGUARD9", "info.rdt"), "HDGUARD\n9.0.07\n");
            File.WriteAllText(Path.Combine(folder, "setup.exe"), "setup");
            try
            {
                Options options = NewOptions();
                Func<Form_ValidateCentralServiceUpdateFolder> check = () =>
                {
                    var window = new Form_ValidateCentralServiceUpdateFolder();
                    window.Show();
                    // The worker reports from its own thread; BeginInvoke hands each report to the
                    // window's thread, whose messages Until pumps.
                    new ClassValidateCentralServiceUpdateFiles(options, (step, progress, max, text, stopped) =>
                        window.BeginInvoke(new Action(() => window.SetProgress(step, progress, max, text, stopped))));
                    return window;
                };
                Form_ValidateCentralServiceUpdateFolder done = check();
                // When the run ends, the state label must read "Validation done" and each of the
                // four bars must be above zero and at its maximum.
                Until(() => ((Label)Member(done, "label_StateValue")).Text == "Validation done", "done text");
                foreach (string bar in new[] { "progressBar_Prerequirements", "progressBar_localFiles", "progressBar_remoteFiles", "progressBar_Synchronising" })
                {
                    var progress = (VistaStyleProgressBar.ProgressBar)Member(done, bar);
                    Assert.True(progress.Value > 0 && progress.Value == progress.MaxValue, bar);
                }
                // The version text 9.0.07 must come back as 9007000.
                Assert.Equal(9007000, options.latestHDGUARD9Version);
                done.Close();

                // a file that can't be read (a link to nothing) stops the run with its name
                string broken = Path.Combine(folder, "missing.cab");
                // A link to gone.cab, which is never created, cannot be read; symlink returns 0
                // once the link exists.
                Assert.Equal(0, symlink(Path.Combine(folder, "gone.cab"), broken));
                Form_ValidateCentralServiceUpdateFolder stopped = check();
                Until(() => ((Label)Member(stopped, "label_StateValue")).ForeColor == System.Drawing.Color.Red, "error state");
                // The run stops with the link's full path as its error message.
                Assert.Equal(broken, Member(stopped, "errormsg"));
                stopped.Close();
            }
            finally
            {
                // Removes the update folder, links included, so later runs start without it.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void OnlineUpdateCheckReportsTheNewerVersionFromTheHistory()
        {
            var requests = new StringBuilder();
            Options options = NewOptions();
            string history = "HDGUARD.master (12.5.0.2)\n- mended\n\nHDGUARD.master (" + options.formatedVersion + ")\n- older\n";
            // Line breaks become Environment.NewLine before the history is served.
            options.Proxy = LocalProxy("200 OK", history.Replace("\n", Environment.NewLine), requests);
            int version = -1;
            string versionText = null, text = null;
            new ClassCheckForOnlineUpdate(options, (v, s, t) => { versionText = s; text = t; version = v; });
            Until(() => version != -1, "update check answered");
            Assert.Equal(12502, version);
            Assert.Equal("12.5.0.2", versionText);
            Assert.Contains("- mended", text);
            Assert.DoesNotContain("older", text);
            // The history is fetched with a GET through the proxy, with a query string after the
            // file name.
            Assert.Contains("GET http://updates.example/onlineupdate.v3/hdguardmaster_history.txt?", requests.ToString());

            // A history without a version heading answers that nothing is newer.
            options.Proxy = LocalProxy("200 OK", "- notes only" + Environment.NewLine, requests);
            version = -1;
            new ClassCheckForOnlineUpdate(options, (v, s, t) => { versionText = s; text = t; version = v; });
            Until(() => version != -1, "answer without a heading");
            // With no version heading, the answer is version 0 and an empty version text.
            Assert.Equal(0, version);
            Assert.Equal(string.Empty, versionText);
        }
    }
}
