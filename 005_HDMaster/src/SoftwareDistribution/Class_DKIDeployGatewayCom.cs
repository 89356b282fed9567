/*
 * Wraps the deploy gateway's HTTP routes in blocking calls that give a typed answer, or null
 * together with a status code and text. Each gateway route goes through Call, mostly by way of Get
 * or Post, on one shared HttpClient that is rebuilt whenever BaseAddress changes. The two job
 * lists pass through Jobs, which turns empty icons into null. DKIUploadTask asks whether the
 * package version is stored, otherwise announces its size and checksum, sends it in numbered
 * chunks, and then creates the job, stopping at the first failed step.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RDT.DKIDeployFiles;
using TallaVia.ViewModels;

namespace HDMaster.SoftwareDistribution
{
    /// <summary>
    /// HTTP client of the deploy gateway (TallaVia, routes "api/deploy/..."). Every call blocks and
    /// is made from the worker threads (Thread_DKI*). A failed call gives null/false and the error
    /// text of the gateway (its ApiResult) or of the connection.
    /// </summary>
    public static class Class_DKIDeployGatewayCom
    {
        /// <summary>ERROR_EXTENDED_ERROR: the code a failed deploy call reports.</summary>
        private const uint ErrorCode = 1208;

        /// <summary>
        /// Shared by every call and replaced only by the Client getter, never directly.
        /// </summary>
        private static HttpClient _client;

        /// <summary>
        /// Address of the deploy gateway, from the setting "DeployGatewayAddress" in HDMaster.exe.config.
        /// </summary>
        public static string BaseAddress { get; set; } = ConfigurationManager.AppSettings["DeployGatewayAddress"] ?? "http://127.0.0.1:5080/";

        private static HttpClient Client
        {
            get
            {
                Uri uri = new Uri(new Uri(BaseAddress.TrimEnd('/') + "/"), "api/deploy/");
                // BaseAddress and Timeout cannot be changed once a client has sent a request, so a
                // changed address needs a new client.
                if (_client == null || _client.BaseAddress != uri)
                {
                    _client = new HttpClient { BaseAddress = uri, Timeout = TimeSpan.FromMinutes(5) };
                }
                return _client;
            }
        }

        /// <summary>
        /// Sends one request and reads the answer as T. A 400 answer carries the gateway's error
        /// (statusCode, statusCodeText); any other failure gives the HTTP status or the exception.
        /// </summary>
        private static T Call<T>(Func<HttpClient, HttpResponseMessage> inRequest, out uint outStatusCode, out string outStatusCodeText) where T : class
        {
            // A successful call leaves code 0 and a null text, which callers use to tell success
            // from failure.
            outStatusCode = 0;
            outStatusCodeText = null;
            try
            {
                using (HttpResponseMessage response = inRequest(Client))
                {
                    // The body is read before the status is checked so that an error answer can
                    // still be parsed.
                    string body = response.Content.ReadAsStringAsync().Result;
                    if (response.IsSuccessStatusCode)
                    {
                        // A JObject answer is kept as a raw tree so that the caller can inspect
                        // its keys.
                        return typeof(T) == typeof(JObject) ? JObject.Parse(body) as T : JsonConvert.DeserializeObject<T>(body);
                    }
                    // Only a body that looks like a JSON object is read as ApiResult; an HTML or
                    // empty error page gives null here.
                    ApiResult error = body.TrimStart().StartsWith("{") ? JsonConvert.DeserializeObject<ApiResult>(body) : null;
                    outStatusCode = error != null && error.StatusCode != 0 ? error.StatusCode : ErrorCode;
                    // Example: a 404 answer with an empty body gives code 1208 and the text "404
                    // Not Found".
                    outStatusCodeText = error != null && !string.IsNullOrEmpty(error.StatusCodeText) ? error.StatusCodeText : (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception ex)
            {
                outStatusCode = ErrorCode;
                // Blocking with .Result wraps failures in AggregateException, so the inner
                // exception's message is reported, e.g. a request or timeout error.
                outStatusCodeText = (ex is AggregateException && ex.InnerException != null ? ex.InnerException : ex).Message;
            }
            return null;
        }

        private static T Get<T>(string inUrl, out uint outStatusCode, out string outStatusCodeText) where T : class
        {
            return Call<T>(c => c.GetAsync(inUrl).Result, out outStatusCode, out outStatusCodeText);
        }

        private static T Post<T>(string inUrl, object inBody, out uint outStatusCode, out string outStatusCodeText) where T : class
        {
            return Call<T>(c => c.PostAsync(inUrl, new StringContent(JsonConvert.SerializeObject(inBody), Encoding.UTF8, "application/json")).Result, out outStatusCode, out outStatusCodeText);
        }

        /// <summary>
        /// Null becomes an empty value and everything is percent-escaped, e.g. "PC 01" becomes
        /// "PC%2001".
        /// </summary>
        private static string Q(object inValue)
        {
            return Uri.EscapeDataString(inValue == null ? string.Empty : inValue.ToString());
        }

        /// <summary>
        /// The jobs of a list answer. A package stored without icon comes back with an empty one,
        /// which counts as none.
        /// </summary>
        private static IReadOnlyCollection<JobToDisplay> Jobs(ListJobsResult inResult)
        {
            if (inResult == null)
            {
                return null;
            }
            // A missing job list counts as empty.
            foreach (JobToDisplay job in inResult.Jobs ?? new List<JobToDisplay>())
            {
                if (job.SoftwarePackage != null && job.SoftwarePackage.Icon != null && job.SoftwarePackage.Icon.Length == 0)
                {
                    job.SoftwarePackage.Icon = null;
                }
            }
            // An empty list, not null, so that callers can tell "no jobs" from a failed call.
            return inResult.Jobs ?? new List<JobToDisplay>();
        }

        public static IReadOnlyCollection<JobToDisplay> DKIGetOpenTasksForClient(string inClientName, out uint outStatusCode, out string outStatusCodeText)
        {
            return Jobs(Get<ListJobsResult>("ListPendingJobs?targetMachine=" + Q(inClientName), out outStatusCode, out outStatusCodeText));
        }

        public static IReadOnlyCollection<JobToDisplay> DKIGetCompletedTasksForClient(string inClientName, out uint outStatusCode, out string outStatusCodeText)
        {
            return Jobs(Get<ListJobsResult>("ListCompletedJobs?targetMachine=" + Q(inClientName), out outStatusCode, out outStatusCodeText));
        }

        public static void DKIDeleteTaskForClient(Guid inJobId, out string outStatusCodeText)
        {
            // The status code is dropped; a null text after the call means the job was deleted.
            Get<ApiResult>("DeleteJob?jobId=" + Q(inJobId), out uint statusCode, out outStatusCodeText);
        }

        public static ReadHistoryResult DKIGetHistoryForTask(JobToDisplay inJob, out string outStatusCodeText)
        {
            return Get<ReadHistoryResult>("ReadHistory?packageId=" + Q(inJob.SoftwarePackage.PackageId) + "&targetMachine=" + Q(inJob.TargetMachine), out uint statusCode, out outStatusCodeText);
        }

        /// <summary>
        /// The answer names no type: a "progress" value is a download, a "statuses" list an
        /// installation.
        /// </summary>
        public static ProgressResult DKIGetCurrentTaskProgress(JobToDisplay inJob, out string outStatusCodeText)
        {
            // Read as JObject because the progress answer has two possible shapes.
            JObject result = Get<JObject>("Progress?jobId=" + Q(inJob.JobId), out uint statusCode, out outStatusCodeText);
            JToken token;
            if (result == null)
            {
                return null;
            }
            // "statuses" is tested first, so an answer carrying both keys counts as an
            // installation; key matching ignores case.
            if (result.TryGetValue("statuses", StringComparison.OrdinalIgnoreCase, out token))
            {
                return result.ToObject<InstallProgressResult>();
            }
            if (result.TryGetValue("progress", StringComparison.OrdinalIgnoreCase, out token))
            {
                return new DownloadProgressResult(token.Value<float>());
            }
            // An answer with neither key gives null, with the compact JSON as error text.
            outStatusCodeText = "Unknown progress answer: " + result.ToString(Formatting.None);
            return null;
        }

        /// <summary>
        /// The gateway's checksum of a package file: the sum of the 16 bytes of its MD5 hash.
        /// </summary>
        public static int CalculateChecksum(Stream inData)
        {
            using (MD5 md5 = MD5.Create())
            {
                // The sum ranges from 0 to 4080 (16 × 255).
                return md5.ComputeHash(inData).Sum(b => (int)b);
            }
        }

        /// <summary>
        /// Stores the package on the gateway unless this version is there already (in chunks of
        /// the size the gateway asks for, reporting the share sent), then creates the job for the
        /// client.
        /// </summary>
        public static bool DKIUploadTask(string inPackageFilePath, string inClientName, SoftwarePackageToDisplay inSoftwareData, DeployOptions inDeployOptions, IProgress<float> inProgress, out string outJobIdAsString, Dictionary<string, string> inAdditionalOptions, DeployActions inDeployActions)
        {
            outJobIdAsString = null;
            uint statusCode;
            string statusCodeText;
            CheckPackageStoredResult stored = Get<CheckPackageStoredResult>("CheckPackageStoredEx?packageId=" + Q(inSoftwareData.PackageId) + "&version=" + Q(inSoftwareData.SoftwareVersion) + "&internalVersion=" + Q(inSoftwareData.InternalVersion), out statusCode, out statusCodeText);
            // Null means the check call itself failed; the status text is not passed on.
            if (stored == null)
            {
                return false;
            }
            if (!stored.Exists)
            {
                using (FileStream file = File.OpenRead(inPackageFilePath))
                {
                    // The checksum reads the whole stream, so the rewind on the next line is
                    // needed before chunks are sent.
                    int checksum = CalculateChecksum(file);
                    file.Position = 0;
                    JObject begin = Post<JObject>("StorePackage", new StorePackageModel { Package = inSoftwareData, PackageZipLength = file.Length, Checksum = checksum }, out statusCode, out statusCodeText);
                    if (begin == null)
                    {
                        return false;
                    }
                    // The upload id and the chunk size come from the gateway's answer to
                    // StorePackage and address every chunk that follows.
                    string uploadId = (string)begin.GetValue("uploadId", StringComparison.OrdinalIgnoreCase);
                    int chunkSize = (int)begin.GetValue("chunkSize", StringComparison.OrdinalIgnoreCase);
                    byte[] buffer = new byte[chunkSize];
                    bool transferSucceeded = false;
                    // Ordinals count from 0. Example: a 10 MB file with 4 MB chunks sends chunks
                    // 0, 1 and 2, the last holding 2 MB.
                    for (int ordinal = 0; file.Position < file.Length; ordinal++)
                    {
                        int count = 0;
                        int read;
                        // Read may return fewer bytes than asked, so it loops until the chunk is
                        // full or the file ends.
                        while (count < chunkSize && (read = file.Read(buffer, count, chunkSize - count)) > 0)
                        {
                            count += read;
                        }
                        // Only the first count bytes are sent, so a short last chunk carries no
                        // stale bytes from the reused buffer.
                        MultipartFormDataContent content = new MultipartFormDataContent { { new ByteArrayContent(buffer, 0, count), "filePart", Path.GetFileName(inPackageFilePath) } };
                        StorePackageUploadResult chunk = Call<StorePackageUploadResult>(c => c.PostAsync("StorePackageUpload/" + uploadId + "/" + ordinal, content).Result, out statusCode, out statusCodeText);
                        if (chunk == null)
                        {
                            return false;
                        }
                        // Each chunk overwrites the flag, so only the last chunk's answer decides
                        // success.
                        transferSucceeded = chunk.TransferSucceeded;
                        // Reports the share sent, e.g. 4 MB of 10 MB gives 0.4.
                        inProgress?.Report((float)file.Position / file.Length);
                    }
                    if (!transferSucceeded)
                    {
                        return false;
                    }
                }
            }
            // Runs whether the package was uploaded just now or was already stored.
            CreateJobResult job = Post<CreateJobResult>("CreateJob", new CreateJobModel { PackageId = inSoftwareData.PackageId, TargetMachine = inClientName, DeployActions = inDeployActions, DeployOptions = inDeployOptions, AdditionalOptions = inAdditionalOptions }, out statusCode, out statusCodeText);
            if (job == null)
            {
                return false;
            }
            outJobIdAsString = job.JobId.ToString();
            return true;
        }
    }
}
