/*
 * Makes the Administrators account the owner of files, either a single file or every file in a
 * directory tree.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace HDGuardPortal
{
  public sealed class ClassMyOwner
  {
    private ClassMyOwner()
    { }

    public static void ModifyOwner(string path)
    {
      FileInfo info = new FileInfo(path);
      FileSecurity fileSec = info.GetAccessControl();

      NTAccount account = new NTAccount("Administrators");
      fileSec.SetOwner(account);
      info.SetAccessControl(fileSec);
    }

    /// <summary>
    /// Walks the tree depth first, handling the files of the current directory and then each
    /// subdirectory by recursion; only files get a new owner, not the directories themselves.
    /// </summary>
    public static void ModifyProfOwner(string path)
    {
      string f;
      string[] files;
      
      files = Directory.GetFiles(path);

      for (uint i = 0; i < files.Length; i++)
      {
        f = files[i];

        // A file that fails is logged and skipped, but a failure while listing a directory is not
        // caught here.
        try
        {
          ModifyOwner(f);
        }
        catch (Exception e)
        {
          MyEventLog.WriteLogEntry("ModifyProfOwner", path, e.Message, EventLogEntryType.Error);
        }
      }

      string p;
      string[] paths;
      
      paths = Directory.GetDirectories(path);

      for (int i = 0; i < paths.Length; i++)
      {
        p = paths[i];
        ModifyProfOwner(p);
      }
    }
  }
}
