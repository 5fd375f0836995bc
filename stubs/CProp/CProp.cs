// Stand-in for an outside refrigerant-property library, which no package served here provides.
// It is no equation of state: the saturation pressure is an Antoine fit, and the other
// properties are quadratics in the temperature (°C) fitted to saturation-table values from -20
// to 60 °C. R410A is taken as a pseudo-pure fluid (its glide is about 0.1 K). Units: Pa, K,
// J/kg (saturated liquid 200 kJ/kg at 0 °C), kg/m³, Pa·s, W/(m·K), J/(kg·K).
using System;

namespace SSim.Shared
{
    /// <summary>
    /// Properties of R22 or R410A (name compared without case).
    /// </summary>
    public class CProp
    {
        // ln p = c[0] - c[1] / (T + c[2]); then (1, t, t²) coefficients of the saturated liquid
        // and vapour enthalpy, liquid density, ln vapour density, liquid and vapour viscosity,
        // liquid and vapour conductivity, and the mean cp of superheated vapour.
        static readonly double[] R22 = { 21.50703, 2161.767, -15.5,
            199997, 1182.21, 1.73214, 405560, 365.5, -2.875, 1283.4, -3.415, -0.01125,
            3.04294, 0.0315978, -6.5115e-5, 2.10714e-4, -2.22857e-6, 1.07143e-8, 1.16571e-5, 4.12143e-8, 2.32143e-10,
            0.0957714, -4.17857e-4, -1.78571e-7, 0.00944286, 5.07857e-5, 2.67857e-7, 715.714, 3.37143, 0.0357143 };
        static readonly double[] R410A = { 22.25784, 2355.08, -1.5,
            199291, 1412.14, 4.32143, 421477, 267.714, -6.39286, 1172.46, -3.67929, -0.0158929,
            3.39729, 0.0317449, -5.74905e-5, 1.62371e-4, -1.90286e-6, 8.57143e-9, 1.23657e-5, 4.30714e-8, 4.10714e-10,
            0.106886, -5.46429e-4, 5.35714e-7, 0.0121914, 7.06429e-5, 9.46429e-7, 902.286, 3.42857, 0.0642857 };

        readonly double[] c;

        /// <summary>
        /// Critical pressure (Pa).
        /// </summary>
        public readonly double Pc;

        public CProp(string name)
        {
            if (string.Equals(name, "R22", StringComparison.OrdinalIgnoreCase)) { c = R22; Pc = 4.99e6; }
            else if (string.Equals(name, "R410A", StringComparison.OrdinalIgnoreCase)) { c = R410A; Pc = 4.901e6; }
            else throw new ArgumentException("Unknown refrigerant: " + name);
        }

        double F(int i, double T)
        {
            double t = T - 273.15;
            return c[i] + (c[i + 1] + c[i + 2] * t) * t;
        }

        public double Tsat(double p) { return c[1] / (c[0] - Math.Log(p)) - c[2]; }
        public double HL(double T) { return F(3, T); }
        public double HV(double T) { return F(6, T); }
        public double RhoL(double T) { return F(9, T); }
        public double RhoV(double T) { return Math.Exp(F(12, T)); }
        public double MuL(double T) { return F(15, T); }
        public double MuV(double T) { return F(18, T); }
        public double KL(double T) { return F(21, T); }
        public double KV(double T) { return F(24, T); }
        /// <summary>Mean cp of vapour superheated from saturation at T.</summary>
        public double CpV(double T) { return F(27, T); }
        /// <summary>Liquid cp, the slope of HL.</summary>
        public double CpL(double T) { return c[4] + 2 * c[5] * (T - 273.15); }

        /// <summary>
        /// Saturation temperature T at pressure p; x (0 bubble, 1 dew) makes no difference here.
        /// </summary>
        public void STT(ref double p, ref double T, ref double x)
        {
            T = Tsat(p);
        }

        /// <summary>
        /// Enthalpy h of vapour at T and p (saturated vapour when T is not above saturation).
        /// </summary>
        public void HG(ref double T, ref double p, ref double h)
        {
            double ts = Tsat(p);
            h = HV(ts) + CpV(ts) * Math.Max(0, T - ts);
        }

        /// <summary>
        /// Enthalpy of saturated liquid at T, also taken for subcooled liquid at T.
        /// </summary>
        public double THF(ref double T)
        {
            return HL(T);
        }

        /// <summary>
        /// Temperature T and quality x at p and h; x is below 0 for liquid and above 1 for vapour.
        /// </summary>
        public void PH(double p, double h, out double T, out double x)
        {
            double ts = Tsat(p), hl = HL(ts), hv = HV(ts);
            x = (h - hl) / (hv - hl);
            if (x >= 1) T = ts + (h - hv) / CpV(ts);
            else if (x > 0) T = ts;
            else T = 273.15 + (Math.Sqrt(c[4] * c[4] - 4 * c[5] * (c[3] - h)) - c[4]) / (2 * c[5]);
        }
    }
}
