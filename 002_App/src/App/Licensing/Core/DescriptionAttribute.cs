/*
 * Attaches a settable text label to any code element; EnumDescriptions reads it from enum fields
 * and passes it to Localizer.Localize for display.
 */
using System;

namespace App.Licensing.Core
{
	[AttributeUsage(AttributeTargets.All)]
	internal class DescriptionAttribute : Attribute
	{
		public DescriptionAttribute(string description)
		{
			this.description = description;
		}

		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{
				this.description = value;
			}
		}

		private string description;
	}
}
