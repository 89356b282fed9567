namespace HDMaster
{
    partial class Form_ValidateCentralServiceUpdateFolder
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Clean up any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_ValidateCentralServiceUpdateFolder));
            this.label_Description = new System.Windows.Forms.Label();
            this.label_prerequirements = new System.Windows.Forms.Label();
            this.progressBar_Prerequirements = new VistaStyleProgressBar.ProgressBar();
            this.label_localFiles = new System.Windows.Forms.Label();
            this.progressBar_localFiles = new VistaStyleProgressBar.ProgressBar();
            this.progressBar_remoteFiles = new VistaStyleProgressBar.ProgressBar();
            this.label_remoteFiles = new System.Windows.Forms.Label();
            this.progressBar_Synchronising = new VistaStyleProgressBar.ProgressBar();
            this.label_Synchronising = new System.Windows.Forms.Label();
            this.button_Close = new System.Windows.Forms.Button();
            this.label_State = new System.Windows.Forms.Label();
            this.label_StateValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_Description
            // 
            resources.ApplyResources(this.label_Description, "label_Description");
            this.label_Description.Name = "label_Description";
            // 
            // label_prerequirements
            // 
            resources.ApplyResources(this.label_prerequirements, "label_prerequirements");
            this.label_prerequirements.Name = "label_prerequirements";
            // 
            // progressBar_Prerequirements
            // 
            resources.ApplyResources(this.progressBar_Prerequirements, "progressBar_Prerequirements");
            this.progressBar_Prerequirements.BackColor = System.Drawing.Color.Transparent;
            this.progressBar_Prerequirements.Name = "progressBar_Prerequirements";
            this.progressBar_Prerequirements.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            // 
            // label_localFiles
            // 
            resources.ApplyResources(this.label_localFiles, "label_localFiles");
            this.label_localFiles.Name = "label_localFiles";
            // 
            // progressBar_localFiles
            // 
            resources.ApplyResources(this.progressBar_localFiles, "progressBar_localFiles");
            this.progressBar_localFiles.BackColor = System.Drawing.Color.Transparent;
            this.progressBar_localFiles.Name = "progressBar_localFiles";
            this.progressBar_localFiles.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            // 
            // progressBar_remoteFiles
            // 
            resources.ApplyResources(this.progressBar_remoteFiles, "progressBar_remoteFiles");
            this.progressBar_remoteFiles.BackColor = System.Drawing.Color.Transparent;
            this.progressBar_remoteFiles.Name = "progressBar_remoteFiles";
            this.progressBar_remoteFiles.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            // 
            // label_remoteFiles
            // 
            resources.ApplyResources(this.label_remoteFiles, "label_remoteFiles");
            this.label_remoteFiles.Name = "label_remoteFiles";
            // 
            // progressBar_Synchronising
            // 
            resources.ApplyResources(this.progressBar_Synchronising, "progressBar_Synchronising");
            this.progressBar_Synchronising.BackColor = System.Drawing.Color.Transparent;
            this.progressBar_Synchronising.Name = "progressBar_Synchronising";
            this.progressBar_Synchronising.StartColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(211)))), ((int)(((byte)(40)))));
            // 
            // label_Synchronising
            // 
            resources.ApplyResources(this.label_Synchronising, "label_Synchronising");
            this.label_Synchronising.Name = "label_Synchronising";
            // 
            // button_Close
            // 
            resources.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.Name = "button_Close";
            this.button_Close.UseVisualStyleBackColor = true;
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // label_State
            // 
            resources.ApplyResources(this.label_State, "label_State");
            this.label_State.Name = "label_State";
            // 
            // label_StateValue
            // 
            resources.ApplyResources(this.label_StateValue, "label_StateValue");
            this.label_StateValue.Name = "label_StateValue";
            this.label_StateValue.Click += new System.EventHandler(this.label_StateValue_Click);
            // 
            // Form_ValidateCentralServiceUpdateFolder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_StateValue);
            this.Controls.Add(this.label_State);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.progressBar_Synchronising);
            this.Controls.Add(this.label_Synchronising);
            this.Controls.Add(this.progressBar_remoteFiles);
            this.Controls.Add(this.label_remoteFiles);
            this.Controls.Add(this.progressBar_localFiles);
            this.Controls.Add(this.label_localFiles);
            this.Controls.Add(this.progressBar_Prerequirements);
            this.Controls.Add(this.label_prerequirements);
            this.Controls.Add(this.label_Description);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Form_ValidateCentralServiceUpdateFolder";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Description;
        private System.Windows.Forms.Label label_prerequirements;
        private VistaStyleProgressBar.ProgressBar progressBar_Prerequirements;
        private System.Windows.Forms.Label label_localFiles;
        private VistaStyleProgressBar.ProgressBar progressBar_localFiles;
        private VistaStyleProgressBar.ProgressBar progressBar_remoteFiles;
        private System.Windows.Forms.Label label_remoteFiles;
        private VistaStyleProgressBar.ProgressBar progressBar_Synchronising;
        private System.Windows.Forms.Label label_Synchronising;
        private System.Windows.Forms.Button button_Close;
        private System.Windows.Forms.Label label_State;
        private System.Windows.Forms.Label label_StateValue;
    }
}
