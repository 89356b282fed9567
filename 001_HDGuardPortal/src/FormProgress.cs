using System;
using System.Drawing;
using System.Windows.Forms;

namespace HDGuardPortal
{
  /// <summary>
  /// Progress window of the long directory jobs (import, class promotion): an overall bar, a bar
  /// for the current step, and a list of hints about each changed object. Cancel sets
  /// CancelAction, which the jobs test between items; EndDialog turns Cancel into Close.
  /// </summary>
  public class FormProgress : Form
  {
    private static FormProgress instance;

    private ProgressBar progressBarMain = new ProgressBar();
    private ProgressBar progressBarDetail = new ProgressBar();
    private ListView listViewHints = new ListView();
    private Button buttonCancel = new Button();
    private bool cancelAction;
    private bool finished;

    private FormProgress()
    {
      this.Text = "Fortschritt";
      this.ClientSize = new Size(480, 320);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.progressBarMain.SetBounds(12, 12, 456, 20);
      this.progressBarDetail.SetBounds(12, 40, 456, 20);
      this.listViewHints.SetBounds(12, 68, 456, 204);
      this.listViewHints.View = View.Details;
      this.listViewHints.Columns.Add("Art", 50);
      this.listViewHints.Columns.Add("Objekt", 130);
      this.listViewHints.Columns.Add("Wert", 120);
      this.listViewHints.Columns.Add("Hinweis", 150);
      this.buttonCancel.SetBounds(368, 284, 100, 26);
      this.buttonCancel.Text = "Abbrechen";
      this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
      this.Controls.AddRange(new Control[] { this.progressBarMain, this.progressBarDetail, this.listViewHints, this.buttonCancel });
    }

    public static FormProgress Instance
    {
      get
      {
        if (instance == null || instance.IsDisposed)
        {
          instance = new FormProgress();
        }
        return instance;
      }
    }

    public bool CancelAction
    {
      get
      {
        Application.DoEvents();
        return this.cancelAction;
      }
    }

    /// <summary>
    /// Sets the range of both bars and shows the window. The hints and the cancel state are only
    /// reset when a new job starts after EndDialog.
    /// </summary>
    public void Init(int mainCount, int detailCount)
    {
      if (this.finished || !this.Visible)
      {
        this.finished = false;
        this.cancelAction = false;
        this.listViewHints.Items.Clear();
        this.buttonCancel.Text = "Abbrechen";
        this.Show();
      }
      this.progressBarMain.Maximum = Math.Max(mainCount, 1);
      this.progressBarDetail.Maximum = Math.Max(detailCount, 1);
      this.progressBarDetail.Value = 0;
      Application.DoEvents();
    }

    public void SetProgress(int mainValue, int detailValue)
    {
      this.progressBarMain.Value = Math.Min(Math.Max(mainValue, 0), this.progressBarMain.Maximum);
      this.progressBarDetail.Value = Math.Min(Math.Max(detailValue, 0), this.progressBarDetail.Maximum);
      Application.DoEvents();
    }

    /// <summary>
    /// kind 1 is a note, 2 a warning, 3 an error.
    /// </summary>
    public void AddNewHint(int kind, string objectName, string value, string hint)
    {
      string kindText = kind == 3 ? "Fehler" : (kind == 2 ? "Warnung" : "Info");
      ListViewItem item = new ListViewItem(new string[] { kindText, objectName, value, hint });
      this.listViewHints.Items.Add(item);
      item.EnsureVisible();
      Application.DoEvents();
    }

    public void EndDialog()
    {
      this.finished = true;
      this.progressBarMain.Value = this.progressBarMain.Maximum;
      this.progressBarDetail.Value = this.progressBarDetail.Maximum;
      this.buttonCancel.Text = "Schließen";
    }

    private void ButtonCancel_Click(object sender, EventArgs e)
    {
      if (this.finished)
      {
        this.Hide();
      }
      else
      {
        this.cancelAction = true;
      }
    }

    protected override void OnFormClosing(FormClosingEventArgs e)
    {
      if (e.CloseReason == CloseReason.UserClosing)
      {
        e.Cancel = true;
        this.cancelAction = true;
        this.Hide();
      }
      base.OnFormClosing(e);
    }
  }
}
