/*
 * A Button subclass with an empty constructor and no added behaviour.
 */
using Xamarin.Forms;

namespace Mitevex.Core
{
	public class MitevexButton : Button
	{
		public MitevexButton()
		{
		}
	}
}
