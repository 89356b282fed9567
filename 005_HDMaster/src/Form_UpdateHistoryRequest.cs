using System.Windows.Forms;

namespace HDMaster
{
    public partial class Form_UpdateHistoryRequest : System.Windows.Forms.Form
    {
        /// <summary>
        /// Raise the Update question dialog
        /// </summary>
        /// <param name="inCaption"></param>
        /// <param name="inStartText"></param>
        /// <param name="inHistory"></param>
        /// <param name="inEndText"></param>
        /// <returns></returns>
        internal static bool ShowUpdateRequestDialog(string inCaption, string inStartText, string inHistory, string inEndText)
        {
            // Only button_Yes returns DialogResult.Yes, so No, Escape (the CancelButton) or
            // closing the window all give false.
            return new Form_UpdateHistoryRequest(inCaption, inStartText, inHistory, inEndText).ShowDialog() == DialogResult.Yes;
        }

        /// <summary>
        /// Constructer
        /// </summary>
        public Form_UpdateHistoryRequest(string inCaption, string inStartText, string inHistory, string inEndText)
        {
            // Init form
            InitializeComponent();
            // Set the text of the Form.
            this.Text = inCaption;
            label_StartText.Text = inStartText;
            textBox_History.Text = inHistory;
            label3.Text = inEndText;
        }
    }
}
