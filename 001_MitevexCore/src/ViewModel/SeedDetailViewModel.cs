/*
 * Adapts a SeedDetail data record to an editable, searchable view model and back. ToViewModel
 * copies the record's sed_ columns into properties and derives display text: the crop type name
 * from ViewModelBag.CodeCropTypes, labels for Primary and SeededInto, and the unit abbreviation.
 * It also converts the stored area and cost into the farm's current display area unit.
 * FromViewModel maps the labels back to codes and the display area back to the stored area, then
 * copies everything into the record; Insert and Update run it before saving through the held
 * model. Clone and Compare support edit tracking: a clone taken before editing is compared to
 * detect changes and can be passed to Revert to restore the values and save.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Mitevex.Core.DataModel;
using Mitevex.Core.Util;

namespace Mitevex.Core.ViewModel
{
	/// <summary>
	/// DisplayValue1 to DisplayValue3 and SearchDate expose the date, variety and description in
	/// the shape ISearchable consumers read.
	/// </summary>
	public class SeedDetailViewModel : IViewModel , ISearchable
    {
        /// <summary>
        /// The record this instance reads from and writes to; it is set by the IDataModel
        /// constructor, Get and Insert. Update and Delete call through it with no null check, so
        /// one of those must run first.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int? FldId { get; set; }
        public int? CropYear { get; set; }
        public string Type { get; set; }
        public int? Primary { get; set; }
        public DateTime? Date { get; set; }
        public int? ProductId { get; set; }
        public string Variety { get; set; }
        public string Description { get; set; }
        public double? Rate { get; set; }
        /// <summary>
        /// Assigning Units also refreshes UnitString through DetermineUnitString, so every
        /// assignment, including those in ToViewModel, Clone and Revert, calls
        /// YieldUnitsOfMeasure.GetById.
        /// </summary>
        public int? Units
        {
            get
            {
                return units;
            }
            set
            {
                units = value;
                DetermineUnitString();
            }
        }

        public string Comments { get; set; }
        public decimal? Cost { get; set; }
        public int? Germination { get; set; }
        public int? Vigor { get; set; }
        public double? Tkw { get; set; }
        public double? PlantsSqrFoot { get; set; }
        public string InvoiceId { get; set; }
        public string LotNum { get; set; }
        public string CertNum { get; set; }
        public string CommodityDesc { get; set; }
        public string SeededInto { get; set; }
        public int? FplId { get; set; }
        public string TransactionId { get; set; }
        public DateTime? TransactionDate { get; set; }
        public decimal? CostPerUnit { get; set; }
        public string CostPerUnitUnits { get; set; }
        public decimal? Area { get; set; }
        public string CostAreaUnit { get; set; }
        public long? SessionId { get; set; }
        public long? MaterialId { get; set; }
        public int? NumBeds { get; set; }
        public DateTime? GerminationDate { get; set; }
        public decimal? SeedIssuedOut { get; set; }
        public decimal? SeedReceived { get; set; }

        /// <summary>
        /// Label forms of Primary and SeededInto. FromViewModel maps these labels back over the
        /// numeric and code values, so when both are set the labels decide what is saved.
        /// </summary>
        public string PrimaryString { get; set; }
        public string SeededIntoString { get; set; }
        public string CropTypeString { get; set; }
		public string UnitString { get; set; }
		/// <summary>
		/// Area expressed in the farm's current display unit, while Area holds the stored value;
		/// ConvertDisplayArea fills this and ConvertDbArea reads it back.
		/// </summary>
		public decimal? DisplayArea { get; set; }
        public string CostString
        {
            get
            {
                // A value of 12.5 gives "12.5" and 3.456 gives "3.46"; a null Cost gives "0.00".
                if (Cost.HasValue)
                {
                    return Cost.Value.ToString("#.##");
                }
                else
                {
                    return "0.00";
                }
            }
            set
            {
                // A dollar sign is stripped before parsing, so "$12.50" stores 12.50. Unparsable
                // text stores 0 because TryParse leaves temp at 0, and null or empty input also
                // stores 0. Parsing follows the current culture.
                if (!String.IsNullOrEmpty(value))
                {
                    decimal temp = 0;
                    decimal.TryParse(value.Replace("$", ""), out temp);
                    Cost = temp;
                }
                else
                {
                    Cost = 0;
                }

            }
        }
        /// <summary>
        /// Backing field for Units; writing it directly skips the UnitString refresh.
        /// </summary>
        public int? units;

        public string DisplayValue1
        {
            get
            {
                // Gives an abbreviated weekday, an abbreviated month followed by a period, and a
                // two-digit day; an empty string when there is no date.
                if (Date.HasValue)
                {
                    return Date.Value.ToString("ddd, MMM. dd");
                }

                return "";
            }
        }
        public string DisplayValue2
        {
            get
            {
                return Variety;
            }
        }
        public string DisplayValue3
        {
            get
            {
                return Description;
            }
        }
        public DateTime? SearchDate
        {
            get
            {
                return Date;
            }
        }
        public bool IsSelected { get; set; }

        /// <summary>
        /// Leaves model null, as Clone relies on; such an instance needs Get or Insert before
        /// Update or Delete.
        /// </summary>
        public SeedDetailViewModel()
        {
            IsSelected = false;
        }

        /// <summary>
        /// Loads the properties at once. A model that is not a SeedDetail is still kept but leaves
        /// every property at its default.
        /// </summary>
        public SeedDetailViewModel(IDataModel model)
        {
            IsSelected = false;
            this.model = model;
            ToViewModel(model);
        }


        /// <summary>
        /// Does nothing unless the argument is a SeedDetail. The label fields are assigned only on
        /// a match, so an unmatched code keeps the label from an earlier load.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            SeedDetail model1 = model as SeedDetail;
            if (model1 != null)
            {
                Id = model1.sed_id;
                FldId = model1.sed_fld_id;
                CropYear = model1.sed_crop_year;
                Type = model1.sed_type;
                Primary = model1.sed_primary;
                Date = model1.sed_date;
                ProductId = model1.sed_product_id;
                Variety = model1.sed_variety;
                Description = model1.sed_description;
                Rate = model1.sed_rate;
                // Goes through the Units setter, so UnitString is looked up here and again at the
                // end of this method.
                Units = model1.sed_units;
                Comments = model1.sed_comments;
                Cost = model1.sed_cost;
                Germination = model1.sed_germination;
                Vigor = model1.sed_vigor;
                Tkw = model1.sed_tkw;
                PlantsSqrFoot = model1.sed_plants_sqr_foot;
                InvoiceId = model1.sed_invoice_id;
                LotNum = model1.sed_lot_num;
                CertNum = model1.sed_cert_num;
                CommodityDesc = model1.sed_commodity_desc;
                SeededInto = model1.sed_seeded_into;
                Area = model1.sed_area;
                FplId = model1.sed_fpl_id;
                TransactionId = model1.sed_transaction_id;
                TransactionDate = model1.sed_transaction_date;
                CostPerUnit = model1.sed_cost_per_unit;
                CostPerUnitUnits = model1.sed_cost_per_unit_units;
                CostAreaUnit = model1.sed_cost_area_unit;
                SessionId = model1.sed_ssn_id;
                MaterialId = model1.sed_snm_id;
                NumBeds = model1.sed_num_beds;
                GerminationDate = model1.sed_germination_date;
                SeedIssuedOut = model1.sed_seed_issued_out;
                SeedReceived = model1.sed_seed_received;

                // ProductId is matched against cct_id in the cached list; with no match
                // CropTypeString keeps its previous value.
                if (ProductId.HasValue)
                {
                    CodeCropType crp = ViewModelBag.CodeCropTypes.FirstOrDefault(x => x.cct_id == ProductId.Value);

                    if (crp != null)
                    {
                        CropTypeString = crp.cct_name;
                    }
                }


                // For example, Primary 2 gives "Underseeded / Refuge"; values other than 1 to 3
                // leave PrimaryString as it was.
                if (this.Primary.HasValue)
                {
                    switch (this.Primary.Value)
                    {
                        case 1:
                            this.PrimaryString = "Primary";
                            break;
                        case 2:
                            this.PrimaryString = "Underseeded / Refuge";
                            break;
                        case 3:
                            this.PrimaryString = "Second Crop";
                            break;

                    }
                }

                // A null or unknown SeededInto code matches no case, and SeededIntoString is left
                // unchanged.
                switch (this.SeededInto)
                {
                    case "SMF":
                        this.SeededIntoString = "Summerfallow";
                        break;
                    case "STB":
                        this.SeededIntoString = "Stubble";
                        break;
                }
                // Area and CostAreaUnit must already be copied above. ConvertDisplayArea fills
                // DisplayArea and rewrites Cost in place for the display area unit.
                DetermineUnitString();
                ConvertDisplayArea();
            }
        }

        /// <summary>
        /// Does nothing unless the argument is a SeedDetail. Labels are mapped to codes first so
        /// the copy writes the codes they name; for example, SeededIntoString "Stubble" sets
        /// SeededInto to "STB" before sed_seeded_into is written. Unrecognised labels leave the
        /// existing codes.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            SeedDetail model1 = model as SeedDetail;
            if (model1 != null)
            {
                switch (PrimaryString)
                {
                    case "Primary":
                        this.Primary = 1;
                        break;
                    case "Underseeded / Refuge":
                        this.Primary = 2;
                        break;
                    case "Second Crop":
                        this.Primary = 3;
                        break;
                }

                switch (this.SeededIntoString)
                {
                    case "Summerfallow":
                        this.SeededInto = "SMF";
                        break;
                    case "Stubble":
                        this.SeededInto = "STB";
                        break;

                }

                // Recomputes Area from DisplayArea and stamps the current area unit, so an edit
                // made only to Area and not to DisplayArea is overwritten here.
                ConvertDbArea();

                model1.sed_id = Id;
                model1.sed_fld_id = FldId;
                model1.sed_crop_year = CropYear;
                model1.sed_type = Type;
                model1.sed_primary = Primary;
                model1.sed_date = Date;
                model1.sed_product_id = ProductId;
                model1.sed_variety = Variety;
                model1.sed_description = Description;
                model1.sed_rate = Rate;
                model1.sed_units = Units;
                model1.sed_comments = Comments;
                model1.sed_cost = Cost;
                model1.sed_germination = Germination;
                model1.sed_vigor = Vigor;
                model1.sed_tkw = Tkw;
                model1.sed_plants_sqr_foot = PlantsSqrFoot;
                model1.sed_invoice_id = InvoiceId;
                model1.sed_lot_num = LotNum;
                model1.sed_cert_num = CertNum;
                model1.sed_commodity_desc = CommodityDesc;
                model1.sed_seeded_into = SeededInto;
                model1.sed_area = Area;
                model1.sed_fpl_id = FplId;
                model1.sed_transaction_id = TransactionId;
                model1.sed_transaction_date = TransactionDate;
                model1.sed_cost_per_unit = CostPerUnit;
                model1.sed_cost_per_unit_units = CostPerUnitUnits;
                model1.sed_cost_area_unit = CostAreaUnit;
                model1.sed_ssn_id = SessionId;
                model1.sed_snm_id = MaterialId;
                model1.sed_num_beds = NumBeds;
                model1.sed_germination_date = GerminationDate;
                model1.sed_seed_issued_out = SeedIssuedOut;
                model1.sed_seed_received = SeedReceived;

            }
        }

        /// <summary>
        /// Fills a fresh SeedDetail that is separate from this.model, so nothing held by this
        /// instance changes except the label-to-code mapping and area conversion.
        /// </summary>
        public IDataModel FromViewModel()
        {
            IDataModel seedDetail = new SeedDetail();
            this.FromViewModel(seedDetail);
            return seedDetail;
        }

        /// <summary>
        /// Replaces the held model with the loaded record. IsObjectDeleted treats a null result as
        /// a missing record; in that case ToViewModel receives null and the properties stay as they
        /// were.
        /// </summary>
        public void Get(int Id)
        {
            this.model = new SeedDetail().Get(Id);
            ToViewModel(model);
        }

        /// <summary>
        /// Re-reads the record by Id and reports true when nothing comes back.
        /// </summary>
        public bool IsObjectDeleted()
        {
            SeedDetail stored = (SeedDetail)new SeedDetail().Get(this.Id);

            if (stored == null)
                return true;
            else
                return false;
        }


        /// <summary>
        /// Each record is wrapped through the IDataModel constructor, so each item runs ToViewModel
        /// with its crop type and unit lookups.
        /// </summary>
        public static List<SeedDetailViewModel> GetAllByFieldAndCropYear(int fieldId, int cropYear)
        {
            var sd = SeedDetail.GetAllByFieldIdAndCropYear(fieldId, cropYear);

            var sedviewmodels = (from x in sd select new SeedDetailViewModel(x)).ToList();

            return sedviewmodels;
        }



        /// <summary>
        /// Overwrites Id with a negative value from GetNextNegativeId, CropYear and FldId with the
        /// values in ViewModelBag, and Type with "A", whatever was set on the instance.
        /// </summary>
        public void Insert()
        {
            this.Id = Database.Instance.GetNextNegativeId("SeedDetail", "sed_id");
            this.CropYear = ViewModelBag.CropYear;
            this.FldId = ViewModelBag.FieldDetailId;
            this.Type = "A";

            if (this.model == null)
            {
                this.model = new SeedDetail();
            }

            // Must follow the stamping above so the record receives the new Id, year, field and
            // type.
            this.FromViewModel(this.model);

            // Only a primary seeding (Primary 1) with field, year, date and product all set
            // updates the field's actual crop type, and it does so before the record is inserted.
            // A null Primary compares unequal to 1.
            if (this.Primary == 1 && this.FldId != null && this.CropYear != null && this.Date != null && this.ProductId != null)
            {
                FieldDetail.UpdateActualCropType(this.FldId.Value, this.CropYear.Value, this.ProductId.Value, this.Description, this.Variety, this.Date.Value);
            }
            this.model.Insert();
        }

        public void Update()
        {
            // Copies the edits into the held model first, applying the same label and area mapping
            // as Insert.
            this.FromViewModel(this.model);

            if (this.Primary == 1 && FldId != null && CropYear != null && Date != null && ProductId != null)
            {
                FieldDetail.UpdateActualCropType(this.FldId.Value, this.CropYear.Value, this.ProductId.Value, this.Description, this.Variety, this.Date.Value);
            }
            this.model.Update();

        }

        /// <summary>
        /// Deletes the seed record first, then removes the linked session material when both ids
        /// are present.
        /// </summary>
        public void Delete()
        {
            model.Delete();

            //Conditionally delete from SessionMaterial.
            if (MaterialId.HasValue && SessionId.HasValue)
            {
                List<SessionMaterialViewModel> sessionMaterials = SessionMaterialViewModel.GetByMaterialIDAndSessionID(MaterialId.Value, SessionId.Value);
                if (sessionMaterials != null && sessionMaterials.Count > 0)
                {
                    // Only the first session material found for the pair is deleted.
                    sessionMaterials[0].Delete();
                }
            }
        }


        /// <summary>
        /// Reads the units field. The company id falls back to -1 when CurrentFarm has none, and a
        /// failed lookup leaves UnitString unchanged rather than cleared.
        /// </summary>
        public void DetermineUnitString()
        {
            if (units.HasValue)
            {
                YieldUnitsOfMeasure dbmetric = YieldUnitsOfMeasure.GetById(units.Value, ViewModelBag.CurrentFarm.CmpId.GetValueOrDefault(-1));
                if (dbmetric != null)
                    UnitString = dbmetric.yum_abbreviation;
            }
        }

        /// <summary>
        /// Stored area is computed from DisplayArea in the current display unit, and CostAreaUnit
        /// is set to that unit for the save.
        /// </summary>
        public void ConvertDbArea()
        {
            Area = Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayArea);

            CostAreaUnit = ViewModelBag.GetAreaUnit();
        }

        /// <summary>
        /// Besides filling DisplayArea, rewrites Cost in place using the stored CostAreaUnit and
        /// the current display unit.
        /// </summary>
        public void ConvertDisplayArea()
        {
            DisplayArea = Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), Area);
            ConvertDisplayCostPerArea();
        }

        public void ConvertDisplayCostPerArea()
        {
            Cost = Unit.ConvertToDisplayAreaCost(ViewModelBag.GetAreaUnit(), CostAreaUnit, Cost);
        }

        /// <summary>
        /// Builds a detached copy with no model. Id, Area, DisplayArea, NumBeds, GerminationDate,
        /// SeedIssuedOut and SeedReceived are not copied, and Revert does not restore them either.
        /// </summary>
        public SeedDetailViewModel Clone()
        {
            return new SeedDetailViewModel()
            {
                FldId = this.FldId,
                CropYear = this.CropYear,
                Type = this.Type,
                Primary = this.Primary,
                PrimaryString = this.PrimaryString,
                Date = this.Date,
                ProductId = this.ProductId,
                Variety = this.Variety,
                Description = this.Description,
                Rate = this.Rate,
                Units = this.Units,
                Comments = this.Comments,
                Cost = this.Cost,
                Germination = this.Germination,
                Vigor = this.Vigor,
                Tkw = this.Tkw,
                PlantsSqrFoot = this.PlantsSqrFoot,
                InvoiceId = this.InvoiceId,
                LotNum = this.LotNum,
                CertNum = this.CertNum,
                CommodityDesc = this.CommodityDesc,
                SeededInto = this.SeededInto,
                SeededIntoString = this.SeededIntoString,
                FplId = this.FplId,
                TransactionId = this.TransactionId,
                TransactionDate = this.TransactionDate,
                CostPerUnit = this.CostPerUnit,
                CostPerUnitUnits = this.CostPerUnitUnits,
                CostAreaUnit = this.CostAreaUnit,
                SessionId = this.SessionId,
                MaterialId = this.MaterialId
            };
        }

        /// <summary>
        /// Returns true at the first field that differs from origin, and false when all compared
        /// fields match or origin is null. Nullable fields use lifted equality, so null equals
        /// null. For Comments, LotNum and CertNum an empty current value counts as unchanged; for
        /// example, origin LotNum "A12" against current "" reports no change.
        /// </summary>
        public bool Compare(SeedDetailViewModel origin)
        {
            bool dirty = false;
            if (origin != null)
            {
                // Side effect: Area and CostAreaUnit on this instance are recomputed from
                // DisplayArea even though neither is compared below.
                ConvertDbArea();

                if (this.Primary == origin.Primary)
                    dirty = false;
                else
                {
                    return true;
                }

                if (this.PrimaryString == origin.PrimaryString)
                    dirty = false;
                else
                {
                    return true;
                }

                if (this.Date == origin.Date)
                    dirty = false;
                else
                {
                    return true;
                }

                if (this.ProductId == origin.ProductId)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Variety == origin.Variety)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Description == origin.Description)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Rate == origin.Rate)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Units == origin.Units)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Comments == origin.Comments || this.Comments == String.Empty)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Cost == origin.Cost)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Germination == origin.Germination)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Vigor == origin.Vigor)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.Tkw == origin.Tkw)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.PlantsSqrFoot == origin.PlantsSqrFoot)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.InvoiceId == origin.InvoiceId)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.LotNum == origin.LotNum || this.LotNum == String.Empty)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.CertNum == origin.CertNum || this.CertNum == String.Empty)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.CommodityDesc == origin.CommodityDesc)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.SeededInto == origin.SeededInto)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.SeededIntoString == origin.SeededIntoString)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.CostPerUnit == origin.CostPerUnit)
                    dirty = false;
                else
                {
                    return true;
                }
                if (this.CostPerUnitUnits == origin.CostPerUnitUnits)
                    dirty = false;
                else
                {
                    return true;
                }

            }

            // A difference always returns early above, so reaching here means no change was found.
            return dirty;

        }

        /// <summary>
        /// Copies the snapshot back and saves it at once; a null snapshot does nothing.
        /// PrimaryString and SeededIntoString are restored too, since Update maps them over Primary
        /// and SeededInto.
        /// </summary>
        public void Revert(SeedDetailViewModel o)
        {
            if (o != null)
            {
                this.FldId = o.FldId;
                this.CropYear = o.CropYear;
                this.Type = o.Type;
                this.Primary = o.Primary;
                this.PrimaryString = o.PrimaryString;
                this.Date = o.Date;
                this.ProductId = o.ProductId;
                this.Variety = o.Variety;
                this.Description = o.Description;
                this.Rate = o.Rate;
                // Goes through the Units setter, so UnitString is refreshed for the restored unit.
                this.Units = o.Units;
                this.Comments = o.Comments;
                this.Cost = o.Cost;
                this.Germination = o.Germination;
                this.Vigor = o.Vigor;
                this.Tkw = o.Tkw;
                this.PlantsSqrFoot = o.PlantsSqrFoot;
                this.InvoiceId = o.InvoiceId;
                this.LotNum = o.LotNum;
                this.CertNum = o.CertNum;
                this.CommodityDesc = o.CommodityDesc;
                this.SeededInto = o.SeededInto;
                this.SeededIntoString = o.SeededIntoString;
                this.FplId = o.FplId;
                this.TransactionId = o.TransactionId;
                this.TransactionDate = o.TransactionDate;
                this.CostPerUnit = o.CostPerUnit;
                this.CostPerUnitUnits = o.CostPerUnitUnits;
                this.CostAreaUnit = o.CostAreaUnit;
                this.SessionId = o.SessionId;
                this.MaterialId = o.MaterialId;

                // Saves at once through the held model, which must already exist; Update
                // re-applies the label mapping from the restored PrimaryString and
                // SeededIntoString.
                Update();
            }
        }




    }

}
