using System;
using System.Collections.Generic;
using System.Linq;
using SSim.Shared;

namespace SSim
{
    /// <summary>
    /// Rates a plate-fin, round-tube coil tube by tube. Each tube is cut into segments along its
    /// length; the air crosses the rows from row 0 on, and the refrigerant (or water) runs
    /// through the tubes of each pass in list order, turning at every tube end. Each segment is
    /// rated by e-NTU with the fluid state at its start, and is split where the refrigerant
    /// changes phase. Air side: Gray-Webb plain-fin j and f factors, Schmidt fin efficiency, wet
    /// surface by the Lewis analogy. Tube side: Dittus-Boelter, Shah condensation, homogeneous
    /// friction. fha, fhr, fpda and fpdr scale the air and tube heat transfer and pressure drop.
    /// Units: K, Pa, J/kg, kg/s, W, m; AirIn.Flowrate in m³/s.
    /// </summary>
    [Serializable]
    public class CHx
    {
        public string Name;
        public enumCalcMode CalcMode;
        public CAir AirIn, AirOut;

        /// <summary>
        /// Passes (circuits). Unlinked passes run in parallel with equal shares; linked passes
        /// take their shares from their Inlet passes (CPass.FlowFit).
        /// </summary>
        public List<CPass> PassList;

        /// <summary>
        /// Fin type per row, one-based; a row left at 0 takes ifin[1].
        /// </summary>
        public int[] ifin;

        /// <summary>
        /// Relative air velocity per tube step.
        /// </summary>
        public double[] profile;

        public double fp, w;
        public int nr, nt;
        public double fha, fhr, fpda, fpdr;
        public bool IsCapiCalc;

        public double mr_in, tr_in, pr_in, xr_in;
        public double q_sen, q_lat, q_sum, q_senratio;
        public double tr_out, pr_out, hr_out, xr_out, dpa, refcharge;
        public double tr_subcool, target_subcool, target_superheat;

        const int NSeg = 10;
        const double Tfin = 0.0001, Kfin = 200, Hfg = 2.501e6, Cw = 4180;

        CProp R;
        double[,,] ta, wa;
        double[] hoA, di;
        double ma, pa, qs, ql, chg, hOut, pOut, dpAir;

        /// <summary>
        /// Creates what is missing; keeps what a case file loaded.
        /// </summary>
        public void Initialize()
        {
            if (AirIn == null) AirIn = new CAir();
            if (AirOut == null) AirOut = new CAir();
            if (PassList == null) PassList = new List<CPass>();
            if (ifin == null) ifin = new int[11];
            if (profile == null) profile = new double[60];
        }

        /// <summary>
        /// Sets the inlet air humidity and the passes: one per tube step from the last row to the
        /// first when there are none, links from the tags, and the flow shares.
        /// </summary>
        public void CyclePar()
        {
            double y = 0, rh = 0;
            CAirProp.humid(ref AirIn.DB, ref AirIn.WB, AirIn.Pres > 0 ? AirIn.Pres : 101325, ref y, ref rh);
            AirIn.RH = rh;

            if (PassList.Count == 0)
                for (int j = 0; j < nt; j++)
                {
                    CPass ps = new CPass(CPass.ePosition.Middle) { Tag = "P" + (j + 1) };
                    for (int r = nr - 1; r >= 0; r--) ps.AddTube(new CTube { row = r, step = j });
                    PassList.Add(ps);
                }

            // A case file keeps only the tags; AddPrevPass and AddPostPass rebuild them, so copy
            // them first.
            foreach (CPass ps in PassList)
            {
                if (ps.PrevList().Count == 0) foreach (string t in ps.PrevTags.ToArray()) ps.AddPrevPass(PassList.Find(x => x.Tag == t));
                if (ps.PostList().Count == 0) foreach (string t in ps.PostTags.ToArray()) ps.AddPostPass(PassList.Find(x => x.Tag == t));
            }

            int maxIter = 1000;
            // The linked inlet passes share the whole flow in the ratios they were given.
            double sum = PassList.Where(x => x.Position == CPass.ePosition.Inlet && x.PrevList().Count + x.PostList().Count > 0).Sum(x => x.FlowRatio);
            foreach (CPass ps in PassList)
            {
                if (ps.PrevList().Count + ps.PostList().Count == 0) ps.FlowRatio = 1.0 / PassList.Count;
                else if (ps.Position == CPass.ePosition.Inlet) { ps.FlowRatio /= sum; ps.FlowFit(ref maxIter); }
            }
        }

