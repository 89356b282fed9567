/*
 * The first test runs the real main window on an STA thread before any gate exists. It checks that
 * the gate status tooltip goes from lost to established once a gate starts on a free loopback
 * port. It then publishes one client package through a plain gate client and checks that the
 * client appears in the tree and the signature's list, and that closing the window writes the
 * options file. The second test scans the program's sources for every literal translated text key
 * and asserts that each one resolves.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using BelreVel;
using HDMShare;
using RdtGateLib;
using Xunit;

namespace HDMaster.Tests
{
    public class MainWindowTests
    {
        static T Field<T>(object inObject, string inName)
        {
            // Only private instance fields are found; a public or static field name would throw.
            return (T)inObject.GetType().GetField(inName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(inObject);
        }

        static void Until(Func<bool> inCondition, string inWhat)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!inCondition() && DateTime.Now < end)
                Thread.Sleep(100);
            Assert.True(inCondition(), inWhat);
        }

        static string Text(string inKey)
        {
            return HDMasterMainForm.TranslatedResources.GetString(inKey);
        }

        /// <summary>A client PC's own package as the agent publishes it (trial licence).</summary>
        static GatePackage ClientPackage(string inName)
        {
            // Builds the fixed-layout client record and fills its string fields to fixed widths of
            // 50, 17 and 20. The package uses the signature as namespace and the URL-encoded PC
            // name as package name.
            var data = new tClientData9005 { Version = 12001000, HDGUARDStatus = 1, productState = 1, Online = 1 };
            AllShared.InsertStringWithFixedLength(out data.Name, inName, 50);
            AllShared.InsertStringWithFixedLength(out data.Mac, "00:11:22:33:44:55", 17);
            AllShared.InsertStringWithFixedLength(out data.SerialNumber, "HDGUARDTrial", 20);
            return new GatePackage { Version = 1, Namespace = "HDGUARDTrial", Name = HttpUtility.UrlEncode(inName), Data = HDMComDll.StructureToByteArray(data) };
        }

        [Fact]
        public void StartsReportsTheGateShowsItsClientsAndSavesOptionsOnClose()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            HDMComDll.GetInstance(false).theGateClient.Config.LocalPort = port;
            // Named as Options names it (the test host's folder, the backslash kept without MONO_IOMAP).
            string optionsFile = Application.StartupPath + "\\HDGUARD.masterOptions.xml";
            // Deleted first, so that the final Exists check proves the file was written when the
            // window closed.
            File.Delete(optionsFile);

            HDMasterMainForm form = null;
            // The program opens one main window per process; an earlier test's closed window has set the shutdown event.
            HDMasterMainForm.MasterShutdownEvent.Reset();
            var ui = new Thread(() => { form = Program.CreateMainForm(); Application.Run(form); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Func<Func<object>, object> on = f => form.Invoke(f);
            // Reads the gate state as the tooltip text of the local status picture, compared with
            // the translated texts.
            Func<string> gateState = () => (string)on(() => Field<ToolTip>(form, "toolTip_local").GetToolTip(Field<PictureBox>(form, "pictureBox_local")));

            Until(() => form != null && form.IsHandleCreated && (bool)on(() => Field<bool>(form, "isShown")), "window shown");
            // No gate is running yet, so the window must report the connection as lost.
            Until(() => gateState() == Text("RDTGateLostText"), "no gate: not connected");

            var gate = new BelreVelService(new BelreVelConfig { LocalPort = port });
            gate.Main();
            try
            {
                Until(() => gateState() == Text("RDTGateEstablishedText"), "gate running: connected");

                // A separate gate client publishes the record just as an agent would.
                var agent = new GateClient(new BelreVelConfig { LocalPort = port }, GateClient.DefaultProduct, true);
                Assert.True(agent.connect());
                agent.putPackage(ClientPackage("PC-TEST01"));
                Until(() => (bool)on(() => form.hdmTreeView1.GetClientNode("PC-TEST01") != null), "client in the tree");
                // Selecting the signature node fills listView1 with that signature's clients,
                // keyed by PC name.
                on(() => form.hdmTreeView1.SelectedNode = form.hdmTreeView1.GetSignatureNode("HDGUARDTrial"));
                Assert.NotNull(on(() => Field<ListView>(form, "listView1").Items["PC-TEST01"]));

                form.Invoke(new Action(form.Close));
                // Join succeeding shows that closing ended the window's message loop and its
                // thread.
                Assert.True(ui.Join(20000), "window closed");
                agent.disconnect();
            }
            finally
            {
                gate.StopNow();
            }
            Assert.True(File.Exists(optionsFile), "options written on close");
            File.Delete(optionsFile);
        }

        [Fact]
        public void EveryTranslatedTextTheWindowsReadExists()
        {
            ResourceManager texts = Program.TranslatedTexts();
            // Walks five folders up from the test assembly to reach the program's source folder.
            string src = Path.Combine(Path.GetDirectoryName(typeof(MainWindowTests).Assembly.Location), "..", "..", "..", "..", "..", "005_HDMaster", "src");
            // Only keys written as string literals in GetString calls are matched; keys built at
            // run time are not checked.
            foreach (string file in Directory.GetFiles(src, "*.cs", SearchOption.AllDirectories))
                foreach (Match m in Regex.Matches(File.ReadAllText(file), "TranslatedResources\\.GetString\\(\"([^\"]+)\"\\)"))
                    Assert.True(texts.GetString(m.Groups[1].Value) != null, Path.GetFileName(file) + ": " + m.Groups[1].Value);
        }
    }
}
