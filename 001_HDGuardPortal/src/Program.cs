using System;
using System.Windows.Forms;

namespace HDGuardPortal
{
  /// <summary>
  /// Start of the setup wizard. Arguments: "path#folder" for the config folder, "installationKind"
  /// for a directory-only installation.
  /// </summary>
  public static class Program
  {
    [STAThread]
    public static void Main(string[] args)
    {
      Application.EnableVisualStyles();
      Application.SetCompatibleTextRenderingDefault(false);
      Application.Run(new FormInstall(args));
    }
  }
}
