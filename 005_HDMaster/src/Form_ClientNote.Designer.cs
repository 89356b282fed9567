namespace HDMaster
{
    partial class Form_ClientNote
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ClientNote));
            this.listView_Messages = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.contextMenuStrip_Messages = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.markAsReadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.markAsUnreadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.button_Delete = new System.Windows.Forms.Button();
            this.button_DeleteAll = new System.Windows.Forms.Button();
            this.button_Save = new System.Windows.Forms.Button();
            this.textBox_MsgText = new System.Windows.Forms.TextBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.pictureBox_Logo = new System.Windows.Forms.PictureBox();
            this.contextMenuStrip_Messages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // listView_Messages
            // 
            resources.ApplyResources(this.listView_Messages, "listView_Messages");
            this.listView_Messages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader2,
            this.columnHeader1});
            this.listView_Messages.ContextMenuStrip = this.contextMenuStrip_Messages;
            this.listView_Messages.FullRowSelect = true;
            this.listView_Messages.HideSelection = false;
            this.listView_Messages.MultiSelect = false;
            this.listView_Messages.Name = "listView_Messages";
            this.listView_Messages.UseCompatibleStateImageBehavior = false;
            this.listView_Messages.View = System.Windows.Forms.View.Details;
            this.listView_Messages.SelectedIndexChanged += new System.EventHandler(this.listView_Messages_SelectedIndexChanged);
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // contextMenuStrip_Messages
            // 
            this.contextMenuStrip_Messages.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.markAsReadToolStripMenuItem,
            this.markAsUnreadToolStripMenuItem});
            this.contextMenuStrip_Messages.Name = "contextMenuStrip_Messages";
            resources.ApplyResources(this.contextMenuStrip_Messages, "contextMenuStrip_Messages");
            this.contextMenuStrip_Messages.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip_Messages_Opening);
            // 
            // markAsReadToolStripMenuItem
            // 
            this.markAsReadToolStripMenuItem.Name = "markAsReadToolStripMenuItem";
            resources.ApplyResources(this.markAsReadToolStripMenuItem, "markAsReadToolStripMenuItem");
            this.markAsReadToolStripMenuItem.Click += new System.EventHandler(this.markAsReadToolStripMenuItem_Click);
            // 
            // markAsUnreadToolStripMenuItem
            // 
            this.markAsUnreadToolStripMenuItem.Name = "markAsUnreadToolStripMenuItem";
            resources.ApplyResources(this.markAsUnreadToolStripMenuItem, "markAsUnreadToolStripMenuItem");
            this.markAsUnreadToolStripMenuItem.Click += new System.EventHandler(this.markAsUnreadToolStripMenuItem_Click);
            // 
            // button_Delete
            // 
            resources.ApplyResources(this.button_Delete, "button_Delete");
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // button_DeleteAll
            // 
            resources.ApplyResources(this.button_DeleteAll, "button_DeleteAll");
            this.button_DeleteAll.Name = "button_DeleteAll";
            this.button_DeleteAll.UseVisualStyleBackColor = true;
            this.button_DeleteAll.Click += new System.EventHandler(this.button_DeleteAll_Click);
            // 
            // button_Save
            // 
            resources.ApplyResources(this.button_Save, "button_Save");
            this.button_Save.Name = "button_Save";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler(this.button_Save_Click);
            // 
            // textBox_MsgText
            // 
            resources.ApplyResources(this.textBox_MsgText, "textBox_MsgText");
            this.textBox_MsgText.Name = "textBox_MsgText";
            this.textBox_MsgText.TextChanged += new System.EventHandler(this.textBox_MsgText_TextChanged);
            // 
            // textBox1
            // 
            this.textBox1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            // 
            // pictureBox_Logo
            // 
            this.pictureBox_Logo.Image = Resource_NewIcons._48x48_ClientNote;
            resources.ApplyResources(this.pictureBox_Logo, "pictureBox_Logo");
            this.pictureBox_Logo.Name = "pictureBox_Logo";
            this.pictureBox_Logo.TabStop = false;
            // 
            // Form_ClientNote
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.pictureBox_Logo);
            this.Controls.Add(this.textBox_MsgText);
            this.Controls.Add(this.button_Save);
            this.Controls.Add(this.button_DeleteAll);
            this.Controls.Add(this.button_Delete);
            this.Controls.Add(this.listView_Messages);
            this.KeyPreview = true;
            this.Name = "Form_ClientNote";
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Form_ClientNote_KeyUp);
            this.contextMenuStrip_Messages.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView listView_Messages;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Button button_Delete;
        private System.Windows.Forms.Button button_DeleteAll;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.TextBox textBox_MsgText;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.PictureBox pictureBox_Logo;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip_Messages;
        private System.Windows.Forms.ToolStripMenuItem markAsReadToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem markAsUnreadToolStripMenuItem;
    }
}
