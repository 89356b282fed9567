/*
 * Extends the general user account with a school class. The class decides the AD container, the
 * class and course group memberships, and the folder under the student base where the home
 * directory and share live. ClassName is either set explicitly, checked against existing classes,
 * or read from the entry's current LDAP path. WriteOld compares these two and moves the account
 * into the class container before the base write. Creation runs AddAdObject, which also adds
 * student and class group membership, and AddDirObject, which builds the home folder with INIS and
 * Incoming subfolders and their access rules. NextClass is stored in the directory entry's Info
 * field.
 */
using System.Collections.ObjectModel;
using System.DirectoryServices;
using System.Globalization;
using System.ComponentModel;
using AdminCfgDotNet;

namespace HDGuardPortal
{
	public class MyStudentObject : MyUserObject
	{
		#region private
		
		/// <summary>
		/// The explicitly chosen class; null means the getter derives the class from the entry path
		/// instead.
		/// </summary>
		string className;
        /// <summary>
        /// Written to the directory entry's Info field by SetMyValues and read back from it by
        /// GetMyValues; no validation is applied.
        /// </summary>
        string nextClass;
		#endregion

        /// <summary>
        /// The folder the share points at. It is built from RealStudentBase, while BaseDirectory
        /// and HomeDirectory use StudentBase, so the two roots may differ. For example,
        /// RealStudentBase D:\Data, StudentName Pupils, class 5a and FullnameNew N1 give
        /// D:\Data\Pupils\5a\N1.
        /// </summary>
        public override string PhysicalPath
        {
            get
            {
                string path = SmileAds.Instance.RealStudentBase + "\\" + SmileAds.Instance.StudentName + "\\" + ClassName;
                return path + "\\" + FullnameNew;
            }
        }

        /// <summary>
        /// Student profile defaults, read by SetProfile, ShareName, AddShareObject and the folder
        /// and share moves.
        /// </summary>
        public override AdsDefault GetProfileData
        {
            get
            {
                return AdsDefaults.Instance.Students;
            }
        }

       [Category("Allgemein")]
       [TypeConverter(typeof(ClassNameConverter))]
		public string ClassName
		{
			// An explicit class wins. The class is derived from the entry path only when no
			// explicit class is set and an entry is loaded. With neither, the result is null.
			get
			{
				string klasse = string.Empty;
				if (DE != null && className == null)
				{
					klasse = ClassNameFromOU();
				}
				else
				{
					klasse = className;
				}
				return klasse;
			}
			set
			{
				// A name of a class that does not exist is dropped to null rather than stored. A
				// later get then falls back to the path-derived class whenever an entry is loaded.
				if (null != value)
				{
					if (MyClassObject.ExistsObject(value))
					{
						className = value;
					}
					else
					{
						className = null;
					}
				}
				else
				{
					className = null;
				}
			}
		}

        [Category("Allgemein")]
        [TypeConverter(typeof(ClassNameConverter))]
        public string NextClass
        {
            get
            {
                return nextClass;
            }
            set
            {
                nextClass = value;
            }
        }

		public MyClassObject GetKlasse
		{
			// Scans all class objects and compares names case-insensitively in the current
			// culture. If several match, the last one wins; if none matches, null is returned.
			get
			{
				MyClassObject retKlasse = null;
				string name = ClassName;
				MyObjectCollection elementList = new MyObjectCollection();
				MyClassObject.ListAllElements(elementList);
				for (int i = 0; i <= elementList.Count - 1; i++)
				{
					if (string.Compare(name, elementList[i].ObjectName, true, CultureInfo.CurrentCulture) == 0)
					{
						retKlasse = MyObject.ConvertToRealObjects(elementList[i]) as MyClassObject;
					}
				}
				return retKlasse;
			}
		}

		public override MyStringCollection LdapBaseList
		{
			// Builds the container chain nearest first. With root list [DC=a, DC=b] the result is
			// [ClassName, OUStudent, DC=a, DC=b], because the second Insert(0) puts ClassName in
			// front of OUStudent.
			get
			{
				MyStringCollection retList = new MyStringCollection();
				retList.AddRange(SmileAds.Instance.RootPathList);
				retList.Insert(0, SmileAds.Instance.OUStudent);
				retList.Insert(0, ClassName);
				return retList;
			}
		}

