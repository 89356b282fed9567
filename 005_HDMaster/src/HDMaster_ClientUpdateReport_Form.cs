/*
 * Shows the update status that stations report over UDP, one UpdateControl per sender address. The
 * nested ReportServer receives datagrams on port 25650 on a background thread, decodes each one as
 * ASCII and raises OnResport with the sender's IP and the text. The form's handler finds or
 * creates the control for that IP, naming it by reverse DNS where possible. It then maps the
 * message code to a translated status text and, for percentage messages, a progress value.
 * Listening starts in the constructor, and a user close only hides the form, so reports keep
 * arriving while it is hidden.
 */
using HDMaster.Properties;
using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace HDMaster
{
    public partial class HDMaster_ClientUpdateReport_Form : Form
    {
        /// <summary>
        /// Lets AddUpdateControl re-invoke itself on the UI thread.
        /// </summary>
        private delegate void AddUpdateControlDelegate(UpdateControl value);

        /// <summary>
        /// Its events arrive on the receiving thread, not the UI thread.
        /// </summary>
        internal ReportServer reportServer = new ReportServer();
        
        
        public HDMaster_ClientUpdateReport_Form()
        {
          
            this.InitializeComponent();

            // Subscribing before Start means the first datagram already has a handler.
            reportServer.OnResport += rs_OnResport;
            reportServer.Start();
        }
        //schließe das Fenster nicht nur zu verbergen...
        private void HDMaster_ClientUpdateReport_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a user close becomes hiding; closes for other reasons, such as application
            // exit, proceed.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Visible = false;
                e.Cancel = true;
            }
        }
        public UpdateControl GetUpdateControlByIp(string stationIP)
        {
            foreach (UpdateControl item in flowLayoutPanel_ClientUpdate.Controls)
            {
                // Returns the first row with a matching IP, or null if none matches.
                if (item.StationIP == stationIP) return item;
            }
            //Kein Eintrag gefunden
            return null;
        }
        public void AddUpdateControl(UpdateControl value)
        {
            // A disposed panel is skipped, so a report arriving during disposal adds nothing.
            if (flowLayoutPanel_ClientUpdate != null && !flowLayoutPanel_ClientUpdate.IsDisposed)
            {
                // Called from the receiving thread, so Invoke runs this same method on the UI
                // thread and waits for it before returning.
                if (flowLayoutPanel_ClientUpdate.InvokeRequired)
                {
                    AddUpdateControlDelegate d = new AddUpdateControlDelegate(this.AddUpdateControl);
                    this.Invoke(d, new object[] { value });
                    return;
                }
                flowLayoutPanel_ClientUpdate.Controls.Add(value);
            }
        }
        //---------------------------------------------------------------------------
        void rs_OnResport(string stationIP, string message)
        {
            
            // Reuses a known station's row, so each IP gets a single row.
            UpdateControl updateControl = GetUpdateControlByIp(stationIP);
            if (updateControl == null)
            {
                updateControl = new UpdateControl();

                //HostName ermitteln (wenn möglich)
                try
                {
                    // Reverse lookup of the sender address; on a SocketException the IP itself
                    // becomes the displayed name.
                    IPHostEntry remote = Dns.GetHostEntry(stationIP);

                    updateControl.StationName = remote.HostName;
                }
                catch (SocketException)
                {
                    updateControl.StationName = stationIP;
                }
                updateControl.StationIP = stationIP;
                AddUpdateControl(updateControl);
            }
            // Messages are compared as whole strings; codes without a case, such as "115", fall to
            // the default branch.
            switch (message)
            {
                case ReportServer.Msg_Error: updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Error")); break;
                case ReportServer.Msg_Searching: updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Searching")); break;
                // Reboot and completion reset the progress bar to 0 before showing their text.
                case ReportServer.Msg_NeedReboot:
                    updateControl.SetProgress(0);
                    updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Rebooting")); break;
                case ReportServer.Msg_UpdateOk:
                    updateControl.SetProgress(0);
                    updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Done")); break;
                case ReportServer.Msg_NoUpdate:
                    // Shown only for a control whose IsUpdated is true; otherwise the previous
                    // text stays.
                    if (updateControl.IsUpdated)
                        updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_NoUpdate"));
                break;
                case ReportServer.Msg_HDGUARDActive:
                    updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_HdgActive"));
                    break;
                case ReportServer.Msg_Updating:
                    updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Updating"));
                    break;
                case ReportServer.Msg_EngineIsUpdated:
                    updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_EngUpd"));
                    break;
                default:
                    // Percentage messages are code, ">", value; both codes have two characters, so
                    // Substring(3) skips the code and the ">". For "11>42", progress becomes 42.
                    // An unparsable value still shows the loading text but leaves the progress
                    // unchanged.
                    if (message.StartsWith(ReportServer.Msg_DownloadFilesPercent + ">"))
                    {
                        updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_Loading"));
                        int percent;
                        if (int.TryParse(message.Substring(3), out percent))
                            updateControl.SetProgress(percent);
                    }
                    else if (message.StartsWith(ReportServer.Msg_ExchangeFilesPercent + ">"))
                    {
                        updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_copying"));
                        int percent;
                        if (int.TryParse(message.Substring(3), out percent))
                            updateControl.SetProgress(percent);
                    }
                    else
                        updateControl.SetText(HDMasterMainForm.TranslatedResources.GetString("UpdReportMSG_MSG") + " " + message);
                    break;
            }
        }

        /// <summary>
        /// Stop relies on the thread from Start and the socket the receive thread creates, so it
        /// must follow Start.
        /// </summary>
        internal class ReportServer
        {
          
            public delegate void ReportHandlerEvent(string stationName, string message);

            /// <summary>
            /// Raised on the receiving thread; the first argument is the sender's IP address,
            /// whatever the delegate parameter is called.
            /// </summary>
            public event ReportHandlerEvent OnResport;

            //---------------------------------------------------------------------------
            private const int updPort = 25650;
            private Thread updClientThread;
            private UdpClient udpClient = null;

            //---------------------------------------------------------------------------
            internal const string Msg_Error = "-1";
            internal const string Msg_NoUpdate = "1";
            internal const string Msg_UpdateOk = "3";
            internal const string Msg_NeedReboot = "4";
            internal const string Msg_Searching = "7";
            internal const string Msg_Updating = "8";
            internal const string Msg_DownloadFilesPercent = "11";
            internal const string Msg_ExchangeFilesPercent = "10";
            internal const string Msg_ProductNameNotMatch = "115";
            internal const string Msg_ProductVersionNotMatch = "116";
            internal const string Msg_InstalledVersionTooNew = "117";
            internal const string Msg_KeyFileNotExists = "118";
            internal const string Msg_UpdateDisabled = "135";
            internal const string Msg_EngineIsUpdated = "140";
            internal const string Msg_NoAdminUser = "142";
            internal const string Msg_HDGUARDActive = "144";
            internal const string Msg_VerificationFailed = "159";
            internal const string Msg_WebServiceError = "163";
            //---------------------------------------------------------------------------
            internal void Start()
            {
                // Clientdatenempfangsthread starten:
                updClientThread = new Thread
                (
                    new ThreadStart(this.UpdClientThread_start)
                );
                // As a background thread it does not keep the process alive after the UI exits.
                updClientThread.IsBackground = true;
                updClientThread.Start();
            }
            //---------------------------------------------------------------------------
            internal void Stop()
            {
                updClientThread.Abort();

                udpClient.Close();
            }
            //---------------------------------------------------------------------------
            internal bool Active()
            {
                if (this.updClientThread != null && this.updClientThread.IsAlive == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            //---------------------------------------------------------------------------
            private void UpdClientThread_start()
            {
                try
                {
                    // Binds port 25650 on all local addresses; if binding fails, the outer catch
                    // ends the thread and Active returns false.
                    udpClient = new UdpClient(updPort);
                    IPEndPoint remote = new IPEndPoint(IPAddress.Any, 0);

                    //Endlosschleife für Request.
                    while (true)
                    {
                        try
                        {
                            //Prüfen, ob Nachricht vorhanden ist und Daten holen.
                            byte[] safeRequestArray = udpClient.Receive(ref remote);

                            // Bytes above 127 decode as "?".
                            String requestStr = System.Text.Encoding.ASCII.GetString(safeRequestArray);
                            OnResport(remote.Address.ToString(), requestStr);
                        }
                        catch (SocketException ex)
                        {
                            // An error on a single receive is swallowed, and the loop waits for
                            // the next datagram.
                            int sockErrorCode = ex.ErrorCode;
                        }
                    } //while
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
