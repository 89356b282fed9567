/*
 * Handles drag and drop of clients, rooms and license signatures between the tree view and the
 * list view of the main form. It also switches license-dependent menu items and tabs, and turns
 * system error codes into display text. The ItemDrag handlers store the dragged object in
 * DragNDropItem, and the list view handler also stores the start point in DragNDropListViewOffset.
 * The DragOver handlers then read that shared state to choose the drag effect. The DragDrop
 * handlers check the same conditions again before acting. They act by sending a decrypted license
 * key with SendClientNewLicensekey, saving rooms with PutRoomData, or placing clients with
 * SharedFunctions.PutRoomClientData.
 */
using HDMShare;
using System;  
using System.Collections.Generic;       // Collections
using System.Collections.Concurrent;    // ConcurrentDictionary
using System.ComponentModel;
using System.Data;
using MiriLia;                      // Date + Time Function's
using System.Drawing; 
using System.IO;                        // Files
using System.Linq;
using System.Management;
using System.Net;                       // DNS + IP
using System.Net.NetworkInformation;    // If interface down
using System.Collections;               // ArrayList
using System.Windows.Forms;             // Controls
using System.Runtime.InteropServices;   // DLL - Import
using System.Text;                      // Encoding
using Microsoft.Win32;                  // Registrie
using System.Diagnostics.Eventing;
using System.Net.Http;
using System.Linq.Expressions;
using Newtonsoft.Json;
using AlphaControl;
using System.Dynamic;
using System.Net.Http.Headers;

using static Microsoft.Win32.Registry;
using ProtocolType = System.Net.Sockets.ProtocolType;


namespace HDMaster
{
    /// <summary>
    /// HDM-Server
    /// </summary>
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// Works out a room node's warning pin from its direct child room nodes only, because the
        /// loop skips client nodes. It then walks up through each parent room and repeats. For
        /// example, children marked yellow and plain give yellow. Children marked yellow and then
        /// red give red. Children with no pin give null, which clears the node's pin.
        /// </summary>
        private void ValidateRoomClientWarningStatusRekursivUp(TreeNode inNode)
        {
            if (inNode != null && inNode.GetType() == typeof(HDMRoomTreeNode))
            {
                // Stays null until a child warning is found, so a room with no warned child rooms
                // ends with no state image.
                string StateImageKey = null;
                foreach (TreeNode aTreeNode in inNode.Nodes)
                {
                    if (aTreeNode != null && aTreeNode.GetType() == typeof(HDMRoomTreeNode))
                    {

                        if (aTreeNode.StateImageKey != null)
                        {
                            // A yellow child sets the key only while nothing is chosen yet. It
                            // therefore never overwrites a red already found and never repeats the
                            // choice.
                            if (aTreeNode.StateImageKey == "Pinyellow" || aTreeNode.StateImageKey == "Pinyellow256")
                            {
                                if (StateImageKey == null)
                                {
                                    // The OS version decides between the plain image key and the
                                    // "256" variant. When OSUnit.Betriebssystem() cast to int is
                                    // 10 or more, the plain key is used.
                                    if ((int)OSUnit.Betriebssystem() >= 10)
                                    {
                                        StateImageKey = "Pinyellow";
                                    }
                                    else
                                    {
                                        StateImageKey = "Pinyellow256";
                                    }
                                }


                            }
                            // Red outranks yellow, so the first red child fixes the result and the
                            // loop stops early.
                            if (aTreeNode.StateImageKey == "Pinred" || aTreeNode.StateImageKey == "Pinred256")
                            {
                                if ((int)OSUnit.Betriebssystem() >= 10)
                                {
                                    StateImageKey = "Pinred";
                                    break;
                                }
                                else
                                {
                                    StateImageKey = "Pinred256";
                                    break;
                                }
                            }

                        }
                    }
                }
                inNode.StateImageKey = StateImageKey;
                // The recursion ends at the tree root. It also ends at a parent that is not a
                // HDMRoomTreeNode, because the type check at the top then skips all work.
                if (inNode.Parent != null)
                {
                    ValidateRoomClientWarningStatusRekursivUp(inNode.Parent);
                }
            }
        }

