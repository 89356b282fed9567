/*
 * Holds the state and controls of the console's main window, a partial form class. Static members
 * (the form reference, the resource manager and the shutdown event) can be reached from any code
 * in the assembly without a form reference. Instance fields hold per-window state: first-show and
 * closing flags, drag-and-drop data, selection, worker-thread holders and options. Both
 * ManualResetEvent fields start unsignaled, so a WaitOne without a timeout blocks until some code
 * calls Set. The only method declared here is an import of the Win32 SendMessage function.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace HDMaster
{
    public partial class HDMasterMainForm : Form
    {
        #region Members

        /// <summary>
        /// Static and internal, so any class in the assembly can reach the form through it without
        /// being handed a reference. It starts null, and readers must allow for that until some
        /// code assigns it. Being static, one value is shared however many forms exist, and each
        /// assignment replaces the last.
        /// </summary>
        internal static HDMasterMainForm instance = null;

        /// <summary>
        /// defines that the Application window is shown the first time to the user (to avoid back and forward resizing)
        /// </summary>
        private bool isShown = false;

        /// <summary>
        /// Starts false for every new form. Unlike MasterShutdownEvent below, it belongs to one
        /// instance and is a plain bool. It can only be read and polled, never waited on the way a
        /// wait handle can.
        /// </summary>
        private bool isClosing = false;

        /// <summary>
        /// Created unsignaled because false is passed to the constructor. A manual-reset event
        /// stays signaled after Set until Reset is called, so every waiting thread is released at
        /// once and later waits return at once. It wraps an operating-system wait handle, so it is
        /// disposable, and it belongs to this form instance only.
        /// </summary>
        private ManualResetEvent SplashScreenEvent = new ManualResetEvent(false);

        /// <summary>
        /// Marked readonly and given no initializer here, so only a constructor can assign it. If
        /// no constructor sets it, it stays null for the life of the form and can never be set
        /// later.
        /// </summary>
        private readonly ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// Written fully qualified because System.Resources is not among the using directives
        /// above. It is static and starts null, so every form and any code in the assembly share
        /// one manager. Any resource lookup made through it before assignment throws a
        /// NullReferenceException.
        /// </summary>
        internal static System.Resources.ResourceManager TranslatedResources = null;

        /// <summary>
        /// Typed as object so it can hold whatever is being dragged. Code that reads it must cast
        /// it back to the expected type and check for null, because it starts null and a failed
        /// cast throws.
        /// </summary>
        private object DragNDropItem = null;

        /// <summary>
        /// Explicitly null at start, so the first read must handle the case where nothing has been
        /// selected yet.
        /// </summary>
        private HDMShare.ClientStrk LastSelectedTreeViewNode = null;
        /// <summary>
        /// new Point() gives the origin (0, 0), the same as default(Point). Point is a struct, so
        /// assigning this field to another variable copies its X and Y rather than sharing them,
        /// and changing the copy leaves the field unchanged.
        /// </summary>
        private Point DragNDropListViewOffset = new Point();

        /// <summary>
        /// Static, so one event is shared by every form instance and every thread in the assembly.
        /// It starts unsignaled. Once Set, a manual-reset event stays signaled, so every current
        /// and future WaitOne on it returns at once until Reset is called.
        /// </summary>
        internal static ManualResetEvent MasterShutdownEvent = new ManualResetEvent(false);

        /// <summary>
        /// Thread Management for actions by the user (wol, terminal, shutdown, restart, accept message queue event)
        /// </summary>
        internal Thread_ActionWorker ThreadActionWorkerInstance;

        /// <summary>
        /// Thread management to validate HDGUARD+HDG+HDM licenses
        /// </summary>
        internal Thread_ValidateLicenses ThreadValidateLicenseInstance;

        // handle the portalchanged 
        internal bool AssignedPortalToolStripButtonEventHandler = false;

        // is used to setup TreeView, ListView, MessageQueueHandler
        private readonly HDMShare.Options mainOptions;

        /// <summary>
        /// Explicitly null and not readonly, so it can be created, replaced or cleared at any time
        /// after construction. Readers need a null check.
        /// </summary>
        private HDMShare.ClassValidateCentralServiceUpdateFiles validatecentralserviceclass = null;

        /// <summary>
        /// contains a list of all clients with an open RDP session
        /// </summary>
        internal ClassRDPPopupHelper RDPPopupEntryListInstance;

        #region MiriLia

        private MiriLia.Database _berDatabase;
        private MiriLia.Proxy _berProxy;

        #endregion

        #endregion

        #region Controls

        /// <summary>
        /// Container for non-visual components. Disposing an IContainer disposes each component
        /// that was added to it, which is how components without a parent control can be released
        /// along with the form.
        /// </summary>
        private IContainer components;
        private ListView listView1;
        /// <summary>
        /// A BindingSource sits between a data object and the controls bound to it and tracks a
        /// current position and change notification. The binding sources declared in this class
        /// (signature, advanced info, client, room, schedule and the three task sources) are
        /// separate objects, each with its own current item.
        /// </summary>
        private BindingSource signatureStrkBindingSource;
        private MenuStrip menuStrip1;
        private ToolStrip toolStrip_FunctionButtons;
        private SplitContainer splitContainer_Complete;
        private SplitContainer splitContainer_Left;
        private ToolStrip toolStrip_TreeView;
        private Panel panel_Legend;
        private Panel panel_LegendHeader;
        private PictureBox pictureBox_Legend;
        private Label label_Legend;
        private SplitContainer splitContainer4;
        private Panel panel_Properties;
        private Panel panel_PropertiesHeader;
        private PictureBox pictureBox_Properties;
        private Label label_Properties;
        private Panel panel_PropertiesSignatur;
        /// <summary>
        /// A ToolStripContainer surrounds a content panel with panels on all four edges. Tool
        /// strips placed in those panels can be docked on any side, and the content panel fills the
        /// remaining space.
        /// </summary>
        private ToolStripContainer toolStripContainer1;
        private ToolStripContainer toolStripContainer2;
        /// <summary>
        /// WebBrowser wraps the ActiveX browser control, as does webBrowser_Legend. Like other
        /// ActiveX-based controls it needs the UI thread to be a single-threaded apartment, or
        /// creating it fails.
        /// </summary>
        private WebBrowser webBrowser1;
        private BindingSource advInfoBindingSource;
        /// <summary>
        /// A ToolStripSplitButton has two parts. Clicking the face raises ButtonClick, while the
        /// arrow opens DropDownItems, so the default action and the menu choices are wired
        /// separately. The other split buttons in this class follow the same model.
        /// </summary>
        private ToolStripSplitButton ToolStripButton_LicenseView;
        private ToolStripMenuItem ToolStripMenuItem_License;
        private ToolStripMenuItem ToolStripMenuItem_Rooms;
        private ToolStripButton ToolStripButton_WoL;
        private ToolStripButton ToolStripButton_License;
        private ToolStripButton ToolStripButton_Password;
        /// <summary>
        /// A ListView draws these column headers only in its Details view. In the other views the
        /// headers are not shown, even though the columns stay in the Columns collection.
        /// </summary>
        private ColumnHeader NameColumn;
        private ColumnHeader SignatureColumn;
        private ColumnHeader IPColumn;
        private ColumnHeader MacColumn;
        private ColumnHeader StateColumn;
        private ColumnHeader VersionColumn;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem HDGUARDmasterPasswordToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12_a;
        private ToolStripMenuItem closeToolStripMenuItem_a;
        private ToolStripMenuItem hDGUARDmasterLicenseToolStripMenuItem;
        private ToolStripMenuItem optionsToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem13_a;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem legendToolStripMenuItem1;
        private ToolStripMenuItem propertiesToolStripMenuItem;
        private ToolStripMenuItem ToolStripMenuItem_ClientStatistics;
        private ToolStripSeparator toolStripMenuItem15_a;
        private ToolStripMenuItem licenseViewToolStripMenuItem;
        private ToolStripMenuItem roomViewToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem16_A;
        /// <summary>
        /// The view-mode items here are separate objects from the ones in
        /// contextMenuStrip_ListViewViewModi. Each has its own Checked state and Click wiring, so
        /// one menu's check mark does not move when the other menu is used.
        /// </summary>
        private ToolStripMenuItem tileToolStripMenuItem1;
        private ToolStripMenuItem iconsToolStripMenuItem2;
        private ToolStripMenuItem listToolStripMenuItem2;
        private ToolStripMenuItem detailsToolStripMenuItem2;
        private ToolStripMenuItem helpToolStripMenuItem1;
        private ToolStripMenuItem hDGUARDmasterHelpToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem18_a;
        private ToolStripMenuItem onlineUpdateToolStripMenuItem1_a;
        private ToolStripMenuItem feedbackToolStripMenuItem_a;
        private ToolStripMenuItem onlineBugReportToolStripMenuItem;
        private ToolStripMenuItem onlineFeedbackToolStripMenuItem;
        private ToolStripMenuItem dalsaNoGlobalWebsiteToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem20_a;
        private ToolStripMenuItem infoToolStripMenuItem2;
        private ToolStripSeparator toolStripSeparator_b;
        private ToolStripSeparator toolStripSeparator_c;
        private ToolStripSplitButton ToolStripButton_Activate;
        private ToolStripSplitButton ToolStripButton_Deactivate;
        private WebBrowser webBrowser_Legend;
        private ToolStripMenuItem thumbnailsToolStripMenuItem;
        /// <summary>
        /// Written fully qualified because both System.Threading and System.Windows.Forms, imported
        /// above, declare a type named Timer, so a bare Timer would be ambiguous. A Windows Forms
        /// timer raises Tick through the message loop on the UI thread. Its handlers may touch
        /// controls directly, but no tick fires while that thread is blocked.
        /// </summary>
        private System.Windows.Forms.Timer Timer_Splash;
        private ToolStripButton toolStripButton_DarkenScreen;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton toolStripButton_ClientUpdate;
        private Label label_PropertiesSignatur_ClientsAssignedValue;
        private Label label_PropertiesSignatur_ClientsAssigned;
        private Label label_PropertiesSignatur_MaxClientsValue;
        private Label label_PropertiesSignatur_MaxClients;
        private Label label_PropertiesSignatur_Caption;
        /// <summary>
        /// The items with the Split suffix are distinct from the same-named items without it. A
        /// ToolStripItem can have only one owner, and adding it to a second menu removes it from
        /// the first, so each menu needs its own instance and its own Click handler.
        /// </summary>
        private ToolStripMenuItem activateHDGUARDAndRebootToolStripMenuItemSplit;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem seminarModeToolStripMenuItem;
        /// <summary>
        /// This context menu repeats the View menu's mode choices with its own items. As with the
        /// Split items, one item cannot sit in two menus at once, which is why each choice is
        /// declared twice.
        /// </summary>
        private ContextMenuStrip contextMenuStrip_ListViewViewModi;
        private ToolStripMenuItem thumbnailsToolStripMenuItem1;
        private ToolStripMenuItem tilesToolStripMenuItem;
        private ToolStripMenuItem iconsToolStripMenuItem;
        private ToolStripMenuItem listToolStripMenuItem;
        private ToolStripMenuItem detailsToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip_TreeView;
        private ToolStripMenuItem deleteToolStripMenuItem;
        private ToolStripMenuItem computerNameToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem_Separator1;
        private ToolStripMenuItem ToolStripMenuItem_WakeOnLAN;
        private ToolStripMenuItem ToolStripMenuItem_Popup_Shutdown;
        private ToolStripMenuItem ToolStripMenuItem_Popup_Restart;
        private ToolStripSeparator toolStripMenuItem_Separator2;
        private ToolStripSeparator toolStripMenuItem_Separator3;
        private ToolStripMenuItem changeLicenseKeyToolStripMenuItem;
        private ToolStripMenuItem changePasswordToolStripMenuItem;
        private ToolStripMenuItem lockInternetToolStripMenuItem;
        private ToolStripMenuItem disableUSBDevicesToolStripMenuItem;
        private ToolStripMenuItem darkenScreenToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem_Separator4;
        private ToolStripMenuItem activateHDGUARDToolStripMenuItem;
        private ToolStripMenuItem deactivateHDGUARDToolStripMenuItem;
        private ToolStripMenuItem updateHDGUARDToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem_Separator5;
        private ToolStripMenuItem maintainChangesThroughNextRebootToolStripMenuItem;
        private ToolStripMenuItem resetSystemWithNextRebootToolStripMenuItem;
        private ToolStripMenuItem softwaretestModeToolStripMenuItem;
        private ToolStripMenuItem activateHDGUARDAndRebootToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem8;
        private ToolStripMenuItem seminarModeToolStripMenuItem1;
        private ToolStripMenuItem softwaretestModeToolStripMenuItem1;
        private ToolStripMenuItem maintainChangesThroughNextRebootToolStripMenuItem1;
        private ToolStripMenuItem resetSystemWithNextRebootToolStripMenuItem1;
        /// <summary>
        /// Tab pages stay in the TabControl's TabPages collection even when they are not selected.
        /// Controls on a page that has never been shown may not have had their handles created yet.
        /// </summary>
        private TabControl tabControl1;
        private TabPage tabPage_HDD;
        private TabPage tabPage_Tasks;
        private BindingSource clientStrkBindingSource;
        private ToolStripButton toolStripButton_LockInternet;
        private ToolStripButton toolStripButton_BlockUSB;
        private TabPage tabPage_Options;
        private Label label_notify_ClientOptions_WarningHDGUARDactive;
        private Label label_notify_ClientOptions_WarningHDGUARDToold;
        private Button button_Options_Reset;
        private Button button_Options_Transmit;
        private GroupBox groupBox_PowerSaver;
        private DateTimePicker dateTimePicker_WOL;
        private CheckBox checkBox_WOL;
        private DateTimePicker dateTimePicker_PowerSaver;
        private CheckBox checkBox_PowerSaver;
        private GroupBox groupBox_Logon;
        private ComboBox comboBox_Logon_UserName;
        private CheckBox checkBox_Logon_EnableLogonChanges;
        private RadioButton radioButton_Logon_UserName;
        private RadioButton radioButton_Logon_Hide;
        private GroupBox groupBox_Visibility;
        private CheckBox checkBox_SysTrayForm;
        private CheckBox checkBox_SysTrayIcon;
        private CheckBox checkBox_Splash;
        private CheckBox checkBox_StartMenu;
        private CheckBox checkBox_Desktop;
        private GroupBox groupBox_TeacherConsoleDefaults;
        private CheckBox checkBox_DefaultUSBBlock;
        private CheckBox checkBox_DefaultInternetLock;
        private Label label_notify_Tasks_WarningHDGUARDactive;
        private Label label_notify_Tasks_WarningHDGUARDToOld;
        private Panel panel8;
        private GroupBox groupBox5;
        private RadioButton radioButton_Restart;
        private RadioButton radioButton_Shutdown;
        /// <summary>
        /// Internal rather than private, so other classes in the assembly can use the tree view
        /// directly. Like any control, it may only be touched from the thread that created its
        /// handle; other threads must marshal through Invoke or BeginInvoke.
        /// </summary>
        internal HDMTreeView hdmTreeView1;
        private ToolStripMenuItem ClientMessageQueueToolStripMenuItem;
        private System.Windows.Forms.Timer Timer_GettingDataFromNewClient;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private ToolStripStatusLabel toolStripStatusLabel2;
        /// <summary>
        /// Internal for the same reason as hdmTreeView1: code outside the form in this assembly can
        /// update the status strip, but only on the UI thread.
        /// </summary>
        internal StatusStrip statusStrip1;
        private Label label26;
        private Label label30;
        private Label label31;
        private TextBox textBox4;
        private TextBox textBox5;
        private Label label32;
        private TextBox textBox6;
        private Label label29;
        private Label label28;
        private TextBox textBox3;
        private TextBox textBox2;
        private Label label27;
        private TextBox textBox1;
        private Button button3;
        private Button button4;
        private GroupBox groupBox1;
        private ComboBox comboBox2;
        private Label label33;
        private ComboBox comboBox4;
        private Label label35;
        private ComboBox comboBox3;
        private Label label34;
        private CheckBox checkBox1;
        private CheckBox checkBox3;
        private Label label36;
        private Label label37;
        private CheckBox checkBox5;
        private TextBox textBox7;
        private GroupBox groupBox4;
        private TextBox textBox9;
        private CheckBox checkBox9;
        private CheckBox checkBox11;
        private ComboBox comboBox8;
        private Label label41;
        private ComboBox comboBox9;
        private Label label42;
        private ComboBox comboBox10;
        private Label label43;
        private GroupBox groupBox2;
        private TextBox textBox8;
        private CheckBox checkBox6;
        private CheckBox checkBox8;
        private ComboBox comboBox5;
        private Label label38;
        private ComboBox comboBox6;
        private Label label39;
        private ComboBox comboBox7;
        private Label label40;
        private CheckBox checkBox12;
        private CheckBox checkBox14;
        private CheckBox checkBox13;
        private BindingSource Task1BindingSource;
        private BindingSource clientScheduleConfigBindingSource;
        private BindingSource Task2BindingSource;
        private BindingSource Task3BindingSource;
        private Label label44;
        private Label label45;
        private Label label46;
        private Label label_Visibility_Hint;
        private ToolStripSeparator toolStripMenuItem_Separator7;
        private ToolStripMenuItem createRoomToolStripMenuItem;
        private ToolStripMenuItem renameRoomToolStripMenuItem;
        private ToolStripMenuItem deleteRoomToolStripMenuItem;
        private Panel panel_PropertiesRoom;
        private Label label57;
        private Label label60;
        private Label label62;
        private Label label64;
        private Label label65;
        private BindingSource roomStrkBindingSource;
        private GroupBox groupBox_PropertiesRoom;
        private Button button_PropertiesRoom_Background;
        private TextBox textBox_TeacherConsolePWD;
        private CheckBox checkBox_TeacherConsoleEnabled;
        private CheckBox checkBox_HDGUARDTargetMode;
        private CheckBox checkBox_PropertiesRoom_Edit;
        private Label label_PropertiesRoom_Functions;
        private ToolStrip toolStrip_PropertiesRoom;
        private ToolStripButton toolStripButton_PropertiesRoom_LockInternet;
        private ToolStripButton toolStripButton_PropertiesRoom_LockUSB;
        private ToolStripButton toolStripButton_PropertiesRoom_LockScreen;
        private ToolStripButton toolStripButton_PropertiesRoom_WoL;
        private ToolStripButton toolStripButton_PropertiesRoom_Shutdown;
        private ToolStripSeparator toolStripSeparator_PropertiesRoom;
        private System.Windows.Forms.Timer Timer_TeacherConsolePWDChange;
        /// <summary>
        /// ShowDialog on this dialog, and on saveFileDialog_ClientScreenShot below, blocks the
        /// calling thread until the user closes it. It returns DialogResult.OK only when a file was
        /// chosen, so FileName is meaningful only after that result.
        /// </summary>
        private OpenFileDialog openFileDialog_RoomBackground;
        private Label label_Logon_Hint;
        /// <summary>
        /// This is one of several ToolTip components, along with toolTip_action, toolTip_local,
        /// toolTipMainFormControls and toolTip_Default. Each keeps its own text per control and its
        /// own delays, so which text appears depends on the instance a control was registered with.
        /// </summary>
        private ToolTip toolTip_remote;
        private Panel panel_GateConnectionState;
        private PictureBox pictureBox_local;
        private PictureBox pictureBox_remote;
        private Label label_TeacherConsoleDefaults_Hint;
        private CheckBox checkBox_DefaultDarkenScreen;
        private TabPage tabPage_ListView;
        private Label label_PowerSaver_Shutdown_DifferentValues;
        private Label label_PowerSaver_WoL_DifferentValues;
        private Label label_Logon_UserName_DifferentValues;
        private Label label_Logon_HideUserName_DifferentValues;
        private Label label61;
        private System.Windows.Forms.Timer Timer_PictureBoxAction;
        private ToolTip toolTip_action;
        private Label label66;
        private Label label63;
        private Label label67;
        private Label label68;
        private Label label73;
        private Label label72;
        private Label label71;
        private Label label70;
        private Label label69;
        private Label label74;
        private Button button_PropertiesRoom_DeleteBackground;
        private ToolTip toolTip_local;
        private ToolTip toolTipMainFormControls;
        private Label label_TeacherConsolePWD;
        private System.Windows.Forms.Timer Timer_ListView;
        private Label label_PowerSaver_WoL_ActiveDaysValue;
        /// <summary>
        /// A CheckedListBox separates selection from check state. Unless CheckOnClick is enabled,
        /// the first click only selects an item and a second click toggles its check, and
        /// CheckedItems lists just the checked ones.
        /// </summary>
        private CheckedListBox checkedListBox_PowerSaver_Days;
        private System.Windows.Forms.Timer Timer_PowerSaverWOLDays;
        private Label label_PowerSaver_WoL_ActiveDays;
        /// <summary>
        /// Internal, so code elsewhere in the assembly can change this picture box, with the same
        /// UI-thread rule as the other internal controls.
        /// </summary>
        internal PictureBox pictureBox_search;
        private ToolStripMenuItem MaintenanceToolStripMenuItem;
        private ToolStripMenuItem restartServicesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem stopServicesToolStripMenuItem;
        private ToolStripMenuItem startServicesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private Panel panel_PropertiesClient;
        private FlowLayoutPanel flowLayoutPanel_StatusIcons;
        private GroupBox groupBox_PropertiesClientStatus_Softwaretest;
        private PictureBox pictureBox_PropertiesClientStatus_Softwaretest;
        private GroupBox groupBox_PropertiesClientStatus_Seminar;
        private PictureBox pictureBox_PropertiesClientStatus_Seminar;
        private Label label_PropertiesClientStatus_Seminar;
        private GroupBox groupBox_PropertiesClientStatus_UpdateAvailable;
        private Label label_PropertiesClientStatus_UpdateAvailable;
        private PictureBox pictureBox__PropertiesClientStatus_UpdateAvailable;
        private FlowLayoutPanel flowLayoutPanel2;
        private GroupBox groupBox9;
        private Label label77;
        private Label label8;
        private Label label48;
        private Label label13;
        private Label label14;
        private Label label15;
        private Label label16;
        private Label label17;
        private Label label4;
        private Label label12;
        private Label label11;
        private Label label10;
        private Label label9;
        private Label label7;
        private Label label6;
        private Label label5;
        private GroupBox groupBox10;
        private Label label99;
        private VistaStyleProgressBar.ProgressBar progressBar1;
        private Label label100;
        private Label label3;
        private Label label_PropertiesClientStatus_Softwaretest;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem deactivateHDGUARDAndRebootToolStripMenuItem;
        private ToolStripMenuItem deactivateHDGUARDAndShutdownToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem deactivateHDGUARDAndRebootToolStripMenuItemSplit;
        private ToolStripMenuItem deactivateHDGUARDAndShutdownToolStripMenuItemSplit;
        private ToolStripMenuItem activateHDGUARDAndShutdownToolStripMenuItemSplit;
        private ToolStripMenuItem activateHDGUARDAndShutdownToolStripMenuItem;
        private TabPage tabPage_Extended;
        private Label label_notify_Extended_WarningHDGUARDToOld;
        private Panel panel_Extended;
        private ListView listView_ClientInvertory;
        private ColumnHeader columnHeader_ClientInventory_Property;
        private ColumnHeader columnHeader_ClientInventory_Value;
        private PictureBox pictureBox_Screenshot;
        private TabPage tabPage_TasksHdg8;
        private Panel panel_HDG8_UpdatePeriod;
        /// <summary>
        /// The update-period controls come in three parallel sets, UP1, UP2 and UP3, whose fields
        /// share the same roles. Nothing here links the sets, so a change to one set's controls or
        /// wiring does not carry over to the other two.
        /// </summary>
        private CheckBox checkBox_HDG8_UpdatePeriod1_active;
        private Button button_HDG8_UpdatePeriod_Reset;
        private Button button_HDG8_UpdatePeriod_Transmit;
        private GroupBox groupBox_HDG8_UpdatePeriod1;
        private Label label_HDG8_UP1_ExecuteCommandLine_differentValues;
        private TextBox textBox_HDG8_UP1_CommandLine;
        private CheckBox checkBox_HDG8_UP1_WindowsUpdate;
        private CheckBox checkBox_HDG8_UP1_WakeOnLAN;
        private ComboBox comboBox_HDG8_UP1_Duration;
        private Label label_HDG8_UP1_Duration;
        private Label label_HDG8_UP1_Time;
        private ComboBox comboBox_HDG8_UP1_Days;
        private Label label_HDG8_UP1_Days;
        private GroupBox groupBox_HDG8_UpdatePeriod_UserCredentials;
        private Label label_HDG8_UpdatePeriod_UserDomain_differentValue;
        private Label label_HDG8_UpdatePeriod_UpdateUserHint;
        private Label label_HDG8_UpdatePeriod_AdminUserHint;
        private Label label_HDG8_UpdatePeriod_differentValuesHint;
        private Label label_HDG8_UpdatePeriod_AdminName_differentValue;
        private Label label_HDG8_UpdatePeriod_UserName_differentValue;
        private Label label_HDG8_UpdatePeriod_UserPWD_differentValue;
        private Label label_HDG8_UpdatePeriod_AdminName;
        private TextBox textBox_HDG8_UpdatePeriod_AdminName;
        private Label label_HDG8_UpdatePeriod_UserDomain;
        private Label label_HDG8_UpdatePeriod_UserPWD;
        private TextBox textBox_HDG8_UpdatePeriod_UserDomain;
        private TextBox textBox_HDG8_UpdatePeriod_UserPWD;
        private Label label_HDG8_UpdatePeriod_UserName;
        private TextBox textBox_HDG8_UpdatePeriod_UserName;
        private Label label_notify_Tasks8AndHigher_WarningHDGUARDactive;
        private Label label_notify_Tasks8AndHigher_WarningHDGUARDToOld;
        private DateTimePicker dateTimePicker__HDG8_UP1_Time;
        private CheckBox checkBox_HDG8_UP1_ExecuteCommandLine;
        private CheckBox checkBox_HDG8_UP1_AutoLogin;
        private CheckBox checkBox_HDG8_UP1_AdminLogin;
        private Label label_HDG8_UP1_Restart;
        private RadioButton radioButton_HDG8_UP1_Restart;
        private RadioButton radioButton_HDG8_UP1_Shutdown;
        private Panel panel_ScreenshotControls;
        private Panel panel_Screenshot;
        private Button button_ScreenshotSave;
        private Button button_ScreenshotRefresh;
        private CheckBox checkBox_ScreenshotSizeToFit;
        private SaveFileDialog saveFileDialog_ClientScreenShot;
        private Panel panel_ScreenshotControlsBorder;
        private Label label_HDG8_UP1_Time_differentValues;
        private Label label_HDG8_UP1_Restart_differentValues;
        /// <summary>
        /// This is the third update-period set. Its fields mirror the UP1 controls one for one, but
        /// they are distinct objects that must be read and written on their own.
        /// </summary>
        private CheckBox checkBox_HDG8_UpdatePeriod3_active;
        private GroupBox groupBox_HDG8_UpdatePeriod3;
        private Label label_HDG8_UP3_Restart_differentValues;
        private Label label_HDG8_UP3_Time_differentValues;
        private Label label_HDG8_UP3_Restart;
        private RadioButton radioButton_HDG8_UP3_Restart;
        private CheckBox checkBox_HDG8_UP3_AutoLogin;
        private CheckBox checkBox_HDG8_UP3_AdminLogin;
        private CheckBox checkBox_HDG8_UP3_ExecuteCommandLine;
        private DateTimePicker dateTimePicker__HDG8_UP3_Time;
        private Label label_HDG8_UP3_ExecuteCommandLine_differentValues;
        private RadioButton radioButton_HDG8_UP3_Shutdown;
        private TextBox textBox_HDG8_UP3_CommandLine;
        private CheckBox checkBox_HDG8_UP3_WindowsUpdate;
        private CheckBox checkBox_HDG8_UP3_WakeOnLAN;
        private ComboBox comboBox_HDG8_UP3_Duration;
        private Label label_HDG8_UP3_Duration;
        private Label label_HDG8_UP3_Time;
        private ComboBox comboBox_HDG8_UP3_Days;
        private Label label_HDG8_UP3_Days;
        private CheckBox checkBox_HDG8_UpdatePeriod2_active;
        private GroupBox groupBox_HDG8_UpdatePeriod2;
        private Label label_HDG8_UP2_Restart_differentValues;
        private Label label_HDG8_UP2_Time_differentValues;
        private Label label_HDG8_UP2_Restart;
        private RadioButton radioButton_HDG8_UP2_Restart;
        private CheckBox checkBox_HDG8_UP2_AutoLogin;
        private CheckBox checkBox_HDG8_UP2_AdminLogin;
        private CheckBox checkBox_HDG8_UP2_ExecuteCommandLine;
        private DateTimePicker dateTimePicker__HDG8_UP2_Time;
        private Label label_HDG8_UP2_ExecuteCommandLine_differentValues;
        private RadioButton radioButton_HDG8_UP2_Shutdown;
        private TextBox textBox_HDG8_UP2_CommandLine;
        private CheckBox checkBox_HDG8_UP2_WindowsUpdate;
        private CheckBox checkBox_HDG8_UP2_WakeOnLAN;
        private ComboBox comboBox_HDG8_UP2_Duration;
        private Label label_HDG8_UP2_Duration;
        private Label label_HDG8_UP2_Time;
        private ComboBox comboBox_HDG8_UP2_Days;
        private Label label_HDG8_UP2_Days;
        private FixedTabControl fixedTabControl_Extended;
        private TabPage tabPage_Screenshot;
        private TabPage tabPage_Inventory;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolStripMenuItem arrangeIconsToolStripMenuItem;
        /// <summary>
        /// Like the other Windows Forms timers here, it does nothing until Enabled is set or Start
        /// is called. Because ticks arrive as messages on the single UI thread, a slow Tick handler
        /// delays the next tick rather than running beside it, unless the handler itself pumps
        /// messages.
        /// </summary>
        private System.Windows.Forms.Timer Timer_StartMaster;
        private AlphaControl.AlphaPanel alphaPanel_HDMLicense;
        private ImageList imageList_CloseImage;
        private System.Windows.Forms.Timer Timer_ShowRoomAlphaPanel;
        private AlphaControl.AlphaPanel alphaPanel_RoomClientNotShown;
        private AlphaControl.AlphaPanel alphaPanel_NotInstalled;
        private System.Windows.Forms.Timer timer_ShowNotInstalled;
        private CheckBox checkBox_popupmenu;
        private Label label_notify_ClientOptions_WarningHDGUARDToOld81;
        private GroupBox groupBox_PropertiesClientStatus_UpdatePeriod;
        private Label label__PropertiesClientStatus_UpdatePeriod;
        private PictureBox pictureBox_PropertiesClientStatus_UpdatePeriod;
        private GroupBox groupBox_LockInternetExclusion;
        private Label label_LockInternetExclusion_Hint;
        private TextBox textBox_LockInternetExclusion_Value;
        private ListView listView_LockInternetExclusion_IPv4;
        private ColumnHeader columnHeader_IP4;
        private Label label_LockInternetExclusion;
        private Button button_LockInternetExclusion_Clear;
        private Button button_LockInternetExclusion_Remove;
        private Button button_LockInternetExclusion_Add;
        private ListView listView_LockInternetExclusion_IPv6;
        private ColumnHeader columnHeader28;
        private ToolStripMenuItem clientUpdateStatusToolStripMenuItem;
        private CheckBox checkBox_DefaultMuteAudio;
        private CheckBox checkBox_DefaultLockPrinter;
        private ToolStripButton toolStripButton_LockPrinter;
        private ToolStripButton toolStripButton_MuteAudio;
        private ToolStripMenuItem lockPrinterToolStripMenuItem;
        private ToolStripMenuItem muteAudioToolStripMenuItem;
        private FlowLayoutPanel flowLayoutPanel_Options;
        private Panel panel_PowerSaver;
        private Label label_notify_ClientOptions_WarningINiSinstalled;
        private Label label_notify_Tasks8AndHigher_WarningINiSInstalled;
        private Label label_notify_Extended_WarningINiSInstalled;
        private CheckBox checkBox_HDG8_UP3_duringSeminarMode;
        private CheckBox checkBox_HDG8_UP2_duringSeminarMode;
        private CheckBox checkBox_HDG8_UP1_duringSeminarMode;
        private PresentationControls.CheckBoxComboBox checkBoxComboBox_HDG8_UP1_Day;
        private PresentationControls.CheckBoxComboBox checkBoxComboBox_HDG8_UP3_Day;
        private PresentationControls.CheckBoxComboBox checkBoxComboBox_HDG8_UP2_Day;
        private Label label_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101;
        private ToolStripButton toolStripButton_SoftwareActivation;
        private GroupBox groupBox_PropertiesClientStatus_SoftwareActivationDone;
        private Label label_PropertiesClientStatus_SoftwareActivationDone;
        private PictureBox pictureBox_PropertiesClientStatus_SoftwareActivationDone;
        private GroupBox groupBox_PropertiesClientStatus_SoftwareActivationPending;
        private Label label_PropertiesClientStatus_SoftwareActivationPending;
        private PictureBox pictureBox_PropertiesClientStatus_SoftwareActivationPending;
        private GroupBox groupBox_PropertiesClientStatus_SoftwareActivationExpired;
        private Label label_PropertiesClientStatus_SoftwareActivationExpired;
        private PictureBox pictureBox_PropertiesClientStatus_SoftwareActivationExpired;
        /// <summary>
        /// An ImageList supplies images to a TreeView or ListView by index or key. Adding, removing
        /// or reordering images shifts the indices that nodes and items refer to, while key lookups
        /// are unaffected.
        /// </summary>
        private ImageList imageList_TabControl;
        private ImageList imageList_TreeView;
        private ImageList imageList_ListView;
        private ToolStripButton toolStripButton_PropertiesRoom_LockPrinter;
        private ToolStripButton toolStripButton_PropertiesRoom_LockAudio;
        private AlphaControl.AlphaPanel alphaPanel_ConnectingCentralService;
        /// <summary>
        /// A FlowLayoutPanel places its children one after another and leaves out any child whose
        /// Visible is false. Showing or hiding a panel inside it therefore moves the following
        /// panels up or down without gaps.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel_AlphaPanels;
        private System.Windows.Forms.Timer timer_ConnectingCentralService;
        private ToolStripMenuItem ToolStripMenuItem_HDGUARDSoftwareActivation;
        private Label label_PropertiesSignatur_LicenseVersion;
        private Label label_PropertiesSignatur_LicenseVersionValue;
        private System.Windows.Forms.Timer timer_CheckRemoteConnection;
        private AlphaControl.AlphaPanel alphaPanel_Onlineupdate;
        private ToolStripMenuItem clientUpdateFilesValidationToolStripMenuItem;
        private Label label_PropertiesClientStatus_SoftwareActivationPendingDays;
        private Label label_PropertiesClientStatus_SoftwareActivationPendingDaysValue;
        private Label label_PropertiesClientStatus_SoftwareActivationExpiredDaysValue;
        private Label label_PropertiesClientStatus_SoftwareActivationExpiredDays;
        private Label label_notify_HDD_WarningHDDLayoutIncomplete;
        private Button button_HDD_autoassign;
        private Label label_notify_HDD_WarningHDGUARDactive;
        private Panel panel_HDDLayout;
        private Label label_notify_ClientOptions_WarningHDGUARDactiveHDG9;
        private Label label_notify_HDD_INiSinstalled;
        /// <summary>
        /// Each notice sits in its own Panel inside a FlowLayoutPanel. Hiding a panel removes it
        /// from the flow, so only the visible notices take up space and they stay packed together.
        /// The other flowLayoutPanel_notify groups work the same way.
        /// </summary>
        private FlowLayoutPanel flowLayoutPanel_notify_HDD;
        private Panel panel_notify_HDD_INiSinstalled;
        private Panel panel_notify_HDD_WarningHDGUARDactive;
        private Panel panel_notify_HDD_WarningHDDLayoutIncomplete;
        private FlowLayoutPanel flowLayoutPanel_notify_ClientOptions;
        private Panel panel_notify_ClientOptions_WarningHDGUARDactive;
        private Panel panel_notify_ClientOptions_WarningHDGUARDToOld81;
        private Panel panel_notify_ClientOptions_WarningINiSinstalled;
        private Panel panel_notify_ClientOptions_WarningHDGUARDactiveHDG9;
        private Panel panel_notify_ClientOptions_WarningHDGUARDToold;
        private FlowLayoutPanel flowLayoutPanel_notify_Tasks;
        private Panel panel_notify_Tasks_WarningHDGUARDToOld;
        private Panel panel_notify_Tasks_WarningHDGUARDactive;
        private FlowLayoutPanel flowLayoutPanel_notify_Tasks8AndHigher;
        private Panel panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan9101;
        private Panel panel_notify_Tasks8AndHigher_WarningHDGUARDactive;
        private Panel panel_notify_Tasks8AndHigher_WarningHDGUARDToOld;
        private Panel panel_notify_Tasks8AndHigher_WarningINiSInstalled;
        private FlowLayoutPanel flowLayoutPanel_notify_Extended;
        private Panel panel_notify_Extended_WarningINiSInstalled;
        private Panel panel_notify_Extended_WarningHDGUARDToOld;
        private ToolStripSeparator toolStripMenuItem_Separator6;
        private ToolStripMenuItem ToolStripMenuItem_remoteControl;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem toolStripMenuItem_ClientNotes;
        private GroupBox groupBox_PropertiesClientStatus_UnreadNotes;
        private Label label_PropertiesClientStatus_UnreadNotes;
        private PictureBox pictureBox_PropertiesClientStatus_UnreadNotes;
        /// <summary>
        /// A TreeView can take a second ImageList as its StateImageList. That list supplies the
        /// small images drawn next to a node's main image, chosen by the node's StateImageIndex or
        /// StateImageKey.
        /// </summary>
        private ImageList imageList_TreeViewState;
        private ToolStripMenuItem ToolStripMenuItem_licenseOverview;
        private TabPage tabPage_SoftwarePackages;
        private FlowLayoutPanel flowLayoutPanel_notify_SoftwarePackages;
        private Panel panel_notify_SoftwarePackages_WarningINiSInstalled;
        private Label label_notify_SoftwarePackages_WarningINiSInstalled;
        private Panel panel_notify_SoftwarePackages_WarningHDGUARDToOld;
        private Label label_notify_SoftwarePackages_WarningHDGUARDToOld;
        private Panel panel_notify_SoftwarePackages_WarningHDGUARDactive;
        private Label label_notify_SoftwarePackages_WarningHDGUARDactive;
        private ImageList imageList_ListView_Software;
        private ToolStripMenuItem ToolStripMenuItem_PackageManager;
        private ToolStripSeparator toolStripMenuItem16;
        private Label label_PropertiesSignatur_LicenseExpiredValue;
        private Label label_PropertiesSignatur_LicenseExpired;
        private ToolStripButton toolStripButton_SoftwareDistribution;
        private ToolStripButton toolStripButton_SoftwareDistributionRunNow;
        private GroupBox groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks;
        private Label label_PropertiesClientStatus_SoftwareDistributionOpenTasks;
        private PictureBox pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks;
        private GroupBox groupBox_PropertiesClientStatus_SoftwareDistributionRunning;
        private Label label_PropertiesClientStatus_SoftwareDistributionRunning;
        private PictureBox pictureBox_PropertiesClientStatus_SoftwareDistributionRunning;
        /// <summary>
        /// The SplitContainer keeps two panels on either side of a movable splitter. Each panel
        /// here holds a list with its own five column headers, which are separate objects from the
        /// other list's headers.
        /// </summary>
        private SplitContainer splitContainer_SoftwareDistribution;
        private ListView listView_Software_Installed;
        private ColumnHeader columnHeader_Software_Installed_Icon;
        private ColumnHeader columnHeader_Software_Installed_Name;
        private ColumnHeader columnHeader_Software_Installed_Action;
        private ColumnHeader columnHeader_Software_Installed_DateTime;
        private ColumnHeader columnHeader_Software_Installed_Clients;
        private Panel panel_Software_Installed;
        private Label label_Software_Installed;
        private Panel panel_Software_Pending;
        private Label label_Software_Pending;
        private ListView listView_Software_Pending;
        private ColumnHeader columnHeader_Software_Pending_Icon;
        private ColumnHeader columnHeader_Software_Pending_Name;
        private ColumnHeader columnHeader_Software_Pending_Action;
        private ColumnHeader columnHeader_Software_Pending_DateTime;
        private ColumnHeader columnHeader_Software_Pending_Clients;
        private Panel panel_Software_Installed_Background;
        private Panel panel_Software_Pending_Background;
        private PictureBox pictureBox_Software_Installed_Uninstall;
        private PictureBox pictureBox_Software_Pending_Add;
        private PictureBox pictureBox_Software_Pending_Delete;
        private PictureBox pictureBox_Software_Pending_Info;
        private PictureBox pictureBox_Software_Installed_Info;
        private CheckBox checkBox_HDG8_UP3_HDGdeploy;
        private CheckBox checkBox_HDG8_UP2_HDGdeploy;
        private CheckBox checkBox_HDG8_UP1_HDGdeploy;
        private PictureBox pictureBox_Software_Pending_Wait;
        private GroupBox groupBox_LockInternetExclusionHDG11;
        private ListView listView_LockInternetExclusionHDG11;
        private ColumnHeader columnHeader7;
        private Button button_LockInternetExclusionHDG11_Clear;
        private Button button_LockInternetExclusionHDG11_Remove;
        private Button button_LockInternetExclusionHDG11_Add;
        private Label label_LockInternetExclusionHDG11;
        private TextBox textBox_LockInternetExclusionHDG11;
        private Panel panel_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001;
        private Label label_notify_Tasks8AndHigher_WarningHDGUARDolderThan11001;
        private Panel panel_notify_SoftwarePackages_WarningHDGUARDdeployLicense;
        private Label label_notify_SoftwarePackages_WarningHDGUARDdeployLicense;
        private PictureBox pictureBox_Software_Completed_Wait;
        private PictureBox pictureBox_Software_Pending_GetCurrentProgress;
        private ColumnHeader columnHeader_Software_Pending_CurrentProgress;
        private GroupBox groupBox_PropertiesClientStatus_WindowsUpdateAvailable;
        private Label label_PropertiesClientStatus_WindowsUpdateAvailable;
        private PictureBox pictureBox_PropertiesClientStatus_WindowsUpdateAvailable;
        private ToolTip toolTip_Default;
        private ToolStripButton toolStripButton_ClientNote;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton toolStripButton_WindowsUpdate;
        private ToolStripMenuItem toolStripMenuItem_WindowsUpdates;
        private ToolStripSeparator toolStripMenuItem_Separator8;
        private ToolStripSplitButton toolStripSplitButton_RemoteControl;
        private PictureBox pictureBox_Software_Installed_DeleteHistory;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton toolStripButton_HDGUARDos;
        private ToolStripSeparator toolStripSeparator3;
        private GroupBox groupBox_PropertiesClientStatus_InstallUserWarning;
        private Label label_PropertiesClientStatus_InstallUserWarning;
        private PictureBox pictureBox_PropertiesClientStatus_InstallUserWarning;
        private ToolStripMenuItem ToolStripMenuItem_Popup_Logoff;
        private ToolStripButton toolStripButton_ClientHistory;
        private ToolStripMenuItem ToolStripMenuItem_HDGUARDos;
        private AlphaControl.AlphaPanel alphaPanel_OnlineClientUpdate;
        private GroupBox groupBox_SeminarRestartSettings;
        /// <summary>
        /// The seven weekday boxes are declared in the order Monday, Saturday, Sunday, then Tuesday
        /// to Friday. System.DayOfWeek numbers Sunday as 0 through Saturday as 6, so declaration
        /// order cannot be used to map a box to a DayOfWeek value.
        /// </summary>
        private CheckBox checkBox_SeminarRestart_Weekly_Monday;
        private CheckBox checkBox_SeminarRestart_Monthly;
        private CheckBox checkBox_SeminarRestart_Weekly;
        private CheckBox checkBox_SeminarRestart_Daily;
        private CheckBox checkBox_SeminarRestart_Manually;
        private CheckBox checkBox_SeminarRestart_Weekly_Saturday;
        private CheckBox checkBox_SeminarRestart_Weekly_Sunday;
        private CheckBox checkBox_SeminarRestart_Weekly_Tuesday;
        private CheckBox checkBox_SeminarRestart_Weekly_Wednesday;
        private CheckBox checkBox_SeminarRestart_Weekly_Thursday;
        private CheckBox checkBox_SeminarRestart_Weekly_Friday;
        private PresentationControls.CheckBoxComboBox checkBoxComboBox_SeminarRestart_Monthly;
        private Label label_SeminarRestart_Monthly_DifferentValues;
        private GroupBox groupBox_PropertiesClientStatus_NoPasswordWarning;
        private Label label_PropertiesClientStatus_NoPasswordWarning;
        private PictureBox pictureBox_PropertiesClientStatus_NoPasswordWarning;
        private ToolStripSplitButton toolStripSplitButton_SoftwareDistributionInitInstallUser;
        private ToolStripMenuItem ToolStripMenuItem_SoftwareDistributionInitInstallUser;
        private ToolStripMenuItem ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD;
        private ToolStripMenuItem deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItemSplit;
        private ToolStripMenuItem deactivateHDGUARDKeepWindowsUpdatesDisabledToolStripMenuItem;
        private CheckBox checkBox_VisibilityOverrideAdmin;
        private PictureBox pictureBox_Software_Installed_ReportError;
        private ToolStripMenuItem onlineReportHDGUARDdeployPackageToolStripMenuItem;
        /// <summary>
        /// The restart, shutdown and logoff split buttons each carry an immediate item and a
        /// Request item. The PopupSub items are separate instances of the same choices for another
        /// menu, so each copy needs its own Click wiring.
        /// </summary>
        private ToolStripSplitButton toolStripSplitButton_Restart;
        private ToolStripMenuItem ToolStripMenuItem_Restart;
        private ToolStripMenuItem ToolStripMenuItem_RestartRequest;
        private ToolStripSplitButton toolStripSplitButton_Shutdown;
        private ToolStripSplitButton toolStripSplitButton_Logoff;
        private ToolStripMenuItem ToolStripMenuItem_PopupSub_Restart;
        private ToolStripMenuItem ToolStripMenuItem_PopupSub_RestartRequest;
        private ToolStripMenuItem ToolStripMenuItem_Shutdown;
        private ToolStripMenuItem ToolStripMenuItem_ShutdownRequest;
        private ToolStripMenuItem ToolStripMenuItem_PopupSub_Shutdown;
        private ToolStripMenuItem ToolStripMenuItem_PopupSub_ShutdownRequest;
        private ToolStripMenuItem ToolStripMenuItem_Logoff;
        private ToolStripMenuItem ToolStripMenuItem_LogoffRequest;
        private ToolStripMenuItem ToolStripMenuItem_PopupSub_Logoff;
        private ToolStripMenuItem RequestToolStripMenuItem_PopupSub_LogoffRequest;
        private AlphaControl.AlphaPanel alphaPanel_CentralServiceOldVersion;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem ToolStripMenuItem_SoftwareDistributionInitDKI;

        #endregion

        /// <summary>
        /// SendMessage delivers a message straight to the target window's procedure and does not
        /// return until that message has been processed, unlike PostMessage, which only queues it.
        /// If the window belongs to another thread, the caller blocks until that thread handles the
        /// message. With CharSet.Auto and exact spelling off, the marshaller binds to the Unicode
        /// entry point on current Windows. wParam and lParam are IntPtr so they stay pointer-sized
        /// in both 32-bit and 64-bit processes.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);
    }
}
