/*
 * Finds the full path of the executable named by Resource_Datei.Datei_HDGUARDos. It looks up the
 * App Paths registry key under HKEY_LOCAL_MACHINE and returns null when that key does not exist.
 */
using MiriLia.RESOURCE;
using Microsoft.Win32;
using System.IO;

namespace MiriLia {
    public class HDGUARDos {
        public static string Get_Path() {
            string path = @"Software\Microsoft\Windows\CurrentVersion\App Paths\" + Resource_Datei.Datei_HDGUARDos;
            var key = Registry.LocalMachine.OpenSubKey(path);
            if (key == null) {
                return null;
            }
            // The key's "Path" value gives the folder, and the file name from the resource is
            // appended to it to form the result.
            string path1 = key.GetValue("Path").ToString();
            string ret = Path.Combine(path1, Resource_Datei.Datei_HDGUARDos);
            return ret;
        }
    }
}
