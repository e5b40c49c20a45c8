/*
 * Lets the user pick a map type and a premium weather overlay. The binding context is a
 * FarmMapTypePageViewModel built from the assigned AssetSettingsViewModel's map type. The
 * selection handlers copy each choice back into that settings model or into ViewModelBag. Weather
 * overlays show only when the farm has ABSPremiumWeather access.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Mitevex.Core.ViewModel;
using Mitevex.Core.DataModel;

namespace Mitevex.Core
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class FarmMapTypeView : MitevexContentView
	{
		FarmMapTypePageViewModel model;
		AssetSettingsViewModel _viewModel;

		public FarmMapTypeView ()
		{
			InitializeComponent ();
			InitializeUI ();
		}

		public AssetSettingsViewModel ViewModel {
			get {
				return _viewModel;
			}

			set {
				_viewModel = value;
				// Cleared first, so assigning null leaves the view with no binding context.
				model = null;
				if (_viewModel != null) {
					model = new FarmMapTypePageViewModel (_viewModel.SelectedMapType.MapTypeValue ());
				}
				BindingContext = model;
			}
		}

		void InitializeUI ()
		{
			if (!ModuleAccessView.CheckFarmAccess ("ABSPremiumWeather", ViewModelBag.FarmMasterId, ViewModelBag.CurrentFarm.CmpId.GetValueOrDefault ())) {
				weatherOverlaysStack.IsVisible = false;
			} else {
				weatherOverlaysStack.IsVisible = true;
			}
		}

		void OnPageSizeChanged (object sender, EventArgs args)
		{
		}

		protected void OnMapTypeSelected (object sender, SelectedItemChangedEventArgs e)
		{
			// Assumes ViewModel was set, writes the choice back as a string, then refreshes the
			// model.
			ViewModel.SelectedMapType = model.CurrentSelectedMapType.StringValue ();
			ViewModel.Update ();
		}

		protected void OnWeatherOverlaySelected (object sender, SelectedItemChangedEventArgs e)
		{
			ViewModelBag.CurrentPremiumWeatherOverlay = model.CurrentSelectedWeatherOverlay;
		}
	}
}
