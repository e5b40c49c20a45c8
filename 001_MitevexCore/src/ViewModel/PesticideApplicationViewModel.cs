/*
 * Maps a pesticide application row between the PesticideApplication data record and this flat view
 * model, and wraps loading, listing, saving and editing it. Area on the record is converted to and
 * from the account's area unit by ConvertDisplayArea and ConvertDbArea. Clone and Compare support
 * making an unsaved copy and detecting user edits. Insert gives a new row a negative id from the
 * database, and Update and Delete act on the kept record after FromViewModel has copied the
 * properties in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a pesticide product row of an application: a recommendation ("R") or an
    /// actual ("A") row of a product application (PadId). Area is stored in hectares; DisplayArea
    /// holds it in the account's area unit.
    /// </summary>
    public class PesticideApplicationViewModel : IViewModel
    {
        /// <summary>
        /// The record this view model edits. It is set by the model constructor, Get or Insert, and
        /// cleared by Clone.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int? CropYear { get; set; }
        public int? FrmId { get; set; }
        public int? FldId { get; set; }
        public string Type { get; set; }
        public DateTime? Date { get; set; }
        public int? PstId { get; set; }
        public double? Rate { get; set; }
        public string Units { get; set; }
        public string Stage { get; set; }
        public string Comments { get; set; }
        public decimal? Cost { get; set; }
        public int? FrpId { get; set; }
        public string InvoiceId { get; set; }
        public int? SecondCrop { get; set; }
        public decimal? Acres { get; set; }
        public decimal? CostPerUnit { get; set; }
        public string CostUnits { get; set; }
        public decimal? TotalMaterial { get; set; }
        public string TargetPest { get; set; }
        public int? PadId { get; set; }
        public string PhiValue { get; set; }
        public string PhiTime { get; set; }
        public int? FplId { get; set; }
        public decimal? Area { get; set; }
        public string CostAreaUnit { get; set; }
        public decimal? ReiHours { get; set; }
        public long? SessionId { get; set; }
        public long? MaterialId { get; set; }
        /// <summary>
        /// Not mapped to the record. It is set only by ConvertDisplayArea, and it reaches Area only
        /// through ConvertDbArea.
        /// </summary>
        public decimal? DisplayArea { get; set; }

        public PesticideApplicationViewModel()
        {
        }

        public PesticideApplicationViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // A model of another type gives null from the as cast, leaving every property
            // unchanged, DisplayArea included.
            var data = model as PesticideApplication;
            if (data != null)
            {
                this.Id = data.pta_id;
                this.CropYear = data.pta_crop_year;
                this.FrmId = data.pta_frm_id;
                this.FldId = data.pta_fld_id;
                this.Type = data.pta_type;
                this.Date = data.pta_date;
                this.PstId = data.pta_pst_id;
                this.Rate = data.pta_rate;
                this.Units = data.pta_units;
                this.Stage = data.pta_stage;
                this.Comments = data.pta_comments;
                this.Cost = data.pta_cost;
                this.FrpId = data.pta_frp_id;
                this.InvoiceId = data.pta_invoice_id;
                this.SecondCrop = data.pta_second_crop;
                this.Acres = data.pta_acres;
                this.CostPerUnit = data.pta_cost_per_unit;
                this.CostUnits = data.pta_cost_units;
                this.TotalMaterial = data.pta_total_material;
                this.TargetPest = data.pta_target_pest;
                this.PadId = data.pta_pad_id;
                this.PhiValue = data.pta_phi_value;
                this.PhiTime = data.pta_phi_time;
                this.FplId = data.pta_fpl_id;
                this.Area = data.pta_area;
                this.CostAreaUnit = data.pta_cost_area_unit;
                this.ReiHours = data.pta_rei_hours;
                this.SessionId = data.pta_ssn_id;
                this.MaterialId = data.pta_snm_id;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as PesticideApplication;
            if (data != null)
            {
                data.pta_id = this.Id;
                data.pta_crop_year = this.CropYear;
                data.pta_frm_id = this.FrmId;
                data.pta_fld_id = this.FldId;
                data.pta_type = this.Type;
                data.pta_date = this.Date;
                data.pta_pst_id = this.PstId;
                data.pta_rate = this.Rate;
                data.pta_units = this.Units;
                data.pta_stage = this.Stage;
                data.pta_comments = this.Comments;
                data.pta_cost = this.Cost;
                data.pta_frp_id = this.FrpId;
                data.pta_invoice_id = this.InvoiceId;
                data.pta_second_crop = this.SecondCrop;
                data.pta_acres = this.Acres;
                data.pta_cost_per_unit = this.CostPerUnit;
                data.pta_cost_units = this.CostUnits;
                data.pta_total_material = this.TotalMaterial;
                data.pta_target_pest = this.TargetPest;
                data.pta_pad_id = this.PadId;
                data.pta_phi_value = this.PhiValue;
                data.pta_phi_time = this.PhiTime;
                data.pta_fpl_id = this.FplId;
                data.pta_area = this.Area;
                data.pta_cost_area_unit = this.CostAreaUnit;
                data.pta_rei_hours = this.ReiHours;
                data.pta_ssn_id = this.SessionId;
                data.pta_snm_id = this.MaterialId;
            }
        }

        public IDataModel FromViewModel()
        {
            // Builds a new record from these values; the kept model stays as it was.
            var data = new PesticideApplication();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            // The loaded record replaces the kept one. DisplayArea is not refreshed, so
            // ConvertDisplayArea is called after loading when it is shown.
            this.model = new PesticideApplication().Get(id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// The pesticide of the row, read from the database on each access; null when PstId is not set.
        /// </summary>
        public PesticideViewModel Pesticide
        {
            get
            {
                // Without a pesticide id there is nothing to load, so no query is made.
                if (!this.PstId.HasValue)
                    return null;
                // A new PesticideViewModel is loaded on each read, so two reads give separate
                // objects.
                var pesticide = new PesticideViewModel();
                pesticide.Get(this.PstId.Value);
                return pesticide;
            }
        }

        /// <summary>
        /// Moves DisplayArea, in the account's area unit, into Area, in hectares.
        /// </summary>
        public void ConvertDbArea()
        {
            // Call this before Insert or Update, because FromViewModel copies Area and not
            // DisplayArea. The account's area unit is read from ViewModelBag.
            this.Area = Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), this.DisplayArea);
            // Records which unit the area was entered in, using the same unit used for the
            // conversion.
            this.CostAreaUnit = ViewModelBag.GetAreaUnit();
        }

        public void ConvertDisplayArea()
        {
            // Call this after loading, because ToViewModel fills Area but leaves DisplayArea
            // unset.
            this.DisplayArea = Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), this.Area);
        }

        /// <summary>
        /// An unsaved copy with Id 0.
        /// </summary>
        public PesticideApplicationViewModel Clone()
        {
            // Every property is a value, a nullable value or a string, so after the copy the two
            // objects share no editable state except the model reference.
            var clone = (PesticideApplicationViewModel)this.MemberwiseClone();
            // Cleared so the copy never writes to the original's record. Insert then makes a new
            // record for it.
            clone.model = null;
            clone.Id = 0;
            return clone;
        }

        /// <summary>
        /// True when a user-editable value differs from origin (or origin is null).
        /// </summary>
        public bool Compare(PesticideApplicationViewModel origin)
        {
            // A missing origin counts as changed, so a new row is always treated as edited.
            if (origin == null)
                return true;
            // Nullable values compare by value and by null. For example, Rate null against 2.0
            // differs and gives true, while both null counts as equal. Area is compared through
            // DisplayArea.
            return this.PstId != origin.PstId || this.Rate != origin.Rate || this.Units != origin.Units ||
                this.CostPerUnit != origin.CostPerUnit || this.CostUnits != origin.CostUnits || this.Cost != origin.Cost ||
                this.DisplayArea != origin.DisplayArea || this.TargetPest != origin.TargetPest || this.Comments != origin.Comments;
        }

        public static List<PesticideApplicationViewModel> GetApplicationsByProductApplicationDetailsId(int padId)
        {
            // One view model per row of the product application, each keeping its record.
            return PesticideApplication.GetApplicationsByProductApplicationDetailsId(padId).Select(x => new PesticideApplicationViewModel(x)).ToList();
        }

        public static List<PesticideApplicationViewModel> GetByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            // Calls the data layer's field and crop year query, and wraps each row with its record
            // kept.
            return PesticideApplication.GetApplicationsByFieldIdAndCropYear(fieldId, cropYear).Select(x => new PesticideApplicationViewModel(x)).ToList();
        }

        /// <summary>
        /// An Id of 0 makes a new record under the table's next negative id, even when the view
        /// model was loaded from another row.
        /// </summary>
        public void Insert()
        {
            // With Id 0 a new record is made even if one is kept, so the kept record of a loaded
            // row is never overwritten by this insert.
            if (this.model == null || this.Id == 0)
            {
                this.model = new PesticideApplication();
            }
            if (this.Id == 0)
            {
                // Assigned before FromViewModel, so the new id is copied into the record and also
                // stays on this view model afterwards.
                this.Id = Database.Instance.GetNextNegativeId("PesticideApplication", "pta_id");
            }
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            // Copies the properties into the kept record before writing. Any DisplayArea change
            // must first be moved into Area with ConvertDbArea.
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            // Removes the kept record.
            this.model.Delete();
        }
    }
}
