using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using AdminCfgDotNet;

namespace HDGuardPortal
{
  /// <summary>
  /// Base of the school objects (users, students, teachers, classes, courses). DE holds the
  /// directory values; SetMyValues and GetMyValues copy them to and from the object's fields.
  /// An object without Path is not yet in the directory, and Write creates it there.
  /// </summary>
  public abstract class MyObject : INotifyPropertyChanged
  {
    private MyDirectoryEntry de;
    private string objectName;
    private string description;

    public event PropertyChangedEventHandler PropertyChanged;

    [Category("Allgemein")]
    public string ObjectName
    {
      get { return this.objectName; }
      set { this.objectName = value; }
    }

    [Category("Allgemein")]
    public string Description
    {
      get { return this.description; }
      set { this.description = value; }
    }

    [Browsable(false)]
    public MyDirectoryEntry DE
    {
      get { return this.de; }
      set { this.de = value; }
    }

    [Browsable(false)]
    public string Path
    {
      get { return this.de == null ? null : this.de.Path; }
    }

    [Browsable(false)]
    public string SchemaClassName
    {
      get { return this.de == null ? null : this.de.SchemaClassName; }
    }

    /// <summary>
    /// The LDAP path of the unit the object lives in.
    /// </summary>
    [Browsable(false)]
    public string LdapBaseName
    {
      get { return SmileAds.Instance.GetLdapPath(string.Empty, this.LdapBaseList); }
    }

    [Browsable(false)]
    public virtual MyStringCollection LdapBaseList
    {
      get
      {
        MyStringCollection retList = new MyStringCollection();
        retList.AddRange(SmileAds.Instance.RootPathList);
        return retList;
      }
    }

    public virtual string Gname
    {
      get { return this.objectName; }
    }

    /// <summary>
    /// Groups and units have no share, no folder and no account defaults; the user kinds
    /// override these.
    /// </summary>
    public virtual string ShareName
    {
      get { return null; }
    }

    public virtual string PhysicalPath
    {
      get { return null; }
    }

    public virtual string BaseDirectory
    {
      get { return null; }
    }

    public virtual string HomeDirectory
    {
      get { return null; }
    }

    public virtual AdsDefault GetProfileData
    {
      get { return null; }
    }

    /// <summary>
    /// A new object is created in the directory, gets its folder, share and profile; an existing
    /// one is written back.
    /// </summary>
    public virtual void Write()
    {
      if (this.Path == null)
      {
        this.AddAdObject();
        this.AddDirObject();
        this.AddShareObject();
        this.SetProfile(false);
      }
      else
      {
        this.WriteOld();
      }
    }

    /// <summary>
    /// Writes the values back; a changed name renames the directory object. MoveDirObject then
    /// follows any rename with the folder and share.
    /// </summary>
    public virtual void WriteOld()
    {
      string oldObjectName = StripPrefix(this.de.Name);
      this.SetMyValues();
      this.SetObject();
      if (oldObjectName != this.objectName)
      {
        this.MoveAdObject(this.LdapBaseName, this.objectName, "CN=" + this.objectName);
      }
      this.MoveDirObject(oldObjectName, this.objectName);
    }

    public virtual void SetObject()
    {
      DalsanoADWebService.WriteAdGroupObject(this.de);
    }

    public virtual void SetMyValues()
    {
      this.de.Description = this.description;
    }

    public virtual void GetMyValues()
    {
      this.GetMyValuesSmall();
      if (this.de != null)
      {
        this.description = this.de.Description;
      }
    }

    public virtual void GetMyValuesSmall()
    {
      if (this.de != null)
      {
        this.objectName = StripPrefix(this.de.Name);
      }
    }

    /// <summary>
    /// A group is created as a group below LdapBaseName.
    /// </summary>
    public virtual void AddAdObject()
    {
      this.de = ClassMyAD.Instance.CreateGroupEX(this.LdapBaseName, this.objectName, this.description);
    }

    public virtual void AddDirObject()
    {
      if (!string.IsNullOrEmpty(this.BaseDirectory))
      {
        System.IO.Directory.CreateDirectory(this.BaseDirectory);
      }
    }

    public virtual void AddShareObject()
    {
      // Only accounts have a share of their own.
    }

    public virtual void DeleteShareObject()
    {
      // Only accounts have a share of their own.
    }

    public virtual void SetProfile(bool deleteOld)
    {
      // Only accounts have a profile.
    }

    public virtual void MoveDirObject(string oldObjectName, string newObjectName)
    {
      if (oldObjectName != newObjectName && !string.IsNullOrEmpty(this.BaseDirectory))
      {
        string oldPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(this.BaseDirectory), oldObjectName);
        if (System.IO.Directory.Exists(oldPath))
        {
          System.IO.Directory.Move(oldPath, this.BaseDirectory);
        }
      }
    }

    /// <summary>
    /// Joins two objects: the one that is a group gets the other as member.
    /// </summary>
    public virtual void AddObject(MyObject myObject)
    {
      if (this.SchemaClassName == "group")
      {
        ClassMyAD.Instance.AddUserTOGroup(myObject, this);
      }
      else
      {
        ClassMyAD.Instance.AddUserTOGroup(this, myObject);
      }
    }

    /// <summary>
    /// The courses among the groups the object is a member of.
    /// </summary>
    public virtual void ListElements(MyCourseCollection elementsList)
    {
      elementsList.Clear();
      MyObjectCollection adsList = new MyObjectCollection();
      ClassMyAD.Instance.ListGroupsOfUser(this.de, adsList);
      foreach (MyObject myObj in adsList)
      {
        MyCourseObject course = ConvertToRealObjects(myObj) as MyCourseObject;
        if (course != null)
        {
          elementsList.Add(course);
        }
      }
    }

