namespace HDGuardPortal
{
  /// <summary>
  /// Start settings of the wizard: the config folder and the installation kind (0 directory,
  /// folders, shares and rights; 1 directory only).
  /// </summary>
  public sealed class ClassConfigHelper
  {
    private static ClassConfigHelper instance = new ClassConfigHelper();
    private string path = string.Empty;
    private int installationKind;

    private ClassConfigHelper()
    {
    }

    public static ClassConfigHelper Instance
    {
      get { return instance; }
    }

    public string Path
    {
      get { return this.path; }
      set { this.path = value; }
    }

    public int InstallationKind
    {
      get { return this.installationKind; }
      set { this.installationKind = value; }
    }
  }
}
