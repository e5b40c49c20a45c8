/*
 * Asset view model with its own IsSelected flag and a settable select command. This IsSelected
 * hides the inherited one, so code holding an AssetViewModel reference reads a separate flag.
 */
using System;
using System.Windows.Input;
using System.ComponentModel;

namespace Mitevex.Core.ViewModel
{
    public class SelectableAssetViewModel : AssetViewModel, ISelectable, INotifyPropertyChanged
    {
        public Boolean IsSelected { get; set; }

        public ICommand SelectCommand { get; set; }

        public SelectableAssetViewModel(DataModel.Asset asset):base(asset)
        {
            this.IsSelected = false; 
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }

}
