/*
 * A named, versioned blob of bytes with an MD5 of its data and a UTC tick TimeStamp. The Name,
 * Namespace, Version and Data setters each stamp TimeStamp with the current time and clear the
 * serialization cache, and Data also recomputes MD5, so code that copies a package sets TimeStamp
 * last. serialize writes newline-separated text with base64 hash and data and caches the full form
 * until a setter changes it. deserialize parses that layout back and returns null on any failure.
 * escapeString and unescapeString replace listed strings with backslash-number markers and back.
 */
using System;
using System.Collections.Generic;

using System.Security.Cryptography;

namespace BelreVel
{
    public class GatePackage
    {
        private string _namespace;
        private string _name;
        public Int64 TimeStamp;
        private byte[] _data;
        public bool isOnline;
        private int _version;
        /// <summary>
        /// Holds the last full serialization, with data; "" means nothing is cached.
        /// </summary>
        private string _serialCache = "";
        public byte[] MD5;
        /// <summary>
        /// New packages count as local until told otherwise.
        /// </summary>
        private bool _isLocal = true;

        public string Name
        {
            get { return this._name; }
            set
            {
                // Empty names and names containing NUL are rejected; a null value throws from the
                // Contains call.
                if (value.Contains("\0") || value.Length == 0)
                    throw new DalsanoException("Invalid package name");

                this._name = value;
                this.TimeStamp = DateTime.UtcNow.Ticks;
                this._serialCache = "";
            }
        }

        public string Namespace
        {
            get { return this._namespace; }
            set
            {
                if (value.Contains("\0") || value.Length == 0)
                    throw new DalsanoException("Invalid package namespace");

                this._namespace = value;
                this.TimeStamp = DateTime.UtcNow.Ticks;
                this._serialCache = "";
            }
        }

        public int Version
        {
            get { return this._version; }
            set
            {
                this._version = value;
                this.TimeStamp = DateTime.UtcNow.Ticks;
                this._serialCache = "";
            }
        }

        public byte[] Data
        {
            get { return this._data; }
            set
            {
                this._data = value;
                // MD5 is always recomputed from the new array with a fresh hasher.
                this.MD5 = (new System.Security.Cryptography.MD5CryptoServiceProvider()).ComputeHash(value);
                this.TimeStamp = DateTime.UtcNow.Ticks;
                this._serialCache = "";
            }
        }

        public bool isLocal
        {
            get { return this._isLocal; }
            set
            {
                this._isLocal = value;
            }
        }

        /// <summary>
        /// Compares byte by byte over gp's hash length; hashes set through Data are both 16 bytes.
        /// </summary>
        public bool matches(GatePackage gp)
        {
            int i = 0;
            for (i = 0; i < gp.MD5.Length; i++)
                if (this.MD5[i] != gp.MD5[i])
                    return false;
            return true;
        }
    
        public GatePackage()
        {}
        
        public GatePackage(GatePackage gp)
        {
            // gp._data must not be null, since its Length is read for the new array.
            this._data = new byte[gp._data.Length];
            gp._data.CopyTo(this._data, 0);
            this.Name = gp.Name;
            this.Namespace = gp.Namespace;
            this.isLocal = gp.isLocal;
            this.isOnline = gp.isOnline;
            this.Version = gp.Version;
            // MD5 is copied as a new array, since Data was not set through its setter.
            this.MD5 = gp.MD5 == null ? null : (byte[])gp.MD5.Clone();
            this.TimeStamp = gp.TimeStamp;
        }
        
        public string serialize()
        {
            return serialize(this, true);
        }

        public string serialize(bool withData)
        {
            return serialize(this, withData);
        }

