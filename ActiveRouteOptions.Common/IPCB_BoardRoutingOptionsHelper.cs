using PCB;
using ActiveRouter;
using System;
using System.Globalization;
using System.Linq;

namespace ActiveRouteOptions.Common
{
    /// <summary>
    /// Extension methods that keep meander tuning options as invariant-culture text under fixed
    /// keys on IPCB_BoardRoutingOptions. Each getter falls back to its Def constant whenever the
    /// stored text is absent, unparsable or out of range.
    /// </summary>
    public static class IPCB_BoardRoutingOptionsHelper
    {
        /// <summary>Default value for IncreaseSpacing</summary>
        public const long DefIncreaseSpacing = 0;
        /// <summary>Default value for DiffPairMaxAmplitude</summary>
        public const long DefDiffPairMaxAmplitude = 1000000;
        /// <summary>Default value for DiffPairMinSpace</summary>
        public const long DefDiffPairMinSpace = 200000;
        /// <summary>Default value for DiffPairBumpHeight</summary>
        public const long DefDiffPairBumpHeight = 100000;
        /// <summary>Default value for SingleEndedMaxAmplitude</summary>
        public const long DefSingleEndedMaxAmplitude = 1000000;
        /// <summary>Default value for SingleEndedMinSpace</summary>
        public const long DefSingleEndedMinSpace = 200000;
        /// <summary>Default value for MeanderControlPercent</summary>
        public const int DefMeanderControlPercent = 30;
        /// <summary>Default value for DiffPairCornerStyle</summary>
        public const EnumCornerStyle DefDiffPairCornerStyle = EnumCornerStyle.MiteredWithLines;
        /// <summary>Default value for SingleEndedCornerStyle</summary>
        public const EnumCornerStyle DefSingleEndedCornerStyle = EnumCornerStyle.MiteredWithLines;

        /// <summary>
        /// These key strings identify values already stored on boards, so renaming one makes
        /// previously saved values unreadable, and they then read back as defaults.
        /// </summary>
        private const string ParamIncreaseSpacing = "increaseSpacing";
        private const string ParamDiffPairMaxAmplitude = "diffPairMaxAmplitude";
        private const string ParamDiffPairMinSpace = "diffPairMinSpace";
        private const string ParamDiffPairBumpHeight = "diffPairBumpHeight";
        private const string ParamSingleEndedMaxAmplitude = "singleEndedMaxAmplitude";
        private const string ParamSingleEndedMinSpace = "singleEndedMinSpace";
        private const string ParamMeanderControlPercent = "meanderControlPercent";
        private const string ParamDiffPairCornerStyle = "diffPairCornerStyle";
        private const string ParamSingleEndedCornerStyle = "singleEndedCornerStyle";

        #region Getters

        /// <summary>Returns the spacing used to increase spacing in meandering routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static long GetIncreaseSpacing(this IPCB_BoardRoutingOptions options)
        {
            return options.GetLongValue(ParamIncreaseSpacing, DefIncreaseSpacing);
        }
        /// <summary>Returns the maximal width of the meander area for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static long GetDiffPairMaxAmplitude(this IPCB_BoardRoutingOptions options)
        {
            return options.GetLongValue(ParamDiffPairMaxAmplitude, DefDiffPairMaxAmplitude);
        }
        /// <summary>Returns the minimum distance between wires for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static long GetDiffPairMinSpace(this IPCB_BoardRoutingOptions options)
        {
            return options.GetLongValue(ParamDiffPairMinSpace, DefDiffPairMinSpace);
        }
        /// <summary>Returns the height of the bump (between wires) for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static long GetDiffPairBumpHeight(this IPCB_BoardRoutingOptions options)
        {
            return options.GetLongValue(ParamDiffPairBumpHeight, DefDiffPairBumpHeight);
        }
        /// <summary>Returns the maximal width of the meander area for single ended routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static long GetSingleEndedMaxAmplitude(this IPCB_BoardRoutingOptions options)
        {
            return options.GetLongValue(ParamSingleEndedMaxAmplitude, DefSingleEndedMaxAmplitude);
        }
        /// <summary>Returns the minimum distance between routing and walls for single ended routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static long GetSingleEndedMinSpace(this IPCB_BoardRoutingOptions options)
        {
            return options.GetLongValue(ParamSingleEndedMinSpace, DefSingleEndedMinSpace);
        }
        /// <summary>Returns the maximal bump width as a percentage of amplitude</summary>
        /// <param name="options">Board routing options extended</param>
        public static int GetMeanderControlPercent(this IPCB_BoardRoutingOptions options)
        {
            // Unlike the plain long getters, this one rejects values outside 0 to 100, so a stored
            // 150 reads back as 30.
            return options.GetPercentValue(ParamMeanderControlPercent, DefMeanderControlPercent);
        }
        /// <summary>Returns the corner style for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static EnumCornerStyle GetDiffPairCornerStyle(this IPCB_BoardRoutingOptions options)
        {
            return options.GetEnumCornerStyleValue(ParamDiffPairCornerStyle, DefDiffPairCornerStyle);
        }
        /// <summary>Returns the corner style for single ended routing</summary>
        /// <param name="options">Board routing options extended</param>
        public static EnumCornerStyle GetSingleEndedCornerStyle(this IPCB_BoardRoutingOptions options)
        {
            return options.GetEnumCornerStyleValue(ParamSingleEndedCornerStyle, DefSingleEndedCornerStyle);
        }
        #endregion // Getters

        #region Setters

