/*
 * Holds the four credential strings used by the Hdg8, Hdg9 and Hdg11 schedule configurations,
 * which fill and read them.
 */
namespace HDMaster
{
    public class ClientScheduleConfigMain
    {
        #region Private member variables

        private string _username;
        private string _userpass;
        private string _userdomain;
        private string _adminname;

        #endregion

        #region Public class properties

        public string UserName { get => _username; set => _username = value; }
        /// <summary>
        /// Virtual so ClientScheduleConfigMainEx can update its password length on each set.
        /// </summary>
        public virtual string UserPass { get => _userpass; set => _userpass = value; }
        public string UserDomain { get => _userdomain; set => _userdomain = value; }
        public string AdminName { get => _adminname; set => _adminname = value; }

        #endregion

    }
}
