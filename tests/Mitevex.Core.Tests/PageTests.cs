/*
 * Opens pages and views headlessly over an in-memory database and checks what they show and what
 * their handlers do. xUnit runs the constructor before each test. It builds fresh tables,
 * registers BracketTranslator so texts show their keys, and sets the current farm in ViewModelBag.
 * It then seeds two asset groups, two asset types, two assets and a position for the tractor.
 * Handler reaches event handlers wired in markup, and Tractor loads asset 21. ViewModelBag and the
 * map views' history settings are static and shared across tests, so several tests set them before
 * opening a page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Maps;

namespace Mitevex.Core.Tests
{
    /// <summary>
    /// Each page and view opened with no screen over an in-memory farm database, showing the
    /// data given and doing what its handlers do.
    /// </summary>
    public class PageTests
    {
        const int FarmId = 11;

        /// <summary>
        /// Only these tables exist at first; tests that need more create them with CreateTable.
        /// </summary>
        static readonly Type[] Tables =
        {
            typeof(AccountSettings), typeof(ApplicationSettings), typeof(AssetSettings), typeof(Asset), typeof(AssetGroup),
            typeof(AssetType), typeof(AssetStatus), typeof(AssetIcon), typeof(ModuleAccessView), typeof(SysAppSettings)
        };

        public PageTests()
        {
            new TestDatabase(Tables);
            DependencyService.Register<ITranslateService, BracketTranslator>();
            ViewModelBag.FarmMasterId = FarmId;
            ViewModelBag.CurrentFarm = new FarmMasterViewModel { Id = FarmId };
            new AssetGroup { sys_row_id = Guid.NewGuid(), ag_id = 1, ag_frm_id = FarmId, ag_name = "Tractors" }.Insert();
            new AssetGroup { sys_row_id = Guid.NewGuid(), ag_id = 2, ag_frm_id = FarmId, ag_name = "Trucks" }.Insert();
            new AssetType { sys_row_id = Guid.NewGuid(), ast_id = 4, ast_name = "Tractor" }.Insert();
            new AssetType { sys_row_id = Guid.NewGuid(), ast_id = 5, ast_name = "Truck" }.Insert();
            new Asset { sys_row_id = Guid.NewGuid(), as_id = 21, as_frm_id = FarmId, as_ass_id = 31, as_ag_id = 1, as_typeID = 4, as_name = "Red tractor" }.Insert();
            new Asset { sys_row_id = Guid.NewGuid(), as_id = 22, as_frm_id = FarmId, as_ass_id = 32, as_ag_id = 2, as_typeID = 5, as_name = "Grain truck" }.Insert();
            // Only status id 31, the tractor's, has a row, holding the position the map tests
            // centre on; the truck's status 32 has none.
            new AssetStatus { sys_row_id = Guid.NewGuid(), ass_id = 31, ass_frm_id = FarmId, ass_latitude = 50.5f, ass_longitude = -100.25f, ass_status = "Moving" }.Insert();
        }

        /// <summary>
        /// Calls a handler that the XAML wires to a gesture, a toolbar item or a list tap.
        /// </summary>
        static void Handler(object target, string name, object sender, EventArgs e)
        {
            // The binding flags include non-public instance methods, so private markup handlers
            // are reachable. An unknown name leaves GetMethod returning null, and the call then
            // fails.
            target.GetType().GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance)
                .Invoke(target, new[] { sender, e });
        }

        static AssetViewModel Tractor()
        {
            var asset = new AssetViewModel();
            // The tests expect the loaded model to carry the seeded name and the status of row 31.
            asset.Get(21);
            return asset;
        }

        [Fact]
        public void FleetCustomRangePageSetsTheHistoryWindow()
        {
            LocationHistoryMapView.FleetLocationHistoryDuration = 3;
            LocationHistoryMapView.FleetLocationHistoryDate = new DateTime(2026, 5, 1, 6, 0, 0);
            var page = new FleetCustomRangePage();
            var closed = false;
            page.PageClosed += (s, e) => closed = true;
            var picker = page.FindByName<Picker>("DurationPicker");

            // Duration 3 selects index 2; the pairs tested here, 3 to 2 and 1 to 0, put the index
            // one below the hours.
            Assert.Equal(8, picker.Items.Count);
            Assert.Equal(2, picker.SelectedIndex);
            // The label uses the plural key for 3 and, below, the singular unit key for 1.
            Assert.Equal("3 [hours]", page.FindByName<Label>("DurationPickerLabel").Text);

            picker.SelectedIndex = 0;
            page.FindByName<TimePicker>("TimePicker").Time = new TimeSpan(8, 30, 0);
            page.FindByName<DatePicker>("startDatePicker").Date = new DateTime(2026, 5, 3);
            // The new choices reach the statics, and PageClosed fires, once the page has appeared
            // and then disappeared.
            page.SendAppearing();
            page.SendDisappearing();

            Assert.Equal(1, LocationHistoryMapView.FleetLocationHistoryDuration);
            Assert.Equal("1 [unit_hour]", page.FindByName<Label>("DurationPickerLabel").Text);
            // The day from the date picker and the time from the time picker combine into one
            // value, the picked day at 08:30.
            Assert.Equal(new DateTime(2026, 5, 3, 8, 30, 0), LocationHistoryMapView.FleetLocationHistoryDate);
            Assert.True(closed);
        }

        [Fact]
        public void PremiumWeatherRangeRejectsAStartAfterTheEnd()
        {
            ViewModelBag.PremiumWeatherPolygonStartDate = new DateTime(2026, 3, 1, 6, 0, 0);
            ViewModelBag.PremiumWeatherPolygonEndDate = new DateTime(2026, 3, 5, 18, 0, 0);
            var page = new PremiumWeatherCustomRangePage();
            var start = page.FindByName<DatePicker>("startDatePicker");
            var end = page.FindByName<DatePicker>("endDatePicker");
            // The pickers split the stored values: date pickers show the day alone, and time
            // pickers keep the hours, 18:00 for the end.
            Assert.Equal(new DateTime(2026, 3, 1), start.Date);
            Assert.Equal(new TimeSpan(18, 0, 0), page.FindByName<TimePicker>("endTimePicker").Time);

            start.Date = new DateTime(2026, 3, 9);
            // A start after the end is undone on the picker, and the stored start keeps its old
            // value.
            Assert.Equal(new DateTime(2026, 3, 1), start.Date);
            Assert.Equal(new DateTime(2026, 3, 1, 6, 0, 0), ViewModelBag.PremiumWeatherPolygonStartDate);

            end.Date = new DateTime(2026, 2, 20);
            // Likewise, an end before the start snaps back to the previous end day.
            Assert.Equal(new DateTime(2026, 3, 5), end.Date);

            end.Date = new DateTime(2026, 3, 7);
            start.Date = new DateTime(2026, 3, 2);
            page.FindByName<TimePicker>("startTimePicker").Time = new TimeSpan(9, 0, 0);
            // A valid start date and time both reach the stored start; the stored end keeps its
            // 18:00 time on its new day.
            Assert.Equal(new DateTime(2026, 3, 2, 9, 0, 0), ViewModelBag.PremiumWeatherPolygonStartDate);
            Assert.Equal(new DateTime(2026, 3, 7, 18, 0, 0), ViewModelBag.PremiumWeatherPolygonEndDate);
        }

        [Fact]
        public void LegendInfoViewNamesTheOverlay()
        {
            var view = new LegendInfoView();
            var name = view.FindByName<Label>("legendNameLabel");

            view.InitializeUI(null);
            // With no polygons the legend name reads as not available.
            Assert.Equal("[notAvailable]", name.Text);

            ViewModelBag.CurrentPremiumWeatherOverlay = Constants.PremiumWeatherTemperatureOverlays[1];
            view.InitializeUI(new List<PremiumWeatherViewModel.Polygon>());
            // The temperature overlay at index 1 gives two translated keys joined by a space.
            Assert.Equal("[low] [temperature]", name.Text);
        }

        [Fact]
        public void FleetVehicleListGroupsSearchesAndCollapses()
        {
            var page = new FleetVehicleListPage();
            var list = page.FindByName<ListView>("groupedVehicleListView");
            // ItemsSource is read afresh on each call, so each assert sees the source as it stands
            // after the last action.
            List<AssetGroupModel> Shown() => ((IEnumerable<AssetGroupModel>)list.ItemsSource).ToList();

            Assert.Equal(new[] { "Tractors", "Trucks" }, Shown().Select(g => g.Title));
            // Groups start collapsed: each is listed by title with no vehicles in it.
            Assert.All(Shown(), g => Assert.Empty(g));
            Assert.False(page.FindByName<Label>("noVehicles").IsVisible);

            // Tapping a header passes its group through the label's ItemTappedParameter and
            // expands that group.
            Handler(page, "HeaderTapped", new MitevexLabel { ItemTappedParameter = Shown()[0] }, EventArgs.Empty);
            Assert.Equal("Red tractor", Shown()[0].Single().Name);

            Page pushed = null;
            page.PushHandler += (s, e) => pushed = ((PushEventArgs)e).page;
            // Tapping a vehicle pushes the farm map through PushHandler.
            Handler(page, "Handle_ItemTapped", list, new ItemTappedEventArgs(Shown()[0], Shown()[0][0], 0));
            Assert.IsType<FarmMasterMapView>(pushed);

            // Search ignores case: "grain" matches "Grain truck" and leaves only its group,
            // collapsed again until its header is tapped.
            page.FindByName<SearchBar>("searchBar").Text = "grain";
            Assert.Equal("Trucks", Shown().Single().Title);
            Handler(page, "HeaderTapped", new MitevexLabel { ItemTappedParameter = Shown()[0] }, EventArgs.Empty);
            Assert.Equal("Grain truck", Shown().Single().Single().Name);
        }

        [Fact]
        public void MapSettingsFilterPicksGroupsAndTypes()
        {
            var settings = new AssetSettingsViewModel();
            settings.GetByFarmId(FarmId);
            // Type ids are stored as a string; "5" preselects Truck.
            settings.SelectedTypes = "5";
            settings.ShowAssets = true;
            var page = new FarmMapSettingsTabbedPage(settings, true);
            FarmMapsFilterPageCloseEventArgs closed = null;
            page.Closed += (s, e) => closed = e;

            Assert.Equal("[action_filter]", page.Title);
            var filterView = page.FindByName<FarmMapFilterView>("farmMapFilterPage");
            var filter = (FarmMapFilterPageViewModel)filterView.BindingContext;
            Assert.Equal(new[] { "Tractors", "Trucks" }, filter.AssetGroups.Select(g => g.Item.Name));
            Assert.Equal(new[] { false, true }, filter.AssetTypes.Select(t => t.IsSelected));
            Assert.False(filterView.FindByName<StackLayout>("showAssetsLayout").IsVisible);

            filter.AssetGroups[0].IsSelected = true;
            // The selection comes back through Closed only after the page appears and disappears.
            page.SendAppearing();
            page.SendDisappearing();

            Assert.Equal("Tractors", closed.SelectedAssetGroups.Single().Name);
            Assert.Equal("Truck", closed.SelectedAssetTypes.Single().Name);
            // ShowAssetsOnMap follows the ShowAssets set before the page opened.
            Assert.True(closed.ShowAssetsOnMap);
        }

        [Fact]
        public void MapTypeViewStoresThePickedMapType()
        {
            var settings = new AssetSettingsViewModel();
            settings.GetByFarmId(FarmId);
            settings.SelectedMapType = "Satellite";
            // Saving first lets the view start from the stored Satellite choice.
            settings.Insert();
            var view = new FarmMapTypeView { ViewModel = settings };
            var model = (FarmMapTypePageViewModel)view.BindingContext;
            Assert.True(model.MapTypes.Single(m => m.Item == MapType.Satellite).IsSelected);
            Assert.False(view.FindByName<StackLayout>("weatherOverlaysStack").IsVisible);

            var list = (ListView)((StackLayout)view.Content).Children[0];
            // Selecting in the list writes Street to the database at once, as the fresh view model
            // below shows, and clears Satellite's mark.
            list.SelectedItem = model.MapTypes.Single(m => m.Item == MapType.Street);

            var stored = new AssetSettingsViewModel();
            stored.GetByFarmId(FarmId);
            Assert.Equal("Street", stored.SelectedMapType);
            Assert.False(model.MapTypes.Single(m => m.Item == MapType.Satellite).IsSelected);
        }

        [Fact]
        public void MapTypeModelRaisesItsChangesWithTheNewChoice()
        {
            ViewModelBag.CurrentPremiumWeatherOverlay = null;
            var model = new FarmMapTypePageViewModel(MapType.Satellite);
            var seen = new List<string>();
            // The handler reads the model's current value, so the recorded names show
            // PropertyChanged fires after the new value is set.
            model.PropertyChanged += (s, e) => seen.Add(e.PropertyName == "CurrentSelectedMapType"
                ? model.CurrentSelectedMapType.ToString() : model.CurrentSelectedWeatherOverlay);

            model.CurrentSelectedMapType = MapType.Street;
            model.CurrentSelectedWeatherOverlay = "Precipitation";

            Assert.Equal(new[] { "Street", "Precipitation" }, seen);
        }

        [Fact]
        public void NewAssetTypesAndAssetsAreStoredUnderFreshNegativeIds()
        {
            var type = new AssetTypeViewModel { Name = "Sprayer" };
            type.Insert();
            var storedType = new AssetTypeViewModel();
            // The first new type is stored under id −1.
            storedType.Get(-1);
            Assert.Equal("Sprayer", storedType.Name);

            new AssetViewModel { Name = "Blue sprayer", TypeID = type.Id }.Insert();
            new AssetViewModel { Name = "Old baler" }.Insert();
            // New assets get negative ids, with the later insert lower. The baler therefore sorts
            // first, and both new assets come before the seeded 21 and 22.
            Assert.Equal(new[] { "Old baler", "Blue sprayer", "Red tractor", "Grain truck" },
                Database.Instance.Table<Asset>().OrderBy(a => a.as_id).Select(a => a.as_name));
        }

        [Fact]
        public void SessionImplementCostKeepsItsCentsThroughASaveAndLoad()
        {
            // These tables are not in the default set, so they are created here.
            Database.Instance.CreateTable(typeof(SessionImplement));
            Database.Instance.CreateTable(typeof(FarmImplement));
            new SessionImplementViewModel { SessionID = 7, ImplementID = 3, DisplayUnitCost = 12.5m, DisplayArea = 40 }.Insert();

            var loaded = SessionImplementViewModel.GetBySessionId(7).Single();
            // Decimal cost and area come back equal after a save and a load.
            Assert.Equal(12.5m, loaded.DisplayUnitCost);
            Assert.Equal(40m, loaded.DisplayArea);
        }

        [Fact]
        public void FertilizerEntryWithoutProductsSavesAgainAfterItsInsert()
        {
            Database.Instance.CreateTable(typeof(SoilPlacementActual));
            var entry = new SoilPlacementActualViewModel(1) { Analysis = 2, DisplayArea = 40 };
            entry.Insert();
            entry.DisplayArea = 30;
            // An update after an insert writes to the same row: one row remains, holding the
            // entry's id and current area.
            entry.Update();

            var stored = Database.Instance.Table<SoilPlacementActual>().Single();
            Assert.Equal(entry.Id, stored.spa_id);
            Assert.Equal(entry.Area, stored.spa_area);
        }

        /// <summary>
        /// Saves one fertilizer entry of the given type to a session of an account that weighs in
        /// metric units, on a farm in the given country, and returns the material it made.
        /// </summary>
        static Material SessionMaterialOfMetricAccount(SoilPlacementActualViewModel.FerilizerType type, string country, string rateUnit)
        {
            // The material tables are created here, and the country is set on the shared current
            // farm.
            foreach (var table in new[] { typeof(UnitOfMeasure), typeof(FarmMaster), typeof(Material), typeof(SessionMaterial) })
                Database.Instance.CreateTable(table);
            ViewModelBag.CurrentFarm.Country = country;
            new AccountSettings { sys_row_id = Guid.NewGuid(), AccountId = ViewModelBag.AccountId, WeightMetric = true }.Insert();
            new FarmMaster { sys_row_id = Guid.NewGuid(), frm_id = FarmId, frm_cf_org_id = 77 }.Insert();
            // Units get ids 1 to 6 in array order, so kg(N) is 1 and t is 5 in the asserts below.
            var units = new[] { ("kg(N)", 24, 1.0), ("lbs(N)", 24, 0.4536), ("kg", 3, 1.0), ("lbs", 3, 0.4536), ("t", 3, 1000.0), ("ton", 3, 907.2) };
            for (int i = 0; i < units.Length; i++)
                new UnitOfMeasure { sys_row_id = Guid.NewGuid(), ID = i + 1, Abbrev = units[i].Item1, DomainID = units[i].Item2, Conversion = units[i].Item3 }.Insert();

            // The single product priced at 500 is what the material's unit cost is derived from;
            // the rate is 100 over an area of 10 in the given rate unit.
            var entry = new SoilPlacementActualViewModel(1) { FertilizerTypeId = (int)type, DisplayRate = 100, DisplayArea = 10, AcutalUnitOfMeasureString = rateUnit,
                ActualApplications = new List<ActualApplicationProductViewModel> { new ActualApplicationProductViewModel { Price = 500 } } };
            // Inserting the entry into session 5 creates the material row read back; Single fails
            // if none or more than one is made.
            new SessionViewModel { ID = 5 }.InsertIntoSessionMaterial(entry, null);
            return Database.Instance.Table<Material>().Single();
        }

        [Fact]
        public void AmmoniaOfAMetricAccountIsBoughtAndAppliedInKilogramsOfNitrogen()
        {
            var material = SessionMaterialOfMetricAccount(SoilPlacementActualViewModel.FerilizerType.NH3, "CA", "kg/ha");
            // Ammonia is expected in kg(N), id 1, for both purchase and application, at 0.41 per
            // unit.
            Assert.Equal(1, material.PurchaseUofMID);
            Assert.Equal(1, material.AppliedUofMID);
            Assert.Equal(0.41, material.UnitCost.Value, 6);
        }

        [Fact]
        public void DryFertilizerOfAMetricAccountOnAUsFarmIsBoughtInTonnesAsItIsPriced()
        {
            var material = SessionMaterialOfMetricAccount(SoilPlacementActualViewModel.FerilizerType.Dry, "US", "lbs/ac");
            // On a US farm the dry product is bought in t, id 5, and the 500 price stays the unit
            // cost unchanged.
            Assert.Equal(5, material.PurchaseUofMID);
            Assert.Equal(500, material.UnitCost);
        }

        [Fact]
        public void VehicleViewsShowTheAssetAndRaiseTheirEvents()
        {
            var data = new AssetData { AssetId = 21, Name = "Red tractor", Status = "Moving" };
            var selection = new VehicleSelectionContentView { AssetList = new List<AssetData> { data } };
            AssetData picked = null;
            selection.AssetSelectedEvent += (s, e) => picked = e.Asset;
            var list = selection.FindByName<ListView>("assetList");
            // The list shows the very AssetData instance it was given.
            Assert.Same(data, list.ItemsSource.Cast<AssetData>().Single());
            list.SelectedItem = data;
            // Selecting a row raises AssetSelectedEvent with that asset; ResetSelection then
            // clears the selection.
            Assert.Same(data, picked);
            selection.ResetSelection();
            Assert.Null(list.SelectedItem);

            var info = new VehicleInfoContentView { BindingContext = Tractor() };
            var closed = false;
            info.CloseClicked += (s, e) => closed = true;
            Assert.Equal("Red tractor", info.FindByName<Label>("nameLabel").Text);
            // "Moving" comes from the seeded status row of asset 21.
            Assert.Equal("Moving", info.FindByName<Label>("statusLabel").Text);
            // Passing false lays the info out vertically.
            info.adjustForOrientation(false);
            Assert.Equal(StackOrientation.Vertical, info.FindByName<StackLayout>("infoLayout").Orientation);
            ((Button)info.FindByName<StackLayout>("buttonLayout").Children.Last()).SendClicked();
            Assert.True(closed);
        }

        [Fact]
        public void LocationHistoryShowsTheVehicleWhereItIs()
        {
            var page = new LocationHistoryMapView(Tractor());
            Assert.Equal("Red tractor", page.FindByName<Label>("vehicleName").Text);
            Assert.Equal("[locationhistory]", page.Title);

            var map = page.FindByName<MitevexMapView>("locationMapView");
            ((IMapReadyCallBack)map).OnMapReadyHandler();

            // The test expects a hybrid map, centred on the tractor's stored latitude 50.5, with
            // one pin labelled with its name.
            Assert.Equal(MapType.Hybrid, map.MapType);
            Assert.Equal(50.5, map.VisibleRegion.Center.Latitude, 4);
            Assert.Equal("Red tractor", map.AssetAnnotations.Single().Pin.Label);
            // The shared history duration is expected at 1 once this page has opened.
            Assert.Equal(1, LocationHistoryMapView.FleetLocationHistoryDuration);
        }

        [Fact]
        public void FarmMapShowsFilteredAssetsAndTheVehiclePanel()
        {
            // Field, crop, layer, farm, location and seed tables are created empty so the farm map
            // finds them.
            foreach (var table in new[] { typeof(FieldDetail), typeof(CodeCropType), typeof(GeoFileLayer), typeof(GrowerFarm), typeof(FieldLocation), typeof(SeedDetail) })
                Database.Instance.CreateTable(table);
            ViewModelBag.CropYear = 2025;
            var page = new FarmMasterMapView();
            var map = page.FindByName<MitevexMapView>("mapView");
            // The title starts with the crop year set on ViewModelBag.
            Assert.Equal("2025 [farmMap]", page.Title);

            ((IMapReadyCallBack)map).OnMapReadyHandler();
            // Both assets get annotations, including the truck, which has no status row.
            Assert.Equal(new[] { "Grain truck", "Red tractor" }, map.AssetAnnotations.Select(a => a.Name).OrderBy(n => n));
            var tractor = map.AssetAnnotations.Single(a => a.AssetId == 21);
            Assert.Equal(-100.25, tractor.Pin.Position.Longitude, 4);

            ((IAssetSelected)map).OnAssetSelectedHandler(tractor);
            Assert.True(page.IsShowingVehicleInfo);
            Assert.True(page.FindByName<StackLayout>("vehicleInfoStack").IsVisible);
            Assert.Equal("Red tractor", ((AssetViewModel)page.FindByName<VehicleInfoContentView>("vehicleInfoView").BindingContext).Name);
            Assert.Equal(50.5, map.VisibleRegion.Center.Latitude, 4);

            // The close handler takes no sender and hides the panel again.
            Handler(page, "OnCloseVehicleInfo", null, EventArgs.Empty);
            Assert.False(page.FindByName<StackLayout>("vehicleInfoStack").IsVisible);

            var trucks = new List<AssetGroupViewModel> { new AssetGroupViewModel(new AssetGroup { ag_id = 2, ag_name = "Trucks" }) };
            // The filter narrows to group 2. The marker button then redraws so only the grain
            // truck remains, and the farm's settings store the group id as "2".
            Handler(page, "OnFilterUpdated", null, new FarmMapsFilterPageCloseEventArgs(trucks, new List<AssetTypeViewModel>(), true));
            Handler(page, "markerButtonClicked", null, EventArgs.Empty);
            Assert.Equal("Grain truck", map.AssetAnnotations.Single().Name);
            var stored = new AssetSettingsViewModel();
            stored.GetByFarmId(FarmId);
            Assert.Equal("2", stored.SelectedGroups);
        }

        [Fact]
        public void FarmMapKeepsTheAssetsHiddenThatTheFarmsSettingsHide()
        {
            foreach (var table in new[] { typeof(FieldDetail), typeof(CodeCropType), typeof(GeoFileLayer), typeof(GrowerFarm), typeof(FieldLocation), typeof(SeedDetail) })
                Database.Instance.CreateTable(table);
            // A stored setting with show_assets false keeps annotations null even once the map is
            // ready.
            new AssetSettings { sys_row_id = Guid.NewGuid(), as_id = -1, as_frm_id = FarmId, as_show_assets = false }.Insert();
            var page = new FarmMasterMapView();
            var map = page.FindByName<MitevexMapView>("mapView");

            ((IMapReadyCallBack)map).OnMapReadyHandler();
            Assert.Null(map.AssetAnnotations);
            var stored = new AssetSettingsViewModel();
            stored.GetByFarmId(FarmId);
            // Opening the map leaves the stored ShowAssets false.
            Assert.False(stored.ShowAssets);
        }

        [Fact]
        public void FarmMapKeepsTheAssetsHiddenThatTheFilterTurnsOff()
        {
            foreach (var table in new[] { typeof(FieldDetail), typeof(CodeCropType), typeof(GeoFileLayer), typeof(GrowerFarm), typeof(FieldLocation), typeof(SeedDetail) })
                Database.Instance.CreateTable(table);
            // Turning assets off through the filter on one page is stored, so a second, new page
            // starts with them hidden.
            Handler(new FarmMasterMapView(), "OnFilterUpdated", null, new FarmMapsFilterPageCloseEventArgs(null, null, false));

            var map = new FarmMasterMapView().FindByName<MitevexMapView>("mapView");
            ((IMapReadyCallBack)map).OnMapReadyHandler();
            Assert.Null(map.AssetAnnotations);
        }
    }
}
