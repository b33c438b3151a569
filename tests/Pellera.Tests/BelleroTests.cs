/*
 * Drives SelectManager over five items that carry only an IsSelected flag. It checks which clicks
 * change the selection and how a rubber-band drag combines with the selection that existed when
 * the drag began. Select, Click and RClick return whether the selection changed. StoreBegin is
 * called before each run of DragSelect, so every drag is judged against the selection stored at
 * that point.
 */
using System.Collections.Generic;
using System.Linq;
using BELLERO;
using Xunit;

namespace Pellera.Tests
{
    public class BelleroTests
    {
        class Item : ISelectable
        {
            public bool IsSelected { get; set; }
        }

        static SelectManager<Item> Manager(out List<Item> items)
        {
            items = Enumerable.Range(0, 5).Select(i => new Item()).ToList();
            var m = new SelectManager<Item>();
            m.SetTargets(items, new List<Item>());
            return m;
        }

        static int[] Selected(List<Item> items)
        {
            return Enumerable.Range(0, items.Count).Where(i => items[i].IsSelected).ToArray();
        }

        [Fact]
        public void PlainClickKeepsTheSelectionAndAClickOnEmptySpaceClearsIt()
        {
            List<Item> t;
            var m = Manager(out t);
            Assert.True(m.Select(new List<Item> { t[1], t[2] }));
            Assert.False(m.Select(new List<Item> { t[1], t[2] })); // the same list is no change

            // Click returns false and the selection stays {1,2}, so a plain click on an unselected
            // item does not replace the group.
            Assert.False(m.Click(t[4]));
            Assert.Equal(new[] { 1, 2 }, Selected(t));
            Assert.False(m.RClick(t[1])); // a right click on the selection keeps the group
            // Click(null) stands for a click on empty space; it returns true because two items
            // were deselected.
            Assert.True(m.Click(null));
            Assert.Empty(Selected(t));
            Assert.True(m.IsDeselectedAll);
        }

        [Fact]
        public void RubberBandAddsToOrInvertsTheSelectionItStartedFrom()
        {
            List<Item> t;
            var m = Manager(out t);
            m.Select(new List<Item> { t[0] });
            m.StoreBegin(SelectType.Union);
            m.DragSelect(new List<Item> { t[2], t[3] });
            Assert.Equal(new[] { 0, 2, 3 }, Selected(t));
            // Each DragSelect call replaces the previous band rather than adding to it. From the
            // stored {0}, band {2,3} gives {0,2,3}, then band {2} gives {0,2}.
            m.DragSelect(new List<Item> { t[2] }); // the band shrinks: 3 drops out, 0 stays
            Assert.Equal(new[] { 0, 2 }, Selected(t));

            m.StoreBegin(SelectType.Invert);
            // Invert toggles the band against the stored start {0,2}. Item 0 flips off, 1 flips on
            // and 2 is untouched, which leaves {1,2}.
            m.DragSelect(new List<Item> { t[0], t[1] });
            Assert.Equal(new[] { 1, 2 }, Selected(t));
        }
    }
}
