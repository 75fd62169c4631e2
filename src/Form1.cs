/*
 * Collects a bin's tapered-section shape, five dimensions and panel thickness (each with a unit),
 * a bulk density with its unit, and a material name. On the print button it copies them into the
 * static Feeder and opens the Printing dialog modally. The dialog reads that same shared object,
 * so the copy has to finish before the dialog is built. The object outlives the dialog and keeps
 * the last values after it closes.
 */
using System;
using System.Windows.Forms;

namespace DaltaLix
{
    public class Form1 : Form
    {
        #region Designer Fields

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblGeometry;
        private System.Windows.Forms.ComboBox cboGeometry;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.NumericUpDown nudWidth;
        private System.Windows.Forms.ComboBox cboWidthUnit;
        private System.Windows.Forms.Label lblLength;
        private System.Windows.Forms.NumericUpDown nudLength;
        private System.Windows.Forms.ComboBox cboLengthUnit;
        private System.Windows.Forms.Label lblDischargeWidth;
        private System.Windows.Forms.NumericUpDown nudDischargeWidth;
        private System.Windows.Forms.ComboBox cboDischargeWidthUnit;
        private System.Windows.Forms.Label lblDischargeLength;
        private System.Windows.Forms.NumericUpDown nudDischargeLength;
        private System.Windows.Forms.ComboBox cboDischargeLengthUnit;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown nudHeight;
        private System.Windows.Forms.ComboBox cboHeightUnit;
        private System.Windows.Forms.Label lblPanelThickness;
        private System.Windows.Forms.NumericUpDown nudPanelThickness;
        private System.Windows.Forms.ComboBox cboPanelUnit;
        private System.Windows.Forms.Label lblDensity;
        private System.Windows.Forms.NumericUpDown nudDensity;
        private System.Windows.Forms.ComboBox cboDensityUnit;
        private System.Windows.Forms.Label lblMaterialType;
        private System.Windows.Forms.TextBox txtMaterialType;
        private System.Windows.Forms.Button btnPrint;

        #endregion

        #region Fields and Properties

        /// <summary>
        /// Because this is static, every Form1 and the report share one instance, and each print
        /// click overwrites the fields copied below.
        /// </summary>
        public static Feeder input = new Feeder();   //The one set of bin data that the report reads.

        #endregion

        #region Constructors

        /// <summary>
        /// The unit lists are filled here rather than in InitializeComponent, so this must come
        /// after that call. Index 0 makes inches and pounds per cubic foot the defaults and picks
        /// the first shape.
        /// </summary>
        public Form1()
        {
            InitializeComponent();

            cboGeometry.SelectedIndex = 0;
            foreach (ComboBox cbo in new ComboBox[] { cboWidthUnit, cboLengthUnit, cboDischargeWidthUnit, cboDischargeLengthUnit, cboHeightUnit, cboPanelUnit })
            {
                // Each length box gets its own copy of the same five units. Every combo is a
                // DropDownList with an index set, so its Text is always one of these strings.
                cbo.Items.AddRange(new object[] { "in", "ft", "mm", "cm", "m" });
                cbo.SelectedIndex = 0;
            }
            cboDensityUnit.Items.AddRange(new object[] { "lb/cu ft", "kg/cu m" });
            cboDensityUnit.SelectedIndex = 0;
        }

        #endregion

