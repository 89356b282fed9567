/*
 * Reports the executing assembly's name and a shortened version string through static reflection
 * lookups.
 */
using System.Reflection;

namespace SQL_Library
{
    public class AssemblyGet
    {
        public static string Version()
        {
            var text = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            return text.Substring(0, text.Length - 2);
        }

        public static string Name()
        {
            var name = Assembly.GetExecutingAssembly().GetName().Name;
            return name;
        }
    }
}
