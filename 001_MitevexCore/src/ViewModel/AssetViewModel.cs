/*
 * Presents one farm asset for lists and search. It copies an Asset record into properties and
 * back, and looks up the asset's type name, status and icon from their own tables on first access.
 * The static builders load the farm's assets, then load all icons, the farm's statuses and all
 * types once and match them to each asset in memory. This pre-fills the lazy getters, so they
 * usually need no further database call. Assets whose id is 0 are left out of those lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class AssetViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// Cache behind AssetStatus; the static builders set it directly, otherwise it is loaded on
        /// first read.
        /// </summary>
        AssetStatusViewModel assetStatusModel;
        AssetIconViewModel assetIconModel;
        DataModel.IDataModel model { get; set; }

        public Int32 Id { get; set; }
        public String Name { get; set; }
        public String SerialNumber { get; set; }
        public String vIN { get; set; }
        public String Make { get; set; }
        /// <summary>
        /// Cached type name behind Type; null or empty means it has not been resolved yet.
        /// </summary>
        private String _Type { get; set; }
        public Int32 TypeID { get; set; }
        public Int32 IconID { get; set; }
        public Int32 UnitCost { get; set; }
        /// <summary>
        /// Mirrors Id: both are read from as_id, and FromViewModel writes Id and then As_Id to that
        /// column, so As_Id wins if the two differ.
        /// </summary>
        public Int32 As_Id { get; set; }
        public Int32 Ass_Id { get; set; }

        public String DisplayValue1
        {
            get
            {
                return this.Name;
            }
        }

        public String DisplayValue2
        {
            get
            {
                return string.Empty;
            }
        }

        public String DisplayValue3
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the current clock time on every read, not a date stored with the asset.
        /// </summary>
        public DateTime? SearchDate
        {
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Starts false in both constructors.
        /// </summary>
        public Boolean IsSelected { get; set; }

        public AssetViewModel()
        {
            IsSelected = false;
            this.model = new DataModel.Asset();
        }
        public AssetViewModel(DataModel.IDataModel model)
        {
            IsSelected = false;
            this.model = model;
            ToViewModel(model);
        }
        public void ToViewModel(DataModel.IDataModel model)
        {
            DataModel.Asset mdl = model as DataModel.Asset;
            if (mdl != null)
            {
                Id = mdl.as_id;
                Name = mdl.as_name;
                SerialNumber = mdl.as_serialNumber;
                vIN = mdl.as_vIN;
                Make = mdl.as_makeCode;
                TypeID = mdl.as_typeID;
                IconID = mdl.as_iconID;
                Ass_Id = mdl.as_ass_id;
                As_Id = mdl.as_id;
                UnitCost = mdl.as_unitCost;
            }
        }
        public void FromViewModel(DataModel.IDataModel model)
        {
            DataModel.Asset mdl = model as DataModel.Asset;
            if (mdl != null)
            {
                mdl.as_id = Id;
                mdl.as_serialNumber = SerialNumber;
                mdl.as_name = Name;
                mdl.as_vIN = vIN;
                mdl.as_makeCode = Make;
                mdl.as_typeID = TypeID;
                mdl.as_iconID = IconID;
                mdl.as_unitCost = UnitCost;
                mdl.as_ass_id = Ass_Id;
                mdl.as_id = As_Id;
            }
        }
        
        public DataModel.IDataModel FromViewModel()
        {
            DataModel.Asset mdl = new DataModel.Asset();
            FromViewModel(mdl);
            return mdl;
        }

        /// <summary>
        /// Retrive object from database defined by id and then map data object to view model
        /// </summary>
        /// <param name="Id">Object to retrive from database</param>
        public void Get(int Id)
        {
            this.model = new Mitevex.Core.DataModel.Asset().Get(Id);
            ToViewModel(this.model);
        }

        public static List<AssetViewModel> GetAll(int farmId)
        {
            return DataModel.Asset.GetAll(farmId).Select( x => 
                                {
                                    return new AssetViewModel(x);
                                }).ToList();
        }

        public void Insert()
        {
            if(model == null)
            {
                model = new DataModel.Asset();
            }
            // The new negative id is set on both Id and As_Id before mapping, because
            // FromViewModel writes As_Id last and would otherwise overwrite the new value.
            this.Id = DataModel.Database.Instance.GetNextNegativeId("Asset", "as_id");
            this.As_Id = this.Id;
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

        public String Type
        {
            get
            {
                // Example: TypeID -1 returns null at once with no lookup. TypeID 3 queries
                // AssetType 3 once and caches its name; if that name is empty, the query repeats
                // on each read.
                if(TypeID < 0)
                {
                    return null;
                }
                if (_Type == null || _Type.Length == 0)
                {
                    var assetTypeModel = DataModel.AssetType.GetById(TypeID);
                    if (assetTypeModel == null)
                    {
                        return null;
                    }
                    _Type = assetTypeModel.ast_name;
                }
                return _Type;
            }
        }

        public AssetStatusViewModel AssetStatus
        {
            get
            {
                if (assetStatusModel == null)
                {
                    // Ass_Id 0 means no status record is linked. A new blank status is returned
                    // but not cached, so every read gives a different instance.
                    if(Ass_Id == 0)
                    {
                        return NonReportedAssetStatusModel();
                    }
                    assetStatusModel = new AssetStatusViewModel();
                    assetStatusModel.Get(Ass_Id);
                }
                    return assetStatusModel;
            }
        }

        private static AssetStatusViewModel NonReportedAssetStatusModel()
        {
            return new AssetStatusViewModel();
        }

        public AssetIconViewModel AssetIcon
        {
            get
            {
                // Loaded once by IconID on first read; the static builders pre-fill it.
                if(assetIconModel == null)
                {
                    assetIconModel = new AssetIconViewModel();
                    assetIconModel.Get(IconID);
                }
                return assetIconModel;
            }
        }

        /// <summary>
        /// Builds view models from a list the caller supplies and returns null, not an empty list,
        /// when that list is null or empty. farmId only selects which statuses are preloaded.
        /// </summary>
        public static List<AssetViewModel> FilledViewModels(List<DataModel.Asset> assets, int farmId)
        {
            if(assets == null || assets.Count < 1)
            {
                return null;
            }
            List<DataModel.AssetIcon> assetIcons = DataModel.AssetIcon.GetAll();
            List<DataModel.AssetStatus> assetStatuses = DataModel.AssetStatus.GetAll(farmId);
            List<DataModel.AssetType> assetTypes = DataModel.AssetType.GetAll();

            List<AssetViewModel> viewModels = new List<AssetViewModel>();

            foreach (DataModel.Asset asset in assets)
            {
                var vm = new AssetViewModel(asset);
                // Assets with id 0 are dropped from the result.
                if (vm != null && vm.As_Id != 0)
                {
                    if (vm.Ass_Id != 0)
                    {
                        // Find returns null when no loaded status has this id, and the view model
                        // is then built from null with default values. For example, Ass_Id 12 with
                        // no status 12 for this farm gives a status whose Id is 0.
                        DataModel.AssetStatus aStatus = assetStatuses.Find(obj => obj.ass_id == vm.Ass_Id);
                        vm.assetStatusModel = new AssetStatusViewModel(aStatus);
                    }

                    // A negative TypeID leaves _Type unset, and the Type getter also returns null
                    // for it.
                    if (vm.TypeID >= 0)//if asset type is not unknown
                    {
                        DataModel.AssetType atype = assetTypes.Find(obj => obj.ast_id == vm.TypeID);
                        if (atype != null)
                        {
                            vm._Type = atype.ast_name;
                        }
                    }

                    // The icon is looked up for every kept asset; an IconID with no match gives an
                    // icon view model built from null.
                    DataModel.AssetIcon icon = assetIcons.Find(obj => obj.asi_id == vm.IconID);

                    vm.assetIconModel = new AssetIconViewModel(icon);

                    viewModels.Add(vm);
                }
            }

            return viewModels;
        }

        /// <summary>
        /// Loads the farm's assets itself and returns an empty list, not null, when there are none;
        /// otherwise it matches statuses, types and icons the same way as FilledViewModels.
        /// </summary>
        public static List<AssetViewModel> GetAllAssets(int farmId)
        {
            List<AssetViewModel> viewModels = new List<AssetViewModel>();
            List<DataModel.Asset> assets = DataModel.Asset.GetAll(farmId);

            if(assets == null || assets.Count < 1)
            {
                return viewModels;//viewModels.Count == 0
            }

            List<DataModel.AssetIcon> assetIcons = DataModel.AssetIcon.GetAll();
            List<DataModel.AssetStatus> assetStatuses = DataModel.AssetStatus.GetAll(farmId);
            List<DataModel.AssetType> assetTypes = DataModel.AssetType.GetAll();

            foreach (DataModel.Asset asset in assets)
            {
                var vm = new AssetViewModel(asset);
                if (vm != null && vm.As_Id != 0)
                {
                    if (vm.Ass_Id != 0)
                    {
                        DataModel.AssetStatus aStatus = assetStatuses.Find(obj => obj.ass_id == vm.Ass_Id);
                        vm.assetStatusModel = new AssetStatusViewModel(aStatus);
                    }

                    if (vm.TypeID >= 0)//if asset type is not unknown
                    {
                        DataModel.AssetType atype = assetTypes.Find(obj => obj.ast_id == vm.TypeID);
                        if (atype != null)
                        {
                            vm._Type = atype.ast_name;
                        }
                    }

                    DataModel.AssetIcon icon = assetIcons.Find(obj => obj.asi_id == vm.IconID);

                    vm.assetIconModel = new AssetIconViewModel(icon);
                    vm.UnitCost = asset.as_unitCost;

                    viewModels.Add(vm);
                }
            }

            return viewModels;
        }

    }
}
