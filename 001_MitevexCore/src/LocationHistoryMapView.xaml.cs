/*
 * Shows one asset's location history on a map page. A constructor or SetCurrentAsset stores the
 * asset and its Id, OnAppearing refreshes the date-range label and requests the legend image, and
 * a map-ready callback sets the map type, the asset's pin and the visible region before asking the
 * map to update for that Id. The history window is held in two static properties, a start
 * date-time and a duration in hours; InitDate resets them, and the label, the legend request and
 * the range page read them. The grid layout switches between a stacked portrait arrangement and a
 * two-column landscape one whenever the page size changes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Mitevex.Core.TileServer;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Mitevex.Core
{
    public partial class LocationHistoryMapView : MitevexContentPage
    {
        int VehicleId;
        /// <summary>
        /// Static, so all instances share one history window; InitDate resets it to today at 06:00
        /// for 1 hour.
        /// </summary>
        public static DateTime? FleetLocationHistoryDate { get; set; }
        public static int FleetLocationHistoryDuration { get; set; }
        /// <summary>
        /// Only the asset constructor sets the token; after the parameterless constructor it stays
        /// null, and the legend request passes that null on.
        /// </summary>
        string token;
        FleetCustomRangePage editHistoryDurationPage;
        /// <summary>
        /// Set true while the page is shown and false after it disappears; nothing in this file
        /// reads it.
        /// </summary>
        public bool IsLoading;

        public AssetViewModel AssetToFocus { set; get; }

        public LocationHistoryMapView()
        {
            InitializeComponent();
            InitDate();
        }

        public LocationHistoryMapView(AssetViewModel assetToLaunch)
        {
            InitializeComponent();
            token = Core.TileServer.TileServerHelper.GetSavedToken(ViewModelBag.FarmMasterId);
            SetCurrentAsset(assetToLaunch);

            Title = "locationhistory".CoreTranslate();
            InitDate();
        }

		public void SetCurrentAsset(AssetViewModel assetToLaunch)
		{
			// Resets the history window each time the asset changes, so a range picked for the
			// previous asset does not carry over.
			InitDate();
			AssetToFocus = assetToLaunch;
			vehicleName.BindingContext = AssetToFocus;
			vehicleImage.BindingContext = AssetToFocus;
			// OnMapReadyCallBack, the legend request and OnFleetDurationUpdated all use this Id
			// rather than AssetToFocus.
			VehicleId = assetToLaunch.Id;
		}

		protected override void OnAppearing()
        {
            base.OnAppearing();

            IsLoading = true;

            UpdateEditHistoryLabels();
            UpdateLegendView();
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Clearing the source drops the legend image; the next OnAppearing downloads it again.
            legendView.Source = null;

            IsLoading = false;
        }

        protected void OnMapReadyCallBack()
        {
            InitUIForAppearing();
            // Runs after InitUIForAppearing, so the map type, pin and region are already set when
            // the map is asked to update for the Id.
            locationMapView.UpdateAsset(VehicleId);
        }

        public void InitUIForAppearing()
        {
            IsBackButtonVisible = true;

            // Initially led assets to mapType value from AssetSettings
            // setting type here to keep the user choice of map type per asset change
            var assetSettings = new AssetSettingsViewModel();
            assetSettings.GetByFarmId(ViewModelBag.FarmMasterId);
            locationMapView.MapType = assetSettings.SelectedMapType.MapTypeValue();
            LoadAsset();

            // A latitude or longitude of exactly 0 is treated as no position, and the map region
            // is left as it was; otherwise the view centres on the asset with a half-mile radius.
            if (AssetToFocus != null && AssetToFocus.AssetStatus != null &&
                AssetToFocus.AssetStatus.Latitude != 0 && AssetToFocus.AssetStatus.Longitude != 0)
            {
                locationMapView.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(AssetToFocus.AssetStatus.Latitude, AssetToFocus.AssetStatus.Longitude),
                                                                                 Distance.FromMiles(0.5)));
            }
        }

        private void LoadAsset()
        {
            List<AssetData> assets = new List<AssetData>();
            // With no asset or no status, AssetAnnotations is left untouched rather than cleared.
            if (AssetToFocus != null && AssetToFocus.AssetStatus != null)
            {
                AssetData assetItem = new AssetData()
                {
                    Pin = new Pin()
                    {
                        Type = PinType.Place,
                        Position = new Position(AssetToFocus.AssetStatus.Latitude, AssetToFocus.AssetStatus.Longitude),
                        Label = AssetToFocus.Name
                    },
                    Id = AssetToFocus.SerialNumber,
                    AssetId = AssetToFocus.As_Id,
                    Name = AssetToFocus.Name,
                    Status = AssetToFocus.AssetStatus.Status,
                    Type = AssetToFocus.Type,
                    ImageLocalPath = AssetToFocus.AssetIcon.LocalPath
                };
                assets.Add(assetItem);
                // The list holds just this one asset.
                locationMapView.AssetAnnotations = assets;
            }
        }

		void OnPageSizeChanged(object sender, EventArgs args)
		{
			// A Width equal to Height falls through to the landscape branch.
			if (Width < Height)
			{
				// Portrait uses a single column, with column 1 collapsed to zero width: the
				// history header, map, border line, vehicle info and legend stack in rows 0 to 4,
				// and the map row takes the star space.
				locationPageGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
				locationPageGrid.RowDefinitions[1].Height = new GridLength(6, GridUnitType.Star);
				locationPageGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Auto);
				locationPageGrid.RowDefinitions[3].Height = new GridLength(1, GridUnitType.Auto);
				locationPageGrid.RowDefinitions[4].Height = new GridLength(1, GridUnitType.Auto);
				locationPageGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
				locationPageGrid.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Absolute);
				locationPageGrid.ColumnSpacing = 0;
				Grid.SetRow(locationHistory, 0);
				Grid.SetColumn(locationHistory, 0);
				Grid.SetRow(locationMapView, 1);
				Grid.SetColumn(locationMapView, 0);
				Grid.SetRow(mapViewBorderLine, 2);
				Grid.SetColumn(mapViewBorderLine, 0);
				Grid.SetRow(vehicleInfoLayout, 3);
				Grid.SetColumn(vehicleInfoLayout, 0);
				Grid.SetRow(legendViewLayout, 4);
				Grid.SetColumn(legendViewLayout, 0);
			}
			else
			{
				// Landscape collapses rows 3 and 4 to zero height, moves vehicle info and legend
				// to rows 0 and 1 of the left column, and puts the history header, map and border
				// line in the right column.
				locationPageGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
				locationPageGrid.RowDefinitions[1].Height = new GridLength(6, GridUnitType.Star);
				locationPageGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Auto);
				locationPageGrid.RowDefinitions[3].Height = new GridLength(0, GridUnitType.Absolute);
				locationPageGrid.RowDefinitions[4].Height = new GridLength(0, GridUnitType.Absolute);
				locationPageGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
				locationPageGrid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
				locationPageGrid.ColumnSpacing = 1;
				Grid.SetRow(locationHistory, 0);
				Grid.SetColumn(locationHistory, 1);
				Grid.SetRow(locationMapView, 1);
				Grid.SetColumn(locationMapView, 1);
				Grid.SetRow(mapViewBorderLine, 2);
				Grid.SetColumn(mapViewBorderLine, 1);
				Grid.SetRow(vehicleInfoLayout, 0);
				Grid.SetColumn(vehicleInfoLayout, 0);
				Grid.SetRow(legendViewLayout, 1);
				Grid.SetColumn(legendViewLayout, 0);
			}
		}

		public void LocationHistoryEditTapped(object sender, EventArgs e)
        {
            // The range page is created once and reused; PageClosed is subscribed only at
            // creation, so the handler is never attached twice, and later visits call InitializeUI
            // instead.
            if (editHistoryDurationPage == null)
            {
                editHistoryDurationPage = new FleetCustomRangePage();
                editHistoryDurationPage.PageClosed += OnFleetDurationUpdated;
            }
            else
            {
                editHistoryDurationPage.InitializeUI();
            }

            Navigation.PushAsync(editHistoryDurationPage);
        }

        public void LocationHistoryCloseTapped(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        protected void OnFleetDurationUpdated(object sender, EventArgs e)
        {
            // Reloads the map for the same vehicle after the range page closes; the label and
            // legend are refreshed in OnAppearing.
            locationMapView.UpdateAsset(VehicleId);
        }

        void UpdateEditHistoryLabels()
        {
            // Example: with the start at today 06:00 and a duration of 1, the label reads today's
            // date followed by "06:00 AM - 07:00 AM"; the end is computed from the start's time of
            // day on today's date plus the duration in hours.
            var dateString = (FleetLocationHistoryDate ?? DateTime.Now).ToString("MM/dd/yyyy");
            var timeIn = DateTime.Today + (FleetLocationHistoryDate ?? DateTime.Now).TimeOfDay;
            var timeInString = timeIn.ToString("hh:mm tt");
            var timeOut = timeIn.AddHours(FleetLocationHistoryDuration);
            var timeOutString = timeOut.ToString("hh:mm tt");
            fleetDateLabel.Text = $"{dateString} {timeInString} - {timeOutString}";
        }

        async void UpdateLegendView()
        {
            var historyDate = FleetLocationHistoryDate ?? DateTime.Now;
            var size = legendView.Bounds;
            // Asks for the legend at three times the on-screen width. Bounds are still zero
            // before the first layout, so the request waits until the legend view has a size.
            if (size.Width <= 0)
            {
                // Removing the handler before adding it keeps at most one subscription if
                // OnAppearing runs again before the first layout.
                legendView.SizeChanged -= OnLegendViewSizeChanged;
                legendView.SizeChanged += OnLegendViewSizeChanged;
                return;
            }
            // Example: a legend view 120 units wide requests an image of width 360.
            var width = (uint)(size.Width * 3);

            var fleetLegendUrl = new CFFleetHistoryTileServerConfig(null, token, VehicleId, historyDate, FleetLocationHistoryDuration)
                                                                                .LegendUrlForFleetHistory(width, true, false);

            Stream inputStream = await new TAMImageDownloader().ImagePath(fleetLegendUrl, token);

            // Only a seekable, non-empty stream replaces the image; otherwise the current source
            // stays, which is null after OnDisappearing.
            if (inputStream != null && inputStream.CanSeek && inputStream.Length > 0)
            {
                // The lambda returns the same stream instance each time it is invoked.
                legendView.Source = ImageSource.FromStream(() => inputStream);
            }
        }

        private void OnLegendViewSizeChanged(object sender, EventArgs e)
        {
            // Size changes that still report zero width are ignored, and the handler keeps
            // waiting.
            if (legendView.Width <= 0)
                return;
            // Unsubscribes before retrying, so the legend is fetched once per wait and not again
            // on every later resize.
            legendView.SizeChanged -= OnLegendViewSizeChanged;
            UpdateLegendView();
        }

        void InitDate()
        {
            FleetLocationHistoryDuration = 1;
            // The start is midnight today plus six hours, which is 06:00 local time.
            FleetLocationHistoryDate = DateTime.Now.Date + new TimeSpan(6, 0, 0);
        }
    }
}
