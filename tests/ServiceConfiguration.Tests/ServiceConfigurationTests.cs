/*
 * Tests three parts of the service configuration options form: measuring a package folder's size,
 * moving a package folder with progress callbacks, and saving then reloading proxy settings. Each
 * folder test builds files under a temporary root for that test and starts the form's nested
 * worker class with callbacks. It then blocks on a ManualResetEventSlim until a callback sets it
 * or ten seconds pass. The proxy test works on the options file beside the test runner and puts
 * back its earlier content afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using HDGUARDmaster_Service_Configuration;
using Xunit;

namespace ServiceConfiguration.Tests
{
    public class ServiceConfigurationTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so every test gets its own empty root. The
        /// constructor creates it and Dispose removes it with everything inside.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "svccfg-" + Guid.NewGuid().ToString("N"));

        public ServiceConfigurationTests()
        {
            Directory.CreateDirectory(_root);
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        private string Fill(string inFolder)
        {
            Directory.CreateDirectory(Path.Combine(inFolder, "sub"));
            // Writes 3000 bytes at the top level and 1000 bytes in a subfolder, so a recursive
            // total is 4000, while a top-level-only count would give 3000.
            File.WriteAllBytes(Path.Combine(inFolder, "a.pkg"), new byte[3000]);
            File.WriteAllBytes(Path.Combine(inFolder, "sub", "b.pkg"), new byte[1000]);
            return inFolder;
        }

        private static long MeasureFolder(string inFolder)
        {
            // Starts at -1 so that a callback that never fires cannot pass for a zero-size result;
            // in that case the wait assertion fails first.
            long size = -1;
            using (var done = new ManualResetEventSlim())
            {
                var options = new HDMShare.Options { HDGUARDdeployServicePackagesFolder = inFolder };
                // The callback stores the size before it sets the event, so reading size after the
                // wait sees the reported value.
                new Form_HDGUARDmasterSrvConfigOptions.ClassCheckHDGUARDdeployFolderSize(options, s => { size = s; done.Set(); });
                Assert.True(done.Wait(10000));
            }
            return size;
        }

        [Fact]
        public void FolderSizeCountsSubfoldersAndIsZeroForMissingFolder()
        {
            Assert.Equal(4000, MeasureFolder(Fill(Path.Combine(_root, "packages"))));
            // A folder that does not exist is expected to report 0, not an error.
            Assert.Equal(0, MeasureFolder(Path.Combine(_root, "missing")));
        }

        [Fact]
        public void MoveMovesAllFilesAndReportsProgressUpTo100()
        {
            var source = Fill(Path.Combine(_root, "old"));
            // The trailing separator matters, because the finished callback must hand back this
            // exact string.
            var target = Path.Combine(_root, "new") + Path.DirectorySeparatorChar;
            var progress = new List<int>();
            string finishedFolder = null, error = null;
            using (var done = new ManualResetEventSlim())
            {
                new Form_HDGUARDmasterSrvConfigOptions.ClassCopyHDGUARDdeployFolder(source, target, 4000,
                    (percent, finished, folder) => { progress.Add(percent); if (finished) { finishedFolder = folder; done.Set(); } },
                    msg => error = msg);
                Assert.True(done.Wait(10000));
            }

            Assert.Null(error);
            Assert.Equal(target, finishedFolder);
            // Progress is a percentage of the 4000 bytes passed as the total: 3000 / 4000 = 75
            // after a.pkg, 100 after b.pkg, and a further 100 from the report that sets the event.
            Assert.Equal(new[] { 75, 100, 100 }, progress);
            Assert.Equal(3000, new FileInfo(Path.Combine(target, "a.pkg")).Length);
            Assert.True(File.Exists(Path.Combine(target, "sub", "b.pkg")));
            // Every file must be gone from the source tree, which makes this a move rather than a
            // copy; emptied folders may remain.
            Assert.Empty(Directory.GetFiles(source, "*", SearchOption.AllDirectories));
        }

        [Fact]
        public void MoveOfMissingSourceReportsErrorAndDoesNotFinish()
        {
            string error = null;
            var finished = false;
            using (var failed = new ManualResetEventSlim())
            {
                // Only the error callback sets the event here, so a passing wait shows the error
                // was reported; finished keeps any true flag from any call.
                new Form_HDGUARDmasterSrvConfigOptions.ClassCopyHDGUARDdeployFolder(Path.Combine(_root, "missing"), Path.Combine(_root, "new"), 0,
                    (percent, fin, folder) => finished |= fin,
                    msg => { error = msg; failed.Set(); });
                Assert.True(failed.Wait(10000));
            }

            Assert.Equal("Error source folder not found!", error);
            Assert.False(finished);
            Assert.False(Directory.Exists(Path.Combine(_root, "new")));
        }

        [Fact]
        public void SavedProxySettingsAreShownAgainByTheForm()
        {
            var optionsFile = Path.Combine(Application.StartupPath, "HDGUARD.masterOptions.xml");
            // Keeps the existing options file so the finally block can restore it, or delete the
            // file when none existed before.
            var backup = File.Exists(optionsFile) ? File.ReadAllBytes(optionsFile) : null;
            try
            {
                var options = Program.LoadOptions();
                using (var form = new Form_HDGUARDmasterSrvConfigOptions(options))
                {
                    form.textBox_HTTPProxyUserName.Text = "alice";
                    form.textBox_HTTPProxyPWD.Text = "s3cret";
                    form.radioButton_Proxy.Checked = true;
                    Program.SaveProxySettings(options, form);
                }

                using (var form = new Form_HDGUARDmasterSrvConfigOptions(Program.LoadOptions()))
                {
                    // Showing the form and pumping queued messages lets any load-time code fill
                    // the controls from the reloaded options before they are checked.
                    form.Show();
                    Application.DoEvents();
                    Assert.Equal("alice", form.textBox_HTTPProxyUserName.Text);
                    Assert.Equal("s3cret", form.textBox_HTTPProxyPWD.Text);
                    Assert.True(form.radioButton_Proxy.Checked);
                    form.Close();
                }
            }
            finally
            {
                if (backup != null) File.WriteAllBytes(optionsFile, backup); else File.Delete(optionsFile);
            }
        }
    }
}
