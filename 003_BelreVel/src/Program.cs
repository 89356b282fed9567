/*
 * Entry point that either manages the Windows service or runs the proxy. Switches install and
 * start, stop and uninstall, print help, or select service mode. Without a service switch the
 * proxy runs in console mode: BelreVelService.Main is called directly, and a loop polls the
 * keyboard and redraws a status line until shutdown. In service mode the BelreVelService object is
 * handed to ServiceBase.Run. The static path fields are filled first for the rest of the program.
 */
#region Using directives

using System;
using System.Diagnostics;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;

using System.Security.Cryptography;
using System.Xml.Serialization;
using System.IO;
using System.Net.Sockets;


#endregion

namespace BelreVel
{
    static class Program
    {
        /// <summary>
        /// Always ends with a backslash.
        /// </summary>
        public static string ApplicationDirectory;
        public static string ExecutableName;
        public static string ExecutableFileName;
        public static string ExecutablePath;
        /// <summary>
        /// Toggled by typing "debug" in console mode and forced off in service mode; while on, the
        /// status line is not drawn.
        /// </summary>
        public static bool DebugMode = false;
        public static bool ConsoleMode = true;
                
        static void Main(string[] Args)
        {
            // For C:\Tools\proxy.exe this yields "C:\Tools\", then "proxy.exe", "proxy" and the
            // full path.
            ApplicationDirectory = Path.GetDirectoryName(Application.ExecutablePath) + @"\";
            ExecutableFileName = Path.GetFileName(Application.ExecutablePath);
            // A file name without a dot would give -1 here and make Substring throw.
            ExecutableName = ExecutableFileName.Substring(0, ExecutableFileName.LastIndexOf('.'));
            ExecutablePath = Application.ExecutablePath;
            
            Thread.CurrentThread.Name = string.Format("{0}_main", ExecutableName);
            
            // Arguments are matched case-insensitively in order; help, install and uninstall
            // return at once so later arguments are ignored, and unknown arguments are skipped.
            if (Args.Length >= 1)
            {
                foreach (string arg in Args)
                {
                    switch (arg.ToLower())
                    {
                        case "/?":
                        case "/help":
                        case "?":
                        case "help":
                            Console.WriteLine(ExecutableName + " parameters:");
                            Console.WriteLine(" /install   - Install " + ExecutableName + " as an autostart service and start it immediately.");
                            Console.WriteLine(" /uninstall - Stop " + ExecutableName + " and remove the autostart service.");
                            Console.WriteLine(" /?         - Display this information.\n\r");
                            Console.WriteLine("If executed without parametes, " + ExecutableName + " starts in console mode. Users are encouraged to use the console mode for configuration and trial tasks only.");
                            return;
                            
                        case "/install":
                        case "install":
                            Console.WriteLine("Installing service... ");
                            if (BelreVelService.GateService_install(ApplicationDirectory))
                                Console.WriteLine("done.\n");
                            else
                                Console.WriteLine("failed.\n");

                            Console.WriteLine("Starting service... ");
                            // The start is attempted even when the install reported failure.
                            if (BelreVelService.GateService_start())
                                Console.WriteLine("done.\n");
                            else
                                Console.WriteLine("failed.\n");
                            return;

                        case "/uninstall":
                        case "uninstall":
                            Console.WriteLine("Stopping service... ");
                            if (BelreVelService.GateService_stop())
                                Console.WriteLine("done.\n");
                            else
                                Console.WriteLine("failed.\n");

                            // The uninstall is attempted even when stopping failed.
                            Console.WriteLine("Uninstalling service... ");
                            if (BelreVelService.GateService_uninstall())
                                Console.WriteLine("done.\n");
                            else
                                Console.WriteLine("failed.\n");
                            return;

                        case "/service":
                        case "service":
                            // Leaves only the switch; the remaining arguments are still examined.
                            ConsoleMode = false;
                            break;
                    }
                }
            }
            
            if (ConsoleMode)
            {
                Console.WriteLine(ExecutableName + ", (c)2008 by DALSANO - Germany\n\r");
                Console.WriteLine("This program enables HDGUARD and HDGUARD.master to establish");
                Console.WriteLine("a remote connection over an arbitrary TCP/IP enabled network.");
                Console.WriteLine("Please consult the manual for detailed information.\n\r");
                try
                {
                    // Runs the service object directly instead of through the service control
                    // manager.
                    BelreVelService DalsanoProxy = new BelreVelService();
                    Console.WriteLine("Starting " + ExecutableName + " in console mode...\n\r");
                    DalsanoProxy.Main();

                    Console.WriteLine("\n\rProxy running. Use parameter /? to read the help page.\n\r");
                    string[] uCPwdNIndicator = new string[] { "- running -", "\\ running \\", "| running |", "/ running /" };
                    int j = 0;
                    int sleepTime = 200;
                    Console.WriteLine("Press ESC to stop " + ExecutableName + ".\n\r");
                    // Keeps at most the last 16 typed characters in lower case; typing "debug"
                    // toggles DebugMode and clears the buffer.
                    string kkKeyLogger = "";
                    // Each pass waits up to sleepTime ms on ShutdownEvent; the loop ends when the
                    // event is signalled or GateConnections becomes empty.
                    do
                    {
                        if (Console.KeyAvailable)
                        {
                            ConsoleKeyInfo cki = Console.ReadKey(true);

                            // Escape only asks the service to stop; the loop exits once the
                            // shutdown event or the empty connection list ends it.
                            if (cki.Key == ConsoleKey.Escape)
                                DalsanoProxy.StopNow();

                            kkKeyLogger += cki.KeyChar.ToString().ToLower();
                            if (kkKeyLogger.Length > 16)
                                kkKeyLogger = kkKeyLogger.Substring(kkKeyLogger.Length - 16);

                            if (kkKeyLogger.EndsWith("debug"))
                            {
                                Program.DebugMode = !Program.DebugMode;
                                Console.WriteLine(string.Format("Debug mode turned {0}            ", DebugMode ? "ON" : "OFF"));
                                kkKeyLogger = "";
                            }
                        }
                        
                        if (!Program.DebugMode)
                        {
                            // j wraps to 0 after the fourth frame; both branches choose 200, so
                            // every pass waits up to 200 ms.
                            if (j >= uCPwdNIndicator.Length) j = 0;
                            if (j > 0)
                                sleepTime = 200;
                            else
                                sleepTime = 200;
                            // Shows one less than the GateConnections count, and the carriage
                            // return redraws the same console line.
                            Console.Write(string.Format("{0} ({1} connected)\r", uCPwdNIndicator[j++], BelreVelService.GateConnections.Count - 1));
                        }
                    }
                    while (!BelreVelService.ShutdownEvent.WaitOne(sleepTime, false) && BelreVelService.GateConnections.Count != 0);

                    Application.Exit();
                }
                catch (Exception exc)
                {
                    // The error is shown in a message box and then rethrown, which ends the
                    // process.
                    MessageBox.Show(exc.ToString(), "BelreVel");
                    throw exc;
                }
            }
            else
            {
                // Service mode never shows debug output.
                DebugMode = false;
                BelreVelService DalsanoProxy = new BelreVelService();
                
                ServiceBase[] servicesToRun = new ServiceBase[] { DalsanoProxy };
                ServiceBase.Run(servicesToRun);
            }
        }
        
    }
}
