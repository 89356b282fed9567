using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace HDGuardPortal
{
  /// <summary>
  /// Stellt Registry-Funktionen zur Verfügung
  /// </summary>
  public class ClassMyRegistry
  {
    public const int CprivilegeEnabled = 0x00000002;
    public const string CShutdownName = "SeShutdownPrivilege";
    public const int CanysizeArray = 1;

    public const int CewxLogoff = 0;
    public const int CewxShutdown = 1;
    public const int CewxReboot = 2;
    public const int CewxForce = 4;
    public const int CewxPowerOff = 8;
    public const int CewxForceIfHung = 16;

    public struct LUID
    {
      public int LowPart;
      public int HighPart;
    }

    public struct LUID_AND_ATTRIBUTES
    {
      public LUID Luid;
      public int Attributes;
    }

    public struct TOKEN_PRIVILEGES
    {
      public int PrivilegeCount;
      /// <summary>
      /// The marshaller reserves room for exactly CanysizeArray entries, so only one privilege fits
      /// per structure.
      /// </summary>
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = CanysizeArray)]
      public LUID_AND_ATTRIBUTES[] Privileges;
    }

    public const int CtokenAdjustPrivileges = 32;
    public const int CtokenQuery = 8;

    /// <summary>
    /// Nicht instanziierbare Klasse
    /// </summary>
    private ClassMyRegistry()
    {}

    /// <summary>
    /// Liest den Eintrag des angegebenen Schlüssels im Zweig HKEY_CURRENT_USER
    /// der Registry. 
    /// </summary>
    /// <param name="key">Unterschlüssel, den wir suchen</param>
    /// <param name="value">Eintrag, den wir suchen.</param>
    /// <returns>Suchergebnis in Form einer Zeichenkette</returns>
    public static string OpenKey(string key, string value)
    {
      // We work in the HKEY_CURRENT_USER branch
      RegistryKey hk = Registry.CurrentUser;
      // OpenSubKey returns null when the subkey is missing, and the next line then throws
      // NullReferenceException.
      RegistryKey rk = hk.OpenSubKey(key);

      // A value that is absent or not a string comes back as null.
      return (rk.GetValue(value) as string);
    }

    /// <summary>
    /// Sucht den Dateinamen in Daten, die beliebig viel Pfadstruktur enthalten.
    /// </summary>
    /// <param name="key">Schluessel, wird weitergereicht</param>
    /// <param name="value">Schlüssel, wird weitergereicht</param>
    /// <returns>Gibt den am weitesten rechts stehenden Teil des Verzeichnisses.</returns>
    public static string OpenKeyFileName(string key, string value)
    {
      // A null result throws at the Length check below.
      value = OpenKey(key, value);

      // An empty string is returned unchanged. With no backslash, LastIndexOf gives -1 and
      // Substring(0) keeps the whole string; "C:\Users\a.txt" yields "a.txt".
      if (value.Length > 0)
      {
        // Try Finding
        int i = value.LastIndexOf(@"\", StringComparison.CurrentCulture);
        value = value.Substring(i + 1);
      }
      return value;
    }
  }
}