    /// <summary>
    /// The students among the members of the group; the list is emptied first.
    /// </summary>
    public virtual void ListElements(MyStudentCollection elementsList)
    {
      elementsList.Clear();
      foreach (MyObject myObj in ClassMyAD.Instance.ListGroupMembers(this.Path))
      {
        MyStudentObject student = ConvertToRealObjects(myObj) as MyStudentObject;
        if (student != null)
        {
          elementsList.Add(student);
        }
      }
    }

    public void MoveAdObject(string newParentPath, string newObjectName, string newObjectNameWT)
    {
      this.de.Path = DalsanoADWebService.MoveAdObject(this.Path, newParentPath, newObjectName, newObjectNameWT);
      this.de.Name = newObjectName;
      this.objectName = newObjectName;
    }

    public virtual void Import(MyStringCollection headerList, MyStringCollection valueList)
    {
      this.objectName = GetElement("#objectname#", headerList, valueList);
      this.description = GetElement("#description#", headerList, valueList);
    }

    public virtual void Export(Collection<string> headerList, Collection<string> valueList)
    {
      SetElement("#objectname#", this.objectName, headerList, valueList);
      SetElement("#description#", this.description, headerList, valueList);
    }

    protected void NotifyPropertyChanged(string propertyName)
    {
      PropertyChangedEventHandler handler = this.PropertyChanged;
      if (handler != null)
      {
        handler(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    /// <summary>
    /// The kind follows from the schema class and the unit the entry sits in: users below a
    /// class unit of OUStudent are students, users in OUTeacher teachers, groups in OUClasses
    /// classes and groups in OUCourses courses.
    /// </summary>
    public static MyObject CreateObject(MyDirectoryEntry entry)
    {
      SmileAds ads = SmileAds.Instance;
      MyStringCollection pathList = DalsanoADWebService.GetPathList(entry.Path);
      string parent = pathList.Count > 1 ? pathList[1] : string.Empty;
      string grandParent = pathList.Count > 2 ? pathList[2] : string.Empty;
      MyObject result;
      if (entry.SchemaClassName == "user")
      {
        if (SameName(grandParent, ads.OUStudent))
        {
          result = new MyStudentObject();
        }
        else if (SameName(parent, ads.OUTeacher))
        {
          result = new MyTeacherObject();
        }
        else
        {
          result = new MyUserObject();
        }
      }
      else if (entry.SchemaClassName == "group" && SameName(parent, ads.OUClasses))
      {
        result = new MyClassObject();
      }
      else if (entry.SchemaClassName == "group" && SameName(parent, ads.OUCourses))
      {
        result = new MyCourseObject();
      }
      else
      {
        result = new MyDirectoryObject();
      }
      result.DE = entry;
      result.GetMyValuesSmall();
      return result;
    }

    public static MyObject ConvertToRealObjects(MyObject myObject)
    {
      if (myObject == null || myObject.DE == null)
      {
        return myObject;
      }
      MyObject result = CreateObject(myObject.DE);
      result.GetMyValues();
      return result;
    }

    public static MyObject ConvertToRealObjectsSmall(MyObject myObject)
    {
      if (myObject == null || myObject.DE == null)
      {
        return myObject;
      }
      return CreateObject(myObject.DE);
    }

    /// <summary>
    /// The value in the column named key, or null when the row has no such column.
    /// </summary>
    public static string GetElement(string key, MyStringCollection headerList, MyStringCollection valueList)
    {
      int index = headerList.IndexOf(key);
      if (index < 0 || index >= valueList.Count)
      {
        return null;
      }
      return valueList[index];
    }

    public static int GetIElement(string key, MyStringCollection headerList, MyStringCollection valueList)
    {
      int result;
      int.TryParse(GetElement(key, headerList, valueList), NumberStyles.Integer, CultureInfo.CurrentCulture, out result);
      return result;
    }

    /// <summary>
    /// "True" (any case) and "1" are true, everything else false.
    /// </summary>
    public static bool GetBElement(string key, MyStringCollection headerList, MyStringCollection valueList)
    {
      string value = GetElement(key, headerList, valueList);
      return value == "1" || string.Compare(value, bool.TrueString, StringComparison.OrdinalIgnoreCase) == 0;
    }

    /// <summary>
    /// Puts value into the column named key; the row is padded with empty columns up to it. A key
    /// that is not a column is left out.
    /// </summary>
    public static void SetElement(string key, string value, Collection<string> headerList, Collection<string> valueList)
    {
      int index = headerList.IndexOf(key);
      if (index < 0)
      {
        return;
      }
      while (valueList.Count <= index)
      {
        valueList.Add(string.Empty);
      }
      valueList[index] = value ?? string.Empty;
    }

    private static bool SameName(string a, string b)
    {
      return !string.IsNullOrEmpty(a) && string.Compare(a, b, true, CultureInfo.CurrentCulture) == 0;
    }

    /// <summary>
    /// "CN=x" gives "x"; a name without "=" stays as it is.
    /// </summary>
    private static string StripPrefix(string name)
    {
      return name == null ? null : name.Substring(name.IndexOf('=') + 1);
    }

    /// <summary>
    /// Any other directory entry (units, other groups, containers).
    /// </summary>
    private sealed class MyDirectoryObject : MyObject
    {
    }
  }
}