        /// <summary>
        /// Refrigerant condenser: vapour at tin, pin (quality xin) in; q is the heat rejected.
        /// </summary>
        public void SimCondR(bool init, ref double mr, ref double tin, ref double pin, ref double xin, ref double q, ref double tout, ref double pout, ref double hout, ref double xout, ref double airOutDB, ref double dpa, ref double charge)
        {
            R = mdlMain.CurRef;
            double ts = R.Tsat(pin), h = R.HL(ts) + xin * (R.HV(ts) - R.HL(ts));
            if (xin >= 1 && tin > ts) R.HG(ref tin, ref pin, ref h);
            Run(init, mr, pin, h);
            q = qs - ql;
            q_sen = qs;
            q_lat = -ql;
            q_senratio = q_sen / q;
            pout = pOut;
            hout = hOut;
            R.PH(pOut, hOut, out tout, out xout);
            airOutDB = AirOut.DB;
            dpa = dpAir;
            charge = chg;
        }

        /// <summary>
        /// Refrigerant evaporator: two-phase at pin with quality xin in; q = qsen + qlat is the
        /// heat taken from the air.
        /// </summary>
        public void SimEvaR(ref bool init, ref double mr, ref double tin, ref double pin, ref double xin, ref double qsen, ref double qlat, ref double q, ref double tout, ref double pout, ref double hout, ref double xout, ref double airOutDB, ref double airOutWB, ref double dpa, ref double charge)
        {
            R = mdlMain.CurRef;
            double ts = R.Tsat(pin);
            Run(init, mr, pin, R.HL(ts) + xin * (R.HV(ts) - R.HL(ts)));
            init = false;
            qsen = -qs;
            qlat = ql;
            q = qsen + qlat;
            q_senratio = qsen / q;
            pout = pOut;
            hout = hOut;
            R.PH(pOut, hOut, out tout, out xout);
            airOutDB = AirOut.DB;
            airOutWB = AirOut.WB;
            dpa = dpAir;
            charge = chg;
        }

        /// <summary>
        /// Water cooling coil: water at tin in; q = qsen + qlat is the heat taken from the air.
        /// </summary>
        public void SimEvaW(ref bool init, ref double mr, ref double tin, ref double qsen, ref double qlat, ref double q, ref double tout)
        {
            R = null;
            Run(init, mr, 101325, Cw * (tin - 273.15));
            init = false;
            qsen = -qs;
            qlat = ql;
            q = qsen + qlat;
            q_senratio = qsen / q;
            tout = 273.15 + hOut / Cw;
            dpa = dpAir;
        }

        /// <summary>
        /// Water heating coil: water at tin in; q is the heat given to the air. tout comes by
        /// value, so the outlet water temperature is left in tr_out.
        /// </summary>
        public void SimCondW(bool init, ref double mr, ref double tin, ref double q, double tout)
        {
            R = null;
            Run(init, mr, 101325, Cw * (tin - 273.15));
            q = qs - ql;
            q_sen = qs;
            q_lat = -ql;
            q_senratio = q_sen / q;
            tr_out = 273.15 + hOut / Cw;
            dpa = dpAir;
        }

