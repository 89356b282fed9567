using System.Collections.ObjectModel;

namespace HDGuardPortal
{
    /// <summary>
    /// ProfileTypes
    /// </summary>
    public class ProfileTypes
    {
        private static ProfileTypes instance = new ProfileTypes();
        private Collection<ProfileType> profileTypeList = new Collection<ProfileType>();

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="ProfileTypes" /> class from being created.
        /// </summary>
        protected ProfileTypes()
        {
            // The indexes 1, 2 and 3 line up with the list positions 0, 1 and 2 that Get returns.
            this.profileTypeList.Add(new ProfileType(1, "Temporär"));
            this.profileTypeList.Add(new ProfileType(2, "Unverbindlich"));
            this.profileTypeList.Add(new ProfileType(3, "Verbindlich"));
        }
        #endregion

        #region public get
        /// <summary>
        /// Gets Instance
        /// </summary>
        public static ProfileTypes Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Gets profile type list.
        /// </summary>
        public Collection<ProfileType> ProfileTypeList
        {
            get { return this.profileTypeList; }
        }
        #endregion

        #region public get/set methods

        /// <summary>
        /// Gets the profile type based on script
        /// </summary>
        /// <param name="value">this's a profile type</param>
        /// <returns>Returns null if nothing were found.</returns>
        public ProfileType Get(string value)
        {
            ProfileType myProfileType = null;

            // Only the exact strings "1", "2" and "3" match; anything else, including null or "
            // 1", returns null.
            if (value == "1")
            {
                return profileTypeList[0];
            }
            else if (value == "2")
            {
                return profileTypeList[1];
            }
            else if (value == "3")
            {
                return profileTypeList[2];
            }

            return myProfileType;
        }
        #endregion
    }
}
