/*
 * Drives the main window's private menu, toolbar and panel handlers by reflection, with a gate
 * service and agent objects from the ClientAgent assembly running in the test process. The tests
 * then poll the shared client and room lists, the tree and the agents' own fields until the
 * expected effect appears. Each test calls StartGateAndWindow first, which binds everything to one
 * free loopback port and waits until the window's start-up packages are handled; its finally block
 * stops the agent, closes the window and stops the gate. Every touch of a window control goes
 * through On, so it runs on the window's own thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BelreVel;
using HDMShare;
using Xunit;

namespace HDMaster.Tests
{
    /// <summary>
    /// The main window's client and room commands, run through their own handlers against a real
    /// gate and the client-agent stand-in (stubs/ClientAgent) in this process.
    /// </summary>
    public class HandlerTests
    {
        /// <summary>
        /// Covers every member kind, so private handlers, private fields and static members of the
        /// form all resolve by name with one flag set.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Assigned on the UI thread inside StartGateAndWindow; the test thread reads it only after
        /// Until has seen it non-null.
        /// </summary>
        HDMasterMainForm form;
        BelreVelService gate;
        /// <summary>
        /// Chosen anew for each test and shared by the gate, the window's gate client and every
        /// agent started afterwards.
        /// </summary>
        string port;

        /// <summary>
        /// Polls every 100 ms for up to 20 seconds, then checks the condition once more so that a
        /// timeout fails with inWhat as the message; a condition that turns true on that last check
        /// still passes.
        /// </summary>
        static void Until(Func<bool> inCondition, string inWhat)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!inCondition() && DateTime.Now < end)
                Thread.Sleep(100);
            Assert.True(inCondition(), inWhat);
        }

        /// <summary>
        /// Control.Invoke runs the work synchronously on the thread that created the window and
        /// hands back its result, since WinForms controls may only be touched from that thread.
        /// </summary>
        object On(Func<object> inWork)
        {
            return form.Invoke(inWork);
        }

        /// <summary>
        /// Reads a form field by name; an unknown name makes GetField return null, so the call
        /// fails with a NullReferenceException instead of returning a value.
        /// </summary>
        object Field(string inName)
        {
            return typeof(HDMasterMainForm).GetField(inName, Any).GetValue(form);
        }

        /// <summary>A handler as the designer wires it, with the control that raises it.</summary>
        void Handler(string inName, string inSenderField)
        {
            // Asks for the (object, EventArgs) overload so the call matches the designer's event
            // signature, and passes the named control as sender because a handler may look at it.
            On(() => typeof(HDMasterMainForm).GetMethod(inName, Any, null, new[] { typeof(object), typeof(EventArgs) }, null)
                .Invoke(form, new[] { Field(inSenderField), EventArgs.Empty }));
        }

        /// <summary>A gate on a free port and the window connected to it; inBeforeWindow runs in between.</summary>
        void StartGateAndWindow(Action inBeforeWindow = null)
        {
            // Port 0 lets the operating system pick a free port; the listener is stopped at once
            // so the gate can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port.ToString();
            probe.Stop();
            // The singleton gate client must have the port before the window is created, because
            // the window connects through it.
            HDMComDll.GetInstance(false).theGateClient.Config.LocalPort = port;
            gate = new BelreVelService(new BelreVelConfig { LocalPort = port });
            // inBeforeWindow runs after the gate is up, so agents it starts can publish their
            // packages before the window connects.
            gate.Main();
            if (inBeforeWindow != null)
                inBeforeWindow();

            // The program opens one main window per process; an earlier test's closed window has set the shutdown event.
            HDMasterMainForm.MasterShutdownEvent.Reset();
            // Application.Run blocks until the window closes, so the window gets its own STA
            // thread with its own message loop.
            var ui = new Thread(() =>
            {
                form = Program.CreateMainForm();
                // A licence without key asks for it when its node opens; this test gives no key.
                var answer = new System.Windows.Forms.Timer { Interval = 200 };
                // Every 200 ms this closes any licence key request window, so none stays open and
                // blocks the test.
                answer.Tick += (s, e) =>
                {
                    foreach (Form open in Application.OpenForms.OfType<Client_CompleteLicenseKeyRequest_Form>().ToList())
                        open.Close();
                };
                answer.Start();
                // Returns only when Stop closes the form, which ends this thread.
                Application.Run(form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // form.IsHandleCreated is checked before On, since Invoke needs the window's handle to
            // exist.
            Until(() => form != null && form.IsHandleCreated && (bool)On(() => Field("isShown")), "window shown");
            Until(() => HDMComDll.GetInstance(false).theGateClient.State == RdtGateConnectionState.Established, "window connected");
            // Something the window ignores ends its start-up packages, so the agents come later.
            var neighbour = new RdtGateLib.GateClient(new BelreVelConfig { LocalPort = port }, RdtGateLib.GateClient.DefaultProduct, false);
            // Asserting here makes a failed connection fail at this point instead of at the later
            // wait on duringInit.
            Assert.True(neighbour.connect());
            neighbour.putPackage(new GatePackage { Version = 1, Namespace = "WORKGROUPCLIENTS", Name = "WG", Data = new byte[] { 1 } });
            // Agents are started by the calling test only after the window's gate client has left
            // its initial phase.
            Until(() => !HDMComDll.GetInstance(false).theGateClient.duringInit, "start-up packages handled");
            // The neighbour serves only to send that one package, so it disconnects once the
            // window has handled it.
            neighbour.disconnect();
        }

        /// <summary>
        /// Tears down in reverse order of start: the agent through its Stop method, then the window
        /// closed on its own thread, then the gate. A null agent is skipped; the gate must have
        /// been started, so this runs only after StartGateAndWindow.
        /// </summary>
        void Stop(object inAgent)
        {
            if (inAgent != null)
                inAgent.GetType().GetMethod("Stop").Invoke(inAgent, null);
            if (form != null)
                form.Invoke(new Action(form.Close));
            gate.StopNow();
        }

        /// <summary>One client PC: the agent stand-in in this process, placed in inRoom ("id:name") when given.</summary>
        object StartAgent(string inName, string inSignature, string inRoom = null)
        {
            // The agent type is resolved by assembly name at run time, so its constructor, Start,
            // Stop and fields are reached only through reflection.
            Type agentType = Assembly.Load("ClientAgent").GetType("ClientAgent.Agent", true);
            var options = new Dictionary<string, string>();
            if (inRoom != null)
                options["room"] = inRoom;
            // Arguments are the PC name, a fixed hardware and network address shared by every
            // agent here, the signature, the gate port and the options.
            object agent = Activator.CreateInstance(agentType, inName, "00:11:22:33:44:66", "127.0.0.3", inSignature, port, options);
            // the test's own setup: the agent starts unlicensed
            agentType.GetField("productState", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(agent, 1);
            // Start comes after the field write, so the state is in place before the agent begins
            // running.
            agentType.GetMethod("Start").Invoke(agent, null);
            return agent;
        }

        /// <summary>
        /// Returns null while the window has not yet received a client of that name, which is why
        /// every wait checks for null before reading Online.
        /// </summary>
        static ClientStrk Client(string inName)
        {
            ClientStrk client;
            Clients.GetInstance().Clientlist.TryGetValue(inName, out client);
            return client;
        }

        /// <summary>The test's own setup: a licensed client count for master and licence (no key).</summary>
        void License(string inClient)
        {
            // Both writes run on the UI thread, where the window reads these values.
            On(() =>
            {
                // the tests' clients add up in the one signature list: a count that covers them all
                typeof(Options).GetField("_hdguardmastermaxusercount", Any).SetValue(Field("mainOptions"), (ushort)100);
                // Writes to the client's signature, so it throws if the client is not known yet;
                // callers license only after the client is online.
                typeof(SignatureStrk).GetField("_maxclients", Any).SetValue(Client(inClient).Signature, 100);
                return null;
            });
        }

        /// <summary>The texts of the tree's nodes under inParent (all nodes when null), at any depth.</summary>
        List<string> TreeTexts(string inParent = null)
        {
            // Walks the tree on the UI thread. The inside flag turns true below any node whose
            // text equals inParent and stays true further down. For a room node "Lab", for
            // example, this yields every client beneath it but not "Lab" itself.
            return (List<string>)On(() =>
            {
                var texts = new List<string>();
                // Declared null first so the lambda can refer to itself for the recursion.
                Action<TreeNodeCollection, bool> walk = null;
                walk = (nodes, inside) =>
                {
                    foreach (TreeNode node in nodes)
                    {
                        if (inside)
                            texts.Add(node.Text);
                        // If several nodes carry the parent text, the descendants of each are
                        // collected.
                        walk(node.Nodes, inside || node.Text == inParent);
                    }
                };
                // With no parent given, collection starts at the root level and takes every node.
                walk(((TreeView)Field("hdmTreeView1")).Nodes, inParent == null);
                return texts;
            });
        }

        /// <summary>
        /// Both agents start before the window exists, so their client and room packages are
        /// already waiting in the gate when it connects.
        /// </summary>
        [Fact]
        public void ClientsRunningBeforeTheWindowAreOnlineInLicenceAndRoomView()
        {
            var agents = new List<object>();
            StartGateAndWindow(() =>
            {
                agents.Add(StartAgent("PC-VIEW01", "HDGUARDTrial", "7:Lab"));
                agents.Add(StartAgent("PC-VIEW02", "HDGUARDTrial", "7:Lab"));
                Thread.Sleep(2500); // client and room packages are in the gate
            });
            try
            {
                // Both clients must be known and online before either view can list them.
                Until(() => Client("PC-VIEW01") != null && Client("PC-VIEW01").Online && Client("PC-VIEW02") != null && Client("PC-VIEW02").Online, "both clients online");
                Handler("ToolStripMenuItem_License_Click", "licenseViewToolStripMenuItem"); // the view is kept in the options
                // TreeTexts is recomputed on each poll, because the tree is rebuilt when the view
                // changes.
                Until(() => TreeTexts().Contains("PC-VIEW01") && TreeTexts().Contains("PC-VIEW02"), "both in the licence view");

                // Both agents share one signature, so licensing through one client's signature
                // covers the other as well.
                License("PC-VIEW01");
                Handler("ToolStripMenuItem_Rooms_Click", "roomViewToolStripMenuItem");
                // "Lab" is the name part of the "7:Lab" room given to both agents.
                Until(() => TreeTexts("Lab").Contains("PC-VIEW01") && TreeTexts("Lab").Contains("PC-VIEW02"), "both in their room");
            }
            finally
            {
                agents.ForEach(a => a.GetType().GetMethod("Stop").Invoke(a, null));
                Stop(null);
            }
        }

        [Fact]
        public void SelectedClientShowsItsPropertiesAndDiskLayout()
        {
            StartGateAndWindow();
            object agent = null;
            try
            {
                agent = StartAgent("PC-PROP01", "HDGUARDTrial");
                Until(() => Client("PC-PROP01") != null && Client("PC-PROP01").Online, "client online");
                Handler("ToolStripMenuItem_License_Click", "licenseViewToolStripMenuItem");
                // Reads a control by its field name; it is only called inside On, on the UI
                // thread.
                Func<string, Control> control = inName => (Control)Field(inName);
                // Licensing and selection are repeated on each poll. The selection is cleared
                // first so that choosing the same node again counts as a new selection and
                // refreshes the panels.
                Until(() => (bool)On(() =>
                {
                    License("PC-PROP01");
                    var tree = (HDMTreeView)Field("hdmTreeView1");
                    tree.SelectedNode = null;
                    tree.SelectedNode = tree.GetClientNode("PC-PROP01");
                    // label14 must show the address the agent was built with, and label4 the
                    // formatted name of the client's signature.
                    return control("label14").Text == "127.0.0.3" && control("label4").Text == Client("PC-PROP01").Signature.FormatedName;
                }), "address and licence in the properties");
                // The drive names of all layout panels are joined in panel order, so the expected
                // text also fixes their order: the agent's two partitions, then a third area.
                Until(() => (bool)On(() => control("tabPage_HDD").Visible && string.Join("|", control("panel_HDDLayout").Controls.OfType<HDDLayout>()
                    .SelectMany(l => l.Controls.OfType<HDDLayoutPanel>()).Select(p => p.Controls.Find("DriveName", false)[0].Text)) == "System (C:)|Data (D:)|HDGUARD"), "C:, D: and the HDGUARD area shown");
            }
            finally
            {
                Stop(agent);
            }
        }

        [Fact]
        public void ExclusionAddressesFillTheFixedRowsInOrder()
        {
            StartGateAndWindow();
            try
            {
                string rows = (string)On(() =>
                {
                    var ipv4 = (ListView)Field("listView_LockInternetExclusion_IPv4");
                    // The entries are given out of order to show that the sync sorts them.
                    ipv4.Tag = new List<string> { "10.0.0.9", "10.0.0.1" };
                    // SyncListViewAndValueList rebuilds the view's rows from the list held in its
                    // Tag.
                    typeof(HDMasterMainForm).GetMethod("SyncListViewAndValueList", Any).Invoke(form, null);
                    return string.Join("|", ipv4.Items.Cast<ListViewItem>().Select(i => i.Text));
                });
                // The two entries come out in ascending order, followed by eight empty rows, so
                // the view holds ten rows in all.
                Assert.Equal("10.0.0.1|10.0.0.9||||||||", rows);
            }
            finally
            {
                Stop(null);
            }
        }

        [Fact]
        public void ActiveUpdatePeriodIsEditableAfterTheTabReset()
        {
            StartGateAndWindow();
            try
            {
                Func<string, bool> enabled = inName => ((Control)Field(inName)).Enabled;
                bool[] states = (bool[])On(() =>
                {
                    // The reset disables every entry on the tab; afterwards only the first
                    // period's active box and its command-line box are enabled and checked.
                    typeof(HDMasterMainForm).GetMethod("DisableUpdatePeriodsTabEntriesHdg8", Any).Invoke(form, null);
                    foreach (string name in new[] { "checkBox_HDG8_UpdatePeriod1_active", "checkBox_HDG8_UP1_ExecuteCommandLine" })
                    {
                        ((CheckBox)Field(name)).Enabled = true;
                        ((CheckBox)Field(name)).CheckState = CheckState.Checked;
                    }
                    return new[] { enabled("checkBox_HDG8_UP1_AutoLogin"), enabled("textBox_HDG8_UP1_CommandLine"), enabled("checkBox_HDG8_UP2_AutoLogin"), enabled("textBox_HDG8_UpdatePeriod_UserName") };
                });
                // Checking these enables the first period's auto-login box and command-line text
                // and the user name box, while the second period's auto-login box stays disabled.
                Assert.Equal(new[] { true, true, false, true }, states);
            }
            finally
            {
                Stop(null);
            }
        }

        [Fact]
        public void UnprotectedClientTakesItsOptionsAndPartitionModes()
        {
            StartGateAndWindow();
            object agent = null;
            try
            {
                agent = StartAgent("PC-PART01", "HDGUARDTrial");
                // The client must be active before the deactivate command can change it.
                Until(() => Client("PC-PART01") != null && Client("PC-PART01").Online && Client("PC-PART01").Active, "protected client online");
                License("PC-PART01");
                // The context menu's Tag holds the clients that the tree commands act on.
                On(() => ((ContextMenuStrip)Field("contextMenuStrip_TreeView")).Tag = new[] { Client("PC-PART01") });
                Handler("deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit_Click", "deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem");
                // Succeeds only when the client is online again with Active false.
                Until(() => Client("PC-PART01") != null && Client("PC-PART01").Online && !Client("PC-PART01").Active, "unprotected client back online");

                // options: the tray icon switched off and transmitted
                On(() =>
                {
                    License("PC-PART01");
                    var tree = (HDMTreeView)Field("hdmTreeView1");
                    tree.SelectedNode = tree.GetClientNode("PC-PART01");
                    // Switching to the Options tab loads the selected client's options into its
                    // controls.
                    return ((TabControl)Field("tabControl1")).SelectedTab = (TabPage)Field("tabPage_Options");
                });
                // A non-null Tag on the checkbox serves as the sign that this client's options
                // have been loaded, so they are not overwritten before they arrive.
                Until(() => (bool)On(() => ((CheckBox)Field("checkBox_SysTrayIcon")).Enabled && ((CheckBox)Field("checkBox_SysTrayIcon")).Tag != null), "options of the client shown");
                On(() => ((CheckBox)Field("checkBox_SysTrayIcon")).Checked = false);
                Handler("button_TransmitClientOptions_Click", "button_Options_Transmit");
                // The tray bit appears in the status the window receives from the client after it
                // applies the options.
                Until(() => (Client("PC-PART01").Status & (ulong)ClassHDMComDLL._HDGUARD_Status.disabledTraySymbol) != 0, "tray icon off on the client");

                // partition editor: the data partition protected (with the swap file placed)
                Func<object> dataDisk = () =>
                {
                    // Reads the agent's own disk list; index 1 is the data partition whose mode
                    // the editor changes.
                    object disks = agent.GetType().GetField("disks", Any).GetValue(agent);
                    return ((Array)disks.GetType().GetField("Disks").GetValue(disks)).GetValue(1);
                };
                // The old mode is kept so the final wait passes on any change, whatever the new
                // value is.
                object modeBefore = dataDisk().GetType().GetField("Mode").GetValue(dataDisk());
                // Finds the panel by its drive name label, and is looked up afresh on each call
                // because the layout is rebuilt.
                Func<HDDLayoutPanel> dataPanel = () => ((Control)Field("panel_HDDLayout")).Controls.OfType<HDDLayout>().SelectMany(l => l.Controls.OfType<HDDLayoutPanel>())
                    .FirstOrDefault(p => p.Controls.Find("DriveName", false).Any(c => c.Text == "Data (D:)"));
                On(() => ((TabControl)Field("tabControl1")).SelectedTab = (TabPage)Field("tabPage_HDD"));
                Until(() => (bool)On(() => dataPanel() != null), "data partition shown");
                Thread.Sleep(3000); // the layout is drawn anew while the answers to the tab's requests arrive
                On(() =>
                {
                    // Every 300 ms this timer answers open dialogs: it accepts the swap size
                    // dialog, ticks the unticked protection box through OnClick so its click logic
                    // runs, and applies once the box is ticked.
                    var answer = new System.Windows.Forms.Timer { Interval = 300 };
                    answer.Tick += (s, e) =>
                    {
                        foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                        {
                            Func<string, object> member = inName => open.GetType().GetField(inName, Any).GetValue(open);
                            if (open is SwapSizeForm)
                                ((Button)member("button_Accept")).PerformClick();
                            else if (open is ExtendedPartitionWindow && !((CheckBox)member("checkBox_Protected")).Checked)
                                open.BeginInvoke(new Action(() => typeof(Control).GetMethod("OnClick", Any).Invoke(member("checkBox_Protected"), new object[] { EventArgs.Empty })));
                            else if (open is ExtendedPartitionWindow)
                                ((Button)member("button_Apply")).PerformClick();
                        }
                    };
                    // The timer starts before the partition window opens, because that window may
                    // block the UI thread until it is closed.
                    answer.Start();
                    // opened from the message loop as a click opens it
                    HDDLayoutPanel panel = dataPanel();
                    // BeginInvoke only posts the call, so On returns at once instead of waiting
                    // inside the window it opens.
                    return form.BeginInvoke(new Action(() => typeof(HDDLayoutPanel).GetMethod("ChangeExtendedPartitionWindowViewMode", Any).Invoke(panel, new object[] { panel, true })));
                });
                // Compared with Equals, since the mode field is read back as a boxed object.
                Until(() => !dataDisk().GetType().GetField("Mode").GetValue(dataDisk()).Equals(modeBefore), "data partition mode changed on the client");
            }
            finally
            {
                Stop(agent);
            }
        }

        [Fact]
        public void ClientCommandStaysInTheActionQueueUntilTheAgentAnswers()
        {
            StartGateAndWindow();
            object agent = null;
            try
            {
                agent = StartAgent("PC-QUEUE01", "HDGUARDTrial");
                Until(() => Client("PC-QUEUE01") != null && Client("PC-QUEUE01").Online && Client("PC-QUEUE01").Active, "protected client online");
                License("PC-QUEUE01");
                ClientStrk client = Client("PC-QUEUE01");
                // FindAction returns the action's position in the queue, or -1 when no matching
                // action is queued.
                Func<int> entry = () => (int)On(() => HDMasterMainForm.FormActionQueueHandling.FindAction(client.Name, client.Signature.Name, PackageKind.SetDarkenScreen));
                // the client's data may still be arriving: wait until the window lets it be configured
                Until(() => { License("PC-QUEUE01"); return (bool)On(() => typeof(HDMasterMainForm).GetMethod("ClientAvailableForConfiguration", Any).Invoke(form, new object[] { Client("PC-QUEUE01"), true })); }, "client available");
                // Fetched again after the wait, so the handler acts on the client entry the list
                // holds now.
                client = Client("PC-QUEUE01");

                // The handler and the queue check run in one UI-thread call (On nested inside On
                // runs directly), so the check comes before the agent's answer can be handled.
                bool queued = (bool)On(() =>
                {
                    ((ContextMenuStrip)Field("contextMenuStrip_TreeView")).Tag = new[] { client };
                    Handler("toolStripButton_DarkenScreen_Click", "darkenScreenToolStripMenuItem");
                    return entry() >= 0;
                });
                Assert.True(queued, "command in the queue");
                // The action must be gone from the queue and the darkened state set, both after
                // the agent's answer.
                Until(() => client.TeacherConsole_DarkenScreen && entry() == -1, "screen darkened and the command done");
            }
            finally
            {
                Stop(agent);
            }
        }

        [Fact]
        public void SavedClientNoteReachesTheAgentAndMarksTheClient()
        {
            StartGateAndWindow();
            object agent = null;
            try
            {
                agent = StartAgent("PC-NOTE01", "HDGUARDTrial");
                Until(() => Client("PC-NOTE01") != null && Client("PC-NOTE01").Online, "client online");
                Handler("ToolStripMenuItem_License_Click", "licenseViewToolStripMenuItem");
                On(() =>
                {
                    // The note form is never shown; it is built, filled and saved directly on the
                    // UI thread.
                    var note = new Form_ClientNote(Client("PC-NOTE01"));
                    note.Controls.Find("textBox_MsgText", true)[0].Text = "Keyboard broken";
                    // The sender is null, since only the EventArgs matter to this handler.
                    typeof(Form_ClientNote).GetMethod("button_Save_Click", Any).Invoke(note, new object[] { null, EventArgs.Empty });
                    note.Dispose();
                    return null;
                });
                // the agent answers its list of unread notes; the window marks the client's node
                Until(() => (bool)On(() => ((HDMTreeView)Field("hdmTreeView1")).GetClientNode("PC-NOTE01").StateImageKey == "Clientnote"), "note shown at the client");
            }
            finally
            {
                Stop(agent);
            }
        }

        [Fact]
        public void ClientCommandsWaitForTheMasterLicenceThenChangeTheAgent()
        {
            StartGateAndWindow();
            object agent = null;
            try
            {
                agent = StartAgent("PC-CMD01", "HDGUARDTrial");
                Until(() => Client("PC-CMD01") != null && Client("PC-CMD01").Online && Client("PC-CMD01").Active, "protected client online");
                // The selection is set again before each command, so every handler sees the same
                // single client.
                Action selectClient = () => On(() => ((ContextMenuStrip)Field("contextMenuStrip_TreeView")).Tag = new[] { Client("PC-CMD01") });

                // The refusing licence stand-ins leave the master without licence: nothing is sent.
                selectClient();
                Handler("toolStripButton_LockInternet_Click", "lockInternetToolStripMenuItem");
                // A command that is not sent has no event to wait for, so a fixed pause stands in
                // for the wait before checking.
                Thread.Sleep(1500);
                Assert.False(Client("PC-CMD01").TeacherConsole_LockInternet);

                License("PC-CMD01");
                selectClient();
                Handler("toolStripButton_LockInternet_Click", "lockInternetToolStripMenuItem");
                // The same command now goes through, because the master and the client's signature
                // are licensed.
                Until(() => Client("PC-CMD01").TeacherConsole_LockInternet, "internet locked on the client and shown");

                selectClient();
                Handler("toolStripButton_BlockUSB_Click", "disableUSBDevicesToolStripMenuItem");
                Until(() => Client("PC-CMD01").TeacherConsole_USBBlockMode == ClassHDMComDLL.USB_MODE.USB_MODE_DENY_READ_WRITE, "USB blocked");

                selectClient();
                Handler("seminarModeToolStripMenuItem_Click", "seminarModeToolStripMenuItem1");
                Until(() => (Client("PC-CMD01").Status & (ulong)ClassHDMComDLL._HDGUARD_Status.seminarMode) != 0, "seminar mode on");

                selectClient();
                Handler("ToolStripMenuItem_LogoffRequest_Click", "RequestToolStripMenuItem_PopupSub_LogoffRequest");
                // Works only after the earlier commands, since each command is checked on the same
                // agent in turn.
                Until(() => !Client("PC-CMD01").UserLoggedOn, "user logged off");
            }
            finally
            {
                Stop(agent);
            }
        }

        [Fact]
        public void RoomsAreCreatedAndDeletedThroughTheGate()
        {
            StartGateAndWindow();
            try
            {
                Handler("createRoomToolStripMenuItem1_Click", "createRoomToolStripMenuItem");
                // The test looks for a room whose shown name is the menu item's text with its
                // mnemonic ampersand removed.
                string name = ((ToolStripMenuItem)On(() => Field("createRoomToolStripMenuItem"))).Text.Replace("&", string.Empty);
                Func<RoomStrk> room = () => (RoomStrk)On(() => Rooms.GetInstance().Roomlist.Values.FirstOrDefault(r => r.ShowName == name));
                Until(() => room() != null, "new room echoed by the gate");
                // The room also has to exist in the gate, as a package in the ROOM namespace named
                // by its ID.
                Assert.NotNull(HDMComDll.GetInstance(false).theGateClient.getPackage("ROOM", room().ID.ToString()));

                RoomStrk created = room();
                // DeleteRoom is given the room object read before the deletion, since the lookup
                // returns null afterwards.
                On(() => typeof(HDMasterMainForm).GetMethod("DeleteRoom", Any).Invoke(form, new object[] { created }));
                Until(() => room() == null, "room gone from the window");
                // The deletion must remove the package from the gate, not just the room from the
                // window's list.
                Assert.Null(HDMComDll.GetInstance(false).theGateClient.getPackage("ROOM", created.ID.ToString()));
            }
            finally
            {
                Stop(null);
            }
        }
    }
}
