/*
 * Draws a wireframe of a truncated cone into a 400 by 250 bitmap. ConicalBMI stores the three
 * dimensions, scales them so the largest becomes 120 pixels, builds two 20-point rings at opposite
 * heights, then joins each ring's points and links the rings with vertical lines. FauxThreeDPoints
 * turns every 3D point into a 2D pixel using a fixed tilt and perspective.
 */
using System;
using System.Drawing;

namespace DaltaLix
{
    public class Conical3D
    {
        /// <summary>
        /// Static, so all Conical instances share one scale; ConicalBMI sets it before any point is
        /// built.
        /// </summary>
        static double Norm = 0;

        public Conical3D()
        {
        }

        public class Conical
        {
            public double inletWidth;
            public double outletWidth;
            public double height;

            public Conical(double _inletWidth, double _outletWidth, double _height)
            {

            }

            public Image ConicalBMI(double _inletWidth, double _outletWidth, double _height)
            {
                inletWidth = _inletWidth;
                outletWidth = _outletWidth;
                height = _height;
                Image i = new Bitmap(400, 250);
                Graphics g = Graphics.FromImage(i);
                Pen p = new Pen(Color.Black, 1);

                /* Main Framework Lines */
                {
                    double Greatest = 0;
                    if (inletWidth > Greatest) Greatest = inletWidth;
                    if (outletWidth > Greatest) Greatest = outletWidth;
                    if (height > Greatest) Greatest = height;
                    // Zero or negative dimensions return a blank bitmap and avoid dividing by zero
                    // below.
                    if (Greatest == 0)
                    {
                        p.Dispose();
                        g.Dispose();
                        return i;
                    }
                    // For inlet 10, outlet 6 and height 8, Greatest is 10 and Norm is 12, so the
                    // inlet radius is 60 pixels.
                    Norm = 120 / Greatest;

                    int nSegments = 20;
                    double[] inletX = new double[nSegments];
                    double[] inletY = new double[nSegments];
                    double inletZ;
                    double[] outletX = new double[nSegments];
                    double[] outletY = new double[nSegments];
                    double outletZ;
                    // 360 / 20 is integer 18, about 0.314 radians; both rings share these angles
                    // and the same -10 offset, so index n lines up vertically.
                    double Theta = (360 / nSegments) * (2 * 3.14159 / 360);
                    for (int n = 0; n <= nSegments - 1; n++)
                    {
                        outletX[n] = Norm * outletWidth / 2 * Math.Cos(n * Theta - 10);
                        outletY[n] = Norm * outletWidth / 2 * Math.Sin(n * Theta - 10);
                    }
                    // With height 8 and Norm 12 this gives -38.4; the inlet ring sits at +38.4.
                    outletZ = -Norm * height / 2.5;

                    /* outlet points */
                    for (int n = 0; n <= nSegments - 2; n++)
                    {
                        g.DrawLine(p, FauxThreeDPoints(outletX[n], outletY[n], outletZ), FauxThreeDPoints(outletX[n + 1], outletY[n + 1], outletZ));
                    }
                    // Joins the last point back to the first to close the ring.
                    g.DrawLine(p, FauxThreeDPoints(outletX[nSegments - 1], outletY[nSegments - 1], outletZ), FauxThreeDPoints(outletX[0], outletY[0], outletZ));

                    /* inlet points */
                    for (int n = 0; n <= nSegments - 1; n++)
                    {
                        inletX[n] = Norm * inletWidth / 2 * Math.Cos(n * Theta - 10);
                        inletY[n] = Norm * inletWidth / 2 * Math.Sin(n * Theta - 10);
                    }
                    inletZ = Norm * height / 2.5;
                    for (int n = 0; n <= nSegments - 2; n++)
                    {
                        g.DrawLine(p, FauxThreeDPoints(inletX[n], inletY[n], inletZ), FauxThreeDPoints(inletX[n + 1], inletY[n + 1], inletZ));
                    }
                    g.DrawLine(p, FauxThreeDPoints(inletX[nSegments - 1], inletY[nSegments - 1], inletZ), FauxThreeDPoints(inletX[0], inletY[0], inletZ));

                    /* vertical lines */ 
                    for (int n = 0; n <= nSegments - 1; n+=3)
                    {
                        g.DrawLine(p, FauxThreeDPoints(inletX[n], inletY[n], inletZ), FauxThreeDPoints(outletX[n], outletY[n], outletZ));
                    }
                }

                // The pen and graphics are released here; the caller owns the returned image.
                p.Dispose();
                g.Dispose();
                return i;
            }

            /// <summary>
            /// Measures x and y from the box centre (200, 150) and scales by 300 over 300 +
            /// boxY*sin(1.1). Y is also squeezed by cos(1.1). Fixed shifts of 150 and 50 move the
            /// result into the bitmap, and z raises the point.
            /// </summary>
            Point FauxThreeDPoints(double x, double y, double z)
            {
                double boxWidth = 400;
                double boxLength = 300;

                double tilt = 1.1;

                double boxX = boxWidth / 2 - x;
                double boxY = boxLength / 2 - y;

                double perspective = boxLength / (boxLength + boxY * Math.Sin(tilt));
                double newX = (perspective * boxX) + boxWidth / 2;
                double newY = (perspective) * boxY * Math.Cos(tilt) + boxLength / 2;
                return new Point(Convert.ToInt32(newX-150), Convert.ToInt32(newY-50-z));
            }

        }
    }
}
