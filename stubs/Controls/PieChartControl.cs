// Stand-in for the third-party 3D pie chart control "System.Drawing.PieChart" (no package registry
// serves it). Written from its callers in 005 (Form_Statistics): draws one slice per entry of
// Values in the matching entry of Colors, pulled out by SliceRelativeDisplacements, with a side of
// SliceRelativeHeight, edges by EdgeColorType/EdgeLineWidth, and shows the slice's entry of Texts
// as a tool tip under the mouse.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace System.Drawing.PieChart
{
    public enum EdgeColorType { SystemColor, SurfaceColor, EnhancedContrast }

    public enum ShadowStyle { NoShadow, UniformShadow }

    public class PieChartControl : Control
    {
        private static readonly Color[] DefaultColors = { Color.SteelBlue, Color.Orange, Color.ForestGreen, Color.Crimson, Color.MediumPurple, Color.Goldenrod, Color.Teal, Color.SlateGray };
        private decimal[] _values = new decimal[0];
        private string[] _texts;
        private Color[] _colors;
        private float[] _displacements;
        private readonly ToolTip _toolTip = new ToolTip();
        private int _toolTipSlice = -1;

        public PieChartControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        public decimal[] Values { get { return _values; } set { _values = value ?? new decimal[0]; Invalidate(); } }
        public string[] Texts { get { return _texts; } set { _texts = value; _toolTipSlice = -1; } }
        public Color[] Colors { get { return _colors; } set { _colors = value; Invalidate(); } }
        public float[] SliceRelativeDisplacements { get { return _displacements; } set { _displacements = value; Invalidate(); } }
        public float LeftMargin { get; set; }
        public float TopMargin { get; set; }
        public float RightMargin { get; set; }
        public float BottomMargin { get; set; }
        public EdgeColorType EdgeColorType { get; set; } = EdgeColorType.SystemColor;
        public float EdgeLineWidth { get; set; } = 1f;
        public ShadowStyle ShadowStyle { get; set; } = ShadowStyle.NoShadow;
        public float SliceRelativeHeight { get; set; }

        private struct Slice
        {
            public RectangleF Top;
            public float Start, Sweep;
            public Color Color;
        }

        /// <summary>Lays the slices out in the area inside the margins; the sides go below the top ellipse.</summary>
        private Slice[] Layout(out float depth)
        {
            depth = 0;
            var total = _values.Where(v => v > 0).Sum();
            if (total <= 0) return new Slice[0];

            var maxDisp = _displacements == null || _displacements.Length == 0 ? 0f : Math.Max(0f, _displacements.Max());
            var area = new RectangleF(LeftMargin, TopMargin, Width - LeftMargin - RightMargin, Height - TopMargin - BottomMargin);
            // The top ellipse is half as high as wide; the side adds SliceRelativeHeight of the width.
            var w = Math.Min(area.Width / (1 + 2 * maxDisp), area.Height / ((0.5f + SliceRelativeHeight) * (1 + 2 * maxDisp)));
            if (w <= 0) return new Slice[0];
            var h = w * 0.5f;
            depth = w * SliceRelativeHeight;
            var x0 = area.Left + (area.Width - w) / 2;
            var y0 = area.Top + (area.Height - h - depth) / 2;

            var slices = new Slice[_values.Length];
            var start = -90f;
            for (var i = 0; i < _values.Length; i++)
            {
                var sweep = _values[i] > 0 ? (float)(_values[i] / total) * 360f : 0f;
                var disp = _displacements != null && i < _displacements.Length ? _displacements[i] : 0f;
                var mid = (start + sweep / 2) * Math.PI / 180.0;
                var dx = (float)(Math.Cos(mid) * disp * w);
                var dy = (float)(Math.Sin(mid) * disp * h);
                var color = _colors != null && i < _colors.Length ? _colors[i] : DefaultColors[i % DefaultColors.Length];
                slices[i] = new Slice { Top = new RectangleF(x0 + dx, y0 + dy, w, h), Start = start, Sweep = sweep, Color = color };
                start += sweep;
            }
            return slices;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float depth;
            var slices = Layout(out depth).Where(s => s.Sweep > 0).ToArray();

            // Sides first, from the bottom layer up, then the tops.
            for (var layer = (int)Math.Ceiling(depth); layer > 0; layer--)
                foreach (var s in slices)
                {
                    var side = ShadowStyle == ShadowStyle.NoShadow ? s.Color : Color.FromArgb(s.Color.A, ControlPaint.Dark(s.Color, 0.1f));
                    using (var brush = new SolidBrush(side))
                        g.FillPie(brush, s.Top.X, s.Top.Y + layer, s.Top.Width, s.Top.Height, s.Start, s.Sweep);
                }
            foreach (var s in slices)
            {
                using (var brush = new SolidBrush(s.Color))
                    g.FillPie(brush, s.Top.X, s.Top.Y, s.Top.Width, s.Top.Height, s.Start, s.Sweep);
                using (var pen = new Pen(EdgeColor(s.Color), EdgeLineWidth))
                    g.DrawPie(pen, s.Top.X, s.Top.Y, s.Top.Width, s.Top.Height, s.Start, s.Sweep);
            }
        }

        private Color EdgeColor(Color surface)
        {
            switch (EdgeColorType)
            {
                case EdgeColorType.SurfaceColor: return surface;
                case EdgeColorType.EnhancedContrast: return surface.GetBrightness() > 0.4f ? ControlPaint.Dark(surface, 0.2f) : ControlPaint.Light(surface, 0.6f);
                default: return SystemColors.WindowText;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            float depth;
            var slices = Layout(out depth);
            var hit = -1;
            for (var i = 0; i < slices.Length && hit < 0; i++)
            {
                var r = slices[i].Top;
                if (slices[i].Sweep <= 0 || r.Width <= 0) continue;
                double nx = (e.X - (r.X + r.Width / 2)) / (r.Width / 2), ny = (e.Y - (r.Y + r.Height / 2)) / (r.Height / 2);
                if (nx * nx + ny * ny > 1) continue;
                var angle = Math.Atan2(ny, nx) * 180.0 / Math.PI;
                var rel = ((angle - slices[i].Start) % 360 + 360) % 360;
                if (rel <= slices[i].Sweep) hit = i;
            }
            if (hit == _toolTipSlice) return;
            _toolTipSlice = hit;
            _toolTip.SetToolTip(this, hit >= 0 && _texts != null && hit < _texts.Length ? _texts[hit] : null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
