using System.Drawing;

namespace MileMex
{
    /// <summary>
    /// Process-wide settings shared through static fields.
    /// </summary>
    public class ConfigurationSettings
    {
        /// <summary>
        /// The icon of the dialogs in this library; the program sets it when it starts.
        /// </summary>
        public static Icon Icon;
    }
}
