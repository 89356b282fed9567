/*
 * Tests the school data import and export. ConvertToObjects reads semicolon-separated lines into
 * ExportData.Instance, sorting rows by section header. GetCompleteStringList writes the chosen
 * kinds back out as lines. MyObject's helpers read and write single columns by their header name.
 * Each test first replaces ExportData.Instance, because ConvertToObjects fills that shared
 * instance and the asserts read it from there.
 */
using System.Collections.ObjectModel;
using System.Linq;
using HDGuardPortal;
using Xunit;

// SmileAds, ExportData and the wizard's config helper are singletons.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HDGuardPortal.Tests
{
  public class ExportDataTests
  {
    /// <summary>
    /// Builds a MyStringCollection from the given strings; it serves as import input and as a
    /// header or value row.
    /// </summary>
    private static MyStringCollection Lines(params string[] lines)
    {
      MyStringCollection list = new MyStringCollection();
      list.AddRange(lines);
      return list;
    }

    [Fact]
    public void ConvertToObjects_ReadsEverySectionByItsHeader()
    {
      // A fresh instance keeps rows parsed by earlier tests out of the lists checked below.
      ExportData.Instance = new ExportData();
      // A row whose first field is a #kind# tag starts a section and names its columns. The rows
      // of the "#unknown#" section must not land in any list, and the trailing empty line must add
      // nothing.
      ExportData.ConvertToObjects(Lines(
        "#class#;#nextclass#;#objectname#;#description#",
        "6a;5a;Klasse 5a",
        "#student#;#lastname#;#firstname#;#classname#;#flag#;#accountDisabled#",
        "muster;max;5a;512;True",
        "#unknown#;#x#",
        "ignored row",
        "#teacher#;#objectname#;#emailaddress#",
        "lehrer1;l1@schule.local",
        "#course#;#objectname#;#description#",
        "Chor;Schulchor",
        ""));

      ExportData data = ExportData.Instance;
      MyClassObject klasse = Assert.Single(data.ClassList);
      // The section tag takes no value column: "6a;5a;Klasse 5a" under
      // "#class#;#nextclass#;#objectname#;#description#" gives NextClass 6a, ObjectName 5a and
      // Description "Klasse 5a".
      Assert.Equal(new[] { "5a", "Klasse 5a", "6a" }, new[] { klasse.ObjectName, klasse.Description, klasse.NextClass });
      MyStudentObject student = Assert.Single(data.StundentList);
      // The names were given in lower case ("muster", "max") and must come back with a capital
      // first letter.
      Assert.Equal(new[] { "Max", "Muster", "5a" }, new[] { student.Firstname, student.Lastname, student.ClassName });
      // The flag column 512 with accountDisabled True must give 514, that is 512 with the value 2
      // added.
      Assert.Equal(514, student.UserAccountControl);
      Assert.Equal("l1@schule.local", Assert.Single(data.TeacherList).Mail);
      Assert.Equal("Schulchor", Assert.Single(data.CourseList).Description);
    }

    [Fact]
    public void GetCompleteStringList_WritesTheChosenKindsAndReadsBack()
    {
      ExportData.Instance = new ExportData();
      ExportData.ConvertToObjects(Lines(
        "#student#;#objectname#;#firstname#;#lastname#;#classname#", "mmuster;Max;Muster;5a", "eanders;Eva;Anders;6b",
        "#teacher#;#objectname#;#lastname#", "lehrer1;Lampe",
        "#class#;#objectname#;#nextclass#", "5a;6a",
        "#course#;#objectname#", "Chor"));
      ExportData written = ExportData.Instance;

      // Kind 1 writes only the students: one header, starting "#student#;#classname#;", then the
      // two student rows, 3 lines in all.
      Collection<string> onlyStudents = new Collection<string>();
      written.GetCompleteStringList(1, onlyStudents);
      Assert.StartsWith("#student#;#classname#;", onlyStudents[0]);
      Assert.Equal(3, onlyStudents.Count);

      Collection<string> all = new Collection<string>();
      // Kind 15 writes all four sections: 4 header lines plus 5 rows (two students, one teacher,
      // one class, one course).
      written.GetCompleteStringList(15, all);
      Assert.Equal(4 + 5, all.Count);
      // Round trip: the written lines are read back into a fresh instance, so every value asserted
      // below passed through the writer's own headers.
      ExportData.Instance = new ExportData();
      MyStringCollection lines = new MyStringCollection();
      lines.AddRange(all);
      ExportData.ConvertToObjects(lines);
      ExportData read = ExportData.Instance;

      Assert.Equal(new[] { "Max Muster 5a", "Eva Anders 6b" }, read.StundentList.Select(s => s.Firstname + " " + s.Lastname + " " + s.ClassName));
      Assert.Equal(new[] { "mmuster", "eanders" }, read.StundentList.Select(s => s.ObjectName));
      Assert.Equal("Lampe", Assert.Single(read.TeacherList).Lastname);
      Assert.Equal("6a", Assert.Single(read.ClassList).NextClass);
      Assert.Equal("Chor", Assert.Single(read.CourseList).ObjectName);
    }

    [Fact]
    public void ElementHelpers_ReadAndWriteColumnsByName()
    {
      // Three values under four headers: "#off#" has no value, "#flag#" holds the non-number
      // "nine", and "#on#" holds "1".
      MyStringCollection header = Lines("#a#", "#flag#", "#on#", "#off#");
      MyStringCollection values = Lines("x", "nine", "1");
      Assert.Equal("x", MyObject.GetElement("#a#", header, values));
      // A header past the end of the values and a header that is not present both give null.
      Assert.Null(MyObject.GetElement("#off#", header, values));
      Assert.Null(MyObject.GetElement("#missing#", header, values));
      // "nine" can't be read as a number and gives 0.
      Assert.Equal(0, MyObject.GetIElement("#flag#", header, values));
      Assert.True(MyObject.GetBElement("#on#", header, values));
      // "1" and "tRUE" both read as true, so the boolean text is matched without regard to case; a
      // missing value reads as false.
      Assert.True(MyObject.GetBElement("#a#", header, Lines("tRUE")));
      Assert.False(MyObject.GetBElement("#off#", header, values));

      Collection<string> row = new Collection<string>();
      // SetElement pads the row up to the header's index: "#on#" at index 2 gives "", "", "v". The
      // unknown header adds nothing, and a null value leaves index 0 as string.Empty.
      MyObject.SetElement("#on#", "v", header, row);
      MyObject.SetElement("#missing#", "w", header, row);
      MyObject.SetElement("#a#", null, header, row);
      Assert.Equal(new[] { string.Empty, string.Empty, "v" }, row);
    }
  }
}
