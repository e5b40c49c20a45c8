/*
 * Wraps an AssetIcon record with its id, name, URL and make code, copying fields both ways and
 * persisting through a kept model. It also derives two image locations. A local file path is built
 * from the icon id whenever a model is loaded, and a cached remote image source is built from Url
 * on each read.
 */
using System;
using Mitevex.Core.DataModel;
using Xamarin.Forms;

namespace Mitevex.Core.ViewModel
{
    public class AssetIconViewModel
    {
        private DataModel.IDataModel model { get; set; }

        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string MakeCode { get; set; }
        public string LocalPath { get; set; }

        public AssetIconViewModel() {
            this.model = new Mitevex.Core.DataModel.AssetIcon();
        }

        public AssetIconViewModel(DataModel.IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }

        public void ToViewModel(DataModel.IDataModel model)
        {
            var temp = model as DataModel.AssetIcon;
            if (temp != null)
            {
                Id = temp.asi_id;
                Name = temp.asi_name;
                Url = temp.asi_url;
                MakeCode = temp.asi_makeCode;
                // LocalPath is derived rather than stored, and FromViewModel writes nothing back
                // for it.
                LocalPath = ConstructedLocalPath(temp.asi_id);
            }
        }

        public void FromViewModel(DataModel.IDataModel model)
        {
            var temp = model as DataModel.AssetIcon;
            if (temp != null)
            {
                temp.asi_id = Id;
                temp.asi_name = Name;
                temp.asi_url = Url;
                temp.asi_makeCode = MakeCode;
            }
        }

        public DataModel.IDataModel FromViewModel()
        {
            var temp = new DataModel.AssetIcon();
            FromViewModel(temp);
            return temp;
        }

        public void Get(int Id)
        {
            model = new DataModel.AssetIcon().Get(Id);
            ToViewModel(model);
        }

        public void Insert()
        {
            if (model == null)
                model = new DataModel.AssetIcon();

            // Set before FromViewModel so the new id reaches the inserted model.
            Id = DataModel.Database.Instance.GetNextNegativeId ("AssetIcon", "asi_id");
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
        public Xamarin.Forms.UriImageSource AbsoluteUrl
        {
            get {
                // Url must be non-null. The whole path is lowercased and then every
                // "/images/icons" is rewritten, so "/Images/Icons/car.png" becomes
                // "/images/icons/asset/car.png" before the host prefix is added.
                var url = this.Url.ToLower ();
                if (url.StartsWith ("/images/icons")) {
                    url = url.Replace ("/images/icons", "/images/icons/asset");
                }
                // The cached image stays valid for 120 hours, which is five days.
                return new Xamarin.Forms.UriImageSource(){
                    Uri = new System.Uri ("https://www.assethost.example/dist/assets" + url), 
                    CachingEnabled = true, 
                    CacheValidity = new System.TimeSpan (120, 0, 0)};
            }
        }

        public static string ConstructedLocalPath(int iconID)
        {
            // Icon 7 gives PhoneDatabaseDir + "Data/" + AccountName + "/vehicle7.png". No
            // separator is added after PhoneDatabaseDir, so it has to supply its own.
            return ViewModelBag.PhoneDatabaseDir + "Data/" + ViewModelBag.AccountName + "/vehicle" + iconID + ".png";
        }
    }
}
