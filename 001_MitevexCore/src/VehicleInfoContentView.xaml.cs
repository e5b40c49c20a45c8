using System;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Mitevex.Core
{
	/// <summary>
	/// Panel with the details of the asset in BindingContext (an AssetViewModel) and its actions:
	/// location history, share location, driving directions and close.
	/// </summary>
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class VehicleInfoContentView : MitevexContentView
	{
		public event EventHandler CloseClicked;

		public event EventHandler LocationHistoryClicked;

		public VehicleInfoContentView ()
		{
			InitializeComponent ();
		}

		/// <summary>
		/// Portrait puts the actions beside the details; landscape stacks them under.
		/// </summary>
		public void adjustForOrientation (bool isPortrait)
		{
			infoLayout.Orientation = isPortrait ? StackOrientation.Horizontal : StackOrientation.Vertical;
			buttonLayout.Orientation = isPortrait ? StackOrientation.Vertical : StackOrientation.Horizontal;
		}

		void OnCloseClicked (object sender, EventArgs e)
		{
			if (CloseClicked != null)
				CloseClicked (this, EventArgs.Empty);
		}

		void OnLocationHistoryClicked (object sender, EventArgs e)
		{
			if (LocationHistoryClicked != null)
				LocationHistoryClicked (this, EventArgs.Empty);
		}

		void OnShareClicked (object sender, EventArgs e)
		{
			var asset = BindingContext as AssetViewModel;
			if (asset != null && asset.AssetStatus != null)
				ShareAssetLocation (sender, asset.AssetStatus.Latitude, asset.AssetStatus.Longitude, asset.AssetStatus.UpdatedUTC, asset.Name);
		}

		void OnDirectionsClicked (object sender, EventArgs e)
		{
			var asset = BindingContext as AssetViewModel;
			if (asset != null && asset.AssetStatus != null)
				LaunchDrivingDirections (sender, asset.AssetStatus.Latitude, asset.AssetStatus.Longitude, asset.Name);
		}
	}
}
