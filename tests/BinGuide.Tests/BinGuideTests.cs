/*
 * Checks the bin arithmetic, the print button's hand-off to the report, the hopper sketch, preview
 * page counts and the install text. Private members of Printing are reached by reflection with the
 * Hidden flags. Modal windows are dismissed by a Windows Forms Timer, whose ticks run inside the
 * message loop that a dialog or message box starts while the calling line is blocked. Several
 * tests write into the static Form1.input before building a Printing from it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DaltaLix;
using Math3D;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]   //Form1.input is shared.

namespace BinGuide.Tests
{
    public class BinGuideTests
    {
        const BindingFlags Hidden = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>
        /// Mutates and returns the same Feeder and resets every length unit to inches and the
        /// density unit to pounds per cubic foot, so a case that switches to metric does not carry
        /// its units into the next Fill. Panel thickness, its unit and material type are left
        /// untouched.
        /// </summary>
        static Feeder Fill(Feeder bin, string geometry, decimal width, decimal length, decimal dischargeWidth, decimal dischargeLength, decimal height, decimal density)
        {
            bin.Geometry = geometry;
            bin.CurrentWidth = width;
            bin.CurrentLength = length;
            bin.CurrentDischargeWidth = dischargeWidth;
            bin.CurrentDischargeLength = dischargeLength;
            bin.CurrentHeight = height;
            bin.CurrentDensity = density;
            bin.CurrentWidthUnit = bin.CurrentLengthUnit = bin.CurrentDischargeWidthUnit = bin.CurrentDischargeLengthUnit = bin.CurrentHeightUnit = "in";
            bin.CurrentDensityUnit = "lb/cu ft";
            return bin;
        }

        [Fact]
        public void FeederWorksOutVolumeWeightSlopesAndRecommendation()
        {
            // Frustum arithmetic: 48/3 × (14400 + 576 + 2880) = 285696 cu in, and ÷ 1728 gives
            // 165.333 cu ft. At 50 lb/cu ft that is 8266.667 lb, and each side drops 48 in over a
            // 48 in run, which is 45 degrees.
            Feeder bin = Fill(new Feeder(), "Rectangular", 120, 120, 24, 24, 48, 50);
            Assert.Equal(165.333m, Math.Round(bin.CurrentVolume, 3));
            Assert.Equal("cu ft", bin.CurrentVolumeUnit);
            Assert.Equal(8266.667m, Math.Round(bin.CurrentWeight, 3));
            Assert.Equal(45, bin.WidthWiseSlope, 2);
            Assert.Equal(45, bin.LengthWiseSlope, 2);
            Assert.Equal(Models.ModelD50P, bin.CurrentRecommendation);
            Assert.Equal("1", bin.NumberOfVibrators);
            Assert.Contains("1 Teldetec Model D50P", bin.RecommendationText);

            // Doubling the inlet and height gives 96/3 × 63936 = 2045952 cu in, which is 1184 cu
            // ft, and × 50 is 59200 lb, enough to call for two units.
            Fill(bin, "Rectangular", 240, 240, 24, 24, 96, 50);
            Assert.Equal(59200m, Math.Round(bin.CurrentWeight, 3));
            Assert.Equal(Models.ModelD70U, bin.CurrentRecommendation);
            Assert.Equal("2", bin.NumberOfVibrators);

            // Offset puts the whole 96 in width difference on one side, so atan(48/96) = 26.57
            // degrees, while the length sides stay symmetric.
            Fill(bin, "Offset", 120, 120, 24, 24, 48, 50);
            Assert.Equal(26.57, bin.WidthWiseSlope, 2);
            Assert.Equal(45, bin.LengthWiseSlope, 2);

            // Width is used as the diameter: π × 48/12 × (14400 + 2880 + 576) ≈ 224383 cu in,
            // which is 129.85 cu ft. A cone has one slope, so both slope values match.
            Fill(bin, "Conical", 120, 0, 24, 0, 48, 50);
            Assert.Equal(129.85m, Math.Round(bin.CurrentVolume, 2));
            Assert.Equal(bin.WidthWiseSlope, bin.LengthWiseSlope);

            Fill(bin, "Rectangular", 3, 3, 600, 600, 120, 800);   //3 m inlet, 600 mm outlet, 120 cm high: 4.464 cu m, 3571.2 kg = 7873 lb
            bin.CurrentWidthUnit = bin.CurrentLengthUnit = "m";
            bin.CurrentDischargeWidthUnit = bin.CurrentDischargeLengthUnit = "mm";
            bin.CurrentHeightUnit = "cm";
            bin.CurrentDensityUnit = "kg/cu m";
            Assert.Equal(4.464m, Math.Round(bin.CurrentVolume, 3));
            Assert.Equal("cu m", bin.CurrentVolumeUnit);
            Assert.Equal(3571.2m, Math.Round(bin.CurrentWeight, 1));
            Assert.Equal("kg", bin.CurrentWeightUnit);
            Assert.Equal(Models.ModelD50P, bin.CurrentRecommendation);   //Sized on pounds, not kilograms.

            // A 480 in square inlet 192 in high holds 15519744 cu in, about 8981.3 cu ft or 449067
            // lb, and the test expects no model for it.
            Fill(bin, "Rectangular", 480, 480, 24, 24, 192, 50);
            Assert.Equal(Models.NoModelSuitable, bin.CurrentRecommendation);
            Assert.Equal("0", bin.NumberOfVibrators);
            Assert.Contains("1-800-555-0100", bin.RecommendationText);
        }

        [Fact]
        public void PrintReportHandsTheControlsToTheReportAndDoneClosesIt()
        {
            // Show creates the window so that Controls[name] finds each child by the Name set in
            // InitializeComponent.
            using (Form1 form = new Form1())
            {
                form.Show();
                ((ComboBox)form.Controls["cboGeometry"]).SelectedItem = "Offset";
                ((NumericUpDown)form.Controls["nudWidth"]).Value = 10;
                ((ComboBox)form.Controls["cboWidthUnit"]).SelectedItem = "ft";
                ((NumericUpDown)form.Controls["nudDischargeLength"]).Value = 24;
                ((NumericUpDown)form.Controls["nudHeight"]).Value = 1.2m;
                ((ComboBox)form.Controls["cboHeightUnit"]).SelectedItem = "m";
                ((NumericUpDown)form.Controls["nudDensity"]).Value = 800;
                ((ComboBox)form.Controls["cboDensityUnit"]).SelectedItem = "kg/cu m";
                form.Controls["txtMaterialType"].Text = "Sand";

                Form report = null;
                // PerformClick below does not return until the report closes. This timer ticks
                // inside the report's modal loop, finds the Printing window and presses its
                // btnCancel.
                Timer timer = new Timer();
                timer.Interval = 200;
                timer.Tick += delegate
                {
                    timer.Stop();
                    foreach (Form open in Application.OpenForms)
                    {
                        report = report ?? (open as Printing);
                    }
                    ((Button)report.Controls["btnCancel"]).PerformClick();   //Done
                };
                timer.Start();
                ((Button)form.Controls["btnPrint"]).PerformClick();

                Assert.True(report.IsDisposed);
                Assert.True(form.Enabled);   //The main window takes input again.
                Assert.Same(Form1.input, Printing.input);
                Assert.Equal("Offset", Form1.input.Geometry);
                // 10 entered with "ft" must reach the Feeder as 120 inches.
                Assert.Equal(120m, Form1.input.WidthInInches);
                Assert.Equal(24m, Form1.input.CurrentDischargeLength);
                Assert.Equal("m", Form1.input.CurrentHeightUnit);
                Assert.Equal("kg/cu m", Form1.input.CurrentDensityUnit);
                Assert.Equal(800m, Form1.input.CurrentDensity);
                Assert.Equal("Sand", Form1.input.MaterialType);
            }
        }

        /// <summary>
        /// Fixed angles and a centred origin give every sketch the same view, so pixel checks can
        /// compare shapes.
        /// </summary>
        static Bitmap Sketch(double width, double dischargeWidth, double height, double length, double dischargeLength, string geometry)
        {
            Cube cube = new Cube(width, dischargeWidth, height, length, dischargeLength, geometry);
            cube.RotateX = 20;
            cube.RotateY = -138;
            cube.RotateZ = -15;
            return (Bitmap)cube.DrawCube(new Point(150, 150));
        }

        [Fact]
        public void CubeSketchesTheHopperInletAboveOutlet()
        {
            Bitmap rectangular = Sketch(120, 24, 48, 120, 24, "Rectangular");
            int top = 300, bottom = -1;
            for (int y = 0; y < 300; y++)
            {
                for (int x = 0; x < 300; x++)
                {
                    // A new Bitmap starts fully transparent, so a pixel with nonzero alpha was
                    // drawn by a line.
                    if (rectangular.GetPixel(x, y).A > 0)
                    {
                        top = Math.Min(top, y);
                        bottom = Math.Max(bottom, y);
                    }
                }
            }
            Assert.True(bottom > top);
            // Compares the horizontal extent of the drawing's top third with that of its bottom
            // third.
            int third = (bottom - top) / 3;
            Assert.True(Span(rectangular, top, top + third) > Span(rectangular, bottom - third, bottom));   //The wide inlet is drawn above the narrow outlet.

            // Only the geometry changes, so at least one pixel must differ for the outlet shift to
            // have reached the drawing.
            Bitmap offset = Sketch(120, 24, 48, 120, 24, "Offset");
            bool differs = false;
            for (int y = 0; y < 300 && !differs; y++)
            {
                for (int x = 0; x < 300 && !differs; x++)
                {
                    differs = offset.GetPixel(x, y) != rectangular.GetPixel(x, y);
                }
            }
            Assert.True(differs);

            // All-zero dimensions return the blank bitmap, and Span then yields -1 - 300 = -301.
            Assert.True(Span(Sketch(0, 0, 0, 0, 0, "Rectangular"), 0, 299) < 0);   //Blank
        }

        /// <summary>
        /// Returns the pixel distance between the leftmost and rightmost drawn pixels in rows fromY
        /// through toY, and a negative value when those rows are blank.
        /// </summary>
        static int Span(Bitmap sketch, int fromY, int toY)
        {
            int left = 300, right = -1;
            for (int y = fromY; y <= toY; y++)
            {
                for (int x = 0; x < 300; x++)
                {
                    if (sketch.GetPixel(x, y).A > 0)
                    {
                        left = Math.Min(left, x);
                        right = Math.Max(right, x);
                    }
                }
            }
            return right - left;
        }

        /// <summary>
        /// Builds a report from Form1.input and asserts its image, spec, install text and form
        /// bitmap exist under the real start-up path before StartUpPath may be redirected. The
        /// reflected SetIsChecked call must follow the ticks for them to take effect. A
        /// PreviewPrintController renders the pages into memory instead of sending them to a
        /// printer, and their count is returned.
        /// </summary>
        static int PreviewPages(bool specs, bool install, bool guide, string startUpPath = null)
        {
            using (Printing printing = new Printing())
            {
                Assert.True(File.Exists(Form1.input.ImageFilePath), Form1.input.ImageFilePath);
                Assert.True(File.Exists(Form1.input.SpecFilePath), Form1.input.SpecFilePath);
                Assert.True(File.Exists(Path.Combine(printing.StartUpPath, "Files", "Install.TXT")));
                Assert.True(File.Exists(Path.Combine(printing.StartUpPath, "Files", "FORM3500.bmp")));

                printing.StartUpPath = startUpPath ?? printing.StartUpPath;
                ((CheckBox)printing.Controls["cbxSpecs"]).Checked = specs;
                ((CheckBox)printing.Controls["cbxInstall"]).Checked = install;
                ((CheckBox)printing.Controls["cbxGuide"]).Checked = guide;
                typeof(Printing).GetMethod("SetIsChecked", Hidden).Invoke(printing, null);   //As Print Preview and Print Setup do.

                PrintDocument document = (PrintDocument)typeof(Printing).GetField("printDocument1", Hidden).GetValue(printing);
                PreviewPrintController controller = new PreviewPrintController();
                document.PrintController = controller;
                document.Print();
                return controller.GetPreviewPageInfo().Length;
            }
        }

        [Fact]
        public void PreviewPrintsTheTickedPages()
        {
            Fill(Form1.input, "Rectangular", 120, 120, 24, 24, 48, 50);
            Assert.Equal(3, PreviewPages(true, true, true));
            Assert.Equal(1, PreviewPages(false, true, false));

            Fill(Form1.input, "Conical", 120, 0, 24, 0, 48, 50);
            Assert.Equal(3, PreviewPages(true, true, true));

            string message = null;   //Install.TXT missing: the page is dropped with a message, and the preview goes on.
            Timer timer = new Timer();
            timer.Interval = 200;
            // Any open form other than the report is taken as the error box. The timer keeps
            // ticking until one appears, then stops, records its caption and closes it so printing
            // can continue.
            timer.Tick += delegate
            {
                Form box = null;
                foreach (Form open in Application.OpenForms)
                {
                    box = open is Printing ? box : open;
                }
                if (box != null)
                {
                    timer.Stop();
                    message = box.Text;
                    box.Close();
                }
            };
            timer.Start();
            Assert.Equal(1, PreviewPages(false, true, false, Path.Combine(Path.GetTempPath(), "NoBinGuideFiles")));
            Assert.Equal("Teldetec BinGuide Application Error", message);
        }

        static string Instructions()
        {
            using (Printing printing = new Printing())
            {
                // Reaches the private BuildInstallInstructions on a fresh report through
                // reflection.
                return (string)typeof(Printing).GetMethod("BuildInstallInstructions", Hidden).Invoke(printing, null);
            }
        }

        [Fact]
        public void InstallInstructionsNamePanelsHeightsAndPositions()
        {
            Fill(Form1.input, "Offset", 120, 120, 24, 24, 48, 50);   //Front panels 26.57 deg, sides 45 deg.
            string text = Instructions();
            // A third of the 48 in height is 16 in measured vertically. Along a panel sloped 26.57
            // degrees that becomes 16 / sin 26.57° ≈ 35.78 in.
            Assert.Contains("1 Teldetec Model D50P Vibrator.", text);
            Assert.Contains("1/3 of the height of the FRONT panel", text);
            Assert.Contains("approximately 16in from the lower edge of the panel, measured vertically, or 35.78in", text);

            Fill(Form1.input, "Conical", 240, 0, 24, 0, 120, 70);   //81,368 lb: three D70U.
            text = Instructions();
            // The cone holds 120/12 × π × (57600 + 5760 + 576) ≈ 1162.4 cu ft at 70 lb, and the
            // three positions asserted around it include 120 and 240 degrees.
            Assert.Contains("3 Teldetec Model D70U Vibrators.", text);
            Assert.Contains("120 degrees", text);
            Assert.Contains("240 degrees", text);
            // SplitStrings2 is static, hence the null target, and it breaks the text into lines so
            // one can be matched by how it starts.
            string[] lines = (string[])typeof(Printing).GetMethod("SplitStrings2", Hidden).Invoke(null, new object[] { text });
            Assert.Contains(lines, line => line.StartsWith("The center of the third vibrator"));

            Fill(Form1.input, "Rectangular", 480, 480, 24, 24, 192, 50);
            // The overweight bin from the first test yields this single fixed sentence.
            Assert.Equal("No model recommended.", Instructions());
        }
    }
}
