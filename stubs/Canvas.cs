// The host's stand-in for Grasshopper's canvas: not the real Grasshopper. A window's control that
// lays out and paints its objects (wires first, then the objects, a capsule being a plain box),
// hands mouse-down and double-click to their attributes, and opens an object's context menu on a
// right click that they leave unhandled.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using Grasshopper.GUI.Canvas;

namespace Grasshopper.Kernel
{
    /// <summary>What the canvas asks of an object's attributes.</summary>
    public interface IGH_Attributes
    {
        GH_DocumentObject DocObject { get; }
        RectangleF Bounds { get; }
        void PerformLayout();
        void RenderToCanvas(GH_Canvas canvas, GH_CanvasChannel channel);
        GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e);
        GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e);
    }

    public abstract class GH_Attributes<T> : IGH_Attributes where T : GH_DocumentObject
    {
        protected GH_Attributes(T owner)
        {
            this.Owner = owner;
        }

        public T Owner { get; private set; }

        public GH_DocumentObject DocObject
        {
            get { return this.Owner; }
        }

        public RectangleF Bounds { get; set; }

        public PointF Pivot { get; set; }

        public bool Selected { get; set; }

        public virtual bool HasInputGrip
        {
            get { return false; }
        }

        public virtual bool HasOutputGrip
        {
            get { return false; }
        }

        public PointF InputGrip
        {
            get { return new PointF(this.Bounds.Left, this.Bounds.Top + 0.5f * this.Bounds.Height); }
        }

        public PointF OutputGrip
        {
            get { return new PointF(this.Bounds.Right, this.Bounds.Top + 0.5f * this.Bounds.Height); }
        }

        public void PerformLayout()
        {
            this.Layout();
        }

        public void RenderToCanvas(GH_Canvas canvas, GH_CanvasChannel channel)
        {
            this.Render(canvas, canvas.Graphics, channel);
        }

        public virtual GH_ObjectResponse RespondToMouseDown(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            return GH_ObjectResponse.Ignore;
        }

        public virtual GH_ObjectResponse RespondToMouseMove(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            return GH_ObjectResponse.Ignore;
        }

        public virtual GH_ObjectResponse RespondToMouseUp(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            return GH_ObjectResponse.Ignore;
        }

        public virtual GH_ObjectResponse RespondToMouseDoubleClick(GH_Canvas sender, GH_CanvasMouseEvent e)
        {
            return GH_ObjectResponse.Ignore;
        }

        protected virtual void Layout()
        {
        }

        protected virtual void Render(GH_Canvas canvas, Graphics graphics, GH_CanvasChannel channel)
        {
        }

        /// <summary>The sources are not on this canvas: their wires come in as one line from its left edge.</summary>
        protected void RenderIncomingWires(Graphics painter, IEnumerable<object> sources, GH_ParamWireDisplay style)
        {
            if (this.HasInputGrip && style != GH_ParamWireDisplay.hidden && sources.Any())
            {
                painter.DrawLine(style == GH_ParamWireDisplay.faint ? Pens.LightGray : Pens.Black, 0f, this.InputGrip.Y, this.InputGrip.X, this.InputGrip.Y);
            }
        }
    }
}

namespace Grasshopper.GUI
{
    public static class GH_FontServer
    {
        public static readonly Font Standard = new Font(FontFamily.GenericSansSerif, 8f);
        public static readonly Font StandardItalic = new Font(FontFamily.GenericSansSerif, 8f, FontStyle.Italic);

        public static int StringWidth(string text, Font font)
        {
            return TextRenderer.MeasureText(text, font).Width;
        }
    }

    public static class GH_TextRenderingConstants
    {
        public static readonly TextRenderingHint GH_CrispText = TextRenderingHint.ClearTypeGridFit;
        public static readonly TextRenderingHint GH_SmoothText = TextRenderingHint.AntiAlias;
        public static readonly StringFormat NearCenter = new StringFormat { Alignment = StringAlignment.Near, LineAlignment = StringAlignment.Center };
    }

    public static class GH_GraphicsUtil
    {
        /// <summary>A vertical groove at x: a dark line, then a light one beside it.</summary>
        public static void EtchFadingVertical(Graphics graphics, int top, int bottom, int x, int darkAlpha, int lightAlpha)
        {
            using (Pen dark = new Pen(Color.FromArgb(darkAlpha, Color.Black)))
            using (Pen light = new Pen(Color.FromArgb(lightAlpha, Color.White)))
            {
                graphics.DrawLine(dark, x, top, x, bottom);
                graphics.DrawLine(light, x + 1, top, x + 1, bottom);
            }
        }
    }
}

namespace Grasshopper.GUI.Canvas
{
    using Grasshopper.Kernel;

    public enum GH_CanvasChannel
    {
        Wires,
        Objects
    }

    public enum GH_Palette
    {
        Normal,
        Transparent
    }

    public class GH_PaletteStyle
    {
        public Color Text;
    }

