/*
 * Wraps a ProductApplicationDetail data row as an editable view model. ToViewModel copies the pad_
 * columns into properties and converts the stored area to the display unit. FromViewModel converts
 * the display area back and writes every property into a data model. Get, Insert, Update and
 * Delete all work through the private model field, so the model-taking constructor, Get or Insert
 * must set it before Update or Delete run. Pesticide application children are not loaded with the
 * detail; other methods fill them, and a child's Type of "R" or "A" decides IsRec.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class ProductApplicationDetailViewModel : IViewModel, ISearchable
    {
        public ProductAppContexts Context;
        /// <summary>
        /// Backing data row that Insert, Update and Delete act on; set by the model-taking
        /// constructor, by Get and by Insert.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int FldId { get; set; }
        public int CropYear { get; set; }
        public int? SecondCrop { get; set; }
        /// <summary>
        /// Area in the database unit; DisplayArea holds the same value in the user's chosen unit,
        /// and ConvertDisplayArea and ConvertDbArea move between the two.
        /// </summary>
        public decimal? Area { get; set; }
        public DateTime? DatetimeStart { get; set; }
        public DateTime? DatetimeEnd { get; set; }
        public string CropStage { get; set; }
        public string Weather { get; set; }
        public string Temp { get; set; }
        public string TempUnits { get; set; }
        public string WindSpeed { get; set; }
        public string WindSpeedUnits { get; set; }
        public string WindDirection { get; set; }
        public string SensitiveArea { get; set; }
        public string SensitiveAreaText { get; set; }
        public decimal? SprayVolume { get; set; }
        public string SprayVolumeUnits { get; set; }
        public string ApplicatorName { get; set; }
        public string ApplicatorLicense { get; set; }
        public string ApplicatorComments { get; set; }
        public string ApplicationType { get; set; }
        public int? FrpId { get; set; }
        public string VecSrc { get; set; }
        public string TransactionId { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string TransactionUser { get; set; }

        /// <summary>
        /// Filled only by GetStageString; stays null until that method is called.
        /// </summary>
        public string StageString { get; set; }
        /// <summary>
        /// Empty after construction and after ToViewModel; filled by GetAllPesticideApplications,
        /// GetAllApplicationsExceptUsedRecs, Clone or CloneRec.
        /// </summary>
        public List<PesticideApplicationViewModel> PesticideApplications { get; set; }
        /// <summary>
        /// Formats DisplayArea with the area unit currently chosen in ViewModelBag: 12.5 gives
        /// "12.5 " followed by the unit, and a null area shows as "0 " plus the unit.
        /// </summary>
        public string AcresString
        {
            get
            {
                if (this.DisplayArea.HasValue)
                {
                    return this.DisplayArea.Value.ToString() + " " + ViewModelBag.GetAreaUnit();
                }
                else
                {
                    return "0 " + ViewModelBag.GetAreaUnit();
                }
            }
        }
        public decimal? DisplayArea { get; set; }
        public bool IsSelected { get; set; }
        /// <summary>
        /// End date as weekday, abbreviated month and day, for example "Tue, Jun. 04", followed by
        /// the area text; without an end date only the area text is shown.
        /// </summary>
        public string DisplayValue1
        {
            get
            {
                if (this.DatetimeEnd.HasValue)
                {
                    return this.DatetimeEnd.Value.ToString("ddd, MMM. dd") + " " + AcresString;
                }
                return AcresString;
            }
        }
        /// <summary>
        /// One line per pesticide application: three spaces, product name, four spaces, rate and
        /// units, each line ended by AppendLine's newline.
        /// </summary>
        public string DisplayValue2
        {
            get
            {
                var stringBuilder = new System.Text.StringBuilder();
                foreach (var pestApp in this.PesticideApplications)
                {
                    stringBuilder.AppendLine("   " + pestApp.Pesticide.Name + "    " + pestApp.Rate.ToString() + " " + pestApp.Units);
                }
                return stringBuilder.ToString();
            }
        }

        public string DisplayValue3
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Date used for searching and sorting: the end date if set, else the start date, else
        /// DateTime.MinValue, so the value is never null despite the nullable type.
        /// </summary>
        public DateTime? SearchDate { get { return this.DatetimeEnd ?? this.DatetimeStart ?? DateTime.MinValue; } }
        public bool IsNew { get; set; }
        public bool IsRec { get; set; }
        public bool HasChanged { get; set; }

        /// <summary>
        /// Leaves model null; Insert creates a new data row on demand.
        /// </summary>
        public ProductApplicationDetailViewModel()
        {
            PesticideApplications = new List<PesticideApplicationViewModel>();
            IsRec = false;
            IsSelected = false;
        }

        /// <summary>
        /// Keeps the passed row as the backing model, so later Update and Delete write back to this
        /// same object.
        /// </summary>
        public ProductApplicationDetailViewModel(IDataModel model)
        {
            this.IsSelected = false;
            this.model = model;
            this.PesticideApplications = new List<PesticideApplicationViewModel>();
            ToViewModel(model);
        }

        /// <summary>
        /// Does nothing unless the argument is a ProductApplicationDetail.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            ProductApplicationDetail dm = null;
            if ((dm = model as ProductApplicationDetail) != null)
            {
                this.Id = dm.pad_id;
                this.FldId = dm.pad_fld_id;
                this.CropYear = dm.pad_crop_year;
                this.SecondCrop = dm.pad_second_crop;
                this.Area = dm.pad_area;
                this.DatetimeStart = dm.pad_datetime_start;
                this.DatetimeEnd = dm.pad_datetime_end;
                this.CropStage = dm.pad_crop_stage;
                this.Weather = dm.pad_weather;
                this.Temp = dm.pad_temp;
                this.TempUnits = dm.pad_temp_units;
                this.WindSpeed = dm.pad_wind_speed;
                this.WindSpeedUnits = dm.pad_wind_speed_units;
                this.WindDirection = dm.pad_wind_direction;
                this.SensitiveArea = dm.pad_sensitive_area;
                this.SensitiveAreaText = dm.pad_sensitive_area_text;
                this.SprayVolume = dm.pad_spray_volume;
                this.SprayVolumeUnits = dm.pad_spray_volume_units;
                this.ApplicatorName = dm.pad_applicator_name;
                this.ApplicatorLicense = dm.pad_applicator_license;
                this.ApplicatorComments = dm.pad_applicator_comments;
                this.ApplicationType = dm.pad_application_type;
                this.FrpId = dm.pad_frp_id;
                this.VecSrc = dm.pad_vec_src;
                this.TransactionId = dm.pad_transaction_id;
                this.TransactionDate = dm.pad_transaction_date;
                this.TransactionUser = dm.pad_transaction_user;

                // Reloading a row drops any pesticide applications that were loaded earlier.
                this.PesticideApplications = new List<PesticideApplicationViewModel>();

                // Area must be copied before this call, since DisplayArea is derived from it.
                this.ConvertDisplayArea();
                // Shortens Gallons and Inches to gal and in; FromViewModel later writes the
                // shortened text back to the row.
                this.ModifySprayVolumeUnit();
            }
        }

		/// <summary>
		/// Ignores models that are not a ProductApplicationDetail.
		/// </summary>
		public void FromViewModel(IDataModel model)
        {
            ProductApplicationDetail dm = null;
            if ((dm = model as ProductApplicationDetail) != null)
            {
                // Recomputes Area from DisplayArea first, so the saved value follows DisplayArea,
                // and any value set directly on Area is overwritten.
                ConvertDbArea();
                dm.pad_id = this.Id;
                dm.pad_fld_id = this.FldId;
                dm.pad_crop_year = this.CropYear;
                dm.pad_second_crop = this.SecondCrop;
                dm.pad_area = this.Area;
                dm.pad_datetime_start = this.DatetimeStart;
                dm.pad_datetime_end = this.DatetimeEnd;
                dm.pad_crop_stage = this.CropStage;
                dm.pad_weather = this.Weather;
                dm.pad_temp = this.Temp;
                dm.pad_temp_units = this.TempUnits;
                dm.pad_wind_speed = this.WindSpeed;
                dm.pad_wind_speed_units = this.WindSpeedUnits;
                dm.pad_wind_direction = this.WindDirection;
                dm.pad_sensitive_area = this.SensitiveArea;
                dm.pad_sensitive_area_text = this.SensitiveAreaText;
                dm.pad_spray_volume = this.SprayVolume;
                dm.pad_spray_volume_units = this.SprayVolumeUnits;
                dm.pad_applicator_name = this.ApplicatorName;
                dm.pad_applicator_license = this.ApplicatorLicense;
                dm.pad_applicator_comments = this.ApplicatorComments;
                dm.pad_application_type = this.ApplicationType;
                dm.pad_frp_id = this.FrpId;
                dm.pad_vec_src = this.VecSrc;
                dm.pad_transaction_id = this.TransactionId;
                dm.pad_transaction_date = this.TransactionDate;
                dm.pad_transaction_user = this.TransactionUser;
            }
        }

		/// <summary>
		/// Builds a new, unsaved ProductApplicationDetail from this view model's values without
		/// touching the backing model field.
		/// </summary>
		public IDataModel FromViewModel()
        {
            ProductApplicationDetail dm = new ProductApplicationDetail();
            FromViewModel(dm);
            return dm;
        }

        /// <summary>
        /// Replaces the backing model with the row loaded by id and copies it in, which also clears
        /// PesticideApplications.
        /// </summary>
        public void Get(int Id)
        {
            model = new ProductApplicationDetail().Get(Id);
            ToViewModel(model);
        }

        /// <summary>
        /// Returns null when no detail exists for the report id.
        /// </summary>
        public static ProductApplicationDetailViewModel GetByReportId(int ReportId)
        {
            ProductApplicationDetail dm = ProductApplicationDetail.GetByReportId(ReportId);
            if (dm != null)
            {
                return new ProductApplicationDetailViewModel(dm);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Children are not loaded for the returned items.
        /// </summary>
        public static List<ProductApplicationDetailViewModel> GetAllByFieldIdAndCropYear(int fieldId, int cropYear)
        {
            return ProductApplicationDetail.GetAllByFieldIdAndCropYear(fieldId, cropYear).Select(x => new ProductApplicationDetailViewModel(x)).ToList();
        }

        /// <summary>
        /// Loads the children for this Id and sets IsRec from the first child's Type alone: "R"
        /// makes it true and any other value false. On a null or empty list IsRec keeps its
        /// previous value.
        /// </summary>
        public void GetAllPesticideApplications()
        {
            this.PesticideApplications = PesticideApplicationViewModel.GetApplicationsByProductApplicationDetailsId(this.Id);
            if (this.PesticideApplications != null && this.PesticideApplications.Count > 0)
            {
                if (this.PesticideApplications[0].Type == "R")
                {
                    this.IsRec = true;
                }
                else
                {
                    this.IsRec = false;
                }
            }
        }

        /// <summary>
        /// Finds the most recent use of a pesticide under the current farm master and returns its
        /// detail. The matching pesticide application's cost, rate, unit and type come back through
        /// the out parameters.
        /// </summary>
        public static ProductApplicationDetailViewModel GetLastUsageOfProduct(int pesticideId, out decimal? costPerUnit, out double? rate, out string unit, out decimal? cost, out string appType, out string costUnits)
        {
            var ptaList = PesticideApplication.GetLastUsagesOfProduct(ViewModelBag.FarmMasterId, pesticideId);
            // These are the values returned when no usage qualifies: null for numbers and empty
            // strings for text.
            costPerUnit = null;
            rate = null;
            unit = "";
            cost = null;
            appType = "";
            costUnits = "";
            ProductApplicationDetail last = null;
            // The first usage whose detail can be loaded seeds the result. A later one replaces it
            // only when its detail starts strictly later, so ties keep the earlier-listed usage,
            // and a null start date on either side compares false and never replaces.
            foreach (var pta in ptaList)
            {
                if (pta != null && pta.pta_pad_id != null)
                {
                    var pad = ProductApplicationDetail.GetById((int)pta.pta_pad_id);
                    if (pad != null)
                    {
                        if (last == null)
                        {
                            last = pad;
                            // For the seeding usage, a zero cost per unit or zero cost leaves that
                            // out value null, while a null one passes the check and is stored as
                            // zero. Later replacements copy both without this check.
                            if (pta.pta_cost_per_unit != decimal.Zero)
                            {
                                costPerUnit = pta.pta_cost_per_unit ?? decimal.Zero;
                                costUnits = pta.pta_cost_units;
                            }
                            rate = pta.pta_rate ?? 0.0;
                            unit = pta.pta_units;
                            if (pta.pta_cost != decimal.Zero)
                            {
                                cost = pta.pta_cost ?? decimal.Zero;
                            }
                            appType = pta.pta_type;
                        }
                        else
                        {
                            if (last.pad_datetime_start < pad.pad_datetime_start)
                            {
                                last = pad;
                                costPerUnit = pta.pta_cost_per_unit ?? decimal.Zero;
                                costUnits = pta.pta_cost_units;
                                rate = pta.pta_rate ?? 0.0;
                                unit = pta.pta_units;
                                cost = pta.pta_cost ?? decimal.Zero;
                                appType = pta.pta_type;
                            }
                        }
                    }
                }
            }
            return new ProductApplicationDetailViewModel(last);
        }

        /// <summary>
        /// Takes a new negative id from the database before copying values, so the row is written
        /// with that id; a missing backing model is created here first.
        /// </summary>
        public void Insert()
        {
            if (model == null)
            {
                model = new ProductApplicationDetail();
            }

            this.Id = Database.Instance.GetNextNegativeId("ProductApplicationDetail", "pad_id");

            this.FromViewModel(model);
            model.Insert();
        }

        /// <summary>
        /// Writes the current values, including Area recomputed from DisplayArea, into the backing
        /// model and saves it.
        /// </summary>
        public void Update()
        {
            this.FromViewModel(model);
            model.Update();
        }

        /// <summary>
        /// Deletes the in-memory child applications first, then unlinks recommendation fields that
        /// point at this detail by clearing their pad id and status, and deletes the detail row
        /// last. Children not loaded into PesticideApplications are not deleted here.
        /// </summary>
        public void Delete()
        {
            foreach (var pestApp in PesticideApplications)
            {
                pestApp.Delete();
            }
			var prfList = ProductRecommendationField.GetByProductApplicationId(this.Id);
			foreach (var prf in prfList)
			{
				prf.prf_pad_id = null;
				prf.prf_status = null;
				prf.Update();
			}
            model.Delete();
        }

		/// <summary>
		/// Copies target's editable fields into this instance, but not Id, Area or the transaction
		/// date and user. Each of target's pesticide applications is reloaded by id, reset to Id 0
		/// and Type "A", linked to this.Id and inserted at once as a new row.
		/// </summary>
		public void CloneRec(ProductApplicationDetailViewModel target)
		{
			this.FldId = target.FldId;
			this.CropYear = target.CropYear;
			this.SecondCrop = target.SecondCrop;
			this.DisplayArea = target.DisplayArea;	
			this.DatetimeStart = target.DatetimeStart;
			this.DatetimeEnd = target.DatetimeEnd;
			this.CropStage = target.CropStage;
			this.Weather = target.Weather;
			this.Temp = target.Temp;
			this.TempUnits = target.TempUnits;
			this.WindSpeed = target.WindSpeed;
			this.WindSpeedUnits = target.WindSpeedUnits;
			this.WindDirection = target.WindDirection;
			this.SensitiveArea = target.SensitiveArea;
			this.SensitiveAreaText = target.SensitiveAreaText;
			this.SprayVolume = target.SprayVolume;
			this.SprayVolumeUnits = target.SprayVolumeUnits;
			this.ApplicatorName = target.ApplicatorName;
			this.ApplicatorLicense = target.ApplicatorLicense;
			this.ApplicatorComments = target.ApplicatorComments;
			this.ApplicationType = target.ApplicationType;
			this.FrpId = target.FrpId;
			this.VecSrc = target.VecSrc;
			this.TransactionId = target.TransactionId;			
			this.IsRec = false;
			foreach(var pestApp in target.PesticideApplications)
			{	
				var pestAppVm = new PesticideApplicationViewModel();
				// Reloading from storage gives a separate object with the saved values, rather
				// than sharing target's instance.
				pestAppVm.Get(pestApp.Id);
				pestAppVm.Id = 0;
				pestAppVm.Type = "A";
				pestAppVm.PadId = this.Id;
				pestAppVm.Insert();
				this.PesticideApplications.Add(pestAppVm);
			}		
		}

		/// <summary>
		/// Makes an unsaved copy. Id, Area, IsRec, the transaction date and user, and the backing
		/// model are not copied, and each child is copied through its own Clone.
		/// </summary>
		public ProductApplicationDetailViewModel Clone()
		{
			var clone = new ProductApplicationDetailViewModel();
			clone.FldId = this.FldId;
			clone.CropYear = this.CropYear;
			clone.SecondCrop = this.SecondCrop;
			clone.DisplayArea = this.DisplayArea;	
			clone.DatetimeStart = this.DatetimeStart;
			clone.DatetimeEnd = this.DatetimeEnd;
			clone.CropStage = this.CropStage;
			clone.Weather = this.Weather;
			clone.Temp = this.Temp;
			clone.TempUnits = this.TempUnits;
			clone.WindSpeed = this.WindSpeed;
			clone.WindSpeedUnits = this.WindSpeedUnits;
			clone.WindDirection = this.WindDirection;
			clone.SensitiveArea = this.SensitiveArea;
			clone.SensitiveAreaText = this.SensitiveAreaText;
			clone.SprayVolume = this.SprayVolume;
			clone.SprayVolumeUnits = this.SprayVolumeUnits;
			clone.ApplicatorName = this.ApplicatorName;
			clone.ApplicatorLicense = this.ApplicatorLicense;
			clone.ApplicatorComments = this.ApplicatorComments;
			clone.ApplicationType = this.ApplicationType;
			clone.FrpId = this.FrpId;
			clone.VecSrc = this.VecSrc;
			clone.TransactionId = this.TransactionId;
			clone.PesticideApplications = new List<PesticideApplicationViewModel>();
			foreach(var pestApp in this.PesticideApplications)
			{
				var pesticide = pestApp.Clone();
				clone.PesticideApplications.Add(pesticide);
			}
			return clone;
		}
        /// <summary>
        /// Returns true when something differs, so true means changed. It checks the fields Clone
        /// copies except the start and end dates, then the children in list order through their
        /// Compare, and returns at the first difference.
        /// </summary>
        public bool compare(ProductApplicationDetailViewModel target)
        {
            bool IsDifferent = false;
            if(target.FldId != this.FldId)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.CropYear != this.CropYear)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.SecondCrop != this.SecondCrop)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.DisplayArea != this.DisplayArea)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.CropStage != this.CropStage)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.Weather != this.Weather)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.Temp != this.Temp)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.TempUnits != this.TempUnits)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.WindSpeed != this.WindSpeed)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.WindSpeedUnits != this.WindSpeedUnits)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.WindDirection != this.WindDirection)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.SensitiveArea != this.SensitiveArea)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.SensitiveAreaText != this.SensitiveAreaText)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.SprayVolume != this.SprayVolume)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.SprayVolumeUnits != this.SprayVolumeUnits)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.ApplicatorName != this.ApplicatorName)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.ApplicatorLicense != this.ApplicatorLicense)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.ApplicatorComments != this.ApplicatorComments)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.ApplicationType != this.ApplicationType)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.FrpId != this.FrpId)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.VecSrc != this.VecSrc)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            if(target.TransactionId != this.TransactionId)
            {
                return true;
            }
            else
            {
                IsDifferent = false;
            }
            // A different child count counts as a change before the pairwise loop, which also
            // keeps the index in range for target's list.
            if (target.PesticideApplications.Count != this.PesticideApplications.Count)
            {
                return true;
            }
            for (int i = 0; i < this.PesticideApplications.Count; i++)
            {
                IsDifferent = this.PesticideApplications[i].Compare(target.PesticideApplications[i]);
                if (IsDifferent)
                {
                    return true;
                }
            }
                return IsDifferent;
        }
        /// <summary>
        /// Turns a recommendation into an actual application in memory only: children are marked
        /// Type "A" and linked to this Id, but nothing is saved.
        /// </summary>
        public void MakeRecActual()
        {
            this.IsRec = false;
            foreach (var pestApp in this.PesticideApplications)
            {
                pestApp.Type = "A";
                pestApp.PadId = this.Id;
            }
        }

		/// <summary>
		/// Loads the field's details for the crop year and sorts their pesticide applications. Type
		/// "A" children are added to their detail, while any other type removes the detail from the
		/// result, even if it already has A children. Children whose PadId matches no remaining
		/// detail are ignored.
		/// </summary>
		public static List<ProductApplicationDetailViewModel> GetAllApplicationsExceptUsedRecs(int fieldId, int cropYear)
		{
			var apps = ProductApplicationDetail.GetAllByFieldIdAndCropYear(fieldId, cropYear).Select(x => new ProductApplicationDetailViewModel(x)).ToList();
			var pestApps = PesticideApplicationViewModel.GetByFieldIdAndCropYear(fieldId, cropYear);
			foreach (var pestApp in pestApps)
			{
				var pad = apps.FirstOrDefault(x => x.Id == pestApp.PadId);
				if (pad != null)
				{
					if (pestApp.Type == "A")
					{
						pad.PesticideApplications.Add(pestApp);
					}
					else
					{
						apps.Remove(pad);
					}
				}
			}
			return apps;
		}
		/// <summary>
		/// A numeric crop stage is translated through GRS_EventDescription.GetGrowthStage; any
		/// other text is shown as is, and null stays null.
		/// </summary>
		public void GetStageString()
		{
			int n = 0;
			if (int.TryParse(this.CropStage, out n))
			{
				this.StageString = GRS_EventDescription.GetGrowthStage(n);
			}
			else
				this.StageString = this.CropStage;
		}

        /// <summary>
        /// Uses the area unit currently chosen in ViewModelBag; ConvertDbArea is the counterpart
        /// that runs before saving.
        /// </summary>
        public void ConvertDisplayArea()
        {
            DisplayArea = Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), Area);
        }

        public void ConvertDbArea()
        {
            Area = Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), DisplayArea);
        }

        /// <summary>
        /// Only Gallons or Inches, matched ignoring case, are shortened; any other unit text stays
        /// unchanged.
        /// </summary>
        void ModifySprayVolumeUnit()
        {
            if (string.Equals(SprayVolumeUnits, "Gallons", StringComparison.OrdinalIgnoreCase))
            {
                this.SprayVolumeUnits = "gal";
            }
            else if (string.Equals(SprayVolumeUnits, "Inches", StringComparison.OrdinalIgnoreCase))
            {
                this.SprayVolumeUnits = "in";
            }
        }
    }
}
