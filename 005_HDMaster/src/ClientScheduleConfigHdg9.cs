/*
 * Maps a client schedule configuration to and from HDMShare.ClassHDMComDLL._UP_DATA. Credentials
 * are handled as in the Hdg11 variant, but periods use UPDATE_PERIOD_INFO and are held as
 * ClientScheduleSetHdg9. Reading decodes fixed-size UTF-16 buffers into the inherited properties
 * and appends three periods, and writing encodes them back and expects ScheduleSet to hold at
 * least three.
 */
namespace HDMaster
{
    public class ClientScheduleConfigHdg9 : ClientScheduleConfigMainEx
    {
        #region Public class properties
        public System.Collections.Generic.List<ClientScheduleSetHdg9> ScheduleSet = new System.Collections.Generic.List<ClientScheduleSetHdg9>();

        #endregion

        #region Public methods

        public void FillFromtClientScheduleConfig(HDMShare.ClassHDMComDLL._UP_DATA inClientScheduleConfig)
        {
            UserName = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.UserName, 0, 42).TrimEnd('\0');
            // The password setter also sets PassLength from the decoded length, for example 8 for
            // an 8-character password.
            UserPass = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.UserPass, 0, 256).TrimEnd('\0');
            UserDomain = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.UserDomain, 0, 42).TrimEnd('\0');
            AdminName = System.Text.Encoding.Unicode.GetString(inClientScheduleConfig.userInfo.AdminName, 0, 42).TrimEnd('\0');
            // Must follow the UserPass assignment; otherwise the setter would overwrite the stored
            // length.
            PassLength = inClientScheduleConfig.userInfo.PassLen;

            for (int i = 0; i < 3; i++)
            {
                ClientScheduleSetHdg9 _schedSet = new ClientScheduleSetHdg9();
                _schedSet.FillFromtClientScheduleSet(inClientScheduleConfig.updatePeriods[i]);
                ScheduleSet.Add(_schedSet);
            }
        }

        public void FillTotClientScheduleConfig(out HDMShare.ClassHDMComDLL._UP_DATA outClSchedConf)
        {
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.UserName, UserName, 42);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.UserPass, UserPass, 256);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.UserDomain, UserDomain, 42);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.userInfo.AdminName, AdminName, 42);
            // Every field of an out struct must be assigned, so the alignment padding gets an
            // explicit zero.
            outClSchedConf.userInfo.AlignmentDummy = 0;
            outClSchedConf.userInfo.PassLen = PassLength;
            outClSchedConf.updatePeriods = new HDMShare.ClassHDMComDLL.UPDATE_PERIOD_INFO[3];

            // Each element of the new three-slot array is filled in place through out.
            for (int i = 0; i <= 2; i++)
            {
                ScheduleSet[i].FillTotClientScheduleSet(out outClSchedConf.updatePeriods[i]);
            }
        }
        #endregion

    }
}
