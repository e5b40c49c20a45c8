/*
 * Maps a FieldImageryOrder record to a view model and back, one property for each fio_ column.
 * Insert, Update and Delete first copy the properties into the held record, then pass the call to
 * it. Insert assigns no new key, so the caller must set Id first. GetAllByFieldId turns the
 * records for one field and crop year into a list of view models.
 */
using Mitevex.Core.Util;
using System;
using Mitevex.Core.DataModel;
using System.Collections.Generic;
using System.Net.Http;

namespace Mitevex.Core.ViewModel
{
    public class FieldImageryOrderViewModel: IViewModel
    {
        /// <summary>
        /// The record acted on by Insert, Update and Delete. Both constructors and Get set it, so
        /// it is null only when a null model is passed in.
        /// </summary>
        private IDataModel model { get; set; }
        #region IViewModel Implementation
        /// <summary>
        /// Carries fio_order_item_id; OrderId holds fio_order_id.
        /// </summary>
        public int Id { get; set; }
        public DateTime OrderDate { get; set; }
        public int OrderId { get; set; }
        public int Status { get; set; }
        public int FieldId { get; set; }
        public int CropYear { get; set; }
        public int CropSeasonId { get; set; }
        public double Resolution { get; set; }
        public string Source { get; set; }
        public DateTime AcquisitionDate { get; set; }

        public FieldImageryOrderViewModel()
        {
            model = new Mitevex.Core.DataModel.FieldImageryOrder();
        }

        public FieldImageryOrderViewModel (IDataModel model)
        {
            this.model = model;

            this.ToViewModel(model);

        }

        /// <summary>
        /// True only when Source is exactly "uav", compared case-sensitively. A null or any other
        /// source gives false.
        /// </summary>
        public bool HasNDVIImagery 
        { 
            get
            {
                bool hasNDVIImagery = false;

                if (Source != null && Source.Equals("uav"))
                { 
                    hasNDVIImagery = true;
                }
                return hasNDVIImagery;
            }
        }

        /// <summary>
        /// A model of any other type leaves the properties unchanged.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            var tmpmodel = model as FieldImageryOrder;

            if (tmpmodel != null)
            {
                Id = tmpmodel.fio_order_item_id;
                OrderDate = tmpmodel.fio_order_date;
                OrderId = tmpmodel.fio_order_id;
                Status = tmpmodel.fio_status;
                FieldId = tmpmodel.fio_fld_id;
                CropYear = tmpmodel.fio_crop_year;
                CropSeasonId = tmpmodel.fio_crop_season_id;
                Resolution = tmpmodel.fio_resolution;
                Source = tmpmodel.fio_source;
                AcquisitionDate = tmpmodel.fio_image_acquisition_date;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var tmpmodel = model as FieldImageryOrder;

            if (tmpmodel != null)
            {
                tmpmodel.fio_order_item_id = this.Id;
                tmpmodel.fio_order_date = this.OrderDate;
                tmpmodel.fio_order_id = this.OrderId;
                tmpmodel.fio_status = this.Status;
                tmpmodel.fio_fld_id = this.FieldId;
                tmpmodel.fio_crop_year = this.CropYear;
                tmpmodel.fio_crop_season_id = this.CropSeasonId;
                tmpmodel.fio_resolution = Resolution;
                tmpmodel.fio_image_acquisition_date = AcquisitionDate;
                tmpmodel.fio_source = Source;

            }
        }

        /// <summary>
        /// Builds a new FieldImageryOrder from the properties without touching the held record.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var model = new FieldImageryOrder();
            this.FromViewModel(model);
            return model;
        }

        public void Get(int Id)
        {
            this.model = new Mitevex.Core.DataModel.FieldImageryOrder().Get(Id);
            this.ToViewModel(model);
        }

        /// <summary>
        /// Copies the properties into the held record and inserts it without assigning a key, so
        /// fio_order_item_id is whatever Id holds.
        /// </summary>
        public void Insert()
        {
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }

        /// <summary>
        /// A fieldId of 0 skips the query and returns an empty list. A null result from the data
        /// layer also returns an empty list.
        /// </summary>
        public List<FieldImageryOrderViewModel> GetAllByFieldId(int fieldId, int cropYear)
        {
            List<FieldImageryOrderViewModel> models = new List<FieldImageryOrderViewModel>();

            if (fieldId != 0)
            {
                List<FieldImageryOrder> orders = new FieldImageryOrder().GetByFieldId(fieldId,cropYear);

                if (orders != null)
                {
                    foreach (FieldImageryOrder order in orders)
                    {
                        var listModel = new FieldImageryOrderViewModel(order);
                        models.Add(listModel);
                    }
                }
            }

            return models;

        }


     #endregion
    }
}
