/*
 * Maps bundle names to GateBundle objects within one namespace, the innermost level under
 * NamespaceDictionary and ProductsDictionary. Adding replaces any entry of the same name and
 * carries over its ActionOwner. Deleting keeps the entry as an emptied bundle flagged deleted,
 * which ToDeletionsList reports and ToPackageList skips. Version checks compare TimeStamp ticks
 * with a tolerance of GateConnection.TimeStampFuzziness. Queries lock the shared
 * BelreVelService.KnownBundles object, while addGateBundle locks a static object of its own.
 */
using System;
using System.Collections.Generic;

namespace BelreVel
{
    public class BundleDictionary : Dictionary<string, GateBundle>
    {
        public BundleDictionary() : base()
        { }

        public BundleDictionary(BundleDictionary Original) : this(Original, false)
        { }

        /// <summary>
        /// With copyContent true, each bundle is cloned with its deleted flag; otherwise both
        /// dictionaries share the same bundle objects.
        /// </summary>
        public BundleDictionary(BundleDictionary Original, bool copyContent)
            : this()
        {
            foreach (KeyValuePair<string, GateBundle> kvp in Original)
            {
                if (copyContent)
                {
                    GateBundle copy = new GateBundle(kvp.Value, kvp.Value.Product);
                    copy.deleted = kvp.Value.deleted;
                    this.addGateBundle(copy);
                }
                else
                    this.addGateBundle(kvp.Value);
            }
        }

        /// <summary>
        /// Adds or replaces by Name and returns true; for an empty name it adds nothing and returns
        /// false.
        /// </summary>
        public bool addGateBundle(GateBundle Bundle)
        {
            lock (sync)
            {
                if (Bundle.Name != "")
                {
                    if (this.ContainsKey(Bundle.Name))
                    {
                        // The previous entry's owner is kept, and assigning it also registers the
                        // replacing bundle in that owner's KnownPackages.
                        if (this[Bundle.Name].ActionOwner != null)
                            Bundle.ActionOwner = this[Bundle.Name].ActionOwner;

                        this.Remove(Bundle.Name);
                    }
                    // Every add refreshes the access time, including the re-add done by
                    // delGateBundle.
                    Bundle.lastAccessTime = DateTime.Now;

                    this.Add(Bundle.Name, Bundle);

                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Turns the bundle into a deletion entry instead of removing it: the owner is handed over
        /// or cleared first, the data is emptied, and the bundle is re-added under its name.
        /// </summary>
        public void delGateBundle(GateBundle Bundle)
        {
            Bundle.dropActionOwner();
            Bundle.deleted = true;
            Bundle.lastAccessTime = DateTime.Now;
            // Setting Data recomputes the MD5 of the empty array and sets TimeStamp to the current
            // UTC time.
            Bundle.Data = new Byte[0];
            // Added after the Data setter stamped the current time, so the deletion carries now
            // plus one fuzziness interval; an incoming copy must then exceed now plus two
            // intervals to count as newer.
            Bundle.TimeStamp += GateConnection.TimeStampFuzziness.Ticks;

            this.addGateBundle(Bundle);
        }

        /// <summary>
        /// Collects only entries flagged deleted, each converted for the given connection.
        /// </summary>
        public List<GatePackage> ToDeletionsList(GateConnection con)
        {
            List<GatePackage> deletions = new List<GatePackage>(this.Count);
            lock (BelreVelService.KnownBundles)
            {
                foreach (KeyValuePair<string, GateBundle> kvp in this)
                {
                    if (kvp.Value.deleted)
                        deletions.Add(kvp.Value.ToGatePackage(con));
                }
            }
            return deletions;
        }

        /// <summary>
        /// Collects only entries not flagged deleted, each converted for the given connection.
        /// </summary>
        public List<GatePackage> ToPackageList(GateConnection con)
        {
            List<GatePackage> packages = new List<GatePackage>(this.Count);
            lock (BelreVelService.KnownBundles)
            {
                foreach (KeyValuePair<string, GateBundle> kvp in this)
                {
                    if (!kvp.Value.deleted)
                        packages.Add(kvp.Value.ToGatePackage(con));
                }
            }
            return packages;
        }

        /// <summary>
        /// Static, so every BundleDictionary instance shares this one lock.
        /// </summary>
        static object sync = new object();
        
        #region NewVersion, Matches

        /// <summary>
        /// An unknown name is always newer; a known one only when its stamp exceeds the stored one
        /// by more than the fuzziness. With a stored 1000 and a fuzziness of 50 ticks, 1051 is
        /// newer and 1050 is not.
        /// </summary>
        public bool isNewerVersion(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Name) && (gb.TimeStamp <= this[gb.Name].TimeStamp + GateConnection.TimeStampFuzziness.Ticks))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Too old only when at least one fuzziness below the stored stamp. With a stored 1000 and
        /// a fuzziness of 50, 950 is too old, and 951 to 1050 is neither too old nor newer.
        /// </summary>
        public bool isTooOldVersion(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Name) && (gb.TimeStamp <= this[gb.Name].TimeStamp - GateConnection.TimeStampFuzziness.Ticks))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Compares the stored MD5 with the incoming one byte by byte over the incoming hash's
        /// length; true means equal content, false includes an unknown name.
        /// </summary>
        public bool matches(GateBundle gb)
        {
            int i = 0;
            lock (BelreVelService.KnownBundles)
            {
                if (!this.ContainsKey(gb.Name))
                    return false;

                for (i = 0; i < gb.MD5.Length; i++)
                    if (this[gb.Name].MD5[i] != gb.MD5[i])
                        return false;
            }
            return true; // Equalizes. No need to update.
        }

        #endregion NewVersion, Matches

        /// <summary>
        /// Adds entries whose name is absent or which are newer than the stored one and keeps the
        /// current entry otherwise; the loop itself holds no lock.
        /// </summary>
        internal void AddRange(BundleDictionary bundleDictionary)
        {
            foreach (KeyValuePair<string, GateBundle> kvp in bundleDictionary)
            {
                if (!this.ContainsKey(kvp.Key))
                {
                    this.addGateBundle(kvp.Value);
                }
                else if (this.isNewerVersion(kvp.Value))
                    this.addGateBundle(kvp.Value);
            }
        }
    }
}
