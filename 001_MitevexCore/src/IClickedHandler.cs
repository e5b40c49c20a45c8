using System;

namespace Mitevex.Core
{
	/// <summary>
	/// Custom IClickedHandler
	/// </summary>
	public interface IClickedHandler
	{
		/// <summary>
		/// Lets callers raise a click without a real control.
		/// </summary>
		void InvokeClickedHandler(object sender, EventArgs e);
	}
}
