/*
 * Lists the history of software-distribution jobs, one row per history entry. Show clears the list
 * and, for each job whose target machine matches a client, queues an action and starts a history
 * task. Rows then arrive through AddHistoryItem, which appends only entries of that job. Closing
 * by the user only hides the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using TallaVia.ViewModels;
using HDMShare;

namespace HDMaster
{
	public class Form_SoftwareDistributionTaskHistory : Form
	{
		/// <summary>
		/// Loaded from the HDMShare assembly and used for the protection status texts.
		/// </summary>
		private readonly ResourceManager TranslatResource;

		private IContainer components;

		private ListView listView_TaskHistory;

		private ColumnHeader columnHeader_Date;

		private ColumnHeader columnHeader_Action;

		private ColumnHeader columnHeader_SoftwareVersion;

		private ColumnHeader columnHeader_SoftwareName;

		private ColumnHeader columnHeader_Text;

		private ColumnHeader columnHeader_HDGUARD;

		public Form_SoftwareDistributionTaskHistory()
		{
			this.InitializeComponent();
			Assembly assembly = Assembly.Load("HDMShare");
			this.TranslatResource = new ResourceManager("HDMShare.DLLTextResourceFile", assembly);
		}

		/// <summary>
		/// Clears earlier rows. Rows are filled later through AddHistoryItem by the history task
		/// started for each job whose TargetMachine is the Name of one of the clients.
		/// </summary>
		public void Show(List<JobToDisplay> inJobDataList, List<ClientStrk> inClientStrk)
		{
			this.listView_TaskHistory.Items.Clear();
			foreach (JobToDisplay inJobItem in inJobDataList)
			{
				// The first client whose Name equals the job's TargetMachine is used; jobs with no
				// match are silently skipped.
				ClientStrk clientStrk = inClientStrk.Where((ClientStrk x) => x.Name == inJobItem.TargetMachine).FirstOrDefault();
				if (clientStrk != null)
				{
					HDMasterMainForm.FormActionQueueHandling.AddNewAction(clientStrk, 76, ActionMode.start);
					new Thread_DKIHistoryTask(inJobItem, clientStrk);
				}
			}
			base.Show();
		}

		/// <summary>
		/// Convenience overload that wraps one job and one client into lists.
		/// </summary>
		public void Show(JobToDisplay inJobData, ClientStrk inClientStrk)
		{
			this.Show(new List<JobToDisplay> { inJobData }, new List<ClientStrk> { inClientStrk });
		}

		/// <summary>
		/// Entries with another JobId are ignored, so a result covering several jobs adds only this
		/// job's rows. Subitems follow the column order set in InitializeComponent, and a null
		/// ProtectionActive shows the translated "Unknown". The form is brought to front even when
		/// no row was added.
		/// </summary>
		internal void AddHistoryItem(ReadHistoryResult inHistoryItem, JobToDisplay inJobItem)
		{
			foreach (HistoryEntryToDisplay item in inHistoryItem.History)
			{
				if (!(item.JobId == inJobItem.JobId))
				{
					continue;
				}
				ListViewItem listViewItem = new ListViewItem
				{
					UseItemStyleForSubItems = false,
					Tag = item,
					ImageKey = inJobItem.SoftwarePackage.PackageId.ToString(),
					Text = inJobItem.SoftwarePackage.ToString()
				};
				listViewItem.SubItems.Add(inJobItem.DeployActions.ToString());
				DateTime dateTime = item.Timestamp.ToLocalTime();
				listViewItem.SubItems.Add(dateTime.ToString());
				listViewItem.SubItems.Add(item.SoftwareVersion);
				// true, false and null map to three translated texts.
				listViewItem.SubItems.Add(item.ProtectionActive.HasValue ? (item.ProtectionActive.Value ? this.TranslatResource.GetString("ListViewStatusTextActive") : this.TranslatResource.GetString("ListViewStatusTextNotActive")) : this.TranslatResource.GetString("Unknown"));
				listViewItem.SubItems.Add(item.Event);
				this.listView_TaskHistory.Items.Add(listViewItem);
			}
			base.BringToFront();
		}

		/// <summary>
		/// When the user closes it, hides the window instead, so the instance can be shown again.
		/// </summary>
		private void Form_SoftwareDistributionTaskHistory_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				this.Visible = false;
				e.Cancel = true;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMaster.Form_SoftwareDistributionTaskHistory));
			this.listView_TaskHistory = new System.Windows.Forms.ListView();
			this.columnHeader_SoftwareName = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Action = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Date = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_SoftwareVersion = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_Text = new System.Windows.Forms.ColumnHeader();
			this.columnHeader_HDGUARD = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// listView_TaskHistory
			// 
			this.listView_TaskHistory.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_SoftwareName,
            this.columnHeader_Action,
            this.columnHeader_Date,
            this.columnHeader_SoftwareVersion,
            this.columnHeader_HDGUARD,
            this.columnHeader_Text});
			this.listView_TaskHistory.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listView_TaskHistory.Location = new System.Drawing.Point(0, 0);
			this.listView_TaskHistory.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.listView_TaskHistory.Name = "listView_TaskHistory";
			this.listView_TaskHistory.Size = new System.Drawing.Size(1322, 356);
			this.listView_TaskHistory.TabIndex = 0;
			this.listView_TaskHistory.UseCompatibleStateImageBehavior = false;
			this.listView_TaskHistory.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader_SoftwareName
			// 
			this.columnHeader_SoftwareName.Text = "Software";
			this.columnHeader_SoftwareName.Width = 280;
			// 
			// columnHeader_Action
			// 
			this.columnHeader_Action.Text = "Install action";
			this.columnHeader_Action.Width = 90;
			// 
			// columnHeader_Date
			// 
			this.columnHeader_Date.Text = "History date";
			this.columnHeader_Date.Width = 140;
			// 
			// columnHeader_SoftwareVersion
			// 
			this.columnHeader_SoftwareVersion.Text = "Software version";
			this.columnHeader_SoftwareVersion.Width = 120;
			// 
			// columnHeader_Text
			// 
			this.columnHeader_Text.Text = "History text";
			this.columnHeader_Text.Width = 500;
			// 
			// columnHeader_HDGUARD
			// 
			this.columnHeader_HDGUARD.Text = "HDGUARD protection during installation";
			this.columnHeader_HDGUARD.Width = 150;
			// 
			// Form_SoftwareDistributionTaskHistory
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1322, 356);
			this.Controls.Add(this.listView_TaskHistory);
			this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "Form_SoftwareDistributionTaskHistory";
			this.Text = "Software distribution - History";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_SoftwareDistributionTaskHistory_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
