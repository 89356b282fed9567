/*
 * Shows, edits and deletes the notes stored for one client on the gate server, and keeps a list
 * view in step with the stored data. Each note is its own package. A separate list package holds
 * the note ids in an array, kept packed at the front and ended by the first zero. Both packages
 * live in the namespace formed from the client signature name plus "_EXTENDEDDATA". The
 * constructor loads every listed note into the view. Save either rewrites the selected note or
 * adds a new one, while selection and the context menu change the read state. The delete handlers
 * remove packages before removing rows, and each row carries its note and id so that later writes
 * need no fresh lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using HDMShare;
using System.Web;
using BelreVel;
using RdtGateLib;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace HDMaster
{
    public partial class Form_ClientNote : Form
    {
        // property of the selected client
        private readonly ClientStrk CurrentClientData;

        /// <summary>
        /// The client is stored first because its name and signature name build every package name
        /// this form reads or writes. InitializeComponent has to run before the notes are loaded,
        /// because loading adds rows to listView_Messages and enables button_DeleteAll, and these
        /// exist only after it.
        /// </summary>
        public Form_ClientNote(ClientStrk inClientDate)
        {
            CurrentClientData = inClientDate;
            InitializeComponent();
            // get all client note packages
            this.GetAllClientNoteDataPackages();
            return;
        }

        /// <summary>
        /// Reads the id list package, then fetches and shows each note it names, in slot order.
        /// Reading stops at the first zero id, since the list keeps used ids at the front: for a
        /// list [4, 9, 0, ...] it loads the packages ending in 4 and 9. A missing list package
        /// leaves the view empty. A note whose package is missing or fails to parse is skipped
        /// without stopping the rest, while a failure reading the list itself shows nothing.
        /// </summary>
        private void GetAllClientNoteDataPackages()
        {
            GateClient lclGateClient = HDMComDll.GetInstance().theGateClient;
            // The list package key is the URL-encoded client name, an underscore and the kind
            // string for the note list. Note packages use the same prefix with the single-note
            // kind string, followed by the decimal id.
            GatePackage lclGatePckg = lclGateClient.getPackage(this.CurrentClientData.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(this.CurrentClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessages));
            if (lclGatePckg != null)
            {
                try
                {
                    GateDataPackage lclGateDataPckg = HDMComDll.ByteArrayToGateDataPackage(lclGatePckg.Data);
                    // A data package without payload is treated the same as having no notes.
                    if (lclGateDataPckg.Data != null)
                    {
                        ClientNoteListStrk lclClientNoteList = (ClientNoteListStrk)HDMComDll.ByteArrayToStructure(lclGateDataPckg.Data, typeof(ClientNoteListStrk));
                        foreach (uint lclMsgID in lclClientNoteList.idList)
                        {
                            try
                            {
                                if (lclMsgID == 0)
                                {
                                    break;
                                }
                                GatePackage lclSubGatePckg = lclGateClient.getPackage(this.CurrentClientData.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(this.CurrentClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessage) + lclMsgID.ToString());
                                if (lclSubGatePckg != null)
                                {
                                    GateDataPackage lclSubGateDataPckg = HDMComDll.ByteArrayToGateDataPackage(lclSubGatePckg.Data);
                                    if (lclSubGateDataPckg.Data != null)
                                    {
                                        ClientNoteStrk lclClientNote = (ClientNoteStrk)HDMComDll.ByteArrayToStructure(lclSubGateDataPckg.Data, typeof(ClientNoteStrk));
                                        this.InsertClientNoteToList(lclClientNote, lclMsgID);
                                    }
                                }
                            }
                            catch
                            {
                                // ignore single client note
                            }
                        }
                    }
                }
                catch
                {
                    // ingnore here
                }
            }
        }

        /// <summary>
        /// Adds one row for a note, with the columns creation time, text and read time in that
        /// order; the handlers rely on this order when they write SubItems[1] and SubItems[2].
        /// Unread notes are drawn bold and read ones regular, for the row and both subitems. The
        /// note and its id are kept on the row so that save, mark and delete can write back without
        /// reloading. Any added row makes Delete All available.
        /// </summary>
        private void InsertClientNoteToList(ClientNoteStrk clientNote, uint inClientMessageID)
        {
            // Format "g" gives the short date plus short time of the current culture.
            ListViewItemClientNotes lclListItem = new ListViewItemClientNotes(clientNote.CreateDate.ToString("g"));
            Font lclFont;
            if (clientNote.Read)
            {
                lclFont = new Font("Tahoma", 9.75F, FontStyle.Regular);
            }
            else
            {
                lclFont = new Font("Tahoma", 9.75F, FontStyle.Bold);
            }
            lclListItem.Font = lclFont;
            // The text is decoded from the first 1024 bytes as UTF-16, so up to 512 characters,
            // and the zero padding of the fixed-length field is trimmed away.
            lclListItem.SubItems.Add(new ListViewItem.ListViewSubItem(lclListItem, Encoding.Unicode.GetString(clientNote.MsgText, 0, 1024).TrimEnd('\0'), Color.Red, SystemColors.Window, lclFont));
            // A read note whose ReadDate equals DateTime.MinValue gets an empty read column;
            // MinValue is what this form writes whenever a note is made unread.
            if (clientNote.Read && clientNote.ReadDate != DateTime.MinValue)
            {
                lclListItem.SubItems.Add(new ListViewItem.ListViewSubItem(lclListItem, clientNote.ReadDate.ToString("g"), Color.Gray, SystemColors.Window, lclFont));
            }
            else
            {
                lclListItem.SubItems.Add(new ListViewItem.ListViewSubItem(lclListItem, string.Empty, Color.Gray, SystemColors.Window, lclFont));
            }
            lclListItem.Data = clientNote;
            lclListItem.MessageID = inClientMessageID;
            this.listView_Messages.Items.Add(lclListItem);
            if (!this.button_DeleteAll.Enabled)
            {
                this.button_DeleteAll.Enabled = true;
            }
        }

        /// <summary>
        /// Any text change enables Save, including changes made by code, so handlers that clear or
        /// fill the box and want Save off must disable it after setting the text.
        /// </summary>
        private void textBox_MsgText_TextChanged(object sender, EventArgs e)
        {
            this.button_Save.Enabled = true;
        }

        /// <summary>
        /// Overwrites one note package in place by writing under the same name and namespace the
        /// loader reads, with header kind ClientNoteMessage. The id list is not touched, so inMsgID
        /// must already be listed or the loader will never see the note. Returns true when
        /// putPackage returns without throwing; any exception gives false.
        /// </summary>
        private bool UpdateExistingClientNote(ClientStrk inClientData, ClientNoteStrk inClientNote, uint inMsgID)
        {
            bool lclresult = false;
            try
            {
                GateClient lclGateClient = HDMShare.HDMComDll.GetInstance().theGateClient;

                // insert client note
                GateDataPackage lclGateDataPckg = new GateDataPackage();
                // The header is filled the same way as when AddNewClientNote first creates a note,
                // so a rewritten package differs from a new one only in content.
                lclGateDataPckg.Header.ReturnCode = (uint)DataPckgReturnCode.DataPackageOk;
                lclGateDataPckg.Header.Kind = (byte)PackageKind.ClientNoteMessage;
                lclGateDataPckg.Data = HDMComDll.StructureToByteArray(inClientNote);
                GatePackage lclGatePckg = new GatePackage
                {
                    Version = 1,
                    Name = HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessage) + inMsgID.ToString(),
                    Namespace = inClientData.Signature.Name + "_EXTENDEDDATA",
                    Data = HDMComDll.GateDataPackageToByteArray(lclGateDataPckg)
                };
                lclGateClient.putPackage(lclGatePckg);
                lclresult = true;
            }
            catch
            {
                // ignore here
            }
            return lclresult;
        }

        /// <summary>
        /// Creates a note and records its id in the list, handing the new note and id back through
        /// the out parameters. With no list package, a new list is started and the note gets id 1
        /// in slot 0. Otherwise the id is one more than the largest id before the first zero, and
        /// that zero slot receives it: for [3, 5, 0, ...] the id is 6 and goes to slot 2. Returns
        /// false when the list has no zero slot, has no payload or cannot be read, and when writing
        /// fails.
        /// </summary>
        private bool AddNewClientNote(ClientStrk inClientData, string inMsgText, DateTime inCreateTime, out ClientNoteStrk outClientNote, out uint outMsgID)
        {
            bool lclresult = false;
            outClientNote = new ClientNoteStrk();
            GateClient lclGateClient = HDMComDll.GetInstance().theGateClient;

            // get client messages list package
            GatePackage lclGetNoteListPckg = lclGateClient.getPackage(this.CurrentClientData.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(this.CurrentClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessages));
            // find next message id
            outMsgID = 1;
            ClientNoteListStrk lclClientNoteList;
            int lclIndex = 0;
            if (lclGetNoteListPckg == null)
            {
                lclClientNoteList = new ClientNoteListStrk();
                // A list created here has 100 slots, all zero, so it can hold up to 100 note ids.
                lclClientNoteList.idList = new uint[100];
                for (int i = 0; i < lclClientNoteList.idList.Length; i++)
                {
                    lclClientNoteList.idList[i] = 0;
                }
            }
            else
            {
                // get client message list
                try
                {
                    GateDataPackage lclGetNoteGateDataPckg = HDMComDll.ByteArrayToGateDataPackage(lclGetNoteListPckg.Data);
                    if (lclGetNoteGateDataPckg.Data != null)
                    {
                        lclClientNoteList = (ClientNoteListStrk)HDMComDll.ByteArrayToStructure(lclGetNoteGateDataPckg.Data, typeof(ClientNoteListStrk));
                        // Ids are compared only up to the first zero, which is enough because
                        // deletion shifts later ids down and keeps the used ids packed.
                        for (int i = 0; i < lclClientNoteList.idList.Length; i++)
                        {
                            if (lclClientNoteList.idList[i] == 0)
                            {
                                lclIndex = i;
                                break;
                            }
                            else if (lclClientNoteList.idList[i] >= outMsgID)
                            {
                                outMsgID = lclClientNoteList.idList[i] + 1;
                            }
                        }
                        // When the scan finds no zero, lclIndex stays 0 and slot 0 holds an id, so
                        // this check also catches a full list; a list whose slot 0 is zero passes.
                        if (lclClientNoteList.idList[lclIndex] != 0)
                        {
                            // every slot is in use, so no note is created
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                catch
                {
                    return false;
                }
            }
            try
            {
                // The list is changed only in memory here and is stored together with the new note
                // below.
                lclClientNoteList.idList[lclIndex] = outMsgID;
                outClientNote.CreateDate = inCreateTime;
                AllShared.InsertUnicodeStringWithFixedLength(out outClientNote.MsgText, inMsgText, 1024);
                List<GatePackage> lclPckgs = new List<GatePackage>();

                // create new client note
                GateDataPackage lclGateDataPckg = new GateDataPackage();
                lclGateDataPckg.Data = HDMComDll.StructureToByteArray(outClientNote);
                lclGateDataPckg.Header.ReturnCode = (uint)DataPckgReturnCode.DataPackageOk;
                lclGateDataPckg.Header.Kind = (byte)PackageKind.ClientNoteMessage;
                GatePackage lclGatePckg = new GatePackage
                {
                    Version = 1,
                    Name = HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessage) + outMsgID.ToString(),
                    Namespace = inClientData.Signature.Name + "_EXTENDEDDATA",
                    Data = (HDMComDll.GateDataPackageToByteArray(lclGateDataPckg))
                };
                // The note package goes into the batch before the updated id list, and both are
                // sent in one putPackages call rather than as two separate writes.
                lclPckgs.Add(lclGatePckg);

                // insert new client note messageList
                lclGateDataPckg = new GateDataPackage();
                lclGateDataPckg.Data = HDMComDll.StructureToByteArray(lclClientNoteList);
                lclGateDataPckg.Header.ReturnCode = (uint)DataPckgReturnCode.DataPackageOk;
                lclGateDataPckg.Header.Kind = (byte)PackageKind.ClientNoteMessages;
                GatePackage lclPutNoteListPckg = new GatePackage
                {
                    Version = 1,
                    Name = HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessages),
                    Namespace = inClientData.Signature.Name + "_EXTENDEDDATA",
                    Data = HDMComDll.GateDataPackageToByteArray(lclGateDataPckg)
                };
                lclPckgs.Add(lclPutNoteListPckg);

                // put packages
                lclGateClient.putPackages(lclPckgs);
                lclresult = true;
            }
            catch
            {
                // ignore here
            }
            return lclresult;
        }

        /// <summary>
        /// With a row selected, Save rewrites that note with the box text and resets it to unread,
        /// so the changed note shows in bold again. With no selection it adds a new note created
        /// now. Selecting a row fills the box with that row's text, so adding a note requires
        /// clearing the selection first. Either branch shows the translated error message when the
        /// store call reports failure.
        /// </summary>
        private void button_Save_Click(object sender, EventArgs e)
        {
            if (this.listView_Messages.SelectedItems != null && this.listView_Messages.SelectedItems.Count > 0)
            {
                // update selected client note
                ListViewItemClientNotes lclListItem = this.listView_Messages.SelectedItems[0] as ListViewItemClientNotes;
                if (lclListItem != null)
                {
                    ClientNoteStrk lclUpdatedClientNote = lclListItem.Data;
                    lclUpdatedClientNote.ReadDate = DateTime.MinValue;
                    lclUpdatedClientNote.Read = false;
                    // The row's stored note is the base, so its CreateDate and id stay the same.
                    AllShared.InsertUnicodeStringWithFixedLength(out lclUpdatedClientNote.MsgText, this.textBox_MsgText.Text, 1024);
                    if (this.UpdateExistingClientNote(this.CurrentClientData, lclUpdatedClientNote, lclListItem.MessageID))
                    {
                        lclListItem.Font = new Font("Tahoma", 9.75f, FontStyle.Bold);
                        lclListItem.SubItems[2].Text = string.Empty;
                        // The text column is refilled from the stored bytes rather than from the
                        // box, so it shows the text as it was fitted into the fixed-length field.
                        lclListItem.SubItems[1].Text = Encoding.Unicode.GetString(lclUpdatedClientNote.MsgText, 0, 1024).TrimEnd('\0');
                        lclListItem.Data = lclUpdatedClientNote;
                        // Clearing the box raises TextChanged, which turns Save on, so Save is
                        // disabled only after the text is cleared.
                        this.textBox_MsgText.Text = string.Empty;
                        this.button_Save.Enabled = false;
                        return;
                    }
                    // The literal backslash-n sequences in the translated string are turned into
                    // real line breaks.
                    MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ERRORSavingClientNote").Replace("\\n", Environment.NewLine), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
            }
            // add new client note
            ClientNoteStrk lclNewClientNote;
            uint lclMsgID;
            // DateTime.Now becomes the note's creation time and the first column of its row.
            if (this.AddNewClientNote(this.CurrentClientData, this.textBox_MsgText.Text, DateTime.Now, out lclNewClientNote, out lclMsgID))
            {
                this.InsertClientNoteToList(lclNewClientNote, lclMsgID);
                this.textBox_MsgText.Text = string.Empty;
                this.button_Save.Enabled = false;
                return;
            }
            MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ERRORSavingClientNote").Replace("\\n", Environment.NewLine), "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Selecting an unread note marks it read with the current time, updates its row and stores
        /// it. The note text is then copied into the box, which enables Save, and Delete is
        /// enabled. When nothing usable is selected, the box is cleared and then Save disabled, in
        /// that order for the reason noted at the TextChanged handler.
        /// </summary>
        private void listView_Messages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (sender == this.listView_Messages)
            {
                if (this.listView_Messages.SelectedItems != null && this.listView_Messages.SelectedItems.Count > 0)
                {
                    var lclListItem = this.listView_Messages.SelectedItems[0] as ListViewItemClientNotes;
                    if (lclListItem != null)
                    {
                        if (!lclListItem.Data.Read)
                        {
                            // mark selected item as read
                            ClientNoteStrk lclUpdatedClientNote = lclListItem.Data;
                            lclUpdatedClientNote.ReadDate = DateTime.Now;
                            lclUpdatedClientNote.Read = true;
                            lclListItem.Font = new Font("Tahoma", 9.75f, FontStyle.Regular);
                            lclListItem.SubItems[2].Text = lclUpdatedClientNote.ReadDate.ToString("g");
                            lclListItem.Data = lclUpdatedClientNote;
                            this.UpdateExistingClientNote(this.CurrentClientData, lclUpdatedClientNote, lclListItem.MessageID);
                        }
                        // write selected msgtext to textbox
                        string lclString = Encoding.Unicode.GetString(lclListItem.Data.MsgText, 0, 1024).TrimEnd('\0');
                        // Empty or whitespace-only text leaves the box as it was instead of
                        // overwriting it.
                        if (!string.IsNullOrWhiteSpace(lclString))
                        {
                            this.textBox_MsgText.Text = lclString;
                        }
                        this.button_Delete.Enabled = true;
                        return;
                    }
                }
            }
            this.textBox_MsgText.Text = string.Empty;
            this.button_Save.Enabled = false;
        }

        /// <summary>
        /// Deletes the selected note after a Yes in the confirmation dialog, and removes the row
        /// only when the stored note was deleted. Afterwards Delete stays on only if a row is still
        /// selected, and Delete All only if rows remain.
        /// </summary>
        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (this.listView_Messages.SelectedItems != null && this.listView_Messages.SelectedItems.Count > 0)
            {
                var lclListItem = this.listView_Messages.SelectedItems[0] as ListViewItemClientNotes;
                if (lclListItem != null)
                {
                    if (MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("MessageDeleteClientNoteText").Replace("\\n", Environment.NewLine), HDMasterMainForm.TranslatedResources.GetString("MessageDeleteClientNoteCaption").Replace("\\n", Environment.NewLine), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (this.DeleteExistingClientNote(this.CurrentClientData, lclListItem.MessageID))
                        {
                            this.listView_Messages.Items.Remove(this.listView_Messages.SelectedItems[0]);
                            this.button_Delete.Enabled = this.listView_Messages.SelectedItems != null && this.listView_Messages.SelectedItems.Count > 0;
                            this.button_DeleteAll.Enabled = this.listView_Messages.Items != null && this.listView_Messages.Items.Count > 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the note package, then removes its id from the id list and shifts later ids down
        /// one place, so the used ids stay packed before the first zero. For [4, 7, 9, 0, ...],
        /// deleting 7 copies 9 into slot 1 and the following zero into slot 2, giving [4, 9, 0,
        /// ...]. Returns true only when the note package was deleted and the list was then
        /// rewritten or its deletion requested.
        /// </summary>
        private bool DeleteExistingClientNote(ClientStrk inClientData, uint inMessageID)
        {
            GateClient lclGateClient = HDMShare.HDMComDll.GetInstance().theGateClient;
            bool lclresult = false;
            if (lclGateClient.delPackage(HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessage) + inMessageID.ToString(), inClientData.Signature.Name + "_EXTENDEDDATA"))
            {
                GatePackage lclGatePckg = lclGateClient.getPackage(inClientData.Signature.Name + "_EXTENDEDDATA", HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessages));
                if (lclGatePckg != null)
                {
                    // remove client note from messageList
                    try
                    {
                        GateDataPackage lclGateDataPckg = HDMComDll.ByteArrayToGateDataPackage(lclGatePckg.Data);
                        if (lclGateDataPckg.Data != null)
                        {
                            ClientNoteListStrk lclClientNoteList;
                            lclClientNoteList = (ClientNoteListStrk)HDMComDll.ByteArrayToStructure(lclGateDataPckg.Data, typeof(ClientNoteListStrk));
                            for (int k = 0; k < lclClientNoteList.idList.Count(); k++)
                            {
                                if (lclClientNoteList.idList[k] == inMessageID)
                                {
                                    // A match in slot 0 followed by a zero means this was the only
                                    // note, so the list package is deleted rather than stored
                                    // empty. The loader and AddNewClientNote treat a missing list
                                    // as having no notes.
                                    if (k == 0 && lclClientNoteList.idList[k + 1] == 0)
                                    {
                                        // no more client messages
                                        lclGateClient.delPackage(HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessages), inClientData.Signature.Name + "_EXTENDEDDATA");
                                        return true;
                                    }
                                    // Shifts every later id one slot down, stopping once a zero
                                    // has been copied, since the packed list holds only zeros
                                    // after it.
                                    for (; k < lclClientNoteList.idList.Count(); k++)
                                    {
                                        // The last slot has no successor to copy from, so it is
                                        // cleared.
                                        if (k + 1 == lclClientNoteList.idList.Count())
                                        {
                                            lclClientNoteList.idList[k] = 0;
                                            break;
                                        }
                                        lclClientNoteList.idList[k] = lclClientNoteList.idList[k + 1];
                                        if (lclClientNoteList.idList[k] == 0)
                                        {
                                            break;
                                        }
                                    }
                                    break;
                                }
                            }
                            // The list is written back even when the id was not found, in which
                            // case it is stored unchanged.
                            GateDataPackage lclPutNoteGateDataPckg = new GateDataPackage();
                            lclPutNoteGateDataPckg.Header.ReturnCode = (uint)DataPckgReturnCode.DataPackageOk;
                            lclPutNoteGateDataPckg.Header.Kind = (byte)PackageKind.ClientNoteMessages;
                            lclPutNoteGateDataPckg.Data = HDMComDll.StructureToByteArray(lclClientNoteList);
                            GatePackage lclPutNoteListPckg = new GatePackage
                            {
                                Version = 1,
                                Name = HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessages),
                                Namespace = inClientData.Signature.Name + "_EXTENDEDDATA",
                                Data = HDMComDll.GateDataPackageToByteArray(lclPutNoteGateDataPckg)
                            };
                            lclGateClient.putPackage(lclPutNoteListPckg);
                            lclresult = true;
                        }
                    }
                    catch
                    {
                        // ignore here
                    }
                }
            }
            return lclresult;
        }

        /// <summary>
        /// Marks the selected note read with the current time, the same way selecting an unread row
        /// does; a note that is already read keeps its original read time.
        /// </summary>
        private void markAsReadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView_Messages.SelectedItems != null && this.listView_Messages.SelectedItems.Count > 0)
            {
                var lclListItem = this.listView_Messages.SelectedItems[0] as ListViewItemClientNotes;
                if (lclListItem != null)
                {
                    ClientNoteStrk lclUpdatedClientNote = lclListItem.Data;
                    if (!lclUpdatedClientNote.Read)
                    {
                        // mark selected item as read
                        lclUpdatedClientNote.ReadDate = DateTime.Now;
                        lclUpdatedClientNote.Read = true;
                        lclListItem.Font = new Font("Tahoma", 9.75f, FontStyle.Regular);
                        lclListItem.SubItems[2].Text = lclUpdatedClientNote.ReadDate.ToString("g");
                        lclListItem.Data = lclUpdatedClientNote;
                        this.UpdateExistingClientNote(this.CurrentClientData, lclUpdatedClientNote, lclListItem.MessageID);
                    }
                }
            }
        }

        /// <summary>
        /// Makes the selected read note unread again: ReadDate goes back to DateTime.MinValue,
        /// which InsertClientNoteToList shows as an empty read column, and the row turns bold.
        /// </summary>
        private void markAsUnreadToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView_Messages.SelectedItems != null && this.listView_Messages.SelectedItems.Count > 0)
            {
                var lclListItem = this.listView_Messages.SelectedItems[0] as ListViewItemClientNotes;
                if (lclListItem != null)
                {
                    ClientNoteStrk lclUpdatedClientNote = lclListItem.Data;
                    if (lclUpdatedClientNote.Read)
                    {
                        // mark selected item as unread
                        lclUpdatedClientNote.ReadDate = DateTime.MinValue;
                        lclUpdatedClientNote.Read = false;
                        lclListItem.Font = new Font("Tahoma", 9.75f, FontStyle.Bold);
                        lclListItem.SubItems[2].Text = string.Empty;
                        lclListItem.Data = lclUpdatedClientNote;
                        this.UpdateExistingClientNote(this.CurrentClientData, lclUpdatedClientNote, lclListItem.MessageID);
                    }
                }
            }
        }

        /// <summary>
        /// The view and the buttons are cleared only when DeleteAllExistingClientNotes reports that
        /// the id list package was deleted.
        /// </summary>
        private void button_DeleteAll_Click(object sender, EventArgs e)
        {
            if (this.listView_Messages.Items.Count > 0)
            {
                if (MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("MessageDeleteAllClientNotesText").Replace("\\n", Environment.NewLine), HDMasterMainForm.TranslatedResources.GetString("MessageDeleteAllClientNotesCaption").Replace("\\n", Environment.NewLine), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (this.DeleteAllExistingClientNotes(this.CurrentClientData))
                    {
                        this.listView_Messages.Items.Clear();
                        this.textBox_MsgText.Clear();
                        this.button_Save.Enabled = false;
                        this.button_Delete.Enabled = false;
                        this.button_DeleteAll.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the package of every note that has a row, then the id list package. The foreach
        /// cast holds because InsertClientNoteToList is the only code here that adds rows. The
        /// result of each note deletion is ignored, and the method's result reflects the list
        /// package deletion alone.
        /// </summary>
        private bool DeleteAllExistingClientNotes(ClientStrk inClientData)
        {
            GateClient lclGateClient = HDMShare.HDMComDll.GetInstance().theGateClient;
            bool lclresult = false;
            foreach (ListViewItemClientNotes lclListItem in this.listView_Messages.Items)
            {
                if (lclListItem != null)
                {
                    lclGateClient.delPackage(HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessage) + lclListItem.MessageID.ToString(), inClientData.Signature.Name + "_EXTENDEDDATA");
                }
            }
            if (lclGateClient.delPackage(HttpUtility.UrlEncode(inClientData.Name) + "_" + PackageKind.GetPackageKindString((byte)PackageKind.ClientNoteMessages), inClientData.Signature.Name + "_EXTENDEDDATA"))
            {
                lclresult = true;
            }
            return lclresult;
        }

        /// <summary>
        /// Both mark items are shown only while a row is selected; the opening itself is never
        /// cancelled here.
        /// </summary>
        private void contextMenuStrip_Messages_Opening(object sender, CancelEventArgs e)
        {
            this.markAsReadToolStripMenuItem.Visible = this.listView_Messages.SelectedItems.Count > 0;
            this.markAsUnreadToolStripMenuItem.Visible = this.listView_Messages.SelectedItems.Count > 0;
        }

        /// <summary>
        /// KeyPreview is set in the designer, so the form receives this key before the focused
        /// control, and Escape closes it from any control.
        /// </summary>
        private void Form_ClientNote_KeyUp(object sender, KeyEventArgs e)
        {
            // close form with escape
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
    }
}
