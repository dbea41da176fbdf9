/*
 * Checks how the Item Selector persists and reports itself: writing to and reading from a chunk,
 * the state string, baking and its clipping box. Fruit gives text items that bake nothing. Points
 * gives two points with the second one picked and re-solved, so its output is a known point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GH_IO.Serialization;
using Grasshopper.Kernel.Special;
using Grasshopper.Kernel.Types;
using Human.Deprecated;
using Rhino;
using Rhino.Geometry;
using Xunit;

namespace Human.Tests
{
    public class DocumentTests
    {
        /// <summary>
        /// The point at index 1, which Points picks.
        /// </summary>
        private static readonly Point3d Picked = new Point3d(1, 2, 3);

        private static GH_ValueList_old Fruit()
        {
            return SolutionTests.Selector(new GH_ObjectWrapper("apple"), new GH_ObjectWrapper("banana"), new GH_ObjectWrapper("cherry"));
        }

        private static GH_ValueList_old Points()
        {
            GH_ValueList_old selector = SolutionTests.Selector(new GH_Point(new Point3d(-5, 0, 9)), new GH_Point(Picked));
            selector.ValueIndex = 1;
            // Re-solves so that the output follows the new index.
            selector.ExpireSolution(true);
            return selector;
        }

        [Fact]
        public void WriteThenReadRestoresItemsIndexAndMode()
        {
            GH_ValueList_old saved = Fruit();
            saved.ValueIndex = 2;
            saved.UIMode = GH_ValueListMode.Cycle;
            GH_Chunk chunk = new GH_Chunk();
            Assert.True(saved.Write(chunk));

            GH_ValueList_old opened = new GH_ValueList_old();
            Assert.True(opened.Read(chunk));
            Assert.Equal(new[] { "apple", "banana", "cherry" }, opened.Values.Select(v => v.Name));
            // On reading, each expression is the item's name in double quotes.
            Assert.Equal(new[] { "\"apple\"", "\"banana\"", "\"cherry\"" }, opened.Values.Select(v => v.Expression));
            Assert.Equal(2, opened.ValueIndex);
            Assert.Equal(GH_ValueListMode.Cycle, opened.UIMode);
            // A complete round trip leaves no warnings on the chunk.
            Assert.Empty(chunk.Messages);
        }

        [Fact]
        public void ReadWarnsOfAMissingItemAndTakesAMissingModeAsDropDown()
        {
            GH_Chunk chunk = new GH_Chunk();
            // The count claims two items, but only item 1 is written and no mode entry is set.
            chunk.SetInt32("ListCount", 2);
            GH_IWriter item = chunk.CreateChunk("ListItem", 1);
            item.SetString("Name", "banana");
            item.SetString("Expression", "\"banana\"");

            GH_ValueList_old opened = new GH_ValueList_old();
            // This is set beforehand so the test shows Read resetting the mode when the chunk has
            // none.
            opened.UIMode = GH_ValueListMode.CheckList;
            opened.Read(chunk);
            // The absent item 0 causes a warning, and only the item that is present is loaded.
            Assert.Equal(new[] { "warning: Missing chunk for List Value: 0" }, chunk.Messages);
            Assert.Equal("banana", opened.Values.Single().Name);
            Assert.Equal(GH_ValueListMode.DropDown, opened.UIMode);
        }

        [Fact]
        public void StateIsTheIndexAndLoadingClampsItToTheItems()
        {
            GH_ValueList_old selector = Fruit();
            selector.LoadState("1");
            Assert.Equal("1", selector.SaveState());
            // The index is clamped to the items: with three items, 7 becomes 2 and -3 becomes 0.
            selector.LoadState("7");
            Assert.Equal(2, selector.ValueIndex);
            selector.LoadState("-3");
            Assert.Equal(0, selector.ValueIndex);
        }

        [Fact]
        public void BakeAddsThePickedPointWithDefaultAttributesAndNothingForText()
        {
            RhinoDoc doc = new RhinoDoc();
            List<Guid> ids = new List<Guid>();
            Points().BakeGeometry(doc, ids);
            // The baked object carries the picked point and non-null attributes.
            Assert.Equal(Picked, doc.Objects[ids.Single()].Item1);
            Assert.NotNull(doc.Objects[ids.Single()].Item2);

            List<Guid> none = new List<Guid>();
            Fruit().BakeGeometry(doc, none);
            Assert.Empty(none);
            // Text items add no ids, so the document still holds only the one point.
            Assert.Single(doc.Objects);
        }

        [Fact]
        public void ClippingBoxIsThePickedPointsBox()
        {
            BoundingBox box = Points().ClippingBox;
            // A single point gives a box whose corners both sit on that point.
            Assert.Equal(Picked, box.Min);
            Assert.Equal(Picked, box.Max);
        }
    }
}
