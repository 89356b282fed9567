using System;
using System.Collections.ObjectModel;
using System.DirectoryServices;

namespace HDGuardPortal
{
    /// <summary>
    /// LC
    /// </summary>
    public sealed class LC
    {
        #region Constructors and Destructors

        /// <summary>
        /// Prevents a default instance of the <see cref="LC" /> class from being created.
        /// </summary>
        private LC()
        {
        }
        #endregion

        #region public static methods

        /// <summary>
        /// 'Write TextFile
        /// </summary>
        /// <param name="fileName">file name</param>
        /// <param name="textList">the given text</param>
        public static void WriteTextFile(string fileName, Collection<string> textList)
        {
            // CreateText overwrites any existing file. The writer is not closed if a write throws.
            System.IO.FileInfo aFile = new System.IO.FileInfo(fileName);

            System.IO.StreamWriter mySW = aFile.CreateText();

            foreach (string item in textList)
            {
                mySW.WriteLine(item);
            }

            mySW.Close();
        }

        /// <summary>
        /// 'Add Item
        /// </summary>
        /// <param name="name">has to be filled.</param>
        /// <param name="value">A str value for this item.</param>
        /// <returns>String.</returns>
        public static string AddItem(string name, string value)
        {
            return name + "=" + value;
        }

        /// <summary>
        /// 'Add Item
        /// </summary>
        /// <param name="name">has to be filled.</param>
        /// <param name="value">A bool value for this item.</param>
        /// <returns>String list.</returns>
        public static string AddItem(string name, bool value)
        {
            if (value)
            {
                // Bools are written as 1 or 0 for the INI reader.
                return name + "=1"; 
            }

            return name + "=0";
        }

        /// <summary>
        /// 'Add Item
        /// </summary>
        /// <param name="name">has to be filled.</param>
        /// <param name="value">A int value for this item.</param>
        /// <returns>String list.</returns>
        public static string AddItem(string name, int value)
        {
            // The number is formatted with the current culture, so the text can differ between
            // machines.
            return name + "=" + value.ToString(System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 'Add Item
        /// </summary>
        /// <param name="name">has to be filled.</param>
        /// <param name="value">String list for this item.</param>
        /// <returns>String list.</returns>
        public static string AddItem(string name, Collection<string> value)
        {
            string myValue = name + "=";
            
            foreach (string item in value)
            {
                myValue += item + ";";
            }

            // Only the trailing ";" is dropped: {"a","b"} gives "name=a;b". For an empty list the
            // check finds "=" and leaves "name=".
            if (myValue.Substring(myValue.Length - 1, 1) == ";")
            {
                myValue = myValue.Substring(0, myValue.Length - 1);
            }

            return myValue;
        }
        #endregion
    }
}
