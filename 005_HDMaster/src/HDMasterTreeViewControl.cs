using HDMShare;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace HDMaster
{
	public class HDMTreeView : TreeView
	{
		#region Statische Klassenvariablen

		#endregion

		#region Klassenvariablen

		private TreeViewType _showstate;
		private readonly Dictionary<string, HDMSignatureTreeNode> _signaturlist;
		private readonly Dictionary<UInt32, HDMRoomTreeNode> _roomlist;
		private bool _sortit;

		#endregion /* Klassenvariablen */

		#region Instanzeneigenschaften

		public string StrLicenseConst { get => _strlicenseconst; set => _strlicenseconst = value; }
		public string StrUserConst { get => _struserconst; set => _struserconst = value; }
		public string StrTrialConst { get => _strtrialconst; set => _strtrialconst = value; }

		private string _strlicenseconst = "license";
		private string _struserconst = "clients";
		private string _strtrialconst = "trial version";
		#endregion

		#region Instanzenvariablen

		#endregion

		#region Ereignisse

		public event EventHandler AfterShowStateChanged;
		public event EventHandler BeforeShowStateChange;

		#endregion

		#region Konstruktor

		public HDMTreeView()
		{
			_signaturlist = new Dictionary<string, HDMSignatureTreeNode>();
			_roomlist = new Dictionary<UInt32, HDMRoomTreeNode>();
		}
		#endregion

		#region Klassenmethoden


		#endregion

		#region Instanzeneigenschaften
		internal TreeViewType Showstate
		{
			get => _showstate;
			set
			{
				if (value != _showstate)
				{
					// Both handlers are invoked without a null check, so every instance must have
					// handlers attached before the view type is changed for the first time.
					BeforeShowStateChange(this, new EventArgs());
					BeginUpdate();
					// The caches of license and room nodes are emptied together with the nodes, so
					// no stale entry can point to a node that is no longer in the tree.
					_signaturlist.Clear();
					_roomlist.Clear();
					Nodes.Clear();
					EndUpdate();
					_showstate = value;
					// Alphabetical sorting by the control applies only outside the room view;
					// there room nesting and the room-before-client order are kept by insert
					// positions, which the built-in sort would scramble.
					Sorted = _sortit && (value != TreeViewType.RoomClient);
					AfterShowStateChanged(this, new EventArgs());
				}
			}
		}

		internal bool SortIt
		{
			get => _sortit;
			set
			{
				_sortit = value;

				// In the room view every node is taken out and added back again, so its position
				// is recalculated by the current sort flag.
				if (_showstate == TreeViewType.RoomClient)
				{
					foreach (TreeNode node in Nodes)
						CheckSortAndReorder(node);
				}
				else
				{
					// Outside the room view the control's own sort is used; switching it off
					// leaves the current order as it is.
					Sorted = value;
					if (value)
						Sort();
				}
			}
		}


		#endregion

		#region Instanzenmethoden

		internal void ValidateLicenseNodes(ushort inMasterSerialMaxClients)
		{
			foreach (TreeNode _MasterNode in Nodes)
				if (_MasterNode.GetType() == typeof(HDMSignatureTreeNode))
					((HDMSignatureTreeNode)_MasterNode).doRepaint(inMasterSerialMaxClients);
		}

		private TreeNode GetParentNode(RoomStrk inRoomStrk)
		{
			TreeNode add_parent = null;

			// Wenn es eine Sollvorgabe gibt und 
			// es sich nicht um den Standardraum handelt
			// und dieser Raum nicht als Elternknoten zu loesen ist
			if (inRoomStrk.ParentRoom is not null && Showstate == TreeViewType.RoomClient && !inRoomStrk.IsOwnParent())
				// so muss diese Vorgabe beachtet werden
				add_parent = AddOrModifyRoomNode(inRoomStrk.ParentRoom);

			return add_parent;
		}

		// Wenn InMasterSerialMaxClients gesetzt ist, 
		// wird auch ohne den InClientStrk.Signature.LicenseKey
		// und ohne inClientStrk.GetRoomId(inOptions) geprueft, 
		// ob der Klient innerhalb erlaubter Maxclients liegt
		private TreeNode GetParentNode(ClientStrk inClientStrk, ushort inMasterSerialMaxClients)
		{
			TreeNode add_parent = null;

			switch (Showstate)
			{
				case TreeViewType.ClientLicense:
					add_parent = AddOrModifyLicenseNode(inClientStrk.Signature, inMasterSerialMaxClients);
					break;
				case TreeViewType.RoomClient:
					Clients clientclass = Clients.GetInstance();
					// A client is placed in its known room only if that room node already exists
					// in the tree; otherwise it falls back to the default room.
					if (clientclass.ClientInsideRoomList.ContainsKey(inClientStrk.Name))
					{
						// Im Raum sichtbarer Klient
						clientclass.ClientInsideRoomList.TryGetValue(inClientStrk.Name, out ClientRoomStrk clientroom_strk);
						add_parent = GetRoomNode(clientroom_strk.RoomID);
					}
					if (add_parent is null)
					{
						// kein Raum ist (mehr) zugeordnet
						// Pruefen, ob der Standardraum bereits im Baum ist
						add_parent = GetRoomNode(Rooms.GetInstance().DefaultRoom.ID);
						if (add_parent is null)
							// Standardraum ist noch nicht im Baum, also zufuegen
							add_parent = AddOrModifyRoomNode(Rooms.GetInstance().DefaultRoom);
						// Klient im Dictionary suchen. wenn da, dann löschen
						if (clientclass.ClientInsideRoomList.ContainsKey(inClientStrk.Name))
							clientclass.ClientInsideRoomList.Remove(inClientStrk.Name);
						// Jetzt den Klienten mit dem Standardraum zufuegen
						string signame = null;
						if (inClientStrk.Signature is not null)
							signame = inClientStrk.Signature.Name;
						clientclass.ClientInsideRoomList.Add(inClientStrk.Name, new ClientRoomStrk(Rooms.GetInstance().DefaultRoom.ID, new Point(), signame));
					}
					break;
			}

			// Client-Node im Treeview selected & !selected Image gleichschalten
			if (add_parent is not null)
				add_parent.SelectedImageKey = add_parent.ImageKey;
			return add_parent;
		}

		private int GetInsertIndex(TreeNode inNodeToAdd, TreeNode inParentNode)
		{
			// -1 means append at the end; AddNode relies on this value.
			var insert_index = -1; // default = Ende

			if (inParentNode is not null && inNodeToAdd is not null && inParentNode.Nodes.Count > 0)
			{
				// Try found an appropriate place to insert the node to add
				if (inParentNode.GetType() == typeof(HDMRoomTreeNode)
					&& ((HDMRoomTreeNode)inParentNode).Data is not null)
				{
					if (inNodeToAdd.GetType() == typeof(HDMRoomTreeNode)
						&& ((HDMRoomTreeNode)inNodeToAdd).Data is not null)
					{
						// Rooms are counted from the first child; when the end is reached the
						// index becomes -1 again, so the node is appended.
						insert_index = 0;
						TreeNode roomnode = inParentNode.FirstNode;
						while (roomnode is not null)
							if (roomnode.GetType() == typeof(HDMRoomTreeNode)
								&& ((HDMRoomTreeNode)roomnode).Data is not null)
							{
								// Without sorting the loop runs to the end, so a new room is
								// always placed after the existing rooms of the parent.
								if (SortIt && ((HDMRoomTreeNode)roomnode).Data.ShowName.CompareTo(((HDMRoomTreeNode)inNodeToAdd).Data.ShowName) > 0)
									// found the right place
									roomnode = null;
								else
								{
									// Move on
									roomnode = roomnode.NextNode;
									if (roomnode is null)
										insert_index = -1;
									else
										insert_index++;
								}
							}
							else
								// somthing went wrong. Append it 
								roomnode = null;
					}

					if (inNodeToAdd.GetType() == typeof(HDMClientTreeNode)
						&& ((HDMClientTreeNode)inNodeToAdd).Data is not null
						&& SortIt)
					{
						// Clients always come after all subrooms: room nodes are skipped and only
						// the client names are compared.
						insert_index = 0;
						TreeNode clientnode = inParentNode.FirstNode;
						while (clientnode is not null)
							if (clientnode.GetType() == typeof(HDMRoomTreeNode))
							{
								// move on
								clientnode = clientnode.NextNode;
								if (clientnode is null)
									insert_index = -1;
								else
									insert_index++;
							}
							else if (clientnode.GetType() == typeof(HDMClientTreeNode)
									&& ((HDMClientTreeNode)clientnode).Data is not null)
							{
								// The comparison is culture-sensitive; for example "PC10" comes
								// before "PC2" because it is a string comparison.
								if (((HDMClientTreeNode)clientnode).Data.Name.CompareTo(((HDMClientTreeNode)inNodeToAdd).Data.Name) > 0)
									// found the right place
									clientnode = null;
								else
								{
									// move on
									clientnode = clientnode.NextNode;
									if (clientnode is null)
										insert_index = -1;
									else
										insert_index++;
								}
							}
							else
								// somthing went wrong. Append it 
								clientnode = null;
					}
				}
			}
			else if (inNodeToAdd is not null
				&& inNodeToAdd.GetType() == typeof(HDMRoomTreeNode)
				&& ((HDMRoomTreeNode)inNodeToAdd).Data is not null)
			{
				// At top level only the leading room nodes are scanned; the first non-room node
				// ends the search, so rooms are placed before other top-level nodes.
				insert_index = 0;
				foreach (TreeNode roomnode in Nodes)
					if (roomnode.GetType() == typeof(HDMRoomTreeNode))
					{
						if (((HDMRoomTreeNode)roomnode).Data is not null)
						{
							if (SortIt && ((HDMRoomTreeNode)roomnode).Data.ShowName.CompareTo(((HDMRoomTreeNode)inNodeToAdd).Data.ShowName) > 0)
								// found the right place
								break;
							// Move on
							insert_index++;
						}
						else
							// somthing went wrong. Append it
							break;
					}
					else
						// End, append it
						break;
			}

			return insert_index;
		}

		/// <summary>
		/// Only in the room view is an insert position calculated; in the license view nodes are
		/// appended and the control's own sort takes over.
		/// </summary>
		internal void AddNode(TreeNode inNodeToAdd, TreeNode inParentNode)
		{
			// Find the insert index depending on SortIt
			if (_showstate == TreeViewType.RoomClient)
			{
				var insert_index = GetInsertIndex(inNodeToAdd, inParentNode);
				if (insert_index != -1)
				{
					// Found an appropriate place to insert the node to add
					if (inParentNode is null)
						Nodes.Insert(insert_index, inNodeToAdd);
					else
						inParentNode.Nodes.Insert(insert_index, inNodeToAdd);
				}
				else
				{
					// no insert index found, so append the node
					if (inParentNode is null)
						Nodes.Add(inNodeToAdd);
					else
						inParentNode.Nodes.Add(inNodeToAdd);
				}
			}
			else if (inParentNode is not null)
				inParentNode.Nodes.Add(inNodeToAdd);
			else
				Nodes.Add(inNodeToAdd);
		}

		/// <summary>
		/// Children are placed first, then the node itself is removed and inserted again at the
		/// position calculated by AddNode. The parent is expected to be a room node; any other
		/// parent type throws.
		/// </summary>
		private void CheckSortAndReorder(TreeNode inNode)
		{
			if (inNode.Nodes.Count > 0)
				// recursive milking
				foreach (TreeNode node in inNode.Nodes)
					CheckSortAndReorder(node);

			// now reoder the node
			HDMRoomTreeNode Parent = null;
			if (inNode.Parent is not null)
				Parent = (HDMRoomTreeNode)inNode.Parent;
			inNode.Remove();
			AddNode(inNode, Parent);
		}

		internal HDMClientTreeNode GetClientNode(String inName)
		{
			HDMClientTreeNode foundnode = null;

			if (inName is not null)
			{
				TreeNode[] nodes;
				// Find searches the whole tree by the node's Name; room nodes use their ID as
				// Name, so a client name made only of digits could collide with a room.
				nodes = Nodes.Find(inName, true);
				if (nodes.Length > 0 && nodes[0].GetType() == typeof(HDMClientTreeNode))
					foundnode = (HDMClientTreeNode)nodes[0];
			}

			return foundnode;

		}

		internal void RekursivRepaintClientStateIcons(Options inOptions)
		{
			RekursivRepaintClientStateIcons(null, inOptions);
		}

		internal void RekursivRepaintClientStateIcons(TreeNode inNode, Options inOptions)
		{
			TreeNodeCollection nodes;

			if (inNode is null)
				nodes = Nodes;
			else
				nodes = inNode.Nodes;

			foreach (TreeNode node in nodes)
			{
				if (node is not null)
				{
					if (node.GetType() == typeof(HDMClientTreeNode)
						&& ((HDMClientTreeNode)node).Data is not null)
					{

						node.StateImageKey = SharedFunctions.GetStateImageKey(((HDMClientTreeNode)node).Data, inOptions);
					}
					else if (node.GetType() == typeof(HDMRoomTreeNode)
							|| node.GetType() == typeof(HDMSignatureTreeNode))
						RekursivRepaintClientStateIcons(node, inOptions);
				}
			}
		}

		internal void RekursivRepaintClientNodes(UInt16 inMasterSerialMaxClients)
		{
			// Only license nodes with children whose name has exactly five characters, and is one
			// of the two fixed names or has an encrypted license key, get their clients repainted.
			foreach (TreeNode _MasterNode in Nodes)
				if (_MasterNode is not null
				&& _MasterNode.GetType() == typeof(HDMSignatureTreeNode)
				&& _MasterNode.Nodes.Count > 0
				&& ((HDMSignatureTreeNode)_MasterNode).Data is not null
				&& !String.IsNullOrEmpty(((HDMSignatureTreeNode)_MasterNode).Data.Name)
				&& ((HDMSignatureTreeNode)_MasterNode).Data.Name.Length == 5
				&& (((HDMSignatureTreeNode)_MasterNode).Data.Name == "RTWNX"
					|| ((HDMSignatureTreeNode)_MasterNode).Data.Name == "GSVBN"
					|| !String.IsNullOrEmpty(((HDMSignatureTreeNode)_MasterNode).Data.EncLicensekey)
					&& ((HDMSignatureTreeNode)_MasterNode).Data.EncLicensekey.Length > 0))
					RekursivRepaintClientNodes(_MasterNode, inMasterSerialMaxClients);
		}

		internal void RekursivRepaintClientNodes(TreeNode inNode, UInt16 inMasterSerialMaxClients)
		{
			if (inNode.GetType() == typeof(HDMClientTreeNode))
				((HDMClientTreeNode)inNode).DoRepaint(inMasterSerialMaxClients);
			else
			{
				if (inNode.Nodes.Count > 0)
					foreach (TreeNode _MasterNode in inNode.Nodes)
						RekursivRepaintClientNodes(_MasterNode, inMasterSerialMaxClients);
			}
		}

		internal HDMClientTreeNode AddOrModifyClientNode(ClientStrk inClientStrk, UInt16 inMasterSerialMaxClients, Options inOptions)
		{
			HDMClientTreeNode foundnode = null;
			// Getting the parent can also change the client-to-room list and add the default room
			// node.
			var parent = GetParentNode(inClientStrk, inMasterSerialMaxClients);

			if (parent is not null)
			{
				// In the license view a client needs a named signature. In the room view it must
				// be licensed and covered by the master license; otherwise an existing node is
				// removed.
				if (_showstate == TreeViewType.ClientLicense
						&& inClientStrk.Signature is not null
						&& inClientStrk.Signature.Name is not null
						&& inClientStrk.Signature.Name.Length > 0
					|| _showstate == TreeViewType.RoomClient
						&& SharedFunctions.ClientIsLicensed(inClientStrk, true)
						&& SharedFunctions.ClientsAreCoveredByMasterLicense(inMasterSerialMaxClients))
				{
					// Verify if the Client is there
					foundnode = GetClientNode(inClientStrk.Name);
					if (foundnode is not null)
					{
						// The node is there, so refresh the images
						foundnode.ImageKey = SharedFunctions.GetImageKey(foundnode.Data, true, inMasterSerialMaxClients, false);
						foundnode.SelectedImageKey = foundnode.ImageKey;

						foundnode.StateImageKey = SharedFunctions.GetStateImageKey(foundnode.Data, inOptions);

						// Replace
						if (foundnode.Parent != parent)
						{
							HDMSignatureTreeNode OldParent = null;
							// The old license node is remembered only if it is within its
							// allowance, so after the move it can clear the warning on its
							// remaining clients.
							if (foundnode.Parent.GetType() == typeof(HDMSignatureTreeNode)
								&& ((HDMSignatureTreeNode)foundnode.Parent).Data.Clientcount <= ((HDMSignatureTreeNode)foundnode.Parent).Data.Maxclients)
								// due to the node removement the following node was unlicensed before. So we have to disable the Warningsituation of this node
								OldParent = (HDMSignatureTreeNode)foundnode.Parent;

							bool was_selected = false;
							// Selection is cleared before the node is detached and set again
							// afterwards, so the selection does not jump to another node while the
							// node is moved.
							if (SelectedNode == foundnode)
							{
								// reset the on /off switch
								SelectedNode = null;
								was_selected = true;
							}
							foundnode.Remove();

							if (OldParent is not null)
								OldParent.doRepaint(inMasterSerialMaxClients);

							AddNode(foundnode, parent);

							if (was_selected)
								SelectedNode = foundnode;

							// check, if the new Node has to be warned
							if (parent.GetType() == typeof(HDMSignatureTreeNode)
								&& ((HDMSignatureTreeNode)parent).Data.Clientcount > ((HDMSignatureTreeNode)parent).Data.Maxclients)
								// The New tree node is in Warning so we have to set the warningsign
								((HDMSignatureTreeNode)parent).doRepaint(inMasterSerialMaxClients);

							// This EndUpdate has no matching BeginUpdate in this method.
							EndUpdate();
						}
					}
					else
					{
						// the node isn't there, so create it
						foundnode = new HDMClientTreeNode
						{
							Name = inClientStrk.Name,
							Text = inClientStrk.Name
						};

						// The local computer is marked by adding a translated suffix to the shown
						// text; Name stays the plain machine name, so lookups still work.
						if (string.Equals(inClientStrk.Name, Environment.MachineName, StringComparison.OrdinalIgnoreCase))
						{
							foundnode.Text += $" {HDMasterMainForm.TranslatedResources.GetString("LocalMachine")}";
						}

						foundnode.Data = inClientStrk;   // daten in node ablegen
														 // nur den individuellen Imagekey beachten aber nicht das ClientCount>MaxClients
						string image = SharedFunctions.GetImageKey(foundnode.Data, true, inMasterSerialMaxClients, false);
						foundnode.ImageKey = image;
						foundnode.SelectedImageKey = image;
						foundnode.StateImageKey = SharedFunctions.GetStateImageKey(foundnode.Data, inOptions);   // und den Statusbilderkey

						AddNode(foundnode, parent);    // und den node eintragen

						// check, if the new Node has to be warned
						if (parent.GetType() == typeof(HDMSignatureTreeNode)
							&& ((HDMSignatureTreeNode)parent).Data.Clientcount > ((HDMSignatureTreeNode)parent).Data.Maxclients)
							// The New tree node is in Warning so we have to set the warningsign
							((HDMSignatureTreeNode)parent).doRepaint(inMasterSerialMaxClients);
					}
				}
				else
				{
					// remove the client node if there
					foundnode = GetClientNode(inClientStrk.Name);
					if (foundnode is not null)
						foundnode.Remove();
				}

				// Aktualisierung des Bildes an den evtl. vorhandenen Klienten im Raum - lediglich
				// die Verwaltung im Raum ist unterschiedlich
				if (_showstate == TreeViewType.RoomClient && Nodes.Count > 0)
					foreach (TreeNode node in Nodes)
						RekursivRepaintClientNodes(node, inMasterSerialMaxClients);
			}

			return foundnode;
		}

		internal void RemoveClientNode(String inClientName, String inClientSignatur)
		{
			var clientnode = GetClientNode(inClientName);
			// The node is removed only if the signature matches: both signatures are null, or the
			// names are equal and not empty.
			if (clientnode is not null
				&& clientnode.Data is not null
				&& (clientnode.Data.Signature is null && inClientSignatur is null
					|| clientnode.Data.Signature is not null && !String.IsNullOrEmpty(clientnode.Data.Signature.Name) && clientnode.Data.Signature.Name == inClientSignatur))
				clientnode.Remove();
		}

		internal void RemoveRoomNode(UInt32 inRoomID)
		{
			var roomnode = GetRoomNode(inRoomID);
			// The cache entry is removed even if no matching node is found in the tree.
			_roomlist.Remove(inRoomID);
			if (roomnode is not null
				&& roomnode.Data.ID == inRoomID)
			{
				BeginUpdate();
				RemoveRoomCacheEntries(roomnode);
				roomnode.Remove();
				EndUpdate();
			}
		}

		private void RemoveRoomCacheEntries(TreeNode inNode)
		{
			foreach (TreeNode node in inNode.Nodes)
				if (node is HDMRoomTreeNode subroom)
				{
					if (subroom.Data is not null)
						_roomlist.Remove(subroom.Data.ID);
					RemoveRoomCacheEntries(subroom);
				}
		}

		internal void RemoveSignatureNode(SignatureStrk inSignature)
		{
			if (inSignature is not null
				&& !String.IsNullOrWhiteSpace(inSignature.Name))
			{
				var signode = GetSignatureNode(inSignature.Name);
				// A license node is removed only if it has no child nodes left.
				if (signode is not null
					&& signode.Data is not null
					&& signode.Data.Name == inSignature.Name
					&& signode.GetNodeCount(false) == 0)
				{
					BeginUpdate();
					signode.Remove();
					EndUpdate();
				}
			}
		}

		internal TreeNode AddOrModifyLicenseNode(SignatureStrk inSignatureStrk, UInt16 inMasterSerialMaxClients)
		{
			TreeNode foundnode = null;
			if (Showstate == TreeViewType.ClientLicense
				&& inSignatureStrk is not null)
			{
				// Check, if the key is already there
				if (_signaturlist.ContainsKey(inSignatureStrk.Name))
				{
					_signaturlist.TryGetValue(inSignatureStrk.Name, out HDMSignatureTreeNode signodefound);
					signodefound.doRepaint(inMasterSerialMaxClients);
					foundnode = signodefound;
				}
				else
				{
					foundnode = new HDMSignatureTreeNode(inSignatureStrk, this, inMasterSerialMaxClients);
					// Signature names longer than five characters are put at the top;
					// five-character names and the first node are appended.
					if (!String.IsNullOrEmpty(inSignatureStrk.Name) && inSignatureStrk.Name.Length > 5 && Nodes.Count > 0)
						Nodes.Insert(0, foundnode);
					else
						Nodes.Add(foundnode);
					_signaturlist.Add(foundnode.Name, (HDMSignatureTreeNode)foundnode);
				}
			}

			return foundnode;
		}

		internal TreeNode AddOrModifyRoomNode(RoomStrk inRoomStrk)
		{
			TreeNode foundnode = null;

			if (Showstate == TreeViewType.RoomClient)
			{
				// Check, if the key is already there
				if (_roomlist.ContainsKey(inRoomStrk.ID))
				{
					_roomlist.TryGetValue(inRoomStrk.ID, out HDMRoomTreeNode roomnodefound);
					roomnodefound.DoRepaint();
					foundnode = roomnodefound;
				}
				else
				{
					foundnode = new HDMRoomTreeNode();
					var roomnode = (HDMRoomTreeNode)foundnode;
					roomnode.Name = inRoomStrk.ID.ToString();      // Bezeichnung Kennung daten
					roomnode.Text = inRoomStrk.ShowName;
					roomnode.ImageKey = "Room";
					roomnode.SelectedImageKey = "Room";
					roomnode.Data = inRoomStrk;   // daten in node ablegen
												  // Vor dem Einfügen in den Baum, diesen Raum berücksichtigen
					AddNode(roomnode, GetParentNode(inRoomStrk));
					_roomlist.Add(roomnode.Data.ID, roomnode);

					// und den Raumnode noch an die evtl. vorhandenen Kinder der Raumrekursion anpassen
					roomnode.DoRepaint();

					// Schauen, ob andere Räume diesen Raum referenzieren und verschieben diese dann
					VerifyAlreadyExistingNodes(roomnode);
				}
			}

			return foundnode;
		}

		internal void VerifyAlreadyExistingNodes(HDMRoomTreeNode inParentRoomNode)
		{
			// Check, if a node with no move instruction due to missing node exist, but the just
			// inserted room is there.
			List<HDMRoomTreeNode> roomlist = new();
			// Only the top level is searched, because rooms waiting for a missing parent always
			// stay at top level.
			foreach (TreeNode roomnode in Nodes)
				if (roomnode.GetType() == typeof(HDMRoomTreeNode)
					&& ((HDMRoomTreeNode)roomnode).Data is not null
					&& ((HDMRoomTreeNode)roomnode).Data.ParentRoom is not null
					&& ((HDMRoomTreeNode)roomnode).Data.ParentRoom == inParentRoomNode.Data
					&& ((HDMRoomTreeNode)roomnode).Parent is null)
					roomlist.Add((HDMRoomTreeNode)roomnode);

			// Die Verschiebung der Räume überlassen wir dem AddOrModifyRoomNode();
			foreach (HDMRoomTreeNode roomnode in roomlist)
				AddOrModifyRoomNode(roomnode.Data);
		}

		internal HDMRoomTreeNode GetRoomNode(UInt32 inRoomID)
		{
			var roomnodes = Nodes.Find(inRoomID.ToString(), true);
			// The first match is cast without a type check; a non-room node with the same Name
			// throws here.
			return roomnodes.Length == 0 ? null : (HDMRoomTreeNode)roomnodes[0];
		}

		internal HDMSignatureTreeNode GetSignatureNode(String inSignatureName)
		{
			var roomnodes = Nodes.Find(inSignatureName, true);
			return roomnodes.Length == 0 ? null : (HDMSignatureTreeNode)roomnodes[0];
		}
		#endregion
	}

	internal class HDMClientTreeNode : TreeNode
	{
		private ClientStrk _data;

		internal void DoRepaint(UInt16 inMasterSerialMaxClients)
		{
			// Icons are updated only while the node belongs to an HDMTreeView.
			if (TreeView is not null && TreeView.GetType() == typeof(HDMTreeView))
			{
				var imagekey = SharedFunctions.GetImageKey(_data, true, inMasterSerialMaxClients, false);
				if (ImageKey != imagekey)
				{
					ImageKey = imagekey;
					SelectedImageKey = imagekey;
				}
			}
		}
		internal ClientStrk Data { get => _data; set => _data = value; }
	}

	internal class HDMRoomTreeNode : TreeNode
	{
		#region Klassenvariablen

		#endregion /* Klassenvariablen */

		#region Instanzenvariablen

		RoomStrk _data;

		#endregion
		#region Instanzeneigenschaften
		internal RoomStrk Data { get => _data; set => _data = value; }
		#endregion

		#region Instanzenmethoden

		// Darstellung im Tree anpassen
		internal void DoRepaint()
		{
			if (TreeView is not null && TreeView.GetType() == typeof(HDMTreeView))
			{
				var treeview = (HDMTreeView)TreeView;
				treeview.BeginUpdate();
				if (Text != Data.ShowName)
					Text = Data.ShowName;

				if (Parent is null)
				{
					if (Data.ParentRoom is not null)
					{
						// Prüfen ob der neue Parent schon im Trreeview ist
						var parentnode = treeview.GetRoomNode(Data.ParentRoom.ID);
						if (parentnode is not null
							&& parentnode.Data.ID == Data.ParentRoom.ID
							&& !Data.IsOwnParent())
						{
							// in diesem fall verschieben, jedoch ohne Top-Level-Checks
							treeview.Nodes.Remove(this);
							treeview.AddNode(this, parentnode);
						}
					}
				}
				else
				{
					if (Data.ParentRoom is null)
					{
						// Der Eltern lösen und an die Treeview hängen
						treeview.Nodes.Remove(this);
						treeview.AddNode(this, null);
					}
					else if (Parent.GetType() == typeof(HDMRoomTreeNode)
						&& ((HDMRoomTreeNode)Parent).Data is not null
						&& ((HDMRoomTreeNode)Parent).Data != Data.ParentRoom)
					{
						var parentnode = treeview.GetRoomNode(Data.ParentRoom.ID);
						if (parentnode is not null
							&& parentnode.Data.ID == Data.ParentRoom.ID)
						{
							treeview.Nodes.Remove(this);
							treeview.AddNode(this, parentnode);
						}
					}
				}
				treeview.EndUpdate();
			}
		}

		#endregion

		#region Konstruktor

		#endregion

	}

	internal class HDMSignatureTreeNode : TreeNode
	{
		#region Klassenvariablen

		#endregion /* Klassenvariablen */

		#region Instanzenvariablen

		private readonly HDMTreeView Owner;
		private readonly SignatureStrk _data;

		#endregion
		#region Instanzeneigenschaften

		internal SignatureStrk Data => _data;
		#endregion

		#region Instanzenmethoden

		#endregion

		#region Konstruktor
		/// <summary>
		/// The owner is kept, so text and labels can still be found before the node is added to a
		/// tree.
		/// </summary>
		public HDMSignatureTreeNode(SignatureStrk inSignaturStrk, HDMTreeView inTargetTreeView, UInt16 inMasterSerialMaxClients)
		{
			GetNodeAppearance(inSignaturStrk, inTargetTreeView, out Color nodeColor, out string nodeText);
			Owner = inTargetTreeView;
			Name = inSignaturStrk.Name;
			Text = nodeText;
			ForeColor = nodeColor;
			ImageKey = "License";
			StateImageKey = "License";
			_data = inSignaturStrk;
			doRepaint(inMasterSerialMaxClients); // updatet die View-Informationen nach dem Aendern kinderverursachten
		}
		#endregion

		// Ermittelt Text und Farbe des Lizenzknotens anhand der Signaturdaten
		internal bool GetNodeAppearance(SignatureStrk inSignaturStrk, TreeView inTargetTreeView, out Color outNodeColor, out string outNodeText)
		{
			bool resultsuccess = false;
			outNodeText = "";
			outNodeColor = Color.Black;

			if (inSignaturStrk is not null)
			{
				String licenseconst = "license";
				String userconst = "clients";
				String TrialConst = "trial version";

				// Default Farbe ist schwarz
				if (inTargetTreeView is not null && inTargetTreeView.GetType() == typeof(HDMTreeView))
				{
					licenseconst = ((HDMTreeView)inTargetTreeView).StrLicenseConst;
					userconst = ((HDMTreeView)inTargetTreeView).StrUserConst;
					TrialConst = ((HDMTreeView)inTargetTreeView).StrTrialConst;
				}

				if (inSignaturStrk.Name == "RTWNX")
					outNodeText = "INiS " + licenseconst;
				else if (inSignaturStrk.Name == "GSVBN")
					outNodeText = "INiS.smile " + licenseconst;
				else if (inSignaturStrk.Name == "HDGUARDTrial")
					outNodeText = "HDGUARD " + TrialConst;
				else
				{
					// Unbekannte Lizenzvariante
					outNodeText = inSignaturStrk.Name;
					// 999 clients with key release below 10 or 98 and above counts as an
					// enterprise license; here no client count is shown.
					if (inSignaturStrk.Maxclients == 999
						&& (inSignaturStrk.KeyRelease < 10 || inSignaturStrk.KeyRelease >= 98))
						outNodeText += " - Enterprise " + licenseconst;
					else
					{
						if (!String.IsNullOrWhiteSpace(inSignaturStrk.EncLicensekey)
							&& inSignaturStrk.Maxclients >= 0)
							outNodeText += " - " + inSignaturStrk.Maxclients + " " + userconst;
						// An allowance of zero or less, or an expired license, is shown in tomato
						// red.
						if (inSignaturStrk.Maxclients <= 0 || inSignaturStrk.LicenseIsExpired)
							// Error or Expired
							outNodeColor = Color.Tomato;
					}
				}
				resultsuccess = true;
			}
			return resultsuccess;
		}

		internal void doRepaint(UInt16 inMasterSerialMaxClients)
		{
			if (_data is not null)
			{
				// neu den Text fuer den Node seitens der NodeAppearance holen
				string nodeText;
				Color nodeColor;
				if (TreeView is null)
					// Node is not yet part of a tree
					GetNodeAppearance(_data, Owner, out nodeColor, out nodeText);
				else
					GetNodeAppearance(_data, TreeView, out nodeColor, out nodeText);

				// Die Kinder koennen eventuell have to repaint werden, wenn eine Warnbedingung eintritt
				// oder aufhoert
				var childrenHasToBePainted = Nodes.Count > 0 // Node-Collection is kann null sein
						&& Nodes[0] is not null // Also sollte, vorsichth halber, darauf getestet werden
						&& Nodes[0].GetType() == typeof(HDMClientTreeNode) // und der Typ should be known
						&& (_data.Clientcount > _data.Maxclients
							&& Nodes[0].ImageKey != "NotLicensed" // sowie konsistent sind
							|| _data.Clientcount <= _data.Maxclients && (Nodes[0].ImageKey == "NotLicensed" || Nodes[0].ImageKey == "Offline"));

				// A change of text or color also expands the node; a node shown for the first time
				// then repaints its clients if they carry old states.
				if (Text != nodeText || ForeColor != nodeColor)
				{
					Text = nodeText;
					ForeColor = nodeColor;
					Expand();
					// Are we a new node with no data?
					if (!childrenHasToBePainted)
						childrenHasToBePainted = Nodes.Count > 0 // Node-Collection might be null
							&& Data.Maxclients > 0 // Bei 0 ist der Inhalt def nicht gueltig - also keine Klienten
							&& Nodes[0] is not null // Also sollte, vorsichth halber, darauf getestet werden
							&& Nodes[0].GetType() == typeof(HDMClientTreeNode) // und der Typ should be known
							&& (Nodes[0].ImageKey == "NotLicensed" || Nodes[0].ImageKey == "Offline");
				}

				// Marke die Kinder neu aus
				if (childrenHasToBePainted && TreeView is not null && TreeView.GetType() == typeof(HDMTreeView))
					foreach (TreeNode Client_Node in Nodes)
						if (Client_Node.GetType() == typeof(HDMClientTreeNode))
						{
							// Each client gets its icon back from the shared logic, and it is set
							// only if it changed.
							var clientimagekey = SharedFunctions.GetImageKey(((HDMClientTreeNode)Client_Node).Data, true, inMasterSerialMaxClients, false);
							if (((HDMClientTreeNode)Client_Node).ImageKey != clientimagekey)
							{
								((HDMClientTreeNode)Client_Node).ImageKey = clientimagekey;
								((HDMClientTreeNode)Client_Node).SelectedImageKey = clientimagekey;
							}
						}
			}
		}

		// Bearbeite einen existierenden Lizenzknoten
		internal void SyncSigDataAndLayout(UInt16 inMasterSerialMaxClients)
		{
			// Aktualisiere die evtl. im Node eingetragenen Informationen
			// sowie die eventuell unsortierten Klienten
			doRepaint(inMasterSerialMaxClients);
		}
	}

	internal class HDMRoomListViewItem : ListViewItem
	{
		RoomStrk _data;

		public HDMRoomListViewItem(string text) : base(text)
		{
		}

		public RoomStrk Data { get => _data; set => _data = value; }
	}

	internal class TreeNodeLicenseOverview : TreeNode
	{
		private SignatureStrk _data;
		internal SignatureStrk Data { get => _data; set => _data = value; }

		public TreeNodeLicenseOverview(SignatureStrk inSignaturStrk)
		{
			// The prefix "Sig" keeps these names apart from the plain signature names used as keys
			// in the main tree.
			Name = "Sig" + inSignaturStrk.Name;
			ImageKey = "License";
			SelectedImageKey = "License";
			Text = inSignaturStrk.FormatedName;
			_data = inSignaturStrk;

		}
	}
}
