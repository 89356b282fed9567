/*
 * Maps a client schedule configuration to and from HDMShare.tClientScheduleConfigHdg8, which holds
 * UTF-16 credentials, a daylight-saving flag, a path field, a checksum and three
 * ClientScheduleSetHdg8 periods. Unlike the Hdg9 and Hdg11 variants, it derives from
 * ClientScheduleConfigMain, so it keeps no password length. The read path never touches the path
 * or checksum fields.
 */
using System;
using System.Text;
namespace HDMaster
{
    public class ClientScheduleConfigHdg8: ClientScheduleConfigMain
    {
        #region Private member variables

        private readonly string _hddarkpath;
        private bool _daylightsavingupd;
        private readonly ushort _checksum;

        #endregion

        #region Public class properties
        public bool DayLightSavingUpd { get => _daylightsavingupd; set => _daylightsavingupd = value; }
        public System.Collections.Generic.List<ClientScheduleSetHdg8> ScheduleSet = new System.Collections.Generic.List<ClientScheduleSetHdg8>();

        #endregion

        #region Public methods
        public void FillFromtClientScheduleConfig(HDMShare.tClientScheduleConfigHdg8 inClientScheduleConfig)
        {
            UserName = Encoding.Unicode.GetString(inClientScheduleConfig.UserName, 0, 42).TrimEnd('\0');
            UserPass = Encoding.Unicode.GetString(inClientScheduleConfig.UserPass, 0, 256).TrimEnd('\0');
            UserDomain = Encoding.Unicode.GetString(inClientScheduleConfig.UserDomain, 0, 42).TrimEnd('\0');
            AdminName = Encoding.Unicode.GetString(inClientScheduleConfig.AdminName, 0, 42).TrimEnd('\0');
            // Nonzero means true, and writing back stores 1 or 0.
            _daylightsavingupd = (inClientScheduleConfig.DayLightSavingUpd != 0);
            // Appends three periods on each call, so entries from an earlier fill stay in front.
            for (int i = 0; i < 3; i++)
            {
                ClientScheduleSetHdg8 _schedSet = new ClientScheduleSetHdg8();
                _schedSet.FillFromtClientScheduleSet(inClientScheduleConfig.ScheduleSet[i]);
                ScheduleSet.Add(_schedSet);
            }
        }

        public void FillTotClientScheduleConfig(out HDMShare.tClientScheduleConfigHdg8 outClSchedConf)
        {
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.UserName, UserName, 42);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.UserPass, UserPass, 256);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.UserDomain, UserDomain, 42);
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.AdminName, AdminName, 42);
            // HDDarkPath is written as an empty string padded to 512, not from _hddarkpath.
            AllShared.InsertUnicodeStringWithFixedLength(out outClSchedConf.HDDarkPath, "", 512);
            outClSchedConf.DayLightSavingUpd = System.Convert.ToByte(_daylightsavingupd);
            // No code here assigns the readonly _checksum, so CheckSum is written as zero.
            outClSchedConf.CheckSum = _checksum;
            outClSchedConf.ScheduleSet = new HDMShare.tClientScheduleSetHdg8[3];
           // Needs at least three ScheduleSet entries, or the list indexer throws
           // ArgumentOutOfRangeException.
           for (int i = 0; i <= 2; i++)
            {
                ScheduleSet[i].FillTotClientScheduleSet(out outClSchedConf.ScheduleSet[i]);
            }
        }
        #endregion

    }
}
