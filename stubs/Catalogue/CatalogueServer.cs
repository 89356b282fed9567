// Stand-in for the vendor's online software catalogue that the package manager of 005_HDMaster
// searches and downloads from (Class_DKISearch, Class_DKIDownloader); the real server can't be had.
// It serves a folder: each package is a description "<name>.json" (the fields of
// TallaVia.ViewModels.SoftwarePackageToDisplay: PackageId, SoftwareName, SoftwareVersion,
// InternalVersion, Filename, Author, Description, Hints, Icon as base64) beside its package file.
//   GET search?text=&page=&count=   one page of the packages whose name, author, description or
//                                   hints contain the text: {SearchId, Results[]}, Filesize filled in
//   GET download?id=<PackageId>     the package file
// Start: mono Catalogue.exe <folder> [http://127.0.0.1:5090/]
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Catalogue
{
    public class CatalogueServer : IDisposable
    {
        private readonly string _folder;
        private readonly HttpListener _listener = new HttpListener();

        public CatalogueServer(string inFolder, string inPrefix)
        {
            _folder = inFolder;
            _listener.Prefixes.Add(inPrefix);
        }

        public static void Main(string[] args)
        {
            using (CatalogueServer server = new CatalogueServer(args[0], args.Length > 1 ? args[1] : "http://127.0.0.1:5090/"))
            {
                server.Start();
                Console.WriteLine("Catalogue of " + args[0] + " listening. Enter ends it.");
                if (Console.ReadLine() == null)
                {
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
                }
            }
        }

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnRequest, null);
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private JObject[] Packages()
        {
            return Directory.GetFiles(_folder, "*.json").Select(f => JObject.Parse(File.ReadAllText(f))).OrderBy(p => (string)p["SoftwareName"]).ToArray();
        }

        private void OnRequest(IAsyncResult inResult)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(inResult);
                _listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException)
            {
                return;
            }
            using (HttpListenerResponse response = context.Response)
            {
                try
                {
                    string path = context.Request.Url.AbsolutePath.TrimEnd('/');
                    var query = context.Request.QueryString;
                    if (path.EndsWith("/search"))
                    {
                        string text = query["text"] ?? string.Empty;
                        int page = int.Parse(query["page"] ?? "0");
                        int count = int.Parse(query["count"] ?? "25");
                        JObject[] hits = Packages().Where(p => new[] { "SoftwareName", "Author", "Description", "Hints" }.Any(k => ((string)p[k] ?? string.Empty).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)).Skip(page * count).Take(count).ToArray();
                        foreach (JObject hit in hits)
                        {
                            hit["Filesize"] = (new FileInfo(Path.Combine(_folder, (string)hit["Filename"])).Length / 1024.0).ToString("0.0") + " KB";
                        }
                        byte[] body = Encoding.UTF8.GetBytes(new JObject { ["SearchId"] = Guid.NewGuid(), ["Results"] = new JArray(hits) }.ToString(Formatting.None));
                        response.ContentType = "application/json";
                        response.OutputStream.Write(body, 0, body.Length);
                    }
                    else if (path.EndsWith("/download"))
                    {
                        JObject package = Packages().FirstOrDefault(p => string.Equals((string)p["PackageId"], query["id"], StringComparison.OrdinalIgnoreCase));
                        if (package == null)
                        {
                            response.StatusCode = 404;
                            return;
                        }
                        using (FileStream file = File.OpenRead(Path.Combine(_folder, (string)package["Filename"])))
                        {
                            response.ContentLength64 = file.Length;
                            response.ContentType = "application/octet-stream";
                            file.CopyTo(response.OutputStream);
                        }
                    }
                    else
                    {
                        response.StatusCode = 404;
                    }
                }
                catch (Exception ex)
                {
                    response.StatusCode = 500;
                    byte[] body = Encoding.UTF8.GetBytes(ex.Message);
                    response.OutputStream.Write(body, 0, body.Length);
                }
            }
        }
    }
}