        #region Designer Routines

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblGeometry = new System.Windows.Forms.Label();
            this.cboGeometry = new System.Windows.Forms.ComboBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.nudWidth = new System.Windows.Forms.NumericUpDown();
            this.cboWidthUnit = new System.Windows.Forms.ComboBox();
            this.lblLength = new System.Windows.Forms.Label();
            this.nudLength = new System.Windows.Forms.NumericUpDown();
            this.cboLengthUnit = new System.Windows.Forms.ComboBox();
            this.lblDischargeWidth = new System.Windows.Forms.Label();
            this.nudDischargeWidth = new System.Windows.Forms.NumericUpDown();
            this.cboDischargeWidthUnit = new System.Windows.Forms.ComboBox();
            this.lblDischargeLength = new System.Windows.Forms.Label();
            this.nudDischargeLength = new System.Windows.Forms.NumericUpDown();
            this.cboDischargeLengthUnit = new System.Windows.Forms.ComboBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.nudHeight = new System.Windows.Forms.NumericUpDown();
            this.cboHeightUnit = new System.Windows.Forms.ComboBox();
            this.lblPanelThickness = new System.Windows.Forms.Label();
            this.nudPanelThickness = new System.Windows.Forms.NumericUpDown();
            this.cboPanelUnit = new System.Windows.Forms.ComboBox();
            this.lblDensity = new System.Windows.Forms.Label();
            this.nudDensity = new System.Windows.Forms.NumericUpDown();
            this.cboDensityUnit = new System.Windows.Forms.ComboBox();
            this.lblMaterialType = new System.Windows.Forms.Label();
            this.txtMaterialType = new System.Windows.Forms.TextBox();
            this.btnPrint = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblGeometry
            // 
            this.lblGeometry.AutoSize = true;
            this.lblGeometry.Location = new System.Drawing.Point(20, 23);
            this.lblGeometry.Name = "lblGeometry";
            this.lblGeometry.Size = new System.Drawing.Size(160, 13);
            this.lblGeometry.TabIndex = 0;
            this.lblGeometry.Text = "Bin Geometry (Tapered Section)";
            // 
            // cboGeometry
            // 
            this.cboGeometry.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboGeometry.Items.AddRange(new object[] {
            "Rectangular",
            "Offset",
            "Conical"});
            this.cboGeometry.Location = new System.Drawing.Point(190, 20);
            this.cboGeometry.Name = "cboGeometry";
            this.cboGeometry.Size = new System.Drawing.Size(180, 21);
            this.cboGeometry.TabIndex = 1;
            // 
            // lblWidth
            // 
            this.lblWidth.AutoSize = true;
            this.lblWidth.Location = new System.Drawing.Point(20, 53);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(160, 13);
            this.lblWidth.TabIndex = 2;
            this.lblWidth.Text = "Inlet Width (x)";
            // 
            // nudWidth
            // 
            this.nudWidth.DecimalPlaces = 2;
            this.nudWidth.Location = new System.Drawing.Point(190, 50);
            this.nudWidth.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudWidth.Name = "nudWidth";
            this.nudWidth.Size = new System.Drawing.Size(100, 20);
            this.nudWidth.TabIndex = 3;
            // 
            // cboWidthUnit
            // 
            this.cboWidthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboWidthUnit.Location = new System.Drawing.Point(300, 50);
            this.cboWidthUnit.Name = "cboWidthUnit";
            this.cboWidthUnit.Size = new System.Drawing.Size(70, 21);
            this.cboWidthUnit.TabIndex = 4;
            // 
            // lblLength
            // 
            this.lblLength.AutoSize = true;
            this.lblLength.Location = new System.Drawing.Point(20, 83);
            this.lblLength.Name = "lblLength";
            this.lblLength.Size = new System.Drawing.Size(160, 13);
            this.lblLength.TabIndex = 5;
            this.lblLength.Text = "Inlet Length (y)";
            // 
            // nudLength
            // 
            this.nudLength.DecimalPlaces = 2;
            this.nudLength.Location = new System.Drawing.Point(190, 80);
            this.nudLength.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudLength.Name = "nudLength";
            this.nudLength.Size = new System.Drawing.Size(100, 20);
            this.nudLength.TabIndex = 6;
            // 
            // cboLengthUnit
            // 
            this.cboLengthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLengthUnit.Location = new System.Drawing.Point(300, 80);
            this.cboLengthUnit.Name = "cboLengthUnit";
            this.cboLengthUnit.Size = new System.Drawing.Size(70, 21);
            this.cboLengthUnit.TabIndex = 7;
            // 
            // lblDischargeWidth
            // 
            this.lblDischargeWidth.AutoSize = true;
            this.lblDischargeWidth.Location = new System.Drawing.Point(20, 113);
            this.lblDischargeWidth.Name = "lblDischargeWidth";
            this.lblDischargeWidth.Size = new System.Drawing.Size(160, 13);
            this.lblDischargeWidth.TabIndex = 8;
            this.lblDischargeWidth.Text = "Outlet Width (x)";
            // 
            // nudDischargeWidth
            // 
            this.nudDischargeWidth.DecimalPlaces = 2;
            this.nudDischargeWidth.Location = new System.Drawing.Point(190, 110);
            this.nudDischargeWidth.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudDischargeWidth.Name = "nudDischargeWidth";
            this.nudDischargeWidth.Size = new System.Drawing.Size(100, 20);
            this.nudDischargeWidth.TabIndex = 9;
            // 
            // cboDischargeWidthUnit
            // 
            this.cboDischargeWidthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDischargeWidthUnit.Location = new System.Drawing.Point(300, 110);
            this.cboDischargeWidthUnit.Name = "cboDischargeWidthUnit";
            this.cboDischargeWidthUnit.Size = new System.Drawing.Size(70, 21);
            this.cboDischargeWidthUnit.TabIndex = 10;
            // 
            // lblDischargeLength
            // 
            this.lblDischargeLength.AutoSize = true;
            this.lblDischargeLength.Location = new System.Drawing.Point(20, 143);
            this.lblDischargeLength.Name = "lblDischargeLength";
            this.lblDischargeLength.Size = new System.Drawing.Size(160, 13);
            this.lblDischargeLength.TabIndex = 11;
            this.lblDischargeLength.Text = "Outlet Length (y)";
            // 
            // nudDischargeLength
            // 
            this.nudDischargeLength.DecimalPlaces = 2;
            this.nudDischargeLength.Location = new System.Drawing.Point(190, 140);
            this.nudDischargeLength.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudDischargeLength.Name = "nudDischargeLength";
            this.nudDischargeLength.Size = new System.Drawing.Size(100, 20);
            this.nudDischargeLength.TabIndex = 12;
            // 
            // cboDischargeLengthUnit
            // 
            this.cboDischargeLengthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDischargeLengthUnit.Location = new System.Drawing.Point(300, 140);
            this.cboDischargeLengthUnit.Name = "cboDischargeLengthUnit";
            this.cboDischargeLengthUnit.Size = new System.Drawing.Size(70, 21);
            this.cboDischargeLengthUnit.TabIndex = 13;
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(20, 173);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(160, 13);
            this.lblHeight.TabIndex = 14;
            this.lblHeight.Text = "Height (z)";
            // 
            // nudHeight
            // 
            this.nudHeight.DecimalPlaces = 2;
            this.nudHeight.Location = new System.Drawing.Point(190, 170);
            this.nudHeight.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudHeight.Name = "nudHeight";
            this.nudHeight.Size = new System.Drawing.Size(100, 20);
            this.nudHeight.TabIndex = 15;
            // 
            // cboHeightUnit
            // 
            this.cboHeightUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHeightUnit.Location = new System.Drawing.Point(300, 170);
            this.cboHeightUnit.Name = "cboHeightUnit";
            this.cboHeightUnit.Size = new System.Drawing.Size(70, 21);
            this.cboHeightUnit.TabIndex = 16;
            // 
            // lblPanelThickness
            // 
            this.lblPanelThickness.AutoSize = true;
            this.lblPanelThickness.Location = new System.Drawing.Point(20, 203);
            this.lblPanelThickness.Name = "lblPanelThickness";
            this.lblPanelThickness.Size = new System.Drawing.Size(160, 13);
            this.lblPanelThickness.TabIndex = 17;
            this.lblPanelThickness.Text = "Panel Thickness";
            // 
            // nudPanelThickness
            // 
            this.nudPanelThickness.DecimalPlaces = 2;
            this.nudPanelThickness.Location = new System.Drawing.Point(190, 200);
            this.nudPanelThickness.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudPanelThickness.Name = "nudPanelThickness";
            this.nudPanelThickness.Size = new System.Drawing.Size(100, 20);
            this.nudPanelThickness.TabIndex = 18;
            // 
            // cboPanelUnit
            // 
            this.cboPanelUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPanelUnit.Location = new System.Drawing.Point(300, 200);
            this.cboPanelUnit.Name = "cboPanelUnit";
            this.cboPanelUnit.Size = new System.Drawing.Size(70, 21);
            this.cboPanelUnit.TabIndex = 19;
            // 
            // lblDensity
            // 
            this.lblDensity.AutoSize = true;
            this.lblDensity.Location = new System.Drawing.Point(20, 233);
            this.lblDensity.Name = "lblDensity";
            this.lblDensity.Size = new System.Drawing.Size(160, 13);
            this.lblDensity.TabIndex = 20;
            this.lblDensity.Text = "Density";
            // 
            // nudDensity
            // 
            this.nudDensity.DecimalPlaces = 2;
            this.nudDensity.Location = new System.Drawing.Point(190, 230);
            this.nudDensity.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudDensity.Name = "nudDensity";
            this.nudDensity.Size = new System.Drawing.Size(100, 20);
            this.nudDensity.TabIndex = 21;
            // 
            // cboDensityUnit
            // 
            this.cboDensityUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDensityUnit.Location = new System.Drawing.Point(300, 230);
            this.cboDensityUnit.Name = "cboDensityUnit";
            this.cboDensityUnit.Size = new System.Drawing.Size(70, 21);
            this.cboDensityUnit.TabIndex = 22;
            // 
            // lblMaterialType
            // 
            this.lblMaterialType.AutoSize = true;
            this.lblMaterialType.Location = new System.Drawing.Point(20, 263);
            this.lblMaterialType.Name = "lblMaterialType";
            this.lblMaterialType.Size = new System.Drawing.Size(160, 13);
            this.lblMaterialType.TabIndex = 23;
            this.lblMaterialType.Text = "Material Type";
            // 
            // txtMaterialType
            // 
            this.txtMaterialType.Location = new System.Drawing.Point(190, 260);
            this.txtMaterialType.Name = "txtMaterialType";
            this.txtMaterialType.Size = new System.Drawing.Size(180, 20);
            this.txtMaterialType.TabIndex = 24;
            // 
            // btnPrint
            // 
            this.btnPrint.Location = new System.Drawing.Point(250, 300);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(120, 23);
            this.btnPrint.TabIndex = 25;
            this.btnPrint.Text = "Print Report...";
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 345);
            this.Controls.Add(this.btnPrint);
            this.Controls.Add(this.txtMaterialType);
            this.Controls.Add(this.lblMaterialType);
            this.Controls.Add(this.cboDensityUnit);
            this.Controls.Add(this.nudDensity);
            this.Controls.Add(this.lblDensity);
            this.Controls.Add(this.cboPanelUnit);
            this.Controls.Add(this.nudPanelThickness);
            this.Controls.Add(this.lblPanelThickness);
            this.Controls.Add(this.cboHeightUnit);
            this.Controls.Add(this.nudHeight);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.cboDischargeLengthUnit);
            this.Controls.Add(this.nudDischargeLength);
            this.Controls.Add(this.lblDischargeLength);
            this.Controls.Add(this.cboDischargeWidthUnit);
            this.Controls.Add(this.nudDischargeWidth);
            this.Controls.Add(this.lblDischargeWidth);
            this.Controls.Add(this.cboLengthUnit);
            this.Controls.Add(this.nudLength);
            this.Controls.Add(this.lblLength);
            this.Controls.Add(this.cboWidthUnit);
            this.Controls.Add(this.nudWidth);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.cboGeometry);
            this.Controls.Add(this.lblGeometry);
            this.Name = "Form1";
            this.Text = "BinGuide - Teldetec Bin Vibrator Application Guide";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Button Routines

        /// <summary>
        /// Reads each control's value at click time. Entering 10 with "ft" stores CurrentWidth 10
        /// and unit "ft", and any conversion to inches is done by the Feeder. The designer limits
        /// each number to at most 100000 with two decimals.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            input.Geometry = cboGeometry.Text;
            input.CurrentWidth = nudWidth.Value;
            input.CurrentWidthUnit = cboWidthUnit.Text;
            input.CurrentLength = nudLength.Value;
            input.CurrentLengthUnit = cboLengthUnit.Text;
            input.CurrentDischargeWidth = nudDischargeWidth.Value;
            input.CurrentDischargeWidthUnit = cboDischargeWidthUnit.Text;
            input.CurrentDischargeLength = nudDischargeLength.Value;
            input.CurrentDischargeLengthUnit = cboDischargeLengthUnit.Text;
            input.CurrentHeight = nudHeight.Value;
            input.CurrentHeightUnit = cboHeightUnit.Text;
            input.CurrentPanelThickness = nudPanelThickness.Value;
            input.CurrentPanelUnit = cboPanelUnit.Text;
            input.CurrentDensity = nudDensity.Value;
            input.CurrentDensityUnit = cboDensityUnit.Text;
            input.MaterialType = txtMaterialType.Text;

            // ShowDialog blocks until the report closes, and the using block then disposes it, so
            // each click builds a fresh dialog.
            using (Printing printing = new Printing())
            {
                printing.ShowDialog();
            }
        }

        #endregion
    }
}
