using System;
using SSim.Shared;

namespace SSim
{
    /// <summary>
    /// Input of CCapillay.Solve: flow mr (kg/s), length L, rise H and inner diameter Di (m),
    /// inlet quality xi and pressure pi (Pa), wall roughness rough (mm) and step dz (m).
    /// </summary>
    public struct strtCapi
    {
        public double mr, L, H, Di, xi, pi, rough, dz;
    }

    /// <summary>
    /// Adiabatic flow of refrigerant through a capillary or distributor tube, homogeneous
    /// two-phase model: friction (Swamee-Jain, McAdams viscosity), gravity over the rise and
    /// acceleration as the liquid flashes at constant enthalpy.
    /// </summary>
    [Serializable]
    public class CCapillay
    {
        /// <summary>
        /// Pressure drop of the last Solve (Pa).
        /// </summary>
        public double diff_Pres;

        /// <summary>
        /// Steps along the tube and leaves the pressure drop in diff_Pres. Returns "" or
        /// "choked" when the pressure falls below a fifth of the inlet pressure.
        /// </summary>
        public string Solve(strtCapi d)
        {
            CProp R = mdlMain.CurRef;
            double G = d.mr / (Math.PI * d.Di * d.Di / 4), p = d.pi, ts = R.Tsat(p), rho, mu;
            double h = R.HL(ts) + d.xi * (R.HV(ts) - R.HL(ts));
            Mix(R, p, h, out rho, out mu);
            for (double z = 0; z < d.L - 1e-9; z += d.dz)
            {
                double dz = Math.Min(d.dz, d.L - z), re = G * d.Di / mu;
                double f = 0.25 / Math.Pow(Math.Log10(d.rough / 1000 / (3.7 * d.Di) + 5.74 / Math.Pow(re, 0.9)), 2);
                p -= f * dz / d.Di * G * G / (2 * rho) + rho * 9.81 * d.H * dz / d.L;
                if (!(p > 0.2 * d.pi)) { diff_Pres = d.pi - p; return "choked"; }
                double r0 = rho;
                Mix(R, p, h, out rho, out mu);
                p -= G * G * (1 / rho - 1 / r0);
            }
            diff_Pres = d.pi - p;
            return "";
        }

        static void Mix(CProp R, double p, double h, out double rho, out double mu)
        {
            double T, x;
            R.PH(p, h, out T, out x);
            double ts = R.Tsat(p), tl = Math.Min(T, ts), xh = Math.Min(1, Math.Max(0, x));
            rho = 1 / (xh / (R.RhoV(ts) * ts / Math.Max(T, ts)) + (1 - xh) / R.RhoL(tl));
            mu = 1 / (xh / R.MuV(ts) + (1 - xh) / R.MuL(tl));
        }
    }
}
