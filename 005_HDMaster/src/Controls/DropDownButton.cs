using System;
using System.Drawing;
using System.Windows.Forms;

namespace HDMaster.Controls
{
    /// <summary>
    /// A button with a drop-down arrow on its right edge: a press on the arrow opens Menu below
    /// the button, a press elsewhere clicks the button.
    /// </summary>
    public class DropDownButton : Button
    {
        private const int ArrowAreaWidth = 18;
        private bool _pressedOnArrow;

        public ContextMenuStrip Menu { get; set; }

        private bool IsOnArrow(Point inLocation)
        {
            // Without a Menu there is no arrow area, and the whole width clicks the button.
            return Menu != null && inLocation.X >= Width - ArrowAreaWidth;
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            // Only a left press on the arrow counts. The flag is set before the base call so that
            // the OnClick after mouse-up sees it.
            _pressedOnArrow = mevent.Button == MouseButtons.Left && IsOnArrow(mevent.Location);
            base.OnMouseDown(mevent);
            // The menu opens at the bottom-left corner of the button.
            if (_pressedOnArrow)
                Menu.Show(this, new Point(0, Height));
        }

        protected override void OnClick(EventArgs e)
        {
            // The one click that follows an arrow press is swallowed. The flag is reset so that
            // the next click goes through.
            if (_pressedOnArrow)
            {
                _pressedOnArrow = false;
                return;
            }
            base.OnClick(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (Menu == null)
                return;
            // The arrow is centred 9 px (18 / 2) from the right edge and drawn as a triangle 8 px
            // wide and 4 px high.
            int x = Width - ArrowAreaWidth / 2;
            int y = Height / 2;
            Color color = Enabled ? ForeColor : SystemColors.GrayText;
            using (SolidBrush brush = new SolidBrush(color))
                pevent.Graphics.FillPolygon(brush, new[] { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) });
            // A divider at the left edge of the arrow area, inset from the top and bottom.
            using (Pen pen = new Pen(SystemColors.ControlDark))
                pevent.Graphics.DrawLine(pen, Width - ArrowAreaWidth, 4, Width - ArrowAreaWidth, Height - 5);
        }
    }
}
