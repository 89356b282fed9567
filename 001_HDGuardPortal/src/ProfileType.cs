namespace HDGuardPortal
{
  /// <summary>
  /// One entry of ProfileTypes: 1 temporary, 2 roaming, 3 mandatory profile.
  /// </summary>
  public class ProfileType
  {
    private int index;
    private string name;

    public ProfileType(int index, string name)
    {
      this.index = index;
      this.name = name;
    }

    public int Index
    {
      get { return this.index; }
    }

    public string Name
    {
      get { return this.name; }
    }

    public override string ToString()
    {
      return this.name;
    }
  }
}
