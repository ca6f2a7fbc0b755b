using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DllBasicStruct;
using DllDetailRect;
using Xunit;

namespace DllDetailRect.Tests
{
    public class DetailRectUtilTests
    {
        /// <summary>
        /// Fixed z, angle and range, so points built here are equal whenever x and y match.
        /// </summary>
        private static POS pos(int x, int y)
        {
            return new POS(x, y, 0, 0, -10000000, 10000000);
        }

        private static DetailRect detailRect(Rectangle rect, params POS[] points)
        {
            DetailRect dr = new DetailRect();
            dr.rect = rect;
            dr.pointList1 = points.ToList();
            return dr;
        }

        [Fact]
        public void ListsAreKeptByIdUntilRemoved()
        {
            String id = DetailRectUtil.genNewDetailRectList();
            List<DetailRect> list = DetailRectUtil.getDetailRectList(id);
            Assert.Empty(list);
            // A known id returns the stored list itself, not a copy.
            Assert.Same(list, DetailRectUtil.getDetailRectList(id));

            DetailRectUtil.removeDetailRectList(id);
            // After removal the id maps to a fresh empty list.
            List<DetailRect> again = DetailRectUtil.getDetailRectList(id);
            Assert.Empty(again);
            Assert.NotSame(list, again);

            // A null id gives a new list on every call.
            Assert.NotSame(DetailRectUtil.getDetailRectList(null), DetailRectUtil.getDetailRectList(null));
        }

        [Fact]
        public void GetDetailRectByRectGivesCentresOfInnermostRects()
        {
            Rectangle outer = new Rectangle(0, 0, 100, 100);
            Rectangle middle = new Rectangle(10, 10, 40, 40);
            Rectangle inner = new Rectangle(20, 20, 10, 10);
            Rectangle side = new Rectangle(60, 60, 20, 20);
            List<Rectangle> origin = new List<Rectangle> { outer, middle, inner, side };
            List<DetailRect> made = new List<DetailRect>();

            DetailRect dr = DetailRectUtil.GetDetailRectByRect(origin, made, outer);

            Assert.Equal(outer, dr.rect);
            // Centres of the innermost rects: inner 20+10/2=25, side 60+20/2=70. Distinct because
            // a centre may be listed more than once.
            Assert.Equal(new[] { pos(25, 25), pos(70, 70) }, dr.pointList1.Distinct());
            Assert.Equal(new[] { pos(25, 25) }, made.Single(d => d.rect == inner).pointList1);
            // One DetailRect per rect reached, four in all.
            Assert.Equal(4, made.Count);
            // A second call returns the entry already in made and adds nothing.
            Assert.Same(dr, DetailRectUtil.GetDetailRectByRect(origin, made, outer));
            Assert.Equal(4, made.Count);
        }

        [Fact]
        public void CombinDetailRectBoundsBothAndJoinsPoints()
        {
            DetailRect a = detailRect(new Rectangle(0, 0, 10, 10), pos(5, 5), pos(1, 1));
            DetailRect b = detailRect(new Rectangle(20, 5, 10, 30), pos(25, 20), pos(5, 5));

            DetailRect c = DetailRectUtil.combinDetailRect(a, b);

            // Union of both bounds: x 0..30, y 0..35.
            Assert.Equal(new Rectangle(0, 0, 30, 35), c.rect);
            // Points of a, then those of b not already present.
            Assert.Equal(new[] { pos(5, 5), pos(1, 1), pos(25, 20) }, c.pointList1);
        }

        [Fact]
        public void DistanceFromPointIsToNearestPoint()
        {
            DetailRect dr = detailRect(new Rectangle(0, 0, 20, 20), pos(0, 0), pos(10, 0));

            // The nearest point is (10,0): dx 3, dy 4, so 5.
            Assert.Equal(5, DetailRectUtil.getDistance(dr, pos(13, 4)));
        }

        [Fact]
        public void DistanceBetweenDetailRectsIsZeroWhenNested()
        {
            DetailRect a = detailRect(new Rectangle(0, 0, 10, 10), pos(5, 5));
            DetailRect b = detailRect(new Rectangle(20, 0, 10, 10), pos(25, 5), pos(40, 5));
            DetailRect inA = detailRect(new Rectangle(2, 2, 2, 2), pos(3, 3));

            // From a's (5,5) to b's closer point (25,5).
            Assert.Equal(20, DetailRectUtil.getDistance(a, b));
            // Nesting gives 0 in either argument order.
            Assert.Equal(0, DetailRectUtil.getDistance(a, inA));
            Assert.Equal(0, DetailRectUtil.getDistance(inA, a));
        }

        [Fact]
        public void IsInOutOnlyForStrictNesting()
        {
            Rectangle outer = new Rectangle(0, 0, 10, 10);

            Assert.True(DetailRectUtil.isInOut(outer, new Rectangle(1, 1, 8, 8)));
            // Argument order does not matter.
            Assert.True(DetailRectUtil.isInOut(new Rectangle(1, 1, 8, 8), outer));
            // Touching an edge, overlapping, being equal or lying apart is not strict nesting.
            Assert.False(DetailRectUtil.isInOut(outer, new Rectangle(0, 1, 8, 8)));
            Assert.False(DetailRectUtil.isInOut(outer, new Rectangle(5, 5, 10, 10)));
            Assert.False(DetailRectUtil.isInOut(outer, outer));
            Assert.False(DetailRectUtil.isInOut(outer, new Rectangle(20, 20, 5, 5)));
        }

        [Fact]
        public void AddPointsSkipsKnownPointsAndWarnsPast2000()
        {
            DetailRect dr = detailRect(new Rectangle(0, 0, 10, 10), pos(1, 1));
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                // AddRange skips the known (1,1); AddPoint appends a duplicate (2,2).
                dr.AddRange(new List<POS> { pos(1, 1), pos(2, 2) });
                dr.AddPoint(pos(2, 2));
                Assert.Equal(new[] { pos(1, 1), pos(2, 2), pos(2, 2) }, dr.pointList1);
                // No warning while the count stays at 2000 or below.
                Assert.Equal("", output.ToString());

                // 1998 more points bring the count to 2001. Points past the limit are still added,
                // and the warning prints once.
                dr.AddRange(Enumerable.Range(3, 1998).Select(i => pos(i, i)).ToList());
                Assert.Equal(2001, dr.pointList1.Count);
                // Every further add past 2000 prints it again.
                dr.AddPoint(pos(0, 0));
            }
            finally
            {
                // Restore the console even if an assertion fails.
                Console.SetOut(console);
            }
            // Must match the printed text character for character.
            String warning = "error hanpped!!! detailRect Point count is moret than 2000!!!!";
            Assert.Equal(warning + Environment.NewLine + warning + Environment.NewLine, output.ToString());
        }
    }
}
