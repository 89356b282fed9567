using System;
using System.Collections.ObjectModel;

namespace HDGuardPortal
{
    /// <summary>
    /// AdsDefault
    /// </summary>
    public class AdsDefault
    {
        private ProfileType profileType;
        private string profileTemplate;
        private bool profileForHoleGroup;
        private bool pwdMustChange;
        private bool pwdCantChange;
        private bool pwdNeverExpired;
        private string loginScript;
        private string serverPath;
        private string profileTemplatePathName;

        /// <summary>
        /// Gets or sets profile type.
        /// </summary>
        public ProfileType ProfileType
        {
            get
            {
                return this.profileType;
            }

            set
            {
                this.profileType = value;
            }
        }

        /// <summary>
        /// Gets or sets the profile template.
        /// </summary>
        public string ProfileTemplate
        {
            get
            {
                return this.profileTemplate;
            }

            set
            {
                this.profileTemplate = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the profile for hole group.
        /// </summary>
        public bool ProfileForHoleGroup
        {
            get
            {
                return this.profileForHoleGroup;
            }

            set
            {
                this.profileForHoleGroup = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PWD must change.
        /// </summary>
        public bool PwdMustChange
        {
            get
            {
                return this.pwdMustChange;
            }

            set
            {
                this.pwdMustChange = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PWD can't be changed.
        /// </summary>
        public bool PwdCannotChange
        {
            get
            {
                return this.pwdCantChange;
            }

            set
            {
                this.pwdCantChange = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the PWD never expired.
        /// </summary>
        public bool PwdNeverExpired
        {
            get
            {
                return this.pwdNeverExpired;
            }

            set
            {
                this.pwdNeverExpired = value;
            }
        }

        /// <summary>
        /// Gets or sets the logon script.
        /// </summary>
        public string LogOnScript
        {
            get
            {
                return this.loginScript;
            }

            set
            {
                this.loginScript = value;
            }
        }

          /// <summary>
        /// Gets the server name.
        /// </summary>
        public string ServerName
        {
            get
            {
                string myServerPath = this.serverPath;
                // The search for "\" starts at index 3, past a leading "\\" UNC prefix, so
                // "\\srv\share" gives "\\srv". A path with no further "\" makes IndexOf return -1
                // and Substring throw, and a null path throws too.
                int myPos = myServerPath.IndexOf("\\", 3, StringComparison.CurrentCulture);
                return this.serverPath.Substring(0, myPos);
            }
        }

        /// <summary>
        /// Gets or sets the server path.
        /// </summary>
        public string ServerPath
        {
            get
            {
                return this.serverPath;
            }

            set
            {
                this.serverPath = value;
            }
        }

        public string ProfileTemplatePathName
        {
            get
            {
                return this.profileTemplatePathName;
            }
            set
            {
                this.profileTemplatePathName = value;
            }
        }

        /// <summary>
        /// Save
        /// </summary>
        /// <param name="categoryName">category name</param>
        /// <param name="itemList">item list</param>
        public void Save(string categoryName, Collection<string> itemList)
        {
            itemList.Add("[" + categoryName + "]");
            // profileType must be set before Save is called, or this line throws
            // NullReferenceException.
            itemList.Add(LC.AddItem("ProfileType", this.profileType.Index));
            itemList.Add(LC.AddItem("ProfileTemplate", this.profileTemplate));
            // Bools are written as 1 or 0 through LC.AddItem.
            itemList.Add(LC.AddItem("ProfileForHoleGroup", this.profileForHoleGroup));

            itemList.Add(LC.AddItem("PWDMustChange", this.pwdMustChange));
            itemList.Add(LC.AddItem("PWDCantChange", this.pwdCantChange));
            itemList.Add(LC.AddItem("PWDNeverExpired", this.pwdNeverExpired));
            itemList.Add(LC.AddItem("LoginScript", this.loginScript));
        }
    }
}
