/*
 * Models the room hierarchy that clients are placed in. Rooms is a registry of RoomStrk objects
 * keyed by numeric ID, seeded with a fixed default room of ID 1, plus a table of room pictures. It
 * hands out random unused IDs and creates rooms on demand when looked up by name. RoomStrk links
 * to its parent both by reference and by ID, resolving the reference lazily and keeping each
 * parent's child table in step through the ParentRoom setter. Rooms are read from two native byte
 * layouts and always written back in the newer one. Client counts come from joining the Clients
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Resources;
using System.Reflection;
using System.Drawing;

namespace HDMShare
{
    /// <summary>
    /// GetInstance returns the registry built during type initialization. The public constructor
    /// can build further independent registries, each with its own default room.
    /// </summary>
    public class Rooms
    {
        Dictionary<uint, RoomStrk> _roomlist;
        /// <summary>
        /// Pictures keyed by the same room IDs as _roomlist.
        /// </summary>
        Dictionary<uint, System.Drawing.Bitmap> _roompicturelist;
        RoomStrk _defaultroom;
        //singleton implementation
        private static Rooms instance = new Rooms();
        /// <summary>
        /// Shared source of candidate IDs for GetUniqueRoomID.
        /// </summary>
        private Random _idrandom = new Random();
        
        public Rooms()
        {
            _roomlist = new Dictionary<uint, RoomStrk>();
            _roompicturelist = new Dictionary<uint, System.Drawing.Bitmap>();
            ResourceManager rm = new ResourceManager("HDMShare.DLLTextResourceFile", Assembly.GetExecutingAssembly());
            // Uses the constructor with an explicit ID, which does not call Rooms.GetInstance().
            // This constructor runs while the static instance field is still being initialized,
            // and GetInstance would return null at that point. That constructor also marks the
            // room as not modifiable.
            _defaultroom = new RoomStrk(1,rm.GetString("Default"));
            _roomlist.Add(_defaultroom.ID, _defaultroom);
        }

        public static Rooms GetInstance()
        {
            return instance;
        }

        /// <summary>
        /// Alle anglegten Räume (Hierarchie ab 5.0)
        /// </summary>
        public Dictionary<uint, RoomStrk> Roomlist
        {
            // Replacing the dictionary drops the default room unless the new one contains it;
            // DefaultRoom keeps returning the original object.
            get { return _roomlist; }
            set { _roomlist = value; }
        }

        /// <summary>
        /// Bilder der angelegten Räume
        /// </summary>
        public Dictionary<uint, System.Drawing.Bitmap> RoomPictureList
        {
            get { return _roompicturelist; }
            set { _roompicturelist = value; }
        }


        /// <summary>
        /// Standardraum
        /// </summary>
        public RoomStrk DefaultRoom
        {
            // The same object that the constructor stored under ID 1.
            get { return _defaultroom; }
        }

        /// <summary>
        /// Rückgabe Raum anhand der ID
        /// </summary>
        /// <param name="inID">ID des Raums</param>
        /// <returns>Raum Info</returns>
        internal RoomStrk GetRoomByID(UInt32 inID)
        {
            // Returns null for an ID not in the list; RoomStrk relies on that to defer resolving a
            // parent until it has been loaded.
            RoomStrk room = null;
            if (_roomlist.ContainsKey(inID))
            {
                _roomlist.TryGetValue(inID, out room);
            }
            return room;
        }

        /// <summary>
        /// Rückgabe Raum anhand des Namens
        /// </summary>
        /// <param name="inName">Name des Raums</param>
        /// <returns>Raum Info</returns>
        public RoomStrk GetRoomByName(string inName)
        {
            // Matches ShowName exactly and case-sensitively, and takes the first hit in dictionary
            // order when several rooms share a name. An unknown name creates and registers a new
            // modifiable room with a random ID, so this lookup can change Roomlist. Null or empty
            // names return null without creating anything.
            RoomStrk room = null;
            // room id aus der teacher consoel ist kein eindeutiger schluessel, einfach durchsuchen
            if ( inName != null && inName.Length > 0)
            {
                foreach (var rm in _roomlist.Values)
                {
                    if (rm.ShowName == inName)
                    {
                        room = rm;
                        break;
                    }
                }
                // wenn es ihn noch nicht gibt anlegen und den Rooms hinzufuegen.
                if (room == null)
                {
                    // The ID comes from GetUniqueRoomID and is added right away, so the next
                    // generated ID cannot collide with it.
                    room = new RoomStrk(inName);
                    _roomlist.Add(room.ID, room);
                }
            }
            return room;
        }

        /// <summary>
        /// Einen Raum hinzufügen oder modifizieren - bei Modifikation nicht alles
        /// </summary>
        /// <param name="inRoomStrk">Quell Raum</param>
        public void AddOrModifyRoom(RoomStrk inRoomStrk)
        {
            // wenn alter raum dann einzelnen auswaehlen die modifiziert werden sollen
            // Parameter die veraendert werden duerfen
            if (_roomlist.ContainsKey(inRoomStrk.ID))
            {
                // An existing room keeps its object identity, ID and child table; only the listed
                // settings are copied from inRoomStrk, which is then not stored. A new ID stores
                // inRoomStrk itself, and an existing key holding null changes nothing. ModifyAble
                // is copied before ModifyEnabled so the setter's guard sees the new value. For
                // example, copying ModifyAble false with ModifyEnabled true onto a room that was
                // disabled leaves it disabled.
                RoomStrk roomtomodifie = null;
                _roomlist.TryGetValue(inRoomStrk.ID, out roomtomodifie);
                if (roomtomodifie != null)
                {
                    roomtomodifie.HdguardMode = inRoomStrk.HdguardMode;
                    roomtomodifie.ModifyAble = inRoomStrk.ModifyAble;
                    roomtomodifie.ModifyEnabled = inRoomStrk.ModifyEnabled;
                    roomtomodifie.ParentPos = inRoomStrk.ParentPos;
                    // Goes through the ParentRoom setter, which moves this room from the old
                    // parent's child table into the new one's.
                    roomtomodifie.ParentRoom = inRoomStrk.ParentRoom;
                    roomtomodifie.PosAtParent = inRoomStrk.PosAtParent;
                    roomtomodifie.TeacherConsoleEnabled = inRoomStrk.TeacherConsoleEnabled;
                    roomtomodifie.TeacherConsolePWD = inRoomStrk.TeacherConsolePWD;
                    roomtomodifie.DarkenScreensAvailable = inRoomStrk.DarkenScreensAvailable;
                    roomtomodifie.InternetLockAvailable = inRoomStrk.InternetLockAvailable;
                    roomtomodifie.ShutdownAvailable = inRoomStrk.ShutdownAvailable;
                    roomtomodifie.USBBlockAvailable = inRoomStrk.USBBlockAvailable;
                    roomtomodifie.WOLAvailable = inRoomStrk.WOLAvailable;
                    roomtomodifie.MuteAudioAvailable = inRoomStrk.MuteAudioAvailable;
                    roomtomodifie.LockPrinterAvailable = inRoomStrk.LockPrinterAvailable;
                    roomtomodifie.ShowName = inRoomStrk.ShowName;
                    return;
                }
            }
            else
            {
                //ansonsten einfach hinzufügen
                _roomlist.Add(inRoomStrk.ID, inRoomStrk);
            }
        }

        /// <summary>
        /// gibt eine eindeutige id zurück
        /// </summary>
        /// <returns>die id</returns>
        internal uint GetUniqueRoomID()
        {
            // Random.Next returns 0 to Int32.MaxValue - 1, so IDs stay in the lower half of uint;
            // the loop draws again while an ID is taken. The ID is not reserved, so it stays
            // unique only if the room is added to Roomlist before the next call.
            uint ret;
            do
            {
                ret = (uint)this._idrandom.Next();
            } while (this._roomlist.ContainsKey(ret));
            return ret;
        }

}

    /// <summary>
    /// enthält die informationen zu einem raum
    /// </summary>
    public class RoomStrk : INotifyPropertyChanged
    {
        //Raumdaten unveränderbar
        UInt32 _id;
        String _showname;
        //Raumdaten veränderbar
        Point _posatparent = new Point(0, 0);
        /// <summary>
        /// _parentroom and _parentroomid describe the same link. The reference can be null while
        /// the ID is set, when the parent had not been loaded yet; the ParentRoom getter fills it
        /// in later.
        /// </summary>
        RoomStrk _parentroom;
        UInt32 _parentroomid;
        Point _parentpos = new Point(0, 0);
        Boolean _internetlockavailable;
        Boolean _usbblockavailable;
        Boolean _darkenscreensavailable;
        Boolean _wolavailable;
        Boolean _shutdownavailable;
        /// <summary>
        /// Child rooms keyed by ID, maintained through AddClientRoom and RemoveClientRoom, mostly
        /// from the ParentRoom setter of each child.
        /// </summary>
        Dictionary<UInt32, RoomStrk> _clientrooms;
        Boolean _teacherconsoleenabled;
        String _teacherconsolepwd;
        Boolean _hdguardmode;
        /// <summary>
        /// The name-only constructor keeps this initial true and the ID constructor forces false.
        /// The full and byte constructors take it from their input; a byte array of unknown length
        /// leaves it true.
        /// </summary>
        Boolean _modifyable = true;
        Boolean _modifyenabled;
        Boolean _muteaudioavailable;
        Boolean _lockprinteravailable;

        /// <summary>
        /// constructor, roomid is assigned from current roomlist
        /// </summary>
        /// <param name="inName">name of new room</param>
        public RoomStrk(String inName)
        {
            // Takes a fresh ID from the singleton, so this constructor cannot run during Rooms'
            // own construction. The room is not added to Roomlist here.
            this._id = Rooms.GetInstance().GetUniqueRoomID();
            this._showname = inName;
            this._clientrooms = new Dictionary<UInt32, RoomStrk>();
        }

        /// <summary>
        /// constructor for new rooms with unveraenderbarer numner id und Name
        /// </summary>
        /// <param name="inID">numerische it</param>
        /// <param name="inName">name of tthe class room</param>
        public RoomStrk(UInt32 inID, String inName)
        {
            this._id = inID;
            this._showname = inName;
            this._clientrooms = new Dictionary<UInt32, RoomStrk>();
            // Rooms created with a fixed ID, such as the default room, start as not modifiable.
            this._modifyable = false;
        }

        /// <summary>
        /// constructor 
        /// </summary>
        /// <param name="inName">room name</param>
        /// <param name="inParentRoom">parent room</param>
        /// <param name="inPosAtParent">position in the parent's map</param>
        /// <param name="inParentPos">position in this room's map</param>
        /// <param name="inModifyAble">if room is modifyable</param>
        public RoomStrk(String inName, RoomStrk inParentRoom, Point inPosAtParent,
                                  Point inParentPos, Boolean inModifyAble)
        {
            this._id = Rooms.GetInstance().GetUniqueRoomID();
            this._showname = inName;
            this._clientrooms = new Dictionary<UInt32, RoomStrk>();
            // Assigned through the property so _parentroomid is set and the new room enters the
            // parent's child table.
            this.ParentRoom = inParentRoom;
            this.PosAtParent = inPosAtParent;
            this.ParentPos = inParentPos;
            this._modifyable = inModifyAble;
        }

        /// <summary>
        /// constructor from byte array
        /// </summary>
        /// <param name="inByteArr">Roomstruct as bytes</param>
        public RoomStrk(Byte[] inByteArr)
        {
            // Chooses the layout by array length. 164 bytes is tRoomStrk without the mute-audio
            // and printer-lock flags, which are forced to false. 172 bytes is tRoomStrk9. Any
            // other length leaves every field at its default, giving a room with ID 0, a null name
            // and ModifyAble true.
            this._clientrooms = new Dictionary<UInt32, RoomStrk>();
            switch (inByteArr.Length)
            {
                    // check if old or new roomstrk struct (without muteaudio and printlock!)
                case (int)164:
                    tRoomStrk test = new tRoomStrk();
                    test = (tRoomStrk)HDMComDll.ByteArrayToStructure(inByteArr, typeof(tRoomStrk));
                    this._id = test.ID;
                    // Name and teacher-console password are 50-byte fields, decoded with the
                    // system default code page and trimmed of trailing NULs.
                    this._showname = System.Text.Encoding.Default.GetString(test.ShowName, 0, 50).TrimEnd(new char[] { '\0' });
                    // A parent ID of 0 means the room has no parent. If the parent is not in
                    // Roomlist yet, only the ID is kept, and ParentRoom resolves it on a later
                    // read.
                    if (test.ParentRoomID != 0)
                    {
                        this._parentroomid = test.ParentRoomID;
                        this._parentroom = Rooms.GetInstance().GetRoomByID(test.ParentRoomID);
                        // AddClientRoom ignores an ID already present, so if a room with this ID
                        // was registered as a child before, the parent keeps that earlier object.
                        if (this._parentroom != null) { this._parentroom.AddClientRoom(this); }
                    }
                    this._parentpos = test.ParentPos;
                    this._posatparent = test.PosAtParent;
                    this._teacherconsoleenabled = test.TeacherConsoleEnabled;
                    this._teacherconsolepwd = System.Text.Encoding.Default.GetString(test.TeacherConsolePWD, 0, 50).TrimEnd(new char[] { '\0' });
                    this._hdguardmode = test.HDGUARDMode;
                    this._modifyable = test.ModifyAble;
                    this._modifyenabled = test.ModifyEnabled;
                    this._darkenscreensavailable = test.DarkenScreensAvailable;
                    this._internetlockavailable = test.InternetLockAvailable;
                    this._shutdownavailable = test.ShutdownAvailable;
                    this._usbblockavailable = test.USBBlockAvailable;
                    this._wolavailable = test.WOLAvailable;
                    this._muteaudioavailable = false;
                    this._lockprinteravailable = false;
                    break;
                case (int)172:
                    tRoomStrk9 test9 = new tRoomStrk9();
                    test9 = (tRoomStrk9)HDMComDll.ByteArrayToStructure(inByteArr, typeof(tRoomStrk9));
                    this._id = test9.ID;
                    this._showname = System.Text.Encoding.Default.GetString(test9.ShowName, 0, 50).TrimEnd(new char[] { '\0' });
                    if (test9.ParentRoomID != 0)
                    {
                        this._parentroomid = test9.ParentRoomID;
                        this._parentroom = Rooms.GetInstance().GetRoomByID(test9.ParentRoomID);
                        if (this._parentroom != null) { this._parentroom.AddClientRoom(this); }
                    }
                    this._parentpos = test9.ParentPos;
                    this._posatparent = test9.PosAtParent;
                    this._teacherconsoleenabled = test9.TeacherConsoleEnabled;
                    this._teacherconsolepwd = System.Text.Encoding.Default.GetString(test9.TeacherConsolePWD, 0, 50).TrimEnd(new char[] { '\0' });
                    this._hdguardmode = test9.HDGUARDMode;
                    this._modifyable = test9.ModifyAble;
                    this._modifyenabled = test9.ModifyEnabled;
                    this._darkenscreensavailable = test9.DarkenScreensAvailable;
                    this._internetlockavailable = test9.InternetLockAvailable;
                    this._shutdownavailable = test9.ShutdownAvailable;
                    this._usbblockavailable = test9.USBBlockAvailable;
                    this._wolavailable = test9.WOLAvailable;
                    this._muteaudioavailable = test9.MuteAudioAvailable;
                    this._lockprinteravailable = test9.LockPrinterAvailable;
                    break;
                default:
                    break;
            }
            // This constructor never adds itself to Roomlist; it only links existing rooms to it.
            Rooms rooms = Rooms.GetInstance();
            // ggf. übergeordneten Raum setzen.
            // A room whose ID is already in the list keeps its children there.
            if (!rooms.Roomlist.ContainsKey(this.ID))
            {
                // Setting ParentRoom changes only the rooms' child tables, not Roomlist, so
                // enumerating Roomlist.Values stays valid while the loop relinks. Reading
                // room.ParentRoom here can itself resolve a lazily stored parent.
                foreach (RoomStrk room in rooms.Roomlist.Values)
                {
                    // && binds tighter than ||, so a room matches if either its resolved parent or its
                    // stored parent ID has this ID. This relinks rooms that were loaded before their
                    // parent.
                    if (room.ParentRoom != null && room.ParentRoom.ID == this.ID || room.ParentRoomID == this.ID)
                    {
                        // Through the setter the child also enters this room's _clientrooms, and
                        // its stored parent ID becomes this ID.
                        room.ParentRoom = this;
                    }
                }
            }

        }

        // Create the OnPropertyChanged method to raise the event
        public event PropertyChangedEventHandler PropertyChanged;

        void NotifyPropertyChanged(String info)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// unique room id
        /// </summary>
        public UInt32 ID
        {
	        // There is no setter; the ID is fixed once a constructor has run.
	        get { return this._id;}
        }

        public String ShowName
        {
            get { return this._showname; }
	        set { this._showname = value;}
        }

        public RoomStrk ParentRoom
        {
            // A parent known only by ID is looked up on each read until it is found. Once found,
            // it is cached and this room registers itself as its child. An ID with no matching
            // room keeps returning null.
            get 
            {
                if ( _parentroom==null && _parentroomid!=0) 
                { 
                    this._parentroom = Rooms.GetInstance().GetRoomByID(this._parentroomid);
                    if (this._parentroom != null) { this._parentroom.AddClientRoom(this); }
                }
                return this._parentroom;
            }
            set 
            {
                // Compares by reference, so assigning the current parent does nothing. Assigning
                // null while the parent is only known by ID is also a no-op and keeps
                // _parentroomid. Otherwise the room leaves the old parent's table, the stored ID
                // follows the new parent (0 for none), and the room joins the new parent's table.
                // Loops are not rejected here; IsOwnParent and RoomIsOwnChildRoom test for them.
                if (value != this._parentroom)
                {
                    if (this._parentroom != null)
                    {
                        this._parentroom.RemoveClientRoom(this);
                    }
                    this._parentroom = value;
                    if (this._parentroom != null)
                    {
                        this._parentroomid = this._parentroom.ID;
                    }
                    else
                    {
                        this._parentroomid = 0;
                    }
                    if (value != null)
                    {
                        this._parentroom.AddClientRoom(this);
                    }
                }
            }
        }

        /// <summary>
        /// Changes only through the ParentRoom setter or the constructors. This is the value
        /// ConvertToByte writes.
        /// </summary>
        public UInt32 ParentRoomID
        {
            get { return this._parentroomid; }
        }

        public Point PosAtParent
        {
            get { return this._posatparent; }
            set { this._posatparent = value; }
        }

        public Point ParentPos
        {
            get { return this._parentpos; }
            set { this._parentpos = value; }
        }

        /// <summary>
        /// Counts only clients assigned directly to this room, not to its child rooms. An entry
        /// counts when its room ID matches, its key is present in Clientlist, and the client's
        /// signature reports the client's name as covered by the license. Assigned clients outside
        /// the license are left out. Each read walks the whole assignment table.
        /// </summary>
        public Int32 Clientcount
        {
            get
            {
                Int32 retValue = 0;
                Clients clients = Clients.GetInstance();
                foreach (KeyValuePair<string, ClientRoomStrk> roomClient in clients.ClientInsideRoomList)
                {
                    // stand jetzt bezieht sich der raum schon direkt auf den namen, daher muessen namen und keys hier die gleichen sein
                    // s.a. ClassIniFileDataDotNET.LoadClientRoomDict und ClassIniFileDataDotNET.GetClientRooms
                    ClientStrk client;
                    if (roomClient.Value.RoomID == this.ID && clients.Clientlist.ContainsKey(roomClient.Key) &&
                        clients.Clientlist.TryGetValue(roomClient.Key, out client) &&
                        client != null &&
                        client.Signature != null &&
                        client.Signature.ClientCoveredByLicense(client.Name))
                    {
                        retValue++;
                    }
                }

                return retValue;
            }
        }

        public String ClientcountAsString
        {
            get
            {
                // A count of zero gives the localized "None" text instead of "0".
                ResourceManager rm = new ResourceManager("HDMShare.DLLTextResourceFile", Assembly.GetExecutingAssembly());
                string retValue = rm.GetString("None");
                Int32 clientCount = this.Clientcount;
                if (clientCount > 0)
                {
                    retValue = clientCount.ToString();
                }
                return retValue;
            }
        }


        public Boolean HdguardMode
        {
            get { return this._hdguardmode; }
            set { this._hdguardmode = value; }
        }

        public Boolean ModifyAble
        {
            get { return this._modifyable; }
            set { this._modifyable = value; }
        }

        public Boolean ModifyEnabled
        {
            get
            {
                return this._modifyenabled;
            }
            // On a modifiable room any value is taken. On a fixed room the only change allowed is
            // from true to false, and other assignments are silently ignored. The default room
            // starts with both flags false, so this setter alone cannot switch it on while
            // ModifyAble stays false.
            set
            {
                // nur bei Stammräumen deaktivierbar
                if (this._modifyable || (value == false && this._modifyenabled == true))
                {
                    this._modifyenabled = value;
                }
            }
        }


        public Boolean TeacherConsoleEnabled
        {
            get { return this._teacherconsoleenabled; }
            set { this._teacherconsoleenabled = value; }
        }

        public String TeacherConsolePWD
        {
            get { return this._teacherconsolepwd; }
            set { this._teacherconsolepwd = value; }
        }

        public Boolean InternetLockAvailable
        {
            get { return this._internetlockavailable; }
            set { this._internetlockavailable = value; }
        }

        public Boolean USBBlockAvailable
        {
            get { return this._usbblockavailable; }
            set { this._usbblockavailable = value; }
        }

        public Boolean DarkenScreensAvailable
        {
            get { return this._darkenscreensavailable; }
            set { this._darkenscreensavailable = value; }
        }

        public Boolean WOLAvailable
        {
            get { return this._wolavailable; }
            set { this._wolavailable = value; }
        }

        public Boolean ShutdownAvailable
        {
            get { return this._shutdownavailable; }
            set { this._shutdownavailable = value; }
        }

        public Boolean MuteAudioAvailable
        {
            get { return this._muteaudioavailable; }
            set { this._muteaudioavailable = value; }
        }

        public Boolean LockPrinterAvailable
        {
            get { return this._lockprinteravailable; }
            set { this._lockprinteravailable = value; }
        }

        /// <summary>
        /// Keyed by ID; a second room with an ID already present is ignored and the first object
        /// stays.
        /// </summary>
        public void AddClientRoom(RoomStrk inClientRoom)
        {
            if (!this._clientrooms.ContainsKey(inClientRoom.ID))
            {
                this._clientrooms.Add(inClientRoom.ID, inClientRoom);
            }
        }

        /// <summary>
        /// Removes by ID, so whichever object holds that ID in the table is removed, even if it is
        /// not the instance passed in.
        /// </summary>
        public void RemoveClientRoom(RoomStrk inClientRoom)
        {
            if (this._clientrooms.ContainsKey(inClientRoom.ID))
            {
                this._clientrooms.Remove(inClientRoom.ID);
            }
        }

        /// <summary>
        /// Returns true when this room is an ancestor of inRoomToCheck, comparing by reference
        /// while walking up through ParentRoom, which may resolve parents on the way. Example: with
        /// C under B under A, A.RoomIsOwnChildRoom(C) moves from C to B and then finds A. Passing
        /// this room returns false unless its chain loops back to itself. The chain must end at a
        /// room without a parent or reach this room; a loop that avoids this room keeps the walk
        /// going.
        /// </summary>
        public Boolean RoomIsOwnChildRoom(RoomStrk inRoomToCheck)
        {
            Boolean retValue = false;
            while (retValue == false && inRoomToCheck.ParentRoom != null)
            {
                if (inRoomToCheck.ParentRoom == this)
                {
                    retValue = true;
                }
                else
                {
                    inRoomToCheck = inRoomToCheck.ParentRoom;
                }
            }
            return retValue;
        }

        /// <summary>
        /// Wandel in tRoomStrk9 um.
        /// </summary>
        /// <returns></returns>
        private tRoomStrk9 ConvertTotRoomStrk()
        {
            // Always fills the newer tRoomStrk9 layout, the one the byte constructor reads for
            // 172-byte input; rooms loaded from the 164-byte form are written back with their mute
            // and printer flags. The stored _parentroomid is written rather than the resolved
            // ParentRoom, so an unresolved parent survives the round trip. Name and password go
            // into 50-length fields, matching the 50 bytes the constructor decodes.
            tRoomStrk9 ret = new tRoomStrk9();
            ret.ID = this._id;
            ret.HDGUARDMode = this._hdguardmode;
            ret.ModifyAble = this._modifyable;
            ret.ModifyEnabled = this._modifyenabled;
            AllShared.InsertStringWithFixedLength(out ret.ShowName, this._showname, 50);
            ret.ParentPos = this._parentpos;
            ret.ParentRoomID = this._parentroomid;
            ret.PosAtParent = this._posatparent;
            ret.TeacherConsoleEnabled = this._teacherconsoleenabled;
            AllShared.InsertStringWithFixedLength(out ret.TeacherConsolePWD, this._teacherconsolepwd, 50);

            ret.DarkenScreensAvailable = this.DarkenScreensAvailable;
            ret.InternetLockAvailable = this.InternetLockAvailable;
            ret.ShutdownAvailable = this.ShutdownAvailable;
            ret.USBBlockAvailable = this.USBBlockAvailable;
            ret.WOLAvailable = this.WOLAvailable;
            ret.MuteAudioAvailable  = this.MuteAudioAvailable;
            ret.LockPrinterAvailable = this.LockPrinterAvailable;
            return ret;
        }

        /// <summary>
        /// Konvertierung in bytearray
        /// </summary>
        /// <returns></returns>
        public Byte[] ConvertToByte()
        {
            // Counterpart of the byte constructor: the array it returns is the form that
            // constructor reads back.
            Byte[] retValue;
            tRoomStrk9 rm9 = this.ConvertTotRoomStrk();
            Byte[] bytes = HDMComDll.StructureToByteArray(rm9);
            retValue = bytes;
            return retValue;
        }

        /// <summary>
        /// Prüfen ob der Raum eine Schleife erzeugen würde
        /// </summary>
        /// <returns></returns>
        public Boolean IsOwnParent()
        {
            // Walks up from this room and returns true once an ancestor has this room's ID. It
            // compares IDs rather than references, so a different object carrying the same ID also
            // counts. Example: with A under B and B under A, the second step finds A. As with
            // RoomIsOwnChildRoom, a loop that never reaches this ID keeps the walk going.
            Boolean retValue = false;
            RoomStrk test = this;
            while (test.ParentRoom != null)
            {
                if (test.ParentRoom.ID == this.ID)
                {
                    retValue = true;
                    break;
                }
                test = test.ParentRoom;
            }
            return retValue;
        }

    }
}
