/*
 * Models a directory user account. Names, mail, password and the userAccountControl bitmask live
 * in fields, are copied into the directory entry by SetMyValues and are read back by GetMyValues.
 * The flag properties are all views onto that one integer, through GetBool and GetInt. Around the
 * account the class manages a network share, a home folder that is renamed when the display name
 * changes, and a roaming or mandatory profile copied from a template. Import and Export map the
 * fields to '#token#' columns, while subclasses supply the profile defaults and directory paths
 * these steps read.
 */
using System;
using System.DirectoryServices;
using System.Globalization;
using System.ComponentModel;
using AdminCfgDotNet;

namespace HDGuardPortal
{
	public class MyUserObject : MyObject
	{
		#region private
        /// <summary>
        /// The display name as last loaded; fullnameNew holds the pending one. GetMyValues sets
        /// both to the same value, and a later difference between them is what makes MoveDirObject
        /// rename the folder.
        /// </summary>
        internal string fullname;
        internal string fullnameNew;
		string mail;
		string firstname;
        string homepage;
        string lastname;
        string password;
		int pwdLastSet;
		string scriptPath;
        /// <summary>
        /// The raw account flag bitmask; each boolean flag property below reads or writes one bit
        /// of it.
        /// </summary>
        int userAccountControl;
		#endregion

        /// <summary>
        /// Returns the pending display name, not the last loaded one.
        /// </summary>
        public override string Gname
        {
            get
            {
                return fullnameNew;
            }
        }

        [Category("Konto")]
        public int PwdLastSet
        {
            get
            {
                return pwdLastSet;
            }
            set
            {
                pwdLastSet = value;
            }
        }

        [Category("Konto Erweitert")]
        public int UserAccountControl
        {
            get
            {
                return userAccountControl;
            }
            set
            {
                userAccountControl = value;
            }
        }

