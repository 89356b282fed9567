/*
 * Keeps a queue of client actions in a list view and shows each action's kind, last timestamp,
 * status and any error text. Callers on any thread add or update rows with AddNewAction and
 * ModifyAction, and rows are matched by client name, signature name and action code. Rows that
 * reach the done state are removed. A 1.5-second timer scans for rows stuck in Error and hands
 * them to the main form through the error-message handler, then reports through the status-strip
 * handler whether any are still shown. The icon-change handler is told how many actions are open,
 * or gets -1 once the queue is empty.
 */
using System;
using System.Windows.Forms;
using HDMShare;

namespace HDMaster {
	public class ActionQueueForm : Form {
		/// <summary>
		/// Set by the constructor, so it refers to the most recently constructed form.
		/// </summary>
		public static ActionQueueForm instance = null;
		private delegate void AddNewActionDG(ClientStrk inClientStrk, byte inAction, ActionMode inActionMode);
		public delegate void CheckClientActionListEntriesDelegate();
		internal delegate void ChangeMainFormActionIcon(object sender, ActionIconShowType inActionIconShowType, int inOpenActions);
		internal ActionQueueForm.ChangeMainFormActionIcon runChangeMainFormActionIcon = null;
		/// <summary>
		/// Backed by the runChangeMainFormActionIcon field, which the class invokes directly when
		/// the row count changes.
		/// </summary>
		internal event ActionQueueForm.ChangeMainFormActionIcon RunChangeMainFormActionIcon {
			add {
				this.runChangeMainFormActionIcon = (ActionQueueForm.ChangeMainFormActionIcon)Delegate.Combine(this.runChangeMainFormActionIcon, value);
			}
			remove {
				this.runChangeMainFormActionIcon = (ActionQueueForm.ChangeMainFormActionIcon)Delegate.Remove(this.runChangeMainFormActionIcon, value);
			}
		}
		/// <summary>
		/// The handler reports through outIsStillShowing, and CheckClientActionListEntries uses
		/// that value to decide whether matching error rows are deleted.
		/// </summary>
		internal delegate void ShowMainFormErrorMsgFkt(object sender, string inName, string inErrorText, ref bool outIsStillShowing);
		internal ActionQueueForm.ShowMainFormErrorMsgFkt showMainFormErrorMsgFkt = null;
		internal event ActionQueueForm.ShowMainFormErrorMsgFkt ShowMainFormErrorMsg {
			add {
				this.showMainFormErrorMsgFkt = (ActionQueueForm.ShowMainFormErrorMsgFkt)Delegate.Combine(this.showMainFormErrorMsgFkt, value);
			}
			remove {
				this.showMainFormErrorMsgFkt = (ActionQueueForm.ShowMainFormErrorMsgFkt)Delegate.Remove(this.showMainFormErrorMsgFkt, value);
			}
		}
		internal delegate void ShowMainFormErrorStatusStripFkt(object sender, bool inShow);
		internal ActionQueueForm.ShowMainFormErrorStatusStripFkt showMainFormErrorStatusStripFkt = null;
		internal event ActionQueueForm.ShowMainFormErrorStatusStripFkt ShowMainFormErrorStatusStrip {
			add {
				this.showMainFormErrorStatusStripFkt = (ActionQueueForm.ShowMainFormErrorStatusStripFkt)Delegate.Combine(this.showMainFormErrorStatusStripFkt, value);
			}
			remove {
				this.showMainFormErrorStatusStripFkt = (ActionQueueForm.ShowMainFormErrorStatusStripFkt)Delegate.Remove(this.showMainFormErrorStatusStripFkt, value);
			}
		}
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		public System.Windows.Forms.ListView listView1;
		/// <summary>
		/// InitializeComponent must run first because it creates listView1 and starts timer1.
		/// </summary>
		public ActionQueueForm() {
			this.InitializeComponent();
			ActionQueueForm.instance = this;
		}
		/// <summary>
		/// Searches linearly and returns the index of the first row with the same Name,
		/// HDMClientListViewItem type, signature name and byte action code in sub-item 1, or -1 if
		/// none matches. Setting i to Count ends the loop at that first match.
		/// </summary>
		public int FindAction(string inName, string inNameSpace, byte inAction) {
			int result = -1;
			for (int i = 0; i < this.listView1.Items.Count; i++) {
				if (this.listView1.Items[i].Name == inName && (this.listView1.Items[i].GetType() == typeof(HDMClientListViewItem)) && ((HDMClientListViewItem)this.listView1.Items[i]).Data.Signature.Name == inNameSpace && (this.listView1.Items[i].SubItems[1].Tag.GetType() == typeof(byte)) && (byte)this.listView1.Items[i].SubItems[1].Tag == inAction) {
					result = i;
					i = this.listView1.Items.Count;
				}
			}
			return result;
		}
		public void AddNewAction(ClientStrk inClientStrk, byte inAction, ActionMode inActionMode) {
			// Calls from other threads are marshalled to the UI thread with a blocking Invoke, so
			// the row exists when the caller continues.
			if (this.listView1.InvokeRequired) {
				ActionQueueForm.AddNewActionDG method = new ActionQueueForm.AddNewActionDG(this.AddNewAction);
				base.Invoke(method, new object[] { inClientStrk, inAction, inActionMode });
				return;
			}
			int num = this.FindAction(inClientStrk.Name, inClientStrk.Signature.Name, inAction);
			DateTime now = DateTime.Now;
			// An existing row only gets its status and timestamp refreshed. No icon event is
			// raised, because the number of open actions is unchanged.
			if (num != -1) {
				this.listView1.Items[num].SubItems[3].Tag = inActionMode;
				this.listView1.Items[num].SubItems[3].Text = this.GetActionModeClearText(inActionMode);
				this.listView1.Items[num].SubItems[2].Tag = now;
				// Produces a zero-padded clock string, so 9:05:07 becomes "09:05:07". The full
				// DateTime in the Tag is what the error timer compares against.
				this.listView1.Items[num].SubItems[2].Text = string.Format("{0}:{1}:{2}", now.TimeOfDay.Hours.ToString("00"), now.TimeOfDay.Minutes.ToString("00"), now.TimeOfDay.Seconds.ToString("00"));
				if (inActionMode == ActionMode.Error) {
					// Selects the image registered under the key "Error" in imageList1.
					this.listView1.Items[num].ImageKey = "Error";
					return;
				}
			} else {
				// New rows are built in a fixed column layout: 0 client name, 1 action code (byte
				// Tag), 2 timestamp (DateTime Tag), 3 status (ActionMode Tag), 4 error code and
				// text. Every other method indexes sub-items by these positions.
				HDMClientListViewItem hDMClientListViewItem = new HDMClientListViewItem(inClientStrk.Name);
				hDMClientListViewItem.Name = inClientStrk.Name;
				hDMClientListViewItem.Data = inClientStrk;
				ListViewItem.ListViewSubItem listViewSubItem = new ListViewItem.ListViewSubItem();
				listViewSubItem.Tag = inAction;
				listViewSubItem.Text = this.GetActionKindClearText(inAction);
				hDMClientListViewItem.SubItems.Add(listViewSubItem);
				ListViewItem.ListViewSubItem listViewSubItem2 = new ListViewItem.ListViewSubItem();
				listViewSubItem2.Tag = now;
				listViewSubItem2.Text = string.Format("{0}:{1}:{2}", now.TimeOfDay.Hours.ToString("00"), now.TimeOfDay.Minutes.ToString("00"), now.TimeOfDay.Seconds.ToString("00"));
				hDMClientListViewItem.SubItems.Add(listViewSubItem2);
				ListViewItem.ListViewSubItem listViewSubItem3 = new ListViewItem.ListViewSubItem();
				listViewSubItem3.Tag = inActionMode;
				listViewSubItem3.Text = this.GetActionModeClearText(inActionMode);
				hDMClientListViewItem.SubItems.Add(listViewSubItem3);
				ListViewItem.ListViewSubItem listViewSubItem4 = new ListViewItem.ListViewSubItem();
				// Sub-item 4 starts with an int 0 tag and null text until ModifyAction stores a
				// uint error code and message.
				listViewSubItem4.Tag = 0;
				listViewSubItem4.Text = null;
				hDMClientListViewItem.SubItems.Add(listViewSubItem4);
				this.listView1.Items.Add(hDMClientListViewItem);
				// Passes the new row count so the main form can blink its icon with that number.
				this.runChangeMainFormActionIcon(this, ActionIconShowType.Blink, this.listView1.Items.Count);
			}
		}
		/// <summary>
		/// Returns the row index only if the row still exists afterwards. It returns -1 when no row
		/// matches and also when the row was removed for the done status.
		/// </summary>
		public int ModifyAction(string inName, string inNamespace, byte inActionKind, ActionMode inActionMode) {
			int num = this.FindAction(inName, inNamespace, inActionKind);
			int result = -1;
			if (num != -1) {
				if (inActionMode == ActionMode.done) {
					this.listView1.Items.Remove(this.listView1.Items[num]);
					// After a removal, a non-empty queue keeps blinking with the remaining count,
					// while an empty queue greys the icon and passes -1.
					if (this.listView1.Items.Count > 0) {
						this.runChangeMainFormActionIcon(this, ActionIconShowType.Blink, this.listView1.Items.Count);
					} else {
						this.runChangeMainFormActionIcon(this, ActionIconShowType.Grayed, -1);
					}
				} else {
					result = num;
					this.listView1.Items[num].SubItems[3].Tag = inActionMode;
					this.listView1.Items[num].SubItems[3].Text = this.GetActionModeClearText(inActionMode);
				}
			}
			return result;
		}
		/// <summary>
		/// Error details are written only for Error status with a non-null message. Because Error
		/// never removes the row, the returned index is still valid here.
		/// </summary>
		public void ModifyAction(string inName, string inNamespace, byte inActionKind, ActionMode inActionMode, uint inErrorCode, string inErrorMsg) {
			int num = this.ModifyAction(inName, inNamespace, inActionKind, inActionMode);
			if (inActionMode == ActionMode.Error && inErrorMsg != null && num != -1) {
				this.listView1.Items[num].SubItems[4].Tag = inErrorCode;
				this.listView1.Items[num].SubItems[4].Text = inErrorMsg;
			}
		}
		/// <summary>
		/// Maps each status to a translated resource string, and any value not listed falls back to
		/// "Unknown".
		/// </summary>
		private string GetActionModeClearText(ActionMode inActionMode) {
			string result = HDMasterMainForm.TranslatedResources.GetString("Unknown");
			switch (inActionMode) {
				case ActionMode.done:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusComplete");
					break;
				case ActionMode.requesting:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusPending");
					break;
				case ActionMode.send:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusSend");
					break;
				case ActionMode.Error:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueStatusError");
					break;
			}
			return result;
		}
		/// <summary>
		/// Maps action codes to resource keys, with several codes sharing one key. Codes that are
		/// not listed show the "Unknown" text.
		/// </summary>
		private string GetActionKindClearText(byte inAction) {
			string result = HDMasterMainForm.TranslatedResources.GetString("Unknown");
			switch (inAction) {
				case 1:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionAdvanced");
					break;
				case 2:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionHDD");
					break;
				case 3:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionPart");
					break;
				case 4:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetIE");
					break;
				case 5:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionIE");
					break;
				case 6:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetUSB");
					break;
				case 7:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionUSB");
					break;
				case 8:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetDarken");
					break;
				case 9:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionDarken");
					break;
				case 10:
				case 11:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionVisibility");
					break;
				case 12:
				case 13:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetTask");
					break;
				case 14:
				case 15:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionGetLogonSettings");
					break;
				case 16:
				case 17:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionRestartTask");
					break;
				case 30:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionLicense");
					break;
				case 31:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionPassword");
					break;
				case 32:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionReset");
					break;
				case 50:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionPowerSaver");
					break;
				case 51:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionWOL");
					break;
				case 52:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionRestart");
					break;
				case 53:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionShutdown");
					break;
				case 54:
				case 55:
				case 56:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivate");
					break;
				case 57:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionDeactivate");
					break;
				case 58:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueActionUpdate");
					break;
				case 59:
				case 60:
				case 61:
					result = HDMasterMainForm.TranslatedResources.GetString("ActionQueueActionActivateShutdown");
					break;
			}
			return result;
		}
		private void ActionQueueForm_FormClosing(object sender, FormClosingEventArgs e) {
			// Only a user close is turned into hiding the window, so the queue and its timer
			// survive. Other close reasons let the form close.
			if (e.CloseReason == CloseReason.UserClosing) {
				base.Visible = false;
				e.Cancel = true;
			}
		}
		/// <summary>
		/// Uses BeginInvoke rather than Invoke, so a caller on another thread does not wait for the
		/// scan.
		/// </summary>
		public void CheckClientActionListEntries() {
			if (this.listView1.InvokeRequired) {
				base.BeginInvoke(new ActionQueueForm.CheckClientActionListEntriesDelegate(this.CheckClientActionListEntries), new object[0]);
				return;
			}
			bool flag = false;
			int i = 0;
			TimeSpan value = default(TimeSpan);
			// Not reset per row, so each handler call receives whatever the previous call left in
			// it.
			bool flag2 = false;
			while (i < this.listView1.Items.Count) {
				// Only Error rows with a DateTime timestamp are candidates. Other rows advance i
				// without affecting the status-strip flag.
				if ((this.listView1.Items[i].SubItems[3].Tag.GetType() == typeof(ActionMode)) && (ActionMode)this.listView1.Items[i].SubItems[3].Tag == ActionMode.Error && (this.listView1.Items[i].SubItems[2].Tag.GetType() == typeof(DateTime))) {
					value = DateTime.Now - (DateTime)this.listView1.Items[i].SubItems[2].Tag;
					// Allows a 2-second grace period. A row stamped 10:00:00 is skipped at
					// 10:00:01.5 and handed over on the tick near 10:00:03.
					if (value.TotalSeconds >= 2.0) {
						this.showMainFormErrorMsgFkt(this, this.listView1.Items[i].Name, this.listView1.Items[i].SubItems[4].Text, ref flag2);
						// When the handler reports the message as shown, every Error row from i
						// onward with the same client name and equal error tag is deleted,
						// including row i itself. That is why i is not advanced on this branch.
						if (flag2) {
							string name = this.listView1.Items[i].Name;
							object errorTag = this.listView1.Items[i].SubItems[4].Tag;
							int j = i;
							while (j < this.listView1.Items.Count) {
								if (this.listView1.Items[j].Name == name && (this.listView1.Items[j].SubItems[3].Tag.GetType() == typeof(ActionMode)) && (ActionMode)this.listView1.Items[j].SubItems[3].Tag == ActionMode.Error && object.Equals(this.listView1.Items[j].SubItems[4].Tag, errorTag)) {
									// Removing shifts the following rows down, so j stays put to
									// examine the row that moved into its place.
									this.listView1.Items.Remove(this.listView1.Items[j]);
								} else {
									j++;
								}
							}
						} else {
							i++;
							// At least one aged error row remains, which tells the status-strip
							// handler to show its indicator.
							flag = true;
						}
					} else {
						i++;
					}
				} else {
					i++;
				}
			}
			// Called once per scan, so the indicator is cleared whenever no aged error row was
			// left in the list.
			this.showMainFormErrorStatusStripFkt(this, flag);
		}
		private void timer1_Tick(object sender, EventArgs e) {
			// Stops the timer for the duration of the scan, so no further tick starts another pass
			// while this one, including the handler's error display, is running.
			this.timer1.Enabled = false;
			this.CheckClientActionListEntries();
			this.timer1.Enabled = true;
		}
		private void listView1_DoubleClick(object sender, EventArgs e) {
			// Opens the error text only for an Error row whose text is non-null, non-empty and not
			// the single "\0" string. MultiSelect is off, so the first selected item is the only
			// one.
			if (this.listView1.SelectedItems.Count > 0 && this.listView1.SelectedItems[0].SubItems[3].Tag.GetType() == typeof(ActionMode) && (ActionMode)this.listView1.SelectedItems[0].SubItems[3].Tag == ActionMode.Error && this.listView1.SelectedItems[0].SubItems[4].Text != null && this.listView1.SelectedItems[0].SubItems[4].Text != "\0" && this.listView1.SelectedItems[0].SubItems[4].Text.Length > 0) {
				MessageBox.Show(this.listView1.SelectedItems[0].SubItems[4].Text, "HDGUARD.master", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}
		private void listView1_SelectedIndexChanged(object sender, EventArgs e) {
			// Applies the same check as the double-click handler. Any other selection, or no
			// selection, clears the label.
			if (this.listView1.SelectedItems.Count > 0 && this.listView1.SelectedItems[0].SubItems[3].Tag.GetType() == typeof(ActionMode) && (ActionMode)this.listView1.SelectedItems[0].SubItems[3].Tag == ActionMode.Error && this.listView1.SelectedItems[0].SubItems[4].Text != null && this.listView1.SelectedItems[0].SubItems[4].Text != "\0" && this.listView1.SelectedItems[0].SubItems[4].Text.Length > 0) {
				this.toolStripStatusLabel1.Text = this.listView1.SelectedItems[0].SubItems[4].Text;
				return;
			}
			this.toolStripStatusLabel1.Text = "";
		}
		protected override void Dispose(bool disposing) {
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Creates the four-column details view and the 1500 ms timer, which is enabled at
		/// construction. It also registers the "Error" image key and makes the window TopMost.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(HDMaster.ActionQueueForm));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.statusStrip1.SuspendLayout();
			base.SuspendLayout();
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
				this.columnHeader1,
				this.columnHeader2,
				this.columnHeader3,
				this.columnHeader4
			});
			componentResourceManager.ApplyResources(this.listView1, "listView1");
			this.listView1.FullRowSelect = true;
			this.listView1.GridLines = true;
			this.listView1.MultiSelect = false;
			this.listView1.Name = "listView1";
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.DoubleClick += new System.EventHandler(this.listView1_DoubleClick);
			componentResourceManager.ApplyResources(this.columnHeader1, "columnHeader1");
			componentResourceManager.ApplyResources(this.columnHeader2, "columnHeader2");
			componentResourceManager.ApplyResources(this.columnHeader3, "columnHeader3");
			componentResourceManager.ApplyResources(this.columnHeader4, "columnHeader4");
			this.timer1.Enabled = true;
			this.timer1.Interval = 1500;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			this.imageList1.ImageStream = (System.Windows.Forms.ImageListStreamer)componentResourceManager.GetObject("imageList1.ImageStream");
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "Error");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel1
			});
			componentResourceManager.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			componentResourceManager.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
			this.toolStripStatusLabel1.Spring = true;
			componentResourceManager.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.statusStrip1);
			base.Controls.Add(this.listView1);
			base.Name = "ActionQueueForm";
			base.TopMost = true;
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ActionQueueForm_FormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
