/*
 * Shows the partition layout of one or more clients as a flowing set of panels, merging matching
 * partitions from different clients into a shared panel. The constructor and AddClientHDD store
 * each client's layout under its name and call PaintHDDLayout, which disposes every panel and
 * rebuilds them all from the stored layouts. When a later client's partition joins an existing
 * panel, its flags are compared with the panel's other entries through GetCheckState. If any flag
 * differs, the panel's status labels are swapped for a single "different values" label. The client
 * registry is updated only after the repaint.
 */
using HDMShare;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace HDMaster
{
  public class HDDLayout : FlowLayoutPanel
  {
    /// <summary>
    /// Layouts keyed by client name. Every repaint walks all of them, so an entry stays shown until
    /// it is replaced under the same name.
    /// </summary>
    private readonly Dictionary<string, ExHDDLayoutStrk> _instancehddlayout = new Dictionary<string, ExHDDLayoutStrk>();
    private readonly Dictionary<string, ClientStrk> _instanceclientstrk = new Dictionary<string, ClientStrk>();
    private readonly HDMShare.Options _mainoptions;
    private bool _enabled = true;

    private IContainer components;

    /// <summary>
    /// Returns the live dictionary rather than a copy, so callers' changes affect later
    /// AddClientHDD calls.
    /// </summary>
    public Dictionary<string, ClientStrk> InstanceClientStrk
    {
      get
      {
        return this._instanceclientstrk;
      }
    }

    public HDDLayout(
      ExHDDLayoutStrk inHDDLayout,
      ClientStrk inClientStrk,
      bool inDisableAll,
      HDMShare.Options inOptions)
    {
      this._mainoptions = inOptions;
      this.InitializeComponent();
      // Set before painting because PaintHDDLayout hands this flag to every panel it creates or
      // updates.
      this._enabled = !inDisableAll;
      this._instancehddlayout.Clear();
      this._instancehddlayout.Add(inClientStrk.Name, inHDDLayout);
      this.PaintHDDLayout(inClientStrk.Version >= 9001000);
      this._instanceclientstrk.Add(inClientStrk.Name, inClientStrk);
      // Overrides the WhiteSmoke set inside PaintHDDLayout. Only the constructor does this, so a
      // later AddClientHDD repaint leaves WhiteSmoke in place.
      this.BackColor = SystemColors.Window;
    }

    private void PanelOnDisposed(object sender, EventArgs e)
    {
      // Exact type match, so only HDDLayoutPanel instances close their open extended info window
      // when disposed.
      if (!(sender.GetType() == typeof (HDDLayoutPanel)))
        return;
      HDDLayoutPanel hddLayoutPanel = (HDDLayoutPanel) sender;
      if (hddLayoutPanel.ExtendedInfoWindow == null || !hddLayoutPanel.ExtendedInfoWindow.Visible)
        return;
      hddLayoutPanel.ExtendedInfoWindow.Close();
    }

    /// <summary>
    /// The flag comes only from the client being added, so every panel in the rebuild uses that one
    /// client's version check.
    /// </summary>
    private void PaintHDDLayout(bool inHasHDG9Clients = false)
    {
      this.BackColor = Color.WhiteSmoke;
      this.Dock = DockStyle.Fill;
      // Hidden while controls are torn down and rebuilt, then shown again at the end.
      this.Visible = false;
      // Disposing a child removes it from Controls, so index 0 moves on and the loop ends once the
      // collection is empty.
      while (this.Controls.Count > 0)
        this.Controls[0].Dispose();
      foreach (KeyValuePair<string, ExHDDLayoutStrk> keyValuePair in this._instancehddlayout)
      {
        foreach (ExDiskStrk inPartitionData in keyValuePair.Value.HDDLayout)
        {
          // Entries with Part equal to 0 are skipped and never get a panel.
          if (inPartitionData.Part != (byte) 0)
          {
            HDDLayoutPanel layoutPanel = null;
            foreach (Control control in this.Controls)
            {
              // Only panels that have no entry yet for this client are candidates, so two
              // partitions of the same client never merge into one panel.
              if (control.GetType() == typeof (HDDLayoutPanel) && !((HDDLayoutPanel) control).PanelDiskStrk.ContainsKey(keyValuePair.Key))
              {
                foreach (ExDiskStrk exDiskStrk in ((HDDLayoutPanel) control).PanelDiskStrk.Values)
                {
                  // Two partitions match in either of two cases. In the first, both have the same
                  // drive letter and it is not 0, 32 or 48. In the second, both letters are among
                  // 0, 32 and 48, and file system and length are equal. For example, letters 0 and
                  // 48 with equal FileSystem and Len match, while letters 0 and 67 never do.
                  if ((exDiskStrk.DriveLetter != (byte) 0 || exDiskStrk.DriveLetter == (byte) 32 || exDiskStrk.DriveLetter == (byte) 48) && (exDiskStrk.DriveLetter == inPartitionData.DriveLetter && exDiskStrk.DriveLetter != (byte) 0 && exDiskStrk.DriveLetter != (byte) 32 && exDiskStrk.DriveLetter != (byte) 48) || (exDiskStrk.DriveLetter == (byte) 0 || exDiskStrk.DriveLetter == (byte) 32 || exDiskStrk.DriveLetter == (byte) 48) && (inPartitionData.DriveLetter == (byte) 0 || inPartitionData.DriveLetter == (byte) 32 || inPartitionData.DriveLetter == (byte) 48) && (exDiskStrk.FileSystem == inPartitionData.FileSystem && exDiskStrk.Len == inPartitionData.Len))
                  {
                    layoutPanel = (HDDLayoutPanel) control;
                    break;
                  }
                }
                if (layoutPanel != null)
                  break;
              }
            }
            if (layoutPanel == null)
            {
              layoutPanel = new HDDLayoutPanel(keyValuePair.Key, inHasHDG9Clients, keyValuePair.Value.HDDLayout, inPartitionData, this._enabled, this._mainoptions, false);
              layoutPanel.Disposed += new EventHandler(this.PanelOnDisposed);
              this.Controls.Add(layoutPanel);
            }
            else
            {
              if (layoutPanel.PanelDiskStrk.ContainsKey(keyValuePair.Key))
                layoutPanel.PanelDiskStrk.Remove(keyValuePair.Key);
              layoutPanel.PanelDiskStrk.Add(keyValuePair.Key, inPartitionData);
              string firstDriveName = null;
              bool hasDifferentNames = false;
              Label protectedLabel = null;
              Label hiddenLabel = null;
              Label readOnlyLabel = null;
              Label swapLabel = null;
              Label protectedByLabel = null;
              Label noAccessLabel = null;
              byte protectedState = 99;
              byte readOnlyState = 99;
              byte workModeState = 99;
              byte hdguardPartitionState = 99;
              byte swapState = 99;
              // Folds each flag across all clients in the panel. 99 means no value yet, 0 or 1 is
              // the shared value, and 2 means the clients disagree.
              foreach (ExDiskStrk exDiskStrk in layoutPanel.PanelDiskStrk.Values)
              {
                if (firstDriveName == null)
                  firstDriveName = exDiskStrk.Name;
                else if (firstDriveName != exDiskStrk.Name)
                  hasDifferentNames = true;
                this.GetCheckState(ref protectedState, exDiskStrk.Protected);
                this.GetCheckState(ref readOnlyState, exDiskStrk.ReadOnly);
                this.GetCheckState(ref hdguardPartitionState, exDiskStrk.HDGUARDPartition);
                this.GetCheckState(ref swapState, exDiskStrk.SWAP);
                if (inHasHDG9Clients)
                  this.GetCheckState(ref workModeState, exDiskStrk.Mode == (byte) 5);
                // Once any state reaches 2 it cannot change back, so the rest of the scan is
                // skipped.
                if (protectedState == 2 || readOnlyState == 2 || (hdguardPartitionState == 2 || swapState == 2))
                  break;
                if (workModeState == 2)
                  break;
              }
              foreach (Control control in layoutPanel.Controls)
              {
                if (control.GetType() == typeof (Label))
                {
                  Label label = (Label) control;
                  foreach (ExDiskStrk exDiskStrk in layoutPanel.PanelDiskStrk.Values)
                  {
                    if (label.Name == "DriveName" & hasDifferentNames)
                      label.Text = HDMasterMainForm.TranslatedResources.GetString("DifferentValues") + " (" + inPartitionData.DriveLetter.ToString() + ":)";
                    if (label.Name == "Protected")
                      protectedLabel = label;
                    if (label.Name == "Readonly")
                      readOnlyLabel = label;
                    if (label.Name == "Hidden")
                      hiddenLabel = label;
                    if (label.Name == "Swap")
                      swapLabel = label;
                    if (label.Name == "Protectedby")
                      protectedByLabel = label;
                    if (label.Name == "NoAccess")
                      noAccessLabel = label;
                  }
                }
              }
              // Mixed flags mean no single status can be shown, so the status labels are removed
              // and one "Different" label is placed at (55, 32).
              if (protectedState == 2 || readOnlyState == 2 || (hdguardPartitionState == 2 || swapState == 2) || workModeState == 2)
              {
                if (protectedLabel != null)
                  protectedLabel.Dispose();
                if (protectedByLabel != null)
                  protectedByLabel.Dispose();
                if (readOnlyLabel != null)
                  readOnlyLabel.Dispose();
                if (hiddenLabel != null)
                  hiddenLabel.Dispose();
                if (swapLabel != null)
                  swapLabel.Dispose();
                if (noAccessLabel != null)
                  noAccessLabel.Dispose();
                layoutPanel.CreateLabel(HDMasterMainForm.TranslatedResources.GetString("DifferentValues"), new Point(55, 32), new Font("Segoe UI", 8f, FontStyle.Italic), Color.LightGray, "Different", this._enabled);
              }
            }
            layoutPanel.Enabled = this._enabled;
            // Only ever set to true here, never reset to false.
            if (!keyValuePair.Value.HDGUARDStatus)
              layoutPanel.ModifyingAllowed = true;
          }
        }
      }
      this.Visible = true;
    }

    /// <summary>
    /// Merges a bool into a tri-state byte. For example, starting from 99, false gives 0. A later
    /// true mismatches, giving 2. Convert.ToByte yields only 0 or 1, so a 2 stays 2.
    /// </summary>
    private void GetCheckState(ref byte inByteVar, bool inCheckVar)
    {
      if (inByteVar == 99)
      {
        inByteVar = Convert.ToByte(inCheckVar);
      }
      else
      {
        if (inByteVar == Convert.ToByte(inCheckVar))
          return;
        inByteVar = 2;
      }
    }

    public void AddClientHDD(
      ExHDDLayoutStrk inHDDLayout,
      ClientStrk inClientStrk,
      bool inDisableAll)
    {
      this._enabled = !inDisableAll;
      // The entry is removed before adding because Dictionary.Add throws on a duplicate name, for
      // example when the same client is added again.
      if (this._instancehddlayout.ContainsKey(inClientStrk.Name))
        this._instancehddlayout.Remove(inClientStrk.Name);
      this._instancehddlayout.Add(inClientStrk.Name, inHDDLayout);
      this.PaintHDDLayout(inClientStrk.Version >= 9001000);
      if (this._instanceclientstrk.ContainsKey(inClientStrk.Name))
        this._instanceclientstrk.Remove(inClientStrk.Name);
      this._instanceclientstrk.Add(inClientStrk.Name, inClientStrk);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new Container();
    }
  }
}
