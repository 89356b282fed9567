using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// Overview of the client licences (signatures) the master knows, with the clients that use
    /// each of them. Checked licences can be ordered/extended on the licensing web page
    /// (Form_LicenseoverviewOrder). One instance lives for the whole run; closing only hides it.
    /// </summary>
    public class Form_Licenseoverview : Form
    {
        private IContainer components;
        /// <summary>
        /// One resource manager serves both the designer layout and the detail labels looked up by
        /// key.
        /// </summary>
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(Form_Licenseoverview));
        private SplitContainer splitContainer;
        private TreeView treeView_Licenses;
        private ListView listView_Details;
        private ColumnHeader columnHeader_Property;
        private ColumnHeader columnHeader_Value;
        private Panel panel_Buttons;
        private Button button_Order;
        private Button button_Close;

        public Form_Licenseoverview()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adds the licence, or refreshes it if listed, together with the clients that use it now.
        /// </summary>
        public void AddLicenseToLicenseOverviewTreeView(SignatureStrk inSignature)
        {
            // A null signature is ignored before any thread switch.
            if (inSignature == null)
                return;
            // Calls from other threads are marshalled to the UI thread. Before the handle exists,
            // the call runs directly.
            if (treeView_Licenses.IsHandleCreated && treeView_Licenses.InvokeRequired)
            {
                Invoke(new Action<SignatureStrk>(AddLicenseToLicenseOverviewTreeView), inSignature);
                return;
            }
            // A licence node has the key "Sig" plus the signature name. A node under that key of
            // another type counts as absent, and a new one is added.
            TreeNodeLicenseOverview node = treeView_Licenses.Nodes["Sig" + inSignature.Name] as TreeNodeLicenseOverview;
            if (node == null)
            {
                node = new TreeNodeLicenseOverview(inSignature);
                treeView_Licenses.Nodes.Add(node);
            }
            else
            {
                // On refresh the node keeps its check state and its client children.
                node.Data = inSignature;
                node.Text = inSignature.FormatedName;
            }

            List<string> clientnames;
            Clients clients = Clients.GetInstance();
            // Clientlist is read only under the lock on the Clients instance. The names are copied
            // out so the tree changes happen outside the lock.
            lock (clients)
                clientnames = clients.Clientlist.Values
                    .Where(c => c != null && c.Signature != null && c.Signature.Name == inSignature.Name)
                    .Select(c => c.Name).OrderBy(n => n).ToList();
            // Client nodes are keyed by name, so a client already listed is not added twice.
            // Clients that left this licence are only removed by
            // RemoveClientFromLicenseOverviewTreeView.
            foreach (string name in clientnames)
                if (!node.Nodes.ContainsKey(name))
                    node.Nodes.Add(name, name, "Client", "Client");

            // The details are refreshed only when the licence node itself is selected.
            if (treeView_Licenses.SelectedNode == node)
                ShowDetails(inSignature);
        }

        /// <summary>
        /// Removes the client from every licence it is listed under.
        /// </summary>
        public void RemoveClientFromLicenseOverviewTreeView(string inClientName)
        {
            if (treeView_Licenses.IsHandleCreated && treeView_Licenses.InvokeRequired)
            {
                Invoke(new Action<string>(RemoveClientFromLicenseOverviewTreeView), inClientName);
                return;
            }
            // Client nodes are keyed by client name, so one call clears the client from every
            // licence.
            foreach (TreeNode licnode in treeView_Licenses.Nodes)
                licnode.Nodes.RemoveByKey(inClientName);
        }

        private void ShowDetails(SignatureStrk inSignature)
        {
            // The list is cleared first, so a null signature leaves it empty.
            listView_Details.Items.Clear();
            if (inSignature == null)
                return;
            AddDetail("Detail_Signature", inSignature.FormatedName);
            AddDetail("Detail_Release", inSignature.FormatedKeyRelease);
            AddDetail("Detail_MaxClients", inSignature.formatedMaxClients);
            AddDetail("Detail_UsedClients", inSignature.Clientcount.ToString());
            // DateTime.MinValue means no expiry date, and then no row is shown. A past date gets
            // the "expired" label instead.
            if (inSignature.ExpireDate != DateTime.MinValue)
                AddDetail(inSignature.LicenseIsExpired ? "Detail_Expired" : "Detail_ExpireDate", inSignature.ExpireDate.ToShortDateString());
        }

        private void AddDetail(string inResourceKey, string inValue)
        {
            // A missing value shows as an empty cell.
            listView_Details.Items.Add(new ListViewItem(new[] { resources.GetString(inResourceKey), inValue ?? string.Empty }));
        }

        private void treeView_Licenses_AfterSelect(object sender, TreeViewEventArgs e)
        {
            TreeNode node = e.Node;
            // A selected client node shows the details of the licence above it.
            while (node != null && !(node is TreeNodeLicenseOverview))
                node = node.Parent;
            ShowDetails((node as TreeNodeLicenseOverview)?.Data);
        }

        private void treeView_Licenses_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only the licence nodes count; a checked client node alone does not enable ordering.
            button_Order.Enabled = treeView_Licenses.Nodes.Cast<TreeNode>().Any(n => n.Checked);
        }

        /// <summary>
        /// Opens the order page for the checked licences (their signatures, comma separated).
        /// </summary>
        private void button_Order_Click(object sender, EventArgs e)
        {
            // Each name is URL-encoded before joining, so a comma inside a name cannot split the
            // list. Nodes without Data are left out.
            string signatures = string.Join(",", treeView_Licenses.Nodes.OfType<TreeNodeLicenseOverview>()
                .Where(n => n.Checked && n.Data != null).Select(n => HttpUtility.UrlEncode(n.Data.Name)));
            // With nothing checked, no order dialog opens.
            if (signatures.Length == 0)
                return;
            using (Form_LicenseoverviewOrder orderForm = new Form_LicenseoverviewOrder(signatures))
                orderForm.ShowDialog(this);
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            // The form is hidden, not closed, so the one instance stays usable.
            Visible = false;
        }

        private void Form_Licenseoverview_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only a close by the user hides the form; shutdown and other reasons still close it.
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
            components = new Container();
            splitContainer = new SplitContainer();
            treeView_Licenses = new TreeView();
            listView_Details = new ListView();
            columnHeader_Property = new ColumnHeader();
            columnHeader_Value = new ColumnHeader();
            panel_Buttons = new Panel();
            button_Order = new Button();
            button_Close = new Button();
            ((ISupportInitialize)splitContainer).BeginInit();
            splitContainer.Panel1.SuspendLayout();
            splitContainer.Panel2.SuspendLayout();
            splitContainer.SuspendLayout();
            panel_Buttons.SuspendLayout();
            SuspendLayout();
            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Name = "splitContainer";
            splitContainer.Panel1.Controls.Add(treeView_Licenses);
            splitContainer.Panel2.Controls.Add(listView_Details);
            treeView_Licenses.CheckBoxes = true;
            treeView_Licenses.Dock = DockStyle.Fill;
            treeView_Licenses.HideSelection = false;
            treeView_Licenses.Name = "treeView_Licenses";
            treeView_Licenses.AfterSelect += treeView_Licenses_AfterSelect;
            treeView_Licenses.AfterCheck += treeView_Licenses_AfterCheck;
            resources.ApplyResources(columnHeader_Property, "columnHeader_Property");
            resources.ApplyResources(columnHeader_Value, "columnHeader_Value");
            listView_Details.Columns.AddRange(new[] { columnHeader_Property, columnHeader_Value });
            listView_Details.Dock = DockStyle.Fill;
            listView_Details.FullRowSelect = true;
            listView_Details.Name = "listView_Details";
            listView_Details.UseCompatibleStateImageBehavior = false;
            listView_Details.View = View.Details;
            resources.ApplyResources(panel_Buttons, "panel_Buttons");
            panel_Buttons.Dock = DockStyle.Bottom;
            panel_Buttons.Controls.Add(button_Order);
            panel_Buttons.Controls.Add(button_Close);
            panel_Buttons.Name = "panel_Buttons";
            resources.ApplyResources(button_Order, "button_Order");
            button_Order.Enabled = false;
            button_Order.Name = "button_Order";
            button_Order.UseVisualStyleBackColor = true;
            button_Order.Click += button_Order_Click;
            resources.ApplyResources(button_Close, "button_Close");
            button_Close.Name = "button_Close";
            button_Close.UseVisualStyleBackColor = true;
            button_Close.Click += button_Close_Click;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainer);
            Controls.Add(panel_Buttons);
            Name = "Form_Licenseoverview";
            FormClosing += Form_Licenseoverview_FormClosing;
            splitContainer.Panel1.ResumeLayout(false);
            splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)splitContainer).EndInit();
            splitContainer.ResumeLayout(false);
            panel_Buttons.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
