/*
 * Reads and manages Windows network shares. NetShareGetPath turns a UNC path into a local path
 * through the Netapi32 NetShareGetInfo call, while CreateShare and RemoveShare go through the WMI
 * Win32_Share class on a given server. When share rights are wanted, CreateShare builds a
 * Win32_SecurityDescriptor whose DACL holds Win32_Ace objects, each made by CreateACE from an
 * account name resolved to its SID.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Management;
using System.Security.Principal;
using System.Diagnostics;

namespace HDGuardPortal
{
  public class ClassMyShare
  {
    internal static class NativeMethods
    {
      [DllImport("Netapi32", CharSet = CharSet.Auto)]
      public static extern int NetApiBufferFree(IntPtr Buffer);

      [DllImport("Netapi32", CharSet = CharSet.Auto)]
      public static extern int NetShareGetInfo(
        [MarshalAs(UnmanagedType.LPWStr)] string servername,
        [MarshalAs(UnmanagedType.LPWStr)] string netname,
        int level,
        ref IntPtr bufptr);
    }

    public struct SHARE_INFO_2
    {
      [MarshalAs(UnmanagedType.LPWStr)]
      public string Netname;
      public uint Type;
      [MarshalAs(UnmanagedType.LPWStr)]
      public string Remark;
      public uint Permissions;
      public uint MaxUses;
      public uint CurrentUses;
      [MarshalAs(UnmanagedType.LPWStr)]
      public string Path;
      [MarshalAs(UnmanagedType.LPWStr)]
      public string Passwd;
    }

    enum ShareRight
    {
      shareRead = 1179817,
      shareChange = 1245462,
      shareFull = 2032127
    }

    private const int CerrorAccessDenied = 5;
    private const int CerrorInvalidLevel = 124;
    private const int CerrorInvalidParameter = 87;
    private const int CerrorMoreData = 234;
    private const int CerrorNotEnoughMemory = 8;
    private const int CnerrBufTooSmall = 2123;
    private const int CnerrNetNameNotFound = 2310;
    private const int CnerrSuccess = 0;
    private ClassMyShare()
    {
    }

    /// <summary>
    /// Maps the Netapi32 error codes named above to text; any other code yields null.
    /// </summary>
    public static string FormatMessage(int errCode)
    {
      switch (errCode)
      {
        case CerrorAccessDenied:
          return "The user does not have access to the requested information.";
        case CerrorInvalidLevel:
          return "The value specified for the level parameter is invalid.";
        case CerrorInvalidParameter:
          return "The specified parameter is invalid.";
        case CerrorMoreData:
          return "More entries are available. Specify a large enough buffer to receive all entries.";
        case CerrorNotEnoughMemory:
          return "Insufficient memory is available.";
        case CnerrBufTooSmall:
          return "The supplied buffer is too small.";
        case CnerrNetNameNotFound:
          return "The share name does not exist.";
      }
      return null;
    }

    /// <summary>
    /// Splits the UNC path on backslashes. For \\server\share\a\b the tokens are "", "", server,
    /// share, a and b, so the server and share names sit at indexes 2 and 3 and the rest of the
    /// path starts at index 4.
    /// </summary>
    public static string NetShareGetPath(string share)
    {
      string s = string.Empty;
      string n = string.Empty;
      string[] tokens;
      tokens = share.Split(new string[] { "\\" }, StringSplitOptions.None);

      if ((tokens.Length >= 4))
      { 
        s = tokens[2];
        n = tokens[3];
      }
      
      string path = null;
      IntPtr pBuf = IntPtr.Zero;
      // Level 2 asks for SHARE_INFO_2, whose Path holds the local folder; the API allocates the
      // buffer, and it is freed here after its contents are copied.
      int Res = NativeMethods.NetShareGetInfo(s, n, 2, ref pBuf);
      if (0 == Res)
      {
        SHARE_INFO_2 si = (ClassMyShare.SHARE_INFO_2)
          Marshal.PtrToStructure(pBuf, typeof(SHARE_INFO_2));

        path = si.Path;
        Res = NativeMethods.NetApiBufferFree(pBuf);
      }
      else
      {
        Console.WriteLine(FormatMessage(Res));
      }

      // The remaining tokens are appended to the share's local path, so a share path of D:\data
      // gives D:\data\a\b in the example above; if the lookup failed, null is returned instead.
      StringBuilder sb = new StringBuilder(path);

      for (int i = 4; i <= tokens.Length - 1; i++)
      {
        sb = sb.Append(@"\");
        sb = sb.Append(tokens[i]);
      }
      return path == null ? null : sb.ToString();
    }
    
    /// <summary>
    /// Deletes the share through WMI and returns the Delete method's ReturnValue, or -2 after
    /// logging a ManagementException; other exceptions pass to the caller. The share name is placed
    /// inside quotes in the object path.
    /// </summary>
    public static int RemoveShare(string serverName, string objectName)
    {
      int ret = -1;

      try
      {
        ManagementObject WmiObject = new ManagementObject(
           serverName + @"\root\cimv2", 
           @"Win32_Share.Name='" + objectName + @"'",
           null);

        ManagementBaseObject outParam = WmiObject.InvokeMethod("delete", null, null);
        ret = (Int32)outParam.Properties["ReturnValue"].Value;
      }

      // Ignore Error
      catch (ManagementException mex)
      {
        MyEventLog.WriteLogEntry(
          "RemoveShare", serverName + " " + objectName, mex.Message, 
          EventLogEntryType.Error);
        ret = -2;
      }

      return ret;
    }

    /// <summary>
    /// Builds a share security descriptor that grants full share rights to the Admins, UserAdmins
    /// and Teachers accounts of SmileAds.Instance, in that order, and the mask 0x1301BF to the
    /// given account.
    /// </summary>
    public static ManagementObject GetSecurityDescriptor(string value)
    {
      ManagementObject smileAdmins = CreateACE(SmileAds.Instance.Admins, ShareRight.shareFull);
      ManagementObject adminsAdmins = CreateACE(SmileAds.Instance.UserAdmins, ShareRight.shareFull);
      ManagementObject As = CreateACE(SmileAds.Instance.Teachers, ShareRight.shareFull);
      ManagementObject F = CreateACE(value, (ShareRight)0x1301BF);

      ManagementObject secDesc = new ManagementClass(
        new ManagementPath("Win32_SecurityDescriptor"), null)
          {
            ["ControlFlags"]=4,
            ["DACL"] = new object[] { smileAdmins, adminsAdmins, As, F }
          };
      return secDesc;
    }

    /// <summary>
    /// Shares a folder with no explicit descriptor and an empty description.
    /// </summary>
    public static uint CreateShare(string serverName, string directoryName, string networkFolderName)
    {
      return CreateShare(serverName, directoryName, networkFolderName, string.Empty, string.Empty, false);
    }

    /// <summary>
    /// Calls Win32_Share.Create on the given server and returns its ReturnValue to the caller
    /// unchanged.
    /// </summary>
    public static uint CreateShare(string serverName, string directoryName, string networkFolderName, 
      string objectName, string networkFolderDescription, bool withShareRights)
    {
      uint retVal = 0;
      ManagementClass WmiObject = new ManagementClass(serverName + @"\root\cimv2", "Win32_Share", null);

      ManagementBaseObject paramList = WmiObject.GetMethodParameters("Create");

      // Access is set only when share rights are requested; otherwise the parameter is left unset.
      if(withShareRights)
      {
        paramList["Access"] = GetSecurityDescriptor(objectName);
      }
      
      paramList["Description"] = networkFolderDescription;
      paramList["Name"] = networkFolderName;
      paramList["Path"] = directoryName;
      paramList["Type"] = 0;

      ManagementBaseObject outParams = WmiObject.InvokeMethod("Create", paramList, null);
      retVal = (uint)outParams.Properties["ReturnValue"].Value;

      return retVal;
    }

    /// <summary>
    /// Turns an account name into a Win32_Ace. The name is translated to a SID, and the SID's
    /// binary form goes into a Win32_Trustee together with the name and
    /// SmileAds.Instance.DomainOnly as the domain.
    /// </summary>
    private static ManagementObject CreateACE(string objectName, ShareRight accessMask)
    {
      NTAccount oNT = new NTAccount(objectName);
      // Translate throws IdentityNotMappedException when the name cannot be resolved, and since
      // nothing here catches it, share creation stops.
      SecurityIdentifier oSID = (SecurityIdentifier)oNT.Translate(typeof(SecurityIdentifier));
      byte[] SIDArray = new byte[oSID.BinaryLength];
      oSID.GetBinaryForm(SIDArray, 0);

      ManagementObject trustee = new ManagementClass(
        new ManagementPath("Win32_Trustee"), null)
          {
            ["Domain"] = SmileAds.Instance.DomainOnly,
            ["Name"] = objectName,
            ["SID"] = SIDArray
          };

      ManagementObject ace = new ManagementClass(
        new ManagementPath("Win32_Ace"), null)
          {
            ["AccessMask"] = accessMask,
            ["AceFlags"] = 3,
            ["AceType"] = 0,
            ["Trustee"] = trustee
          };

      return ace;
    }
  }
}
