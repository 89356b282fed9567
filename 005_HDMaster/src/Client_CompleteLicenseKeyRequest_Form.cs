/*
 * Checks a license key as it is typed and, for keys the newer check accepts, confirms them online
 * before Accept is enabled. Once the masked box is full, the text handler runs the older serial
 * check and, unless that rules the key out, the newer one. A key the newer check accepts goes to
 * the SERIAL_INFO overload of SetFormularControlsDependingEnteredKey, which fills the license
 * fields. If that overload is asked to validate online, it parks the serial in _tempserialinfo and
 * its result code in the timer's Tag, and starts the timer. On the first tick,
 * ValidateLicenseAndSoftwareActivation asks the server and, on failure, falls back to the icons
 * for the parked code.
 */
using HDMaster.Properties;
using HDMShare;
using Microsoft.Win32;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml.XPath;
using System.Xml.Xsl;
using static HDMShare.ClassHDMComDLL;

namespace HDMaster
{
	public partial class Client_CompleteLicenseKeyRequest_Form : Form
	{
		string _signature = "";
		/// <summary>
		/// Supplies the proxy settings for the online activation call.
		/// </summary>
		Options MainOptions;
		int _licensemaxclients;
		byte _licensekeyrelease;
		DateTime _licenseexpiredate = DateTime.MinValue;
		/// <summary>
		/// Hands the serial from SetFormularControlsDependingEnteredKey to the timer tick, so
		/// activation uses the serial the newer check decoded.
		/// </summary>
		SERIAL_INFO _tempserialinfo;
		/// <summary>
		/// Set only when the older check returns 0.
		/// </summary>
		tSerialStrk? _hdg8serstrk;
		/// <summary>
		/// Set by the newer check or by the online activation result.
		/// </summary>
		SERIAL_INFO? _hdg9serstrk;

		public string Signature
		{
			get { return _signature; }
			set
			{
				_signature = value;
				// The first five signature characters become escaped literals, followed by three
				// required groups of five; ">" upper-cases input. With "ABCDE" the mask is
				// ">\A\B\C\D\E-&&&&&-&&&&&-&&&&&", so a full text is 5 + 3×6 = 23 characters. A
				// signature shorter than five characters leaves the mask as it was.
				if (_signature.Length >= 5)
					maskedTextBox_EnteredLicense.Mask = ">\\"
					+ _signature[0] + "\\"
					+ _signature[1] + "\\"
					+ _signature[2] + "\\"
					+ _signature[3] + "\\"
					+ _signature[4] + "-&&&&&-&&&&&-&&&&&";
			}
		}
		public string Licensekey { get { return maskedTextBox_EnteredLicense.Text; } }

		public int LicenseMaxClients { get { return _licensemaxclients; } }

		public byte LicenseKeyRelease { get { return _licensekeyrelease; } }

		public DateTime LicenseExpireDate { get { return _licenseexpiredate; } }

		public tSerialStrk? HDG8SerStrk { get { return _hdg8serstrk; } }

		public SERIAL_INFO? HDG9SerStrk { get { return _hdg9serstrk; } }

		public Client_CompleteLicenseKeyRequest_Form(Options inOptions, bool inRequestNewLicense)
		{
			MainOptions = inOptions;
			InitializeComponent();
			// For a new-license request the alternative text takes the standard text's position,
			// and the hint is hidden.
			if (inRequestNewLicense)
			{
				label_DialogTextNewLicense.Location = label_DialogText.Location;
				label_DialogText.Visible = false;
				label_Hint.Visible = false;
				label_DialogTextNewLicense.Visible = true;
			}
			else
				label_DialogTextNewLicense.Visible = false;
		}

