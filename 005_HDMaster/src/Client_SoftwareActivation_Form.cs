/*
 * Tracks software activation for each client as one list row with three stage columns: request
 * data fetched from the client, the request forwarded to the online activation server, and the
 * server's answer sent back to the client. UpdateClientSoftwareActivationForm adds a row for each
 * eligible client and queues a request action for it. SetActivationRequestDataForClient receives
 * the client's reply and, on success, sends it to the server within the same call and queues the
 * answer for the client. SetSendActivationAnswerResult records the last stage. Rows are keyed by
 * client name, and closing the form by the user only hides it, so rows persist between updates.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using HDMShare;
using static HDMShare.ClassHDMComDLL;

namespace HDMaster
{
    public partial class Client_SoftwareActivation_Form : Form
    {
        /// <summary>
        /// Returns without showing anything unless at least one new row is added; rows still in
        /// progress are left as they are.
        /// </summary>
        public void UpdateClientSoftwareActivationForm(List<ClientStrk> inClientList, ushort inMasterSerialMaxClients)
        {
            bool showDialog = false;
            foreach (ClientStrk client in inClientList)
            {
                if (listView_Clients.Items.ContainsKey(client.Name) == true)
                {
                    ListViewItem entry = listView_Clients.Items[client.Name];
                    if (entry != null && entry.SubItems != null)
                    {
                        // A row is finished, and removed so the client can be run again, when it
                        // has all four columns and every stage reads Complete, or when any stage
                        // column contains the Error text. Contains is used because error cells
                        // carry a suffix, e.g. "<Error> (<ErrorCode>: 5) - msg".
                        if ((entry.SubItems.Count == 4 && entry.SubItems[1].Text == HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete") && entry.SubItems[2].Text == HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete") && entry.SubItems[3].Text == HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete")) ||
                            (entry.SubItems.Count >= 2 && string.IsNullOrWhiteSpace(entry.SubItems[1].Text) == false && entry.SubItems[1].Text.Contains(HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError")) == true) ||
                            (entry.SubItems.Count >= 3 && string.IsNullOrWhiteSpace(entry.SubItems[2].Text) == false && entry.SubItems[2].Text.Contains(HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError")) == true) ||
                            (entry.SubItems.Count >= 4 && string.IsNullOrWhiteSpace(entry.SubItems[3].Text) == false && entry.SubItems[3].Text.Contains(HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError")) == true))
                        {
                            listView_Clients.Items.RemoveByKey(client.Name);
                        }
                    }
                }
                // Re-checks the key because the step above may have just removed the row; a client
                // whose row is still pending is not added twice.
                if (listView_Clients.Items.ContainsKey(client.Name) == false &&
                    SharedFunctions.ClientAvailableForConfiguration(client, inMasterSerialMaxClients))
                {
                    ListViewItem entry = new ListViewItem
                    {
                        Name = client.Name,
                        Text = client.Name
                    };
                    // The Tag keeps the ClientStrk that this row was created for.
                    entry.Tag = client;
                    // Pending here only means the request action was queued; the column changes
                    // again when SetActivationRequestDataForClient is called with the client's
                    // reply.
                    if (GetActivationRequestDataFromClient(client) == true)
                    {
                        SetSubItemText(entry, (byte)(columnHeader_RequestData.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusPending"));
                    }
                    else
                    {
                        SetSubItemText(entry, (byte)(columnHeader_RequestData.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError"));
                    }
                    listView_Clients.Items.Add(entry);
                    if (showDialog == false)
                    {
                       showDialog = true;
                    }
                }
            }

            if (showDialog == true)
            {
                // Acts on the instance held in HDMasterMainForm.FormClientSoftwareActivation, not
                // on this.
                if (HDMasterMainForm.FormClientSoftwareActivation.Visible == false)
                {
                    HDMasterMainForm.FormClientSoftwareActivation.Show();
                }
            }

            if (showDialog == true)
            {
                HDMasterMainForm.FormClientSoftwareActivation.BringToFront();
            }
        }

        /// <summary>
        /// Packs the action name (fixed at 40 chars) and the user-entered password for this client
        /// (fixed at 50) into an ExtendedSendActionStrk, serializes it and base64-encodes it after
        /// an "EXTENDED" prefix. Returns true only if the gate package for the client's name and
        /// signature verifies and ProgressActionSend reports success; AddNewAction is passed so the
        /// action also appears in the action queue.
        /// </summary>
        private bool GetActivationRequestDataFromClient(ClientStrk inClientStrk)
        {
            bool retValue = false;

            ExtendedSendActionStrk extSend = new ExtendedSendActionStrk();;
            AllShared.InsertStringWithFixedLength(out extSend.Action, PackageKind.GetPackageKindString((byte)PackageKind.Kind.OptionAndUpdateSettings), 40);
            AllShared.InsertStringWithFixedLength(out extSend.Password, Passwords.GetInstance().GetUserEnteredPassword(inClientStrk), 50);

            string extendedString = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(extSend));

            BelreVel.GatePackage pakObj = SharedFunctions.VerifyActionPackage(inClientStrk.Name, inClientStrk.Signature.Name, true);
            if (pakObj != null)
            {
                if (SharedFunctions.ProgressActionSend(HDGUARDStartingProcess.RemoteClient, inClientStrk.Name, (byte)PackageKind.Kind.OptionAndUpdateSettings,
                                                   ActionMode.Normal, extendedString, pakObj, Environment.UserName,
                                                                    HDMasterMainForm.FormActionQueueHandling.AddNewAction, null) == true)
                {
                    retValue = true;
                }
            }

            return retValue;
        }

        /// <summary>
        /// Looks the row up by client name and creates one with Pending in the request column if
        /// none exists, so a reply for a client whose row was already removed is still shown. An
        /// error code of 0 means success.
        /// </summary>
        public void SetActivationRequestDataForClient(ClientStrk inClientStrk, _RDT_PRODUCTACTIVATION_ANSWER inActivationData, Options inOptions, UInt32 inErrorCode = 0, string inErrorMsg = "")
        {
            ListViewItem item = null;
            foreach (ListViewItem entry in listView_Clients.Items)
            {
                if (entry.Name == inClientStrk.Name)
                {
                    item = entry;
                    break;
                }
            }

            if (item == null)
            {
                item = new ListViewItem
                {
                    Name = inClientStrk.Name,
                    Text = inClientStrk.Name
                };
                item.Tag = inClientStrk;
                item.SubItems.Add(HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusPending"));
                listView_Clients.Items.Add(item);
            }

            if (item != null)
            {
                if (inErrorCode == 0)
                {
                    SetSubItemText(item, (byte)(columnHeader_RequestData.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete"));
                    // and then send the request on to the Webserver
                    SendActivationRequestDataFromClientToWebserver(item, inClientStrk, inActivationData, inOptions);
                }
                else
                {
                    // Builds "<Error> (<ErrorCode>: N)", appending " - message" only when the
                    // message is not blank; e.g. code 7 with an empty message gives just the
                    // bracketed part.
                    string strValue = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError") + " (" + HDMasterMainForm.TranslatedResources.GetString("ErrorCode") + ": " + inErrorCode.ToString() + ")";
                    if (string.IsNullOrWhiteSpace(inErrorMsg) == false)
                    {
                        strValue += " - " + inErrorMsg;
                    }
                    SetSubItemText(item, (byte)(columnHeader_RequestData.Index), strValue);
                }
            }
        }

        /// <summary>
        /// Same row lookup and creation as SetActivationRequestDataForClient, but the result goes
        /// into the last column, ending the row's run; with all four columns Complete or any Error,
        /// the next update removes the row.
        /// </summary>
        public void SetSendActivationAnswerResult(ClientStrk inClientStrk, UInt32 inErrorCode = 0, string inErrorMsg = "")
        {
            ListViewItem item = null;
            foreach (ListViewItem entry in listView_Clients.Items)
            {
                if (entry.Name == inClientStrk.Name)
                {
                    item = entry;
                    break;
                }
            }

            if (item == null)
            {
                item = new ListViewItem
                {
                    Name = inClientStrk.Name,
                    Text = inClientStrk.Name
                };
                item.Tag = inClientStrk;
                item.SubItems.Add(HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusPending"));
                listView_Clients.Items.Add(item);
            }

            if (item != null)
            {
                if (inErrorCode == 0)
                {
                    SetSubItemText(item, (byte)(columnHeader_SendActivationData.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete"));
                }
                else
                {
                    string strValue = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError") + " (" + HDMasterMainForm.TranslatedResources.GetString("ErrorCode") + ": " + inErrorCode.ToString() + ")";
                    if (string.IsNullOrWhiteSpace(inErrorMsg) == false)
                    {
                        strValue += " - " + inErrorMsg;
                    }
                    SetSubItemText(item, (byte)(columnHeader_SendActivationData.Index), strValue);
                }
            }
        }

        /// <summary>
        /// Marks the online column Pending before the server call, then passes the client's
        /// activation data and the proxy from inOptions to the server. Only Ok, NoData and
        /// ConnectionFailed update the column; any other result code leaves it at Pending.
        /// </summary>
        private void SendActivationRequestDataFromClientToWebserver(ListViewItem inListViewEntry, ClientStrk inClientStrk, _RDT_PRODUCTACTIVATION_ANSWER inActivationData, Options inOptions)
        {
            if (inListViewEntry != null && inListViewEntry.SubItems != null)
            {
                SetSubItemText(inListViewEntry, (byte)(columnHeader_OnlineActivation.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusPending"));
            }

            UInt32 error = SharedFunctions.SendActivationStrkToOnlineServer(inActivationData, out byte[] outData, out string errorMsg, inOptions.Proxy);
            switch (error)
            {
                case (UInt32)EnumHttpInterfaceResultCode.Localized.Ok:
                    {
                        SetSubItemText(inListViewEntry, (byte)(columnHeader_OnlineActivation.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete"));
                        // and then send the answer back to the Client...
                        if (SetActivationDataAnswerForClient(inClientStrk, outData) == true)
                        {
                            SetSubItemText(inListViewEntry, (byte)(columnHeader_SendActivationData.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusPending"));
                        }
                        else
                        {
                            SetSubItemText(inListViewEntry, (byte)(columnHeader_SendActivationData.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError"));
                        }
                    }
                    break;

                case (UInt32)EnumHttpInterfaceResultCode.Localized.NoData:
                    {
                        SetSubItemText(inListViewEntry, (byte)(columnHeader_OnlineActivation.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError") + " - " + HDMasterMainForm.TranslatedResources.GetString("ErrorNoData"));
                    }
                    break;

                case (UInt32)EnumHttpInterfaceResultCode.Localized.ConnectionFailed:
                    {
                        // ConnectionFailed shows the message returned by the server call instead
                        // of a translated text.
                        SetSubItemText(inListViewEntry, (byte)(columnHeader_OnlineActivation.Index), HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError") + " - " + errorMsg);
                    }
                    break;
            }
        }

        /// <summary>
        /// Wraps the server's answer for the client: the base64 of the header struct is followed
        /// directly by the base64 of inData, with no separator, after the "EXTENDED" prefix. The
        /// action is registered in the action queue before it is sent through the gate client, and
        /// neither step runs if the package does not verify.
        /// </summary>
        private bool SetActivationDataAnswerForClient(ClientStrk inClientStrk, byte[] inData)
        {
            ExtendedSendActionStrk extSend = new ExtendedSendActionStrk();;
            AllShared.InsertStringWithFixedLength(out extSend.Action, PackageKind.GetPackageKindString((byte)PackageKind.Kind.RDTActivation), 40);
            AllShared.InsertStringWithFixedLength(out extSend.Password, Passwords.GetInstance().GetUserEnteredPassword(inClientStrk), 50);

            string extendedString = "EXTENDED" + Convert.ToBase64String(HDMComDll.StructureToByteArray(extSend)) + Convert.ToBase64String(inData);

            BelreVel.GatePackage pakObj = SharedFunctions.VerifyActionPackage(inClientStrk.Name, inClientStrk.Signature.Name, true);
            if (pakObj != null)
            {
                HDMasterMainForm.FormActionQueueHandling.AddNewAction(inClientStrk, (byte)PackageKind.Kind.RDTActivation, ActionMode.Normal);
                HDMComDll.GetInstance(false).theGateClient.sendAction(extendedString, pakObj);
            }

            return true;
        }

        /// <summary>
        /// Pads the item with empty sub-items until inIndex exists, so columns can be set out of
        /// order. Example: a new item has one sub-item (its own text); setting index 3 adds three
        /// empty sub-items, then writes the fourth.
        /// </summary>
        private void SetSubItemText(ListViewItem inListViewItem, byte inIndex, string inText)
        {
            if (inListViewItem != null && inListViewItem.SubItems != null)
            {
                // Uses <= because Count must exceed inIndex for the index to be valid.
                while (inListViewItem.SubItems.Count <= inIndex)
                {
                    inListViewItem.SubItems.Add(String.Empty);
                }
                inListViewItem.SubItems[inIndex].Text = inText;
            }
        }

        public Client_SoftwareActivation_Form()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Cancelling the close and hiding keeps this instance, and the rows it holds, for the next
        /// update. The Close button also ends up here. Any other close, such as a Windows shutdown,
        /// goes through.
        /// </summary>
        private void Client_SoftwareActivation_Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                this.Visible = false;
                e.Cancel = true;
            }
        }

        /// <summary>
        /// The designer also makes this the form's CancelButton, so Escape lands here; Close then
        /// raises FormClosing with UserClosing and the form is hidden instead.
        /// </summary>
        private void button_Close_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