        /// <summary>Sets the spacing used to increase spacing in the meandering routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetIncreaseSpacing(this IPCB_BoardRoutingOptions options, long value)
        {
            // No range check is applied on write or read, so negative values round-trip unchanged.
            options.SetLongValue(ParamIncreaseSpacing, value);
        }
        /// <summary>Sets the minimum distance between wires for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetDiffPairMinSpace(this IPCB_BoardRoutingOptions options, long value)
        {
            options.SetLongValue(ParamDiffPairMinSpace, value);
        }
        /// <summary>Sets the maximal width of the meander area for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetDiffPairMaxAmplitude(this IPCB_BoardRoutingOptions options, long value)
        {
            options.SetLongValue(ParamDiffPairMaxAmplitude, value);
        }
        /// <summary>Sets the height of the bump (between wires) for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetDiffPairBumpHeight(this IPCB_BoardRoutingOptions options, long value)
        {
            options.SetLongValue(ParamDiffPairBumpHeight, value);
        }
        /// <summary>Sets the maximal width of the meander area for single ended routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetSingleEndedMaxAmplitude(this IPCB_BoardRoutingOptions options, long value)
        {
            options.SetLongValue(ParamSingleEndedMaxAmplitude, value);
        }
        /// <summary>Sets the minimum distance between routing and walls for single ended routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetSingleEndedMinSpace(this IPCB_BoardRoutingOptions options, long value)
        {
            options.SetLongValue(ParamSingleEndedMinSpace, value);
        }
        /// <summary>Sets the maximal bump width as a percentage of amplitude</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetMeanderControlPercent(this IPCB_BoardRoutingOptions options, int value)
        {
            // Setters do not validate their input. A value stored here outside 0 to 100 is kept,
            // but the getter reports the default instead.
            options.SetIntValue(ParamMeanderControlPercent, value);
        }
        /// <summary>Sets the corner style for differential routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetDiffPairCornerStyle(this IPCB_BoardRoutingOptions options, EnumCornerStyle value)
        {
            // Setters do not validate. An out-of-range style cast to EnumCornerStyle is stored as
            // given, and the getter then returns DefDiffPairCornerStyle.
            options.SetEnumCornerStyleValue(ParamDiffPairCornerStyle, value);
        }
        /// <summary>Sets the corner style for single ended routing</summary>
        /// <param name="options">Board routing options extended</param>
        /// <param name="value">New value</param>
        public static void SetSingleEndedCornerStyle(this IPCB_BoardRoutingOptions options, EnumCornerStyle value)
        {
            options.SetEnumCornerStyleValue(ParamSingleEndedCornerStyle, value);
        }
        #endregion // Setters

        private static int GetIntValue(this IPCB_BoardRoutingOptions options, string key, int defValue) 
        {
            int result;
            string value = options.GetState_Value(key);
            // A missing key, an empty string, text with a decimal point or thousands separator,
            // and any number beyond the int range all fail TryParse and return the default instead
            // of throwing.
            if (!int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return defValue;
            }
            return result;
        }

        private static long GetLongValue(this IPCB_BoardRoutingOptions options, string key, long defValue)
        {
            long result;
            string value = options.GetState_Value(key);
            // The same fallback rules apply here, but with the long range; no range check follows,
            // so negative or zero spacings and amplitudes are returned as stored.
            if (!long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out result))
            {
                return defValue;
            }
            return result;
        }

        private static int GetPercentValue(this IPCB_BoardRoutingOptions options, string key, int defValue)
        {
            int result = options.GetIntValue(key, defValue);
            // Bounds are inclusive: 0 and 100 are kept, while -1 or 101 fall back to the default,
            // for example 30 for MeanderControlPercent.
            if (result < 0 || result > 100)
            {
                return defValue;
            }
            return result;
        }

        private static EnumCornerStyle GetEnumCornerStyleValue(this IPCB_BoardRoutingOptions options, string key, EnumCornerStyle defValue)
        {
            // The default is passed through as an int so that a missing or unparsable value yields
            // defValue, which then passes the range check below.
            EnumCornerStyle result = (EnumCornerStyle)options.GetIntValue(key, (int)defValue);
            // Min and Max are taken over the declared members only, so a stored integer that falls
            // between two members but is not itself declared still passes the range check and is
            // returned as an undeclared enum value.
            EnumCornerStyle minValue = Enum.GetValues(typeof(EnumCornerStyle)).Cast<EnumCornerStyle>().Min();
            EnumCornerStyle maxValue = Enum.GetValues(typeof(EnumCornerStyle)).Cast<EnumCornerStyle>().Max();
            // Any stored number outside the declared range, including a negative one, yields the
            // caller's default rather than an undefined corner style.
            if (result < minValue || result > maxValue)
            {
                return defValue;
            }
            return result;
        }

        private static void SetIntValue(this IPCB_BoardRoutingOptions options, string key, int value)
        {
            // Invariant culture keeps the stored text in the same form that the invariant parse in
            // GetIntValue expects, so a round trip does not depend on the user's locale.
            options.SetState_Value(key, value.ToString(CultureInfo.InvariantCulture));
        }

        private static void SetLongValue(this IPCB_BoardRoutingOptions options, string key, long value)
        {
            // This must stay paired with the invariant long.TryParse in GetLongValue; otherwise a
            // culture-specific sign or digit form could be stored and later read back as the
            // default.
            options.SetState_Value(key, value.ToString(CultureInfo.InvariantCulture));
        }

        private static void SetEnumCornerStyleValue(this IPCB_BoardRoutingOptions options, string key, EnumCornerStyle value)
        {
            // The corner style is stored as its underlying integer, not its name, so
            // GetEnumCornerStyleValue can read it back through GetIntValue and apply its range
            // check.
            options.SetIntValue(key, (int)value);
        }
    }
}
