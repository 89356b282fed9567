/*
 * Passes directory calls through to DalsanoADWebService, turning MyObject arguments into their
 * Path strings. Search and membership results come back as MyDirectoryEntry values, which
 * AddObjects turns into MyObject kinds through MyObject.CreateObject. Some calls go through the
 * service instance and others through its static methods. The adapter holds no state of its own.
 */
using System.Collections.Generic;
using System.DirectoryServices;
using AdminCfgDotNet;

namespace HDGuardPortal
{
  /// <summary>
  /// Adapter between the object classes (MyObject and its kinds) and DalsanoADWebService: paths
  /// are taken from the objects, and result entries come back as MyObject kinds.
  /// </summary>
  public sealed class ClassMyAD
  {
    /// <summary>
    /// Created once when the class is loaded.
    /// </summary>
    private static ClassMyAD instance = new ClassMyAD();

    private ClassMyAD()
    {
    }

    public static ClassMyAD Instance
    {
      get { return instance; }
    }

    /// <summary>
    /// Returns the service's own singleton on every access.
    /// </summary>
    public DalsanoADWebService ADWebService
    {
      get { return DalsanoADWebService.Instance; }
    }

    public string GetRootDse
    {
      get { return this.ADWebService.GetRootDse; }
    }

    public static MyStringCollection GetPathList(string path)
    {
      return DalsanoADWebService.GetPathList(path);
    }

    public void CreateOUExt(string path, string name, string description)
    {
      this.ADWebService.CreateOUExt(path, name, description);
    }

    public MyDirectoryEntry CreateGroupEX(string path, string name, string description)
    {
      return this.ADWebService.CreateGroupEX(path, name, description);
    }

    public void AddUserTOGroup(string userPath, string groupPath)
    {
      DalsanoADWebService.AddUserToGroup(userPath, groupPath);
    }

    /// <summary>
    /// A MyObject without DE has a null Path, and that null is passed on as the user path.
    /// </summary>
    public void AddUserTOGroup(MyObject user, string groupPath)
    {
      this.AddUserTOGroup(user.Path, groupPath);
    }

    public void AddUserTOGroup(MyObject user, MyObject group)
    {
      this.AddUserTOGroup(user.Path, group.Path);
    }

    public void RemoveUserFromGroup(MyObject user, MyObject group)
    {
      DalsanoADWebService.RemoveUserFromGroup(user.Path, group.Path);
    }

    public void RemoveADObject(MyObject myObject)
    {
      DalsanoADWebService.RemoveADObject(myObject.Path);
    }

    /// <summary>
    /// Only the entry's Path is used. Found groups are appended, so groupList is not cleared here.
    /// </summary>
    public void ListGroupsOfUser(MyDirectoryEntry user, MyObjectCollection groupList)
    {
      this.ListUserGroups(user.Path, groupList);
    }

    public void ListUserGroups(string path, MyObjectCollection groupList)
    {
      AddObjects(DalsanoADWebService.ListUserGroups(path), groupList);
    }

    /// <summary>
    /// Unlike the other list methods, this one returns a new collection on every call.
    /// </summary>
    public MyObjectCollection ListGroupMembers(string path)
    {
      MyObjectCollection memberList = new MyObjectCollection();
      AddObjects(DalsanoADWebService.ListMembersOfGroup(path), memberList);
      return memberList;
    }

    /// <summary>
    /// Results are appended to resultList.
    /// </summary>
    public void GetSearchResult(string path, MyObjectCollection resultList, SearchScope searchScope)
    {
      AddObjects(DalsanoADWebService.GetSearchResult(path, searchScope), resultList);
    }

    public MyDirectoryEntry WriteADUserObject(MyDirectoryEntry user)
    {
      return DalsanoADWebService.WriteAdUserObject(user);
    }

    public MyDirectoryEntry AddADUserObject(MyDirectoryEntry user)
    {
      return this.ADWebService.AddADUserObject(user);
    }

    /// <summary>
    /// CreateObject sets only ObjectName (through GetMyValuesSmall). Callers that need the
    /// description or kind-specific values use MyObject.ConvertToRealObjects. For example, a group
    /// whose parent unit is OUClasses comes back as a MyClassObject.
    /// </summary>
    private static void AddObjects(IEnumerable<MyDirectoryEntry> entries, MyObjectCollection objectList)
    {
      foreach (MyDirectoryEntry entry in entries)
      {
        objectList.Add(MyObject.CreateObject(entry));
      }
    }
  }
}
