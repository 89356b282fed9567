/*
 * Shows one software package from a search result as a card, with a title, description,
 * manufacturer, download state, size, logo, and an optional hints section. The constructor first
 * cleans the package hints, stores its inputs, builds the designer controls, and then fills and
 * lays them out from the package data. Description and hints can expand, and that changes the
 * control's Height. Tag holds the height from before the hints were shown, so the control can
 * shrink back when they are hidden. Clicking the download icon passes the package and search ID
 * back through the callback. The owner can mark the card as downloaded, or grey it out and restore
 * it.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using HDMaster.SoftwareDistribution;
using TallaVia.ViewModels;
using HDMShare;
using ToggleButton_Demo;

namespace HDMaster
{ 
    internal partial class SoftwareDistributionSearchObject : UserControl
    {
        /// <summary>
        /// Height in pixels of the collapsed description. Only text taller than this value plus 16
        /// (83) is cut back to it and gets the "show more" link.
        /// </summary>
        private const    Int32                                   DescriptionTextHeight = 67;
        /// <summary>
        /// Called when the download icon is clicked, with this control, the package, and _SearchID.
        /// </summary>
        private readonly SoftwareDistributionAddNewDownloadObject _downloadCallback;
        private readonly Options                                  _mainoptions;
        private readonly SoftwarePackageToDisplay                 _SoftwarePackageInfo;
        private          Guid                                     _SearchID;
        /// <summary>
        /// Logo shown while the control is enabled. _grayedLogo is its disabled-look copy, and the
        /// two are swapped by EnableSubControls and DisableSubControls.
        /// </summary>
        private          Image                                    _coloredLogo;
        private          Image                                    _grayedLogo;

        #region Methods

        #region private

        /// <summary>
        /// Removes German sentences saying Windows XP is not supported, and strips XP out of
        /// combined OS lists so the rest of the note stays. Null or empty input is returned
        /// unchanged.
        /// </summary>
        private String ClearUpSoftwarePackageHints(String inPackageHints)
        {
            String retval;

            // Text that mentions neither "WindowsXP" nor "Windows XP" is passed through as-is and
            // only has its blank lines collapsed below.
            if (!String.IsNullOrEmpty(inPackageHints))
            {
                if (inPackageHints.Contains("WindowsXP") || inPackageHints.Contains("Windows XP"))
                {
                    // This chain deletes whole sentences, in several spelling and spacing
                    // variants, that only concern XP. After it, what is left is trimmed.
                    retval = inPackageHints
                            .Replace("Betriebssysteme:\r\n- WindowsXP wird von diesem Paket nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme:\r\n- Windows XP wird von diesem Paket nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme:\r\n-Windows XP wird von diesem Paket nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme:\r\n- WindowsXP wird von diesem Paket nicht unterstüzt", string.Empty)
                            .Replace("Betriebssysteme:\r\n- WindowsXP wird von dieser Software nicht unterstüzt", string.Empty)
                            .Replace("Betriebssysteme:\r\n-WindowsXP wird von dieser Software nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme:\r\n - WindowsXP wird von dieser Software nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme:\r\n- Windows XP wird von dieser Software nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme:\r\n-WindowsXP wird nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme:\r\n- Windows XP wird nicht unterstützt", string.Empty)
                            .Replace("Betriebssystem:\r\n- WindowsXP wird nicht unterstützt", string.Empty)
                            .Replace("Betriebssysteme\r\n- Windows XP wird nicht unterstützt!", string.Empty)
                            .Replace("Betriebssysteme:\r\nWindowsXP wird nicht unterstüzt.\r\n", string.Empty)
                            .Replace("Betriessysteme:\r\n- WindowsXP wird von diesem Paket nicht unterstützt", string.Empty)
                            .Replace("Das Paket wird nicht von Windows XP unterstützt.", string.Empty)
                            .Replace("Windows XP wird nicht unterstützt!", string.Empty)
                            .Replace("WindowsXP wird nicht unterstützt.", string.Empty)
                            .Replace("Windows XP wird nicht unterstützt.", string.Empty)
                            .Trim();

                    // From here on, each step removes only the XP part of a sentence that also
                    // names other systems. For example, "Windows XP und 32-Bit Systeme werden
                    // nicht unterstützt!" becomes "32-Bit Systeme werden nicht unterstützt!".
                    if (retval.Contains("Betriebssysteme:\r\n- WindowsXP wird von dieser Software nicht unterstützt\r\n\r\n"))
                        retval = retval.Replace("Betriebssysteme:\r\n- WindowsXP wird von dieser Software nicht unterstützt\r\n\r\n", string.Empty).Trim();

                    if (retval.Contains("- WindowsXP wird von diesem Paket nicht unterstüzt!"))
                        retval = retval.Replace("- WindowsXP wird von diesem Paket nicht unterstüzt!", string.Empty).Trim();

                    if (retval.Contains("Windows XP und 32-Bit Systeme werden nicht unterstützt!"))
                        retval = retval.Replace("Windows XP und ", string.Empty).Trim();

                    if (retval.Contains("WindowsXP und 32-Bit Systeme werden von diesem Paket nicht unterstüzt"))
                        retval = retval.Replace("WindowsXP und ", string.Empty).Trim();

                    if (retval.Contains("Windows XP und 32 - Bit Betriebssysteme werden nicht unterstützt!"))
                        retval = retval.Replace("Windows XP und ", string.Empty).Trim();

                    if (retval.Contains("Windows XP und 32-Bit Betriebssysteme werden nicht unterstützt!"))
                        retval = retval.Replace("Windows XP und ", string.Empty).Trim();

                    if (retval.Contains("Windows XP und Windows") || retval.Contains("WindowsXP und Windows"))
                        if (retval.Contains("wird von dieser Software nicht unterstüzt"))
                            retval = retval.Replace("Windows XP und ", string.Empty).Replace("WindowsXP und ", string.Empty).Trim();

                    if (retval.Contains("- Windows XP und Windows 10 wird von dieser Software nicht unterstüzt"))
                        retval = retval.Replace("Windows XP und ", string.Empty).Trim();

                    if (retval.Contains("- WindowsXP, Windows8 und Windows10 werden nicht unterstüzt"))
                        retval = retval.Replace("WindowsXP, ", string.Empty).Trim();

                    // Removes a bare "WindowsXP" from plural lists unless it is followed by "und",
                    // because the steps above already handle that form. Separator variants are
                    // removed first, so no stray comma or space is left.
                    if (retval.Contains("WindowsXP,") || retval.Contains("WindowsXP"))
                        if (!retval.Contains("WindowsXP und"))
                            if (retval.Contains("werden nicht unterstützt") || retval.Contains("werden von diesem Paket nicht unterstüzt") || retval.Contains("werden von diesem Paket nicht unterstützt"))
                                retval = retval.Replace("WindowsXP, ", string.Empty).Replace("WindowsXP,", string.Empty).Replace("WindowsXP ", string.Empty).Replace("WindowsXP", string.Empty).Trim();

                    if (retval.Contains("Windows XP und ") && retval.Contains("wird nicht unterstützt"))
                        retval = retval.Replace("Windows XP und ", string.Empty).Trim();

                    // Removes "XP, " only, so "Windows XP, 8 und 10 werden nicht unterstützt!"
                    // becomes "Windows 8 und 10 werden nicht unterstützt!".
                    if (retval.Contains("Windows XP, 8 und 10 werden nicht unterstützt!"))
                        retval = retval.Replace("XP, ", string.Empty).Trim();

                    if (retval.Contains("Windows XP, 7 und 8 werden nicht unterstützt!"))
                        retval = retval.Replace("XP, ", string.Empty).Trim();

                    if (retval.Contains("Windows XP wird von Java nicht unterstützt."))
                        retval = retval.Replace("Windows XP wird von Java nicht unterstützt.", string.Empty).Trim();

                    if (retval.Contains("WindowsXP und 32-Bit Betriebssysteme"))
                        retval = retval.Replace("WindowsXP und ", string.Empty).Trim();

                    // Also rewrites the plural verb to singular, because only one system is left
                    // in the sentence.
                    if (retval.Contains("WindowsXP und Windows 8 werden"))
                        retval = retval.Replace("WindowsXP und Windows 8 werden", "Windows 8 wird").Trim();
                }
                else
                    retval = inPackageHints;
            }
            else
                retval = inPackageHints;

            // Collapses runs of blank lines left by the removals, repeating until no triple break
            // remains. For example, four CRLFs become three and then two.
            while (!String.IsNullOrEmpty(retval) && retval.Contains("\r\n\r\n\r\n"))
                retval = retval.Replace("\r\n\r\n\r\n", "\r\n\r\n");

            return retval;
        }

        /// <summary>
        /// Fills the designer controls from _SoftwarePackageInfo. It must run after
        /// InitializeComponent, because it measures fonts and sizes of existing controls.
        /// </summary>
        private void InitSoftwareDistributionControl()
        {
            var displaytitle = !String.IsNullOrWhiteSpace(_SoftwarePackageInfo.SoftwareVersion) ? _SoftwarePackageInfo.SoftwareName + " " +
                                                                                                   _SoftwarePackageInfo.SoftwareVersion : _SoftwarePackageInfo.SoftwareName;

            displaytitle = displaytitle.Replace("_", " ");
            // Width available for the title. It shrinks to 390 when hints exist, which leaves room
            // for the hint label and toggle placed at x 454 and 563.
            var maxTextWidth = 550;
            
            if (!String.IsNullOrEmpty(_SoftwarePackageInfo.Hints))
                maxTextWidth = 390;

            var fulltitle = displaytitle;

            // Removes one character at a time until the title plus an ellipsis fits. The ellipsis
            // is part of the measurement, so the final "..." text never exceeds maxTextWidth.
            while (TextRenderer.MeasureText(displaytitle + "...", label_Caption.Font).Width > maxTextWidth) 
                displaytitle = displaytitle.Remove(displaytitle.Length - 1);

            // The full title stays reachable through a tooltip whenever it had to be shortened.
            if (fulltitle != displaytitle)
            {
                toolTip_Caption.SetToolTip(label_Caption, fulltitle);
                
                displaytitle += "...";
            }

            label_Caption.Text                 = displaytitle;
            // A width limit with height 0 lets the AutoSize label wrap and grow downward, so its
            // Height then reflects the full text.
            label_DescriptionText.MaximumSize  = new Size(530, 0);
            label_DescriptionText.AutoSize     = true;
            label_DescriptionText.Text         = _SoftwarePackageInfo.Description.Trim();

            // Cuts the description back only when it is clearly taller than the collapsed height.
            // For example, text 100 px high is cut to 67, while 80 px is left in full. The "show
            // more" link is placed under the label's right edge, 8 px in.
            if (label_DescriptionText.Height > DescriptionTextHeight + 16)
            {
                label_DescriptionText.AutoSize = false;
                label_DescriptionText.Size     = new Size(530, DescriptionTextHeight);

                label_DescriptionTextShowMore.Location = new Point(label_DescriptionText.Left + label_DescriptionText.Width - label_DescriptionTextShowMore.Width - 8,
                                                                   label_DescriptionText.Top + label_DescriptionText.Height);
                
                label_DescriptionTextShowMore.Visible = true;
            }

            label_DownloadSizeValue.Text    = _SoftwarePackageInfo.Filesize;
            // Hides the size when it is blank or the placeholder "n/a". Text is still assigned in
            // either case.
            label_DownloadSizeValue.Visible = !String.IsNullOrWhiteSpace(_SoftwarePackageInfo.Filesize) && _SoftwarePackageInfo.Filesize != "n/a";

            // A blank author, or "leer" in any letter case, hides both manufacturer labels.
            // Otherwise the value label is placed 4 px right of its caption.
            if (String.IsNullOrWhiteSpace(_SoftwarePackageInfo.Author) || _SoftwarePackageInfo.Author.ToLower() == "leer")
            {
                label_Manufacturer.Visible      = false;
                label_ManufacturerValue.Visible = false;
            }
            else
            {
                label_Manufacturer.Visible      = true;
                label_ManufacturerValue.Visible = true;
                
                label_ManufacturerValue.Text = _SoftwarePackageInfo.Author;
                label_Manufacturer.Location      = new Point(73, 26);
                label_ManufacturerValue.Location = new Point(label_Manufacturer.Left + label_Manufacturer.Width + 4, 26);
            }

            // Decodes the package icon bytes into a bitmap and builds a greyed copy for the
            // disabled state. A null or undecodable icon throws, which leads to the fallback.
            try
            {
                var stream          = new MemoryStream();
                var logoBytes       = _SoftwarePackageInfo.Icon;
                
                stream.Write(logoBytes, 0, Convert.ToInt32(logoBytes.Length));
                stream.Position = 0;

                var bitmap   = new Bitmap(stream, false);

                stream.Dispose();

                _coloredLogo = bitmap;
                _grayedLogo  = ToolStripRenderer.CreateDisabledImage(bitmap);
            }
            catch 
            {
                // Falls back to the default package icon, or a blank 48x48 bitmap if that resource
                // fails. _grayedLogo stays null on these paths.
                try
                {
                    _coloredLogo = Resource_NewIcons._48x48_SoftwareVerteilung_Default_black;
                }
                catch { _coloredLogo = new Bitmap(48, 48); }
            }

            pictureBox_Logo.Image = _coloredLogo;

            // A package already present in the deploy packages folder shows as downloaded in
            // green. Otherwise it shows as requestable when a download request is needed, or as
            // available.
            if (Class_DKILibrary.GetInstance(_mainoptions.HDGUARDdeployPackagesFolder).Contains(_SoftwarePackageInfo.PackageId))
            {
                label_Caption.ForeColor              = Color.Green;
                label_DownloadStateValue.Text      = HDMasterMainForm.TranslatedResources.GetString("Downloaded");
                label_DownloadStateValue.ForeColor = Color.Green;
            }
            else if (_SoftwarePackageInfo.RequiredDownloadRequest)
            {
                label_DownloadStateValue.Text      = HDMasterMainForm.TranslatedResources.GetString("Requestable");
                label_DownloadStateValue.ForeColor = Color.Goldenrod;
            }
            else
            {
                label_DownloadStateValue.Text      = HDMasterMainForm.TranslatedResources.GetString("Available");
                label_DownloadStateValue.ForeColor = Color.CadetBlue;
            }

            var toolTip = new ToolTip();

            // The hint toggle and its label become visible only when cleaned hints remain. The
            // hints text itself stays hidden until the toggle is switched on.
            if (!String.IsNullOrEmpty(_SoftwarePackageInfo.Hints))
            {
                label_Hints.Text                 = _SoftwarePackageInfo.Hints;
                toggleButton_ShowHint.Visible = true;
                label_ShowHintState.Visible      = true;
            }

            toolTip.SetToolTip(pictureBox_Download, HDMasterMainForm.TranslatedResources.GetString("ToolTipSoftwareDistribution_DownloadPackage"));
            label_Caption.Location = new Point(57, 3);
            label_DownloadState.Location      = new Point(3,   131);
            label_DownloadStateValue.Location = new Point(label_DownloadState.Left + label_DownloadState.Width + 4, 131);
            label_DownloadSizeValue.Location  = new Point(495, 131);
            pictureBox_Download.Location         = new Point(587, 124);
            label_ShowHintState.Location      = new Point(454, 5);
            toggleButton_ShowHint.Location    = new Point(563, 4);
        }

        #endregion

        #region internal

        /// <summary>
        /// Writes the cleaned hints back into the passed item before storing it, so later code that
        /// reads Hints from this item gets the cleaned text.
        /// </summary>
        internal SoftwareDistributionSearchObject(SoftwarePackageToDisplay inSoftwarePackageItem,
                                                  SoftwareDistributionAddNewDownloadObject inDownloadCallback,
                                                  Guid                                     inSearchID,
                                                  Options                                  inOptions)
        {
            inSoftwarePackageItem.Hints = ClearUpSoftwarePackageHints(inSoftwarePackageItem.Hints);
            _mainoptions                = inOptions;
            _SoftwarePackageInfo             = inSoftwarePackageItem;
            _downloadCallback                = inDownloadCallback;
            _SearchID                        = inSearchID;
            
            InitializeComponent();

            InitSoftwareDistributionControl();
        }

        #endregion

        #region eventfunction

        /// <summary>
        /// Only swaps the icon while enabled, so the grey icon set by DisableSubControls is not
        /// replaced on hover.
        /// </summary>
        private void pictureBox_Download_MouseEnter(object sender, EventArgs e)
        {
            if (pictureBox_Download.Enabled)
                pictureBox_Download.Image = imageList_Download.Images["Download_blue"];
        }
        private void pictureBox_Download_MouseLeave(object sender, EventArgs e)
        {
            if (pictureBox_Download.Enabled)
                pictureBox_Download.Image = imageList_Download.Images["Download_black"];
        }
        private void pictureBox_Download_Click(object sender, EventArgs e)
        {
            // Nothing happens when no callback was given.
            _downloadCallback?.Invoke(this, _SoftwarePackageInfo, _SearchID);
        }
        private void label_DescriptionTextShowMore_MouseEnter(object sender, EventArgs e)
        {
            // Each hover builds a new Font from the current one to bold the link. MouseLeave does
            // the same to set it back to regular.
            label_DescriptionTextShowMore.Font      = new Font(label_DescriptionTextShowMore.Font, FontStyle.Bold);
            label_DescriptionTextShowMore.ForeColor = Color.FromArgb(47, 77, 115);
        }

        private void label_DescriptionTextShowMore_MouseLeave(object sender, EventArgs e)
        {
            label_DescriptionTextShowMore.Font      = new Font(label_DescriptionTextShowMore.Font, FontStyle.Regular);
            label_DescriptionTextShowMore.ForeColor = SystemColors.ControlText;
        }

        /// <summary>
        /// Expands the description to its full wrapped height and grows the control by the
        /// difference. For example, 67 px to 120 px adds 53 to Height. The link is then hidden, so
        /// this runs at most once through the link.
        /// </summary>
        private void label_DescriptionTextShowMore_Click(object sender, EventArgs e)
        {
            var oldHeight  = label_DescriptionText.Height;
            
            label_DescriptionText.AutoSize = true;
            
            
            if (label_Hints.Visible)
            {
                panel_LineHints.Location = new Point(label_DescriptionText.Left, label_DescriptionText.Top + label_DescriptionText.Height + 4);
                label_Hints.Location     = new Point(label_DescriptionText.Left, label_DescriptionText.Top + label_DescriptionText.Height + 8);
            }

            Height += label_DescriptionText.Height - oldHeight;

            // Keeps the saved height from before the hints in step with the growth, so hiding the
            // hints later returns to the expanded size. Without a saved integer, the current
            // Height is stored.
            if (Tag != null && Tag.GetType() == typeof(Int32))
                Tag = (Int32) Tag + (label_DescriptionText.Height - oldHeight);
            else
                Tag = Height;
            

            label_DescriptionTextShowMore.Visible= false;
        }
        
        private void toggleButton_ShowHint_DoubleClick(object sender, EventArgs e)
        {
            // Flips the toggle state on double-click.
            if (sender.GetType() == typeof(ToggleButton))
                if (((ToggleButton) sender).ToggleState == ToggleButton.ToggleButtonState.OFF)
                    ((ToggleButton) sender).ToggleState = ToggleButton.ToggleButtonState.ON;
                else
                    ((ToggleButton) sender).ToggleState = ToggleButton.ToggleButtonState.OFF;
        }
        
        /// <summary>
        /// OFF hides the hints and restores the height saved in Tag. Tag is null until set, and the
        /// failed cast is caught, so Height is left as it is.
        /// </summary>
        private void toggleButton_ShowHint_ButtonStateChanged(object sender, ToggleButton.ToggleButtonStateEventArgs e)
        {
            if (e.ToggleState == ToggleButton.ToggleButtonState.OFF)
            {
                label_Hints.Visible      = false;
                panel_LineHints.Visible = false;
                try
                {
                    Height = (Int32) Tag;
                }
                catch { }
            }
            else
            {
                // While the description is collapsed, the hints go under the "show more" link.
                // Otherwise they go under the description itself.
                if (label_DescriptionTextShowMore.Visible)
                {
                    panel_LineHints.Location = new Point(label_DescriptionText.Left, label_DescriptionTextShowMore.Top + label_DescriptionTextShowMore.Height + 4);
                    label_Hints.Location     = new Point(label_DescriptionText.Left, label_DescriptionTextShowMore.Top + label_DescriptionTextShowMore.Height + 8);
                }
                else
                {
                    panel_LineHints.Location = new Point(label_DescriptionText.Left, label_DescriptionText.Top + label_DescriptionText.Height + 4);
                    label_Hints.Location     = new Point(label_DescriptionText.Left, label_DescriptionText.Top + label_DescriptionText.Height + 8);
                }

                // Saves the current height so switching the hints off can restore it.
                Tag = Height;

                // Grows by the hints height plus 8, minus any space the description leaves unused
                // below 67 px. For example, with Height 153, hints 40, and description 50, the
                // result is 153 + 40 + 8 - 17 = 184. Max keeps the control from ever shrinking
                // here.
                Height = Math.Max(Height, Height + label_Hints.Height + 8 - Math.Max(0, DescriptionTextHeight - label_DescriptionText.Height));

                label_Hints.Visible      = true;
                panel_LineHints.Visible = true;
            }
        }

        #endregion
        
        #endregion

        #region Properties

        #region internal

        /// <summary>
        /// The displayed package's ID, or Guid.Empty when no package is held.
        /// </summary>
        internal Guid ID
        {
            get
            {
                return _SoftwarePackageInfo == null ? Guid.Empty : _SoftwarePackageInfo.PackageId;
            }
        }

        #endregion

        #endregion

        #region Methods

        #region internal

        /// <summary>
        /// Applies the same green "Downloaded" marking that initialisation uses for packages
        /// already in the deploy folder.
        /// </summary>
        internal void PackageHasBeenDownloaded()
        {
            label_Caption.ForeColor              = Color.Green;
            label_DownloadStateValue.Text      = HDMasterMainForm.TranslatedResources.GetString("Downloaded");
            label_DownloadStateValue.ForeColor = Color.Green;
        }

        /// <summary>
        /// Greys the card out. The toggle gets light colours, the download icon becomes grey, and
        /// the logo switches to _grayedLogo, which is null when the icon could not be decoded.
        /// </summary>
        internal void DisableSubControls()
        {
            label_Caption.Enabled              = false;
            label_Manufacturer.Enabled         = false;
            label_ManufacturerValue.Enabled    = false;
            label_ShowHintState.Enabled        = false;
            label_DescriptionText.Enabled      = false;
            label_DownloadState.Enabled        = false;
            label_DownloadStateValue.Enabled   = false;
            label_DownloadSizeValue.Enabled    = false;
            label_DescriptionTextShowMore.Enabled = false;
            panel_LineHints.Enabled              = false;
            pictureBox_Download.Enabled          = false;

            toggleButton_ShowHint.Enabled     = false;
            toggleButton_ShowHint.ActiveColor = Color.FromArgb(240, 240, 240);
            toggleButton_ShowHint.SliderColor = Color.LightGray;

            if (toggleButton_ShowHint.Visible && toggleButton_ShowHint.ToggleState != ToggleButton.ToggleButtonState.OFF)
                toggleButton_ShowHint.ToggleState = ToggleButton.ToggleButtonState.ON;
                                                       
            pictureBox_Download.Image = imageList_Download.Images["Download_gray"];

            pictureBox_Logo.Image = _grayedLogo;
        }

        /// <summary>
        /// Reverses DisableSubControls. It restores the designer's toggle colours, the black
        /// download icon, and the coloured logo.
        /// </summary>
        internal void EnableSubControls()
        {
            label_Caption.Enabled               = true;
            label_Manufacturer.Enabled          = true;
            label_ManufacturerValue.Enabled     = true;
            label_ShowHintState.Enabled         = true;
            label_DescriptionText.Enabled       = true;
            label_DownloadState.Enabled         = true;
            label_DownloadStateValue.Enabled    = true;
            label_DownloadSizeValue.Enabled     = true;
            label_DescriptionTextShowMore.Enabled = true;
            panel_LineHints.Enabled               = true;
            pictureBox_Download.Enabled           = true;
            toggleButton_ShowHint.Enabled         = true;
            toggleButton_ShowHint.ActiveColor     = Color.FromArgb(47, 77, 115);
            toggleButton_ShowHint.SliderColor     = Color.Black;
            pictureBox_Download.Image             = imageList_Download.Images["Download_black"];

            pictureBox_Logo.Image = _coloredLogo;
        }

        #endregion

        #endregion
    }
}
