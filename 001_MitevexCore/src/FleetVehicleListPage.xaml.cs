/*
 * Shows the current farm's assets as a list grouped by asset group, with collapsible headers, a
 * search box and group and type filters. The constructor loads the farm's settings and builds one
 * AssetGroupModel per group into _allGroups. UpdateListContent then makes filtered copies of those
 * groups and binds them to the list view. Header taps, search text, filter changes and sync all
 * lead back through these two methods, so _settings must be loaded before either runs.
 */
using Mitevex.Core.ViewModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System;
using Mitevex.Core.DataModel;
using System.Linq;
using System.Threading.Tasks;

namespace Mitevex.Core
{
    public partial class FleetVehicleListPage : MitevexContentPage
    {
        /// <summary>
        /// Every group model with all its assets; it keeps each group's expanded state and is set
        /// to null when the farm has no groups.
        /// </summary>
        ObservableCollection<AssetGroupModel> _allGroups;
        /// <summary>
        /// The filtered copies actually bound to the list, rebuilt on every UpdateListContent call,
        /// in the same order as _allGroups minus hidden groups.
        /// </summary>
        ObservableCollection<AssetGroupModel> _expandedGroups;
        int _farmId;
        AssetSettingsViewModel _settings;
        public FleetVehicleListPage()
        {
            InitializeComponent();
            _farmId = ViewModelBag.FarmMasterId;
            // The settings must be loaded before RefreshAssetGroupList, which reads SelectedGroups
            // and SelectedTypes from them.
            var settingsVm = new AssetSettingsViewModel();
            settingsVm.GetByFarmId(_farmId);
            _settings = settingsVm;
            RefreshAssetGroupList();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            IsBackButtonVisible = false;
            // The button ends up visible; setting false first means the value always changes here,
            // even when it was already true.
            IsBackButtonVisible = true;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            IsBackButtonVisible = false;
        }

        void HeaderTapped(object sender, EventArgs e)
        {
            var mitevexLabel = (MitevexLabel)sender;
            var assetGroupModel = (AssetGroupModel)(mitevexLabel.ItemTappedParameter);
            if (assetGroupModel == null)
            {
                return;
            }

            // When no group is hidden, both lists hold the same groups in the same order, so the
            // tapped copy's index in _expandedGroups is also its group's index in _allGroups.
            if (_allGroups.Count == _expandedGroups.Count)
            {
                var index = _expandedGroups.IndexOf(assetGroupModel);
                _allGroups[index].Expanded = !_allGroups[index].Expanded;
            }
            else
            {
                // Some groups are hidden, so indexes differ and the group is matched by id
                // instead.
                var model = _allGroups.Where(arg => (arg.AssetGroupId == assetGroupModel.AssetGroupId)).FirstOrDefault();
                if (model != null)
                {
                    model.Expanded = !model.Expanded;
                }
            }

            // The list is rebuilt from _allGroups so the toggled group's assets appear or
            // disappear.
            UpdateListContent();
        }
        void Handle_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Only asset rows open the map.
            if (e.Item is AssetViewModel)
            {
                var mapView = new FarmMasterMapView(e.Item as AssetViewModel);
                PushFormsPage(mapView);
            }
        }

        void Handle_TextChanged(object sender, TextChangedEventArgs e)
        {
            UpdateListContent();
        }
        void Handle_SearchButtonPressed(object sender, EventArgs e)
        {
        }

        void Handle_FilterClicked(object sender, EventArgs e)
        {
            // The filter page opens only when there are groups to filter.
            if (_allGroups != null && _allGroups.Count > 0)
            {
                var formsPage = new FarmMapSettingsTabbedPage(_settings, true);
                formsPage.ShowOnlyFilterViews = true;
                formsPage.Closed += FarmMapSettingsPage_Closed;
                PushFormsPage(formsPage);
            }

        }

        void FarmMapSettingsPage_Closed(object sender, FarmMapsFilterPageCloseEventArgs e)
        {
            string oldGroups = _settings.SelectedGroups;
            string oldTypes = _settings.SelectedTypes;
            _settings.SelectedGroups = AssetGroupViewModel.CSVOfAssetGroupViewModel(e.SelectedAssetGroups);
            _settings.SelectedTypes = AssetTypeViewModel.CSVOfAssetTypeViewModel(e.SelectedAssetTypes);
            // The new choice is saved even when it did not change; the list is rebuilt only when
            // the group or type selection changed.
            _settings.UpdateOrInsert();
            if (oldGroups != _settings.SelectedGroups || oldTypes != _settings.SelectedTypes)
            {
                RefreshAssetGroupList();
            }

        }

        void Handle_RefreshClicked(object sender, EventArgs e)
        {
            noVehicles.Text = "synchronizing".CoreTranslate();
            noVehicles.IsVisible = true;

            // Sync runs on a worker thread and is waited on there; a failure is only logged, and
            // the list is rebuilt on the main thread either way.
            Task.Run(() => {
                try
                {
                    DependencyService.Get<ICalraTroService>().SyncAssetData(_farmId).Wait();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Debug.WriteLine(ex);
                }

                Device.BeginInvokeOnMainThread(() => RefreshAssetGroupList());

            });

        }

