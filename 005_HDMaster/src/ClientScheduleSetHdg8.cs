namespace HDMaster
{
    /// <summary>
    /// Update period of agent version 8 (tClientScheduleSetHdg8). The period code tells on which
    /// days it runs.
    /// </summary>
    public class ClientScheduleSetHdg8
    {
        /// <summary>Period codes of the HDG8 record; 0 means the period is off.</summary>
        public enum ePeriod
        {
            None = 0,
            Weekdays = 2,
            Everyday = 3,
            Sunday = 4,
            Monday = 5,
            Tuesday = 6,
            Wednesday = 7,
            Thursday = 8,
            Friday = 9,
            Saturday = 10,
        }

        /// <summary>Upper bounds in minutes of the entries of the duration ComboBox.</summary>
        private static readonly ushort[] DurationSteps = { 3, 5, 8, 10, 15, 20, 30, 45, 60, 90, 120, 180, 240, 300 };

        #region Public class properties

        public bool IsActive { get; set; }
        public byte Weekday { get; set; }
        /// <summary>The ePeriod code, 0 while the period is inactive.</summary>
        public int Period
        {
            // An inactive period reads 0 here whatever Weekday holds, so Weekday can keep a period
            // code while the period is off.
            get => IsActive ? Weekday : 0;
            // Writing 0 clears Weekday too, so turning IsActive back on afterwards still reads 0
            // until a code is set again.
            set { Weekday = (byte)value; IsActive = value != 0; }
        }
        public byte Hour { get; set; }
        public byte Minute { get; set; }
        public ushort LengthInMinutes { get; set; }
        /// <summary>Index of the duration ComboBox entry that covers LengthInMinutes.</summary>
        public int Duration
        {
            get
            {
                // Picks the first step that is not below LengthInMinutes. For example, 25 minutes
                // gives index 6 (the 30-minute entry) and 0 gives index 0.
                int i = 0;
                // The loop stops at the last index, so any length above 240, such as 1000, gives
                // index 13 (the 300 entry).
                while (i < DurationSteps.Length - 1 && LengthInMinutes > DurationSteps[i])
                    i++;
                return i;
            }
        }
        public bool ForceUpdate { get; set; }
        public bool DoWindowsUpdate { get; set; }
        public bool AllowLogin { get; set; }
        public bool AutoLogin { get; set; }
        public bool RestartAtEnd { get; set; }
        public bool WakeOnLAN { get; set; }
        public bool ExecuteCommandLine { get; set; }
        public string CommandLine { get; set; } = string.Empty;

        #endregion

        #region Public methods

        public void FillFromtClientScheduleSet(HDMShare.tClientScheduleSetHdg8 inClientScheduleSet)
        {
            // Any nonzero flag byte reads as true.
            IsActive = inClientScheduleSet.IsActive != 0;
            Weekday = inClientScheduleSet.Weekday;
            Hour = inClientScheduleSet.Hour;
            Minute = inClientScheduleSet.Minute;
            LengthInMinutes = inClientScheduleSet.LengthInMinutes;
            ForceUpdate = inClientScheduleSet.ForceUpdate != 0;
            DoWindowsUpdate = inClientScheduleSet.DoWindowsUpdate != 0;
            AllowLogin = inClientScheduleSet.AllowLogin != 0;
            AutoLogin = inClientScheduleSet.AutoLogin != 0;
            RestartAtEnd = inClientScheduleSet.RestartAtEnd != 0;
            WakeOnLAN = inClientScheduleSet.WakeOnLAN != 0;
            ExecuteCommandLine = inClientScheduleSet.ExecuteCommandLine != 0;
            // CommandLine is a fixed 512-byte UTF-16 field, which holds up to 256 characters. The
            // array must hold at least 512 bytes, and the trailing NUL padding is cut off.
            CommandLine = System.Text.Encoding.Unicode.GetString(inClientScheduleSet.CommandLine, 0, 512).TrimEnd('\0');
        }

        public void FillTotClientScheduleSet(out HDMShare.tClientScheduleSetHdg8 outClientScheduleSet)
        {
            // Flags go out as 1 or 0.
            outClientScheduleSet.IsActive = System.Convert.ToByte(IsActive);
            // Weekday is written as stored, not as Period, so an inactive period keeps its code on
            // the wire and only the IsActive byte marks it off.
            outClientScheduleSet.Weekday = Weekday;
            outClientScheduleSet.Hour = Hour;
            outClientScheduleSet.Minute = Minute;
            outClientScheduleSet.LengthInMinutes = LengthInMinutes;
            outClientScheduleSet.ForceUpdate = System.Convert.ToByte(ForceUpdate);
            outClientScheduleSet.DoWindowsUpdate = System.Convert.ToByte(DoWindowsUpdate);
            outClientScheduleSet.AllowLogin = System.Convert.ToByte(AllowLogin);
            outClientScheduleSet.AutoLogin = System.Convert.ToByte(AutoLogin);
            outClientScheduleSet.RestartAtEnd = System.Convert.ToByte(RestartAtEnd);
            outClientScheduleSet.WakeOnLAN = System.Convert.ToByte(WakeOnLAN);
            outClientScheduleSet.ExecuteCommandLine = System.Convert.ToByte(ExecuteCommandLine);
            // The text goes back into the same 512-byte field it was read from.
            AllShared.InsertUnicodeStringWithFixedLength(out outClientScheduleSet.CommandLine, CommandLine, 512);
        }

        #endregion
    }
}
