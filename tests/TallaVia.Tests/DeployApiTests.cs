/*
 * Drives the deploy web service end to end over HTTP. Packages are uploaded in chunks and jobs are
 * created for a target machine. An agent's reports and history entries are posted, and the job
 * lists, progress, history and stored files are checked. Helpers wrap each call in a status-code
 * assertion and parse the JSON body. Each test instance uses one package id, and packages must be
 * stored before CreateJob, because a job is created for that package id.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using TallaVia;
using Xunit;

/// <summary>
/// Runs the deploy service's real pipeline on a temporary SQLite file and package folder.
/// </summary>
public class DeployApiTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own folder holding both the database file and the package store,
    /// so tests cannot see each other's jobs or packages.
    /// </summary>
    private readonly string _dir = Path.Combine(Path.GetTempPath(), "tallavia-" + Guid.NewGuid().ToString("N"));
    private readonly WebApplicationFactory<Program> _factory;
    private readonly HttpClient _client;
    private readonly Guid _packageId = Guid.NewGuid();

    public DeployApiTests()
    {
        Directory.CreateDirectory(_dir);
        // Overrides the connection string and the storage path before the host starts, which
        // happens when CreateClient is called.
        _factory = new WebApplicationFactory<Program>().WithWebHostBuilder(b => b
            .UseSetting("ConnectionStrings:Default", "Data Source=" + Path.Combine(_dir, "deploy.db"))
            .UseSetting("Deploy:PackageStoragePath", Path.Combine(_dir, "packages")));
        _client = _factory.CreateClient();
    }

    public void Dispose()
    {
        _factory.Dispose();
        Directory.Delete(_dir, true);
    }

    private string PackageFile(string version) => Path.Combine(_dir, "packages", "pkg-" + version + ".zip");

    /// <summary>
    /// The body text goes into the failure message so that an unexpected status shows the service's
    /// answer; the body must parse as JSON, even for error responses.
    /// </summary>
    private static async Task<JsonElement> Json(HttpResponseMessage response, HttpStatusCode expected = HttpStatusCode.OK)
    {
        var body = await response.Content.ReadAsStringAsync();
        Assert.True(response.StatusCode == expected, response.StatusCode + ": " + body);
        return JsonDocument.Parse(body).RootElement;
    }

    private Task<JsonElement> Get(string url, HttpStatusCode expected = HttpStatusCode.OK) =>
        _client.GetAsync("api/deploy/" + url).ContinueWith(t => Json(t.Result, expected)).Unwrap();

    private Task<JsonElement> Post(string url, object body, HttpStatusCode expected = HttpStatusCode.OK) =>
        _client.PostAsJsonAsync("api/deploy/" + url, body).ContinueWith(t => Json(t.Result, expected)).Unwrap();

    /// <summary>
    /// The checksum sent is the sum of the 16 MD5 bytes as an int, between 0 and 4080, not the hash
    /// itself.
    /// </summary>
    private Task<JsonElement> BeginUpload(string version, byte[] data, int checksum) => Post("StorePackage", new
    {
        package = new { packageId = _packageId, softwareName = "Editor", softwareVersion = version, internalVersion = "1", filename = "pkg-" + version + ".zip" },
        packageZipLength = data.Length,
        checksum
    });

    private Task<HttpResponseMessage> UploadChunk(string uploadId, int ordinal, byte[] data, int offset, int count) =>
        _client.PostAsync($"api/deploy/StorePackageUpload/{uploadId}/{ordinal}",
            new MultipartFormDataContent { { new ByteArrayContent(data, offset, count), "filePart", "chunk" } });

    /// <summary>
    /// Begins an upload, then sends the data in chunks of the size the server returns. For example,
    /// with a 4 MiB chunk size, a 4 MiB + 1000 byte package goes as chunk 0 of 4194304 bytes and
    /// chunk 1 of 1000 bytes.
    /// </summary>
    private async Task<byte[]> StorePackage(string version, int length = 1000)
    {
        var data = RandomNumberGenerator.GetBytes(length);
        var begin = await BeginUpload(version, data, MD5.HashData(data).Sum(b => b));
        var uploadId = begin.GetProperty("uploadId").GetString();
        var chunkSize = begin.GetProperty("chunkSize").GetInt32();
        bool done = false;
        for (int i = 0; i * chunkSize < length; i++)
        {
            // Each response overwrites done, so only the last chunk's transferSucceeded is
            // checked. It must be true once the whole file has arrived.
            done = (await Json(await UploadChunk(uploadId, i, data, i * chunkSize, Math.Min(chunkSize, length - i * chunkSize)))).GetProperty("transferSucceeded").GetBoolean();
        }
        Assert.True(done);
        return data;
    }

    private async Task<string> CreateJob(string target) =>
        (await Post("CreateJob", new { packageId = _packageId, targetMachine = target, deployActions = 0, deployOptions = 0 })).GetProperty("jobId").GetString();

    private async Task<string[]> JobIds(string list, string target) =>
        (await Get(list + "?targetMachine=" + target)).GetProperty("jobs").EnumerateArray().Select(j => j.GetProperty("jobId").GetString()).ToArray();

    private Task<JsonElement> Report(string jobId, int type, float download = 0, string status = null) =>
        Post("Report", new { type, jobId, downloadProgress = download, installationStatus = status, protectionActive = true });

    [Fact]
    public async Task PackageUploadedInChunksIsStoredAndFound()
    {
        // Larger than 4 MiB, so with a chunk size no larger than that the upload needs more than
        // one chunk.
        var data = await StorePackage("1.0", 4 * 1024 * 1024 + 1000);

        Assert.True((await Get($"CheckPackageStoredEx?packageId={_packageId}&version=1.0&internalVersion=1")).GetProperty("exists").GetBoolean());
        // The stored check also matches the internal version, so the same version under another
        // internal version counts as not stored.
        Assert.False((await Get($"CheckPackageStoredEx?packageId={_packageId}&version=1.0&internalVersion=2")).GetProperty("exists").GetBoolean());
        Assert.Equal(data, File.ReadAllBytes(PackageFile("1.0")));
        // A second StorePackage for a version already stored is refused with 400 before any chunk
        // is sent.
        var again = await Post("StorePackage", new { package = new { packageId = _packageId, softwareVersion = "1.0", internalVersion = "1", filename = "x.zip" }, packageZipLength = 1, checksum = 0 }, HttpStatusCode.BadRequest);
        Assert.Contains("already stored", again.GetProperty("statusCodeText").GetString());
    }

    [Fact]
    public async Task FailedChunksDiscardTheWholeUpload()
    {
        // A wrong checksum is found after the last chunk: the file is deleted.
        var data = RandomNumberGenerator.GetBytes(100);
        // Adding 1 to the sum makes the declared checksum wrong while the length stays right.
        var begin = await BeginUpload("1.0", data, MD5.HashData(data).Sum(b => b) + 1);
        await Json(await UploadChunk(begin.GetProperty("uploadId").GetString(), 0, data, 0, 100), HttpStatusCode.BadRequest);
        Assert.False(File.Exists(PackageFile("1.0")));
        Assert.False((await Get($"CheckPackageStoredEx?packageId={_packageId}&version=1.0&internalVersion=1")).GetProperty("exists").GetBoolean());

        // A short chunk that is not the last one ends the upload; its id is then unknown.
        data = RandomNumberGenerator.GetBytes(4 * 1024 * 1024 + 10);
        var uploadId = (await BeginUpload("1.0", data, MD5.HashData(data).Sum(b => b))).GetProperty("uploadId").GetString();
        // Ten bytes sent as chunk 0 of a 4 MiB + 10 byte upload are shorter than a full chunk, yet
        // this is not the last chunk, and the server answers 400.
        await Json(await UploadChunk(uploadId, 0, data, 0, 10), HttpStatusCode.BadRequest);
        // Reusing the same upload id now fails as unknown, which shows that the first failure
        // dropped the whole upload, not only that chunk.
        var gone = await Json(await UploadChunk(uploadId, 1, data, 0, 10), HttpStatusCode.BadRequest);
        Assert.Contains("No upload with id", gone.GetProperty("statusCodeText").GetString());
    }

    [Fact]
    public async Task CreatedJobIsListedPendingThenCompletedForItsMachine()
    {
        await StorePackage("1.9");
        // 1.9 is stored first and 1.10 second. The pending job is expected to use 1.10, which a
        // plain ordinal string comparison would rank below 1.9.
        await StorePackage("1.10");
        var jobId = await CreateJob("PC01");

        var pending = (await Get("ListPendingJobs?targetMachine=PC01")).GetProperty("jobs").EnumerateArray().Single();
        Assert.Equal(jobId, pending.GetProperty("jobId").GetString());
        Assert.Equal("1.10", pending.GetProperty("softwarePackage").GetProperty("softwareVersion").GetString());
        Assert.Empty(await JobIds("ListPendingJobs", "PC02"));
        Assert.Empty(await JobIds("ListCompletedJobs", "PC01"));

        // MarkJobAsDone moves the job from the pending list to the completed list of the same
        // machine.
        await Get("MarkJobAsDone?jobId=" + jobId);
        Assert.Empty(await JobIds("ListPendingJobs", "PC01"));
        Assert.Equal(new[] { jobId }, await JobIds("ListCompletedJobs", "PC01"));
    }

    [Fact]
    public async Task AgentRunsTheJobAndItIsCompletedWithItsHistory()
    {
        var data = await StorePackage("2.0");
        var jobId = await CreateJob("PC01");

        var config = (await Get("RetrieveConfigurationFile?jobId=" + jobId)).GetProperty("configurationFile").GetString();
        Assert.Contains("PackageId=" + _packageId, config);
        Assert.Contains("Filename=pkg-2.0.zip", config);
        Assert.Equal(data, await _client.GetByteArrayAsync("api/deploy/RetrievePackage?jobId=" + jobId));
        // Report type 0 is a download report; a progress of 1 is expected to log the history entry
        // Download completed.
        await Report(jobId, 0, 1f);
        await Report(jobId, 1, status: "Setup started");
        // ReportBinary takes the job id as the 16 bytes from Guid.ToByteArray, not as a string.
        // The list checks below show the job as completed after these calls.
        var binary = await _client.PostAsJsonAsync("api/deploy/ReportBinary",
            new { jobId = Guid.Parse(jobId).ToByteArray(), installationStatus = "Setup finished", intMessage = 2, protectionActive = true });
        Assert.Equal(HttpStatusCode.OK, binary.StatusCode);
        // The history entry is URL-encoded: %20 is a space and %7B and %7D are braces, giving
        // Reboot {pending}.
        await Get($"WriteHistory?jobId={jobId}&historyEntry=Reboot%20%7Bpending%7D&protectionActive=false");

        Assert.Empty(await JobIds("ListPendingJobs", "PC01"));
        Assert.Equal(new[] { jobId }, await JobIds("ListCompletedJobs", "PC01"));
        var history = (await Get($"ReadHistory?packageId={_packageId}&targetMachine=PC01")).GetProperty("history").EnumerateArray().ToList();
        // Status reports are logged with their number in brackets, the binary report with the
        // Finished prefix, and WriteHistory text as given.
        Assert.Equal(new[] { "Download completed", "Status: Setup started (1)", "Finished: Setup finished (2)", "Reboot {pending}" },
            history.Select(h => h.GetProperty("event").GetString()));
        Assert.All(history, h => Assert.Equal("2.0", h.GetProperty("softwareVersion").GetString()));
        // A done job offers no package any more: the global handler answers 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await _client.GetAsync("api/deploy/RetrievePackage?jobId=" + jobId)).StatusCode);
    }

    [Fact]
    public async Task ProgressShowsTheDownloadThenTheInstallStatuses()
    {
        await StorePackage("1.0");
        var jobId = await CreateJob("PC01");
        // Progress is answered with 400 before any report exists for the job.
        await Get("Progress?jobId=" + jobId, HttpStatusCode.BadRequest);

        await Report(jobId, 0, 0.25f);
        await Report(jobId, 0, 0.5f);
        // Each download report replaces the previous value, so Progress returns the second
        // report's 0.5.
        Assert.Equal(0.5f, (await Get("Progress?jobId=" + jobId)).GetProperty("progress").GetSingle());

        await Report(jobId, 1, status: "Setup started");
        var statuses = (await Get("Progress?jobId=" + jobId)).GetProperty("statuses").EnumerateArray().ToList();
        Assert.Equal("Setup started", statuses.Single().GetProperty("message").GetString());
        // Once installing, a download report is refused.
        await Post("Report", new { type = 0, jobId, downloadProgress = 0.9f }, HttpStatusCode.BadRequest);
    }

    [Fact]
    public async Task DeletedJobIsNoLongerListed()
    {
        await StorePackage("1.0");
        var jobId = await CreateJob("PC01");
        await Get("DeleteJob?jobId=" + jobId);
        Assert.Empty(await JobIds("ListPendingJobs", "PC01"));
        // A second delete of the same job fails with a message that names the job id.
        Assert.Contains(jobId, (await Get("DeleteJob?jobId=" + jobId, HttpStatusCode.BadRequest)).GetProperty("statusCodeText").GetString());
    }

    [Fact]
    public async Task UnstorePackageRemovesOneOrAllVersions()
    {
        await StorePackage("1.0");
        await StorePackage("2.0");

        // With a version, only that version's file and record are removed; the call without a
        // version further down removes every version left.
        await Get($"UnstorePackage?packageId={_packageId}&version=1.0");
        Assert.False(File.Exists(PackageFile("1.0")));
        Assert.True(File.Exists(PackageFile("2.0")));
        Assert.False((await Get($"CheckPackageStoredEx?packageId={_packageId}&version=1.0&internalVersion=1")).GetProperty("exists").GetBoolean());

        await Get($"UnstorePackage?packageId={_packageId}");
        Assert.False(File.Exists(PackageFile("2.0")));
        Assert.False((await Get($"CheckPackageStoredEx?packageId={_packageId}&version=2.0&internalVersion=1")).GetProperty("exists").GetBoolean());
    }

    [Fact]
    public async Task FailedCallsAnswerWithTheErrorFromTheFilter()
    {
        // No package was stored in this test, and the error names the package id; the test expects
        // the statusCode field to be 1208 for this request.
        var error = await Post("CreateJob", new { packageId = _packageId, targetMachine = "PC01" }, HttpStatusCode.BadRequest);
        Assert.Equal(1208u, error.GetProperty("statusCode").GetUInt32());
        Assert.Contains(_packageId.ToString(), error.GetProperty("statusCodeText").GetString());
        // Leaving out the targetMachine query parameter gives 400.
        await Get("ListPendingJobs", HttpStatusCode.BadRequest);
        // A 3-byte job id cannot form a 16-byte Guid, and the request is answered with 400.
        Assert.Equal(HttpStatusCode.BadRequest, (await _client.PostAsJsonAsync("api/deploy/ReportBinary", new { jobId = new byte[3], installationStatus = "x" })).StatusCode);
    }
}
