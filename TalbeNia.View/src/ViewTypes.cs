using System;

namespace TalbeNia.View
{
    /// <summary>Where the program sits on the network: on the units' line (set layer) or a controller's (control layer).</summary>
    public enum NetworkLayer
    {
        SetLayer, ControlLayer, SL = SetLayer, CL = ControlLayer
    }

    /// <summary>The link state shown by the status bar's image.</summary>
    public enum CommunicationStatusColor
    {
        Stop, Connected, Receiving, Resend, Disconnected
    }

    /// <summary>A combo box entry with a value behind its text.</summary>
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>An indoor unit chosen in the hardware test.</summary>
    public class SelectedIndoor
    {
    }
}
