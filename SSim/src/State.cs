using System;
using SSim.Shared;

namespace SSim
{
    /// <summary>
    /// A refrigerant state from pressure p (Pa) and enthalpy h (J/kg), with its temperature T (K)
    /// and quality x (below 0 subcooled, above 1 superheated) from mdlMain.CurRef.
    /// </summary>
    [Serializable]
    public class State
    {
        public double p, h, T, x;

        public State()
        {
        }

        public State(double p, double h)
        {
            this.p = p;
            this.h = h;
            if (mdlMain.CurRef != null) mdlMain.CurRef.PH(p, h, out T, out x);
        }
    }
}
