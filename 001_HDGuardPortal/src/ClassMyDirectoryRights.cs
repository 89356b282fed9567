/*
 * Adds or replaces one allow or deny rule for one account on a directory's access control list.
 * Each method reads the directory's current security, builds a FileSystemAccessRule, sets it and
 * writes the security back. The methods differ only in the rule's inheritance flags and in whether
 * inheritance from the parent is cut first.
 */
using System;
using System.IO;
using System.Security.AccessControl;

namespace HDGuardPortal
{
  public class ClassMyDirectoryRights
  {
    private ClassMyDirectoryRights()
    {}

    /// <summary>
    /// Cuts the directory off from its parent's inherited rules, keeping copies of them as explicit
    /// rules, then grants or denies rights on the directory itself only.
    /// </summary>
    public static void BreakInherit(string fileName,
      string account,
      FileSystemRights rights,
      AccessControlType controlType)
    {
      DirectoryInfo dInfo;
      DirectorySecurity dSecurity;
      FileSystemAccessRule rule;
      InheritanceFlags Flags;

      dInfo = new DirectoryInfo(fileName);
      dSecurity = dInfo.GetAccessControl();

      dSecurity.SetAccessRuleProtection(true, true);

      Flags = InheritanceFlags.None;
      rule = new FileSystemAccessRule(
        account, rights, Flags, PropagationFlags.None, controlType);

      // SetAccessRule replaces any existing rules of the same account and control type, so earlier
      // rights for that account are dropped rather than merged.
      dSecurity.SetAccessRule(rule);
      dInfo.SetAccessControl(dSecurity);
    }

    public static void AddDirectorySecurity(string fileName,
      string account,
      FileSystemRights rights,
      AccessControlType controlType)
    {
      DirectoryInfo dInfo;
      DirectorySecurity dSecurity;
      FileSystemAccessRule rule;
      InheritanceFlags Flags;

      dInfo = new DirectoryInfo(fileName);
      dSecurity = dInfo.GetAccessControl();

      // Subfolders and files inherit this rule.
      Flags = InheritanceFlags.ContainerInherit | 
              InheritanceFlags.ObjectInherit;
      
      dInfo = new DirectoryInfo(fileName);
      rule = new FileSystemAccessRule(
        account, rights, Flags, PropagationFlags.None, controlType);

      dSecurity.SetAccessRule(rule);
      dInfo.SetAccessControl(dSecurity);
    }

    public static void AddDirectorySecurityWI(string fileName,
      string account,
      FileSystemRights rights,
      AccessControlType controlType)
    {
      DirectoryInfo dInfo;
      DirectorySecurity dSecurity;
      FileSystemAccessRule rule;
      InheritanceFlags Flags;

      dInfo = new DirectoryInfo(fileName);
      dSecurity = dInfo.GetAccessControl();

      Flags = InheritanceFlags.None;
      
      dInfo = new DirectoryInfo(fileName);
      rule = new FileSystemAccessRule(
        account, rights, Flags, PropagationFlags.None, controlType);

      dSecurity.SetAccessRule(rule);
      dInfo.SetAccessControl(dSecurity);
    }
  }
}
