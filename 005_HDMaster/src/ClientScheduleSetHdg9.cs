namespace HDMaster
{
    /// <summary>
    /// Update period of agent version 9 (UPDATE_PERIOD_INFO).
    /// </summary>
    public class ClientScheduleSetHdg9 : ClientScheduleSetMainEx
    {
        #region Public methods

        /// <summary>
        /// Copies one native period record into this object; any nonzero flag byte reads as true.
        /// </summary>
        public void FillFromtClientScheduleSet(HDMShare.ClassHDMComDLL.UPDATE_PERIOD_INFO inClientScheduleSet)
        {
            // Day has no counterpart in the version 8 record.
            Day = inClientScheduleSet.Day;
            Hour = inClientScheduleSet.Hour;
            Minute = inClientScheduleSet.Minute;
            Weekday = inClientScheduleSet.Weekday;
            LengthInMinutes = inClientScheduleSet.LengthInMinutes;
            ForceUpdate = inClientScheduleSet.ForceUpdate != 0;
            DoWindowsUpdate = inClientScheduleSet.DoWindowsUpdate != 0;
            AllowLogin = inClientScheduleSet.AllowLogin != 0;
            AutoLogin = inClientScheduleSet.AutoLogin != 0;
            RestartAtEnd = inClientScheduleSet.RestartAtEnd != 0;
            // IsActive is a byte of its own here, separate from the day fields.
            IsActive = inClientScheduleSet.IsActive != 0;
            ExecuteCommandLine = inClientScheduleSet.ExecuteCommandLine != 0;
            // The same 512-byte UTF-16 field as in version 8; the NUL padding is trimmed.
            CommandLine = System.Text.Encoding.Unicode.GetString(inClientScheduleSet.CommandLine, 0, 512).TrimEnd('\0');
        }

        /// <summary>
        /// Builds a native period record from this object, padding bytes zeroed.
        /// </summary>
        public void FillTotClientScheduleSet(out HDMShare.ClassHDMComDLL.UPDATE_PERIOD_INFO outClientScheduleSet)
        {
            // An out parameter must have every field assigned. Fresh arrays are all zeros, which
            // the padding fields need.
            outClientScheduleSet.AlignmentDummy = new byte[3];
            outClientScheduleSet.DummyMustBeZeroed = new byte[2];
            outClientScheduleSet.Day = Day;
            outClientScheduleSet.Hour = Hour;
            outClientScheduleSet.Minute = Minute;
            outClientScheduleSet.Weekday = Weekday;
            outClientScheduleSet.LengthInMinutes = LengthInMinutes;
            outClientScheduleSet.ForceUpdate = System.Convert.ToByte(ForceUpdate);
            outClientScheduleSet.DoWindowsUpdate = System.Convert.ToByte(DoWindowsUpdate);
            outClientScheduleSet.AllowLogin = System.Convert.ToByte(AllowLogin);
            outClientScheduleSet.AutoLogin = System.Convert.ToByte(AutoLogin);
            outClientScheduleSet.RestartAtEnd = System.Convert.ToByte(RestartAtEnd);
            // true and false go out as 1 and 0.
            outClientScheduleSet.IsActive = System.Convert.ToByte(IsActive);
            outClientScheduleSet.ExecuteCommandLine = System.Convert.ToByte(ExecuteCommandLine);
            AllShared.InsertUnicodeStringWithFixedLength(out outClientScheduleSet.CommandLine, CommandLine, 512);
        }

        #endregion
    }
}
