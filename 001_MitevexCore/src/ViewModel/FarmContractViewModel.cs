/*
 * Maps a grain contract between the FarmContract data record and this flat view model, and wraps
 * loading, listing and saving it. The record a view model was built from or loaded with is kept in
 * model; Insert, Update and Delete act on it after FromViewModel has copied the properties across.
 * Contracts are listed either by farm alone, through a direct database query, or by farm, status
 * and crop year through the data layer. Each listed view model keeps its own record, so it can be
 * edited and saved individually.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a grain contract of the farm.
    /// </summary>
    public class FarmContractViewModel : IViewModel
    {
        /// <summary>
        /// The record this view model edits. It is set by the model constructor, Get or Insert, and
        /// used by Update and Delete.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int FarmId { get; set; }
        public string Status { get; set; }
        public int? CropYear { get; set; }
        public DateTime? Date { get; set; }
        public string ContractType { get; set; }
        public string Description { get; set; }
        public string ContractNum { get; set; }
        public string BuyerName { get; set; }
        public decimal? Volume { get; set; }
        public decimal? Delivered { get; set; }
        public decimal? Price { get; set; }
        public decimal? Basis { get; set; }
        public int? CropTypeId { get; set; }
        public string CropDesc { get; set; }
        public string CropVariety { get; set; }
        public decimal? PriceAmount { get; set; }
        public decimal? BasisAmount { get; set; }
        public string CommodityDesc { get; set; }
        public string VolumeUnit { get; set; }
        public int? FcmId { get; set; }
        public string CropTypeString { get; set; }

        public FarmContractViewModel()
        {
        }

        /// <summary>
        /// Keeps the given record as well as reading its values, so the result can be updated or
        /// deleted directly.
        /// </summary>
        public FarmContractViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // A model of another type makes the as cast give null, and then no property is
            // changed.
            var data = model as FarmContract;
            if (data != null)
            {
                this.Id = data.fcn_id;
                this.FarmId = data.fcn_frm_id;
                this.Status = data.fcn_Status;
                this.CropYear = data.fcn_CropYear;
                this.Date = data.fcn_Date;
                this.ContractType = data.fcn_ContractType;
                this.Description = data.fcn_Description;
                this.ContractNum = data.fcn_ContractNum;
                this.BuyerName = data.fcn_BuyerName;
                this.Volume = data.fcn_Volume;
                this.Delivered = data.fcn_Delivered;
                this.Price = data.fcn_Price;
                this.Basis = data.fcn_Basis;
                this.CropTypeId = data.fcn_CropTypeId;
                this.CropDesc = data.fcn_CropDesc;
                this.CropVariety = data.fcn_CropVariety;
                this.PriceAmount = data.fcn_PriceAmount;
                this.BasisAmount = data.fcn_BasisAmount;
                this.CommodityDesc = data.fcn_CommodityDesc;
                this.VolumeUnit = data.fcn_VolumeUnit;
                this.FcmId = data.fcn_fcm_id;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            // Every mapped property is written, including Id, so the record takes this view
            // model's identity.
            var data = model as FarmContract;
            if (data != null)
            {
                data.fcn_id = this.Id;
                data.fcn_frm_id = this.FarmId;
                data.fcn_Status = this.Status;
                data.fcn_CropYear = this.CropYear;
                data.fcn_Date = this.Date;
                data.fcn_ContractType = this.ContractType;
                data.fcn_Description = this.Description;
                data.fcn_ContractNum = this.ContractNum;
                data.fcn_BuyerName = this.BuyerName;
                data.fcn_Volume = this.Volume;
                data.fcn_Delivered = this.Delivered;
                data.fcn_Price = this.Price;
                data.fcn_Basis = this.Basis;
                data.fcn_CropTypeId = this.CropTypeId;
                data.fcn_CropDesc = this.CropDesc;
                data.fcn_CropVariety = this.CropVariety;
                data.fcn_PriceAmount = this.PriceAmount;
                data.fcn_BasisAmount = this.BasisAmount;
                data.fcn_CommodityDesc = this.CommodityDesc;
                data.fcn_VolumeUnit = this.VolumeUnit;
                data.fcn_fcm_id = this.FcmId;
            }
        }

        /// <summary>
        /// Returns a new, unattached FarmContract with these values; the kept model stays as it
        /// was.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var data = new FarmContract();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            // The loaded record replaces the kept one, so later saves go to the row with this id.
            this.model = new FarmContract().Get(id);
            this.ToViewModel(this.model);
        }

        public static List<FarmContractViewModel> GetByFarmId(int farmId)
        {
            // Reads every contract of the farm with a query whose ? placeholder is bound to
            // farmId. Each row is wrapped with its record kept.
            return Database.Instance.Query<FarmContract>("Select * from FarmContract where fcn_frm_id = ?", farmId).Select(x => new FarmContractViewModel(x)).ToList();
        }

        public static List<FarmContractViewModel> GetByFarmIdAndStatusAndCropYear(int farmId, string status, int cropYear)
        {
            // Filtering by status and crop year is done by the data layer; each result is wrapped
            // the same way as in GetByFarmId.
            return FarmContract.GetByFarmIdAndStatusAndCropYear(farmId, status, cropYear).Select(x => new FarmContractViewModel(x)).ToList();
        }

        public void Insert()
        {
            if (this.model == null)
            {
                // Without a kept record a new FarmContract is made, so a view model filled by hand
                // can be inserted.
                this.model = new FarmContract();
            }
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            // Copies the properties into the kept record before writing, so the edits made since
            // loading are saved.
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            // Deletes the kept record, which comes from the model constructor, Get or Insert.
            this.model.Delete();
        }
    }
}
