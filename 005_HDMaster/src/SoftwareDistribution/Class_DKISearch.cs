using System;
using System.Configuration;
using System.Net;
using System.Text;
using HDMShare;
using Newtonsoft.Json;
using TallaVia.ViewModels;

namespace HDMaster.SoftwareDistribution
{
	/// <summary>
	/// Text search in the software catalogue ("search?text=&amp;page=&amp;count=", one page of
	/// results with the id of the search).
	/// </summary>
	public static class Class_DKISearch
	{
		/// <summary>
		/// Address of the catalogue: the setting "SoftwareCatalogueAddress" in HDMaster.exe.config.
		/// </summary>
		public static string Address { get; set; } = ConfigurationManager.AppSettings["SoftwareCatalogueAddress"] ?? "http://127.0.0.1:5090/";

		/// <summary>
		/// Address of the debug catalogue the options may ask for: the setting "SoftwareCatalogueDebugAddress".
		/// </summary>
		public static string DebugAddress { get; set; } = ConfigurationManager.AppSettings["SoftwareCatalogueDebugAddress"] ?? "http://127.0.0.1:5090/";

		public static string CatalogueAddress(Options inOptions)
		{
			return (inOptions.UseDebugHDGUARDdeployDownloadServer ? DebugAddress : Address).TrimEnd('/') + "/";
		}

		public static SoftwareSearchResultsToDisplay FindSoftware(Options inOptions, string inSearchText, ProxySettings inProxy, out string outErrorText, int inPage, int inCount)
		{
			outErrorText = null;
			try
			{
				using (WebClient client = new WebClient { Proxy = SharedFunctions.GetProxy(inProxy), Encoding = Encoding.UTF8 })
				{
					string answer = client.DownloadString(CatalogueAddress(inOptions) + "search?text=" + Uri.EscapeDataString(inSearchText ?? string.Empty) + "&page=" + inPage + "&count=" + inCount);
					return JsonConvert.DeserializeObject<SoftwareSearchResultsToDisplay>(answer);
				}
			}
			catch (Exception ex)
			{
				outErrorText = ex.Message;
				return null;
			}
		}
	}
}
