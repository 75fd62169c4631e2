/*
 * Builds a printed report of up to three pages (bin data with a drawn sketch and product images,
 * installation instructions, and a scanned guideline form) from the shared Feeder settings. The
 * user ticks the pages, then chooses Print Preview or Print Setup. Both copy the checkboxes into
 * page flags and a page total, then hand printDocument1 to a dialog. The dialog calls
 * printDocument1_PrintPage once per page. Each call draws the first page whose flag is still set,
 * clears that flag, and sets HasMorePages if another flag remains. The static pageCounter and the
 * page fields persist between calls, so they are reset at the start of each job.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing.Text;
using Math3D;
using static DaltaLix.Conical3D;
using System.IO;

namespace DaltaLix
{
    /// <summary>
    /// Dialog for choosing and printing report pages. It reads all bin data through the static
    /// input field, not through constructor arguments.
    /// </summary>
    public class Printing : Form
    {
        #region Designer Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox cbxSpecs;
        private System.Windows.Forms.CheckBox cbxInstall;
        private System.Windows.Forms.CheckBox cbxGuide;
        private System.Windows.Forms.Label lblSpecs;
        private System.Windows.Forms.Label lblInstall;
        private System.Windows.Forms.Label lblGuide;
        private System.Windows.Forms.Button btnSetup;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Preview dialog used by the Print Preview button. It is built in
        /// InitializePrintPreviewDialog when the form loads. It is a different object from the
        /// designer-created printPreviewDialog1.
        /// </summary>
        internal System.Windows.Forms.PrintPreviewDialog PrintPreviewDialog1;

        #endregion

        #region Fields and Properties

        /// <summary>
        /// Captured once, when the type is first initialized, from Form1.input. If Form1.input is
        /// later pointed at another object, this field keeps the old one unless it is itself
        /// reassigned.
        /// </summary>
        public static Feeder input = Form1.input;
        private PrintDocument docToPrint = new PrintDocument();

        /// <summary>
        /// Created and configured in InitializeComponent. The preview button shows
        /// PrintPreviewDialog1 instead.
        /// </summary>
        private PrintPreviewDialog printPreviewDialog1;

        /// <summary>
        /// Static, so every instance of this form shares one count. SetIsChecked sets it back to
        /// zero before a job, and each failed page subtracts the increment it made.
        /// </summary>
        internal static int pageCounter = 0;

        /// <summary>
        /// Used for dimensions, volume and weight. The value shows at least one decimal and at most
        /// three: 12.5 prints as "12.5", 3 as "3.0", 1.23456 as "1.235".
        /// </summary>
        public string NumberFormat = "####0.0##";
        /// <summary>
        /// Slopes are rounded to whole degrees with no decimals, e.g. 59.6 prints as "60".
        /// </summary>
        public string SlopeFormat = "###.";

        /// <summary>
        /// Base folder for the Files subfolder, which holds Install.TXT and FORM3500.bmp read by
        /// the install and guide pages.
        /// </summary>
        public string StartUpPath = Application.StartupPath;

        #endregion

        #region Constructors

        public Printing()
        {
            InitializeComponent();
        }

        #endregion

        #region Designer Routines

        /// <summary>
        /// Standard designer disposal. The components container is released only on an explicit
        /// dispose, not from the finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing controls, it wires the three description labels to
        /// toggle their checkboxes and hooks printDocument1.PrintPage to printDocument1_PrintPage,
        /// which is where all page drawing happens.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Printing));
            this.btnPreview = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.cbxSpecs = new System.Windows.Forms.CheckBox();
            this.cbxInstall = new System.Windows.Forms.CheckBox();
            this.cbxGuide = new System.Windows.Forms.CheckBox();
            this.lblSpecs = new System.Windows.Forms.Label();
            this.lblInstall = new System.Windows.Forms.Label();
            this.lblGuide = new System.Windows.Forms.Label();
            this.btnSetup = new System.Windows.Forms.Button();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // btnPreview
            // 
            this.btnPreview.Location = new System.Drawing.Point(39, 241);
            this.btnPreview.Name = "btnPreview";
            this.btnPreview.Size = new System.Drawing.Size(87, 23);
            this.btnPreview.TabIndex = 0;
            this.btnPreview.Text = "Print Preview";
            this.btnPreview.UseVisualStyleBackColor = true;
            this.btnPreview.Click += new System.EventHandler(this.btnPreview_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(189, 283);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(87, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Done";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbxSpecs
            // 
            this.cbxSpecs.AutoSize = true;
            this.cbxSpecs.Location = new System.Drawing.Point(39, 67);
            this.cbxSpecs.Name = "cbxSpecs";
            this.cbxSpecs.Size = new System.Drawing.Size(15, 14);
            this.cbxSpecs.TabIndex = 2;
            this.cbxSpecs.UseVisualStyleBackColor = true;
            // 
            // cbxInstall
            // 
            this.cbxInstall.AutoSize = true;
            this.cbxInstall.Location = new System.Drawing.Point(39, 131);
            this.cbxInstall.Name = "cbxInstall";
            this.cbxInstall.Size = new System.Drawing.Size(15, 14);
            this.cbxInstall.TabIndex = 3;
            this.cbxInstall.UseVisualStyleBackColor = true;
            // 
            // cbxGuide
            // 
            this.cbxGuide.AutoSize = true;
            this.cbxGuide.Location = new System.Drawing.Point(39, 193);
            this.cbxGuide.Name = "cbxGuide";
            this.cbxGuide.Size = new System.Drawing.Size(15, 14);
            this.cbxGuide.TabIndex = 4;
            this.cbxGuide.UseVisualStyleBackColor = true;
            // 
            // lblSpecs
            // 
            this.lblSpecs.Location = new System.Drawing.Point(60, 52);
            this.lblSpecs.Name = "lblSpecs";
            this.lblSpecs.Size = new System.Drawing.Size(216, 40);
            this.lblSpecs.TabIndex = 5;
            this.lblSpecs.Text = "Bin size and capacity data with vibrator model recommendation and vibrator specification and image.";
            this.lblSpecs.Click += new System.EventHandler(this.lblSpecs_Click);
            // 
            // lblInstall
            // 
            this.lblInstall.Location = new System.Drawing.Point(60, 118);
            this.lblInstall.Name = "lblInstall";
            this.lblInstall.Size = new System.Drawing.Size(216, 40);
            this.lblInstall.TabIndex = 6;
            this.lblInstall.Text = "Generic installation guidlines and specific recommended installation locations for this vibrator.";
            this.lblInstall.Click += new System.EventHandler(this.lblInstall_Click);
            // 
            // lblGuide
            // 
            this.lblGuide.Location = new System.Drawing.Point(60, 184);
            this.lblGuide.Name = "lblGuide";
            this.lblGuide.Size = new System.Drawing.Size(182, 36);
            this.lblGuide.TabIndex = 7;
            this.lblGuide.Text = "Copy of Teldetec form 3500 Bin Vibrator Installation Guidelines.";
            this.lblGuide.Click += new System.EventHandler(this.lblGuide_Click);
            // 
            // btnSetup
            // 
            this.btnSetup.Location = new System.Drawing.Point(39, 283);
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Size = new System.Drawing.Size(87, 23);
            this.btnSetup.TabIndex = 8;
            this.btnSetup.Text = "Print Setup";
            this.btnSetup.UseVisualStyleBackColor = true;
            this.btnSetup.Click += new System.EventHandler(this.btnSetup_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.Visible = false;
            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printDialog1
            // 
            this.printDialog1.UseEXDialog = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(36, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(332, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Select the pages to be included in the BInGuide Report";
            // 
            // Printing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(452, 359);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.lblGuide);
            this.Controls.Add(this.lblInstall);
            this.Controls.Add(this.lblSpecs);
            this.Controls.Add(this.cbxGuide);
            this.Controls.Add(this.cbxInstall);
            this.Controls.Add(this.cbxSpecs);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPreview);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Printing";
            this.ShowInTaskbar = false;
            this.Text = "BinGuide - Teldetec Bin Vibrator Application Guide";
            this.Load += new System.EventHandler(this.Printing_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Button Routines

        /// <summary>
        /// Building the preview dialog here means PrintPreviewDialog1 exists before the preview
        /// button can be clicked.
        /// </summary>
        private void Printing_Load(object sender, EventArgs e)
        {
            //Initialize the Windows Form dialog box for the print preview.

            InitializePrintPreviewDialog();
        }

        /// <summary>
        /// Lets a click on the description text toggle the matching checkbox, as if the label were
        /// part of it.
        /// </summary>
        private void lblSpecs_Click(object sender, EventArgs e)
        {
            if (cbxSpecs.Checked)
            {
                cbxSpecs.Checked = false;
            }
            else
            {
                cbxSpecs.Checked = true;
            }
        }

        /// <summary>
        /// Same toggle for the installation page checkbox.
        /// </summary>
        private void lblInstall_Click(object sender, EventArgs e)
        {
            if (cbxInstall.Checked)
            {
                cbxInstall.Checked = false;
            }
            else
            {
                cbxInstall.Checked = true;
            }

        }

        /// <summary>
        /// Same toggle for the guideline form checkbox.
        /// </summary>
        private void lblGuide_Click(object sender, EventArgs e)
        {
            if (cbxGuide.Checked)
            {
                cbxGuide.Checked = false;
            }
            else
            {
                cbxGuide.Checked = true;
            }

        }

        #endregion

        #region Print Routines

        /// <summary>
        /// Snapshots of the checkboxes taken by SetIsChecked. Each flag is cleared once its page is
        /// drawn (or fails), which is how successive PrintPage calls move to the next page.
        /// </summary>
        private bool isSpecsChecked = false;
        private bool isInstallChecked = false;
        private bool isGuideChecked = false;
        /// <summary>
        /// Set true only when a PrintPage call runs to its end, i.e. after the job's final page.
        /// The next job then re-reads the checkboxes before drawing.
        /// </summary>
        private bool isChecked = false;

        /// <summary>
        /// totalPages is the number of ticked pages and appears in the "Page n of m" footer.
        /// currentPage is the number of the page being drawn.
        /// </summary>
        private int totalPages;
        private int currentPage;

        /// <summary>
        /// Rebuilt by SketchImage for rectangular and offset bins.
        /// </summary>
        private Cube mainCube;    //Define an instance of a cube.

        /// <summary>
        /// Rebuilt by SketchImage for conical bins.
        /// </summary>
        private Conical mainConical;   //Define an instance of a conical bin

        /// <summary>
        /// Origin passed to Cube.DrawCube; always set to (150,150) before drawing.
        /// </summary>
        private Point drawOrigin;  //Define an instance of a Point called drawOrigin

        /// <summary>
        /// This is the event that actually does the printing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            // A previous job ended with isChecked set, so the flags it consumed are rebuilt from
            // the checkboxes and the counters restart at zero. Without this, a second pass would
            // draw nothing. The preview dialog's own Print button triggers a second pass after the
            // preview.
            if (isChecked == true)   //If this is not the first time through, then we need to reset pageCounter (static in this case)
            {
                //to avoid counting erroneously.
                SetIsChecked();
                pageCounter = 0;
                currentPage = 0;
                isChecked = false;
            }

            // ff and askingFont are shared by all three page blocks. They are disposed only when a
            // call reaches the end of this method.
            FontFamily ff = new FontFamily("Arial");    //Use Arial family font for all printing.
            Font askingFont = new Font(ff, 14, FontStyle.Bold);   //Title at top of page.
            // Page 1: the dimension and data tables on the left, the bin sketch on the right, a
            // yellow recommendation box, and two product images at the bottom.
            if (isSpecsChecked)    //Only bring up this page if this is required.
            {
                pageCounter++;   //Increment the page counter (used as a check in another routine).
                currentPage++;   //Increment the current page (used in the footer).

                // xpos/ypos give the top-left of the recommendation text, 5 units below the yellow
                // box's top at 480. Ypos is recomputed for each line.
                float Ypos = 0;
                int count = 0;
                float xpos = 40;
                float ypos = 485;
                //The following string variables are to be used in building the introductory line in the bottom area of page one.

                string[] recommendationLines;

                string strDischargeType = "";
                string strWidth = "";
                string strDischargeWidth = "";

                // Breaks the recommendation into lines of at most 80 characters so each can be
                // drawn at a fixed line step.
                recommendationLines = SplitStrings(input.RecommendationText);
                // Box height is 20 units per line plus 15 of padding. For example, 3 lines give
                // 75, so the box spans y 480 to 555.
                int recommendationHeight = recommendationLines.Length * 20 + 15;


                Image scratchPadImage = null;   //Used to display the the computer drawn image of the bin.
                Point[] destPara;

                // Any failure while sketching or drawing abandons this page and ends the job.
                try
                {
                    // Both branches call SketchImage. They differ only in the destination height:
                    // conical sketches are squeezed into 250 units, the others get 400.
                    if (input.Geometry == "Conical")
                    {
                        scratchPadImage = SketchImage(scratchPadImage);

                        // With three points, DrawImage maps the image to the parallelogram given
                        // by the upper-left, upper-right and lower-left corners. Here that is a
                        // 400 by 250 area whose top-left is at (350,100).
                        Point destPoint1 = new Point(350, 100);
                        Point destPoint2 = new Point(750, 100);
                        Point destPoint3 = new Point(350, 350);
                        destPara = new Point[] { destPoint1, destPoint2, destPoint3 };

                        e.Graphics.DrawImage(scratchPadImage, destPara);
                    }
                    else
                    {
                        // For a geometry other than Rectangular, Offset or Conical, SketchImage
                        // returns its null argument. DrawImage then throws, and the catch below
                        // handles it.
                        scratchPadImage = SketchImage(scratchPadImage);   //First draw the sketch out in memory.

                        //Needed for the image to fit onto the page.
                        Point destPoint1 = new Point(350, 100);
                        // Destination is 400 by 400 units with its top-left at (350,100). Page
                        // coordinates are in the printer's default units, hundredths of an inch.
                        Point destPoint2 = new Point(750, 100);
                        Point destPoint3 = new Point(350, 500);
                        destPara = new Point[] { destPoint1, destPoint2, destPoint3 };

                        e.Graphics.DrawImage(scratchPadImage, destPara);
                    }
                    
                }
                catch (Exception ex)
                {
                    // Undoes this page's counter increments and clears its flag. Setting
                    // HasMorePages false ends the whole job, so later ticked pages are not
                    // printed. Anything already drawn stays on the page.
                    MessageBox.Show("Error Code 0044: Printing will abort this page. " + Environment.NewLine + ex, "Teldetec BinGuide Application Error");
                    pageCounter--;
                    currentPage--;
                    isSpecsChecked = false;
                    e.HasMorePages = false;
                    return;
                }
                // The sketch is only needed for the single DrawImage call, so it is released right
                // after.
                scratchPadImage.Dispose();

                Image imageOne = null;

                try
                {
                    // The vibrator picture goes in a 355 by 375 area at the bottom left, from
                    // (25,625) to (380,1000).
                    imageOne = Image.FromFile(input.ImageFilePath);    //Retrieve the image for the vibrator to be displayed on page 1.
                    Point destPoint1 = new Point(25, 625);   //Needed for the image to fit onto the page.
                    Point destPoint2 = new Point(380, 625);
                    Point destPoint3 = new Point(25, 1000);
                    destPara = new Point[] { destPoint1, destPoint2, destPoint3 };

                    e.Graphics.DrawImage(imageOne, destPara);    //Display the Image.
                    imageOne.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error Code 0042: Printing will abort this page. " + Environment.NewLine + ex, "Teldetec BinGuide Application Error");
                    pageCounter--;
                    currentPage--;
                    isSpecsChecked = false;
                    e.HasMorePages = false;
                    return;
                }
                

                Image imageTwo = null;

                try
                {
                    // The specification picture goes in a 340 by 375 area at the bottom right,
                    // from (450,625) to (790,1000).
                    imageTwo = Image.FromFile(input.SpecFilePath);    //Retrieve the vibrator specification image Image.
                    Point destPoint1 = new Point(450, 625);    //Needed for the image to fit onto the page.
                    Point destPoint2 = new Point(790, 625);
                    Point destPoint3 = new Point(450, 1000);
                    destPara = new Point[] { destPoint1, destPoint2, destPoint3 };

                    e.Graphics.DrawImage(imageTwo, destPara);   //Display the Image.
                    imageTwo.Dispose();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error Code 0043: Printing will abort this page. " + Environment.NewLine + ex, "Teldetec BinGuide Application Error");
                    pageCounter--;
                    currentPage--;
                    isSpecsChecked = false;
                    e.HasMorePages = false;
                    return;
                }

                //Rectangle for the general description of the product of interest.

                SolidBrush yellowBrush = new SolidBrush(Color.Yellow);

                // The outline is drawn first and the fill is drawn over the same rectangle, so the
                // fill's colour sets the box's appearance.
                e.Graphics.DrawRectangle(Pens.Black, 25, 480, 800, recommendationHeight);

                e.Graphics.FillRectangle(yellowBrush, 25, 480, 800, recommendationHeight);

                Graphics g = e.Graphics;
                Font font = new Font(ff, 14, FontStyle.Bold);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                Font nfont = new Font(ff, 10, FontStyle.Regular);
                // These labels feed the table's first line and row names. Any geometry not listed
                // leaves them as empty strings.
                switch (input.Geometry)
                {
                    default:
                        break;
                    case "Rectangular":
                        strDischargeType = "Rectangular centered";
                        strWidth = "Inlet Width (x)";
                        strDischargeWidth = "Outlet Width (x)";
                        break;
                    case "Offset":
                        strDischargeType = "Rectangular offset";
                        strWidth = "Inlet Width (x)";
                        strDischargeWidth = "Outlet Width (x)";
                        break;
                    case "Conical":
                        strDischargeType = "Circular centered";
                        strWidth = "Inlet Diameter (x)";
                        strDischargeWidth = "Outlet Diameter (x)";
                        break;
                }

                // Table row scheme: text is drawn at startingHeight and its underline 17 units
                // lower at endingHeight, and both advance 20 per row. The first row puts text at
                // 110 and the underline at 127.
                int startingHeight = 110;
                int endingHeight = 127;

                Pen blackPen = new Pen(Color.Black);

                g.DrawString("Bin Geometry (Tapered Section): " + strDischargeType + " discharge", nfont, Brushes.Black, 20, 80);

                //Add a border around each line item here:

                g.DrawString("Dimensions:", nfont, Brushes.Black, 20, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(290, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString(strWidth, nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.CurrentWidth.ToString(NumberFormat), nfont, Brushes.Black, 170, startingHeight);
                g.DrawString(input.CurrentWidthUnit, nfont, Brushes.Black, 250, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(290, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                // Conical bins have no length. The label is skipped, but the underline and 20-unit
                // step still happen, so the table keeps the same height. The fixed box coordinates
                // further down depend on this.
                if (input.Geometry != "Conical")
                {
                    g.DrawString("Inlet Length (y)", nfont, Brushes.Black, 25, startingHeight);
                    g.DrawString(input.CurrentLength.ToString(NumberFormat), nfont, Brushes.Black, 170, startingHeight);
                    g.DrawString(input.CurrentLengthUnit, nfont, Brushes.Black, 250, startingHeight);

                }
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(290, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString(strDischargeWidth, nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.CurrentDischargeWidth.ToString(NumberFormat), nfont, Brushes.Black, 170, startingHeight);
                g.DrawString(input.CurrentDischargeWidthUnit, nfont, Brushes.Black, 250, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(290, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                if (input.Geometry != "Conical")
                {
                    g.DrawString("Outlet Length (y)", nfont, Brushes.Black, 25, startingHeight);
                    g.DrawString(input.CurrentDischargeLength.ToString(NumberFormat), nfont, Brushes.Black, 170, startingHeight);
                    g.DrawString(input.CurrentDischargeLengthUnit, nfont, Brushes.Black, 250, startingHeight);
                }
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(290, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Height (z)", nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.CurrentHeight.ToString(NumberFormat), nfont, Brushes.Black, 170, startingHeight);
                g.DrawString(input.CurrentHeightUnit, nfont, Brushes.Black, 250, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(290, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Panel Thickness", nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.CurrentPanelThickness.ToString(NumberFormat), nfont, Brushes.Black, 170, startingHeight);
                g.DrawString(input.CurrentPanelUnit, nfont, Brushes.Black, 250, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(290, endingHeight));

                //Build the box that the above line items will be contained in.

                g.DrawLine(blackPen, new Point(20, 110 + 17), new Point(20, endingHeight));
                // Column lines run from the first underline (127) to the last one. With seven rows
                // that is 247. They separate the label, value and unit columns.
                g.DrawLine(blackPen, new Point(155, 110 + 17), new Point(155, endingHeight));
                g.DrawLine(blackPen, new Point(240, 110 + 17), new Point(240, endingHeight));
                g.DrawLine(blackPen, new Point(290, 110 + 17), new Point(290, endingHeight));

                // A 40-unit gap before the next section puts its heading at 270 and its underline
                // at 287, which matches the fixed top of the material box below.
                endingHeight = endingHeight + 40;
                startingHeight = startingHeight + 40;

                g.DrawString("Stored Material:", nfont, Brushes.Black, 20, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(300, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Density", nfont, Brushes.Black, 25, startingHeight);
                // Density is printed with default formatting, not NumberFormat, so it shows all
                // its digits.
                g.DrawString(input.CurrentDensity.ToString(), nfont, Brushes.Black, 160, startingHeight);
                g.DrawString(input.CurrentDensityUnit, nfont, Brushes.Black, 240, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(300, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Material Type", nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.MaterialType, nfont, Brushes.Black, 160, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(300, endingHeight));

                //Build the box that the stored material section is contained in.

                g.DrawLine(blackPen, new Point(20, 287), new Point(20, endingHeight));
                g.DrawLine(blackPen, new Point(145, 287), new Point(145, endingHeight));
                // The two right-hand lines stop at the Density row's underline, leaving the
                // Material Type row open so its text can run past the unit column.
                g.DrawLine(blackPen, new Point(230, 287), new Point(230, endingHeight - 20));
                g.DrawLine(blackPen, new Point(300, 287), new Point(300, endingHeight - 20));

                // Same 40-unit gap: the "Calculated Data" heading goes at 350 with its underline
                // at 367, matching the fixed top of the last box.
                endingHeight = endingHeight + 40;
                startingHeight = startingHeight + 40;

                g.DrawString("Calculated Data:", nfont, Brushes.Black, 20, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(370, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Volume", nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.CurrentVolume.ToString(NumberFormat), nfont, Brushes.Black, 160, startingHeight);
                g.DrawString(input.CurrentVolumeUnit, nfont, Brushes.Black, 270, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(370, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Weight", nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.CurrentWeight.ToString(NumberFormat), nfont, Brushes.Black, 160, startingHeight);
                g.DrawString(input.CurrentWeightUnit, nfont, Brushes.Black, 270, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(370, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Front Panel Slope", nfont, Brushes.Black, 25, startingHeight);
                // Front and side slopes are printed in whole degrees through SlopeFormat.
                g.DrawString(input.WidthWiseSlope.ToString(SlopeFormat), nfont, Brushes.Black, 160, startingHeight);
                g.DrawString("deg", nfont, Brushes.Black, 270, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(370, endingHeight));
                endingHeight = endingHeight + 20;
                startingHeight = startingHeight + 20;

                g.DrawString("Side Panel Slope", nfont, Brushes.Black, 25, startingHeight);
                g.DrawString(input.LengthWiseSlope.ToString(SlopeFormat), nfont, Brushes.Black, 160, startingHeight);
                g.DrawString("deg", nfont, Brushes.Black, 270, startingHeight);
                g.DrawLine(blackPen, new Point(20, endingHeight), new Point(370, endingHeight));

                //Build the box that the calculated data section is contained in.

                g.DrawLine(blackPen, new Point(20, 367), new Point(20, endingHeight));
                g.DrawLine(blackPen, new Point(145, 367), new Point(145, endingHeight));
                g.DrawLine(blackPen, new Point(260, 367), new Point(260, endingHeight));
                g.DrawLine(blackPen, new Point(370, 367), new Point(370, endingHeight));

                // Each line is placed one bold 14-point line height below the previous one,
                // starting at y 485. The box height above assumed 20 units per line, so the text
                // and box heights match only roughly.
                foreach (string line in recommendationLines)
                {
                    Ypos = ypos + (count * font.GetHeight(e.Graphics));
                    e.Graphics.DrawString(line, font, Brushes.Black, xpos, Ypos, new StringFormat());
                    count++;
                }

                g.DrawString("Teldetec BinGuide Report", askingFont, Brushes.Black, 20, 20);   //Title
                // Header timestamp uses the current culture's default date and time format.
                g.DrawString(DateTime.Now.ToString(), askingFont, Brushes.Black, 580, 20);   //Current Date

                g.DrawString("Teldetec Vibration Co.", askingFont, Brushes.Black, 20, 1025);   //Company name
                g.DrawString("1-800-555-0100", askingFont, Brushes.Black, 350, 1025);  //Telephone number

                // Footer numbering, e.g. "Page 1 of 3" when all three pages are ticked.
                g.DrawString("Page " + currentPage + " of " + totalPages, askingFont, Brushes.Black, 670, 1025);

                font.Dispose();   //Release unused resources
                nfont.Dispose();
                blackPen.Dispose();
                yellowBrush.Dispose();

                // Clearing the flag keeps the next PrintPage call from drawing this page again.
                isSpecsChecked = false;   //Reset this page check to false.

                // Returning here means each call draws exactly one page. If there are no further
                // pages, control falls through the two blocks below (both flags are false) to the
                // final cleanup.
                if (isInstallChecked || isGuideChecked)  //More pages have been requested.
                {
                    e.HasMorePages = true;
                    return;
                }
                else
                {
                    e.HasMorePages = false;   //All pages requested have been completed.
                }
            }

            // Page 2: the recommended placement for this bin, followed by the general guidelines
            // text in up to two columns.
            if (isInstallChecked)   //Here we are building the instruction page for the

            {
                pageCounter++;
                currentPage++;

                float ypos = 0;     //Set the starting position for the paging.
                float linesPerPage = 0;
                int count = 0;
                float leftMargin = 25;
                float rightMargin = 430;
                // The text starts at the top margin from the page settings; the header and footer
                // still use fixed positions.
                float topMargin = e.MarginBounds.Top;

                string pathString = "";
                string text;

                try
                {
                    // The guidelines text is read from the Files folder next to the executable. A
                    // missing file ends the job through the catch below.
                    pathString = StartUpPath + "\\Files\\Install.TXT";
                    // Encoding.Default is the system's default encoding on this platform, so the
                    // file is decoded as that code page.
                    text = File.ReadAllText(pathString, Encoding.Default);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error Code 0041: Printing will abort this page. " + Environment.NewLine + ex, "Teldetec BinGuide Application Error");
                    pageCounter--;
                    currentPage--;
                    isInstallChecked = false;
                    e.HasMorePages = false;
                    return;
                }

                // Both texts are split at 58 characters, narrower than page 1's 80, so each line
                // fits in a half-page column.
                string[] thisInstallation = SplitStrings2(BuildInstallInstructions());    //This is the recommended install text.

                string[] source = SplitStrings2(text);  //Get the standard instructions text.

                Graphics g = e.Graphics;
                Font font = new Font(ff, 12, FontStyle.Bold);     //Title
                Font newFont = new Font(ff, 10, FontStyle.Regular);
                g.TextRenderingHint = TextRenderingHint.AntiAlias;

                //Calculate the number of lines per page.

                linesPerPage = e.MarginBounds.Height / newFont.GetHeight(e.Graphics) - 5;

                //Print each line of the file.

                ypos = topMargin + (count * newFont.GetHeight(e.Graphics));

                // Count 0 is the heading line. Every following line sits at topMargin plus 5 plus
                // count line heights of the 10-point font.
                e.Graphics.DrawString("This Installation", font, Brushes.Black, leftMargin, ypos, new StringFormat());
                count++;

                foreach (string line in thisInstallation)
                {
                    // The 5-unit offset keeps the body lines slightly below the heading spacing.
                    ypos = topMargin + 5 + (count * newFont.GetHeight(e.Graphics));
                    e.Graphics.DrawString(line, newFont, Brushes.Black,
                        leftMargin, ypos, new StringFormat());
                    count++;
                }

                // Skipping one count leaves a blank line before the second heading.
                count++;

                ypos = topMargin + (count * newFont.GetHeight(e.Graphics));

                e.Graphics.DrawString("General Guidelines", font, Brushes.Black, leftMargin, ypos, new StringFormat());
                count++;

                // Lines fill the left column while count is at most linesPerPage, which is the
                // margin height divided by the line height, minus 5. Example: height 900 and line
                // height 16 give 51.25. Counts up to 51 go on the left; count 52 starts the right
                // column at x 430.
                for (int i = 0; i < source.Length; i++)
                {
                    if (count <= linesPerPage)
                    {
                        ypos = topMargin + 5 + (count * newFont.GetHeight(e.Graphics));
                        e.Graphics.DrawString(source[i], newFont,
                            Brushes.Black, leftMargin, ypos, new StringFormat());
                        count++;
                    }
                    else
                    {
                        // Subtracting linesPerPage restarts the right column near the top. With
                        // the numbers above, count 52 lands 0.75 line heights (12 units) below
                        // topMargin+5. There is no third column, so a longer text runs off the
                        // page.
                        ypos = topMargin + 5 + ((count - linesPerPage) * newFont.GetHeight(e.Graphics));
                        e.Graphics.DrawString(source[i], newFont,
                            Brushes.Black, rightMargin, ypos, new StringFormat());
                        count++;
                    }

                }

                g.DrawString("Teldetec BinGuide Report", askingFont, Brushes.Black, 20, 20);   //Header
                g.DrawString(DateTime.Now.ToString(), askingFont, Brushes.Black, 580, 20);   //Date

                g.DrawString("Teldetec Vibration Co.", askingFont, Brushes.Black, 20, 1025);   //Company name
                g.DrawString("1-800-555-0100", askingFont, Brushes.Black, 350, 1025);

                g.DrawString("Page " + currentPage + " of " + totalPages, askingFont, Brushes.Black, 670, 1025);

                font.Dispose();   //Release unused resources
                newFont.Dispose();

                // Clearing the flag lets the next call fall through to the guide page.
                isInstallChecked = false;   //Reset this page check to false.

                if (isGuideChecked)
                {
                    e.HasMorePages = true;
                    return;
                }
                else
                {
                    e.HasMorePages = false;
                }
            }

            // Page 3: a scanned form scaled to nearly the whole page, plus the header and footer.
            if (isGuideChecked)
            {
                pageCounter++;
                currentPage++;

                Image image = null;

                try
                {
                    // Loaded from the Files folder next to the executable. A missing or unreadable
                    // file ends the job without this page.
                    image = Image.FromFile(Path.Combine(StartUpPath, "Files", "FORM3500.bmp"));    //Retrieve the FORM3500.bmp Image.
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error Code 0040: Printing will abort this page. " + Environment.NewLine + ex, "Teldetec BinGuide Application Error");
                    pageCounter--;
                    currentPage--;
                    isGuideChecked = false;
                    e.HasMorePages = false;
                    return;
                }
                // Destination area is 775 by 950 units, from (25,50) to (800,1000). It starts
                // below the header and stops above the footer at 1025.
                Point destPoint1 = new Point(25, 50);    //Needed for the image to fit onto the page.
                Point destPoint2 = new Point(800, 50);
                Point destPoint3 = new Point(25, 1000);
                Point[] destPara = { destPoint1, destPoint2, destPoint3 };

                e.Graphics.DrawImage(image, destPara);    //Display the Image.
                image.Dispose();

                Graphics g = e.Graphics;
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                g.DrawString("Teldetec BinGuide Report", askingFont, Brushes.Black, 20, 20);   //Header
                g.DrawString(DateTime.Now.ToString(), askingFont, Brushes.Black, 580, 20);   //Date

                g.DrawString("Teldetec Vibration Co.", askingFont, Brushes.Black, 20, 1025);   //Company name
                g.DrawString("1-800-555-0100", askingFont, Brushes.Black, 350, 1025);

                g.DrawString("Page " + currentPage + " of " + totalPages, askingFont, Brushes.Black, 670, 1025);

                isGuideChecked = false;   //Reset this page check to false.

                //This is the last page.  
                e.HasMorePages = false;
            }
           
            // Reached only when no page asked for more. Setting isChecked makes the next job
            // re-read the checkboxes at its first call.
            askingFont.Dispose();   //Release unused resources
            ff.Dispose();
            e.HasMorePages = false;
            isChecked = true;
        }

        /// <summary>
        /// The following two routine needed to break up the input strings into "GetHeight" able sections.
        /// </summary>
        /// <param name="tobeSplit"></param>
        /// <returns></returns>
        static string[] SplitStrings(string tobeSplit)
        {
            // A null input becomes an empty string, giving a single empty line. The loop cuts
            // 80-character chunks off the front until 80 or fewer characters remain. Example: 100
            // characters with no newline and the last space in the first 80 at index 75 give a
            // 76-character line plus a 24-character remainder.
            if (string.IsNullOrEmpty(tobeSplit)) tobeSplit = "";

            List<string> tempList = new List<string>();

            while (tobeSplit.Length > 80)
            {
                int idx;

                // A newline inside the first 80 characters takes priority: the text up to it
                // becomes a line, and the newline is skipped in the remainder.
                if (tobeSplit.Substring(0, 80).Contains(Environment.NewLine))
                {
                    idx = tobeSplit.IndexOf(Environment.NewLine);
                    tempList.Add(tobeSplit.Substring(0, idx) + Environment.NewLine);
                    tobeSplit = tobeSplit.Substring(idx + Environment.NewLine.Length);
                }
                else if (tobeSplit.Substring(0, 80).Contains(" "))
                {
                    // Otherwise the text breaks after the last space in the window, keeping that
                    // space on the current line.
                    string oneSplit = tobeSplit.Substring(0, 80);
                    idx = oneSplit.LastIndexOf(" ");
                    tempList.Add(tobeSplit.Substring(0, idx + 1) + Environment.NewLine);
                    tobeSplit = tobeSplit.Substring(idx + 1);
                }
                else
                {
                    // With no space or newline, a hard cut after exactly 80 characters splits a
                    // long word.
                    idx = 79;
                    tempList.Add(tobeSplit.Substring(0, idx + 1) + Environment.NewLine);
                    tobeSplit = tobeSplit.Substring(idx + 1);
                }
            }

            // The final piece of 80 or fewer characters is added whole, even if it contains
            // newlines.
            tempList.Add(tobeSplit);

            return tempList.ToArray();
        }

        /// <summary>
        /// Same algorithm as SplitStrings, with a 58-character window sized for the half-page
        /// columns of the installation page.
        /// </summary>
        static string[] SplitStrings2(string tobeSplit)
        {
            if (string.IsNullOrEmpty(tobeSplit)) tobeSplit = "";

            List<string> tempList = new List<string>();

            while (tobeSplit.Length > 58)
            {
                int idx;

                if (tobeSplit.Substring(0, 58).Contains(Environment.NewLine))
                {
                    idx = tobeSplit.IndexOf(Environment.NewLine);
                    tempList.Add(tobeSplit.Substring(0, idx) + Environment.NewLine);
                    tobeSplit = tobeSplit.Substring(idx + Environment.NewLine.Length);
                }
                else if (tobeSplit.Substring(0, 58).Contains(" "))
                {
                    string oneSplit = tobeSplit.Substring(0, 58);
                    idx = oneSplit.LastIndexOf(" ");
                    tempList.Add(tobeSplit.Substring(0, idx + 1) + Environment.NewLine);
                    tobeSplit = tobeSplit.Substring(idx + 1);
                }
                else
                {
                    idx = 57;
                    tempList.Add(tobeSplit.Substring(0, idx + 1) + Environment.NewLine);
                    tobeSplit = tobeSplit.Substring(idx + 1);
                }
            }

            tempList.Add(tobeSplit);

            return tempList.ToArray();

        }

        /// <summary>
        /// Validates the selection, then previews. The preview dialog calls PrintPage for every
        /// page while rendering.
        /// </summary>
        private void btnPreview_Click(object sender, EventArgs e) //previw button
        {
            // Reads the checkboxes so the empty-selection check below sees current values.
            SetIsChecked();

            if (!isSpecsChecked && !isInstallChecked && !isGuideChecked)
            {
                MessageBox.Show("Please select at minimum one page to print.");
                return;
            }

            // Reads the checkboxes again to reset the flags and counters just before the document
            // is rendered.
            SetIsChecked();

            // isChecked false means the first PrintPage call uses the flags just set instead of
            // resetting them again.
            isChecked = false;
            PrintPreviewDialog1.Document = printDocument1;   //Set the document to be printed.

            // Rendering happens inside ShowDialog. If the user then prints from the preview,
            // isChecked is already true, so that pass starts by re-reading the checkboxes.
            PrintPreviewDialog1.ShowDialog();    //Show the preview window that just got initialized. 
        }

        /// <summary>
        /// Creates a fresh preview dialog sized for a full page and sets anti-aliased rendering.
        /// </summary>
        private void InitializePrintPreviewDialog()
        {
            PrintPreviewDialog1 = new PrintPreviewDialog();
            PrintPreviewDialog1.ClientSize = new System.Drawing.Size(1000, 750);
            PrintPreviewDialog1.Location = new System.Drawing.Point(29, 29);
            PrintPreviewDialog1.Name = "BinGuidePrintPreview";
            PrintPreviewDialog1.MinimumSize = new System.Drawing.Size(375, 250);
            PrintPreviewDialog1.UseAntiAlias = true;
        }

        /// <summary>
        /// Validates the selection, then shows the printer dialog and prints only if the user
        /// confirms.
        /// </summary>
        private void btnSetup_Click(object sender, EventArgs e)
        {
            SetIsChecked();

            if (!isSpecsChecked && !isInstallChecked && !isGuideChecked)
            {
                MessageBox.Show("Please select at minimum one page to print.");
                return;
            }

            // The user can pick a page range, but PrintPage decides pages only from the flags.
            printDialog1.AllowSomePages = true;
            printDialog1.ShowHelp = true;

            printDialog1.Document = printDocument1;

            DialogResult result = printDialog1.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Print runs the same PrintPage sequence as the preview, using the flags set by
                // SetIsChecked above.
                printDocument1.Print();
            }
        }

        #endregion

        #region Supporting Routines

        /// <summary>
        /// Copies the checkboxes into the page flags and counts them for the footer total. Example:
        /// specs and guide ticked gives totalPages 2, so the pages show "Page 1 of 2" and "Page 2
        /// of 2".
        /// </summary>
        private void SetIsChecked()
        {
            totalPages = 0;
            isSpecsChecked = cbxSpecs.Checked;
            isInstallChecked = cbxInstall.Checked;
            isGuideChecked = cbxGuide.Checked;

            if (isSpecsChecked)
            {
                totalPages++;
            }
            if (isInstallChecked)
            {
                totalPages++;
            }
            if (isGuideChecked)
            {
                totalPages++;
            }

            // The counters restart so currentPage begins at 1 on the job's first page.
            pageCounter = 0;
            currentPage = 0;
        }

        /// <summary>
        /// This routine builds the Installation Instructions page.
        /// </summary>
        /// <returns></returns>

        private string BuildInstallInstructions()
        {
            // Builds the text for the "This Installation" section. It gives a model sentence, then
            // one paragraph per vibrator with the panel to use and heights. Heights are 1/3, 1/4
            // and 1/2 of the bin height, each given both vertically and along the slope.
            // NumberOfVibrators must be "1", "2" or "3"; any other value returns an empty string.
            string strFirstVib;
            string strSecondVib;
            string strThirdVib;
            string strReturnMe = "";
            string vibs;
            double theSlope;
            int vibSpot = 0;
            string dischargeShape = "";

            // With no suitable model there is nothing to place, so only this sentence is returned.
            if (input.CurrentRecommendation == Models.NoModelSuitable)
            {
                return "No model recommended.";
            }

            // The displayed model name is the enum name with its first five characters removed.
            string modelName = input.CurrentRecommendation.ToString().Substring(5);

            // The count is a string, so "1" gives "Vibrator" and anything else gives "Vibrators".
            if (input.NumberOfVibrators == "1")
            {
                vibs = "";
            }
            else
            {
                vibs = "s";
            }

            // A geometry not listed leaves the shape empty in the sentence below.
            switch (input.Geometry)
            {
                case "Rectangular":
                    dischargeShape = "rectangular centered";
                    break;
                case "Offset":
                    dischargeShape = "rectangular offset";
                    break;
                case "Conical":
                    dischargeShape = "circular centered";
                    break;
            }

            // The count is inserted as text exactly as stored, e.g. "... using 2 ... Model X
            // Vibrators."
            string strIntroduction = string.Format("For this bin with a {0} discharge, we recommend using {1} Teldetec Model {2} Vibrator{3}.", dischargeShape, input.NumberOfVibrators, modelName, vibs);

            //One Vibrator

            switch (input.NumberOfVibrators)
            {
                // One vibrator at 1/3 height. On a non-conical bin, equal slopes pick the panel
                // with the larger size measure, and unequal slopes pick the panel with the lower
                // slope.
                case "1":
                    strFirstVib = "The center of the vibrator should be located at approximately 1/3 of the height ";

                    if (input.Geometry != "Conical")
                    {
                        if (input.WidthWiseSlope == input.LengthWiseSlope)
                        {
                            theSlope = input.WidthWiseSlope;
                            // The size measure is inlet plus outlet dimension for each direction.
                            // For example, width 48+12=60 against length 36+12=48 picks the front
                            // panel.
                            if ((input.WidthInInches + input.DischargeWidthInInches) > (input.LengthInInches + input.DischargeLengthInInches))
                            {
                                strFirstVib = strFirstVib + "of the FRONT panel, since all panels have the same slope and the front panel is larger than the side panels.  ";
                            }
                            else if ((input.WidthInInches + input.DischargeWidthInInches) < (input.LengthInInches + input.DischargeLengthInInches))
                            {
                                strFirstVib = strFirstVib + "of a SIDE panel since all panels have the same slope and the side panels are larger than the front.  ";
                                theSlope = input.LengthWiseSlope;
                                vibSpot = 2;
                            }
                            else
                            {
                                strFirstVib = strFirstVib + "of ANY panel since all panels have the same slope and are similar in size.  ";
                            }
                        }
                        else
                        {
                            // With unequal slopes the panel size is not considered; the lower
                            // slope decides.
                            if (input.WidthWiseSlope < input.LengthWiseSlope)
                            {
                                strFirstVib = strFirstVib + "of the FRONT panel, which has a slope lower than the slope of the side panels.  ";
                                theSlope = input.WidthWiseSlope;
                            }
                            else
                            {
                                strFirstVib = strFirstVib + "of a SIDE panel, since the side panels have a lower slope than the front panel.  ";
                                theSlope = input.LengthWiseSlope;
                            }
                        }

                        // The vertical distance is height/3. The sloped distance divides that by
                        // the sine of the panel slope. Example: height 36 and slope 60 degrees
                        // give "12" and "13.86"; the "#####.##" format drops trailing zero
                        // decimals.
                        strFirstVib = strFirstVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the panel, measured vertically, or {2}{1} from the lower edge of the panel, measured along the panel surface.  The vibrator should be centered from side to side on the panel.",
                            (input.CurrentHeight / 3).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 3)).ToString("#####.##"));
                    }
                    else
                    {
                        // A cone has a single slope, taken from WidthWiseSlope.
                        theSlope = input.WidthWiseSlope;
                        strFirstVib = strFirstVib + "of the conical discharge.  ";
                        strFirstVib = strFirstVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the cone, measured vertically, or {2}{1} from the lower edge of the cone, measured along the conical surface.",
                            (input.CurrentHeight / 3).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 3)).ToString("#####.##"));
                    }

                    strReturnMe = strIntroduction + Environment.NewLine + Environment.NewLine + strFirstVib;
                    break;
                // Two vibrators. The first uses the single-vibrator rules; vibSpot records the
                // chosen panel (1 front, 2 side, 0 any) for placing the second.
                case "2":
                    strFirstVib = "Vibrator 1" + Environment.NewLine + "The center of the first vibrator should be located at approximately 1/3 of the height ";
                    strSecondVib = "Vibrator 2" + Environment.NewLine + "The center of the second vibrator should be located at approximately 1/4 of the height ";
                    if (input.Geometry != "Conical")
                    {
                        if (input.WidthWiseSlope == input.LengthWiseSlope)
                        {
                            theSlope = input.WidthWiseSlope;
                            if ((input.WidthInInches + input.DischargeWidthInInches) > (input.LengthInInches + input.DischargeLengthInInches))
                            {
                                strFirstVib = strFirstVib + "of the FRONT panel, since all panels have the same slope and the front panel is larger than the side panels.  ";
                                vibSpot = 1;
                            }
                            else if ((input.WidthInInches + input.DischargeWidthInInches) < (input.LengthInInches + input.DischargeLengthInInches))
                            {
                                strFirstVib = strFirstVib + "of a SIDE panel since all panels have the same slope and the side panels are larger than the front.  ";
                                theSlope = input.LengthWiseSlope;
                                vibSpot = 2;
                            }
                            else
                            {
                                strFirstVib = strFirstVib + "of ANY panel since all panels have the same slope and are similar in size.  ";
                                vibSpot = 0;
                            }
                        }
                        else
                        {
                            if (input.WidthWiseSlope < input.LengthWiseSlope)
                            {
                                strFirstVib = strFirstVib + "of the FRONT panel, which has a slope lower than the slope of the side panels.  ";
                                theSlope = input.WidthWiseSlope;
                            }
                            else
                            {
                                strFirstVib = strFirstVib + "of a SIDE panel, since the side panels have a lower slope than the front panel.  ";
                                theSlope = input.LengthWiseSlope;
                            }
                        }

                        strFirstVib = strFirstVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the panel, measured vertically, or {2}{1} from the lower edge of the panel, measured along the panel surface.  The vibrator should be centered from side to side on the panel.",
                            (input.CurrentHeight / 3).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 3)).ToString("#####.##"));

                        // With equal slopes the second vibrator goes on the panel type the first
                        // did not use. With unequal slopes it goes on the steeper pair, and
                        // theSlope switches to that slope for the distance.
                        if (input.WidthWiseSlope == input.LengthWiseSlope)
                        {
                            theSlope = input.WidthWiseSlope;

                            switch (vibSpot)
                            {
                                case 1:
                                    strSecondVib = strSecondVib + "of either SIDE panel.  ";
                                    break;
                                case 2:
                                    strSecondVib = strSecondVib + "of the FRONT panel.  ";
                                    break;
                                default:
                                    strSecondVib = strSecondVib + "of a SLOPED PANEL ADJUACENT to the panel where the first vibrator is located.  ";
                                    break;
                            }
                        }
                        else
                        {
                            if (input.WidthWiseSlope < input.LengthWiseSlope)
                            {
                                theSlope = input.LengthWiseSlope;
                                strSecondVib = strSecondVib + "of either SIDE panel.  ";
                            } else
                            {
                                theSlope = input.WidthWiseSlope;
                                strSecondVib = strSecondVib + "of the FRONT panel.  ";
                            }

                        }

                        // Second vibrator at 1/4 height, using the slope chosen just above.
                        strSecondVib = strSecondVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the panel, measured vertically, or {2}{1} from the lower edge of the panel, measured along the panel surface.  The vibrator should be centered from side to side on the panel.",
                            (input.CurrentHeight / 4).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 4)).ToString("#####.##"));

                    }
                    else
                    {
                        // On a cone both vibrators use WidthWiseSlope, at 1/3 and 1/4 height, with
                        // the second opposite the first.
                        theSlope = input.WidthWiseSlope;
                        strFirstVib = strFirstVib + "of the conical discharge.  ";
                        strFirstVib = strFirstVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the cone, measured vertically, or {2}{1} from the lower edge of the cone, measured along the conical surface.",
                            (input.CurrentHeight / 3).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 3)).ToString("#####.##"));

                        strSecondVib = strSecondVib + "of the conical discharge.  ";
                        strSecondVib = strSecondVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the cone, measured vertically, or {2}{1} from the lower edge of the cone, measured along the conical surface.  The vibrator sould be located approximately 180 degrees around the from (ie: directly opposite) Vibrator 1",
                            (input.CurrentHeight / 4).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 4)).ToString("#####.##"));
                    }
                    strReturnMe = strIntroduction + Environment.NewLine + Environment.NewLine + strFirstVib + Environment.NewLine + Environment.NewLine + strSecondVib;
                    break;
                // Three vibrators: the first two follow the two-vibrator rules, and the third goes
                // at 1/2 height.
                case "3":
                    strFirstVib = "Vibrator 1" + Environment.NewLine + "The center of the first vibrator should be located at approximately 1/3 of the height ";
                    strSecondVib = "Vibrator 2" + Environment.NewLine + "The center of the second vibrator should be located at approximately 1/4 of the height ";
                    strThirdVib = "Vibrator 3" + Environment.NewLine + "The center of the third vibrator should be located at approximately 1/2 of the height ";
                    if (input.Geometry != "Conical")
                    {
                        if (input.WidthWiseSlope == input.LengthWiseSlope)
                        {
                            theSlope = input.WidthWiseSlope;
                            if ((input.WidthInInches + input.DischargeWidthInInches) > (input.LengthInInches + input.DischargeLengthInInches))
                            {
                                strFirstVib = strFirstVib + "of the FRONT panel, since all panels have the same slope and the front panel is larger than the side panels.  ";
                                vibSpot = 1;
                            }
                            else if ((input.WidthInInches + input.DischargeWidthInInches) < (input.LengthInInches + input.DischargeLengthInInches))
                            {
                                strFirstVib = strFirstVib + "of a SIDE panel since all panels have the same slope and the side panels are larger than the front.  ";
                                theSlope = input.LengthWiseSlope;
                                vibSpot = 2;
                            }
                            else
                            {
                                strFirstVib = strFirstVib + "of ANY panel since all panels have the same slope and are similar in size.  ";
                                vibSpot = 0;
                            }
                        }
                        else {
                            if (input.WidthWiseSlope < input.LengthWiseSlope)
                            {
                                strFirstVib = strFirstVib + "of the FRONT panel, which has a slope lower than the slope of the side panels.  ";
                                theSlope = input.WidthWiseSlope;
                            }
                            else
                            {
                                strFirstVib = strFirstVib + "of a SIDE panel, since the side panels have a lower slope than the front panel.  ";
                                theSlope = input.LengthWiseSlope;
                            }
                        }

                        strFirstVib = strFirstVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the panel, measured vertically, or {2}{1} from the lower edge of the panel, measured along the panel surface.  The vibrator should be centered from side to side on the panel.",
                            (input.CurrentHeight / 3).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 3)).ToString("#####.##"));

                        if (input.WidthWiseSlope == input.LengthWiseSlope)
                        {
                            theSlope = input.WidthWiseSlope;

                            switch (vibSpot)
                            {
                                case 1:
                                    strSecondVib = strSecondVib + "of either SIDE panel.  ";
                                    break;
                                case 2:
                                    strSecondVib = strSecondVib + "of the FRONT panel.  ";
                                    break;
                                default:
                                    strSecondVib = strSecondVib + "of a SLOPED PANEL ADJUACENT to the panel where the first vibrator is located.  ";
                                    break;
                            }
                        }
                        else
                        {
                            if (input.WidthWiseSlope < input.LengthWiseSlope)
                            {
                                theSlope = input.LengthWiseSlope;
                                strSecondVib = strSecondVib + "of either SIDE panel.  ";
                            }
                            else
                            {
                                theSlope = input.WidthWiseSlope;
                                strSecondVib = strSecondVib + "of the FRONT panel.  ";
                            }

                        }

                        strSecondVib = strSecondVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the panel, measured vertically, or {2}{1} from the lower edge of the panel, measured along the panel surface.  The vibrator should be centered from side to side on the panel.",
                            (input.CurrentHeight / 4).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 4)).ToString("#####.##"));

                        // The third vibrator goes on the remaining panel: opposite the front when
                        // the first was on the front, otherwise the other side. Its slope is taken
                        // the same way as for the second.
                        if (input.WidthWiseSlope == input.LengthWiseSlope)
                        {
                            theSlope = input.WidthWiseSlope;

                            switch (vibSpot)
                            {
                                case 1:
                                    strThirdVib = strThirdVib + "of the panel OPPOSITE THE FRONT panel.  ";
                                    break;
                                case 2:
                                    strThirdVib = strThirdVib + "of the OTHER SIDE panel.  ";
                                    break;
                                default:
                                    strThirdVib = strThirdVib + "of EITHER OF THE REMAINING PANELS.  ";
                                    break;
                            }
                        }
                        else
                        {
                            if (input.WidthWiseSlope < input.LengthWiseSlope)
                            {
                                theSlope = input.LengthWiseSlope;
                                strThirdVib = strThirdVib + "of the panel OPPOSITE THE FRONT panel.  ";
                            }
                            else
                            {
                                theSlope = input.WidthWiseSlope;
                                strThirdVib = strThirdVib + "of the OTHER SIDE panel.  ";
                            }

                        }

                        // Example: height 36 and slope 60 degrees give "18" vertically and about
                        // "20.78" along the panel.
                        strThirdVib = strThirdVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the panel, measured vertically, or {2}{1} from the lower edge of the panel, measured along the panel surface.  The vibrator should be centered from side to side on the panel.",
                            (input.CurrentHeight / 2).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 2)).ToString("#####.##"));

                    }
                    else
                    {
                        theSlope = input.WidthWiseSlope;
                        strFirstVib = strFirstVib + "of the conical discharge.  ";
                        strFirstVib = strFirstVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the cone, measured vertically, or {2}{1} from the lower edge of the cone, measured along the conical surface.",
                            (input.CurrentHeight / 3).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 3)).ToString("#####.##"));

                        strSecondVib = strSecondVib + "of the conical discharge.  ";
                        // On a cone the three vibrators are spread a third of the way around the
                        // circumference from each other.
                        strSecondVib = strSecondVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the cone, measured vertically, or {2}{1} from the lower edge of the cone, measured along the conical surface.  The vibrator sould be located approximately 120 degrees (ie: one-third of the way) around the bin from vibrator 1",
                            (input.CurrentHeight / 4).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 4)).ToString("#####.##"));

                        strThirdVib = strThirdVib + "of the conical discharge.  ";
                        strThirdVib = strThirdVib + string.Format("For your installation, this position is approximately {0}{1} from the lower edge of the cone, measured vertically, or {2}{1} from the lower edge of the cone, measured along the conical surface.  The vibrator sould be located approximately 240 degrees (ie: two-thirds of the way) around the bin from vibrator 1",
                            (input.CurrentHeight / 2).ToString("#####.##"), input.CurrentHeightUnit, DistanceAlongSlope(theSlope, Convert.ToDouble(input.CurrentHeight / 2)).ToString("#####.##"));
                    }

                    strReturnMe = strIntroduction + Environment.NewLine + Environment.NewLine + strFirstVib + Environment.NewLine + Environment.NewLine + strSecondVib + 
                        Environment.NewLine + Environment.NewLine + strThirdVib;
                    break;
                // Any other count leaves strReturnMe empty, so the section under the heading is
                // blank.
                default:
                    break;
            }

            return strReturnMe;
        }

        /// <summary>
        /// Converts a vertical rise into the distance measured along a surface tilted angleDeg from
        /// horizontal. A zero angle or distance returns 0 rather than dividing by sin(0).
        /// </summary>
        private double DistanceAlongSlope(double angleDeg, double vertDistance)
        {
            if (angleDeg == 0 || vertDistance == 0)
            {
                return 0;
            }
            else
            {
                // Degrees are converted to radians with a five-digit value of pi. Example: 12 /
                // sin(30°) = 12 / 0.5 = 24.
                return vertDistance / Math.Sin(angleDeg * (3.14159 / 180));
            }
        }

        /// <summary>
        /// this button closes the page selection form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closes the dialog and releases its resources; the form cannot be shown again
            // afterwards.
            Close();
            Dispose();
        }

        /// <summary>
        /// Renders the bin in memory from the dimensions in inches, so the result does not depend
        /// on the display units. For any geometry other than the three handled, the argument is
        /// returned unchanged.
        /// </summary>
        private Image SketchImage(Image scratchPad)
        {

            if (input.Geometry == "Rectangular")
            {
                // Argument order is inlet width, outlet width, height, inlet length, outlet
                // length, then the geometry name, which sets the centered or offset form.
                mainCube = new Cube(Convert.ToDouble(input.WidthInInches), Convert.ToDouble(input.DischargeWidthInInches),
                   Convert.ToDouble(input.HeightInInches), Convert.ToDouble(input.LengthInInches), Convert.ToDouble(input.DischargeLengthInInches), "Rectangular");
                drawOrigin = new Point(150, 150);

                // Fixed rotations give every rectangular or offset report the same oblique view.
                mainCube.RotateX = 20;
                mainCube.RotateY = -138;
                mainCube.RotateZ = -15;

                scratchPad = mainCube.DrawCube(drawOrigin);
            }
            else if (input.Geometry == "Offset")
            {
                mainCube = new Cube(Convert.ToDouble(input.WidthInInches), Convert.ToDouble(input.DischargeWidthInInches),
                   Convert.ToDouble(input.HeightInInches), Convert.ToDouble(input.LengthInInches), Convert.ToDouble(input.DischargeLengthInInches), "Offset");
                drawOrigin = new Point(150, 150);

                mainCube.RotateX = 20;
                mainCube.RotateY = -138;
                mainCube.RotateZ = -15;

                scratchPad = mainCube.DrawCube(drawOrigin);
            }
            else if (input.Geometry == "Conical")
            {
                // The conical object is built and then asked to draw with the same three
                // dimensions again.
                mainConical = new Conical(Convert.ToDouble(input.WidthInInches), Convert.ToDouble(input.DischargeWidthInInches),
                  Convert.ToDouble(input.HeightInInches));

                scratchPad = mainConical.ConicalBMI(Convert.ToDouble(input.WidthInInches), Convert.ToDouble(input.DischargeWidthInInches),
                    Convert.ToDouble(input.HeightInInches));

            }

            // The caller draws this image onto the page and disposes it afterwards.
            return scratchPad;
        }

        #endregion
    }
}
