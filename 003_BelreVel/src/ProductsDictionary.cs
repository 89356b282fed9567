/*
 * Top level of the bundle store, keyed by product and holding a NamespaceDictionary for each, so a
 * bundle sits at [Product][Namespace][Name]. Adds create missing levels. Deletes, lookups and
 * version checks descend only through existing keys under the KnownBundles lock and treat an
 * unknown product as an unknown bundle. findGateBundle returns the stored instance and refreshes
 * its lastAccessTime.
 */
using System;
using System.Collections.Generic;

namespace BelreVel
{
    public class ProductsDictionary : Dictionary<string, NamespaceDictionary>
    {
        public bool isDeletionMemory = false;

        public ProductsDictionary() : base()
        { }

        public ProductsDictionary(ProductsDictionary Original) : this(Original, false)
        { }

        /// <summary>
        /// Builds new dictionaries at each level; bundle objects are shared unless copyContent is
        /// true.
        /// </summary>
        public ProductsDictionary(ProductsDictionary Original, bool copyContent)
            : this()
        {
            foreach (KeyValuePair<string, NamespaceDictionary> kvp in Original)
                this.Add(kvp.Key, new NamespaceDictionary(kvp.Value, copyContent));
        }

        public bool addGateBundle(GateBundle Bundle)
        {
            bool result;

            lock (BelreVelService.KnownBundles)
            {
                // Create producs list if needed
                if (!this.ContainsKey(Bundle.Product))
                    this.Add(Bundle.Product, new NamespaceDictionary());

                result = this[Bundle.Product].addGateBundle(Bundle);
            }
            return result;
        }

        public void delGateBundle(GateBundle Bundle)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(Bundle.Product))
                    this[Bundle.Product].delGateBundle(Bundle);
            }
        }

        public GateBundle findGateBundle(GatePackage Match, string Product)
        {
            // The temporary bundle only carries Product together with the package's namespace and
            // name; the stored bundle, never this one, is returned.
            GateBundle gb = new GateBundle(Match, Product);
            return this.findGateBundle(gb);
        }

        public GateBundle findGateBundle(GateBundle Match)
        {
            lock (BelreVelService.KnownBundles)
            {
                // Every level is checked before indexing, so any missing key returns null instead
                // of throwing.
                if ((this.ContainsKey(Match.Product)) && (this[Match.Product].ContainsKey(Match.Namespace)) && (this[Match.Product][Match.Namespace].ContainsKey(Match.Name)))
                {
                    GateBundle gb = this[Match.Product][Match.Namespace][Match.Name];
                    gb.lastAccessTime = DateTime.Now; // Caching count
                    return gb;
                }
            }
            return null;
        }

        #region NewVersion, Matches

        public bool isNewerVersion(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Product))
                    return this[gb.Product].isNewerVersion(gb);
            }
            return true;
        }

        public bool isTooOldVersion(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Product))
                    return this[gb.Product].isTooOldVersion(gb);
            }
            return false;
        }

        public bool matches(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Product))
                    return this[gb.Product].matches(gb);
            }
            return false;
        }

        #endregion NewVersion, Matches

    }
}
