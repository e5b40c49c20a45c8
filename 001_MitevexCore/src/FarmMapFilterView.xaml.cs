using Mitevex.Core.ViewModel;
using Xamarin.Forms.Xaml;

namespace Mitevex.Core
{
	/// <summary>
	/// Filter panel of the farm map: which asset groups and types are shown, and whether assets
	/// are shown at all. Its BindingContext is the FarmMapFilterPageViewModel built from ViewModel.
	/// </summary>
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class FarmMapFilterView : MitevexContentView
	{
		AssetSettingsViewModel _viewModel;
		bool _showOnlyFilters;

		public FarmMapFilterView ()
		{
			InitializeComponent ();
			showAssetsLabel.Text = "showAssets".CoreTranslate ();
			groupsLabel.Text = "assetGroups".CoreTranslate ();
			typesLabel.Text = "assetTypes".CoreTranslate ();
		}

		public AssetSettingsViewModel ViewModel {
			get {
				return _viewModel;
			}
			set {
				_viewModel = value;
				BindingContext = _viewModel == null ? null : new FarmMapFilterPageViewModel (_viewModel);
			}
		}

		/// <summary>
		/// Filter-only mode (the vehicle list) hides the show-assets switch.
		/// </summary>
		public bool ShowOnlyFilters {
			get {
				return _showOnlyFilters;
			}
			set {
				_showOnlyFilters = value;
				showAssetsLayout.IsVisible = !value;
			}
		}
	}
}
