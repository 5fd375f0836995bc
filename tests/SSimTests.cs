/*
 * Tests of the SSim coil solver, built on two helpers: Coil lays out a two-row coil of two
 * ten-tube circuits, optionally joined by inlet and outlet header passes, and Condenser turns it
 * into an R410A condenser case. Each test solves a case, then checks the result against a balance
 * computed independently: refrigerant enthalpy from mdlMain.CurRef, moist-air heat from CAirProp,
 * or water heat from its flow and temperature change. Other tests cover switching refrigerant, a
 * flow sweep, and a case saved to XML and read back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SSim;
using SSim.Shared;
using Xunit;

namespace TalbeNia.Tests
{
    public class SSimTests
    {
        // 2 rows × 10 steps, 1 m wide, air 0.5 m³/s; two circuits of 10 tubes from the back row to
        // the front, optionally joined by an inlet and an outlet header pass.
        static CHxSim Coil(bool headers)
        {
            CHxSim sim = new CHxSim();
            sim.DefaultSetting();
            sim.HX.AirIn.Flowrate = 0.5;
            CPass inlet = new CPass(CPass.ePosition.Inlet) { Tag = "In" };
            CPass outlet = new CPass(CPass.ePosition.Outlet) { Tag = "Out" };
            for (int c = 0; c < 2; c++)
            {
                CPass ps = new CPass(CPass.ePosition.Middle) { Tag = "C" + c };
                for (int k = 0; k < 10; k++)
                    ps.AddTube(new CTube { row = k < 5 ? 1 : 0, step = k < 5 ? 5 * c + k : 5 * c + 9 - k });
                sim.HX.PassList.Add(ps);
                // Without headers, both circuits stay as unlinked middle passes.
                if (!headers) continue;
                // Each link is set on both sides, so every pass knows its neighbours upstream and
                // downstream.
                inlet.AddPostPass(ps);
                ps.AddPrevPass(inlet);
                ps.AddPostPass(outlet);
                outlet.AddPrevPass(ps);
            }
            if (headers)
            {
                // This gives the list the order inlet, C0, C1, outlet; the read-back test expects
                // these four passes.
                sim.HX.PassList.Insert(0, inlet);
                sim.HX.PassList.Add(outlet);
            }
            return sim;
        }

        // R410A condenser: air 35/24 °C, vapour at 2.8 MPa and 80 °C, 5 K subcooling wanted.
        static CHxSim Condenser(bool headers)
        {
            CHxSim sim = Coil(headers);
            sim.Ref_Type = CHxSim.enumRefType.R410A;
            CHx hx = sim.HX;
            hx.CalcMode = enumCalcMode.CondMode;
            // Temperatures are in kelvin and pressure in pascals: 308.15 K is 35 °C, and 297.15 K
            // is 24 °C.
            hx.AirIn.DB = 308.15;
            hx.AirIn.WB = 297.15;
            hx.pr_in = 2.8e6;
            hx.tr_in = 353.15;
            hx.target_subcool = 5;
            return sim;
        }

        [Fact]
        public void CondenserSolveMeetsSubcoolingAndBalancesAirAndRefrigerant()
        {
            CHxSim sim = Condenser(false);
            sim.Solve(new List<string>());
            CHx hx = sim.HX;

            Assert.True(sim.IsCalc);
            // The solved subcooling must be within 0.05 K of the 5 K target.
            Assert.InRange(hx.tr_subcool, 4.95, 5.05);
            Assert.True(sim.q_sum > 1000 && sim.RefCharge > 0);
            double hin = 0, tin = hx.tr_in, pin = hx.pr_in, w = 0, rh = 0;
            // HG gives the inlet enthalpy at the inlet temperature and pressure, so mass flow
            // times the enthalpy drop must equal q_sum to within 0.1 %.
            mdlMain.CurRef.HG(ref tin, ref pin, ref hin);
            Assert.InRange(hx.mr_in * (hin - hx.hr_out) / sim.q_sum, 0.999, 1.001);
            CAirProp.humid(ref hx.AirIn.DB, ref hx.AirIn.WB, 101325, ref w, ref rh);
            // The dry-air mass flow is 0.5 m³/s times the moist-air density from the ideal gas
            // law, using the humidity ratio w that humid returned.
            double ma = 0.5 * 101325 / (287.042 * 308.15 * (1 + 1.607858 * w));
            // The moist-air heat capacity, 1006 + 1860·w J/kg·K, times the air temperature rise
            // must also give q_sum.
            Assert.InRange(ma * (1006 + 1860 * w) * (hx.AirOut.DB - hx.AirIn.DB) / sim.q_sum, 0.999, 1.001);
        }

        [Fact]
        public void R22CondenserSolvesWithR22Properties()
        {
            CHxSim sim = Condenser(false);
            sim.Solve(new List<string>());
            // The same case is solved again with only the refrigerant changed.
            sim.Ref_Type = CHxSim.enumRefType.R22;
            sim.Solve(new List<string>());

            double p = sim.HX.pr_out, t = 0, x = 0;
            // STT gives the saturation temperature at the outlet pressure, so t minus tr_out is
            // the subcooling measured with R22 properties.
            new CProp("R22").STT(ref p, ref t, ref x);
            Assert.True(sim.IsCalc);
            Assert.InRange(t - sim.HX.tr_out, 4.95, 5.05);
        }

        [Fact]
        public void CapacityRisesWithRefrigerantFlowAcrossTheDewPoint()
        {
            // One row of ten one-tube circuits, made by CHx: from 3 to 15 kg/h the dew point moves
            // along the tubes, across the ends of their segments.
            CHxSim sim = Condenser(false);
            CHx hx = sim.HX;
            hx.nr = 1;
            // With the pass list empty and one row, Solve leaves it to CHx to build ten one-tube
            // circuits.
            hx.PassList.Clear();
            // Solve sets up the refrigerant and the circuits; one row falls short of the subcooling.
            sim.Solve(new List<string>());

            double last = 0;
            for (double mr = 3; mr < 15; mr += 0.1)
            {
                // The flow is converted from kg/h to kg/s; for example, 3 kg/h is about 0.000833
                // kg/s.
                hx.mr_in = mr / 3600;
                hx.SimCondR(true, ref hx.mr_in, ref hx.tr_in, ref hx.pr_in, ref hx.xr_in, ref hx.q_sum, ref hx.tr_out, ref hx.pr_out, ref hx.hr_out, ref hx.xr_out, ref hx.AirOut.DB, ref hx.dpa, ref hx.refcharge);
                Assert.True(hx.q_sum >= last, string.Format("{0:0.0} kg/h: {1:0.00} W after {2:0.00} W", mr, hx.q_sum, last));
                last = hx.q_sum;
            }
        }

        [Fact]
        public void TwoInletCircuitsCarryTheStatedFlowBetweenThem()
        {
            // Both circuits are inlet passes left at CPass's share of 1, joined by an outlet header.
            CHxSim sim = Condenser(false);
            CHx hx = sim.HX;
            CPass outlet = new CPass(CPass.ePosition.Outlet) { Tag = "Out" };
            foreach (CPass ps in hx.PassList)
            {
                // Both circuits become inlet passes, so the solver must divide mr_in between them.
                ps.Position = CPass.ePosition.Inlet;
                ps.AddPostPass(outlet);
                outlet.AddPrevPass(ps);
            }
            hx.PassList.Add(outlet);
            sim.Solve(new List<string>());

            Assert.True(sim.IsCalc);
            double hin = 0, tin = hx.tr_in, pin = hx.pr_in;
            mdlMain.CurRef.HG(ref tin, ref pin, ref hin);
            Assert.InRange(hx.mr_in * (hin - hx.hr_out) / sim.q_sum, 0.99, 1.01);
        }

        [Theory]
        [InlineData(7.0)]
        [InlineData(60.0)]
        public void WaterSolveCoolsOrHeatsTheAirAsTheWaterTemperatureImplies(double water)
        {
            CHxSim sim = Coil(false);
            sim.Ref_Tin = water;
            sim.Ref_Flowrate = 300;
            sim.WaterSolve();
            CHx hx = sim.HX;

            // heating is +1 when the water enters warmer than the air (60 °C) and −1 when it
            // enters colder (7 °C).
            int heating = Math.Sign(hx.tr_in - hx.AirIn.DB);
            Assert.True(sim.q_sum > 0);
            Assert.Equal(heating, Math.Sign(hx.AirOut.DB - hx.AirIn.DB));
            Assert.Equal(-heating, Math.Sign(hx.tr_out - hx.tr_in));
            // 4180 J/kg·K is the specific heat of water used for the water-side balance.
            Assert.InRange(hx.mr_in * 4180 * Math.Abs(hx.tr_out - hx.tr_in) / sim.q_sum, 0.999, 1.001);
            // 7 °C water is below the dew point of 27/19 °C air, so it also dries the air.
            if (heating < 0) Assert.True(sim.q_lat > 0);
        }

        [Fact]
        public void SavedCaseReadBackSolvesToTheSameResult()
        {
            // The links between the passes are saved only as tags.
            CHxSim sim = Condenser(true);

            string file = Path.GetTempFileName();
            sim.XmlSave(file);
            CHxSim read = CHxSim.XmlRead(file);
            File.Delete(file);
            // Both cases are solved only after saving, so the file holds only the inputs.
            sim.Solve(new List<string>());
            read.Solve(new List<string>());

            Assert.True(sim.IsCalc && read.IsCalc);
            Assert.Equal(4, read.HX.PassList.Count);
            Assert.Equal(sim.HX.mr_in, read.HX.mr_in, 9);
            Assert.Equal(sim.q_sum, read.q_sum, 6);
            Assert.Equal(sim.RefCharge, read.RefCharge, 9);
        }
    }
}
