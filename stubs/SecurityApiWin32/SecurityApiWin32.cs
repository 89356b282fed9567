// Stand-in for the Windows account lookup of a built-in group (LookupAccountSid on the server for
// S-1-5-32-<rid>), which Mono lacks. It reads the name from the directory stand-in instead: the
// built-in groups there carry their SID in objectSid (see stubs/ldap/seed.ldif).
using System.Collections.ObjectModel;
using System.DirectoryServices;
using AdminCfgDotNet;

namespace HDGuardPortal
{
  public sealed class SecurityApiWin32
  {
    private SecurityApiWin32()
    {
    }

    /// <summary>
    /// The name of the built-in group with the relative id rid ("548" Account Operators, "549"
    /// Server Operators), or an empty string when the directory has none.
    /// </summary>
    public static string GetDomainGroupsName(string server, string rid)
    {
      Collection<MyDirectoryEntry> found = DalsanoADWebService.SearchAds(string.Empty, "(&(objectClass=group)(objectSid=S-1-5-32-" + rid + "))", SearchScope.Subtree);
      if (found.Count == 0)
      {
        return string.Empty;
      }
      string name = found[0].Name;
      return name.Substring(name.IndexOf('=') + 1);
    }
  }
}
