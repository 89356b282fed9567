/*
 * Shows the properties of one volume, or of several selected volumes at once, in a borderless
 * dialog and lets the user change per-volume flags such as protected, swap, partition, read-only
 * and no-access. The data comes either from BindingSource_exDiskStrk.Current holding a single
 * ExDiskStrk, or, when Current is not an ExDiskStrk, from the PanelDiskStrk selection. The Shown
 * handler fills labels and checkboxes, merges differing values into a "DifferentValues" text or an
 * Indeterminate check state, and then calls ValidateCheckBoxState to decide which boxes may be
 * enabled. Checking swap, or protected when the client flag is set, opens SwapSizeForm and stores
 * its result in that checkbox's Tag. ModifyingAllowed, PanelDiskStrk and ClientCompleteHDDLayout
 * must be set before the form is shown, because Shown and the handlers read them.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using HDMShare;
using HDMaster.Properties;

namespace HDMaster
{
	public class ExtendedPartitionWindow : Form
	{
		/// <summary>
		/// Value of ExDiskStrk.Mode that marks a volume as no-access, but only when _hashdg9clients
		/// is set.
		/// </summary>
		private const int HdgVolModeSwap = 5;
		/// <summary>
		/// Minimum free space, 500 MiB (524,288,000 bytes), that a volume on the same disk needs to
		/// be offered as a swap target.
		/// </summary>
		private const long SmallestSwapVolumeSize = 500L * 1024 * 1024;

		/// <summary>
		/// Supplies the language suffix for the help paths and is passed on to SwapSizeForm.
		/// </summary>
		private readonly Options _mainoptions;
		/// <summary>
		/// Gates ValidateCheckBoxState: when false, no checkbox is enabled by it.
		/// </summary>
		private bool _modifyingallowed;
		/// <summary>
		/// Picks between two checkbox sets and two swap-dialog modes. When true, no-access is shown
		/// and swap and partition are hidden. Checking Protected also opens the swap dialog.
		/// </summary>
		private readonly bool _hashdg9clients;
		/// <summary>
		/// Multi-selection source, keyed by a string. It is read only when the binding source has
		/// no ExDiskStrk as Current.
		/// </summary>
		private Dictionary<string, ExDiskStrk> _paneldiskstrk;
		/// <summary>
		/// Full volume list of the client. It is scanned for swap targets on the chosen disk in the
		/// flag-set mode.
		/// </summary>
		private List<ExDiskStrk> _clientcompletehddlayout;
		private System.ComponentModel.IContainer components;
		private Label label_DriveName;
		private Label label_DriveLetter;
		private Label label_FileSystem;
		private Label label_Disk;
		private Label label_Partition;
		private Label label_Size;
		private Label label_Free;
		private Label label_DriveLetterValue;
		private Label label_FileSystemValue;
		private Label label_DiskValue;
		private Label label_PartitionValue;
		private Label label_SizeValue;
		private Label label_FreeValue;
		private Button button_Apply;
		private Button button_Cancel;
	    /// <summary>
	    /// These boxes are data-bound to ExDiskStrk properties and are internal, so code in the
	    /// same assembly can read them, including their Tag.
	    /// </summary>
	    internal CheckBox checkBox_Protected;
	    internal CheckBox checkBox_SWAP;
	    internal BindingSource BindingSource_exDiskStrk;
	    internal CheckBox checkBox_Partition;
	    internal CheckBox checkBox_ReadOnly;
	    private FlowLayoutPanel flowLayoutPanel1;
	    internal CheckBox checkBox_NoAccess;

	    public bool ModifyingAllowed
		{
			get { return _modifyingallowed; }
			set { _modifyingallowed = value; }
		}

		public Dictionary<string, ExDiskStrk> PanelDiskStrk
		{
			get { return _paneldiskstrk; }
			set { _paneldiskstrk = value; }
		}

		public List<ExDiskStrk> ClientCompleteHDDLayout
		{
			get { return _clientcompletehddlayout; }
			set { _clientcompletehddlayout = value; }
		}
	    
		/// <summary>
		/// The options and client flag are stored before InitializeComponent. The flag is first
		/// read later, in Shown and the handlers.
		/// </summary>
		public ExtendedPartitionWindow(Options inOptions, bool inHasHDG9Clients)
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			_mainoptions = inOptions;
			_hashdg9clients = inHasHDG9Clients;
			InitializeComponent();
		}

		/// <summary>
		/// Click is raised by user interaction and not when code sets Checked, so only user edits
		/// enable Apply here.
		/// </summary>
		private void checkBox1_Click(object sender, EventArgs e)
		{
			this.button_Apply.Enabled = true;
		}

		/// <summary>
		/// Wired to CheckedChanged of protected, partition, read-only and no-access, so every state
		/// change re-runs the enable rules.
		/// </summary>
		private void checkBox1_CheckedChanged(object sender, EventArgs e)
		{
			ValidateCheckBoxState();
		}

		/// <summary>
		/// Reduces each flag over the current volume or the whole selection to Checked, Unchecked
		/// or Indeterminate, where Indeterminate means mixed or unknown. It then enables boxes
		/// whose rules hold. Each Truncated flag stops further checks for a property once it is
		/// mixed. The method only ever sets Enabled to true; the disabled starting state comes from
		/// designer resources and the Shown handler.
		/// </summary>
		private void ValidateCheckBoxState()
		{
			CheckState protectedState = CheckState.Indeterminate;
			CheckState hdguardPartitionState = CheckState.Indeterminate;
			CheckState readOnlyState = CheckState.Indeterminate;
			CheckState bootPartitionState = CheckState.Indeterminate;
			CheckState virtualHiddenState = CheckState.Indeterminate;
			CheckState mountedState = CheckState.Indeterminate;
			CheckState noAccessState = CheckState.Indeterminate;
			// -1 stands for "no common partition type", both before the first volume and after a
			// mismatch.
			int exDiskStrkType = -1;
			bool mountedTruncated = false;
			bool readOnlyTruncated = false;
			bool bootPartitionTruncated = false;
			bool hdguardPartitionTruncated = false;
			bool exDiskStrkTypeTruncated = false;
			bool virtualHiddenTruncated = false;
			bool protectedTruncated = false;
			bool noAccessTruncated = false;
			bool selectedStrkContainsCDrive = false;

			// Single-volume path: every state is taken directly from the one ExDiskStrk, so
			// nothing can be Indeterminate here.
			if ((this.BindingSource_exDiskStrk.Current != null) &&
			    (this.BindingSource_exDiskStrk.Current.GetType() == typeof(ExDiskStrk)))
			{
				if (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Mounted)
					mountedState = CheckState.Checked;
				else
					mountedState = CheckState.Unchecked;
				mountedTruncated = false;

				if (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).ReadOnly)
					readOnlyState = CheckState.Checked;
				else
					readOnlyState = CheckState.Unchecked;
				readOnlyTruncated = false;

				// Without the client flag, no-access is always Unchecked, whatever the Mode.
				if ((this._hashdg9clients) && (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Mode == HdgVolModeSwap))
					noAccessState = CheckState.Checked;
				else
					noAccessState = CheckState.Unchecked;
				noAccessTruncated = false;

				if (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).HDGUARDPartition)
					hdguardPartitionState = CheckState.Checked;
				else
					hdguardPartitionState = CheckState.Unchecked;
				hdguardPartitionTruncated = false;

				if (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).BootPartition)
					bootPartitionState = CheckState.Checked;
				else
					bootPartitionState = CheckState.Unchecked;
				bootPartitionTruncated = false;

				exDiskStrkType = ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Parttype;
				exDiskStrkTypeTruncated = false;

				if (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).VirtualHidden != 0)
					virtualHiddenState = CheckState.Checked;
				else
					virtualHiddenState = CheckState.Unchecked;
				virtualHiddenTruncated = false;

				if (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Protected)
					protectedState = CheckState.Checked;
				else
					protectedState = CheckState.Unchecked;
				protectedTruncated = false;

				// Case-insensitive, so both 'c' and 'C' count as the system drive.
				if (
					(string.Compare(((ExDiskStrk)this.BindingSource_exDiskStrk.Current).DriveLetter.ToString(), "C", true)==0)
					)
					selectedStrkContainsCDrive = true;
			}
			else // validate strk panel collection var
			{
				// Each property follows the same pattern: the first volume sets the state, and a
				// later mismatch makes it Indeterminate for good. Example: Mounted true, true,
				// false gives Checked, then Checked, then Indeterminate. An empty selection leaves
				// every state Indeterminate and the type at -1, so no rule below can pass.
				foreach (ExDiskStrk curdiskstrk in this.PanelDiskStrk.Values)
				{
					if (!mountedTruncated)
					{
						if (mountedState == CheckState.Indeterminate)
						{
							if (curdiskstrk.Mounted)
								mountedState = CheckState.Checked;
							else
								mountedState = CheckState.Unchecked;
						}
						else if (
							(
								(mountedState == CheckState.Checked && curdiskstrk.Mounted) ||
								(mountedState == CheckState.Unchecked && !curdiskstrk.Mounted)
							)
							==
							false)
						{
							mountedState = CheckState.Indeterminate;
							mountedTruncated = true;
						}
					}

					if (!readOnlyTruncated)
					{
						if (readOnlyState == CheckState.Indeterminate)
						{
							if (curdiskstrk.ReadOnly)
								readOnlyState = CheckState.Checked;
							else
								readOnlyState = CheckState.Unchecked;
						}
						else if (
							(
								(readOnlyState == CheckState.Checked && curdiskstrk.ReadOnly) ||
								(readOnlyState == CheckState.Unchecked && !curdiskstrk.ReadOnly)
							)
							==
							false)
						{
							readOnlyState = CheckState.Indeterminate;
							readOnlyTruncated = true;
						}
					}

					// Without the client flag, the mismatch branch cannot fire, so the state stays
					// at the first value, which is Unchecked.
					if (!noAccessTruncated)
					{
						if (noAccessState == CheckState.Indeterminate)
						{
							if ((this._hashdg9clients) && (curdiskstrk.Mode == HdgVolModeSwap))
								noAccessState = CheckState.Checked;
							else
								noAccessState = CheckState.Unchecked;
						}
						else if (
							(this._hashdg9clients) &&
							(
								(
									(noAccessState == CheckState.Checked && curdiskstrk.Mode == HdgVolModeSwap) ||
									(noAccessState == CheckState.Unchecked && curdiskstrk.Mode != HdgVolModeSwap)
								)
								==
								false
							))
						{
							noAccessState = CheckState.Indeterminate;
							noAccessTruncated = true;
						}
					}

					if (!hdguardPartitionTruncated)
					{
						if (hdguardPartitionState == CheckState.Indeterminate)
						{
							if (curdiskstrk.HDGUARDPartition)
								hdguardPartitionState = CheckState.Checked;
							else
								hdguardPartitionState = CheckState.Unchecked;
						}
						else if (
							(
								(hdguardPartitionState == CheckState.Checked && curdiskstrk.HDGUARDPartition) ||
								(hdguardPartitionState == CheckState.Unchecked && !curdiskstrk.HDGUARDPartition)
							)
							==
							false)
						{
							hdguardPartitionState = CheckState.Indeterminate;
							hdguardPartitionTruncated = true;
						}
					}

					if (!bootPartitionTruncated)
					{
						if (bootPartitionState == CheckState.Indeterminate)
						{
							if (curdiskstrk.BootPartition)
								bootPartitionState = CheckState.Checked;
							else
								bootPartitionState = CheckState.Unchecked;
						}
						else if (
							(
								(bootPartitionState == CheckState.Checked && curdiskstrk.BootPartition) ||
								(bootPartitionState == CheckState.Unchecked && !curdiskstrk.BootPartition)
							)
							==
							false)
						{
							bootPartitionState = CheckState.Indeterminate;
							bootPartitionTruncated = true;
						}
					}

					// Example: types 7, 7 keep 7; types 7, 12 give -1 and stop comparing.
					if (!exDiskStrkTypeTruncated)
					{
						if (exDiskStrkType == -1)
							exDiskStrkType = curdiskstrk.Parttype;
						else if (exDiskStrkType != curdiskstrk.Parttype)
						{
							exDiskStrkType = -1;
							exDiskStrkTypeTruncated = true;
						}
					}

					if (!virtualHiddenTruncated)
					{
						if (virtualHiddenState == CheckState.Indeterminate)
						{
							if (curdiskstrk.VirtualHidden != 0)
								virtualHiddenState = CheckState.Checked;
							else
								virtualHiddenState = CheckState.Unchecked;
						}
						else if (
							(
								(virtualHiddenState == CheckState.Checked && curdiskstrk.VirtualHidden != 0) ||
								(virtualHiddenState == CheckState.Unchecked && curdiskstrk.VirtualHidden == 0)
							)
							==
							false)
						{
							virtualHiddenState = CheckState.Indeterminate;
							virtualHiddenTruncated = true;
						}
					}

					if (!protectedTruncated)
					{
						if (protectedState == CheckState.Indeterminate)
						{
							if (curdiskstrk.Protected)
								protectedState = CheckState.Checked;
							else
								protectedState = CheckState.Unchecked;
						}
						else if (
							(
								(protectedState == CheckState.Checked && curdiskstrk.Protected) ||
								(protectedState == CheckState.Unchecked && !curdiskstrk.Protected)
							)
							==
							false)
						{
							protectedState = CheckState.Indeterminate;
							protectedTruncated = true;
						}
					}

					// A single C drive anywhere in the selection blocks read-only.
					if (string.Compare(curdiskstrk.DriveLetter.ToString(), "C", true) == 0)
						selectedStrkContainsCDrive = true;

					// Stops scanning once the listed properties are all mixed and a C drive has
					// been found, because further volumes can change nothing the rules below read.
					if (
						mountedTruncated
						&&
						readOnlyTruncated
						&&
						hdguardPartitionTruncated
						&&
						bootPartitionTruncated
						&&
						exDiskStrkTypeTruncated
						&&
						virtualHiddenTruncated
						&&
						protectedTruncated
						&& selectedStrkContainsCDrive
						)
						break;
				}
			}

			if ((this.ModifyingAllowed))
			{
				// Protected can be offered only where no volume is a partition, read-only or
				// no-access volume.
				if (
					(hdguardPartitionState == CheckState.Unchecked)
					&&
					(readOnlyState == CheckState.Unchecked)
					&&
					(noAccessState == CheckState.Unchecked)
					)
					this.checkBox_Protected.Enabled = true;
				
				// Swap needs every volume mounted and none of them partition or read-only.
				if (
					(mountedState == CheckState.Checked)
					&&
					(hdguardPartitionState == CheckState.Unchecked)
					&&
					(readOnlyState == CheckState.Unchecked)
					)
					this.checkBox_SWAP.Enabled = true;

				// Partition is allowed for unmounted volumes or a common type of 0, and never when
				// a boot partition is involved.
				if (
					(mountedState == CheckState.Unchecked)
					||
					(exDiskStrkType == 0)
					)
				{
					if (
						(bootPartitionState == CheckState.Unchecked)
						)
						this.checkBox_Partition.Enabled = true;
				}

				// Read-only is refused for the C drive and for volumes that are partition,
				// virtually hidden, protected or no-access.
				if (
					(hdguardPartitionState == CheckState.Unchecked)
					&&
					(!selectedStrkContainsCDrive)
					&&
					(virtualHiddenState == CheckState.Unchecked)
					&&
					(protectedState == CheckState.Unchecked)
					&&
					(noAccessState == CheckState.Unchecked))
					this.checkBox_ReadOnly.Enabled = true;

				// No-access excludes protected and read-only, just as protected excludes no-access
				// above.
				if (
					(protectedState == CheckState.Unchecked)
					&&
					(readOnlyState == CheckState.Unchecked)
					)
					this.checkBox_NoAccess.Enabled = true;
			}

			// Visibility is set even when modifying is not allowed, so the visible set always
			// matches the client mode.
			this.checkBox_SWAP.Visible = !_hashdg9clients;
			this.checkBox_Partition.Visible = !_hashdg9clients;
			this.checkBox_NoAccess.Visible = _hashdg9clients;
		}

		/// <summary>
		/// Runs after the form appears and fills the display. Each label's or checkbox's Tag holds
		/// the first value seen, typed as string, ushort or long, or as a CheckState. Later volumes
		/// are compared against it, so a mismatch shows "DifferentValues" or Indeterminate.
		/// </summary>
		private void ExtendedPartitionWindow_Shown(object sender, EventArgs e)
		{
			// With a single volume, data binding already filled most labels. Only the Free label
			// and the drive name need handling here.
			if ((this.BindingSource_exDiskStrk.Current != null) && (this.BindingSource_exDiskStrk.Current.GetType() == typeof(ExDiskStrk)))
			{
				// A Free of -1 means the free space is not known, so the value label is hidden.
				this.label_FreeValue.Visible = !(((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Free == -1);

				var formattedDriveName = HDMasterMainForm.GetDriveNameFromDiskStrk(((ExDiskStrk)this.BindingSource_exDiskStrk.Current));

				// On the first show, Tag is null, so the formatted name is shown and cached. A
				// differing cached name produces "DifferentValues (X:)" instead.
				if (label_DriveName.Tag == null || label_DriveName.Tag.GetType() != typeof(string))
				{
					label_DriveName.Text = formattedDriveName;
					label_DriveName.Tag = label_DriveName.Text;
				}
				else if (((string)label_DriveName.Tag) != formattedDriveName)
					if (label_DriveName.Text !=
					    HDMasterMainForm.TranslatedResources.GetString("DifferentValues") + " (" +
					    ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).DriveLetter.ToString() + ":)")
						label_DriveName.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues") + " (" +
						                       ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).DriveLetter.ToString() +
						                       ":)";
			}
			else
			{
				// Merges the selection into the controls; the order follows the dictionary's
				// enumeration.
				foreach (ExDiskStrk curdiskstrk in this.PanelDiskStrk.Values)
				{
					// A null Tag marks the first volume, whose value is copied directly. A later
					// mismatch switches the box to Indeterminate, and the CheckState stored in Tag
					// marks that a value has been seen.
					if (checkBox_Protected.Tag == null)
					{
						checkBox_Protected.Checked = curdiskstrk.Protected;
					}
					else if (
						(
							(this.checkBox_Protected.CheckState != CheckState.Indeterminate) &&
							(this.checkBox_Protected.Checked != curdiskstrk.Protected)
						)
						)
						checkBox_Protected.CheckState = CheckState.Indeterminate;
					// Tag now holds a CheckState, which checkBox2_CheckStateChanged may later
					// replace with swap data.
					checkBox_Protected.Tag = this.checkBox_Protected.CheckState;

					if (checkBox_SWAP.Tag == null)
					{
						checkBox_SWAP.Checked = curdiskstrk.SWAP;
					}
					else if (
						(
							(this.checkBox_SWAP.CheckState != CheckState.Indeterminate) &&
							(this.checkBox_SWAP.Checked != curdiskstrk.SWAP)
						)
						)
						checkBox_SWAP.CheckState = CheckState.Indeterminate;
					checkBox_SWAP.Tag = this.checkBox_SWAP.CheckState;

					if (checkBox_Partition.Tag == null)
					{
						checkBox_Partition.Checked = curdiskstrk.HDGUARDPartition;
					}
					else if (
						(
							(this.checkBox_Partition.CheckState != CheckState.Indeterminate) &&
							(this.checkBox_Partition.Checked != curdiskstrk.HDGUARDPartition)
						)
						)
						checkBox_Partition.CheckState = CheckState.Indeterminate;
					checkBox_Partition.Tag = this.checkBox_Partition.CheckState;

					if (checkBox_ReadOnly.Tag == null)
					{
						checkBox_ReadOnly.Checked = curdiskstrk.ReadOnly;
					}
					else if (
						(
							(this.checkBox_ReadOnly.CheckState != CheckState.Indeterminate) &&
							(this.checkBox_ReadOnly.Checked != curdiskstrk.ReadOnly)
						)
						)
						checkBox_ReadOnly.CheckState = CheckState.Indeterminate;
					checkBox_ReadOnly.Tag = this.checkBox_ReadOnly.CheckState;

					// Shows the letter of the last volume iterated; the comparison below is
					// case-sensitive, so only an uppercase C disables read-only.
					label_DriveLetterValue.Text = curdiskstrk.DriveLetter.ToString();
					// Wenn C-Laufwerk, dann darf nicht nur lesbar sein.
					if (string.Compare(curdiskstrk.DriveLetter.ToString(), "C") == 0)
						this.checkBox_ReadOnly.Enabled = false;

					var formattedDriveName = HDMasterMainForm.GetDriveNameFromDiskStrk(curdiskstrk);

					if (label_DriveName.Tag == null || label_DriveName.Tag.GetType() != typeof(string))
					{
						label_DriveName.Text = formattedDriveName;
						label_DriveName.Tag = label_DriveName.Text;
					}
					else if (((string)label_DriveName.Tag) != formattedDriveName)
						if (label_DriveName.Text !=
						    HDMasterMainForm.TranslatedResources.GetString("DifferentValues") + " (" +
						    curdiskstrk.DriveLetter.ToString() + ":)")
							label_DriveName.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues") + " (" +
							                       curdiskstrk.DriveLetter.ToString() + ":)";

					// Text and numeric labels share one rule: keep the first value and replace the
					// text once if a later volume differs.
					if (label_FileSystemValue.Tag == null || label_FileSystemValue.Tag.GetType() != typeof(string))
					{
						label_FileSystemValue.Text = curdiskstrk.FileSystem;
						label_FileSystemValue.Tag = label_FileSystemValue.Text;
					}
					else if (
						((string)label_FileSystemValue.Tag != curdiskstrk.FileSystem) &&
						(label_FileSystemValue.Text !=
						 HDMasterMainForm.TranslatedResources.GetString("DifferentValues"))
					)
						label_FileSystemValue.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues");

					// Disk and Part are compared through the boxed ushort in Tag, so the unboxing
					// cast must match that stored type.
					if (label_DiskValue.Tag == null || label_DiskValue.Tag.GetType() != typeof(ushort))
					{
						label_DiskValue.Text = curdiskstrk.Disk.ToString();
						label_DiskValue.Tag = curdiskstrk.Disk;
					}
					else if (
						((ushort)label_DiskValue.Tag != curdiskstrk.Disk) &&
						(label_DiskValue.Text !=
						 HDMasterMainForm.TranslatedResources.GetString("DifferentValues"))
					)
						label_DiskValue.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues");

					if (label_PartitionValue.Tag == null || label_PartitionValue.Tag.GetType() != typeof(ushort))
					{
						label_PartitionValue.Text = curdiskstrk.Part.ToString();
						label_PartitionValue.Tag = curdiskstrk.Part;
					}
					else if (
						((ushort)label_PartitionValue.Tag != curdiskstrk.Part) &&
						(label_PartitionValue.Text !=
						 HDMasterMainForm.TranslatedResources.GetString("DifferentValues"))
					)
						label_PartitionValue.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues");

					// The displayed text comes from strLength, but the comparison uses the numeric
					// Length.
					if (label_SizeValue.Tag == null || label_SizeValue.Tag.GetType() != typeof(long))
					{
						label_SizeValue.Text = curdiskstrk.strLength;
						label_SizeValue.Tag = curdiskstrk.Length;
					}
					else if (
						((long)label_SizeValue.Tag != curdiskstrk.Length) &&
						(label_SizeValue.Text !=
						 HDMasterMainForm.TranslatedResources.GetString("DifferentValues"))
					)
						label_SizeValue.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues");

					// Volumes with Free of -1 are left out of the comparison. Example: Free values
					// of 4 GiB, -1 and 4 GiB still show a single value. If the first volume's Free
					// is -1, Tag stays -1 and no comparison ever runs.
					if (label_FreeValue.Tag == null || label_FreeValue.Tag.GetType() != typeof(long))
					{
						label_FreeValue.Text = curdiskstrk.strFree;
						label_FreeValue.Tag = curdiskstrk.Free;
					}
					else if (
						((long)label_FreeValue.Tag != -1) && (curdiskstrk.Free != -1) &&
						((long)label_FreeValue.Tag != curdiskstrk.Free) &&
						(label_FreeValue.Text !=
						 HDMasterMainForm.TranslatedResources.GetString("DifferentValues"))
					)
						label_FreeValue.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues");
				}

				// A Free of -1 stored from the first volume hides the value, as in the
				// single-volume branch.
				if (
					(label_FreeValue.Tag != null) &&
					(label_FreeValue.Tag.GetType() == typeof(long))
					&&
					((long)label_FreeValue.Tag == -1)
					)
					label_FreeValue.Visible = false;
			}

			// The caption follows its value label, so both hide together.
			this.label_Free.Visible = this.label_FreeValue.Visible;
			ValidateCheckBoxState();

			// Rewires Protected so that checking it opens the swap dialog. These handlers are
			// added in Shown, after the initial states are set, so filling the controls does not
			// open the dialog.
			if (_hashdg9clients)
			{
				this.checkBox_Protected.CheckStateChanged -= new System.EventHandler(checkBox1_CheckedChanged);
				this.checkBox_Protected.CheckStateChanged += new System.EventHandler(checkBox2_CheckStateChanged);
			}
			// Swap has no designer CheckStateChanged handler; this is its only state-change
			// handler.
			this.checkBox_SWAP.CheckStateChanged += new System.EventHandler(checkBox2_CheckStateChanged);
		}

		/// <summary>
		/// Proposes half the free space, capped at 16 GiB. Example: 10 GiB free gives 5 GiB, and 40
		/// GiB free gives 20 GiB, capped to 16 GiB. A Free of -1 gives 0 through integer division.
		/// </summary>
		private long GetSwapSize(long inFree)
		{
			long autoswapsize = inFree / 2;

			if (autoswapsize > 16L * 1024 * 1024 * 1024)
				autoswapsize = 16L * 1024 * 1024 * 1024;

			return autoswapsize;
		}

		/// <summary>
		/// Acts only when swap or protected becomes checked: it checks free space, asks for swap
		/// parameters, and stores them in the sender's Tag. Unchecking only re-runs the enable
		/// rules.
		/// </summary>
		private void checkBox2_CheckStateChanged(object sender, EventArgs e)
		{
			if (
				(((CheckBox)sender).Equals(this.checkBox_SWAP)) || (((CheckBox)sender).Equals(this.checkBox_Protected))
			    )
				if (((CheckBox)sender).Checked)
				{
					CheckBox cb = (CheckBox)sender;
					{
						// For a selection, this takes the smallest known free space. A 0 counts as
						// "not set yet", so it is replaced by the next known value. Example: 8
						// GiB, -1 and 3 GiB give 3 GiB.
						long freespace = 0;
						if ((this.BindingSource_exDiskStrk.Current != null) &&
						    (this.BindingSource_exDiskStrk.Current.GetType() == typeof(ExDiskStrk)))
							freespace = ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Free;
						else
						{
							foreach (ExDiskStrk curdiskstrk in this.PanelDiskStrk.Values)
								if (curdiskstrk.Free != -1)
									if ((freespace == 0) || (freespace > curdiskstrk.Free))
										freespace = curdiskstrk.Free;
						}

						// Only swap enforces the 200 MiB minimum; protected always goes on to the
						// dialog.
						if (((CheckBox)sender).Equals(this.checkBox_SWAP) && (200*1024*1024 > freespace))
						{
							MessageBox.Show(HDMasterMainForm.TranslatedResources.GetString("ErrorNotEnoughFree").Replace("\\n", Environment.NewLine), "HDGUARD.master",
							                MessageBoxButtons.OK, MessageBoxIcon.Warning);
							// Unchecking re-enters this handler, which then only revalidates.
							cb.Checked = false;
						}
						else
						{
							SwapSizeForm form = new SwapSizeForm(this._mainoptions, _hashdg9clients);

							// Places the dialog just below the checkbox, converting the box's
							// bottom-left corner to screen coordinates.
							Point loc = new Point(0, ((CheckBox)sender).Height);
							loc = cb.PointToScreen(loc);
							form.Location = loc;

							// if one volume is activated, a free space must exist, otherwise the disk would not be visible.
							// but freespace could be too small.
							long strkpartsize = 0;
							long strkpartfree = 0;
							long autoswapsize = 0;
							uint partid = 0;
							uint diskid = 0;
							bool systempartselected = false;

							// Parameters come from the single volume, or from the selected volume
							// with the smallest known free space, using the same rule as above.
							if ((this.BindingSource_exDiskStrk.Current != null) &&
							    (this.BindingSource_exDiskStrk.Current.GetType() == typeof(ExDiskStrk)))
							{
								strkpartsize = ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Length;
								autoswapsize = GetSwapSize(((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Free);
								strkpartfree = ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Free;
								partid = ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).ID;
								diskid = ((ExDiskStrk)this.BindingSource_exDiskStrk.Current).Disk;
								// The system-drive flag is set only in the single-volume branch;
								// for a selection it stays false.
								systempartselected = (((((ExDiskStrk)this.BindingSource_exDiskStrk.Current).DriveLetter ==
								                              'c') ||
								                             (((ExDiskStrk)this.BindingSource_exDiskStrk.Current).DriveLetter ==
								                              'C')));
							}
							else
							{
								// All fields are overwritten together, so size, free space, ID and
								// disk always describe the same volume.
								foreach (ExDiskStrk curdiskstrk in this.PanelDiskStrk.Values)
									if (curdiskstrk.Free != -1)
										if ((strkpartfree == 0) || (strkpartfree > curdiskstrk.Free))
										{
											strkpartsize = curdiskstrk.Length;
											autoswapsize = GetSwapSize(curdiskstrk.Free);
											strkpartfree = curdiskstrk.Free;
											partid = curdiskstrk.ID;
											diskid = curdiskstrk.Disk;
										}
							}


							// Without the flag the dialog gets size data for its own calculation;
							// with it, the dialog only gets the system flag and a target list.
							if (!_hashdg9clients)
							{
								form.PartSize = strkpartsize;
								form.SWAPSize = autoswapsize;
								form.PartFree = strkpartfree;
							}
							else
							{
								form.SWAPIsForSystemPart = systempartselected;
							}

							{
								List<ExDiskStrk> partsforswap = new List<ExDiskStrk>();
								if (_hashdg9clients)
								{
									// Targets are volumes on the same disk as the chosen volume
									// with at least SmallestSwapVolumeSize free.
									foreach (ExDiskStrk strk in _clientcompletehddlayout)
									{
										if ((strk.Disk == diskid) && (strk.Free >= SmallestSwapVolumeSize))
										{
											partsforswap.Add(strk);
										}
									}

									form.AvailablePartsForHDG9 = partsforswap;
								}

								// On OK the result is stored in Tag, as a swap size in one mode or
								// as volume info in the other, replacing the CheckState marker set
								// in Shown.
								if (form.ShowDialog() == DialogResult.OK)
								{
									if (!_hashdg9clients)
										cb.Tag = form.SWAPSize;
									else
									{
										// SWAPRAMSize is multiplied by 1024² (1,048,576) before
										// conversion, and the next start mode is set to protected.
										ClassHDMComDLL.HDG_VOLUME_INFO hdgvolinfo = new ClassHDMComDLL.HDG_VOLUME_INFO
										{
											Index = partid,
											SwapFileSize = Convert.ToUInt64(form.SWAPSize),
											SwapRamSize = Convert.ToUInt64(form.SWAPRAMSize * Math.Pow(1024, 2)),
											TargetIndex = form.TargetIndex,
											VolModeOnNextStart = ClassHDMComDLL.HDG_VOL_MODE.PROTECTED
										};
										cb.Tag = hdgvolinfo;
									}
								}
								else
								{
									// Cancelling stores -1 in Tag and unchecks the box.
									cb.Tag = -1;
									cb.Checked = false;
								}
							}
						}
					}
				}

			// Runs on every path, including the early returns where the sender is neither box or
			// was unchecked.
			ValidateCheckBoxState();
		}

		/// <summary>
		/// KeyPreview is set in InitializeComponent, so the form receives keys before the focused
		/// control.
		/// </summary>
		private void ExtendedPartitionWindow_KeyDown(object sender, KeyEventArgs e)
		{
			// Setting DialogResult on a modal form closes it with Cancel.
			if (e.KeyData == Keys.Escape)
				DialogResult = DialogResult.Cancel;

			// Tries the language-specific PDF help first and falls back to the compiled help file
			// in the same language folder.
			if (e.KeyData == Keys.F1)
				if (!SharedFunctions.ShowPDFHelp(System.IO.Path.Combine(Application.StartupPath, _mainoptions.GetLanguageSufix() + @"\HDGUARD.pdf"), "ExtendedPartitionWindow"))
					Help.ShowHelp(this, Application.StartupPath + @"\" + _mainoptions.GetLanguageSufix() + @"\HDGUARD_MASTER.chm");
		}

		private void ExtendedPartitionWindow_Load(object sender, EventArgs e)
		{
			
		}

		private void button2_Click(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Components are disposed only on explicit disposal, not during finalization.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer setup. The checkboxes and value labels are bound to ExDiskStrk properties
		/// through the binding source with formatting enabled. Apply returns OK and Cancel returns
		/// Cancel. The green back colour equals the transparency key, so the borderless form's
		/// background is transparent.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExtendedPartitionWindow));
			this.label_DriveName = new System.Windows.Forms.Label();
			this.label_DriveLetter = new System.Windows.Forms.Label();
			this.label_FileSystem = new System.Windows.Forms.Label();
			this.label_Disk = new System.Windows.Forms.Label();
			this.label_Partition = new System.Windows.Forms.Label();
			this.checkBox_Protected = new System.Windows.Forms.CheckBox();
			this.BindingSource_exDiskStrk = new System.Windows.Forms.BindingSource(this.components);
			this.checkBox_SWAP = new System.Windows.Forms.CheckBox();
			this.label_Size = new System.Windows.Forms.Label();
			this.label_Free = new System.Windows.Forms.Label();
			this.label_DriveLetterValue = new System.Windows.Forms.Label();
			this.label_FileSystemValue = new System.Windows.Forms.Label();
			this.label_DiskValue = new System.Windows.Forms.Label();
			this.label_PartitionValue = new System.Windows.Forms.Label();
			this.label_SizeValue = new System.Windows.Forms.Label();
			this.label_FreeValue = new System.Windows.Forms.Label();
			this.button_Apply = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.checkBox_Partition = new System.Windows.Forms.CheckBox();
			this.checkBox_ReadOnly = new System.Windows.Forms.CheckBox();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.checkBox_NoAccess = new System.Windows.Forms.CheckBox();
			((System.ComponentModel.ISupportInitialize)(this.BindingSource_exDiskStrk)).BeginInit();
			this.flowLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label_DriveName
			// 
			resources.ApplyResources(this.label_DriveName, "label_DriveName");
			this.label_DriveName.BackColor = System.Drawing.Color.Transparent;
			this.label_DriveName.Name = "label_DriveName";
			// 
			// label_DriveLetter
			// 
			resources.ApplyResources(this.label_DriveLetter, "label_DriveLetter");
			this.label_DriveLetter.BackColor = System.Drawing.Color.Transparent;
			this.label_DriveLetter.Name = "label_DriveLetter";
			// 
			// label_FileSystem
			// 
			resources.ApplyResources(this.label_FileSystem, "label_FileSystem");
			this.label_FileSystem.BackColor = System.Drawing.Color.Transparent;
			this.label_FileSystem.Name = "label_FileSystem";
			// 
			// label_Disk
			// 
			resources.ApplyResources(this.label_Disk, "label_Disk");
			this.label_Disk.BackColor = System.Drawing.Color.Transparent;
			this.label_Disk.Name = "label_Disk";
			// 
			// label_Partition
			// 
			resources.ApplyResources(this.label_Partition, "label_Partition");
			this.label_Partition.BackColor = System.Drawing.Color.Transparent;
			this.label_Partition.Name = "label_Partition";
			// 
			// checkBox_Protected
			// 
			resources.ApplyResources(this.checkBox_Protected, "checkBox_Protected");
			this.checkBox_Protected.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Protected.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_exDiskStrk, "Protected", true));
			this.checkBox_Protected.Name = "checkBox_Protected";
			this.checkBox_Protected.UseVisualStyleBackColor = false;
			this.checkBox_Protected.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			this.checkBox_Protected.Click += new EventHandler(this.checkBox1_Click);
			// 
			// BindingSource_exDiskStrk
			// 
			this.BindingSource_exDiskStrk.DataSource = typeof(HDMShare.ExDiskStrk);
			// 
			// checkBox_SWAP
			// 
			resources.ApplyResources(this.checkBox_SWAP, "checkBox_SWAP");
			this.checkBox_SWAP.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_SWAP.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_exDiskStrk, "SWAP", true));
			this.checkBox_SWAP.Name = "checkBox_SWAP";
			this.checkBox_SWAP.UseVisualStyleBackColor = false;
			this.checkBox_SWAP.Click += new EventHandler(this.checkBox1_Click);
			// 
			// label_Size
			// 
			resources.ApplyResources(this.label_Size, "label_Size");
			this.label_Size.BackColor = System.Drawing.Color.Transparent;
			this.label_Size.Name = "label_Size";
			// 
			// label_Free
			// 
			resources.ApplyResources(this.label_Free, "label_Free");
			this.label_Free.BackColor = System.Drawing.Color.Transparent;
			this.label_Free.Name = "label_Free";
			// 
			// label_DriveLetterValue
			// 
			resources.ApplyResources(this.label_DriveLetterValue, "label_DriveLetterValue");
			this.label_DriveLetterValue.BackColor = System.Drawing.Color.Transparent;
			this.label_DriveLetterValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSource_exDiskStrk, "DriveLetter", true));
			this.label_DriveLetterValue.Name = "label_DriveLetterValue";
			// 
			// label_FileSystemValue
			// 
			resources.ApplyResources(this.label_FileSystemValue, "label_FileSystemValue");
			this.label_FileSystemValue.BackColor = System.Drawing.Color.Transparent;
			this.label_FileSystemValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSource_exDiskStrk, "FileSystem", true));
			this.label_FileSystemValue.Name = "label_FileSystemValue";
			// 
			// label_DiskValue
			// 
			resources.ApplyResources(this.label_DiskValue, "label_DiskValue");
			this.label_DiskValue.BackColor = System.Drawing.Color.Transparent;
			this.label_DiskValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSource_exDiskStrk, "Disk", true));
			this.label_DiskValue.Name = "label_DiskValue";
			// 
			// label_PartitionValue
			// 
			resources.ApplyResources(this.label_PartitionValue, "label_PartitionValue");
			this.label_PartitionValue.BackColor = System.Drawing.Color.Transparent;
			this.label_PartitionValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSource_exDiskStrk, "Part", true));
			this.label_PartitionValue.Name = "label_PartitionValue";
			// 
			// label_SizeValue
			// 
			resources.ApplyResources(this.label_SizeValue, "label_SizeValue");
			this.label_SizeValue.BackColor = System.Drawing.Color.Transparent;
			this.label_SizeValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSource_exDiskStrk, "strLength", true));
			this.label_SizeValue.Name = "label_SizeValue";
			// 
			// label_FreeValue
			// 
			resources.ApplyResources(this.label_FreeValue, "label_FreeValue");
			this.label_FreeValue.BackColor = System.Drawing.Color.Transparent;
			this.label_FreeValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.BindingSource_exDiskStrk, "strFree", true));
			this.label_FreeValue.Name = "label_FreeValue";
			// 
			// button_Apply
			// 
			this.button_Apply.BackColor = System.Drawing.SystemColors.Control;
			this.button_Apply.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.button_Apply, "button_Apply");
			this.button_Apply.Name = "button_Apply";
			this.button_Apply.UseVisualStyleBackColor = false;
			// 
			// button_Cancel
			// 
			this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.button_Cancel, "button_Cancel");
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.UseVisualStyleBackColor = false;
			this.button_Cancel.Click += new System.EventHandler(this.button2_Click);
			// 
			// checkBox_Partition
			// 
			resources.ApplyResources(this.checkBox_Partition, "checkBox_Partition");
			this.checkBox_Partition.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_Partition.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_exDiskStrk, "HDGUARDPartition", true));
			this.checkBox_Partition.Name = "checkBox_Partition";
			this.checkBox_Partition.UseVisualStyleBackColor = false;
			this.checkBox_Partition.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			this.checkBox_Partition.Click += new System.EventHandler(this.checkBox1_Click);
			// 
			// checkBox_ReadOnly
			// 
			resources.ApplyResources(this.checkBox_ReadOnly, "checkBox_ReadOnly");
			this.checkBox_ReadOnly.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_ReadOnly.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_exDiskStrk, "ReadOnly", true));
			this.checkBox_ReadOnly.Name = "checkBox_ReadOnly";
			this.checkBox_ReadOnly.UseVisualStyleBackColor = false;
			this.checkBox_ReadOnly.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			this.checkBox_ReadOnly.Click += new System.EventHandler(this.checkBox1_Click);
			// 
			// flowLayoutPanel1
			// 
			this.flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.flowLayoutPanel1.Controls.Add(this.checkBox_Protected);
			this.flowLayoutPanel1.Controls.Add(this.checkBox_SWAP);
			this.flowLayoutPanel1.Controls.Add(this.checkBox_Partition);
			this.flowLayoutPanel1.Controls.Add(this.checkBox_ReadOnly);
			this.flowLayoutPanel1.Controls.Add(this.checkBox_NoAccess);
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// checkBox_NoAccess
			// 
			resources.ApplyResources(this.checkBox_NoAccess, "checkBox_NoAccess");
			this.checkBox_NoAccess.BackColor = System.Drawing.Color.Transparent;
			this.checkBox_NoAccess.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.BindingSource_exDiskStrk, "NoAccess", true));
			this.checkBox_NoAccess.Name = "checkBox_NoAccess";
			this.checkBox_NoAccess.UseVisualStyleBackColor = false;
			this.checkBox_NoAccess.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
			this.checkBox_NoAccess.Click += new System.EventHandler(this.checkBox1_Click);
			// 
			// ExtendedPartitionWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Green;
			this.Controls.Add(this.flowLayoutPanel1);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Apply);
			this.Controls.Add(this.label_FreeValue);
			this.Controls.Add(this.label_SizeValue);
			this.Controls.Add(this.label_PartitionValue);
			this.Controls.Add(this.label_DiskValue);
			this.Controls.Add(this.label_FileSystemValue);
			this.Controls.Add(this.label_DriveLetterValue);
			this.Controls.Add(this.label_Free);
			this.Controls.Add(this.label_Size);
			this.Controls.Add(this.label_Partition);
			this.Controls.Add(this.label_Disk);
			this.Controls.Add(this.label_FileSystem);
			this.Controls.Add(this.label_DriveLetter);
			this.Controls.Add(this.label_DriveName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExtendedPartitionWindow";
			this.ShowInTaskbar = false;
			this.TransparencyKey = System.Drawing.Color.Green;
			this.Load += new System.EventHandler(this.ExtendedPartitionWindow_Load);
			this.Shown += new System.EventHandler(this.ExtendedPartitionWindow_Shown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ExtendedPartitionWindow_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.BindingSource_exDiskStrk)).EndInit();
			this.flowLayoutPanel1.ResumeLayout(false);
			this.flowLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

        }
	}
}
