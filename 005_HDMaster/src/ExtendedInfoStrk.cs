/*
 * Builds a managed snapshot of a client's hardware, operating system and network details from an
 * HDMShare.tExtendedInfoStrk record in a single constructor pass. Text fields are fixed 255-byte
 * buffers, decoded with the platform default encoding and stripped of trailing NULs. Numeric
 * fields are copied and byte flags become bools. The install time is rebuilt as a DateTime, with a
 * fallback for values that don't form a valid date. Every property stays settable after
 * construction.
 */
using System;
namespace HDMaster
{
    public class ExtendedInfoStrk
    {
        #region Private member variables

        private string _cpuvendor;
        private string _cpuname;
        private byte _cpucores;
        private int _cpufreq;
        private int _totalram;
        private DateTime _osinstalldate;
        private bool _osx64;
        private byte _servicepacklevel;
        private string _mbvendor;
        private string _mbname;
        private string _domain;
        private string _osversion;
        private string _gcvendor;
        private string _gcname;
        private int _gcxresolution;
        private int _gcyresolution;
        private string _printers;
        private string _ips;
        private string _macs;
        private bool _dhcp;
        private string _dhcpserver;
        private string _gateway;

        #endregion

        #region Public class properties

        public string CPUVendor { get => _cpuvendor; set => _cpuvendor = value; }
        public string CPUName { get => _cpuname; set => _cpuname = value; }
        public byte CPUCores { get => _cpucores; set => _cpucores = value; }
        public int CPUFreq { get => _cpufreq; set => _cpufreq = value; }
        public int TotalRAM { get => _totalram; set => _totalram = value; }
        /// <summary>
        /// OSInstallDate is built from the reported system time of the installation.
        /// If it cannot be interpreted as date, it will be DateTime.MinValue
        /// </summary>
        public DateTime OSInstallDate { get => _osinstalldate; set => _osinstalldate = value; }
        public bool OSx64 { get => _osx64; set => _osx64 = value; }
        public byte ServicePackLevel { get => _servicepacklevel; set => _servicepacklevel = value; }
        public string MBVendor { get => _mbvendor; set => _mbvendor = value; }
        public string MBName { get => _mbname; set => _mbname = value; }
        public string Domain { get => _domain; set => _domain = value; }
        public string OSVersion { get => _osversion; set => _osversion = value; }
        public string GCVendor { get => _gcvendor; set => _gcvendor = value; }
        public string GCName { get => _gcname; set => _gcname = value; }
        public int GCXResolution { get => _gcxresolution; set => _gcxresolution = value; }
        public int GCYResolution { get => _gcyresolution; set => _gcyresolution = value; }
        public string Printers { get => _printers; set => _printers = value; }
        public string IPs { get => _ips; set => _ips = value; }
        public string MACs { get => _macs; set => _macs = value; }
        public bool DHCP { get => _dhcp; set => _dhcp = value; }
        public string DHCPServer { get => _dhcpserver; set => _dhcpserver = value; }
        public string Gateway { get => _gateway; set => _gateway = value; }

        #endregion


        #region Public methods

        public ExtendedInfoStrk(HDMShare.tExtendedInfoStrk inExtInfoStrk)
        {
            // Reads exactly 255 bytes from each buffer, so GetString throws if a buffer is
            // shorter; with a single-byte encoding, text of 10 bytes plus 245 NULs yields a
            // 10-character string.
            CPUVendor = System.Text.Encoding.Default.GetString(inExtInfoStrk.CPUVendor, 0, 255).TrimEnd('\0');
            CPUName = System.Text.Encoding.Default.GetString(inExtInfoStrk.CPUName, 0, 255).TrimEnd('\0');
            CPUCores = inExtInfoStrk.CPUCores;
            CPUFreq = inExtInfoStrk.CPUFreq;
            TotalRAM = inExtInfoStrk.TotalRAM;
            try
            {
                // Any component out of range throws here and lands in the catch, for example year
                // 0, month 0 or day 31 in April; milliseconds are not taken, so the result has
                // whole-second precision.
                DateTime tmpDateTime = new DateTime((int)inExtInfoStrk.OSInstallDate.wYear,
                    (int)inExtInfoStrk.OSInstallDate.wMonth,
                    (int)inExtInfoStrk.OSInstallDate.wDay,
                    (int)inExtInfoStrk.OSInstallDate.wHour,
                    (int)inExtInfoStrk.OSInstallDate.wMinute,
                    (int)inExtInfoStrk.OSInstallDate.wSecond);
                // ToFileTime converts local time to UTC and throws for moments before 1601 UTC,
                // which the catch also handles. A date that passes the constructor but fails this
                // test leaves OSInstallDate at its default, which equals DateTime.MinValue.
                if (tmpDateTime < DateTime.MaxValue && tmpDateTime.ToFileTime() > 0)
                {
                    OSInstallDate = tmpDateTime;
                }
            }
            catch
            {
                // Every exception from the block is caught, including one from ToFileTime, and
                // mapped to this same value.
                OSInstallDate = DateTime.MinValue;
            }
            // Any nonzero byte counts as true.
            OSx64 = (inExtInfoStrk.OSx64 != 0);
            // ServicePackLevel, like the CPU, RAM and resolution numbers, is copied without range
            // checks or unit conversion.
            ServicePackLevel = inExtInfoStrk.ServicePackLevel;
            MBVendor = System.Text.Encoding.Default.GetString(inExtInfoStrk.MBVendor, 0, 255).TrimEnd('\0');
            MBName = System.Text.Encoding.Default.GetString(inExtInfoStrk.MBName, 0, 255).TrimEnd('\0');
            Domain = System.Text.Encoding.Default.GetString(inExtInfoStrk.Domain, 0, 255).TrimEnd('\0');
            OSVersion = System.Text.Encoding.Default.GetString(inExtInfoStrk.OSVersion, 0, 255).TrimEnd('\0');
            GCVendor = System.Text.Encoding.Default.GetString(inExtInfoStrk.GCVendor, 0, 255).TrimEnd('\0');
            GCName = System.Text.Encoding.Default.GetString(inExtInfoStrk.GCName, 0, 255).TrimEnd('\0');
            GCXResolution = inExtInfoStrk.GCXResolution;
            GCYResolution = inExtInfoStrk.GCYResolution;
            // Printers, IPs and MACs each arrive as one string, and any separators inside the
            // buffer are kept as they are.
            Printers = System.Text.Encoding.Default.GetString(inExtInfoStrk.Printers, 0, 255).TrimEnd('\0');
            IPs = System.Text.Encoding.Default.GetString(inExtInfoStrk.IPs, 0, 255).TrimEnd('\0');
            MACs = System.Text.Encoding.Default.GetString(inExtInfoStrk.MACs, 0, 255).TrimEnd('\0');
            // DHCP becomes true for any nonzero byte; DHCPServer and Gateway are decoded like the
            // other text fields whatever its value.
            DHCP = (inExtInfoStrk.DHCP != 0);
            DHCPServer = System.Text.Encoding.Default.GetString(inExtInfoStrk.DHCPServer, 0, 255).TrimEnd('\0');
            Gateway = System.Text.Encoding.Default.GetString(inExtInfoStrk.Gateway, 0, 255).TrimEnd('\0');

        }
        #endregion

    }
}