		private void maskedTextBox1_TextChanged(object sender, EventArgs e)
		{
			// 23 is the complete masked text; with the dashes removed, 20 characters remain.
			// Shorter text takes the reset branch below.
			if (maskedTextBox_EnteredLicense.Text.Length == 23)
			{
				tSerialStrk serstrk = new tSerialStrk();
				uint Result = HDGUARDDll.isHDGUARDSerialConform($"{Convert.ToChar(20)}{maskedTextBox_EnteredLicense.Text.Replace("-", "")}", 15, ref serstrk);

				if (Result == HSCodes.ERR_MASK_CHECK_FAILED)
				{
					// A mask failure against version 15 is retried once with the version the check
					// reported, but only for the listed versions; the retry overwrites Result and
					// serstrk.
					if (serstrk.Version == 14 ||
						serstrk.Version == 7 ||
						serstrk.Version == 5 ||
						serstrk.Version == 3 ||
						serstrk.Version == 1)
					{
						Result = HDGUARDDll.isHDGUARDSerialConform($"{Convert.ToChar(20)}{maskedTextBox_EnteredLicense.Text.Replace("-", "")}", serstrk.Version, ref serstrk);
					}
				}
				if (Result == 0)
				{
					_licensemaxclients = serstrk.UserCount;
					_licensekeyrelease = serstrk.Version;
					_licenseexpiredate = SharedFunctions.GetDateTimeFromSerStrkExpireDate(serstrk);
					_hdg8serstrk = serstrk;
				}
				// The newer check runs unless the older one reported a mask failure or expiry; an
				// older key that passed goes on only if it allows HDG9 usage. If the newer check
				// rejects the key, control falls through to the icon update without setting the
				// label text.
				if (Result != HSCodes.ERR_MASK_CHECK_FAILED && Result != HSCodes.ERR_EXPIREDATE_RUNOUT
					&& (Result != HSCodes.ERR_OK || Convert.ToBoolean(serstrk.AllowHdg9Usage)))
				{
					SERIAL_INFO newSERIAL = new SERIAL_INFO();
					uint tmpUint = 0;
					if (ClassHDMComDLL.HDG9CheckNewSerial(maskedTextBox_EnteredLicense.Text.Replace("-", "").ToCharArray(), ref newSERIAL, ref tmpUint, 0))
					{
						//neue lizenz korrekt erkannt!
						SetFormularControlsDependingEnteredKey(newSERIAL, true);
						return;
					}
				}
				else
				{
					// Reached only for mask failure, expiry, or an older key that passed without
					// HDG9 usage. "&" is doubled so the label shows it literally rather than as a
					// mnemonic.
					switch (Result) //Ergebnis überprüfen
					{
						case HSCodes.ERR_OK: //Ergebnis: lizenzschlüssel ist auf diesem PRODUKT gültig
							label_LicenseCheck.ForeColor = Color.ForestGreen;
							label_LicenseCheck.Text = $"{HDGUARDReleases.asString(serstrk.Version).Replace("&", "&&")} - {serstrk.UserCount.ToString()} {HDMasterMainForm.TranslatedResources.GetString("User")}";
							break;
						case HSCodes.ERR_MASK_CHECK_FAILED: //Ergebnis: lizenzschlüssel ist gültig, allerdings für einen anderen Softwarestand
							label_LicenseCheck.ForeColor = Color.OrangeRed;
							label_LicenseCheck.Text = $"{HDGUARDReleases.asString(serstrk.Version).Replace("&", "&&")} {HDMasterMainForm.TranslatedResources.GetString("LicenseKey")}";
							break;
						case HSCodes.ERR_EXPIREDATE_RUNOUT:
							label_LicenseCheck.ForeColor = Color.OrangeRed;
							label_LicenseCheck.Text = HDMasterMainForm.TranslatedResources.GetString("ErrorLicenseKeyRunOut");
							break;
					}
				}
				// Only an older result of 0 shows the OK icon and enables Accept; mask failure and
				// expiry show their label beside the failed icon.
				pictureBox_LicenseCheck_Failed.Visible = Result != HSCodes.ERR_OK;
				pictureBox_LicenseCheck_OK.Visible = Result == HSCodes.ERR_OK;
				label_LicenseCheck.Visible =
					Result == HSCodes.ERR_OK
					|| Result == HSCodes.ERR_EXPIREDATE_RUNOUT ||
					Result == HSCodes.ERR_MASK_CHECK_FAILED;

				button_Accept.Enabled = Result == HSCodes.ERR_OK;
			}
			else
			{ //generelles zurücksetzen der validierungsobjekte
				// Incomplete text hides all validation feedback, including a pending loading
				// indicator; Accept keeps its last state.
				pictureBox_LicenseCheck_Failed.Visible = false;
				pictureBox_LicenseCheck_OK.Visible = false;
				pictureBox_Loading.Visible = false;
				label_LicenseCheck.Visible = false;
				label_ActivationResult.Visible = false;
			}
		}

		private void ClientCompleteLicenseKeyRequestForm_KeyDown(object sender, KeyEventArgs e)
		{
			// KeyPreview is set on the form, so Escape reaches this handler even when a child
			// control has focus.
			if (e.KeyData == Keys.Escape)
			{
				this.DialogResult = DialogResult.Cancel;
			}
		}

