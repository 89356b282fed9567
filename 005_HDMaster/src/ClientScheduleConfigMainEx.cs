/*
 * Keeps a one-byte password length alongside the inherited UserPass.
 */
using System;
namespace HDMaster
{
    public class ClientScheduleConfigMainEx : ClientScheduleConfigMain
    {
        #region Private member variables

        private byte _passlength;

        #endregion

        #region Public class properties

        public override string UserPass
        {
            get => base.UserPass;
            set
            {
                base.UserPass = value;
                // A null password throws on Length, and one longer than 255 characters makes
                // Convert.ToByte throw OverflowException.
                _passlength = Convert.ToByte(value.Length);
            }
        }

        public byte PassLength { get => _passlength; set => _passlength = value; }

        #endregion

    }
}
