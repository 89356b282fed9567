/*
 * Collects debug strings in a list box with the newest line at the top, and makes the form visible
 * whenever a string arrives while it is hidden.
 */
using System.Windows.Forms;

namespace HDMaster
{
    public partial class Form_DebugOutput : Form
    {
        public Form_DebugOutput()
        {
            InitializeComponent();
        }

        public void AddDebugString(string inString)
        {
            if (listBox1.Items.Count == 0)
            {
                listBox1.Items.Add(inString);
            }
            else{
                listBox1.Items.Insert(0, inString);
            }
            if (!Visible)
            {
                Visible = true;
            }
        }
    }
}
