/*
 * Holds one air state (dry bulb, wet bulb, relative humidity, pressure, flow rate) as an item, and
 * shows it read-only in a property grid. The grid properties only read the public fields, and the
 * inherited inlet, outlet, flow-ratio and charge members are hidden from it.
 */
using System;
using System.ComponentModel;

namespace SSim
{
    [Serializable]
    public class CAir : CItem
    {
        /// <summary>
        /// These public fields are the only storage, so code can change them directly even though
        /// the grid cannot.
        /// </summary>
        public double DB, WB, RH, Pres, Flowrate;

        [Category("Air Condition"), DisplayName("Dry Bulb T.")]
        [Description("건구온도 입니다.")]
        public double pDB
        {
            get { return DB; }
            // Empty setter: values typed into the grid are discarded and the field is unchanged.
            set { }
        }
         
        [Description("습구온도 입니다."), DisplayName("Wet Bulb T.")]
        [Category("Air Condition")]
        public double pWB
        {
            get { return WB; }
            set { }
        }
        
        [Description("상대습도 입니다."), DisplayName("Relative humidity")]
        [Category("Air Condition")]
        public double pRH
		{
			get { return RH; }
			set { }
		}
		
        [Category("Air Condition"), Browsable(false), Description("온도 입니다.\n계산된 온도입니다."), DisplayName("Barometric pressure")]
        public double pPres
        {
            get { return Pres; }
            set { }
        }
        
        [Category("Air Condition"), Description("풍량 입니다."), DisplayName("Air flowrate")]
        public double pFlowrate
        {
            get { return Flowrate; }
            set { }
        }
        
        /// <summary>
        /// Overridden only to attach Browsable(false); the get and set pass straight through to the
        /// base.
        /// </summary>
        [Browsable(false)]
        public override State Inlet
        {
            get { return base.Inlet; }
            set
            {
                base.Inlet = value;
             }
        }

        [Browsable(false)]
        public override State Outlet
        {
            get
            {
                return base.Outlet;
            }
            set
            {
                base.Outlet = value;
            }
        }
        
        [Browsable(false)]
        public override double FlowRatio
        {
            get { return base.FlowRatio; }
            set { base.FlowRatio = value; }
        }
        
        [Browsable(false)]
        public override double RefCharge
        {
            get { return base.RefCharge; }
            set { base.RefCharge = value; }
        }

        public CAir()
        {
            
        }

        /// <summary>
        /// Pres and Flowrate keep their default of zero here.
        /// </summary>
        public CAir(double db, double wb)
        {
            DB = db;
            WB = wb;
            double y = 0;
            double xr = 0;
            // Humidity is always computed at 101325 Pa, whatever Pres holds; DB and WB are passed
            // by ref, so the call may rewrite them.
            CAirProp.humid(ref DB, ref WB, 101325, ref y, ref xr);
            // RH takes the value humid returns through xr; the value in y is not kept.
            RH = xr;
        }
    }
}