        /// <summary>
        /// Pattern shared by every flag property: the getter tests one bit, and the setter sets or
        /// clears that bit while keeping all others. For example, setting AccountDisabled on 512
        /// gives 514, and clearing it gives 512 again.
        /// </summary>
        [Category("Konto")]
        public bool AccountDisabled
        {
            get { return GetBool(2, userAccountControl); }
            set { userAccountControl = GetInt(value, 2, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool HomeDirRequired
        {
            get { return GetBool(8, userAccountControl); }
            set { userAccountControl = GetInt(value, 8, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool NormalAccount
        {
            get { return GetBool(512, userAccountControl); }
            set { userAccountControl = GetInt(value, 512, userAccountControl); }
        }

        [Category("Konto")]
        public bool PasswdCannotChange
        {
            get { return GetBool(64, userAccountControl); }
            set { userAccountControl = GetInt(value, 64, userAccountControl); }
        }

        [Category("Konto")]
        public bool DoNotExpirePasswd
        {
            get { return GetBool(65536, userAccountControl); }
            set { userAccountControl = GetInt(value, 65536, userAccountControl); }
        }

        [Category("Konto")]
        public bool PasswdNotReqd
        {
            get { return GetBool(32, userAccountControl); }
            set { userAccountControl = GetInt(value, 32, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool Lockout
        {
            get { return GetBool(16, userAccountControl); }
            set { userAccountControl = GetInt(value, 16, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool EncryptedTextPasswordAllowed
        {
            get { return GetBool(128, userAccountControl); }
            set { userAccountControl = GetInt(value, 128, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool TempDuplicateAccount
        {
            get { return GetBool(256, userAccountControl); }
            set { userAccountControl = GetInt(value, 256, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool InterdomainTrustAccount
        {
            get { return GetBool(2048, userAccountControl); }
            set { userAccountControl = GetInt(value, 2048, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool WorkstationTrustAccount
        {
            get { return GetBool(4096, userAccountControl); }
            set { userAccountControl = GetInt(value, 4096, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool ServerTrustAccount
        {
            get { return GetBool(8192, userAccountControl); }
            set { userAccountControl = GetInt(value, 8192, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool MnsLogOnAccount
        {
            get { return GetBool(131072, userAccountControl); }
            set { userAccountControl = GetInt(value, 131072, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool SmartCardRequired
        {
            get { return GetBool(262144, userAccountControl); }
            set { userAccountControl = GetInt(value, 262144, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool TrustedForDelegation
        {
            get { return GetBool(524288, userAccountControl); }
            set { userAccountControl = GetInt(value, 524288, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool NotDelegated
        {
            get { return GetBool(1048576, userAccountControl); }
            set { userAccountControl = GetInt(value, 1048576, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool UseDesKeyOnly
        {
            get { return GetBool(2097152, userAccountControl); }
            set { userAccountControl = GetInt(value, 2097152, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool DoNotRequirePreauth
        {
            get { return GetBool(4194304, userAccountControl); }
            set { userAccountControl = GetInt(value, 4194304, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool PasswordExpired
        {
            get { return GetBool(8388608, userAccountControl); }
            set { userAccountControl = GetInt(value, 8388608, userAccountControl); }
        }

        [Category("Konto Erweitert")]
        public bool TrustedToAuthenticateForDelegation
        {
            get { return GetBool(16777216, userAccountControl); }
            set { userAccountControl = GetInt(value, 16777216, userAccountControl); }
        }

        [Category("Profil")]
        public string ScriptPath
        {
            get { return scriptPath; }
            set { scriptPath = value; }
        }

		[Category("Allgemein")]
		public string Firstname
		{
			get
			{
				return firstname;
			}
			set
			{
				// Only the first character is upper-cased, using the current culture; "anna"
				// becomes "Anna". Null or empty input is stored as null, and listeners are
				// notified in both cases.
				if (!string.IsNullOrEmpty(value))
				{
                    firstname = value.Substring(0, 1).ToUpper(CultureInfo.CurrentCulture) + value.Substring(1);
				}
				else
				{
					firstname = null;
				}
				NotifyPropertyChanged("Firstname");
			}
		}

        [Category("Allgemein")]
        public string FullnameNew
        {
            get
            {
                return fullnameNew;
            }
            set
            {
                fullnameNew = value;
            }
        }

		/// <summary>
		/// Read-only to callers; it changes only through GetMyValues or after a successful folder
		/// rename.
		/// </summary>
		[Category("Allgemein")]
		public string Fullname
		{
			get
			{
				return fullname;
			}
		}

        [Category("Allgemein")]
        public string Mail
        {
            get
            {
                return mail;
            }
            set
            {
                mail = value;
            }
        }

        [Category("Profil")]
        public string HomeDrive
        {
            get { return homeDrive; }
        }

        [Category("Allgemein")]
        public string Homepage
        {
            get
            {
                return homepage;
            }
            set
            {
                homepage = value;
            }
        }

        [Category("Allgemein")]
        public string Lastname
        {
            get
            {
                return lastname;
            }
            set
            {
                // Same rule as Firstname: first letter upper-cased, empty becomes null, then a
                // change notification.
                if (!string.IsNullOrEmpty(value))
                {
                    lastname = value.Substring(0, 1).ToUpper(CultureInfo.CurrentCulture) + value.Substring(1);
                }
                else
                {
                    lastname = null;
                }
                NotifyPropertyChanged("Lastname");
            }
        }

        /// <summary>
        /// Defaults. The home drive is fixed and exported as #homedrive#. profil is replaced by
        /// SetProfile with the profile folder or template path and exported as #profile#.
        /// </summary>
        string homeDrive = "H:";
        string profil = "C:\\Dokumente und Einstellungen\\bw";
        [Category("Profil")]
        public string Profil
        {
            get { return profil; }
        }

        [Category("Allgemein")]
        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public override string ShareName
        {
            get
            {
                AdsDefault ads = GetProfileData as AdsDefault;
                string shareName;
                // Builds a UNC path from the server, which keeps its leading \\, and the account
                // name, e.g. server "\\srv1" and name "max" give \\srv1\max. A null profile data
                // object throws here.
                shareName = ads.ServerName + "\\" + ObjectName;
                return shareName;
            }
        }

        /// <summary>
        /// Writes DE as it stands, so the field values reach the directory only after SetMyValues
        /// has copied them in.
        /// </summary>
        public override void SetObject()
        {
            ClassMyAD.Instance.WriteADUserObject(DE);
        }

        public override void AddDirObject()
        {
            base.AddDirObject();
        }

        /// <summary>
        /// When the display name changed, the old share is removed, the folder inside BaseDirectory
        /// is renamed and the share is recreated. fullname then takes the new value, so a repeat
        /// call does not move the folder again. A changed account name alone only replaces the
        /// share.
        /// </summary>
        public override void MoveDirObject(string oldObjectName, string newObjectName)
        {
            AdsDefault ads = GetProfileData as AdsDefault;
            if (Fullname != FullnameNew)
            {
                ClassMyShare.RemoveShare(ads.ServerName, oldObjectName);
                System.IO.Directory.Move(BaseDirectory + "\\" + Fullname, BaseDirectory + "\\" + FullnameNew);
                fullname = fullnameNew;
                AddShareObject();
            }
            if (oldObjectName != newObjectName)
            {
                ClassMyShare.RemoveShare(ads.ServerName, oldObjectName);
                AddShareObject();
            }
        }

        /// <summary>
        /// Reloads the account, rebuilds the profile, then calls WriteOld, so the write sees profil
        /// and scriptPath as SetProfile left them.
        /// </summary>
        public virtual void UpdateProfile(bool deleteOld)
		{
			GetMyValues();
			SetProfile(deleteOld);
			WriteOld();
		}

		/// <summary>
		/// In per-user mode the target is Profile (type 2) or Profile.man (type 3) under the
		/// account's share on the server, and a configured logon script replaces scriptPath. In
		/// group mode, profil points at the template itself.
		/// </summary>
		public override void SetProfile(bool deleteOld)
		{
			AdsDefault ads = GetProfileData as AdsDefault;
            // The template lives under the server share; for example, server \\srv1 with template
            // name Tpl gives \\srv1\Tpl.
            string templatePath = ads.ServerName + "\\" + ads.ProfileTemplatePathName;
            string connPath;
			if (!ads.ProfileForHoleGroup)
			{
				connPath = ads.ServerName + "\\" + ObjectName + "\\" + "Profile";
				string connPathMan = ads.ServerName + "\\" + ObjectName + "\\" + "Profile.man";
				if (!string.IsNullOrEmpty(ads.LogOnScript))
				{
					scriptPath = ads.LogOnScript;
				}
				if (ads.ProfileType.Index == 1)
				{
				}
				// Type 2, the Profile folder. A Profile.man is renamed to Profile only when
				// Profile is missing, the template is then copied onto it, and any Profile.man
				// still present is deleted, so only one kind of folder remains.
				if (ads.ProfileType.Index == 2)
				{
					profil = connPath;
					// & evaluates both checks. An existing Profile folder is kept rather than
					// replaced by the renamed one.
					if (System.IO.Directory.Exists(connPathMan) & !System.IO.Directory.Exists(connPath))
					{
						System.IO.Directory.Move(connPathMan, connPath);
					}
					ClassFiles.CopyProfile(templatePath, profil, false, false);
					if (System.IO.Directory.Exists(connPathMan))
					{
						System.IO.Directory.Delete(connPathMan, true);
					}
				}
				// Type 3 mirrors type 2 with the roles of the two folders swapped; the CopyProfile
				// call differs only in its last argument, which is true here.
				if (ads.ProfileType.Index == 3)
				{
					profil = connPathMan;
					if (System.IO.Directory.Exists(connPath) & !System.IO.Directory.Exists(connPathMan))
					{
						System.IO.Directory.Move(connPath, connPathMan);
					}
					ClassFiles.CopyProfile(templatePath, profil, false, true);
					if (System.IO.Directory.Exists(connPath))
					{
						System.IO.Directory.Delete(connPath, true);
					}
				}
			}
			else
			{
                // Every member of the group uses the template path as profile, so no per-user
                // profile folder is built in this branch.
                profil = templatePath;
				string folder = string.Empty;
                folder += ClassMyRegistry.OpenKeyFileName("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\User Shell Folders", "Templates");
				if (!string.IsNullOrEmpty(folder))
				{
					folder = string.Empty;
                    ClassFiles.CopyDirectory(templatePath + "\\" + folder, HomeDirectory + "\\" + folder);
				}
				// The per-user profile folders are removed, with their files, only when deleteOld
				// is true.
				if (deleteOld)
				{
					connPath = HomeDirectory + "\\" + "Profile";
					if (System.IO.Directory.Exists(connPath))
					{
						System.IO.Directory.Delete(connPath, true);
					}
					connPath = HomeDirectory + "\\" + "Profile.man";
					if (System.IO.Directory.Exists(connPath))
					{
						System.IO.Directory.Delete(connPath, true);
					}
				}
			}
		}

		public override void WriteOld()
		{
			base.WriteOld();
		}

		/// <summary>
		/// The scalar columns come first. #flag# then sets the whole bitmask, and the three boolean
		/// columns override single bits of it afterwards; swapping that order would let #flag# wipe
		/// the boolean columns. A null #fullname# leaves FullnameNew unchanged.
		/// </summary>
		public override void Import(MyStringCollection headerList, MyStringCollection valueList)
		{
			Mail = MyObject.GetElement("#emailaddress#", headerList, valueList);
			Firstname = MyObject.GetElement("#firstname#", headerList, valueList);
			Lastname = MyObject.GetElement("#lastname#", headerList, valueList);
			Homepage = MyObject.GetElement("#homepage#", headerList, valueList);
			Password = MyObject.GetElement("#password#", headerList, valueList);
			ScriptPath = MyObject.GetElement("#loginscript#", headerList, valueList);
			UserAccountControl = MyObject.GetIElement("#flag#", headerList, valueList);
			AccountDisabled = MyObject.GetBElement("#accountDisabled#", headerList, valueList);
			PasswdNotReqd = MyObject.GetBElement("#passwdnotreqd#", headerList, valueList);
			DoNotExpirePasswd = MyObject.GetBElement("#dontexpirepasswd#", headerList, valueList);
            string fullname = MyObject.GetElement("#fullname#", headerList, valueList);
            if (fullname != null)
            {
                FullnameNew = fullname;
            }
            base.Import(headerList, valueList);
		}

		/// <summary>
		/// The base columns come first. #fullname# carries the loaded Fullname, not the pending
		/// name. #flag# holds the whole bitmask as a decimal number, and the three booleans follow
		/// as True or False.
		/// </summary>
		public override void Export(System.Collections.ObjectModel.Collection<string> headerList, System.Collections.ObjectModel.Collection<string> valueList)
		{
			base.Export(headerList, valueList);
			MyObject.SetElement("#emailaddress#", Mail, headerList, valueList);
			MyObject.SetElement("#firstname#", Firstname, headerList, valueList);
			MyObject.SetElement("#lastname#", Lastname, headerList, valueList);
			MyObject.SetElement("#homepage#", Homepage, headerList, valueList);
			MyObject.SetElement("#password#", Password, headerList, valueList);
			MyObject.SetElement("#fullname#", Fullname, headerList, valueList);
			MyObject.SetElement("#loginscript#", ScriptPath, headerList, valueList);
			MyObject.SetElement("#profile#", Profil, headerList, valueList);
            MyObject.SetElement("#flag#", userAccountControl.ToString(CultureInfo.CurrentCulture), headerList, valueList);
			MyObject.SetElement("#accountDisabled#", AccountDisabled.ToString(), headerList, valueList);
			MyObject.SetElement("#passwdnotreqd#", PasswdNotReqd.ToString(), headerList, valueList);
			MyObject.SetElement("#dontexpirepasswd#", DoNotExpirePasswd.ToString(), headerList, valueList);
            MyObject.SetElement("#homedirectory#", HomeDirectory, headerList, valueList);
            MyObject.SetElement("#homedrive#", HomeDrive, headerList, valueList);
		}

		/// <summary>
		/// Builds the new entry below LdapBaseName from the current fields. Afterwards ObjectName
		/// and FullnameNew are taken from the returned entry, so whatever the creation call returns
		/// replaces the values passed in. fullname is left unset.
		/// </summary>
		public override void AddAdObject()
		{
            MyDirectoryEntry de = new MyDirectoryEntry();
            de.Path = LdapBaseName;
            de.Name = ObjectName;
            de.SN = lastname;
            de.GivenName = firstname;
            de.DisplayName = fullnameNew;
            de.Password = password;
            de.Description = Description;
            de.UserAccountControl = userAccountControl;
            DE = ClassMyAD.Instance.AddADUserObject(de);
            ObjectName = DE.Name;
            FullnameNew = DE.DisplayName;
		}

		public override void AddObject(MyObject myObject)
		{
			base.AddObject(myObject);
		}

		/// <summary>
		/// Shares PhysicalPath on the profile's server, using the account name as the share name.
		/// </summary>
		public override void AddShareObject()
		{
			AdsDefault ads = GetProfileData as AdsDefault;
			ClassMyShare.CreateShare(ads.ServerName, PhysicalPath, ObjectName, ObjectName, string.Empty, true);
		}

		/// <summary>
		/// Copies the edited fields into DE after the base fields; DE must be loaded. The pending
		/// name goes out as DisplayName.
		/// </summary>
		public override void SetMyValues()
		{
			base.SetMyValues();
			DE.GivenName = firstname;
			DE.SN = lastname;
            DE.DisplayName = fullnameNew;
			DE.UserAccountControl = userAccountControl;
            DE.Mail = mail;
		}

		/// <summary>
		/// Loads the fields from DE when present. Both name fields receive the stored display name,
		/// which discards any pending rename.
		/// </summary>
		public override void GetMyValues()
		{
			base.GetMyValues();
			if (DE != null)
			{
				firstname = DE.GivenName;
				lastname = DE.SN;
				fullname = DE.DisplayName;
                fullnameNew = fullname;
				mail = DE.Mail;
				userAccountControl = Convert.ToInt32(DE.UserAccountControl);
			}
		}
        /// <summary>
        /// A lighter load: only the pending display name is refreshed, and fullname stays
        /// unchanged.
        /// </summary>
        public override void GetMyValuesSmall()
        {
            base.GetMyValuesSmall();
            if (DE != null)
            {
                fullnameNew = DE.DisplayName;
            }
        }

		/// <summary>
		/// Removes the share named after the account, the same name that AddShareObject uses.
		/// </summary>
		public override void DeleteShareObject()
		{
			AdsDefault ads = GetProfileData as AdsDefault;
			ClassMyShare.RemoveShare(ads.ServerName, ObjectName);
		}

		/// <summary>
		/// With a group, only the account's membership in it is removed; with null, the account
		/// itself is deleted from the directory.
		/// </summary>
		public void RemoveObject(MyObject myObject)
		{
			if (myObject != null)
			{
				ClassMyAD.Instance.RemoveUserFromGroup(this, myObject);
			}
			else
			{
				ClassMyAD.Instance.RemoveADObject(this);
			}
		}

		/// <summary>
		/// True only when every bit of flag is set in value; for example, value 514 with flag 2
		/// gives 514 &amp; 2 = 2, so true.
		/// </summary>
		static bool GetBool(int flag, int value)
		{
			if ((value & flag) == flag)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Setting ORs the bit in. Clearing ANDs with 268435455 minus flag, which for a single bit
		/// below 2^28 is the 28-bit mask without that bit. For example, value 514 with flag 2 gives
		/// 514 &amp; 268435453 = 512.
		/// </summary>
		static int GetInt(bool booleanValue, int flag, int value)
		{
			int retValue;
			if (booleanValue)
			{
				retValue = value | flag;
			}
			else
			{
				retValue = value & (268435455 - flag);
			}
			return retValue;
		}
    }
}
