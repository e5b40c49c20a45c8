/*
 * TabbedPage subclass that adds no behavior to the base class.
 */
using Xamarin.Forms;

namespace Mitevex.Core
{
	public class MitevexTabbedPage : TabbedPage
	{
		public MitevexTabbedPage()
		{
		}
	}
}
