/*
 * Wraps one heat exchanger model (HX, a CHx) with the inputs, defaults, XML persistence and
 * property-grid display strings of a simulation case. Solve first makes sure the refrigerant
 * property object shared in mdlMain matches Ref_Type. In condenser mode it then searches for the
 * refrigerant flow at which the outlet meets the subcooling target, first by scaling the flow per
 * pass and then by secant steps, each trial running HX.SimCondR through SCOffsetEnthalpy.
 * WaterSolve is a separate path that picks evaporator or condenser simulation by comparing air and
 * refrigerant inlet temperatures. The display properties read HX state, converting K to °C and m
 * to mm, and their setters discard input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using SSim.Shared;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SSim
{

    [ReadOnly(false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable]
    public class CHxSim : CItem
    {

        public CHx HX;
        public bool IsCalc;
        public int Interval;

        public String Description;

        public Double Capacity;
        public enumTestMode TU_Type;

        public enum enumTestMode
        {
            CoolingOnly = 0,
            HeatPump = 1
        }

        public enumRefType Ref_Type;

        public enum enumRefType
        {
            R22 = 0,
            /// <summary>
            /// R134A takes the implicit value 2; Solve has no branch of its own for it and builds
            /// the R410a property object for it.
            /// </summary>
            R410A = 1, R134A
        }

        public Int32 Ref_Condition;
        public Int32 Ref_SatInput;
        public Double Ref_Flowrate;
        public Double Ref_Psat;
        public Double Ref_Tsat;
        public Double Ref_Tin;
        public Double Ref_Xin;
        public Double Ref_Tout;
        public Double Ref_Pout;
        public Double Ref_Xout;
        public Double Ref_SH_SC;
        public Int32 Air_Condition;
        public Int32 Air_WBInput;
        public Double Air_Velocity;
        public Int32 NumberOfDivions;
        public Int32 Identical_Tube;
        public Int32 RowAlign;
        public Int32 Circuit_Auto;
        public Int32 Circuit_Type;
        public Int32 Circuit_Count;
        public Int32 Exp_Type;
        public Double Exp_Tin;
        public Int32 Exp_Count;
        public Boolean AdjacentMode;

       
        /// <summary>
        /// Backing value for RefCharge; CondSolveCharge fills it from hx.refcharge after its secant
        /// loop.
        /// </summary>
        double mRefCharge;
        /// <summary>
        /// Static, so it records the refrigerant last loaded by any instance, not by this one; it
        /// starts as R22, the enum's zero value, which is why Solve also checks CurRef for null.
        /// </summary>
        static enumRefType mCurRefType;

        public CHxSim()
        {
            HX = new CHx();
            Initialize();
        }

        public void Initialize()
        {
            this.HX.Initialize();
        }


        /// <summary>
        /// Returns a height in metres chosen by fin type ifin from 1 to 12: types 1 to 3 give
        /// 0.025, types 10 and 11 give 0.0195, the rest 0.021. Any ifin outside 1 to 12 matches no
        /// case and returns 0. Example: ifin 3 → ifin - 1 = 2 → 25/1000 = 0.025. ifin is passed by
        /// ref but only read.
        /// </summary>
        public double Height(ref int ifin)
        {
            double functionReturnValue = default(double);


            switch (ifin - 1) {
                case 0:
                case 1:
                case 2:
                    functionReturnValue = 25.0 / 1000.0;
                    break;
                case 3:
                case 4:
                case 5:
                case 7:
                case 8:
                    functionReturnValue = 21.0 / 1000.0;
                    break;
                case 6:
                    functionReturnValue = 21.0 / 1000.0;
                    break;
                case 9:
                case 10:
                    functionReturnValue = 19.5 / 1000.0;
                    break;
                case 11:
                    functionReturnValue = 21.0 / 1000.0;
                    break;
  
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Frontal area as width times the Height of fin type ifin[1] times tube count nt; with the
        /// DefaultSetting values (w 1, ifin[1] 3, nt 10) it is 1 × 0.025 × 10 = 0.25. AirVelocity
        /// divides by it.
        /// </summary>
        public double Front_Area()
        {
           return this.HX.w * Height(ref this.HX.ifin[1]) * this.HX.nt;
        }

        public void Solve(List<String> MsgList)
        {
            // Stores the caller's list in mdlMain so that messages raised during the simulation
            // are added to it.
            mdlMain.MsgList = MsgList;

            // The property object is shared through mdlMain and made again when Ref_Type changes.
            if (mdlMain.CurRef == null || mCurRefType != Ref_Type)
            {
                if (Ref_Type == enumRefType.R22) mdlMain.CurRef = new CProp("R22"); else mdlMain.CurRef = new CProp("R410a");
                mCurRefType = Ref_Type;
            }

            // In any other CalcMode, Solve ends after the property setup and leaves IsCalc and
            // RefCharge untouched.
            if (this.HX.CalcMode == enumCalcMode.CondMode) CondSolveCharge();
        }

        /// <summary>
        /// Finds the total refrigerant flow (kg/h) at which SCOffsetEnthalpy is within 10 of zero
        /// and sets IsCalc true on success. Each trial reruns the full condenser simulation and
        /// overwrites the HX outputs, so the results of the last trial remain on HX.
        /// </summary>
        void CondSolveCharge()
        {
            CHx hx = this.HX;

            double mr;
            double mrOld;
            double mrNew;

            double offsetNew;
            double offsetOld;
            double offset;
            double offsetTarget = 0;

            double mrPerPass = 30;
            double coarseOffset = 0;
            int cnt;
      
            // Sets the inlet quality and refreshes HX.CyclePar before any trial; tr_in, pr_in and
            // mr_in are used as they already stand on HX.
            CondPar();

            // Coarse search of at most 16 trials: the per-pass flow starts at 30 and is scaled by
            // 1.2 while the simulated subcooling is above target by more than 3, or by 0.8 while
            // it is below by more than 3; within that band it is kept. Example: target 5 and
            // result 10 → 30 becomes 36 for the next trial.
            for (cnt = 0; cnt <= 15; cnt++)
            {
                coarseOffset = SCOffsetEnthalpy(mrPerPass * hx.PassList.Count);

                if (hx.tr_subcool > hx.target_subcool + 3) mrPerPass *= 1.2;
                else if (hx.tr_subcool < hx.target_subcool - 3) mrPerPass *= 0.8;
                else break;
            }

            // Secant seeds are the coarse flow with its offset and a point 2% higher. Example with
            // 4 passes at 30 per pass: 120 and 122.4.
            mrOld = hx.PassList.Count * mrPerPass;
            mr = hx.PassList.Count * mrPerPass * 1.02;
            offsetOld = coarseOffset;
            offset = SCOffsetEnthalpy(mr);

            int iter = 0;
            try
            {
                IsCalc = false;
                for (iter = 1; iter <= 20; iter++)
                {
                    // Equal offsets would make the secant denominator zero, so the loop stops
                    // there and IsCalc stays false.
                    if (offsetOld != offset)
                    {
                        // This is a secant step toward a zero enthalpy offset (offsetTarget is 0).
                        // A negative flow is replaced with a small increase of the current flow.
                        mrNew = mrOld + (mr - mrOld) * (offsetTarget - offsetOld) / (offset - offsetOld);
                        if (mrNew < 0) mrNew = mr * 1.02;
                    }
                    else break;
                    // Example: offsets of -200 at 120 and 100 at 122.4 give 120 + 2.4 × 200 / 300
                    // = 121.6; the newest two points then carry into the next step.
                    offsetNew = SCOffsetEnthalpy(mrNew);
                    mrOld = mr;
                    mr = mrNew;
                    offsetOld = offset;
                    offset = offsetNew;
                    // The loop converges once the offset is under 10 in magnitude; after 20 trials
                    // without that, IsCalc stays false.
                    if (System.Math.Abs(offsetTarget - offsetNew) < 10)
                    {
                        IsCalc = true;
                        break;
                    }
                }
                // Copied whether or not the loop converged; an exception skips this line and
                // leaves RefCharge at its earlier value.
                RefCharge = hx.refcharge;
            }
            catch (Exception)
            {
                IsCalc = false;
            }
        }


        /// <summary>
        /// Uses Ref_Tin (°C, converted to K) and Ref_Flowrate (per hour, converted to per second)
        /// as the refrigerant inlet. Air warmer than the refrigerant runs SimEvaW, otherwise
        /// SimCondW runs; both temperatures are in K here. hx is the same object as HX, so the ref
        /// arguments write the results straight into it.
        /// </summary>
        public void WaterSolve()
        {

            HX.tr_in = Ref_Tin + 273.15;
            HX.mr_in = Ref_Flowrate / 3600;

            HX.CyclePar();

            CHx hx = this.HX;
            if (HX.AirIn.DB > HX.tr_in)
            {
                bool isInit = true;
                HX.SimEvaW(ref isInit, ref hx.mr_in, ref hx.tr_in, ref hx.q_sen, ref hx.q_lat, ref hx.q_sum, ref hx.tr_out);
            }
            else
            {
                HX.SimCondW(true, ref hx.mr_in, ref hx.tr_in, ref hx.q_sum, hx.tr_out);
            }
        }

        void CondPar()
        {
            // Condenser mode starts from saturated vapour (quality 1); the other modes take
            // Ref_Xin.
            if (HX.CalcMode == enumCalcMode.CondMode)  HX.xr_in = 1.0; else HX.xr_in = Ref_Xin;

            HX.CyclePar();
        }

        /// <summary>
        /// Copies the refrigerant inputs onto HX: Ref_Tsat from °C to K, Ref_Psat multiplied by the
        /// factor shown, and flow from per hour to per second. It turns on the capillary
        /// calculation when Exp_Type is above 0.
        /// </summary>
        void EvaPar()
        {
            HX.tr_in = Ref_Tsat + 273.15;
            HX.pr_in = Ref_Psat * 98066.1358019849;
            HX.mr_in = Ref_Flowrate / 3600;

            if (HX.CalcMode == enumCalcMode.CondMode) HX.xr_in = 1.0; else HX.xr_in = Ref_Xin;

            HX.target_superheat = Ref_SH_SC;

            HX.IsCapiCalc = Exp_Type > 0;

            HX.CyclePar();
        }

        /// <summary>
        /// This returns the enthalpy at the outlet saturation temperature plus the target
        /// superheat, minus the simulated outlet enthalpy. Zero means the flow mr (kg/h) meets the
        /// superheat target.
        /// </summary>
        private double SHOffsetEnthalpy(double mr)
        {
            double hTarget = 0;
            double tTarget;
            double tSat = 0;
            double quality = 1.0;

            CHx hx = HX;

            hx.mr_in = mr / 3600;

            bool isInit = true;
            hx.SimEvaR(ref isInit, ref hx.mr_in, ref hx.tr_in, ref hx.pr_in, ref hx.xr_in, ref hx.q_sen, ref hx.q_lat, ref hx.q_sum, ref hx.tr_out, ref hx.pr_out, ref hx.hr_out, ref hx.xr_out, ref hx.AirOut.DB, ref hx.AirOut.WB, ref hx.dpa, ref hx.refcharge);

            // Given pr_out, STT fills tSat, the outlet saturation temperature on which the
            // superheat target is built.
            mdlMain.CurRef.STT(ref hx.pr_out, ref tSat, ref quality);

            tTarget = tSat + HX.target_superheat;

            mdlMain.CurRef.HG(ref tTarget, ref  hx.pr_out, ref hTarget);

            return hTarget - hx.hr_out;
        }

        /// <summary>
        /// Runs the condenser simulation at flow mr (kg/h) and returns THF at tSat − target_subcool
        /// minus the simulated outlet enthalpy hr_out; CondSolveCharge drives this value to zero.
        /// It also writes hx.tr_subcool = tSat − tr_out, which the coarse loop in CondSolveCharge
        /// reads after each call.
        /// </summary>
        private double SCOffsetEnthalpy(double mr)
        {
            double functionReturnValue = default(double);
            double hTarget;
            double tSat = 0;
            double tTarget;
            double quality = 0.0;
            State state;

            CHx hx = HX;
            
            // Divided by 3600 because HX takes the flow per second.
            hx.mr_in = mr / 3600;

            hx.SimCondR(true, ref hx.mr_in, ref hx.tr_in, ref hx.pr_in, ref hx.xr_in, ref hx.q_sum, ref hx.tr_out, ref hx.pr_out, ref hx.hr_out, ref hx.xr_out, ref hx.AirOut.DB, ref hx.dpa, ref hx.refcharge);

            mdlMain.CurRef.STT(ref hx.pr_out, ref tSat, ref quality);

            tTarget = tSat - hx.target_subcool;
            hx.tr_subcool = tSat - hx.tr_out;

            hTarget = mdlMain.CurRef.THF( ref tTarget);

            functionReturnValue = hTarget - hx.hr_out;

            state = new State(hx.pr_out, hx.hr_out);

            return functionReturnValue;
        }

        /// <summary>
        /// Initialize runs first, and then every input is overwritten, giving a 2-row, 10-tube, 1 m
        /// wide evaporator case with R22 and unit correction factors.
        /// </summary>
        public void DefaultSetting()
        {
            Initialize();

            this.Description = "";

            this.Capacity = 1000;
            this.TU_Type = enumTestMode.HeatPump;
            this.Ref_Type = enumRefType.R22;

            this.HX.CalcMode = enumCalcMode.EvapMode;

            this.HX.ifin[1] = 3;
            this.HX.fp = 1.5/1000.0;
            this.HX.nr = 2;
            this.HX.nt = 10;
            this.HX.w = 1;

            // In K, as the grid getters and WaterSolve take them.
            this.HX.AirIn.DB = 27 + 273.15;
            this.HX.AirIn.WB = 19 + 273.15;

            this.HX.fpda = 1;
            this.HX.fpdr = 1;
            this.HX.fha = 1;
            this.HX.fhr = 1;

            // GetUpperBound sets every slot of profile to 1, whatever its length.
            for (int i = 0; i <= this.HX.profile.GetUpperBound(0); i++)
            {
                this.HX.profile[i] = 1;
            }

            this.Ref_Condition = 0;
            this.Ref_SatInput = 1;
            this.Ref_Flowrate = 30;
            this.Ref_Psat = 7;
            this.Ref_Tsat = 10;
            this.Ref_Tin = 10;
            this.Ref_Xin = 0.2;
            this.Ref_Tout = 0;
            this.Ref_Pout = 0;
            this.Ref_Xout = 0;
            this.Ref_SH_SC = 5;
            this.Air_Condition = 0;
            this.Air_WBInput = 0;
            this.Air_Velocity = 1;
            this.NumberOfDivions = 0;
            this.Identical_Tube = 0;
            this.RowAlign = 0;
            this.Circuit_Auto = 0;
            this.Circuit_Type = 0;
            this.Circuit_Count = 0;
            this.Exp_Type = 0;
            this.Exp_Tin = 40;
            this.Exp_Count = 0;
            this.AdjacentMode = true;
            
        }

        /// <summary>
        /// Writes the public fields and public read/write properties of this object as XML and
        /// overwrites the file at filename. The display properties have empty setters, so the
        /// values written for them are not applied when the file is read back; HX and the fields
        /// carry the state.
        /// </summary>
        public void XmlSave(String filename, Boolean ShowMsg = false)
        {
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSerializer=new System.Xml.Serialization.XmlSerializer(typeof(CHxSim));
                using (System.IO.StreamWriter sw = new System.IO.StreamWriter(filename))
                    xmlSerializer.Serialize(sw, this);
            }
            catch (Exception err)
            {
                // Without ShowMsg the error goes to the caller, so a failed save is not taken as saved.
                if (ShowMsg) Interaction.MsgBox(err.Message, MsgBoxStyle.Exclamation, "파일 저장 오류");
                else throw;
            }
        }
        /// <summary>
        /// Reads a CHxSim written by XmlSave and runs Initialize on it. On failure with ShowMsg it
        /// shows the message and returns null; without ShowMsg it returns a new default-constructed
        /// CHxSim, not one prepared by DefaultSetting.
        /// </summary>
        public static CHxSim XmlRead(String filename, Boolean ShowMsg = false)
        {
            CHxSim hxs = null;
            System.Xml.Serialization.XmlSerializer xmlSerializer;
            System.IO.StreamReader sr;
            try
            {
                xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(CHxSim));
                using (sr = new System.IO.StreamReader(filename))
                    hxs = ((CHxSim)(xmlSerializer.Deserialize(sr)));
                hxs.Initialize();
            }
            catch (Exception err)
            {
                if (ShowMsg) Interaction.MsgBox(err.Message, MsgBoxStyle.Exclamation, "파일 열기 오류");
                else
                {
                    hxs = new CHxSim();
                }
            }
            return hxs;
        }

        /// <summary>
        /// These are property-grid rows: each getter formats HX state, and the empty setters make
        /// edits in the grid have no effect. FinType has no getter.
        /// </summary>
        [Category("Geometry"), Bindable(true), DisplayName(" Fin Type")]
        public String FinType
        {
            set { }
        }

        /// <summary>
        /// HX.fp is stored in metres and multiplied by 1000 for display in mm.
        /// </summary>
        [Category("Geometry"), Bindable(true), DisplayName(" Fin Pitch")]
        public string FinPitch
        {
            get { return (HX.fp * 1000).ToString() + " mm"; }
            set { }
        }

        [Category("Geometry"), Bindable(true), DisplayName(" Hx Width")]
        public string FinWidth
        {
            get { return (HX.w * 1000).ToString() + " mm"; }
            set { }
        }

        [Category("Geometry"), Bindable(true), DisplayName(" Row")]
        public string Rows
        {
            get { return HX.nr.ToString(); }
            set { }
        }

        [Category("Geometry"), Bindable(true), DisplayName(" Step")]
        public string Tubes
        {
            get { return HX.nt.ToString(); }
            set { }
        }

        /// <summary>
        /// Air temperatures are held in K and shown in °C; the DefaultSetting value 27 + 273.15
        /// shows as 27 °C.
        /// </summary>
        [Category("Air Inlet"), Bindable(true), DisplayName(" Db")]
        public string AirDb
        {
            get { return String.Format("{0:0.##} °C", HX.AirIn.DB - 273.15); }
            set { }
        }

        [Category("Air Inlet"), Bindable(true), DisplayName(" Wb")]
        public string AirWb
        {
            get { return String.Format("{0:0.00} °C", HX.AirIn.WB - 273.15); }
            set { }
        }

        /// <summary>
        /// RH is a fraction, so 0.5 shows as 50.00 %RH.
        /// </summary>
        [Category("Air Inlet"), Bindable(true), DisplayName(" Rh")]
        public string AirRh
        {
            get { return (HX.AirIn.RH * 100).ToString("0.00") + " %RH"; }
            set { }
        }

        [Category("Air Inlet"), Bindable(true), DisplayName(" Air Velocity")]
        public string AirVelocity
        {
            // Flowrate divided by Front_Area; 0.5 over 0.25 shows as 2.00 m/s. A fin type outside
            // 1 to 12 makes the area 0.
            get { return (HX.AirIn.Flowrate / Front_Area()).ToString("0.00") + " m/s"; }
            set { }
        }

        [Category("Air Inlet"), Bindable(true), DisplayName(" Airflow")]
        public string AirVolume
        {
            // The 60 is formatted and then parsed back to 60, so the row shows Flowrate times 60
            // in m³/min.
            get { return Conversions.ToString(HX.AirIn.Flowrate * Conversions.ToDouble(60.ToString("0.00"))) + " m³/min"; }
            set { }
        }

        [Category("Air Inlet"), Bindable(true), DisplayName(" Correction factor(h, dP)")]
        public string CoffAir
        {
            // Joins fha and fpda with up to two decimals; the defaults give "1, 1".
            get { string result = ""; 
                    result+= HX.fha.ToString("0.##") + ", ";
                    result+= HX.fpda.ToString("0.##");
                    return result; 
                }
            set { }
        }

        [Category("Air Outlet"), Bindable(true), DisplayName(" Db")]

        public string AirDb1
        {
            get { return String.Format("{0:0.##} °C", HX.AirOut.DB - 273.15); }
            set { }
        }

        [Category("Air Outlet"), Bindable(true), DisplayName(" Wb")]
        public string AirWb1
        {
            get { return String.Format("{0:0.00} °C", HX.AirOut.WB - 273.15); }
            set { }
        }

        [Category("Air Outlet"), Bindable(true), DisplayName(" Rh")]
        public string AirRh1
        {
            get { return (HX.AirOut.RH * 100).ToString("0.00") + " %RH"; }
            set { }
        }

        /// <summary>
        /// The Capability rows return the raw HX results as numbers, without units.
        /// </summary>
        [Category("Capability"), Bindable(true), DisplayName(" Capacity")]
        public Double q_sum
        {
            get { return HX.q_sum; }
            set { }
        }

        [Category("Capability"), Bindable(true), DisplayName(" Sensible Heat")]
        public Double q_sen
        {
            get { return HX.q_sen; }
            set { }
        }

        [Category("Capability"), Bindable(true), DisplayName(" Latent Heat")]
        public Double q_lat
        {
            get { return HX.q_lat; }
            set { }
        }

        [Category("Capability"), Bindable(true), DisplayName(" Sensible Heat Ratio")]
        public Double q_senratio
        {
            get { return HX.q_senratio; }
            set { }
        }

        public  override void CyclePar()
        {
            HX.CyclePar();
        }

        public override double RefCharge
        {
            get
            {
                return mRefCharge;
            }
            set
            {
                mRefCharge = value;
            }
        }
        
        /// <summary>
        /// Lists show the HX name when one is set, and the base text otherwise.
        /// </summary>
        public override string ToString()
        {
             if (!String.IsNullOrEmpty(HX.Name))return  HX.Name;else return  base.ToString();
        }
    }
}