		/// <summary>
		/// The class folder under StudentBase and StudentName; HomeDirectory is this same path with
		/// FullnameNew appended.
		/// </summary>
		public override string BaseDirectory
		{
			get
			{
                string path = SmileAds.Instance.StudentBase + "\\" + SmileAds.Instance.StudentName + "\\" + ClassName;
				return path;
			}
		}

		public override string HomeDirectory
		{
			get
			{
                string path = SmileAds.Instance.StudentBase + "\\" + SmileAds.Instance.StudentName;
				return path + "\\" + ClassName + "\\" + FullnameNew;
			}
		}

		/// <summary>
		/// Adds the import/export column tokens in column order, with the class first. The tokens
		/// match the ones read by Import and written by Export.
		/// </summary>
		public static void GetHeaderList(System.Collections.ObjectModel.Collection<string> headerList)
		{
			headerList.Add("#classname#");
			headerList.Add("#objectname#");
			headerList.Add("#description#");
			headerList.Add("#emailaddress#");
			headerList.Add("#firstname#");
			headerList.Add("#lastname#");
			headerList.Add("#homepage#");
			headerList.Add("#password#");
			headerList.Add("#fullname#");
			headerList.Add("#mydocuments#");
			headerList.Add("#homedirectory#");
			headerList.Add("#homedrive#");
			headerList.Add("#loginscript#");
			headerList.Add("#profile#");
			headerList.Add("#flag#");
			headerList.Add("#accountDisabled#");
			headerList.Add("#changepassword#");
			headerList.Add("#passwdnotreqd#");
			headerList.Add("#dontexpirepasswd#");
			headerList.Add("#passwdcantchange#");
		}

		/// <summary>
		/// Takes the second element of the list that GetPathList builds from DE.Path; with fewer
		/// than three elements the class is empty. DE must be loaded, because its Path is read
		/// without a null check.
		/// </summary>
		public string ClassNameFromOU()
		{
			string className = string.Empty;
			MyStringCollection pathList = ClassMyAD.GetPathList(DE.Path);
			if (pathList.Count > 2)
			{
				className = pathList[1];
			}
			return className;
		}

		/// <summary>
		/// Keeps only those groups of the user that convert to course objects; every other kind of
		/// group is skipped.
		/// </summary>
		public override void ListElements(MyCourseCollection elementsList)
		{
			MyObjectCollection adsList = new MyObjectCollection();
			ClassMyAD.Instance.ListGroupsOfUser(DE, adsList);
			foreach (MyObject myObj in adsList)
			{
				MyObject ms = MyObject.ConvertToRealObjects(myObj);
				MyCourseObject mr = ms as MyCourseObject;
				if (mr != null)
				{
					elementsList.Add(mr);
				}
			}
		}

		/// <summary>
		/// Runs when the display name changed or the entry sits in a class other than oldClassName.
		/// The old share is removed first, then the folder moves from oldClassName\Fullname to
		/// BaseDirectory\FullnameNew, which uses the current ClassName. Directory.Move throws if
		/// that target already exists. After the move, fullname is synced and the share is created
		/// again.
		/// </summary>
		public void MoveClassDirObject(string oldObjectName, string newObjectName, string oldClassName)
		{
			AdsDefault ads = GetProfileData as AdsDefault;
			if (Fullname != FullnameNew || ClassNameFromOU() != oldClassName)
			{
				ClassMyShare.RemoveShare(ads.ServerName, oldObjectName);
                string oldPath = SmileAds.Instance.StudentBase + "\\" + SmileAds.Instance.StudentName + "\\" + oldClassName;
				System.IO.Directory.Move(oldPath + "\\" + Fullname, BaseDirectory + "\\" + FullnameNew);
				fullname = fullnameNew;
				AddShareObject();
			}
            // A changed account name replaces the share once more, now under the new name.
            if (oldObjectName != newObjectName)
            {
                ClassMyShare.RemoveShare(ads.ServerName, oldObjectName);
                AddShareObject();
            }
		}

