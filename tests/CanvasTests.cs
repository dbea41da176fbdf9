/*
 * Drives an Item Selector of three fruit names through a shown canvas, as a user would, and checks
 * the output, the undo record and the layout. Clicks go straight to the attributes' mouse handlers
 * at points measured from the laid-out bounds, so no real mouse input is needed. The drop-down
 * that a left click opens is found through the tool strip manager, because the object shows it
 * itself and no reference to it is returned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Grasshopper.GUI;
using Grasshopper.GUI.Canvas;
using Grasshopper.Kernel;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Human.Deprecated;
using Xunit;

namespace Human.Tests
{
    public class CanvasTests : IDisposable
    {
        private readonly Form m_window = new Form();
        private readonly GH_Canvas m_canvas = new GH_Canvas();
        /// <summary>
        /// xUnit builds a fresh class instance for each test, so every test starts with this
        /// selector already solved at index 0 ("apple").
        /// </summary>
        private readonly GH_ValueList_old m_selector = SolutionTests.Selector(new GH_ObjectWrapper("apple"), new GH_ObjectWrapper("banana"), new GH_ObjectWrapper("cherry"));

        public CanvasTests()
        {
            this.m_window.Controls.Add(this.m_canvas);
            // The canvas is placed in a shown window before any test clicks on it.
            this.m_window.Show();
        }

        public void Dispose()
        {
            // Runs after each test and closes that test's window, taking the canvas with it.
            this.m_window.Dispose();
        }

        private ValueListAttributes LaidOut()
        {
            ValueListAttributes attributes = (ValueListAttributes)this.m_selector.Attributes;
            // Bounds are recomputed before they are read, so a changed NickName or UIMode shows up
            // in the next measurement.
            attributes.PerformLayout();
            return attributes;
        }

        private GH_ObjectResponse Click(Func<GH_Canvas, GH_CanvasMouseEvent, GH_ObjectResponse> respond, MouseButtons button, float fromLeft)
        {
            RectangleF bounds = this.LaidOut().Bounds;
            // A negative offset counts in from the right edge and a positive one from the left,
            // always 10 px below the top. With Left 40 and Right 140, -10 gives x = 130 and 5
            // gives x = 45.
            Point location = Point.Round(new PointF(fromLeft < 0 ? bounds.Right + fromLeft : bounds.Left + fromLeft, bounds.Top + 10f));
            return respond(this.m_canvas, new GH_CanvasMouseEvent(button, location));
        }

        /// <summary>The drop-down shown last: the object shows it itself, and Mono's ToolStripManager keeps every tool strip.</summary>
        private static ToolStripDropDown ShownDropDown()
        {
            FieldInfo strips = typeof(ToolStripManager).GetField("toolstrips", BindingFlags.Static | BindingFlags.NonPublic);
            // Last with a predicate throws if no visible drop-down is found, which fails the test
            // rather than returning null.
            return ((List<WeakReference>)strips.GetValue(null)).Select(w => w.Target).OfType<ToolStripDropDown>().Last(d => d.Visible);
        }

        [Fact]
        public void PickFromTheArrowsListChangesTheOutput()
        {
            // A right click near the left edge is ignored, while a left click 10 px inside the
            // right edge is handled and opens the list.
            Assert.Equal(GH_ObjectResponse.Ignore, this.Click(this.m_selector.Attributes.RespondToMouseDown, MouseButtons.Right, 5f));
            Assert.Equal(GH_ObjectResponse.Handled, this.Click(this.m_selector.Attributes.RespondToMouseDown, MouseButtons.Left, -10f));

            ToolStripDropDown list = ShownDropDown();
            // Only the first entry is checked, because the selector starts at index 0.
            Assert.Equal(new[] { true, false, false }, list.Items.Cast<ToolStripMenuItem>().Select(i => i.Checked));
            list.Items[1].PerformClick();
            Assert.Equal("banana", SolutionTests.Output(this.m_selector));
            // A single pick records exactly one undo event.
            Assert.Equal(new[] { "Value Change" }, this.m_selector.UndoEvents);
        }

        [Fact]
        public void PickFromTheContextMenuChangesTheOutput()
        {
            ToolStripDropDownMenu menu = new ToolStripDropDownMenu();
            Assert.True(this.m_selector.AppendMenuItems(menu));

            // Only entries tagged with an int index are value items; any other menu entries are
            // left out.
            ToolStripMenuItem[] items = menu.Items.OfType<ToolStripMenuItem>().Where(i => i.Tag is int).ToArray();
            Assert.Equal(new[] { "apple", "banana", "cherry" }, items.Select(i => i.Text));
            Assert.Equal(new[] { true, false, false }, items.Select(i => i.Checked));
            items[2].PerformClick();
            Assert.Equal("cherry", SolutionTests.Output(this.m_selector));
        }

        [Fact]
        public void DoubleClickIsTakenOnTheBodyButNotOnTheButtons()
        {
            Assert.Equal(GH_ObjectResponse.Handled, this.Click(this.m_selector.Attributes.RespondToMouseDoubleClick, MouseButtons.Left, 5f));
            // Both 10 px and 30 px from the right edge count as button areas, where a double-click
            // is ignored.
            Assert.Equal(GH_ObjectResponse.Ignore, this.Click(this.m_selector.Attributes.RespondToMouseDoubleClick, MouseButtons.Left, -10f));
            Assert.Equal(GH_ObjectResponse.Ignore, this.Click(this.m_selector.Attributes.RespondToMouseDoubleClick, MouseButtons.Left, -30f));
        }

        [Fact]
        public void LayoutFitsTheLongestNameAndShowsOtherNicknamesAndOneBoxPerCheckListItem()
        {
            float plain = this.LaidOut().Bounds.Width;
            // Width is the widest item name in the italic font plus 40.
            Assert.Equal(this.m_selector.Values.Max(v => GH_FontServer.StringWidth(v.Name, GH_FontServer.StandardItalic)) + 40, plain);

            this.m_selector.NickName = "Fruit";
            // A nickname adds its own width in the standard font plus 10.
            Assert.Equal(plain + GH_FontServer.StringWidth("Fruit", GH_FontServer.Standard) + 10, this.LaidOut().Bounds.Width);

            this.m_selector.NickName = "List";
            this.m_selector.UIMode = GH_ValueListMode.CheckList;
            // In CheckList mode each item takes one 20 px row, so three items give 60.
            Assert.Equal(3 * 20f, this.LaidOut().Bounds.Height);
        }
    }
}
