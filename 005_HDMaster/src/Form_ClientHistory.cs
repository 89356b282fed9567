using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// History entries the clients report (agent version 11 and later), newest first. One instance lives
    /// for the whole run; closing the window only hides it.
    /// </summary>
    public class Form_ClientHistory : Form
    {
        private delegate void AddHistroyEntryDelegate(ClientHistoryStrk inEntry);

        private IContainer components;
        private ListView listView_History;
        private ColumnHeader columnHeader_Time;
        private ColumnHeader columnHeader_Entry;

        public Form_ClientHistory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Lists one reported entry. The same entry reported again (same time and text) is listed
        /// once.
        /// </summary>
        public void AddHistroyEntry(ClientHistoryStrk inEntry)
        {
            // Before the handle exists, the entry is added directly on the calling thread. Invoke
            // blocks until the UI thread has added it.
            if (listView_History.IsHandleCreated && listView_History.InvokeRequired)
            {
                Invoke(new AddHistroyEntryDelegate(AddHistroyEntry), inEntry);
                return;
            }
            // the entry is ANSI text, the time stamp a FILETIME
            string text = inEntry.Entry == null ? string.Empty : Encoding.Default.GetString(inEntry.Entry).TrimEnd('\0');
            // The key joins the FILETIME and the text, so the same text at another time makes a
            // new row.
            string key = inEntry.TimeStamp + "_" + text;
            if (listView_History.Items.ContainsKey(key))
                return;

            string time;
            try
            {
                // FromFileTime throws for values outside the DateTime range; those show as the raw
                // number instead.
                time = DateTime.FromFileTime(inEntry.TimeStamp).ToString("g");
            }
            catch (ArgumentOutOfRangeException)
            {
                time = inEntry.TimeStamp.ToString();
            }
            // Tag keeps the raw time stamp for ordering later inserts.
            ListViewItem item = new ListViewItem(new[] { time, text }) { Name = key, Tag = inEntry.TimeStamp };

            // newest first: in front of the first entry that is older
            int index = 0;
            // Rows with an equal time stay in front of the new one. For times 30, 20, 10, a new
            // entry at 20 goes in at index 2.
            while (index < listView_History.Items.Count && (long)listView_History.Items[index].Tag >= inEntry.TimeStamp)
                index++;
            listView_History.Items.Insert(index, item);
        }

        private void Form_ClientHistory_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user hides the window; shutdown and other reasons still close
            // it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Visible = false;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_ClientHistory));
            components = new Container();
            listView_History = new ListView();
            columnHeader_Time = new ColumnHeader();
            columnHeader_Entry = new ColumnHeader();
            SuspendLayout();
            resources.ApplyResources(columnHeader_Time, "columnHeader_Time");
            resources.ApplyResources(columnHeader_Entry, "columnHeader_Entry");
            listView_History.Columns.AddRange(new[] { columnHeader_Time, columnHeader_Entry });
            listView_History.Dock = DockStyle.Fill;
            listView_History.FullRowSelect = true;
            listView_History.HideSelection = false;
            listView_History.Name = "listView_History";
            listView_History.UseCompatibleStateImageBehavior = false;
            listView_History.View = View.Details;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(listView_History);
            Name = "Form_ClientHistory";
            FormClosing += Form_ClientHistory_FormClosing;
            ResumeLayout(false);
        }
    }
}
