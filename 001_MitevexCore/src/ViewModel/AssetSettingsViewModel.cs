using System;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Per-farm display settings: selected groups and types, map type, whether to show assets, and
    /// a bearer token.
    /// </summary>
    public class AssetSettingsViewModel : IViewModel
    {
        DataModel.IDataModel model { get; set; }

        public Int32 Id { get; set; }
        public Int32 FarmId { get; set; }
        public String SelectedGroups { get; set; }
        public String SelectedTypes { get; set; }
        public bool ShowAssets { get; set; }
        public String SelectedMapType { get; set; }
        public String BearerToken { get; set; }

        /// <summary>
        /// Default constructor
        /// </summary>
        public AssetSettingsViewModel()
        {
            this.model = new DataModel.AssetSettings();
        }

        public AssetSettingsViewModel(DataModel.IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }

        /// <summary>
        /// Remove object from the database
        /// </summary>
        public void Delete()
        {
            model.Delete();
        }

        public DataModel.IDataModel FromViewModel()
        {
            DataModel.AssetSettings mdl = new DataModel.AssetSettings();
            FromViewModel(mdl);
            return mdl;
        }


        public void FromViewModel(DataModel.IDataModel model)
        {
            DataModel.AssetSettings mdl = model as DataModel.AssetSettings;
            if (mdl != null)
            {
                mdl.as_id = Id;
                mdl.as_frm_id = FarmId;
                mdl.as_sel_grp = SelectedGroups;
                mdl.as_sel_type = SelectedTypes;
                mdl.as_show_assets = ShowAssets;
                mdl.as_map_type = SelectedMapType;
                mdl.as_bearer_token = BearerToken;
            }
        }

        /// <summary>
        /// Map data object to view model
        /// </summary>
        public void ToViewModel(DataModel.IDataModel model)
        {
            DataModel.AssetSettings mdl = model as DataModel.AssetSettings;
            if (mdl != null)
            {
                Id = mdl.as_id;
                FarmId = mdl.as_frm_id;
                SelectedGroups = mdl.as_sel_grp;
                SelectedTypes = mdl.as_sel_type;
                ShowAssets = mdl.as_show_assets;
                SelectedMapType = mdl.as_map_type;
                BearerToken = mdl.as_bearer_token;
            }
        }

        /// <summary>
        /// Retrive object from database defined by id and then map data object to view model
        /// </summary>
        /// <param name="id">Object to retrive from database</param>
        public void Get(int id)
        {
            this.model = new Mitevex.Core.DataModel.AssetSettings().Get(id);
            ToViewModel(this.model);
        }
        /// <summary>
        /// Get settings for the given farm
        /// </summary>
        public void GetByFarmId(int farmId)
        {
            // Set before loading so the farm id survives when the load yields no AssetSettings
            // record and ToViewModel skips.
            FarmId = farmId;
            this.model = new Mitevex.Core.DataModel.AssetSettings().GetByFarmId(farmId);
            ToViewModel(this.model);
        }

        /// <summary>
        /// Insert view model to the database, if model is not null use it to insert model otherwise
        /// create new model object initialize it and then insert to the database
        /// </summary>
        public void Insert()
        {
            if (model == null)
            {
                model = new DataModel.AssetSettings();
            }
            // Set before FromViewModel so the new record is inserted with this id.
            this.Id = DataModel.Database.Instance.GetNextNegativeId("AssetSettings", "as_id"); ;
            FromViewModel(model);
            model.Insert();
        }

        /// <summary>
        /// Update the model
        /// </summary>
        public void Update()
        {
            // Throws NullReferenceException when model is null. UpdateOrInsert routes that case to
            // Insert.
            FromViewModel(model);
            this.model.Update();
        }

        /// <summary>
        /// Update or insert, depends on model
        /// </summary>
        public void UpdateOrInsert()
        {
            // Chooses by model alone. The default constructor always creates a model, so Insert
            // runs only when a constructor argument, Get or GetByFarmId left model null.
            if (this.model != null)
            {
                this.Update();
            }
            else
            {
                this.Insert();
            }
        }
    }
}
