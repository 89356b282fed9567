/*
 * Runs a TCP gate as a Windows service. Main starts a listener plus background threads that accept
 * clients, deliver queued actions and do housekeeping; StopNow sets ShutdownEvent, which every
 * loop polls. Each accepted client, and each per-product upstream link made while RemoteHost is
 * set, gets its own Serve thread that splits received data into packets and dispatches them
 * through handle. PUT and DEL update the shared KnownBundles store, and fanOut forwards the
 * changes to same-product connections that subscribe the namespace and to the upstream link.
 * GateConnections, remoteLinks and ActionBundles are guarded by ActionLock, the store by locking
 * KnownBundles, and each connection's namespace list by locking that connection. In persistent
 * mode the store is loaded at start and saved to a gzip file periodically and at stop.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.ServiceProcess;
using System.Threading;

using RdtGateLib;

#endregion

namespace BelreVel
{
    /// <summary>
    /// The gate: listens on LocalPort, keeps the package store, forwards packages to the
    /// subscribers of their namespace and actions to the connection that owns the package, and
    /// links to an upstream gate when RemoteHost is set.
    /// </summary>
    public class BelreVelService : ServiceBase
    {
        /// <summary>
        /// All connections; the first entry is the gate's own standing entry.
        /// </summary>
        public static List<GateConnection> GateConnections = new List<GateConnection>();
        /// <summary>
        /// Main resets this event, so the service can be started again in the same process after
        /// StopNow has set it.
        /// </summary>
        public static ManualResetEvent ShutdownEvent = new ManualResetEvent(false);
        /// <summary>
        /// In closeConnection this lock is taken inside lock(KnownBundles), so code that needs both
        /// must take them in that order.
        /// </summary>
        public static object ActionLock = new object();
        /// <summary>
        /// SchedulerLoop decrements this once for every action it sends successfully.
        /// </summary>
        public static int NewActionCount = 0;
        /// <summary>
        /// SchedulerLoop zeroes this every 100 rounds, which is about once a second given its 10 ms
        /// wait plus its work time.
        /// </summary>
        public static int ActionsPerSecondCounter = 0;
        /// <summary>
        /// SchedulerLoop walks these bundles and drops each one whose ActionLog is null or empty.
        /// </summary>
        public static List<GateBundle> ActionBundles = new List<GateBundle>();
        /// <summary>
        /// The store is keyed by product, then namespace, then bundle. It is locked around most
        /// reads and writes here.
        /// </summary>
        public static ProductsDictionary KnownBundles = new ProductsDictionary();

        public BelreVelConfig Config;

        TcpListener listener;
        GateConnection gateEntry;
        /// <summary>
        /// Holds one upstream link per product name. Each link is also listed in GateConnections,
        /// and isLink identifies a link by its presence here.
        /// </summary>
        Dictionary<string, GateConnection> remoteLinks = new Dictionary<string, GateConnection>();

        static string ServiceNameOf()
        {
            // Falls back to "BelreVel" when ExecutableName is null. The same name is used to
            // create, delete and control the service.
            return Program.ExecutableName ?? "BelreVel";
        }

        public BelreVelService() : this(null)
        {
        }

        /// <summary>
        /// Config null: the gate's config file is read when it starts.
        /// </summary>
        public BelreVelService(BelreVelConfig Config)
        {
            this.Config = Config;
            this.ServiceName = ServiceNameOf();
        }

        protected override void OnStart(string[] args)
        {
            Main();
        }

        protected override void OnStop()
        {
            StopNow();
        }

        /// <summary>
        /// Starts listener, action scheduler, remote link and memory flush, and returns.
        /// </summary>
        public void Main()
        {
            // A null Config is replaced by the config file, read when the gate starts.
            if (Config == null)
                Config = new BelreVelConfig(true);

            // Without this reset, a restart after StopNow would find the event still set, and
            // every loop would exit at once.
            ShutdownEvent.Reset();
            // The stored bundles are loaded before any client can connect; they are marked
            // offline.
            if (Config.MemoryManagement == GateMemoryManagement.Persistent)
                loadStore();

            // gateEntry is never served. fanOut, sendRemoteStatus and the announcement loops skip
            // it explicitly. int.Parse throws on a non-numeric LocalPort, and Main then fails
            // before the listener starts.
            gateEntry = new GateConnection(new IPEndPoint(IPAddress.Loopback, int.Parse(Config.LocalPort)), delegate { }, false);
            gateEntry.Product = Config.GateName;
            lock (ActionLock)
                GateConnections.Add(gateEntry);

            // With isPrivateProxy the gate accepts only local clients, because it binds to
            // loopback.
            listener = new TcpListener(Config.isPrivateProxy ? IPAddress.Loopback : IPAddress.Any, int.Parse(Config.LocalPort));
            listener.Start();

            startThread(AcceptLoop, "accept");
            startThread(SchedulerLoop, "actions");
            startThread(HousekeepingLoop, "links");
        }

        public void StopNow()
        {
            // The event is set before the listener is stopped. The stop makes AcceptTcpClient
            // throw, and AcceptLoop then breaks out.
            ShutdownEvent.Set();
            try { listener.Stop(); }
            catch (Exception) { }

            // This loop works on a snapshot, because Serve threads remove connections from the
            // list while it runs.
            foreach (GateConnection con in connections())
            {
                try { con.Client = null; }
                catch (Exception) { }
            }
            // In persistent mode the store is saved at stop, in addition to the periodic saves
            // made by HousekeepingLoop.
            if (Config != null && Config.MemoryManagement == GateMemoryManagement.Persistent)
                saveStore();
        }

        static void startThread(ThreadStart start, string name)
        {
            Thread t = new Thread(start);
            // As background threads, the accept, scheduler, housekeeping and per-connection
            // threads do not keep the process alive.
            t.IsBackground = true;
            t.Name = name;
            t.Start();
        }

        static void debug(string text)
        {
            if (Program.DebugMode)
                Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + text);
        }

        static List<GateConnection> connections()
        {
            // The list is copied under the lock so that callers can iterate and send without
            // holding ActionLock.
            lock (ActionLock)
                return new List<GateConnection>(GateConnections);
        }

        #region connections

        void AcceptLoop()
        {
            // WaitOne(0) only polls the event. The blocking happens in AcceptTcpClient.
            while (!ShutdownEvent.WaitOne(0, false))
            {
                TcpClient tc;
                try
                {
                    tc = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    break;
                }
                // Each incoming connection takes the LocalSecurity setting and has encryption
                // enabled before it is registered and before its Serve thread starts.
                GateConnection con = new GateConnection((IPEndPoint)tc.Client.RemoteEndPoint, delegate { }, false, Config.LocalSecurity);
                con.Client = tc;
                con.enableEncryption();
                lock (ActionLock)
                    GateConnections.Add(con);
                debug(string.Format("#{0} connected from {1}", con.ID, con.IpAndPort));
                startThread(delegate { Serve(con); }, "connection " + con.ID);
            }
        }

        /// <summary>
        /// Read loop of one connection (incoming, or the link to the upstream gate).
        /// </summary>
        void Serve(GateConnection con)
        {
            try
            {
                while (!ShutdownEvent.WaitOne(0, false))
                {
                    string data = "";
                    // A zero-length read ends the loop only when peerClosed reports the peer gone;
                    // otherwise the read is retried.
                    if (con.Read(ref data) == 0)
                    {
                        if (GateClient.peerClosed(con))
                            break;
                        continue;
                    }
                    bool goOn = true;
                    // One read can hold several packets; t[0] of each packet is its command line.
                    foreach (string[] t in GateClient.splitPackets(data))
                    {
                        debug(string.Format("#{0} {1}", con.ID, t[0]));
                        // The short-circuit means that once handle returns false, the remaining
                        // packets of that read are not handled, and the loop then exits.
                        goOn = goOn && handle(con, t);
                    }
                    if (!goOn)
                        break;
                }
            }
            catch (Exception e)
            {
                debug(string.Format("#{0} {1}", con.ID, e.Message));
            }
            // closeConnection runs after a normal exit as well as after an exception.
            closeConnection(con);
        }

        void closeConnection(GateConnection con)
        {
            bool wasLink = false;
            lock (ActionLock)
            {
                GateConnections.Remove(con);
                foreach (KeyValuePair<string, GateConnection> kvp in remoteLinks)
                    if (kvp.Value == con)
                    {
                        // The loop breaks right after the removal, so the modified dictionary is
                        // never enumerated again.
                        remoteLinks.Remove(kvp.Key);
                        wasLink = true;
                        break;
                    }
            }
            try { con.Client = null; }
            catch (Exception) { }
            debug(string.Format("#{0} closed", con.ID));

            // Its bundles go to another action handler, or go offline.
            List<GateBundle> changed = new List<GateBundle>();
            // The connection's packages are collected under ActionLock, which is nested inside the
            // KnownBundles lock.
            List<GatePackage> known = new List<GatePackage>();
            lock (KnownBundles)
            {
                lock (ActionLock)
                {
                    foreach (Dictionary<string, GatePackage> ns in con.KnownPackages.Values)
                        known.AddRange(ns.Values);
                }
                foreach (GatePackage gp in known)
                {
                    // Only bundles whose ActionOwner is this connection lose their owner and are
                    // re-announced.
                    GateBundle gb = KnownBundles.findGateBundle(gp, con.Product);
                    if (gb != null && gb.ActionOwner == con)
                    {
                        gb.dropActionOwner();
                        changed.Add(gb);
                    }
                }
            }
            // con is already removed from GateConnections, so the changes go only to the remaining
            // connections of its product.
            fanOut(con, con.Product, changed, true, false);
            // If the closed connection was an upstream link, every local client gets the new
            // status; it is RemoteClosed only when no link remains for any product.
            if (wasLink)
                sendRemoteStatus(null);
        }

        #endregion connections

        #region commands

        /// <summary>
        /// Handles one packet; false closes the connection.
        /// </summary>
        bool handle(GateConnection con, string[] t)
        {
            // The split makes at most 4 parts, so head[3] keeps the rest of the line. "ACTION x y
            // do it" gives head[3] = "do it".
            string[] head = t[0].Split(new char[] { ' ' }, 4);
            switch (head[0])
            {
                case "AUTH":
                case "AUTHFORACTIONS":
                    // The product name is everything after the command word, trimmed, so "AUTH My
                    // App" gives "My App".
                    con.Product = t[0].Substring(head[0].Length).Trim();
                    // isActionHandler is only ever switched on here, never back off.
                    if (head[0] == "AUTHFORACTIONS" && !con.isActionHandler)
                        con.isActionHandler = true;
                    List<string> all = new List<string>();
                    lock (KnownBundles)
                    {
                        if (KnownBundles.ContainsKey(con.Product))
                            all.AddRange(KnownBundles[con.Product].Keys);
                    }
                    // The client is told every namespace the store holds for its product.
                    announceNamespaces(con, all);
                    if (!isLink(con))
                        sendRemoteStatus(con);
                    break;
                case "RENAMEPRODUCT":
                    con.Product = t[0].Substring(head[0].Length).Trim();
                    break;
                case "INIT_REMOTE":
                    // When the config refuses remote gates, INIT_REMOTE closes the connection.
                    if (!Config.acceptRemoteIncoming)
                        return false;
                    con.isRemote = true;
                    break;
                case "SETNS":
                    // A SETNS from the upstream link is passed on to the local non-link clients of
                    // the same product; it is not treated as a subscription.
                    if (isLink(con))
                    {
                        // the upstream gate reports its namespaces
                        List<string> reported = new List<string>(t);
                        reported.RemoveAt(0);
                        foreach (GateConnection c in connections())
                            if (c != con && c != gateEntry && c.Product == con.Product && !isLink(c))
                                announceNamespaces(c, reported);
                        break;
                    }
                    // From a client, the SETNS list replaces its subscriptions. If the old list is
                    // [a,b] and the packet names a and c, the list becomes [a,c]. Only c gets the
                    // stored contents through sendNamespace and is forwarded to the product's
                    // link, and b is dropped silently.
                    List<string> newNs = new List<string>();
                    List<string> nsList = new List<string>();
                    for (int i = 1; i < t.Length; i++)
                    {
                        nsList.Add(t[i]);
                        if (!con.NamespaceList.Contains(t[i]))
                            newNs.Add(t[i]);
                    }
                    // Taking the connection's lock here matches fanOut and announceNamespaces,
                    // which read NamespaceList under the same lock.
                    lock (con)
                        con.NamespaceList = nsList;
                    foreach (string ns in newNs)
                        sendNamespace(con, ns);
                    GateConnection link = linkOf(con.Product);
                    if (link != null && newNs.Count > 0 && !con.isRemote)
                        link.addNamespaces(newNs);
                    break;
                case "DELNS":
                    lock (con)
                    {
                        for (int i = 1; i < t.Length; i++)
                            con.NamespaceList.Remove(t[i]);
                    }
                    break;
                case "PUT":
                case "PUT_ECHOLESS":
                    put(con, GateClient.parsePackages(t), head[0] == "PUT_ECHOLESS");
                    break;
                case "DEL":
                case "DEL_ECHOLESS":
                    del(con, GateClient.parsePackages(t), head[0] == "DEL_ECHOLESS");
                    break;
                case "GET":
                case "HEAD":
                    List<GatePackage> found = new List<GatePackage>();
                    List<GatePackage> gone = new List<GatePackage>();
                    foreach (GatePackage gp in GateClient.parsePackages(t))
                    {
                        // Unknown packages are skipped. Deleted bundles are reported with DEL
                        // whether the command was GET or HEAD.
                        GateBundle gb = KnownBundles.findGateBundle(gp, con.Product);
                        if (gb != null)
                            (gb.deleted ? gone : found).Add(gb.ToGatePackage(con));
                    }
                    if (head[0] == "GET")
                        con.putPackages(found, null);
                    else
                        con.headPackages(found, null);
                    con.delPackages(gone, null);
                    break;
                case "ACTION":
                    // head[3] is the action text; it is empty when the line has no fourth part.
                    string action = head.Length > 3 ? head[3] : "";
                    foreach (GatePackage gp in GateClient.parsePackages(t))
                    {
                        GateBundle gb = KnownBundles.findGateBundle(gp, con.Product);
                        // An action is dropped when its bundle is unknown or deleted, has no
                        // owner, or is owned by the sender itself.
                        if (gb == null || gb.deleted || gb.ActionOwner == null || gb.ActionOwner == con)
                        {
                            debug(string.Format("#{0} action without handler: {1}/{2}", con.ID, gp.Namespace, gp.Name));
                            continue;
                        }
                        // The action is queued on the bundle. SchedulerLoop later sends the
                        // ActionLog entries of the bundles listed in ActionBundles.
                        gb.ScheduleAction(action);
                    }
                    break;
                case "SET_CONFIG":
                    // Remote connections cannot change the configuration.
                    if (!con.isRemote)
                        setConfig(t);
                    break;
                case "HS":
                    con.HighSecurity = true;
                    break;
                case "TERMINATE":
                    // A remote TERMINATE only closes that connection, while a local one stops the
                    // whole gate.
                    if (con.isRemote)
                        return false;
                    StopNow();
                    return false;
                case "DISCONNECT":
                case "RECONNECT":
                    return false;
                // These commands are accepted and ignored. Unknown commands also fall through and
                // keep the connection open.
                case "PUT_REMOTE_STATUS":
                case ".":
                    break;
            }
            return true;
        }

        void put(GateConnection con, List<GatePackage> list, bool echoless)
        {
            List<GateBundle> changed = new List<GateBundle>();
            List<GatePackage> newer = new List<GatePackage>();
            List<string> newNamespaces = new List<string>();
            lock (KnownBundles)
            {
                foreach (GatePackage gp in list)
                {
                    // Each incoming package is wrapped with the sender's product before it is
                    // looked up.
                    GateBundle gb = new GateBundle(gp, con.Product);
                    GateBundle stored = KnownBundles.findGateBundle(gb);
                    bool wasOnline = stored != null && stored.isOnline;
                    // For an outdated version, the stored bundle is sent back to the sender, and
                    // nothing is stored or forwarded.
                    if (stored != null && KnownBundles.isTooOldVersion(gb))
                    {
                        // the sender gets the version the gate holds
                        newer.Add(stored.ToGatePackage(con));
                        continue;
                    }
                    // A bundle counts as new when nothing is stored, the stored one is a
                    // tombstone, or KnownBundles.matches returns false.
                    bool isNew = stored == null || stored.deleted || !KnownBundles.matches(gb);
                    if (isNew)
                    {
                        // A namespace not yet known for the product is collected and, after the
                        // lock is released, announced to the product's clients.
                        if (!KnownBundles.ContainsKey(gb.Product) || !KnownBundles[gb.Product].ContainsKey(gb.Namespace))
                            newNamespaces.Add(gb.Namespace);
                        KnownBundles.addGateBundle(gb);
                        stored = gb;
                    }
                    // An action handler takes over new bundles and bundles without an owner; an
                    // existing owner keeps an unchanged bundle.
                    if (con.isActionHandler && stored.ActionOwner != con && (isNew || stored.ActionOwner == null))
                        stored.ActionOwner = con;
                    // An unchanged existing bundle is forwarded only when its isOnline value
                    // differs from the one read before this step.
                    if (isNew || stored.isOnline != wasOnline)
                        changed.Add(stored);
                }
            }
            // Outdated-version replies are sent after the store lock is released.
            con.putPackages(newer, null);
            if (newNamespaces.Count > 0)
                foreach (GateConnection c in connections())
                    if (c != gateEntry && c.Product == con.Product && !isLink(c))
                        announceNamespaces(c, newNamespaces);
            // With an echoless command, or a remote sender, the change is not sent back to the
            // sender.
            fanOut(con, con.Product, changed, echoless || con.isRemote, false);
        }

        void del(GateConnection con, List<GatePackage> list, bool echoless)
        {
            List<GateBundle> deleted = new List<GateBundle>();
            lock (KnownBundles)
            {
                foreach (GatePackage gp in list)
                {
                    // Unknown and already-deleted bundles are skipped, so a repeated DEL produces
                    // no new tombstones.
                    GateBundle gb = KnownBundles.findGateBundle(gp, con.Product);
                    if (gb != null && !gb.deleted)
                    {
                        KnownBundles.delGateBundle(gb);
                        deleted.Add(gb);
                    }
                }
            }
            fanOut(con, con.Product, deleted, echoless || con.isRemote, true);
        }

        /// <summary>
        /// Sends changed bundles (PUT) or tombstones (DEL) to each connection of the product that
        /// subscribes their namespace; the upstream link gets every change.
        /// </summary>
        void fanOut(GateConnection from, string product, List<GateBundle> bundles, bool skipSender, bool deletion)
        {
            // An empty change list causes no sends at all.
            if (bundles.Count == 0)
                return;
            foreach (GateConnection c in connections())
            {
                // The loop skips gateEntry, disconnected connections, other products and, when
                // skipSender is set, the sender.
                if (c == gateEntry || !c.isConnected || c.Product != product || (c == from && skipSender))
                    continue;
                bool link = isLink(c);
                List<GatePackage> send = new List<GatePackage>();
                lock (c)
                {
                    foreach (GateBundle gb in bundles)
                        if (link ? gb.ActionOwner != c : c.NamespaceList.Contains(gb.Namespace))
                            send.Add(gb.ToGatePackage(c));
                }
                if (send.Count == 0)
                    continue;
                try
                {
                    // The third argument tells the connection whether it is an upstream link. A
                    // failed send is only logged, so the other receivers are still served.
                    if (deletion)
                        c.delPackages(send, null, link);
                    else
                        c.putPackages(send, null, link);
                }
                catch (Exception e)
                {
                    debug(string.Format("#{0} {1}", c.ID, e.Message));
                }
            }
        }

        /// <summary>
        /// Sends the stored packages and tombstones of a namespace just subscribed.
        /// </summary>
        void sendNamespace(GateConnection con, string ns)
        {
            List<GatePackage> puts = new List<GatePackage>();
            List<GatePackage> dels = new List<GatePackage>();
            lock (KnownBundles)
            {
                // For an unknown product or namespace, empty lists are sent.
                if (KnownBundles.ContainsKey(con.Product) && KnownBundles[con.Product].ContainsKey(ns))
                {
                    puts = KnownBundles[con.Product][ns].ToPackageList(con);
                    dels = KnownBundles[con.Product][ns].ToDeletionsList(con);
                }
            }
            con.putPackages(puts, null);
            con.delPackages(dels, null);
        }

        /// <summary>
        /// Reports namespaces to a client (SETNS from the gate); its own subscriptions stay.
        /// </summary>
        static void announceNamespaces(GateConnection con, List<string> namespaces)
        {
            if (namespaces.Count == 0)
                return;
            lock (con)
            {
                // The current subscriptions are saved and put back after setNamespaces, so an
                // announcement never changes what the client subscribes.
                List<string> subscriptions = con.NamespaceList;
                try
                {
                    con.setNamespaces(new List<string>(namespaces), null);
                }
                catch (Exception) { }
                con.NamespaceList = subscriptions;
            }
        }

        /// <summary>
        /// A bundle is local to a receiver unless it goes to a gate link or another live connection
        /// owns it (an agent's own package, or one that came over a gate link).
        /// </summary>
        public static void uSetBundleIsLocal(GateBundle Bundle, GateConnection con)
        {
            // For example, con null and ActionOwner null make the bundle local. A remote con makes
            // it non-local whatever the owner. A disconnected owner makes it local again.
            Bundle.isLocal = !(con != null && con.isRemote)
                && (Bundle.ActionOwner == null || Bundle.ActionOwner == con || !Bundle.ActionOwner.isConnected);
        }

        void setConfig(string[] t)
        {
            for (int i = 1; i < t.Length; i++)
            {
                // Each entry is "key=value", split at the first '=', so a value may itself contain
                // '='. Entries without '=' are skipped.
                int eq = t[i].IndexOf('=');
                if (eq < 0)
                    continue;
                string key = t[i].Substring(0, eq);
                string value = t[i].Substring(eq + 1);
                // An empty value keeps the old GateName, LocalPort and RemotePort, but sets
                // LocalSecurity, RemoteHost and RemoteSecurity to null. "RemoteHost=" therefore
                // stops new links.
                string text = value.Length == 0 ? null : value;
                switch (key)
                {
                    // bool.Parse and int.Parse throw on bad values. The exception reaches Serve's
                    // catch, which closes the connection before the config is saved.
                    case "acceptRemoteIncoming": Config.acceptRemoteIncoming = bool.Parse(value); break;
                    case "GateName": if (text != null) Config.GateName = text; break;
                    case "isPrivateProxy": Config.isPrivateProxy = bool.Parse(value); break;
                    case "LocalPort": if (text != null) Config.LocalPort = text; break;
                    case "LocalSecurity": Config.LocalSecurity = text; break;
                    // The flush interval is clamped to at least 1 second.
                    case "MemoryFlushInterval": Config.MemoryFlushInterval = Math.Max(1, int.Parse(value)); break;
                    // The integer is cast to the enum without a range check.
                    case "MemoryManagement": Config.MemoryManagement = (GateMemoryManagement)int.Parse(value); break;
                    case "RemoteHost": Config.RemoteHost = text; break;
                    case "RemotePort": if (text != null) Config.RemotePort = text; break;
                    case "RemoteSecurity": Config.RemoteSecurity = text; break;
                }
            }
            try
            {
                // A failed save is only logged, and the new values stay in effect in memory.
                Config.save();
            }
            catch (Exception e)
            {
                debug(e.Message);
            }
            // links are made again with the new settings
            List<GateConnection> links;
            lock (ActionLock)
                links = new List<GateConnection>(remoteLinks.Values);
            // The links are dropped so that HousekeepingLoop builds them again with the new
            // RemoteHost, RemotePort and RemoteSecurity. The listener keeps its port.
            foreach (GateConnection link in links)
            {
                try { link.Client = null; }
                catch (Exception) { }
            }
        }

        #endregion commands

        #region actions, links, memory

        void SchedulerLoop()
        {
            int rounds = 0;
            // The wait polls the shutdown event every 10 ms while also pacing the loop.
            while (!ShutdownEvent.WaitOne(10, false))
            {
                lock (ActionLock)
                {
                    foreach (GateBundle gb in ActionBundles.ToArray())
                    {
                        // Actions are held until the bundle's owner is connected.
                        if (gb.ActionLog != null && gb.ActionOwner != null && gb.ActionOwner.isConnected)
                        {
                            foreach (GateAction action in gb.ActionLog.ToArray())
                            {
                                try
                                {
                                    gb.sendAction(action);
                                    NewActionCount--;
                                }
                                catch (Exception e)
                                {
                                    debug(e.Message);
                                    // After the first failed send, the rest of this bundle's
                                    // actions wait for a later round.
                                    break;
                                }
                            }
                        }
                        // A bundle stays listed until its ActionLog is null or empty.
                        if (gb.ActionLog == null || gb.ActionLog.Count == 0)
                            ActionBundles.Remove(gb);
                    }
                    if (++rounds % 100 == 0)
                        ActionsPerSecondCounter = 0;
                }
            }
        }

        /// <summary>
        /// Every 2 s: links each product of the local clients to the upstream gate; saves the
        /// store every MemoryFlushInterval seconds in persistent mode.
        /// </summary>
        void HousekeepingLoop()
        {
            DateTime lastFlush = DateTime.Now;
            while (!ShutdownEvent.WaitOne(2000, false))
            {
                if (!string.IsNullOrEmpty(Config.RemoteHost))
                {
                    // Each round, every product of a local non-remote client that has a name but
                    // no link gets a link attempt. A failed attempt is simply retried 2 s later.
                    foreach (GateConnection c in connections())
                        if (c != gateEntry && !c.isRemote && c.Product != "" && linkOf(c.Product) == null)
                            makeLink(c.Product);
                }
                // The store is saved once at least MemoryFlushInterval seconds have passed; with a
                // 2 s loop and an interval of 5, that is every 6 s.
                if (Config.MemoryManagement == GateMemoryManagement.Persistent
                    && DateTime.Now - lastFlush >= TimeSpan.FromSeconds(Config.MemoryFlushInterval))
                {
                    saveStore();
                    lastFlush = DateTime.Now;
                }
            }
        }

        GateConnection linkOf(string product)
        {
            lock (ActionLock)
            {
                GateConnection link;
                return remoteLinks.TryGetValue(product, out link) ? link : null;
            }
        }

        bool isLink(GateConnection con)
        {
            lock (ActionLock)
                return remoteLinks.ContainsValue(con);
        }

        void makeLink(string product)
        {
            GateConnection link;
            try
            {
                // Only the first resolved address is used. An empty result throws, and the catch
                // below abandons the attempt.
                IPAddress[] addresses = Dns.GetHostAddresses(Config.RemoteHost);
                link = new GateConnection(new IPEndPoint(addresses[0], int.Parse(Config.RemotePort)), delegate { }, product, true, Config.RemoteSecurity);
                link.Product = product;
                // The link connects and identifies itself as remote before it is registered.
                link.initRemote();
                link.isRemote = true;
            }
            catch (Exception e)
            {
                debug("upstream gate: " + e.Message);
                return;
            }
            lock (ActionLock)
            {
                // The link is registered before its Serve thread starts, so isLink is already true
                // for the first packets it reads.
                remoteLinks[product] = link;
                GateConnections.Add(link);
            }
            debug(string.Format("#{0} linked to {1} for {2}", link.ID, link.IpAndPort, product));

            // subscribe what the local clients subscribe, and hand up the local bundles
            List<string> namespaces = new List<string>();
            List<GateBundle> local = new List<GateBundle>();
            // The link subscribes to the union of the namespaces that the product's connections
            // subscribe.
            foreach (GateConnection c in connections())
                if (c != link && c.Product == product)
                    lock (c)
                        foreach (string ns in c.NamespaceList)
                            if (!namespaces.Contains(ns))
                                namespaces.Add(ns);
            lock (KnownBundles)
            {
                if (KnownBundles.ContainsKey(product))
                    foreach (BundleDictionary bd in KnownBundles[product].Values)
                        foreach (GateBundle gb in bd.Values)
                            if (!gb.deleted)
                                local.Add(gb);
            }
            startThread(delegate { Serve(link); }, "link " + product);
            if (namespaces.Count > 0)
                link.setNamespaces(namespaces, null);
            // With from null, fanOut sends every live bundle of the product to the new link, and
            // also resends matching bundles to the product's subscribing clients.
            fanOut(null, product, local, false, false);
            sendRemoteStatus(null);
        }

        /// <summary>
        /// Tells one local client (or all, con null) whether an upstream link stands.
        /// </summary>
        void sendRemoteStatus(GateConnection con)
        {
            // A call for one client does nothing without RemoteHost, but a broadcast (con null)
            // always runs.
            if (string.IsNullOrEmpty(Config.RemoteHost) && con != null)
                return;
            RdtGateConnectionState state;
            lock (ActionLock)
                state = remoteLinks.Count > 0 ? RdtGateConnectionState.RemoteEstablished : RdtGateConnectionState.RemoteClosed;
            foreach (GateConnection c in con != null ? new List<GateConnection> { con } : connections())
            {
                if (c == gateEntry || c.isRemote || !c.isConnected)
                    continue;
                try { c.putRemoteStatus(state, null); }
                catch (Exception) { }
            }
        }

        static string storePath()
        {
            // The file lives under CommonApplicationData in HdgProxy\proxy_memory.bin. A missing
            // folder makes saveStore fail, and the failure is only logged.
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + @"\HdgProxy\" + "proxy_memory.bin";
        }

        /// <summary>
        /// Persistent memory: product, deleted flag and package of every bundle, gzip-compressed.
        /// </summary>
        static void saveStore()
        {
            try
            {
                // FileMode.Create truncates the file. Each record holds a product string, a
                // deleted flag and the serialized package string.
                using (FileStream fs = new FileStream(storePath(), FileMode.Create, FileAccess.Write))
                using (BinaryWriter w = new BinaryWriter(new GZipStream(fs, CompressionMode.Compress)))
                {
                    // KnownBundles stays locked while the whole store is written, so PUT and DEL
                    // handling waits for the save.
                    lock (KnownBundles)
                    {
                        foreach (NamespaceDictionary nd in KnownBundles.Values)
                            foreach (BundleDictionary bd in nd.Values)
                                foreach (GateBundle gb in bd.Values)
                                {
                                    w.Write(gb.Product);
                                    w.Write(gb.deleted);
                                    w.Write(gb.serialize());
                                }
                    }
                }
            }
            catch (Exception e)
            {
                debug("Couldn't save memory: " + e.Message);
            }
        }

        static void loadStore()
        {
            if (!File.Exists(storePath()))
                return;
            try
            {
                using (FileStream fs = new FileStream(storePath(), FileMode.Open, FileAccess.Read))
                using (BinaryReader r = new BinaryReader(new GZipStream(fs, CompressionMode.Decompress)))
                {
                    while (true)
                    {
                        string product;
                        // The end of the file is detected when no next product string can be read.
                        // Any other error is caught outside, and the bundles loaded so far are
                        // kept.
                        try { product = r.ReadString(); }
                        catch (EndOfStreamException) { break; }
                        bool deleted = r.ReadBoolean();
                        GatePackage gp = GatePackage.deserialize(r.ReadString());
                        // Records whose package cannot be deserialized are skipped.
                        if (gp == null)
                            continue;
                        GateBundle gb = new GateBundle(gp, product);
                        gb.deleted = deleted;
                        // Loaded bundles start offline until a client puts them again.
                        gb.isOnline = false;
                        // The store is filled without its lock, which holds because Main calls
                        // this before any thread starts.
                        KnownBundles.addGateBundle(gb);
                    }
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("Couldn't load memory: " + e.Message);
            }
        }

        #endregion actions, links, memory

        #region service control manager

        static bool sc(string arguments)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo("sc.exe", arguments);
                psi.UseShellExecute = false;
                psi.CreateNoWindow = true;
                using (Process p = Process.Start(psi))
                {
                    p.WaitForExit();
                    // Only exit code 0 counts as success. A failure to launch sc.exe also returns
                    // false.
                    return p.ExitCode == 0;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public static bool GateService_install(string ApplicationDirectory)
        {
            // The escaped quotes keep a path with spaces intact inside the binPath value.
            // ApplicationDirectory is joined directly, so it needs a trailing separator:
            // "C:\Gate\" with "gate.exe" gives \"C:\Gate\gate.exe\" /service.
            string binPath = "\\\"" + ApplicationDirectory + Program.ExecutableFileName + "\\\" /service";
            // sc.exe expects a space after each "=", as in "binPath= " and "start= auto".
            return sc(string.Format("create {0} binPath= \"{1}\" start= auto DisplayName= \"{0}\"", ServiceNameOf(), binPath));
        }

        public static bool GateService_uninstall()
        {
            return sc("delete " + ServiceNameOf());
        }

        public static bool GateService_start()
        {
            return control(true);
        }

        public static bool GateService_stop()
        {
            return control(false);
        }

        static bool control(bool start)
        {
            try
            {
                using (ServiceController controller = new ServiceController(ServiceNameOf()))
                {
                    // The service is started or stopped only when it is not already in the target
                    // state. WaitForStatus throws after 30 s without reaching that state, and the
                    // catch then returns false.
                    if (start && controller.Status != ServiceControllerStatus.Running)
                        controller.Start();
                    else if (!start && controller.Status != ServiceControllerStatus.Stopped)
                        controller.Stop();
                    controller.WaitForStatus(start ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                    return true;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        #endregion service control manager
    }
}
