namespace HDMaster
{
    /// <summary>
    /// One update period of agent version 9 and later: the fields the HDG9 and HDG11 records share.
    /// </summary>
    public class ClientScheduleSetMainEx
    {
        #region Public class properties

        /// <summary>Bit mask of the days of the month (bit 0 = 1st); 0 when the weekdays apply.</summary>
        public uint Day { get; set; }
        public byte Hour { get; set; }
        public byte Minute { get; set; }
        /// <summary>Bit mask of the weekdays, bit 0 = Sunday.</summary>
        public byte Weekday { get; set; }
        public byte LengthInMinutes { get; set; }
        public bool ForceUpdate { get; set; }
        public bool DoWindowsUpdate { get; set; }
        public bool AllowLogin { get; set; }
        public bool AutoLogin { get; set; }
        public bool RestartAtEnd { get; set; }
        public bool IsActive { get; set; }
        public bool ExecuteCommandLine { get; set; }
        public string CommandLine { get; set; } = string.Empty;

        #endregion
    }
}
