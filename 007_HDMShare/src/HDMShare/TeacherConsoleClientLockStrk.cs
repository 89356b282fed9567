/*
 * Tracks five lock categories for one client: screen darkening, internet, USB, printer and audio
 * mute. Each category is its own LockStatus holding a current state, a target state and a
 * TargetStateActiveSet flag. The constructor copies the client's name, keeps a reference to the
 * ClientStrk, and seeds only the target values and flags from its optional arguments, so every
 * current state starts false. Each category property can be read or swapped for another LockStatus
 * object, and nothing here links current state to target state.
 */
using System;


using System.Windows.Forms;

namespace HDMShare
{
    /// <summary>
    /// Used by Teacher Console to set client local lock status
    /// </summary>
    public class LockStatus
    {
        /// <summary>
        /// All three flags start false and have no rules between them, so a new LockStatus reads as
        /// current off, target off and flag unset until a caller sets them.
        /// </summary>
        private bool _currentstate = false;
        private bool _targetstate = false;
        private bool _targetstateactiveset = false;

        public bool CurrentState
        {
            get
            {
                return _currentstate;
            }
            set
            {
                _currentstate = value;
            }
        }

        public bool TargetState
        {
            get
            {
                return _targetstate;
            }
            set
            {
                _targetstate = value;
            }
        }
        
        public bool TargetStateActiveSet 
        {
            get
            {
                return _targetstateactiveset;
            }
            set
            {
                _targetstateactiveset = value;
            }
        }
    }

    /// <summary>
    /// Used by Teacher Console to track client's local lock status
    /// </summary>
    public class TeacherConsoleClientLockStrk
    {
        /// <summary>
        /// Copied from the client when constructed and not kept in step with it, so a later change
        /// to Data or to the client's Name leaves this value as it was.
        /// </summary>
        private string _name;
        
        /// <summary>
        /// Each category gets its own LockStatus instance, so setting one category never changes
        /// another.
        /// </summary>
        private LockStatus _screendarken = new LockStatus();
        private LockStatus _internetlocked = new LockStatus();
        private LockStatus _usbblocked = new LockStatus();
        private LockStatus _printerlocked = new LockStatus();
        private LockStatus _muteaudio = new LockStatus();
        private ClientStrk _data;

        /// <summary>
        /// All ten optional arguments default to false and come in target/flag pairs per category,
        /// in the order screen darken, internet, USB, printer, mute audio. For example, passing
        /// only inClientStrk and true sets ScreenDarken.TargetState and leaves every other value
        /// false.
        /// </summary>
        public TeacherConsoleClientLockStrk(ClientStrk inClientStrk, bool inScreenDarkenTargetState = false, bool inScreenDarkenTargetStateActiveSet = false, bool inInternetLockedTargetState = false, bool inInternetLockedTargetStateActiveSet = false, bool inUSBBlockedTargetState = false, bool inUSBBlockedTargetStateActiveSet = false, bool inPrinterLockedTargetState = false, bool inPrinterLockedTargetStateActiveSet = false, bool inMuteAudioTargetState = false, bool inMuteAudioTargetStateActiveSet = false)
        {
            // A null inClientStrk throws NullReferenceException here, before any state is set.
            _name = inClientStrk.Name;
            _data = inClientStrk;

            _screendarken.TargetState = inScreenDarkenTargetState;
            _screendarken.TargetStateActiveSet = inScreenDarkenTargetStateActiveSet;

            _internetlocked.TargetState = inInternetLockedTargetState;
            _internetlocked.TargetStateActiveSet = inInternetLockedTargetStateActiveSet;

            _usbblocked.TargetState = inUSBBlockedTargetState;
            _usbblocked.TargetStateActiveSet = inUSBBlockedTargetStateActiveSet;

            _printerlocked.TargetState = inPrinterLockedTargetState;
            _printerlocked.TargetStateActiveSet = inPrinterLockedTargetStateActiveSet;

            _muteaudio.TargetState = inMuteAudioTargetState;
            _muteaudio.TargetStateActiveSet = inMuteAudioTargetStateActiveSet;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        /// <summary>
        /// The setters replace the whole LockStatus, so code still holding the old object no longer
        /// affects what this tracker reports.
        /// </summary>
        public LockStatus ScreenDarken
        {
            get
            {
                return _screendarken;
            }
            set
            {
                _screendarken = value;
            }
        }

        public LockStatus InternetLocked
        {
            get
            {
                return _internetlocked;
            }
            set
            {
                _internetlocked = value;
            }
        }

        public LockStatus USBBlocked
        {
            get
            {
                return _usbblocked;
            }
            set
            {
                _usbblocked = value;
            }
        }

        public LockStatus PrinterLocked
        {
            get
            {
                return _printerlocked;
            }
            set
            {
                _printerlocked = value;
            }
        }

        public LockStatus MuteAudio
        {
            set
            {
                _muteaudio = value;
            }

            get
            {
                return _muteaudio;
            }

        }

        public ClientStrk Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }

    }
}
