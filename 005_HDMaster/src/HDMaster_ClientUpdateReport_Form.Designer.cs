namespace HDMaster
{
    partial class HDMaster_ClientUpdateReport_Form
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HDMaster_ClientUpdateReport_Form));
            this.flowLayoutPanel_ClientUpdate = new System.Windows.Forms.FlowLayoutPanel();
            this.label_DialogText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // flowLayoutPanel_ClientUpdate
            // 
            resources.ApplyResources(this.flowLayoutPanel_ClientUpdate, "flowLayoutPanel_ClientUpdate");
            this.flowLayoutPanel_ClientUpdate.BackColor = System.Drawing.Color.Transparent;
            this.flowLayoutPanel_ClientUpdate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel_ClientUpdate.Name = "flowLayoutPanel_ClientUpdate";
            // 
            // label_DialogText
            // 
            resources.ApplyResources(this.label_DialogText, "label_DialogText");
            this.label_DialogText.BackColor = System.Drawing.Color.Transparent;
            this.label_DialogText.Name = "label_DialogText";
            // 
            // HDMaster_ClientUpdateReport_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel_ClientUpdate);
            this.Controls.Add(this.label_DialogText);
            this.Name = "HDMaster_ClientUpdateReport_Form";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HDMaster_ClientUpdateReport_Form_FormClosing);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel_ClientUpdate;
        private System.Windows.Forms.Label label_DialogText;
    }
}
