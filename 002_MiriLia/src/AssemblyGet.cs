/*
 * Reports the running assembly's name and a shortened version string. Both are read through
 * reflection on the executing assembly.
 */
using System.Reflection;

namespace MiriLia {
    public class AssemblyGet {
        public static string Version() {
            string wert = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return wert.Substring(0, wert.Length - 2);
        }

        public static string Name() {
            string name = Assembly.GetExecutingAssembly().GetName().Name;
            return name;
        }
    }
}
