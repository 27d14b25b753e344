/*
 * Typed user-scoped settings stored through ApplicationSettingsBase. Each property reads and
 * writes its value through the base indexer under its own name, and its DefaultSettingValue
 * attribute gives the starting value. All callers share one synchronized instance through Default.
 * Save first assigns every setting its own current value and only then calls the base save.
 */
using System.Configuration;

namespace PactNet.Shared
{
    /// <summary>
    /// The user settings behind clsUserOptions, kept per user (user.config) by the settings provider.
    /// </summary>
    internal sealed class Settings1 : ApplicationSettingsBase
    {
        /// <summary>
        /// Created once when the class loads; Synchronized wraps the instance so that threads can
        /// share it.
        /// </summary>
        private static Settings1 defaultInstance = (Settings1)ApplicationSettingsBase.Synchronized(new Settings1());

        public static Settings1 Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Mono's settings provider writes a setting still at its default value as an empty value, which then
        /// reads back as "" (an unknown measure system); setting each one to its own value stores it as it is.
        /// </summary>
        public override void Save()
        {
            // The loop covers every entry in Properties, so a newly added setting needs no change
            // here.
            foreach (SettingsProperty Property in Properties)
                this[Property.Name] = this[Property.Name];
            base.Save();
        }

        [UserScopedSetting()]
        [DefaultSettingValue("Imperial")]
        public string DefaultMeasureSystem
        {
            // The indexer key must match the property name exactly, or the lookup will not find
            // the setting.
            get { return (string)this["DefaultMeasureSystem"]; }
            set { this["DefaultMeasureSystem"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string FragilityLibrary
        {
            // An empty library path is the starting value.
            get { return (string)this["FragilityLibrary"]; }
            set { this["FragilityLibrary"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool ExportInternalData
        {
            // Default strings such as "False" are converted to the property's type, here bool.
            get { return (bool)this["ExportInternalData"]; }
            set { this["ExportInternalData"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("False")]
        public bool UseThreading
        {
            get { return (bool)this["UseThreading"]; }
            set { this["UseThreading"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool UseLognormalCurves
        {
            get { return (bool)this["UseLognormalCurves"]; }
            set { this["UseLognormalCurves"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("400")]
        public int DefaultHistogramBins
        {
            // Starts at 400; the options dialog's control accepts values from 40 to 50000.
            get { return (int)this["DefaultHistogramBins"]; }
            set { this["DefaultHistogramBins"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("6")]
        public int FragilityGroupingLevel
        {
            // Starts at 6.
            get { return (int)this["FragilityGroupingLevel"]; }
            set { this["FragilityGroupingLevel"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("0")]
        public int FragilityShowMinPercent
        {
            // A whole-number percentage that starts at 0.
            get { return (int)this["FragilityShowMinPercent"]; }
            set { this["FragilityShowMinPercent"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool FragilityAlwaysRemoveZeroResults
        {
            get { return (bool)this["FragilityAlwaysRemoveZeroResults"]; }
            set { this["FragilityAlwaysRemoveZeroResults"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string RecentBuildingProjectList
        {
            // The list is kept as a single string, and its format is left to the code that reads
            // it.
            get { return (string)this["RecentBuildingProjectList"]; }
            set { this["RecentBuildingProjectList"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("")]
        public string RecentResultList
        {
            get { return (string)this["RecentResultList"]; }
            set { this["RecentResultList"] = value; }
        }

        [UserScopedSetting()]
        [DefaultSettingValue("True")]
        public bool ShowSplashScreen
        {
            get { return (bool)this["ShowSplashScreen"]; }
            set { this["ShowSplashScreen"] = value; }
        }
    }
}
