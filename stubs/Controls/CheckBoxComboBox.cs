// Stand-in for the third-party "PresentationControls" check box combo box (no package registry
// serves it). Written from its callers in 005: a combo box whose Items each get a check box
// (CheckBoxItems, same index as Items); the drop-down shows the check boxes, the box shows the
// checked items, and a change of a check raises CheckBoxCheckedChanged and SelectedIndexChanged.
// Items starts with one leading entry that holds the place of the box's own text, so the entries a
// caller adds begin at index 1 (the callers address 7 added weekdays as CheckBoxItems[1..7]); it
// is not offered in the drop-down.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PresentationControls
{
    /// <summary>Look of the check boxes in the drop-down.</summary>
    public class CheckBoxProperties
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
    }

    /// <summary>The check box of one entry of <see cref="CheckBoxComboBox.Items"/>.</summary>
    public class CheckBoxComboBoxItem : CheckBox
    {
        public CheckBoxComboBoxItem(object inComboBoxItem)
        {
            ComboBoxItem = inComboBoxItem;
            Text = Convert.ToString(inComboBoxItem);
            AutoSize = true;
        }

        public object ComboBoxItem { get; private set; }

        internal CheckState ReportedState { get; set; }
    }

    public class CheckBoxComboBoxItemList : List<CheckBoxComboBoxItem>
    {
    }

    public class CheckBoxComboBox : ComboBox
    {
        private readonly CheckBoxComboBoxItemList _checkBoxItems = new CheckBoxComboBoxItemList();
        private readonly Label _text = new Label { BackColor = SystemColors.Window, AutoEllipsis = true, TextAlign = ContentAlignment.MiddleLeft };
        private ToolStripDropDown _popup;
        private CheckBoxProperties _checkBoxProperties = new CheckBoxProperties();

        public event EventHandler CheckBoxCheckedChanged;

        public CheckBoxComboBox()
        {
            // A label over the edit part shows the checked entries and opens the check boxes.
            _text.Click += (s, e) => { if (Enabled) ShowCheckBoxes(); };
            Controls.Add(_text);
            Items.Add(string.Empty);
        }

        public CheckBoxProperties CheckBoxProperties
        {
            get { return _checkBoxProperties; }
            set { _checkBoxProperties = value ?? new CheckBoxProperties(); foreach (var item in CheckBoxItems) item.ForeColor = _checkBoxProperties.ForeColor; }
        }

        /// <summary>Shown when exactly one entry is checked instead of the entry's text, if set.</summary>
        public string DisplayMemberSingleItem { get; set; }

        /// <summary>The check boxes of the entries, index for index with <see cref="ComboBox.Items"/>.</summary>
        public CheckBoxComboBoxItemList CheckBoxItems
        {
            get
            {
                SynchroniseCheckBoxItems();
                return _checkBoxItems;
            }
        }

        private void SynchroniseCheckBoxItems()
        {
            for (var i = 0; i < Items.Count; i++)
            {
                if (i < _checkBoxItems.Count && ReferenceEquals(_checkBoxItems[i].ComboBoxItem, Items[i])) continue;
                var item = new CheckBoxComboBoxItem(Items[i]) { ForeColor = _checkBoxProperties.ForeColor };
                item.CheckedChanged += CheckBoxItem_CheckStateChanged;
                item.CheckStateChanged += CheckBoxItem_CheckStateChanged;
                if (i < _checkBoxItems.Count)
                {
                    _checkBoxItems[i].Dispose();
                    _checkBoxItems[i] = item;
                }
                else _checkBoxItems.Add(item);
            }
            while (_checkBoxItems.Count > Items.Count)
            {
                _checkBoxItems[_checkBoxItems.Count - 1].Dispose();
                _checkBoxItems.RemoveAt(_checkBoxItems.Count - 1);
            }
        }

        private void CheckBoxItem_CheckStateChanged(object sender, EventArgs e)
        {
            // One change may raise both CheckedChanged and CheckStateChanged: report it once.
            var item = (CheckBoxComboBoxItem)sender;
            if (item.ReportedState == item.CheckState) return;
            item.ReportedState = item.CheckState;
            UpdateText();
            CheckBoxCheckedChanged?.Invoke(this, e);
            OnSelectedIndexChanged(EventArgs.Empty);
        }

        /// <summary>The texts of the checked entries, separated by commas.</summary>
        private void UpdateText()
        {
            var items = _checkBoxItems.Skip(1).Where(c => c.CheckState != CheckState.Unchecked).ToList();
            _text.Text = items.Count == 1 && !string.IsNullOrEmpty(DisplayMemberSingleItem)
                ? DisplayMemberSingleItem
                : string.Join(Properties.Resources.SelectedItemsSeparator, items.Select(c => c.Text + (c.CheckState == CheckState.Indeterminate ? " (?)" : "")));
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var button = SystemInformation.VerticalScrollBarWidth;
            _text.SetBounds(2, 2, Math.Max(0, Width - button - 4), Math.Max(0, Height - 4));
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            _text.BackColor = Enabled ? BackColor : SystemColors.Control;
            _text.ForeColor = Enabled ? ForeColor : SystemColors.GrayText;
        }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (Enabled) _text.BackColor = BackColor;
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            // The plain list is replaced by the check boxes.
            BeginInvoke((MethodInvoker)(() => { DroppedDown = false; ShowCheckBoxes(); }));
        }

        private void ShowCheckBoxes()
        {
            if (_popup != null && _popup.Visible) return;
            ClosePopup();
            var panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, WrapContents = false, AutoScroll = true, BackColor = SystemColors.Window };
            var items = CheckBoxItems.Skip(1).ToList();
            var itemHeight = items.Count == 0 ? ItemHeight : items.Max(i => i.PreferredSize.Height) + 4;
            foreach (var item in items)
            {
                item.Margin = new Padding(2, 0, 2, 0);
                panel.Controls.Add(item);
            }
            panel.Size = new Size(Math.Max(Width, items.Count == 0 ? Width : items.Max(i => i.PreferredSize.Width) + 24), Math.Min(MaxDropDownItems, Math.Max(1, items.Count)) * itemHeight + 4);
            _popup = new ToolStripDropDown { Padding = Padding.Empty, AutoClose = true };
            var host = new ToolStripControlHost(panel) { Padding = Padding.Empty, Margin = Padding.Empty, AutoSize = false, Size = panel.Size };
            _popup.Items.Add(host);
            _popup.Closed += (s, e) => BeginInvoke((MethodInvoker)ClosePopup);
            _popup.Show(this, new Point(0, Height));
        }

        /// <summary>Takes the check boxes back out of the drop-down and disposes it.</summary>
        private void ClosePopup()
        {
            if (_popup == null) return;
            ((ToolStripControlHost)_popup.Items[0]).Control.Controls.Clear();
            _popup.Dispose();
            _popup = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClosePopup();
                foreach (var item in _checkBoxItems) item.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

namespace PresentationControls.Properties
{
    /// <summary>Texts of the check box combo box library (its callers import this namespace).</summary>
    internal static class Resources
    {
        internal const string SelectedItemsSeparator = ", ";
    }
}
