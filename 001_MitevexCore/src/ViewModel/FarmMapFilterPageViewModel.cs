/*
 * Builds the check-list state of the farm map filter from the stored asset settings and exposes
 * what is currently checked. The constructor parses the stored comma-separated selections and
 * lists the farm's asset groups and all asset types. It marks each item checked when its Id
 * appears in the parsed selection. SelectedGroups and SelectedTypes re-read the check marks on
 * every access, and ShowAssetsOnMap tells bound views when it changes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// The choices of the farm map filter: the farm's asset groups and all asset types, each
    /// checked when the stored settings select it, and whether assets are shown on the map.
    /// </summary>
    public class FarmMapFilterPageViewModel : INotifyPropertyChanged
    {
        private bool showAssetsOnMap;

        public event PropertyChangedEventHandler PropertyChanged;

        public List<CheckedItem<AssetGroupViewModel>> AssetGroups { get; set; }
        public List<CheckedItem<AssetTypeViewModel>> AssetTypes { get; set; }

        public bool ShowAssetsOnMap
        {
            get { return showAssetsOnMap; }
            set
            {
                // PropertyChanged is raised only on a real change, so assigning the same value
                // again sends no event.
                if (showAssetsOnMap != value)
                {
                    showAssetsOnMap = value;
                    if (PropertyChanged != null)
                        PropertyChanged(this, new PropertyChangedEventArgs("ShowAssetsOnMap"));
                }
            }
        }

        /// <summary>
        /// The checked groups; an empty list when none is checked.
        /// </summary>
        public List<AssetGroupViewModel> SelectedGroups
        {
            get { return AssetGroups.Where(x => x.IsSelected).Select(x => x.Item).ToList(); }
        }

        public List<AssetTypeViewModel> SelectedTypes
        {
            get { return AssetTypes.Where(x => x.IsSelected).Select(x => x.Item).ToList(); }
        }

        public FarmMapFilterPageViewModel(AssetSettingsViewModel settings)
        {
            // A null parse result falls back to an empty list, which leaves every item unchecked.
            var selectedGroups = AssetGroupViewModel.AssetGroupViewModelListFromCSVString(settings.SelectedGroups) ?? new List<AssetGroupViewModel>();
            var selectedTypes = AssetTypeViewModel.AssetTypeViewModelListFromCSVString(settings.SelectedTypes) ?? new List<AssetTypeViewModel>();

            // Matching is by Id only. A stored Id that is not among the farm's groups checks
            // nothing, and a repeated Id checks its group once.
            AssetGroups = AssetGroup.GetAll(settings.FarmId)
                .Select(x => new AssetGroupViewModel(x))
                .Select(x => new CheckedItem<AssetGroupViewModel>(x) { IsSelected = selectedGroups.Any(g => g.Id == x.Id) })
                .ToList();
            AssetTypes = AssetType.GetAll()
                .Select(x => new AssetTypeViewModel(x))
                .Select(x => new CheckedItem<AssetTypeViewModel>(x) { IsSelected = selectedTypes.Any(t => t.Id == x.Id) })
                .ToList();
            // Set through the backing field, so building the view model raises no PropertyChanged
            // event.
            showAssetsOnMap = settings.ShowAssets;
        }
    }
}
