/*
 * Serves files from a root directory to TCP clients using a minimal HTTP-style exchange. Start
 * runs the accept loop on a background thread, which hands each connection to its own
 * iUpdWebRequest whose Process runs on a new thread. Process reads the request, maps its second
 * space-separated token to a file, and writes either headers plus the file bytes or a 404 reply.
 * Messages go to OnMessage subscribers through WriteLog and are also appended to a log file. A
 * named system mutex serializes request handling across threads and processes.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Security;
using System.Threading;
using System.Security.Principal;
using System.Security.AccessControl;
using System.Reflection;

namespace iUpdWebSrv
{
    public class iUpdWebServer
    {
        /// <summary>
        /// The port is read once, when the listener thread creates its TcpListener. rootDir, by
        /// contrast, is read again on every request.
        /// </summary>
        internal int port = 8080;
        /// <summary>
        /// When rootDir is empty, Path.Combine returns the request path alone. GetFullPath then
        /// resolves it against the current directory, which is the same fallback root that
        /// IsUnderRoot uses.
        /// </summary>
        internal string rootDir = string.Empty;

        public int Port
        {
            get { return port; }
            set { port = value; }
        }
        public string RootDir
        {
            get { return rootDir; }
            set { rootDir = value; }
        }
        private TcpListener tcpListener;
        private Thread iUpdWebSrvThread;

        /// <summary>
        /// Runs on the background thread. stopThread is set once the listener is no longer
        /// listening, so the loop ends when Stop stops the listener or aborts this thread.
        /// </summary>
        private void StartTcpListener()
        {
            bool stopThread = false;
            // IPAddress.Any binds the listener to every local interface.
            tcpListener = new TcpListener(IPAddress.Any, port);
            tcpListener.Start();
            this.WriteLog("Listening On: " + port.ToString());
            this.WriteLog("Directory: " + rootDir);

            while (!stopThread)
            {
                try
                {
                    // AcceptTcpClient blocks until a client connects. Each connection gets its own
                    // thread so that a long transfer does not hold up later accepts.
                    iUpdWebRequest request = new iUpdWebRequest(tcpListener.AcceptTcpClient(), this);
                    Thread thread = new Thread(new ThreadStart(request.Process));
                    thread.Start();
                }
                catch (SocketException)
                {
                }
                catch (InvalidOperationException)
                {
                    // When Stop interrupts a blocked AcceptTcpClient, the SocketException is
                    // swallowed. The next call on the stopped listener throws
                    // InvalidOperationException, which ends the loop.
                    stopThread = true;
                }
            }
        }
 
        public delegate void MessageHandler(iUpdWebServerEventArgs e);
        public event MessageHandler OnMessage;
        /// <summary>
        /// OnMessage is raised synchronously on the caller's thread, which may be the listener
        /// thread or any request thread. With no subscribers, the message is dropped.
        /// </summary>
        internal void WriteLog(string EventMessage)
        {
            if (this.OnMessage != null)
            {
                iUpdWebServerEventArgs _myevent = new iUpdWebServerEventArgs(EventMessage);
                OnMessage(_myevent);
            }
        }

        public void Start()
        {
            // Start returns at once, and listening happens on the new thread.
            this.iUpdWebSrvThread = new Thread(new ThreadStart(StartTcpListener));
            this.iUpdWebSrvThread.Start();
        }

        public void Stop()
        {
            try
            {
                // Stopping the listener first unblocks the accept call so the loop can exit. Any
                // exception is swallowed, including the NullReferenceException from calling Stop
                // before Start.
                this.tcpListener.Stop();
                this.iUpdWebSrvThread.Abort();
            }
            catch
            {
            }
        }

        public bool IsRunning()
        {
            // Returns false before the first Start and after the listener thread has ended.
            return (this.iUpdWebSrvThread != null && this.iUpdWebSrvThread.IsAlive);
        }

    }

    public class iUpdWebServerEventArgs : EventArgs
    {
        private readonly string message;
        public string Message
        {
            get { return message; }
        }
        public iUpdWebServerEventArgs(string message)
        {
            this.message = message;
        }
    }

    /// <summary>
    /// Each instance serves exactly one accepted connection and is consumed by a single Process
    /// call that closes it.
    /// </summary>
    class iUpdWebRequest
    {
        private TcpClient tcpClient;
        private byte[] readBuffer;
        private iUpdWebServer parent;

        internal iUpdWebRequest(TcpClient client, iUpdWebServer parent)
        {
            this.tcpClient = client;
            this.parent = parent;
        }
        private void AddToLog(string message)
        {
            try
            {
                // The log sits beside the executing assembly, not under rootDir, and is reopened
                // for every message. An empty message writes a blank line, and any I/O failure is
                // ignored.
                string rootDir = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                string file = Path.Combine(rootDir, "iUpdWebSrvLog.txt");
                using (TextWriter tw = File.Exists(file) ? File.AppendText(file) : File.CreateText(file))
                {
                    if (string.IsNullOrEmpty(message))
                        tw.WriteLine();
                    else
                        tw.WriteLine(DateTime.Now.ToString() + ": " + message);
                    tw.Flush();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// For example, root C:\srv becomes C:\srv\, so C:\srv\a.bin passes while C:\srvX\a.bin
        /// fails. The comparison ignores case.
        /// </summary>
        private bool IsUnderRoot(string fullPath)
        {
            string root = string.IsNullOrEmpty(parent.rootDir) ? Directory.GetCurrentDirectory() : parent.rootDir;
            root = System.IO.Path.GetFullPath(root);
            if (!root.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()))
                root += System.IO.Path.DirectorySeparatorChar;
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }
        public void Process()
        {
            // Reading stops once DataAvailable is false, so fullRequest holds only the bytes
            // received by then, decoded as ASCII.
            readBuffer = new byte[tcpClient.ReceiveBufferSize];
            string fullRequest = "";
            int byteCnt = 0;

            NetworkStream networkStream = tcpClient.GetStream();
            try
            {
                do
                {
                    byteCnt = networkStream.Read(readBuffer, 0, readBuffer.Length);
                    fullRequest += System.Text.Encoding.ASCII.GetString(readBuffer, 0, byteCnt);
                }
                while (networkStream.DataAvailable);

                string response = string.Empty;

                // An empty request, such as a client that connects and sends nothing, gets a bare
                // 200 header with no body.
                if (!string.IsNullOrEmpty(fullRequest))
                {
                    string _mutexName = "iUpdWebSrvMutex";
                    Mutex _mut = null;
                    bool m;
                    try
                    {
                        // If the named mutex exists, it is opened. If not, it is created unowned,
                        // with a rule that lets authenticated users synchronize and modify it. If
                        // the mutex exists but full access is denied, it is reopened with just
                        // those two rights.
                        _mut = Mutex.OpenExisting(_mutexName);
                    }
                    catch (WaitHandleCannotBeOpenedException)
                    {
                        SecurityIdentifier sid = new SecurityIdentifier(WellKnownSidType.AuthenticatedUserSid, null);
                        MutexSecurity mSec = new MutexSecurity();
                        MutexAccessRule rule = new MutexAccessRule(sid, MutexRights.Synchronize | MutexRights.Modify, AccessControlType.Allow);
                        mSec.AddAccessRule(rule);
                        _mut = new Mutex(false, _mutexName, out m, mSec);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        _mut = Mutex.OpenExisting(_mutexName, MutexRights.Synchronize | MutexRights.Modify);              
                    }

                    try
                    {
                        // Holding the mutex serializes everything that follows, including
                        // streaming the whole file, for every thread and process using this name.
                        _mut.WaitOne();
                        // For GET /dir/a%20b.bin?x=1 HTTP/1.1, token 1 is /dir/a%20b.bin?x=1. A
                        // request with fewer than two tokens throws here; the mutex is released
                        // and the outer catch logs the error.
                        string[] file = fullRequest.Split(' ');
                        // Continuing the example, slashes become backslashes, trimming gives
                        // dir\a%20b.bin?x=1, and %20 becomes a space. The query is then cut below,
                        // leaving dir\a b.bin. No other escapes are decoded.
                        string path = file[1].Replace("/", "\\").Trim('\\').Replace("%20", " ").Replace("..", "").Replace(":", "");
                        if (path.Contains("?"))
                        {
                            path = path.Remove(path.IndexOf("?"));
                        }
                        // A file is served only if its full path lies under the root and the file
                        // exists.
                        string f = System.IO.Path.GetFullPath(System.IO.Path.Combine(parent.rootDir, path));
                        FileInfo getFile = new FileInfo(f);
                        if (IsUnderRoot(f) && getFile.Exists)
                        {
                            string clientIP = ((IPEndPoint)tcpClient.Client.RemoteEndPoint).Address.ToString();
                            // The logged name is the raw request token with its slashes converted,
                            // taken before %20 decoding and query removal.
                            string fStr = file[1].Replace("/", "\\").Trim('\\');
                            parent.WriteLog(string.Format("Client: {0} request File: {1}", clientIP, fStr));
                            AddToLog(string.Format("Client: {0} request File: {1}", clientIP, fStr));
                            // Header lines end with a bare newline, and the blank line that
                            // follows ends the header block. Content-Length tells the client where
                            // the binary body ends.
                            response = "HTTP/1.1 200 Ok\n";
                            response += "Server: iUpdWebSerber\n";
                            response += "Date: " + DateTime.Now.ToString("r") + "\n";
                            response += "Content-type: application/iUpdateFile\n";
                            response += "Expires: Sat, 26 Jul 1997 05:00:00 GMT\n";
                            response += "Cache-Control: no-cache\n";
                            response += "Content-Disposition: filename= " + System.IO.Path.GetFileName(getFile.FullName) + "\n";
                            response += "Content-Length: " + getFile.Length + "\n";
                            response += "Content-Transfer-Encoding: binary\n";
                            response += "\n";

                            byte[] respBytes = System.Text.Encoding.ASCII.GetBytes(response);
                            networkStream.Write(respBytes, 0, respBytes.Length);

                            // FileShare.Read lets other readers open the file at the same time.
                            // The body is copied in chunks of the socket's send-buffer size.
                            using (FileStream myFileStream = getFile.Open(FileMode.Open, FileAccess.Read, FileShare.Read))
                            {
                                byte[] myBytes = new byte[tcpClient.SendBufferSize];
                                int numBytesRead;
                                while ((numBytesRead = myFileStream.Read(myBytes, 0, myBytes.Length)) > 0)
                                    networkStream.Write(myBytes, 0, numBytesRead);
                            }
                        }
                        else
                        {
                            // A path outside the root and a missing file both get this same 404.
                            parent.WriteLog("File not Found: " + file[1].Replace("/", "\\").Trim('\\'));
                            AddToLog("File not Found: " + file[1].Replace("/", "\\").Trim('\\'));
                            response = "HTTP/1.1 404 Not Found\n";
                            response += "\n";
                            byte[] respBytes = System.Text.Encoding.ASCII.GetBytes(response);
                            networkStream.Write(respBytes, 0, respBytes.Length);
                        }
                    }
                    finally
                    {
                        _mut.ReleaseMutex();
                    }
                }
                else
                {
                    response = "HTTP/1.1 200 Ok\n";
                    response += "\n";
                    byte[] respBytes = System.Text.Encoding.ASCII.GetBytes(response);
                    networkStream.Write(respBytes, 0, respBytes.Length);
                }

            }
            catch(Exception ex)
            {
                // Any failure is reported on both log channels, and the connection is still closed
                // in the finally block.
                parent.WriteLog(ex.ToString());
                AddToLog(ex.ToString());
            }
            finally
            {
                // The connection is closed before this request thread aborts itself.
                networkStream.Close();
                tcpClient.Close();
                Thread.CurrentThread.Abort();
            }
        }
    
    }
}
