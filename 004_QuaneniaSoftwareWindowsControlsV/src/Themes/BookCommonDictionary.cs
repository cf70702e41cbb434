namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    /// <summary>
    /// Represents the base class for all common Book themed resource dictionaries.
    /// </summary>
    public abstract class BookCommonDictionary : BookBaseDictionary {

    }
}




namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Aero normal color theme dictionary.
    /// </summary>
    public sealed class BookAeroNormalColorDictionary : BookCommonDictionary {
		private static BookAeroNormalColorDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookAeroNormalColorDictionary Instance {
            get {
				if (instance == null) instance = new BookAeroNormalColorDictionary();
				return instance;
            }
        }


        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookAeroNormalColor.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.AeroNormalColor.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Classic theme dictionary.
    /// </summary>
    public sealed class BookClassicDictionary : BookCommonDictionary {
		private static BookClassicDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookClassicDictionary Instance {
            get {
				if (instance == null) instance = new BookClassicDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookClassic.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.Classic.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Luna homestead theme dictionary.
    /// </summary>
    public sealed class BookLunaHomesteadDictionary : BookCommonDictionary {
		private static BookLunaHomesteadDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookLunaHomesteadDictionary Instance {
            get {
				if (instance == null) instance = new BookLunaHomesteadDictionary();
				return instance;
            }
        }


        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookLunaHomestead.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.LunaHomestead.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Luna metallic theme dictionary.
    /// </summary>
    public sealed class BookLunaMetallicDictionary : BookCommonDictionary {
		private static BookLunaMetallicDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookLunaMetallicDictionary Instance {
            get {
				if (instance == null) instance = new BookLunaMetallicDictionary();
				return instance;
            }
        }


        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookLunaMetallic.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.LunaMetallic.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Luna normal color theme dictionary.
    /// </summary>
    public sealed class BookLunaNormalColorDictionary : BookCommonDictionary {
		private static BookLunaNormalColorDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookLunaNormalColorDictionary Instance {
            get {
				if (instance == null) instance = new BookLunaNormalColorDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookLunaNormalColor.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.LunaNormalColor.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Office2007 black theme dictionary.
    /// </summary>
    public sealed class BookOffice2007BlackDictionary : BookCommonDictionary {
		private static BookOffice2007BlackDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookOffice2007BlackDictionary Instance {
            get {
				if (instance == null) instance = new BookOffice2007BlackDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookOffice2007Black.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.Office2007Black.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Office2007 blue theme dictionary.
    /// </summary>
    public sealed class BookOffice2007BlueDictionary : BookCommonDictionary {
		private static BookOffice2007BlueDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookOffice2007BlueDictionary Instance {
            get {
				if (instance == null) instance = new BookOffice2007BlueDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookOffice2007Blue.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.Office2007Blue.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Office2007 silver theme dictionary.
    /// </summary>
    public sealed class BookOffice2007SilverDictionary : BookCommonDictionary {
		private static BookOffice2007SilverDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookOffice2007SilverDictionary Instance {
            get {
				if (instance == null) instance = new BookOffice2007SilverDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookOffice2007Silver.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.Office2007Silver.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Royale normal color theme dictionary.
    /// </summary>
    public sealed class BookRoyaleNormalColorDictionary : BookCommonDictionary {
		private static BookRoyaleNormalColorDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookRoyaleNormalColorDictionary Instance {
            get {
				if (instance == null) instance = new BookRoyaleNormalColorDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookRoyaleNormalColor.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.RoyaleNormalColor.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Office2010 black theme dictionary.
    /// </summary>
    public sealed class BookOffice2010BlackDictionary : BookCommonDictionary {
		private static BookOffice2010BlackDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookOffice2010BlackDictionary Instance {
            get {
				if (instance == null) instance = new BookOffice2010BlackDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookOffice2010Black.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.Office2010Black.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Office2010 blue theme dictionary.
    /// </summary>
    public sealed class BookOffice2010BlueDictionary : BookCommonDictionary {
		private static BookOffice2010BlueDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookOffice2010BlueDictionary Instance {
            get {
				if (instance == null) instance = new BookOffice2010BlueDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookOffice2010Blue.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.Office2010Blue.ToString(); } }
    }
}

namespace QuaneniaSoftware.Windows.Controls.Views.Themes {
    using QuaneniaSoftware.Windows.Themes;

    using System;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Represents the Office2010 silver theme dictionary.
    /// </summary>
    public sealed class BookOffice2010SilverDictionary : BookCommonDictionary {
		private static BookOffice2010SilverDictionary instance;

		
        // Gets the singleton instance
        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        public static BookOffice2010SilverDictionary Instance {
            get {
				if (instance == null) instance = new BookOffice2010SilverDictionary();
				return instance;
            }
        }

        /// <summary>
        /// Gets the URI to the resource dictionary.
        /// </summary>
        public override Uri LocationUri { get { return new Uri(String.Format(CultureInfo.InvariantCulture, "/{0};component/Themes/Book/BookOffice2010Silver.xaml", Assembly.GetExecutingAssembly()), UriKind.Relative); } }

        /// <summary>
        /// Gets the theme name.
        /// </summary>
        public override String Theme { get { return CommonThemeName.Office2010Silver.ToString(); } }
    }
}
