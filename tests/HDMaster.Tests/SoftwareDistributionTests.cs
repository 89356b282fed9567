/*
 * Runs software distribution end to end against a TallaVia server that each deploy test starts
 * itself: a task is uploaded, listed as open, run by a client agent, and read back with progress,
 * completed state and history, then deleted. A second test checks the error code and text when
 * nothing listens. A third downloads a catalogue package into the local library and removes it
 * again. Each test instance has its own temp folder, created in the constructor and deleted in
 * Dispose, which holds the server's database and package store, the package file and the
 * catalogue. StartTallaVia must run before any gateway call, because it sets the static base
 * address that Class_DKIDeployGatewayCom uses and records the address the agent is given.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using HDMaster;
using HDMaster.SoftwareDistribution;
using BelreVel;
using HDMShare;
using RdtGateLib;
using RDT.DKIDeployFiles;
using TallaVia.ViewModels;
using Xunit;

/// <summary>
/// Deploy tasks through a real TallaVia (006, started on a free port) and the package library
/// through the catalogue stand-in (stubs/Catalogue).
/// </summary>
public class SoftwareDistributionTests : IDisposable
{
    /// <summary>
    /// A new Guid per test instance, so runs do not share a database, store or package file;
    /// Dispose deletes the whole tree.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "hdm-deploy-" + Guid.NewGuid().ToString("N"));
    private Process _tallaVia;
    private string _tallaViaAddress;

    /// <summary>
    /// Binding to port 0 lets the operating system choose an unused loopback port. The listener is
    /// stopped at once, so the caller can bind that number itself.
    /// </summary>
    private static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>
    /// Walks up from the test assembly's folder until a directory contains inName, and returns that
    /// child path. If no ancestor has it, Parent reaches null and the loop throws.
    /// </summary>
    private static string RepoFolder(string inName)
    {
        DirectoryInfo dir = new DirectoryInfo(Path.GetDirectoryName(typeof(SoftwareDistributionTests).Assembly.Location));
        while (!Directory.Exists(Path.Combine(dir.FullName, inName)))
        {
            dir = dir.Parent;
        }
        return Path.Combine(dir.FullName, inName);
    }

    public SoftwareDistributionTests()
    {
        Directory.CreateDirectory(_dir);
    }

    /// <summary>
    /// Starts the built TallaVia on a free port with its database and package store in the test
    /// folder, and points the gateway client at it.
    /// </summary>
    private void StartTallaVia()
    {
        // The same address is passed to TallaVia as --urls, polled until it answers, set as the
        // gateway base address, and later handed to the agent as its deploy address.
        string address = "http://127.0.0.1:" + FreePort() + "/";
        ProcessStartInfo start = new ProcessStartInfo("dotnet", "exec TallaVia.dll --urls " + address) { WorkingDirectory = Path.Combine(RepoFolder("006_TallaVia"), "bin", "Debug", "net10.0"), UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        // Following the .NET configuration convention, double underscores stand for section
        // separators, so these override the connection string and the package storage path and
        // keep the SQLite file and uploaded packages inside _dir.
        start.EnvironmentVariables["ConnectionStrings__Default"] = "Data Source=" + Path.Combine(_dir, "deploy.db");
        start.EnvironmentVariables["Deploy__PackageStoragePath"] = Path.Combine(_dir, "store");
        _tallaVia = Process.Start(start);
        // Both streams are redirected, so they are read asynchronously; otherwise the server could
        // block on a full pipe.
        _tallaVia.BeginOutputReadLine();
        _tallaVia.BeginErrorReadLine();
        _tallaViaAddress = address;
        // Polls at most 120 times at 500 ms, about one minute. On timeout the loop simply ends
        // without failing, so a server that never came up shows only as failing gateway calls
        // later.
        for (int i = 0; i < 120 && !Answers(address); i++)
        {
            Thread.Sleep(500);
        }
        Class_DKIDeployGatewayCom.BaseAddress = address;
    }

    /// <summary>
    /// WebClient throws both when the connection fails and on HTTP error statuses, so only a
    /// successful response from the root counts as up.
    /// </summary>
    private static bool Answers(string inAddress)
    {
        try
        {
            using (WebClient client = new WebClient())
            {
                client.DownloadString(inAddress);
                return true;
            }
        }
        catch (Exception)
        {
            return false;
        }
    }

    /// <summary>
    /// The server is killed and awaited before the folder is deleted, so its files are no longer in
    /// use. Tests that never started it skip this step.
    /// </summary>
    public void Dispose()
    {
        if (_tallaVia != null)
        {
            _tallaVia.Kill();
            _tallaVia.WaitForExit();
        }
        Directory.Delete(_dir, true);
    }

    /// <summary>
    /// Writes inLength pseudo-random bytes to editor.zip; the fixed seed 7 makes the content the
    /// same on every run. Each call returns a package with a new PackageId, whose Filename matches
    /// the file written.
    /// </summary>
    private SoftwarePackageToDisplay Package(int inLength, out string outFile)
    {
        outFile = Path.Combine(_dir, "editor.zip");
        byte[] data = new byte[inLength];
        new Random(7).NextBytes(data);
        File.WriteAllBytes(outFile, data);
        return new SoftwarePackageToDisplay { PackageId = Guid.NewGuid(), SoftwareName = "Editor", SoftwareVersion = "2.1", InternalVersion = "3", Filename = "editor.zip", Author = "test" };
    }

    /// <summary>
    /// Turns the callback-based upload into a blocking call. The completion callback stores the
    /// code and job id and signals the event, and the test fails if that does not happen within 60
    /// s.
    /// </summary>
    private static (ushort code, string jobId) Upload(string inFile, string inClient, SoftwarePackageToDisplay inPackage, IProgress<float> inProgress)
    {
        (ushort, string) result = (ushort.MaxValue, null);
        ManualResetEvent done = new ManualResetEvent(false);
        new Thread_DKIUploadTask(inFile, new ClientStrk { Name = inClient }, inPackage, DeployOptions.None, inProgress,
            (code, client, jobId, kind) => { result = (code, jobId); done.Set(); }, 74, null, DeployActions.Install);
        Assert.True(done.WaitOne(60000));
        return result;
    }

    /// <summary>
    /// The client agent stand-in (stubs/ClientAgent) for inClient on a gate in this process, sent the
    /// action the main window's run-now sends; returns once the agent answered it.
    /// </summary>
    private void RunOpenTasksOnAgent(string inClient)
    {
        // The gate runs in this process on a fresh port; the agent and the master client are both
        // given that port.
        string port = FreePort().ToString();
        BelreVelService gate = new BelreVelService(new BelreVelConfig { LocalPort = port });
        gate.Main();
        // The agent is loaded by assembly name and driven through reflection. Its constructor gets
        // the client name, fixed address strings, the namespace, the gate port, and a map whose
        // deploy entry points it at the server from StartTallaVia.
        Type agentType = Assembly.Load("ClientAgent").GetType("ClientAgent.Agent", true);
        object agent = Activator.CreateInstance(agentType, inClient, "00:11:22:33:44:77", "127.0.0.4", "HDGUARDTrial", port, new Dictionary<string, string> { ["deploy"] = _tallaViaAddress });
        GateClient master = new GateClient(new BelreVelConfig { LocalPort = port }, GateClient.DefaultProduct, false);
        // Both the base namespace and its extended-data variant are set, because the agent
        // registers in the first and its answer is read from the second.
        master.setNamespace("HDGUARDTrial");
        master.setNamespace("HDGUARDTrial" + SharedFunctions.ExtendedDataSuffix);
        try
        {
            agentType.GetMethod("Start").Invoke(agent, null);
            Assert.True(master.connect());
            // With a null name, package looks up the client's own entry in the base namespace. Any
            // other name is appended to the client name and looked up in the extended namespace,
            // for example "PC01" + "_" + the kind string for the answer.
            Func<string, GatePackage> package = inName => master.getPackage(inName == null ? "HDGUARDTrial" : "HDGUARDTrial" + SharedFunctions.ExtendedDataSuffix, inClient + inName);
            // Waits up to 10 s for the agent to register, because sendAction needs the agent's
            // package as its target.
            for (int i = 0; i < 100 && package(null) == null; i++)
            {
                Thread.Sleep(100);
            }
            master.sendAction(SharedFunctions.GetSimpleSendString(PackageKind.GetPackageKindString(71), string.Empty), package(null));
            // Waits up to 30 s for the answer package. Neither wait asserts, so a timeout surfaces
            // only in the caller's later checks.
            for (int i = 0; i < 300 && package("_" + PackageKind.GetPackageKindString(71)) == null; i++)
            {
                Thread.Sleep(100);
            }
        }
        finally
        {
            // Teardown runs even when connect fails, in reverse order of setup: master, then
            // agent, then gate.
            master.disconnect();
            agentType.GetMethod("Stop").Invoke(agent, null);
            gate.StopNow();
        }
    }

    [Fact]
    public void AddedTaskIsPendingThenCompletedWithHistoryAndCanBeDeleted()
    {
        StartTallaVia();
        List<float> progress = new List<float>();
        SoftwarePackageToDisplay package = Package(5 * 1024 * 1024, out string file);
        (ushort code, string jobId) = Upload(file, "PC01", package, new SyncProgress(progress));
        // Because SyncProgress records on the reporting thread, the list is complete when Upload
        // returns. Exactly two reports are expected, and the last must be 1.
        Assert.Equal(0, code);
        Assert.Equal(2, progress.Count);
        Assert.Equal(1f, progress.Last());

        // Single also requires that PC01 has exactly one open task after the upload.
        JobToDisplay job = Class_DKIDeployGatewayCom.DKIGetOpenTasksForClient("PC01", out uint statusCode, out string statusText).Single();
        Assert.Equal(jobId, job.JobId.ToString());
        // The package's text form is its name and version joined by a space.
        Assert.Equal("Editor 2.1", job.SoftwarePackage.ToString());

        // After the agent has run the open tasks, the progress, the open list, the completed list
        // and the history must all show the install.
        RunOpenTasksOnAgent("PC01");
        Assert.Contains(((InstallProgressResult)Class_DKIDeployGatewayCom.DKIGetCurrentTaskProgress(job, out statusText)).Statuses, x => x.Message.Contains("Installing editor.zip"));

        Assert.Empty(Class_DKIDeployGatewayCom.DKIGetOpenTasksForClient("PC01", out statusCode, out statusText));
        Assert.Equal(job.JobId, Class_DKIDeployGatewayCom.DKIGetCompletedTasksForClient("PC01", out statusCode, out statusText).Single().JobId);
        ReadHistoryResult history = Class_DKIDeployGatewayCom.DKIGetHistoryForTask(job, out statusText);
        Assert.Null(statusText);
        Assert.Contains(history.History, x => x.JobId == job.JobId && x.Event.Contains("Installed editor.zip"));

        // A second client gets the stored package without a new upload.
        File.Delete(file);
        // The same package object, and so the same PackageId, is reused for PC02 even though the
        // local file has been deleted, and the upload must still return 0.
        Assert.Equal(0, Upload(file, "PC02", package, null).code);

        Class_DKIDeployGatewayCom.DKIDeleteTaskForClient(job.JobId, out statusText);
        Assert.Null(statusText);
        Assert.Empty(Class_DKIDeployGatewayCom.DKIGetCompletedTasksForClient("PC01", out statusCode, out statusText));
        // Deleting the same job a second time fails, and the status text names the job id.
        Class_DKIDeployGatewayCom.DKIDeleteTaskForClient(job.JobId, out statusText);
        Assert.Contains(job.JobId.ToString(), statusText);
    }

    [Fact]
    public void UnreachableGatewayGivesErrorCodeAndText()
    {
        SoftwarePackageToDisplay package = Package(100, out string file);
        // The freshly released port has no listener, so the query and the upload both fail to
        // connect. The query returns null, and both report code 1208.
        Class_DKIDeployGatewayCom.BaseAddress = "http://127.0.0.1:" + FreePort() + "/";
        Assert.Null(Class_DKIDeployGatewayCom.DKIGetOpenTasksForClient("PC01", out uint statusCode, out string statusText));
        Assert.Equal(1208u, statusCode);
        Assert.False(string.IsNullOrEmpty(statusText));
        Assert.Equal(1208, Upload(file, "PC01", package, null).code);
    }

    [Fact]
    public void CataloguePackageIsDownloadedIntoTheLibraryAndRemoved()
    {
        string catalogue = Path.Combine(_dir, "catalogue");
        Directory.CreateDirectory(catalogue);
        // One package description and its 3000-byte file. The search below finds it by its
        // description in either letter case, and does not find it for "editor".
        File.WriteAllText(Path.Combine(catalogue, "viewer.json"), "{\"PackageId\":\"" + Guid.NewGuid() + "\",\"SoftwareName\":\"Viewer\",\"SoftwareVersion\":\"1.0\",\"Filename\":\"viewer.zip\",\"Author\":\"x\",\"Description\":\"image viewer\"}");
        File.WriteAllBytes(Path.Combine(catalogue, "viewer.zip"), new byte[3000]);
        Class_DKISearch.Address = "http://127.0.0.1:" + FreePort() + "/";
        Options options = new Options { HDGUARDdeployPackagesFolder = Path.Combine(_dir, "library") };
        // The catalogue server is a .NET Framework executable run under mono, with the catalogue
        // folder and the listen address as arguments. Standard input is redirected and kept open.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(RepoFolder("stubs"), "Catalogue", "bin", "Debug", "net48", "Catalogue.exe") + "\" \"" + catalogue + "\" " + Class_DKISearch.Address) { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
        Process server = Process.Start(start);
        try
        {
            // Blocks until the server writes its first line, which serves as its ready signal.
            server.StandardOutput.ReadLine();
            Assert.Empty(Class_DKISearch.FindSoftware(options, "editor", options.Proxy, out string error, 0, 25).Results);
            SoftwareSearchResultsToDisplay found = Class_DKISearch.FindSoftware(options, "IMAGE", options.Proxy, out error, 0, 25);
            SoftwarePackageToDisplay package = found.Results.Single();

            Class_DKILibrary library = Class_DKILibrary.GetInstance(options.HDGUARDdeployPackagesFolder);
            ManualResetEvent done = new ManualResetEvent(false);
            double? last = null;
            // The callback records every percent. The test treats a size of -1 together with a
            // percent other than -1 as finished, and the last percent must then be 100.
            new Class_DKIDownloader((o, size, bytes, percent) => { last = percent; if (size == -1 && percent != -1) { done.Set(); } }, null, options).GetSoftware(package.PackageId, package.Filename, found.SearchId);
            Assert.True(done.WaitOne(30000));
            Assert.Equal(100, last);
            // After registration, the library's path for the package must hold the full 3000
            // downloaded bytes.
            library.Add(package);
            Assert.True(library.Contains(package.PackageId));
            Assert.Equal(3000, new FileInfo(library.GetPackageFilePath(package)).Length);

            // Remove both drops the entry and deletes the package file.
            library.Remove(package);
            Assert.False(library.Contains(package.PackageId));
            Assert.False(File.Exists(library.GetPackageFilePath(package)));
        }
        finally
        {
            // Kill runs in finally, so the server also ends when an assertion fails.
            server.Kill();
            server.WaitForExit();
        }
    }

    /// <summary>
    /// Records progress on the reporting thread (Progress&lt;T&gt; would post it later).
    /// </summary>
    private class SyncProgress : IProgress<float>
    {
        /// <summary>
        /// The caller's own list, filled in place, so the test reads the reports directly.
        /// </summary>
        private readonly List<float> _values;

        public SyncProgress(List<float> inValues)
        {
            _values = inValues;
        }

        public void Report(float inValue)
        {
            _values.Add(inValue);
        }
    }
}
