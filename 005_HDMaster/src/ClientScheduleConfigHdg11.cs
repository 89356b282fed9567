/*
 * Maps a client schedule configuration to and from the HDMShare.ClassHDMComDLL._UP_DATA_11 record:
 * four UTF-16 credential fields, a password length and three ClientScheduleSetHdg11 periods.
 * Reading fills the inherited properties and appends three periods, and writing needs at least
 * three periods in ScheduleSet.
 */
namespace HDMaster
{
    public class ClientScheduleConfigHdg11 : ClientScheduleConfigMainEx
    {
        #region Public class properties
        public System.Collections.Generic.List<ClientScheduleSetHdg11> ScheduleSet = new System.Collections.Generic.List<ClientScheduleSetHdg11>();

        #endregion

        #region Public methods
        public void FillFromtClientScheduleConfig(HDMShare.ClassHDMComDLL._UP_DATA_11 inClientScheduleConfig)
        {
            // GetString takes byte counts, so 42 bytes decode to at most 21 UTF-16 characters and
            // the 256-byte password to at most 128.
            UserName = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.UserName, 0, 42).TrimEnd('\0');
            UserPass = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.UserPass, 0, 256).TrimEnd('\0');
            UserDomain = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.UserDomain, 0, 42).TrimEnd('\0');
            AdminName = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.AdminName, 0, 42).TrimEnd('\0');
            // Runs after UserPass is set, because that setter recomputes PassLength from the
            // decoded text; this line then replaces that value with the stored PassLen.
            PassLength = inClientScheduleConfig.userInfo.PassLen;
            for (int i = 0; i < 3; i++)
            {
                ClientScheduleSetHdg11 _schedSet = new ClientScheduleSetHdg11();
                _schedSet.FillFromtClientScheduleSet(inClientScheduleConfig.updatePeriods[i]);
                ScheduleSet.Add(_schedSet);
            }
        }

        public void FillTotClientScheduleConfig(out HDMShare.ClassHDMComDLL._UP_DATA_11 outClSchedConf)
        {
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.UserName, UserName, 42);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.UserPass, UserPass, 256);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.UserDomain, UserDomain, 42);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.AdminName, AdminName, 42);
            // An out struct must have every field assigned before return, so the padding field is
            // set explicitly to zero.
            outClSchedConf.userInfo.AlignmentDummy = 0;
            outClSchedConf.userInfo.PassLen = PassLength;
            outClSchedConf.updatePeriods = new HDMShare.ClassHDMComDLL._UPDATE_PERIOD_INFO_11[3];
            for (int i = 0; i <=2; i++)
            {
                ScheduleSet[i].FillTotClientScheduleSet(out outClSchedConf.updatePeriods[i]);
            }
        }
        #endregion
    }
}
