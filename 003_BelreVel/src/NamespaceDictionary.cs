/*
 * Second level of the bundle store, mapping namespace strings to BundleDictionary. It creates a
 * namespace on first add and routes add, delete and version queries to the BundleDictionary for
 * the bundle's Namespace. For an unknown namespace it answers as for an unknown bundle: newer, not
 * too old, no match.
 */
using System.Collections.Generic;

namespace BelreVel
{
    public class NamespaceDictionary : Dictionary<string, BundleDictionary>
    {
        public NamespaceDictionary() : base()
        { }

        public NamespaceDictionary(NamespaceDictionary Original) : this(Original, false)
        { }

        /// <summary>
        /// Each namespace gets its own BundleDictionary, so key sets are independent; bundle
        /// objects are shared unless copyContent is true.
        /// </summary>
        public NamespaceDictionary(NamespaceDictionary Original, bool copyContent)
            : this()
        {
            foreach (KeyValuePair<string, BundleDictionary> kvp in Original)
            {
                this.Add(kvp.Key, new BundleDictionary(kvp.Value, copyContent));
            }
        }

        public bool addGateBundle(GateBundle Bundle)
        {
            bool result;

            // Locks on the shared BelreVelService.KnownBundles object, not on this dictionary, so
            // all these collections share one lock.
            lock (BelreVelService.KnownBundles)
            {
                // Create Namespace if needed
                if (!this.ContainsKey(Bundle.Namespace))
                    this.Add(Bundle.Namespace, new BundleDictionary());

                result = this[Bundle.Namespace].addGateBundle(Bundle);
            }
            return result;
        }

        /// <summary>
        /// A bundle in an unknown namespace is ignored, so no deletion entry is created for it.
        /// </summary>
        public void delGateBundle(GateBundle Bundle)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(Bundle.Namespace))
                    this[Bundle.Namespace].delGateBundle(Bundle);
            }
        }

        static object sync = new object();

        #region NewVersion, Matches

        public bool isNewerVersion(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Namespace))
                    return this[gb.Namespace].isNewerVersion(gb);
            }
            return true;
        }

        public bool isTooOldVersion(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Namespace))
                    return this[gb.Namespace].isTooOldVersion(gb);
            }
            return false;
        }

        public bool matches(GateBundle gb)
        {
            lock (BelreVelService.KnownBundles)
            {
                if (this.ContainsKey(gb.Namespace))
                    return this[gb.Namespace].matches(gb);
            }
            return false;
        }

        #endregion NewVersion, Matches

        /// <summary>
        /// An absent namespace takes the incoming BundleDictionary object itself, so both
        /// dictionaries share it; existing namespaces merge entry by entry by version. No lock is
        /// taken here.
        /// </summary>
        internal void AddRange(NamespaceDictionary namespaceDictionary)
        {
            foreach (KeyValuePair<string, BundleDictionary> kvp in namespaceDictionary)
            {
                if (!this.ContainsKey(kvp.Key))
                    this.Add(kvp.Key, kvp.Value);
                else
                    this[kvp.Key].AddRange(kvp.Value);
            }
        }

    }
}