        /// <summary>
        /// Layout, one per line: Namespace, Name, TimeStamp, isLocal, isOnline, Version, base64
        /// MD5, then base64 data, which is left empty without data. Data {1,2,3} ends the text with
        /// "AQID".
        /// </summary>
        public static string serialize(GatePackage wPackage, bool withData)
        {
            // A cached text exists only after a with-data call, because the without-data path
            // clears the cache.
            if (withData && wPackage._serialCache.Length != 0)
                return wPackage._serialCache;

            // Null data is replaced through the setter, which also sets MD5 and restamps
            // TimeStamp, so the text carries the current time.
            if (wPackage.Data == null)
                wPackage.Data = new byte[0];
            
            wPackage._serialCache = wPackage.Namespace + Environment.NewLine +
                        wPackage.Name + Environment.NewLine +
                        wPackage.TimeStamp.ToString() + Environment.NewLine +
                        wPackage.isLocal.ToString() + Environment.NewLine +
                        wPackage.isOnline.ToString() + Environment.NewLine +
                        wPackage.Version.ToString() + Environment.NewLine +
                        Convert.ToBase64String(wPackage.MD5) + Environment.NewLine;

            if (withData)
            {
                wPackage._serialCache += Convert.ToBase64String(wPackage.Data);
                return wPackage._serialCache;
            }
            else
            {
                string result = wPackage._serialCache;
                // Cleared so a later with-data call rebuilds instead of returning this shorter
                // text.
                wPackage._serialCache = ""; // no need to buffer here
                return result;
            }
        }

        /// <summary>
        /// Forces the next serialize to rebuild; needed after changing fields that bypass the
        /// setters, such as TimeStamp, isOnline, isLocal or MD5.
        /// </summary>
        public void clearSerialCache()
        {
            this._serialCache = "";
        }

        public static GatePackage deserialize(string InitValue)
        {
            GatePackage gp = new GatePackage();

            try
            {
                // Split on Environment.NewLine, so the text must use the same line ending; fewer
                // than eight lines throws and yields null.
                string[] Values = InitValue.Split(new string[] { Environment.NewLine }, StringSplitOptions.None);

                // These setters restamp TimeStamp, which is why the parsed stamp is assigned last.
                gp.Namespace = Values[0];
                gp.Name = Values[1];
                gp.isLocal = Boolean.Parse(Values[3]);
                gp.isOnline = Boolean.Parse(Values[4]);
                gp.Version = int.Parse(Values[5]);
                // MD5 is taken from the text and not recomputed, because _data is assigned
                // directly.
                gp.MD5 = Convert.FromBase64String(Values[6]);
                
                if (Values[7].Length > 0)
                  gp._data = Convert.FromBase64String(Values[7]);
                else
                  gp._data = new byte[0];

                gp.TimeStamp = Int64.Parse(Values[2]);
                
                return gp;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Doubles backslashes first so existing ones cannot pass for markers, then replaces the
        /// i-th listed string (counting from 1) with a backslash and i. With {"\r\n", ";"}, "a;b"
        /// becomes "a\2b".
        /// </summary>
        public static void escapeString(string[] eChars, ref string eString)
        {
            eString = eString.Replace(@"\", @"\\");

            int i = 1;
            foreach (string s in eChars)
            {
                eString = eString.Replace(s, @"\" + i.ToString());
                i++;
            }
        }

        public static void unescapeString(string[] eChars, ref string eString)
        {
            // Scans left to right without changing the caller's array. At each marker the highest
            // matching index is tried first, which keeps "\1" from being taken inside "\10", and a
            // doubled backslash is never read as a marker.
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            int p = 0;
            while (p < eString.Length)
            {
                if (eString[p] == '\\' && p + 1 < eString.Length && eString[p + 1] == '\\')
                {
                    sb.Append('\\');
                    p += 2;
                    continue;
                }
                if (eString[p] == '\\')
                {
                    int i;
                    string m = "";
                    for (i = eChars.Length; i >= 1; i--)
                    {
                        m = i.ToString();
                        if (string.Compare(eString, p + 1, m, 0, m.Length, StringComparison.Ordinal) == 0)
                            break;
                    }
                    // A backslash followed by no marker digits is copied unchanged. With {";"},
                    // "a\1b" becomes "a;b".
                    if (i >= 1)
                    {
                        sb.Append(eChars[i - 1]);
                        p += 1 + m.Length;
                        continue;
                    }
                }
                sb.Append(eString[p]);
                p++;
            }
            eString = sb.ToString();
        }
    }
}