        /// <summary>
        /// Rates the coil for flow mr entering at pin, hin: sweeps all passes until the air
        /// between the rows settles. init starts the air from the inlet state.
        /// </summary>
        void Run(bool init, double mr, double pin, double hin)
        {
            double wIn = 0, rh = 0, y = 0;
            pa = AirIn.Pres > 0 ? AirIn.Pres : 101325;
            CAirProp.humid(ref AirIn.DB, ref AirIn.WB, pa, ref wIn, ref rh);
            ma = AirIn.Flowrate * pa / (287.042 * AirIn.DB * (1 + 1.607858 * wIn));
            AirSide(wIn);

            double[] pw = new double[nt];
            double ptot = 0;
            for (int j = 0; j < nt; j++) ptot += pw[j] = j < profile.Length && profile[j] > 0 ? profile[j] : 1;

            if (init || ta == null || ta.GetLength(0) != nr + 1 || ta.GetLength(1) != nt)
            {
                ta = new double[nr + 1, nt, NSeg];
                wa = new double[nr + 1, nt, NSeg];
                for (int r = 0; r <= nr; r++) for (int j = 0; j < nt; j++) for (int s = 0; s < NSeg; s++) { ta[r, j, s] = AirIn.DB; wa[r, j, s] = wIn; }
            }
            bool[,] used = new bool[nr, nt];
            foreach (CPass ps in PassList) foreach (CTube tb in ps.TubeList) used[tb.row, tb.step] = true;

            int n = PassList.Count, it;
            double[] mo = new double[n], po = new double[n], ho = new double[n];
            for (it = 0; it < 500; it++)
            {
                double change = 0;
                qs = ql = chg = 0;
                for (int r = 0; r < nr; r++) for (int j = 0; j < nt; j++) for (int s = 0; s < NSeg; s++)
                    if (!used[r, j]) { ta[r + 1, j, s] = ta[r, j, s]; wa[r + 1, j, s] = wa[r, j, s]; }

                // A pass runs once all the passes feeding it have run.
                bool[] done = new bool[n];
                for (int left = n, last = -1; left > 0 && left != last; )
                {
                    last = left;
                    for (int i = 0; i < n; i++)
                        if (!done[i] && PassList[i].PrevList().All(x => done[PassList.IndexOf(x)]))
                        {
                            change = Math.Max(change, RunPass(i, mr, pin, hin, mo, po, ho, pw, ptot));
                            done[i] = true;
                            left--;
                        }
                }
                if (change < 1e-7) break;
            }
            if (it == 500 && mdlMain.MsgList != null) mdlMain.MsgList.Add("CHx: the air temperatures between the rows did not settle.");

            double mSum = 0, hSum = 0, pSum = 0;
            for (int i = 0; i < n; i++)
                if (PassList[i].PostList().Count == 0) { mSum += mo[i]; hSum += mo[i] * ho[i]; pSum += mo[i] * po[i]; }
            hOut = hSum / mSum;
            pOut = pSum / mSum;

            double sw = 0, st = 0, sx = 0;
            for (int j = 0; j < nt; j++) for (int s = 0; s < NSeg; s++) { sw += pw[j]; st += pw[j] * ta[nr, j, s]; sx += pw[j] * wa[nr, j, s]; }
            AirOut.DB = st / sw;
            AirOut.WB = CAirProp.WB(AirOut.DB, sx / sw, pa);
            AirOut.Pres = AirIn.Pres;
            AirOut.Flowrate = AirIn.Flowrate;
            CAirProp.humid(ref AirOut.DB, ref AirOut.WB, pa, ref y, ref rh);
            AirOut.RH = rh;
        }

        /// <summary>
        /// Runs pass i from the mixed outlets of the passes feeding it; returns the largest change
        /// of the air temperature it leaves.
        /// </summary>
        double RunPass(int i, double mr, double pin, double hin, double[] mo, double[] po, double[] ho, double[] pw, double ptot)
        {
            CPass ps = PassList[i];
            double m = mr * ps.FlowRatio, p = pin, h = hin, change = 0;
            if (ps.PrevList().Count > 0)
            {
                double sw = 0;
                p = h = 0;
                foreach (CPass pv in ps.PrevList())
                {
                    int k = PassList.IndexOf(pv);
                    double s = mo[k] / pv.PostList().Count;
                    sw += s;
                    p += s * po[k];
                    h += s * ho[k];
                }
                p /= sw;
                h /= sw;
                if (ps.Position == CPass.ePosition.Outlet) m = sw;
            }

            ps.prin = p;
            ps.enrin = h;
            if (R == null) ps.trin = 273.15 + h / Cw;
            else
            {
                R.PH(p, h, out ps.trin, out ps.xin);
                if (IsCapiCalc && ps.di > 0 && ps.TubeList.Count > 0)
                {
                    ps.TubeList[0].tmr = mr;
                    ps.SimCapillary();
                    p -= ps.capi_dp;
                }
            }

            for (int k = 0; k < ps.TubeList.Count; k++)
            {
                CTube tb = ps.TubeList[k];
                tb.tmr = mr;
                tb.FlowRatio = m / mr;
                tb.pprin = p;
                for (int c = 0; c < NSeg; c++)
                {
                    int s = k % 2 == 0 ? c : NSeg - 1 - c;
                    double t = ta[tb.row, tb.step, s], x = wa[tb.row, tb.step, s];
                    Segment(ref p, ref h, m, ref t, ref x, ma * pw[tb.step] / ptot / NSeg, tb.row);
                    change = Math.Max(change, Math.Abs(t - ta[tb.row + 1, tb.step, s]));
                    ta[tb.row + 1, tb.step, s] = t;
                    wa[tb.row + 1, tb.step, s] = x;
                }
                tb.pprout = p;
            }
            mo[i] = m;
            po[i] = p;
            ho[i] = h;
            return change;
        }

