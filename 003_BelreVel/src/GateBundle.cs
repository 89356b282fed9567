/*
 * A GatePackage tagged with a product and tied to at most one GateConnection, its ActionOwner,
 * which receives actions for it. Setting the owner registers the bundle in that connection's
 * KnownPackages by namespace and name. dropActionOwner hands ownership to another connected action
 * handler of the same product that already knows the bundle, or else clears the owner and drops
 * pending actions. ScheduleAction queues actions and lists the bundle in
 * BelreVelService.ActionBundles, and sendAction forwards one to the owner. Owner and action
 * changes lock BelreVelService.ActionLock, and ToGatePackage locks KnownBundles.
 */
using System;
using System.Collections.Generic;

namespace BelreVel
{
    public class GateBundle : GatePackage
    {
        public string Product;
        private object sync = new object();
        private GateConnection _actionOwner;
        public GateConnection ActionOwner
        {
            get { return this._actionOwner; }
            // Rejects null; an existing KnownPackages entry is left in place, so re-assigning the
            // same owner only repeats the online flag.
            set
            {
                if (value == null)
                    throw new DalsanoException("ActionOwner mustn't be set to null manually. Use dropActionOwner() instead.");

                lock (BelreVelService.ActionLock)
                {
                    // Add Bundle to new owner's KnownPackages
                    if (!value.KnownPackages.ContainsKey(this.Namespace))
                    {
                        // Create Namespace
                        value.KnownPackages.Add(this.Namespace, new Dictionary<string, GatePackage>());

                        // Create initial entry and link to this bundle
                        // since value.KnownPackages["new ns"] is empty.
                        value.KnownPackages[this.Namespace].Add(this.Name, this);

                    }
                    else if (!value.KnownPackages[this.Namespace].ContainsKey(this.Name))
                    {
                        // Add dictionary entry
                        value.KnownPackages[this.Namespace].Add(this.Name, this);
                    }
                }
                // Assigned after registration and outside the lock.
                this._actionOwner = value;

                // default to online
                this.isOnline = true;
            }
        }
        /// <summary>
        /// Set by BundleDictionary.delGateBundle; the copy constructor does not carry it, so copies
        /// must set it themselves.
        /// </summary>
        internal bool deleted = false;
        /// <summary>
        /// Refreshed on add, delete and findGateBundle.
        /// </summary>
        internal DateTime lastAccessTime = DateTime.Now;

        /// <summary>
        /// Parameterless Constructor for XML-Serialization.
        /// </summary>
        public GateBundle()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public GateBundle(GatePackage aPackage, string Product)
        {
            // Name, Namespace, Version and Data go through setters that restamp TimeStamp, so the
            // source stamp is restored last; Data and MD5 arrays are shared with the source, not
            // cloned.
            this.Data = aPackage.Data;
            this.MD5 = aPackage.MD5;
            this.Name = aPackage.Name;
            this.Namespace = aPackage.Namespace;
            this.Product = Product;
            this.isLocal = aPackage.isLocal;
            this.isOnline = aPackage.isOnline;
            this.Version = aPackage.Version;
            this.TimeStamp = aPackage.TimeStamp;
        }

        /// <summary>
        /// Removes Owner from bundle. If this one is the last owner,
        /// ActionOwner will be removed instead.
        /// </summary>
        public void dropActionOwner()
        {
            lock (BelreVelService.ActionLock)
            {
                foreach (GateConnection c in BelreVelService.GateConnections)
                {
                    // The first connection in GateConnections that is connected, is an action
                    // handler, is not the current owner, has the same product and already lists
                    // this bundle takes over.
                    if (c.isConnected
                        && c.isActionHandler
                        && c != this.ActionOwner
                        && c.Product == this.Product
                        && c.KnownPackages.ContainsKey(this.Namespace)
                        && c.KnownPackages[this.Namespace].ContainsKey(this.Name))
                    {
                        if (this.ActionOwner != null
                            && this.ActionOwner.KnownPackages.ContainsKey(this.Namespace)
                            && this.ActionOwner.KnownPackages[this.Namespace].ContainsKey(this.Name))
                        {
                            // The old owner's entry is removed first; the setter then finds the
                            // entry already present in c and keeps it.
                            this.ActionOwner.KnownPackages[this.Namespace].Remove(this.Name);
                        }
                        // ActionLog is left untouched, so queued actions go to the new owner.
                        this.ActionOwner = c;
                        return;
                    }
                }

                // No Action Owner available. DalsanoProxy has to handle actions directly.
                if (this.ActionLog != null)
                {
                    // Pending actions are discarded and the global count lowered by their number,
                    // so three queued actions reduce NewActionCount by 3.
                    BelreVelService.NewActionCount -= this.ActionLog.Count;
                    this.ActionLog = null;
                }

                if (this.ActionOwner != null)
                {
                    // remove entries in old owners KnownPackages
                    if (this.ActionOwner.KnownPackages.ContainsKey(this.Namespace)
                        && this.ActionOwner.KnownPackages[this.Namespace].ContainsKey(this.Name))
                    {
                        this.ActionOwner.KnownPackages[this.Namespace].Remove(this.Name);
                    }

                    // The backing field is cleared directly because the setter rejects null.
                    this._actionOwner = null;
                    this.isOnline = false;
                }
            }
        }

        public List<GateAction> ActionLog;
        /// <summary>
        /// Creates the log on first use, raises both service counters on each call, and lists the
        /// bundle in ActionBundles only once.
        /// </summary>
        public void ScheduleAction(string ActionString)
        {
            lock (BelreVelService.ActionLock)
            {
                if (this.ActionLog == null)
                    this.ActionLog = new List<GateAction>();

                this.ActionLog.Add(new GateAction(ActionString));
                BelreVelService.NewActionCount++;
                BelreVelService.ActionsPerSecondCounter++;

                if (!BelreVelService.ActionBundles.Contains(this))
                    BelreVelService.ActionBundles.Add(this);
            }
        }
        /// <summary>
        /// Sends action to bundle's ActionOwner.
        /// Also removes it from the Scheduler.
        /// </summary>
        public void sendAction(GateAction action)
        {
            lock (BelreVelService.ActionLock)
            {
                // Needs a non-null ActionOwner and ActionLog; the action leaves the log only after
                // sending returns.
                this.ActionOwner.sendAction(action.ActionString, this, null);
                this.ActionLog.Remove(action);
            }
        }

        /// <summary>
        /// Builds a plain GatePackage copy for the given connection; the setters used here restamp
        /// it, so TimeStamp is copied last.
        /// </summary>
        public GatePackage ToGatePackage(GateConnection con)
        {
            GatePackage to = new GatePackage();
            to.Data = this.Data;
            to.MD5 = this.MD5;
            to.Name = this.Name;
            to.Namespace = this.Namespace;
            to.Version = this.Version;
            try
            {
                lock (BelreVelService.KnownBundles)
                {
                    // Called before isLocal and isOnline are copied; any exception from it makes
                    // the copy report both as false.
                    BelreVelService.uSetBundleIsLocal(this, con);
                    to.isLocal = this.isLocal;
                    to.isOnline = this.isOnline;
                }
            }
            catch (Exception)
            {
                to.isLocal = false;
                to.isOnline = false;
            }
            to.TimeStamp = this.TimeStamp;

            return to;
        }
    }
}
