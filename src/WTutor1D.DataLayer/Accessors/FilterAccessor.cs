namespace WTutor1D.DataLayer.Accessors
{
    using System.Collections.Generic;
    using System;

    using WTutor1D.DataLayer.Helpers;

    /// <summary>
    /// Allows to read/write filters.
    /// </summary>
    public class FilterAccessor
    {
        /// <summary>
        /// ''Default'' family.
        /// </summary>
        private XmlFamily _defaultFamily;

        /// <summary>
        /// List of user families.
        /// </summary>
        private List<XmlFamily> _userFamilies;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterAccessor" /> class.
        /// </summary>
        /// <exception cref="System.ArgumentException">Failed to load default family.</exception>
        public FilterAccessor()
        {
            this._defaultFamily = this.LoadDefaultFamily();
            if (this._defaultFamily == null)
            {
                throw new ArgumentException($"Failed to load default family.");
            }

            this._userFamilies = this.LoadUserFamilies();
        }

        /// <summary>
        /// Returns user families.
        /// </summary>
        /// <returns>User families.</returns>
        public List<XmlFamily> GetUserFamilies()
        {
            return this._userFamilies;
        }

        /// <summary>
        /// Returns default family.
        /// </summary>
        /// <returns>Default family.</returns>
        public XmlFamily GetDefaultFamily()
        {
            return this._defaultFamily;
        }

        /// <summary>
        /// Loads user families.
        /// </summary>
        /// <returns>User families.</returns>
        private List<XmlFamily> LoadUserFamilies()
        {
            var families = new List<XmlFamily>();

            foreach (var path in FileHelper.GetFileNames(InitialValues.FilterFolder, "*.xml"))
            {
                var family = XmlHelper.Deserialize<XmlFamily>(
                    FileHelper.ReadAllText(path),
                    InitialValues.FilterSchemaContent);
                if (family != null)
                {
                    families.Add(family);
                }
            }

            return families;
        }

        /// <summary>
        /// Load 'default' family.
        /// </summary>
        /// <returns>'Default' family.</returns>
        private XmlFamily LoadDefaultFamily()
        {
            return XmlHelper.Deserialize<XmlFamily>(
                InitialValues.DefaultFilterContent,
                InitialValues.FilterSchemaContent);
        }
    }
}
