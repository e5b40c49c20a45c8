/*
 * Lists the AssetData items held in its own AssetList bindable property and raises
 * AssetSelectedEvent with the tapped asset. ResetSelection clears the list selection so that
 * tapping the same item selects it again.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Maps;
using System.Diagnostics.Contracts;

namespace Mitevex.Core
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class VehicleSelectionContentView : MitevexContentView, System.ComponentModel.INotifyPropertyChanged
	{
		public static BindableProperty AssetListProperty =
			BindableProperty.Create<VehicleSelectionContentView, List<AssetData>>(p => p.AssetList, null);
		
		public List<AssetData> AssetList
		{
			set { SetValue(AssetListProperty, value); }
			get { return (List<AssetData>)GetValue(AssetListProperty); }
		}

		public event EventHandler<AssetSelectedEventArgs> AssetSelectedEvent;

		public VehicleSelectionContentView ()
		{
			InitializeComponent ();
			// The binding context is the view itself, so XAML bindings resolve against its own
			// properties.
			BindingContext = this;
		}

		public void ResetSelection()
		{
			assetList.SelectedItem = null;
		}
		
		void Handle_ItemSelected (object sender, Xamarin.Forms.SelectedItemChangedEventArgs e)
		{
			// The null check skips the ItemSelected event raised when ResetSelection clears the
			// selection.
			if (AssetSelectedEvent != null && e.SelectedItem != null) {
				var args = new AssetSelectedEventArgs (e.SelectedItem as AssetData);
				AssetSelectedEvent (this, args);
			}
		}
	}
}