		/// <summary>
		/// Moves the account below newParentPath under its new CN. It then removes the account from
		/// each class group and each course group it is listed in, matching groups by path, and
		/// finally adds it to the class named newClassName if that class is found. Memberships are
		/// listed once, before any removal.
		/// </summary>
		public void MoveClassAdObject(string newParentPath, string newObjectName, string newClassName)
		{
			base.MoveAdObject(newParentPath, ObjectName, "CN=" + newObjectName);
			MyObject newObjectClass = null;
			MyObjectCollection myObjectCollect = new MyObjectCollection();
			ClassMyAD.Instance.ListGroupsOfUser(DE, myObjectCollect);
			MyObjectCollection myClassCollect = new MyObjectCollection();
			MyClassObject.ListAllElements(myClassCollect);
			foreach (MyObject ads in myClassCollect)
			{
				// An exact, case-sensitive name match, unlike GetKlasse. The loop keeps going
				// after a match so that membership in every class is still checked.
				if (ads.ObjectName == newClassName)
				{
					newObjectClass = ads;
				}
				foreach (MyObject userGroup in myObjectCollect)
				{
					MyObject myElement = userGroup;
					if (myElement.Path == ads.Path)
					{
						ClassMyAD.Instance.RemoveUserFromGroup(this, myElement);
					}
				}
			}
			MyObjectCollection myCourseCollect = new MyObjectCollection();
			MyCourseObject.ListAllElements(myCourseCollect);
			// Same path-based removal as for classes, applied to every course group the account
			// belongs to.
			foreach (MyObject myCourage in myCourseCollect)
			{
				foreach (MyObject userGroup in myObjectCollect)
				{
				    MyObject myElement = userGroup;
					if (myElement.Path == myCourage.Path)
					{
						ClassMyAD.Instance.RemoveUserFromGroup(this, myElement);
					}
				}
			}
			if (newObjectClass != null)
			{
				ClassMyAD.Instance.AddUserTOGroup(this, newObjectClass);
			}
		}

		public override void WriteOld()
		{
			// A difference between the path-derived class and ClassName means the class was
			// changed. The account is then moved into OU=ClassName under OUStudent, and that move
			// runs before base.WriteOld.
			if (ClassNameFromOU() != ClassName)
			{
				MyStringCollection pathList = new MyStringCollection();
				pathList.AddRange(SmileAds.Instance.RootPathList);
				pathList.Insert(0, SmileAds.Instance.OUStudent);
				string newParentPath = SmileAds.Instance.GetLdapPath("OU=" + ClassName, pathList);
				MoveClassAdObject(newParentPath, ObjectName, ClassName);
			}
			base.WriteOld();
		}

		public override void SetMyValues()
		{
			base.SetMyValues();
            // DE is used without a null check, so SetMyValues needs a loaded entry.
            DE.Info = nextClass;
		}

		public override void GetMyValues()
		{
			base.GetMyValues();
			if (DE != null)
			{
                nextClass = DE.Info;
            }
		}

		public override void Import(MyStringCollection headerList, MyStringCollection valueList)
		{
			// Assigns the field directly, so an imported class name skips the existence check in
			// the ClassName setter. It is set before base.Import runs.
			className = MyObject.GetElement("#classname#", headerList, valueList);
			base.Import(headerList, valueList);
		}

		public override void Export(Collection<string> headerList, Collection<string> valueList)
		{
			base.Export(headerList, valueList);
			// This can be the path-derived class when no explicit class is set.
			MyObject.SetElement("#classname#", ClassName, headerList, valueList);
		}

		public override void AddAdObject()
		{
			// The group memberships need the entry that the base call creates, so the base call
			// must run first.
			base.AddAdObject();
			AddShadowObject();
		}

		/// <summary>
		/// Adds the account to two groups: the group named by Students in the InisSystem container,
		/// and the group named after the class in the OUClasses container, both below the root path
		/// list.
		/// </summary>
		public void AddShadowObject()
		{
			SmileAds ads = SmileAds.Instance;
			MyStringCollection pathList = new MyStringCollection();
			pathList.AddRange(ads.RootPathList);
			pathList.Insert(0, ads.InisSystem);
			string studentPath = SmileAds.Instance.GetLdapPath("CN=" + ads.Students, pathList);
			ClassMyAD.Instance.AddUserTOGroup(this, studentPath);
			// Clears the list and rebuilds it. Inserting RootPathList from last to first at index
			// 0 restores its original order, for example [DC=a, DC=b], and OUClasses then goes in
			// front.
			if (pathList.Count != 0)
			{
				pathList.Clear();
			}
			for (int i = ads.RootPathList.Count - 1; i >= 0; i += -1)
			{
				pathList.Insert(0, ads.RootPathList[i]);
			}
			pathList.Insert(0, ads.OUClasses);
			string classPath = ads.GetLdapPath("CN=" + ClassName, pathList);
			ClassMyAD.Instance.AddUserTOGroup(this, classPath);
		}

