/*
 * Tests the install wizard's configuration. SmileAds loads DefaultSmileads.ini from a fresh temp
 * folder and reads back what it saves to smileads.ini there. FormInstall.GetArgsParam picks values
 * out of name#value arguments. A shown FormInstall is checked by writing its private text boxes
 * through reflection and reading its AdoPathOk, AdoObjectsOk and FileSystemOk properties. Every
 * test that touches the config gets its own folder, so a saved smileads.ini never carries over
 * into another test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using HDGuardPortal;
using Xunit;

namespace HDGuardPortal.Tests
{
  /// <summary>
  /// The wizard's config file and checks. Run with MONO_IOMAP=all (backslash paths) and, for the
  /// form, under xvfb-run.
  /// </summary>
  public class WizardTests
  {
    /// <summary>
    /// A unique temp folder holding only the default ini, copied from the test output directory;
    /// Init therefore starts from the defaults.
    /// </summary>
    private static string NewConfigFolder()
    {
      string folder = Path.Combine(Path.GetTempPath(), "hdg-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(folder);
      File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DefaultSmileads.ini"), Path.Combine(folder, "DefaultSmileads.ini"));
      return folder;
    }

    /// <summary>
    /// Reads a private instance field of FormInstall by name; an unknown name makes GetField return
    /// null and the call fail.
    /// </summary>
    private static T Field<T>(object form, string name)
    {
      return (T)typeof(FormInstall).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    [Fact]
    public void SmileAds_ReadsTheDefaultsAndReadsBackWhatItSaves()
    {
      string folder = NewConfigFolder();
      SmileAds ads = SmileAds.Instance;
      Assert.True(ads.Init(folder));
      // The folder holds only the defaults, so DefaultConfig is true.
      Assert.True(ads.DefaultConfig);
      Assert.Equal(new[] { "SchulAdmins", "Lehrer", "Schueler", "Klassen", "Kurse" }, new[] { ads.Admins, ads.Teachers, ads.OUStudent, ads.OUClasses, ads.OUCourses });
      Assert.Equal(new[] { "Schule" }, ads.RootPathList);

      ads.Domain = "schule.local";
      ads.Base = @"\\srv\schule";
      ads.LXAdminName = "root";
      ads.LXAdminPwd = "secret";
      ads.SaveConfig(folder + "\\smileads.ini");
      // The in-memory values are blanked, so the asserts after the next Init prove they come from
      // the saved file.
      ads.Base = string.Empty;
      ads.LXAdminName = ads.LXAdminPwd = string.Empty;
      Assert.True(ads.Init(folder));
      // Init now finds the saved smileads.ini and reports that it is not on the defaults.
      Assert.False(ads.DefaultConfig);
      Assert.Equal("schule.local", ads.Domain);
      Assert.Equal(@"\\srv\schule", ads.Base);
      Assert.Equal(new[] { "root", "secret" }, new[] { ads.LXAdminName, ads.LXAdminPwd });
      MyStringCollection units = new MyStringCollection();
      units.AddRange(new[] { ads.InisSystem, "Schule" });
      Assert.Equal("LDAP://localhost/CN=Lehrer,OU=INiS-System,OU=Schule,DC=schule,DC=local", ads.GetLdapPath("CN=Lehrer", units));
    }

    [Fact]
    public void GetArgsParam_TakesTheLastValueOrABareName()
    {
      // Names match without regard to case and the last match wins, so "path#b" beats "PATH#a";
      // "x#y#z" has another name and is not used.
      Assert.Equal("b", FormInstall.GetArgsParam(new[] { "PATH#a", "path#b", "x#y#z" }, "path"));
      // A bare name gives "exists", even though a valued entry of the same name follows it.
      Assert.Equal("exists", FormInstall.GetArgsParam(new[] { "installationKind", "installationKind#1" }, "installationkind"));
      // An entry with more than one '#' gives an empty string.
      Assert.Equal(string.Empty, FormInstall.GetArgsParam(new[] { "path#a#b" }, "path"));
    }

    [Fact]
    public void Wizard_ShowsTheDefaultsAndChecksWhatIsTyped()
    {
      string folder = NewConfigFolder();
      string share = Path.Combine(Path.GetTempPath(), "hdgshare-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(share);
      // One backslash before the backslashed temp path gives a string starting with two
      // backslashes, the form FileSystemOk accepts.
      string unc = "\\" + share.Replace('/', '\\');
      using (FormInstall form = new FormInstall(new[] { "path#" + folder }))
      {
        form.Show();
        // Lets the shown form handle its pending messages before its boxes are read.
        Application.DoEvents();
        Assert.Equal(folder, ClassConfigHelper.Instance.Path);
        Assert.Equal("Schule", Field<TextBox>(form, "rootPathTextBox").Text);
        Assert.Equal("SchulAdmins", Field<TextBox>(form, "adminsTextBox").Text);

        // Each Ok property is checked again after one box is emptied, so each one is worked out
        // from the boxes' current text.
        Assert.True(form.AdoPathOk);
        Field<TextBox>(form, "orgaUnitTeacherTextBox").Text = string.Empty;
        Assert.False(form.AdoPathOk);

        Assert.True(form.AdoObjectsOk);
        Field<TextBox>(form, "adminsTextBox").Text = string.Empty;
        Assert.False(form.AdoObjectsOk);

        // The default config leaves the base boxes empty, so the file system check fails until all
        // three are filled.
        Assert.False(form.FileSystemOk);
        foreach (string box in new[] { "baseTextBox1", "teacherBaseTextBox", "studentBaseTextBox" })
        {
          Field<TextBox>(form, box).Text = unc;
        }
        Assert.True(form.FileSystemOk);
        // The same folder given as a plain path is refused, and so is a path with two leading
        // backslashes whose folder doesn't exist.
        Field<TextBox>(form, "studentBaseTextBox").Text = share;
        Assert.False(form.FileSystemOk);
        Field<TextBox>(form, "studentBaseTextBox").Text = unc + "\\missing";
        Assert.False(form.FileSystemOk);
      }
    }
  }
}
