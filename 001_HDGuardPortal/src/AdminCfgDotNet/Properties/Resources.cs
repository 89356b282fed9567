/*
 * Gives typed access to the assembly's embedded resources: a header bitmap and two strings. Each
 * getter looks up its key through one shared ResourceManager, using the Culture set here.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace AdminCfgDotNet.Properties
{
  /// <summary>
  /// Strongly typed access to AdminCfgDotNet.Properties.Resources.resources.
  /// </summary>
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        // The manager is created lazily on first access, with no locking.
        if (resourceMan == null)
        {
          resourceMan = new ResourceManager("AdminCfgDotNet.Properties.Resources", typeof(Resources).Assembly);
        }
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      // While this is null, the ResourceManager lookups use the current UI culture.
      get { return resourceCulture; }
      set { resourceCulture = value; }
    }

    /// <summary>
    /// Header picture of the wizard.
    /// </summary>
    internal static Bitmap bb2eb9f2ad
    {
      // GetObject gives null for a missing key, so this cast then returns null.
      get { return (Bitmap)ResourceManager.GetObject("bb2eb9f2ad", resourceCulture); }
    }

    internal static string installed
    {
      // Null when the key is missing.
      get { return ResourceManager.GetString("installed", resourceCulture); }
    }

    internal static string notInstalled
    {
      get { return ResourceManager.GetString("notInstalled", resourceCulture); }
    }
  }
}
