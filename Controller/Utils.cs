using System;
using System.Windows.Forms;

namespace Controller
{
    public class Utils
    {
        private static object Lock = new object();
        private static Random random = new Random();

        /// <summary>
        /// The natural logarithm.
        /// </summary>
        public static double Ln(double val)
        {
            return Math.Log(val);
        }

        /// <summary>
        /// A random draw from the normal distribution with the given mean and standard deviation.
        /// </summary>
        public static double RandGauss(double mean, double stdDev)
        {
            lock (Lock)
            {
                // Box-Muller; 1 - NextDouble() lies in (0, 1], so its logarithm is finite.
                double u1 = 1.0 - random.NextDouble();
                double u2 = random.NextDouble();
                return mean + stdDev * Math.Sqrt(-2.0 * Math.Log(u1)) * Math.Cos(2.0 * Math.PI * u2);
            }
        }

        /// <summary>
        /// Rounds a value to the given number of significant digits.
        /// </summary>
        public static double RoundNice(double val, int digits)
        {
            lock (Lock)
            {
                // Zero returns early because Log10(0) is negative infinity.
                if (val == 0.0)
                    return 0.0;

                // The number of decimals is digits - 1 - floor(log10|val|), never below 0 and
                // capped at 15, the largest Math.Round accepts. Example: 0.012345 with 3 digits
                // gives 4 decimals, so 0.0123. Example: 1234.5 with 3 digits gives 0 decimals, so
                // 1235, because digits left of the point are never rounded away.
                int decimals = Math.Max(0, digits - 1 - (int)Math.Floor(Math.Log10(Math.Abs(val))));
                if (decimals > 15)
                    decimals = 15;
                return Math.Round(val, decimals);
            }
        }

        public static string RoundToString(double val, int digits)
        {
            return RoundNice(val, digits).ToString();
        }

        /// <summary>
        /// Converts user text to a double, checking it against the given limits.
        /// Shows a message box and returns false if the text is not acceptable.
        /// </summary>
        public static bool StringToDouble(string fieldName, string text, double minVal, double maxVal, double defVal, out double retVal)
        {
            lock (Lock)
            {
                retVal = defVal;
                text = text.Trim();
                fieldName = fieldName.TrimEnd(' ', ':');

                try
                {
                    double val;
                    // Empty text or "NaN" in any case becomes NaN. NaN then passes both limit
                    // checks, because those comparisons are false.
                    if (text.Length == 0 || text.ToUpper() == "NAN")
                        val = double.NaN;
                    else
                        val = Convert.ToDouble(text);

                    // A NaN limit means that side has no bound.
                    if (!double.IsNaN(minVal) && val < minVal)
                    {
                        MessageBox.Show(String.Format("{0} is less than the allowable minimum value of {1}.", fieldName, minVal),
                                        "Value out of bounds", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    if (!double.IsNaN(maxVal) && val > maxVal)
                    {
                        MessageBox.Show(String.Format("{0} is greater than the allowable maximum value of {1}.", fieldName, maxVal),
                                        "Value out of bounds", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    retVal = val;
                    return true;
                }
                catch
                {
                    // Any conversion failure leaves retVal at the default.
                    MessageBox.Show(fieldName + " is not a valid number.", "Invalid number", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    retVal = defVal;
                    return false;
                }
            }
        }

        /// <summary>
        /// Converts text to a double without any messages; returns NaN if the text is not a number.
        /// </summary>
        public static double StringToDoubleQ(string text)
        {
            double val = double.NaN;
            lock (Lock)
            {
                try
                {
                    // Any conversion failure leaves the NaN set above.
                    val = Convert.ToDouble(text);
                }
                catch
                {
                }
                return val;
            }
        }
    }
}
