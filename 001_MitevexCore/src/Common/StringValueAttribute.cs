using System;

namespace Mitevex.Core.Common
{
	/// <summary>
	/// Attaches a string (for example a translation key) to an enum member.
	/// </summary>
	[AttributeUsage (AttributeTargets.Field)]
	public class StringValueAttribute : Attribute
	{
		public string StringValue { get; private set; }

		public StringValueAttribute (string value)
		{
			this.StringValue = value;
		}
	}
}
