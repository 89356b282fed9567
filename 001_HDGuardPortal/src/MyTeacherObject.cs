/*
 * Specializes the base user object for teacher accounts. Its paths are built from SmileAds
 * settings plus the account's FullnameNew, and its LDAP base list gets OUTeacher put in front of
 * the inherited list. Creating the account adds it to the Teachers group, and creating its folder
 * grants the account access to it. AddAdObject and AddDirObject each run the base step first, then
 * the teacher-specific step. ListAllElements searches one level below the teacher LDAP base and
 * keeps only the results that are MyTeacherObject instances.
 */
using System.Collections.ObjectModel;
using System.DirectoryServices;
using System.Security.AccessControl;

namespace HDGuardPortal
{
  /// <summary>
  /// Teacher account in OUTeacher, member of the Teachers group, with its folder and share under
  /// the teacher base.
  /// </summary>
  public class MyTeacherObject : MyUserObject
  {
    public override string PhysicalPath
    {
      // PhysicalPath starts from RealTeacherBase, while HomeDirectory starts from TeacherBase;
      // both continue with TeacherName and FullnameNew. For example, with RealTeacherBase "D:\T",
      // TeacherBase "\\srv\T", TeacherName "L" and FullnameNew "Max", they give "D:\T\L\Max" and
      // "\\srv\T\L\Max".
      get { return SmileAds.Instance.RealTeacherBase + "\\" + SmileAds.Instance.TeacherName + "\\" + this.FullnameNew; }
    }

    public override string BaseDirectory
    {
      get { return SmileAds.Instance.TeacherBase + "\\" + SmileAds.Instance.TeacherName; }
    }

    public override string HomeDirectory
    {
      get { return this.BaseDirectory + "\\" + this.FullnameNew; }
    }

    public override AdsDefault GetProfileData
    {
      get { return AdsDefaults.Instance.Teachers; }
    }

    public override MyStringCollection LdapBaseList
    {
      get
      {
        MyStringCollection retList = base.LdapBaseList;
        // The base list is fetched first and OUTeacher is inserted at index 0, so it comes ahead
        // of every inherited entry.
        retList.Insert(0, SmileAds.Instance.OUTeacher);
        return retList;
      }
    }

    public override void AddAdObject()
    {
      base.AddAdObject();
      MyStringCollection pathList = new MyStringCollection();
      pathList.AddRange(SmileAds.Instance.RootPathList);
      // The group path is the root path list with InisSystem put first; the group itself is "CN="
      // plus the Teachers name under that path.
      pathList.Insert(0, SmileAds.Instance.InisSystem);
      ClassMyAD.Instance.AddUserTOGroup(this, SmileAds.Instance.GetLdapPath("CN=" + SmileAds.Instance.Teachers, pathList));
    }

    public override void AddDirObject()
    {
      base.AddDirObject();
      // The folder must exist before AddDirectorySecurity sets rights on it. The account is
      // addressed as DomainOnly\ObjectName.
      System.IO.Directory.CreateDirectory(this.HomeDirectory);
      ClassMyDirectoryRights.AddDirectorySecurity(this.HomeDirectory, SmileAds.Instance.DomainOnly + "\\" + this.ObjectName, FileSystemRights.Modify | FileSystemRights.Synchronize, AccessControlType.Allow);
    }

    /// <summary>
    /// Appends the tokens in a fixed order and never clears headerList, so calling it twice
    /// duplicates every token.
    /// </summary>
    public static void GetHeaderList(Collection<string> headerList)
    {
      headerList.Add("#objectname#");
      headerList.Add("#description#");
      headerList.Add("#emailaddress#");
      headerList.Add("#firstname#");
      headerList.Add("#lastname#");
      headerList.Add("#homepage#");
      headerList.Add("#password#");
      headerList.Add("#fullname#");
      headerList.Add("#homedirectory#");
      headerList.Add("#homedrive#");
      headerList.Add("#loginscript#");
      headerList.Add("#profile#");
      headerList.Add("#flag#");
      headerList.Add("#accountDisabled#");
      headerList.Add("#passwdnotreqd#");
      headerList.Add("#dontexpirepasswd#");
    }

    /// <summary>
    /// Adds every account of OUTeacher to elementList.
    /// </summary>
    public static void ListAllElements(MyObjectCollection elementList)
    {
      MyObjectCollection found = new MyObjectCollection();
      ClassMyAD.Instance.GetSearchResult(new MyTeacherObject().LdapBaseName, found, SearchScope.OneLevel);
      foreach (MyObject item in found)
      {
        // The one-level search can return other MyObject kinds, so only MyTeacherObject results
        // reach elementList.
        if (item is MyTeacherObject)
        {
          elementList.Add(item);
        }
      }
    }
  }
}
