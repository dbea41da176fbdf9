/*
 * Provides the shared helpers that build and read an Item Selector, and checks how source values
 * turn into items and output. Selector wires a generic source to a new selector, creates its
 * attributes and solves it once. Output reads the single output item as text.
 */
using System.Linq;
using Grasshopper.Kernel.Parameters;
using Grasshopper.Kernel.Types;
using Human.Deprecated;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Human.Tests
{
    public class SolutionTests
    {
        /// <summary>An Item Selector wired to a source holding the values, solved once.</summary>
        internal static GH_ValueList_old Selector(params IGH_Goo[] values)
        {
            Param_GenericObject source = new Param_GenericObject();
            source.PersistentData.AddRange(values);
            GH_ValueList_old selector = new GH_ValueList_old();
            selector.Sources.Add(source);
            // Attributes are created before solving so that callers can use the selector's
            // Attributes, as CanvasTests does when it lays them out.
            selector.CreateAttributes();
            selector.ExpireSolution(true);
            return selector;
        }

        internal static string Output(GH_ValueList_old selector)
        {
            // Single throws unless the output holds exactly one item.
            return selector.VolatileData.Single().ToString();
        }

        [Fact]
        public void SourceValuesBecomeItemsAndThePickedOneIsOutput()
        {
            GH_ValueList_old selector = Selector(new GH_ObjectWrapper("apple"), new GH_ObjectWrapper("banana"), new GH_ObjectWrapper("cherry"));
            Assert.Equal(new[] { "apple", "banana", "cherry" }, selector.Values.Select(v => v.Name));
            Assert.Equal("apple", Output(selector));

            selector.ValueIndex = 2;
            selector.ExpireSolution(true);
            Assert.Equal("cherry", Output(selector));

            // A null source value still becomes an item with an empty name, so index 2 still maps
            // to "cherry".
            selector = Selector(new GH_ObjectWrapper("apple"), null, new GH_ObjectWrapper("cherry"));
            Assert.Equal(new[] { "apple", "", "cherry" }, selector.Values.Select(v => v.Name));
            selector.ValueIndex = 2;
            selector.ExpireSolution(true);
            Assert.Equal("cherry", Output(selector));
        }

        [Fact]
        public void WithNoValuesTheOutputIsOneEmptyItem()
        {
            GH_ValueList_old selector = Selector();
            // With no source values the output is still one item, and that item is null.
            Assert.Null(selector.VolatileData.Single());
        }
    }
}
