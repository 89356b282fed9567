/*
 * Shows progress of a four-step validation in a window that callers update through SetProgress.
 * Each call picks the bar for the given step, writes the description to the shared status label
 * and sets the bar's maximum and value. A stopped call stores its description as the error text
 * and turns the label and that bar red. Clicking the red label shows the stored error, and Close
 * only hides the window, so its state survives for later calls.
 */
using System;
using System.Windows.Forms;

namespace HDMaster
{

    public partial class Form_ValidateCentralServiceUpdateFolder : Form
    {
        /// <summary>
        /// Holds the description from the latest stopped call; the label click handler shows it as
        /// the error details.
        /// </summary>
        private string errormsg = string.Empty;
        /// <summary>
        /// Set by the first stopped call and never cleared, so afterwards every non-stopped call
        /// resets its bar to green and turns its animation back on.
        /// </summary>
        private bool progressbarhadbeenstoped;

        public Form_ValidateCentralServiceUpdateFolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Set the correct progressbar with some infomation
        /// </summary>
        /// <param name="inCurrentStep"></param>
        /// <param name="inCurrentProgress"></param>
        /// <param name="inMaxProgress"></param>
        /// <param name="inCurrentDescription"></param>
        /// <param name="inStoped"></param>
        public void SetProgress(int inCurrentStep, int inCurrentProgress, int inMaxProgress, string inCurrentDescription, bool inStoped = false)
        {
            if (inStoped) { errormsg = inCurrentDescription; }
            // Make a link-to the correct progressbar
            VistaStyleProgressBar.ProgressBar lpsProgresBar = null;
            // A step outside 1 to 4 selects no bar and leaves the label text unchanged, yet a
            // stopped call still records the error and shows the error state.
            switch (inCurrentStep)
            {
                case 1:  // Pre requirements
                    lpsProgresBar = progressBar_Prerequirements;
                    label_StateValue.Text = inCurrentDescription;
                    break;
                case 2: // local files
                    lpsProgresBar = progressBar_localFiles;
                    label_StateValue.Text = inCurrentDescription;
                    break;
                case 3: // remote files
                    lpsProgresBar = progressBar_remoteFiles;
                    label_StateValue.Text = inCurrentDescription;
                    break;
                case 4: // synchronising
                    lpsProgresBar = progressBar_Synchronising;
                    // The done text appears only when step 4 reaches its maximum without a stop;
                    // for example 10 of 10 shows done, while 9 of 10 shows the description.
                    if (!inStoped && inCurrentProgress == inMaxProgress)
                    {
                        label_StateValue.Text = HDMasterMainForm.TranslatedResources.GetString("UpdateValidationFormDone");
                        label_StateValue.ForeColor = System.Drawing.Color.ForestGreen;
                    }
                    else
                    { label_StateValue.Text = inCurrentDescription; }
                    break;
                default: break;
            }
            // Runs after the switch so the error text replaces whatever text the step set.
            if (inStoped)
            {
                label_StateValue.Text = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError");
                label_StateValue.ForeColor = System.Drawing.Color.Red;
                label_StateValue.Font = new System.Drawing.Font(label_State.Font, System.Drawing.FontStyle.Underline);
                label_StateValue.Cursor = System.Windows.Forms.Cursors.Hand;
            }

            // A maximum of 0 or less is raised to 1 before the value is set.
            if (lpsProgresBar != null)
            {
                // Set the max value, but always bigger as 0
                lpsProgresBar.MaxValue = Math.Max(1, inMaxProgress);
                // set the current value
                lpsProgresBar.Value = inCurrentProgress;

                if (inStoped)  // Stop the progressbar and make it red
                {
                    progressbarhadbeenstoped = true;
                    lpsProgresBar.StartColor = System.Drawing.Color.FromArgb(210, 0, 0);
                    lpsProgresBar.EndColor = System.Drawing.Color.FromArgb(210, 0, 0);
                    lpsProgresBar.Animate = false;
                }
                else if (progressbarhadbeenstoped)  //  The progressbar was in error mode and need to start again and change back to Green.
                {
                    lpsProgresBar.StartColor = System.Drawing.Color.FromArgb(0, 211, 40);
                    lpsProgresBar.EndColor = System.Drawing.Color.FromArgb(0, 211, 40);
                    lpsProgresBar.Animate = true;
                }

            }
        }

        private void button_Close_Click(object sender, EventArgs e)
        {
            // Hides instead of closing, so the same form can still be updated and shown again.
            Visible = false;
        }

        private void label_StateValue_Click(object sender, EventArgs e)
        {
            // Opens the box only for a red label with a non-blank stored message, which a stopped
            // call produces.
            if(label_StateValue.ForeColor == System.Drawing.Color.Red && !string.IsNullOrWhiteSpace(errormsg))
            {
                MessageBox.Show(errormsg, HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
