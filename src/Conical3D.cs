using System;
using System.Drawing;

namespace DaltaLix
{
    public class Conical3D
    {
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
                    if (Greatest == 0)
                    {
                        p.Dispose();
                        g.Dispose();
                        return i;
                    }
                    Norm = 120 / Greatest;

                    int nSegments = 20;
                    double[] inleix = new double[nSegments];
                    double[] inleiy = new double[nSegments];
                    double inleiz;
                    double[] outleix = new double[nSegments];
                    double[] outleiy = new double[nSegments];
                    double outleiz;
                    double Theta = (360 / nSegments) * (2 * 3.14159 / 360);
                    for (int n = 0; n <= nSegments - 1; n++)
                    {
                        outleix[n] = Norm * outletWidth / 2 * Math.Cos(n * Theta - 10);
                        outleiy[n] = Norm * outletWidth / 2 * Math.Sin(n * Theta - 10);
                    }
                    outleiz = -Norm * height / 2.5;

                    /* outlet points */
                    for (int n = 0; n <= nSegments - 2; n++)
                    {
                        g.DrawLine(p, FauxThreeDPoints(outleix[n], outleiy[n], outleiz), FauxThreeDPoints(outleix[n + 1], outleiy[n + 1], outleiz));
                    }
                    g.DrawLine(p, FauxThreeDPoints(outleix[nSegments - 1], outleiy[nSegments - 1], outleiz), FauxThreeDPoints(outleix[0], outleiy[0], outleiz));

                    /* inlet points */
                    for (int n = 0; n <= nSegments - 1; n++)
                    {
                        inleix[n] = Norm * inletWidth / 2 * Math.Cos(n * Theta - 10);
                        inleiy[n] = Norm * inletWidth / 2 * Math.Sin(n * Theta - 10);
                    }
                    inleiz = Norm * height / 2.5;
                    for (int n = 0; n <= nSegments - 2; n++)
                    {
                        g.DrawLine(p, FauxThreeDPoints(inleix[n], inleiy[n], inleiz), FauxThreeDPoints(inleix[n + 1], inleiy[n + 1], inleiz));
                    }
                    g.DrawLine(p, FauxThreeDPoints(inleix[nSegments - 1], inleiy[nSegments - 1], inleiz), FauxThreeDPoints(inleix[0], inleiy[0], inleiz));

                    /* vertical lines */ 
                    for (int n = 0; n <= nSegments - 1; n+=3)
                    {
                        g.DrawLine(p, FauxThreeDPoints(inleix[n], inleiy[n], inleiz), FauxThreeDPoints(outleix[n], outleiy[n], outleiz));
                    }
                }

                p.Dispose();
                g.Dispose();
                return i;
            }

            Point FauxThreeDPoints(Double x, double y, double z)
            {
                double boxWidth = 400;
                double boxLength = 300;

                double v = 1.1;

                double Xxx = boxWidth / 2 - x;
                double Yyy = boxLength / 2 - y;

                double f1 = boxLength / (boxLength + Yyy * Math.Sin(v));
                double newX = (f1 * Xxx) + boxWidth / 2;
                double newY = (f1) * Yyy * Math.Cos(v) + boxLength / 2;
                return new Point(Convert.ToInt32(newX-150), Convert.ToInt32(newY-50-z));
            }

        }
    }
}
