/*
 * A class object is created as a group below OUClasses, and then a unit of the same name is
 * created below OUStudent. NextClass travels in the group's Info value, through SetMyValues and
 * GetMyValues, and in the "#nextclass#" column on import and export. ListAllElements finds classes
 * with a one-level search of OUClasses and keeps only entries that CreateObject typed as classes.
 * ExistsObject repeats that search for every name it checks.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.DirectoryServices;
using System.Globalization;

namespace HDGuardPortal
{
  /// <summary>
  /// A class: a group in OUClasses, a unit of the same name in OUStudent that holds its students,
  /// and a folder under the student base. NextClass (kept in the group's info) is the class its
  /// students move to at promotion.
  /// </summary>
  public class MyClassObject : MyObject
  {
    /// <summary>
    /// Saved to DE.Info by SetMyValues and read back from it by GetMyValues.
    /// </summary>
    private string nextClass;

    [Category("Allgemein")]
    [TypeConverter(typeof(ClassNameConverter))]
    public string NextClass
    {
      get { return this.nextClass; }
      set { this.nextClass = value; }
    }

    public override MyStringCollection LdapBaseList
    {
      get
      {
        // OUClasses is inserted at the front of a fresh copy of the root path list.
        MyStringCollection retList = base.LdapBaseList;
        retList.Insert(0, SmileAds.Instance.OUClasses);
        return retList;
      }
    }

    public override string BaseDirectory
    {
      // For example, StudentBase "D:\Home", StudentName "S" and class "7a" give "D:\Home\S\7a".
      get { return SmileAds.Instance.StudentBase + "\\" + SmileAds.Instance.StudentName + "\\" + this.ObjectName; }
    }

    public override void AddAdObject()
    {
      // The base call creates the group and sets DE. The student unit is built from a separate
      // list, so this object's LdapBaseList is unchanged.
      base.AddAdObject();
      MyStringCollection pathList = new MyStringCollection();
      pathList.AddRange(SmileAds.Instance.RootPathList);
      pathList.Insert(0, SmileAds.Instance.OUStudent);
      ClassMyAD.Instance.CreateOUExt(SmileAds.Instance.GetLdapPath(string.Empty, pathList), this.ObjectName, this.Description);
    }

    public override void SetMyValues()
    {
      base.SetMyValues();
      // DE is used without a null check, so this needs an object that is already loaded or
      // created.
      this.DE.Info = this.nextClass;
    }

    public override void GetMyValues()
    {
      base.GetMyValues();
      if (this.DE != null)
      {
        this.nextClass = this.DE.Info;
      }
    }

    public override void Import(MyStringCollection headerList, MyStringCollection valueList)
    {
      base.Import(headerList, valueList);
      // Without a "#nextclass#" column, nextClass becomes null.
      this.nextClass = MyObject.GetElement("#nextclass#", headerList, valueList);
    }

    public override void Export(Collection<string> headerList, Collection<string> valueList)
    {
      base.Export(headerList, valueList);
      MyObject.SetElement("#nextclass#", this.nextClass, headerList, valueList);
    }

    /// <summary>
    /// The order here sets the column order of the exported rows.
    /// </summary>
    public static void GetHeaderList(Collection<string> headerList)
    {
      headerList.Add("#objectname#");
      headerList.Add("#description#");
      headerList.Add("#nextclass#");
    }

    /// <summary>
    /// Adds every class group of OUClasses to elementList.
    /// </summary>
    public static void ListAllElements(MyObjectCollection elementList)
    {
      MyObjectCollection found = new MyObjectCollection();
      // The object is created only to get the OUClasses path. OneLevel returns only direct
      // children of that unit.
      ClassMyAD.Instance.GetSearchResult(new MyClassObject().LdapBaseName, found, SearchScope.OneLevel);
      foreach (MyObject item in found)
      {
        // Only entries that CreateObject typed as classes are kept: groups whose parent unit is
        // OUClasses.
        if (item is MyClassObject)
        {
          elementList.Add(item);
        }
      }
    }

    public static bool ExistsObject(string className)
    {
      MyObjectCollection elementList = new MyObjectCollection();
      ListAllElements(elementList);
      foreach (MyObject item in elementList)
      {
        // Case-insensitive in the current culture, so "7A" matches "7a".
        if (string.Compare(item.ObjectName, className, true, CultureInfo.CurrentCulture) == 0)
        {
          return true;
        }
      }
      return false;
    }
  }
}
