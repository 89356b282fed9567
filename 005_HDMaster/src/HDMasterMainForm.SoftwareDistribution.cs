using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using HDMShare;
using RDT.DKIDeployFiles;
using TallaVia.ViewModels;

namespace HDMaster
{
    /// <summary>
    /// Handlers of the software packages tab: the pending and completed deploy tasks of the
    /// selected clients (TallaVia through the Thread_DKI* threads) and the install user.
    /// </summary>
    public partial class HDMasterMainForm : Form
    {
        /// <summary>
        /// The rows of a task list that hold the job. If none does, the rows of the same package
        /// (their Name is the package id), among which a new job may be merged.
        /// </summary>
        internal List<ListViewItem> GetSoftwareDistributionTaskListViewItemFromDKITask(ListView inListView, JobToDisplay inJob)
        {
            List<ListViewItem> samePackage = inListView.Items.Cast<ListViewItem>().Where(x => x.Name == inJob.SoftwarePackage.PackageId.ToString()).ToList();
            List<ListViewItem> withJob = inListView.Items.Cast<ListViewItem>().Where(x => GetSoftwareDistributionJobsOfItem(x).Any(j => j.JobId == inJob.JobId)).ToList();
            return withJob.Count > 0 ? withJob : samePackage;
        }

        /// <summary>
        /// A row's Tag holds one job or the list of the jobs merged into it.
        /// </summary>
        private static List<JobToDisplay> GetSoftwareDistributionJobsOfItem(ListViewItem inItem)
        {
            if (inItem.Tag is JobToDisplay)
            {
                return new List<JobToDisplay> { (JobToDisplay)inItem.Tag };
            }
            return inItem.Tag as List<JobToDisplay> ?? new List<JobToDisplay>();
        }

        private static List<JobToDisplay> GetSoftwareDistributionJobsOfItems(IEnumerable<ListViewItem> inItems)
        {
            return inItems.SelectMany(GetSoftwareDistributionJobsOfItem).ToList();
        }

        /// <summary>
        /// The client a job runs on, from the client list.
        /// </summary>
        private static ClientStrk GetSoftwareDistributionJobClient(JobToDisplay inJob)
        {
            return Clients.GetInstance().Clientlist.Values.FirstOrDefault(x => string.Equals(x.Name, inJob.TargetMachine, StringComparison.OrdinalIgnoreCase));
        }

        private ListView GetSoftwareDistributionListView(object sender)
        {
            return sender == listView_Software_Installed || sender == pictureBox_Software_Installed_Info || sender == pictureBox_Software_Installed_DeleteHistory ? listView_Software_Installed : listView_Software_Pending;
        }

        private void listView_Software_Pending_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
        }

