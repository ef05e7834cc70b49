using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TorsaNor.Tools.ZenroNia
{
  ///<summary>Customizable solid alternative to the Windows CheckedListBox</summary>
  public class BitFlaggedCheckedListBox : CheckedListBox
  {
    private long listCheckFlags;
    private bool isInEditMode;

    public BitFlaggedCheckedListBox()
    {
      InitializeComponent();
      
      this.Font = new Font("Microsoft Sans Serif", 8.25f);
      this.BackColor = Color.FromArgb(247, 251, 255);
      this.ForeColor = Color.SteelBlue;
      this.BorderStyle = BorderStyle.FixedSingle;

      CheckOnClick = true;
      listCheckFlags = 0;
      isInEditMode = false;
    }

    protected override void OnItemCheck(ItemCheckEventArgs ice)
    {
      // Update flags when an item is changed via user interface (not in edit mode).
      if (!isInEditMode)
      {
        // ItemCheck fires before the new state is stored, so GetItemChecked still returns the old
        // value for ice.Index; ComputeFlags inverts that one item to get the state after the
        // click.
        ComputeFlags(ice.Index);
        // Handlers see ListCheckFlags already holding the new state, though the list itself has
        // not changed yet.
        OnCheckedStateChanged(EventArgs.Empty);
      }
      base.OnItemCheck(ice);
    }

    ///<summary>Bits flags representing the 0/1 checked setting of each item</summary>
    public long ListCheckFlags
    {
      get { return listCheckFlags; }
    }

    ///<summary>Set and display checked flags</summary>
    public void UpdateFromFlags(long flags)
    {
      // SetItemChecked raises ItemCheck; this flag stops OnItemCheck from recomputing the flags
      // and raising CheckedStateChanged during the loop.
      isInEditMode = true;
      // Rebuilt only from existing items, so bits at or above Items.Count are dropped. Example:
      // with 3 items, flags 0b1101 ticks items 0 and 2 and leaves 0b101.
      listCheckFlags = 0;
      for (int inx = 0; inx < this.Items.Count; inx++)
      {
        // C# masks a long shift count to its low 6 bits, so item 64 maps to bit 0 again.
        bool isItemChecked = (flags & (((long)1) << inx)) != 0;
        this.SetItemChecked(inx, isItemChecked);
        if (isItemChecked) { listCheckFlags |= (((long)1) << inx); }
      }
      isInEditMode = false;
    }

    /// Compute checked flags based on states of checked flags. invertInx is item index to 
    /// invert. If set outside the range of valid items, it is ignored.
    private void ComputeFlags(int invertinx)
    {
      listCheckFlags = 0;
      for (int inx = 0; inx < this.Items.Count; inx++)
      {
        bool isItemChecked = this.GetItemChecked(inx);
        if (inx == invertinx) { isItemChecked = !isItemChecked; }
        if (isItemChecked)
        {
          listCheckFlags |= (((long)1) << inx);
        }
      }
    }

    #region Component Designer generated code

    private System.ComponentModel.IContainer components;
    public event System.EventHandler CheckedStateChanged;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

    protected virtual void OnCheckedStateChanged(System.EventArgs e)
    {
      if (CheckedStateChanged != null)
      {
        CheckedStateChanged(this, EventArgs.Empty);
      }
    }
    #endregion
  }
  ///<summary>Variable checked list over-writes the Windows CheckedListBox</summary>
  public class CheckedListBoxEng : CheckedListBox
  {
    private long listCheckFlags;

    public CheckedListBoxEng()
    {
      InitializeComponent();

      this.Font = new Font("Microsoft Sans Serif", 8.25f);
      this.BackColor = Color.FromArgb(245, 250, 255);
      this.ForeColor = Color.SteelBlue;
      this.BorderStyle = BorderStyle.FixedSingle;

      CheckOnClick = true;
      listCheckFlags = 0;
    }

    protected override void OnItemCheck(ItemCheckEventArgs ice)
    {
      base.OnItemCheck(ice);
      // Runs after the ItemCheck handlers but before the new state is stored, so the changed item
      // is read inverted. This also fires for changes made by code.
      UpdateFlags(ice.Index);
      OnCheckedStateChanged(EventArgs.Empty);
    }

    ///<summary>Bits flags representing the 0/1 checked setting of each item</summary>
    public long ListCheckFlags
    {
      get { return listCheckFlags; }
    }

    /// Compute checked flags based on states of checked flags. itemIndex is item index to 
    /// invert. If set outside the range of valid items, it will be 
    /// ignored.
    public void UpdateFlags(int itemIndexToChange)
    {
      listCheckFlags = 0;
      for (int inx = 0; inx < this.Items.Count; inx++)
      {
        // An index outside 0..Items.Count-1 never matches, so nothing is inverted.
        if (inx == itemIndexToChange)
        {
          if (!this.GetItemChecked(inx))
          {
            listCheckFlags |= (((long)1) << inx);
          }
        }
        else if (this.GetItemChecked(inx))
        {
          listCheckFlags |= (((long)1) << inx);
        }
      }
    }

    #region Component Designer generated code

    private System.ComponentModel.IContainer components;
    public event System.EventHandler CheckedStateChanged;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
    }

    protected virtual void OnCheckedStateChanged(System.EventArgs e)
    {
      if (CheckedStateChanged != null)
      {
        CheckedStateChanged(this, EventArgs.Empty);
      }
    }
    #endregion
  }
}
