using System.IO;

namespace HDGuardPortal
{
  /// <summary>
  /// Copies folders and profile templates.
  /// </summary>
  public sealed class ClassFiles
  {
    private ClassFiles()
    {
    }

    /// <summary>
    /// Copies the template into the profile folder. Existing files are kept unless overwrite is
    /// set. A mandatory profile carries its user hive as ntuser.man, a roaming one as ntuser.dat.
    /// </summary>
    public static void CopyProfile(string sourcePath, string targetPath, bool overwrite, bool mandatory)
    {
      CopyDirectory(sourcePath, targetPath, overwrite);
      string hiveDat = Path.Combine(targetPath, "ntuser.dat");
      string hiveMan = Path.Combine(targetPath, "ntuser.man");
      if (mandatory && File.Exists(hiveDat) && !File.Exists(hiveMan))
      {
        File.Move(hiveDat, hiveMan);
      }
      if (!mandatory && File.Exists(hiveMan) && !File.Exists(hiveDat))
      {
        File.Move(hiveMan, hiveDat);
      }
    }

    public static void CopyDirectory(string sourcePath, string targetPath)
    {
      CopyDirectory(sourcePath, targetPath, true);
    }

    private static void CopyDirectory(string sourcePath, string targetPath, bool overwrite)
    {
      Directory.CreateDirectory(targetPath);
      foreach (string file in Directory.GetFiles(sourcePath))
      {
        string target = Path.Combine(targetPath, Path.GetFileName(file));
        if (overwrite || !File.Exists(target))
        {
          File.Copy(file, target, true);
        }
      }
      foreach (string folder in Directory.GetDirectories(sourcePath))
      {
        CopyDirectory(folder, Path.Combine(targetPath, Path.GetFileName(folder)), overwrite);
      }
    }
  }
}
