namespace HDMaster
{
    partial class HDMaster_ActionQueue_Form
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components                    = new System.ComponentModel.Container();
            var resources                      = new System.ComponentModel.ComponentResourceManager(typeof(HDMaster_ActionQueue_Form));
            this.listView_ClientActions        = new System.Windows.Forms.ListView();
            this.columnHeader_ClientName       = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_ClientAction     = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_ActionTime       = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_ActionState      = new System.Windows.Forms.ColumnHeader();
            this.imageList_ActionState         = new System.Windows.Forms.ImageList(this.components);
            this.timer_CheckActions            = new System.Windows.Forms.Timer(this.components);
            this.statusStrip_ClientState       = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel_ClientState = new System.Windows.Forms.ToolStripStatusLabel();
            this.statusStrip_ClientState.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView_ClientActions
            // 
            this.listView_ClientActions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.columnHeader_ClientName,
                this.columnHeader_ClientAction,
                this.columnHeader_ActionTime,
                this.columnHeader_ActionState});
            resources.ApplyResources(this.listView_ClientActions, "listView_ClientActions");
            this.listView_ClientActions.FullRowSelect = true;
            this.listView_ClientActions.GridLines      = true;
            this.listView_ClientActions.HideSelection  = false;
            this.listView_ClientActions.MultiSelect    = false;
            this.listView_ClientActions.Name           = "listView_ClientActions";
            this.listView_ClientActions.StateImageList = this.imageList_ActionState;
            this.listView_ClientActions.UseCompatibleStateImageBehavior = false;
            this.listView_ClientActions.View                            = System.Windows.Forms.View.Details;
            this.listView_ClientActions.SelectedIndexChanged           += new System.EventHandler(this.listView1_SelectedIndexChanged);
            this.listView_ClientActions.DoubleClick                    += new System.EventHandler(this.listView1_DoubleClick);
            // 
            // columnHeader_ClientName
            // 
            resources.ApplyResources(this.columnHeader_ClientName, "columnHeader_ClientName");
            // 
            // columnHeader_ClientAction
            // 
            resources.ApplyResources(this.columnHeader_ClientAction, "columnHeader_ClientAction");
            // 
            // columnHeader_ActionTime
            // 
            resources.ApplyResources(this.columnHeader_ActionTime, "columnHeader_ActionTime");
            // 
            // columnHeader_ActionState
            // 
            resources.ApplyResources(this.columnHeader_ActionState, "columnHeader_ActionState");
            // 
            // imageList_ActionState
            // 
            this.imageList_ActionState.ImageStream        = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_ActionState.ImageStream")));
            this.imageList_ActionState.TransparentColor    = System.Drawing.Color.Transparent;
            this.imageList_ActionState.Images.SetKeyName(0, "Error");
            // 
            // timer_CheckActions
            // 
            this.timer_CheckActions.Enabled = true;
            this.timer_CheckActions.Interval = 1500;
            this.timer_CheckActions.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // statusStrip_ClientState
            // 
            this.statusStrip_ClientState.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel_ClientState});
            resources.ApplyResources(this.statusStrip_ClientState, "statusStrip_ClientState");
            this.statusStrip_ClientState.Name = "statusStrip_ClientState";
            // 
            // toolStripStatusLabel_ClientState
            // 
            this.toolStripStatusLabel_ClientState.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel_ClientState.Name = "toolStripStatusLabel_ClientState";
            resources.ApplyResources(this.toolStripStatusLabel_ClientState, "toolStripStatusLabel_ClientState");
            this.toolStripStatusLabel_ClientState.Spring = true;
            // 
            // HDMaster_ActionQueue_Form
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.statusStrip_ClientState);
            this.Controls.Add(this.listView_ClientActions);
            this.Name = "HDMaster_ActionQueue_Form";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActionQueueForm_FormClosing);
            this.statusStrip_ClientState.ResumeLayout(false);
            this.statusStrip_ClientState.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private delegate void AddNewActionDG(HDMShare.ClientStrk inClientStrk, byte inAction, HDMShare.ActionMode inActionMode);

        /// <summary>
        /// Event zum Ändern des Icons im Hauptform
        /// </summary>
        internal delegate void ChangeMainFormActionIcon(object sender, ActionIconShowType inActionIconShowType, int inOpenActions);

        internal delegate void ShowMainFormErrorMsgFkt(object sender, string inName, string inErrorText, ref bool outIsStillShowing);

        internal delegate void ShowMainFormErrorStatusStripFkt(object sender, bool inShow);
        internal event ShowMainFormErrorMsgFkt        ShowMainFormErrorMsg;
        internal event ShowMainFormErrorStatusStripFkt ShowMainFormErrorStatusStrip;


        private System.Windows.Forms.ColumnHeader    columnHeader_ClientName;
        private System.Windows.Forms.ColumnHeader    columnHeader_ClientAction;
        private System.Windows.Forms.ColumnHeader    columnHeader_ActionTime;
        private System.Windows.Forms.ColumnHeader    columnHeader_ActionState;
        private System.Windows.Forms.Timer           timer_CheckActions;
        public  System.Windows.Forms.ListView        listView_ClientActions;
        private System.Windows.Forms.ImageList         imageList_ActionState;
        private System.Windows.Forms.StatusStrip          statusStrip_ClientState;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_ClientState;

        public delegate void CheckClientActionListEntriesDelegate();
    }
}
