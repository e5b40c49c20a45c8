/*
 * Three access levels, each carrying a StringValue attribute string.
 */
using Mitevex.Core.Common;

namespace Mitevex.Core
{
	public enum AccessType
	{
		[StringValue ("Access_None")]
		None,
		[StringValue ("Access_View")]
		View,
		[StringValue ("Access_Edit")]
		Edit
	}
}
