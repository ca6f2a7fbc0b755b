/*
 * Keeps a process-wide table of DetailRect lists keyed by generated GUID strings, and offers
 * geometry helpers over DetailRects. GetDetailRectByRect builds a DetailRect for a rectangle from
 * the rectangles strictly nested inside it. It recurses into each nested rectangle and caches
 * every result in the caller's list, so later calls reuse earlier ones. A rectangle with nothing
 * inside it gets a single centre point, while an enclosing one collects its nested rectangles'
 * points. combinDetailRect merges these point sets, and the getDistance overloads measure them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using DllBasicStruct;
using System.Collections;

namespace DllDetailRect
{
    /// <summary>
    /// 1、Util静态类，公共方法在这里实现
    /// </summary>
    public class DetailRectUtil
    {
        /// <summary>
        /// key:drListId（listId是DetailRect的集合）
        /// value:DetailRect的集合
        /// </summary>
        public static Hashtable detailRectListTalble = new Hashtable();

        public static String genNewDetailRectList()
        {
            // A fresh GUID string serves as the key; callers keep the returned id to look the list
            // up later.
            String newDRListId = Guid.NewGuid().ToString();
            detailRectListTalble.Add(newDRListId, new List<DetailRect>());
            return newDRListId;
        }

        public static void removeDetailRectList(String drListId) 
        {
            detailRectListTalble.Remove(drListId);
        }

        public static List<DetailRect> getDetailRectList(String drListId)
        {
            if (drListId == null) 
            {
                // A null id gets a throwaway empty list that is never stored in the table.
                return new List<DetailRect>();
            }

            // The Hashtable indexer returns null for a missing key instead of throwing, so an
            // unknown id falls into the branch that registers a new empty list under that id.
            List<DetailRect> list = detailRectListTalble[drListId] as List<DetailRect>;
            if (list == null)
            {
                List<DetailRect> newList = new List<DetailRect>();
                 detailRectListTalble.Add(drListId, newList);
                return newList;
            }
            else 
            {
                return list;
            }
        }

        private static int getMin(int x1, int x2) {
            return (x1 > x2) ? x2 : x1;
        }

        private static int getMax(int x1, int x2) {
            return (x1 > x2) ? x1 : x2;
        }

        /// <summary>
        /// 1、矩形rect1和矩形rect2的组合区域
        /// </summary>
        /// <param name='rect1'>
        /// 矩形1.
        /// </param>
        /// <param name='rect2'>
        /// 矩形2.
        /// </param>
        private static Rectangle combine(Rectangle rect1, Rectangle rect2)
        {
            int minX = getMin(rect1.X, rect2.X);
            int minY = getMin(rect1.Y, rect2.Y);
            // Bounding box of both rectangles: for example (0,0,10,10) and (5,5,10,10) give min
            // (0,0) and max (15,15), which yields (0,0,15,15).
            int maxX = getMax(rect1.X + rect1.Width, rect2.X + rect2.Width);
            int maxY = getMax(rect1.Y + rect1.Height, rect2.Y + rect2.Height);
            return new Rectangle(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// 1、两个矩形合并成一个矩形
        /// </summary>
        /// <param name='rect1'>
        /// Rect1.
        /// </param>
        /// <param name='rect2'>
        /// Rect2.
        /// </param>
        public static DetailRect combinDetailRect(DetailRect rect1, DetailRect rect2)
        {
            DetailRect combinRect = new DetailRect();
            // rect2's points are appended into rect1's own list, so rect1 is changed, and the
            // returned DetailRect shares that same list object with rect1.
            rect1.AddRange(rect2.pointList1);

            combinRect.rect = combine(rect1.rect, rect2.rect);
            combinRect.pointList1 = rect1.pointList1;
            return combinRect;

        }

        /// <summary>
        /// 1、坐标p1和矩形rect2的距离，求坐标p1到所有的pointList的距离。
        /// </summary>
        /// <param name='rect2'>
        /// Rect2.
        /// </param>
        /// <param name='p1'>
        /// P1.
        /// </param>
        public static double getDistance(DetailRect rect2, POS p1)
        {
            // Returned unchanged when rect2 has no points; otherwise the result is the smallest
            // Euclidean distance from p1 to any of rect2's points.
            double distance = 1000000;
            for (int i = 0; i < rect2.pointList1.Count; i++)
            {
                POS p2 = rect2.pointList1[i];
                double dis = Math.Sqrt((p1.posX - p2.posX) * (p1.posX - p2.posX) + (p1.posY - p2.posY) * (p1.posY - p2.posY));
                if (dis < distance)
                {
                    distance = dis;
                }
            }

            return distance;
        }

        /// <summary>
        /// 1、两个矩形的距离，求两个矩形的所有的点的距离，有一个重合就返回距离为0.
        /// </summary>
        /// <param name='rect1'>
        /// Rect1.
        /// </param>
        /// <param name='rect2'>
        /// Rect2.
        /// </param>
        public static double getDistance(DetailRect rect1, DetailRect rect2)
        {
            double distance = 1000000;
            for (int i = 0; i < rect1.pointList1.Count; i++)
            {
                POS p1 = rect1.pointList1[i];
				
                for (int j = 0; j < rect2.pointList1.Count; j++)
                {
					// This test depends only on the two rectangles. If either strictly contains
					// the other, the method returns 0 on the first inner pass. If either point
					// list is empty, the test is never reached and 1000000 comes back.
					if(isInOut(rect1.rect,rect2.rect))
					{
						return 0;
					}
					
                    POS p2 = rect2.pointList1[j];
                    double dis = Math.Sqrt((p1.posX - p2.posX) * (p1.posX - p2.posX) + (p1.posY - p2.posY) * (p1.posY - p2.posY));
                    if (dis < distance)
                    {
                        distance = dis;
                    }
                }
            }
            return distance;
        }

        /// <summary>
        /// 判断r1和r2，是否相互包含。
        /// </summary>
        /// <returns>
        /// The in out.
        /// </returns>
        /// <param name='r1'>
        /// R1.
        /// </param>
        /// <param name='r2'>
        /// R2.
        /// </param>
		public static bool isInOut(Rectangle r1, Rectangle r2)
		{
			// Every comparison is strict, so equal rectangles or rectangles sharing an edge do not
			// count: (0,0,10,10) against (1,1,5,5) is true, but against (0,1,5,5) it is false.
			// Overlap without containment is also false.
			if(r1.X < r2.X && r1.Y < r2.Y && r1.X+r1.Width > r2.X+r2.Width && r1.Y + r1.Height > r2.Y + r2.Height)
			{
				return true;
			}
			else if(r1.X > r2.X && r1.Y > r2.Y && r1.X+r1.Width < r2.X+r2.Width && r1.Y + r1.Height < r2.Y + r2.Height)
			{
				return true;
			}
			else 
				return false;
		}

        private static List<Rectangle> getLittleRectInLargeRect(List<Rectangle> rectList, Rectangle largeRect)
        {
            List<Rectangle> smallRectList = new List<Rectangle>();
            for (int i = 0; i < rectList.Count; i++)
            {
                Rectangle smallRectTemp = rectList[i];
				// For a strictly contained rectangle the extra width and height checks always
				// hold, and for a containing one they fail. The net effect keeps only rectangles
				// strictly inside largeRect, and never one equal to it.
				if(isInOut(largeRect,smallRectTemp)&& largeRect.Width > smallRectTemp.Width && largeRect.Height > smallRectTemp.Height)
                {
                    smallRectList.Add(smallRectTemp);
                }
            }
            return smallRectList;
        }

        /// <returns>
        /// The detail rectangle by rectangle.
        /// </returns>
        /// <param name='originRectList'>
        /// Origin rectangle list.
        /// </param>
        public static DetailRect GetDetailRectByRect(List<Rectangle> originRectList, List<DetailRect> detailRectList, Rectangle rect)
        {
            //遍历，如果已经存在，直接返回
            for (int i = 0; i < detailRectList.Count; i++)
            {
                // Cache lookup by Rectangle value equality; a hit returns the stored instance as
                // is, so a rectangle already built for this list is reused.
                DetailRect temp = detailRectList[i];
                if (temp != null && temp.rect.Equals(rect))
                {
                    return temp;
                }
            }

            // Includes rectangles nested at any depth, not only direct children.
            List<Rectangle> smallRectList = getLittleRectInLargeRect(originRectList,rect);


            if (smallRectList.IndexOf(rect) >= 0 && smallRectList.Count > 1)
            {
                smallRectList.Remove(rect);
            }

            if (smallRectList.Count == 1 && rect.Equals(smallRectList[0]))
            {
                DetailRect dRect = new DetailRect();
                dRect.rect = rect;

                List<POS> list = new List<POS>();
                POS p = new POS(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0, 0, -10000000, 10000000);
                list.Add(p);
                dRect.pointList1 = list;
                detailRectList.Add(dRect);
                return dRect;
            }
            else if (smallRectList.Count == 0)
            {
                // No nested rectangles, so this becomes a leaf with one point at the centre, using
                // integer division: (0,0,11,5) gives (5,2).
                DetailRect dRect = new DetailRect();
                dRect.rect = rect;

                List<POS> list = new List<POS>();
                POS p = new POS(rect.X + rect.Width / 2, rect.Y + rect.Height / 2, 0, 0, -10000000, 10000000);
                list.Add(p);
                dRect.pointList1 = list;
                detailRectList.Add(dRect);
                return dRect;
            }

            DetailRect newDR = new DetailRect();
            newDR.rect = rect;

            List<POS> newList = new List<POS>();
            for (int j = 0; j < smallRectList.Count; j++)
            {
                Rectangle temp = smallRectList[j];
                // Each nested rectangle is resolved recursively, and its points are appended. The
                // recursion ends because every nested rectangle is strictly smaller. For example,
                // A (0,0,100,100) holding B (10,10,20,20) makes B a leaf at (20,20), and A gets
                // the list [(20,20)].
                DetailRect tempDR = GetDetailRectByRect(originRectList, detailRectList, temp);
                newList.AddRange(tempDR.pointList1);
            }
            newDR.pointList1 = newList;
            // The composite is cached only after its nested rectangles, so detailRectList holds
            // inner rectangles ahead of those that enclose them.
            detailRectList.Add(newDR);
            return newDR;
        }
    }
}
