/*
 * Shows every package loaded in the deploy library as one row each, and offers to delete files in
 * the download folder that no loaded package references. The constructor fills the list in
 * SoftwareName order and subscribes to the library's ItemChanged event, which adds, removes or
 * updates rows later. It then starts a worker thread that scans the download folder and compares
 * each file name, ignoring case, with the package file names. If any files are unmatched, the
 * thread passes them and their total size back through ShowDeleteRequestForAbdonedFiles. That
 * method marshals to the UI thread, shows the notice panel and the button, and keeps the list in
 * _filesToDelete for the button handler. Closing the form by the user only hides it, so one
 * instance is reused across openings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using HDMaster.SoftwareDistribution;
using TallaVia.ViewModels;
using HDMShare;

namespace HDMaster {
    /// <summary>
    ///     Form showing all downloaded packages from the TallaVia
    /// </summary>
    public class Form_SoftwareDistributionDownloadedList : Form {
        /// <summary>
        ///     Parameter for the validation method which may remove abandoned HDGUARDdeployFiles
        ///     It contains also a list of the matching FileInfo as a hint of which files need to be removed
        /// </summary>
        private delegate void ShowDeleteRequestForAbdonedFilesDelegate(long inAbdonedFileSize,
                                                                       List<FileInfo> inAbdonedFiles);

        /// <summary>
        ///     Delegate to return a list of abandoned files
        /// </summary>
        /// <param name="inAbdonedFileSize"></param>
        /// <param name="inAbdonedFiles"></param>
        public delegate void ValidateHDGUARDdeployAbdonedFilesDelegate(long inAbdonedFileSize,
                                                                       List<FileInfo> inAbdonedFiles);

        /// <summary>
        /// Passed to Class_DKILibrary.GetInstance on every library access in this form, so each
        /// access reaches the library for the same packages folder.
        /// </summary>
        private readonly Options _mainoptions;

        // List with unassigned files found, which should be removed from disk
        private List<FileInfo> _filesToDelete;

        private IContainer components;

        private FlowLayoutPanel flowLayoutPanel_DownloadedList;
        private Label label_Text;
        private Label label_Caption;
        /// <summary>
        /// Stays hidden until the folder scan reports unmatched files. While it is visible, the
        /// list panel is shortened so it ends just above this panel.
        /// </summary>
        private AlphaControl.AlphaPanel alphaPanel_UnassignedFiles;
        private Button button_UnassignedFiles;

        internal Form_SoftwareDistributionDownloadedList(Options inOptions) {
            // get the main options
            _mainoptions = inOptions;

            // required by Designer
            InitializeComponent();

            //set the properties
            // register with DeployFileDownloadPool event and show up all packages
            Class_DKILibrary.GetInstance(_mainoptions.HDGUARDdeployPackagesFolder).ItemChanged +=
               DKILibraryChangedMethod;

            // Only this first fill is alphabetical. Packages reported later through the Add change
            // are appended at the end of the panel.
            foreach (var xSFile in
                Class_DKILibrary.GetInstance(_mainoptions.HDGUARDdeployPackagesFolder).LoadedPackages.Values
                                .OrderBy(x => x.SoftwareName)) {
                // Each row gets a delegate back to RemoveDownloadButtonClick, so a row's remove
                // action goes through this form to the library.
                flowLayoutPanel_DownloadedList.Controls.Add(new SoftwareDistributionListObject(xSFile,
                                                                new SoftwareDistributionRemoveListObject(
                                                                    RemoveDownloadButtonClick)));
            }

            // the window handle must exist so the scan result can be marshalled to this thread
            if (!IsHandleCreated) {
                CreateHandle();
            }

            // finally check for abandoned packages in the HDGUARDdeployfile folder
            new ClassCheckHDGUARDdeployFolderForAbdonedFiles(_mainoptions,
                                                             ShowDeleteRequestForAbdonedFiles);
        }

        /// <summary>
        ///     Shows a delete request for files which are locally available but not referenced by the downloaded list
        /// </summary>
        /// <param name="inAbdonedFileSize"></param>
        /// <param name="inAbdonedFiles"></param>
        private void ShowDeleteRequestForAbdonedFiles(long inAbdonedFileSize, List<FileInfo> inAbdonedFiles) {
            // This can be called from the scan thread after the form has been disposed. Returning
            // early avoids touching a dead control.
            if (alphaPanel_UnassignedFiles == null || alphaPanel_UnassignedFiles.IsDisposed) {
                return;
            }

            // InvokeRequired is only meaningful once a window handle exists; that is why the
            // constructor forces one before starting the scan. Invoke blocks the scan thread until
            // the UI thread has run the second pass of this method.
            if (alphaPanel_UnassignedFiles.InvokeRequired) {
                var x = new ShowDeleteRequestForAbdonedFilesDelegate(ShowDeleteRequestForAbdonedFiles);
                try {
                    Invoke(x, inAbdonedFileSize, inAbdonedFiles);
                } catch (ObjectDisposedException) {
                    // form was disposed meanwhile
                } catch (InvalidOperationException) {
                    // window handle no longer available
                }
            } else {
                // An empty list hides the notice instead. The scan itself only calls back when it
                // found at least one file.
                if (inAbdonedFiles.Count > 0) {
                    // Kept for button_UnassignedFiles_Click. Each file is checked again at click
                    // time before it is deleted.
                    _filesToDelete = inAbdonedFiles;
                    // The resource text stores line breaks as the two characters backslash and n,
                    // so they are replaced with real newlines. The count fills the first format
                    // slot and the formatted total size fills the second.
                    alphaPanel_UnassignedFiles.PanelText =
                        string.Format(HDMasterMainForm.TranslatedResources.GetString("RequestAbdonedHDGUARDdeployFiles")
                                                     .Replace("\\n", Environment.NewLine), inAbdonedFiles.Count,
                                      SWAPSizes.FormatDiskSize(inAbdonedFileSize));
                    alphaPanel_UnassignedFiles.Visible = true;
                    // Ends the list 8 pixels above the notice. For example, a notice Top of 400
                    // and a list Top of 40 give a height of 400 - 48 = 352.
                    flowLayoutPanel_DownloadedList.Height =
                        alphaPanel_UnassignedFiles.Top - (flowLayoutPanel_DownloadedList.Top + 8);
                    button_UnassignedFiles.Enabled = true;
                    button_UnassignedFiles.Visible = true;
                } else {
                    alphaPanel_UnassignedFiles.Visible = false;
                }
            }
        }

        /// <summary>
        /// Handles the library's change notifications. Add appends a row and scrolls to it; Delete
        /// removes the first row with the package's ID; Update refreshes a row whose icon or name
        /// differs. Any other kind of change is ignored.
        /// </summary>
        private void DKILibraryChangedMethod(object s, Class_DKILibraryChangedEventArgs e) {
            switch (e.KindOfChange) {
                default:
                    // do nothing
                    return;

                case Enum_DKILibraryChangeKind.Add:
                    // add item to view
                    var xLObjInsert = new SoftwareDistributionListObject(e.ObjectChanged,
                                                                         new
                                                                             SoftwareDistributionRemoveListObject(
                                                                             RemoveDownloadButtonClick));
                    flowLayoutPanel_DownloadedList.Controls.Add(xLObjInsert);
                    flowLayoutPanel_DownloadedList.ScrollControlIntoView(xLObjInsert);
                    break;

                case Enum_DKILibraryChangeKind.Delete:
                    // remove item from view
                    Control xRemoveObj = null;
                    foreach (Control xControl in flowLayoutPanel_DownloadedList.Controls) {
                        // The type check is an exact match, so controls of other types, including
                        // subclasses, are never treated as rows.
                        if (xControl == null || xControl.GetType() != typeof(SoftwareDistributionListObject) ||
                            ((SoftwareDistributionListObject)xControl).ID != e.ObjectChanged.PackageId) {
                            continue;
                        }

                        {
                            xRemoveObj = xControl;
                            break;
                        }
                    }

                    // If no row matches the deleted package's ID, the panel is left unchanged.
                    if (xRemoveObj == null) {
                        return;
                    }

                    flowLayoutPanel_DownloadedList.Controls.Remove(xRemoveObj);
                    break;

                case Enum_DKILibraryChangeKind.Update:
                    // update item at view
                    foreach (Control xControl in flowLayoutPanel_DownloadedList.Controls) {
                        if (xControl == null || xControl.GetType() != typeof(SoftwareDistributionListObject) ||
                            ((SoftwareDistributionListObject)xControl).ID != e.ObjectChanged.PackageId) {
                            continue;
                        }

                        // A row whose icon and software name already equal the new values is
                        // skipped and the search continues. Only the first row that actually
                        // differs is updated.
                        if (((SoftwareDistributionListObject)xControl).SoftwareDistributionItemInfo.Icon ==
                            e.ObjectChanged.Icon &&
                            ((SoftwareDistributionListObject)xControl).SoftwareDistributionItemInfo.SoftwareName ==
                            e.ObjectChanged.SoftwareName) {
                            continue;
                        }

                        ((SoftwareDistributionListObject)xControl).UpdatePackageInfo(e.ObjectChanged);
                        break;
                    }

                    break;
            }
        }

        /// <summary>
        ///     remove button de downloaded package was clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="inDownloadItem"></param>
        private void RemoveDownloadButtonClick(object sender, SoftwarePackageToDisplay inDownloadItem) {
            // remove the package from the library
            Class_DKILibrary.GetInstance(_mainoptions.HDGUARDdeployPackagesFolder).Remove(inDownloadItem);
        }

        #region check folder to remove abanded files

        /// <summary>
        ///     Class object to check HDGUARDdeployfolder for abanded files in separate thread of execution. So we won't wait here
        ///     or show up user interface dependent ressources
        /// </summary>
        internal class ClassCheckHDGUARDdeployFolderForAbdonedFiles {
            /// <summary>
            /// The callback receives the total byte size and the unmatched files. It is invoked on
            /// the scan thread, not the UI thread.
            /// </summary>
            private readonly ValidateHDGUARDdeployAbdonedFilesDelegate tempcallback;

            private readonly Options tempoptions;

            internal ClassCheckHDGUARDdeployFolderForAbdonedFiles(Options inOptions,
                                                                  ValidateHDGUARDdeployAbdonedFilesDelegate
                                                                      inCallback) {
                tempoptions = inOptions;
                tempcallback = inCallback;

                // The scan starts as soon as the object is constructed. The caller does not need
                // to keep a reference, because the running thread holds the instance.
                new Thread(DoCheck) { Name = "GetHDGdplAbandonedFilesThread" }.Start();
            }

            /// <summary>
            /// Compares the files in the download folder with the loaded packages and collects
            /// every file whose name matches no package's Filename. A missing or blank folder path
            /// ends the scan with no callback.
            /// </summary>
            private void DoCheck() {
                var xHddPath = Class_DKILibrary.GetInstance(tempoptions.HDGUARDdeployPackagesFolder)
                                               .PathPackageManagerDownloadFolder;

                if (string.IsNullOrWhiteSpace(xHddPath) ||
                    !Directory.Exists(xHddPath)) {
                    return;
                }

                var xHddInfo = new DirectoryInfo(xHddPath);
                // GetFiles without arguments lists only files directly in this folder; subfolders
                // are not searched.
                var xFiles = xHddInfo.GetFiles();

                // set the counter and files to use after
                long xFileSize = 0;
                var xFilesToKeep = new List<FileInfo>();

                var xFileHit = false;
                foreach (var xDskFIle in xFiles) {
                    xFileHit = false;
                    foreach (var xLFile in Class_DKILibrary
                                           .GetInstance(tempoptions.HDGUARDdeployPackagesFolder).LoadedPackages.Values) {
                        // Names are compared in lower case, so a disk file "Setup.EXE" matches a
                        // package Filename "setup.exe" and is kept out of the list.
                        xFileHit = xDskFIle.Name.ToLower() == xLFile.Filename.ToLower();
                        if (xFileHit) {
                            break;
                        }
                    }

                    if (!xFileHit) {
                        // Despite the list's name, it collects the unmatched files, which are the
                        // ones offered for deletion.
                        xFilesToKeep.Add(xDskFIle);
                    }
                }

                // The total is a long because file sizes are summed. For example, 3 GB plus 2 GB
                // is 5,368,709,120 bytes, which exceeds the int range.
                foreach (var xKeepFile in xFilesToKeep) {
                    xFileSize += xKeepFile.Length;
                }

                if (xFilesToKeep.Count > 0) {
                    tempcallback(xFileSize, xFilesToKeep);
                }
            }
        }

        #endregion

        #region form events and global routines

        /// <summary>
        ///     Hide the list form
        /// </summary>
        internal void HideSoftwareDistributionDownloadedListForm() {
            Hide();
        }

        /// <summary>
        ///     Set the position of the list form
        /// </summary>
        /// <param name="inPos"></param>
        internal void SetSoftwareDistributionDownloadListFormPosition(Rectangle inPos) {
            // Takes the position and height from the rectangle but keeps the form's current width.
            // Any exception from moving or resizing is swallowed.
            try {
                Location = new Point(inPos.Left, inPos.Top);
                Size = new Size(Width, inPos.Height);
            } catch {
                // avoid any errors...
            }
        }

        /// <summary>
        ///     Open untracked the list form
        /// </summary>
        /// <param name="inPos"></param>
        internal void OpenSoftwareDistributionDownloadedListForm(Rectangle inPos) {
            // A form that is already visible is only brought forward, so one instance is never
            // shown twice. Both paths then apply the requested position.
            if (Visible) {
                BringToFront();
            } else {
                Show();
            }

            SetSoftwareDistributionDownloadListFormPosition(inPos);
        }

        private void Form_SoftwareDistributionDownloadedList_FormClosing(object sender, FormClosingEventArgs e) {
            //discard the dialog
            // When the user closes it, closing only hides the form. The same instance is reused by
            // the next open.
            if (e.CloseReason == CloseReason.UserClosing) {
                // Other close reasons, such as application shutdown, are not cancelled and let the
                // form really close.
                Hide();
                e.Cancel = true;
            }
        }

        private void button_UnassignedFiles_Click(object sender, EventArgs e) {
            // Deletion failures are swallowed per file. The panel and button are hidden afterwards
            // whether or not every file was removed.
            if (_filesToDelete != null && _filesToDelete.Count > 0) {
                foreach (var xFI in _filesToDelete) {
                    // skip files that a loaded package references by now
                    if (Class_DKILibrary.GetInstance(_mainoptions.HDGUARDdeployPackagesFolder).LoadedPackages.Values
                                        .Any(x => x.Filename.ToLower() == xFI.Name.ToLower())) {
                        continue;
                    }
                    try {
                        File.Delete(xFI.FullName);
                    } catch {
                        // if a file isn't accessable, go on
                    }
                }
            }

            alphaPanel_UnassignedFiles.Visible = false;
            button_UnassignedFiles.Enabled = false;
            button_UnassignedFiles.Visible = false;
            // Gives the list the full client height minus an 8-pixel margin. For example, a client
            // height of 500 and a list Top of 40 give 500 - 48 = 452.
            flowLayoutPanel_DownloadedList.Height =
                ClientSize.Height - (flowLayoutPanel_DownloadedList.Top + 8);
        }

        #endregion //form events

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            var resources = new ComponentResourceManager(typeof(Form_SoftwareDistributionDownloadedList));
            this.flowLayoutPanel_DownloadedList = new System.Windows.Forms.FlowLayoutPanel();
            this.label_Text = new System.Windows.Forms.Label();
            this.label_Caption = new System.Windows.Forms.Label();
            this.button_UnassignedFiles = new System.Windows.Forms.Button();
            this.alphaPanel_UnassignedFiles = new AlphaControl.AlphaPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel_DownloadedList
            // 
            resources.ApplyResources(this.flowLayoutPanel_DownloadedList, "flowLayoutPanel_DownloadedList");
            this.flowLayoutPanel_DownloadedList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel_DownloadedList.Name = "flowLayoutPanel_DownloadedList";
            // 
            // label_Text
            // 
            resources.ApplyResources(this.label_Text, "label_Text");
            this.label_Text.Name = "label_Text";
            // 
            // label_Caption
            // 
            resources.ApplyResources(this.label_Caption, "label_Caption");
            this.label_Caption.BackColor = System.Drawing.Color.Transparent;
            this.label_Caption.Name = "label_Caption";
            // 
            // button_UnassignedFiles
            // 
            resources.ApplyResources(this.button_UnassignedFiles, "button_UnassignedFiles");
            this.button_UnassignedFiles.Name = "button_UnassignedFiles";
            this.button_UnassignedFiles.UseVisualStyleBackColor = true;
            this.button_UnassignedFiles.Click += new System.EventHandler(this.button_UnassignedFiles_Click);
            // 
            // alphaPanel_UnassignedFiles
            // 
            this.alphaPanel_UnassignedFiles.AlphaValue = 127;
            this.alphaPanel_UnassignedFiles.BackColor = System.Drawing.Color.Transparent;
            this.alphaPanel_UnassignedFiles.BaseColor = System.Drawing.Color.Transparent;
            this.alphaPanel_UnassignedFiles.ButtonColor = System.Drawing.Color.OrangeRed;
            this.alphaPanel_UnassignedFiles.CornerRadius = 0;
            resources.ApplyResources(this.alphaPanel_UnassignedFiles, "alphaPanel_UnassignedFiles");
            this.alphaPanel_UnassignedFiles.ForeColor = System.Drawing.Color.White;
            this.alphaPanel_UnassignedFiles.Name = "alphaPanel_UnassignedFiles";
            this.alphaPanel_UnassignedFiles.PanelColor = System.Drawing.Color.OrangeRed;
            this.alphaPanel_UnassignedFiles.PanelText = null;
            this.alphaPanel_UnassignedFiles.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            // 
            // Form_SoftwareDistributionDownloadedList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.button_UnassignedFiles);
            this.Controls.Add(this.alphaPanel_UnassignedFiles);
            this.Controls.Add(this.label_Caption);
            this.Controls.Add(this.label_Text);
            this.Controls.Add(this.flowLayoutPanel_DownloadedList);
            this.Name = "Form_SoftwareDistributionDownloadedList";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_SoftwareDistributionDownloadedList_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
