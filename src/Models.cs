/*
 * Enumerates model codes with fixed integer values 1 through 12, plus one separate value of 100.
 */
using System.Windows.Forms;

namespace DaltaLix
{
    public enum Models
    {
        ModelD20N = 1,
        ModelD30N = 2,
        ModelD30P = 3,
        ModelD30S = 4,
        ModelD40P = 5,
        ModelD40S = 6,
        ModelD50P = 7,
        ModelD50S = 8,
        ModelD55P = 9,
        ModelD55S = 10,
        ModelD60U = 11,
        ModelD70U = 12,
        /// <summary>
        /// Set to 100, apart from the consecutive 1–12 model values.
        /// </summary>
        NoModelSuitable = 100
    }
}
