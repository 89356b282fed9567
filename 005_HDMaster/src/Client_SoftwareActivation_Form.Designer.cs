namespace HDMaster
{
    partial class Client_SoftwareActivation_Form
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Client_SoftwareActivation_Form));
            this.listView_Clients = new System.Windows.Forms.ListView();
            this.columnHeader_ClientName = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_RequestData = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_OnlineActivation = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_SendActivationData = new System.Windows.Forms.ColumnHeader();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_DialogText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // listView_Clients
            // 
            resources.ApplyResources(this.listView_Clients, "listView_Clients");
            this.listView_Clients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_ClientName,
            this.columnHeader_RequestData,
            this.columnHeader_OnlineActivation,
            this.columnHeader_SendActivationData});
            this.listView_Clients.Name = "listView_Clients";
            this.listView_Clients.UseCompatibleStateImageBehavior = false;
            this.listView_Clients.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader_ClientName
            // 
            resources.ApplyResources(this.columnHeader_ClientName, "columnHeader_ClientName");
            // 
            // columnHeader_RequestData
            // 
            resources.ApplyResources(this.columnHeader_RequestData, "columnHeader_RequestData");
            // 
            // columnHeader_OnlineActivation
            // 
            resources.ApplyResources(this.columnHeader_OnlineActivation, "columnHeader_OnlineActivation");
            // 
            // columnHeader_SendActivationData
            // 
            resources.ApplyResources(this.columnHeader_SendActivationData, "columnHeader_SendActivationData");
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label_DialogText
            // 
            resources.ApplyResources(this.label_DialogText, "label_DialogText");
            this.label_DialogText.BackColor = System.Drawing.Color.Transparent;
            this.label_DialogText.Name = "label_DialogText";
            // 
            // Client_SoftwareActivation_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_Close;
            this.Controls.Add(this.label_DialogText);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.listView_Clients);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Client_SoftwareActivation_Form";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Client_SoftwareActivation_Form_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ListView listView_Clients;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.ColumnHeader columnHeader_ClientName;
        private System.Windows.Forms.ColumnHeader columnHeader_RequestData;
        private System.Windows.Forms.ColumnHeader columnHeader_OnlineActivation;
        private System.Windows.Forms.ColumnHeader columnHeader_SendActivationData;
        private System.Windows.Forms.Label label_DialogText;
    }
}
