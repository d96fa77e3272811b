using System;
using System.Reflection;

namespace App.Licensing.Core
{
    internal static class EnumDescriptions2
    {
        #region Static Public Methods

        /// <summary>
        /// Returns the localized text of the first DescriptionAttribute. With no attribute, it
        /// returns the member name. For a value with no named member, such as an undefined numeric
        /// value, it returns a localized "Unknown".
        /// </summary>
        internal static String GetDescription(System.Enum enumValue)
        {
            FieldInfo fi = enumValue.GetType().GetField(enumValue.ToString());
            
            if (fi == null)
            {
                return ResourceStrings2.Localize("Unknown");
            }

            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);

            if ((attributes == null) || (attributes.Length == 0))
            {
                return enumValue.ToString();
            }

            return ResourceStrings2.Localize(attributes[0].Description);
        }

        #endregion; // Static Public Methods
    }
}
