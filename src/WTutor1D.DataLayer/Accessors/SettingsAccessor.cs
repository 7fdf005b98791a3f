namespace WTutor1D.DataLayer.Accessors
{
    using WTutor1D.DataLayer.Helpers;
    using WTutor1D.DataLayer.Schemas;

    /// <summary>
    /// Allows to read settings.
    /// </summary>
    public class SettingsAccessor
    {
        /// <summary>
        /// Return XML serializable settings.
        /// </summary>
        /// <returns>Settings.</returns>
        public XmlSettings GetSettings()
        {
            var content = FileHelper.ReadAllText(InitialValues.SettingsPath);
            return XmlHelper.Deserialize<XmlSettings>(content, InitialValues.SettingsSchemaContent);
        }

        /// <summary>
        /// Set settings.
        /// </summary>
        /// <param name="settings">Settings.</param>
        public void SetSettings(XmlSettings settings)
        {
            string content = XmlHelper.Serialize(settings);
            FileHelper.WriteAllText(InitialValues.SettingsPath, content);
        }
    }
}
