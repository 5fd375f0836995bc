/*
 * Reads unit names into MeasureType, converts values between units of one group and gives each
 * unit's display symbol. Temperatures convert by formula. Pressure, power and capacity convert
 * through a factor table by way of their group's SI unit.
 */
using System;
using System.Collections.Generic;

namespace TalbeNia.Shared
{
    /// <summary>Units of measure. The spellings the parts use for one unit name the same member.</summary>
    public enum MeasureType
    {
        /// <summary>
        /// An alias has the same value as its main member, so comparing or switching on Celsius
        /// also matches Celcius and SI_TEMP.
        /// </summary>
        None, Celsius, Celcius = Celsius, SI_TEMP = Celsius, Fahrenheit, IP_TEMP = Fahrenheit, Percent, KJKgDA, watt,
        SI_PRES, IP_PRES, SI_POWER_KW, IP_POWER_KBTUH, IP_POWER_HP, SI_CAPA_KW, IP_CAPA_KBTUH
    }

    public static class Metric
    {
        /// <summary>How many of each unit make one of its group's SI unit (kPa, kW).</summary>
        private static readonly Dictionary<MeasureType, double> PerSIUnit = new Dictionary<MeasureType, double>
        {
            { MeasureType.SI_PRES, 1 }, { MeasureType.IP_PRES, 0.1450377 },
            { MeasureType.SI_POWER_KW, 1 }, { MeasureType.IP_POWER_KBTUH, 3.412142 }, { MeasureType.IP_POWER_HP, 1.341022 },
            { MeasureType.SI_CAPA_KW, 1 }, { MeasureType.IP_CAPA_KBTUH, 3.412142 }
        };

        /// <summary>The unit named in a rule file's Unit element; None when it names none.</summary>
        public static MeasureType Parse(string text)
        {
            MeasureType unit;
            // Matching ignores case after trimming, and any name that matches no member gives
            // None.
            return Enum.TryParse(text.Trim(), true, out unit) ? unit : MeasureType.None;
        }

        public static double Convert(MeasureType from, MeasureType to, double value)
        {
            if (from == to) return value;
            // For example, 25 °C gives 25 * 9 / 5 + 32 = 77 °F.
            if (from == MeasureType.Celsius && to == MeasureType.Fahrenheit) return value * 9 / 5 + 32;
            if (from == MeasureType.Fahrenheit && to == MeasureType.Celsius) return (value - 32) * 5 / 9;
            // Dividing by the source factor gives the SI amount and multiplying gives the target,
            // so 100 kPa to psi is 100 / 1 * 0.1450377 = 14.50377; a unit missing from the table
            // throws here unless from equals to.
            return value / PerSIUnit[from] * PerSIUnit[to];
        }

        public static string ToString(MeasureType unit)
        {
            switch (unit)
            {
                case MeasureType.Celsius: return "°C";
                case MeasureType.Fahrenheit: return "°F";
                case MeasureType.Percent: return "%";
                case MeasureType.KJKgDA: return "kJ/kg";
                case MeasureType.watt: return "W";
                case MeasureType.SI_PRES: return "kPa";
                case MeasureType.IP_PRES: return "psi";
                // Power and capacity in the same system show the same symbol.
                case MeasureType.SI_POWER_KW: case MeasureType.SI_CAPA_KW: return "kW";
                case MeasureType.IP_POWER_KBTUH: case MeasureType.IP_CAPA_KBTUH: return "kBtu/h";
                case MeasureType.IP_POWER_HP: return "HP";
                // None and any unit without a symbol show as an empty string.
                default: return "";
            }
        }
    }
}
