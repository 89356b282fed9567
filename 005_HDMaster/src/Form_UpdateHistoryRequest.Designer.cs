namespace HDMaster
{
    partial class Form_UpdateHistoryRequest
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_UpdateHistoryRequest));
            this.button_No = new System.Windows.Forms.Button();
            this.button_Yes = new System.Windows.Forms.Button();
            this.label_StartText = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox_History = new System.Windows.Forms.TextBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label_History = new System.Windows.Forms.Label();
            this.panel_Line = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // button_No
            // 
            resources.ApplyResources(this.button_No, "button_No");
            this.button_No.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_No.Name = "button_No";
            this.button_No.UseVisualStyleBackColor = true;
            // 
            // button_Yes
            // 
            resources.ApplyResources(this.button_Yes, "button_Yes");
            this.button_Yes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.button_Yes.Name = "button_Yes";
            this.button_Yes.UseVisualStyleBackColor = true;
            // 
            // label_StartText
            // 
            resources.ApplyResources(this.label_StartText, "label_StartText");
            this.label_StartText.Name = "label_StartText";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // textBox_History
            // 
            resources.ApplyResources(this.textBox_History, "textBox_History");
            this.textBox_History.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_History.Name = "textBox_History";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::HDMaster.Resource_NewIcons._96x96_Update;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label_History
            // 
            resources.ApplyResources(this.label_History, "label_History");
            this.label_History.Name = "label_History";
            // 
            // panel_Line
            // 
            resources.ApplyResources(this.panel_Line, "panel_Line");
            this.panel_Line.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Line.Name = "panel_Line";
            // 
            // Form_UpdateHistoryRequest
            // 
            this.AcceptButton = this.button_Yes;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_No;
            this.Controls.Add(this.panel_Line);
            this.Controls.Add(this.label_History);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.textBox_History);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label_StartText);
            this.Controls.Add(this.button_Yes);
            this.Controls.Add(this.button_No);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_UpdateHistoryRequest";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button button_No;
        private System.Windows.Forms.Button button_Yes;
        private System.Windows.Forms.Label label_StartText;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBox_History;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label_History;
        private System.Windows.Forms.Panel panel_Line;
    }
}
