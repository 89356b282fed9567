/*
 * Tests run directory jobs against the LDAP directory on localhost. xUnit builds a new instance
 * for each test, so the constructor runs before every test. It writes a settings file into a fresh
 * temp folder, initialises SmileAds from it and makes sure the tree the tests read exists: Schule,
 * Klassen below it, and below Klassen the group 5a and the unit Klassenliste. The profile test
 * sets its own folder and settings and does not use the constructor's folder.
 */
using System;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using HDGuardPortal;
using Xunit;

namespace HDGuardPortal.Tests
{
  /// <summary>
  /// Directory jobs against the stand-in of stubs/ldap (start.sh must have run).
  /// </summary>
  public class DirectoryTests
  {
    private const string Root = "LDAP://localhost/DC=schule,DC=local";

    public DirectoryTests()
    {
      // A unique folder per instance keeps runs from reading each other's settings file.
      string folder = Path.Combine(Path.GetTempPath(), "hdg-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      File.WriteAllLines(Path.Combine(folder, "smileads.ini"), new[]
      {
        "Domain=schule.local", "LdapServerName=localhost", "RootPath=Schule", "OUTeacher=Lehrer",
        "OUStudent=Schueler", "OUClasses=Klassen", "OUCourses=Kurse", "StudentBase=", "StudentName=Klassen",
      });
      Assert.True(SmileAds.Instance.Init(folder));
      // The parents come first because each path below names the unit created just before it.
      Ensure(Root, "OU=Schule", "organizationalUnit");
      Ensure("LDAP://localhost/OU=Schule,DC=schule,DC=local", "OU=Klassen", "organizationalUnit");
      Ensure("LDAP://localhost/OU=Klassen,OU=Schule,DC=schule,DC=local", "CN=5a", "group");
      Ensure("LDAP://localhost/OU=Klassen,OU=Schule,DC=schule,DC=local", "OU=Klassenliste", "organizationalUnit");
    }

    /// <summary>
    /// Adds rdn under parentPath only when no direct child matches it, so repeated runs leave the
    /// tree unchanged.
    /// </summary>
    private static void Ensure(string parentPath, string rdn, string objectClass)
    {
      DirectoryEntry parent = new DirectoryEntry(parentPath);
      // The rdn doubles as the filter, so "OU=Schule" searches "(OU=Schule)".
      DirectorySearcher searcher = new DirectorySearcher(parent, "(" + rdn + ")");
      searcher.SearchScope = SearchScope.OneLevel;
      if (searcher.FindOne() == null)
      {
        DirectoryEntry entry = parent.Children.Add(rdn, objectClass);
        entry.Properties["objectClass"].Value = objectClass;
        entry.CommitChanges();
      }
    }

    [Fact]
    public void Browsing_ListsTheClassesOfTheClassUnit()
    {
      MyObjectCollection units = new MyObjectCollection();
      ClassMyAD.Instance.GetSearchResult("LDAP://localhost/OU=Schule,DC=schule,DC=local", units, SearchScope.OneLevel);
      // Assert.Single fails if Klassen is missing or appears twice.
      MyObject classUnit = Assert.Single(units, u => u.ObjectName == "Klassen");

      MyObjectCollection children = new MyObjectCollection();
      MySchoolObject.GetObjectChild(classUnit, children, false, SearchScope.OneLevel);

      // The names are sorted first, so the order the directory returns them in does not matter.
      Assert.Equal(new[] { "5a", "Klassenliste" }, children.Select(c => c.ObjectName).OrderBy(n => n));
      Assert.IsType<MyClassObject>(children.Single(c => c.ObjectName == "5a"));
      Assert.IsNotType<MyClassObject>(children.Single(c => c.ObjectName == "Klassenliste"));
    }

    [Fact]
    public void GroupProfile_RemovesTheUsersOwnProfileFolders()
    {
      string folder = Path.Combine(Path.GetTempPath(), "hdg-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Path.Combine(folder, "Lehrer", "Lampe", "Profile"));
      File.WriteAllText(Path.Combine(folder, "Lehrer", "Lampe", "Profile", "ntuser.dat"), "hive");
      File.WriteAllLines(Path.Combine(folder, "smileads.ini"), new[] { "[Teachers]", "ProfileForHoleGroup=1" });
      ClassConfigHelper.Instance.Path = folder;
      // The temp path becomes a backslash path with one leading backslash: "/tmp/hdg-1" turns into
      // "\tmp\hdg-1".
      SmileAds.Instance.TeacherBase = "\\" + folder.TrimStart('/').Replace('/', '\\');
      SmileAds.Instance.TeacherName = "Lehrer";
      // The user's template folder setting, which a Windows account has; empty copies nothing.
      Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Explorer\\User Shell Folders").SetValue("Templates", string.Empty);

      MyTeacherObject teacher = new MyTeacherObject();
      teacher.FullnameNew = "Lampe";
      teacher.SetProfile(true);

      Assert.False(Directory.Exists(Path.Combine(folder, "Lehrer", "Lampe", "Profile")));
      Assert.True(Directory.Exists(Path.Combine(folder, "Lehrer", "Lampe")));
    }

    [Fact]
    public void StudentClass_MustNameAnExistingClass()
    {
      MyStudentObject student = new MyStudentObject();
      // The test expects "5A" to be kept although the directory holds the group as "5a".
      student.ClassName = "5A";
      Assert.Equal("5A", student.ClassName);
      // A class the directory lacks is expected to clear the name to null.
      student.ClassName = "9z";
      Assert.Null(student.ClassName);
    }
  }
}
