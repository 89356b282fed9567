/*
 * Builds the account defaults for students and teachers. Each property call reads smileads.ini
 * from the configured folder again, scans it line by line, and applies only the keys inside the
 * matching section. Defaults set before the scan hold when the file or a key is missing. The
 * server path and the template share come from SmileAds and fixed names, not from the file.
 */
using System;
using System.IO;

namespace HDGuardPortal
{
  /// <summary>
  /// The account defaults of students and teachers. Each is read from its section ([Students],
  /// [Teachers]) of smileads.ini in the config folder, with the keys AdsDefault.Save writes; the
  /// server and the profile template share follow from the SmileAds file paths.
  /// </summary>
  public sealed class AdsDefaults
  {
    private static AdsDefaults instance = new AdsDefaults();

    private AdsDefaults()
    {
    }

    public static AdsDefaults Instance
    {
      get { return instance; }
    }

    public AdsDefault Students
    {
      // Each get builds a new AdsDefault from the file, so later edits to the file show up and
      // changes to a returned object are not kept.
      get { return Load("Students", SmileAds.Instance.StudentBase, "_StudentsProfile"); }
    }

    public AdsDefault Teachers
    {
      get { return Load("Teachers", SmileAds.Instance.TeacherBase, "_TeachersProfile"); }
    }

    private static AdsDefault Load(string categoryName, string serverPath, string templateShare)
    {
      AdsDefault ads = new AdsDefault();
      ads.ServerPath = serverPath;
      ads.ProfileTemplatePathName = templateShare;
      // Profile type "1" is the fallback when the file gives none or an unknown one.
      ads.ProfileType = ProfileTypes.Instance.Get("1");
      // With an empty config Path this becomes "\smileads.ini".
      string fileName = ClassConfigHelper.Instance.Path + "\\smileads.ini";
      if (!File.Exists(fileName))
      {
        return ads;
      }
      bool inSection = false;
      foreach (string line in File.ReadAllLines(fileName))
      {
        if (line.StartsWith("[", StringComparison.Ordinal))
        {
          // The whole line is compared, so "[Students] " with a trailing space opens no section,
          // and every non-matching header closes the current one.
          inSection = string.Compare(line, "[" + categoryName + "]", StringComparison.OrdinalIgnoreCase) == 0;
          continue;
        }
        // Only the first "=" splits key from value, so values may contain "=".
        int posi = line.IndexOf('=');
        if (!inSection || posi < 0)
        {
          continue;
        }
        string value = line.Substring(posi + 1);
        // Keys match in any case but are not trimmed: "PwdMustChange = 1" gives "PWDMUSTCHANGE ",
        // which matches no case. A repeated key overwrites the earlier value.
        switch (line.Substring(0, posi).ToUpperInvariant())
        {
          case "PROFILETYPE":
            // An unknown type name leaves the previous profile type in place.
            ads.ProfileType = ProfileTypes.Instance.Get(value) ?? ads.ProfileType;
            break;
          case "PROFILETEMPLATE":
            ads.ProfileTemplate = value;
            break;
          case "PROFILEFORHOLEGROUP":
            // Only exactly "1" is true; "true" or " 1" give false.
            ads.ProfileForHoleGroup = value == "1";
            break;
          case "PWDMUSTCHANGE":
            ads.PwdMustChange = value == "1";
            break;
          case "PWDCANTCHANGE":
            ads.PwdCannotChange = value == "1";
            break;
          case "PWDNEVEREXPIRED":
            ads.PwdNeverExpired = value == "1";
            break;
          case "LOGINSCRIPT":
            ads.LogOnScript = value;
            break;
        }
      }
      return ads;
    }
  }
}
