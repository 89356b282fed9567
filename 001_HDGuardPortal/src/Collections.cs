/*
 * Typed collections for strings, MyObject values, students and courses, passed between the
 * directory adapter, the object classes and import and export.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace HDGuardPortal
{
  public class MyStringCollection : Collection<string>
  {
    /// <summary>
    /// Keeps the order of items and any duplicates.
    /// </summary>
    public void AddRange(IEnumerable<string> items)
    {
      foreach (string item in items)
      {
        this.Add(item);
      }
    }
  }

  /// <summary>
  /// Rows of an export, one string collection per object.
  /// </summary>
  public class MyCollectionedStringCollection : Collection<MyStringCollection>
  {
  }

  public class MyObjectCollection : Collection<MyObject>
  {
  }

  public class MyStudentCollection : Collection<MyStudentObject>
  {
  }

  public class MyCourseCollection : Collection<MyCourseObject>
  {
  }
}