		/// <summary>
		/// Creates the home folder and grants the account a fixed rights set that includes writing
		/// and deleting but not ChangePermissions or TakeOwnership. Directory.CreateDirectory does
		/// nothing for a folder that already exists.
		/// </summary>
		public override void AddDirObject()
		{
			base.AddDirObject();
			SmileAds ads = SmileAds.Instance;

			System.IO.Directory.CreateDirectory(HomeDirectory);
			ClassMyDirectoryRights.AddDirectorySecurity(HomeDirectory, ads.DomainOnly + "\\" + ObjectName, System.Security.AccessControl.FileSystemRights.ReadData | System.Security.AccessControl.FileSystemRights.WriteData | System.Security.AccessControl.FileSystemRights.AppendData | System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes | System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes | System.Security.AccessControl.FileSystemRights.ExecuteFile | System.Security.AccessControl.FileSystemRights.DeleteSubdirectoriesAndFiles | System.Security.AccessControl.FileSystemRights.ReadAttributes | System.Security.AccessControl.FileSystemRights.WriteAttributes | System.Security.AccessControl.FileSystemRights.Delete | System.Security.AccessControl.FileSystemRights.ReadPermissions | System.Security.AccessControl.FileSystemRights.Synchronize, System.Security.AccessControl.AccessControlType.Allow);

			// INIS is limited to ReadAndExecute for the account; BreakInherit on the subfolder
			// runs before the rule is added.
			System.IO.Directory.CreateDirectory(HomeDirectory + "\\INIS");
			ClassMyDirectoryRights.BreakInherit(HomeDirectory + "\\INIS", ads.DomainOnly + "\\" + ObjectName, System.Security.AccessControl.FileSystemRights.ReadAndExecute, System.Security.AccessControl.AccessControlType.Allow);
			ClassMyDirectoryRights.AddDirectorySecurity(HomeDirectory + "\\INIS", ads.DomainOnly + "\\" + ObjectName, System.Security.AccessControl.FileSystemRights.ReadAndExecute, System.Security.AccessControl.AccessControlType.Allow);

			// Incoming receives the same broad rights set as the home folder, again only after
			// BreakInherit.
			System.IO.Directory.CreateDirectory(HomeDirectory + "\\Incoming");
			ClassMyDirectoryRights.BreakInherit(HomeDirectory + "\\Incoming", ads.DomainOnly + "\\" + ObjectName, System.Security.AccessControl.FileSystemRights.ReadData | System.Security.AccessControl.FileSystemRights.WriteData | System.Security.AccessControl.FileSystemRights.AppendData | System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes | System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes | System.Security.AccessControl.FileSystemRights.ExecuteFile | System.Security.AccessControl.FileSystemRights.DeleteSubdirectoriesAndFiles | System.Security.AccessControl.FileSystemRights.ReadAttributes | System.Security.AccessControl.FileSystemRights.WriteAttributes | System.Security.AccessControl.FileSystemRights.Delete | System.Security.AccessControl.FileSystemRights.ReadPermissions | System.Security.AccessControl.FileSystemRights.Synchronize, System.Security.AccessControl.AccessControlType.Allow);
			ClassMyDirectoryRights.AddDirectorySecurity(HomeDirectory + "\\Incoming", ads.DomainOnly + "\\" + ObjectName, System.Security.AccessControl.FileSystemRights.ReadData | System.Security.AccessControl.FileSystemRights.WriteData | System.Security.AccessControl.FileSystemRights.AppendData | System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes | System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes | System.Security.AccessControl.FileSystemRights.ExecuteFile | System.Security.AccessControl.FileSystemRights.DeleteSubdirectoriesAndFiles | System.Security.AccessControl.FileSystemRights.ReadAttributes | System.Security.AccessControl.FileSystemRights.WriteAttributes | System.Security.AccessControl.FileSystemRights.Delete | System.Security.AccessControl.FileSystemRights.ReadPermissions | System.Security.AccessControl.FileSystemRights.Synchronize, System.Security.AccessControl.AccessControlType.Allow);
		}
	}
}
