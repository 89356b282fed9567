/*
 * Copies a native advanced-info record into private fields and exposes them read-only, with two
 * properties that turn the raw numbers into display text.
 */
using System;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// Read-only view of a client's advanced info (online time, OS, logged-on user), bound to the
    /// client properties labels through advInfoBindingSource.
    /// </summary>
    public class AdvInfo
    {
        /// <summary>
        /// The online time in seconds, which formatedOnlinetime expands.
        /// </summary>
        private uint _onlinetime;
        private uint _idle;
        private uint _osmajorversion;
        private uint _osminorversion;
        private bool _osserver;
        private bool _osx64;
        private string _currentuser = string.Empty;
        private byte _advstatus;

        public uint OnlineTime { get => _onlinetime; }
        public uint Idle { get => _idle; }
        public string CurrentUser { get => _currentuser; }
        public byte AdvStatus { get => _advstatus; }

        /// <summary>Online time in seconds as days, hours and minutes, e.g. "1d 02:05".</summary>
        public string formatedOnlinetime
        {
            get
            {
                TimeSpan ts = TimeSpan.FromSeconds(_onlinetime);
                // For example, 93900 s gives 1 day, 2 hours and 5 minutes, shown as "1d 02:05";
                // below one day there is no day part, e.g. "00:45".
                return (ts.Days > 0 ? ts.Days + "d " : string.Empty) + ts.Hours.ToString("00") + ":" + ts.Minutes.ToString("00");
            }
        }

        public string formatedOS
        {
            // For example, major 10, minor 0, server and not x64 gives "Windows 10.0 Server x86".
            get { return "Windows " + _osmajorversion + "." + _osminorversion + (_osserver ? " Server" : string.Empty) + (_osx64 ? " x64" : " x86"); }
        }

        public void FillFromtAdvInfoStrk(tAdvInfoStrk inAdvInfoStrk)
        {
            _onlinetime = inAdvInfoStrk.OnlineTime;
            _idle = inAdvInfoStrk.Idle;
            _osmajorversion = inAdvInfoStrk.osMajorVersion;
            _osminorversion = inAdvInfoStrk.osMinorVersion;
            _osserver = inAdvInfoStrk.osServer != 0;
            _osx64 = inAdvInfoStrk.osX64 != 0;
            // Decoded with the system's default ANSI code page, with trailing NUL padding trimmed;
            // a null array gives an empty string.
            _currentuser = inAdvInfoStrk.CurrentUser == null ? string.Empty : System.Text.Encoding.Default.GetString(inAdvInfoStrk.CurrentUser).TrimEnd('\0');
            _advstatus = inAdvInfoStrk.AdvStatus;
        }
    }
}
