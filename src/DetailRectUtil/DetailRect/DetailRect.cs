/*
 * Holds a rectangle together with a list of points. AddPoint appends without checking for
 * duplicates. AddRange appends only points not already held. Both print a console message once the
 * list passes 2000 points, but they still keep every point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using DllBasicStruct;

namespace DllDetailRect
{
    public class DetailRect
    {
        public Rectangle rect;

        /// <summary>
        /// Starts out null, so it must be assigned before AddPoint or AddRange is called.
        /// </summary>
        public List<POS> pointList1;

        public void AddPoint(POS p)
        {
            pointList1.Add(p);
            if (pointList1.Count > 2000)
            {
                Console.WriteLine("error hanpped!!! detailRect Point count is moret than 2000!!!!");
            }
        }

        public void AddRange(List<POS> pointList)
        {
            for (int i = 0; i < pointList.Count; i++)
            {
                // List.Contains is checked against the growing list, so repeats inside pointList
                // are dropped too.
                if (!pointList1.Contains(pointList[i]))
                {
                    pointList1.Add(pointList[i]);
                }
            }

            if (pointList1.Count > 2000)
            {
                Console.WriteLine("error hanpped!!! detailRect Point count is moret than 2000!!!!");
            }
        }
    }
}
