/*
 * Collects per-client status, hardware, operating system and network data into four DataTables
 * keyed by client name, and shows each table on its own tab as a filterable, sortable list view
 * with three pie charts. The internal Add* entry points only upsert rows into the tables. The list
 * views are rebuilt from the tables through the filter combo box and text box, and only when the
 * form is shown, the tab changes or the filter changes. Each rebuild is followed by recomputing
 * the current tab's charts from the list's selected items, or from all items when none are
 * selected. Rows keep accumulating while the form is hidden, and the export merges all four tables
 * by client name into one semicolon-separated file.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.PieChart;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using HDMShare;
using static HDMShare.ClassHDMComDLL;


namespace HDMaster
{
	/// <summary>
	/// Long-lived statistics window: the tables survive hiding, so every Add* call made between
	/// showings is reflected the next time the lists are rebuilt.
	/// </summary>
	public class Form_Statistics : Form
	{
		/// <summary>
		/// Taken from the first Add* call and never replaced afterwards. Only
		/// AddClientDataToHDGUARDListView reads it, for MasterSerialMaxClients, and
		/// AddClientDataToStatisticsForm assigns it before that read when it is still null.
		/// </summary>
		private Options OptionsInstance;

		/// <summary>
		/// The twelve chart controls are created in code by CreatePieChartControls, not by the
		/// designer. Each one sits inside its panel_PieChart_* panel and stays hidden until its
		/// InitPieChart_* method assigns data.
		/// </summary>
		private PieChartControl pieChartControl_HDGUARDactive;

		private PieChartControl pieChartControl_HDGUARDSignatures;

		private PieChartControl pieChartControl_HDGUARDVersions;

		private PieChartControl pieChartControl_CPUVendor;

		private PieChartControl pieChartControl_CPUCores;

		private PieChartControl pieChartControl_RAM;

		private PieChartControl pieChartControl_OS;

		private PieChartControl pieChartControl_OSVersion;

		private PieChartControl pieChartControl_OSBuildNr;

		private PieChartControl pieChartControl_Domain;

		private PieChartControl pieChartControl_DHCPactive;

		private PieChartControl pieChartControl_DefaultGateway;

		/// <summary>
		/// There is one sorter per list view. Each is installed in the constructor and changed by
		/// the matching ColumnClick handler, and it keeps the current column and direction across
		/// list rebuilds.
		/// </summary>
		private readonly ListViewColumnSorter ListViewColumnSorterHDGUARD;

		private readonly ListViewColumnSorter ListViewColumnSorterHardware;

		private readonly ListViewColumnSorter ListViewColumnSorterOS;

		private readonly ListViewColumnSorter ListViewColumnSorterSystem;

		/// <summary>
		/// Holds the status data behind the first tab; the list view is only a filtered copy of it.
		/// The 'data' column keeps the latest ClientStrk so the status charts can read it through
		/// the list items.
		/// </summary>
		private DataTable DataTableHDGUARD;

		/// <summary>
		/// Hardware rows, filled in parts by the extended info and by the second extended block.
		/// </summary>
		private DataTable DataTableHardware;

		/// <summary>
		/// OS rows, filled in parts by the extended info and by the second extended block.
		/// </summary>
		private DataTable DataTableOS;

		/// <summary>
		/// System rows, filled from the disk layout, from ClientStrk and from the extended info.
		/// </summary>
		private DataTable DataTableSystem;

		private IContainer components;

		private TabControl tabControl_Statistics;

		private TabPage tabPage_HDGUARD;

		private TabPage tabPage_Hardware;

		private TabPage tabPage_OS;

		private ListView listView_HDGUARDData;

		private ColumnHeader NameColumn;

		private ColumnHeader StateColumn;

		private ColumnHeader SignatureColumn;

		private ColumnHeader IPColumn;

		private ColumnHeader MacColumn;

		private ColumnHeader VersionColumn;

		private ListView listView_HardwareData;

		/// <summary>
		/// The generically named headers get their texts from resources. Their order in each list
		/// view's Columns must match the DataTable column order, because the filter and the chart
		/// sub-item indices rely on that.
		/// </summary>
		private ColumnHeader columnHeader1;

		private ColumnHeader columnHeader2;

		private ColumnHeader columnHeader3;

		private ColumnHeader columnHeader4;

		private ColumnHeader columnHeader5;

		private ColumnHeader columnHeader6;

		private ColumnHeader columnHeader7;

		private ColumnHeader columnHeader8;

		private ColumnHeader columnHeader9;

		private ListView listView_OSData;

		private ColumnHeader columnHeader10;

		private ColumnHeader columnHeader11;

		private ColumnHeader columnHeader12;

		private ColumnHeader columnHeader13;

		private ColumnHeader columnHeader14;

		private ColumnHeader columnHeader15;

		private ColumnHeader columnHeader22;

		private TabPage tabPage_System;

		private ListView listView_SystemData;

		private ColumnHeader columnHeader16;

		private ColumnHeader columnHeader17;

		private ColumnHeader columnHeader18;

		private ColumnHeader columnHeader19;

		private ColumnHeader columnHeader20;

		private ColumnHeader columnHeader21;

		private ColumnHeader columnHeader23;

		private ColumnHeader columnHeader24;

		private ColumnHeader columnHeader25;

		private ColumnHeader columnHeader26;

		private ColumnHeader columnHeader27;

		private ColumnHeader columnHeader28;

		private ColumnHeader columnHeader29;

		private ColumnHeader columnHeader30;

		private FlowLayoutPanel flowLayoutPanel_HDGUARDData;

		private Panel panel_PieChart_HDGUARDactive;

		private Label label_PieChart_HDGUARDactive;

		private Panel panel_PieChart_Signature;

		private Label label_PieChart_Signature;

		private Panel panel_PieChart_Versions;

		private Label label_PieChart_Versions;

		private FlowLayoutPanel flowLayoutPanel_Hardware;

		private Panel panel_PieChart_CPUVendor;

		private Label label_PieChart_CPUVendor;

		private Panel panel_PieChart_RAM;

		private Label label_PieChart_RAM;

		private FlowLayoutPanel flowLayoutPanel_OS;

		private Panel panel_PieChart_OS;

		private Label label_PieChart_OS;

		private Panel panel_PieChart_OSVersion;

		private Label Label_PieChart_OSVersion;

		private Panel panel_PieChart_CPUCores;

		private Label label_PieChart_CPUCores;

		private Panel panel_PieChart_OSBuildNr;

		private Label label_PieChart_OSBuildNr;

		private FlowLayoutPanel flowLayoutPanel_System;

		private Panel panel_PieChart_Domain;

		private Label label_PieChart_Domain;

		private Panel panel_PieChart_DHCPactive;

		private Label label_PieChart_DHCPactive;

		private Panel panel_PieChart_DefaultGateway;

		private Label label_PieChart_DefaultGateway;

		private Panel panel_Filter;

		private TextBox textBox_Filter;

		/// <summary>
		/// Entry 0 is blank and means no filter; entry k names list column k − 1, which is also
		/// DataTable column k − 1.
		/// </summary>
		private ComboBox comboBox_Filter;

		private Label label_Filter;

		private Button button_Export;

		private Panel panel_Export;

		/// <summary>
		/// Default file name and the csv extension are set in InitializeComponent.
		/// </summary>
		private SaveFileDialog saveFileDialog_Export;


		/// <summary>
		/// Order matters here. InitializeComponent creates the panels that CreatePieChartControls
		/// adds charts into, and the tables must exist before any Add* call, since each one starts
		/// with Rows.Find. Replacing ListViewItemSorter makes each list sort through its own
		/// ListViewColumnSorter.
		/// </summary>
		public Form_Statistics()
		{
			InitializeComponent();
			CreatePieChartControls();
			CreateDataTableControls();
			ListViewColumnSorterHDGUARD = new ListViewColumnSorter();
			listView_HDGUARDData.ListViewItemSorter = ListViewColumnSorterHDGUARD;
			ListViewColumnSorterHardware = new ListViewColumnSorter();
			listView_HardwareData.ListViewItemSorter = ListViewColumnSorterHardware;
			ListViewColumnSorterOS = new ListViewColumnSorter();
			listView_OSData.ListViewItemSorter = ListViewColumnSorterOS;
			ListViewColumnSorterSystem = new ListViewColumnSorter();
			listView_SystemData.ListViewItemSorter = ListViewColumnSorterSystem;
		}

		/// <summary>
		/// Runs on every showing, including a reopen after a user close only hid the form, so the
		/// lists catch up with rows added while hidden. The filter is reset before the rebuild so
		/// every row is listed.
		/// </summary>
		private void Form_Statistics_Shown(object sender, EventArgs e)
		{
			FillFilterComboBox();
			AddFilterdItemsToListViews();
			InitViewDependingOnSelectedTabControlPage();
		}

		/// <summary>
		/// Closing by the user only hides the form, so the instance and its tables survive and keep
		/// collecting client data while hidden.
		/// </summary>
		private void Form_Statistics_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Only closes started by the user are cancelled; closes for any other reason, such as
			// application exit, go ahead and dispose the form.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				Hide();
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Wired to both comboBox_Filter.SelectedIndexChanged and textBox_Filter.TextChanged, so
		/// every keystroke in the filter box rebuilds the current list and redraws its charts.
		/// </summary>
		private void comboBox_Filter_SelectedIndexChanged(object sender, EventArgs e)
		{
			AddFilterdItemsToListViews();
			InitViewDependingOnSelectedTabControlPage();
		}

		/// <summary>
		/// All four list views send SelectedIndexChanged here. The handler redraws only the current
		/// tab's charts, which count the selected items whenever any are selected.
		/// </summary>
		private void listView_HDGUARDData_SelectedIndexChanged(object sender, EventArgs e)
		{
			InitViewDependingOnSelectedTabControlPage();
		}

		/// <summary>
		/// Each table has 'name' as its primary key, so Rows.Find turns every Add* method into an
		/// upsert that keeps one row per client. Rows.Add calls elsewhere pass values by position,
		/// so a column added, removed or moved here must be mirrored in every Rows.Add for that
		/// table, in the filter's column indexing and in the export offsets.
		/// </summary>
		private void CreateDataTableControls()
		{
			DataTableHDGUARD = new DataTable();
			DataColumn column = new DataColumn("name", typeof(string));
			DataTableHDGUARD.Columns.Add(column);
			DataTableHDGUARD.Columns.Add("state", typeof(string));
			DataTableHDGUARD.Columns.Add("signature", typeof(string));
			DataTableHDGUARD.Columns.Add("ip", typeof(string));
			DataTableHDGUARD.Columns.Add("mac", typeof(string));
			DataTableHDGUARD.Columns.Add("version", typeof(string));
			DataTableHDGUARD.Columns.Add("imagekey", typeof(string));
			// Typed ClientStrk column. It never appears in the filter combo, is left out of the
			// export and is read back by addFilteredHDGUARDItems.
			DataTableHDGUARD.Columns.Add("data", typeof(ClientStrk));
			DataTableHDGUARD.PrimaryKey = new DataColumn[1]
			{
				column
			};
			// Twelve columns. CPU, cores, RAM, board vendor and name and graphics come from the
			// extended info; board version, BIOS version and BIOS date come from the second block.
			DataTableHardware = new DataTable();
			DataColumn column2 = new DataColumn("name", typeof(string));
			DataTableHardware.Columns.Add(column2);
			DataTableHardware.Columns.Add("cpu", typeof(string));
			DataTableHardware.Columns.Add("cpuvendor", typeof(string));
			DataTableHardware.Columns.Add("cpuspeed", typeof(string));
			DataTableHardware.Columns.Add("cpucore", typeof(string));
			DataTableHardware.Columns.Add("ram", typeof(string));
			DataTableHardware.Columns.Add("mainboardvendor", typeof(string));
			DataTableHardware.Columns.Add("mainboardname", typeof(string));
			DataTableHardware.Columns.Add("mainboardversion", typeof(string));
			DataTableHardware.Columns.Add("biosversion", typeof(string));
			DataTableHardware.Columns.Add("biosdate", typeof(string));
			DataTableHardware.Columns.Add("graficname", typeof(string));
			DataTableHardware.PrimaryKey = new DataColumn[1]
			{
				column2
			};
			// Six columns. 'os' and 'installdate' come from the extended info; 'osversion',
			// 'osbuild' and 'genuine' come from the second block.
			DataTableOS = new DataTable();
			DataColumn column3 = new DataColumn("name", typeof(string));
			DataTableOS.Columns.Add(column3);
			DataTableOS.Columns.Add("os", typeof(string));
			DataTableOS.Columns.Add("osversion", typeof(string));
			DataTableOS.Columns.Add("osbuild", typeof(string));
			DataTableOS.Columns.Add("installdate", typeof(string));
			DataTableOS.Columns.Add("genuine", typeof(string));
			DataTableOS.PrimaryKey = new DataColumn[1]
			{
				column3
			};
			// Twelve columns. syssize and sysfree come from the disk layout, ip and mac from
			// ClientStrk, and the rest from the extended info.
			DataTableSystem = new DataTable();
			DataColumn column4 = new DataColumn("name", typeof(string));
			DataTableSystem.Columns.Add(column4);
			DataTableSystem.Columns.Add("syssize", typeof(string));
			DataTableSystem.Columns.Add("sysfree", typeof(string));
			DataTableSystem.Columns.Add("ip", typeof(string));
			DataTableSystem.Columns.Add("mac", typeof(string));
			DataTableSystem.Columns.Add("domain", typeof(string));
			DataTableSystem.Columns.Add("dhcpserver", typeof(string));
			DataTableSystem.Columns.Add("dhcp", typeof(string));
			DataTableSystem.Columns.Add("gateway", typeof(string));
			DataTableSystem.Columns.Add("otherips", typeof(string));
			DataTableSystem.Columns.Add("othermacs", typeof(string));
			DataTableSystem.Columns.Add("printers", typeof(string));
			DataTableSystem.PrimaryKey = new DataColumn[1]
			{
				column4
			};
		}

		/// <summary>
		/// Each entry point records the first options it sees and forwards its data to the tables
		/// it feeds. None of them touches a list view, so new data becomes visible only after the
		/// next rebuild.
		/// </summary>
		internal void AddClientExtendedDataToStatisticsForm(string inName, ExtendedInfoStrk inExtInfo, Options inOptions)
		{
			if (OptionsInstance == null)
			{
				OptionsInstance = inOptions;
			}
			AddClientHardwareDataToHardwareListView(inName, inExtInfo);
			AddClientExtDataToOSListView(inName, inExtInfo);
			AddClientExtDataToSystemListView(inName, inExtInfo);
		}

		/// <summary>
		/// Overload for the tHDG9ExtendedInfoStrk layout, whose text fields are fixed-size byte
		/// buffers that the per-table overloads below decode.
		/// </summary>
		internal void AddClientExtendedDataToStatisticsForm(string inName, tHDG9ExtendedInfoStrk inExtInfo, Options inOptions)
		{
			if (OptionsInstance == null)
			{
				OptionsInstance = inOptions;
			}
			AddClientHardwareDataToHardwareListView(inName, inExtInfo);
			AddClientExtDataToOSListView(inName, inExtInfo);
			AddClientExtDataToSystemListView(inName, inExtInfo);
		}

		/// <summary>
		/// The second extended block feeds only the hardware and OS tables; nothing from it reaches
		/// the system table.
		/// </summary>
		internal void AddClientExtendedData2ToStatisticsForm(string inName, tHDG11ExtendedInfoStrk2 inExtInfo2, Options inOptions)
		{
			if (OptionsInstance == null)
			{
				OptionsInstance = inOptions;
			}
			AddClientExtData2ToHardwareListView(inName, inExtInfo2);
			AddClientExtData2ToOSListView(inName, inExtInfo2);
		}

		/// <summary>
		/// Only records the options; it adds no rows and changes no table.
		/// </summary>
		internal void AddClientLicenseDataToStatisticsForm(Options inOptions)
		{
			if (OptionsInstance == null)
			{
				OptionsInstance = inOptions;
			}
		}

		/// <summary>
		/// Only records the options; it adds no rows and changes no table.
		/// </summary>
		internal void AddClientAdvancedDataToStatisticsForm(Options inOptions)
		{
			if (OptionsInstance == null)
			{
				OptionsInstance = inOptions;
			}
		}

		/// <summary>
		/// The disk layout feeds only the system partition size and free space columns.
		/// </summary>
		internal void AddClientHDDDataToStatisticsForm(string inName, ExHDDLayoutStrk inHDDLayout, Options inOptions)
		{
			if (OptionsInstance == null)
			{
				OptionsInstance = inOptions;
			}
			AddClientHDDDataToSystemListView(inName, inHDDLayout);
		}

		/// <summary>
		/// ClientStrk feeds the whole status table and the ip and mac columns of the system table.
		/// </summary>
		internal void AddClientDataToStatisticsForm(ClientStrk inClientData, Options inOptions)
		{
			if (OptionsInstance == null)
			{
				OptionsInstance = inOptions;
			}
			AddClientDataToHDGUARDListView(inClientData);
			AddClientDataToSystemListView(inClientData);
		}

		/// <summary>
		/// Upsert keyed on inClientData.Name. The status text is built with HTML formatting on and
		/// with the client limit from OptionsInstance, and a null Signature gives an empty
		/// signature cell.
		/// </summary>
		private void AddClientDataToHDGUARDListView(ClientStrk inClientData)
		{
			DataRow dataRow = DataTableHDGUARD.Rows.Find(inClientData.Name);
			if (dataRow == null)
			{
				// Values in the table's column order: name, state, signature, ip, mac, version,
				// imagekey, data.
				DataTableHDGUARD.Rows.Add(inClientData.Name, SharedFunctions.GetListViewClientStatusText(inClientData, blHtmlformatet: true, OptionsInstance.MasterSerialMaxClients), (inClientData.Signature != null) ? inClientData.Signature.FormatedName : string.Empty, inClientData.Ip, inClientData.Mac, inClientData.formatedVersion, SharedFunctions.GetImageKey(inClientData, blShowClientVersion: true, OptionsInstance.MasterSerialMaxClients, false), inClientData);
				return;
			}
			dataRow["state"] = SharedFunctions.GetListViewClientStatusText(inClientData, blHtmlformatet: true, OptionsInstance.MasterSerialMaxClients);
			dataRow["signature"] = ((inClientData.Signature != null) ? inClientData.Signature.FormatedName : string.Empty);
			dataRow["ip"] = inClientData.Ip;
			dataRow["mac"] = inClientData.Mac;
			dataRow["version"] = inClientData.formatedVersion;
			dataRow["imagekey"] = SharedFunctions.GetImageKey(inClientData, blShowClientVersion: true, OptionsInstance.MasterSerialMaxClients, false);
			dataRow["data"] = inClientData;
		}

		/// <summary>
		/// Upsert from ExtendedInfoStrk. The board version, BIOS version and BIOS date cells are
		/// written as empty on insert and on update, so values stored by
		/// AddClientExtData2ToHardwareListView survive only if that call comes after this one.
		/// </summary>
		private void AddClientHardwareDataToHardwareListView(string inName, ExtendedInfoStrk inExtInfo)
		{
			DataRow dataRow = DataTableHardware.Rows.Find(inName);
			if (dataRow == null)
			{
				// Numeric fields are stored as text through ToString. The core and RAM charts
				// parse them back with int.TryParse.
				DataTableHardware.Rows.Add(inName, inExtInfo.CPUName, inExtInfo.CPUVendor, inExtInfo.CPUFreq.ToString(), inExtInfo.CPUCores.ToString(), inExtInfo.TotalRAM.ToString(), inExtInfo.MBVendor, inExtInfo.MBName, string.Empty, string.Empty, string.Empty, inExtInfo.GCName);
				return;
			}
			dataRow["cpu"] = inExtInfo.CPUName;
			dataRow["cpuvendor"] = inExtInfo.CPUVendor;
			dataRow["cpuspeed"] = inExtInfo.CPUFreq.ToString();
			dataRow["cpucore"] = inExtInfo.CPUCores.ToString();
			dataRow["ram"] = inExtInfo.TotalRAM.ToString();
			dataRow["mainboardvendor"] = inExtInfo.MBVendor;
			dataRow["mainboardname"] = inExtInfo.MBName;
			dataRow["mainboardversion"] = string.Empty;
			dataRow["biosversion"] = string.Empty;
			dataRow["biosdate"] = string.Empty;
			dataRow["graficname"] = inExtInfo.GCName;
		}

		/// <summary>
		/// The same upsert for the tHDG9 layout. Each text field is a fixed-length byte buffer
		/// decoded with Encoding.Default, and TrimEnd with a one-element array holding '\0' strips
		/// the trailing NUL padding.
		/// </summary>
		private void AddClientHardwareDataToHardwareListView(string inName, tHDG9ExtendedInfoStrk inExtInfo)
		{
			DataRow dataRow = DataTableHardware.Rows.Find(inName);
			if (dataRow == null)
			{
				// GetString reads exactly the given number of bytes: 64 for CPU name and graphics
				// caption, 24 for vendor and 32 for the board fields. TotalRAM is divided by 1024²
				// and rounded half away from zero, so 8,589,934,592 gives 8192, which
				// InitPieChart_RAM buckets as '8 GByte'.
				DataTableHardware.Rows.Add(inName, Encoding.Default.GetString(inExtInfo.CPUName, 0, 64).TrimEnd(new char[1]), Encoding.Default.GetString(inExtInfo.CPUVendor, 0, 24).TrimEnd(new char[1]), inExtInfo.CPUFreq.ToString(), inExtInfo.CPUCores.ToString(), Math.Round((double)inExtInfo.TotalRAM / Math.Pow(1024.0, 2.0), MidpointRounding.AwayFromZero).ToString(), Encoding.Default.GetString(inExtInfo.MBVendor, 0, 32).TrimEnd(new char[1]), Encoding.Default.GetString(inExtInfo.MBName, 0, 32).TrimEnd(new char[1]), string.Empty, string.Empty, string.Empty, Encoding.Default.GetString(inExtInfo.GCCaption, 0, 64).TrimEnd(new char[1]));
				return;
			}
			dataRow["cpu"] = Encoding.Default.GetString(inExtInfo.CPUName, 0, 64).TrimEnd(new char[1]);
			dataRow["cpuvendor"] = Encoding.Default.GetString(inExtInfo.CPUVendor, 0, 24).TrimEnd(new char[1]);
			dataRow["cpuspeed"] = inExtInfo.CPUFreq.ToString();
			dataRow["cpucore"] = inExtInfo.CPUCores.ToString();
			dataRow["ram"] = Math.Round((double)inExtInfo.TotalRAM / Math.Pow(1024.0, 2.0), MidpointRounding.AwayFromZero).ToString();
			dataRow["mainboardvendor"] = Encoding.Default.GetString(inExtInfo.MBVendor, 0, 32).TrimEnd(new char[1]);
			dataRow["mainboardname"] = Encoding.Default.GetString(inExtInfo.MBName, 0, 32).TrimEnd(new char[1]);
			dataRow["mainboardversion"] = string.Empty;
			dataRow["biosversion"] = string.Empty;
			dataRow["biosdate"] = string.Empty;
			dataRow["graficname"] = Encoding.Default.GetString(inExtInfo.GCCaption, 0, 64).TrimEnd(new char[1]);
		}

		/// <summary>
		/// Second-block upsert that touches only the board version, BIOS version and BIOS date.
		/// </summary>
		private void AddClientExtData2ToHardwareListView(string inName, tHDG11ExtendedInfoStrk2 inExtInfo2)
		{
			DataRow dataRow = DataTableHardware.Rows.Find(inName);
			string text = Encoding.Default.GetString(inExtInfo2.BIOSReleaseDate, 0, 32).TrimEnd(new char[1]);
			// TrimEnd removes only trailing NULs. The date is also cut at its first NUL so that
			// bytes left after an inner terminator are dropped; the other fields rely on TrimEnd
			// alone.
			int nullIndex = text.IndexOf('\0');
			if (nullIndex >= 0)
			{
				text = text.Remove(nullIndex);
			}
			if (dataRow == null)
			{
				// A new row gets empty CPU, RAM, board vendor and name, and graphics cells until
				// an extended info call fills them.
				DataTableHardware.Rows.Add(inName, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, Encoding.Default.GetString(inExtInfo2.BaseBoardVersion, 0, 32).TrimEnd(new char[1]), Encoding.Default.GetString(inExtInfo2.BIOSVersion, 0, 32).TrimEnd(new char[1]), text, string.Empty);
				return;
			}
			dataRow["mainboardversion"] = Encoding.Default.GetString(inExtInfo2.BaseBoardVersion, 0, 32).TrimEnd(new char[1]);
			dataRow["biosversion"] = Encoding.Default.GetString(inExtInfo2.BIOSVersion, 0, 32).TrimEnd(new char[1]);
			dataRow["biosdate"] = text;
		}

		private void AddClientExtDataToOSListView(string inName, ExtendedInfoStrk inExtInfo)
		{
			DataRow dataRow = DataTableOS.Rows.Find(inName);
			string text = string.Empty;
			try
			{
				// The date is written in the current culture's short format only when it lies
				// strictly between DateTime.MinValue and MaxValue, so a default MinValue date
				// shows as empty. Any exception also leaves it empty.
				if (inExtInfo.OSInstallDate < DateTime.MaxValue && inExtInfo.OSInstallDate > DateTime.MinValue)
				{
					text = inExtInfo.OSInstallDate.ToShortDateString();
				}
			}
			catch
			{
			}
			if (dataRow == null)
			{
				DataTableOS.Rows.Add(inName, inExtInfo.OSVersion, string.Empty, string.Empty, text, string.Empty);
			}
			else
			{
				dataRow["os"] = inExtInfo.OSVersion;
				dataRow["installdate"] = text;
			}
		}

		/// <summary>
		/// OS upsert for the tHDG9 layout. OSInstallDate is treated as a Windows file time and
		/// converted to local time by DateTime.FromFileTime.
		/// </summary>
		private void AddClientExtDataToOSListView(string inName, tHDG9ExtendedInfoStrk inExtInfo)
		{
			DataRow dataRow = DataTableOS.Rows.Find(inName);
			string text = string.Empty;
			try
			{
				long osInstallDate = inExtInfo.OSInstallDate;
				DateTime maxValue = DateTime.MaxValue;
				// Zero or negative values mean no date. Values at or above MaxValue.ToFileTime()
				// are refused before FromFileTime sees them, and any exception leaves the text
				// empty.
				if (osInstallDate < maxValue.ToFileTime() && inExtInfo.OSInstallDate > 0L)
				{
					text = DateTime.FromFileTime(inExtInfo.OSInstallDate).ToShortDateString();
				}
			}
			catch
			{
			}
			// Decoding or row errors are swallowed here, leaving the row as it was before the
			// call.
			try
			{
				if (dataRow == null)
				{
					DataTableOS.Rows.Add(inName, Encoding.Default.GetString(inExtInfo.OSCaption, 0, 64).TrimEnd(new char[1]), string.Empty, string.Empty, text, string.Empty);
					return;
				}
				dataRow["os"] = Encoding.Default.GetString(inExtInfo.OSCaption, 0, 64).TrimEnd(new char[1]);
				dataRow["installdate"] = text;
			}
			catch
			{
			}
		}

		/// <summary>
		/// The second block fills version (product type text from OSUnit.ProductTypeToString),
		/// build number and genuine state. On insert, 'os' and 'installdate' stay empty until an
		/// extended info call arrives.
		/// </summary>
		private void AddClientExtData2ToOSListView(string inName, tHDG11ExtendedInfoStrk2 inExtInfo2)
		{
			DataRow dataRow = DataTableOS.Rows.Find(inName);
			if (dataRow == null)
			{
				DataTableOS.Rows.Add(inName, string.Empty, OSUnit.ProductTypeToString(inExtInfo2.ProductType), inExtInfo2.OSbuildNumber.ToString(), string.Empty, OSUnit.GenuineStateToString(inExtInfo2.windowsGenuineState));
				return;
			}
			dataRow["osversion"] = OSUnit.ProductTypeToString(inExtInfo2.ProductType);
			dataRow["osbuild"] = inExtInfo2.OSbuildNumber.ToString();
			dataRow["genuine"] = OSUnit.GenuineStateToString(inExtInfo2.windowsGenuineState);
		}

		private void AddClientHDDDataToSystemListView(string inName, ExHDDLayoutStrk inHDDLayout)
		{
			ExDiskStrk exDiskStrk = null;
			// Takes the first layout entry whose drive letter is C or c, and uses its preformatted
			// size and free strings.
			foreach (ExDiskStrk item in inHDDLayout.HDDLayout)
			{
				if (item != null && item.DriveLetter != 0 && item.DriveLetter != ' ' && item.DriveLetter != '0' && (item.DriveLetter == 'C' || item.DriveLetter == 'c'))
				{
					exDiskStrk = item;
					break;
				}
			}
			DataRow dataRow = DataTableSystem.Rows.Find(inName);
			if (dataRow == null)
			{
				DataTableSystem.Rows.Add(inName, (exDiskStrk != null) ? exDiskStrk.strLength : string.Empty, (exDiskStrk != null) ? exDiskStrk.strFree : string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
				return;
			}
			// With no C entry both cells become empty, and on update that also clears earlier
			// values.
			dataRow["syssize"] = ((exDiskStrk != null) ? exDiskStrk.strLength : string.Empty);
			dataRow["sysfree"] = ((exDiskStrk != null) ? exDiskStrk.strFree : string.Empty);
		}

		/// <summary>
		/// Network fields from ExtendedInfoStrk. On insert the disk and ip/mac columns stay empty
		/// for the other sources to fill.
		/// </summary>
		private void AddClientExtDataToSystemListView(string inName, ExtendedInfoStrk inExtInfo)
		{
			DataRow dataRow = DataTableSystem.Rows.Find(inName);
			if (dataRow == null)
			{
				DataTableSystem.Rows.Add(inName, string.Empty, string.Empty, string.Empty, string.Empty, inExtInfo.Domain, inExtInfo.DHCPServer, inExtInfo.DHCP.ToString(), inExtInfo.Gateway, inExtInfo.IPs, inExtInfo.MACs, inExtInfo.Printers);
				return;
			}
			dataRow["domain"] = inExtInfo.Domain;
			dataRow["dhcpserver"] = inExtInfo.DHCPServer;
			dataRow["dhcp"] = inExtInfo.DHCP.ToString();
			dataRow["gateway"] = inExtInfo.Gateway;
			dataRow["otherips"] = inExtInfo.IPs;
			dataRow["othermacs"] = inExtInfo.MACs;
			dataRow["printers"] = inExtInfo.Printers;
		}

		/// <summary>
		/// The same for tHDG9. It decodes 48-byte buffers for domain, DHCP server and gateway,
		/// 255-byte buffers for IPs and printers, and a 64-byte buffer for MACs.
		/// </summary>
		private void AddClientExtDataToSystemListView(string inName, tHDG9ExtendedInfoStrk inExtInfo)
		{
			DataRow dataRow = DataTableSystem.Rows.Find(inName);
			if (dataRow == null)
			{
				// Convert.ToBoolean turns the DHCP field into a bool, so the cell holds 'True' or
				// 'False', the text the DHCP chart groups by.
				DataTableSystem.Rows.Add(inName, string.Empty, string.Empty, string.Empty, string.Empty, Encoding.Default.GetString(inExtInfo.Domain, 0, 48).TrimEnd(new char[1]), Encoding.Default.GetString(inExtInfo.DHCPServer, 0, 48).TrimEnd(new char[1]), Convert.ToBoolean(inExtInfo.DHCP).ToString(), Encoding.Default.GetString(inExtInfo.Gateway, 0, 48).TrimEnd(new char[1]), Encoding.Default.GetString(inExtInfo.IPs, 0, 255).TrimEnd(new char[1]), Encoding.Default.GetString(inExtInfo.MACs, 0, 64).TrimEnd(new char[1]), Encoding.Default.GetString(inExtInfo.Printers, 0, 255).TrimEnd(new char[1]));
				return;
			}
			dataRow["domain"] = Encoding.Default.GetString(inExtInfo.Domain, 0, 48).TrimEnd(new char[1]);
			dataRow["dhcpserver"] = Encoding.Default.GetString(inExtInfo.DHCPServer, 0, 48).TrimEnd(new char[1]);
			dataRow["dhcp"] = Convert.ToBoolean(inExtInfo.DHCP).ToString();
			dataRow["gateway"] = Encoding.Default.GetString(inExtInfo.Gateway, 0, 48).TrimEnd(new char[1]);
			dataRow["otherips"] = Encoding.Default.GetString(inExtInfo.IPs, 0, 255).TrimEnd(new char[1]);
			dataRow["othermacs"] = Encoding.Default.GetString(inExtInfo.MACs, 0, 64).TrimEnd(new char[1]);
			dataRow["printers"] = Encoding.Default.GetString(inExtInfo.Printers, 0, 255).TrimEnd(new char[1]);
		}

		/// <summary>
		/// Only ip and mac come from ClientStrk; the other system cells keep their values, or start
		/// empty on insert.
		/// </summary>
		private void AddClientDataToSystemListView(ClientStrk inClientData)
		{
			DataRow dataRow = DataTableSystem.Rows.Find(inClientData.Name);
			if (dataRow == null)
			{
				DataTableSystem.Rows.Add(inClientData.Name, string.Empty, string.Empty, inClientData.Ip, inClientData.Mac, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty);
			}
			else
			{
				dataRow["ip"] = inClientData.Ip;
				dataRow["mac"] = inClientData.Mac;
			}
		}

		/// <summary>
		/// Counts the selected items, or all items when none are selected, into active, inactive
		/// and no-data groups, read from each item's ClientStrk. Only non-zero groups become
		/// slices. Unlike the charts on the other tabs, this one is always made visible, even when
		/// the lists are empty.
		/// </summary>
		private void InitPieChart_HDGUARDactive()
		{
			int num = 0;
			int num2 = 0;
			int num3 = 0;
			// Slice labels come from the HDMShare resource 'DLLTextResourceFile' in the current UI
			// culture. The 'Unknown' label below comes from the main form's translated resources
			// instead.
			Assembly assembly = Assembly.Load("HDMShare");
			ResourceManager resourceManager = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
			if (listView_HDGUARDData.SelectedItems != null && listView_HDGUARDData.SelectedItems.Count > 0)
			{
				foreach (HDMClientListViewItem selectedItem in listView_HDGUARDData.SelectedItems)
				{
					if (selectedItem.Data != null)
					{
						if (selectedItem.Data.Active)
						{
							num++;
						}
						else
						{
							num2++;
						}
					}
					else
					{
						num3++;
					}
				}
			}
			else
			{
				foreach (HDMClientListViewItem item in listView_HDGUARDData.Items)
				{
					if (item.Data != null)
					{
						if (item.Data.Active)
						{
							num++;
						}
						else
						{
							num2++;
						}
					}
					else
					{
						num3++;
					}
				}
			}
			// Four parallel lists with one entry per slice: value, label ('<label>\n<count>
			// <ClientPC>'), colour at alpha 128, and relative displacement. Example: 7 active and
			// 2 inactive give two slices, the active one pulled out by 0.2 and the inactive one by
			// 0.05.
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			ArrayList arrayList4 = new ArrayList();
			if (num > 0)
			{
				arrayList.Add((decimal)num);
				arrayList2.Add(resourceManager.GetString("ListViewStatusTextActive") + "\n" + num + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.SkyBlue));
				arrayList4.Add(0.2f);
			}
			if (num2 > 0)
			{
				arrayList.Add((decimal)num2);
				arrayList2.Add(resourceManager.GetString("ListViewStatusTextNotActive") + "\n" + num2 + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Red));
				arrayList4.Add(0.05f);
			}
			if (num3 > 0)
			{
				arrayList.Add((decimal)num3);
				arrayList2.Add(HDMasterMainForm.TranslatedResources.GetString("Unknown") + "\n" + num3 + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Silver));
				arrayList4.Add(0.05f);
			}
			// Converted to typed arrays and assigned together; all four arrays have one entry per
			// slice.
			pieChartControl_HDGUARDactive.SliceRelativeDisplacements = (float[])arrayList4.ToArray(typeof(float));
			pieChartControl_HDGUARDactive.Colors = (Color[])arrayList3.ToArray(typeof(Color));
			pieChartControl_HDGUARDactive.Texts = (string[])arrayList2.ToArray(typeof(string));
			pieChartControl_HDGUARDactive.Values = (decimal[])arrayList.ToArray(typeof(decimal));
			pieChartControl_HDGUARDactive.Visible = true;
			panel_PieChart_HDGUARDactive.Visible = true;
		}

		/// <summary>
		/// Groups clients by formatedVersion, then shows the three largest groups and an Others
		/// slice, using the same selection rules as GetTopThreeTextItemsFromListView.
		/// </summary>
		private void InitPieChart_HDGUARDVersion()
		{
			Assembly assembly = Assembly.Load("HDMShare");
			ResourceManager resourceManager = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			if (listView_HDGUARDData.SelectedItems != null && listView_HDGUARDData.SelectedItems.Count > 0)
			{
				foreach (HDMClientListViewItem selectedItem in listView_HDGUARDData.SelectedItems)
				{
					// Missing data, a blank version and a version equal to the resource 'Unknown'
					// text all fall into a single 'Unknown' group.
					string str = (selectedItem.Data != null && !string.IsNullOrWhiteSpace(selectedItem.Data.formatedVersion) && selectedItem.Data.formatedVersion != resourceManager.GetString("Unknown")) ? selectedItem.Data.formatedVersion : resourceManager.GetString("Unknown");
					if (dictionary.ContainsKey(str))
					{
						dictionary[str]++;
					}
					else
					{
						dictionary.Add(str, 1);
					}
				}
			}
			else
			{
				foreach (HDMClientListViewItem item in listView_HDGUARDData.Items)
				{
					string str2 = (item.Data != null && !string.IsNullOrWhiteSpace(item.Data.formatedVersion) && item.Data.formatedVersion != resourceManager.GetString("Unknown")) ? item.Data.formatedVersion : resourceManager.GetString("Unknown");
					if (dictionary.ContainsKey(str2))
					{
						dictionary[str2]++;
					}
					else
					{
						dictionary.Add(str2, 1);
					}
				}
			}
			// Top-three scan. All three slots start at int.MinValue with an empty key, so the
			// first entry always fills slot one. A larger count pushes the lower slots down.
			// Because the tests use >, on a tie the entry met first keeps the higher slot, and
			// Dictionary enumeration order decides which entry that is. num accumulates the total
			// count.
			KeyValuePair<string, int> keyValuePair = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair2 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair3 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			int num = 0;
			foreach (KeyValuePair<string, int> item2 in dictionary)
			{
				if (item2.Value > keyValuePair.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = keyValuePair;
					keyValuePair = item2;
				}
				else if (item2.Value > keyValuePair2.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = item2;
				}
				else if (item2.Value > keyValuePair3.Value)
				{
					keyValuePair3 = item2;
				}
				num += item2.Value;
			}
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			ArrayList arrayList4 = new ArrayList();
			// A slot counts as filled only if its key is non-blank and its value rose above the
			// sentinel. Each slice shown is subtracted from num, so what remains is the Others
			// count.
			if (!string.IsNullOrWhiteSpace(keyValuePair.Key) && keyValuePair.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair.Value);
				arrayList2.Add(keyValuePair.Key + "\n" + keyValuePair.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Peru));
				arrayList4.Add(0.2f);
				num -= keyValuePair.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair2.Key) && keyValuePair2.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair2.Value);
				arrayList2.Add(keyValuePair2.Key + "\n" + keyValuePair2.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.BurlyWood));
				arrayList4.Add(0.05f);
				num -= keyValuePair2.Value;
			}
			// The third group gets its own slice only if it has at least a tenth of the top count,
			// using integer division. Example: counts 50, 20, 4, 3 give 4 < 50/10 = 5, so the
			// slices are 50, 20 and Others = 77 − 50 − 20 = 7.
			if (!string.IsNullOrWhiteSpace(keyValuePair3.Key) && keyValuePair3.Value > int.MinValue && keyValuePair3.Value >= keyValuePair.Value / 10)
			{
				arrayList.Add((decimal)keyValuePair3.Value);
				arrayList2.Add(keyValuePair3.Key + "\n" + keyValuePair3.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Wheat));
				arrayList4.Add(0.05f);
				num -= keyValuePair3.Value;
			}
			// Others appears only with a positive remainder. Exactly three groups that all get
			// slices leave num at 0 and produce no Others slice.
			if (num > 0)
			{
				arrayList.Add((decimal)num);
				arrayList2.Add(resourceManager.GetString("Others") + "\n" + num + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Gainsboro));
				arrayList4.Add(0.05f);
			}
			pieChartControl_HDGUARDVersions.SliceRelativeDisplacements = (float[])arrayList4.ToArray(typeof(float));
			pieChartControl_HDGUARDVersions.Colors = (Color[])arrayList3.ToArray(typeof(Color));
			pieChartControl_HDGUARDVersions.Texts = (string[])arrayList2.ToArray(typeof(string));
			pieChartControl_HDGUARDVersions.Values = (decimal[])arrayList.ToArray(typeof(decimal));
			pieChartControl_HDGUARDVersions.Visible = true;
			panel_PieChart_Versions.Visible = true;
		}

		/// <summary>
		/// The same top-three chart, grouped by Signature.FormatedName in a purple palette instead
		/// of browns.
		/// </summary>
		private void InitPieChart_HDGUARDLicense()
		{
			Assembly assembly = Assembly.Load("HDMShare");
			ResourceManager resourceManager = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			if (listView_HDGUARDData.SelectedItems != null && listView_HDGUARDData.SelectedItems.Count > 0)
			{
				foreach (HDMClientListViewItem selectedItem in listView_HDGUARDData.SelectedItems)
				{
					// A client with no data, no signature or a blank formatted name counts as
					// 'Unknown'.
					string str = (selectedItem.Data != null && selectedItem.Data.Signature != null && !string.IsNullOrWhiteSpace(selectedItem.Data.Signature.FormatedName)) ? selectedItem.Data.Signature.FormatedName : resourceManager.GetString("Unknown");
					if (dictionary.ContainsKey(str))
					{
						dictionary[str]++;
					}
					else
					{
						dictionary.Add(str, 1);
					}
				}
			}
			else
			{
				foreach (HDMClientListViewItem item in listView_HDGUARDData.Items)
				{
					string str2 = (item.Data != null && item.Data.Signature != null && !string.IsNullOrWhiteSpace(item.Data.Signature.FormatedName)) ? item.Data.Signature.FormatedName : resourceManager.GetString("Unknown");
					if (dictionary.ContainsKey(str2))
					{
						dictionary[str2]++;
					}
					else
					{
						dictionary.Add(str2, 1);
					}
				}
			}
			KeyValuePair<string, int> keyValuePair = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair2 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair3 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			int num = 0;
			foreach (KeyValuePair<string, int> item2 in dictionary)
			{
				if (item2.Value > keyValuePair.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = keyValuePair;
					keyValuePair = item2;
				}
				else if (item2.Value > keyValuePair2.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = item2;
				}
				else if (item2.Value > keyValuePair3.Value)
				{
					keyValuePair3 = item2;
				}
				num += item2.Value;
			}
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			ArrayList arrayList4 = new ArrayList();
			if (!string.IsNullOrWhiteSpace(keyValuePair.Key) && keyValuePair.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair.Value);
				arrayList2.Add(keyValuePair.Key + "\n" + keyValuePair.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Plum));
				arrayList4.Add(0.2f);
				num -= keyValuePair.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair2.Key) && keyValuePair2.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair2.Value);
				arrayList2.Add(keyValuePair2.Key + "\n" + keyValuePair2.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.PaleVioletRed));
				arrayList4.Add(0.05f);
				num -= keyValuePair2.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair3.Key) && keyValuePair3.Value > int.MinValue && keyValuePair3.Value >= keyValuePair.Value / 10)
			{
				arrayList.Add((decimal)keyValuePair3.Value);
				arrayList2.Add(keyValuePair3.Key + "\n" + keyValuePair3.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Thistle));
				arrayList4.Add(0.05f);
				num -= keyValuePair3.Value;
			}
			if (num > 0)
			{
				arrayList.Add((decimal)num);
				arrayList2.Add(resourceManager.GetString("Others") + "\n" + num + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(Color.FromArgb(128, Color.Gainsboro));
				arrayList4.Add(0.05f);
			}
			pieChartControl_HDGUARDSignatures.SliceRelativeDisplacements = (float[])arrayList4.ToArray(typeof(float));
			pieChartControl_HDGUARDSignatures.Colors = (Color[])arrayList3.ToArray(typeof(Color));
			pieChartControl_HDGUARDSignatures.Texts = (string[])arrayList2.ToArray(typeof(string));
			pieChartControl_HDGUARDSignatures.Values = (decimal[])arrayList.ToArray(typeof(decimal));
			pieChartControl_HDGUARDSignatures.Visible = true;
			panel_PieChart_Signature.Visible = true;
		}

		/// <summary>
		/// Shared grouping for the text-column charts. It counts the text of
		/// SubItems[inSubItemIndex] over the selected items, or all items when none are selected,
		/// and fills the three out lists by the same top-three and Others rules as
		/// InitPieChart_HDGUARDVersion. Colours are left to the caller.
		/// </summary>
		private bool GetTopThreeTextItemsFromListView(ListView inListView, int inSubItemIndex, out ArrayList values, out ArrayList strlist, out ArrayList displacements)
		{
			values = new ArrayList();
			strlist = new ArrayList();
			displacements = new ArrayList();
			bool result;
			try
			{
				Assembly assembly = Assembly.Load("HDMShare");
				ResourceManager resourceManager = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
				Dictionary<string, int> dictionary = new Dictionary<string, int>();
				if (inListView.SelectedItems != null && inListView.SelectedItems.Count > 0)
				{
					foreach (HDMClientListViewItem selectedItem in inListView.SelectedItems)
					{
						// Blank cells are counted under the resource 'Unknown' text.
						string str = (!string.IsNullOrWhiteSpace(selectedItem.SubItems[inSubItemIndex].Text)) ? selectedItem.SubItems[inSubItemIndex].Text : resourceManager.GetString("Unknown");
						if (dictionary.ContainsKey(str))
						{
							dictionary[str]++;
						}
						else
						{
							dictionary.Add(str, 1);
						}
					}
				}
				else
				{
					foreach (HDMClientListViewItem item in inListView.Items)
					{
						string str2 = (!string.IsNullOrWhiteSpace(item.SubItems[inSubItemIndex].Text)) ? item.SubItems[inSubItemIndex].Text : resourceManager.GetString("Unknown");
						if (dictionary.ContainsKey(str2))
						{
							dictionary[str2]++;
						}
						else
						{
							dictionary.Add(str2, 1);
						}
					}
				}
				// Returns false when there are no items, or when every item is 'Unknown', since
				// such a chart carries nothing. A mix of Unknown and real values still charts,
				// with Unknown as an ordinary group.
				if (dictionary.Count == 0 || (dictionary.Count == 1 && dictionary.First().Key == resourceManager.GetString("Unknown")))
				{
					result = false;
				}
				else
				{
					KeyValuePair<string, int> keyValuePair = new KeyValuePair<string, int>(string.Empty, int.MinValue);
					KeyValuePair<string, int> keyValuePair2 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
					KeyValuePair<string, int> keyValuePair3 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
					int num = 0;
					foreach (KeyValuePair<string, int> item2 in dictionary)
					{
						if (item2.Value > keyValuePair.Value)
						{
							keyValuePair3 = keyValuePair2;
							keyValuePair2 = keyValuePair;
							keyValuePair = item2;
						}
						else if (item2.Value > keyValuePair2.Value)
						{
							keyValuePair3 = keyValuePair2;
							keyValuePair2 = item2;
						}
						else if (item2.Value > keyValuePair3.Value)
						{
							keyValuePair3 = item2;
						}
						num += item2.Value;
					}
					if (!string.IsNullOrWhiteSpace(keyValuePair.Key) && keyValuePair.Value > int.MinValue)
					{
						values.Add((decimal)keyValuePair.Value);
						strlist.Add(keyValuePair.Key + "\n" + keyValuePair.Value + " " + resourceManager.GetString("ClientPC"));
						displacements.Add(0.2f);
						num -= keyValuePair.Value;
					}
					if (!string.IsNullOrWhiteSpace(keyValuePair2.Key) && keyValuePair2.Value > int.MinValue)
					{
						values.Add((decimal)keyValuePair2.Value);
						strlist.Add(keyValuePair2.Key + "\n" + keyValuePair2.Value + " " + resourceManager.GetString("ClientPC"));
						displacements.Add(0.05f);
						num -= keyValuePair2.Value;
					}
					if (!string.IsNullOrWhiteSpace(keyValuePair3.Key) && keyValuePair3.Value > int.MinValue && keyValuePair3.Value >= keyValuePair.Value / 10)
					{
						values.Add((decimal)keyValuePair3.Value);
						strlist.Add(keyValuePair3.Key + "\n" + keyValuePair3.Value + " " + resourceManager.GetString("ClientPC"));
						displacements.Add(0.05f);
						num -= keyValuePair3.Value;
					}
					if (num > 0)
					{
						values.Add((decimal)num);
						strlist.Add(resourceManager.GetString("Others") + "\n" + num + " " + resourceManager.GetString("ClientPC"));
						displacements.Add(0.05f);
					}
					result = true;
				}
			}
			catch
			{
				// Any failure, such as a sub-item index beyond an item's sub-items, returns false.
				// The out lists may then hold partial entries, which the callers ignore when they
				// hide the chart.
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Groups the cpuvendor column (sub-item 2) into vendor names. The chart and its panel are
		/// hidden when there are no items or only Unknown.
		/// </summary>
		private void InitPieChart_CPUVendor()
		{
			Assembly assembly = Assembly.Load("HDMShare");
			ResourceManager resourceManager = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			if (listView_HardwareData.SelectedItems != null && listView_HardwareData.SelectedItems.Count > 0)
			{
				foreach (HDMClientListViewItem selectedItem in listView_HardwareData.SelectedItems)
				{
					string key = (!string.IsNullOrWhiteSpace(selectedItem.SubItems[2].Text)) ? selectedItem.SubItems[2].Text : resourceManager.GetString("Unknown");
					// The lower-cased text is tested for 'intel', then 'amd', then 'via', and the
					// first match wins. Any other text, including the Unknown label, is kept as
					// given.
					if (key.ToLower().Contains("intel"))
					{
						key = "Intel";
					}
					else if (key.ToLower().Contains("amd"))
					{
						key = "AMD";
					}
					else if (key.ToLower().Contains("via"))
					{
						key = "VIA";
					}
					if (dictionary.ContainsKey(key))
					{
						dictionary[key]++;
					}
					else
					{
						dictionary.Add(key, 1);
					}
				}
			}
			else
			{
				foreach (HDMClientListViewItem item in listView_HardwareData.Items)
				{
					string key2 = (!string.IsNullOrWhiteSpace(item.SubItems[2].Text)) ? item.SubItems[2].Text : resourceManager.GetString("Unknown");
					if (key2.ToLower().Contains("intel"))
					{
						key2 = "Intel";
					}
					else if (key2.ToLower().Contains("amd"))
					{
						key2 = "AMD";
					}
					else if (key2.ToLower().Contains("via"))
					{
						key2 = "VIA";
					}
					if (dictionary.ContainsKey(key2))
					{
						dictionary[key2]++;
					}
					else
					{
						dictionary.Add(key2, 1);
					}
				}
			}
			if (dictionary.Count == 0 || (dictionary.Count == 1 && dictionary.First().Key == resourceManager.GetString("Unknown")))
			{
				pieChartControl_CPUVendor.Visible = false;
				panel_PieChart_CPUVendor.Visible = false;
				return;
			}
			KeyValuePair<string, int> keyValuePair = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair2 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair3 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			int num = 0;
			foreach (KeyValuePair<string, int> item2 in dictionary)
			{
				if (item2.Value > keyValuePair.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = keyValuePair;
					keyValuePair = item2;
				}
				else if (item2.Value > keyValuePair2.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = item2;
				}
				else if (item2.Value > keyValuePair3.Value)
				{
					keyValuePair3 = item2;
				}
				num += item2.Value;
			}
			// The list roles differ from the other chart methods here: arrayList holds labels,
			// arrayList2 values, arrayList3 displacements and arrayList4 colours, matched at the
			// assignments at the end.
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			ArrayList arrayList4 = new ArrayList();
			if (!string.IsNullOrWhiteSpace(keyValuePair.Key) && keyValuePair.Value > int.MinValue)
			{
				arrayList2.Add((decimal)keyValuePair.Value);
				arrayList.Add(keyValuePair.Key + "\n" + keyValuePair.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.2f);
				// Colours follow the vendor rather than the rank, so a vendor keeps its colour in
				// whichever slot it lands. Unrecognized vendors share grey with Others.
				if (keyValuePair.Key == "AMD")
				{
					arrayList4.Add(Color.FromArgb(128, Color.SeaGreen));
				}
				else if (keyValuePair.Key == "Intel")
				{
					arrayList4.Add(Color.FromArgb(128, Color.RoyalBlue));
				}
				else if (keyValuePair.Key == "VIA")
				{
					arrayList4.Add(Color.FromArgb(128, Color.Gold));
				}
				else
				{
					arrayList4.Add(Color.FromArgb(128, Color.Gainsboro));
				}
				num -= keyValuePair.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair2.Key) && keyValuePair2.Value > int.MinValue)
			{
				arrayList2.Add((decimal)keyValuePair2.Value);
				arrayList.Add(keyValuePair2.Key + "\n" + keyValuePair2.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				if (keyValuePair2.Key == "AMD")
				{
					arrayList4.Add(Color.FromArgb(128, Color.SeaGreen));
				}
				else if (keyValuePair2.Key == "Intel")
				{
					arrayList4.Add(Color.FromArgb(128, Color.RoyalBlue));
				}
				else if (keyValuePair2.Key == "VIA")
				{
					arrayList4.Add(Color.FromArgb(128, Color.Gold));
				}
				else
				{
					arrayList4.Add(Color.FromArgb(128, Color.Gainsboro));
				}
				num -= keyValuePair2.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair3.Key) && keyValuePair3.Value > int.MinValue && keyValuePair3.Value >= keyValuePair.Value / 10)
			{
				arrayList2.Add((decimal)keyValuePair3.Value);
				arrayList.Add(keyValuePair3.Key + "\n" + keyValuePair3.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				if (keyValuePair3.Key == "AMD")
				{
					arrayList4.Add(Color.FromArgb(128, Color.SeaGreen));
				}
				else if (keyValuePair3.Key == "Intel")
				{
					arrayList4.Add(Color.FromArgb(128, Color.RoyalBlue));
				}
				else if (keyValuePair3.Key == "VIA")
				{
					arrayList4.Add(Color.FromArgb(128, Color.Gold));
				}
				else
				{
					arrayList4.Add(Color.FromArgb(128, Color.Gainsboro));
				}
				num -= keyValuePair3.Value;
			}
			if (num > 0)
			{
				arrayList2.Add((decimal)num);
				arrayList.Add(resourceManager.GetString("Others") + "\n" + num + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				arrayList4.Add(Color.FromArgb(128, Color.Gainsboro));
			}
			pieChartControl_CPUVendor.SliceRelativeDisplacements = (float[])arrayList3.ToArray(typeof(float));
			pieChartControl_CPUVendor.Colors = (Color[])arrayList4.ToArray(typeof(Color));
			pieChartControl_CPUVendor.Texts = (string[])arrayList.ToArray(typeof(string));
			pieChartControl_CPUVendor.Values = (decimal[])arrayList2.ToArray(typeof(decimal));
			pieChartControl_CPUVendor.Visible = true;
			panel_PieChart_CPUVendor.Visible = true;
		}

		/// <summary>
		/// Groups the cpucore column (sub-item 4) by core count and hides the chart when there are
		/// no items or only Unknown.
		/// </summary>
		private void InitPieChart_CPUCores()
		{
			Assembly assembly = Assembly.Load("HDMShare");
			ResourceManager resourceManager = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			if (listView_HardwareData.SelectedItems != null && listView_HardwareData.SelectedItems.Count > 0)
			{
				foreach (HDMClientListViewItem selectedItem in listView_HardwareData.SelectedItems)
				{
					string key2;
					if (!string.IsNullOrWhiteSpace(selectedItem.SubItems[4].Text))
					{
						if (int.TryParse(selectedItem.SubItems[4].Text, out var result))
						{
							// Named counts map to fixed labels, e.g. 4 → 'Quad-Core' and 6 →
							// 'Hexa-Core (6)'. Any other parsed number falls to the last arm, e.g.
							// 5 → '5-Core'. Non-numeric text is used as it is, and blank text
							// counts as Unknown.
							string key = result switch
							{
								1 => "Single-Core", 
								2 => "Dual-Core", 
								3 => "Triple-Core", 
								4 => "Quad-Core", 
								6 => "Hexa-Core (6)", 
								8 => "Octa-Core (8)", 
								10 => "Deca-Core (10)", 
								12 => "Dodeca-Core (12)", 
								15 => "Pentadeca-Core (15)", 
								16 => "Hexadeca-Core (16)", 
								18 => "Octadeca-Core (18)", 
								_ => result + "-Core", 
							};
							key2 = key;
						}
						else
						{
							key2 = selectedItem.SubItems[4].Text;
						}
					}
					else
					{
						key2 = resourceManager.GetString("Unknown");
					}
					if (dictionary.ContainsKey(key2))
					{
						dictionary[key2]++;
					}
					else
					{
						dictionary.Add(key2, 1);
					}
				}
			}
			else
			{
				foreach (HDMClientListViewItem item in listView_HardwareData.Items)
				{
					string key4;
					if (!string.IsNullOrWhiteSpace(item.SubItems[4].Text))
					{
						if (int.TryParse(item.SubItems[4].Text, out var result2))
						{
							string key3 = result2 switch
							{
								1 => "Single-Core", 
								2 => "Dual-Core", 
								3 => "Triple-Core", 
								4 => "Quad-Core", 
								6 => "Hexa-Core (6)", 
								8 => "Octa-Core (8)", 
								10 => "Deca-Core (10)", 
								12 => "Dodeca-Core (12)", 
								15 => "Pentadeca-Core (15)", 
								16 => "Hexadeca-Core (16)", 
								18 => "Octadeca-Core (18)", 
								_ => result2 + "-Core", 
							};
							key4 = key3;
						}
						else
						{
							key4 = item.SubItems[4].Text;
						}
					}
					else
					{
						key4 = resourceManager.GetString("Unknown");
					}
					if (dictionary.ContainsKey(key4))
					{
						dictionary[key4]++;
					}
					else
					{
						dictionary.Add(key4, 1);
					}
				}
			}
			if (dictionary.Count == 0 || (dictionary.Count == 1 && dictionary.First().Key == resourceManager.GetString("Unknown")))
			{
				pieChartControl_CPUCores.Visible = false;
				panel_PieChart_CPUCores.Visible = false;
				return;
			}
			KeyValuePair<string, int> keyValuePair = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair2 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair3 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			int num = 0;
			foreach (KeyValuePair<string, int> item2 in dictionary)
			{
				if (item2.Value > keyValuePair.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = keyValuePair;
					keyValuePair = item2;
				}
				else if (item2.Value > keyValuePair2.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = item2;
				}
				else if (item2.Value > keyValuePair3.Value)
				{
					keyValuePair3 = item2;
				}
				num += item2.Value;
			}
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			ArrayList arrayList4 = new ArrayList();
			// Brown palette by rank: Peru for the largest, then BurlyWood and Wheat, and grey for
			// Others.
			if (!string.IsNullOrWhiteSpace(keyValuePair.Key) && keyValuePair.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair.Value);
				arrayList2.Add(keyValuePair.Key + "\n" + keyValuePair.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.2f);
				arrayList4.Add(Color.FromArgb(128, Color.Peru));
				num -= keyValuePair.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair2.Key) && keyValuePair2.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair2.Value);
				arrayList2.Add(keyValuePair2.Key + "\n" + keyValuePair2.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				arrayList4.Add(Color.FromArgb(128, Color.BurlyWood));
				num -= keyValuePair2.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair3.Key) && keyValuePair3.Value > int.MinValue && keyValuePair3.Value >= keyValuePair.Value / 10)
			{
				arrayList.Add((decimal)keyValuePair3.Value);
				arrayList2.Add(keyValuePair3.Key + "\n" + keyValuePair3.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				arrayList4.Add(Color.FromArgb(128, Color.Wheat));
				num -= keyValuePair3.Value;
			}
			if (num > 0)
			{
				arrayList.Add((decimal)num);
				arrayList2.Add(resourceManager.GetString("Others") + "\n" + num + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				arrayList4.Add(Color.FromArgb(128, Color.Gainsboro));
			}
			pieChartControl_CPUCores.SliceRelativeDisplacements = (float[])arrayList3.ToArray(typeof(float));
			pieChartControl_CPUCores.Colors = (Color[])arrayList4.ToArray(typeof(Color));
			pieChartControl_CPUCores.Texts = (string[])arrayList2.ToArray(typeof(string));
			pieChartControl_CPUCores.Values = (decimal[])arrayList.ToArray(typeof(decimal));
			pieChartControl_CPUCores.Visible = true;
			panel_PieChart_CPUCores.Visible = true;
		}

		/// <summary>
		/// Groups the ram column (sub-item 5), parsed as a whole number, into size buckets, and
		/// hides the chart when there are no items or only Unknown.
		/// </summary>
		private void InitPieChart_RAM()
		{
			Assembly assembly = Assembly.Load("HDMShare");
			ResourceManager resourceManager = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
			Dictionary<string, int> dictionary = new Dictionary<string, int>();
			if (listView_HardwareData.SelectedItems != null && listView_HardwareData.SelectedItems.Count > 0)
			{
				foreach (HDMClientListViewItem selectedItem in listView_HardwareData.SelectedItems)
				{
					string key2;
					if (!string.IsNullOrWhiteSpace(selectedItem.SubItems[5].Text))
					{
						if (int.TryParse(selectedItem.SubItems[5].Text, out var result))
						{
							string key;
							// Each bucket accepts a band around its size, e.g. 7680–8704 for '8
							// GByte', so 8192 and 8000 share it. Values below 992 are '< 1 GByte'.
							// Values between bands, such as 1500 or 3000, and values above 33280
							// each keep their own '<n> MByte' group. Non-numeric text is used
							// unchanged.
							if (result < 992)
							{
								key = "< 1 GByte";
							}
							else if (result >= 992 && result <= 1152)
							{
								key = "1 GByte";
							}
							else if (result >= 1792 && result <= 2304)
							{
								key = "2 GByte";
							}
							else if (result >= 3840 && result <= 4352)
							{
								key = "4 GByte";
							}
							else if (result >= 5632 && result <= 6656)
							{
								key = "6 GByte";
							}
							else if (result >= 7680 && result <= 8704)
							{
								key = "8 GByte";
							}
							else if (result >= 11776 && result <= 12800)
							{
								key = "12 GByte";
							}
							else if (result >= 15872 && result <= 16896)
							{
								key = "16 GByte";
							}
							else if (result >= 32256 && result <= 33280)
							{
								key = "32 GByte";
							}
							else
							{
								key = result + " MByte";
							}
							key2 = key;
						}
						else
						{
							key2 = selectedItem.SubItems[5].Text;
						}
					}
					else
					{
						key2 = resourceManager.GetString("Unknown");
					}
					if (dictionary.ContainsKey(key2))
					{
						dictionary[key2]++;
					}
					else
					{
						dictionary.Add(key2, 1);
					}
				}
			}
			else
			{
				foreach (HDMClientListViewItem item in listView_HardwareData.Items)
				{
					string key4;
					if (!string.IsNullOrWhiteSpace(item.SubItems[5].Text))
					{
						if (int.TryParse(item.SubItems[5].Text, out var result2))
						{
							string key3;
							if (result2 < 992)
							{
								key3 = "< 1 GByte";
							}
							else if (result2 >= 992 && result2 <= 1152)
							{
								key3 = "1 GByte";
							}
							else if (result2 >= 1792 && result2 <= 2304)
							{
								key3 = "2 GByte";
							}
							else if (result2 >= 3840 && result2 <= 4352)
							{
								key3 = "4 GByte";
							}
							else if (result2 >= 5632 && result2 <= 6656)
							{
								key3 = "6 GByte";
							}
							else if (result2 >= 7680 && result2 <= 8704)
							{
								key3 = "8 GByte";
							}
							else if (result2 >= 11776 && result2 <= 12800)
							{
								key3 = "12 GByte";
							}
							else if (result2 >= 15872 && result2 <= 16896)
							{
								key3 = "16 GByte";
							}
							else if (result2 >= 32256 && result2 <= 33280)
							{
								key3 = "32 GByte";
							}
							else
							{
								key3 = result2 + " MByte";
							}
							key4 = key3;
						}
						else
						{
							key4 = item.SubItems[5].Text;
						}
					}
					else
					{
						key4 = resourceManager.GetString("Unknown");
					}
					if (dictionary.ContainsKey(key4))
					{
						dictionary[key4]++;
					}
					else
					{
						dictionary.Add(key4, 1);
					}
				}
			}
			if (dictionary.Count == 0 || (dictionary.Count == 1 && dictionary.First().Key == resourceManager.GetString("Unknown")))
			{
				pieChartControl_RAM.Visible = false;
				panel_PieChart_RAM.Visible = false;
				return;
			}
			KeyValuePair<string, int> keyValuePair = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair2 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			KeyValuePair<string, int> keyValuePair3 = new KeyValuePair<string, int>(string.Empty, int.MinValue);
			int num = 0;
			foreach (KeyValuePair<string, int> item2 in dictionary)
			{
				if (item2.Value > keyValuePair.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = keyValuePair;
					keyValuePair = item2;
				}
				else if (item2.Value > keyValuePair2.Value)
				{
					keyValuePair3 = keyValuePair2;
					keyValuePair2 = item2;
				}
				else if (item2.Value > keyValuePair3.Value)
				{
					keyValuePair3 = item2;
				}
				num += item2.Value;
			}
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			ArrayList arrayList3 = new ArrayList();
			ArrayList arrayList4 = new ArrayList();
			// Green palette by rank. Others gets LightGreen here rather than the grey used by the
			// other charts.
			if (!string.IsNullOrWhiteSpace(keyValuePair.Key) && keyValuePair.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair.Value);
				arrayList2.Add(keyValuePair.Key + "\n" + keyValuePair.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.2f);
				arrayList4.Add(Color.FromArgb(128, Color.ForestGreen));
				num -= keyValuePair.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair2.Key) && keyValuePair2.Value > int.MinValue)
			{
				arrayList.Add((decimal)keyValuePair2.Value);
				arrayList2.Add(keyValuePair2.Key + "\n" + keyValuePair2.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				arrayList4.Add(Color.FromArgb(128, Color.GreenYellow));
				num -= keyValuePair2.Value;
			}
			if (!string.IsNullOrWhiteSpace(keyValuePair3.Key) && keyValuePair3.Value > int.MinValue && keyValuePair3.Value >= keyValuePair.Value / 10)
			{
				arrayList.Add((decimal)keyValuePair3.Value);
				arrayList2.Add(keyValuePair3.Key + "\n" + keyValuePair3.Value + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				arrayList4.Add(Color.FromArgb(128, Color.YellowGreen));
				num -= keyValuePair3.Value;
			}
			if (num > 0)
			{
				arrayList.Add((decimal)num);
				arrayList2.Add(resourceManager.GetString("Others") + "\n" + num + " " + resourceManager.GetString("ClientPC"));
				arrayList3.Add(0.05f);
				arrayList4.Add(Color.FromArgb(128, Color.LightGreen));
			}
			pieChartControl_RAM.SliceRelativeDisplacements = (float[])arrayList3.ToArray(typeof(float));
			pieChartControl_RAM.Colors = (Color[])arrayList4.ToArray(typeof(Color));
			pieChartControl_RAM.Texts = (string[])arrayList2.ToArray(typeof(string));
			pieChartControl_RAM.Values = (decimal[])arrayList.ToArray(typeof(decimal));
			pieChartControl_RAM.Visible = true;
			panel_PieChart_RAM.Visible = true;
		}

		/// <summary>
		/// Charts the 'os' column (sub-item 1) through GetTopThreeTextItemsFromListView, and hides
		/// the chart and its panel when the helper returns false.
		/// </summary>
		private void InitPieChart_OS()
		{
			if (!GetTopThreeTextItemsFromListView(listView_OSData, 1, out var values, out var strlist, out var displacements))
			{
				pieChartControl_OS.Visible = false;
				panel_PieChart_OS.Visible = false;
				return;
			}
			// A fixed list of four colours is assigned to the slices by position, in the order the
			// helper produced them.
			ArrayList arrayList = new ArrayList
			{
				Color.FromArgb(128, Color.DodgerBlue),
				Color.FromArgb(128, Color.DeepSkyBlue),
				Color.FromArgb(128, Color.SteelBlue),
				Color.FromArgb(128, Color.LightBlue)
			};
			pieChartControl_OS.SliceRelativeDisplacements = (float[])displacements.ToArray(typeof(float));
			pieChartControl_OS.Colors = (Color[])arrayList.ToArray(typeof(Color));
			pieChartControl_OS.Texts = (string[])strlist.ToArray(typeof(string));
			pieChartControl_OS.Values = (decimal[])values.ToArray(typeof(decimal));
			pieChartControl_OS.Visible = true;
			panel_PieChart_OS.Visible = true;
		}

		/// <summary>
		/// Charts the 'osversion' column (sub-item 2), using the brown palette.
		/// </summary>
		private void InitPieChart_OSVersion()
		{
			if (!GetTopThreeTextItemsFromListView(listView_OSData, 2, out var values, out var strlist, out var displacements))
			{
				pieChartControl_OSVersion.Visible = false;
				panel_PieChart_OSVersion.Visible = false;
				return;
			}
			ArrayList arrayList = new ArrayList
			{
				Color.FromArgb(128, Color.Peru),
				Color.FromArgb(128, Color.BurlyWood),
				Color.FromArgb(128, Color.Wheat),
				Color.FromArgb(128, Color.Gainsboro)
			};
			pieChartControl_OSVersion.SliceRelativeDisplacements = (float[])displacements.ToArray(typeof(float));
			pieChartControl_OSVersion.Colors = (Color[])arrayList.ToArray(typeof(Color));
			pieChartControl_OSVersion.Texts = (string[])strlist.ToArray(typeof(string));
			pieChartControl_OSVersion.Values = (decimal[])values.ToArray(typeof(decimal));
			pieChartControl_OSVersion.Visible = true;
			panel_PieChart_OSVersion.Visible = true;
		}

		/// <summary>
		/// Charts the 'osbuild' column (sub-item 3), using the purple palette.
		/// </summary>
		private void InitPieChart_OSBuildNr()
		{
			if (!GetTopThreeTextItemsFromListView(listView_OSData, 3, out var values, out var strlist, out var displacements))
			{
				pieChartControl_OSBuildNr.Visible = false;
				panel_PieChart_OSBuildNr.Visible = false;
				return;
			}
			ArrayList arrayList = new ArrayList
			{
				Color.FromArgb(128, Color.Plum),
				Color.FromArgb(128, Color.PaleVioletRed),
				Color.FromArgb(128, Color.Thistle),
				Color.FromArgb(128, Color.Gainsboro)
			};
			pieChartControl_OSBuildNr.SliceRelativeDisplacements = (float[])displacements.ToArray(typeof(float));
			pieChartControl_OSBuildNr.Colors = (Color[])arrayList.ToArray(typeof(Color));
			pieChartControl_OSBuildNr.Texts = (string[])strlist.ToArray(typeof(string));
			pieChartControl_OSBuildNr.Values = (decimal[])values.ToArray(typeof(decimal));
			pieChartControl_OSBuildNr.Visible = true;
			panel_PieChart_OSBuildNr.Visible = true;
		}

		/// <summary>
		/// Charts the 'domain' column (sub-item 5) of the system list.
		/// </summary>
		private void InitPieChart_Domain()
		{
			if (!GetTopThreeTextItemsFromListView(listView_SystemData, 5, out var values, out var strlist, out var displacements))
			{
				pieChartControl_Domain.Visible = false;
				panel_PieChart_Domain.Visible = false;
				return;
			}
			ArrayList arrayList = new ArrayList
			{
				Color.FromArgb(128, Color.Peru),
				Color.FromArgb(128, Color.BurlyWood),
				Color.FromArgb(128, Color.Wheat),
				Color.FromArgb(128, Color.Gainsboro)
			};
			pieChartControl_Domain.SliceRelativeDisplacements = (float[])displacements.ToArray(typeof(float));
			pieChartControl_Domain.Colors = (Color[])arrayList.ToArray(typeof(Color));
			pieChartControl_Domain.Texts = (string[])strlist.ToArray(typeof(string));
			pieChartControl_Domain.Values = (decimal[])values.ToArray(typeof(decimal));
			pieChartControl_Domain.Visible = true;
			panel_PieChart_Domain.Visible = true;
		}

		/// <summary>
		/// Charts the 'dhcp' column (sub-item 7), which holds 'True' or 'False' text, or Unknown
		/// when blank.
		/// </summary>
		private void InitPieChart_DHCPactive()
		{
			if (!GetTopThreeTextItemsFromListView(listView_SystemData, 7, out var values, out var strlist, out var displacements))
			{
				pieChartControl_DHCPactive.Visible = false;
				panel_PieChart_DHCPactive.Visible = false;
				return;
			}
			ArrayList arrayList = new ArrayList
			{
				Color.FromArgb(128, Color.Tomato),
				Color.FromArgb(128, Color.YellowGreen),
				Color.FromArgb(128, Color.LightSalmon),
				Color.FromArgb(128, Color.Gainsboro)
			};
			pieChartControl_DHCPactive.SliceRelativeDisplacements = (float[])displacements.ToArray(typeof(float));
			pieChartControl_DHCPactive.Colors = (Color[])arrayList.ToArray(typeof(Color));
			pieChartControl_DHCPactive.Texts = (string[])strlist.ToArray(typeof(string));
			pieChartControl_DHCPactive.Values = (decimal[])values.ToArray(typeof(decimal));
			pieChartControl_DHCPactive.Visible = true;
			panel_PieChart_DHCPactive.Visible = true;
		}

		/// <summary>
		/// Charts the 'gateway' column (sub-item 8) of the system list.
		/// </summary>
		private void InitPieChart_DefaultGateway()
		{
			if (!GetTopThreeTextItemsFromListView(listView_SystemData, 8, out var values, out var strlist, out var displacements))
			{
				pieChartControl_DefaultGateway.Visible = false;
				panel_PieChart_DefaultGateway.Visible = false;
				return;
			}
			ArrayList arrayList = new ArrayList
			{
				Color.FromArgb(128, Color.Plum),
				Color.FromArgb(128, Color.PaleVioletRed),
				Color.FromArgb(128, Color.Thistle),
				Color.FromArgb(128, Color.Gainsboro)
			};
			pieChartControl_DefaultGateway.SliceRelativeDisplacements = (float[])displacements.ToArray(typeof(float));
			pieChartControl_DefaultGateway.Colors = (Color[])arrayList.ToArray(typeof(Color));
			pieChartControl_DefaultGateway.Texts = (string[])strlist.ToArray(typeof(string));
			pieChartControl_DefaultGateway.Values = (decimal[])values.ToArray(typeof(decimal));
			pieChartControl_DefaultGateway.Visible = true;
			panel_PieChart_DefaultGateway.Visible = true;
		}

		/// <summary>
		/// Creates one chart with the shared look: 350×175 at (0, 25) inside its panel, below the
		/// title label, with margins of 10, 2-wide edges in enhanced contrast, a uniform shadow and
		/// a slice height of 0.25. It starts hidden.
		/// </summary>
		private void InitPieChartControl(out PieChartControl inPieChart)
		{
			inPieChart = new PieChartControl
			{
				Height = 175,
				Width = 350,
				BackColor = Color.Transparent,
				Location = new Point(0, 25),
				LeftMargin = 10f,
				TopMargin = 10f,
				RightMargin = 10f,
				BottomMargin = 10f,
				EdgeColorType = EdgeColorType.EnhancedContrast,
				EdgeLineWidth = 2f,
				ShadowStyle = ShadowStyle.UniformShadow,
				SliceRelativeHeight = 0.25f,
				Visible = false
			};
		}

		/// <summary>
		/// Must run after InitializeComponent, which creates the panels. Each panel then holds its
		/// title label and its chart.
		/// </summary>
		private void CreatePieChartControls()
		{
			InitPieChartControl(out pieChartControl_HDGUARDactive);
			InitPieChartControl(out pieChartControl_HDGUARDSignatures);
			InitPieChartControl(out pieChartControl_HDGUARDVersions);
			panel_PieChart_HDGUARDactive.Controls.Add(pieChartControl_HDGUARDactive);
			panel_PieChart_Signature.Controls.Add(pieChartControl_HDGUARDSignatures);
			panel_PieChart_Versions.Controls.Add(pieChartControl_HDGUARDVersions);
			InitPieChartControl(out pieChartControl_CPUVendor);
			InitPieChartControl(out pieChartControl_CPUCores);
			InitPieChartControl(out pieChartControl_RAM);
			panel_PieChart_CPUCores.Controls.Add(pieChartControl_CPUCores);
			panel_PieChart_CPUVendor.Controls.Add(pieChartControl_CPUVendor);
			panel_PieChart_RAM.Controls.Add(pieChartControl_RAM);
			InitPieChartControl(out pieChartControl_OS);
			InitPieChartControl(out pieChartControl_OSVersion);
			InitPieChartControl(out pieChartControl_OSBuildNr);
			panel_PieChart_OS.Controls.Add(pieChartControl_OS);
			panel_PieChart_OSVersion.Controls.Add(pieChartControl_OSVersion);
			panel_PieChart_OSBuildNr.Controls.Add(pieChartControl_OSBuildNr);
			InitPieChartControl(out pieChartControl_Domain);
			InitPieChartControl(out pieChartControl_DHCPactive);
			InitPieChartControl(out pieChartControl_DefaultGateway);
			panel_PieChart_Domain.Controls.Add(pieChartControl_Domain);
			panel_PieChart_DHCPactive.Controls.Add(pieChartControl_DHCPactive);
			panel_PieChart_DefaultGateway.Controls.Add(pieChartControl_DefaultGateway);
		}

		/// <summary>
		/// The tab index selects which three charts are redrawn, following the TabPage order in
		/// InitializeComponent. Charts on other tabs keep their last data until their tab is shown
		/// again.
		/// </summary>
		private void InitViewDependingOnSelectedTabControlPage()
		{
			switch (tabControl_Statistics.SelectedIndex)
			{
			case 0:
				InitPieChart_HDGUARDactive();
				InitPieChart_HDGUARDVersion();
				InitPieChart_HDGUARDLicense();
				break;
			case 1:
				InitPieChart_CPUVendor();
				InitPieChart_CPUCores();
				InitPieChart_RAM();
				break;
			case 2:
				InitPieChart_OS();
				InitPieChart_OSVersion();
				InitPieChart_OSBuildNr();
				break;
			case 3:
				InitPieChart_Domain();
				InitPieChart_DHCPactive();
				InitPieChart_DefaultGateway();
				break;
			}
		}

		/// <summary>
		/// Switching tabs resets the filter to the new tab's columns, rebuilds that tab's list from
		/// its table, and then redraws its charts. The charts come last because they read the list
		/// items.
		/// </summary>
		private void tabControl_Statistics_SelectedIndexChanged(object sender, EventArgs e)
		{
			FillFilterComboBox();
			AddFilterdItemsToListViews();
			InitViewDependingOnSelectedTabControlPage();
		}

		/// <summary>
		/// Entry 0 is blank, meaning no filter; entries 1..n are the current list's column header
		/// texts in Columns order. Clearing the text box raises TextChanged when it held text,
		/// which runs the filter handler once more.
		/// </summary>
		private void FillFilterComboBox()
		{
			ListView listView = null;
			switch (tabControl_Statistics.SelectedIndex)
			{
			case 0:
				listView = listView_HDGUARDData;
				break;
			case 1:
				listView = listView_HardwareData;
				break;
			case 2:
				listView = listView_OSData;
				break;
			case 3:
				listView = listView_SystemData;
				break;
			}
			comboBox_Filter.Items.Clear();
			textBox_Filter.Clear();
			comboBox_Filter.Items.Add(string.Empty);
			if (listView != null)
			{
				foreach (ColumnHeader column in listView.Columns)
				{
					comboBox_Filter.Items.Add(column.Text);
				}
			}
		}

		/// <summary>
		/// Clicking the current sort column flips the direction; clicking another column sorts it
		/// ascending. Sort() applies the comparer at once.
		/// </summary>
		private void listView_HDGUARDData_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == ListViewColumnSorterHDGUARD.SortColumn)
			{
				if (ListViewColumnSorterHDGUARD.Order == SortOrder.Ascending)
				{
					ListViewColumnSorterHDGUARD.Order = SortOrder.Descending;
				}
				else
				{
					ListViewColumnSorterHDGUARD.Order = SortOrder.Ascending;
				}
			}
			else
			{
				ListViewColumnSorterHDGUARD.SortColumn = e.Column;
				ListViewColumnSorterHDGUARD.Order = SortOrder.Ascending;
			}
			listView_HDGUARDData.Sort();
		}

		/// <summary>
		/// Same toggle for the hardware list and its own sorter.
		/// </summary>
		private void listView_HardwareData_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == ListViewColumnSorterHardware.SortColumn)
			{
				if (ListViewColumnSorterHardware.Order == SortOrder.Ascending)
				{
					ListViewColumnSorterHardware.Order = SortOrder.Descending;
				}
				else
				{
					ListViewColumnSorterHardware.Order = SortOrder.Ascending;
				}
			}
			else
			{
				ListViewColumnSorterHardware.SortColumn = e.Column;
				ListViewColumnSorterHardware.Order = SortOrder.Ascending;
			}
			listView_HardwareData.Sort();
		}

		/// <summary>
		/// Same toggle for the OS list and its own sorter.
		/// </summary>
		private void listView_OSData_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == ListViewColumnSorterOS.SortColumn)
			{
				if (ListViewColumnSorterOS.Order == SortOrder.Ascending)
				{
					ListViewColumnSorterOS.Order = SortOrder.Descending;
				}
				else
				{
					ListViewColumnSorterOS.Order = SortOrder.Ascending;
				}
			}
			else
			{
				ListViewColumnSorterOS.SortColumn = e.Column;
				ListViewColumnSorterOS.Order = SortOrder.Ascending;
			}
			listView_OSData.Sort();
		}

		/// <summary>
		/// Same toggle for the system list and its own sorter.
		/// </summary>
		private void listView_SystemData_ColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (e.Column == ListViewColumnSorterSystem.SortColumn)
			{
				if (ListViewColumnSorterSystem.Order == SortOrder.Ascending)
				{
					ListViewColumnSorterSystem.Order = SortOrder.Descending;
				}
				else
				{
					ListViewColumnSorterSystem.Order = SortOrder.Ascending;
				}
			}
			else
			{
				ListViewColumnSorterSystem.SortColumn = e.Column;
				ListViewColumnSorterSystem.Order = SortOrder.Ascending;
			}
			listView_SystemData.Sort();
		}

		/// <summary>
		/// Rebuilds only the current tab's list; the other lists are rebuilt when their tab is
		/// selected.
		/// </summary>
		private void AddFilterdItemsToListViews()
		{
			switch (tabControl_Statistics.SelectedIndex)
			{
			case 0:
				addFilteredHDGUARDItems();
				break;
			case 1:
				addFilteredHardwareItems();
				break;
			case 2:
				addFilteredOSItems();
				break;
			case 3:
				addFilteredSystemItems();
				break;
			}
		}

		/// <summary>
		/// Clears the list and re-adds one item per table row that passes the filter. Clearing the
		/// list drops any selection, so the charts drawn afterwards count all items.
		/// </summary>
		private void addFilteredSystemItems()
		{
			listView_SystemData.Items.Clear();
			foreach (DataRow row in DataTableSystem.Rows)
			{
				// With combo index 0 or no selection, every row passes. Otherwise the text of
				// table column SelectedIndex − 1 must contain the filter text; both sides are
				// lower-cased, and an empty filter text matches every row.
				if (comboBox_Filter.SelectedIndex <= 0 || row[comboBox_Filter.SelectedIndex - 1].ToString().ToLower().Contains(textBox_Filter.Text.ToLower()))
				{
					HDMClientListViewItem hDMClientListViewItem = new HDMClientListViewItem(row["name"].ToString());
					// Sub-items are added in column order, and the chart methods' sub-item indices
					// rely on that order.
					hDMClientListViewItem.SubItems.Add(row["syssize"].ToString());
					hDMClientListViewItem.SubItems.Add(row["sysfree"].ToString());
					hDMClientListViewItem.SubItems.Add(row["ip"].ToString());
					hDMClientListViewItem.SubItems.Add(row["mac"].ToString());
					hDMClientListViewItem.SubItems.Add(row["domain"].ToString());
					hDMClientListViewItem.SubItems.Add(row["dhcpserver"].ToString());
					hDMClientListViewItem.SubItems.Add(row["dhcp"].ToString());
					hDMClientListViewItem.SubItems.Add(row["gateway"].ToString());
					hDMClientListViewItem.SubItems.Add(row["otherips"].ToString());
					hDMClientListViewItem.SubItems.Add(row["othermacs"].ToString());
					hDMClientListViewItem.SubItems.Add(row["printers"].ToString());
					hDMClientListViewItem.ToolTipText = row["name"].ToString();
					listView_SystemData.Items.Add(hDMClientListViewItem);
				}
			}
		}

		/// <summary>
		/// Same filter rebuild for the OS table; these items get no tooltip and no Data.
		/// </summary>
		private void addFilteredOSItems()
		{
			listView_OSData.Items.Clear();
			foreach (DataRow row in DataTableOS.Rows)
			{
				if (comboBox_Filter.SelectedIndex <= 0 || row[comboBox_Filter.SelectedIndex - 1].ToString().ToLower().Contains(textBox_Filter.Text.ToLower()))
				{
					HDMClientListViewItem hDMClientListViewItem = new HDMClientListViewItem(row["name"].ToString());
					hDMClientListViewItem.SubItems.Add(row["os"].ToString());
					hDMClientListViewItem.SubItems.Add(row["osversion"].ToString());
					hDMClientListViewItem.SubItems.Add(row["osbuild"].ToString());
					hDMClientListViewItem.SubItems.Add(row["installdate"].ToString());
					hDMClientListViewItem.SubItems.Add(row["genuine"].ToString());
					listView_OSData.Items.Add(hDMClientListViewItem);
				}
			}
		}

		/// <summary>
		/// Same filter rebuild for the status table. The combo offers only the six list columns, so
		/// 'imagekey' and 'data' are never filtered on.
		/// </summary>
		private void addFilteredHDGUARDItems()
		{
			listView_HDGUARDData.Items.Clear();
			foreach (DataRow row in DataTableHDGUARD.Rows)
			{
				if (comboBox_Filter.SelectedIndex <= 0 || row[comboBox_Filter.SelectedIndex - 1].ToString().ToLower().Contains(textBox_Filter.Text.ToLower()))
				{
					HDMClientListViewItem hDMClientListViewItem = new HDMClientListViewItem(row["name"].ToString());
					hDMClientListViewItem.SubItems.Add(row["state"].ToString());
					hDMClientListViewItem.SubItems.Add(row["signature"].ToString());
					hDMClientListViewItem.SubItems.Add(row["ip"].ToString());
					hDMClientListViewItem.SubItems.Add(row["mac"].ToString());
					hDMClientListViewItem.SubItems.Add(row["version"].ToString());
					hDMClientListViewItem.ImageKey = row["version"].ToString();
					// Gives the item the row's ClientStrk, which the three status charts read.
					// DataTable column lookup by name falls back to a case-insensitive match, so
					// 'Data' finds 'data'.
					hDMClientListViewItem.Data = (ClientStrk)row["Data"];
					hDMClientListViewItem.ToolTipText = row["name"].ToString();
					listView_HDGUARDData.Items.Add(hDMClientListViewItem);
				}
			}
		}

		/// <summary>
		/// Same filter rebuild for the hardware table, with the name as tooltip.
		/// </summary>
		private void addFilteredHardwareItems()
		{
			listView_HardwareData.Items.Clear();
			foreach (DataRow row in DataTableHardware.Rows)
			{
				if (comboBox_Filter.SelectedIndex <= 0 || row[comboBox_Filter.SelectedIndex - 1].ToString().ToLower().Contains(textBox_Filter.Text.ToLower()))
				{
					HDMClientListViewItem hDMClientListViewItem = new HDMClientListViewItem(row["name"].ToString());
					hDMClientListViewItem.SubItems.Add(row["cpu"].ToString());
					hDMClientListViewItem.SubItems.Add(row["cpuvendor"].ToString());
					hDMClientListViewItem.SubItems.Add(row["cpuspeed"].ToString());
					hDMClientListViewItem.SubItems.Add(row["cpucore"].ToString());
					hDMClientListViewItem.SubItems.Add(row["ram"].ToString());
					hDMClientListViewItem.SubItems.Add(row["mainboardvendor"].ToString());
					hDMClientListViewItem.SubItems.Add(row["mainboardname"].ToString());
					hDMClientListViewItem.SubItems.Add(row["mainboardversion"].ToString());
					hDMClientListViewItem.SubItems.Add(row["biosversion"].ToString());
					hDMClientListViewItem.SubItems.Add(row["biosdate"].ToString());
					hDMClientListViewItem.SubItems.Add(row["graficname"].ToString());
					hDMClientListViewItem.ToolTipText = row["name"].ToString();
					listView_HardwareData.Items.Add(hDMClientListViewItem);
				}
			}
		}

		private void button_Export_Click(object sender, EventArgs e)
		{
			// Exports only when the dialog is confirmed and the write succeeds. A failed write
			// shows its own message inside ExportStatisticsToCSVFile.
			if (saveFileDialog_Export.ShowDialog() == DialogResult.OK && ExportStatisticsToCSVFile(saveFileDialog_Export.FileName))
			{
				// The resource texts hold literal '\n' sequences, which are replaced by real line
				// breaks before display.
				MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("HintExportStatisticsText").Replace("\\n", Environment.NewLine), HDMasterMainForm.TranslatedResources.GetString("ErrorExportStatisticsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Merges the four tables into one line per client name. Names go into a Dictionary in
		/// first-seen order: status rows first, then clients found only in later tables. Each line
		/// is a fixed array of num slots, and each table writes its non-name values at its own
		/// offset.
		/// </summary>
		private bool ExportStatisticsToCSVFile(string inFileName)
		{
			bool result = false;
			// 8 + 12 + 6 + 12 = 38 table columns, minus the four name columns, gives 34 slots.
			int num = DataTableHDGUARD.Columns.Count + DataTableHardware.Columns.Count + DataTableOS.Columns.Count + DataTableSystem.Columns.Count - 4;
			Dictionary<string, string[]> dictionary = new Dictionary<string, string[]>();
			foreach (DataRow row in DataTableHDGUARD.Rows)
			{
				string[] array = new string[num];
				int num2 = 0;
				object[] itemArray = row.ItemArray;
				foreach (object obj in itemArray)
				{
					// Skips the name, imagekey and data values by comparing each value's reference
					// with the objects held in those columns. This leaves state, signature, ip,
					// mac and version in slots 0–4.
					if (obj != row["name"] && obj != row["imagekey"] && obj != row["data"])
					{
						array[num2] = obj.ToString();
						num2++;
					}
				}
				dictionary.Add(row["name"].ToString(), array);
			}
			// Offsets by table: hardware starts at 8 − 3 = 5 and fills slots 5–15. OS starts at 5
			// + 11 = 16 and fills 16–20. System starts at 16 + 5 = 21 and fills 21–31. Slots 32
			// and 33 are never written and come out as empty fields.
			int num3 = DataTableHDGUARD.Columns.Count - 3;
			foreach (DataRow row2 in DataTableHardware.Rows)
			{
				if (!dictionary.TryGetValue(row2["name"].ToString(), out var value))
				{
					value = new string[num];
				}
				int num4 = 0;
				object[] itemArray = row2.ItemArray;
				foreach (object obj2 in itemArray)
				{
					if (obj2 != row2["name"])
					{
						value[num4 + num3] = obj2.ToString();
						num4++;
					}
				}
				// When the name was found, value is already the stored array, so this assignment
				// stores the same array again.
				if (dictionary.ContainsKey(row2["name"].ToString()))
				{
					dictionary[row2["name"].ToString()] = value;
				}
				else
				{
					dictionary.Add(row2["name"].ToString(), value);
				}
			}
			num3 += DataTableHardware.Columns.Count - 1;
			foreach (DataRow row3 in DataTableOS.Rows)
			{
				if (!dictionary.TryGetValue(row3["name"].ToString(), out var value2))
				{
					value2 = new string[num];
				}
				int num5 = 0;
				object[] itemArray = row3.ItemArray;
				foreach (object obj3 in itemArray)
				{
					if (obj3 != row3["name"])
					{
						value2[num5 + num3] = obj3.ToString();
						num5++;
					}
				}
				if (dictionary.ContainsKey(row3["name"].ToString()))
				{
					dictionary[row3["name"].ToString()] = value2;
				}
				else
				{
					dictionary.Add(row3["name"].ToString(), value2);
				}
			}
			num3 += DataTableOS.Columns.Count - 1;
			foreach (DataRow row4 in DataTableSystem.Rows)
			{
				if (!dictionary.TryGetValue(row4["name"].ToString(), out var value3))
				{
					value3 = new string[num];
				}
				int num6 = 0;
				object[] itemArray = row4.ItemArray;
				foreach (object obj4 in itemArray)
				{
					if (obj4 != row4["name"])
					{
						value3[num6 + num3] = obj4.ToString();
						num6++;
					}
				}
				if (dictionary.ContainsKey(row4["name"].ToString()))
				{
					dictionary[row4["name"].ToString()] = value3;
				}
				else
				{
					dictionary.Add(row4["name"].ToString(), value3);
				}
			}
			// Header: every status list column text, then the other three lists without their
			// first (name) column, each text followed by ';'.
			StringBuilder stringBuilder = new StringBuilder();
			foreach (ColumnHeader column in listView_HDGUARDData.Columns)
			{
				stringBuilder.Append(column.Text + ";");
			}
			bool flag = true;
			foreach (ColumnHeader column2 in listView_HardwareData.Columns)
			{
				if (!flag)
				{
					stringBuilder.Append(column2.Text + ";");
				}
				flag = false;
			}
			flag = true;
			foreach (ColumnHeader column3 in listView_OSData.Columns)
			{
				if (!flag)
				{
					stringBuilder.Append(column3.Text + ";");
				}
				flag = false;
			}
			flag = true;
			foreach (ColumnHeader column4 in listView_SystemData.Columns)
			{
				if (!flag)
				{
					stringBuilder.Append(column4.Text + ";");
				}
				flag = false;
			}
			stringBuilder.AppendLine();
			// Each line is the name followed by every slot, each with a trailing ';'. Null or
			// blank slots become empty fields, and values are written without quoting.
			foreach (KeyValuePair<string, string[]> item in dictionary)
			{
				stringBuilder.Append(item.Key + ";");
				string[] value4 = item.Value;
				foreach (string text in value4)
				{
					if (text == null || text.Trim() == string.Empty)
					{
						stringBuilder.Append(";");
					}
					else
					{
						stringBuilder.Append(text + ";");
					}
				}
				stringBuilder.AppendLine();
			}
			try
			{
				// StreamWriter creates or overwrites the file. Any exception while writing is
				// shown with its message, and the method returns false.
				StreamWriter streamWriter = new StreamWriter(inFileName);
				streamWriter.WriteLine(stringBuilder.ToString());
				streamWriter.Close();
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorExportStatisticsText").Replace("\\n", Environment.NewLine) + Environment.NewLine + Environment.NewLine + ex.Message, HDMasterMainForm.TranslatedResources.GetString("ErrorExportStatisticsCaption"), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			return result;
		}

		/// <summary>
		/// Disposes the designer container when one is present, then lets the base class dispose
		/// the form and its child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It builds four tabs, each holding a Details list view and a flow panel
		/// of three titled chart panels, plus the filter and export panels; texts, sizes and
		/// positions come from resources through ApplyResources. Each AddRange column order, e.g.
		/// hardware 1–6, 8, 22, 9, 23, 24, 7, must match its table's column order. All four lists'
		/// SelectedIndexChanged events go to listView_HDGUARDData_SelectedIndexChanged, and the
		/// text box's TextChanged goes to the combo handler.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Statistics));
			tabControl_Statistics = new TabControl();
			tabPage_HDGUARD = new TabPage();
			listView_HDGUARDData = new ListView();
			NameColumn = new ColumnHeader();
			StateColumn = new ColumnHeader();
			SignatureColumn = new ColumnHeader();
			IPColumn = new ColumnHeader();
			MacColumn = new ColumnHeader();
			VersionColumn = new ColumnHeader();
			flowLayoutPanel_HDGUARDData = new FlowLayoutPanel();
			panel_PieChart_HDGUARDactive = new Panel();
			label_PieChart_HDGUARDactive = new Label();
			panel_PieChart_Signature = new Panel();
			label_PieChart_Signature = new Label();
			panel_PieChart_Versions = new Panel();
			label_PieChart_Versions = new Label();
			tabPage_Hardware = new TabPage();
			listView_HardwareData = new ListView();
			columnHeader1 = new ColumnHeader();
			columnHeader2 = new ColumnHeader();
			columnHeader3 = new ColumnHeader();
			columnHeader4 = new ColumnHeader();
			columnHeader5 = new ColumnHeader();
			columnHeader6 = new ColumnHeader();
			columnHeader8 = new ColumnHeader();
			columnHeader22 = new ColumnHeader();
			columnHeader9 = new ColumnHeader();
			columnHeader23 = new ColumnHeader();
			columnHeader24 = new ColumnHeader();
			columnHeader7 = new ColumnHeader();
			flowLayoutPanel_Hardware = new FlowLayoutPanel();
			panel_PieChart_CPUVendor = new Panel();
			label_PieChart_CPUVendor = new Label();
			panel_PieChart_CPUCores = new Panel();
			label_PieChart_CPUCores = new Label();
			panel_PieChart_RAM = new Panel();
			label_PieChart_RAM = new Label();
			tabPage_OS = new TabPage();
			listView_OSData = new ListView();
			columnHeader10 = new ColumnHeader();
			columnHeader11 = new ColumnHeader();
			columnHeader12 = new ColumnHeader();
			columnHeader13 = new ColumnHeader();
			columnHeader14 = new ColumnHeader();
			columnHeader15 = new ColumnHeader();
			flowLayoutPanel_OS = new FlowLayoutPanel();
			panel_PieChart_OS = new Panel();
			label_PieChart_OS = new Label();
			panel_PieChart_OSVersion = new Panel();
			Label_PieChart_OSVersion = new Label();
			panel_PieChart_OSBuildNr = new Panel();
			label_PieChart_OSBuildNr = new Label();
			tabPage_System = new TabPage();
			listView_SystemData = new ListView();
			columnHeader16 = new ColumnHeader();
			columnHeader17 = new ColumnHeader();
			columnHeader18 = new ColumnHeader();
			columnHeader19 = new ColumnHeader();
			columnHeader20 = new ColumnHeader();
			columnHeader21 = new ColumnHeader();
			columnHeader25 = new ColumnHeader();
			columnHeader26 = new ColumnHeader();
			columnHeader27 = new ColumnHeader();
			columnHeader28 = new ColumnHeader();
			columnHeader29 = new ColumnHeader();
			columnHeader30 = new ColumnHeader();
			flowLayoutPanel_System = new FlowLayoutPanel();
			panel_PieChart_Domain = new Panel();
			label_PieChart_Domain = new Label();
			panel_PieChart_DHCPactive = new Panel();
			label_PieChart_DHCPactive = new Label();
			panel_PieChart_DefaultGateway = new Panel();
			label_PieChart_DefaultGateway = new Label();
			panel_Filter = new Panel();
			textBox_Filter = new TextBox();
			comboBox_Filter = new ComboBox();
			label_Filter = new Label();
			panel_Export = new Panel();
			button_Export = new Button();
			saveFileDialog_Export = new SaveFileDialog();
			tabControl_Statistics.SuspendLayout();
			tabPage_HDGUARD.SuspendLayout();
			flowLayoutPanel_HDGUARDData.SuspendLayout();
			panel_PieChart_HDGUARDactive.SuspendLayout();
			panel_PieChart_Signature.SuspendLayout();
			panel_PieChart_Versions.SuspendLayout();
			tabPage_Hardware.SuspendLayout();
			flowLayoutPanel_Hardware.SuspendLayout();
			panel_PieChart_CPUVendor.SuspendLayout();
			panel_PieChart_CPUCores.SuspendLayout();
			panel_PieChart_RAM.SuspendLayout();
			tabPage_OS.SuspendLayout();
			flowLayoutPanel_OS.SuspendLayout();
			panel_PieChart_OS.SuspendLayout();
			panel_PieChart_OSVersion.SuspendLayout();
			panel_PieChart_OSBuildNr.SuspendLayout();
			tabPage_System.SuspendLayout();
			flowLayoutPanel_System.SuspendLayout();
			panel_PieChart_Domain.SuspendLayout();
			panel_PieChart_DHCPactive.SuspendLayout();
			panel_PieChart_DefaultGateway.SuspendLayout();
			panel_Filter.SuspendLayout();
			panel_Export.SuspendLayout();
			SuspendLayout();
			tabControl_Statistics.Controls.Add(tabPage_HDGUARD);
			tabControl_Statistics.Controls.Add(tabPage_Hardware);
			tabControl_Statistics.Controls.Add(tabPage_OS);
			tabControl_Statistics.Controls.Add(tabPage_System);
			resources.ApplyResources(tabControl_Statistics, "tabControl_Statistics");
			tabControl_Statistics.Name = "tabControl_Statistics";
			tabControl_Statistics.SelectedIndex = 0;
			tabControl_Statistics.SelectedIndexChanged += new EventHandler(tabControl_Statistics_SelectedIndexChanged);
			tabPage_HDGUARD.Controls.Add(listView_HDGUARDData);
			tabPage_HDGUARD.Controls.Add(flowLayoutPanel_HDGUARDData);
			resources.ApplyResources(tabPage_HDGUARD, "tabPage_HDGUARD");
			tabPage_HDGUARD.Name = "tabPage_HDGUARD";
			tabPage_HDGUARD.UseVisualStyleBackColor = true;
			resources.ApplyResources(listView_HDGUARDData, "listView_HDGUARDData");
			listView_HDGUARDData.AllowDrop = true;
			listView_HDGUARDData.AutoArrange = false;
			listView_HDGUARDData.Columns.AddRange(new ColumnHeader[] { NameColumn, StateColumn, SignatureColumn, IPColumn, MacColumn, VersionColumn });
			listView_HDGUARDData.HideSelection = false;
			listView_HDGUARDData.Name = "listView_HDGUARDData";
			listView_HDGUARDData.ShowItemToolTips = true;
			listView_HDGUARDData.Sorting = SortOrder.Ascending;
			listView_HDGUARDData.TileSize = new Size(150, 90);
			listView_HDGUARDData.UseCompatibleStateImageBehavior = false;
			listView_HDGUARDData.View = View.Details;
			listView_HDGUARDData.ColumnClick += new ColumnClickEventHandler(listView_HDGUARDData_ColumnClick);
			listView_HDGUARDData.SelectedIndexChanged += new EventHandler(listView_HDGUARDData_SelectedIndexChanged);
			resources.ApplyResources(NameColumn, "NameColumn");
			resources.ApplyResources(StateColumn, "StateColumn");
			resources.ApplyResources(SignatureColumn, "SignatureColumn");
			resources.ApplyResources(IPColumn, "IPColumn");
			resources.ApplyResources(MacColumn, "MacColumn");
			resources.ApplyResources(VersionColumn, "VersionColumn");
			flowLayoutPanel_HDGUARDData.Controls.Add(panel_PieChart_HDGUARDactive);
			flowLayoutPanel_HDGUARDData.Controls.Add(panel_PieChart_Signature);
			flowLayoutPanel_HDGUARDData.Controls.Add(panel_PieChart_Versions);
			resources.ApplyResources(flowLayoutPanel_HDGUARDData, "flowLayoutPanel_HDGUARDData");
			flowLayoutPanel_HDGUARDData.Name = "flowLayoutPanel_HDGUARDData";
			panel_PieChart_HDGUARDactive.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_HDGUARDactive.Controls.Add(label_PieChart_HDGUARDactive);
			resources.ApplyResources(panel_PieChart_HDGUARDactive, "panel_PieChart_HDGUARDactive");
			panel_PieChart_HDGUARDactive.Name = "panel_PieChart_HDGUARDactive";
			resources.ApplyResources(label_PieChart_HDGUARDactive, "label_PieChart_HDGUARDactive");
			label_PieChart_HDGUARDactive.Name = "label_PieChart_HDGUARDactive";
			panel_PieChart_Signature.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_Signature.Controls.Add(label_PieChart_Signature);
			resources.ApplyResources(panel_PieChart_Signature, "panel_PieChart_Signature");
			panel_PieChart_Signature.Name = "panel_PieChart_Signature";
			resources.ApplyResources(label_PieChart_Signature, "label_PieChart_Signature");
			label_PieChart_Signature.Name = "label_PieChart_Signature";
			panel_PieChart_Versions.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_Versions.Controls.Add(label_PieChart_Versions);
			resources.ApplyResources(panel_PieChart_Versions, "panel_PieChart_Versions");
			panel_PieChart_Versions.Name = "panel_PieChart_Versions";
			resources.ApplyResources(label_PieChart_Versions, "label_PieChart_Versions");
			label_PieChart_Versions.Name = "label_PieChart_Versions";
			tabPage_Hardware.Controls.Add(listView_HardwareData);
			tabPage_Hardware.Controls.Add(flowLayoutPanel_Hardware);
			resources.ApplyResources(tabPage_Hardware, "tabPage_Hardware");
			tabPage_Hardware.Name = "tabPage_Hardware";
			tabPage_Hardware.UseVisualStyleBackColor = true;
			resources.ApplyResources(listView_HardwareData, "listView_HardwareData");
			listView_HardwareData.AllowDrop = true;
			listView_HardwareData.AutoArrange = false;
			listView_HardwareData.Columns.AddRange(new ColumnHeader[] { columnHeader1, columnHeader2, columnHeader3, columnHeader4, columnHeader5, columnHeader6, columnHeader8, columnHeader22, columnHeader9, columnHeader23, columnHeader24, columnHeader7 });
			listView_HardwareData.HideSelection = false;
			listView_HardwareData.Name = "listView_HardwareData";
			listView_HardwareData.ShowItemToolTips = true;
			listView_HardwareData.Sorting = SortOrder.Ascending;
			listView_HardwareData.TileSize = new Size(150, 90);
			listView_HardwareData.UseCompatibleStateImageBehavior = false;
			listView_HardwareData.View = View.Details;
			listView_HardwareData.ColumnClick += new ColumnClickEventHandler(listView_HardwareData_ColumnClick);
			listView_HardwareData.SelectedIndexChanged += new EventHandler(listView_HDGUARDData_SelectedIndexChanged);
			resources.ApplyResources(columnHeader1, "columnHeader1");
			resources.ApplyResources(columnHeader2, "columnHeader2");
			resources.ApplyResources(columnHeader3, "columnHeader3");
			resources.ApplyResources(columnHeader4, "columnHeader4");
			resources.ApplyResources(columnHeader5, "columnHeader5");
			resources.ApplyResources(columnHeader6, "columnHeader6");
			resources.ApplyResources(columnHeader8, "columnHeader8");
			resources.ApplyResources(columnHeader22, "columnHeader22");
			resources.ApplyResources(columnHeader9, "columnHeader9");
			resources.ApplyResources(columnHeader23, "columnHeader23");
			resources.ApplyResources(columnHeader24, "columnHeader24");
			resources.ApplyResources(columnHeader7, "columnHeader7");
			flowLayoutPanel_Hardware.Controls.Add(panel_PieChart_CPUVendor);
			flowLayoutPanel_Hardware.Controls.Add(panel_PieChart_CPUCores);
			flowLayoutPanel_Hardware.Controls.Add(panel_PieChart_RAM);
			resources.ApplyResources(flowLayoutPanel_Hardware, "flowLayoutPanel_Hardware");
			flowLayoutPanel_Hardware.Name = "flowLayoutPanel_Hardware";
			panel_PieChart_CPUVendor.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_CPUVendor.Controls.Add(label_PieChart_CPUVendor);
			resources.ApplyResources(panel_PieChart_CPUVendor, "panel_PieChart_CPUVendor");
			panel_PieChart_CPUVendor.Name = "panel_PieChart_CPUVendor";
			resources.ApplyResources(label_PieChart_CPUVendor, "label_PieChart_CPUVendor");
			label_PieChart_CPUVendor.Name = "label_PieChart_CPUVendor";
			panel_PieChart_CPUCores.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_CPUCores.Controls.Add(label_PieChart_CPUCores);
			resources.ApplyResources(panel_PieChart_CPUCores, "panel_PieChart_CPUCores");
			panel_PieChart_CPUCores.Name = "panel_PieChart_CPUCores";
			resources.ApplyResources(label_PieChart_CPUCores, "label_PieChart_CPUCores");
			label_PieChart_CPUCores.Name = "label_PieChart_CPUCores";
			panel_PieChart_RAM.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_RAM.Controls.Add(label_PieChart_RAM);
			resources.ApplyResources(panel_PieChart_RAM, "panel_PieChart_RAM");
			panel_PieChart_RAM.Name = "panel_PieChart_RAM";
			resources.ApplyResources(label_PieChart_RAM, "label_PieChart_RAM");
			label_PieChart_RAM.Name = "label_PieChart_RAM";
			tabPage_OS.Controls.Add(listView_OSData);
			tabPage_OS.Controls.Add(flowLayoutPanel_OS);
			resources.ApplyResources(tabPage_OS, "tabPage_OS");
			tabPage_OS.Name = "tabPage_OS";
			tabPage_OS.UseVisualStyleBackColor = true;
			resources.ApplyResources(listView_OSData, "listView_OSData");
			listView_OSData.AllowDrop = true;
			listView_OSData.AutoArrange = false;
			listView_OSData.Columns.AddRange(new ColumnHeader[] { columnHeader10, columnHeader11, columnHeader12, columnHeader13, columnHeader14, columnHeader15 });
			listView_OSData.HideSelection = false;
			listView_OSData.Name = "listView_OSData";
			listView_OSData.ShowItemToolTips = true;
			listView_OSData.Sorting = SortOrder.Ascending;
			listView_OSData.TileSize = new Size(150, 90);
			listView_OSData.UseCompatibleStateImageBehavior = false;
			listView_OSData.View = View.Details;
			listView_OSData.ColumnClick += new ColumnClickEventHandler(listView_OSData_ColumnClick);
			listView_OSData.SelectedIndexChanged += new EventHandler(listView_HDGUARDData_SelectedIndexChanged);
			resources.ApplyResources(columnHeader10, "columnHeader10");
			resources.ApplyResources(columnHeader11, "columnHeader11");
			resources.ApplyResources(columnHeader12, "columnHeader12");
			resources.ApplyResources(columnHeader13, "columnHeader13");
			resources.ApplyResources(columnHeader14, "columnHeader14");
			resources.ApplyResources(columnHeader15, "columnHeader15");
			flowLayoutPanel_OS.Controls.Add(panel_PieChart_OS);
			flowLayoutPanel_OS.Controls.Add(panel_PieChart_OSVersion);
			flowLayoutPanel_OS.Controls.Add(panel_PieChart_OSBuildNr);
			resources.ApplyResources(flowLayoutPanel_OS, "flowLayoutPanel_OS");
			flowLayoutPanel_OS.Name = "flowLayoutPanel_OS";
			panel_PieChart_OS.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_OS.Controls.Add(label_PieChart_OS);
			resources.ApplyResources(panel_PieChart_OS, "panel_PieChart_OS");
			panel_PieChart_OS.Name = "panel_PieChart_OS";
			resources.ApplyResources(label_PieChart_OS, "label_PieChart_OS");
			label_PieChart_OS.Name = "label_PieChart_OS";
			panel_PieChart_OSVersion.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_OSVersion.Controls.Add(Label_PieChart_OSVersion);
			resources.ApplyResources(panel_PieChart_OSVersion, "panel_PieChart_OSVersion");
			panel_PieChart_OSVersion.Name = "panel_PieChart_OSVersion";
			resources.ApplyResources(Label_PieChart_OSVersion, "Label_PieChart_OSVersion");
			Label_PieChart_OSVersion.Name = "Label_PieChart_OSVersion";
			panel_PieChart_OSBuildNr.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_OSBuildNr.Controls.Add(label_PieChart_OSBuildNr);
			resources.ApplyResources(panel_PieChart_OSBuildNr, "panel_PieChart_OSBuildNr");
			panel_PieChart_OSBuildNr.Name = "panel_PieChart_OSBuildNr";
			resources.ApplyResources(label_PieChart_OSBuildNr, "label_PieChart_OSBuildNr");
			label_PieChart_OSBuildNr.Name = "label_PieChart_OSBuildNr";
			tabPage_System.Controls.Add(listView_SystemData);
			tabPage_System.Controls.Add(flowLayoutPanel_System);
			resources.ApplyResources(tabPage_System, "tabPage_System");
			tabPage_System.Name = "tabPage_System";
			tabPage_System.UseVisualStyleBackColor = true;
			resources.ApplyResources(listView_SystemData, "listView_SystemData");
			listView_SystemData.AllowDrop = true;
			listView_SystemData.AutoArrange = false;
			listView_SystemData.Columns.AddRange(new ColumnHeader[] { columnHeader16, columnHeader17, columnHeader18, columnHeader19, columnHeader20, columnHeader21, columnHeader25, columnHeader26, columnHeader27, columnHeader28, columnHeader29, columnHeader30 });
			listView_SystemData.HideSelection = false;
			listView_SystemData.Name = "listView_SystemData";
			listView_SystemData.ShowItemToolTips = true;
			listView_SystemData.Sorting = SortOrder.Ascending;
			listView_SystemData.TileSize = new Size(150, 90);
			listView_SystemData.UseCompatibleStateImageBehavior = false;
			listView_SystemData.View = View.Details;
			listView_SystemData.ColumnClick += new ColumnClickEventHandler(listView_SystemData_ColumnClick);
			listView_SystemData.SelectedIndexChanged += new EventHandler(listView_HDGUARDData_SelectedIndexChanged);
			resources.ApplyResources(columnHeader16, "columnHeader16");
			resources.ApplyResources(columnHeader17, "columnHeader17");
			resources.ApplyResources(columnHeader18, "columnHeader18");
			resources.ApplyResources(columnHeader19, "columnHeader19");
			resources.ApplyResources(columnHeader20, "columnHeader20");
			resources.ApplyResources(columnHeader21, "columnHeader21");
			resources.ApplyResources(columnHeader25, "columnHeader25");
			resources.ApplyResources(columnHeader26, "columnHeader26");
			resources.ApplyResources(columnHeader27, "columnHeader27");
			resources.ApplyResources(columnHeader28, "columnHeader28");
			resources.ApplyResources(columnHeader29, "columnHeader29");
			resources.ApplyResources(columnHeader30, "columnHeader30");
			flowLayoutPanel_System.Controls.Add(panel_PieChart_Domain);
			flowLayoutPanel_System.Controls.Add(panel_PieChart_DHCPactive);
			flowLayoutPanel_System.Controls.Add(panel_PieChart_DefaultGateway);
			resources.ApplyResources(flowLayoutPanel_System, "flowLayoutPanel_System");
			flowLayoutPanel_System.Name = "flowLayoutPanel_System";
			panel_PieChart_Domain.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_Domain.Controls.Add(label_PieChart_Domain);
			resources.ApplyResources(panel_PieChart_Domain, "panel_PieChart_Domain");
			panel_PieChart_Domain.Name = "panel_PieChart_Domain";
			resources.ApplyResources(label_PieChart_Domain, "label_PieChart_Domain");
			label_PieChart_Domain.Name = "label_PieChart_Domain";
			panel_PieChart_DHCPactive.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_DHCPactive.Controls.Add(label_PieChart_DHCPactive);
			resources.ApplyResources(panel_PieChart_DHCPactive, "panel_PieChart_DHCPactive");
			panel_PieChart_DHCPactive.Name = "panel_PieChart_DHCPactive";
			resources.ApplyResources(label_PieChart_DHCPactive, "label_PieChart_DHCPactive");
			label_PieChart_DHCPactive.Name = "label_PieChart_DHCPactive";
			panel_PieChart_DefaultGateway.BorderStyle = BorderStyle.FixedSingle;
			panel_PieChart_DefaultGateway.Controls.Add(label_PieChart_DefaultGateway);
			resources.ApplyResources(panel_PieChart_DefaultGateway, "panel_PieChart_DefaultGateway");
			panel_PieChart_DefaultGateway.Name = "panel_PieChart_DefaultGateway";
			resources.ApplyResources(label_PieChart_DefaultGateway, "label_PieChart_DefaultGateway");
			label_PieChart_DefaultGateway.Name = "label_PieChart_DefaultGateway";
			resources.ApplyResources(panel_Filter, "panel_Filter");
			panel_Filter.BorderStyle = BorderStyle.FixedSingle;
			panel_Filter.Controls.Add(textBox_Filter);
			panel_Filter.Controls.Add(comboBox_Filter);
			panel_Filter.Controls.Add(label_Filter);
			panel_Filter.Name = "panel_Filter";
			resources.ApplyResources(textBox_Filter, "textBox_Filter");
			textBox_Filter.Name = "textBox_Filter";
			textBox_Filter.TextChanged += new EventHandler(comboBox_Filter_SelectedIndexChanged);
			comboBox_Filter.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox_Filter.FormattingEnabled = true;
			resources.ApplyResources(comboBox_Filter, "comboBox_Filter");
			comboBox_Filter.Name = "comboBox_Filter";
			comboBox_Filter.SelectedIndexChanged += new EventHandler(comboBox_Filter_SelectedIndexChanged);
			resources.ApplyResources(label_Filter, "label_Filter");
			label_Filter.Name = "label_Filter";
			resources.ApplyResources(panel_Export, "panel_Export");
			panel_Export.Controls.Add(button_Export);
			panel_Export.Name = "panel_Export";
			button_Export.Image = Resource_NewIcons._20x20_StatisticsExport;
			resources.ApplyResources(button_Export, "button_Export");
			button_Export.Name = "button_Export";
			button_Export.UseVisualStyleBackColor = true;
			button_Export.Click += new EventHandler(button_Export_Click);
			saveFileDialog_Export.DefaultExt = "csv";
			saveFileDialog_Export.FileName = "HDGUARD.master Client Export.csv";
			resources.ApplyResources(saveFileDialog_Export, "saveFileDialog_Export");
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(panel_Export);
			Controls.Add(panel_Filter);
			Controls.Add(tabControl_Statistics);
			Name = "Form_Statistics";
			FormClosing += new FormClosingEventHandler(Form_Statistics_FormClosing);
			Shown += new EventHandler(Form_Statistics_Shown);
			tabControl_Statistics.ResumeLayout(false);
			tabPage_HDGUARD.ResumeLayout(false);
			flowLayoutPanel_HDGUARDData.ResumeLayout(false);
			panel_PieChart_HDGUARDactive.ResumeLayout(false);
			panel_PieChart_HDGUARDactive.PerformLayout();
			panel_PieChart_Signature.ResumeLayout(false);
			panel_PieChart_Signature.PerformLayout();
			panel_PieChart_Versions.ResumeLayout(false);
			panel_PieChart_Versions.PerformLayout();
			tabPage_Hardware.ResumeLayout(false);
			flowLayoutPanel_Hardware.ResumeLayout(false);
			panel_PieChart_CPUVendor.ResumeLayout(false);
			panel_PieChart_CPUVendor.PerformLayout();
			panel_PieChart_CPUCores.ResumeLayout(false);
			panel_PieChart_CPUCores.PerformLayout();
			panel_PieChart_RAM.ResumeLayout(false);
			panel_PieChart_RAM.PerformLayout();
			tabPage_OS.ResumeLayout(false);
			flowLayoutPanel_OS.ResumeLayout(false);
			panel_PieChart_OS.ResumeLayout(false);
			panel_PieChart_OS.PerformLayout();
			panel_PieChart_OSVersion.ResumeLayout(false);
			panel_PieChart_OSVersion.PerformLayout();
			panel_PieChart_OSBuildNr.ResumeLayout(false);
			panel_PieChart_OSBuildNr.PerformLayout();
			tabPage_System.ResumeLayout(false);
			flowLayoutPanel_System.ResumeLayout(false);
			panel_PieChart_Domain.ResumeLayout(false);
			panel_PieChart_Domain.PerformLayout();
			panel_PieChart_DHCPactive.ResumeLayout(false);
			panel_PieChart_DHCPactive.PerformLayout();
			panel_PieChart_DefaultGateway.ResumeLayout(false);
			panel_PieChart_DefaultGateway.PerformLayout();
			panel_Filter.ResumeLayout(false);
			panel_Filter.PerformLayout();
			panel_Export.ResumeLayout(false);
			ResumeLayout(false);
		}
	}
}
