using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BelreVel;
using RdtGateLib;
using Xunit;

namespace BelreVel.Tests
{
    /// <summary>
    /// One gate on a free loopback port for all tests (its store is static); each test uses its own namespace.
    /// </summary>
    public class GateFixture : IDisposable
    {
        public BelreVelConfig Config = new BelreVelConfig();
        public BelreVelService Gate;

        public GateFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Config.LocalPort = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            Gate = new BelreVelService(Config);
            Gate.Main();
        }

        public GateClient Client(bool receiveActions)
        {
            GateClient client = new GateClient(Config, GateClient.DefaultProduct, receiveActions);
            Assert.True(client.connect());
            return client;
        }

        public void Dispose()
        {
            Gate.StopNow();
        }
    }

    public class GateTests : IClassFixture<GateFixture>
    {
        GateFixture gate;

        public GateTests(GateFixture gate)
        {
            this.gate = gate;
        }

        static GatePackage Package(string ns, string name, string data)
        {
            GatePackage gp = new GatePackage();
            gp.Namespace = ns;
            gp.Name = name;
            gp.Version = 1;
            gp.Data = Encoding.ASCII.GetBytes(data);
            return gp;
        }

        static void Until(Func<bool> condition, [System.Runtime.CompilerServices.CallerLineNumber] int line = 0)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
                Thread.Sleep(20);
            Assert.True(condition(), "line " + line);
        }

        static string Text(GatePackage gp)
        {
            return gp == null ? null : Encoding.ASCII.GetString(gp.Data);
        }

        [Fact]
        public void PackageReachesSubscriberAndItsNamespaceIsReported()
        {
            GateClient a = gate.Client(false), b = gate.Client(false);
            List<GatePackage> received = new List<GatePackage>();
            List<string> reported = new List<string>();
            b.UpdatePackageCallback = delegate (List<GatePackage> l) { lock (received) received.AddRange(l); };
            b.UpdateNamespaceCallback = delegate (List<string> l) { lock (reported) reported.AddRange(l); };
            b.setNamespace("ROOM");

            a.putPackage(Package("ROOM", "r1", "first room"));

            Until(() => Text(b.getPackage("ROOM", "r1")) == "first room");
            lock (received) Assert.Contains(received, p => p.Name == "r1" && p.Namespace == "ROOM");
            Until(() => b.getNamespaces().Contains("ROOM"));
            Assert.Contains("ROOM", reported);

            // a later subscriber gets the stored package at once, a non-subscriber nothing
            GateClient c = gate.Client(false);
            c.setNamespace("ROOM");
            Until(() => Text(c.getPackage("ROOM", "r1")) == "first room");
            Assert.Null(a.getPackage("ROOM", "other"));
        }

        [Fact]
        public void ActionReachesTheOwnerAndOwnerLossTakesThePackageOffline()
        {
            GateClient agent = gate.Client(true), master = gate.Client(false);
            List<string> actions = new List<string>();
            agent.ActionCallback = delegate (string action, GatePackage gp) { lock (actions) actions.Add(action + "|" + gp.Name); };
            master.setNamespace("SIG01");
            agent.putPackage(Package("SIG01", "PC01", "client data"));
            Until(() => master.getPackage("SIG01", "PC01") != null);
            Assert.True(master.getPackage("SIG01", "PC01").isOnline);

            master.sendAction("WAKE ON LAN", master.getPackage("SIG01", "PC01"));
            Until(() => { lock (actions) return actions.Contains("WAKE ON LAN|PC01"); });

            agent.disconnect();
            Until(() => !master.getPackage("SIG01", "PC01").isOnline);
        }

        [Fact]
        public void AnAgentsPackageIsLocalToAConsoleOnlyOnceTheAgentHasEnded()
        {
            GateClient agent = gate.Client(true), probe = gate.Client(false);
            probe.setNamespace("SIG02");
            agent.putPackage(Package("SIG02", "PC02", "client data"));
            Until(() => probe.getPackage("SIG02", "PC02") != null);

            // a console that starts later gets the live agent's package as not its own and online
            GateClient console = gate.Client(true);
            console.setNamespace("SIG02");
            Until(() => console.getPackage("SIG02", "PC02") != null);
            Assert.False(console.getPackage("SIG02", "PC02").isLocal);
            Assert.True(console.getPackage("SIG02", "PC02").isOnline);

            agent.disconnect();
            Until(() => !probe.getPackage("SIG02", "PC02").isOnline);
            GateClient later = gate.Client(true);
            later.setNamespace("SIG02");
            Until(() => later.getPackage("SIG02", "PC02") != null);
            Assert.True(later.getPackage("SIG02", "PC02").isLocal);
            Assert.False(later.getPackage("SIG02", "PC02").isOnline);
        }

        [Fact]
        public void DeleteReachesSubscribersAndStaleVersionsAreRefused()
        {
            GateClient a = gate.Client(false), b = gate.Client(false);
            List<GatePackage> deleted = new List<GatePackage>();
            b.DeletePackageCallback = delegate (List<GatePackage> l) { lock (deleted) deleted.AddRange(l); };
            b.setNamespace("NOTES");
            a.setNamespace("NOTES");
            a.putPackage(Package("NOTES", "n1", "new"));
            Until(() => Text(b.getPackage("NOTES", "n1")) == "new");

            // older by more than the fuzziness: refused, the sender gets the stored version back
            GatePackage stale = Package("NOTES", "n1", "old");
            stale.TimeStamp -= TimeSpan.FromMinutes(1).Ticks;
            a.putPackage(stale);
            Until(() => Text(a.getPackage("NOTES", "n1")) == "new");
            Assert.Equal("new", Text(b.getPackage("NOTES", "n1")));

            // a quick second change within the fuzziness still counts
            GatePackage newer = Package("NOTES", "n1", "newer");
            a.putPackage(newer);
            Until(() => Text(b.getPackage("NOTES", "n1")) == "newer");

            Assert.True(a.delPackage("n1", "NOTES"));
            Until(() => { lock (deleted) return deleted.Exists(p => p.Name == "n1"); });
            Assert.Null(b.getPackage("NOTES", "n1"));
            Until(() => a.getPackage("NOTES", "n1") == null);
            Assert.False(a.delPackage("n1", "NOTES"));

            // the tombstone refuses a version from before the deletion, and a later subscriber learns of it
            GatePackage echo = Package("NOTES", "n1", "newer");
            echo.TimeStamp = newer.TimeStamp;
            a.putPackage(echo);
            GateClient c = gate.Client(false);
            List<GatePackage> cDeleted = new List<GatePackage>();
            c.DeletePackageCallback = delegate (List<GatePackage> l) { lock (cDeleted) cDeleted.AddRange(l); };
            c.setNamespace("NOTES");
            Until(() => { lock (cDeleted) return cDeleted.Exists(p => p.Name == "n1"); });
            Assert.Null(c.getPackage("NOTES", "n1"));
            Assert.Null(b.getPackage("NOTES", "n1"));

            // a package made after the deletion lives again
            Thread.Sleep(50);
            a.putPackage(Package("NOTES", "n1", "again"));
            Until(() => Text(b.getPackage("NOTES", "n1")) == "again");
        }

        [Fact]
        public void WrittenConfigLinksTheGateToTheUpstreamGate()
        {
            TcpListener upstream = new TcpListener(IPAddress.Loopback, 0);
            upstream.Start();
            BelreVelConfig own = new BelreVelConfig();
            own.LocalPort = gate.Config.LocalPort;
            GateClient master = new GateClient(own, GateClient.DefaultProduct, false);
            List<RdtGateConnectionState> states = new List<RdtGateConnectionState>();
            master.ConnectionCallback = delegate (RdtGateConnectionState s) { lock (states) states.Add(s); };
            Assert.True(master.connect());
            master.setNamespace("LINKED");
            master.Config.RemoteHost = "127.0.0.1";
            master.Config.RemotePort = ((IPEndPoint)upstream.LocalEndpoint).Port.ToString();
            master.writeConfig();
            try
            {
                Until(() => upstream.Pending());
                GateConnection link = new GateConnection(null, delegate { }, false);
                link.Client = upstream.AcceptTcpClient();
                string seen = "";
                Until(() => { string d = ""; link.Read(ref d); seen += d; return seen.Contains("SETNS ") && seen.Contains("\0LINKED\0"); });
                Assert.StartsWith("AUTHFORACTIONS HDGUARD\0\0INIT_REMOTE\0\0", seen);
                Until(() => { lock (states) return states.Contains(RdtGateConnectionState.RemoteConnected); });
            }
            finally
            {
                master.Config.RemoteHost = "";
                master.writeConfig();
                upstream.Stop();
            }
            Until(() => gate.Config.RemoteHost == null);
        }

        [Fact]
        public void PeerClosingInsideADataGramEndsTheReadWithAnError()
        {
            TcpListener peer = new TcpListener(IPAddress.Loopback, 0);
            peer.Start();
            GateConnection con = new GateConnection(null, delegate { }, false);
            con.Client = new TcpClient();
            con.Client.Connect((IPEndPoint)peer.LocalEndpoint);
            using (TcpClient other = peer.AcceptTcpClient())
                other.GetStream().Write(Encoding.ASCII.GetBytes("10\0abc"), 0, 6);
            peer.Stop();
            Until(() => con.Client.Available > 0);
            System.Threading.Tasks.Task<int> read = System.Threading.Tasks.Task.Run(() => { string d = ""; return con.Read(ref d); });
            AggregateException failed = Assert.Throws<AggregateException>(() => read.Wait(5000));
            Assert.IsType<RdtException>(failed.InnerException);
        }

        [Fact]
        public void ClientWithoutGateReportsNoSignalAndRefusesToSend()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            BelreVelConfig nowhere = new BelreVelConfig();
            nowhere.LocalPort = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            GateClient lonely = new GateClient(nowhere, GateClient.DefaultProduct, false);
            Assert.False(lonely.connect());
            Assert.Equal(RdtGateConnectionState.NoSignal, lonely.State);
            lonely.disconnect();
            Assert.Throws<RdtException>(() => lonely.putPackage(Package("X", "y", "z")));
        }
    }
}