        /// <summary>
        /// One segment of a tube in row r: fluid p, h, flow m; air t, x (humidity ratio) and dry
        /// flow mseg in, mixed air out. Parts of the segment are rated in turn, each ending where
        /// the fluid reaches a phase boundary.
        /// </summary>
        void Segment(ref double p, ref double h, double m, ref double t, ref double x, double mseg, int r)
        {
            double L = w / NSeg, ca = mseg * (1006 + 1860 * x), Ro = 1 / (hoA[r] * L), V = Math.PI * di[r] * di[r] / 4 * L;
            double t0 = t, x0 = x, rem = 1;
            while (rem > 1e-12)
            {
                double T, k, hi, dpdz, hdn, hup, Ri = 0, e = 0, phi = 0, q = 0, qb = 0, u;
                bool cross = false;
                Fluid(p, h, m, di[r], out T, out k, out hi, out dpdz, out hdn, out hup);
                // The tube-side coefficient is taken at the middle of the part: rated first with the
                // one at its start, then twice with the one halfway to where the last rating ends
                // (just inside the dew point it is far below its mean over the part).
                for (int c = 0; c < 3; c++)
                {
                    if (c > 0) Fluid(p, h - 0.5 * q / m, m, di[r], out u, out u, out hi, out u, out u, out u);
                    Ri = 1 / (fhr * hi * Math.PI * di[r] * L);
                    e = 1 - Math.Exp(-1 / ((Ri + Ro) * ca));
                    phi = rem;
                    q = e * ca * phi * (T - t0) / (1 + 0.5 * e * ca * phi * k);
                    qb = m * (h - (q > 0 ? hdn : hup));
                    cross = Math.Abs(qb) < Math.Abs(q);
                    if (cross)
                    {
                        phi = qb / (e * ca * (T - t0 - 0.5 * qb * k));
                        q = qb;
                    }
                }
                // Moisture condenses on a surface below the dew point of the air.
                double dw = Math.Max(0, x0 - CAirProp.Wsat(T + (t0 - T) * Ri / (Ri + Ro), pa)) * (1 - Math.Exp(-1 / (Ro * ca)));
                double lat = mseg * phi * dw * Hfg, h1 = h + (lat - q) / m - (cross ? Math.Sign(q) * 1e-6 : 0);
                chg += 0.5 * (Density(p, h) + Density(p, h1)) * V * phi;
                p -= dpdz * L * phi;
                h = h1;
                t += q / ca;
                x -= phi * dw;
                qs += q;
                ql += lat;
                rem -= phi;
            }
        }

        /// <summary>
        /// Fluid temperature T, 1 / heat capacity flow k (0 while boiling or condensing), tube-side
        /// coefficient hi, friction gradient dpdz and the phase-boundary enthalpies below (hdn)
        /// and above (hup) h, NaN where there is none.
        /// </summary>
        void Fluid(double p, double h, double m, double d, out double T, out double k, out double hi, out double dpdz, out double hdn, out double hup)
        {
            double G = m / (Math.PI * d * d / 4), mu, rho;
            hdn = hup = double.NaN;
            if (R == null)
            {
                T = 273.15 + h / Cw;
                k = 1 / (m * Cw);
                mu = 2.414e-5 * Math.Pow(10, 247.8 / (T - 140));
                rho = 998;
                hi = Dittus(G, d, mu, Cw, 0.6);
            }
            else
            {
                double x;
                R.PH(p, h, out T, out x);
                double ts = R.Tsat(p), hl = R.HL(ts), hv = R.HV(ts), tl = Math.Min(T, ts), xh = Math.Min(1, Math.Max(0, x));
                double ml = R.MuL(tl), mv = R.MuV(ts);
                double hlo = Dittus(G, d, ml, R.CpL(tl), R.KL(tl)), hvo = Dittus(G, d, mv, R.CpV(ts), R.KV(ts));
                if (x <= 0) { hi = hlo; k = 1 / (m * R.CpL(T)); }
                else if (x >= 1) { hi = hvo; k = 1 / (m * R.CpV(ts)); }
                else
                {
                    hi = Math.Max(hvo, hlo * (Math.Pow(1 - x, 0.8) + 3.8 * Math.Pow(x, 0.76) * Math.Pow(1 - x, 0.04) / Math.Pow(p / R.Pc, 0.38)));
                    k = 0;
                }
                rho = 1 / (xh / (R.RhoV(ts) * ts / Math.Max(T, ts)) + (1 - xh) / R.RhoL(tl));
                mu = 1 / (xh / mv + (1 - xh) / ml);
                if (h > hv) hdn = hv; else if (h > hl) hdn = hl;
                if (h < hl) hup = hl; else if (h < hv) hup = hv;
            }
            double re = G * d / mu;
            dpdz = fpdr * Math.Max(64 / re, 0.316 * Math.Pow(re, -0.25)) / d * G * G / (2 * rho);
        }

