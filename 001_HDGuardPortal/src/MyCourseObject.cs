using System.Collections.ObjectModel;
using System.DirectoryServices;

namespace HDGuardPortal
{
  /// <summary>
  /// A course: a group in OUCourses whose members are the students taking it.
  /// </summary>
  public class MyCourseObject : MyObject
  {
    public override MyStringCollection LdapBaseList
    {
      get
      {
        MyStringCollection retList = base.LdapBaseList;
        retList.Insert(0, SmileAds.Instance.OUCourses);
        return retList;
      }
    }

    public static void GetHeaderList(Collection<string> headerList)
    {
      headerList.Add("#objectname#");
      headerList.Add("#description#");
    }

    /// <summary>
    /// Adds every course group of OUCourses to elementList.
    /// </summary>
    public static void ListAllElements(MyObjectCollection elementList)
    {
      MyObjectCollection found = new MyObjectCollection();
      ClassMyAD.Instance.GetSearchResult(new MyCourseObject().LdapBaseName, found, SearchScope.OneLevel);
      foreach (MyObject item in found)
      {
        if (item is MyCourseObject)
        {
          elementList.Add(item);
        }
      }
    }
  }
}
