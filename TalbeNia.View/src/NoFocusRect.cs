/*
 * Infragistics draw filter that suppresses the focus rectangle: it asks only for the
 * BeforeDrawFocus phase and returns true there, which skips the default focus drawing.
 */
using Infragistics.Win;

namespace TalbeNia.View
{
    public class NoFocusRect : IUIElementDrawFilter
    {
        public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
        {
            return true;
        }

        public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
        {
            return Infragistics.Win.DrawPhase.BeforeDrawFocus;
        }
    }
}
