/*
 * Provides a deprecated Grasshopper parameter that turns whatever data flows into it into a pick
 * list and outputs only the chosen item. When a solution runs, the parameter rebuilds one
 * AH_ValueListItem per incoming value, then replaces its own output with just the active item.
 * ValueListAttributes lays out and draws that parameter on the canvas, and opens a drop-down of
 * the item names from a button at its right edge. Choosing an item from that drop-down or from the
 * context menu stores the new index and expires the solution, which collects the data again and
 * emits the newly chosen item. The index, the UI mode and each item's name and expression are
 * saved and restored through the Write/Read and SaveState/LoadState pairs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using Grasshopper.Kernel;
using Grasshopper.GUI;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Special;
using System.Runtime.InteropServices;
using Grasshopper.Kernel.Types;
using Grasshopper.Kernel.Data;
using Grasshopper.GUI.Canvas;
using System.ComponentModel;
using GH_IO.Serialization;
using Grasshopper;

namespace Human.Deprecated
{
    /// <summary>
    /// Describes the Value List attributes
    /// </summary>
    public class ValueListAttributes : GH_Attributes<GH_ValueList_old>
    {
        #region Fields
        /// <summary>
        /// Text area for the owner's NickName; a zero width means no name is shown (single-line
        /// layout with the nickname "List"), and a zero height in CheckList mode marks the same
        /// case.
        /// </summary>
        RectangleF m_namebox;
        /// <summary>
        /// One box per list item in CheckList mode, or a single box for the active name in the
        /// other modes; Render only reads element 0, and both layout methods only append, so Layout
        /// clears it first.
        /// </summary>
        List<RectangleF> m_itemboxes;
        #endregion

        #region Properties
        public override bool HasInputGrip
        {
            get { return true; }
        }
        public override bool HasOutputGrip
        {
            get { return true; }
        }
        /// <summary>
        /// Rightmost 20-pixel strip of the bounds, shrunk by 2 on each side; with the usual
        /// 20-pixel height this is a 16x16 square where the drop-down arrow is drawn and where
        /// clicks open the value menu.
        /// </summary>
        private RectangleF Button0
        {
            get
            {
                RectangleF r = Bounds;
                r.Width = 20;
                r.X = Bounds.Right - 20;
                r.Inflate(-2, -2);
                return r;
            }
        }
        /// <summary>
        /// Same 16x16 square shifted one more 20-pixel slot to the left of Button0.
        /// </summary>
        private RectangleF Button1
        {
            get
            {
                RectangleF r = Bounds;
                r.Width = 20;
                r.X = Bounds.Right - 40;
                r.Inflate(-2, -2);
                return r;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ValueListAttributes" /> class.
        /// </summary>
        /// <param name="owner">The owner.</param>
        public ValueListAttributes(GH_ValueList_old owner) : base(owner)
        {
            this.m_itemboxes = new List<RectangleF>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Responds to the mouse down event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            // Either the left or the right button inside Button0 opens the menu; clicks anywhere
            // else fall through to the default canvas handling (selection, dragging).
            if ((e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) & this.Button0.Contains(e.CanvasLocation))
            {
                var menu = new ToolStripDropDownMenu();
                for (int i = 0; i < base.Owner.Values.Count; i++)
                {
                    var item = new ToolStripMenuItem(base.Owner.Values[i].Name);
                    item.Click += ValueMenuItem_Click;
                    // The check mark shows the raw ValueIndex, so no item is checked when the
                    // stored index lies outside the list.
                    if (base.Owner.ValueIndex == i)
                    {
                        item.Checked = true;
                    }
                    // The item object itself is stored as the tag, and the click handler finds it
                    // again by reference.
                    item.Tag = base.Owner.Values[i];
                    menu.Items.Add(item);
                }
                menu.Show(sender, e.ControlLocation);
                return GH_ObjectResponse.Handled;
            }
            return base.RespondToMouseDown(sender, e);
        }
        private void ValueMenuItem_Click(object sender, EventArgs e)
        {
            var item = (ToolStripMenuItem)sender;
            // Choosing the entry that is already active does nothing, so no undo record is made
            // and the solution is not expired.
            if (item.Checked)
            {
                return;
            }
            // AH_ValueListItem does not override equality, so this is a reference lookup; if the
            // values were rebuilt while the menu was open, the old object is gone, the result is
            // -1 and the click is ignored.
            int index = base.Owner.Values.IndexOf((AH_ValueListItem)item.Tag);
            if (index < 0)
            {
                return;
            }
            // The undo record is taken before the index changes, so undoing restores the previous
            // selection.
            base.Owner.RecordUndoEvent("Value Change");

            base.Owner.ValueIndex = index;
            // Expiring reruns data collection, which outputs the item at the new index.
            base.Owner.ExpireSolution(true);

        }

        /// <summary>
        /// Responds to the mouse move event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override GH_ObjectResponse RespondToMouseMove(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            return base.RespondToMouseMove(sender, e);
        }
        /// <summary>
        /// Responds to the mouse up event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public override GH_ObjectResponse RespondToMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            return base.RespondToMouseUp(sender, e);
        }

        public override GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            // Bounds minus the two right-hand 20-pixel button slots; a double click there is
            // consumed so the default double-click action does not run, while double clicks on the
            // button slots still reach the base handler.
            var cursor_box = this.Bounds;
            cursor_box.Width -= 40;

            if ((cursor_box.Contains(e.CanvasLocation)))
            {
                return GH_ObjectResponse.Handled;
            }
            return base.RespondToMouseDoubleClick(sender, e);
        }
        protected override void Layout()
        {
            // Both layout routines only add boxes, so the previous boxes must be removed first or
            // stale rectangles would build up on each relayout.
            this.m_itemboxes.Clear();
            if (base.Owner.UIMode == GH_ValueListMode.CheckList)
            {
                this.LayoutMultiple();
            }
            else
            {
                this.LayoutSingle();
            }
        }
        private void LayoutSingle()
        {
            // Starts with a zero-width name box at the pivot; the width only grows when the
            // nickname differs from the default "List", so the default name is not drawn.
            this.m_namebox = new RectangleF(base.Pivot.X, base.Pivot.Y, 0f, 20f);
            if (!base.Owner.NickName.Equals("List", System.StringComparison.Ordinal))
            {
                int namewidth = GH_FontServer.StringWidth(base.Owner.NickName, GH_FontServer.Standard);
                // Example: nickname width 30 at pivot (0,0) gives a name box 40 wide starting at
                // x=10, so its right edge is at 50.
                this.m_namebox.Width = namewidth + 10;
                this.m_namebox.X = this.m_namebox.X + 10f;
            }
            int max = 0;
            foreach (AH_ValueListItem current in base.Owner.Values)
            {
                // Widest item name in the italic font, so the single value box can fit any
                // selection without resizing when the choice changes.
                max = System.Math.Max(max, GH_FontServer.StringWidth(current.Name, GH_FontServer.StandardItalic));
            }
            // Continuing the example with a widest name of 50: the value box starts at 60 and is
            // 60 wide, ending at 120; with the "List" nickname it would start at 10 instead.
            this.m_itemboxes.Add(new RectangleF(this.m_namebox.Right + 10f, this.m_namebox.Top, max + 10, this.m_namebox.Height));
            switch (base.Owner.UIMode)
            {
                case GH_ValueListMode.DropDown:
                    // DropDown adds 20 for the arrow button: 120 - 10 + 20 = 130 wide in the
                    // example, with the height fixed at 20.
                    base.Bounds = new RectangleF(base.Pivot.X, base.Pivot.Y, this.m_itemboxes[0].Right - this.m_namebox.Left + 20f, 20f);
                    return;
                case GH_ValueListMode.Sequence:
                case GH_ValueListMode.Cycle:
                    // Sequence and Cycle reserve 40, room for both button slots.
                    base.Bounds = new RectangleF(base.Pivot.X, base.Pivot.Y, this.m_itemboxes[0].Right - this.m_namebox.Left + 40f, 20f);
                    return;
                default:
                    return;
            }
        }
        private void LayoutMultiple()
        {
            int max = 0;
            foreach (AH_ValueListItem current in base.Owner.Values)
            {
                max = System.Math.Max(max, GH_FontServer.StringWidth(current.Name, GH_FontServer.StandardItalic));
            }
            // The extra 20 keeps at least 20 pixels of width even when there are no values or all
            // names are empty.
            max += 20;
            // The name box is inset 5 from the pivot and starts with zero height, so with the
            // default "List" nickname it takes up no vertical space.
            this.m_namebox = new RectangleF(base.Pivot.X + 5f, base.Pivot.Y + 5f, max, 0f);
            if (!base.Owner.NickName.Equals("List", System.StringComparison.Ordinal))
            {
                int namewidth = GH_FontServer.StringWidth(base.Owner.NickName, GH_FontServer.Standard);
                // The column widens to fit the nickname when that is wider than the widest item,
                // so the name box and every item box share one width.
                max = System.Math.Max(max, namewidth);
                this.m_namebox.Width = max;
                this.m_namebox.Height = 16f;
            }
            // Items start right at the name box when it has no height, or 5 below it otherwise.
            // Example at pivot (0,0): without a name, items start at y=5; with a 16-high name box,
            // they start at y=26.
            float y = Grasshopper.Utility.TernaryIf<float>(this.m_namebox.Height == 0f, this.m_namebox.Bottom, this.m_namebox.Bottom + 5f);
            foreach (AH_ValueListItem current in base.Owner.Values)
            {
                var new_rect = new RectangleF(this.m_namebox.Left, y, max, 20f);
                
                this.m_itemboxes.Add(new_rect);

                // Each item is a 20-high row, so three items starting at y=5 occupy y=5 to 65.
                y += 20f;
            }
            // An empty value list still gets one placeholder row, so the bounds keep some height
            // and element 0 exists for Render.
            if (m_itemboxes.Count == 0)
            {
                this.m_itemboxes.Add(new RectangleF(this.m_namebox.Left, y, max, 20f));
            }
            // Bounds runs from the top of the name box to the bottom of the last row, 5 in from
            // the pivot on the left and top.
            base.Bounds = RectangleF.Union(this.m_namebox, this.m_itemboxes[this.m_itemboxes.Count - 1]);
            var bb = Bounds;
            bb.Inflate(5,5);
        }
        /// <summary>
        /// Called when graph rendering is required
        /// </summary>
        /// <param name="canvas">The canvas that holds this instance.</param>
        /// <param name="graphics">Canvas graphics chart.</param>
        /// <param name="channel">What layer is the canvas rendering.</param>
        protected override void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
            if (channel == GH_CanvasChannel.Wires)
            {
                // Incoming wires are drawn on the Wires channel so that they sit beneath the
                // objects drawn on the later Objects channel.
                base.RenderIncomingWires(canvas.Painter, base.Owner.Sources, base.Owner.WireDisplay);
            }
            if (channel == GH_CanvasChannel.Objects)
            {
                // The capsule is created with the Normal palette and then switched to Transparent,
                // so only the outline and grips show; the text colour below comes from the same
                // Transparent style.
                GH_Capsule capsule = GH_Capsule.CreateCapsule(base.Bounds, GH_Palette.Normal);
                capsule.AddOutputGrip(base.OutputGrip.Y);
                capsule.AddInputGrip(base.InputGrip.Y);
                capsule.Palette = GH_Palette.Transparent;
                capsule.Render(canvas.Graphics, this.Selected, base.Owner.Locked, base.Owner.Hidden);
                capsule.Dispose();
                // Crisp text at exactly 100% zoom, smoothed text at any other zoom.
                if (canvas.Viewport.Zoom == 1f)
                {
                    graphics.TextRenderingHint = GH_TextRenderingConstants.GH_CrispText;
                }
                else
                {
                    graphics.TextRenderingHint = GH_TextRenderingConstants.GH_SmoothText;
                }
                // ZoomFadeLow drops toward zero as the canvas zooms out; at zero all text drawing
                // is skipped, and the arrow below is drawn fully transparent.
                int alpha = GH_Canvas.ZoomFadeLow;
                if (alpha > 0)
                {
                    GH_PaletteStyle impliedStyle = GH_CapsuleRenderEngine.GetImpliedStyle(GH_Palette.Transparent, this.Selected, base.Owner.Locked, base.Owner.Hidden);
                    SolidBrush solidBrush = new SolidBrush(Color.FromArgb(alpha, impliedStyle.Text));
                    // In CheckList mode the name box width is always at least 20, so the nickname
                    // is always drawn there; in the other modes it is drawn only when the nickname
                    // is not "List".
                    if (this.m_namebox.Width > 0f)
                    {
                        graphics.DrawString(base.Owner.NickName, GH_FontServer.Standard, solidBrush, this.m_namebox, GH_TextRenderingConstants.NearCenter);
                        // Draws a fading vertical separator along the right edge of the name box,
                        // between the name and the value text.
                        GH_GraphicsUtil.EtchFadingVertical(graphics, Convert.ToInt32(this.m_namebox.Top), Convert.ToInt32(this.m_namebox.Bottom), Convert.ToInt32(this.m_namebox.Right), 200, 80);
                    }
                    if (this.m_itemboxes.Count > 0)
                    {
                        // Only the first box is drawn, and it shows the active name; in CheckList
                        // mode that is the first row.
                        graphics.DrawString(base.Owner.ActiveName, GH_FontServer.StandardItalic, solidBrush, this.m_itemboxes[0], GH_TextRenderingConstants.NearCenter);
                    }
                    solidBrush.Dispose();
                }
                this.RenderDownArrow(graphics, canvas.Viewport.Zoom, this.Button0);
            }
        }
        private void RenderName(GH_Canvas canvas)
        {
            // A missing name box (zero width or zero height) ends the method early.
            if (this.m_namebox.Width == 0f)
            {
                return;
            }
            if (this.m_namebox.Height == 0f)
            {
                return;
            }
            StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
            stringFormat.Trimming = StringTrimming.EllipsisCharacter;
            stringFormat.LineAlignment = StringAlignment.Center;
            if (base.Owner.UIMode == GH_ValueListMode.CheckList)
            {
                stringFormat.Alignment = StringAlignment.Center;
            }
            else
            {
                stringFormat.Alignment = StringAlignment.Near;
            }
            stringFormat.Dispose();
        }
        private void RenderItemList(GH_Canvas canvas)
        {
        }
        private void RenderItems(GH_Canvas canvas)
        {
        }
        private void RenderDownArrow(Graphics G, float zoom, RectangleF box)
        {
            // Shrinks the box by 3 on each side, so the 16x16 Button0 becomes a 10x10 area for the
            // arrow.
            box.Inflate(-3f, -3f);
            PointF[] array = new PointF[4];
            // Top-left, bottom-middle, top-right and back to top-left: a downward-pointing
            // triangle, closed explicitly by repeating the first point.
            array[0] = new PointF(box.X, box.Top);
            array[1] = new PointF(box.X + 0.5f * box.Width, box.Bottom);
            array[2] = new PointF(box.Right, box.Top);
            array[3] = new PointF(box.X, box.Top);
            int alpha = GH_Canvas.ZoomFadeLow;
            // Vertical gradient from mid grey at the top to near black at the bottom, using the
            // same zoom fade alpha as the text so the arrow fades out together with it.
            LinearGradientBrush linearGradientBrush = new LinearGradientBrush(box, Color.FromArgb(alpha, 120, 120, 120), Color.FromArgb(alpha, 25, 25, 25), LinearGradientMode.Vertical);
            linearGradientBrush.WrapMode = WrapMode.TileFlipXY;
            G.FillPolygon(linearGradientBrush, array);
            linearGradientBrush.Dispose();
            Pen pen = new Pen(Color.FromArgb(alpha, Color.Black));
            pen.LineJoin = LineJoin.Round;
            G.DrawPolygon(pen, array);
            pen.Dispose();
        }
        #endregion
    }
}
namespace Human.Deprecated
{
    /// <summary>
    /// Represents a single value item within a value list.
    /// </summary>
    public class AH_ValueListItem
    {
        #region Fields
        /// <summary>
        /// Text shown for the item in the menus and on the canvas.
        /// </summary>
        private string m_name;
        /// <summary>
        /// Stored and serialized form of the value; for collected data it is the string form
        /// wrapped in double quotes.
        /// </summary>
        private string m_expression;
        /// <summary>
        /// The actual data item this entry stands for; null when it was not supplied (for example
        /// after Read) or after Expression is reassigned.
        /// </summary>
        private IGH_Goo m_result;
        #endregion

        #region Properties
        public string Name
        {
            get
            {
                return m_name;
            }
            set
            {
                m_name = value;
            }
        }
        public string Expression
        {
            get
            {
                return m_expression;
            }
            set
            {
                m_expression = value;
                // Changing the expression drops the cached result, so the item holds no data until
                // it is built again.
                m_result = null;
            }
        }
        [Browsable(false)]
        public IGH_Goo Result
        {
            get
            {
                return m_result;
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Name and expression start as empty strings rather than null; the result stays null.
        /// </summary>
        public AH_ValueListItem()
        {
            m_name = String.Empty;
            m_expression = String.Empty;
        }
        public AH_ValueListItem(string name, string value)
        {
            m_name = name;
            m_expression = value;
            m_result = null;
        }
        public AH_ValueListItem(string name, string value, IGH_Goo gooIn)
        {
            m_name = name;
            m_expression = value;
            m_result = gooIn;
        }
        #endregion
    }
}
namespace Human.Deprecated
{
    /// <summary>
    /// Represents a value list
    /// </summary>
    public class GH_ValueList_old : GH_Param<IGH_Goo>, IGH_PreviewObject, IGH_BakeAwareObject, IGH_StateAwareObject
    {
        #region Fields
        /// <summary>
        /// Copy of all data gathered from the sources, kept because m_data itself is cut down to
        /// the single selected item.
        /// </summary>
        protected GH_Structure<IGH_Goo> m_data2 = new GH_Structure<IGH_Goo>();
        /// <summary>
        /// Raw selected index; it is not clamped when set, so every read goes through MappedIndex.
        /// </summary>
        private int m_index = 0;
        private GH_ValueListMode m_uimode = GH_ValueListMode.DropDown;
        /// <summary>
        /// Rebuilt from the incoming data each time data is collected, and from the saved chunks on
        /// Read.
        /// </summary>
        private List<AH_ValueListItem> m_values = new List<AH_ValueListItem>();
        private bool m_hidden = false;
        #endregion

        #region Properties
        public override GH_Exposure Exposure
        {
            get
            {
                // Hidden exposure keeps this deprecated parameter out of the component toolbar
                // while older files that contain it still load.
                return GH_Exposure.hidden;
            }
        }
        public override Guid ComponentGuid
        {
            get { return new Guid("{890B246E-52D7-4FFA-B58C-04111AE8BBE8}"); }
        }
        protected override System.Drawing.Bitmap Icon
        {
            get { return Human.Properties.Resources.item_selector; }
        }
        public GH_ValueListMode UIMode
        {
            get
            {
                return this.m_uimode;
            }
            set
            {
                this.m_uimode = value;
            }
        }
        public List<AH_ValueListItem> Values
        {
            get
            {
                return this.m_values;
            }
        }
        public int ValueIndex
        {
            get
            {
                return this.m_index;
            }
            set
            {
                this.m_index = value;
            }
        }
        public string ActiveName
        {
            get
            {
                if (this.m_values.Count == 0)
                {
                    return string.Empty;
                }
                // Example: with 3 values and a stored index of 5, the name of item 2 is returned.
                return this.m_values[this.MappedIndex()].Name;
            }
        }
        public string ActiveExpression
        {
            get
            {
                if (this.m_values.Count == 0)
                {
                    return string.Empty;
                }
                return this.m_values[this.MappedIndex()].Expression;
            }
        }
        public IGH_Goo ActiveValue
        {
            get
            {
                if (this.m_values.Count == 0)
                {
                    return null;
                }
                // Null when the items came from Read, since those carry no result until data is
                // collected again.
                return this.m_values[this.MappedIndex()].Result;
            }
        }
        public bool Hidden
        {
            get
            {
                return m_hidden;
            }
            set
            {
                m_hidden = value;
            }
        }
        public bool IsPreviewCapable
        {
            get { return true; }
        }
        public Rhino.Geometry.BoundingBox ClippingBox
        {
            get { return this.Preview_ComputeClippingBox(); }
        }
        public bool IsBakeCapable
        {
            // Checks m_data, which after collection holds only the selected item, so baking covers
            // just that item.
            get { return !this.m_data.IsEmpty; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the value list class.
        /// </summary>
        public GH_ValueList_old()
            : base(new GH_InstanceDescription("Item Selector", "List", "Allows you to select an item from an input list via a dropdown menu", "Human", "Misc"))
        {
        }
        #endregion

        #region Methods
        public override void CreateAttributes()
        {
            // Swaps in the custom attributes so the canvas uses the drop-down layout and drawing.
            m_attributes = new ValueListAttributes(this);
        }
        /// <summary>
        /// Clamps the stored index into the list without changing it: with 3 values, 5 maps to 2
        /// and -1 maps to 0. On an empty list, Count - 1 is -1, which is then raised to 0, so
        /// callers must check for emptiness before indexing.
        /// </summary>
        private int MappedIndex()
        {
            int index = this.m_index;
            if (index >= this.m_values.Count)
            {
                index = this.m_values.Count - 1;
            }
            if (index < 0)
            {
                index = 0;
            }
            return index;
        }
        public override void AppendAdditionalMenuItems(ToolStripDropDown menu)
        {
        }
        /// <summary>
        /// Adds the default menu items to a menu.
        /// </summary>
        /// <param name="menu">Menu to extend.</param>
        /// <returns>Always True.</returns>
        public override bool AppendMenuItems(ToolStripDropDown menu)
        {
            base.Menu_AppendObjectName(menu);
            GH_DocumentObject.Menu_AppendSeparator(menu);
            base.Menu_AppendWireDisplay(menu);
            base.Menu_AppendDisconnectWires(menu);
            GH_DocumentObject.Menu_AppendItem(menu, "Edit...", new EventHandler(this.Menu_EditorClicked));
            GH_DocumentObject.Menu_AppendSeparator(menu);
            base.Menu_AppendPreviewItem(menu);
            base.Menu_AppendEnableItem(menu);
            base.Menu_AppendBakeItem(menu);
            GH_DocumentObject.Menu_AppendSeparator(menu);
            base.Menu_AppendRuntimeMessages(menu);
            GH_DocumentObject.Menu_AppendSeparator(menu);
            // Each value gets a checkable entry tagged with its integer position; the entry at the
            // clamped active index is checked.
            for (int i = 0; i < m_values.Count; i++)
            {
                ToolStripMenuItem toolStripMenuItem = GH_DocumentObject.Menu_AppendItem(menu, this.m_values[i].Name, new EventHandler(this.Menu_NameClicked), true, i == this.MappedIndex());
                toolStripMenuItem.Tag = i;
            }
            GH_DocumentObject.Menu_AppendSeparator(menu);
            base.Menu_AppendObjectHelp(menu);
            return true;
        }
        private void Menu_EditorClicked(object sender, EventArgs e)
        {
        }
        private void Menu_NameClicked(object sender, EventArgs e)
        {
            if (!(sender is ToolStripMenuItem))
            {
                return;
            }
            ToolStripMenuItem toolStripMenuItem = (ToolStripMenuItem)sender;
            if (toolStripMenuItem.Tag == null)
            {
                return;
            }
            if (!(toolStripMenuItem.Tag is int))
            {
                return;
            }
            // Unlike the canvas drop-down, this path records no undo event and does not skip the
            // already active item.
            this.m_index = (int)toolStripMenuItem.Tag;
            base.ExpireSolution(true);
        }
        private void Menu_CyclicalClicked(object sender, EventArgs e)
        {
            base.RecordUndoEvent("Cyclical change");
        }
        protected override IGH_Goo InstantiateT()
        {
            // Default instances are generic object wrappers, so any kind of incoming data can be
            // held.
            return new GH_ObjectWrapper();
        }
        /// <summary>
        /// Collect data from all linked sources. Depending on the status of the internal wire
        /// and the amount of information available in the sources, this data will be properly
        /// formatted and cached.
        /// </summary>
        protected override void CollectVolatileData_FromSources()
        {
            // The base call fills m_data from the connected sources; that data is copied before
            // anything else because CollectVolatileData_Custom clears m_data.
            base.CollectVolatileData_FromSources();
            this.m_data2.Clear();
            this.m_data2 = this.m_data.Duplicate();
            // The items are recreated on every collection while m_index is kept, so the same
            // position stays selected, clamped by MappedIndex if the list got shorter. Example:
            // inputs 1.5 and 2 become items named "1.5" and "2", with expressions "\"1.5\"" and
            // "\"2\"".
            this.m_values.Clear();
            foreach (IGH_Goo current in this.m_data2)
            {
                this.m_values.Add(new AH_ValueListItem(Convert.ToString(current), "\"" + Convert.ToString(current) + "\"", current));
            }
            // Called last, so the output is narrowed only after the item list reflects the new
            // input.
            this.CollectVolatileData_Custom();
        }
        protected override void CollectVolatileData_Custom()
        {
            // The output becomes one item on path {0}; when there are no values, ActiveValue is
            // null and that null is what gets appended.
            this.m_data.Clear();
            this.m_data.Append(this.ActiveValue, new GH_Path(0));
        }
        public void DrawViewportMeshes(IGH_PreviewArgs args)
        {
            base.Preview_DrawMeshes(args);
        }
        public void DrawViewportWires(IGH_PreviewArgs args)
        {
            base.Preview_DrawWires(args);
        }
        /// <summary>
        /// Bakes all the geometry data associated with this instance into the specified RhinoDoc.
        /// </summary>
        /// <param name="doc">Document to bake to.</param>
        /// <param name="obj_ids">Id's of the newly cerated geometry.</param>
        public void BakeGeometry(Rhino.RhinoDoc doc, List<Guid> obj_ids)
        {
            this.BakeGeometry(doc, null, obj_ids);
        }
        /// <summary>
        /// Bakes all the geometry data associated with this instance into the specified RhinoDoc.
        /// </summary>
        /// <param name="doc">Document to bake to.</param>
        /// <param name="att">Attributes to use.</param>
        /// <param name="obj_ids">Ids of the newly created geomery.</param>
        public void BakeGeometry(Rhino.RhinoDoc doc, Rhino.DocObjects.ObjectAttributes att, List<Guid> obj_ids)
        {
            if (att == null)
            {
                // Without supplied attributes, the document's default object attributes are used.
                att = doc.CreateDefaultAttributes();
            }
            foreach (object current in this.m_data)
            {
                if (current != null)
                {
                    // Only items that know how to bake themselves are written to the document; any
                    // other data is skipped silently.
                    if (current is IGH_BakeAwareData)
                    {
                        IGH_BakeAwareData bakeAwareData = (IGH_BakeAwareData)current;
                        Guid id;
                        if (bakeAwareData.BakeGeometry(doc, att, out id))
                        {
                            // Only ids from bakes that report success are collected.
                            obj_ids.Add(id);
                        }
                    }
                }
            }
        }
        public void LoadState(string state)
        {
            // The state text is parsed as an integer straight into m_index.
            GH_Convert.ToInt32(state, out this.m_index, GH_Conversion.Primary);
            this.m_index = Math.Max(this.m_index, 0);
            // Clamped into the current list; with an empty list the upper limit is -1, so the
            // index becomes -1, which MappedIndex reads as 0.
            this.m_index = Math.Min(this.m_index, this.m_values.Count - 1);
        }
        public string SaveState()
        {
            return this.m_index.ToString();
        }
        public override bool Write(GH_IWriter writer)
        {
            // ListCount tells Read how many indexed ListItem chunks to look for.
            writer.SetInt32("ListIndex", this.m_index);
            writer.SetInt32("ListCount", this.m_values.Count);
            writer.SetInt32("UIMode", (int)this.UIMode);
            for (int i = 0; i < this.m_values.Count; i++)
            {
                // One chunk per item, numbered by position; only the name and expression are
                // stored, not the data result.
                GH_IWriter chunk = writer.CreateChunk("ListItem", i);
                chunk.SetString("Name", this.m_values[i].Name);
                chunk.SetString("Expression", this.m_values[i].Expression);
            }
            return base.Write(writer);
        }
        public override bool Read(GH_IReader reader)
        {
            // UIMode and ListIndex are read with TryGet, so when they are missing the defaults
            // (DropDown and the current index) remain; ListCount is read with GetInt32.
            int uiMode = (int)GH_ValueListMode.DropDown;
            reader.TryGetInt32("UIMode", ref uiMode);
            this.UIMode = (GH_ValueListMode)uiMode;
            reader.TryGetInt32("ListIndex", ref this.m_index);
            int count = reader.GetInt32("ListCount");
            this.m_values.Clear();
            for (int j = 0; j < count; j++)
            {
                GH_IReader chunk = reader.FindChunk("ListItem", j);
                // A missing chunk adds a warning and is skipped, so the items after it move down
                // one position and the saved index may then point to a different item.
                if (chunk == null)
                {
                    reader.AddMessage("Missing chunk for List Value: " + j.ToString(), GH_Message_Type.warning);
                }
                else
                {
                    // Restored items carry no result, so ActiveValue is null until data is
                    // collected again.
                    this.m_values.Add(new AH_ValueListItem(chunk.GetString("Name"), chunk.GetString("Expression")));
                }
            }
            return base.Read(reader);
        }
        #endregion
    }
}
