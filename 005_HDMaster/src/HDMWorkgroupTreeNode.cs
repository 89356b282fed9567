/*
 * Tree node holding a workgroup record; doRepaint sets the displayed text to the record's name
 * only when it differs.
 */
using System.Windows.Forms;

namespace HDMaster
{
	/// <summary>
	/// Treenode-Objekt
	/// </summary>
	class HDMWorkgroupTreeNode : TreeNode
	{
		private HDMShare.WorkgroupStrk _data = new HDMShare.WorkgroupStrk();
		internal HDMShare.WorkgroupStrk Data { get { return _data; } set { _data = value; } }

		internal void doRepaint()
		{
			// Textanzeige
			if (Text != Data.Name) Text = Data.Name;
		}
	}
}