    public static class GH_CapsuleRenderEngine
    {
        public static GH_PaletteStyle GetImpliedStyle(GH_Palette palette, bool selected, bool locked, bool hidden)
        {
            GH_PaletteStyle style = new GH_PaletteStyle();
            // The palette and the hidden flag are ignored in this stub, so every palette gets the
            // same text colour, whereas Grasshopper picks its style colours by palette.
            style.Text = locked ? Color.Gray : (selected ? Color.DarkGreen : Color.Black);
            return style;
        }
    }

    /// <summary>An object's outline: a plain box with its grips.</summary>
    public class GH_Capsule
    {
        private RectangleF m_box;
        private readonly List<PointF> m_grips = new List<PointF>();

        public GH_Palette Palette { get; set; }

        public static GH_Capsule CreateCapsule(RectangleF box, GH_Palette palette)
        {
            GH_Capsule capsule = new GH_Capsule();
            capsule.m_box = box;
            capsule.Palette = palette;
            return capsule;
        }

        public void AddInputGrip(float y)
        {
            this.m_grips.Add(new PointF(this.m_box.Left, y));
        }

        public void AddOutputGrip(float y)
        {
            this.m_grips.Add(new PointF(this.m_box.Right, y));
        }

        public void Render(Graphics graphics, bool selected, bool locked, bool hidden)
        {
            Rectangle box = Rectangle.Round(this.m_box);
            if (this.Palette == GH_Palette.Normal)
            {
                graphics.FillRectangle(Brushes.Silver, box);
            }
            using (Pen pen = new Pen(GH_CapsuleRenderEngine.GetImpliedStyle(this.Palette, selected, locked, hidden).Text))
            {
                graphics.DrawRectangle(pen, box);
                foreach (PointF grip in this.m_grips)
                {
                    graphics.DrawEllipse(pen, grip.X - 3f, grip.Y - 3f, 6f, 6f);
                }
            }
        }

        /// <summary>
        /// An empty body in this stub, whereas Grasshopper's capsule frees the drawing resources it
        /// holds when disposed.
        /// </summary>
        public void Dispose()
        {
        }
    }

    public class GH_Viewport
    {
        /// <summary>
        /// Starts at 1 in this stub, whereas Grasshopper's viewport zoom follows the user's zooming
        /// of the canvas.
        /// </summary>
        public float Zoom = 1f;
    }

    /// <summary>A mouse event on the canvas, whose view is neither zoomed nor panned.</summary>
    public class GH_CanvasMouseEvent
    {
        public GH_CanvasMouseEvent(MouseButtons button, Point location)
        {
            this.Button = button;
            this.ControlLocation = location;
        }

        public MouseButtons Button { get; private set; }

        public Point ControlLocation { get; private set; }

        public PointF CanvasLocation
        {
            // This stub returns the control location unchanged, whereas Grasshopper maps it
            // through the viewport's pan and zoom.
            get { return this.ControlLocation; }
        }
    }

    public class GH_Canvas : Control
    {
        private readonly List<IGH_Attributes> m_objects = new List<IGH_Attributes>();
        public readonly GH_Viewport Viewport = new GH_Viewport();

        public GH_Canvas()
        {
            this.DoubleBuffered = true;
            this.BackColor = Color.Gainsboro;
        }

        /// <summary>The fixed zoom shows everything at full strength.</summary>
        public static int ZoomFadeLow
        {
            // A fixed 255 in this stub, whereas Grasshopper's value changes with the current zoom.
            get { return 255; }
        }

        public Graphics Graphics { get; private set; }

        public Graphics Painter
        {
            get { return this.Graphics; }
        }

        public void AddObject(GH_DocumentObject obj)
        {
            this.m_objects.Add(obj.Attributes);
            obj.SolutionExpired += delegate { this.Invalidate(); };
            this.Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            this.Graphics = e.Graphics;
            foreach (IGH_Attributes attributes in this.m_objects)
            {
                attributes.PerformLayout();
            }
            foreach (GH_CanvasChannel channel in new GH_CanvasChannel[] { GH_CanvasChannel.Wires, GH_CanvasChannel.Objects })
            {
                foreach (IGH_Attributes attributes in this.m_objects)
                {
                    attributes.RenderToCanvas(this, channel);
                }
            }
            this.Graphics = null;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            GH_CanvasMouseEvent args = new GH_CanvasMouseEvent(e.Button, e.Location);
            foreach (IGH_Attributes attributes in this.m_objects)
            {
                if (attributes.Bounds.Contains(args.CanvasLocation) && attributes.RespondToMouseDown(this, args) != GH_ObjectResponse.Handled && e.Button == MouseButtons.Right)
                {
                    ToolStripDropDownMenu menu = new ToolStripDropDownMenu();
                    menu.Closed += delegate { this.Invalidate(); };
                    if (attributes.DocObject.AppendMenuItems(menu))
                    {
                        menu.Show(this, e.Location);
                    }
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            GH_CanvasMouseEvent args = new GH_CanvasMouseEvent(e.Button, e.Location);
            foreach (IGH_Attributes attributes in this.m_objects)
            {
                if (attributes.Bounds.Contains(args.CanvasLocation))
                {
                    attributes.RespondToMouseDoubleClick(this, args);
                }
            }
        }
    }
}
