namespace WTutor1D.DataLayer.Accessors
{
    using System.Collections.Generic;

    using WTutor1D.DataLayer.Helpers;

    /// <summary>
    /// Allows to read languages.
    /// </summary>
    public class LanguageAccessor
    {
        /// <summary>
        /// List of user languages.
        /// </summary>
        private List<XmlLanguage> _userLanguages = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguageAccessor" /> class.
        /// </summary>
        public LanguageAccessor()
        {
            this._userLanguages = this.LoadUserLanguages();
        }

        /// <summary>
        /// Returns user languages.
        /// </summary>
        /// <returns>User languages.</returns>
        public List<XmlLanguage> GetUserLanguages()
        {
            return this._userLanguages;
        }

        /// <summary>
        /// Load user languages.
        /// </summary>
        /// <returns>User languages.</returns>
        private List<XmlLanguage> LoadUserLanguages()
        {
            var languages = new List<XmlLanguage>();

            foreach (var path in FileHelper.GetFileNames(InitialValues.LangFolder, "*.xml"))
            {
                var lang = XmlHelper.Deserialize<XmlLanguage>(
                    FileHelper.ReadAllText(path),
                    InitialValues.LangSchemaContent);
                if (lang != null)
                {
                    languages.Add(lang);
                }
            }

            return languages;
        }
    }
}
