using System.Collections.Generic;
using System.ComponentModel;

namespace HDGuardPortal
{
  /// <summary>
  /// Offers the names of the existing classes as the values of a class name property.
  /// </summary>
  public class ClassNameConverter : StringConverter
  {
    public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
    {
      return true;
    }

    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      MyObjectCollection classList = new MyObjectCollection();
      MyClassObject.ListAllElements(classList);
      List<string> names = new List<string>();
      foreach (MyObject item in classList)
      {
        names.Add(item.ObjectName);
      }
      return new StandardValuesCollection(names);
    }
  }
}
