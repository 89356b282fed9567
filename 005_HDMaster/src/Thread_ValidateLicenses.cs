using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// Re-validates the client licences of all known signatures with the licence server at a
    /// fixed interval: the server may report a changed client count, release or expiry date (for
    /// instance after an order, Form_LicenseoverviewOrder sets LastCheck back to force a check).
    /// Only what the server confirms is taken over; a failed request leaves every licence as it is.
    /// </summary>
    public class Thread_ValidateLicenses
    {
        public static readonly TimeSpan CheckInterval = TimeSpan.FromHours(12);

        private readonly Options _mainoptions;

        /// <summary>Time of the last completed check; DateTime.MinValue forces the next check.</summary>
        public DateTime LastCheck { get; set; } = DateTime.MinValue;

        public Thread_ValidateLicenses(Options inOptions)
        {
            _mainoptions = inOptions;
            Thread t = new Thread(DoValidateLicenses);
            t.Name = "ValidateLicensesThread";
            t.IsBackground = true;
            t.Start();
        }

        private void DoValidateLicenses()
        {
            // Looks once a minute whether a check is due, until the master shuts down.
            do
            {
                if (DateTime.Now - LastCheck >= CheckInterval)
                {
                    ValidateNow();
                    LastCheck = DateTime.Now;
                }
            }
            while (!HDMasterMainForm.MasterShutdownEvent.WaitOne(60000));
        }

        /// <summary>
        /// Asks the licence server for every signature with a full key; returns the number of
        /// signatures whose licence data changed (and were saved).
        /// </summary>
        internal int ValidateNow()
        {
            Signatures signatures = Signatures.GetInstance();
            List<SignatureStrk> list;
            lock (signatures)
                list = signatures.Signaturelist.Values.Where(s => !string.IsNullOrEmpty(s.EncLicensekey)).ToList();

            int changed = 0;
            foreach (SignatureStrk sig in list)
            {
                string license = SharedFunctions.DecryptString64(sig.EncLicensekey, "<LICENSE_KEY_SECRET>");
                ClassHDMComDLL.SERIAL_INFO serinfo;
                if (license.Length == 0 || !GetUpdatedSerialInfo(license, out serinfo))
                    continue;
                lock (signatures)
                    sig.ModifyNullInitialisedSignature(license, serinfo.ClientCount, Convert.ToByte(serinfo.VersionNumber - 9 + 20),
                        SharedFunctions.GetDateTimeFromSERIAL_INFOExpireDate(serinfo), null, serinfo);
                changed++;
            }
            if (changed > 0)
                lock (signatures)
                    signatures.FlushSignatures();
            return changed;
        }

        /// <summary>
        /// True only if the server answered and reported updated licence data for the key.
        /// </summary>
        private bool GetUpdatedSerialInfo(string inLicense, out ClassHDMComDLL.SERIAL_INFO outSerialInfo)
        {
            outSerialInfo = new ClassHDMComDLL.SERIAL_INFO();
            byte[] licensebytes;
            AllShared.InsertStringWithFixedLength(out licensebytes, inLicense, 20);

            StringBuilder proxy = new StringBuilder(0);
            StringBuilder proxyusername = new StringBuilder(0);
            StringBuilder proxypassword = new StringBuilder(0);
            ushort proxyport = 0;
            ProxySettings ps = _mainoptions.Proxy;
            if (ps != null && ps.UseHTTPProxy)
            {
                proxy = new StringBuilder(ps.HTTPProxyServer ?? "");
                ushort.TryParse(ps.HTTPProxyPort, out proxyport);
                if (ps.HTTPProxyNeedPassword)
                {
                    proxyusername = new StringBuilder(RijndaelSimple.Decrypt(ps.HTTPProxyUsername, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256));
                    proxypassword = new StringBuilder(RijndaelSimple.Decrypt(ps.HTTPProxyPassword, "PASSPHRASE_PLACEHOLDER", "SALT_PLACEHOLDER", "SHA1", 2, "IV_PLACEHOLDER16", 256));
                }
            }

            int updated = 0;
            try
            {
                return Convert.ToBoolean(ClassHDMComDLL.HDM9GetUpdatedSerialInfoFromServer(licensebytes, proxy, proxyport, proxyusername, proxypassword, ref updated, ref outSerialInfo))
                       && updated != 0;
            }
            catch (DllNotFoundException)
            {
                // Without the licence library nothing can be confirmed; the licences stay as they are.
                return false;
            }
            catch (EntryPointNotFoundException)
            {
                return false;
            }
        }
    }
}
