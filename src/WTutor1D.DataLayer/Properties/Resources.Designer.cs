namespace WTutor1D.DataLayer.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("WTutor1D.DataLayer.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string DefaultFilter
        {
            get
            {
                return ResourceManager.GetString("DefaultFilter", resourceCulture);
            }
        }

        public static string DefaultFilterSchema
        {
            get
            {
                return ResourceManager.GetString("DefaultFilterSchema", resourceCulture);
            }
        }

        public static string DefaultLanguageSchema
        {
            get
            {
                return ResourceManager.GetString("DefaultLanguageSchema", resourceCulture);
            }
        }

        public static string DefaultStartSignal
        {
            get
            {
                return ResourceManager.GetString("DefaultStartSignal", resourceCulture);
            }
        }

        public static string SettingsSchema
        {
            get
            {
                return ResourceManager.GetString("SettingsSchema", resourceCulture);
            }
        }
    }
}
