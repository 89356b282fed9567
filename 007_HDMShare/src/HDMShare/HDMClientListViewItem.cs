/*
 * A ListViewItem that also carries a ClientStrk: the text goes to the base item, and Data stays
 * null until a caller assigns it.
 */
using System.Windows.Forms;

namespace HDMShare
{
    public class HDMClientListViewItem : ListViewItem
    {
        private ClientStrk _data;

        public HDMClientListViewItem(string text) : base(text)
        {
        }

        public ClientStrk Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }


    }
}
