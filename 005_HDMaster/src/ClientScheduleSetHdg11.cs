/*
 * Maps one update period between HDMShare.ClassHDMComDLL._UPDATE_PERIOD_INFO_11 and managed
 * properties, most of them inherited from ClientScheduleSetMainEx. Byte flags become bools on
 * reading and 1 or 0 on writing. The SoftwareDeploy byte is exposed as AllowHDGdeploy, and the
 * command line travels as a 512-byte UTF-16 buffer.
 */
namespace HDMaster
{
    public class ClientScheduleSetHdg11 : ClientScheduleSetMainEx
    {
        #region Private member variables

        private bool _allowhdgdeploy;

        #endregion

        #region Public class properties

        public bool AllowHDGdeploy
        {
            get => _allowhdgdeploy;
            set => _allowhdgdeploy = value;
        }

        #endregion

        #region Public methods

        public void FillFromtClientScheduleSet(HDMShare.ClassHDMComDLL._UPDATE_PERIOD_INFO_11 inClientScheduleSet)
        {
            Day = inClientScheduleSet.Day;
            Hour = inClientScheduleSet.Hour;
            Minute = inClientScheduleSet.Minute;
            Weekday = inClientScheduleSet.Weekday;
            LengthInMinutes = inClientScheduleSet.LengthInMinutes;
            // Convert.ToBoolean on a byte gives true for any nonzero value, so 0 stays false and
            // both 1 and 255 become true.
            ForceUpdate = System.Convert.ToBoolean(inClientScheduleSet.ForceUpdate);
            DoWindowsUpdate = System.Convert.ToBoolean(inClientScheduleSet.DoWindowsUpdate);
            AllowHDGdeploy = System.Convert.ToBoolean(inClientScheduleSet.SoftwareDeploy);
            AllowLogin = System.Convert.ToBoolean(inClientScheduleSet.AllowLogin);
            AutoLogin = System.Convert.ToBoolean(inClientScheduleSet.AutoLogin);
            RestartAtEnd = System.Convert.ToBoolean(inClientScheduleSet.RestartAtEnd);
            IsActive = System.Convert.ToBoolean(inClientScheduleSet.IsActive);
            ExecuteCommandLine = System.Convert.ToBoolean(inClientScheduleSet.ExecuteCommandLine);
            // 512 bytes decode to at most 256 UTF-16 characters, with trailing NUL padding
            // removed.
            CommandLine = System.Text.Encoding.Unicode.GetString(inClientScheduleSet.CommandLine, 0, 512).TrimEnd('\0');
        }

        public void FillTotClientScheduleSet(out HDMShare.ClassHDMComDLL._UPDATE_PERIOD_INFO_11 outClientScheduleSet)
        {
            // An out struct needs every field assigned before return; the two padding arrays are
            // freshly allocated, so their bytes are zero.
            outClientScheduleSet.AlignmentDummy = new byte[3];
            outClientScheduleSet.DummyMustBeZeroed = new byte[2];
            // Day, Hour, Minute, Weekday and LengthInMinutes are copied unchanged in both
            // directions.
            outClientScheduleSet.Day = Day;
            outClientScheduleSet.Hour = Hour;
            outClientScheduleSet.Minute = Minute;
            outClientScheduleSet.Weekday = Weekday;
            outClientScheduleSet.LengthInMinutes = LengthInMinutes;
            outClientScheduleSet.ForceUpdate = System.Convert.ToByte(ForceUpdate);
            outClientScheduleSet.DoWindowsUpdate = System.Convert.ToByte(DoWindowsUpdate);
            // Stored under SoftwareDeploy in the record, matching the read path.
            outClientScheduleSet.SoftwareDeploy = System.Convert.ToByte(AllowHDGdeploy);
            outClientScheduleSet.AllowLogin = System.Convert.ToByte(AllowLogin);
            outClientScheduleSet.AutoLogin = System.Convert.ToByte(AutoLogin);
            outClientScheduleSet.RestartAtEnd = System.Convert.ToByte(RestartAtEnd);
            outClientScheduleSet.IsActive = System.Convert.ToByte(IsActive);
            // Uses the same 512 length that the read path decodes.
            AllShared.InsertUnicodeStringWithFixedLength(out outClientScheduleSet.CommandLine, CommandLine, 512);
            outClientScheduleSet.ExecuteCommandLine = System.Convert.ToByte(ExecuteCommandLine);
        }

        #endregion

    }
}
