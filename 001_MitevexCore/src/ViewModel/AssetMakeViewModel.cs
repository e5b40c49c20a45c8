/*
 * Wraps an AssetMake data record as two editable strings, Code and Name, and copies them into and
 * out of the record. Insert, update and delete are passed to the record the wrapper holds at that
 * moment. Get replaces that record with one loaded by id, so later saves act on it.
 */
using System;

namespace Mitevex.Core.ViewModel
{
    public class AssetMakeViewModel
    {
        /// <summary>
        /// Record that Insert, Update and Delete act on: a new empty AssetMake by default,
        /// otherwise the one passed in or loaded by Get.
        /// </summary>
        DataModel.IDataModel model { get; set; }

        public String Code { get; set; }
        public String Name { get; set; }

        public AssetMakeViewModel()
        {
            this.model = new DataModel.AssetMake();
        }
        public AssetMakeViewModel(DataModel.IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }
        public void ToViewModel(DataModel.IDataModel model)
        {
            // The `as` cast gives null for any other model type, so such input leaves Code and
            // Name unchanged.
            DataModel.AssetMake mdl = model as DataModel.AssetMake;
            if (mdl != null)
            {
                this.Code = mdl.am_code;
                this.Name = mdl.am_name;
            }
        }
        public void FromViewModel(DataModel.IDataModel model)
        {
            DataModel.AssetMake mdl = model as DataModel.AssetMake;
            if (mdl != null)
            {
                mdl.am_code = this.Code;
                mdl.am_name = this.Name;
            }
        }

        public DataModel.IDataModel FromViewModel()
        {
            DataModel.AssetMake mdl = new DataModel.AssetMake();
            FromViewModel(mdl);
            return mdl;
        }

        public void Get(int Id)
        {
            this.model = new Mitevex.Core.DataModel.AssetMake().Get(Id);
            ToViewModel(this.model);
        }

        /// <summary>
        /// A record is created only when none is held, and no id is assigned here before the
        /// insert.
        /// </summary>
        public void Insert()
        {
            if(model == null)
            {
                model = new DataModel.AssetMake();
            }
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
    }
}
