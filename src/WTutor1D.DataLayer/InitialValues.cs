namespace WTutor1D.DataLayer
{
    using System.IO;

    using WTutor1D.DataLayer.Properties;

    /// <summary>
    /// Creates and provides defaults, paths and schemes.
    /// </summary>
    internal static class InitialValues
    {
        /// <summary>
        /// Gets the settings path.
        /// </summary>
        public static string SettingsPath => "Settings.xml";

        /// <summary>
        /// Gets the settings schema content.
        /// </summary>
        public static string SettingsSchemaContent => Resources.SettingsSchema;

        /// <summary>
        /// Gets the language folder.
        /// </summary>
        public static string LangFolder => "Languages";

        /// <summary>
        /// Gets the language schema content.
        /// </summary>
        public static string LangSchemaContent => Resources.DefaultLanguageSchema;

        /// <summary>
        /// Gets the signal folder.
        /// </summary>
        public static string SignalFolder => "Signals";

        /// <summary>
        /// Gets the start signal path.
        /// </summary>
        public static string StartSignalPath => Path.Combine(SignalFolder, "StartSignal");

        /// <summary>
        /// Gets the default start signal content.
        /// </summary>
        public static string DefaultStartSignalContent => Resources.DefaultStartSignal;

        /// <summary>
        /// Gets the filter folder.
        /// </summary>
        public static string FilterFolder => "Filters";

        /// <summary>
        /// Gets the filter schema content.
        /// </summary>
        public static string FilterSchemaContent => Resources.DefaultFilterSchema;

        /// <summary>
        /// Gets the default filter content.
        /// </summary>
        public static string DefaultFilterContent => Resources.DefaultFilter;
    }
}
