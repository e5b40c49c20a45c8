/*
 * Selectable item that raises property changes and has a listener flag.
 */
using System.ComponentModel;

namespace Mitevex.Core
{
	public interface IAccordionSelectable : ISelectable, INotifyPropertyChanged
	{
		bool HasListenerForSelectedProperty { get; set; }
	}
}
