using System;
namespace HDMaster
{
    /// <summary>
    /// Task of agents before version 8 (tClientScheduleSet): one weekday or all workdays, a start
    /// hour, a length in whole hours, an optional Windows update and command.
    /// </summary>
    public class ClientScheduleSet
    {
        #region Public class properties

        public bool Active { get; set; }
        /// <summary>Day of the task; ignored when IgnoreDayOfWeek says workdays.</summary>
        public DayOfWeek Day { get; set; }
        public bool IgnoreDayOfWeek { get; set; }
        public byte Hour { get; set; }
        public byte Minute { get; set; }
        public ushort LengthInMinutes { get; set; }
        /// <summary>Length in hours, as the duration ComboBox lists it (1 to 6).</summary>
        public int Duration { get => LengthInMinutes / 60; set => LengthInMinutes = (ushort)(value * 60); }
        public bool ForceUpdate { get; set; }
        public bool AutoLogin { get; set; }
        /// <summary>Windows update during the task.</summary>
        public bool WU { get; set; }
        public string Command { get; set; } = string.Empty;

        #endregion

        #region Public methods

        /// <summary>
        /// Copies the native record; the command is ANSI, like the strings of tClientScheduleConfig.
        /// </summary>
        public void FillFromtClientScheduleSet(HDMShare.tClientScheduleSet inClientScheduleSet)
        {
            Active = inClientScheduleSet.IsActive != 0;
            Day = (DayOfWeek)(inClientScheduleSet.Weekday % 7);
            IgnoreDayOfWeek = inClientScheduleSet.IgnoreDayOfWeek != 0;
            Hour = inClientScheduleSet.Hour;
            Minute = inClientScheduleSet.Minute;
            LengthInMinutes = inClientScheduleSet.LengthInMinutes;
            ForceUpdate = inClientScheduleSet.ForceUpdate != 0;
            AutoLogin = inClientScheduleSet.AutoLogin != 0;
            WU = inClientScheduleSet.DoWindowsUpdate != 0;
            Command = System.Text.Encoding.Default.GetString(inClientScheduleSet.CommandLine, 0, 256).TrimEnd('\0');
        }

        public void FillTotClientScheduleSet(out HDMShare.tClientScheduleSet outClientScheduleSet)
        {
            outClientScheduleSet.IsActive = Convert.ToByte(Active);
            outClientScheduleSet.Weekday = (byte)Day;
            outClientScheduleSet.IgnoreDayOfWeek = Convert.ToByte(IgnoreDayOfWeek);
            outClientScheduleSet.Hour = Hour;
            outClientScheduleSet.Minute = Minute;
            outClientScheduleSet.LengthInMinutes = LengthInMinutes;
            outClientScheduleSet.ForceUpdate = Convert.ToByte(ForceUpdate);
            outClientScheduleSet.AutoLogin = Convert.ToByte(AutoLogin);
            outClientScheduleSet.DoWindowsUpdate = Convert.ToByte(WU);
            AllShared.InsertStringWithFixedLength(out outClientScheduleSet.CommandLine, Command, 256);
        }

        #endregion
    }
}
