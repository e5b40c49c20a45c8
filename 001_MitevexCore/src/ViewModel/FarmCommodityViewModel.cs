/*
 * Copies a FarmCommodity record to and from editable properties and saves it through the record
 * held in model. That record is set by the model constructors or by Get, and Update and Delete act
 * on it. Only the withCrop constructor fills CropString. FromViewModel never writes CropString
 * back, so it is display text only. Insert keeps the Id the caller gave and assigns none of its
 * own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a commodity the farm grows in a crop year.
    /// </summary>
    public class FarmCommodityViewModel : IViewModel
    {
        /// <summary>
        /// Null after the parameterless constructor, and after Get when no commodity has the id. In
        /// the second case the properties keep their previous values.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int FarmId { get; set; }
        public int CropYear { get; set; }
        public int CropId { get; set; }
        public string Description { get; set; }
        public decimal? PriceBudgeted { get; set; }
        public decimal? YieldBudgeted { get; set; }
        public string CropString { get; set; }

        public FarmCommodityViewModel()
        {
        }

        public FarmCommodityViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            var data = model as FarmCommodity;
            if (data != null)
            {
                this.Id = data.fcm_id;
                this.FarmId = data.fcm_frm_id;
                this.CropYear = data.fcm_crop_year;
                this.CropId = data.fcm_crop_id;
                this.Description = data.fcm_description;
                this.PriceBudgeted = data.fcm_price_budgeted;
                this.YieldBudgeted = data.fcm_yield_budgeted;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as FarmCommodity;
            if (data != null)
            {
                data.fcm_id = this.Id;
                data.fcm_frm_id = this.FarmId;
                data.fcm_crop_year = this.CropYear;
                data.fcm_crop_id = this.CropId;
                data.fcm_description = this.Description;
                data.fcm_price_budgeted = this.PriceBudgeted;
                data.fcm_yield_budgeted = this.YieldBudgeted;
            }
        }

        public IDataModel FromViewModel()
        {
            var data = new FarmCommodity();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            this.model = new FarmCommodity().Get(id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// withCrop also looks up the crop name into CropString.
        /// </summary>
        public FarmCommodityViewModel(IDataModel model, bool withCrop) : this(model)
        {
            if (withCrop)
            {
                // An unknown crop leaves CropString as an empty string rather than null, so
                // bindings always get text.
                var crop = CodeCropType.GetById(this.CropId, -1);
                this.CropString = crop == null ? string.Empty : crop.cct_name;
            }
        }

        public static List<FarmCommodityViewModel> GetAllForFarmAndYear(int farmId, int year)
        {
            // Always passes withCrop, so every item carries its crop name. This costs one crop
            // lookup per commodity.
            return FarmCommodity.GetAllForFarmAndYear(farmId, year).Select(x => new FarmCommodityViewModel(x, true)).ToList();
        }

        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new FarmCommodity();
            }
            // Unlike the fertilizer product view model, no id is generated here. The caller must
            // set Id before calling Insert, or the record is saved with 0.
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
    }
}
