/*
 * Dialog that asks for the swap size and, for version 9 clients, also the target partition and the
 * RAM part. Without version 9 clients, Load fills the size and free-space labels and bounds the
 * size by PartFree. With them, it lists AvailablePartsForHDG9 and preselects a target; each
 * selection change rebounds the size by that partition's free space, with half of it as preset.
 * ValidateInput gates the accept button. Accepting writes SWAPSize in bytes and, for version 9,
 * SWAPRAMSize and TargetIndex, then closes with OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// Asks for the size of the swap area of a protected partition. Before agent version 9 the swap is a
    /// part of the partition's free space (PartSize/PartFree, SWAPSize preset); from agent version 9 the
    /// swap file goes onto a partition of the same disk (AvailablePartsForHDG9, TargetIndex) and
    /// may be backed by RAM (SWAPRAMSize in MB).
    /// </summary>
    public class SwapSizeForm : Form
    {
        private const long MB = 1024L * 1024;
        /// <summary>
        /// 200 MB: the lower bound of the size box and the least free space the older path accepts.
        /// </summary>
        private const long MinimumSwapSize = 200 * MB;

        private readonly bool _hashdg9clients;
        private IContainer components;
        private Label label_PartSize;
        private Label label_PartSizeValue;
        private Label label_PartFree;
        private Label label_PartFreeValue;
        private Label label_Target;
        private ComboBox comboBox_Target;
        private Label label_SwapSize;
        private NumericUpDown numericUpDown_SwapSize;
        private Label label_SwapRAMSize;
        private NumericUpDown numericUpDown_SwapRAMSize;
        private Button button_Accept;
        private Button button_Cancel;

        public long PartSize { get; set; }
        public long PartFree { get; set; }
        /// <summary>Size of the swap area in bytes.</summary>
        public long SWAPSize { get; set; }
        /// <summary>Size of the RAM part of the swap in MB (agent version 9 and later).</summary>
        public long SWAPRAMSize { get; private set; }
        /// <summary>The swap belongs to the system partition: its file goes onto another partition when one is offered.</summary>
        public bool SWAPIsForSystemPart { get; set; }
        public List<ExDiskStrk> AvailablePartsForHDG9 { get; set; } = new List<ExDiskStrk>();
        /// <summary>ID of the partition chosen for the swap file (agent version 9 and later).</summary>
        public uint TargetIndex { get; private set; }

        public SwapSizeForm(Options inOptions, bool inHasHdg9Clients)
        {
            _hashdg9clients = inHasHdg9Clients;
            InitializeComponent();
        }

        private void SwapSizeForm_Load(object sender, EventArgs e)
        {
            label_PartSize.Visible = label_PartSizeValue.Visible = label_PartFree.Visible = label_PartFreeValue.Visible = !_hashdg9clients;
            label_Target.Visible = comboBox_Target.Visible = label_SwapRAMSize.Visible = numericUpDown_SwapRAMSize.Visible = _hashdg9clients;
            if (!_hashdg9clients)
            {
                label_PartSizeValue.Text = SWAPSizes.FormatDiskSize(PartSize);
                label_PartFreeValue.Text = SWAPSizes.FormatDiskSize(PartFree);
                SetSwapSizeRange(PartFree, SWAPSize);
            }
            else
            {
                comboBox_Target.Items.Clear();
                foreach (ExDiskStrk part in AvailablePartsForHDG9)
                    comboBox_Target.Items.Add(new TargetItem(part));
                // For a system-partition swap the first partition not on drive C is preset,
                // otherwise the first listed one; if every entry is on C, the fallback picks index
                // 0. Setting the selection raises SelectedIndexChanged, which sets the size range.
                TargetItem preset = comboBox_Target.Items.Cast<TargetItem>()
                    .FirstOrDefault(t => !SWAPIsForSystemPart || char.ToUpper(t.Part.DriveLetter) != 'C');
                if (preset != null)
                    comboBox_Target.SelectedItem = preset;
                else if (comboBox_Target.Items.Count > 0)
                    comboBox_Target.SelectedIndex = 0;
            }
            ValidateInput();
        }

        /// <summary>
        /// The swap may take at most the free space given; the preset is kept inside that range.
        /// </summary>
        private void SetSwapSizeRange(long inFree, long inPreset)
        {
            // Example: 150 MB free gives max(200 MB, 150 MB) = 200 MB, so Maximum equals Minimum
            // and the box shows 200. With 10 GB free and a preset of 0, Maximum is 10240 and Value
            // is 200. Raising to the minimum first keeps Maximum from falling below Minimum;
            // division drops any partial MB.
            long maxmb = Math.Max(MinimumSwapSize, inFree) / MB;
            numericUpDown_SwapSize.Minimum = MinimumSwapSize / MB;
            numericUpDown_SwapSize.Maximum = maxmb;
            numericUpDown_SwapSize.Value = Math.Min(maxmb, Math.Max(MinimumSwapSize, inPreset) / MB);
        }

        private void comboBox_Target_SelectedIndexChanged(object sender, EventArgs e)
        {
            TargetItem target = comboBox_Target.SelectedItem as TargetItem;
            if (target != null)
                SetSwapSizeRange(target.Part.Free, target.Part.Free / 2);
            ValidateInput();
        }

        private void ValidateInput()
        {
            // On the older path only the free space counts, so with under 200 MB free accept stays
            // off although the size box still offers 200. On the version 9 path any selected
            // target is enough.
            button_Accept.Enabled = !_hashdg9clients ? PartFree >= MinimumSwapSize : comboBox_Target.SelectedItem != null;
        }

        private void button_Accept_Click(object sender, EventArgs e)
        {
            // The box counts MB, so 512 becomes 536870912 bytes.
            SWAPSize = (long)numericUpDown_SwapSize.Value * MB;
            if (_hashdg9clients)
            {
                SWAPRAMSize = (long)numericUpDown_SwapRAMSize.Value;
                // On this path ValidateInput enables accept only when a target is selected.
                TargetIndex = ((TargetItem)comboBox_Target.SelectedItem).Part.ID;
            }
            DialogResult = DialogResult.OK;
        }

        private class TargetItem
        {
            public readonly ExDiskStrk Part;

            public TargetItem(ExDiskStrk inPart)
            {
                Part = inPart;
            }

            public override string ToString()
            {
                // A zero drive letter drops the "X: " prefix, leaving the name and the free-space
                // text.
                return (Part.DriveLetter != '\0' ? Part.DriveLetter + ": " : "") + Part.Name + " (" + Part.strFree + ")";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SwapSizeForm));
            components = new Container();
            label_PartSize = new Label();
            label_PartSizeValue = new Label();
            label_PartFree = new Label();
            label_PartFreeValue = new Label();
            label_Target = new Label();
            comboBox_Target = new ComboBox();
            label_SwapSize = new Label();
            numericUpDown_SwapSize = new NumericUpDown();
            label_SwapRAMSize = new Label();
            numericUpDown_SwapRAMSize = new NumericUpDown();
            button_Accept = new Button();
            button_Cancel = new Button();
            ((ISupportInitialize)numericUpDown_SwapSize).BeginInit();
            ((ISupportInitialize)numericUpDown_SwapRAMSize).BeginInit();
            SuspendLayout();
            resources.ApplyResources(label_PartSize, "label_PartSize");
            label_PartSize.Name = "label_PartSize";
            resources.ApplyResources(label_PartSizeValue, "label_PartSizeValue");
            label_PartSizeValue.Name = "label_PartSizeValue";
            resources.ApplyResources(label_PartFree, "label_PartFree");
            label_PartFree.Name = "label_PartFree";
            resources.ApplyResources(label_PartFreeValue, "label_PartFreeValue");
            label_PartFreeValue.Name = "label_PartFreeValue";
            resources.ApplyResources(label_Target, "label_Target");
            label_Target.Name = "label_Target";
            resources.ApplyResources(comboBox_Target, "comboBox_Target");
            comboBox_Target.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Target.Name = "comboBox_Target";
            comboBox_Target.SelectedIndexChanged += comboBox_Target_SelectedIndexChanged;
            resources.ApplyResources(label_SwapSize, "label_SwapSize");
            label_SwapSize.Name = "label_SwapSize";
            resources.ApplyResources(numericUpDown_SwapSize, "numericUpDown_SwapSize");
            numericUpDown_SwapSize.Name = "numericUpDown_SwapSize";
            resources.ApplyResources(label_SwapRAMSize, "label_SwapRAMSize");
            label_SwapRAMSize.Name = "label_SwapRAMSize";
            resources.ApplyResources(numericUpDown_SwapRAMSize, "numericUpDown_SwapRAMSize");
            numericUpDown_SwapRAMSize.Maximum = 65536;
            numericUpDown_SwapRAMSize.Increment = 64;
            numericUpDown_SwapRAMSize.Name = "numericUpDown_SwapRAMSize";
            resources.ApplyResources(button_Accept, "button_Accept");
            button_Accept.Name = "button_Accept";
            button_Accept.UseVisualStyleBackColor = true;
            button_Accept.Click += button_Accept_Click;
            resources.ApplyResources(button_Cancel, "button_Cancel");
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.Name = "button_Cancel";
            button_Cancel.UseVisualStyleBackColor = true;
            AcceptButton = button_Accept;
            CancelButton = button_Cancel;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.AddRange(new Control[] { label_PartSize, label_PartSizeValue, label_PartFree, label_PartFreeValue, label_Target, comboBox_Target,
                                              label_SwapSize, numericUpDown_SwapSize, label_SwapRAMSize, numericUpDown_SwapRAMSize, button_Accept, button_Cancel });
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SwapSizeForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Load += SwapSizeForm_Load;
            ((ISupportInitialize)numericUpDown_SwapSize).EndInit();
            ((ISupportInitialize)numericUpDown_SwapRAMSize).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
