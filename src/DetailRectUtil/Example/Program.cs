using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DllBasicStruct;
using DllDetailRect;

namespace Example
{
    public class Program
    {
        private static String show(DetailRect dr)
        {
            return dr.rect + " points " + String.Join(" ", dr.pointList1.Select(p => "(" + p.posX + "," + p.posY + ")"));
        }

        private static POS pos(int x, int y)
        {
            return new POS(x, y, 0, 0, -10000000, 10000000);
        }

        public static void Main()
        {
            // 按id保存DetailRect的集合
            String id = DetailRectUtil.genNewDetailRectList();
            List<DetailRect> detailRectList = DetailRectUtil.getDetailRectList(id);
            // The same id returns the same list object.
            Console.WriteLine("list " + id + ": " + detailRectList.Count + " detail rects, same list on get: " + (detailRectList == DetailRectUtil.getDetailRectList(id)));

            // 大矩形A包含B（B包含C）和D，E在外面
            Rectangle a = new Rectangle(0, 0, 100, 100);
            Rectangle b = new Rectangle(10, 10, 40, 40);
            Rectangle c = new Rectangle(20, 20, 10, 10);
            Rectangle d = new Rectangle(60, 60, 20, 20);
            Rectangle e = new Rectangle(150, 0, 20, 20);
            List<Rectangle> origin = new List<Rectangle> { a, b, c, d, e };
            // Each call records its DetailRects in detailRectList, so the count grows.
            DetailRect drA = DetailRectUtil.GetDetailRectByRect(origin, detailRectList, a);
            DetailRect drE = DetailRectUtil.GetDetailRectByRect(origin, detailRectList, e);
            Console.WriteLine("A: " + show(drA));
            Console.WriteLine("E: " + show(drE));
            Console.WriteLine("list " + id + " now holds " + detailRectList.Count + " detail rects");

            // 合并
            DetailRect drB = DetailRectUtil.GetDetailRectByRect(origin, detailRectList, b);
            DetailRect drD = DetailRectUtil.GetDetailRectByRect(origin, detailRectList, d);
            Console.WriteLine("B+D: " + show(DetailRectUtil.combinDetailRect(drB, drD)));

            // 距离
            Console.WriteLine("distance (150,100) to A: " + DetailRectUtil.getDistance(drA, pos(150, 100)));
            Console.WriteLine("distance A to E: " + DetailRectUtil.getDistance(drA, drE) + ", A to D: " + DetailRectUtil.getDistance(drA, drD));

            // 包含关系
            Console.WriteLine("isInOut A,C: " + DetailRectUtil.isInOut(a, c) + ", A,E: " + DetailRectUtil.isInOut(a, e));

            // 加点，重复的点不加
            drE.AddRange(new List<POS> { pos(160, 10), pos(165, 15) });
            drE.AddPoint(pos(155, 5));
            Console.WriteLine("E after adding points: " + show(drE));

            // Afterwards the id gives back a fresh empty list.
            DetailRectUtil.removeDetailRectList(id);
        }
    }
}