        private void listView_Software_Pending_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            if (e.Item.Selected)
            {
                e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);
            }
        }

        /// <summary>
        /// Column 0 shows the package icon; the other cells their text, the progress text over
        /// several lines.
        /// </summary>
        private void listView_Software_Pending_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            ListView listView = (ListView)sender;
            if (e.ColumnIndex == 0)
            {
                if (listView.SmallImageList != null && listView.SmallImageList.Images.ContainsKey(e.Item.ImageKey))
                {
                    e.Graphics.DrawImage(listView.SmallImageList.Images[e.Item.ImageKey], e.Bounds.Left + 2, e.Bounds.Top + (e.Bounds.Height - listView.SmallImageList.ImageSize.Height) / 2);
                }
                return;
            }
            Color color = e.Item.Selected ? SystemColors.HighlightText : e.SubItem.ForeColor;
            TextRenderer.DrawText(e.Graphics, e.SubItem.Text, listView.Font, e.Bounds, color, TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.WordBreak);
        }

        /// <summary>
        /// The name column takes the width the other columns leave.
        /// </summary>
        private void FitSoftwareDistributionNameColumn(ListView inListView, ColumnHeader inNameColumn)
        {
            int others = inListView.Columns.Cast<ColumnHeader>().Where(x => x != inNameColumn).Sum(x => x.Width);
            inNameColumn.Width = Math.Max(100, inListView.ClientSize.Width - others);
        }

        private void listView_Software_Pending_Resize(object sender, EventArgs e)
        {
            FitSoftwareDistributionNameColumn(listView_Software_Pending, columnHeader_Software_Pending_Name);
        }

        private void listView_Software_Installed_Resize(object sender, EventArgs e)
        {
            FitSoftwareDistributionNameColumn(listView_Software_Installed, columnHeader_Software_Installed_Name);
        }

        private void listView_Software_Pending_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool selected = listView_Software_Pending.SelectedItems.Count > 0;
            pictureBox_Software_Pending_Info.Enabled = selected;
            pictureBox_Software_Pending_Info.Image = selected ? Resource_NewIcons._20x20_Softwareverteilung_Info_light : Resource_NewIcons._20x20_Softwareverteilung_Info_gray;
            pictureBox_Software_Pending_Delete.Enabled = selected;
            pictureBox_Software_Pending_Delete.Image = selected ? Resource_NewIcons._20x20_Softwareverteilung_Trash_light : Resource_NewIcons._20x20_Softwareverteilung_Trash_gray;
        }

        private void listView_Software_Installed_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool selected = listView_Software_Installed.SelectedItems.Count > 0;
            bool uninstall = selected && GetSoftwareDistributionJobsOfItems(listView_Software_Installed.SelectedItems.Cast<ListViewItem>()).All(x => x.SoftwarePackage.UninstallAvailable && x.DeployActions == DeployActions.Install);
            pictureBox_Software_Installed_Info.Enabled = selected;
            pictureBox_Software_Installed_Info.Image = selected ? Resource_NewIcons._20x20_Softwareverteilung_Info_light : Resource_NewIcons._20x20_Softwareverteilung_Info_gray;
            pictureBox_Software_Installed_DeleteHistory.Enabled = selected;
            pictureBox_Software_Installed_DeleteHistory.Image = selected ? Resource_NewIcons._20x20_Softwareverteilung_Trash_light : Resource_NewIcons._20x20_Softwareverteilung_Trash_gray;
            pictureBox_Software_Installed_ReportError.Enabled = selected;
            pictureBox_Software_Installed_ReportError.Image = selected ? Resource_NewIcons._20x20_Softwareverteilung_report_light : Resource_NewIcons._20x20_Softwareverteilung_report_gray;
            pictureBox_Software_Installed_Uninstall.Enabled = uninstall;
            pictureBox_Software_Installed_Uninstall.Image = uninstall ? Resource_NewIcons._20x20_Softwareverteilung_uninstall_light : Resource_NewIcons._20x20_Softwareverteilung_uninstall_gray;
        }

        private void listView_Software_Installed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete && pictureBox_Software_Installed_DeleteHistory.Enabled)
            {
                pictureBox_Software_Pending_Delete_Click(pictureBox_Software_Installed_DeleteHistory, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.Enter && pictureBox_Software_Installed_Info.Enabled)
            {
                pictureBox_Software_Pending_Info_Click(pictureBox_Software_Installed_Info, EventArgs.Empty);
            }
            else if (e.KeyCode == Keys.A && e.Control)
            {
                foreach (ListViewItem item in listView_Software_Installed.Items)
                {
                    item.Selected = true;
                }
            }
        }

        /// <summary>
        /// Enter is handled in KeyDown; it must not beep here.
        /// </summary>
        private void listView_Software_Installed_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = e.KeyChar == (char)Keys.Enter;
        }

        /// <summary>
        /// Shows the history of the selected jobs of the list (info button or double click).
        /// </summary>
        private void pictureBox_Software_Pending_Info_Click(object sender, EventArgs e)
        {
            List<JobToDisplay> jobs = GetSoftwareDistributionJobsOfItems(GetSoftwareDistributionListView(sender).SelectedItems.Cast<ListViewItem>());
            if (jobs.Count > 0)
            {
                FormSofwareDistributionTaskHistory.Show(jobs, jobs.Select(GetSoftwareDistributionJobClient).Where(x => x != null).Distinct().ToList());
            }
        }

        /// <summary>
        /// Deletes the selected jobs of the list on the deploy gateway.
        /// </summary>
        private void pictureBox_Software_Pending_Delete_Click(object sender, EventArgs e)
        {
            foreach (JobToDisplay job in GetSoftwareDistributionJobsOfItems(GetSoftwareDistributionListView(sender).SelectedItems.Cast<ListViewItem>()))
            {
                ClientStrk client = GetSoftwareDistributionJobClient(job);
                if (client != null)
                {
                    FormActionQueueHandling.AddNewAction(client, (byte)Tasknumber.SoftwareDistributionTaskDeletingEnd, ActionMode.start);
                    new Thread_DKIDeleteTask(job, client);
                }
            }
        }

        /// <summary>
        /// Asks the deploy gateway for the progress of every pending job.
        /// </summary>
        private void pictureBox_Software_Pending_GetCurrentProgress_Click(object sender, EventArgs e)
        {
            foreach (JobToDisplay job in GetSoftwareDistributionJobsOfItems(listView_Software_Pending.Items.Cast<ListViewItem>()))
            {
                ClientStrk client = GetSoftwareDistributionJobClient(job);
                if (client != null)
                {
                    FormActionQueueHandling.AddNewAction(client, (byte)Tasknumber.SoftwareDistributionRequestProgressItem, ActionMode.start);
                    new Thread_DKICurrentTaskProgress(job, client);
                }
            }
        }

        /// <summary>
        /// Uninstalls the packages of the selected completed jobs: one uninstall task per job's
        /// client (the package is on the gateway already, so nothing is uploaded).
        /// </summary>
        private void pictureBox_Software_Installed_Delete_Click(object sender, EventArgs e)
        {
            foreach (JobToDisplay job in GetSoftwareDistributionJobsOfItems(listView_Software_Installed.SelectedItems.Cast<ListViewItem>()))
            {
                ClientStrk client = GetSoftwareDistributionJobClient(job);
                if (client != null && job.SoftwarePackage.UninstallAvailable)
                {
                    SoftwarePackageToDisplay package = job.SoftwarePackage;
                    FormActionQueueHandling.AddNewAction(client, (byte)Tasknumber.SoftwareDistributionTaskAddingEnd, ActionMode.start);
                    new Thread_DKIUploadTask(SoftwareDistribution.Class_DKILibrary.GetInstance(mainOptions.HDGUARDdeployPackagesFolder).GetPackageFilePath(package), client, package, DeployOptions.None, null,
                        (code, cl, jobId, kind) => SoftwareDistributionUninstallTaskAdded(code, cl, package), (byte)Tasknumber.SoftwareDistributionTaskAddingEnd, null, DeployActions.Uninstall);
                }
            }
        }

        private void SoftwareDistributionUninstallTaskAdded(ushort inResultCode, ClientStrk inClient, SoftwarePackageToDisplay inPackage)
        {
            if (inResultCode == 0)
            {
                ClientStillShowAndTaskEntryHasBeenAdded(inClient, DeployActions.Uninstall, (byte)Tasknumber.SoftwareDistributionTaskAddingEnd, inPackage);
            }
            else
            {
                BeginInvoke(new Action(() => FormActionQueueHandling.ModifyAction(inClient.Name, inClient.Signature.Name, (byte)Tasknumber.SoftwareDistributionTaskAddingEnd, ActionMode.Error, inResultCode, inPackage.ToString())));
            }
        }

        /// <summary>
        /// Reports a failed package: the same online report as the menu's.
        /// </summary>
        private void pictureBox_Software_Installed_ReportError_Click(object sender, EventArgs e)
        {
            onlineReportHDGUARDdeployPackageToolStripMenuItem_Click(sender, e);
        }

        /// <summary>
        /// Tells the selected clients to work through their open tasks now.
        /// </summary>
        private void toolStripButton_SoftwareDistributionRunNow_Click(object sender, EventArgs e)
        {
            foreach (ClientStrk client in GetClientData(sender, true))
            {
                TriggerRunOpenSoftwareDistributionTasks(client);
            }
        }

        private void toolStripSplitButton_SoftwareDistributionInitInstallUser_ButtonClick(object sender, EventArgs e)
        {
            ToolStripMenuItem_SoftwareDistributionInitInstallUser_Click(sender, e);
        }

        /// <summary>
        /// Sets up the local install user of the selected clients.
        /// </summary>
        private void ToolStripMenuItem_SoftwareDistributionInitInstallUser_Click(object sender, EventArgs e)
        {
            foreach (ClientStrk client in GetClientData(sender, true))
            {
                TriggerInitDeployUser(client);
            }
        }

        /// <summary>
        /// Sets up the local install user of the selected clients with a password the user enters.
        /// </summary>
        private void ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD_Click(object sender, EventArgs e)
        {
            List<ClientStrk> clients = GetClientData(sender, true);
            using (Form_SoftwareDistributionInitPwd form = new Form_SoftwareDistributionInitPwd(mainOptions))
            {
                if (clients.Count > 0 && form.ShowDialog(this) == DialogResult.OK)
                {
                    foreach (ClientStrk client in clients)
                    {
                        TriggerInitDeployUser(client, form.NewEnteredPassword);
                    }
                }
            }
        }

        /// <summary>
        /// The install environment set-up asks for the install user's password (the same dialog).
        /// </summary>
        private void ToolStripMenuItem_SoftwareDistributionInitDKI_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem_SoftwareDistributionInitInstallUserWithPWD_Click(sender, e);
        }
    }
}