        void RefreshAssetGroupList()
        {
            var modelsForList = new ObservableCollection<AssetGroupModel>();
            var selectedGroups = AssetGroupViewModel.AssetGroupViewModelListFromCSVString(_settings.SelectedGroups);
            // An empty group selection means all of the farm's groups are shown.
            if (selectedGroups == null || selectedGroups.Count == 0)
            {
                var groups = AssetGroup.GetAll(_farmId);
                if (groups == null || groups.Count == 0)
                {
                    _allGroups = null;
                    UpdateListContent();
                    return;
                }
                // Groups built from view models start collapsed, since that constructor does not
                // set Expanded.
                selectedGroups = groups.Select(x => { return new AssetGroupViewModel(x); }).ToList();

            }
            foreach (var group in selectedGroups)
            {
                modelsForList.Add(new AssetGroupModel(group));
            }
            _allGroups = modelsForList;
            UpdateListContent();
        }

        void UpdateListContent()
        {
            _expandedGroups = new ObservableCollection<AssetGroupModel>();
            // An empty search string matches every name, because Contains with an empty string
            // returns true, so only a null text skips search filtering.
            var searchInLowerCase = searchBar.Text != null ? searchBar.Text.ToLower() : null;
            var typeModels = AssetTypeViewModel.AssetTypeViewModelListFromCSVString(_settings.SelectedTypes);
            var isSpecificTypeSelected = typeModels != null && typeModels.Count > 0;
            if (_allGroups == null)
            {
                noVehicles.IsVisible = true;
                noVehicles.Text = "noVehicles".CoreTranslate();
                return;

            }
            noVehicles.IsVisible = false;
            foreach (var group in _allGroups)
            {
                // The title is translated in place on the stored group, so later passes no longer
                // match the unassigned name.
                if(group.Title.Equals(AssetGroup.UnAssignedGroupName))
                {
                    group.Title = "unassigned_group".CoreTranslate();
                }
                var newGroupModel = new AssetGroupModel(group.Title, group.AssetGroupId, group.Expanded);
                var showEmptyGroup = false;
                if (searchInLowerCase != null)
                {
                    // A group with no asset matching the search is collapsed and hidden from the
                    // list.
                    var foundSearchedAsset = group.FirstOrDefault(arg => arg.Name.ToLower().Contains(searchInLowerCase));
                    if (foundSearchedAsset == null)
                    {
                        newGroupModel.Expanded = group.Expanded = false;
                        showEmptyGroup = true;
                    }
                }
                // For example, with types 3 and 5 selected, a group whose assets all have TypeID 7
                // is collapsed and hidden.
                if (isSpecificTypeSelected)
                {
                    var foundAssetsInGroupWithSelectedType = group.Where(arg =>
                {
                    return typeModels.Any(type => (arg.TypeID == type.Id));
                }).ToList();
                    if (foundAssetsInGroupWithSelectedType == null || foundAssetsInGroupWithSelectedType.Count == 0)
                    {
                        newGroupModel.Expanded = group.Expanded = false;
                        showEmptyGroup = true;
                    }
                }
                // A collapsed group with matches is shown as a header only; an expanded group gets
                // just the assets passing both filters, and is hidden if none do.
                if (group.Expanded)
                {
                    foreach (var aViewModel in group)
                    {
                        if (searchInLowerCase != null && !aViewModel.Name.ToLower().Contains(searchInLowerCase))
                        {
                            continue;
                        }
                        if (isSpecificTypeSelected && typeModels.FirstOrDefault(arg => (arg.Id == aViewModel.TypeID)) == null)
                        {
                            continue;
                        }
                        newGroupModel.Add(aViewModel);
                    }
                    if (newGroupModel.Count == 0)
                    {
                        showEmptyGroup = true;
                    }
                }
                if (!showEmptyGroup)
                {
                    _expandedGroups.Add(newGroupModel);
                }
            }
            groupedVehicleListView.ItemsSource = _expandedGroups;
        }
    }



    public class AssetGroupModel : ObservableCollection<AssetViewModel>, INotifyPropertyChanged
    {
        /// <summary>
        /// Registered with MitevexLabel as owner, a default of true and two-way binding; the
        /// Expanded property below keeps its value in _expanded, not through this registration.
        /// </summary>
        public static readonly BindableProperty ExpandedProperty =
            BindableProperty.Create("Expanded",
            typeof(bool),
            typeof(MitevexLabel),
            true,
            BindingMode.TwoWay
        );

        bool _expanded;

        public string Title { get; set; }
        public string ShortName { get; set; }
        public int AssetGroupId { get; set; }

        public bool Expanded
        {
            set
            {
                // PropertyChanged is raised only when the value actually changes.
                if (_expanded != value)
                {
                    _expanded = value;
                    OnPropertyChanged("Expanded");
                }
            }
            get
            {
                return _expanded;
            }
        }
        /// <summary>
        /// Goes through the collection's own protected PropertyChanged raiser, so bindings see
        /// Expanded changes on the same event as Count and indexer changes.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            base.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        public AssetGroupModel(string groupTitle, int assetGroupId, bool expanded = true)
        {
            Title = groupTitle;
            AssetGroupId = assetGroupId;
            // ShortName is the title's first character; an empty title makes Substring throw
            // ArgumentOutOfRangeException.
            ShortName = groupTitle.Substring(0, 1);
            Expanded = expanded;
        }
        /// <summary>
        /// The group's assets are copied into this collection, while ShortName and Expanded are
        /// left at their defaults of null and false.
        /// </summary>
        public AssetGroupModel(AssetGroupViewModel group, bool expanded = true)
        {
            Title = group.Name;
            AssetGroupId = group.Id;
            foreach (var asset in group.Assets)
            {
                Add(asset);
            }
        }
    }
}