		private void timer_Onlineaktivierung_Tick(object sender, EventArgs e)
		{
			// Stopping on the first tick turns the 1000 ms timer into a one-shot delay.
			timer_Onlineaktivierung.Stop();
			string license = maskedTextBox_EnteredLicense.Text.Replace("-", "");
			// The text is re-read because it may have changed during the delay; an incomplete key
			// skips activation.
			if (license.Length == 20)
			{
				ValidateLicenseAndSoftwareActivation(license, _tempserialinfo);
			}
		}

		private void ValidateLicenseAndSoftwareActivation(string inLicense, SERIAL_INFO inSerialStrk)
		{
			byte[] bLicense = new byte[20];
			AllShared.InsertStringWithFixedLength(out bLicense, inLicense, 20);
			StringBuilder strProxy;
			StringBuilder strProxyUsername;
			StringBuilder strProxyPassword;
			ushort proxyPort;
			// The server call sets this to nonzero when it returns a newer serial.
			int needUpdate = Convert.ToInt32(false);
			SERIAL_INFO tmpserstrk = new SERIAL_INFO();

			if (MainOptions.Proxy.UseHTTPProxy)
			{
				strProxy = new StringBuilder(MainOptions.Proxy.HTTPProxyServer);
				try
				{
					// A port that cannot be converted to an unsigned 16-bit value is sent as 0.
					proxyPort = Convert.ToUInt16(MainOptions.Proxy.HTTPProxyPort);
				}
				catch
				{
					proxyPort = 0;
				}
				if (MainOptions.Proxy.HTTPProxyNeedPassword)
				{
					strProxyUsername = new StringBuilder(RijndaelSimple.Decrypt(MainOptions.Proxy.HTTPProxyUsername, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT-VECTOR-16>", 256));
					strProxyPassword = new StringBuilder(RijndaelSimple.Decrypt(MainOptions.Proxy.HTTPProxyPassword, "<PASSPHRASE>", "<SALT>", "SHA1", 2, "<INIT-VECTOR-16>", 256));
				}
				else
				{
					strProxyUsername = new StringBuilder(0);
					strProxyPassword = new StringBuilder(0);
				}
			}
			else
			{
				// Without a proxy, empty buffers and port 0 are passed.
				strProxy = new StringBuilder(0);
				strProxyUsername = new StringBuilder(0);
				strProxyPassword = new StringBuilder(0);
				proxyPort = 0;
			}
			// A nonzero return means the server answered successfully.
			if (Convert.ToBoolean(ClassHDMComDLL.HDM9GetUpdatedSerialInfoFromServer(bLicense, strProxy, proxyPort, strProxyUsername, strProxyPassword, ref needUpdate, ref tmpserstrk)))
			{
				label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationCompleted");
				label_ActivationResult.ForeColor = Color.ForestGreen;
				label_ActivationResult.Visible = true;
				if (Convert.ToBoolean(needUpdate))
				{
					//Neues Update vorhanden
					_licensemaxclients = tmpserstrk.ClientCount;
					// The release byte is VersionNumber plus 11; for example, 9 gives 20.
					// Convert.ToByte throws if the result falls outside 0–255.
					_licensekeyrelease = Convert.ToByte(tmpserstrk.VersionNumber - 9 + 20);
					_licenseexpiredate = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(tmpserstrk);
					_hdg9serstrk = tmpserstrk;
					// Passing false keeps the revalidation from starting the timer again.
					SetFormularControlsDependingEnteredKey(tmpserstrk, false);
				}
				else
				{
					//kein neues Update vorhanden
					_licensemaxclients = inSerialStrk.ClientCount;
					_licensekeyrelease = Convert.ToByte(inSerialStrk.VersionNumber - 9 + 20);
					_licenseexpiredate = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(inSerialStrk);
					_hdg9serstrk = inSerialStrk;
					SetFormularControlsDependingEnteredKey(inSerialStrk, false);
				}
				button_Accept.Enabled = true;
			}
			else
			{
				// The Tag holds the result code stored when the timer started, so the icons revert
				// to that check's outcome.
				SetFormularControlsDependingEnteredKey((uint)timer_Onlineaktivierung.Tag);
				label_ActivationResult.Text = HDMasterMainForm.TranslatedResources.GetString("SoftwareActivationFailed_ConnectionRefused");
				label_ActivationResult.ForeColor = Color.OrangeRed;
				label_ActivationResult.Visible = true;
			}
		}

		/// <summary>
		/// Classifies a serial from the newer check in order: foreign product type, expired,
		/// without master, with master. Only the last three count as success and can start online
		/// validation; a foreign product gets code 1004 and no online check.
		/// </summary>
		private void SetFormularControlsDependingEnteredKey(HDMShare.ClassHDMComDLL.SERIAL_INFO inSerStrk, bool inShouldValidateOnline)
		{
			bool success = false;
			uint Result;
			if (inSerStrk.ProductType != 0)
			{
				Result = 1004;
				label_LicenseCheck.ForeColor = Color.OrangeRed;
				switch (inSerStrk.ProductType)
				{
					case 1:
						label_LicenseCheck.Text = "WinSCHOOL";
						break;
					case 2:
						label_LicenseCheck.Text = "KlausurManager";
						break;
					default:
						label_LicenseCheck.Text = "[unknown]";
						break;
				}
				label_LicenseCheck.Text += " " + HDMasterMainForm.TranslatedResources.GetString("LicenseKey");
			}
			else if(ClassHDMComDLL.SerialIsExpired(inSerStrk))
			{
				Result = HSCodes.ERR_EXPIREDATE_RUNOUT;
				label_LicenseCheck.ForeColor = Color.OrangeRed;
				label_LicenseCheck.Text = HDMasterMainForm.TranslatedResources.GetString("ErrorLicenseKeyRunOut");
				// An expired key still counts as success, so online validation can run for it.
				success = true;
			}
			else if(!Convert.ToBoolean(inSerStrk.WithMaster))
			{
				Result = 0;
				label_LicenseCheck.ForeColor = Color.ForestGreen;
				label_LicenseCheck.Text = $"{HDGUARDReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&")} - {inSerStrk.ClientCount.ToString()} {HDMasterMainForm.TranslatedResources.GetString("User")}";
				_licensekeyrelease = Convert.ToByte(inSerStrk.VersionNumber - 9 + 20);
				_licensemaxclients = inSerStrk.ClientCount;
				_licenseexpiredate = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(inSerStrk);
				_hdg9serstrk = inSerStrk;
				success = true;
			}
			else
			{
				Result = 0;
				label_LicenseCheck.ForeColor = Color.ForestGreen;
				label_LicenseCheck.Text = $"{HDGUARDReleases.asString(Convert.ToByte(inSerStrk.VersionNumber + 20 - 9)).Replace("&", "&&")} {HDMasterMainForm.TranslatedResources.GetString("LicenseWithHDGUARDmaster")} - {inSerStrk.ClientCount.ToString()} {HDMasterMainForm.TranslatedResources.GetString("User")}";
				_licensekeyrelease = Convert.ToByte(inSerStrk.VersionNumber - 9 + 20);
				_licensemaxclients = inSerStrk.ClientCount;
				_licenseexpiredate = SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(inSerStrk);
				_hdg9serstrk = inSerStrk;
				success = true;
			}
			// Shows loading and disables Accept until the tick handler decides the outcome.
			if (success && inShouldValidateOnline)
			{
				pictureBox_Loading.Visible = true;
				timer_Onlineaktivierung.Tag = Result;
				button_Accept.Enabled = false;
				_tempserialinfo = inSerStrk;
				timer_Onlineaktivierung.Start();
			}
			else
				SetFormularControlsDependingEnteredKey(Result);
		}

		/// <summary>
		/// Only code 0 shows the OK icon, and every other code shows the failed icon. The label
		/// stays visible only for the listed codes, and the loading indicator is hidden in every
		/// case.
		/// </summary>
		private void SetFormularControlsDependingEnteredKey(uint inSerialCheckResult)
		{
			pictureBox_LicenseCheck_Failed.Visible = inSerialCheckResult != HSCodes.ERR_OK;
			pictureBox_LicenseCheck_OK.Visible = inSerialCheckResult == HSCodes.ERR_OK;
			pictureBox_Loading.Visible = false;
			label_LicenseCheck.Visible = inSerialCheckResult == HSCodes.ERR_OK ||
				inSerialCheckResult == HSCodes.ERR_EXPIREDATE_RUNOUT ||
				inSerialCheckResult == HDMShare.ClassHDMComDLL.HSCodes.ERR_EXPIREDATE_WRONG ||
				inSerialCheckResult == 1004 ||
				inSerialCheckResult == HDMShare.ClassHDMComDLL.HSCodes.ERR_MASK_CHECK_FAILED;
		}
	}
}
