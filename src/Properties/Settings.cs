using System.Configuration;

namespace RF.Properties
{
    internal sealed partial class Settings
    {
        public Settings()
        {
            // Mono writes a setting that has not been assigned as empty text, which reads back as ""
            // (unit "" shows °F); every value is assigned again before saving so that it is
            // written as it is.
            this.SettingsSaving += delegate
            {
                foreach (SettingsPropertyValue value in this.PropertyValues)
                {
                    value.PropertyValue = value.PropertyValue;
                }
            };
        }
    }
}
