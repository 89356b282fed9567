namespace HDMaster
{
    partial class SoftwareDistributionSearchObject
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SoftwareDistributionSearchObject));
            this.panel_Background = new System.Windows.Forms.Panel();
            this.label_Hints = new System.Windows.Forms.Label();
            this.panel_LineHints = new System.Windows.Forms.Panel();
            this.label_ShowHintState = new System.Windows.Forms.Label();
            this.label_DescriptionTextShowMore = new System.Windows.Forms.Label();
            this.label_DownloadSizeValue = new System.Windows.Forms.Label();
            this.label_Manufacturer = new System.Windows.Forms.Label();
            this.label_ManufacturerValue = new System.Windows.Forms.Label();
            this.label_DownloadState = new System.Windows.Forms.Label();
            this.label_Caption = new System.Windows.Forms.Label();
            this.pictureBox_Download = new System.Windows.Forms.PictureBox();
            this.pictureBox_Logo = new System.Windows.Forms.PictureBox();
            this.label_DownloadStateValue = new System.Windows.Forms.Label();
            this.pictureBox_State = new System.Windows.Forms.PictureBox();
            this.label_DescriptionText = new System.Windows.Forms.Label();
            this.imageList_Download = new System.Windows.Forms.ImageList(this.components);
            this.toolTip_Caption = new System.Windows.Forms.ToolTip(this.components);
            this.toggleButton_ShowHint = new ToggleButton_Demo.ToggleButton();
            this.panel_Background.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Download)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Logo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_State)).BeginInit();
            this.SuspendLayout();
            // 
            // panel_Background
            // 
            this.panel_Background.BackColor = System.Drawing.Color.White;
            this.panel_Background.BackgroundImage = global::HDMaster.Properties.Resources._700x153_SoftwareDistribution_SearchObj_Background_lightgray;
            resources.ApplyResources(this.panel_Background, "panel_Background");
            this.panel_Background.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel_Background.Controls.Add(this.label_Hints);
            this.panel_Background.Controls.Add(this.panel_LineHints);
            this.panel_Background.Controls.Add(this.label_ShowHintState);
            this.panel_Background.Controls.Add(this.toggleButton_ShowHint);
            this.panel_Background.Controls.Add(this.label_DescriptionTextShowMore);
            this.panel_Background.Controls.Add(this.label_DownloadSizeValue);
            this.panel_Background.Controls.Add(this.label_Manufacturer);
            this.panel_Background.Controls.Add(this.label_ManufacturerValue);
            this.panel_Background.Controls.Add(this.label_DownloadState);
            this.panel_Background.Controls.Add(this.label_Caption);
            this.panel_Background.Controls.Add(this.pictureBox_Download);
            this.panel_Background.Controls.Add(this.pictureBox_Logo);
            this.panel_Background.Controls.Add(this.label_DownloadStateValue);
            this.panel_Background.Controls.Add(this.pictureBox_State);
            this.panel_Background.Controls.Add(this.label_DescriptionText);
            this.panel_Background.Name = "panel_Background";
            // 
            // label_Hints
            // 
            resources.ApplyResources(this.label_Hints, "label_Hints");
            this.label_Hints.BackColor = System.Drawing.Color.Transparent;
            this.label_Hints.ForeColor = System.Drawing.Color.FromArgb(47, 77, 115);
            this.label_Hints.Name = "label_Hints";
            // 
            // panel_LineHints
            // 
            this.panel_LineHints.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.panel_LineHints, "panel_LineHints");
            this.panel_LineHints.Name = "panel_LineHints";
            // 
            // label_ShowHintState
            // 
            resources.ApplyResources(this.label_ShowHintState, "label_ShowHintState");
            this.label_ShowHintState.BackColor = System.Drawing.Color.Transparent;
            this.label_ShowHintState.Name = "label_ShowHintState";
            // 
            // label_DescriptionTextShowMore
            // 
            resources.ApplyResources(this.label_DescriptionTextShowMore, "label_DescriptionTextShowMore");
            this.label_DescriptionTextShowMore.BackColor = System.Drawing.Color.Transparent;
            this.label_DescriptionTextShowMore.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_DescriptionTextShowMore.Name = "label_DescriptionTextShowMore";
            this.label_DescriptionTextShowMore.Click += new System.EventHandler(this.label_DescriptionTextShowMore_Click);
            this.label_DescriptionTextShowMore.MouseEnter += new System.EventHandler(this.label_DescriptionTextShowMore_MouseEnter);
            this.label_DescriptionTextShowMore.MouseLeave += new System.EventHandler(this.label_DescriptionTextShowMore_MouseLeave);
            // 
            // label_DownloadSizeValue
            // 
            resources.ApplyResources(this.label_DownloadSizeValue, "label_DownloadSizeValue");
            this.label_DownloadSizeValue.BackColor = System.Drawing.Color.Transparent;
            this.label_DownloadSizeValue.Name = "label_DownloadSizeValue";
            // 
            // label_Manufacturer
            // 
            resources.ApplyResources(this.label_Manufacturer, "label_Manufacturer");
            this.label_Manufacturer.BackColor = System.Drawing.Color.Transparent;
            this.label_Manufacturer.Name = "label_Manufacturer";
            // 
            // label_ManufacturerValue
            // 
            resources.ApplyResources(this.label_ManufacturerValue, "label_ManufacturerValue");
            this.label_ManufacturerValue.BackColor = System.Drawing.Color.Transparent;
            this.label_ManufacturerValue.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_ManufacturerValue.Name = "label_ManufacturerValue";
            // 
            // label_DownloadState
            // 
            resources.ApplyResources(this.label_DownloadState, "label_DownloadState");
            this.label_DownloadState.BackColor = System.Drawing.Color.Transparent;
            this.label_DownloadState.Name = "label_DownloadState";
            // 
            // label_Caption
            // 
            resources.ApplyResources(this.label_Caption, "label_Caption");
            this.label_Caption.BackColor = System.Drawing.Color.Transparent;
            this.label_Caption.Name = "label_Caption";
            // 
            // pictureBox_Download
            // 
            resources.ApplyResources(this.pictureBox_Download, "pictureBox_Download");
            this.pictureBox_Download.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox_Download.Image = global::HDMaster.Properties.Resources._20x20_SoftwareVerteilung_Download_black;
            this.pictureBox_Download.Name = "pictureBox_Download";
            this.pictureBox_Download.TabStop = false;
            this.pictureBox_Download.Click += new System.EventHandler(this.pictureBox_Download_Click);
            this.pictureBox_Download.MouseEnter += new System.EventHandler(this.pictureBox_Download_MouseEnter);
            this.pictureBox_Download.MouseLeave += new System.EventHandler(this.pictureBox_Download_MouseLeave);
            // 
            // pictureBox_Logo
            // 
            this.pictureBox_Logo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.pictureBox_Logo, "pictureBox_Logo");
            this.pictureBox_Logo.Name = "pictureBox_Logo";
            this.pictureBox_Logo.TabStop = false;
            // 
            // label_DownloadStateValue
            // 
            resources.ApplyResources(this.label_DownloadStateValue, "label_DownloadStateValue");
            this.label_DownloadStateValue.BackColor = System.Drawing.Color.Transparent;
            this.label_DownloadStateValue.ForeColor = System.Drawing.Color.Goldenrod;
            this.label_DownloadStateValue.Name = "label_DownloadStateValue";
            // 
            // pictureBox_State
            // 
            resources.ApplyResources(this.pictureBox_State, "pictureBox_State");
            this.pictureBox_State.Name = "pictureBox_State";
            this.pictureBox_State.TabStop = false;
            // 
            // label_DescriptionText
            // 
            this.label_DescriptionText.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label_DescriptionText, "label_DescriptionText");
            this.label_DescriptionText.Name = "label_DescriptionText";
            // 
            // imageList_Download
            // 
            this.imageList_Download.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_Download.ImageStream")));
            this.imageList_Download.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList_Download.Images.SetKeyName(0, "Download_blue");
            this.imageList_Download.Images.SetKeyName(1, "Download_black");
            this.imageList_Download.Images.SetKeyName(2, "Download_gray");
            // 
            // toggleButton_ShowHint
            // 
            this.toggleButton_ShowHint.ActiveColor = System.Drawing.Color.FromArgb(47, 77, 115);
            this.toggleButton_ShowHint.ActiveText = "On";
            this.toggleButton_ShowHint.BackColor = System.Drawing.Color.White;
            this.toggleButton_ShowHint.InActiveColor = System.Drawing.Color.FromArgb(70, 70, 70);
            this.toggleButton_ShowHint.InActiveText = "Off";
            resources.ApplyResources(this.toggleButton_ShowHint, "toggleButton_ShowHint");
            this.toggleButton_ShowHint.Name = "toggleButton_ShowHint";
            this.toggleButton_ShowHint.SliderColor = System.Drawing.Color.Black;
            this.toggleButton_ShowHint.SlidingAngle = 5;
            this.toggleButton_ShowHint.TextColor = System.Drawing.Color.White;
            this.toggleButton_ShowHint.ToggleState = ToggleButton_Demo.ToggleButton.ToggleButtonState.OFF;
            this.toggleButton_ShowHint.ToggleStyle = ToggleButton_Demo.ToggleButton.ToggleButtonStyle.Windows;
            this.toggleButton_ShowHint.ButtonStateChanged += new ToggleButton_Demo.ToggleButton.ToggleButtonStateChanged(this.toggleButton_ShowHint_ButtonStateChanged);
            this.toggleButton_ShowHint.DoubleClick += new System.EventHandler(this.toggleButton_ShowHint_DoubleClick);
            // 
            // SoftwareDistributionSearchObject
            // 
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.panel_Background);
            resources.ApplyResources(this, "$this");
            this.Name = "SoftwareDistributionSearchObject";
            this.panel_Background.ResumeLayout(false);
            this.panel_Background.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Download)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Logo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_State)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox_Logo;
        private System.Windows.Forms.PictureBox pictureBox_State;
        private System.Windows.Forms.Label label_Caption;
        private System.Windows.Forms.Label label_DescriptionText;
        private System.Windows.Forms.Label label_DownloadStateValue;
        private System.Windows.Forms.Panel panel_Background;
        private System.Windows.Forms.PictureBox pictureBox_Download;
        private System.Windows.Forms.Label label_DownloadState;
        private System.Windows.Forms.Label label_Manufacturer;
        private System.Windows.Forms.Label label_ManufacturerValue;
        private System.Windows.Forms.Label label_DownloadSizeValue;
        private System.Windows.Forms.Label label_DescriptionTextShowMore;
        private System.Windows.Forms.Panel panel_LineHints;
        private System.Windows.Forms.Label label_Hints;
        private System.Windows.Forms.Label label_ShowHintState;
        private ToggleButton_Demo.ToggleButton toggleButton_ShowHint;
        private System.Windows.Forms.ImageList imageList_Download;
        private System.Windows.Forms.ToolTip toolTip_Caption;
    }
}
