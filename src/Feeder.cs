/*
 * Sizes the tapered section of a bin and recommends vibrators for it. Each dimension is converted
 * to inches by InInches, then turned into a volume by a cone formula or a prismatoid formula. The
 * volume is expressed in cubic feet or cubic metres to match the density unit, then multiplied by
 * density to give a weight. Recommend converts that weight to pounds and searches the rated-force
 * table. The recommendation, count, text and file path properties each rerun Recommend, so they
 * always reflect the fields as last set.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace DaltaLix
{
    public class Feeder
    {
        #region Fields and Properties

        public string Geometry = "Rectangular";   //Rectangular, Offset or Conical

        public decimal CurrentWidth;
        public decimal CurrentLength;
        public decimal CurrentDischargeWidth;
        public decimal CurrentDischargeLength;
        public decimal CurrentHeight;
        public decimal CurrentPanelThickness;
        public decimal CurrentDensity;

        public string CurrentWidthUnit = "in";
        public string CurrentLengthUnit = "in";
        public string CurrentDischargeWidthUnit = "in";
        public string CurrentDischargeLengthUnit = "in";
        public string CurrentHeightUnit = "in";
        public string CurrentPanelUnit = "in";
        public string CurrentDensityUnit = "lb/cu ft";

        public string MaterialType = "";

        /// <summary>
        /// Recommend casts index n to model value n + 1, so the order of this table decides which
        /// model is chosen.
        /// </summary>
        private static int[] ratedForce = { 100, 200, 300, 400, 550, 700, 900, 1100, 1400, 1700, 2200, 3000 };   //lb, in the order of Models

        public decimal WidthInInches { get { return InInches(CurrentWidth, CurrentWidthUnit); } }
        public decimal LengthInInches { get { return InInches(CurrentLength, CurrentLengthUnit); } }
        public decimal DischargeWidthInInches { get { return InInches(CurrentDischargeWidth, CurrentDischargeWidthUnit); } }
        public decimal DischargeLengthInInches { get { return InInches(CurrentDischargeLength, CurrentDischargeLengthUnit); } }
        public decimal HeightInInches { get { return InInches(CurrentHeight, CurrentHeightUnit); } }

        /// <summary>
        /// Metric volume and weight apply only when the density unit is exactly "kg/cu m"; any
        /// other unit falls back to cu ft and lb.
        /// </summary>
        public string CurrentVolumeUnit { get { return CurrentDensityUnit == "kg/cu m" ? "cu m" : "cu ft"; } }
        public string CurrentWeightUnit { get { return CurrentDensityUnit == "kg/cu m" ? "kg" : "lb"; } }

        public decimal CurrentVolume
        {
            get
            {
                double W = (double)WidthInInches;
                double L = (double)LengthInInches;
                double w = (double)DischargeWidthInInches;
                double l = (double)DischargeLengthInInches;
                double h = (double)HeightInInches;
                double cubicInches;

                if (Geometry == "Conical")
                {
                    // Conical treats W and w as the top and outlet diameters and uses the frustum
                    // volume, ignoring both lengths.
                    cubicInches = Math.PI * h / 12 * (W * W + W * w + w * w);
                }
                else
                {
                    // For example, W = L = 48, w = l = 12 and h = 36 give 6 × (2304 + 144 + 3600)
                    // = 36288 cu in, which is 21 cu ft.
                    cubicInches = h / 6 * (W * L + w * l + (W + w) * (L + l));
                }

                if (CurrentVolumeUnit == "cu m")
                {
                    return (decimal)(cubicInches * 0.000016387064);   //1 cu in = 0.0254^3 cu m
                }
                return (decimal)(cubicInches / 1728);
            }
        }

        /// <summary>
        /// The volume is already in the unit that matches the density, so no conversion is needed
        /// here.
        /// </summary>
        public decimal CurrentWeight { get { return CurrentVolume * CurrentDensity; } }

        public double WidthWiseSlope   //Front panels, degrees from the horizontal.
        {
            get
            {
                // A centred outlet leaves half the width difference on each side.
                decimal run = (WidthInInches - DischargeWidthInInches) / 2;
                if (Geometry == "Offset")
                {
                    run = WidthInInches - DischargeWidthInInches;   //The outlet is flush with one end.
                }
                return Slope(run);
            }
        }

        public double LengthWiseSlope   //Side panels
        {
            get
            {
                if (Geometry == "Conical")
                {
                    // A cone has one slope all round, taken from the diameters.
                    return WidthWiseSlope;
                }
                return Slope((LengthInInches - DischargeLengthInInches) / 2);
            }
        }

        public Models CurrentRecommendation
        {
            get
            {
                int count;
                return Recommend(out count);
            }
        }

        public string NumberOfVibrators
        {
            get
            {
                int count;
                Recommend(out count);
                // The count is 0 when no model suits.
                return count.ToString();
            }
        }

        public string RecommendationText
        {
            get
            {
                int count;
                Models model = Recommend(out count);
                if (model == Models.NoModelSuitable)
                {
                    return "No Teldetec model suits this bin. Please call Teldetec Vibration Co. at 1-800-555-0100.";
                }
                // The model's enum name loses its first five characters before display.
                return string.Format("For {0} {1} of material in the tapered section, we recommend {2} Teldetec Model {3} Vibrator{4}.",
                    CurrentWeight.ToString("####0.0##"), CurrentWeightUnit, count, model.ToString().Substring(5), count == 1 ? "" : "s");
            }
        }

        /// <summary>
        /// The file name is the recommended model's enum name plus .bmp, in the Files folder under
        /// the startup path.
        /// </summary>
        public string ImageFilePath { get { return Path.Combine(Application.StartupPath, "Files", CurrentRecommendation + ".bmp"); } }
        public string SpecFilePath { get { return Path.Combine(Application.StartupPath, "Files", CurrentRecommendation + "Spec.bmp"); } }

        #endregion

        #region Supporting Routines

        private static decimal InInches(decimal value, string unit)
        {
            switch (unit)
            {
                case "ft":
                    return value * 12;
                case "mm":
                    return value / 25.4m;
                case "cm":
                    return value / 2.54m;
                case "m":
                    return value / 0.0254m;
                // Inches and any unrecognised unit pass through unchanged.
                default:
                    return value;
            }
        }

        private double Slope(decimal run)
        {
            // Rise over run, in degrees. A height of 36 in over a run of 18 in gives about 63.4
            // degrees, and a zero run gives 90.
            return Math.Atan2((double)HeightInInches, (double)run) * 180 / Math.PI;
        }

        /// <summary>
        /// The fewest vibrators that together give 1 lb of force for every 10 lb of material, and the first model that does it.
        /// </summary>
        private Models Recommend(out int count)
        {
            double pounds = (double)CurrentWeight;
            if (CurrentWeightUnit == "kg")
            {
                pounds = pounds * 2.20462;
            }

            // Tries one, two, then three vibrators and takes the first model whose combined force
            // times ten covers the weight. For 2500 lb, that is one unit of the 300 lb entry. For
            // 35000 lb, it is two units of the 2200 lb entry, since two 1700 lb units reach only
            // 34000.
            for (count = 1; count <= 3; count++)
            {
                for (int n = 0; n < ratedForce.Length; n++)
                {
                    if (count * ratedForce[n] * 10 >= pounds)
                    {
                        return (Models)(n + 1);
                    }
                }
            }

            // Beyond 3 × 3000 × 10 = 90000 lb, no combination fits.
            count = 0;
            return Models.NoModelSuitable;
        }

        #endregion
    }
}
