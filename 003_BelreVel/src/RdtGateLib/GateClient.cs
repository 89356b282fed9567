/*
 * Keeps a local link to the gate on a background worker thread and mirrors what the gate sends.
 * Run() opens a GateConnection to the loopback port from Config and re-sends the subscribed
 * namespaces. It then publishes the connection and reads data grams, which handle() splits and
 * dispatches, until the peer closes or stopping is set; after a delay it tries again. connect()
 * starts that thread and waits for its first attempt. The put, delete, action and config calls go
 * through current(), which throws RdtException while no connection is published. The lock on sync
 * guards worker, connection and subscribed, while packages and gateNamespaces are locked on
 * themselves.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using BelreVel;

namespace RdtGateLib
{
    public delegate void GatePackageDelegate(List<GatePackage> packages);
    public delegate void GateNamespaceDelegate(List<string> namespaces);
    public delegate void GateConnectionDelegate(RdtGateConnectionState state);
    public delegate void GateActionDelegate(string ActionString, GatePackage package);

    /// <summary>
    /// Client of the local RdtGate (127.0.0.1, LocalPort and LocalSecurity of the gate's config).
    /// Keeps a cache of the packages of the subscribed namespaces, raises the callbacks from its
    /// read loop, reconnects when the link drops and reports the connection state.
    /// </summary>
    public class GateClient
    {
        /// <summary>
        /// Product the gate files the packages under; every peer that shares packages uses the same.
        /// </summary>
        public const string DefaultProduct = "HDGUARD";

        /// <summary>
        /// Config, Product and receiveActions are read again on every connection attempt in Run(),
        /// so changes apply from the next reconnect.
        /// </summary>
        public BelreVelConfig Config;
        public string Product;
        public bool receiveActions;
        /// <summary>
        /// True from a connect until the first data gram from the gate has been handled.
        /// </summary>
        public bool duringInit;
        /// <summary>
        /// Written by setState() from the worker thread and from disconnect(); connect() returns
        /// based on its value after the wait.
        /// </summary>
        public RdtGateConnectionState State = RdtGateConnectionState.Closed;

        /// <summary>
        /// All callbacks are invoked through raise(), mostly on the worker thread, so a handler
        /// runs while no further data gram is being read.
        /// </summary>
        public GatePackageDelegate UpdatePackageCallback;
        public GatePackageDelegate DeletePackageCallback;
        public GateNamespaceDelegate UpdateNamespaceCallback;
        public GateNamespaceDelegate DeleteNamespaceCallback;
        public GateConnectionDelegate ConnectionCallback;
        public GateActionDelegate ActionCallback;

        /// <summary>
        /// Milliseconds slept after a failed attempt and after a lost link before connecting again.
        /// </summary>
        public int ReconnectDelay = 2000;

        /// <summary>
        /// Published under sync only after the namespaces have been sent; null while unconnected,
        /// which makes current() throw.
        /// </summary>
        GateConnection connection;
        Thread worker;
        volatile bool stopping;
        object sync = new object();
        /// <summary>
        /// Set after each attempt, whether it succeeded or failed, so connect() stops waiting once
        /// the outcome of the first attempt is known.
        /// </summary>
        AutoResetEvent attempted = new AutoResetEvent(false);
        /// <summary>
        /// The whole list is sent to each new connection, so subscriptions survive reconnects.
        /// </summary>
        List<string> subscribed = new List<string>();
        List<string> gateNamespaces = new List<string>();
        /// <summary>
        /// Namespace to package name to package, fed by local put/del calls and by PUT/DEL packets
        /// from the gate.
        /// </summary>
        Dictionary<string, Dictionary<string, GatePackage>> packages = new Dictionary<string, Dictionary<string, GatePackage>>();

        /// <summary>
        /// Reads the gate's config (read-only) and uses the default product; call connect() to start.
        /// </summary>
        public GateClient() : this(new BelreVelConfig(false), DefaultProduct, false)
        {
        }

        public GateClient(BelreVelConfig Config, string Product, bool receiveActions)
        {
            this.Config = Config;
            this.Product = Product;
            this.receiveActions = receiveActions;
        }

        /// <summary>
        /// Starts the connection (once; later calls only report). Returns whether the gate is connected.
        /// </summary>
        public bool connect()
        {
            bool started = false;
            lock (sync)
            {
                // A second call while the worker is alive starts nothing and does not wait; it
                // only reports the current State.
                if (worker == null || !worker.IsAlive)
                {
                    stopping = false;
                    // Clears any signal left from an earlier worker so the wait below ends on this
                    // worker's attempt.
                    attempted.Reset();
                    worker = new Thread(Run);
                    worker.IsBackground = true;
                    worker.Name = "GateClient";
                    worker.Start();
                    started = true;
                }
            }
            if (started)
                attempted.WaitOne(10000, false);
            return State == RdtGateConnectionState.Connected;
        }

        /// <summary>
        /// Sends DISCONNECT, closes the link and stops reconnecting.
        /// </summary>
        public void disconnect()
        {
            // Set before taking the lock, so a Run() that has just opened a connection sees it
            // under sync and closes that connection instead of publishing it.
            stopping = true;
            lock (sync)
            {
                if (connection != null)
                {
                    // Errors while sending DISCONNECT are swallowed so the state still reaches
                    // Closed.
                    try { connection.disconnect(); }
                    catch (Exception) { }
                    connection = null;
                }
            }
            setState(RdtGateConnectionState.Closed);
        }

        public GatePackage getPackage(string Namespace, string Name)
        {
            lock (packages)
            {
                Dictionary<string, GatePackage> ns;
                GatePackage gp;
                // A null namespace or name yields null instead of the exception Dictionary would
                // throw on a null key.
                if (Namespace != null && Name != null && packages.TryGetValue(Namespace, out ns) && ns.TryGetValue(Name, out gp))
                    return gp;
            }
            return null;
        }

        public void putPackage(GatePackage Package)
        {
            putPackages(new List<GatePackage> { Package });
        }

        public void putPackages(List<GatePackage> PackageList)
        {
            // The cache is updated before sending; when current() then throws because there is no
            // connection, the packages stay cached.
            lock (packages)
            {
                foreach (GatePackage gp in PackageList)
                    cache(gp);
            }
            current().putPackages(PackageList, null);
        }

        public bool delPackage(GatePackage Package)
        {
            lock (packages)
            {
                if (packages.ContainsKey(Package.Namespace))
                    packages[Package.Namespace].Remove(Package.Name);
            }
            current().delPackages(new List<GatePackage> { Package }, null);
            return true;
        }

        /// <summary>
        /// Deletes a known package; the name comes first. Returns false when the package is unknown.
        /// </summary>
        public bool delPackage(string Name, string Namespace)
        {
            // getPackage takes the namespace first, so the arguments are swapped here.
            GatePackage gp = getPackage(Namespace, Name);
            if (gp == null)
                return false;
            return delPackage(gp);
        }

        public void sendAction(string ActionString, GatePackage Package)
        {
            current().sendAction(ActionString, Package, null);
        }

        /// <summary>
        /// The namespaces the gate reports for this product.
        /// </summary>
        public List<string> getNamespaces()
        {
            // Returns a copy, so callers can iterate while the read loop changes the list.
            lock (gateNamespaces)
                return new List<string>(gateNamespaces);
        }

        /// <summary>
        /// Subscribes one more namespace; kept over reconnects.
        /// </summary>
        public void setNamespace(string Namespace)
        {
            lock (sync)
            {
                if (subscribed.Contains(Namespace))
                    return;
                subscribed.Add(Namespace);
                // When connected, only the new namespace is added on the live link; otherwise it
                // is sent with the full list when Run() next connects.
                if (connection != null)
                    connection.addNamespaces(new List<string> { Namespace });
            }
        }

        /// <summary>
        /// Sends Config to the gate (SET_CONFIG); the gate stores it and relinks.
        /// </summary>
        public void writeConfig()
        {
            current().setConfig(Config, null);
        }

        GateConnection current()
        {
            // The field is read once into a local, so a concurrent reset to null cannot hit
            // between the check and the use.
            GateConnection con = connection;
            if (con == null)
                throw new RdtException("GateClient not connected to RdtGate.");
            return con;
        }

        void cache(GatePackage gp)
        {
            // Callers hold the lock on packages; a later package with the same namespace and name
            // replaces the earlier one.
            if (!packages.ContainsKey(gp.Namespace))
                packages.Add(gp.Namespace, new Dictionary<string, GatePackage>());
            packages[gp.Namespace][gp.Name] = gp;
        }

        void setState(RdtGateConnectionState state)
        {
            State = state;
            // The callback gets the value passed in, not a fresh read of State.
            raise(delegate { if (ConnectionCallback != null) ConnectionCallback(state); });
        }

        /// <summary>
        /// A throwing handler is printed to stderr and swallowed; otherwise it would escape the
        /// read loop and be taken as a lost link.
        /// </summary>
        static void raise(ThreadStart callback)
        {
            try
            {
                callback();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("GateClient callback failed: " + e);
            }
        }

        void Run()
        {
            while (!stopping)
            {
                setState(RdtGateConnectionState.Connecting);
                GateConnection con;
                try
                {
                    // A LocalPort that does not parse throws FormatException, which lands in the
                    // general catch and gives the Error state.
                    con = new GateConnection(new IPEndPoint(IPAddress.Loopback, int.Parse(Config.LocalPort)), delegate { }, Product, receiveActions, Config.LocalSecurity);
                }
                catch (SocketException)
                {
                    // A SocketException, such as a refused connect, gives NoSignal; any other
                    // failure gives Error. Both release connect() and retry after ReconnectDelay.
                    setState(RdtGateConnectionState.NoSignal);
                    attempted.Set();
                    Thread.Sleep(ReconnectDelay);
                    continue;
                }
                catch (Exception)
                {
                    setState(RdtGateConnectionState.Error);
                    attempted.Set();
                    Thread.Sleep(ReconnectDelay);
                    continue;
                }

                lock (sync)
                {
                    // disconnect() was called while this connection was being opened.
                    if (stopping)
                    {
                        con.disconnect();
                        break;
                    }
                    duringInit = true;
                    // Sent before the connection is published and under the same lock as
                    // setNamespace(), so each namespace reaches the gate exactly once: either in
                    // this list or through addNamespaces.
                    if (subscribed.Count > 0)
                        con.setNamespaces(new List<string>(subscribed), null);
                    connection = con;
                }
                setState(RdtGateConnectionState.Connected);
                attempted.Set();

                try
                {
                    while (!stopping)
                    {
                        string data = "";
                        // On a zero return, the loop ends if peerClosed() reports the socket
                        // closed and otherwise reads again.
                        if (con.Read(ref data) == 0)
                        {
                            if (peerClosed(con))
                                break;
                            continue;
                        }
                        // Exceptions from handle() itself, not from its callbacks (e.g. a bad
                        // number in PUT_REMOTE_STATUS), leave the loop through the catch below and
                        // lead to a reconnect.
                        handle(data);
                        duringInit = false;
                    }
                }
                catch (Exception)
                {
                }

                lock (sync)
                {
                    // The field is cleared only if it still holds this connection; disconnect()
                    // may already have cleared it.
                    if (connection == con)
                        connection = null;
                }
                if (stopping)
                    break;
                try { con.Client = null; }
                catch (Exception) { }
                // The loop then sleeps and starts over with Connecting.
                setState(RdtGateConnectionState.Lost);
                Thread.Sleep(ReconnectDelay);
            }
        }

        void handle(string data)
        {
            foreach (string[] t in splitPackets(data))
            {
                // The first token is the command header, split into at most four space-separated
                // parts; the remaining tokens are the payload.
                string[] head = t[0].Split(new char[] { ' ' }, 4);
                List<GatePackage> list;
                switch (head[0])
                {
                    case "PUT":
                    case "PUT_ECHOLESS":
                        list = parsePackages(t);
                        lock (packages)
                        {
                            foreach (GatePackage gp in list)
                                cache(gp);
                        }
                        // Only packages that deserialized are passed on; tokens that gave null are
                        // dropped.
                        raise(delegate { if (UpdatePackageCallback != null) UpdatePackageCallback(list); });
                        break;
                    case "DEL":
                    case "DEL_ECHOLESS":
                        list = parsePackages(t);
                        lock (packages)
                        {
                            foreach (GatePackage gp in list)
                                if (packages.ContainsKey(gp.Namespace))
                                    packages[gp.Namespace].Remove(gp.Name);
                        }
                        raise(delegate { if (DeletePackageCallback != null) DeletePackageCallback(list); });
                        break;
                    // Only namespaces not yet known are added, and the callback gets just those;
                    // if none are new, it is not raised.
                    case "SETNS":
                        List<string> added = new List<string>();
                        lock (gateNamespaces)
                        {
                            for (int i = 1; i < t.Length; i++)
                                if (!gateNamespaces.Contains(t[i]))
                                {
                                    gateNamespaces.Add(t[i]);
                                    added.Add(t[i]);
                                }
                        }
                        if (added.Count > 0)
                            raise(delegate { if (UpdateNamespaceCallback != null) UpdateNamespaceCallback(added); });
                        break;
                    case "DELNS":
                        List<string> removed = new List<string>();
                        lock (gateNamespaces)
                        {
                            for (int i = 1; i < t.Length; i++)
                                if (gateNamespaces.Remove(t[i]))
                                    removed.Add(t[i]);
                        }
                        if (removed.Count > 0)
                            raise(delegate { if (DeleteNamespaceCallback != null) DeleteNamespaceCallback(removed); });
                        break;
                    case "ACTION":
                        // Because the split limit is 4, the action keeps its spaces: "ACTION a b
                        // do it now" gives "do it now", while a three-part header gives "".
                        string action = head.Length > 3 ? head[3] : "";
                        // The action callback is raised once per package, each time with the same
                        // action string.
                        foreach (GatePackage gp in parsePackages(t))
                            raise(delegate { if (ActionCallback != null) ActionCallback(action, gp); });
                        break;
                    case "PUT_REMOTE_STATUS":
                        // The number in head[1] is cast to a connection state and reported through
                        // ConnectionCallback without changing State.
                        RdtGateConnectionState remote = (RdtGateConnectionState)int.Parse(head[1]);
                        raise(delegate { if (ConnectionCallback != null) ConnectionCallback(remote); });
                        break;
                }
            }
        }

        /// <summary>
        /// Splits a data gram into packets (ending in an empty token) of tokens (each ending in \0).
        /// </summary>
        internal static List<string[]> splitPackets(string data)
        {
            List<string[]> result = new List<string[]>();
            // For example, "PUT\0a\0b\0\0DEL\0c\0\0" splits into "PUT\0a\0b" and "DEL\0c", because
            // the trailing empty entry is removed; these become ["PUT","a","b"] and ["DEL","c"].
            foreach (string packet in data.Split(new string[] { "\0\0" }, StringSplitOptions.RemoveEmptyEntries))
                result.Add(packet.Split('\0'));
            return result;
        }

        internal static List<GatePackage> parsePackages(string[] tokens)
        {
            List<GatePackage> list = new List<GatePackage>();
            // Index 0 is the header and is skipped.
            for (int i = 1; i < tokens.Length; i++)
            {
                GatePackage gp = GatePackage.deserialize(tokens[i]);
                if (gp != null)
                    list.Add(gp);
            }
            return list;
        }

        /// <summary>
        /// Read() notices no closed peer: the socket reads as ready with nothing to read.
        /// </summary>
        internal static bool peerClosed(GateConnection con)
        {
            try
            {
                Socket s = con.Client.Client;
                // A socket that reads as ready with zero bytes available counts as closed; any
                // exception, such as from a null client, also counts as closed.
                return s.Poll(0, SelectMode.SelectRead) && s.Available == 0;
            }
            catch (Exception)
            {
                return true;
            }
        }
    }
}
