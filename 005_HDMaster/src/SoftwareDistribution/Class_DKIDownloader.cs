using System;
using System.IO;
using System.Net;
using System.Threading;
using HDMShare;

namespace HDMaster.SoftwareDistribution
{
	/// <summary>
	/// Downloads one package from the catalogue ("download?id=&amp;searchId=") on its own thread into
	/// the library's download folder and reports the progress to the callback with the download
	/// object. The file is written to a temporary file first, so the folder holds whole packages only.
	/// </summary>
	public class Class_DKIDownloader
	{
		private readonly DKIDownloadProgressDelegate _progressCallback;
		private readonly object _downloadObject;
		private readonly Options _options;

		public Class_DKIDownloader(DKIDownloadProgressDelegate inProgressCallback, object inDownloadObject, Options inOptions)
		{
			_progressCallback = inProgressCallback;
			_downloadObject = inDownloadObject;
			_options = inOptions;
		}

		public void GetSoftware(Guid inPackageId, string inFilename, Guid inSearchId)
		{
			new Thread(() => Download(inPackageId, inFilename, inSearchId)) { IsBackground = true, Name = "DKIDownload" }.Start();
		}

		private void Download(Guid inPackageId, string inFilename, Guid inSearchId)
		{
			string tempFile = Path.GetTempFileName();
			try
			{
				_progressCallback(_downloadObject, -1, -1, -1);
				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Class_DKISearch.CatalogueAddress(_options) + "download?id=" + inPackageId + "&searchId=" + inSearchId);
				request.Proxy = SharedFunctions.GetProxy(_options.Proxy);
				using (WebResponse response = request.GetResponse())
				using (Stream source = response.GetResponseStream())
				using (FileStream target = File.Create(tempFile))
				{
					long total = response.ContentLength;
					long done = 0;
					byte[] buffer = new byte[81920];
					int read;
					while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
					{
						target.Write(buffer, 0, read);
						done += read;
						if (total > 0)
						{
							_progressCallback(_downloadObject, total, done, Math.Floor(done * 100.0 / total));
						}
					}
				}
				string path = Path.Combine(Class_DKILibrary.GetInstance(_options.HDGUARDdeployPackagesFolder).PathPackageManagerDownloadFolder, inFilename);
				File.Copy(tempFile, path, true);
				_progressCallback(_downloadObject, -1, -1, 100);
			}
			catch (Exception)
			{
				_progressCallback(_downloadObject, -1, -1, -2);
			}
			finally
			{
				File.Delete(tempFile);
			}
		}
	}
}
