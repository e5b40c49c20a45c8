/*
 * Wraps an AssetGroup data-model record for the UI by copying its id and name into plain
 * properties and back. Get, Insert, Update and Delete all work through a kept private model. The
 * properties therefore have to be pushed into that model before it is written, and Insert and
 * Update do this themselves. Static helpers load view models from a comma-separated id string and
 * turn a list back into such a string. The asset properties query the database by Id on every
 * read, and equality and hashing go by Name alone.
 */
using System;

namespace Mitevex.Core.ViewModel
{
    public class AssetGroupViewModel : IViewModel
    {
        /// <summary>
        /// Insert, Update and Delete act on this model. The parameterless constructor starts it as
        /// an empty AssetGroup, and Get replaces it with the loaded record.
        /// </summary>
        private DataModel.IDataModel model { get; set; }

        public int Id { get; set; }
        public string Name { get; set; }

        public AssetGroupViewModel() {
           this.model = new Mitevex.Core.DataModel.AssetGroup();
        }

        public AssetGroupViewModel(DataModel.IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }

        public void ToViewModel(DataModel.IDataModel model)
        {
            // A model of another type, or null, leaves the properties as they were instead of
            // throwing.
            var temp = model as DataModel.AssetGroup;
            if (temp != null)
            {
                Id = temp.ag_id;
                Name = temp.ag_name;
            }
        }

        public void FromViewModel(DataModel.IDataModel model)
        {
            var temp = model as DataModel.AssetGroup;
            if (temp != null)
            {
                temp.ag_id = Id;
                temp.ag_name = Name;
            }
        }

        /// <summary>
        /// Builds a detached AssetGroup from the current properties and leaves the kept model
        /// untouched.
        /// </summary>
        public DataModel.IDataModel FromViewModel()
        {
            var temp = new DataModel.AssetGroup();
            FromViewModel(temp);
            return temp;
        }

        public void Get(int Id)
        {
            model = new DataModel.AssetGroup().Get(Id);
            ToViewModel(model);
        }

        public void Insert()
        {
            if (model == null)
                model = new DataModel.AssetGroup();

            // Id is assigned before FromViewModel so that the new key is copied into the model
            // that Insert writes.
            Id = DataModel.Database.Instance.GetNextNegativeId ("AssetGroup", "ag_id");
            FromViewModel(model);
            model.Insert();
        }

        public void Update()
        {
            FromViewModel(model);
            model.Update();
        }

        public void Delete()
        {
            model.Delete();
        }

        public override int GetHashCode()
        {
            // Name must be non-null here. Hashing on Name agrees with Equals, so equal instances
            // share a hash.
            return Name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            //Reference compare
            if (object.ReferenceEquals(this,obj)) return true;
            // Only the exact type matches, so a subclass instance is never equal. Two groups with
            // the same Name but Ids 4 and 9 compare equal.
            if (obj.GetType() != typeof(AssetGroupViewModel)) return false;

            AssetGroupViewModel otherNutrient = obj as Mitevex.Core.ViewModel.AssetGroupViewModel;
            return otherNutrient.Name.Equals(Name);
        }

        public static System.Collections.Generic.List<AssetGroupViewModel> AssetGroupViewModelListFromCSVString(string csvAssetIds)
        {
            if (csvAssetIds == null) return null;
            // "4,9" gives ids 4 and 9. Any piece that is not a whole number, including the empty
            // piece from "" or "4,", makes Int32.Parse throw.
            string[] assetIdArray = csvAssetIds.Split(',');
            System.Collections.Generic.List<Mitevex.Core.ViewModel.AssetGroupViewModel> list = null;
            if (assetIdArray == null) return null;

            list = new System.Collections.Generic.List<Mitevex.Core.ViewModel.AssetGroupViewModel>();
            foreach (string assetId in assetIdArray)
            {
                int assetIdInt = Int32.Parse(assetId);

                Mitevex.Core.DataModel.AssetGroup model = (Mitevex.Core.DataModel.AssetGroup)new DataModel.AssetGroup().Get(assetIdInt);
                // Ids with no stored record are skipped, so the list can be shorter than the
                // input.
                if (model != null)
                {
                    Mitevex.Core.ViewModel.AssetGroupViewModel nutrient = new Mitevex.Core.ViewModel.AssetGroupViewModel(model);
                    list.Add(nutrient);
                }
            }
            return list;
        }

        public static string CSVOfAssetGroupViewModel(System.Collections.Generic.List<AssetGroupViewModel> list)
        {
            if (list != null && list.Count > 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (AssetGroupViewModel ag in list)
                {
                    sb.Append(ag.Id.ToString() + ",");
                }
                // Drops the trailing comma, so Ids 4 and 9 build "4,9," and return "4,9". A null
                // or empty list returns null rather than "".
                sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
            return null;
        }

        public System.Collections.Generic.List<AssetViewModel> Assets {
            get {
                System.Collections.Generic.List<AssetViewModel> assets = new System.Collections.Generic.List<AssetViewModel>();
                // Reads the database on each access and returns a new, unsorted list, so Id must
                // already be set.
                System.Collections.Generic.List<Mitevex.Core.DataModel.Asset> modelAssets = Mitevex.Core.DataModel.Asset.GetByGroupId (this.Id);
                foreach (Mitevex.Core.DataModel.Asset assetModel in modelAssets) {
                    assets.Add( new AssetViewModel (assetModel));
                }

                return assets;
            }
         }

        public System.Collections.Generic.List<SelectableAssetViewModel> SelectableAssets
        {
            get
            {
                System.Collections.Generic.List<SelectableAssetViewModel> assets = new System.Collections.Generic.List<SelectableAssetViewModel>();
                System.Collections.Generic.List<Mitevex.Core.DataModel.Asset> modelAssets = Mitevex.Core.DataModel.Asset.GetByGroupId(this.Id);
                foreach (Mitevex.Core.DataModel.Asset assetModel in modelAssets)
                {
                    assets.Add(new SelectableAssetViewModel(assetModel));
                }

                // Sorted by Name, and OrderBy keeps the database order among equal names.
                assets = System.Linq.Enumerable.ToList(
                    System.Linq.Enumerable.OrderBy(assets, x => x.Name));

                return assets;
            }
        }
    }
}
