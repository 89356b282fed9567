namespace HDMaster
{
    /// <summary>
    ///   A strongly-typed resource class for the connection-state images of the main window.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class MainMenuImageRessources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("HDMaster.MainMenuImageRessources", typeof(MainMenuImageRessources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap _24x24_Plug {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("24x24_Plug")));
            }
        }
        
        internal static System.Drawing.Bitmap _24x24_Plug_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("24x24_Plug_gray")));
            }
        }
        
        internal static System.Drawing.Bitmap _24x24_Remote {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("24x24_Remote")));
            }
        }
        
        internal static System.Drawing.Bitmap _24x24_Remote_gray {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("24x24_Remote_gray")));
            }
        }
    }
}
