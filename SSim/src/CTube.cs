using System;

namespace SSim
{
    /// <summary>
    /// One tube of the coil. CHx fills in its flow and pressures when it rates the coil.
    /// </summary>
    [Serializable]
    public class CTube
    {
        /// <summary>
        /// Row (0 faces the incoming air) and step (place across the face, 0 to nt - 1).
        /// </summary>
        public int row, step;

        /// <summary>
        /// Share of tmr that runs through this tube.
        /// </summary>
        public double FlowRatio = 1;

        /// <summary>
        /// Coil refrigerant flow (kg/s) that FlowRatio applies to.
        /// </summary>
        public double tmr;

        /// <summary>
        /// Refrigerant pressure at the tube inlet and outlet (Pa).
        /// </summary>
        public double pprin, pprout;
    }
}
