/*
 * Hosts a map-type pane and a filter pane side by side in containerGrid columns and feeds both the
 * same AssetSettingsViewModel. Only one pane shows at a time: its column gets star width, the
 * other column gets zero, and the inactive button's text drops to half alpha. In filter-only mode,
 * row 0 is collapsed and the filter pane is forced. When the page disappears, Closed reports the
 * filter selections.
 */
using System;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Mitevex.Core
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class FarmMapSettingsTabbedPage : MitevexContentPage
	{
		bool _showOnlyFilterViews;

		public bool ShowOnlyFilterViews {
			get {
				return _showOnlyFilterViews;
			}
			set {
				if (_showOnlyFilterViews == value) {
					return;
				}
				_showOnlyFilterViews = value;
				// Triggers a layout pass so LayoutChildren reapplies the filter-only state; an
				// unchanged value returns early and skips it.
				UpdateChildrenLayout ();
			}
		}

		public event EventHandler<FarmMapsFilterPageCloseEventArgs> Closed;

		public FarmMapSettingsTabbedPage (AssetSettingsViewModel model, bool showOnlyFilterView = false)
		{
			InitializeComponent ();
			farmMapTypePage.ViewModel = model;
			farmMapFilterPage.ViewModel = model;
			_showOnlyFilterViews = showOnlyFilterView;

			Title = "mapSettings".CoreTranslate ();
			if (_showOnlyFilterViews) {
				Title = "action_filter".CoreTranslate ();
			}
			farmMapFilterPage.ShowOnlyFilters = _showOnlyFilterViews;

			if (_showOnlyFilterViews) {
				containerGrid.RowDefinitions [0].Height = 0;
				// Passing null sender and args is fine, because the handlers only change grid
				// widths and button colors.
				MapFilter_Clicked (null, null);
			} else {
				MapType_Clicked (null, null);
			}
		}

		protected override void LayoutChildren (double x, double y, double width, double height)
		{
			base.LayoutChildren (x, y, width, height);

			// This runs on every layout pass, so filter-only mode turned on after construction
			// still collapses row 0, retitles the page and forces the filter pane.
			if (_showOnlyFilterViews) {
				Title = "action_filter".CoreTranslate ();
				containerGrid.RowDefinitions [0].Height = 0;
				farmMapFilterPage.ShowOnlyFilters = _showOnlyFilterViews;
				MapFilter_Clicked (null, null);
			}
		}

		void MapType_Clicked (object sender, EventArgs e)
		{
			containerGrid.ColumnDefinitions [0].Width = GridLength.Star;
			containerGrid.ColumnDefinitions [1].Width = 0;

			mapTypeButton.TextColor = AppTheme.Instance.TabBarTextColor;
			mapFilterButton.TextColor = AppTheme.Instance.TabBarTextColor.MultiplyAlpha (0.5);
		}

		void MapFilter_Clicked (object sender, EventArgs e)
		{
			containerGrid.ColumnDefinitions [0].Width = 0;
			containerGrid.ColumnDefinitions [1].Width = GridLength.Star;

			mapTypeButton.TextColor = AppTheme.Instance.TabBarTextColor.MultiplyAlpha (0.5);
			mapFilterButton.TextColor = AppTheme.Instance.TabBarTextColor;
		}

		protected override void OnDisappearing ()
		{
			base.OnDisappearing ();
			if (Closed != null && farmMapFilterPage.BindingContext != null) {
				var model = farmMapFilterPage.BindingContext as FarmMapFilterPageViewModel;
				Closed (this, new FarmMapsFilterPageCloseEventArgs (model.SelectedGroups, model.SelectedTypes, model.ShowAssetsOnMap));
			}
		}
	}
}
