/*
 * Shows one library package as a row with its icon, name and remove icon. UpdatePackageInfo swaps
 * the package in place, and a click on the remove icon hands this row and its current package to
 * the callback.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TallaVia.ViewModels;

namespace HDMaster.SoftwareDistribution
{
	/// <summary>
	/// One package of the local package library in the downloaded list, with its remove button.
	/// </summary>
	internal class SoftwareDistributionListObject : UserControl
	{
		private readonly SoftwareDistributionRemoveListObject _removeCallback;
		private readonly PictureBox pictureBox_Logo = new PictureBox { Location = new Point(3, 3), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
		private readonly Label label_Name = new Label { Location = new Point(40, 3), Size = new Size(190, 32), AutoEllipsis = true };

		internal SoftwareDistributionListObject(SoftwarePackageToDisplay inPackage, SoftwareDistributionRemoveListObject inRemoveCallback)
		{
			_removeCallback = inRemoveCallback;
			Size = new Size(262, 38);
			PictureBox pictureBox_Remove = new PictureBox { Location = new Point(236, 9), Size = new Size(20, 20), Image = Resource_NewIcons._20x20_Softwareverteilung_Trash_light, Cursor = Cursors.Hand };
			// The handler reads SoftwareDistributionItemInfo at click time, so after
			// UpdatePackageInfo it reports the newer package, not the one given to the
			// constructor.
			pictureBox_Remove.Click += (s, e) => _removeCallback?.Invoke(this, SoftwareDistributionItemInfo);
			Controls.AddRange(new Control[] { pictureBox_Logo, label_Name, pictureBox_Remove });
			UpdatePackageInfo(inPackage);
		}

		internal SoftwarePackageToDisplay SoftwareDistributionItemInfo { get; private set; }

		internal Guid ID
		{
			get { return SoftwareDistributionItemInfo.PackageId; }
		}

		internal void UpdatePackageInfo(SoftwarePackageToDisplay inPackage)
		{
			SoftwareDistributionItemInfo = inPackage;
			label_Name.Text = inPackage.ToString();
			// A package without icon bytes gets the default icon; otherwise a new bitmap is read
			// from the bytes on each update.
			pictureBox_Logo.Image = inPackage.Icon == null ? Resource_NewIcons._48x48_SoftwareVerteilung_Default_black : new Bitmap(new MemoryStream(inPackage.Icon));
		}
	}
}
