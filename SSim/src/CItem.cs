using System;

namespace SSim
{
    /// <summary>
    /// A component of a refrigerant cycle: its refrigerant inlet and outlet states, its share of
    /// the flow and the refrigerant charge it holds.
    /// </summary>
    [Serializable]
    public class CItem
    {
        State m_Inlet;
        State m_Outlet;
        double m_FlowRatio = 1;
        double m_RefCharge;

        public virtual State Inlet
        {
            get { return m_Inlet; }
            set { m_Inlet = value; }
        }

        public virtual State Outlet
        {
            get { return m_Outlet; }
            set { m_Outlet = value; }
        }

        public virtual double FlowRatio
        {
            get { return m_FlowRatio; }
            set { m_FlowRatio = value; }
        }

        /// <summary>
        /// Refrigerant charge (kg).
        /// </summary>
        public virtual double RefCharge
        {
            get { return m_RefCharge; }
            set { m_RefCharge = value; }
        }

        /// <summary>
        /// Recomputes the component's parameters from its inputs.
        /// </summary>
        public virtual void CyclePar()
        {
        }
    }
}
