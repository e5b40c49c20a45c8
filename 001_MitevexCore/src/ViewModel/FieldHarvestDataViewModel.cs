/*
 * Wraps one harvest record for display and editing. ToViewModel copies a FieldHarvestData's
 * columns into properties, and FromViewModel copies them back before Insert or Update write
 * through the held data model. Area is held twice: Area is in the stored unit and DisplayArea is
 * in the unit from ViewModelBag.GetAreaUnit. The two conversion methods keep them in step, one
 * when loading and the other when saving. The DisplayValue properties format date, yield with its
 * unit abbreviation, and price for list rows, and Clone and Compare support detecting edits field
 * by field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;

namespace Mitevex.Core.ViewModel
{
    public class FieldHarvestDataViewModel : IViewModel, ISearchable
    {
        #region Fields

        /// <summary>
        /// Data model the view model was loaded from or created on Insert. Update and Delete act on
        /// it, so the constructor with a model, Get or Insert must have run first.
        /// </summary>
        private IDataModel model { get; set; }

        /// <summary>
        /// Cache for UnitsString; empty means no abbreviation has been found yet.
        /// </summary>
        private string unitString = "";

        #endregion
        #region Properties

        public int Id { get; set; }

        public int CropYear { get; set; }

        public int FldId { get; set; }

        public DateTime? Date { get; set; }

        public decimal? Yield { get; set; }

        public int? Units { get; set; }

        public int? Moisture { get; set; }

		/// <summary>
		/// Text form of Price for editing. Getting returns "0.00" when Price is null. Setting
		/// strips spaces before parsing with the current culture, so "1 250.75" becomes 1250.75.
		/// Unparsable text leaves Price at zero because TryParse writes zero on failure, and null
		/// or empty text also sets zero rather than null.
		/// </summary>
		public string PriceString
		{
			get
			{
				if (Price.HasValue) 
				{
					return Price.Value.ToString ();
				}

				return "0.00";
			}
			set
			{
				if (!string.IsNullOrEmpty (value))
				{
					decimal price;
					decimal.TryParse (value.Replace (" ", ""), out price);
					Price = price;
				}
				else
				{
					Price = decimal.Zero;
				}
			}
		}

        public decimal? Price { get; set; }

        public int? SecondCrop { get; set; }

        public decimal? Area { get; set; }

        public string Comments { get; set; }

        public decimal? TotalYield { get; set; }

        public string TotalYieldUnit { get; set; }

        public int? SedId { get; set; }

        public decimal? DisplayArea { get; set; }
        #endregion

        #region Computed Properties

        public string UnitsString
        {
            get
            {
                // The first abbreviation found is cached and returned on later reads without
                // looking at Units again. No Units or no matching entry in
                // ViewModelBag.YieldUnitsOfMeasures gives "" and leaves the cache empty, so the
                // lookup is retried next time.
                if (!string.IsNullOrEmpty(unitString))
                    return unitString;

                if (Units.HasValue)
                {
                    var unit = ViewModelBag.YieldUnitsOfMeasures.FirstOrDefault(x => x.Id == Units.GetValueOrDefault(5));                        

                    if (unit == null)
                        return "";

                    unitString = unit.yum_abbreviation;
                    return unitString;
                }
                    
                
                return "";
            }
        }

        public string DisplayValue1
        {
            get
            {
                // Abbreviated weekday, then abbreviated month followed by a period, then the
                // two-digit day, in the current culture; a null date gives "".
                if (Date.HasValue)
                    return Date.Value.ToString("ddd, MMM. dd");
                return "";
            }
        }

        public string DisplayValue2
        {
            get
            {
                // "N" adds group separators and two decimals in the current culture, so 1234.5
                // becomes "1,234.50" in an English culture. That is followed by a space and
                // UnitsString, which may be empty.
                if (Yield.HasValue)
                    return Yield.Value.ToString("N") + " " + UnitsString;
                return "";
            }
        }

        public string DisplayValue3
        {
            get
            {
                // "C" formats Price as currency for the current culture.
                if (Price.HasValue)
                    return Price.Value.ToString("C");
                return "";
            }
        }

        #region ISearchable Members

        public DateTime? SearchDate
        {
            get { return Date; }
        }

        #endregion
        #endregion

        #region Constructors

        public FieldHarvestDataViewModel()
        {
        }

        /// <summary>
        /// Keeps the model so later Update and Delete write back to the same record, then loads its
        /// values.
        /// </summary>
        public FieldHarvestDataViewModel(IDataModel model)
        {
            this.model = model;
            ToViewModel(model);

        }

        #endregion

        #region ViewModel Member Methods
        public void ToViewModel(IDataModel model)
        {
            // A model of any other type is ignored and leaves all properties unchanged.
            FieldHarvestData dm = model as FieldHarvestData;
            if (dm != null)
            {
                Id = dm.fhd_id;
                CropYear = dm.fhd_crop_year;
                FldId = dm.fhd_fld_id;
                Date = dm.fhd_date;
                Yield = dm.fhd_yield;
                Units = dm.fhd_units;
                Moisture = dm.fhd_moisture;
                Price = dm.fhd_price;
                SecondCrop = dm.fhd_second_crop;
                Area = dm.fhd_area;
                Comments = dm.fhd_comments;
                TotalYield = dm.fhd_total_yield;
                TotalYieldUnit = dm.fhd_total_yield_unit;
                SedId = dm.fhd_sed_id;
                // DisplayArea is derived only after Area is copied, so it reflects the loaded
                // value.
                ConvertDisplayArea();
            }

        }

        public void FromViewModel(IDataModel model)
        {
            FieldHarvestData dm = model as FieldHarvestData;
            if (dm != null)
            {
                // Runs before copying so Area is recomputed from DisplayArea, which is the value
                // the user edits. Copying first would store the Area from before the edit.
                ConvertDbArea();
                dm.fhd_id = Id;
                dm.fhd_crop_year = CropYear;
                dm.fhd_fld_id = FldId;
                dm.fhd_date = Date;
                dm.fhd_yield = Yield;
                dm.fhd_units = Units;
                dm.fhd_moisture = Moisture;
                dm.fhd_price = Price;
                dm.fhd_second_crop = SecondCrop;
                dm.fhd_area = Area;
                dm.fhd_comments = Comments;
                dm.fhd_total_yield = TotalYield;
                dm.fhd_total_yield_unit = TotalYieldUnit;
                dm.fhd_sed_id = SedId;
            }
        }

        /// <summary>
        /// Builds a fresh data model from the current values without touching the held one.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var dm = new FieldHarvestData();
            FromViewModel(dm);
            return dm;
        }
        #endregion
        #region Member Methods


        public void Get(int Id)
        {
            // Replaces the held model with the record loaded by Id, so later Update and Delete act
            // on that record.
            model = new FieldHarvestData().Get(Id);
            ToViewModel(model);
        }


        public static List<FieldHarvestDataViewModel> GetAllByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            List<FieldHarvestData> data = FieldHarvestData.GetAllByFieldAndYear(fieldId, cropYear);

            // An empty result yields a new empty list; otherwise each record is wrapped with its
            // own data model.
            if (data.Count > 0)
            {
                return data.Select(x => new FieldHarvestDataViewModel(x)).ToList();

            }
            else
                return new List<FieldHarvestDataViewModel>();
        }

        public FieldHarvestDataViewModel Clone()
        {
            // Id, SedId and DisplayArea are not copied, and the copy holds no data model.
            return new FieldHarvestDataViewModel()
            {
                CropYear = this.CropYear,
                FldId = this.FldId,
                Date = this.Date,
                Yield = this.Yield,
                Units = this.Units,
                Moisture = this.Moisture,
                Price = this.Price,
                SecondCrop = this.SecondCrop,
                Area = this.Area,
                Comments = this.Comments,
                TotalYield = this.TotalYield,
                TotalYieldUnit = this.TotalYieldUnit
            };
        }

        /// <summary>
        /// The result comes from the early returns: true at the first compared field that differs,
        /// false when all match. Nullable fields are equal when both are null, and null differs
        /// from any value. Id, TotalYieldUnit and SedId are not compared.
        /// </summary>
        public bool Compare(FieldHarvestDataViewModel target)
        {
            bool changed = false;

            if (target.CropYear == this.CropYear)
                changed = false;
            else
                return true;
            if (target.FldId == this.FldId)
                changed = false;
            else
                return true;
            if (target.Date == this.Date)
                changed = false;
            else
                return true;
            if (target.Yield == this.Yield)
                changed = false;
            else
                return true;
            if (target.Units == this.Units)
                changed = false;
            else
                return true;
            if (target.Moisture == this.Moisture)
                changed = false;
            else
                return true;
            if (target.Price == this.Price)
                changed = false;
            else
                return true;
            if (target.SecondCrop == this.SecondCrop)
                changed = false;
            else
                return true;
            if (target.Area == this.Area)
                changed = false;
            else
                return true;
            if (target.Comments == this.Comments)
                changed = false;
            else
                return true;
            if (target.TotalYield == this.TotalYield)
                changed = false;
            else
                return true;

            return changed;
        }

        #endregion

        #region IDataSourceViewModel

        public void Insert()
        {
            // A view model built without a data model gets a new FieldHarvestData to insert.
            if (model == null)
                model = new FieldHarvestData();

            // Id is assigned before FromViewModel so the new key is copied into the data model
            // with the other values.
            Id = Database.Instance.GetNextNegativeId("FieldHarvestData", "fhd_id");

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

        public void ConvertDbArea()
        {
            // Converts DisplayArea from the unit given by ViewModelBag.GetAreaUnit into the stored
            // unit; ConvertDisplayArea does the reverse.
            Area = Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayArea);
        }

        public void ConvertDisplayArea()
        {
            DisplayArea = Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), Area);
        }



        #endregion
    }
}
