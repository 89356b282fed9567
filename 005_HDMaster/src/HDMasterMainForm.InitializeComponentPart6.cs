using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System;
using System.Media;
using System.Drawing.Text;
using Microsoft.Win32;

namespace HDMaster
{
    public partial class HDMasterMainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Controls must already exist; values set after ApplyResources override localized
        /// resources.
        /// </summary>
        private void InitializeComponentPart6()
        {
            var componentResourceManager = new ComponentResourceManager(typeof(HDMasterMainForm));
            //
            //groupBox_PropertiesClientStatus_UnreadNotes
            //
            groupBox_PropertiesClientStatus_UnreadNotes.Name = "groupBox_PropertiesClientStatus_UnreadNotes";
            groupBox_PropertiesClientStatus_UnreadNotes.TabStop = false;
            //
            //label_PropertiesClientStatus_UnreadNotes
            //
            componentResourceManager.ApplyResources(label_PropertiesClientStatus_UnreadNotes, "label_PropertiesClientStatus_UnreadNotes");
            label_PropertiesClientStatus_UnreadNotes.ForeColor = System.Drawing.Color.SteelBlue;
            label_PropertiesClientStatus_UnreadNotes.Name = "label_PropertiesClientStatus_UnreadNotes";
            //
            //pictureBox_PropertiesClientStatus_UnreadNotes
            //
            componentResourceManager.ApplyResources(pictureBox_PropertiesClientStatus_UnreadNotes, "pictureBox_PropertiesClientStatus_UnreadNotes");
            pictureBox_PropertiesClientStatus_UnreadNotes.Image = Resource_NewIcons._38x48_Client_note;
            pictureBox_PropertiesClientStatus_UnreadNotes.Name = "pictureBox_PropertiesClientStatus_UnreadNotes";
            pictureBox_PropertiesClientStatus_UnreadNotes.TabStop = false;
            //
            //groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks
            //
            groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.Controls.Add(label_PropertiesClientStatus_SoftwareDistributionOpenTasks);
            groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.Controls.Add(pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks);
            componentResourceManager.ApplyResources(groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks, "groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks");
            groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.ForeColor = System.Drawing.Color.SteelBlue;
            groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.Name = "groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks";
            groupBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.TabStop = false;
            //
            //label_PropertiesClientStatus_SoftwareDistributionOpenTasks
            //
            componentResourceManager.ApplyResources(label_PropertiesClientStatus_SoftwareDistributionOpenTasks, "label_PropertiesClientStatus_SoftwareDistributionOpenTasks");
            label_PropertiesClientStatus_SoftwareDistributionOpenTasks.ForeColor = System.Drawing.Color.DarkGoldenrod;
            label_PropertiesClientStatus_SoftwareDistributionOpenTasks.Name = "label_PropertiesClientStatus_SoftwareDistributionOpenTasks";
            //
            //pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks
            //
            componentResourceManager.ApplyResources(pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks, "pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks");
            pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.Image = Resource_NewIcons._48x48_Warning;
            pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.Name = "pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks";
            pictureBox_PropertiesClientStatus_SoftwareDistributionOpenTasks.TabStop = false;
            //
            //groupBox_PropertiesClientStatus_SoftwareDistributionRunning
            //
            groupBox_PropertiesClientStatus_SoftwareDistributionRunning.Controls.Add(label_PropertiesClientStatus_SoftwareDistributionRunning);
            groupBox_PropertiesClientStatus_SoftwareDistributionRunning.Controls.Add(pictureBox_PropertiesClientStatus_SoftwareDistributionRunning);
            componentResourceManager.ApplyResources(groupBox_PropertiesClientStatus_SoftwareDistributionRunning, "groupBox_PropertiesClientStatus_SoftwareDistributionRunning");
            groupBox_PropertiesClientStatus_SoftwareDistributionRunning.ForeColor = System.Drawing.Color.SteelBlue;
            groupBox_PropertiesClientStatus_SoftwareDistributionRunning.Name = "groupBox_PropertiesClientStatus_SoftwareDistributionRunning";
            groupBox_PropertiesClientStatus_SoftwareDistributionRunning.TabStop = false;
            //
            //label_PropertiesClientStatus_SoftwareDistributionRunning
            //
            componentResourceManager.ApplyResources(label_PropertiesClientStatus_SoftwareDistributionRunning, "label_PropertiesClientStatus_SoftwareDistributionRunning");
            label_PropertiesClientStatus_SoftwareDistributionRunning.ForeColor = System.Drawing.Color.SteelBlue;
            label_PropertiesClientStatus_SoftwareDistributionRunning.Name = "label_PropertiesClientStatus_SoftwareDistributionRunning";
            //
            //pictureBox_PropertiesClientStatus_SoftwareDistributionRunning
            //
            componentResourceManager.ApplyResources(pictureBox_PropertiesClientStatus_SoftwareDistributionRunning, "pictureBox_PropertiesClientStatus_SoftwareDistributionRunning");
            pictureBox_PropertiesClientStatus_SoftwareDistributionRunning.Image = Resource_NewIcons._48x48_SoftwareVerteilung;
            pictureBox_PropertiesClientStatus_SoftwareDistributionRunning.Name = "pictureBox_PropertiesClientStatus_SoftwareDistributionRunning";
            pictureBox_PropertiesClientStatus_SoftwareDistributionRunning.TabStop = false;
            //
            //groupBox_PropertiesClientStatus_InstallUserWarning
            //
            groupBox_PropertiesClientStatus_InstallUserWarning.Controls.Add(label_PropertiesClientStatus_InstallUserWarning);
            groupBox_PropertiesClientStatus_InstallUserWarning.Controls.Add(pictureBox_PropertiesClientStatus_InstallUserWarning);
            componentResourceManager.ApplyResources(groupBox_PropertiesClientStatus_InstallUserWarning, "groupBox_PropertiesClientStatus_InstallUserWarning");
            groupBox_PropertiesClientStatus_InstallUserWarning.ForeColor = System.Drawing.Color.SteelBlue;
            groupBox_PropertiesClientStatus_InstallUserWarning.Name = "groupBox_PropertiesClientStatus_InstallUserWarning";
            groupBox_PropertiesClientStatus_InstallUserWarning.TabStop = false;
            //
            //label_PropertiesClientStatus_InstallUserWarning
            //
            componentResourceManager.ApplyResources(label_PropertiesClientStatus_InstallUserWarning, "label_PropertiesClientStatus_InstallUserWarning");
            label_PropertiesClientStatus_InstallUserWarning.ForeColor = System.Drawing.Color.Tomato;
            label_PropertiesClientStatus_InstallUserWarning.Name = "label_PropertiesClientStatus_InstallUserWarning";
            //
            //pictureBox_PropertiesClientStatus_InstallUserWarning
            //
            componentResourceManager.ApplyResources(pictureBox_PropertiesClientStatus_InstallUserWarning, "pictureBox_PropertiesClientStatus_InstallUserWarning");
            pictureBox_PropertiesClientStatus_InstallUserWarning.Image = Resource_NewIcons._48x48_SoftwareVerteilung_red;
            pictureBox_PropertiesClientStatus_InstallUserWarning.Name = "pictureBox_PropertiesClientStatus_InstallUserWarning";
            pictureBox_PropertiesClientStatus_InstallUserWarning.TabStop = false;
            //
            //groupBox_PropertiesClientStatus_NoPasswordWarning
            //
            groupBox_PropertiesClientStatus_NoPasswordWarning.Controls.Add(label_PropertiesClientStatus_NoPasswordWarning);
            groupBox_PropertiesClientStatus_NoPasswordWarning.Controls.Add(pictureBox_PropertiesClientStatus_NoPasswordWarning);
            componentResourceManager.ApplyResources(groupBox_PropertiesClientStatus_NoPasswordWarning, "groupBox_PropertiesClientStatus_NoPasswordWarning");
            groupBox_PropertiesClientStatus_NoPasswordWarning.ForeColor = System.Drawing.Color.SteelBlue;
            groupBox_PropertiesClientStatus_NoPasswordWarning.Name = "groupBox_PropertiesClientStatus_NoPasswordWarning";
            groupBox_PropertiesClientStatus_NoPasswordWarning.TabStop = false;
            //
            //label_PropertiesClientStatus_NoPasswordWarning
            //
            componentResourceManager.ApplyResources(label_PropertiesClientStatus_NoPasswordWarning, "label_PropertiesClientStatus_NoPasswordWarning");
            label_PropertiesClientStatus_NoPasswordWarning.ForeColor = System.Drawing.Color.Tomato;
            label_PropertiesClientStatus_NoPasswordWarning.Name = "label_PropertiesClientStatus_NoPasswordWarning";
            //
            //pictureBox_PropertiesClientStatus_NoPasswordWarning
            //
            componentResourceManager.ApplyResources(pictureBox_PropertiesClientStatus_NoPasswordWarning, "pictureBox_PropertiesClientStatus_NoPasswordWarning");
            pictureBox_PropertiesClientStatus_NoPasswordWarning.Image = Resource_NewIcons._48x48_ClientWithoutPassword;
            pictureBox_PropertiesClientStatus_NoPasswordWarning.Name = "pictureBox_PropertiesClientStatus_NoPasswordWarning";
            pictureBox_PropertiesClientStatus_NoPasswordWarning.TabStop = false;
            //
            //flowLayoutPanel2
            //
            componentResourceManager.ApplyResources(flowLayoutPanel2, "flowLayoutPanel2");
            flowLayoutPanel2.Controls.Add(groupBox9);
            flowLayoutPanel2.Controls.Add(groupBox10);
            flowLayoutPanel2.Name = "flowLayoutPanel2";
            //
            //groupBox9
            //
            groupBox9.Controls.Add(label77);
            groupBox9.Controls.Add(label8);
            groupBox9.Controls.Add(label48);
            groupBox9.Controls.Add(label13);
            groupBox9.Controls.Add(label14);
            groupBox9.Controls.Add(label15);
            groupBox9.Controls.Add(label16);
            groupBox9.Controls.Add(label17);
            groupBox9.Controls.Add(label4);
            groupBox9.Controls.Add(label12);
            groupBox9.Controls.Add(label11);
            groupBox9.Controls.Add(label10);
            groupBox9.Controls.Add(label9);
            groupBox9.Controls.Add(label7);
            groupBox9.Controls.Add(label6);
            groupBox9.Controls.Add(label5);
            componentResourceManager.ApplyResources(groupBox9, "groupBox9");
            groupBox9.ForeColor = System.Drawing.Color.SteelBlue;
            groupBox9.Name = "groupBox9";
            groupBox9.TabStop = false;
            //
            //label77
            //
            componentResourceManager.ApplyResources(label77, "label77");
            label77.ForeColor = System.Drawing.SystemColors.ControlText;
            label77.Name = "label77";
            label77.Click += new System.EventHandler(label4_Click);
            label77.MouseEnter += new System.EventHandler(label4_MouseEnter);
            label77.MouseLeave += new System.EventHandler(label4_MouseLeave);
            //
            //label8
            //
            componentResourceManager.ApplyResources(label8, "label8");
            label8.DataBindings.Add(new System.Windows.Forms.Binding("Text", clientStrkBindingSource, "formatedVersion", true));
            label8.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", clientStrkBindingSource, "HasValidVersion", true));
            label8.ForeColor = System.Drawing.SystemColors.ControlText;
            label8.Name = "label8";
            //
            //clientStrkBindingSource
            //
            clientStrkBindingSource.DataSource = typeof(HDMShare.ClientStrk);
            //
            //label48
            //
            componentResourceManager.ApplyResources(label48, "label48");
            label48.ForeColor = System.Drawing.SystemColors.ControlText;
            label48.Name = "label48";
            //
            //label13
            //
            componentResourceManager.ApplyResources(label13, "label13");
            label13.ForeColor = System.Drawing.SystemColors.ControlText;
            label13.Name = "label13";
            //
            //label14
            //
            componentResourceManager.ApplyResources(label14, "label14");
            label14.DataBindings.Add(new System.Windows.Forms.Binding("Text", clientStrkBindingSource, "formatedIP", true));
            label14.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", clientStrkBindingSource, "HasValidIP", true));
            label14.ForeColor = System.Drawing.SystemColors.ControlText;
            label14.Name = "label14";
            //
            //label15
            //
            componentResourceManager.ApplyResources(label15, "label15");
            label15.DataBindings.Add(new System.Windows.Forms.Binding("Text", clientStrkBindingSource, "formatedMAC", true));
            label15.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", clientStrkBindingSource, "HasValidMAC", true));
            label15.ForeColor = System.Drawing.SystemColors.ControlText;
            label15.Name = "label15";
            //
            //label16
            //
            componentResourceManager.ApplyResources(label16, "label16");
            label16.ForeColor = System.Drawing.SystemColors.ControlText;
            label16.Name = "label16";
            //
            //label17
            //
            componentResourceManager.ApplyResources(label17, "label17");
            label17.ForeColor = System.Drawing.SystemColors.ControlText;
            label17.Name = "label17";
            //
            //label4
            //
            componentResourceManager.ApplyResources(label4, "label4");
            label4.Cursor = System.Windows.Forms.Cursors.Hand;
            label4.ForeColor = System.Drawing.SystemColors.ControlText;
            label4.Name = "label4";
            label4.Click += new System.EventHandler(label4_Click);
            label4.MouseEnter += new System.EventHandler(label4_MouseEnter);
            label4.MouseLeave += new System.EventHandler(label4_MouseLeave);
            //
            //label12
            //
            componentResourceManager.ApplyResources(label12, "label12");
            label12.DataBindings.Add(new System.Windows.Forms.Binding("Text", advInfoBindingSource, "formatedOnlinetime", true));
            label12.ForeColor = System.Drawing.SystemColors.ControlText;
            label12.Name = "label12";
            //
            //advInfoBindingSource
            //
            advInfoBindingSource.DataSource = typeof(AdvInfo);
            //
            //label11
            //
            componentResourceManager.ApplyResources(label11, "label11");
            label11.ForeColor = System.Drawing.SystemColors.ControlText;
            label11.Name = "label11";
            //
            //label10
            //
            componentResourceManager.ApplyResources(label10, "label10");
            label10.DataBindings.Add(new System.Windows.Forms.Binding("Text", advInfoBindingSource, "formatedOS", true));
            label10.ForeColor = System.Drawing.SystemColors.ControlText;
            label10.Name = "label10";
            //
            //label9
            //
            componentResourceManager.ApplyResources(label9, "label9");
            label9.DataBindings.Add(new System.Windows.Forms.Binding("Text", advInfoBindingSource, "CurrentUser", true));
            label9.ForeColor = System.Drawing.SystemColors.ControlText;
            label9.Name = "label9";
            //
            //label7
            //
            componentResourceManager.ApplyResources(label7, "label7");
            label7.ForeColor = System.Drawing.SystemColors.ControlText;
            label7.Name = "label7";
            //
            //label6
            //
            componentResourceManager.ApplyResources(label6, "label6");
            label6.ForeColor = System.Drawing.SystemColors.ControlText;
            label6.Name = "label6";
            //
            //label5
            //
            componentResourceManager.ApplyResources(label5, "label5");
            label5.ForeColor = System.Drawing.SystemColors.ControlText;
            label5.Name = "label5";
            //
            //groupBox10
            //
            groupBox10.Controls.Add(label99);
            groupBox10.Controls.Add(progressBar1);
            groupBox10.Controls.Add(label100);
            componentResourceManager.ApplyResources(groupBox10, "groupBox10");
            groupBox10.ForeColor = System.Drawing.Color.SteelBlue;
            groupBox10.Name = "groupBox10";
            groupBox10.TabStop = false;
            //
            //label99
            //
            componentResourceManager.ApplyResources(label99, "label99");
            label99.ForeColor = System.Drawing.SystemColors.ControlText;
            label99.Name = "label99";
            // 
            // progressBar1
            // 
            progressBar1.Animate = false;
            progressBar1.BackColor = System.Drawing.Color.Transparent;
            progressBar1.EndColor = System.Drawing.Color.IndianRed;
            componentResourceManager.ApplyResources(progressBar1, "progressBar1");
            progressBar1.Name = "progressBar1";
            progressBar1.StartColor = System.Drawing.Color.Gold;
            progressBar1.Value = 86;
            //
            //label100
            //
            componentResourceManager.ApplyResources(label100, "label100");
            label100.ForeColor = System.Drawing.SystemColors.ControlText;
            label100.Name = "label100";
            //
            //label3
            //
            componentResourceManager.ApplyResources(label3, "label3");
            label3.DataBindings.Add(new System.Windows.Forms.Binding("Text", clientStrkBindingSource, "Name", true));
            label3.ForeColor = System.Drawing.Color.SteelBlue;
            label3.Name = "label3";
            //
            //panel_PropertiesRoom
            //
            componentResourceManager.ApplyResources(panel_PropertiesRoom, "panel_PropertiesRoom");
            panel_PropertiesRoom.Controls.Add(groupBox_PropertiesRoom);
            panel_PropertiesRoom.Controls.Add(label57);
            panel_PropertiesRoom.Controls.Add(label60);
            panel_PropertiesRoom.Controls.Add(label62);
            panel_PropertiesRoom.Controls.Add(label64);
            panel_PropertiesRoom.Controls.Add(label65);
            panel_PropertiesRoom.Name = "panel_PropertiesRoom";
            //
            //groupBox_PropertiesRoom
            //
            componentResourceManager.ApplyResources(groupBox_PropertiesRoom, "groupBox_PropertiesRoom");
            groupBox_PropertiesRoom.Controls.Add(button_PropertiesRoom_DeleteBackground);
            groupBox_PropertiesRoom.Controls.Add(label_PropertiesRoom_Functions);
            groupBox_PropertiesRoom.Controls.Add(toolStrip_PropertiesRoom);
            groupBox_PropertiesRoom.Controls.Add(checkBox_PropertiesRoom_Edit);
            groupBox_PropertiesRoom.Controls.Add(button_PropertiesRoom_Background);
            groupBox_PropertiesRoom.Controls.Add(label_TeacherConsolePWD);
            groupBox_PropertiesRoom.Controls.Add(textBox_TeacherConsolePWD);
            groupBox_PropertiesRoom.Controls.Add(checkBox_TeacherConsoleEnabled);
            groupBox_PropertiesRoom.Controls.Add(checkBox_HDGUARDTargetMode);
            groupBox_PropertiesRoom.Name = "groupBox_PropertiesRoom";
            groupBox_PropertiesRoom.TabStop = false;
            //
            //button_PropertiesRoom_DeleteBackground
            //

            componentResourceManager.ApplyResources(button_PropertiesRoom_DeleteBackground, "button_PropertiesRoom_DeleteBackground");
            button_PropertiesRoom_DeleteBackground.Image = Resource_NewIcons._24x24_Delete;
            button_PropertiesRoom_DeleteBackground.Name = "button_PropertiesRoom_DeleteBackground";
            toolTipMainFormControls.SetToolTip(button_PropertiesRoom_DeleteBackground, componentResourceManager.GetString("button_PropertiesRoom_DeleteBackground.ToolTip"));
            toolTip_remote.SetToolTip(button_PropertiesRoom_DeleteBackground, componentResourceManager.GetString("button_PropertiesRoom_DeleteBackground.ToolTip1"));
            toolTip_action.SetToolTip(button_PropertiesRoom_DeleteBackground, componentResourceManager.GetString("button_PropertiesRoom_DeleteBackground.ToolTip2"));
            button_PropertiesRoom_DeleteBackground.UseVisualStyleBackColor = true;
            button_PropertiesRoom_DeleteBackground.Click += new System.EventHandler(button5_Click);
            //
            //label_PropertiesRoom_Functions
            //
            componentResourceManager.ApplyResources(label_PropertiesRoom_Functions, "label_PropertiesRoom_Functions");
            label_PropertiesRoom_Functions.Name = "label_PropertiesRoom_Functions";
            //
            //toolStrip_PropertiesRoom
            //
            componentResourceManager.ApplyResources(toolStrip_PropertiesRoom, "toolStrip_PropertiesRoom");
            toolStrip_PropertiesRoom.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip_PropertiesRoom.ImageScalingSize = new System.Drawing.Size(24, 24);
            toolStrip_PropertiesRoom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripButton_PropertiesRoom_WoL, toolStripButton_PropertiesRoom_Shutdown, toolStripSeparator_PropertiesRoom, toolStripButton_PropertiesRoom_LockInternet, toolStripButton_PropertiesRoom_LockUSB, toolStripButton_PropertiesRoom_LockScreen, toolStripButton_PropertiesRoom_LockPrinter, toolStripButton_PropertiesRoom_LockAudio });
            toolStrip_PropertiesRoom.Name = "toolStrip_PropertiesRoom";
            toolStrip_PropertiesRoom.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            //
            //toolStripButton_PropertiesRoom_WoL
            //
            toolStripButton_PropertiesRoom_WoL.CheckOnClick = true;
            toolStripButton_PropertiesRoom_WoL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            componentResourceManager.ApplyResources(toolStripButton_PropertiesRoom_WoL, "toolStripButton_PropertiesRoom_WoL");
            toolStripButton_PropertiesRoom_WoL.Image = Resource_NewIcons._24x24_WoL;
            toolStripButton_PropertiesRoom_WoL.Name = "toolStripButton_PropertiesRoom_WoL";
            toolStripButton_PropertiesRoom_WoL.CheckedChanged += new System.EventHandler(TeacherConsoleFkt_toolStripButton_Click);
            //
            //toolStripButton_PropertiesRoom_Shutdown
            //
            toolStripButton_PropertiesRoom_Shutdown.CheckOnClick = true;
            toolStripButton_PropertiesRoom_Shutdown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            componentResourceManager.ApplyResources(toolStripButton_PropertiesRoom_Shutdown, "toolStripButton_PropertiesRoom_Shutdown");
            toolStripButton_PropertiesRoom_Shutdown.Image = Resource_NewIcons._24x24_shutdown;
            toolStripButton_PropertiesRoom_Shutdown.Name = "toolStripButton_PropertiesRoom_Shutdown";
            toolStripButton_PropertiesRoom_Shutdown.Click += new System.EventHandler(TeacherConsoleFkt_toolStripButton_Click);
            //
            //toolStripSeparator_PropertiesRoom
            //
            toolStripSeparator_PropertiesRoom.Name = "toolStripSeparator_PropertiesRoom";
            componentResourceManager.ApplyResources(toolStripSeparator_PropertiesRoom, "toolStripSeparator_PropertiesRoom");
            //
            //toolStripButton_PropertiesRoom_LockInternet
            //
            toolStripButton_PropertiesRoom_LockInternet.CheckOnClick = true;
            toolStripButton_PropertiesRoom_LockInternet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            componentResourceManager.ApplyResources(toolStripButton_PropertiesRoom_LockInternet, "toolStripButton_PropertiesRoom_LockInternet");
            toolStripButton_PropertiesRoom_LockInternet.Image = Resource_NewIcons._24x24_lockInternet;
            toolStripButton_PropertiesRoom_LockInternet.Name = "toolStripButton_PropertiesRoom_LockInternet";
            toolStripButton_PropertiesRoom_LockInternet.Click += new System.EventHandler(TeacherConsoleFkt_toolStripButton_Click);
            //
            //toolStripButton_PropertiesRoom_LockUSB
            //
            toolStripButton_PropertiesRoom_LockUSB.CheckOnClick = true;
            toolStripButton_PropertiesRoom_LockUSB.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            componentResourceManager.ApplyResources(toolStripButton_PropertiesRoom_LockUSB, "toolStripButton_PropertiesRoom_LockUSB");
            toolStripButton_PropertiesRoom_LockUSB.Image = Resource_NewIcons._24x24_LockUSB;
            toolStripButton_PropertiesRoom_LockUSB.Name = "toolStripButton_PropertiesRoom_LockUSB";
            toolStripButton_PropertiesRoom_LockUSB.Click += new System.EventHandler(TeacherConsoleFkt_toolStripButton_Click);
            //
            //toolStripButton_PropertiesRoom_LockScreen
            //
            toolStripButton_PropertiesRoom_LockScreen.CheckOnClick = true;
            toolStripButton_PropertiesRoom_LockScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            componentResourceManager.ApplyResources(toolStripButton_PropertiesRoom_LockScreen, "toolStripButton_PropertiesRoom_LockScreen");
            toolStripButton_PropertiesRoom_LockScreen.Image = Resource_NewIcons._24x24_LockScreen;
            toolStripButton_PropertiesRoom_LockScreen.Name = "toolStripButton_PropertiesRoom_LockScreen";
            toolStripButton_PropertiesRoom_LockScreen.Click += new System.EventHandler(TeacherConsoleFkt_toolStripButton_Click);
            //
            //toolStripButton_PropertiesRoom_LockPrinter
            //
            toolStripButton_PropertiesRoom_LockPrinter.CheckOnClick = true;
            toolStripButton_PropertiesRoom_LockPrinter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            componentResourceManager.ApplyResources(toolStripButton_PropertiesRoom_LockPrinter, "toolStripButton_PropertiesRoom_LockPrinter");
            toolStripButton_PropertiesRoom_LockPrinter.Image = Resource_NewIcons._24x24_LockPrinter;
            toolStripButton_PropertiesRoom_LockPrinter.Name = "toolStripButton_PropertiesRoom_LockPrinter";
            toolStripButton_PropertiesRoom_LockPrinter.Click += new System.EventHandler(TeacherConsoleFkt_toolStripButton_Click);
            //
            //toolStripButton_PropertiesRoom_LockAudio
            //
            toolStripButton_PropertiesRoom_LockAudio.CheckOnClick = true;
            toolStripButton_PropertiesRoom_LockAudio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            componentResourceManager.ApplyResources(toolStripButton_PropertiesRoom_LockAudio, "toolStripButton_PropertiesRoom_LockAudio");
            toolStripButton_PropertiesRoom_LockAudio.Image = Resource_NewIcons._24x24_LockAudio;
            toolStripButton_PropertiesRoom_LockAudio.Name = "toolStripButton_PropertiesRoom_LockAudio";
            toolStripButton_PropertiesRoom_LockAudio.Click += new System.EventHandler(TeacherConsoleFkt_toolStripButton_Click);
            //
            //checkBox_PropertiesRoom_Edit
            //
            componentResourceManager.ApplyResources(checkBox_PropertiesRoom_Edit, "checkBox_PropertiesRoom_Edit");
            checkBox_PropertiesRoom_Edit.DataBindings.Add(new System.Windows.Forms.Binding("Checked", roomStrkBindingSource, "ModifyEnabled", true));
            checkBox_PropertiesRoom_Edit.ForeColor = System.Drawing.SystemColors.HotTrack;
            checkBox_PropertiesRoom_Edit.Name = "checkBox_PropertiesRoom_Edit";
            checkBox_PropertiesRoom_Edit.UseVisualStyleBackColor = true;
            checkBox_PropertiesRoom_Edit.CheckedChanged += new System.EventHandler(checkBox2_CheckedChanged);
            //
            //roomStrkBindingSource
            //
            roomStrkBindingSource.DataSource = typeof(HDMShare.RoomStrk);
            //
            //button_PropertiesRoom_Background
            //
            componentResourceManager.ApplyResources(button_PropertiesRoom_Background, "button_PropertiesRoom_Background");
            button_PropertiesRoom_Background.Name = "button_PropertiesRoom_Background";
            button_PropertiesRoom_Background.UseVisualStyleBackColor = true;
            button_PropertiesRoom_Background.Click += new System.EventHandler(button6_Click);
            //
            //label_TeacherConsolePWD
            //
            componentResourceManager.ApplyResources(label_TeacherConsolePWD, "label_TeacherConsolePWD");
            label_TeacherConsolePWD.Name = "label_TeacherConsolePWD";
            //
            //textBox_TeacherConsolePWD
            //
            textBox_TeacherConsolePWD.DataBindings.Add(new System.Windows.Forms.Binding("Text", roomStrkBindingSource, "TeacherConsolePWD", true));
            componentResourceManager.ApplyResources(textBox_TeacherConsolePWD, "textBox_TeacherConsolePWD");
            textBox_TeacherConsolePWD.Name = "textBox_TeacherConsolePWD";
            textBox_TeacherConsolePWD.UseSystemPasswordChar = true;
            textBox_TeacherConsolePWD.TextChanged += new System.EventHandler(teacherConsolePWDTextBox_TextChanged);
            //
            //checkBox_TeacherConsoleEnabled
            //
            componentResourceManager.ApplyResources(checkBox_TeacherConsoleEnabled, "checkBox_TeacherConsoleEnabled");
            checkBox_TeacherConsoleEnabled.DataBindings.Add(new System.Windows.Forms.Binding("Checked", roomStrkBindingSource, "TeacherConsoleEnabled", true));
            checkBox_TeacherConsoleEnabled.Name = "checkBox_TeacherConsoleEnabled";
            checkBox_TeacherConsoleEnabled.UseVisualStyleBackColor = true;
            checkBox_TeacherConsoleEnabled.CheckedChanged += new System.EventHandler(teacherConsoleEnabledCheckBox_CheckedChanged);
            //
            //checkBox_HDGUARDTargetMode
            //
            componentResourceManager.ApplyResources(checkBox_HDGUARDTargetMode, "checkBox_HDGUARDTargetMode");
            checkBox_HDGUARDTargetMode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", roomStrkBindingSource, "HdguardMode", true));
            checkBox_HDGUARDTargetMode.Name = "checkBox_HDGUARDTargetMode";
            checkBox_HDGUARDTargetMode.UseVisualStyleBackColor = true;
            checkBox_HDGUARDTargetMode.CheckedChanged += new System.EventHandler(hdguardModeCheckBox_CheckedChanged);
            //
            //label57
            //
            componentResourceManager.ApplyResources(label57, "label57");
            label57.DataBindings.Add(new System.Windows.Forms.Binding("Text", roomStrkBindingSource, "ClientcountAsString", true));
            label57.Name = "label57";
            //
            //label60
            //
            componentResourceManager.ApplyResources(label60, "label60");
            label60.Name = "label60";
            label60.Click += new System.EventHandler(label4_Click);
            label60.MouseEnter += new System.EventHandler(label4_MouseEnter);
            label60.MouseLeave += new System.EventHandler(label4_MouseLeave);
            //
            //label62
            //
            componentResourceManager.ApplyResources(label62, "label62");
            label62.Name = "label62";
            //
            //label64
            //
            componentResourceManager.ApplyResources(label64, "label64");
            label64.Name = "label64";
            //
            //label65
            //
            componentResourceManager.ApplyResources(label65, "label65");
            label65.DataBindings.Add(new System.Windows.Forms.Binding("Text", roomStrkBindingSource, "ShowName", true));
            label65.ForeColor = System.Drawing.Color.SteelBlue;
            label65.Name = "label65";
            //
            //panel_PropertiesHeader
            //
            panel_PropertiesHeader.BackColor = System.Drawing.SystemColors.ControlLight;
            panel_PropertiesHeader.Controls.Add(pictureBox_Properties);
            panel_PropertiesHeader.Controls.Add(label_Properties);
            componentResourceManager.ApplyResources(panel_PropertiesHeader, "panel_PropertiesHeader");
            panel_PropertiesHeader.Name = "panel_PropertiesHeader";
            //
            //pictureBox_Properties
            //
            pictureBox_Properties.Image = Resource_NewIcons._24x24_ClientProperties;
            componentResourceManager.ApplyResources(pictureBox_Properties, "pictureBox_Properties");
            pictureBox_Properties.Name = "pictureBox_Properties";
            pictureBox_Properties.TabStop = false;
            pictureBox_Properties.DoubleClick += new System.EventHandler(pictureBox2_DoubleClick);
            //
            //label_Properties
            //
            componentResourceManager.ApplyResources(label_Properties, "label_Properties");
            label_Properties.Name = "label_Properties";
            //
            //contextMenuStrip_ListViewViewModi
            //
            contextMenuStrip_ListViewViewModi.ImageScalingSize = new System.Drawing.Size(24, 24);
            contextMenuStrip_ListViewViewModi.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { thumbnailsToolStripMenuItem1, tilesToolStripMenuItem, iconsToolStripMenuItem, listToolStripMenuItem, detailsToolStripMenuItem, toolStripMenuItem11, arrangeIconsToolStripMenuItem });
            contextMenuStrip_ListViewViewModi.Name = "contextMenuStrip1";
            componentResourceManager.ApplyResources(contextMenuStrip_ListViewViewModi, "contextMenuStrip_ListViewViewModi");
            contextMenuStrip_ListViewViewModi.Opening += new System.ComponentModel.CancelEventHandler(contextMenuStrip1_Opening);
            //
            //thumbnailsToolStripMenuItem1
            //
            thumbnailsToolStripMenuItem1.Image = Resource_NewIcons._24x24_Miniatur;
            componentResourceManager.ApplyResources(thumbnailsToolStripMenuItem1, "thumbnailsToolStripMenuItem1");
            thumbnailsToolStripMenuItem1.Name = "thumbnailsToolStripMenuItem1";
            thumbnailsToolStripMenuItem1.Click += new System.EventHandler(thumbnailsToolStripMenuItem_Click);
            //
            //tilesToolStripMenuItem
            //
            tilesToolStripMenuItem.Image = Resource_NewIcons._24x24_bigSymbol;
            componentResourceManager.ApplyResources(tilesToolStripMenuItem, "tilesToolStripMenuItem");
            tilesToolStripMenuItem.Name = "tilesToolStripMenuItem";
            tilesToolStripMenuItem.Click += new System.EventHandler(tileToolStripMenuItem1_Click);
            //
            //iconsToolStripMenuItem
            //
            iconsToolStripMenuItem.Image = Resource_NewIcons._24x24_smallSymbols;
            componentResourceManager.ApplyResources(iconsToolStripMenuItem, "iconsToolStripMenuItem");
            iconsToolStripMenuItem.Name = "iconsToolStripMenuItem";
            iconsToolStripMenuItem.Click += new System.EventHandler(iconsToolStripMenuItem2_Click);
            //
            //listToolStripMenuItem
            //
            listToolStripMenuItem.Image = Resource_NewIcons._24x24_List;
            componentResourceManager.ApplyResources(listToolStripMenuItem, "listToolStripMenuItem");
            listToolStripMenuItem.Name = "listToolStripMenuItem";
            listToolStripMenuItem.Click += new System.EventHandler(listToolStripMenuItem2_Click);
            //
            //detailsToolStripMenuItem
            //
            detailsToolStripMenuItem.Image = Resource_NewIcons._24x24_Deteils;
            componentResourceManager.ApplyResources(detailsToolStripMenuItem, "detailsToolStripMenuItem");
            detailsToolStripMenuItem.Name = "detailsToolStripMenuItem";
            detailsToolStripMenuItem.Click += new System.EventHandler(detailsToolStripMenuItem2_Click);
            //
            //toolStripMenuItem11
            //
            toolStripMenuItem11.Name = "toolStripMenuItem11";
            componentResourceManager.ApplyResources(toolStripMenuItem11, "toolStripMenuItem11");
            //
            //arrangeIconsToolStripMenuItem
            //
            arrangeIconsToolStripMenuItem.Name = "arrangeIconsToolStripMenuItem";
            componentResourceManager.ApplyResources(arrangeIconsToolStripMenuItem, "arrangeIconsToolStripMenuItem");
            arrangeIconsToolStripMenuItem.Click += new System.EventHandler(arrangeIconsToolStripMenuItem_Click);
            //
            //menuStrip1
            //
            menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { fileToolStripMenuItem, viewToolStripMenuItem, helpToolStripMenuItem1 });
            componentResourceManager.ApplyResources(menuStrip1, "menuStrip1");
            menuStrip1.Name = "menuStrip1";
            menuStrip1.TabStop = true;
            //
            //fileToolStripMenuItem
            //
            fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { HDGUARDmasterPasswordToolStripMenuItem, hDGUARDmasterLicenseToolStripMenuItem, toolStripMenuItem12_a, optionsToolStripMenuItem1, toolStripMenuItem13_a, closeToolStripMenuItem_a });
            fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            componentResourceManager.ApplyResources(fileToolStripMenuItem, "fileToolStripMenuItem");
            fileToolStripMenuItem.DropDownOpening += new System.EventHandler(fileToolStripMenuItem_DropDownOpening);
            //
            //HDGUARDmasterPasswordToolStripMenuItem
            //
            HDGUARDmasterPasswordToolStripMenuItem.Image = Resource_NewIcons._24x24_Password;
            componentResourceManager.ApplyResources(HDGUARDmasterPasswordToolStripMenuItem, "HDGUARDmasterPasswordToolStripMenuItem");
            HDGUARDmasterPasswordToolStripMenuItem.Name = "HDGUARDmasterPasswordToolStripMenuItem";
            HDGUARDmasterPasswordToolStripMenuItem.Click += new System.EventHandler(hDGUARDmasterPasswordToolStripMenuItem_Click);
            //
            //hDGUARDmasterLicenseToolStripMenuItem
            //
            hDGUARDmasterLicenseToolStripMenuItem.Image = Resource_NewIcons._24x24_HDGUARDmasterLicense;
            componentResourceManager.ApplyResources(hDGUARDmasterLicenseToolStripMenuItem, "hDGUARDmasterLicenseToolStripMenuItem");
            hDGUARDmasterLicenseToolStripMenuItem.Name = "hDGUARDmasterLicenseToolStripMenuItem";
            hDGUARDmasterLicenseToolStripMenuItem.Click += new System.EventHandler(hDGUARDmasterLicenseToolStripMenuItem_Click);
            //
            //toolStripMenuItem12_a
            //
            toolStripMenuItem12_a.Name = "toolStripMenuItem12_a";
            componentResourceManager.ApplyResources(toolStripMenuItem12_a, "toolStripMenuItem12_a");
            //
            //optionsToolStripMenuItem1
            //
            optionsToolStripMenuItem1.Image = Resource_NewIcons._24x24_Options;
            componentResourceManager.ApplyResources(optionsToolStripMenuItem1, "optionsToolStripMenuItem1");
            optionsToolStripMenuItem1.Name = "optionsToolStripMenuItem1";
            optionsToolStripMenuItem1.Click += new System.EventHandler(optionsToolStripMenuItem1_Click);
            //
            //toolStripMenuItem13_a
            //
            toolStripMenuItem13_a.Name = "toolStripMenuItem13_a";
            componentResourceManager.ApplyResources(toolStripMenuItem13_a, "toolStripMenuItem13_a");
            //
            //closeToolStripMenuItem_a
            //
            closeToolStripMenuItem_a.Image = Resource_NewIcons._24x24_Exit;
            componentResourceManager.ApplyResources(closeToolStripMenuItem_a, "closeToolStripMenuItem_a");
            closeToolStripMenuItem_a.Name = "closeToolStripMenuItem_a";
            closeToolStripMenuItem_a.Click += new System.EventHandler(exitToolStripMenuItem_Click);
            //
            //viewToolStripMenuItem
            //
            viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { ToolStripMenuItem_licenseOverview, ToolStripMenuItem_PackageManager, ToolStripMenuItem_HDGUARDos, ToolStripMenuItem_ClientStatistics, toolStripMenuItem13, ClientMessageQueueToolStripMenuItem, clientUpdateStatusToolStripMenuItem, clientUpdateFilesValidationToolStripMenuItem, toolStripMenuItem15_a, licenseViewToolStripMenuItem, roomViewToolStripMenuItem, toolStripMenuItem16_A, thumbnailsToolStripMenuItem, tileToolStripMenuItem1, iconsToolStripMenuItem2, listToolStripMenuItem2, detailsToolStripMenuItem2, toolStripMenuItem16, legendToolStripMenuItem1, propertiesToolStripMenuItem });
            viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            componentResourceManager.ApplyResources(viewToolStripMenuItem, "viewToolStripMenuItem");
            viewToolStripMenuItem.DropDownOpening += new System.EventHandler(viewToolStripMenuItem_DropDownOpening);
            //
            //ToolStripMenuItem_licenseOverview
            //
            ToolStripMenuItem_licenseOverview.Image = Resource_NewIcons._24x24_License;
            componentResourceManager.ApplyResources(ToolStripMenuItem_licenseOverview, "ToolStripMenuItem_licenseOverview");
            ToolStripMenuItem_licenseOverview.Name = "ToolStripMenuItem_licenseOverview";
            ToolStripMenuItem_licenseOverview.Click += new System.EventHandler(licenseOverviewToolStripMenuItem_Click);
            //
            //ToolStripMenuItem_PackageManager
            //
            componentResourceManager.ApplyResources(ToolStripMenuItem_PackageManager, "ToolStripMenuItem_PackageManager");
            ToolStripMenuItem_PackageManager.Image = Resource_NewIcons._24x24_Softwareverteilung;
            ToolStripMenuItem_PackageManager.Name = "ToolStripMenuItem_PackageManager";
            //
            //ToolStripMenuItem_HDGUARDos
            //
            componentResourceManager.ApplyResources(ToolStripMenuItem_HDGUARDos, "ToolStripMenuItem_HDGUARDos");
            ToolStripMenuItem_HDGUARDos.Image = Resource_NewIcons._24x24_HDGUARD_os;
            ToolStripMenuItem_HDGUARDos.Name = "ToolStripMenuItem_HDGUARDos";
            //
            //ToolStripMenuItem_ClientStatistics
            //
            ToolStripMenuItem_ClientStatistics.Image = Resource_NewIcons._24x24_Statistics;
            componentResourceManager.ApplyResources(ToolStripMenuItem_ClientStatistics, "ToolStripMenuItem_ClientStatistics");
            ToolStripMenuItem_ClientStatistics.Name = "ToolStripMenuItem_ClientStatistics";
            ToolStripMenuItem_ClientStatistics.Click += new System.EventHandler(clientStaToolStripMenuItem_Click);
            //
            //toolStripMenuItem13
            //
            toolStripMenuItem13.Name = "toolStripMenuItem13";
            componentResourceManager.ApplyResources(toolStripMenuItem13, "toolStripMenuItem13");
            //
            //ClientMessageQueueToolStripMenuItem
            //
            ClientMessageQueueToolStripMenuItem.CheckOnClick = true;
            ClientMessageQueueToolStripMenuItem.Name = "ClientMessageQueueToolStripMenuItem";
            componentResourceManager.ApplyResources(ClientMessageQueueToolStripMenuItem, "ClientMessageQueueToolStripMenuItem");
            ClientMessageQueueToolStripMenuItem.Click += new System.EventHandler(ClientMessageQueueToolStripMenuItem_Click);
            //
            //clientUpdateStatusToolStripMenuItem
            //
            clientUpdateStatusToolStripMenuItem.CheckOnClick = true;
            clientUpdateStatusToolStripMenuItem.Name = "clientUpdateStatusToolStripMenuItem";
            componentResourceManager.ApplyResources(clientUpdateStatusToolStripMenuItem, "clientUpdateStatusToolStripMenuItem");
            clientUpdateStatusToolStripMenuItem.Click += new System.EventHandler(clientUpdateStatusToolStripMenuItem_Click);
            //
            //clientUpdateFilesValidationToolStripMenuItem
            //
            clientUpdateFilesValidationToolStripMenuItem.CheckOnClick = true;
            componentResourceManager.ApplyResources(clientUpdateFilesValidationToolStripMenuItem, "clientUpdateFilesValidationToolStripMenuItem");
            clientUpdateFilesValidationToolStripMenuItem.Name = "clientUpdateFilesValidationToolStripMenuItem";
            clientUpdateFilesValidationToolStripMenuItem.Click += new System.EventHandler(clientUpdateFilesValidationToolStripMenuItem_Click);
            //
            //toolStripMenuItem15_a
            //
            toolStripMenuItem15_a.Name = "toolStripMenuItem15_a";
            componentResourceManager.ApplyResources(toolStripMenuItem15_a, "toolStripMenuItem15_a");
            //
            //licenseViewToolStripMenuItem
            //
            licenseViewToolStripMenuItem.Image = Resource_NewIcons._24x24_Licenseview;
            componentResourceManager.ApplyResources(licenseViewToolStripMenuItem, "licenseViewToolStripMenuItem");
            licenseViewToolStripMenuItem.Name = "licenseViewToolStripMenuItem";
            licenseViewToolStripMenuItem.Click += new System.EventHandler(ToolStripMenuItem_License_Click);
            //
            //roomViewToolStripMenuItem
            //
            roomViewToolStripMenuItem.Image = Resource_NewIcons._24x24_Roomview;
            componentResourceManager.ApplyResources(roomViewToolStripMenuItem, "roomViewToolStripMenuItem");
            roomViewToolStripMenuItem.Name = "roomViewToolStripMenuItem";
            roomViewToolStripMenuItem.Click += new System.EventHandler(ToolStripMenuItem_Rooms_Click);
            //
            //toolStripMenuItem16_A
            //
            toolStripMenuItem16_A.Name = "toolStripMenuItem16_A";
            componentResourceManager.ApplyResources(toolStripMenuItem16_A, "toolStripMenuItem16_A");
            //
            //thumbnailsToolStripMenuItem
            //
            thumbnailsToolStripMenuItem.Image = Resource_NewIcons._24x24_Miniatur;
            componentResourceManager.ApplyResources(thumbnailsToolStripMenuItem, "thumbnailsToolStripMenuItem");
            thumbnailsToolStripMenuItem.Name = "thumbnailsToolStripMenuItem";
            thumbnailsToolStripMenuItem.Click += new System.EventHandler(thumbnailsToolStripMenuItem_Click);
            //
            //tileToolStripMenuItem1
            //
            tileToolStripMenuItem1.Image = Resource_NewIcons._24x24_bigSymbol;
            componentResourceManager.ApplyResources(tileToolStripMenuItem1, "tileToolStripMenuItem1");
            tileToolStripMenuItem1.Name = "tileToolStripMenuItem1";
            tileToolStripMenuItem1.Click += new System.EventHandler(tileToolStripMenuItem1_Click);
            //
            //iconsToolStripMenuItem2
            //
            iconsToolStripMenuItem2.Image = Resource_NewIcons._24x24_smallSymbols;
            componentResourceManager.ApplyResources(iconsToolStripMenuItem2, "iconsToolStripMenuItem2");
            iconsToolStripMenuItem2.Name = "iconsToolStripMenuItem2";
            iconsToolStripMenuItem2.Click += new System.EventHandler(iconsToolStripMenuItem2_Click);
            //
            //listToolStripMenuItem2
            //
            listToolStripMenuItem2.Image = Resource_NewIcons._24x24_List;
            componentResourceManager.ApplyResources(listToolStripMenuItem2, "listToolStripMenuItem2");
            listToolStripMenuItem2.Name = "listToolStripMenuItem2";
            listToolStripMenuItem2.Click += new System.EventHandler(listToolStripMenuItem2_Click);
            //
            //detailsToolStripMenuItem2
            //
            detailsToolStripMenuItem2.Image = Resource_NewIcons._24x24_Deteils;
            componentResourceManager.ApplyResources(detailsToolStripMenuItem2, "detailsToolStripMenuItem2");
            detailsToolStripMenuItem2.Name = "detailsToolStripMenuItem2";
            detailsToolStripMenuItem2.Click += new System.EventHandler(detailsToolStripMenuItem2_Click);
            //
            //toolStripMenuItem16
            //
            toolStripMenuItem16.Name = "toolStripMenuItem16";
            componentResourceManager.ApplyResources(toolStripMenuItem16, "toolStripMenuItem16");
            //
            //legendToolStripMenuItem1
            //
            legendToolStripMenuItem1.Image = Resource_NewIcons._24x24_Legende;
            componentResourceManager.ApplyResources(legendToolStripMenuItem1, "legendToolStripMenuItem1");
            legendToolStripMenuItem1.Name = "legendToolStripMenuItem1";
            legendToolStripMenuItem1.Click += new System.EventHandler(pictureBox1_DoubleClick);
            //
            //propertiesToolStripMenuItem
            //
            propertiesToolStripMenuItem.Image = Resource_NewIcons._24x24_ClientProperties;
            componentResourceManager.ApplyResources(propertiesToolStripMenuItem, "propertiesToolStripMenuItem");
            propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
            propertiesToolStripMenuItem.Click += new System.EventHandler(pictureBox2_DoubleClick);
            //
            //helpToolStripMenuItem1
            //
            helpToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { hDGUARDmasterHelpToolStripMenuItem, toolStripMenuItem18_a, onlineUpdateToolStripMenuItem1_a, feedbackToolStripMenuItem_a, dalsaNoGlobalWebsiteToolStripMenuItem1, toolStripMenuItem20_a, MaintenanceToolStripMenuItem, toolStripMenuItem6, infoToolStripMenuItem2 });
            helpToolStripMenuItem1.Name = "helpToolStripMenuItem1";
            componentResourceManager.ApplyResources(helpToolStripMenuItem1, "helpToolStripMenuItem1");
            helpToolStripMenuItem1.DropDownOpened += new System.EventHandler(helpToolStripMenuItem1_DropDownOpened);
            //
            //hDGUARDmasterHelpToolStripMenuItem
            //
            hDGUARDmasterHelpToolStripMenuItem.Image = Resource_NewIcons._24x24_Help;
            componentResourceManager.ApplyResources(hDGUARDmasterHelpToolStripMenuItem, "hDGUARDmasterHelpToolStripMenuItem");
            hDGUARDmasterHelpToolStripMenuItem.Name = "hDGUARDmasterHelpToolStripMenuItem";
            hDGUARDmasterHelpToolStripMenuItem.Click += new System.EventHandler(hDGUARDmasterHelpToolStripMenuItem_Click);
            //
            //toolStripMenuItem18_a
            //
            toolStripMenuItem18_a.Name = "toolStripMenuItem18_a";
            componentResourceManager.ApplyResources(toolStripMenuItem18_a, "toolStripMenuItem18_a");
            //
            //onlineUpdateToolStripMenuItem1_a
            //
            onlineUpdateToolStripMenuItem1_a.Image = Resource_NewIcons._24x24_Update;
            componentResourceManager.ApplyResources(onlineUpdateToolStripMenuItem1_a, "onlineUpdateToolStripMenuItem1_a");
            onlineUpdateToolStripMenuItem1_a.Name = "onlineUpdateToolStripMenuItem1_a";
            onlineUpdateToolStripMenuItem1_a.Click += new System.EventHandler(onlineUpdateToolStripMenuItem1_a_Click);
            //
            //feedbackToolStripMenuItem_a
            //
            feedbackToolStripMenuItem_a.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { onlineBugReportToolStripMenuItem, onlineFeedbackToolStripMenuItem, onlineReportHDGUARDdeployPackageToolStripMenuItem });
            feedbackToolStripMenuItem_a.Image = Resource_NewIcons._24x24_Feedback;
            componentResourceManager.ApplyResources(feedbackToolStripMenuItem_a, "feedbackToolStripMenuItem_a");
            feedbackToolStripMenuItem_a.Name = "feedbackToolStripMenuItem_a";
            //
            //onlineBugReportToolStripMenuItem
            //
            onlineBugReportToolStripMenuItem.Image = Resource_NewIcons._24x24_Bugreport;
            componentResourceManager.ApplyResources(onlineBugReportToolStripMenuItem, "onlineBugReportToolStripMenuItem");
            onlineBugReportToolStripMenuItem.Name = "onlineBugReportToolStripMenuItem";
            onlineBugReportToolStripMenuItem.Click += new System.EventHandler(onlineBugReportToolStripMenuItem_Click);
            //
            //onlineFeedbackToolStripMenuItem
            //
            onlineFeedbackToolStripMenuItem.Image = Resource_NewIcons._24x24_Feedback;
            componentResourceManager.ApplyResources(onlineFeedbackToolStripMenuItem, "onlineFeedbackToolStripMenuItem");
            onlineFeedbackToolStripMenuItem.Name = "onlineFeedbackToolStripMenuItem";
            onlineFeedbackToolStripMenuItem.Click += new System.EventHandler(onlineFeedbackToolStripMenuItem_Click);
            //
            //onlineReportHDGUARDdeployPackageToolStripMenuItem
            //
            onlineReportHDGUARDdeployPackageToolStripMenuItem.Image = Resource_NewIcons._24x24_Bugreport;
            componentResourceManager.ApplyResources(onlineReportHDGUARDdeployPackageToolStripMenuItem, "onlineReportHDGUARDdeployPackageToolStripMenuItem");
            onlineReportHDGUARDdeployPackageToolStripMenuItem.Name = "onlineReportHDGUARDdeployPackageToolStripMenuItem";
            onlineReportHDGUARDdeployPackageToolStripMenuItem.Click += new System.EventHandler(onlineReportHDGUARDdeployPackageToolStripMenuItem_Click);
            //
            //dalsaNoGlobalWebsiteToolStripMenuItem1
            //
            dalsaNoGlobalWebsiteToolStripMenuItem1.Image = Resource_NewIcons._24x24_Internet;
            componentResourceManager.ApplyResources(dalsaNoGlobalWebsiteToolStripMenuItem1, "dalsaNoGlobalWebsiteToolStripMenuItem1");
            dalsaNoGlobalWebsiteToolStripMenuItem1.Name = "dalsaNoGlobalWebsiteToolStripMenuItem1";
            dalsaNoGlobalWebsiteToolStripMenuItem1.Click += new System.EventHandler(dalsaNoGlobalWebsiteToolStripMenuItem1_Click);
            //
            //toolStripMenuItem20_a
            //
            toolStripMenuItem20_a.Name = "toolStripMenuItem20_a";
            componentResourceManager.ApplyResources(toolStripMenuItem20_a, "toolStripMenuItem20_a");
            //
            //MaintenanceToolStripMenuItem
            //
            MaintenanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { restartServicesToolStripMenuItem, toolStripMenuItem10, stopServicesToolStripMenuItem, startServicesToolStripMenuItem });
            MaintenanceToolStripMenuItem.Image = Resource_NewIcons._24x24_Maintenance;
            componentResourceManager.ApplyResources(MaintenanceToolStripMenuItem, "MaintenanceToolStripMenuItem");
            MaintenanceToolStripMenuItem.Name = "MaintenanceToolStripMenuItem";
            //
            //restartServicesToolStripMenuItem
            //
            restartServicesToolStripMenuItem.Image = Resource_NewIcons._24x24_RestartServices;
            componentResourceManager.ApplyResources(restartServicesToolStripMenuItem, "restartServicesToolStripMenuItem");
            restartServicesToolStripMenuItem.Name = "restartServicesToolStripMenuItem";
            restartServicesToolStripMenuItem.Click += new System.EventHandler(restartServicesToolStripMenuItem_Click);
            //
            //toolStripMenuItem10
            //
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            componentResourceManager.ApplyResources(toolStripMenuItem10, "toolStripMenuItem10");
            //
            //stopServicesToolStripMenuItem
            //
            stopServicesToolStripMenuItem.Image = Resource_NewIcons._24x24_StopServices;
            componentResourceManager.ApplyResources(stopServicesToolStripMenuItem, "stopServicesToolStripMenuItem");
            stopServicesToolStripMenuItem.Name = "stopServicesToolStripMenuItem";
            stopServicesToolStripMenuItem.Click += new System.EventHandler(restartServicesToolStripMenuItem_Click);
            //
            //startServicesToolStripMenuItem
            //
            startServicesToolStripMenuItem.Image = Resource_NewIcons._24x24_StartServices;
            componentResourceManager.ApplyResources(startServicesToolStripMenuItem, "startServicesToolStripMenuItem");
            startServicesToolStripMenuItem.Name = "startServicesToolStripMenuItem";
            startServicesToolStripMenuItem.Click += new System.EventHandler(restartServicesToolStripMenuItem_Click);
            //
            //toolStripMenuItem6
            //
            toolStripMenuItem6.Name = "toolStripMenuItem6";
            componentResourceManager.ApplyResources(toolStripMenuItem6, "toolStripMenuItem6");
            //
            //infoToolStripMenuItem2
            //
            infoToolStripMenuItem2.Image = Resource_NewIcons._24x24_HDGUARDmaster_Info;
            componentResourceManager.ApplyResources(infoToolStripMenuItem2, "infoToolStripMenuItem2");
            infoToolStripMenuItem2.Name = "infoToolStripMenuItem2";
            infoToolStripMenuItem2.Click += new System.EventHandler(infoToolStripMenuItem2_Click);
            //
            //Timer_Splash
            //
            Timer_Splash.Interval = 1500;
            Timer_Splash.Tick += new System.EventHandler(SplashTimer_Tick);
            //
            //Timer_GettingDataFromNewClient
            //
            Timer_GettingDataFromNewClient.Interval = 15000;
            Timer_GettingDataFromNewClient.Tick += new System.EventHandler(NewClientGettingDatatimer_Tick);
            //
            //statusStrip1
            //
            statusStrip1.BackColor = System.Drawing.Color.LightCoral;
            statusStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripStatusLabel1, toolStripStatusLabel2 });
            componentResourceManager.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Name = "statusStrip1";
            statusStrip1.SizingGrip = false;
            //
            //toolStripStatusLabel1
            //
            toolStripStatusLabel1.BackColor = System.Drawing.Color.Transparent;
            componentResourceManager.ApplyResources(toolStripStatusLabel1, "toolStripStatusLabel1");
            toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            //
            //toolStripStatusLabel2
            //
            toolStripStatusLabel2.BackColor = System.Drawing.Color.Transparent;
            toolStripStatusLabel2.IsLink = true;
            toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            componentResourceManager.ApplyResources(toolStripStatusLabel2, "toolStripStatusLabel2");
            toolStripStatusLabel2.Click += new System.EventHandler(toolStripStatusLabel2_Click);
            //
            //Timer_TeacherConsolePWDChange
            //
            Timer_TeacherConsolePWDChange.Interval = 250;
            Timer_TeacherConsolePWDChange.Tick += new System.EventHandler(TeacherConsolePWDChangeTimer_Tick);
            //
            //openFileDialog_RoomBackground
            //
            openFileDialog_RoomBackground.DefaultExt = "jpg";
            componentResourceManager.ApplyResources(openFileDialog_RoomBackground, "openFileDialog_RoomBackground");
            openFileDialog_RoomBackground.FilterIndex = 5;
            //
            //toolTip_remote
            //
            toolTip_remote.IsBalloon = true;
            toolTip_remote.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            toolTip_remote.ToolTipTitle = "HDGUARD.remote Proxy Verbindung";
            //
            //panel_GateConnectionState
            //
            componentResourceManager.ApplyResources(panel_GateConnectionState, "panel_GateConnectionState");
            panel_GateConnectionState.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            panel_GateConnectionState.Controls.Add(pictureBox_remote);
            panel_GateConnectionState.Controls.Add(pictureBox_local);
            panel_GateConnectionState.Name = "panel_GateConnectionState";
            //
            //pictureBox_remote
            //
            pictureBox_remote.BackColor = System.Drawing.Color.Transparent;
            pictureBox_remote.Image = MainMenuImageRessources._24x24_Remote_gray;
            componentResourceManager.ApplyResources(pictureBox_remote, "pictureBox_remote");
            pictureBox_remote.Name = "pictureBox_remote";
            pictureBox_remote.TabStop = false;
            //
            //pictureBox_local
            //
            pictureBox_local.BackColor = System.Drawing.Color.Transparent;
            pictureBox_local.Image = MainMenuImageRessources._24x24_Plug_gray;
            componentResourceManager.ApplyResources(pictureBox_local, "pictureBox_local");
            pictureBox_local.Name = "pictureBox_local";
            pictureBox_local.TabStop = false;
            //
            //flowLayoutPanel_AlphaPanels
            //
            componentResourceManager.ApplyResources(flowLayoutPanel_AlphaPanels, "flowLayoutPanel_AlphaPanels");
            flowLayoutPanel_AlphaPanels.BackColor = System.Drawing.Color.Transparent;
            flowLayoutPanel_AlphaPanels.Controls.Add(alphaPanel_HDMLicense);
            flowLayoutPanel_AlphaPanels.Controls.Add(alphaPanel_RoomClientNotShown);
            flowLayoutPanel_AlphaPanels.Controls.Add(alphaPanel_NotInstalled);
            flowLayoutPanel_AlphaPanels.Controls.Add(alphaPanel_ConnectingCentralService);
            flowLayoutPanel_AlphaPanels.Controls.Add(alphaPanel_Onlineupdate);
            flowLayoutPanel_AlphaPanels.Controls.Add(alphaPanel_OnlineClientUpdate);
            flowLayoutPanel_AlphaPanels.Controls.Add(alphaPanel_CentralServiceOldVersion);
            flowLayoutPanel_AlphaPanels.Name = "flowLayoutPanel_AlphaPanels";
            //
            //alphaPanel_HDMLicense
            //
            alphaPanel_HDMLicense.AlphaValue = 127;
            componentResourceManager.ApplyResources(alphaPanel_HDMLicense, "alphaPanel_HDMLicense");
            alphaPanel_HDMLicense.BackColor = System.Drawing.Color.Transparent;
            alphaPanel_HDMLicense.BaseColor = System.Drawing.Color.Transparent;
            alphaPanel_HDMLicense.ButtonColor = System.Drawing.Color.OrangeRed;
            alphaPanel_HDMLicense.CornerRadius = 0;
            alphaPanel_HDMLicense.ForeColor = System.Drawing.Color.White;
            alphaPanel_HDMLicense.Name = "alphaPanel_HDMLicense";
            alphaPanel_HDMLicense.PanelColor = System.Drawing.Color.OrangeRed;
            alphaPanel_HDMLicense.PanelText = null;
            alphaPanel_HDMLicense.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            alphaPanel_HDMLicense.Click += new System.EventHandler(pictureBox_Close_Click);
            //
            //alphaPanel_RoomClientNotShown
            //
            alphaPanel_RoomClientNotShown.AlphaValue = 127;
            componentResourceManager.ApplyResources(alphaPanel_RoomClientNotShown, "alphaPanel_RoomClientNotShown");
            alphaPanel_RoomClientNotShown.BackColor = System.Drawing.Color.Transparent;
            alphaPanel_RoomClientNotShown.BaseColor = System.Drawing.Color.Transparent;
            alphaPanel_RoomClientNotShown.ButtonColor = System.Drawing.Color.OrangeRed;
            alphaPanel_RoomClientNotShown.CornerRadius = 0;
            alphaPanel_RoomClientNotShown.ForeColor = System.Drawing.Color.White;
            alphaPanel_RoomClientNotShown.Name = "alphaPanel_RoomClientNotShown";
            alphaPanel_RoomClientNotShown.PanelColor = System.Drawing.Color.OrangeRed;
            alphaPanel_RoomClientNotShown.PanelText = null;
            alphaPanel_RoomClientNotShown.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            alphaPanel_RoomClientNotShown.Click += new System.EventHandler(pictureBox_Close_Click);
            //
            //alphaPanel_NotInstalled
            //
            alphaPanel_NotInstalled.AlphaValue = 127;
            componentResourceManager.ApplyResources(alphaPanel_NotInstalled, "alphaPanel_NotInstalled");
            alphaPanel_NotInstalled.BackColor = System.Drawing.Color.Transparent;
            alphaPanel_NotInstalled.BaseColor = System.Drawing.Color.Transparent;
            alphaPanel_NotInstalled.ButtonColor = System.Drawing.Color.OrangeRed;
            alphaPanel_NotInstalled.CornerRadius = 0;
            alphaPanel_NotInstalled.ForeColor = System.Drawing.Color.White;
            alphaPanel_NotInstalled.Name = "alphaPanel_NotInstalled";
            alphaPanel_NotInstalled.PanelColor = System.Drawing.Color.OrangeRed;
            alphaPanel_NotInstalled.PanelText = null;
            alphaPanel_NotInstalled.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            alphaPanel_NotInstalled.Click += new System.EventHandler(pictureBox_Close_Click);
            //
            //alphaPanel_ConnectingCentralService
            //
            alphaPanel_ConnectingCentralService.AlphaValue = 127;
            componentResourceManager.ApplyResources(alphaPanel_ConnectingCentralService, "alphaPanel_ConnectingCentralService");
            alphaPanel_ConnectingCentralService.BackColor = System.Drawing.Color.Transparent;
            alphaPanel_ConnectingCentralService.BaseColor = System.Drawing.Color.Transparent;
            alphaPanel_ConnectingCentralService.ButtonColor = System.Drawing.Color.OrangeRed;
            alphaPanel_ConnectingCentralService.CornerRadius = 0;
            alphaPanel_ConnectingCentralService.ForeColor = System.Drawing.Color.White;
            alphaPanel_ConnectingCentralService.Name = "alphaPanel_ConnectingCentralService";
            alphaPanel_ConnectingCentralService.PanelColor = System.Drawing.Color.OrangeRed;
            alphaPanel_ConnectingCentralService.PanelText = null;
            alphaPanel_ConnectingCentralService.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            alphaPanel_ConnectingCentralService.Click += new System.EventHandler(pictureBox_Close_Click);
            //
            //alphaPanel_Onlineupdate
            //
            alphaPanel_Onlineupdate.AlphaValue = 127;
            componentResourceManager.ApplyResources(alphaPanel_Onlineupdate, "alphaPanel_Onlineupdate");
            alphaPanel_Onlineupdate.BackColor = System.Drawing.Color.Transparent;
            alphaPanel_Onlineupdate.BaseColor = System.Drawing.Color.Transparent;
            alphaPanel_Onlineupdate.ButtonColor = System.Drawing.Color.OrangeRed;
            alphaPanel_Onlineupdate.CornerRadius = 0;
            alphaPanel_Onlineupdate.ForeColor = System.Drawing.Color.White;
            alphaPanel_Onlineupdate.Name = "alphaPanel_Onlineupdate";
            alphaPanel_Onlineupdate.PanelColor = System.Drawing.Color.OrangeRed;
            alphaPanel_Onlineupdate.PanelText = null;
            alphaPanel_Onlineupdate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            alphaPanel_Onlineupdate.Click += new System.EventHandler(alphaPanel_Onlineupdate_Click);
            //
            //alphaPanel_OnlineClientUpdate
            //
            alphaPanel_OnlineClientUpdate.AlphaValue = 127;
            componentResourceManager.ApplyResources(alphaPanel_OnlineClientUpdate, "alphaPanel_OnlineClientUpdate");
            alphaPanel_OnlineClientUpdate.BackColor = System.Drawing.Color.Transparent;
            alphaPanel_OnlineClientUpdate.BaseColor = System.Drawing.Color.Transparent;
            alphaPanel_OnlineClientUpdate.ButtonColor = System.Drawing.Color.OrangeRed;
            alphaPanel_OnlineClientUpdate.CornerRadius = 0;
            alphaPanel_OnlineClientUpdate.ForeColor = System.Drawing.Color.White;
            alphaPanel_OnlineClientUpdate.Name = "alphaPanel_OnlineClientUpdate";
            alphaPanel_OnlineClientUpdate.PanelColor = System.Drawing.Color.OrangeRed;
            alphaPanel_OnlineClientUpdate.PanelText = null;
            alphaPanel_OnlineClientUpdate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            alphaPanel_OnlineClientUpdate.Click += new System.EventHandler(alphaPanel_OnlineClientUpdate_Click);
            //
            //alphaPanel_CentralServiceOldVersion
            //
            alphaPanel_CentralServiceOldVersion.AlphaValue = 127;
            componentResourceManager.ApplyResources(alphaPanel_CentralServiceOldVersion, "alphaPanel_CentralServiceOldVersion");
            alphaPanel_CentralServiceOldVersion.BackColor = System.Drawing.Color.Transparent;
            alphaPanel_CentralServiceOldVersion.BaseColor = System.Drawing.Color.Transparent;
            alphaPanel_CentralServiceOldVersion.ButtonColor = System.Drawing.Color.OrangeRed;
            alphaPanel_CentralServiceOldVersion.CornerRadius = 0;
            alphaPanel_CentralServiceOldVersion.ForeColor = System.Drawing.Color.White;
            alphaPanel_CentralServiceOldVersion.Name = "alphaPanel_CentralServiceOldVersion";
            alphaPanel_CentralServiceOldVersion.PanelColor = System.Drawing.Color.OrangeRed;
            alphaPanel_CentralServiceOldVersion.PanelText = null;
            alphaPanel_CentralServiceOldVersion.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            alphaPanel_CentralServiceOldVersion.Click += new System.EventHandler(alphaPanel_CentralServiceOldVersion_Click);
            //
            //Timer_PictureBoxAction
            //
            Timer_PictureBoxAction.Interval = 250;
            Timer_PictureBoxAction.Tick += new System.EventHandler(PBActionTimer_Tick);
            //
            //toolTip_action
            //
            toolTip_action.IsBalloon = true;
            toolTip_action.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            toolTip_action.ToolTipTitle = "HDGUARD Client Aktionen";
            //
            //toolTip_local
            //
            toolTip_local.IsBalloon = true;
            toolTip_local.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            toolTip_local.ToolTipTitle = "HDGUARD.master Verbindung";
            //
            //toolTipMainFormControls
            //
            toolTipMainFormControls.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
        }
    }
}
