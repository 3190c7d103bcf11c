/*
 * Evaluates one setting condition. It picks a source object by a type keyword (System,
 * SystemDefault or Server), reads the named property by reflection, and compares the property's
 * text with the expected string.
 */
using VALRIVIA.Framework.Util;
using Midarel.Entity;
using Midarel.SFC.Entity;
using Midarel.SFC.Extensions;

namespace Midarel.SFC.Manager
{
    public static class SettingValidator
    {
        public static bool Validate(Settings settings, SystemModelDefault systemDefault, string type, string propertyName, string expected, bool matchResult, bool nullSetting)
        {
            object propertyValue = null;
            if (type.IsKeyword("System"))
            {
                if (settings != null) propertyValue = ReflectionUtils.GetPropertyValue(propertyName, settings.SystemSetting);
            }
            else if (type.IsKeyword("SystemDefault"))
            {
                if (systemDefault != null) propertyValue = ReflectionUtils.GetPropertyValue(propertyName, systemDefault);
            }
            else if (type.IsKeyword("Server"))
            {
                if (settings != null) propertyValue = ReflectionUtils.GetPropertyValue(propertyName, settings.TargetServer());
            }

            // A missing source object, an unknown type or a null property returns nullSetting
            // instead of comparing.
            if (propertyValue == null) return nullSetting;
            // When matchResult is false the test is inverted, so it passes when the value differs.
            return expected.Equals(propertyValue.ToString()) == matchResult;
        }
    }
}