        /// <summary>
        /// Decides, while the mouse moves over the tree, whether the stored DragNDropItem may be
        /// dropped on the node under the cursor. Each accepted case sets Move and returns at once.
        /// Any other path leaves the effect as None.
        /// </summary>
        private void hdmTreeView1_DragOver(object sender, DragEventArgs e)
        {
            // Starting at None means every combination not allowed below refuses the drop.
            e.Effect = DragDropEffects.None;

            if (sender.Equals(hdmTreeView1) && DragNDropItem != null)
            {
                // DragEventArgs carries screen coordinates, so the point is converted to tree
                // coordinates before the hit test.
                TreeNode aNode = hdmTreeView1.GetNodeAt(hdmTreeView1.PointToClient(new Point(e.X, e.Y)));
                if (aNode != null)
                {
                    // Hovering over a client counts as hovering over its parent room or signature,
                    // so a client node is never the drop target itself.
                    if (aNode.GetType() == typeof(HDMClientTreeNode) && aNode.Parent != null)
                    {
                        aNode = aNode.Parent;
                    }
                }

                // Empty tree space is a valid target only in room view. There it lets a room that
                // has a parent room become a top-level room.
                if (aNode == null)
                {
                    if (hdmTreeView1.Showstate == TreeViewType.Room)
                    {
                        if ((DragNDropItem.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)DragNDropItem).Data != null && ((HDMRoomTreeNode)DragNDropItem).Data.ParentRoom != null) ||
                            (DragNDropItem.GetType() == typeof(HDMRoomListViewItem) && ((HDMRoomListViewItem)DragNDropItem).Data != null && ((HDMRoomListViewItem)DragNDropItem).Data.ParentRoom != null))
                        {
                            e.Effect = DragDropEffects.Move;
                            return;
                        }
                    }
                }
                else
                {
                    if ((DragNDropItem.GetType() == typeof(HDMClientTreeNode) || DragNDropItem.GetType() == typeof(HDMClientListViewItem)))
                    {
                        ClientStrk aClient;
                        if (DragNDropItem.GetType() == typeof(HDMClientTreeNode))
                        {
                            aClient = ((HDMClientTreeNode)DragNDropItem).Data;
                        }
                        else
                        {
                            aClient = ((HDMClientListViewItem)DragNDropItem).Data;
                        }
                        // A client dropped on a signature must be online, with a known password,
                        // and not already on that signature. The signature must not be one of the
                        // two excluded names and must have an encrypted key. Its KeyRelease must
                        // match the client's version range, it must not be expired, and it must
                        // have a free seat.
                        if (aNode.GetType() == typeof(HDMSignatureTreeNode))
                        {
                            if (Passwords.GetInstance().CheckPasswordKnown(aClient) && aClient.Online && ((HDMSignatureTreeNode)aNode).Data != aClient.Signature && ((HDMSignatureTreeNode)aNode).Data.Name != "RTWNX" && ((HDMSignatureTreeNode)aNode).Data.Name != "GSVBN" && ((HDMSignatureTreeNode)aNode).Data.EncLicensekey != null && ((HDMSignatureTreeNode)aNode).Data.EncLicensekey.Length > 0 && ((((HDMSignatureTreeNode)aNode).Data.KeyRelease == 1 && aClient.Version < 3003000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease == 3 && aClient.Version >= 3003000 && aClient.Version < 5001000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease == 5 && aClient.Version >= 5001000 && aClient.Version < 6001000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease == 7 && aClient.Version >= 6001000 && aClient.Version < 7001000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease == 14 && aClient.Version >= 7001000 && aClient.Version < 8001000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease == 15 && aClient.Version >= 8001000 && aClient.Version < 9001000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease >= 20 && aClient.Version >= 9001000 && aClient.Version < 10001000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease >= 21 && aClient.Version >= 10001000 && aClient.Version < 11001000) ||
                                    (((HDMSignatureTreeNode)aNode).Data.KeyRelease >= 22 && aClient.Version >= 11001000 && aClient.Version < 12000000)) && !((HDMSignatureTreeNode)aNode).Data.LicenseIsExpired && ((HDMSignatureTreeNode)aNode).Data.Clientcount + 1 <= ((HDMSignatureTreeNode)aNode).Data.Maxclients)
                            {
                                e.Effect = DragDropEffects.Move;
                                return;
                            }
                        }
                        else if (aNode.GetType() == typeof(HDMRoomTreeNode))
                        {
                            // A client may go to a room only when SharedFunctions.ClientInsideRoom
                            // reports it is not already there.
                            if (!SharedFunctions.ClientInsideRoom(aClient.Name, ((HDMRoomTreeNode)aNode).Data.ID))
                            {
                                e.Effect = DragDropEffects.Move;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Both room sources are checked in turn. Any other dragged type leaves
                        // aRoom null and so refuses the drop.
                        RoomStrk aRoom = null;
                        if (DragNDropItem.GetType() == typeof(HDMRoomTreeNode))
                        {
                            aRoom = ((HDMRoomTreeNode)DragNDropItem).Data;
                        }
                        if (DragNDropItem.GetType() == typeof(HDMRoomListViewItem))
                        {
                            aRoom = ((HDMRoomListViewItem)DragNDropItem).Data;
                        }

                        // A room may go under another room only if the target is a different room
                        // and RoomIsOwnChildRoom is false for the target. Neither room may be the
                        // default room. The target is then taken as the new parent.
                        if (aRoom != null && aNode.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)aNode).Data != null && !aRoom.Equals(((HDMRoomTreeNode)aNode).Data) && !aRoom.RoomIsOwnChildRoom(((HDMRoomTreeNode)aNode).Data) && ((HDMRoomTreeNode)aNode).Data != Rooms.GetInstance().DefaultRoom && aRoom != Rooms.GetInstance().DefaultRoom)
                        {
                            e.Effect = DragDropEffects.Move;
                            return;
                        }
                    }
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Sets the drag effect for drops on the list view. The list view's Tag holds the
        /// SignatureStrk or RoomStrk it is showing. The checks do not return early, so a later
        /// check can only turn the effect to Move, never back to None.
        /// </summary>
        private void listView1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;

            if (sender.Equals(listView1) && DragNDropItem != null && listView1.Tag != null)
            {
                // Drops onto a signature view need that signature to carry a non-empty encrypted
                // key, because the drop sends that key to clients.
                if (listView1.Tag.GetType() == typeof(SignatureStrk) && ((SignatureStrk)listView1.Tag).EncLicensekey != null && ((SignatureStrk)listView1.Tag).EncLicensekey.Length > 0)
                {
                    // Dropping another signature node here later offers to move all its clients to
                    // the shown signature.
                    if (DragNDropItem.GetType() == typeof(HDMSignatureTreeNode) && ((HDMSignatureTreeNode)DragNDropItem).Data != (SignatureStrk)listView1.Tag)
                    {
                        e.Effect = DragDropEffects.Move;
                    }

                    if (DragNDropItem.GetType() == typeof(HDMClientTreeNode) && ((HDMClientTreeNode)DragNDropItem).Data.Online && Passwords.GetInstance().CheckPasswordKnown(((HDMClientTreeNode)DragNDropItem).Data) && ((HDMClientTreeNode)DragNDropItem).Data != null && ((HDMClientTreeNode)DragNDropItem).Data.Signature != null && ((HDMClientTreeNode)DragNDropItem).Data.Signature != (SignatureStrk)listView1.Tag)
                    {
                        // These version ranges match those in the tree view check up to KeyRelease
                        // 15. Here KeyRelease 15 accepts every version from 8001000 upward with no
                        // upper bound, and no expiry or seat count is checked.
                        if (((((SignatureStrk)listView1.Tag).KeyRelease == 1 && ((HDMClientTreeNode)DragNDropItem).Data.Version < 3003000) ||
                            (((SignatureStrk)listView1.Tag).KeyRelease == 3 && ((HDMClientTreeNode)DragNDropItem).Data.Version >= 3003000 && ((HDMClientTreeNode)DragNDropItem).Data.Version < 5001000) ||
                            (((SignatureStrk)listView1.Tag).KeyRelease == 5 && ((HDMClientTreeNode)DragNDropItem).Data.Version >= 5001000 && ((HDMClientTreeNode)DragNDropItem).Data.Version < 6001000) ||
                            (((SignatureStrk)listView1.Tag).KeyRelease == 7 && ((HDMClientTreeNode)DragNDropItem).Data.Version >= 6001000 && ((HDMClientTreeNode)DragNDropItem).Data.Version < 7001000) ||
                            (((SignatureStrk)listView1.Tag).KeyRelease == 14 && ((HDMClientTreeNode)DragNDropItem).Data.Version >= 7001000 && ((HDMClientTreeNode)DragNDropItem).Data.Version < 8001000) ||
                            (((SignatureStrk)listView1.Tag).KeyRelease == 15 && ((HDMClientTreeNode)DragNDropItem).Data.Version >= 8001000)))
                        {
                            e.Effect = DragDropEffects.Move;
                        }
                    }
                }

                // For a room view, the dragged room can be any room other than the shown one.
                if (listView1.Tag.GetType() == typeof(RoomStrk))
                {
                    if (DragNDropItem.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)DragNDropItem).Data != (RoomStrk)listView1.Tag && ((HDMRoomTreeNode)DragNDropItem).Data != null)
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    if (DragNDropItem.GetType() == typeof(HDMRoomListViewItem) && ((HDMRoomListViewItem)DragNDropItem).Data != null && ((HDMRoomListViewItem)DragNDropItem).Data != (RoomStrk)listView1.Tag)
                    {
                        e.Effect = DragDropEffects.Move;
                    }

                    // A client tree node is accepted when the client is not already in the shown
                    // room.
                    if (DragNDropItem.GetType() == typeof(HDMClientTreeNode) && !SharedFunctions.ClientInsideRoom(((HDMClientTreeNode)DragNDropItem).Data.Name, ((RoomStrk)listView1.Tag).ID))
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                    // A client list item dropped on its own list is a move of icons. This is
                    // allowed only in LargeIcon view, in a non-default room, with ModifyAble and
                    // ModifyEnabled both set.
                    if (DragNDropItem.GetType() == typeof(HDMClientListViewItem) && ((RoomStrk)listView1.Tag).ModifyAble && ((RoomStrk)listView1.Tag).ModifyEnabled && ((RoomStrk)listView1.Tag) != Rooms.GetInstance().DefaultRoom && listView1.View == View.LargeIcon)
                    {
                        e.Effect = DragDropEffects.Move;
                    }

                }
            }
        }

        /// <summary>
        /// Carries out a drop on the list view. It checks the DragOver conditions again because the
        /// drop can only act on a combination it can name. When an action needs a decision, it asks
        /// the user first.
        /// </summary>
        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            if (sender.Equals(listView1) && DragNDropItem != null && listView1.Tag != null)
            {
                if (listView1.Tag.GetType() == typeof(SignatureStrk) && ((SignatureStrk)listView1.Tag).EncLicensekey != null && ((SignatureStrk)listView1.Tag).EncLicensekey.Length > 0)
                {
                    // Dropping a signature node asks for confirmation and then sends the shown
                    // signature's decrypted key to each child client of the dragged signature.
                    // Only clients that are online and have a known password receive it.
                    if (DragNDropItem.GetType() == typeof(HDMSignatureTreeNode) && ((HDMSignatureTreeNode)DragNDropItem).Data != (SignatureStrk)listView1.Tag)
                    {
                        if (MessageBox.Show(TranslatedResources.GetString("RequestChangeLicenseClientGroupText").Replace("\\n", Environment.NewLine),
                        TranslatedResources.GetString("RequestChangeLicenseClientGroupCaption"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            foreach (TreeNode aTreeNode in ((HDMSignatureTreeNode)DragNDropItem).Nodes)
                            {
                                if (aTreeNode.GetType() == typeof(HDMClientTreeNode) && ((HDMClientTreeNode)aTreeNode).Data != null && ((HDMClientTreeNode)aTreeNode).Data.Online && Passwords.GetInstance().CheckPasswordKnown(((HDMClientTreeNode)aTreeNode).Data))
                                {
                                    // The key is stored encrypted on the signature and decrypted
                                    // with SharedFunctions.DecryptString64 right before sending.
                                    SendClientNewLicensekey(SharedFunctions.DecryptString64(((SignatureStrk)listView1.Tag).EncLicensekey, "LICENSE_KEY_PASSWORD"), ((HDMClientTreeNode)aTreeNode).Data);
                                }
                            }
                        }
                    }

                    // A single client tree node gets the shown signature's key straight away, with
                    // no confirmation. The version match was checked only during DragOver.
                    if (DragNDropItem.GetType() == typeof(HDMClientTreeNode) && ((HDMClientTreeNode)DragNDropItem).Data != null && ((HDMClientTreeNode)DragNDropItem).Data.Signature != null && ((HDMClientTreeNode)DragNDropItem).Data.Signature != (SignatureStrk)listView1.Tag && ((HDMClientTreeNode)DragNDropItem).Data.Online && Passwords.GetInstance().CheckPasswordKnown(((HDMClientTreeNode)DragNDropItem).Data))
                    {
                        SendClientNewLicensekey(SharedFunctions.DecryptString64(((SignatureStrk)listView1.Tag).EncLicensekey, "LICENSE_KEY_PASSWORD"), ((HDMClientTreeNode)DragNDropItem).Data);
                    }

                }

                if (listView1.Tag.GetType() == typeof(RoomStrk))
                {
                    if (DragNDropItem.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)DragNDropItem).Data != (RoomStrk)listView1.Tag && ((HDMRoomTreeNode)DragNDropItem).Data != null)
                    {
                        // Dropping a room tree node asks whether all its clients should move. If
                        // the answer is yes, SharedFunctions.SendRoomClients moves them from the
                        // dragged room's ID to the shown room's ID.
                        if (MessageBox.Show(TranslatedResources.GetString("RequestMoveAllClientsText").Replace("\\n", Environment.NewLine),
                        TranslatedResources.GetString("RequestMoveAllClientsCaption"),
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            SharedFunctions.SendRoomClients(((HDMRoomTreeNode)DragNDropItem).Data.ID, ((RoomStrk)listView1.Tag).ID);
                        }
                    }

                    // A room icon dropped in the list keeps the drop point, in list coordinates,
                    // as its position in the parent. PutRoomData then saves it.
                    if (DragNDropItem.GetType() == typeof(HDMRoomListViewItem) && ((HDMRoomListViewItem)DragNDropItem).Data != null && ((HDMRoomListViewItem)DragNDropItem).Data != (RoomStrk)listView1.Tag)
                    {
                        ((HDMRoomListViewItem)DragNDropItem).Data.PosAtParent = listView1.PointToClient(new Point(e.X, e.Y));
                        PutRoomData(((HDMRoomListViewItem)DragNDropItem).Data);
                    }


                    // The client must currently sit under a room node and be inside that room. If
                    // it is not, nothing is sent.
                    if (DragNDropItem.GetType() == typeof(HDMClientTreeNode) && ((HDMClientTreeNode)DragNDropItem).Data != null && ((HDMClientTreeNode)DragNDropItem).Parent != null && ((HDMClientTreeNode)DragNDropItem).Parent.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)((HDMClientTreeNode)DragNDropItem).Parent).Data != null && SharedFunctions.ClientInsideRoom(((HDMClientTreeNode)DragNDropItem).Data.Name, ((HDMRoomTreeNode)((HDMClientTreeNode)DragNDropItem).Parent).Data.ID))
                    {
                        // The client's current license name, or null if it has none, is sent along
                        // so the room record keeps it.
                        string LicenseName = null;
                        if (((HDMClientTreeNode)DragNDropItem).Data.Signature != null)
                        {
                            LicenseName = ((HDMClientTreeNode)DragNDropItem).Data.Signature.Name;
                        }

                        // The default room stores no position, so clients placed there get an
                        // empty Point (0,0). Other rooms keep the drop point.
                        if ((RoomStrk)listView1.Tag != Rooms.GetInstance().DefaultRoom)
                        {
                            SharedFunctions.PutRoomClientData(((HDMClientTreeNode)DragNDropItem).Data.Name, new ClientRoomStrk(((RoomStrk)listView1.Tag).ID, listView1.PointToClient(new Point(e.X, e.Y)), LicenseName));
                        }
                        else
                        {
                            SharedFunctions.PutRoomClientData(((HDMClientTreeNode)DragNDropItem).Data.Name, new ClientRoomStrk(((RoomStrk)listView1.Tag).ID, new Point(), LicenseName));
                        }

                    }

                    // Moves every selected client icon by the same amount as the dragged one, so
                    // their layout stays the same.
                    if (DragNDropItem.GetType() == typeof(HDMClientListViewItem) && ((RoomStrk)listView1.Tag).ModifyAble && ((RoomStrk)listView1.Tag).ModifyEnabled && ((RoomStrk)listView1.Tag) != Rooms.GetInstance().DefaultRoom && listView1.View == View.LargeIcon && ((HDMClientListViewItem)DragNDropItem).Data != null)
                    {
                        Point aPoint = listView1.PointToClient(new Point(e.X, e.Y));
                        // The shift is the drop point minus the point recorded when the drag
                        // began. For example, a start of (100,50) and a drop of (160,80) give
                        // (60,30), so an icon at (10,10) is stored at (70,40).
                        Point aDiffPoint = new Point(aPoint.X - DragNDropListViewOffset.X, aPoint.Y - DragNDropListViewOffset.Y);
                        foreach (ListViewItem aItem in listView1.SelectedItems)
                        {
                            string LicenseName = null;
                            if (aItem.GetType() == typeof(HDMClientListViewItem) && ((HDMClientListViewItem)aItem).Data != null && ((HDMClientListViewItem)aItem).Data.Signature != null)
                            {
                                LicenseName = ((HDMClientListViewItem)aItem).Data.Signature.Name;
                            }

                            // The item Name is passed as the client name. Each selected item,
                            // including one with no Data, gets a record for the shown room.
                            SharedFunctions.PutRoomClientData(aItem.Name, new ClientRoomStrk(((RoomStrk)listView1.Tag).ID, new Point((aItem).Position.X + aDiffPoint.X, (aItem).Position.Y + aDiffPoint.Y), LicenseName));
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Starts a drag from the tree and stores the node in DragNDropItem for the DragOver and
        /// DragDrop handlers. Client nodes need a known password, while any room or signature node
        /// may be dragged.
        /// </summary>
        private void hdmTreeView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Item != null)
            {
                if ((e.Item.GetType() == typeof(HDMClientTreeNode) && ((HDMClientTreeNode)e.Item).Data != null && Passwords.GetInstance().CheckPasswordKnown(((HDMClientTreeNode)e.Item).Data)) ||
                ((e.Item.GetType() == typeof(HDMRoomTreeNode) || e.Item.GetType() == typeof(HDMSignatureTreeNode))))
                {
                    DragNDropItem = e.Item;
                    // The node Name is the drag payload, but the handlers read DragNDropItem
                    // instead. DoDragDrop returns only when the drag ends.
                    hdmTreeView1.DoDragDrop(((TreeNode)DragNDropItem).Name, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Starts a drag from the list for a client item with a known password or for any room
        /// item.
        /// </summary>
        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Item != null)
            {
                if ((e.Item.GetType() == typeof(HDMClientListViewItem) && ((HDMClientListViewItem)e.Item).Data != null && Passwords.GetInstance().CheckPasswordKnown(((HDMClientListViewItem)e.Item).Data)) ||
                (e.Item.GetType() == typeof(HDMRoomListViewItem)))
                {
                    DragNDropItem = e.Item;
                    // The start point in list coordinates is kept in DragNDropListViewOffset.
                    // listView1_DragDrop uses it to work out how far the icons moved.
                    Point aPoint = listView1.PointToClient(Cursor.Position);
                    DragNDropListViewOffset = aPoint;
                    listView1.DoDragDrop(((ListViewItem)DragNDropItem).Name, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Carries out a drop on the tree. The target is resolved as in hdmTreeView1_DragOver, and
        /// the matching room or client action is then performed.
        /// </summary>
        private void hdmTreeView1_DragDrop(object sender, DragEventArgs e)
        {
            if (sender.Equals(hdmTreeView1) && DragNDropItem != null)
            {
                TreeNode aNode = hdmTreeView1.GetNodeAt(hdmTreeView1.PointToClient(new Point(e.X, e.Y)));
                if (aNode == null)
                {
                    // A room dropped on empty space in room view is removed from its parent's
                    // child list and saved as a top-level room with ParentRoom null. DragOver only
                    // allows this for rooms that have a parent.
                    if (hdmTreeView1.Showstate == TreeViewType.Room && (DragNDropItem.GetType() == typeof(HDMRoomTreeNode) || DragNDropItem.GetType() == typeof(HDMRoomListViewItem)))
                    {
                        RoomStrk aRoom;
                        if (DragNDropItem.GetType() == typeof(HDMRoomTreeNode))
                        {
                            aRoom = ((HDMRoomTreeNode)DragNDropItem).Data;
                        }
                        else
                        {
                            aRoom = ((HDMRoomListViewItem)DragNDropItem).Data;
                        }

                        aRoom.ParentRoom.RemoveClientRoom(aRoom);
                        aRoom.ParentRoom = null;
                        PutRoomData(aRoom);
                    }
                }
                else
                {
                    // A client node target is replaced by its parent here too, so dropping on a
                    // client acts on that client's room or signature.
                    if (aNode.GetType() == typeof(HDMClientTreeNode) && aNode.Parent != null)
                    {
                        aNode = aNode.Parent;
                    }

                    if (DragNDropItem.GetType() == typeof(HDMRoomTreeNode) || DragNDropItem.GetType() == typeof(HDMRoomListViewItem))
                    {
                        if (aNode != null && aNode.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)aNode).Data != null)
                        {
                            RoomStrk aRoom;
                            if (DragNDropItem.GetType() == typeof(HDMRoomTreeNode))
                            {
                                aRoom = ((HDMRoomTreeNode)DragNDropItem).Data;
                            }
                            else
                            {
                                aRoom = ((HDMRoomListViewItem)DragNDropItem).Data;
                            }
                            // The room is taken from its old parent first. Then its parent link is
                            // set and it is added to the target's child rooms, so both sides of
                            // the link agree before PutRoomData saves it.
                            if (aRoom != null && aRoom.ParentRoom != null)
                            {
                                aRoom.ParentRoom.RemoveClientRoom(aRoom);
                            }
                            aRoom.ParentRoom = ((HDMRoomTreeNode)aNode).Data;
                            ((HDMRoomTreeNode)aNode).Data.AddClientRoom(aRoom);
                            PutRoomData(aRoom);
                        }
                    }

                    if ((DragNDropItem.GetType() == typeof(HDMClientTreeNode) && ((HDMClientTreeNode)DragNDropItem).Data != null) || (DragNDropItem.GetType() == typeof(HDMClientListViewItem) && ((HDMClientListViewItem)DragNDropItem).Data != null))
                    {
                        if (aNode != null)
                        {
                            List<ClientStrk> ClientStrkList = new List<ClientStrk>();
                            // A dragged tree node moves just that one client. A dragged list item
                            // moves every selected client in the list view.
                            if (DragNDropItem.GetType() == typeof(HDMClientTreeNode))
                            {
                                ClientStrkList.Add(((HDMClientTreeNode)DragNDropItem).Data);
                            }
                            else
                            {
                                foreach (ListViewItem aSelectedItem in listView1.SelectedItems)
                                {
                                    if (aSelectedItem.GetType() == typeof(HDMClientListViewItem) && ((HDMClientListViewItem)aSelectedItem).Data != null)
                                    {
                                        ClientStrkList.Add(((HDMClientListViewItem)aSelectedItem).Data);
                                    }
                                }
                            }

                            if (ClientStrkList.Count > 0)
                            {

                                // Clients dropped on a room get a record for that room with an
                                // empty position, keeping their current license name.
                                if (aNode.GetType() == typeof(HDMRoomTreeNode) && ((HDMRoomTreeNode)aNode).Data != null)
                                {
                                    foreach (ClientStrk aClientStrk in ClientStrkList)
                                    {
                                        string LicenseName;
                                        if (aClientStrk.Signature != null)
                                        {
                                            LicenseName = aClientStrk.Signature.Name;
                                        }
                                        else
                                        {
                                            LicenseName = null;
                                        }
                                        SharedFunctions.PutRoomClientData(aClientStrk.Name, new ClientRoomStrk(((HDMRoomTreeNode)aNode).Data.ID, new Point(), LicenseName));
                                    }

                                }

                                // Clients dropped on a signature with a key get it decrypted and
                                // sent, but only if they are online and their password is known.
                                // This loop has no version or seat check.
                                if (aNode.GetType() == typeof(HDMSignatureTreeNode) && ((HDMSignatureTreeNode)aNode).Data != null && ((HDMSignatureTreeNode)aNode).Data.EncLicensekey != null && ((HDMSignatureTreeNode)aNode).Data.EncLicensekey.Length > 0)
                                {
                                    foreach (ClientStrk aClientStrk in ClientStrkList)
                                    {
                                        if (aClientStrk.Online && Passwords.GetInstance().CheckPasswordKnown(aClientStrk))
                                        {
                                            SendClientNewLicensekey(SharedFunctions.DecryptString64(((HDMSignatureTreeNode)aNode).Data.EncLicensekey, "LICENSE_KEY_PASSWORD"), aClientStrk);
                                        }
                                    }
                                }
                            }

                        }
                    }

                }

            }
        }

        /// <summary>
        /// Shows or hides the action queue window to match the menu item's check mark.
        /// </summary>
        private void ClientMessageQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormActionQueueHandling.Visible = ClientMessageQueueToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Shows or hides the client update report window to match the menu item's check mark.
        /// </summary>
        private void clientUpdateStatusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormClientUpdateReport.Visible = clientUpdateStatusToolStripMenuItem.Checked;
        }

        /// <summary>
        /// Runs once for each time the timer is started. The timer turns itself off, then runs the
        /// tree selection handler again for the client node stored in its Tag, as if the user had
        /// selected it.
        /// </summary>
        private void NewClientGettingDatatimer_Tick(object sender, EventArgs e)
        {
            Timer_GettingDataFromNewClient.Enabled = false;
            if (Timer_GettingDataFromNewClient.Tag != null && Timer_GettingDataFromNewClient.Tag.GetType() == typeof(HDMClientTreeNode))
            {
                treeView1_AfterSelect(hdmTreeView1, new TreeViewEventArgs((HDMClientTreeNode)Timer_GettingDataFromNewClient.Tag));
            }
        }



        private void toolStripStatusLabel2_Click(object sender, EventArgs e)
        {
            FormActionQueueHandling.Visible = true;
        }

        /// <summary>
        /// Turns the two HDGUARDos entries on or off from the license options. The function may be
        /// called repeatedly.
        /// </summary>
        private void SetHDGUARDosMenuItemsEnableStateDependingOnLicense(Options inOptions)
        {
            // removeAllClickListenersIfValid
            try
            {
                // Detaching before attaching keeps one subscription per control. Without it, each
                // call would add another handler and one click would open the function several
                // times.
                ToolStripMenuItem_HDGUARDos.Click -= toolStripButton_HDGUARDos_Click;
            }
            catch { }
            try
            {
                toolStripButton_HDGUARDos.Click -= toolStripButton_HDGUARDos_Click;
            }
            catch { }

            // When the option is off, the handlers stay detached and both entries are disabled.
            if (inOptions.HDGUARDos)
            {
                // addListeners
                toolStripButton_HDGUARDos.Click += toolStripButton_HDGUARDos_Click;
                ToolStripMenuItem_HDGUARDos.Click += toolStripButton_HDGUARDos_Click;

                // EnableMenuItems
                toolStripButton_HDGUARDos.Enabled = true;
                ToolStripMenuItem_HDGUARDos.Enabled = true;
            }
            else
            {
                // DisableMenuItems
                toolStripButton_HDGUARDos.Enabled = false;
                ToolStripMenuItem_HDGUARDos.Enabled = false;
            }
        }

        /// <summary>
        /// Applies the same pattern to software distribution. The toolbar button, the menu item and
        /// the software packages tab all follow the HDGUARDdeploy option.
        /// </summary>
        private void SetSoftwareDistributionMenuItemsEnableStateDependingOnLicense(Options inOptions)
        {
            // removeAllClickListenerIfValid
            try { ToolStripMenuItem_PackageManager.Click -= ToolStripMenuItem_PackageManager_Click; } catch { }
            try { toolStripButton_SoftwareDistribution.Click -= ToolStripMenuItem_PackageManager_Click; } catch { }

            if (inOptions.HDGUARDdeploy)
            {
                // addListeners
                toolStripButton_SoftwareDistribution.Click += ToolStripMenuItem_PackageManager_Click;
                ToolStripMenuItem_PackageManager.Click += ToolStripMenuItem_PackageManager_Click;
            }

            // EnableMenuItem
            toolStripButton_SoftwareDistribution.Enabled = inOptions.HDGUARDdeploy;
            ToolStripMenuItem_PackageManager.Enabled = inOptions.HDGUARDdeploy;

            if (inOptions.HDGUARDdeploy)
            {
                // The Contains checks stop the tab from being added twice or removed when it is
                // absent. A re-added tab goes to the end of the tab control.
                if (!tabControl1.TabPages.Contains(tabPage_SoftwarePackages))
                {
                    tabControl1.TabPages.Add(tabPage_SoftwarePackages);
                }
            }
            else
            {
                if (tabControl1.TabPages.Contains(tabPage_SoftwarePackages))
                {
                    tabControl1.TabPages.Remove(tabPage_SoftwarePackages);
                }
            }
        }

        /// <summary>
        /// Refreshes the window caption from MasterCaptionString, then reacts to a master license
        /// being present.
        /// </summary>
        private void SetApplicationCaptionAndEnableLicenseDependingButtons(Options inOptions)
        {
            Text = MasterCaptionString();

            // Once a master licence is present, the license panel is hidden and the start timer
            // is stopped.
            if (inOptions.MasterSerialMaxClients > 0)
            {
                // Stopping and hiding happen only while the panel is visible or the timer is
                // running. Once both are off, later calls change nothing.
                if (alphaPanel_HDMLicense.Visible || Timer_StartMaster.Enabled)
                {
                    Timer_StartMaster.Stop();
                    alphaPanel_HDMLicense.Visible = false;
                }
            }
        }


        /// <summary>
        /// Builds the text shown for an error code. Known codes use translated texts, and any other
        /// code falls back to the system message for that number.
        /// </summary>
        internal string GetErrorText(byte? inPackageKind, UInt32 inErrorCode)
        {
            string aErrorText = null;

            switch (inErrorCode)
            {
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_BAD_ENVIRONMENT:
                    // The translated texts store line breaks as a backslash followed by n, which
                    // is replaced with a real newline.
                    aErrorText = TranslatedResources.GetString("ERROR_BAD_ENVIRONMENT_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_NOT_SUPPORTED:
                    aErrorText = TranslatedResources.GetString("ERROR_NOT_SUPPORTED_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_REM_NOT_LIST:
                    aErrorText = TranslatedResources.GetString("ERROR_REM_NOT_LIST_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_INVALID_PASSWORD:
                    aErrorText = TranslatedResources.GetString("ERROR_INVALID_PASSWORD_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_ALREADY_EXISTS:
                    aErrorText = TranslatedResources.GetString("ERROR_ALREADY_EXISTS_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_SEM_NOT_FOUND:
                    aErrorText = TranslatedResources.GetString("ERROR_SEM_NOT_FOUND_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_SERVICE_ALREADY_RUNNING:
                    aErrorText = TranslatedResources.GetString("ERROR_SERVICE_ALREADY_RUNNING_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_OLD_WIN_VERSION:
                    aErrorText = TranslatedResources.GetString("ERROR_OLD_WIN_VERSION_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_EXTENDED_ERROR:
                    aErrorText = TranslatedResources.GetString("ERROR_EXTENDED_ERROR_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_HOST_UNREACHABLE:
                    aErrorText = TranslatedResources.GetString("ERROR_HOST_UNREACHABLE_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_CONNECTION_ABORTED:
                    aErrorText = TranslatedResources.GetString("ERROR_CONNECTION_ABORTED_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_ADAP_HDW_ERR:
                    aErrorText = TranslatedResources.GetString("ERROR_ADAP_HDW_ERR_Text").Replace("\\n", Environment.NewLine);
                    break;
                case (uint)SharedFunctions.SystemErrorCodes.ERROR_NOT_CONNECTED:
                    aErrorText = TranslatedResources.GetString("ERROR_NOT_CONNECTED_Text").Replace("\\n", Environment.NewLine);
                    break;
            }


            // Only codes not listed above reach this fallback.
            if (aErrorText == null)
            {
                string HexaErrorCode;
                // For package kind 78 the code is shown as eight-digit hex, so 5 becomes
                // "0x00000005". In every other case, including a null package kind, it is shown in
                // decimal.
                if ((inPackageKind.HasValue) && inPackageKind.HasValue && (inPackageKind.Value == 78))
                {
                    HexaErrorCode = "0x" + inErrorCode.ToString("X8");
                }
                else
                {
                    HexaErrorCode = inErrorCode.ToString();
                }

                // Codes up to Int32.MaxValue fit into Win32Exception, whose Message gives the
                // system text for that code. Larger codes, such as 0x80004005, get only the
                // "[unknown error code]" label.
                if (inErrorCode <= (uint)Int32.MaxValue && inErrorCode >= 0)
                {
                    Win32Exception e = new Win32Exception((int)inErrorCode);
                    aErrorText = "Error code: " + HexaErrorCode + Environment.NewLine + e.Message;
                }
                else
                {
                    try
                    {
                        aErrorText = "Error code: " + HexaErrorCode + " [unknown error code]";
                    }
                    catch
                    {
                        aErrorText = "Error code: [invalid error code]";
                    }
                }
            }
            return aErrorText;
        }

        /// <summary>
        /// Uses no package kind, so unknown codes are shown in decimal.
        /// </summary>
        internal string GetErrorText(uint inErrorCode)
        {
            return GetErrorText(null, inErrorCode);
        }

        /// <summary>
        /// Double-clicking the action picture opens the action queue window if it is hidden.
        /// </summary>
        private void pictureBox_action_DoubleClick(object sender, EventArgs e)
        {
            if (FormActionQueueHandling.Visible == false)
            {
                FormActionQueueHandling.Visible = true;
            }
        }
        private void PBActionTimer_Tick(object sender, System.EventArgs e)
        {
        }
    }
}
