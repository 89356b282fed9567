/*
 * Checks in the background whether newer releases are listed in a remote history text and passes
 * the result to a callback. The constructor starts a named thread running DoCheck, so the callback
 * runs on that worker thread. DoCheck picks the normal or debug history from the local update
 * configuration, keeps the lines above the installed version's heading and parses the first
 * version number found in them.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;

namespace HDMShare
{
    public class ClassCheckForOnlineUpdate
    {
        /// <summary>
        /// Read by DoCheck on the worker thread.
        /// </summary>
        Options tempoptions;
        ShowNewVersionUpdateHintDelegate tempcallback;

        public ClassCheckForOnlineUpdate(Options inOptions, ShowNewVersionUpdateHintDelegate inCallback)
        {
            this.tempoptions = inOptions;
            this.tempcallback = inCallback;
            (new System.Threading.Thread(new System.Threading.ThreadStart(DoCheck))
            {
                Name = "CheckUpdateAvailableThread"
            }).Start();
        }

        /// <summary>
        /// Any exception is swallowed and reported as false with outText empty.
        /// </summary>
        private bool CheckServerHistoryFile(ProxySettings inProxyOptions, out string outText, bool inCheckDebugFile = false)
        {
            bool success = false;
            outText = string.Empty;

            string updateFile = "http://updates.example/onlineupdate.v3/hdguardmaster_history.txt";
            if (inCheckDebugFile)
            {
                updateFile = "http://updates.example/onlineupdate.v3/hdguardmaster_history_debug.txt";
            }

            // A fresh GUID as query string makes every request URL unique, so no cache can return
            // a stale copy.
            updateFile += "?" + Guid.NewGuid().ToString();
            try
            {
                WebClient myWebClient = new WebClient();
                myWebClient.Proxy = SharedFunctions.GetProxy(inProxyOptions);

                // Beim Abfragen ignorieren wir den Cache komplett
                myWebClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                myWebClient.Headers.Add("Cache-Control", "no-cache");
                myWebClient.Headers.Add("user-agent", "Mozilla/5.0 (Windows; U; Windows NT 5.1; en-US; rv:1.9.2.10) Gecko/20100914 Firefox/3.6.10 ( .NET CLR 3.5.30729; .NET4.0C)");
                outText = myWebClient.DownloadString(updateFile);
                success = true;
            }
            catch (Exception)
            {
                success = false;
            }

            return success;
        }

        /// <summary>
        /// True only when Update\iUpdate.xml beside the executable exists and its first line
        /// containing &lt;updatehost&gt; also contains _debug, ignoring case; a missing file or
        /// read error gives false.
        /// </summary>
        private static bool VerifyDebugHistoryToLoad()
        {
            bool result = false;
            try
            {
                string appPath = System.Windows.Forms.Application.StartupPath;
                string updateFile = Path.Combine(appPath, @"Update\iUpdate.xml");
                if (File.Exists(updateFile))
                {
                    string[] lines = File.ReadAllLines(updateFile);
                    foreach (string s in lines)
                    {
                        if (s.ToLower().Contains("<updatehost>"))
                        {
                            result = s.ToLower().Contains("_debug");
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            return result;
        }

        private void DoCheck()
        {
            string Updates = string.Empty;
            string tempVersion = string.Empty;
            int intTemp = 0;
            if (this.CheckServerHistoryFile(tempoptions.Proxy, out string tempFullHistory, VerifyDebugHistoryToLoad()))
            {
                // If the installed version's heading is the first line, Updates stays empty; if it
                // is absent, every line is kept.
                foreach (string tempLine in tempFullHistory.Split(new string[] { Environment.NewLine }, StringSplitOptions.None))
                {
                    if (tempLine.ToLower().StartsWith("hdguard.master (" + tempoptions.formatedVersion))
                    {
                        break;
                    }

                    Updates = Updates + tempLine + Environment.NewLine;
                }

                if (!string.IsNullOrWhiteSpace(Updates))
                {
                    int headingIndex = Updates.ToLower().IndexOf("hdguard.master (");
                    // 16 is the length of "hdguard.master (", so tempText starts at the version in
                    // the first heading.
                    string tempText = headingIndex >= 0 ? Updates.Substring(headingIndex + 16) : string.Empty;
                    // The search for the terminator starts at offset 7, so a version shorter than
                    // that or with no terminator after it is skipped.
                    int endIndex = tempText.Length >= 7 ? tempText.IndexOfAny(new char[] { ' ', ')', '\n', '\r' }, 7) : -1;
                    if (endIndex >= 0)
                    {
                        tempText = tempText.Remove(endIndex);
                        tempVersion = tempText;
                        try
                        {
                            // "10.12.3)" is cut to "10.12.3" and becomes 10123; a value over 32767
                            // or with other characters throws, leaving intTemp at 0.
                            intTemp = Convert.ToInt16(tempText.Replace(".", string.Empty));
                        }
                        catch
                        {
                        }
                    }
                }
                // Called after any successful download, with 0 and empty strings when nothing is
                // newer; a failed download never calls it.
                tempcallback(intTemp, tempVersion, Updates);
            }
        }
    }
}
