/*
 * Wraps an AssetType record for the UI, copying its id and name into properties and back. It
 * persists through a kept private model that Get replaces and that Insert, Update and Delete act
 * on. Only Id and Name are mapped; Speed, Status, Type and IsLicensed are neither filled nor
 * written by the conversions. Static helpers load a list from a comma-separated id string and
 * write one back, and equality and hashing go by Name.
 */
using System;

namespace Mitevex.Core.ViewModel
{
    public class AssetTypeViewModel : IViewModel
    {
        /// <summary>
        /// The parameterless constructor starts this as an empty AssetType, so Update or Delete
        /// called before Get or Insert act on an unloaded record.
        /// </summary>
        private DataModel.IDataModel model { get; set; }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Speed { get; set; }
        public string Status { get; set; }
        public string Type { get; set; }
        public string IsLicensed { get; set; }

        public AssetTypeViewModel() {
            this.model = new Mitevex.Core.DataModel.AssetType();
        }

        public AssetTypeViewModel(DataModel.IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }

        public void ToViewModel(DataModel.IDataModel model)
        {
            // Any other model type, or null, leaves the properties as they were.
            var temp = model as DataModel.AssetType;
            if (temp != null)
            {
                Id = temp.ast_id;
                Name = temp.ast_name;
            }
        }

        public void FromViewModel(DataModel.IDataModel model)
        {
            var temp = model as DataModel.AssetType;
            if (temp != null)
            {
                temp.ast_id = Id;
                temp.ast_name = Name;
            }
        }

        public DataModel.IDataModel FromViewModel()
        {
            var temp = new DataModel.AssetType();
            FromViewModel(temp);
            return temp;
        }

        public void Get(int Id)
        {
            model = new DataModel.AssetType().Get(Id);
            ToViewModel(model);
        }

        public void Insert()
        {
            if (model == null)
                model = new DataModel.AssetType();

            // The next negative id is computed from table "AssetType" using column "ast_id". The
            // model's key field is ast_id.
            Id = DataModel.Database.Instance.GetNextNegativeId ("AssetType", "ast_id");
            // Runs after Id is assigned so that the model is inserted with the new key.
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
            // Needs a non-null Name, and is keyed on Name so it agrees with Equals.
            return Name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            //Reference compare
            if (object.ReferenceEquals(this,obj)) return true;
            // Only the exact type matches, so a subclass instance is never equal. Types with Ids 2
            // and 5 and the same Name compare equal.
            if (obj.GetType() != typeof(AssetTypeViewModel)) return false;

            AssetTypeViewModel otherType = obj as Mitevex.Core.ViewModel.AssetTypeViewModel;
            return otherType.Name.Equals(Name);
        }

        public static System.Collections.Generic.List<AssetTypeViewModel> AssetTypeViewModelListFromCSVString(string csvAssetIds)
        {
            if (csvAssetIds == null) return null;
            // "2,5" loads ids 2 and 5. A non-numeric or empty piece makes Int32.Parse throw, and
            // ids with no stored record are skipped.
            string[] assetIdArray = csvAssetIds.Split(',');
            System.Collections.Generic.List<Mitevex.Core.ViewModel.AssetTypeViewModel> list = null;
            if (assetIdArray == null) return null;

            list = new System.Collections.Generic.List<Mitevex.Core.ViewModel.AssetTypeViewModel>();
            foreach (string assetId in assetIdArray)
            {
                int assetIdInt = Int32.Parse(assetId);

                Mitevex.Core.DataModel.AssetType model = (Mitevex.Core.DataModel.AssetType)new DataModel.AssetType().Get(assetIdInt);
                if (model != null)
                {
                    Mitevex.Core.ViewModel.AssetTypeViewModel nutrient = new Mitevex.Core.ViewModel.AssetTypeViewModel(model);
                    list.Add(nutrient);
                }
            }
            return list;
        }

        public static string CSVOfAssetTypeViewModel(System.Collections.Generic.List<AssetTypeViewModel> list)
        {
            if (list != null && list.Count > 0)
            {
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (AssetTypeViewModel at in list)
                {
                    sb.Append(at.Id.ToString() + ",");
                }
                // Removes the trailing comma, turning "2,5," into "2,5". A null or empty list
                // gives null.
                sb.Remove(sb.Length - 1, 1);
                return sb.ToString();
            }
            return null;
        }
    }
}
