using System;
using System.Collections.Generic;

namespace SSim.Shared
{
    /// <summary>
    /// State shared by the whole simulation.
    /// </summary>
    public static class mdlMain
    {
        /// <summary>
        /// Messages of the current run; null when nobody listens.
        /// </summary>
        public static List<string> MsgList;

        /// <summary>
        /// The refrigerant of the current run.
        /// </summary>
        public static CProp CurRef;
    }

    public enum enumCalcMode
    {
        EvapMode = 0,
        CondMode = 1
    }
}