        static double Dittus(double G, double d, double mu, double cp, double kf)
        {
            return kf / d * Math.Max(3.66, 0.023 * Math.Pow(G * d / mu, 0.8) * Math.Pow(cp * mu / kf, 0.4));
        }

        /// <summary>
        /// Density for the charge: Zivi's void fraction in two-phase flow.
        /// </summary>
        double Density(double p, double h)
        {
            if (R == null) return 998;
            double T, x;
            R.PH(p, h, out T, out x);
            double ts = R.Tsat(p);
            if (x <= 0) return R.RhoL(T);
            if (x >= 1) return R.RhoV(ts) * ts / T;
            double rv = R.RhoV(ts), rl = R.RhoL(ts), a = 1 / (1 + (1 - x) / x * Math.Pow(rv / rl, 2.0 / 3));
            return a * rv + (1 - a) * rl;
        }

        /// <summary>
        /// Per row: tube inner diameter, eta_o h_o A_o per metre of tube, and the air pressure
        /// drop. Tube pitch by fin type as CHxSim.Height; 9.52 mm tubes at 25 mm pitch, else 7 mm;
        /// row pitch 0.866 of the tube pitch (staggered).
        /// </summary>
        void AirSide(double wIn)
        {
            double T = AirIn.DB, mu = 1.458e-6 * Math.Pow(T, 1.5) / (T + 110.4), cpa = 1006 + 1860 * wIn, rho = ma * (1 + wIn) / AirIn.Flowrate;
            hoA = new double[nr];
            di = new double[nr];
            dpAir = 0;
            for (int r = 0; r < nr; r++)
            {
                int ft = ifin[r + 1] > 0 ? ifin[r + 1] : ifin[1];
                double pt = ft <= 3 ? 0.025 : ft == 10 || ft == 11 ? 0.0195 : 0.021, pl = 0.866 * pt;
                double dc = (pt > 0.024 ? 0.00952 : 0.007) + 2 * Tfin;
                di[r] = dc - 2 * Tfin - 0.0006;
                double af = 2 * (pt * pl - Math.PI * dc * dc / 4) / fp, ao = af + Math.PI * dc * (1 - Tfin / fp), ac = (pt - dc) * (1 - Tfin / fp);
                double g = ma * (1 + wIn) / (w * nt * ac), re = g * dc / mu;
                double j = 0.14 * Math.Pow(re, -0.328) * Math.Pow(pt / pl, -0.502) * Math.Pow((fp - Tfin) / dc, 0.0312);
                double ho = fha * j * g * cpa / Math.Pow(0.71, 2.0 / 3);
                double rr = dc / 2, xm = pt / 2, xl = Math.Sqrt(xm * xm + pl * pl) / 2, req = 1.27 * xm / rr * Math.Sqrt(xl / xm - 0.3);
                double mrf = Math.Sqrt(2 * ho / (Kfin * Tfin)) * rr * (req - 1) * (1 + 0.35 * Math.Log(req));
                hoA[r] = ho * (ao - af * (1 - Math.Tanh(mrf) / mrf));
                dpAir += fpda * 0.508 * Math.Pow(re, -0.521) * Math.Pow(pt / dc, 1.318) * ao / ac * g * g / (2 * rho);
            }
        }
    }
}
