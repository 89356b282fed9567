using System.Windows.Forms;
using HDMShare;

namespace HDMaster
{
    /// <summary>
    /// A row of the client-note list that keeps the note and the id it is stored under.
    /// </summary>
    public class ListViewItemClientNotes : ListViewItem
    {
        public ListViewItemClientNotes(string inText) : base(inText)
        {
        }

        public ClientNoteStrk Data { get; set; }

        public uint MessageID { get; set; }
    }
}
