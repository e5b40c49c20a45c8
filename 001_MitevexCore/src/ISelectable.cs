using System.ComponentModel;
using System.Windows.Input;

namespace Mitevex.Core
{
	/// <summary>
	/// Defines properties and methods needed for selecting items in a list
	/// </summary>
	public interface ISelectable : INotifyPropertyChanged
	{
		/// <summary>
		/// The selection state; implementers are expected to raise PropertyChanged when it changes.
		/// </summary>
		bool IsSelected { get; set; }
		ICommand SelectCommand { get; set; }
	}
}
