using System;
using System.Collections.Generic;
using SSim;
using SSim.Shared;

namespace SSim.Example
{
    /// <summary>
    /// Solves an R410A condenser: 2 rows × 10 steps, 1 m wide, two circuits of 10 tubes, each
    /// entering at the back row and leaving at the front (counterflow to the air).
    /// </summary>
    static class Program
    {
        static int Main()
        {
            CHxSim sim = new CHxSim();
            sim.DefaultSetting();
            sim.Ref_Type = CHxSim.enumRefType.R410A;
            CHx hx = sim.HX;
            hx.CalcMode = enumCalcMode.CondMode;
            hx.AirIn.DB = 35 + 273.15;
            hx.AirIn.WB = 24 + 273.15;
            hx.AirIn.Flowrate = 0.5;                 // m³/s, 2 m/s over the 0.25 m² face
            hx.pr_in = 2.8e6;                        // Pa, about 46 °C saturation
            hx.tr_in = 80 + 273.15;
            hx.target_subcool = 5;
            for (int c = 0; c < 2; c++)
            {
                CPass ps = new CPass(CPass.ePosition.Middle) { Tag = "C" + (c + 1) };
                for (int k = 0; k < 10; k++)
                    ps.AddTube(new CTube { row = k < 5 ? 1 : 0, step = k < 5 ? 5 * c + k : 5 * c + 9 - k });
                hx.PassList.Add(ps);
            }

            List<string> msgs = new List<string>();
            sim.Solve(msgs);
            msgs.ForEach(Console.WriteLine);

            Console.WriteLine("Converged:        {0}", sim.IsCalc);
            Console.WriteLine("Refrigerant flow: {0:0.0} kg/h", hx.mr_in * 3600);
            Console.WriteLine("Capacity:         {0:0} W", sim.q_sum);
            Console.WriteLine("Outlet:           {0:0.00} °C, {1:0.000} MPa", hx.tr_out - 273.15, hx.pr_out / 1e6);
            Console.WriteLine("Subcooling:       {0:0.00} K", hx.tr_subcool);
            Console.WriteLine("Air outlet:       {0} (in {1})", sim.AirDb1, sim.AirDb);
            Console.WriteLine("Air pressure drop:{0,6:0.0} Pa", hx.dpa);
            Console.WriteLine("Charge:           {0:0.000} kg", sim.RefCharge);
            return sim.IsCalc ? 0 : 1;
        }
    }
}
