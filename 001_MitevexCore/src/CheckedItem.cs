using System.ComponentModel;

namespace Mitevex.Core
{
	/// <summary>
	/// An item of a pick list together with whether it is checked.
	/// </summary>
	public class CheckedItem<T> : INotifyPropertyChanged
	{
		private bool isSelected;

		public event PropertyChangedEventHandler PropertyChanged;

		public T Item { get; set; }

		public bool IsSelected
		{
			get { return isSelected; }
			set
			{
				if (isSelected != value)
				{
					isSelected = value;
					if (PropertyChanged != null)
						PropertyChanged (this, new PropertyChangedEventArgs ("IsSelected"));
				}
			}
		}

		public CheckedItem (T item)
		{
			this.Item = item;
		}
	}
}
