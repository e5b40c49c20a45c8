/*
 * Shows a farm's field boundaries, equipment pins and historical weather polygons on one map page,
 * with a panel for a chosen asset. Construction reads the farm's stored asset settings, filters
 * them into SelectedAssets through OnFilterUpdated, and frames the map for the current crop year.
 * Pins are built later, by LoadAssets, once the map has reported ready. ViewModelBag values carry
 * the farm id, crop year, weather overlay and date range between this page and the pages it
 * pushes, and they are read again each time the page reappears. Changing either panel flag reruns
 * OnPageSizeChanged, which rebuilds the grid layout and then the weather overlay visibility.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Maps;
using Mitevex.Core.DataModel;
using System.ComponentModel;

namespace Mitevex.Core
{
    public partial class FarmMasterMapView : MitevexContentPage, INotifyPropertyChanged
    {
        public ICommand SettingsCommand { get; private set; }

		/// <summary>
		/// Date filter view model bound to the filter list; changes to its
		/// CurrentSelectedDateFilter drive model_PropertyChanged, which sets the weather date
		/// range.
		/// </summary>
		private PremiumWeatherDateFilterViewModel model;
        private bool isShowingVehicleInfo = false;
        /// <summary>
        /// Set by UpdateViewForCropYearChanges when the current farm has fields for the crop year;
        /// while it is true, LoadAssets leaves the map framed on a field instead of zooming to the
        /// pins.
        /// </summary>
        private bool fieldExists = false;
		private bool filterExpanded = false;
		/// <summary>
		/// Crop year the map was last framed for; InitUIForAppearing compares it with
		/// ViewModelBag.CropYear and refits the view only after the year changes.
		/// </summary>
		private int farmCropYear = 0;
		/// <summary>
		/// A single location history page, created on first use and then reused with a new asset.
		/// </summary>
		private LocationHistoryMapView historyView = null;

        /// <summary>
        /// Assets chosen by the current filter; null or empty makes LoadAssets clear all pins.
        /// </summary>
        private List<Asset> SelectedAssets { get; set;}

        /// <summary>
        /// Every asset of the farm, read during InitializeUI; the filter always narrows from this
        /// list.
        /// </summary>
        private List<Asset> assets { get; set; }
        private List<AssetGroupViewModel> selectedGroups { get; set;}
        private List<AssetTypeViewModel> selectedTypes { get; set; }
        /// <summary>
        /// Stored settings for the farm, shared with the settings page and written back by
        /// OnFilterUpdated through UpdateOrInsert.
        /// </summary>
        private AssetSettingsViewModel assetSettings { get; set; }
        /// <summary>
        /// Asset to center on the next time pins are built; LoadAssets uses it and then sets it
        /// back to null, so the focus happens once.
        /// </summary>
        public AssetViewModel AssetToFocus {get; set;}
		/// <summary>
		/// Id of the asset last shown in the info panel; LocationHistoryClicked reloads the asset
		/// by this id.
		/// </summary>
		public int AssetToFocusId { get; set;}
        public bool IsShowingVehicleInfo 
        {
            get { return isShowingVehicleInfo; }
            set
            {
                // Only a real change notifies, and through the OnPropertyChanged override each
                // notification reruns the grid layout.
                if (isShowingVehicleInfo != value)
                {
                    isShowingVehicleInfo = value;
                    OnPropertyChanged("IsShowingVehicleInfo");
                }
            }
        }

        private bool isShowingVehicleSelection = false;
        public bool IsShowingVehicleSelection
        {
            get { return isShowingVehicleSelection; }
            set
            {
                if (isShowingVehicleSelection != value)
                {
                    isShowingVehicleSelection = value;
                    OnPropertyChanged("IsShowingVehicleSelection");
                }
            }
        }

        /// <summary>
        /// Becomes true in OnMapReadyCallBack; until then OnAppearing and InitUIForAppearing do no
        /// map work.
        /// </summary>
        private bool isMapReady = false;
        
        public FarmMasterMapView()
        {
            InitializeComponent();
            InitializeUI();
        }

        /// <summary>
        /// Stores the focus asset before InitializeUI, so the first LoadAssets after the map is
        /// ready centers on it and opens its panel.
        /// </summary>
        public FarmMasterMapView(AssetViewModel assetToLaunch)
        {
            AssetToFocus = assetToLaunch;
			AssetToFocusId = assetToLaunch.Id;
            InitializeComponent();
            InitializeUI();
        }

        private void InitializeUI()
        {
            // Starts with an empty annotation list, so the map has nothing to draw before
            // LoadAssets runs.
            mapView.AssetAnnotations = new List<AssetData>();
            IsShowingVehicleInfo = false;
            IsShowingVehicleSelection = false;

            assetSettings = new AssetSettingsViewModel();
            // Loads the saved groups, types, map type and show flag for the current farm; the two
            // CSV strings read next come from here.
            assetSettings.GetByFarmId(ViewModelBag.FarmMasterId);

            selectedGroups = AssetGroupViewModel.AssetGroupViewModelListFromCSVString(assetSettings.SelectedGroups);
            selectedTypes = AssetTypeViewModel.AssetTypeViewModelListFromCSVString(assetSettings.SelectedTypes);

            assets = Asset.GetAll(ViewModelBag.FarmMasterId);

            mapView.MapType = assetSettings.SelectedMapType.MapTypeValue();

			// Applies the stored filter once at startup so SelectedAssets is set before the first
			// LoadAssets. The event is built with the stored ShowAssets flag, so that setting is
			// kept; a farm with no stored settings yet shows its assets.
			OnFilterUpdated(this, new FarmMapsFilterPageCloseEventArgs(selectedGroups, selectedTypes,
				assetSettings.ShowAssets || new AssetSettings().GetByFarmId(ViewModelBag.FarmMasterId) == null));

			// Sets the title and frames the map for the crop year before the map appears; this
			// also records farmCropYear.
			UpdateViewForCropYearChanges();

			// The default weather range is 24 hours ending an hour ago, the same window that
			// model_PropertyChanged sets for the first date filter.
			ViewModelBag.PremiumWeatherPolygonEndDate = DateTime.Now.AddHours(-1);
			ViewModelBag.PremiumWeatherPolygonStartDate = DateTime.Now.AddHours(-25);

			model = new PremiumWeatherDateFilterViewModel();

			model.PropertyChanged += model_PropertyChanged;
			lvDateFilters.BindingContext = model;

			// Picking any date filter collapses the drop-down. Only the custom range entry, the
			// fourth filter, also opens a page for entering its own start and end.
			lvDateFilters.ItemTapped += (sender, e) => 
			{
				if(e.Item is CheckedItem<string>)
				{
					dateDropDownFilter.IsVisible = false;
					dateFilterDivider.IsVisible = false;
					if((e.Item as CheckedItem<string>).Item == Constants.PremiumWeatherDateFilters[3])
					{
						model.CurrentSelectedDateFilter = (e.Item as CheckedItem<string>).Item;
						ViewModelBag.CurrentPremiumWeatherDateFilter = model.CurrentSelectedDateFilter;
						// Assigned after the filter, so this text replaces whatever
						// model_PropertyChanged writes for the raw filter string when it runs for
						// that change.
						lblSelectedDateFilter.Text = "customRange".CoreTranslate();
						var customRangePage = new PremiumWeatherCustomRangePage();
						PushFormsPage(customRangePage);
					} 
				}
			};

			// Location history defaults to a duration of 1, starting at 06:00 today.
			LocationHistoryMapView.FleetLocationHistoryDuration = 1;
			LocationHistoryMapView.FleetLocationHistoryDate = DateTime.Now.Date + new TimeSpan(6, 0, 0);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // On later visits, the map refresh is redone only once the map has reported ready; the
            // first run comes from OnMapReadyCallBack itself.
            if(isMapReady){
                OnMapReadyCallBack();
            }

            // Setting false first makes the following true a real value change, even when the
            // property was already true.
            IsBackButtonVisible = false;
            IsBackButtonVisible = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Builds pins on a worker thread through Task.Run, then assigns the annotations again when
        /// pins exist and turns boundaries on. Returns the result of LoadAssets, which is always
        /// true.
        /// </summary>
        async Task<bool> LoadAssetsAsync()
        {
            var result = await Task.Run(() =>
            {
                return LoadAssets();
            });
            if (assetData != null)
            {
                mapView.AssetAnnotations = assetData;
            }
            mapView.ShowAllBoundaries = true;
            return result;
        }

		private List<AssetData> assetData = null;

        /// <summary>
        /// Turns SelectedAssets into map annotations: each asset with a current status gets a place
        /// pin at its reported position, plus an AssetData carrying its ids, status, type and icon
        /// path. Assets with no status are left off the map. Returns true on every path.
        /// </summary>
        private bool LoadAssets()
        {
            // When nothing is selected, for example when the filter hides assets, the map's pins
            // are cleared rather than left in place.
            if (SelectedAssets == null || SelectedAssets.Count == 0)
            {
				assetData = null;
				mapView.AssetAnnotations = null;
                return true;
            }
			assetData = new List<AssetData>();
            // FilledViewModels adds status and icon data for the farm; the pin position and the
            // AssetData fields read from it.
            var assetViewModels = AssetViewModel.FilledViewModels(SelectedAssets, ViewModelBag.FarmMasterId);
            foreach (var model in assetViewModels)
            {
                if (model.AssetStatus != null)
                {
                    var pin = new Pin()
                    {
                        Type = PinType.Place,
                        Position = new Position(model.AssetStatus.Latitude, model.AssetStatus.Longitude),
                        Label = model.Name,
                    };

					var data = new AssetData()
					{
						Pin = pin,
						Id = model.SerialNumber,
						AssetId = model.As_Id, 
						Name = model.Name,
						Status = model.AssetStatus.Status,
						Type = model.Type,
						ImageLocalPath = model.AssetIcon.LocalPath
					};
					assetData.Add(data);
                }
            }
			mapView.AssetAnnotations = assetData;

            // With no focus asset, the view zooms to the pins only when the farm has no fields for
            // the crop year; otherwise the field framing from UpdateViewForCropYearChanges stays.
            if (AssetToFocus == null)
            {
                if (!fieldExists)
                {
                    // Setting false and then true makes ZoomToAssets change value every time, so
                    // repeated loads zoom again.
                    mapView.ZoomToAssets = false;
                    mapView.ZoomToAssets = true;
                }
            }
            else
            {
                // The focus is used once and cleared, so later reloads do not re-center on the
                // same asset.
                ShowAssetInfo(AssetToFocus, true);
                AssetToFocus = null;
            }
            return true;
        }

        /// <summary>
        /// Same one-shot focus as in LoadAssets, without rebuilding the pins.
        /// </summary>
        void OnZoomToAsset()
        {
            ShowAssetInfo(AssetToFocus, true); 
            AssetToFocus = null;
        }

        void OnShowBoundaries(object sender, EventArgs e)
        {
            mapView.ShowAllBoundaries = !mapView.ShowAllBoundaries;
        }

        /// <summary>
        /// Picks one of three grid layouts from the panel flags and the orientation, where a width
        /// below the height counts as portrait. It places every stack in that layout, then applies
        /// weather overlay visibility again.
        /// </summary>
        void OnPageSizeChanged(object sender, EventArgs args)
        {
            vehicleInfoStack.IsVisible = IsShowingVehicleInfo;
            vehicleSelectionStack.IsVisible = IsShowingVehicleSelection;

            if (IsShowingVehicleInfo || IsShowingVehicleSelection)
            {
                // Portrait with a panel open: header rows 0 to 4 size to their content, and the
                // map and panel split the rest 6 to 4. On a 1000-unit remainder, the map gets 600
                // and the panel 400. Only column 0 has width.
                if (Width < Height)
                {
                    allBoundariesPageGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
                    allBoundariesPageGrid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Auto);
                    allBoundariesPageGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Auto);
                    allBoundariesPageGrid.RowDefinitions[3].Height = new GridLength(1, GridUnitType.Auto);
                    allBoundariesPageGrid.RowDefinitions[4].Height = new GridLength(1, GridUnitType.Auto);
					allBoundariesPageGrid.RowDefinitions[5].Height = new GridLength(6, GridUnitType.Star);
					allBoundariesPageGrid.RowDefinitions[6].Height = new GridLength(4, GridUnitType.Star);
					allBoundariesPageGrid.RowDefinitions[7].Height = new GridLength(1, GridUnitType.Auto);

					allBoundariesPageGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
					allBoundariesPageGrid.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Absolute);
					allBoundariesPageGrid.ColumnDefinitions[2].Width = new GridLength(0, GridUnitType.Absolute);
					allBoundariesPageGrid.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Absolute);
					allBoundariesPageGrid.ColumnDefinitions[4].Width = new GridLength(0, GridUnitType.Absolute);

					historicalWeatherStack.SetValue(Grid.RowProperty, 0);
					historicalWeatherStack.SetValue(Grid.ColumnProperty, 0);

					dateDropDownDivider.SetValue(Grid.RowProperty, 1);
					dateDropDownDivider.SetValue(Grid.ColumnProperty, 0);

					dateDropDownStack.SetValue(Grid.RowProperty, 2);
					dateDropDownStack.SetValue(Grid.ColumnProperty, 0);

					dateFilterDivider.SetValue(Grid.RowProperty, 3);
					dateFilterDivider.SetValue(Grid.ColumnProperty, 0);

					dateDropDownFilter.SetValue(Grid.RowProperty, 4);
					dateDropDownFilter.SetValue(Grid.ColumnProperty, 0);

                    mapStack.SetValue(Grid.RowProperty, 5);
                    mapStack.SetValue(Grid.ColumnProperty, 0);

                    vehicleInfoStack.SetValue(Grid.RowProperty, 6);
                    vehicleInfoStack.SetValue(Grid.ColumnProperty, 0);
                    vehicleSelectionStack.SetValue(Grid.RowProperty, 6);
                    vehicleSelectionStack.SetValue(Grid.ColumnProperty, 0);

                    legendInfoStack.SetValue(Grid.RowProperty, 7);
                    legendInfoStack.SetValue(Grid.ColumnProperty, 0);

                    // The panel views take the stack's current width, which is the full page width
                    // in this layout.
                    vehicleInfoView.WidthRequest = vehicleInfoStack.Width;
                    vehicleSelectionView.WidthRequest = vehicleSelectionStack.Width;
                }
                else
                {
                    // Landscape with a panel open: every row except row 5 collapses to zero. Row 5
                    // is split into two equal star columns, with the panel on the left and the map
                    // on the right. The weather header and legend rows have zero height here, so
                    // they take no space even when visible.
                    allBoundariesPageGrid.RowDefinitions[0].Height = new GridLength(0, GridUnitType.Absolute);
                    allBoundariesPageGrid.RowDefinitions[1].Height = new GridLength(0, GridUnitType.Absolute);
                    allBoundariesPageGrid.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Absolute);
                    allBoundariesPageGrid.RowDefinitions[3].Height = new GridLength(0, GridUnitType.Absolute);
                    allBoundariesPageGrid.RowDefinitions[4].Height = new GridLength(0, GridUnitType.Absolute);
					allBoundariesPageGrid.RowDefinitions[5].Height = new GridLength(6, GridUnitType.Star);
					allBoundariesPageGrid.RowDefinitions[6].Height = new GridLength(0, GridUnitType.Absolute);
					allBoundariesPageGrid.RowDefinitions[7].Height = new GridLength(0, GridUnitType.Absolute);

					allBoundariesPageGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
					allBoundariesPageGrid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
					allBoundariesPageGrid.ColumnDefinitions[2].Width = new GridLength(0, GridUnitType.Absolute);
					allBoundariesPageGrid.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Absolute);
					allBoundariesPageGrid.ColumnDefinitions[4].Width = new GridLength(0, GridUnitType.Absolute);

					historicalWeatherStack.SetValue(Grid.RowProperty, 0);
					historicalWeatherStack.SetValue(Grid.ColumnProperty, 0);

					dateDropDownDivider.SetValue(Grid.RowProperty, 1);
					dateDropDownDivider.SetValue(Grid.ColumnProperty, 0);

					dateDropDownStack.SetValue(Grid.RowProperty, 2);
					dateDropDownStack.SetValue(Grid.ColumnProperty, 0);

					dateFilterDivider.SetValue(Grid.RowProperty, 3);
					dateFilterDivider.SetValue(Grid.ColumnProperty, 0);

					dateDropDownFilter.SetValue(Grid.RowProperty, 4);
					dateDropDownFilter.SetValue(Grid.ColumnProperty, 0);

					vehicleInfoStack.SetValue(Grid.RowProperty, 5);
					vehicleInfoStack.SetValue(Grid.ColumnProperty, 0);
					vehicleSelectionStack.SetValue(Grid.RowProperty, 5);
					vehicleSelectionStack.SetValue(Grid.ColumnProperty, 0);

                    mapStack.SetValue(Grid.RowProperty, 5);
                    mapStack.SetValue(Grid.ColumnProperty, 1);

                    legendInfoStack.SetValue(Grid.RowProperty, 7);
                    legendInfoStack.SetValue(Grid.ColumnProperty, 0);
                }
                // Lets the info view rearrange itself using the same orientation test.
                vehicleInfoView.adjustForOrientation(Width < Height);
            }
            else
            {
                // No panel open: the header rows and the legend size to their content, the map
                // fills the star row, and the panel row has zero height.
                allBoundariesPageGrid.RowDefinitions[0].Height = new GridLength(1, GridUnitType.Auto);
                allBoundariesPageGrid.RowDefinitions[1].Height = new GridLength(1, GridUnitType.Auto);
                allBoundariesPageGrid.RowDefinitions[2].Height = new GridLength(1, GridUnitType.Auto);
                allBoundariesPageGrid.RowDefinitions[3].Height = new GridLength(1, GridUnitType.Auto);
                allBoundariesPageGrid.RowDefinitions[4].Height = new GridLength(1, GridUnitType.Auto);
				allBoundariesPageGrid.RowDefinitions[5].Height = new GridLength(6, GridUnitType.Star);
				allBoundariesPageGrid.RowDefinitions[6].Height = new GridLength(0, GridUnitType.Absolute);
                allBoundariesPageGrid.RowDefinitions[7].Height = new GridLength(1, GridUnitType.Auto);

				allBoundariesPageGrid.ColumnDefinitions[0].Width = new GridLength(1, GridUnitType.Star);
				allBoundariesPageGrid.ColumnDefinitions[1].Width = new GridLength(0, GridUnitType.Absolute);
				allBoundariesPageGrid.ColumnDefinitions[2].Width = new GridLength(0, GridUnitType.Absolute);
				allBoundariesPageGrid.ColumnDefinitions[3].Width = new GridLength(0, GridUnitType.Absolute);
				allBoundariesPageGrid.ColumnDefinitions[4].Width = new GridLength(0, GridUnitType.Absolute);

				historicalWeatherStack.SetValue(Grid.RowProperty, 0);
				historicalWeatherStack.SetValue(Grid.ColumnProperty, 0);

				dateDropDownDivider.SetValue(Grid.RowProperty, 1);
				dateDropDownDivider.SetValue(Grid.ColumnProperty, 0);

				dateDropDownStack.SetValue(Grid.RowProperty, 2);
				dateDropDownStack.SetValue(Grid.ColumnProperty, 0);

				dateFilterDivider.SetValue(Grid.RowProperty, 3);
				dateFilterDivider.SetValue(Grid.ColumnProperty, 0);

				dateDropDownFilter.SetValue(Grid.RowProperty, 4);
				dateDropDownFilter.SetValue(Grid.ColumnProperty, 0);

                mapStack.SetValue(Grid.RowProperty, 5);
                mapStack.SetValue(Grid.ColumnProperty, 0);

                legendInfoStack.SetValue(Grid.RowProperty, 7);
                legendInfoStack.SetValue(Grid.ColumnProperty, 0);
                // In landscape, the panel stacks move back to the zero-height row 6, out of row 5,
                // which they shared with the map while open; in portrait they already sit there.
                if (!(Width < Height))
                {
                    vehicleInfoStack.SetValue(Grid.RowProperty, 6);
                    vehicleInfoStack.SetValue(Grid.ColumnProperty, 0);
                    vehicleSelectionStack.SetValue(Grid.RowProperty, 6);
                    vehicleSelectionStack.SetValue(Grid.ColumnProperty, 0);
                }
            }

			// Runs last because the layout branches do not set visibility, and the overlay state
			// decides whether the weather header and legend show.
			ShowOrHidePremiumWeatherOverlays (); 
        }

        public void buttonClicked(object sender, EventArgs e)
        {
            mapView.ShowAllBoundaries = !mapView.ShowAllBoundaries;
        }

		/// <summary>
		/// Copies the chosen date filter into ViewModelBag, sets the label, and maps the first
		/// three filters to ranges: the first gives 24 hours ending an hour ago, the second 7 days
		/// ending now, and the third 30 days ending now. Any other filter, such as the custom
		/// range, keeps the dates set elsewhere. The drop-down is then closed and the polygons are
		/// reloaded for the range.
		/// </summary>
		void model_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if(e.PropertyName.Equals("CurrentSelectedDateFilter"))
			{
				ViewModelBag.CurrentPremiumWeatherDateFilter = model.CurrentSelectedDateFilter;
				// The raw filter string is the fallback label; each known filter below replaces it
				// with its translated text.
				lblSelectedDateFilter.Text = ViewModelBag.CurrentPremiumWeatherDateFilter;
				if (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters [0]) {
					lblSelectedDateFilter.Text = "last24Hours".CoreTranslate ();
					ViewModelBag.PremiumWeatherPolygonEndDate = DateTime.Now.AddHours (-1);
					ViewModelBag.PremiumWeatherPolygonStartDate = DateTime.Now.AddHours (-25);
				}else if (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters [1]) {
					lblSelectedDateFilter.Text = "last7Days".CoreTranslate ();
					ViewModelBag.PremiumWeatherPolygonEndDate = DateTime.Now;
					ViewModelBag.PremiumWeatherPolygonStartDate = DateTime.Now.AddDays (-7);
				}else if (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters [2]) {
					lblSelectedDateFilter.Text = "last30Days".CoreTranslate ();
					ViewModelBag.PremiumWeatherPolygonEndDate = DateTime.Now;
					ViewModelBag.PremiumWeatherPolygonStartDate = DateTime.Now.AddDays (-30);
				}
				dateDropDownFilter.IsVisible = false;
				dateFilterDivider.IsVisible = false;
				mapView.RefreshPremiumWeatherPolygons();
			}
		}

		/// <summary>
		/// Choosing the first overlay entry means no overlay, which
		/// ShowOrHidePremiumWeatherOverlays treats as hidden.
		/// </summary>
		public void CloseTapped(object sender, EventArgs e)
		{
			ViewModelBag.CurrentPremiumWeatherOverlay = Constants.PremiumWeatherOverlays[0];
			mapView.RefreshPremiumWeatherPolygons();
			ShowOrHidePremiumWeatherOverlays ();
		}

		/// <summary>
		/// Toggles the date filter list together with its divider, keeping filterExpanded in step
		/// with the list's visibility.
		/// </summary>
		void ExpandTapped (object sender, EventArgs e)
		{
			if (dateDropDownFilter.IsVisible) {
				filterExpanded = false;
				dateDropDownFilter.IsVisible = false;
				dateFilterDivider.IsVisible = false;
			} else {
				filterExpanded = true;
				dateDropDownFilter.IsVisible = true;
				dateFilterDivider.IsVisible = true;
			}
		}
        
		protected void OnRefreshClicked(object sender, EventArgs e) {
			// Hands the sync for the current farm to the platform service; pins on this page are
			// rebuilt by LoadAssets, not by this call.
			DependencyService.Get<ICalraTroService>().SyncAssetData(ViewModelBag.FarmMasterId);
        }

        protected void OnAssetFilterClicked(object sender, EventArgs e)
        {
            // The settings page edits the same assetSettings object. Its Closed event runs
            // OnFilterUpdated, and once the map is ready, returning to this page rebuilds the pins
            // through OnAppearing.
            var settingsPage = new FarmMapSettingsTabbedPage(assetSettings, false);

            settingsPage.Closed += OnFilterUpdated; 
            PushFormsPage(settingsPage);
        }

        protected void OnBackClicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changes to either panel flag rerun the layout, so setting IsShowingVehicleInfo or
        /// IsShowingVehicleSelection is enough to show or hide a panel.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(propertyName); 
            if (propertyName.Equals("IsShowingVehicleInfo"))
            {
                OnPageSizeChanged(this, new EventArgs()); 
            }
            else if(propertyName.Equals("IsShowingVehicleSelection"))
            {
                OnPageSizeChanged(this, new EventArgs()); 
            }
        }

        public void markerButtonClicked(object sender, EventArgs e)
        {
            LoadAssets();
        }
        
        /// <summary>
        /// Loads the field for the tapped id and crop year and offers detail, directions or field
        /// map. The chosen button is matched by its translated text, so cancelling or dismissing
        /// the sheet does nothing.
        /// </summary>
        protected async void OnFieldSelected(object sender, FieldSelectedEventArgs e)
        {
            FieldDetailLightViewModel field = FieldDetailLightViewModel.GetByIdAndYearLight(e.fieldId, e.cropYear);
            string action = await DisplayActionSheet("field".CoreTranslate() + " " + field.Name, "action_cancel".CoreTranslate(), null, "fieldDetailTitle".CoreTranslate(), "getDirections".CoreTranslate(), "fieldMap".CoreTranslate());
            if (action == "fieldDetailTitle".CoreTranslate())
            {
                // Field detail page was selected
                PushNativePage("FieldDetails", new object[]{e.fieldId, e.cropYear});
            }   
            else if (action == ("getDirections").CoreTranslate())
            {
                // Get directions was selected
                IDirectionsService svc = DependencyService.Get<IDirectionsService>();
                // Directions open only when a platform directions service is registered.
                if (svc != null)
                {
                    svc.LaunchDrivingDirections(e.latitude, e.longitude, field.Name);
                }
            }
            else if (action == ("fieldMap").CoreTranslate())
            {
                // Field map was selected
                PushNativePage("FieldMap", new object[]{e.fieldId, e.cropYear});
            }
        }

        protected void OnAssetSelected(object sender, AssetSelectedEventArgs e)
        {
			// Builds a fresh view model from the tapped pin's asset id, so the panel shows the
			// full asset details rather than only the pin data.
			AssetViewModel model = new AssetViewModel ();
			model.Get (e.Asset.AssetId);
            ShowAssetInfo(model, true);
        }

        protected void OnAssetClusterSelected(object sender, AssetClusterSelectedEventArgs e)
        {
        }

        protected void OnMapTapped(object sender, MapTappedEventArgs e)
        {
            // Hiding the selection panel triggers the layout pass through the property setter.
            IsShowingVehicleSelection = false; 
        }

        protected void OnWeatherPolygonsUpdated(object sender, WeatherPolygonsUpdatedEventArgs e)
        {
            //Update the legend info with the colored polygons
            legendInfoView.InitializeUI(e.PolygonData);
        }

        protected void OnCloseVehicleInfo(object sender, EventArgs e)
        {
            IsShowingVehicleInfo = false; 
        }

        /// <summary>
        /// Applies a filter choice and saves it: groups narrow the full asset list first, then
        /// types narrow that result. For example, with group 2 and type 5 chosen, only assets with
        /// as_ag_id 2 and as_typeID 5 remain. A null or empty group or type list means no narrowing
        /// on that axis and is stored as null. Setting SelectedAssets does not redraw the map; the
        /// next LoadAssets does.
        /// </summary>
        protected void OnFilterUpdated(object sender, FarmMapsFilterPageCloseEventArgs e)
        {
            if (e == null)
                return;

            selectedGroups = e.SelectedAssetGroups;
            selectedTypes = e.SelectedAssetTypes;

			assetSettings.ShowAssets = e.ShowAssetsOnMap;

            // When assets are hidden, only the show flag is saved; the stored group and type
            // strings keep their previous values.
            if (e.ShowAssetsOnMap == false)
            {
                SelectedAssets = null;
                assetSettings.UpdateOrInsert();
                return;
            }
            if (e.SelectedAssetGroups == null || selectedGroups.Count == 0)
            {
                SelectedAssets = assets;
                assetSettings.SelectedGroups = null;
            }
            else
            {
                SelectedAssets = assets.Where(x => e.SelectedAssetGroups.Any(grp => x.as_ag_id == grp.Id)).ToList();
                assetSettings.SelectedGroups = AssetGroupViewModel.CSVOfAssetGroupViewModel(selectedGroups);
            }
            if (e.SelectedAssetTypes == null || selectedTypes.Count == 0)
            {
                assetSettings.SelectedTypes = null;
            }
            else
            {
                assetSettings.SelectedTypes = AssetTypeViewModel.CSVOfAssetTypeViewModel(selectedTypes);
                SelectedAssets = SelectedAssets.Where(x => e.SelectedAssetTypes.Any(ty => x.as_typeID == ty.Id)).ToList();
            }
            assetSettings.UpdateOrInsert();
        }

        /// <summary>
        /// Centers on a half-mile radius around the asset only when its status has both coordinates
        /// nonzero; otherwise it still opens the info panel for the asset.
        /// </summary>
        private void ShowAssetInfo(AssetViewModel model, bool focusOnMap)
        {
            if (focusOnMap && model != null && model.AssetStatus != null && 
                (model.AssetStatus.Latitude != 0 && model.AssetStatus.Longitude != 0))
            {
                mapView.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(model.AssetStatus.Latitude, model.AssetStatus.Longitude), Distance.FromMiles(0.5)));
                mapViewBorderLine.HeightRequest = 0;
            }
            vehicleInfoView.BindingContext = model;
            // Assigns the backing field, so no change notification is raised for it; the layout
            // pass comes from the IsShowingVehicleInfo setter when that flag changes.
            isShowingVehicleSelection = false;
            IsShowingVehicleInfo = true;
			// Recorded for LocationHistoryClicked.
			AssetToFocusId = model.Id;
		}

        /// <summary>
        /// Marks the map ready, which lets OnAppearing repeat this same sequence on later visits,
        /// then refreshes the page and the weather polygons.
        /// </summary>
        protected void OnMapReadyCallBack(){
            isMapReady = true;
            InitUIForAppearing();

            mapView.RefreshPremiumWeatherPolygons (); 
        }
        
        /// <summary>
        /// Applies the stored map type again, refits the view for a changed crop year, sends a
        /// field boundary update, rebuilds the pins, and restores the date filter label from
        /// ViewModelBag, since pushed pages such as the custom range page can change those values.
        /// </summary>
        public async void InitUIForAppearing(){
            if(isMapReady){
                IsBackButtonVisible = true;
                mapView.MapType = assetSettings.SelectedMapType.MapTypeValue();
                if (farmCropYear != ViewModelBag.CropYear)
                {
                    mapView.ShowAllBoundaries = false;
                    UpdateViewForCropYearChanges();
                }

                // UpdateFieldBoundary is set true only when a field is selected and is then reset
                // to false, so each appearance with a selection produces one true-to-false change.
                if (mapView.SelectedFieldArgs != null)
                {
                    mapView.UpdateFieldBoundary = true;
                }

                mapView.UpdateFieldBoundary = false;
                mapView.ShowAllBoundaries = true;

                LoadAssets();

				if (!string.IsNullOrEmpty(ViewModelBag.CurrentPremiumWeatherDateFilter))
				{
					if(ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters[3])
					{
						// An unset start or end is taken as the current time. A span under 48
						// hours shows times, so a 36-hour range reads with hours and minutes while
						// a 72-hour range shows days only.
						TimeSpan dateSpan = ViewModelBag.PremiumWeatherPolygonEndDate.GetValueOrDefault(DateTime.Now) - ViewModelBag.PremiumWeatherPolygonStartDate.GetValueOrDefault(DateTime.Now);
						if(dateSpan.TotalHours < 48)
						{
							lblSelectedDateFilter.Text = ViewModelBag.PremiumWeatherPolygonStartDate.GetValueOrDefault(DateTime.Now).ToString("MMM. dd, h:mm tt") + " - " + ViewModelBag.PremiumWeatherPolygonEndDate.GetValueOrDefault(DateTime.Now).ToString("MMM. dd, h:mm tt");
						}
						else
						{
							lblSelectedDateFilter.Text = ViewModelBag.PremiumWeatherPolygonStartDate.GetValueOrDefault(DateTime.Now).ToString("MMM. dd") + " - " + ViewModelBag.PremiumWeatherPolygonEndDate.GetValueOrDefault(DateTime.Now).ToString("MMM. dd");
						}
					}else{
						lblSelectedDateFilter.Text = ViewModelBag.CurrentPremiumWeatherDateFilter;
						if (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters [0]) {
							lblSelectedDateFilter.Text = "last24Hours".CoreTranslate ();
						}else if (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters [1]) {
							lblSelectedDateFilter.Text = "last7Days".CoreTranslate ();
						}else if (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters [2]) {
							lblSelectedDateFilter.Text = "last30Days".CoreTranslate ();
						}else if (ViewModelBag.CurrentPremiumWeatherDateFilter == Constants.PremiumWeatherDateFilters [3]) {
							lblSelectedDateFilter.Text = "customRange".CoreTranslate ();
						}
					}
				}

				ShowOrHidePremiumWeatherOverlays ();
            }
        }

		/// <summary>
		/// No overlay, meaning empty or the first overlay, hides the weather header, date controls
		/// and legend. Any other overlay shows them but leaves the filter list itself collapsed
		/// until ExpandTapped opens it.
		/// </summary>
		private void ShowOrHidePremiumWeatherOverlays()
		{
			if (string.IsNullOrEmpty (ViewModelBag.CurrentPremiumWeatherOverlay) || ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherOverlays [0]) {
				historicalWeatherStack.IsVisible = false;
				dateDropDownStack.IsVisible = false;
				dateDropDownDivider.IsVisible = false;
				dateDropDownFilter.IsVisible = false;
				legendInfoStack.IsVisible = false;
			} else {
				historicalWeatherStack.IsVisible = true;
				dateDropDownStack.IsVisible = true;
				dateDropDownDivider.IsVisible = true;
				legendInfoStack.IsVisible = true;
				title.Text = "historicalWeather".CoreTranslate ();
			}
		}

        /// <summary>
        /// Sets the title to the crop year, loads the farm's growers and fields for that year, and
        /// frames the map with a 1-mile radius on the first field whose first location has a
        /// nonzero latitude and longitude. With no fields, or no such location, it shows a fixed
        /// wide view with a 1350-mile radius. Without a current farm, the map is not moved and
        /// fieldExists keeps its old value.
        /// </summary>
        private void UpdateViewForCropYearChanges()
        {
            Title = ViewModelBag.CropYear + 
                " " + "farmMap".CoreTranslate();

            if (ViewModelBag.CurrentFarm != null)
            {
            	ViewModelBag.CurrentFarm.GetGrowers (ViewModelBag.CropYear);
				fieldExists = ViewModelBag.CurrentFarm.fields != null ? ViewModelBag.CurrentFarm.fields.Count > 0 : false;

                if (fieldExists)
                {
                    bool locationFound = false;
                    for (int i = 0; i < ViewModelBag.CurrentFarm.fields.Count; i++)
                    {
                        // Locations are loaded field by field until one gives a usable point; once
                        // one is found, later fields are not loaded.
                        ViewModelBag.CurrentFarm.fields[i].GetAllLocations();
                        if (ViewModelBag.CurrentFarm.fields[i].Locations != null && ViewModelBag.CurrentFarm.fields[i].Locations.Count > 0)
                        {
                            var loc = ViewModelBag.CurrentFarm.fields[i].Locations[0];
                            if (loc.lat != 0 && loc.lon != 0)
                            {
                                mapView.MoveToRegion(MapSpan.FromCenterAndRadius(new Position((double)loc.lat, (double)loc.lon), Distance.FromMiles(1)));
                                locationFound = true;
                                break;
                            }
                        }
                    }
                    if (!locationFound)
                    {
                        mapView.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(46.262152, -104.1406555), Distance.FromMiles(1350)));
                    }
                }
                else
                {
                    mapView.MoveToRegion(MapSpan.FromCenterAndRadius(new Position(46.262152, -104.1406555), Distance.FromMiles(1350)));
                }
            }
            // Recorded even when there is no current farm, so InitUIForAppearing will not try
            // again until the crop year changes.
            farmCropYear = ViewModelBag.CropYear;
        }

        /// <summary>
        /// Reloads the asset by AssetToFocusId and reuses one history page. IsLoading keeps the
        /// page from being pushed twice: the page is pushed only while IsLoading is false, and
        /// IsLoading is set true right after the push.
        /// </summary>
        protected void LocationHistoryClicked(object sender, EventArgs e)
        {
            AssetViewModel asset = new AssetViewModel();
            asset.Get(AssetToFocusId);
            if (historyView == null)
            {
                historyView = new LocationHistoryMapView(asset); 
            }
            else
            {
                historyView.SetCurrentAsset(asset); 
            }
            if (!historyView.IsLoading)
            {
                PushFormsPage(historyView);
                historyView.IsLoading = true;
            }
        }
    }
}
