/*
 * Draws a wireframe of a hopper's tapered section on a 300 by 300 bitmap, with the inlet rectangle
 * on top, the outlet below, and the two joined corner to corner. DrawCube sets a scale from the
 * largest dimension, places the outlet, and sends each corner through RotatedPoint to turn and
 * flatten it. The scale is a static field, so it is shared by all Cube instances and is valid only
 * once DrawCube has set it.
 */
using System;
using System.Drawing;

namespace Math3D
{
    public class Cube
    {
        static double Norm = 0;

        public double RotateX;   //Degrees
        public double RotateY;
        public double RotateZ;

        public double width;
        public double dischargeWidth;
        public double height;
        public double length;
        public double dischargeLength;
        public string geometry;

        public Cube(double _width, double _dischargeWidth, double _height, double _length, double _dischargeLength, string _geometry)
        {
            width = _width;
            dischargeWidth = _dischargeWidth;
            height = _height;
            length = _length;
            dischargeLength = _dischargeLength;
            geometry = _geometry;
        }

        public Image DrawCube(Point drawOrigin)
        {
            Image i = new Bitmap(300, 300);
            Graphics g = Graphics.FromImage(i);
            Pen p = new Pen(Color.Black, 1);

            double Greatest = 0;
            if (width > Greatest) Greatest = width;
            if (dischargeWidth > Greatest) Greatest = dischargeWidth;
            if (height > Greatest) Greatest = height;
            if (length > Greatest) Greatest = length;
            if (dischargeLength > Greatest) Greatest = dischargeLength;
            if (Greatest == 0)
            {
                p.Dispose();
                g.Dispose();
                return i;
            }
            // Half of the largest dimension maps to 60 pixels. For example, a largest dimension of
            // 120 gives Norm 1, which puts the corners at ±60 around drawOrigin.
            Norm = 120 / Greatest;

            double offset = 0;   //Outlet centred under the inlet.
            if (geometry == "Offset")
            {
                // With width 120 and outlet 24, the shift is 48, so the outlet spans x 36 to 60
                // and meets the inlet edge at 60.
                offset = (width - dischargeWidth) / 2;   //Outlet flush with one end of the inlet.
            }

            /* x along the width, y up, z along the length */
            double[] cornerX = { -1, 1, 1, -1 };
            double[] cornerZ = { -1, -1, 1, 1 };
            Point[] inlet = new Point[4];
            Point[] outlet = new Point[4];
            for (int n = 0; n <= 3; n++)
            {
                inlet[n] = RotatedPoint(cornerX[n] * width / 2, height / 2, cornerZ[n] * length / 2, drawOrigin);
                outlet[n] = RotatedPoint(offset + cornerX[n] * dischargeWidth / 2, -height / 2, cornerZ[n] * dischargeLength / 2, drawOrigin);
            }

            // Each pass draws one inlet edge, one outlet edge and the slanted edge between
            // matching corners, twelve lines in all. The (n + 1) % 4 term closes each rectangle
            // from corner 3 back to corner 0.
            for (int n = 0; n <= 3; n++)
            {
                g.DrawLine(p, inlet[n], inlet[(n + 1) % 4]);
                g.DrawLine(p, outlet[n], outlet[(n + 1) % 4]);
                g.DrawLine(p, inlet[n], outlet[n]);
            }

            p.Dispose();
            g.Dispose();
            return i;
        }

        /// <summary>
        /// Turns the point about x, then y, then z, with angles in degrees. The depth after the y
        /// turn is never needed because only x and y are kept. The y value is subtracted because
        /// bitmap rows grow downward.
        /// </summary>
        Point RotatedPoint(double x, double y, double z, Point drawOrigin)
        {
            double a = RotateX * Math.PI / 180;
            double y1 = y * Math.Cos(a) - z * Math.Sin(a);
            double z1 = y * Math.Sin(a) + z * Math.Cos(a);

            a = RotateY * Math.PI / 180;
            double x2 = x * Math.Cos(a) + z1 * Math.Sin(a);

            a = RotateZ * Math.PI / 180;
            double x3 = x2 * Math.Cos(a) - y1 * Math.Sin(a);
            double y3 = x2 * Math.Sin(a) + y1 * Math.Cos(a);

            return new Point(Convert.ToInt32(drawOrigin.X + Norm * x3), Convert.ToInt32(drawOrigin.Y - Norm * y3));   //Depth is dropped.
        }
    }
}
