/*
 * Runs a dialog for entering, checking and activating a 20-character license key. Typing a
 * complete key into the masked box runs a native serial check. A cascade then picks a status code
 * and the label text, and a usable key starts a one-shot timer that activates online, or falls
 * back to a saved signature file. The status code rides in the timer's Tag so the failure paths
 * can restore the controls. The offline menu writes a request block or imports an answer file.
 * Accept stores the key and any activation data in Options, while the shared Signatures list
 * decides whether a self-registration button is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using HDMaster.Controls;
using HDMShare;

namespace HDMaster
{
	/// <summary>
	/// Modal license dialog: the designer wires Accept to DialogResult.OK and Cancel to
	/// DialogResult.Cancel, so callers read the key back from Options rather than from the form.
	/// </summary>
	public class Form_License : Form
	{
		/// <summary>
		/// Source of the stored and last-used keys, the proxy, the language and the help suffix. It
		/// is also the target of AddLicense.
		/// </summary>
		private readonly Options MainOptions;
		/// <summary>
		/// Full key kept while the box shows only its first five characters followed by bullets. It
		/// is cleared to an empty string as soon as the user edits that masked text.
		/// </summary>
		private string maskedTextBox1Lizenz = null;
		/// <summary>
		/// Activation answer bytes from the last successful online or imported activation. They
		/// stay null if no activation succeeded, and are handed to AddLicense on Accept.
		/// </summary>
		private byte[] _licenseactivationdata;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;
		private Label label_LicenseType;
		private PictureBox pictureBox_OK;
		private PictureBox pictureBox_Error;
		private MaskedTextBox maskedTextBox_Serial;
		private Label label_LicenseKey;
		private Label label_DialogText;
		private Button button_Cancel;
		private Button button_Accept;
		private PictureBox pictureBox_Dialog;
		private Label label_ActivationResult;
		private Timer timer_Onlineaktivierung;
		private PictureBox pictureBox_Loading;
		private DropDownButton dropDownButton_OfflineActivation;
		private ContextMenuStrip contextMenuStrip_OfflineActivation;
		private ToolStripMenuItem generateOnlineActivationFileToolStripMenuItem;
		private ToolStripMenuItem importOnlineActivatedFileToolStripMenuItem;
		private OpenFileDialog openFileDialog_OfflineActivation;
		private SaveFileDialog saveFileDialog_OfflineActivation;
		private Button button_TimeLimitedLicenseKeyRequest;
		private Label label_TimeLimitedLicenseKeyRequest;

		/// <summary>
		/// The stored license wins over the last-used key, which is only offered when
		/// inRetryLastUsedLicenseKey is true.
		/// </summary>
		public Form_License(in Options inOptions, in bool inRetryLastUsedLicenseKey = false)
		{
			MainOptions = inOptions;
			InitializeComponent();
			if (!string.IsNullOrWhiteSpace(MainOptions.GetLicense()))
			{
				maskedTextBox1Lizenz = MainOptions.GetLicense();
				// Setting Text raises TextChanged, so a known key is checked right away.
				// Substring(0, 5) needs at least five characters, so "ABCDE…" shows as
				// "ABCDE-●●●●●-●●●●●-●●●●●".
				maskedTextBox_Serial.Text = $"{maskedTextBox1Lizenz.Substring(0, 5)}-●●●●●-●●●●●-●●●●●";
			}
			else if (inRetryLastUsedLicenseKey && !string.IsNullOrWhiteSpace(MainOptions.LastUsedLicenseKey))
			{
				maskedTextBox1Lizenz = MainOptions.LastUsedLicenseKey;
				maskedTextBox_Serial.Text = $"{maskedTextBox1Lizenz.Substring(0, 5)}-●●●●●-●●●●●-●●●●●";
			}

			// The trial-key button appears only when no key is prefilled, no listed license
			// carries the master flag, and at least one usable client license exists.
			if (string.IsNullOrWhiteSpace(maskedTextBox1Lizenz) && ValidateAllKnownClientLicensesAreWithoutHDGUARDmaster() && AtLeastOneHDGUARDClientLicenseExists())
			{
				// The taller 310-pixel window makes room for the trial request button and label;
				// otherwise the form shrinks to 199 pixels.
				Size = new System.Drawing.Size(Size.Width, 310);
				button_TimeLimitedLicenseKeyRequest.Visible = true;
				label_TimeLimitedLicenseKeyRequest.Visible = true;
			}
			else
			{
				button_TimeLimitedLicenseKeyRequest.Visible = false;
				label_TimeLimitedLicenseKeyRequest.Visible = false;
				Size = new System.Drawing.Size(Size.Width, 199);
			}
		}

		#region private methods 

		/// <summary>
		/// Returns true on the first signature entry that passes every filter. An empty list, or
		/// one holding only skipped entries, gives false.
		/// </summary>
		private bool AtLeastOneHDGUARDClientLicenseExists()
		{
			var lAtLeastOneHDGUARDCLientLicenseExists = false;
			var signaturesInstance = Signatures.GetInstance();
			lock(signaturesInstance)
			{
				foreach (var signature in signaturesInstance.Signaturelist)
				{
					if (string.IsNullOrEmpty(signature.Key))
					{
						continue;
					}

					// These three fixed keys never count as client licenses here, in
					// ValidateAllKnownClientLicensesAreWithoutHDGUARDmaster, or in
					// GenerateSelfRegisterPortalString.
					if (signature.Key == "HDGUARDTrial" || signature.Key == "RTWNX" || signature.Key == "GSVBN")
					{
						continue;
					}

					// Entries with zero or negative Maxclients, or expired ones below, are
					// ignored.
					if (signature.Value.Maxclients <= 0)
					{
						continue;
					}

					if (signature.Value.LicenseIsExpired)
					{
						continue;
					}

					lAtLeastOneHDGUARDCLientLicenseExists = true;
					break;
				}
			}

			return lAtLeastOneHDGUARDCLientLicenseExists;
		}
		/// <summary>
		/// Returns false as soon as any non-skipped entry has its HDGUARDmaster flag set; an empty
		/// list gives true.
		/// </summary>
		private bool ValidateAllKnownClientLicensesAreWithoutHDGUARDmaster()
		{
			var isPossibleToUseLicenseKeyForHDGUARDmaster = true;
			var signaturesInstance = Signatures.GetInstance();
			lock (signaturesInstance)
			{
				foreach (var signature in signaturesInstance.Signaturelist)
				{
					if (string.IsNullOrEmpty(signature.Key))
					{
						continue;
					}

					if (signature.Key == "HDGUARDTrial" || signature.Key == "RTWNX" || signature.Key == "GSVBN")
					{
						continue;
					}

					if (!Convert.ToBoolean(signature.Value.HDGUARDmaster))
					{
						continue;
					}

					isPossibleToUseLicenseKeyForHDGUARDmaster = false;
					break;
				}
			}

			return isPossibleToUseLicenseKeyForHDGUARDmaster;
		}

		/// <summary>
		/// Resets all status indicators on every change, then decides between checking the key and
		/// clearing the masked state.
		/// </summary>
		private void maskedTextBox_TextChanged(object sender, EventArgs e)
		{
			pictureBox_Loading.Visible = false;
			pictureBox_Error.Visible = false;
			pictureBox_OK.Visible = false;
			label_ActivationResult.Visible = false;
			label_LicenseType.Visible = false;
			bool licenseKeyIsValid = false;
			if (sender != null && sender.GetType() == typeof(MaskedTextBox))
			{
				var textbox = (MaskedTextBox)sender;
				// Twenty key characters plus three dashes make 23. Bullets mean the text is still
				// the masked display, which is not accepted as a typed key.
				licenseKeyIsValid = textbox.Text.Length == 23 && !textbox.Text.Contains("●");

				// Checks a fully typed key, or the untouched masked display whose five-character
				// prefix still matches the stored 20-character key.
				if (textbox.Text.Length == 23 && (!textbox.Text.Contains("●") || (maskedTextBox1Lizenz != null && maskedTextBox1Lizenz.Length == 20 && textbox.Text.Substring(0, 5) == maskedTextBox1Lizenz.Substring(0, 5) && textbox.Text.Substring(5) == "-●●●●●-●●●●●-●●●●●")))
				{
					string scrambledLicense = null;
					if (!textbox.Text.Contains("●"))
					{
						scrambledLicense = textbox.Text.Replace("-", "");
					}
					else if (textbox == maskedTextBox_Serial)
					{
						// Masked display: the real key comes from the stored field, not from the
						// bullets.
						scrambledLicense = maskedTextBox1Lizenz.Replace("-", "");
					}

					if (scrambledLicense != null && scrambledLicense.Length == 20)
					{
						var serialInfo = new HDMShare.ClassHDMComDLL.SERIAL_INFO();
						uint lSerialCheckResult = 0;
						// Only a successful native check updates the controls. On failure the
						// icons stay hidden from the reset above and no online check starts.
						var lHDG9SerialValidationResult = HDMShare.ClassHDMComDLL.HDG9CheckNewSerial(scrambledLicense.ToCharArray(), ref serialInfo, ref lSerialCheckResult, 1);
						if (lHDG9SerialValidationResult)
						{
							SetFormularControlsDependingEnteredKey(serialInfo, true);
						}
					}
				}
				else
				{
					// Any edit to the masked display drops the stored key and turns bullets into
					// spaces. Reassigning Text re-enters this handler with the edited, unmasked
					// text.
					if (textbox.Text.Contains("●"))
					{
						maskedTextBox1Lizenz = "";
						textbox.Text = textbox.Text.Replace("●", " ").TrimEnd(new char[]
						{
							' ',
							'_',
							'-'
						});
					}
					pictureBox_Error.Visible = false;
					pictureBox_OK.Visible = false;
					label_LicenseType.Visible = false;
					pictureBox_Loading.Visible = false;
					// Stops a pending online activation so it cannot run for a key that no longer
					// matches.
					timer_Onlineaktivierung.Stop();
					if (textbox == maskedTextBox_Serial)
					{
						button_Accept.Enabled = false;
					}
				}
			}
			// The offline activation button is enabled only for a full typed key, so its handler
			// can use the box text as the real key.
			if (dropDownButton_OfflineActivation.Enabled != licenseKeyIsValid)
			{
				dropDownButton_OfflineActivation.Enabled = licenseKeyIsValid;
			}
		}

		/// <summary>
		/// Maps a status code to the controls. Only 0 shows the OK icon and enables Accept. For
		/// example, 1004 shows the error icon, keeps Accept disabled and still shows the license
		/// label; codes outside the listed four hide the label.
		/// </summary>
		private void SetFormularControlsDependingEnteredKey(uint inSerialCheckResult)
		{
			pictureBox_Error.Visible = (inSerialCheckResult != 0u);
			pictureBox_OK.Visible = (inSerialCheckResult == 0u);
			pictureBox_Loading.Visible = false;
			button_Accept.Enabled = (inSerialCheckResult == 0u);
			label_LicenseType.Visible = (inSerialCheckResult == 0u || inSerialCheckResult == 1004u || inSerialCheckResult == 183u || inSerialCheckResult == 1460u);
		}

		/// <summary>
		/// Picks a status code and label text from the decoded serial info, in priority order:
		/// expired, non-zero product type, no master flag, version below 12, otherwise OK. If
		/// online validation is requested it defers the final control state to the timer.
		/// </summary>
		private void SetFormularControlsDependingEnteredKey(HDMShare.ClassHDMComDLL.SERIAL_INFO inSerStrk, bool inShouldValidateOnline)
		{
			bool lLicenseIsValid = false;
			uint lSerialCheckResult;

			// An expired key still counts as usable here, so the online activation is attempted
			// with status 1460.
			if (HDMShare.ClassHDMComDLL.SerialIsExpired(inSerStrk))
			{
				lSerialCheckResult = 1460u;
				label_LicenseType.ForeColor = System.Drawing.Color.OrangeRed;
				label_LicenseType.Text = HDMasterMainForm.TranslatedResources.GetString("ErrorLicenseKeyRunOut");
				lLicenseIsValid = true;
			}
			else if (inSerStrk.ProductType != 0)
			{
				lSerialCheckResult = 1004u;
				label_LicenseType.ForeColor = System.Drawing.Color.OrangeRed;

				switch (inSerStrk.ProductType)
				{
					case 1:
						label_LicenseType.Text = "WinSCHOOL";
						break;
					case 2:
						label_LicenseType.Text = "KlausurManager";
						break;
					default:
						label_LicenseType.Text = "[unknown]";
						break;
				}
				label_LicenseType.Text += " " + HDMasterMainForm.TranslatedResources.GetString("LicenseKey");
			}
			else if (!Convert.ToBoolean(inSerStrk.WithMaster))
			{
				lSerialCheckResult = 1004u;
				label_LicenseType.ForeColor = System.Drawing.Color.OrangeRed;
				// The release index passed to asString is VersionNumber + 11; for example, version
				// 12 gives 23. "&" is doubled so the label does not treat it as a mnemonic prefix.
				label_LicenseType.Text = HDGUARDReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&") + " - " + inSerStrk.ClientCount.ToString() + " " + HDMasterMainForm.TranslatedResources.GetString("User");
				lLicenseIsValid = true;
			}
			else if (inSerStrk.VersionNumber < 12)
			{
				lSerialCheckResult = 1004u;
				label_LicenseType.ForeColor = System.Drawing.Color.OrangeRed;
				label_LicenseType.Text = HDGUARDReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&") + " " + HDMasterMainForm.TranslatedResources.GetString("LicenseWithHDGUARDmaster") + " - " + (inSerStrk.ClientCount + inSerStrk.MasterOldClientCount).ToString() + " " + HDMasterMainForm.TranslatedResources.GetString("User");
				lLicenseIsValid = true;
			}
			else
			{
				lSerialCheckResult = 0u;
				label_LicenseType.ForeColor = System.Drawing.Color.ForestGreen;
				label_LicenseType.Text = HDGUARDReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&") + " " + HDMasterMainForm.TranslatedResources.GetString("LicenseWithHDGUARDmaster") + " - " + (inSerStrk.ClientCount + inSerStrk.MasterOldClientCount).ToString() + " " + HDMasterMainForm.TranslatedResources.GetString("User");
				lLicenseIsValid = true;
			}

			if (lLicenseIsValid && inShouldValidateOnline)
			{
				pictureBox_Loading.Visible = true;
				// The status code is stored in the Tag because the activation failure paths
				// restore the controls from it. The timer must only start after the Tag is set.
				timer_Onlineaktivierung.Tag = lSerialCheckResult;
				// Accept stays disabled until the timer tick finishes activation.
				button_Accept.Enabled = false;
				timer_Onlineaktivierung.Start();
			}
			else
			{
				// With no online check, the controls are set right away from the chosen code.
				SetFormularControlsDependingEnteredKey(lSerialCheckResult);
			}
		}

		/// <summary>
		/// Builds a local activation request and sends it online, with a saved signature file as a
		/// fallback. It checks the answer natively and on success stores it and redraws the
		/// controls. It is only reached from the timer tick, so the Tag holds a uint.
		/// </summary>
		private void ValidateLicenseAndSoftwareActivation(string inLicense)
		{
			// Copies the key into a 20-length buffer, as the native calls expect.
			AllShared.InsertStringWithFixedLength(out var blicense, inLicense, 20);
			var lGenerateActiviationRequestResult = new HDMShare.ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER();
			if (Convert.ToBoolean(HDMShare.ClassHDMComDLL.HDM9LocalGenerateActivationRequest(blicense, ref lGenerateActiviationRequestResult)))
			{
				var lSendActivationStrkResult = SharedFunctions.SendActivationStrkToOnlineServer(lGenerateActiviationRequestResult, out var loutbuf, out var lOnlineActivationErrorMessage, MainOptions.Proxy);
				// When the online send fails, a local signature file named from a checksum of the
				// key's first five characters is used instead. The failure result is kept only if
				// that file is missing.
				if (lSendActivationStrkResult != 0)
				{
					var lSignaturePath = Path.Combine(Application.StartupPath
						, $"Sig_{SharedFunctions.CalculateSignatureChecksumHex(inLicense.Substring(0, 5))}.dat");
					if (File.Exists(lSignaturePath))
					{
						var fsin = File.OpenRead(lSignaturePath);
						loutbuf = new byte[fsin.Length];
						fsin.Read(loutbuf, 0, loutbuf.Length);
						fsin.Close();
						lSendActivationStrkResult = 0;
					}
				}
				if (lSendActivationStrkResult == 0)
				{
					// The answer buffer is pinned so the native check can read it through a raw
					// pointer.
					var hGlobal = GCHandle.Alloc(loutbuf, GCHandleType.Pinned);
					var pGlobal = hGlobal.AddrOfPinnedObject();
					var lCheckLocalActivationResult = new HDMShare.ClassHDMComDLL.SERIAL_INFO();


					var lLocalActivationDataIsValid = HDMShare.ClassHDMComDLL.HDM9LocalCheckActivationAnswer(pGlobal, loutbuf.Length, blicense, ref lCheckLocalActivationResult);
					if (lLocalActivationDataIsValid > 0)
					{
						label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationCompleted");
						label_ActivationResult.ForeColor = Color.ForestGreen;
						label_ActivationResult.Visible = true;
						// Kept for button1_Click, which passes it to AddLicense with the key.
						_licenseactivationdata = loutbuf;

						// Passing false redraws the controls from the activated serial info
						// without starting the timer again.
						SetFormularControlsDependingEnteredKey(lCheckLocalActivationResult, false);
					}
					else
					{
						SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
						label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationFailed_InvalidData");
						label_ActivationResult.ForeColor = Color.OrangeRed;
						label_ActivationResult.Visible = true;
					}
				}
				else
				{
					SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
					label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationFailed_ConnectionRefused");
					label_ActivationResult.ForeColor = Color.OrangeRed;
					label_ActivationResult.Visible = true;
					MessageBox.Show(lOnlineActivationErrorMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			else
			{
				SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
				label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationFailed_LocalInvalidData");
				label_ActivationResult.ForeColor = Color.OrangeRed;
				label_ActivationResult.Visible = true;
			}
		}

		#endregion

		#region eventhandler

		/// <summary>
		/// KeyPreview is set on the form, so these keys reach this handler whichever control has
		/// focus.
		/// </summary>
		private void HDGUARDmasterSerialForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				DialogResult = DialogResult.Cancel;
			}

			// F1 opens the language-specific PDF help, and falls back to the compiled help topic
			// only when the PDF could not be shown.
			if (e.KeyData == Keys.F1 && !SharedFunctions.ShowPDFHelp(Path.Combine(Application.StartupPath, $"{MainOptions.GetLanguageSufix()}\\HDGUARD.pdf"), "HDGUARDmasterSerialForm"))
			{
				Help.ShowHelp(this, Application.StartupPath + "\\" + MainOptions.GetLanguageSufix() + "\\HDGUARD_MASTER.chm", HelpNavigator.TopicId, (string)"202");
			}
		}

		/// <summary>
		/// Runs before the dialog closes with OK. A key that is not exactly 20 characters after
		/// removing dashes is not stored.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			string lCurrentSerialNumber;

			if (!maskedTextBox_Serial.Text.Contains("●"))
			{
				lCurrentSerialNumber = maskedTextBox_Serial.Text.Replace("-", "");
			}
			else
			{
				// The box shows bullets, so the stored full key is used.
				lCurrentSerialNumber = maskedTextBox1Lizenz.Replace("-", "");
			}

			if (lCurrentSerialNumber.Length == 20)
			{
				MainOptions.AddLicense(lCurrentSerialNumber, _licenseactivationdata);
			}
		}

		/// <summary>
		/// The timer is stopped first, so with its 1000 ms interval it acts as a one-shot delay
		/// after a key is recognised.
		/// </summary>
		private void timer_Onlineaktivierung_Tick(object sender, EventArgs e)
		{
			timer_Onlineaktivierung.Stop();
			string lCurrentSerialNumber;
			if (!maskedTextBox_Serial.Text.Contains("●"))
			{
				lCurrentSerialNumber = maskedTextBox_Serial.Text.Replace("-", "");
			}
			else
			{
				lCurrentSerialNumber = maskedTextBox1Lizenz.Replace("-", "");
			}

			if (lCurrentSerialNumber.Length == 20)
			{
				this.ValidateLicenseAndSoftwareActivation(lCurrentSerialNumber);
			}
		}

		/// <summary>
		/// The button text records the chosen mode; dropDownButton_OfflineActivation_Click compares
		/// it with the menu item texts.
		/// </summary>
		private void generateOnlineActivationFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			dropDownButton_OfflineActivation.Text = generateOnlineActivationFileToolStripMenuItem.Text;
			dropDownButton_OfflineActivation_Click(dropDownButton_OfflineActivation, new EventArgs());
		}

		private void importOnlineActivatedFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			dropDownButton_OfflineActivation.Text = importOnlineActivatedFileToolStripMenuItem.Text;
			dropDownButton_OfflineActivation_Click(dropDownButton_OfflineActivation, new EventArgs());
		}

		/// <summary>
		/// Any button text other than the generate item's text is handled as an import.
		/// </summary>
		private void dropDownButton_OfflineActivation_Click(object sender, EventArgs e)
		{
			// Requires the full 23-character form; the button is only enabled when the text also
			// has no bullets.
			if (maskedTextBox_Serial.Text.Length != "XXXXX-XXXXX-XXXXX-XXXXX".Length)
			{
				MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorInvalidLicenseKeyLength"), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string lCurrentSerialNumber = maskedTextBox_Serial.Text.Replace("-", string.Empty);
			AllShared.InsertStringWithFixedLength(out var blicense, lCurrentSerialNumber, 20);
			if (dropDownButton_OfflineActivation.Text == generateOnlineActivationFileToolStripMenuItem.Text)
			{
				saveFileDialog_OfflineActivation.FileName = "HDGUARDmaster-" + Environment.MachineName + "-Request";
				var lSaveFileDialogResult = saveFileDialog_OfflineActivation.ShowDialog();
				if (lSaveFileDialogResult == DialogResult.OK)
				{
					var lSerialInfoStruct = new HDMShare.ClassHDMComDLL.SERIAL_INFO();
					uint lSerialCheckResult = 0;
					// The key is checked natively again before a request file is written.
					var lHDG9SerialValidationResult = HDMShare.ClassHDMComDLL.HDG9CheckNewSerial(lCurrentSerialNumber.ToCharArray(), ref lSerialInfoStruct, ref lSerialCheckResult, 1);
					if (!lHDG9SerialValidationResult)
					{
						MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorOfflineActivationLicenseFailed"), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}

					var lGenerateActiviationRequestResult = new HDMShare.ClassHDMComDLL._RDT_PRODUCTACTIVATION_ANSWER();
					if (Convert.ToBoolean(HDMShare.ClassHDMComDLL.HDM9LocalGenerateActivationRequest(blicense, ref lGenerateActiviationRequestResult)))
					{
						try
						{
							// The request block is 56 zeroed bytes. SignDateUTC goes at offset 0,
							// UpdatedSerialInfo at 8, SerialNumber at 16 and HardDriveSerialNumber
							// at 36.
							var lActivationRequestBlockForSupportTool = new byte[56];
							Array.Clear(lActivationRequestBlockForSupportTool, 0, lActivationRequestBlockForSupportTool.Length);

							BitConverter.GetBytes(lGenerateActiviationRequestResult.SignDateUTC).CopyTo(lActivationRequestBlockForSupportTool, 0);
							lGenerateActiviationRequestResult.UpdatedSerialInfo.CopyTo(lActivationRequestBlockForSupportTool, 8);
							lGenerateActiviationRequestResult.SerialNumber.CopyTo(lActivationRequestBlockForSupportTool, 16);
							lGenerateActiviationRequestResult.HardDriveSerialNumber.CopyTo(lActivationRequestBlockForSupportTool, 20 + 16);

							try
							{
								File.WriteAllBytes(saveFileDialog_OfflineActivation.FileName, lActivationRequestBlockForSupportTool);
							}
							catch (Exception excp)
							{
								MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorFileAccessFailed") + Environment.NewLine + saveFileDialog_OfflineActivation.FileName + Environment.NewLine + "Error: " + excp.Message, "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
							MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("SoftwareOfflineActivationRequestFileCreated").Replace("\\n", Environment.NewLine), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						catch (Exception excp)
						{
							MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorOfflineActivationRequestFileFailed") + Environment.NewLine + "Error: " + excp.Message, "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
					else
					{
						MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorOfflineActivationRequestFileFailed"), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
				}
			}
			else
			{
				// Import path: the chosen file is checked natively against the typed key.
				openFileDialog_OfflineActivation.FileName = "HDGUARDmaster-" + Environment.MachineName + "-Activation";
				var lOpenFileDialogResult = openFileDialog_OfflineActivation.ShowDialog();
				if (lOpenFileDialogResult == DialogResult.OK)
				{
					if (!File.Exists(openFileDialog_OfflineActivation.FileName))
					{
						MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorFileNotFound"), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return;
					}
					try
					{
						var loutbuf = File.ReadAllBytes(openFileDialog_OfflineActivation.FileName);
						var hGlobal = GCHandle.Alloc(loutbuf, GCHandleType.Pinned);
						var pGlobal = hGlobal.AddrOfPinnedObject();
						var lCheckLocalActivationResult = new HDMShare.ClassHDMComDLL.SERIAL_INFO();
						var lLocalActivationDataIsValid = HDMShare.ClassHDMComDLL.HDM9LocalCheckActivationAnswer(pGlobal, loutbuf.Length, blicense, ref lCheckLocalActivationResult);
						if (lLocalActivationDataIsValid > 0)
						{
							label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationCompleted");
							label_ActivationResult.ForeColor = System.Drawing.Color.ForestGreen;
							label_ActivationResult.Visible = true;
                            _licenseactivationdata = loutbuf;

							SetFormularControlsDependingEnteredKey(lCheckLocalActivationResult, false);
						}
						else
						{
							// On a rejected answer the controls are still redrawn from whatever
							// serial info the native call returned.
							SetFormularControlsDependingEnteredKey(lCheckLocalActivationResult, false);
							label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationFailed_InvalidData");
							label_ActivationResult.ForeColor = System.Drawing.Color.OrangeRed;
							label_ActivationResult.Visible = true;
						}
					}
					catch (Exception excp)
					{
						MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorOfflineActivationImportActivationFileFailed") + Environment.NewLine + "Error: " + excp.Message, "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}

		/// <summary>
		/// Opens the portal address only when one could be built; otherwise
		/// GenerateSelfRegisterPortalString has already shown a warning.
		/// </summary>
		private void button_TimeLimitedLicenseKeyRequest_Click(object sender, EventArgs e)
		{
			if(GenerateSelfRegisterPortalString(out var lPortalUri))
			{
				System.Diagnostics.Process.Start(lPortalUri);
			}
		}

		/// <summary>
		/// Takes the first usable client license that is not expired, has a positive client count
		/// and lacks the master flag. It decrypts that key and builds the portal address from it,
		/// returning false with an empty address if none qualifies.
		/// </summary>
		private bool GenerateSelfRegisterPortalString(out string outPortalUri)
		{
			
			bool lIsValid = false;
			outPortalUri = string.Empty;
			var lClientLicensekey = string.Empty;
			var signaturesInstance = Signatures.GetInstance();
			lock (signaturesInstance)
			{
				foreach (var signature in signaturesInstance.Signaturelist)
				{
					if (string.IsNullOrEmpty(signature.Key))
					{
						continue;
					}

					if (signature.Key == "HDGUARDTrial" || signature.Key == "RTWNX" || signature.Key == "GSVBN")
					{
						continue;
					}

					if (signature.Value.Maxclients <= 0)
					{
						continue;
					}

					if (signature.Value.HDGUARDmaster)
					{
						continue;
					}

					if (signature.Value.LicenseIsExpired)
					{
						continue;
					}

					// Only the first matching entry is used; the loop stops here.
					lClientLicensekey = SharedFunctions.DecryptString64(signature.Value.EncLicensekey, "DECRYPTION_KEY_PLACEHOLDER");
					break;
				}
			}

			if (string.IsNullOrWhiteSpace(lClientLicensekey))
			{
				System.Windows.Forms.MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorNoValidClientLicenseForHDGUARDmasterTrialLicense").Replace(@"\n", Environment.NewLine), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			else
			{
				// The key is URI-escaped before it goes into the query, followed by the configured
				// language.
				outPortalUri = $"https://self-registration.example/hdguard?key={Uri.EscapeDataString(lClientLicensekey)}&language={MainOptions.Language}";
				lIsValid = true;	
			}

			return lIsValid;
		}

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
		{
			// Disposes the designer container, which owns the timer and the context menu.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_License));
			this.label_LicenseType = new System.Windows.Forms.Label();
			this.maskedTextBox_Serial = new System.Windows.Forms.MaskedTextBox();
			this.label_LicenseKey = new System.Windows.Forms.Label();
			this.label_DialogText = new System.Windows.Forms.Label();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_Accept = new System.Windows.Forms.Button();
			this.pictureBox_Dialog = new System.Windows.Forms.PictureBox();
			this.pictureBox_OK = new System.Windows.Forms.PictureBox();
			this.pictureBox_Error = new System.Windows.Forms.PictureBox();
			this.label_ActivationResult = new System.Windows.Forms.Label();
			this.timer_Onlineaktivierung = new System.Windows.Forms.Timer(this.components);
			this.pictureBox_Loading = new System.Windows.Forms.PictureBox();
			this.contextMenuStrip_OfflineActivation = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.generateOnlineActivationFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.importOnlineActivatedFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dropDownButton_OfflineActivation = new HDMaster.Controls.DropDownButton();
			this.openFileDialog_OfflineActivation = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog_OfflineActivation = new System.Windows.Forms.SaveFileDialog();
			this.button_TimeLimitedLicenseKeyRequest = new System.Windows.Forms.Button();
			this.label_TimeLimitedLicenseKeyRequest = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Dialog)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_OK)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Error)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).BeginInit();
			this.contextMenuStrip_OfflineActivation.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_LicenseType
			// 
			resources.ApplyResources(this.label_LicenseType, "label_LicenseType");
			this.label_LicenseType.Name = "label_LicenseType";
			// 
			// maskedTextBox_Serial
			// 
			resources.ApplyResources(this.maskedTextBox_Serial, "maskedTextBox_Serial");
			this.maskedTextBox_Serial.Name = "maskedTextBox_Serial";
			this.maskedTextBox_Serial.TextChanged += new System.EventHandler(this.maskedTextBox_TextChanged);
			// 
			// label_LicenseKey
			// 
			resources.ApplyResources(this.label_LicenseKey, "label_LicenseKey");
			this.label_LicenseKey.Name = "label_LicenseKey";
			// 
			// label_DialogText
			// 
			resources.ApplyResources(this.label_DialogText, "label_DialogText");
			this.label_DialogText.BackColor = System.Drawing.Color.Transparent;
			this.label_DialogText.Name = "label_DialogText";
			// 
			// button_Cancel
			// 
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = true;
			// 
			// button_Accept
			// 
			resources.ApplyResources(this.button_Accept, "button_Accept");
			this.button_Accept.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.button_Accept.Name = "button_Accept";
			this.button_Accept.UseVisualStyleBackColor = true;
			this.button_Accept.Click += new System.EventHandler(this.button1_Click);
			// 
			// pictureBox_Dialog
			// 
			resources.ApplyResources(this.pictureBox_Dialog, "pictureBox_Dialog");
			this.pictureBox_Dialog.Name = "pictureBox_Dialog";
			this.pictureBox_Dialog.TabStop = false;
			// 
			// pictureBox_OK
			// 
			resources.ApplyResources(this.pictureBox_OK, "pictureBox_OK");
			this.pictureBox_OK.Name = "pictureBox_OK";
			this.pictureBox_OK.TabStop = false;
			// 
			// pictureBox_Error
			// 
			resources.ApplyResources(this.pictureBox_Error, "pictureBox_Error");
			this.pictureBox_Error.Name = "pictureBox_Error";
			this.pictureBox_Error.TabStop = false;
			// 
			// label_ActivationResult
			// 
			resources.ApplyResources(this.label_ActivationResult, "label_ActivationResult");
			this.label_ActivationResult.Name = "label_ActivationResult";
			// 
			// timer_Onlineaktivierung
			// 
			this.timer_Onlineaktivierung.Interval = 1000;
			this.timer_Onlineaktivierung.Tick += new System.EventHandler(this.timer_Onlineaktivierung_Tick);
			// 
			// pictureBox_Loading
			// 
			resources.ApplyResources(this.pictureBox_Loading, "pictureBox_Loading");
			this.pictureBox_Loading.Name = "pictureBox_Loading";
			this.pictureBox_Loading.TabStop = false;
			// 
			// contextMenuStrip_OfflineActivation
			// 
			resources.ApplyResources(this.contextMenuStrip_OfflineActivation, "contextMenuStrip_OfflineActivation");
			this.contextMenuStrip_OfflineActivation.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStrip_OfflineActivation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.generateOnlineActivationFileToolStripMenuItem,
			this.importOnlineActivatedFileToolStripMenuItem});
			this.contextMenuStrip_OfflineActivation.Name = "contextMenuStrip_OfflineActivation";
			// 
			// generateOnlineActivationFileToolStripMenuItem
			// 
			resources.ApplyResources(this.generateOnlineActivationFileToolStripMenuItem, "generateOnlineActivationFileToolStripMenuItem");
			this.generateOnlineActivationFileToolStripMenuItem.Name = "generateOnlineActivationFileToolStripMenuItem";
			this.generateOnlineActivationFileToolStripMenuItem.Click += new System.EventHandler(this.generateOnlineActivationFileToolStripMenuItem_Click);
			// 
			// importOnlineActivatedFileToolStripMenuItem
			// 
			resources.ApplyResources(this.importOnlineActivatedFileToolStripMenuItem, "importOnlineActivatedFileToolStripMenuItem");
			this.importOnlineActivatedFileToolStripMenuItem.Name = "importOnlineActivatedFileToolStripMenuItem";
			this.importOnlineActivatedFileToolStripMenuItem.Click += new System.EventHandler(this.importOnlineActivatedFileToolStripMenuItem_Click);
			// 
			// dropDownButton_OfflineActivation
			// 
			resources.ApplyResources(this.dropDownButton_OfflineActivation, "dropDownButton_OfflineActivation");
			this.dropDownButton_OfflineActivation.Menu = this.contextMenuStrip_OfflineActivation;
			this.dropDownButton_OfflineActivation.Name = "dropDownButton_OfflineActivation";
			this.dropDownButton_OfflineActivation.UseVisualStyleBackColor = true;
			this.dropDownButton_OfflineActivation.Click += new System.EventHandler(this.dropDownButton_OfflineActivation_Click);
			// 
			// openFileDialog_OfflineActivation
			// 
			this.openFileDialog_OfflineActivation.DefaultExt = "haf";
			resources.ApplyResources(this.openFileDialog_OfflineActivation, "openFileDialog_OfflineActivation");
			// 
			// saveFileDialog_OfflineActivation
			// 
			this.saveFileDialog_OfflineActivation.DefaultExt = "haf";
			resources.ApplyResources(this.saveFileDialog_OfflineActivation, "saveFileDialog_OfflineActivation");
			// 
			// button_TimeLimitedLicenseKeyRequest
			// 
			resources.ApplyResources(this.button_TimeLimitedLicenseKeyRequest, "button_TimeLimitedLicenseKeyRequest");
			this.button_TimeLimitedLicenseKeyRequest.Name = "button_TimeLimitedLicenseKeyRequest";
			this.button_TimeLimitedLicenseKeyRequest.UseVisualStyleBackColor = true;
			this.button_TimeLimitedLicenseKeyRequest.Click += new System.EventHandler(this.button_TimeLimitedLicenseKeyRequest_Click);
			// 
			// label_TimeLimitedLicenseKeyRequest
			// 
			resources.ApplyResources(this.label_TimeLimitedLicenseKeyRequest, "label_TimeLimitedLicenseKeyRequest");
			this.label_TimeLimitedLicenseKeyRequest.BackColor = System.Drawing.Color.Transparent;
			this.label_TimeLimitedLicenseKeyRequest.Name = "label_TimeLimitedLicenseKeyRequest";
			// 
			// Form_License
			// 
			this.AcceptButton = this.button_Accept;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.button_Cancel;
			this.Controls.Add(this.button_TimeLimitedLicenseKeyRequest);
			this.Controls.Add(this.label_TimeLimitedLicenseKeyRequest);
			this.Controls.Add(this.dropDownButton_OfflineActivation);
			this.Controls.Add(this.pictureBox_Loading);
			this.Controls.Add(this.label_ActivationResult);
			this.Controls.Add(this.pictureBox_Dialog);
			this.Controls.Add(this.label_LicenseType);
			this.Controls.Add(this.maskedTextBox_Serial);
			this.Controls.Add(this.label_DialogText);
			this.Controls.Add(this.label_LicenseKey);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.pictureBox_OK);
			this.Controls.Add(this.button_Accept);
			this.Controls.Add(this.pictureBox_Error);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_License";
			this.ShowInTaskbar = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HDGUARDmasterSerialForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Dialog)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_OK)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Error)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox_Loading)).EndInit();
			this.contextMenuStrip_OfflineActivation.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
