using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace MiriLia {
    /// <summary>
    ///     Create a New INI file to store or load data
    /// </summary>
    public class IniFile {
        /// <summary>
        /// Full path of the INI file passed to every kernel32 profile call.
        /// </summary>
        public string path;

        /// <summary>
        ///     Write Data to the INI File
        /// </summary>
        /// <param name="Section">
        ///     Section name
        /// </param>
        /// <param name="Key">
        ///     Key Name
        /// </param>
        /// <param name="Value">
        ///     Value Name
        /// </param>
        [DllImport("kernel32")]
        private static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);

        /// <summary>
        ///     INIFile Constructor.
        /// </summary>
        /// <param name="INIPath">
        /// </param>
        public IniFile(string INIPath) {
            path = INIPath;
        }

        /// <summary>
        ///     Write Data to the INI File
        /// </summary>
        /// <param name="Section">
        ///     Section name
        /// </param>
        /// <param name="Key">
        ///     Key Name
        /// </param>
        /// <param name="Value">
        ///     Value Name
        /// </param>
        public void IniWriteValue(string Section, string Key, string Value) {
            // A null Key deletes the key and a null Value with null Key deletes the section, per
            // the Win32 profile API.
            WritePrivateProfileString(Section, Key, Value, path);
        }

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Section, string Key,
            string Value, StringBuilder Result, int Size, string FileName);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(string Section, int Key,
            string Value, [MarshalAs(UnmanagedType.LPArray)] byte[] Result,
            int Size, string FileName);

        [DllImport("kernel32")]
        private static extern int GetPrivateProfileString(int Section, string Key,
            string Value, [MarshalAs(UnmanagedType.LPArray)] byte[] Result,
            int Size, string FileName);

        /// <summary>
        ///     Read Data Value From the Ini File
        /// </summary>
        /// <param name="Section">
        ///     Section name
        /// </param>
        /// <param name="Key">
        ///     Key Name
        /// </param>
        /// <param name="Default">
        ///     Default value
        /// </param>
        /// <returns></returns>
        public string IniReadValue(string Section, string Key, string Default) {
            // Values longer than 63,999 characters are cut off by the buffer size.
            var temp = new StringBuilder(64000);
            int i = GetPrivateProfileString(Section, Key, "", temp, 64000, path);
            // An empty value and a missing key both yield Default, because the API default is "".
            return temp.Length > 0 ? temp.ToString() : Default;
        }

        /// <summary>
        ///     Reads an INI File key
        /// </summary>
        /// <param name="section">
        ///     Section of the INI file
        /// </param>
        /// <returns>
        ///     Array of keys
        /// </returns>
        public string[] IniReadKeys(string section) {
            // Passing 0 as the key asks the API for all key names of the section, separated and
            // terminated by nulls.
            int MAX_BUFFER = 4096; //Bytes
            while (true) {
                var buffer = new byte[MAX_BUFFER];
                int bytesReturned =
                    GetPrivateProfileString(section, 0, "", buffer, MAX_BUFFER, path);
                // Check the number of bytes the Buffer contains
                if (bytesReturned < MAX_BUFFER - 2) {
                    // The Buffer contains all the Data
                    string returnString = Encoding.ASCII.GetString(buffer, 0,
                        bytesReturned - (bytesReturned > 0 ? 1 : 0));
                    return returnString.Split('\0');
                }

                MAX_BUFFER *= 2;
            }
        }

        /// <summary>
        /// Reads the file directly rather than through the API, collecting lines written exactly as
        /// "[name]"; lines with leading spaces or trailing comments are skipped.
        /// </summary>
        public string[] IniReadSections() {
            string result = null;
            var ret = 0;
            using (var sr = new StreamReader(path, Encoding.Default)) {
                string line;
                while ((line = sr.ReadLine()) != null) {
                    if (line == "") continue;

                    if (Convert.ToString(line[0]) != "[") continue;

                    if (Convert.ToString(line[line.Length - 1]) != "]") continue;

                    line = line.Substring(1, line.Length - 2);
                    // Names are joined with commas and split again, so a section name containing a
                    // comma comes back as two entries.
                    if (result == null) result += line;
                    else result = result + "," + line;
                    // Anzahl erhöhen
                    ret++;
                }
            }

            // A file with no sections yields an empty array, not null.
            if (result == null) return new string[0];
            string[] secs = result.Split(',');
            return secs;
        }

        public long Get_Int64(string sektion, string key) {
            try {
                // Values are parsed as hexadecimal, so "10" reads as 16; a missing or malformed
                // value returns -1, which cannot be told apart from a stored -1.
                long ret = Convert.ToInt64(IniReadValue(sektion, key, ""), 16);
                return ret;
            } catch {
                return -1;
            }
        }

        public int Get_Int32(string sektion, string key) {
            try {
                int ret = Convert.ToInt32(IniReadValue(sektion, key, ""), 16);
                return ret;
            } catch {
                return -1;
            }
        }
    }
}
