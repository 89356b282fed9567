/*
 * Converts one client schedule configuration between a fixed-layout HDMShare.tClientScheduleConfig
 * record and a managed object with string and bool properties. FillFromtClientScheduleConfig
 * decodes six 32-byte text fields with the platform default encoding, turns the auto-login byte
 * into a bool and builds three ClientScheduleSet entries. FillTotClientScheduleConfig runs the
 * same mapping backwards. Both methods use ScheduleSet, and writing back needs at least three
 * entries there, which a prior fill provides.
 */
namespace HDMaster
{
    public class ClientScheduleConfig
    {
        #region Private member variables

        private string _updatepass;
        private string _updateuser;
        private string _updatedomain;
        private string _defaultuser;
        private string _defaultpass;
        private string _defaultdomain;
        private bool _defaultautologin;
        #endregion

        #region Public class properties

        public string UpdatePass { get => _updatepass; set => _updatepass = value; }
        public string UpdateUser { get => _updateuser; set => _updateuser = value; }
        public string UpdateDomain { get => _updatedomain; set => _updatedomain = value; }
        public string DefaultUser { get => _defaultuser; set => _defaultuser = value; }
        public string DefaultPass { get => _defaultpass; set => _defaultpass = value; }
        public string DefaultDomain { get => _defaultdomain; set => _defaultdomain = value; }
        public bool DefaultAutoLogin { get => _defaultautologin; set => _defaultautologin = value; }
        public System.Collections.Generic.List<ClientScheduleSet> ScheduleSet = new System.Collections.Generic.List<ClientScheduleSet>();

        #endregion

        #region Public methods

        public void FillFromtClientScheduleConfig(HDMShare.tClientScheduleConfig inClientScheduleConfig)
        {

            // Any nonzero byte reads as true, and writing back emits 1, so a stored 2 comes back
            // as 1.
            _defaultautologin = (inClientScheduleConfig.DefaultAutoLogin != 0);
            // Decodes exactly the first 32 bytes and strips trailing NUL padding, so an ASCII name
            // in 5 bytes followed by 27 NULs yields a 5-character string.
            _defaultdomain = System.Text.Encoding.Default.GetString(inClientScheduleConfig.DefaultDomain, 0, 32).TrimEnd('\0');
            _defaultpass = System.Text.Encoding.Default.GetString(inClientScheduleConfig.DefaultPass, 0, 32).TrimEnd('\0');
            _defaultuser = System.Text.Encoding.Default.GetString(inClientScheduleConfig.DefaultUser, 0, 32).TrimEnd('\0');
            _updatedomain = System.Text.Encoding.Default.GetString(inClientScheduleConfig.UpdateDomain, 0, 32).TrimEnd('\0');
            _updatepass = System.Text.Encoding.Default.GetString(inClientScheduleConfig.UpdatePass, 0, 32).TrimEnd('\0');
            _updateuser = System.Text.Encoding.Default.GetString(inClientScheduleConfig.UpdateUser, 0, 32).TrimEnd('\0');
            // Appends to ScheduleSet without clearing it, so a second fill on the same object
            // leaves six entries, and writing back uses only the first three.
            for (int i = 0; i < 3; i++)
            {
                ClientScheduleSet _schedSet = new ClientScheduleSet();
                _schedSet.FillFromtClientScheduleSet(inClientScheduleConfig.ScheduleSet[i]);
                ScheduleSet.Add(_schedSet);
            }
        }

        public void FillTotClientScheduleConfig(out HDMShare.tClientScheduleConfig outClSchedConf)
        {
            // Convert.ToByte turns true into 1 and false into 0.
            outClSchedConf.DefaultAutoLogin = System.Convert.ToByte(_defaultautologin);
            AllShared.InsertStringWithFixedLength(out outClSchedConf.DefaultDomain, _defaultdomain, 32);
            AllShared.InsertStringWithFixedLength(out outClSchedConf.DefaultPass, _defaultpass, 32);
            AllShared.InsertStringWithFixedLength(out outClSchedConf.DefaultUser, _defaultuser, 32);
            AllShared.InsertStringWithFixedLength(out outClSchedConf.UpdateDomain, _updatedomain, 32);
            AllShared.InsertStringWithFixedLength(out outClSchedConf.UpdatePass, _updatepass, 32);
            AllShared.InsertStringWithFixedLength(out outClSchedConf.UpdateUser, _updateuser, 32);
            // The array is allocated before the loop because each element is then filled in place
            // through out.
            outClSchedConf.ScheduleSet = new HDMShare.tClientScheduleSet[3];
            // Reads ScheduleSet[0] to [2]; with fewer than three entries the list indexer throws
            // ArgumentOutOfRangeException.
            for (int i = 0; i <= 2; i++)
            {
                ScheduleSet[i].FillTotClientScheduleSet(out outClSchedConf.ScheduleSet[i]);
            }
        }
        #endregion

    }
}
