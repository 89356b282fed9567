/*
 * Shows one station row in a fixed 460 by 46 box: a bold station label, a status label and a
 * progress bar. Setting StationName or StationIP rebuilds the station label at once, while SetText
 * and SetProgress re-post themselves to the UI thread with BeginInvoke when called from another
 * thread, so their screen change is queued rather than done before they return.
 */
using System.Drawing;
using System.Windows.Forms;

namespace HDMaster
{
    /// <summary>
    /// One row of the client-update report: station name and IP, the last reported state and the
    /// progress of the current download or copy step. Safe to call from the report thread.
    /// </summary>
    public class UpdateControl : UserControl
    {
        private readonly Label label_Station = new Label();
        private readonly Label label_Text = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private string _stationname = string.Empty;
        private string _stationip = string.Empty;

        public UpdateControl()
        {
            Size = new Size(460, 46);
            Margin = new Padding(2);
            BorderStyle = BorderStyle.FixedSingle;
            label_Station.SetBounds(4, 4, 220, 18);
            label_Station.Font = new Font(Font, FontStyle.Bold);
            label_Text.SetBounds(228, 4, 226, 18);
            progressBar.SetBounds(4, 24, 450, 16);
            Controls.AddRange(new Control[] { label_Station, label_Text, progressBar });
        }

        public string StationName
        {
            get => _stationname;
            set { _stationname = value; ShowStation(); }
        }

        public string StationIP
        {
            get => _stationip;
            set { _stationip = value; ShowStation(); }
        }

        /// <summary>True once the station has reported download or copy progress.</summary>
        public bool IsUpdated { get; private set; }

        public void SetText(string inText)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action<string>(SetText), inText);
                return;
            }
            label_Text.Text = inText;
        }

        public void SetProgress(int inPercent)
        {
            // Set before the thread check, so the flag changes on the calling thread at once; only
            // a positive percent sets it, and nothing here resets it.
            if (inPercent > 0)
                IsUpdated = true;
            if (InvokeRequired)
            {
                BeginInvoke(new System.Action<int>(SetProgress), inPercent);
                return;
            }
            // Clamps to the bar's default 0 to 100 range, which it rejects values outside of: 130
            // shows as 100, -5 as 0.
            progressBar.Value = System.Math.Max(0, System.Math.Min(100, inPercent));
        }

        private void ShowStation()
        {
            label_Station.Text = _stationname == _stationip || _stationip.Length == 0 ? _stationname : _stationname + " (" + _stationip + ")";
        }
    }
}
