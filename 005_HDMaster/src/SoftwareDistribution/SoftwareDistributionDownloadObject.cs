/*
 * Shows one catalogue download as a fixed-size row and moves it through its states:
 * StartedDownload clears the bar, SetServerDownloadProgress and SetDownloadProgress update it, and
 * FinishedDownload or ErrorDownload ends it. The remove icon doubles as the busy flag through
 * Downloading, so the icon is disabled while a download runs. On finish the package is added to
 * the library for the configured packages folder, then the finished callback fires. Both callbacks
 * get the parent search hit back, so the owner can match the row to its hit.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HDMShare;
using TallaVia.ViewModels;

namespace HDMaster.SoftwareDistribution
{
	/// <summary>
	/// One entry of the download list of the package manager: icon, name, progress and state of a
	/// catalogue download; a finished download is taken into the package library.
	/// </summary>
	internal class SoftwareDistributionDownloadObject : UserControl
	{
		/// <summary>
		/// The search hit this download came from; it is never read here, only handed back through
		/// both callbacks.
		/// </summary>
		private readonly object _parent;
		private readonly SoftwarePackageToDisplay _package;
		private readonly SoftwareDistributionDownloadObjectCallback _removeCallback;
		private readonly SoftwareDistributionDownloadObjectCallback _finishedCallback;
		private readonly Options _options;
		private readonly ProgressBar progressBar_Download = new ProgressBar { Location = new Point(48, 22), Size = new Size(200, 12) };
		private readonly Label label_State = new Label { Location = new Point(48, 36), Size = new Size(200, 16) };
		private readonly PictureBox pictureBox_Remove = new PictureBox { Location = new Point(256, 14), Size = new Size(20, 20), Image = Resource_NewIcons._20x20_Softwareverteilung_Trash_light, Cursor = Cursors.Hand };

		internal SoftwareDistributionDownloadObject(object inParent, SoftwarePackageToDisplay inPackage, SoftwareDistributionDownloadObjectCallback inRemoveCallback, SoftwareDistributionDownloadObjectCallback inFinishedCallback, Guid inSearchID, Options inOptions)
		{
			_parent = inParent;
			_package = inPackage;
			_removeCallback = inRemoveCallback;
			_finishedCallback = inFinishedCallback;
			_options = inOptions;
			Size = new Size(282, 54);
			PictureBox pictureBox_Logo = new PictureBox { Location = new Point(3, 5), Size = new Size(40, 40), SizeMode = PictureBoxSizeMode.Zoom };
			if (inPackage.Icon != null)
			{
				pictureBox_Logo.Image = new Bitmap(new MemoryStream(inPackage.Icon));
			}
			// The handler passes this control, the parent and the package; while Downloading is
			// true the icon is disabled, so a running download can't be removed.
			pictureBox_Remove.Click += (s, e) => _removeCallback?.Invoke(this, _parent, _package);
			Controls.AddRange(new Control[] { pictureBox_Logo, new Label { Location = new Point(48, 3), Size = new Size(200, 17), Text = inPackage.ToString(), AutoEllipsis = true }, progressBar_Download, label_State, pictureBox_Remove });
		}

		internal Guid ID
		{
			get { return _package.PackageId; }
		}

		/// <summary>
		/// A running download can't be removed.
		/// </summary>
		internal bool Downloading
		{
			// Downloading has no field of its own: it is the inverse of the remove icon's Enabled
			// state.
			get { return !pictureBox_Remove.Enabled; }
			set { pictureBox_Remove.Enabled = !value; }
		}

		internal void StartedDownload()
		{
			progressBar_Download.Value = 0;
			label_State.Text = HDMasterMainForm.TranslatedResources.GetString("QueryInformation");
		}

		internal void ResetDownloadProgress()
		{
			progressBar_Download.Value = 0;
		}

		internal void SetServerDownloadProgress(byte inPercentage)
		{
			// Math.Min caps the value at the bar's default Maximum of 100, so a value of 150 shows
			// a full bar while the label still reads 150%.
			progressBar_Download.Value = Math.Min((int)inPercentage, 100);
			label_State.Text = HDMasterMainForm.TranslatedResources.GetString("QueryInformation") + " " + inPercentage + "%";
		}

		internal void SetDownloadProgress(byte inPercentage)
		{
			progressBar_Download.Value = Math.Min((int)inPercentage, 100);
			label_State.Text = inPercentage + "%";
		}

		internal void FinishedDownload()
		{
			progressBar_Download.Value = 100;
			label_State.Text = HDMasterMainForm.TranslatedResources.GetString("Downloaded");
			label_State.ForeColor = Color.Green;
			Downloading = false;
			// The library gets the package before the callback runs, so the owner already finds it
			// in the library when it handles the finished event.
			Class_DKILibrary.GetInstance(_options.HDGUARDdeployPackagesFolder).Add(_package);
			_finishedCallback?.Invoke(this, _parent, _package);
		}

		internal void ErrorDownload()
		{
			label_State.Text = HDMasterMainForm.TranslatedResources.GetString("ErrorFileAccessFailed");
			label_State.ForeColor = Color.Red;
			Downloading = false;
		}
	}
}
