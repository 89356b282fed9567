/*
 * Provides one shared window for searching software packages page by page and downloading them. A
 * search fills the results panel with one search control per package, 25 per page, and scrolling
 * to the bottom requests the next page until a short page marks the end. Clicking download on a
 * result adds a download control to the download panel, disables the result and starts a
 * downloader. The downloader's progress callbacks are marshalled to the UI thread and decoded from
 * sentinel values. Removing a download re-enables the matching result, finishing one marks it as
 * downloaded, and a companion downloaded-list window is kept positioned to the right of this one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;
using AlphaControl;
using HDMaster.SoftwareDistribution;
using TallaVia.ViewModels;
using HDMShare;

namespace HDMaster
{
	public class Form_SoftwareDistributionManagment : Form
	{
		/// <summary>
		/// Same signature as ShowDownloadItemProgress, so that method can be handed to Invoke when
		/// it is called off the UI thread.
		/// </summary>
		private delegate void ShowDownloadItemProgressDelegate(object inDownloadProgressObject, long? inTotalFileSize, long inTotalBytesDownloaded, double? inProgressPercentage);

		/// <summary>
		/// The only instance: the constructor is private, and the form and its controls are built
		/// when the type is initialized, before the first open.
		/// </summary>
		private static readonly Form_SoftwareDistributionManagment _instance = new Form_SoftwareDistributionManagment();

		private Form_SoftwareDistributionDownloadedList _downloadlist;

		private Options _mainOptions;

		/// <summary>
		/// Next page index to request. A new search resets it to 0, each full page advances it, and
		/// a short page sets it to -1, which stops scroll-loading.
		/// </summary>
		private int _currentSearchpage;

		/// <summary>
		/// Page size sent to the search, also compared with the result count to detect the last
		/// page.
		/// </summary>
		private const int _currentCount = 25;

		/// <summary>
		/// Captured when the search button is clicked, so later pages keep using the same text even
		/// if the textbox is edited.
		/// </summary>
		private string _currentSearchstring;

		private IContainer components;

		private FlowLayoutPanel flowLayoutPanel_SearchResults;

		private TextBox textBox_Search;

		private Button button_Search;

		private PictureBox pictureBox_Symbol;

		private Label label_DialogText;

		private Label label_Search;

		private Label label_SearchResults;

		private Label label_Downloadlist;

		private FlowLayoutPanel flowLayoutPanel_Download;

		private Button button_Close;

		private Panel panel_lineBottom;

		private Panel panel_lineTop;

		private System.Windows.Forms.CheckBox checkBox_DownloadedList;

		private Label label_Caption;

		private Label label_SearchButtonHint;

		private AlphaControl.AlphaPanel alphaPanel_DebugServer;

		internal void SetOptions(Options inOptions)
		{
			this._mainOptions = inOptions;
		}

		/// <summary>
		/// Options are taken only on the first call, and the downloaded list is created once with
		/// them. An already visible window is brought to front instead of being shown again.
		/// </summary>
		internal static void OpenSoftwareDistributionManagmentForm(Options inOptions)
		{
			if (Form_SoftwareDistributionManagment._instance._mainOptions == null)
			{
				Form_SoftwareDistributionManagment._instance._mainOptions = inOptions;
			}
			if (Form_SoftwareDistributionManagment._instance._downloadlist == null)
			{
				Form_SoftwareDistributionManagment._instance._downloadlist = new Form_SoftwareDistributionDownloadedList(Form_SoftwareDistributionManagment._instance._mainOptions);
			}
			if (Form_SoftwareDistributionManagment._instance._mainOptions.UseDebugHDGUARDdeployDownloadServer)
			{
				Form_SoftwareDistributionManagment._instance.alphaPanel_DebugServer.PanelText = HDMasterMainForm.TranslatedResources.GetString("SoftwareDistributionDebugServer").Replace("\\n", Environment.NewLine);
				Form_SoftwareDistributionManagment._instance.alphaPanel_DebugServer.Visible = true;
			}
			if (Form_SoftwareDistributionManagment._instance.Visible)
			{
				Form_SoftwareDistributionManagment._instance.BringToFront();
				return;
			}
			Form_SoftwareDistributionManagment._instance.Show();
		}

		private Form_SoftwareDistributionManagment()
		{
			this.InitializeComponent();
			// Process-wide ServicePointManager setting, so it affects every HTTP connection the
			// process makes, not only this form's.
			ServicePointManager.DefaultConnectionLimit = 10;
		}

		/// <summary>
		/// Starts a download unless the download panel already holds one with the same PackageId.
		/// The sender is cast to SoftwareDistributionSearchObject, so it must be one.
		/// </summary>
		private void DownloadButtonClick(object sender, SoftwarePackageToDisplay inDownloadItem, Guid inSearchID)
		{
			bool flag = false;
			foreach (Control control in this.flowLayoutPanel_Download.Controls)
			{
				if (control.GetType() == typeof(SoftwareDistributionDownloadObject) && ((SoftwareDistributionDownloadObject)control).ID == inDownloadItem.PackageId)
				{
					flag = true;
					break;
				}
			}
			if (!flag)
			{
				// The download control keeps the originating search control as its parent and
				// receives the remove and finish callbacks below.
				SoftwareDistributionDownloadObject softwareDistributionDownloadObject = new SoftwareDistributionDownloadObject(sender, inDownloadItem, RemoveDownloadButtonClick, FinishedDownloadControlCallback, inSearchID, this._mainOptions);
				this.flowLayoutPanel_Download.Controls.Add(softwareDistributionDownloadObject);
				((SoftwareDistributionSearchObject)sender).DisableSubControls();
				softwareDistributionDownloadObject.Downloading = true;
				softwareDistributionDownloadObject.StartedDownload();
				// The downloader reports through ShowDownloadItemProgress, passing this download
				// control back as the progress object.
				Class_DKIDownloader @class_DKIDownloader = new Class_DKIDownloader(ShowDownloadItemProgress, softwareDistributionDownloadObject, this._mainOptions);
				@class_DKIDownloader.GetSoftware(inDownloadItem.PackageId, inDownloadItem.Filename, inSearchID);
			}
		}

		/// <summary>
		/// Re-enables the originating result, then also any result now in the panel with the same
		/// PackageId, since a new search may have replaced the original control. Disposing the
		/// download control removes it from the panel.
		/// </summary>
		private void RemoveDownloadButtonClick(object sender, object inParent, SoftwarePackageToDisplay inDownloadItem)
		{
			if (inParent != null && inParent.GetType() == typeof(SoftwareDistributionSearchObject))
			{
				((SoftwareDistributionSearchObject)inParent).EnableSubControls();
			}
			foreach (Control control in this.flowLayoutPanel_SearchResults.Controls)
			{
				if (control.GetType() == typeof(SoftwareDistributionSearchObject) && ((SoftwareDistributionSearchObject)control).ID == inDownloadItem.PackageId)
				{
					((SoftwareDistributionSearchObject)control).EnableSubControls();
					break;
				}
			}
			((SoftwareDistributionDownloadObject)sender).Dispose();
		}

		/// <summary>
		/// Same two-step lookup as removal, but marks results as downloaded; the download control
		/// stays in the panel.
		/// </summary>
		private void FinishedDownloadControlCallback(object sender, object inParent, SoftwarePackageToDisplay inDownloadItem)
		{
			if (inParent != null && inParent.GetType() == typeof(SoftwareDistributionSearchObject))
			{
				((SoftwareDistributionSearchObject)inParent).PackageHasBeenDownloaded();
			}
			foreach (Control control in this.flowLayoutPanel_SearchResults.Controls)
			{
				if (control.GetType() == typeof(SoftwareDistributionSearchObject) && ((SoftwareDistributionSearchObject)control).ID == inDownloadItem.PackageId)
				{
					((SoftwareDistributionSearchObject)control).PackageHasBeenDownloaded();
					break;
				}
			}
		}

		/// <summary>
		/// Requests page _currentSearchpage for _currentSearchstring. On error text a message box
		/// is shown and nothing is added; a null result adds nothing and leaves the page index
		/// unchanged.
		/// </summary>
		private void AppendSearchResultsToTheFlowPanel()
		{
			string text = null;
			SoftwareSearchResultsToDisplay softwareSearchResultsToDisplay = Class_DKISearch.FindSoftware(this._mainOptions, this._currentSearchstring, this._mainOptions.Proxy, out text, this._currentSearchpage, _currentCount);
			if (!string.IsNullOrWhiteSpace(text))
			{
				MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("SoftwareDistributionErrorSoftwareSearchText").Replace("\\n", Environment.NewLine) + Environment.NewLine + Environment.NewLine + "Error: " + text, Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			else
			{
				if (softwareSearchResultsToDisplay == null)
				{
					return;
				}
				// Results whose IDs are already being downloaded are added disabled, so the same
				// package cannot be queued twice.
				List<Guid> list = new List<Guid>();
				foreach (Control control2 in this.flowLayoutPanel_Download.Controls)
				{
					if (control2.GetType() == typeof(SoftwareDistributionDownloadObject))
					{
						list.Add(((SoftwareDistributionDownloadObject)control2).ID);
					}
				}
				// Example: 25 results on page 0 means page 1 is next; 12 results sets -1 and ends
				// loading. An exactly full last page costs one more request that returns fewer.
				if (softwareSearchResultsToDisplay.Results.Count() == _currentCount)
				{
					this._currentSearchpage++;
				}
				else
				{
					this._currentSearchpage = -1;
				}
				foreach (SoftwarePackageToDisplay item in softwareSearchResultsToDisplay.Results)
				{
					// Entries whose author is "DKS" in any letter case are skipped, but they still
					// count toward the page size above.
					if (item.Author.ToUpper() != "DKS")
					{
						// A missing icon is replaced with the default image's PNG bytes.
						if (item.Icon == null)
						{
							MemoryStream memoryStream = new MemoryStream();
							Resource_NewIcons._48x48_SoftwareVerteilung_Default_black.Save(memoryStream, ImageFormat.Png);
							item.Icon = memoryStream.ToArray();
						}
						SoftwareDistributionSearchObject softwareDistributionSearchObject = new SoftwareDistributionSearchObject(item, DownloadButtonClick, softwareSearchResultsToDisplay.SearchId, this._mainOptions);
						if (list.Contains(item.PackageId))
						{
							softwareDistributionSearchObject.DisableSubControls();
						}
						this.flowLayoutPanel_SearchResults.Controls.Add(softwareDistributionSearchObject);
					}
					// Pumps the message loop so the panel repaints while results are added one by
					// one.
					Application.DoEvents();
				}
			}
		}

		/// <summary>
		/// Starts a fresh search. The button stays disabled during the synchronous search and is
		/// re-enabled in finally, even if the search throws.
		/// </summary>
		private void button_Search_Click(object sender, EventArgs e)
		{
			try
			{
				this.button_Search.Enabled = false;
				this.flowLayoutPanel_SearchResults.Controls.Clear();
				this._currentSearchpage = 0;
				this._currentSearchstring = this.textBox_Search.Text;
				this.AppendSearchResultsToTheFlowPanel();
			}
			finally
			{
				this.button_Search.Enabled = true;
			}
		}

		/// <summary>
		/// When the user closes it, only hides both windows and cancels the close, so the singleton stays usable.
		/// </summary>
		private void Form_SoftwareDistributionManagment_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Other close reasons, such as application shutdown, are not cancelled.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				this.Hide();
				this._downloadlist.HideSoftwareDistributionDownloadedListForm();
				e.Cancel = true;
			}
		}

		private void button_Close_Click(object sender, EventArgs e)
		{
			this.Hide();
			this._downloadlist.HideSoftwareDistributionDownloadedListForm();
		}

		/// <summary>
		/// Decodes the sentinel triples: (-1, -1, -1) resets progress, (-1, -1, 100) finishes, (-1,
		/// -1, -2) reports an error, and (0, 0, p&gt;0) is server-side progress. Anything else is
		/// normal progress, for example (1000, 500, 50) gives SetDownloadProgress(50). Calls
		/// without a percentage are ignored. Convert.ToByte rounds and throws outside 0–255.
		/// </summary>
		private void ShowDownloadItemProgress(object inDownloadProgressObject, long? inTotalFileSize, long inTotalBytesDownloaded, double? inProgressPercentage)
		{
			if (this == null || base.IsDisposed)
			{
				return;
			}
			// Invoke is synchronous, so the calling thread waits until the UI has been updated.
			if (base.InvokeRequired)
			{
				ShowDownloadItemProgressDelegate method = ShowDownloadItemProgress;
				Invoke(method, inDownloadProgressObject, inTotalFileSize, inTotalBytesDownloaded, inProgressPercentage);
			}
			else if (inDownloadProgressObject != null && inDownloadProgressObject.GetType() == typeof(SoftwareDistributionDownloadObject) && inProgressPercentage.HasValue)
			{
				if (inTotalFileSize.HasValue && inTotalFileSize.Value == -1 && inTotalBytesDownloaded == -1L && inProgressPercentage.HasValue && inProgressPercentage.Value == -1.0)
				{
					((SoftwareDistributionDownloadObject)inDownloadProgressObject).ResetDownloadProgress();
				}
				else if (inTotalFileSize.HasValue && inTotalFileSize.Value == -1 && inTotalBytesDownloaded == -1L && inProgressPercentage.HasValue && inProgressPercentage.Value == 100.0)
				{
					((SoftwareDistributionDownloadObject)inDownloadProgressObject).FinishedDownload();
				}
				else if (inTotalFileSize.HasValue && inTotalFileSize.Value == -1 && inTotalBytesDownloaded == -1L && inProgressPercentage.HasValue && inProgressPercentage.Value == -2.0)
				{
					((SoftwareDistributionDownloadObject)inDownloadProgressObject).ErrorDownload();
				}
				else if (inTotalFileSize.HasValue && inTotalFileSize.Value == 0L && inTotalBytesDownloaded == 0L && inProgressPercentage.HasValue && inProgressPercentage.Value > 0.0)
				{
					((SoftwareDistributionDownloadObject)inDownloadProgressObject).SetServerDownloadProgress(Convert.ToByte(inProgressPercentage.Value));
				}
				else
				{
					((SoftwareDistributionDownloadObject)inDownloadProgressObject).SetDownloadProgress(Convert.ToByte(inProgressPercentage.Value));
				}
			}
		}

		/// <summary>
		/// Wired to both Resize and LocationChanged. It docks the downloaded list at x = Left +
		/// client width + 2 with the same top and height; for example, Left 100 and width 800 give
		/// x 902. Any exception is swallowed so repositioning never interrupts the move.
		/// </summary>
		private void Form_SoftwareDistributionManagment_Resize(object sender, EventArgs e)
		{
			try
			{
				if (Form_SoftwareDistributionManagment._instance != null)
				{
					this._downloadlist.SetSoftwareDistributionDownloadListFormPosition(new Rectangle(Form_SoftwareDistributionManagment._instance.Left + Form_SoftwareDistributionManagment._instance.ClientRectangle.Width + 2, Form_SoftwareDistributionManagment._instance.Top, 0, Form_SoftwareDistributionManagment._instance.Height));
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// The arrow in the caption flips between "&gt;&gt;" and "&lt;&lt;" to show the state. The
		/// list opens at the same rectangle that the resize handler uses.
		/// </summary>
		private void checkBox_DownloadedList_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBox_DownloadedList.Checked)
			{
				this.checkBox_DownloadedList.Text = this.checkBox_DownloadedList.Text.Replace(">>", "<<");
				this._downloadlist.OpenSoftwareDistributionDownloadedListForm(new Rectangle(Form_SoftwareDistributionManagment._instance.Left + Form_SoftwareDistributionManagment._instance.ClientRectangle.Width + 2, Form_SoftwareDistributionManagment._instance.Top, 0, Form_SoftwareDistributionManagment._instance.Height));
			}
			else
			{
				this.checkBox_DownloadedList.Text = this.checkBox_DownloadedList.Text.Replace("<<", ">>");
				this._downloadlist.HideSoftwareDistributionDownloadedListForm();
			}
		}

		/// <summary>
		/// Maximum - LargeChange + 1 is the largest value the scrollbar can reach, so the next page
		/// loads only at the very bottom and only while more pages remain.
		/// </summary>
		private void flowLayoutPanel_SearchResults_Scroll(object sender, ScrollEventArgs e)
		{
			if (e.ScrollOrientation == ScrollOrientation.VerticalScroll && e.NewValue == this.flowLayoutPanel_SearchResults.VerticalScroll.Maximum - this.flowLayoutPanel_SearchResults.VerticalScroll.LargeChange + 1 && this._currentSearchpage != -1)
			{
				this.AppendSearchResultsToTheFlowPanel();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Enter triggers search through AcceptButton and Esc hides through CancelButton. Most
		/// sizes and texts come from the resource file.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMaster.Form_SoftwareDistributionManagment));
			this.flowLayoutPanel_SearchResults = new System.Windows.Forms.FlowLayoutPanel();
			this.textBox_Search = new System.Windows.Forms.TextBox();
			this.label_DialogText = new System.Windows.Forms.Label();
			this.label_Search = new System.Windows.Forms.Label();
			this.label_SearchResults = new System.Windows.Forms.Label();
			this.label_Downloadlist = new System.Windows.Forms.Label();
			this.flowLayoutPanel_Download = new System.Windows.Forms.FlowLayoutPanel();
			this.button_Close = new System.Windows.Forms.Button();
			this.panel_lineBottom = new System.Windows.Forms.Panel();
			this.panel_lineTop = new System.Windows.Forms.Panel();
			this.checkBox_DownloadedList = new System.Windows.Forms.CheckBox();
			this.label_Caption = new System.Windows.Forms.Label();
			this.label_SearchButtonHint = new System.Windows.Forms.Label();
			this.button_Search = new System.Windows.Forms.Button();
			this.pictureBox_Symbol = new System.Windows.Forms.PictureBox();
			this.alphaPanel_DebugServer = new AlphaControl.AlphaPanel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Symbol)).BeginInit();
			this.SuspendLayout();
			// 
			// flowLayoutPanel_SearchResults
			// 
			resources.ApplyResources(this.flowLayoutPanel_SearchResults, "flowLayoutPanel_SearchResults");
			this.flowLayoutPanel_SearchResults.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flowLayoutPanel_SearchResults.Name = "flowLayoutPanel_SearchResults";
			this.flowLayoutPanel_SearchResults.TabStop = true;
			this.flowLayoutPanel_SearchResults.Scroll += new System.Windows.Forms.ScrollEventHandler(this.flowLayoutPanel_SearchResults_Scroll);
			// 
			// textBox_Search
			// 
			resources.ApplyResources(this.textBox_Search, "textBox_Search");
			this.textBox_Search.Name = "textBox_Search";
			// 
			// label_DialogText
			// 
			resources.ApplyResources(this.label_DialogText, "label_DialogText");
			this.label_DialogText.Name = "label_DialogText";
			// 
			// label_Search
			// 
			resources.ApplyResources(this.label_Search, "label_Search");
			this.label_Search.Name = "label_Search";
			// 
			// label_SearchResults
			// 
			resources.ApplyResources(this.label_SearchResults, "label_SearchResults");
			this.label_SearchResults.Name = "label_SearchResults";
			// 
			// label_Downloadlist
			// 
			resources.ApplyResources(this.label_Downloadlist, "label_Downloadlist");
			this.label_Downloadlist.Name = "label_Downloadlist";
			// 
			// flowLayoutPanel_Download
			// 
			resources.ApplyResources(this.flowLayoutPanel_Download, "flowLayoutPanel_Download");
			this.flowLayoutPanel_Download.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flowLayoutPanel_Download.Name = "flowLayoutPanel_Download";
			this.flowLayoutPanel_Download.TabStop = true;
			// 
			// button_Close
			// 
			resources.ApplyResources(this.button_Close, "button_Close");
			this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Close.Name = "button_Close";
			this.button_Close.UseVisualStyleBackColor = true;
			this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
			// 
			// panel_lineBottom
			// 
			resources.ApplyResources(this.panel_lineBottom, "panel_lineBottom");
			this.panel_lineBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_lineBottom.Name = "panel_lineBottom";
			// 
			// panel_lineTop
			// 
			resources.ApplyResources(this.panel_lineTop, "panel_lineTop");
			this.panel_lineTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel_lineTop.Name = "panel_lineTop";
			// 
			// checkBox_DownloadedList
			// 
			resources.ApplyResources(this.checkBox_DownloadedList, "checkBox_DownloadedList");
			this.checkBox_DownloadedList.Name = "checkBox_DownloadedList";
			this.checkBox_DownloadedList.UseVisualStyleBackColor = true;
			this.checkBox_DownloadedList.CheckedChanged += new System.EventHandler(this.checkBox_DownloadedList_CheckedChanged);
			// 
			// label_Caption
			// 
			resources.ApplyResources(this.label_Caption, "label_Caption");
			this.label_Caption.Name = "label_Caption";
			// 
			// label_SearchButtonHint
			// 
			resources.ApplyResources(this.label_SearchButtonHint, "label_SearchButtonHint");
			this.label_SearchButtonHint.Name = "label_SearchButtonHint";
			// 
			// button_Search
			// 
			resources.ApplyResources(this.button_Search, "button_Search");
			this.button_Search.Image = global::HDMaster.Resource_NewIcons._20x20_Softwareverteilung_Search_blue;
			this.button_Search.Name = "button_Search";
			this.button_Search.UseVisualStyleBackColor = true;
			this.button_Search.Click += new System.EventHandler(this.button_Search_Click);
			// 
			// pictureBox_Symbol
			// 
			this.pictureBox_Symbol.Image = global::HDMaster.Resource_NewIcons._96x96_Softwareverteilung;
			resources.ApplyResources(this.pictureBox_Symbol, "pictureBox_Symbol");
			this.pictureBox_Symbol.Name = "pictureBox_Symbol";
			this.pictureBox_Symbol.TabStop = false;
			// 
			// alphaPanel_DebugServer
			// 
			this.alphaPanel_DebugServer.AlphaValue = 127;
			resources.ApplyResources(this.alphaPanel_DebugServer, "alphaPanel_DebugServer");
			this.alphaPanel_DebugServer.BackColor = System.Drawing.Color.Transparent;
			this.alphaPanel_DebugServer.BaseColor = System.Drawing.Color.Transparent;
			this.alphaPanel_DebugServer.ButtonColor = System.Drawing.Color.OrangeRed;
			this.alphaPanel_DebugServer.CornerRadius = 0;
			this.alphaPanel_DebugServer.ForeColor = System.Drawing.Color.White;
			this.alphaPanel_DebugServer.Name = "alphaPanel_DebugServer";
			this.alphaPanel_DebugServer.PanelColor = System.Drawing.Color.OrangeRed;
			this.alphaPanel_DebugServer.PanelText = null;
			this.alphaPanel_DebugServer.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// Form_SoftwareDistributionManagment
			// 
			this.AcceptButton = this.button_Search;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Close;
			this.Controls.Add(this.alphaPanel_DebugServer);
			this.Controls.Add(this.label_SearchButtonHint);
			this.Controls.Add(this.label_Caption);
			this.Controls.Add(this.checkBox_DownloadedList);
			this.Controls.Add(this.panel_lineTop);
			this.Controls.Add(this.panel_lineBottom);
			this.Controls.Add(this.button_Close);
			this.Controls.Add(this.flowLayoutPanel_Download);
			this.Controls.Add(this.label_Downloadlist);
			this.Controls.Add(this.label_SearchResults);
			this.Controls.Add(this.label_Search);
			this.Controls.Add(this.label_DialogText);
			this.Controls.Add(this.pictureBox_Symbol);
			this.Controls.Add(this.flowLayoutPanel_SearchResults);
			this.Controls.Add(this.textBox_Search);
			this.Controls.Add(this.button_Search);
			this.Name = "Form_SoftwareDistributionManagment";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_SoftwareDistributionManagment_FormClosing);
			this.LocationChanged += new System.EventHandler(this.Form_SoftwareDistributionManagment_Resize);
			this.Resize += new System.EventHandler(this.Form_SoftwareDistributionManagment_Resize);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Symbol)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
