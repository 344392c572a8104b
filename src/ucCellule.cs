/*
 * A 30×35 grid cell control with an index label on top and a thin colored strip below, placed in a
 * grid from its column and row. Pressing the label raises Click with the cell's index. While the
 * button is held, label moves are reported through MouseMoveClick, and the release through
 * MouseUpClick. Both events carry points shifted into the parent's coordinates. Cells whose label
 * reads ";", "?" or "CPL" ignore presses and fail HitTest.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Visor
{
  public class ucCellule : System.Windows.Forms.UserControl
  {
    private ucCellule.MouseMoveClickHandler mouseMoveClick;

    public delegate void MouseMoveClickHandler(object sender, ucCelluleMouseEvtArgs e);

    private ucCellule.MouseUpClickHandler mouseUpClick;

    public delegate void MouseUpClickHandler(object sender, ucCelluleMouseEvtArgs e);

    private int Index;
    private bool MouseButtonIsDown = false;
    private System.ComponentModel.IContainer components;
    private PictureBox cellBas;
    private Label lblIndex;

    [Description("Mouse move"), Category("Configuration"), Browsable(true)]
    public event MouseMoveClickHandler MouseMoveClick
    {
      // Synchronized accessors lock on the instance, so concurrent subscribe and unsubscribe calls
      // cannot lose a combined delegate.
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        if (this.mouseMoveClick != null)
          this.mouseMoveClick = (MouseMoveClickHandler) System.Delegate.Combine((System.Delegate) this.mouseMoveClick, (System.Delegate) value);
        else
          this.mouseMoveClick = value;
      }

      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (this.mouseMoveClick != null)
          this.mouseMoveClick = (MouseMoveClickHandler) System.Delegate.Remove((System.Delegate) this.mouseMoveClick, (System.Delegate) value);
      }
    }
    public event MouseUpClickHandler MouseUpClick
    {
      [MethodImpl(MethodImplOptions.Synchronized)]
      add
      {
        if (this.mouseUpClick != null)
          this.mouseUpClick = (MouseUpClickHandler)System.Delegate.Combine((System.Delegate)this.mouseUpClick, (System.Delegate)value);
        else
          this.mouseUpClick = value;
      }
      [MethodImpl(MethodImplOptions.Synchronized)]
      remove
      {
        if (this.mouseUpClick != null)
          this.mouseUpClick = (MouseUpClickHandler)System.Delegate.Remove((System.Delegate)this.mouseUpClick, (System.Delegate)value);
      }
    }

    public ucCellule( int x,  int y,  int index,  bool visible,  bool AfficherCellBas)
    {
      this.Index = index;
      this.InitializeComponent();
      // This runs after InitializeComponent so that Bounds is already 30×35. Columns step 29 px,
      // so neighbouring borders overlap by one pixel. Rows step 45 px, leaving a 10 px gap, so
      // x=2, y=1 gives (58,45).
      this.Location = new Point(x == 0 ? 0 : x * (this.Bounds.Width - 1), y == 0 ? 0 : y * (this.Bounds.Height + 10));
      this.lblIndex.Text = index.ToString();
      this.Visible = visible;
      this.cellBas.Visible = AfficherCellBas;
    }

    public void SetColorHaut( Color color)
    {
      this.lblIndex.BackColor = color;
    }

    public void SetColorBas( Color color)
    {
      this.cellBas.BackColor = color;
    }

    /// <summary>
    /// The bounds test is inclusive and uses Left/Right/Top/Bottom, so pt must be in the parent's
    /// coordinates, the same space GetMouseEvtArgs produces.
    /// </summary>
    public bool HitTest( Point pt)
    {
      if (this.lblIndex.Text == ";" || this.lblIndex.Text == "?" || this.lblIndex.Text == "CPL")
        return false;
      if (pt.X < this.Left || pt.X > this.Right || (pt.Y < this.Top || pt.Y > this.Bottom))
        return false;
      else
        return true;
    }

    private void lblIndex_MouseMove(object sender, MouseEventArgs e)
    {
      // Moves are forwarded only between a MouseDown accepted on this cell and the next MouseUp.
      if (!this.MouseButtonIsDown || this.mouseMoveClick == null)
        return;
      this.mouseMoveClick((object) this, this.GetMouseEvtArgs(e.Location));
    }

    /// <summary>
    /// This converts a label-relative point to parent coordinates, which works because lblIndex
    /// sits at (0,0) inside the cell. For example, (5,7) in a cell at (58,45) becomes (63,52).
    /// </summary>
    private ucCelluleMouseEvtArgs GetMouseEvtArgs(Point pt)
    {
      pt.X += this.Left;
      pt.Y += this.Top;
      return new ucCelluleMouseEvtArgs( pt);
    }

    private void lblIndex_MouseDown(object sender, MouseEventArgs e)
    {
      if (this.lblIndex.Text == ";" || this.lblIndex.Text == "?" || this.lblIndex.Text == "CPL")
        return;
      this.MouseButtonIsDown = true;
      // The index travels as ucCelluleEvtArgs through the plain Click event, so handlers must cast
      // EventArgs to read it.
      this.OnClick((System.EventArgs) new ucCelluleEvtArgs( this.Index));
    }

    private void lblIndex_MouseUp(object sender, MouseEventArgs e)
    {
      // The flag is cleared and MouseUpClick fires even when the press was ignored for a ";", "?"
      // or "CPL" cell.
      this.MouseButtonIsDown = false;
      if (this.mouseUpClick == null)
        return;
      this.mouseUpClick((object) this, this.GetMouseEvtArgs(e.Location));
    }

    public void Show( bool mode)
    {
      this.Visible = mode;
    }

    public void SetText(string text)
    {
      this.lblIndex.Text = text;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.cellBas = new PictureBox();
      this.lblIndex = new Label();
      ((System.ComponentModel.ISupportInitialize) this.cellBas).BeginInit();
      this.SuspendLayout();
      this.cellBas.BorderStyle = BorderStyle.FixedSingle;
      this.cellBas.Location = new Point(0, 29);
      this.cellBas.Name = "cellBas";
      this.cellBas.Size = new System.Drawing.Size(30, 5);
      this.cellBas.TabIndex = 1;
      this.cellBas.TabStop = false;
      this.lblIndex.AllowDrop = true;
      this.lblIndex.BackColor = Color.Transparent;
      this.lblIndex.BorderStyle = BorderStyle.FixedSingle;
      this.lblIndex.Location = new Point(0, 0);
      this.lblIndex.Name = "lblIndex";
      this.lblIndex.Size = new System.Drawing.Size(30, 30);
      this.lblIndex.TabIndex = 2;
      this.lblIndex.Text = "label1";
      this.lblIndex.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      this.lblIndex.MouseMove += new MouseEventHandler(this.lblIndex_MouseMove);
      this.lblIndex.MouseDown += new MouseEventHandler(this.lblIndex_MouseDown);
      this.lblIndex.MouseUp += new MouseEventHandler(this.lblIndex_MouseUp);
      this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add((System.Windows.Forms.Control) this.lblIndex);
      this.Controls.Add((System.Windows.Forms.Control) this.cellBas);
      this.Name = "ucCellule";
      this.Size = new System.Drawing.Size(30, 35);
      ((System.ComponentModel.ISupportInitialize) this.cellBas).EndInit();
      this.ResumeLayout(false);
    }
  }
  /// <summary>
  /// Carries the pressed cell's index from lblIndex_MouseDown to Click handlers.
  /// </summary>
  public class ucCelluleEvtArgs : EventArgs
  {
    public int Index;

    public ucCelluleEvtArgs( int index)
    {
      this.Index = index;
    }
  }
}
