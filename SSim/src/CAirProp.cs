using System;

namespace SSim
{
    /// <summary>
    /// Moist-air relations of the ASHRAE Handbook, Fundamentals, chapter 1. Temperatures in K,
    /// pressures in Pa, humidity ratios in kg water per kg dry air.
    /// </summary>
    public static class CAirProp
    {
        /// <summary>
        /// Saturation pressure of water vapour (Pa) over ice below 0 °C and over water above
        /// (Hyland and Wexler).
        /// </summary>
        public static double pws(double T)
        {
            if (T < 273.15)
                return Math.Exp(-5.6745359e3 / T + 6.3925247 - 9.677843e-3 * T + 6.2215701e-7 * T * T
                    + 2.0747825e-9 * T * T * T - 9.484024e-13 * T * T * T * T + 4.1635019 * Math.Log(T));
            return Math.Exp(-5.8002206e3 / T + 1.3914993 - 4.8640239e-2 * T + 4.1764768e-5 * T * T
                - 1.4452093e-8 * T * T * T + 6.5459673 * Math.Log(T));
        }

        /// <summary>
        /// Humidity ratio of saturated air at T and p.
        /// </summary>
        public static double Wsat(double T, double p)
        {
            double pw = pws(T);
            return 0.621945 * pw / (p - pw);
        }

        /// <summary>
        /// From dry bulb db and wet bulb wb at pressure p: the humidity ratio y and the relative
        /// humidity xr (fraction).
        /// </summary>
        public static void humid(ref double db, ref double wb, double p, ref double y, ref double xr)
        {
            double t = db - 273.15, tw = wb - 273.15;
            y = ((2501 - 2.326 * tw) * Wsat(wb, p) - 1.006 * (t - tw)) / (2501 + 1.86 * t - 4.186 * tw);
            xr = p * y / (0.621945 + y) / pws(db);
        }

        /// <summary>
        /// Wet bulb of air at dry bulb db and humidity ratio wr, by bisection on humid.
        /// </summary>
        public static double WB(double db, double wr, double p)
        {
            double lo = 200, hi = db, y = 0, xr = 0;
            for (int i = 0; i < 50; i++)
            {
                double wb = 0.5 * (lo + hi);
                humid(ref db, ref wb, p, ref y, ref xr);
                if (y > wr) hi = wb; else lo = wb;
            }
            return 0.5 * (lo + hi);
        }
    }
}
