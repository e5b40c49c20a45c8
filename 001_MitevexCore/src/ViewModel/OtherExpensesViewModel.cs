/*
 * Wraps an other-expense record for a field and crop year, converting its area and cost per area
 * between the stored units and the display area unit from ViewModelBag. ToViewModel copies the
 * record and then converts it to display units. FromViewModel first converts DisplayArea back and
 * stamps the current area unit, then copies the values. Clone, Compare and Revert support editing
 * several sessions: a clone keeps a snapshot, Compare reports whether key values differ from it,
 * and Revert restores them. Static helpers list a field's expenses, list expense types with type
 * "11" moved first, and total cost per area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class OtherExpensesViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// Null after the parameterless constructor; Insert creates it, and Update and Delete need
        /// it set.
        /// </summary>
        private IDataModel model { get; set; }

        public Int32 Id { get; set; }

        public Int32? FldId { get; set; }

        public Int32? CropYear { get; set; }

        public string Type { get; set; }

        public string Description { get; set; }

        public Decimal? CostAcre { get; set; }

        public string InvoiceId { get; set; }

        public DateTime? Date { get; set; }

        public string ExpenseType { get; set; }

        public Int32? SecondCrop { get; set; }

        public string Comments { get; set; }

        public Int32? FplId { get; set; }

        public Int32? FmeId { get; set; }

        public Decimal? CostHour { get; set; }

        public Decimal? Hours { get; set; }

        public Decimal? Area { get; set; }

        public string CostAreaUnit { get; set; }

        #region ISearchable implementation

        public string DisplayValue1
        {
            get
            {
                if (Date.HasValue)
                    return Date.Value.ToString("ddd, MMM. dd");
                return "";
            }
        }

        public string DisplayValue2
        {
            get
            {
                return GetDisplayValue2();
            }
        }

        public string DisplayValue3
        {
            get
            {
                if (CostAcre.HasValue)
                    return "$" + CostAcre.Value.ToString("N") + " /" + ViewModelBag.GetAreaUnit();
                return "";
            }
        }

        public DateTime? SearchDate
        {
            get
            {
                return Date;
            }
        }

        #endregion

        //Convert Area
        public decimal? DisplayArea { get; set; }

        //Extended Properties for editing multiple session
        public bool IsSelected { get; set; }

        public long? SessionId { get; set; }

        public long? MaterialId { get; set; }

        public OtherExpensesViewModel()
        {
            IsSelected = false;
        }

        public OtherExpensesViewModel(IDataModel model)
        {
            IsSelected = false;
            this.model = model;
            ToViewModel(model);
        }

        #region IViewModel implementation

        public void ToViewModel(DataModel.IDataModel model)
        {
            var m = model as OtherExpense;
            if (m != null)
            {
                Id = m.exp_id;
                FldId = m.exp_fld_id;
                CropYear = m.exp_crop_year;
                Type = m.exp_type;
                Description = m.exp_description;
                CostAcre = m.exp_cost_acre;
                InvoiceId = m.exp_invoice_id;
                Date = m.exp_date;
                ExpenseType = m.exp_expense_type;
                SecondCrop = m.exp_second_crop;
                Comments = m.exp_detail_comments;
                FplId = m.exp_fpl_id;
                FmeId = m.exp_fme_id;
                CostHour = m.exp_cost_hour;
                Hours = m.exp_hours;
                Area = m.exp_area;
                CostAreaUnit = m.exp_cost_area_unit;

                SessionId = m.exp_ssn_id;
                MaterialId = m.exp_snm_id;
                
				// Must run after CostAreaUnit is copied, because the cost conversion reads the
				// unit stored with the record.
				ConvertDisplayArea();
            }
        }

        public void FromViewModel(DataModel.IDataModel model)
        {
            var m = model as OtherExpense;
            if (m != null)
            {
                // Replaces Area with the value derived from DisplayArea and sets CostAreaUnit to
                // the current display unit, so a value put straight into Area is overwritten.
                ConvertDbArea();
                
                m.exp_id = Id;
                m.exp_fld_id = FldId;
                m.exp_crop_year = CropYear;
                m.exp_type = Type;
                m.exp_description = Description;
                m.exp_cost_acre = CostAcre;
                m.exp_invoice_id = InvoiceId;
                m.exp_date = Date;
                m.exp_expense_type = ExpenseType;
                m.exp_second_crop = SecondCrop;
                m.exp_detail_comments = Comments;
                m.exp_fpl_id = FplId;
                m.exp_fme_id = FmeId;
                m.exp_cost_hour = CostHour;
                m.exp_hours = Hours;

				m.exp_area = Area;
				m.exp_cost_area_unit = CostAreaUnit;
                
                m.exp_ssn_id = SessionId;
                m.exp_snm_id = MaterialId;
            }
        }

        public DataModel.IDataModel FromViewModel()
        {
            var model = new OtherExpense();
            FromViewModel(model);
            return model;
        }

        public void Get(int id)
        {
            model = new OtherExpense().Get(id);
            ToViewModel(model);
        }

        public static List<OtherExpensesViewModel> GetAllByFieldAndCropYear(int fieldId, int cropYear)
        {
            var list = OtherExpense.GetAllByFieldIdAndCropYear(fieldId, cropYear).Select(x => new OtherExpensesViewModel(x)).ToList();
            return list;
        }

        public static List<ExpenseType> GetExpenseTypeByExpenseGroup()
        {
            var list = DataModel.ExpenseType.GetByGroup("O");
            // When no type "11" exists, First throws, and the catch returns a freshly loaded list
            // in its original order.
            try
            {
                var mechanical = list.Where(x => x.ext_type == "11").Select(x => x).First();
                list.Remove(mechanical);
                list.Insert(0, mechanical);
            }
            catch
            {
                list = DataModel.ExpenseType.GetByGroup("O");
            }
            return list;
        }

        public static List<FarmMechanicalExpense> GetFarmMechanicalExpenseByFarmId()
        {
            return FarmMechanicalExpense.GetByFarmId(ViewModelBag.FarmMasterId);
        }

        public void Insert()
        {
            // Id, Type, CropYear and FldId are set from ViewModelBag before the model check. When
            // a model is already held, these values change but nothing is written.
            Id = Database.Instance.GetNextNegativeId("OtherExpense", "exp_id");
            Type = "A";
            CropYear = ViewModelBag.CropYear;
            FldId = ViewModelBag.FieldDetailId;
            if (model == null)
            {
                model = new OtherExpense();
                FromViewModel(model);
                model.Insert();
            } 
        }

        /// <summary>
        /// Update writes through the held model, so Get, the model constructor or Insert must have
        /// set it.
        /// </summary>
        public void Update()
        {
            FromViewModel(model);
            model.Update();
        }

        public void Delete()
        {
            model.Delete();
        }

        #endregion

        /// <summary>
        /// Sums, not averages, the cost per area of every expense except type "10". A null
        /// ExpenseType is counted as not type "10".
        /// </summary>
        public static decimal GetAverageCostPerAcre(int fieldId, int cropYear)
        {
            // A null CostAcre is skipped. ExpenseType is trimmed before the comparison with "10".
            var list = GetAllByFieldAndCropYear(fieldId, cropYear);
            decimal ave = 0;
            foreach (var exp in list)
            {
				//Will not calculate the weather expense
				if (exp.CostAcre != null && (exp.ExpenseType == null || exp.ExpenseType.Trim () != "10"))
					ave += (decimal)exp.CostAcre;
            }
            return ave;
        }

        public string GetDisplayValue2()
        {
            if (this.ExpenseType != null)
            { 
                // Reloads the grouped type list on every call and returns the name of the first
                // type whose code equals the trimmed ExpenseType.
                var name = GetExpenseTypeByExpenseGroup().Where(x => x.ext_type == this.ExpenseType.Trim()).First().ext_name;
                return name;
            }
            return "";
        }

        public void GetCostArea()
        {
        }
			

		public void ConvertDbArea()
		{
			// Converts from the current display unit into the stored area; the display unit is
			// then recorded with the record.
			Area = Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayArea);
			CostAreaUnit = ViewModelBag.GetAreaUnit();
		}
			

		public void ConvertDisplayArea()
		{
			this.DisplayArea = Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(),Area);
			// Cost is converted after area, from the record's own CostAreaUnit into the current
			// display unit.
			ConvertDisplayCostPerArea();
		}

		public void ConvertDisplayCostPerArea()
		{
			this.CostAcre = Util.Unit.ConvertToDisplayAreaCost(ViewModelBag.GetAreaUnit(), CostAreaUnit, CostAcre);
		}

        /// <summary>
        /// Copies every property except Id, Date, Area, DisplayArea and IsSelected. The copy holds
        /// no model, so Insert on it creates a new record.
        /// </summary>
        public OtherExpensesViewModel Clone()
        {
            var o = new OtherExpensesViewModel
            {
                FldId = FldId,
                CropYear = CropYear,
                Type = Type,
                Description = Description,
                CostAcre = CostAcre,
                InvoiceId = InvoiceId,
                ExpenseType = ExpenseType,
                SecondCrop = SecondCrop,
                Comments = Comments,
                FplId = FplId,
                FmeId = FmeId,
                CostHour = CostHour,
                Hours = Hours,
                CostAreaUnit = CostAreaUnit,
                SessionId = SessionId,
                MaterialId = MaterialId
            };

            return o;
        }

		/// <summary>
		/// Calls ConvertDbArea first, which updates Area and CostAreaUnit on this instance as a
		/// side effect. It checks only Description, CostAcre, ExpenseType, SecondCrop, Comments,
		/// FplId, FmeId, CostHour and Hours, returning true at the first difference. A Description
		/// or Comments that is now empty does not count as a change; for example, "" against "Fuel"
		/// is not reported. A null o returns false.
		/// </summary>
		public bool Compare(OtherExpensesViewModel o)
		{
			bool change = false;
			if (o != null)
			{
				ConvertDbArea();

				if (Description != o.Description && Description != String.Empty)
				{
					return true;
				}
				else
				{
					change = false;
				}
				if (CostAcre != o.CostAcre)
				{
					return true;
				}
				else
				{
					change = false;
				}


				if (ExpenseType != o.ExpenseType)
				{
					return true;
				}
				else
				{
					change = false;
				}
				if (SecondCrop != o.SecondCrop)
				{
					return true;
				}
				else
				{
					change = false;
				}
				if (Comments != o.Comments && Comments != String.Empty)
				{
					return true;
				}
				else
				{
					change = false;
				}
				if (FplId != o.FplId)
				{
					return true;
				}
				else
				{
					change = false;
				}
				if (FmeId != o.FmeId)
				{
					return true;
				}
				else
				{
					change = false;
				}
				if (CostHour != o.CostHour)
				{
					return true;
				}
				else
				{
					change = false;
				}
				if (Hours != o.Hours)
				{
					return true;
				}
				else
				{
					change = false;
				}
			}
			return change;
		}


        /// <summary>
        /// Restores the same properties Clone copies. Id, Date, Area and DisplayArea are left as
        /// they are, and a null o changes nothing.
        /// </summary>
        public void Revert(OtherExpensesViewModel o)
        {
            if (o != null)
            {
                FldId = o.FldId;
                CropYear = o.CropYear;
                Type = o.Type;
                Description = o.Description;
                CostAcre = o.CostAcre;
                InvoiceId = o.InvoiceId;
                ExpenseType = o.ExpenseType;
                SecondCrop = o.SecondCrop;
                Comments = o.Comments;
                FplId = o.FplId;
                FmeId = o.FmeId;
                CostHour = o.CostHour;
                Hours = o.Hours;
                CostAreaUnit = o.CostAreaUnit;

                SessionId = o.SessionId;
                MaterialId = o.MaterialId;
            }
        }

    }
}
