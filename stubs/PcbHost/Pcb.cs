// Stand-in for the PCB design program that loads the plug-in: the board's routing options.
using System.Collections.Generic;

namespace PCB
{
    /// <summary>
    /// The board's routing options, which keep text under a key.
    /// </summary>
    public interface IPCB_BoardRoutingOptions
    {
        /// <summary>Returns the text kept under the key, or null when there is none.</summary>
        string GetState_Value(string key);

        /// <summary>Keeps the text under the key.</summary>
        void SetState_Value(string key, string value);
    }

    /// <summary>
    /// Stand-in routing options that keep the text they are given under its key.
    /// </summary>
    public class BoardRoutingOptions : IPCB_BoardRoutingOptions
    {
        private readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>Returns the text kept under the key, or null when there is none.</summary>
        public string GetState_Value(string key)
        {
            string value;
            values.TryGetValue(key, out value);
            return value;
        }

        /// <summary>Keeps the text under the key.</summary>
        public void SetState_Value(string key, string value)
        {
            values[key] = value;
        }
    }
}

namespace ActiveRouter
{
    /// <summary>
    /// The router's corner styles.
    /// </summary>
    public enum EnumCornerStyle
    {
        NinetyDegrees,
        MiteredWithLines,
        Radial
    }
}
