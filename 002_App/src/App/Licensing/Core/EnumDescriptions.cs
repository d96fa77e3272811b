/*
 * Maps enum values to display text taken from their DescriptionAttribute and passed through
 * Localizer.Localize, and maps such text back to the enum value.
 */
using System;
using System.Reflection;

namespace App.Licensing.Core
{
	internal static class EnumDescriptions
	{
		internal static string GetDescription(Enum value)
		{
			FieldInfo field = value.GetType().GetField(value.ToString());
			// A value with no named field, such as an undefined number, gets the localized Unknown
			// text.
			if (field == null)
			{
				return Localizer.Localize("Unknown");
			}
			DescriptionAttribute[] array = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
			if (array == null || array.Length == 0)
			{
				return value.ToString();
			}
			return Localizer.Localize(array[0].Description);
		}

		internal static Enum FindByDescription(Type enumType, string description)
		{
			if (!string.IsNullOrEmpty(description))
			{
				foreach (Enum @enum in Enum.GetValues(enumType))
				{
					// The match is against the localized text, so callers must pass what
					// GetDescription returns; the first match wins.
					if (description.Equals(EnumDescriptions.GetDescription(@enum)))
					{
						return @enum;
					}
				}
			}
			// An empty or null description, or no match, gives null.
			return null;
		}
	}
}
