/*
 * Maps one field's record for one crop year between the FieldDetail data model and an editable
 * view model, and loads the field's related data when asked. ToViewModel, or ToLightViewModel for
 * FieldDetailLight rows, copies the columns and decodes quotes in the name. It then resolves crop
 * names and unit abbreviations through the ViewModelBag lookup lists, finds the boundary image and
 * converts the stored Area into the account's DisplayArea. FromViewModel goes the other way and
 * recomputes Area from DisplayArea before copying. The loader methods fill collections or
 * summaries such as locations, bin transactions, nutrient totals, seed plans, harvests, REI/PHI
 * windows and rainfall, and several of them rely on state set earlier, such as DisplayArea,
 * BushelToTonne or the current field and crop year held in ViewModelBag. Insert, Update and Delete
 * work through the held data model.
 */
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mitevex.Core.KML;
using System.Diagnostics.Contracts;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Besides the mapped columns, each instance holds account settings loaded at construction, a
    /// reference to the data model it came from (when built from one), and summary fields that stay
    /// at their defaults until the matching loader runs. Because the loaders write into shared
    /// fields such as ActualCropId, SeededDate, HarvestDate and ActualYield, the order in which
    /// callers run them decides which values win.
    /// </summary>
    public class FieldDetailViewModel : IViewModel, ISearchable, ITransactionable
    {
        // Transactions
        public decimal TransactionTotal = 0.0M;
        /// <summary>
        /// Set to "Bu" or "Lbs" by GetBinTransactions depending on whether BushelToTonne was above
        /// zero at that time; when the field has no transactions it keeps whatever value it held
        /// before.
        /// </summary>
        public string TransactionUnit;
        public decimal AverageTransactionSize = 0.0M;
        public int NumTransfers = 0;
        public decimal YieldPerArea = 0.0M;
        /// <summary>
        /// YieldPerArea divides the transaction total by the stored Area, while YieldPerDisplayArea
        /// divides by DisplayArea, so the two differ whenever the account's area unit is not the
        /// stored one; both are 0 when Area is missing or not positive.
        /// </summary>
        public decimal YieldPerDisplayArea = 0.0M;

        // Totals
        public double tN = 0;
        /// <summary>
        /// These nutrient totals, together with tN above, are reset and then filled only by
        /// GetSoilActuals, as area-weighted sums over the soil placement actuals; they stay 0 when
        /// DisplayArea is missing or zero.
        /// </summary>
        public double tP = 0;
        public double tK = 0;
        public double tS = 0;
        public double tMg = 0;
        public double tCa = 0;
        public double tCl = 0;
        public double tB = 0;
        public double tCu = 0;
        public double tFe = 0;
        public double tMn = 0;
        public double tZn = 0;

        // KML
        public Dictionary<int, IKml> KmlLayers;
        public double[] BoundaryCenter;
        /// <summary>
        /// Loaded for ViewModelBag.AccountId by the parameterless constructor, which the other
        /// constructors chain to; its VolumeMetric flag decides whether rainfall and irrigation are
        /// totalled and labelled in inches or millimetres.
        /// </summary>
        private AccountSettingsViewModel accountSettings;

        //Reference to the base model.
        private IDataModel model { get; set; }
        

		public Nullable<int> ScpId { get; set; }
		public int CropYear { get; set; }
		public Nullable<int> FrmId { get; set; }
		public int Id { get; set; }
		public Nullable<double> FieldNumber { get; set; }
		public string ProducersId { get; set; }
        [Required("nameRequired")]
		public string Name { get; set; }
		public string Legal { get; set; }
		/// <summary>
		/// Area holds the value in stored units; DisplayArea further down is the same area in the
		/// account's area unit, and ConvertDisplayArea and ConvertDbArea keep the two in step in
		/// opposite directions.
		/// </summary>
		public Nullable<decimal> Area { get; set; }
        public Nullable<decimal> BoundaryArea { get; set; }
		public bool Irrigated { get; set; }
		public string IntendedCrop { get; set; }
		public Nullable<int> IntendedCropId { get; set; }
		public string Variety { get; set; }
		public string CropDesc { get; set; }
		public string PriorCrop { get; set; }
		public Nullable<int> PriorCropId { get; set; }
		public string PriorCropDesc { get; set; }
		public string CropTwoYearsAgo { get; set; }
		public Nullable<int> CropTwoYearsAgoId { get; set; }
		public string CropTwoYearsAgoDesc { get; set; }
		public string TargetYield { get; set; }
		public Nullable<int> TargetYieldUnitOfMeasure { get; set; }
		public string DetailComments { get; set; }
		public string TypeOfManureApplied { get; set; }
		public string AmountOfManureApplied { get; set; }
		public string AmountManureUOfM { get; set; }
		public string FertilizerRecommendationNotes { get; set; }
		public string ActualPlacementNotes { get; set; }
		public string XReferenceNotes { get; set; }
		public Nullable<int> XReferenceCoachId { get; set; }
		public Nullable<int> PesticideXrefCoachId { get; set; }
		public Nullable<int> SoilSample1Type { get; set; }
		public Nullable<int> SoilSample1Depth { get; set; }
		public Nullable<int> SoilSample2Type { get; set; }
		public Nullable<int> SoilSample2Depth { get; set; }
		public Nullable<int> SoilSample3Type { get; set; }
		public Nullable<int> SoilSample3Depth { get; set; }
		public Nullable<int> SoilSample4Type { get; set; }
		public Nullable<int> SoilSample4Depth { get; set; }
		public Nullable<int> ActualCropId { get; set; }
		public string ActualCropDesc { get; set; }
		public string ActualVariety { get; set; }
		public Nullable<double> ActualYield { get; set; }
		public Nullable<int> ActualYieldUOfM { get; set; }
		public Nullable<System.DateTime> XrefRequestDate { get; set; }
		public Nullable<System.DateTime> XrefCompleteDate { get; set; }
		public Nullable<System.DateTime> SeededDate { get; set; }
		public Nullable<System.DateTime> HarvestDate { get; set; }
		public string GrowthStageLocationId { get; set; }
		public Nullable<decimal> TargetPrice { get; set; }
		public Nullable<decimal> ActualPrice { get; set; }
		public Nullable<int> CulturalPractice { get; set; }
		public Nullable<int> TextureSand { get; set; }
		public Nullable<int> TextureSilt { get; set; }
		public Nullable<int> TextureClay { get; set; }
		public string SoilAudit { get; set; }
		public string SoilAuditNotes { get; set; }
		public string Aggregation { get; set; }
		public Nullable<decimal> VerifiedAcres { get; set; }
		public Nullable<int> VerifiedPractice { get; set; }
		public Nullable<int> Region { get; set; }
		public Nullable<int> OwnershipType { get; set; }
		public string AggregationContract { get; set; }
		public Nullable<int> AggregationPool { get; set; }
		public string AgvanceId { get; set; }
		public string ContractNum { get; set; }
		public Nullable<decimal> TargetMoisture { get; set; }
		public Nullable<decimal> ActualMoisture { get; set; }
		public string SoilType { get; set; }
		public string LandResourceRegion { get; set; }
		public string State { get; set; }
		public string County { get; set; }
		public string IrrigationType { get; set; }
		public Nullable<System.DateTime> AggregationPoolDate { get; set; }
		public Nullable<int> ProcessorId { get; set; }
		public Nullable<int> ProcessorPlantId { get; set; }
		public Nullable<int> ProcessorContractTypeId { get; set; }
		public Nullable<int> GrowerAccess { get; set; }
		public Nullable<decimal> DataCostAcre { get; set; }
		public string SecondaryIrrigation { get; set; }
		public string CommodityDesc { get; set; }
		public string RmNum { get; set; }
		public string LandCode { get; set; }
		public string ContractFieldId { get; set; }
		public string FsaNum { get; set; }
		public Nullable<System.DateTime> RentalExpiry { get; set; }
		public Nullable<int> AggRegionConfirmed { get; set; }
		public string MapColor { get; set; }
		public Nullable<int> Ecodistrict { get; set; }
		public Nullable<decimal> HarvestAcres { get; set; }
		public Nullable<int> XrefCoachId { get; set; }
		public Nullable<int> Ecoregion { get; set; }
		public Nullable<int> ParentFldId { get; set; }
		public string FieldSplit { get; set; }
		public Nullable<int> GfmId { get; set; }
		public Nullable<decimal> IrrigationGpm { get; set; }
		public Nullable<int> IrrigationHeads { get; set; }
		public Nullable<decimal> BoundaryAcres { get; set; }
		public Nullable<System.DateTime> AcreVerifiedDate { get; set; }
		public Nullable<int> AcreVerifiedAgcId { get; set; }
		public string AcreVerifiedName { get; set; }
		public Nullable<decimal> NitrogenRelease { get; set; }
		public Nullable<decimal> PlantAvailableWater { get; set; }
		public Nullable<decimal> NitrogenEfficiencyPercent { get; set; }
		public byte[] RowVersionSource { get; set; }
		public Nullable<int> XrefCropId { get; set; }
		public string XrefCropDesc { get; set; }
		public string XrefVariety { get; set; }
		public Nullable<decimal> XrefTargetYield { get; set; }
		public Nullable<int> XrefTargetYieldUnit { get; set; }
		/// <summary>
		/// Copied in from both model kinds, but FromViewModel does not write it back, so saving
		/// leaves the model's own value in place.
		/// </summary>
		public byte ParentType { get; set; }

		public string FarmName { get; private set; }
        /// <summary>
        /// Set once by ToViewModel to Name, with " - " and FullCropString appended when that string
        /// is non-empty at that moment; the light mapping path never sets it.
        /// </summary>
        public string ExpandedName { get; private set; }

        /// <summary>
        /// Built as PhoneDataDir, then the farm id (FrmId, or ViewModelBag.FarmMasterId when FrmId
        /// is null), then "/geo_cache/", then the layer file name with ".shp" replaced by ".png";
        /// for example a layer file "b.shp" becomes ".../geo_cache/b.png".
        /// </summary>
        public string ImageSourcePath { get; set; }

        /// <summary>
        /// The area shown to and edited by the user, in the unit from ViewModelBag.GetAreaUnit();
        /// GetSoilActuals, GetHarvests and GetBinTransactions all read it, so it must be set by
        /// ConvertDisplayArea before those run.
        /// </summary>
        public Nullable<decimal> DisplayArea { get; set; }

        /// <summary>
        /// Prefers the actual crop over the intended one; for example IntendedCropId 5 with
        /// ActualCropId 9 gives 9, IntendedCropId 5 with no actual crop gives 5, and both null
        /// gives 0.
        /// </summary>
        public int FoundCropId
        {
			get
			{
				int cropId = IntendedCropId.GetValueOrDefault();
				if (ActualCropId.HasValue)
				{
					cropId = ActualCropId.Value;
				}

				return cropId;
			}
        }

		public string ActualCropString { get; set; }
        public string FullCropString { get; set; }

        /// <summary>
        /// The three display values and SearchDate feed search result rows: the first line is the
        /// name, the second is always empty, and the third is ExpandedName, which is null on fields
        /// built through the light path.
        /// </summary>
        public string DisplayValue1
        {
            get { return this.Name; }
        }
        public string DisplayValue2
        {
            get { return ""; }
        }
        public string DisplayValue3
        {
            get { return this.ExpandedName; }
        }

        /// <summary>
        /// Always null, so field entries carry no date for search sorting or filtering.
        /// </summary>
        public DateTime? SearchDate
        {
            get
            {
                return null;
            }
        }

		public string TargetYieldUnitOfMeasureString { get; set; }
		public string ActualYieldUOfMString { get; set; }

        public bool IsSelected { get; set; }
		/// <summary>
		/// Set by SetCropString from the crop type's bushel-to-tonne factor, with a missing factor
		/// giving 0; GetBinTransactions converts pound volumes to bushels only when this is above
		/// zero, so call SetCropString (through ToViewModel or GetSeedApplications) first.
		/// </summary>
		public decimal BushelToTonne { get; set; }

        /// <summary>
        /// The single map point chosen by GetLocations; it stays at 0 until a pair with both
        /// coordinates non-zero is found.
        /// </summary>
        public double Latitude { get; set; }
        public double Longitude { get; set; }

        /// <summary>
        /// Filled by GetAllLocations, which appends and never clears, so calling it twice on the
        /// same instance lists each point twice.
        /// </summary>
        public List<double> Latitudes { get; set; }
        public List<double> Longitudes { get; set; }


        /// <summary>
        /// Private copy of the coordinates stored on the field row, set only by ToViewModel;
        /// GetLocations and GetAllLocations prefer them over FieldLocation rows when both are
        /// non-zero.
        /// </summary>
        private decimal? FieldLatitde { get; set; }
        private decimal? FieldLongitude { get; set; }

		public List<FieldLocationViewModel> Locations { get; set; }
		public List<ProductApplicationDetailViewModel> ProductApps { get; set; }
        public List<PesticideApplicationViewModel> PesticideApplications { get; set; }
        public List<FieldReportViewModel> Reports { get; set; }
        public List<FarmEventViewModel> FarmEvents { get; set; }
        public List<SeedDetailViewModel> SeedPlans { get; set; }
        public List<OtherExpensesViewModel> OtherExpenses { get; set; }
        public List<SoilPlacementActualLightViewModel> SoilActuals { get; set; }
        public List<FieldHarvestDataViewModel> Harvests { get; set; }
        public List<FarmBinTransactionViewModel> Transactions { get; set; }
        public List<FieldBenchmarkLocationViewModel> FieldBenchmarks { get; set; }
        public List<SoilSamplingJobViewModel> SoilSamplingJobs { get; set; }

        /// <summary>
        /// Set by GetSeedApplications to the first seed plan whose Primary flag equals 1, or null
        /// when plans exist but none is primary.
        /// </summary>
        public SeedDetailViewModel PrimarySeed { get; set; }
        public decimal TotalRainFall { get; set; }
		public decimal TotalIrrigation { get; set; }

		public string TotalReportString { get; set; }
        public string TotalPrecipitation { get; set; }
        public string ProductPassesString { get; set; }
        public string ProductRecPassesString { get; set; }
        public string TotalFertilizerString { get; set; }

		/// <summary>
		/// Dates in the year 1500 or earlier are treated like a missing date and shown as the
		/// translated "notSeeded" text; other dates use the "ddd, MMM. dd" pattern in the current
		/// culture.
		/// </summary>
		public string SeededDateString
		{
			get
			{
				if (this.SeededDate.HasValue)
				{
					if (this.SeededDate.Value.Year > 1500)
					{
						return this.SeededDate.Value.ToString("ddd, MMM. dd");
					}
				}

				return CommonExtensionMethods.CoreTranslate("notSeeded");
			}
		}

		/// <summary>
		/// Same year-1500 cut-off as SeededDateString, but a missing or early date gives an empty
		/// string instead of a translated placeholder.
		/// </summary>
		public string HarvestDateString
		{
			get
			{
				if (this.HarvestDate.HasValue)
				{
					if (this.HarvestDate.Value.Year > 1500)
					{
						return this.HarvestDate.Value.ToString("ddd, MMM. dd");
					}
				}

				return string.Empty;
			}
		}

		#region Harvest Summary Values
		/// <summary>
		/// Harvest summary values are written by GetHarvests; HarvestTotal is the sum of area times
		/// yield, not a sum of yields.
		/// </summary>
		public String HarvestYieldTarget { get; set; }
        public String HarvestYieldActual { get; set; }
        public decimal HarvestTotal { get; set; }
        public decimal HarvestAverage { get; set; }
        #endregion

		#region REI & PhI values

		/// <summary>
		/// REI and PHI values are written by GetReiProduct and GetPhiProduct, and both clear
		/// product and dates once the computed entry time is earlier than the current local time.
		/// </summary>
		public string ReiProduct { get; set; }
        public Nullable<DateTime> ReiAppliedDate { get; set; }
        public Nullable<DateTime> ReiEntryDate { get; set; }

        public string PhiProduct { get; set; }
        public Nullable<DateTime> PhiAppliedDate { get; set; }
        public Nullable<DateTime> PhiEntryDate { get; set; }
        #endregion

        public Nullable<Int64> CfFieldId { get; set; }

        /// <summary>
        /// Creates an empty list for every List-typed collection except FarmEvents, which stays
        /// null until GetFarmEvents or GetFarmEventsForIrrigation assigns it; KmlLayers and
        /// PrimarySeed also start null.
        /// </summary>
        public FieldDetailViewModel()
        {
            ProductApps = new List<ProductApplicationDetailViewModel>();
            PesticideApplications = new List<PesticideApplicationViewModel>();
            Reports = new List<FieldReportViewModel>();
            SeedPlans = new List<SeedDetailViewModel>();
            OtherExpenses = new List<OtherExpensesViewModel>();
            Locations = new List<FieldLocationViewModel>();
            SoilActuals = new List<SoilPlacementActualLightViewModel>();
            Harvests = new List<FieldHarvestDataViewModel>();
            Transactions = new List<FarmBinTransactionViewModel>();
            FieldBenchmarks = new List<FieldBenchmarkLocationViewModel>();

            Latitudes = new List<Double>();
            Longitudes = new List<Double>();

            SoilSamplingJobs = new List<SoilSamplingJobViewModel>();

            // Settings are fetched once per instance, so paths that build many view models, such
            // as GetAllByFarmIdAndYear or Clone, fetch them once for each object.
            accountSettings = new AccountSettingsViewModel();
            accountSettings.GetAllSettings(ViewModelBag.AccountId);
        }

        /// <summary>
        /// Keeps the model reference before mapping, so later Update and Delete calls act on this
        /// same object.
        /// </summary>
        public FieldDetailViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.IsSelected = false;
            this.ToViewModel(model);
            
		}

        /// <summary>
        /// No data model is kept on this path, so Update will create a new FieldDetail and Delete
        /// needs the model to be set by Get, Insert or Update first.
        /// </summary>
        public FieldDetailViewModel(FieldDetailLight model) : this()
        {
            this.IsSelected = false;
            this.ToLightViewModel(model);
        }

        /// <summary>
        /// Anything that is not a FieldDetail is ignored and leaves the view model unchanged. After
        /// the columns are copied it resolves crop names, unit abbreviations and the boundary
        /// image, and finally converts Area to DisplayArea; that conversion has to come after Area
        /// is copied.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            var temp = model as FieldDetail;
            if (temp != null)
            {
                this.ScpId = temp.fld_scp_id;
                this.CropYear = temp.fld_crop_year;
                this.FrmId = temp.fld_frm_id;
                this.Id = temp.fld_id;
                this.FieldNumber = temp.fld_field_number;
                this.ProducersId = temp.fld_producers_id;

                // A null or empty stored name leaves Name at whatever value it already held.
                if (!String.IsNullOrEmpty(temp.fld_name))
                {
                    // Stored names may hold "&quot;" entities, which are turned back into quotes
                    // for display. FromViewModel writes the plain quote back out.
                    this.Name = temp.fld_name.Replace("&quot;", "\"");
                }

                this.Legal = temp.fld_legal;
                this.Area = temp.fld_area;
                this.BoundaryArea = temp.fld_boundary_area;
                this.Irrigated = temp.fld_irrigated;
                this.IntendedCrop = temp.fld_intended_crop;
                this.IntendedCropId = temp.fld_intended_crop_id;
                this.Variety = temp.fld_variety;
                this.CropDesc = temp.fld_crop_desc;
                this.PriorCrop = temp.fld_prior_crop;
                this.PriorCropId = temp.fld_prior_crop_id;
                this.PriorCropDesc = temp.fld_prior_crop_desc;
                this.CropTwoYearsAgo = temp.fld_crop_two_years_ago;
                this.CropTwoYearsAgoId = temp.fld_crop_two_years_ago_id;
                this.CropTwoYearsAgoDesc = temp.fld_crop_two_years_ago_desc;

                // The stored target yield is converted to text with GetCultureVariantString, and
                // FromViewModel converts it back with GetCultureInVariantString, so the two calls
                // must stay paired; a null value stays null in both directions.
                this.TargetYield = null;
                if (temp.fld_target_yield != null)
                {
                    this.TargetYield = MitevexConvert.GetCultureVariantString(temp.fld_target_yield);
                }

                this.TargetYieldUnitOfMeasure = temp.fld_target_yield_unit_of_measure;
                this.DetailComments = temp.fld_detail_comments;
                this.TypeOfManureApplied = temp.fld_type_of_manure_applied;
                this.AmountOfManureApplied = temp.fld_amount_of_manure_applied;
                this.AmountManureUOfM = temp.fld_amount_manure_u_of_m;
                this.FertilizerRecommendationNotes = temp.fld_fertilizer_recommendation_notes;
                this.ActualPlacementNotes = temp.fld_actual_placement_notes;
                this.XReferenceNotes = temp.fld_x_reference_notes;
                this.XReferenceCoachId = temp.fld_x_reference_coach_id;
                this.PesticideXrefCoachId = temp.fld_pesticide_xref_coach_id;
                this.SoilSample1Type = temp.fld_soil_sample1_type;
                this.SoilSample1Depth = temp.fld_soil_sample1_depth;
                this.SoilSample2Type = temp.fld_soil_sample2_type;
                this.SoilSample2Depth = temp.fld_soil_sample2_depth;
                this.SoilSample3Type = temp.fld_soil_sample3_type;
                this.SoilSample3Depth = temp.fld_soil_sample3_depth;
                this.SoilSample4Type = temp.fld_soil_sample4_type;
                this.SoilSample4Depth = temp.fld_soil_sample4_depth;
                this.ActualCropId = temp.fld_actual_crop_id;
                this.ActualCropDesc = temp.fld_actual_crop_desc;
                this.ActualVariety = temp.fld_actual_variety;
                this.ActualYield = temp.fld_actual_yield;
                this.ActualYieldUOfM = temp.fld_actual_yield_u_of_m;
                this.XrefRequestDate = temp.fld_xref_request_date;
                this.XrefCompleteDate = temp.fld_xref_complete_date;
                this.SeededDate = temp.fld_seeded_date;
                this.HarvestDate = temp.fld_harvest_date;
                this.GrowthStageLocationId = temp.fld_growth_stage_location_id;
                this.TargetPrice = temp.fld_target_price;
                this.ActualPrice = temp.fld_actual_price;
                this.CulturalPractice = temp.fld_cultural_practice;
                this.TextureSand = temp.fld_texture_sand;
                this.TextureSilt = temp.fld_texture_silt;
                this.TextureClay = temp.fld_texture_clay;
                this.SoilAudit = temp.fld_soil_audit;
                this.SoilAuditNotes = temp.fld_soil_audit_notes;
                this.Aggregation = temp.fld_aggregation;
                this.VerifiedAcres = temp.fld_verified_acres;
                this.VerifiedPractice = temp.fld_verified_practice;
                this.Region = temp.fld_region;
                this.OwnershipType = temp.fld_ownership_type;
                this.AggregationContract = temp.fld_aggregation_contract;
                this.AggregationPool = temp.fld_aggregation_pool;
                this.AgvanceId = temp.fld_agvance_id;
                this.ContractNum = temp.fld_contract_num;
                this.TargetMoisture = temp.fld_target_moisture;
                this.ActualMoisture = temp.fld_actual_moisture;
                this.SoilType = temp.fld_soil_type;
                this.LandResourceRegion = temp.fld_land_resource_region;
                this.State = temp.fld_state;
                this.County = temp.fld_county;
                this.IrrigationType = temp.fld_irrigation_type;
                this.AggregationPoolDate = temp.fld_aggregation_pool_date;
                this.ProcessorId = temp.fld_processor_id;
                this.ProcessorPlantId = temp.fld_processor_plant_id;
                this.ProcessorContractTypeId = temp.fld_processor_contract_type_id;
                this.GrowerAccess = temp.fld_grower_access;
                this.DataCostAcre = temp.fld_data_cost_acre;
                this.SecondaryIrrigation = temp.fld_secondary_irrigation;
                this.CommodityDesc = temp.fld_commodity_desc;
                this.RmNum = temp.fld_rm_num;
                this.LandCode = temp.fld_land_code;
                this.ContractFieldId = temp.fld_contract_field_id;
                this.FsaNum = temp.fld_fsa_num;
                this.RentalExpiry = temp.fld_rental_expiry;
                this.AggRegionConfirmed = temp.fld_agg_region_confirmed;
                this.MapColor = temp.fld_map_color;
                this.Ecodistrict = temp.fld_ecodistrict;
                this.HarvestAcres = temp.fld_harvest_acres;
                this.XrefCoachId = temp.fld_xref_coach_id;
                this.Ecoregion = temp.fld_ecoregion;
                this.ParentFldId = temp.fld_parent_fld_id;
                this.FieldSplit = temp.fld_field_split;
				this.GfmId = temp.fld_gfm_id;
                this.IrrigationGpm = temp.fld_irrigation_gpm;
                this.IrrigationHeads = temp.fld_irrigation_heads;
                this.BoundaryAcres = temp.fld_boundary_acres;
                this.AcreVerifiedDate = temp.fld_acre_verified_date;
                this.AcreVerifiedAgcId = temp.fld_acre_verified_agc_id;
                this.AcreVerifiedName = temp.fld_acre_verified_name;
                this.NitrogenRelease = temp.fld_nitrogen_release;
                this.PlantAvailableWater = temp.fld_plant_available_water;
                this.NitrogenEfficiencyPercent = temp.fld_nitrogen_efficiency_percent;
                this.XrefCropId = temp.fld_xref_crop_id;
                this.XrefCropDesc = temp.fld_xref_crop_desc;
                this.XrefVariety = temp.fld_xref_variety;
                this.XrefTargetYield = temp.fld_xref_target_yield;
                this.XrefTargetYieldUnit = temp.fld_xref_target_yield_unit;

                //---Lat/Long from DB----
                this.FieldLatitde = temp.fld_gps_lat;
                // These two coordinates are not copied back by FromViewModel, so saving never
                // changes the model's stored GPS position.
                this.FieldLongitude = temp.fld_gps_long;

                this.ParentType = temp.fld_parent_type;
                this.CfFieldId = temp.fld_cf_fld_id;
				// FullCropString is read here before SetCropString rebuilds it on the next lines,
				// so the suffix uses the value the property held before this call (null on a new
				// instance, which leaves ExpandedName equal to Name).
				this.ExpandedName = this.Name;
				if (!string.IsNullOrEmpty(this.FullCropString))
				{
					this.ExpandedName = this.ExpandedName + " - " + this.FullCropString;
				}

				// Must run after the crop ids, descriptions and varieties are copied, because it
				// looks those ids up in ViewModelBag.CodeCropTypes; it also sets BushelToTonne and
				// fills MapColor when the row has none.
				SetCropString();

                this.GetExtras();

                // Queries the geo file layers for this Id and CropYear on every full load and may
                // leave ImageSourcePath unset if no boundary layer exists.
                this.GetImageFileName();

                ConvertDisplayArea();
            }
        }

        /// <summary>
        /// Expects model.fld_name to be non-null, because Replace is called without the null check
        /// that ToViewModel makes. Crop names come straight from the light row instead of from
        /// CodeCropTypes, and BushelToTonne and MapColor are not set on this path.
        /// </summary>
        public void ToLightViewModel(FieldDetailLight model)
        {
            this.Id = model.fld_id;
            this.FrmId = model.fld_frm_id;
            this.CropYear = model.fld_crop_year;
			this.GfmId = model.fld_gfm_id;
			this.Name = model.fld_name.Replace("&quot;", "\"");
            this.Area = model.fld_area;
            this.BoundaryArea = model.fld_boundary_area;
            this.IntendedCropId = model.fld_intended_crop_id;
            this.Variety = model.fld_variety;
            this.CropDesc = model.fld_crop_desc;

            this.ActualCropId = model.fld_actual_crop_id;
            this.ActualCropDesc = model.fld_actual_crop_desc;
            this.ActualVariety = model.fld_actual_variety;

            this.IntendedCrop = model.fld_intended_crop_name;
            this.ActualCropString = model.fld_actual_crop_name;

            this.SeededDate = model.fld_seeded_date;
            this.HarvestDate = model.fld_harvest_date;
            this.ActualYield = model.fld_actual_yield;
            this.ActualYieldUOfM = model.fld_actual_yield_u_of_m;

            // The image name comes directly from the light row here, whereas the full path in
            // GetImageFileName searches the geo file layers for a boundary layer.
            if (!string.IsNullOrEmpty(model.fld_imageName))
            {
                this.ImageSourcePath = ViewModelBag.PhoneDataDir + this.FrmId.GetValueOrDefault(ViewModelBag.FarmMasterId) + "/geo_cache/" + model.fld_imageName.Replace(".shp", ".png");
            }

            this.ParentType = model.fld_parent_type;

            // The intended crop string is built first and then fully replaced when an actual crop
            // exists. For example, intended "Oats" with CropDesc "Early" and Variety "V1" gives
            // "Oats - Early - V1"; unlike SetCropString, the variety is appended here even when
            // CropDesc is empty.
            this.FullCropString = "";
            if (this.IntendedCropId.HasValue)
            {
                  this.FullCropString = this.IntendedCrop;
                  if (!string.IsNullOrEmpty(this.CropDesc))
                   {
                       this.FullCropString = this.FullCropString + " - " + this.CropDesc;
                   }

                   if (!string.IsNullOrEmpty(this.Variety))
                   {
                       this.FullCropString = this.FullCropString + " - " + this.Variety;
                   }
            }

            if (this.ActualCropId.HasValue)
            {
                this.FullCropString = this.ActualCropString;
                if (!string.IsNullOrEmpty(this.ActualCropDesc))
                {
                    this.FullCropString = this.FullCropString + " - " + this.ActualCropDesc;
                }

                if (!string.IsNullOrEmpty(this.ActualVariety))
                {
                    this.FullCropString = this.FullCropString + " - " + this.ActualVariety;
                }
            }

            // GetExtras still runs to fill the yield unit abbreviations, and DisplayArea is
            // derived last so it reflects the Area copied above.
            this.GetExtras();
            ConvertDisplayArea();
        }

        /// <summary>
        /// Writes every mapped property into a FieldDetail and ignores any other model type.
        /// FieldLatitde, FieldLongitude, ParentType and RowVersionSource are not written, so the
        /// target keeps its own values for those.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            var temp = model as FieldDetail;
            if (temp != null)
            {
                // DisplayArea is treated as the edited value: Area is recomputed from it before
                // copying, so a change made only to Area and not to DisplayArea is overwritten
                // here.
                ConvertDbArea();

                temp.fld_scp_id = this.ScpId;
                temp.fld_crop_year = this.CropYear;
                temp.fld_frm_id = this.FrmId;
                temp.fld_id = this.Id;
                temp.fld_field_number = this.FieldNumber;
                temp.fld_producers_id = this.ProducersId;
                temp.fld_name = this.Name;
                temp.fld_legal = this.Legal;
                temp.fld_area = this.Area;
                temp.fld_boundary_area = this.BoundaryArea;
                temp.fld_irrigated = this.Irrigated;
                temp.fld_intended_crop = this.IntendedCrop;
                temp.fld_intended_crop_id = this.IntendedCropId;
                temp.fld_variety = this.Variety;
                temp.fld_crop_desc = this.CropDesc;
                temp.fld_prior_crop = this.PriorCrop;
                temp.fld_prior_crop_id = this.PriorCropId;
                temp.fld_prior_crop_desc = this.PriorCropDesc;
                temp.fld_crop_two_years_ago = this.CropTwoYearsAgo;
                temp.fld_crop_two_years_ago_id = this.CropTwoYearsAgoId;
                temp.fld_crop_two_years_ago_desc = this.CropTwoYearsAgoDesc;

                // Null text stays null, and any other text is converted back through
                // GetCultureInVariantString, the inverse of the conversion used in ToViewModel.
                temp.fld_target_yield = null;
                if (this.TargetYield != null)
                {
                    temp.fld_target_yield = MitevexConvert.GetCultureInVariantString(this.TargetYield, false);
                }

                temp.fld_target_yield_unit_of_measure = this.TargetYieldUnitOfMeasure;
                temp.fld_detail_comments = this.DetailComments;
                temp.fld_type_of_manure_applied = this.TypeOfManureApplied;
                temp.fld_amount_of_manure_applied = this.AmountOfManureApplied;
                temp.fld_amount_manure_u_of_m = this.AmountManureUOfM;
                temp.fld_fertilizer_recommendation_notes = this.FertilizerRecommendationNotes;
                temp.fld_actual_placement_notes = this.ActualPlacementNotes;
                temp.fld_x_reference_notes = this.XReferenceNotes;
                temp.fld_x_reference_coach_id = this.XReferenceCoachId;
                temp.fld_pesticide_xref_coach_id = this.PesticideXrefCoachId;
                temp.fld_soil_sample1_type = this.SoilSample1Type;
                temp.fld_soil_sample1_depth = this.SoilSample1Depth;
                temp.fld_soil_sample2_type = this.SoilSample2Type;
                temp.fld_soil_sample2_depth = this.SoilSample2Depth;
                temp.fld_soil_sample3_type = this.SoilSample3Type;
                temp.fld_soil_sample3_depth = this.SoilSample3Depth;
                temp.fld_soil_sample4_type = this.SoilSample4Type;
                temp.fld_soil_sample4_depth = this.SoilSample4Depth;
                temp.fld_actual_crop_id = this.ActualCropId;
                temp.fld_actual_crop_desc = this.ActualCropDesc;
                temp.fld_actual_variety = this.ActualVariety;
                temp.fld_actual_yield = this.ActualYield;
                temp.fld_actual_yield_u_of_m = this.ActualYieldUOfM;
                temp.fld_xref_request_date = this.XrefRequestDate;
                temp.fld_xref_complete_date = this.XrefCompleteDate;
                temp.fld_seeded_date = this.SeededDate;
                temp.fld_harvest_date = this.HarvestDate;
                temp.fld_growth_stage_location_id = this.GrowthStageLocationId;
                temp.fld_target_price = this.TargetPrice;
                temp.fld_actual_price = this.ActualPrice;
                temp.fld_cultural_practice = this.CulturalPractice;
                temp.fld_texture_sand = this.TextureSand;
                temp.fld_texture_silt = this.TextureSilt;
                temp.fld_texture_clay = this.TextureClay;
                temp.fld_soil_audit = this.SoilAudit;
                temp.fld_soil_audit_notes = this.SoilAuditNotes;
                temp.fld_aggregation = this.Aggregation;
                temp.fld_verified_acres = this.VerifiedAcres;
                temp.fld_verified_practice = this.VerifiedPractice;
                temp.fld_region = this.Region;
                temp.fld_ownership_type = this.OwnershipType;
                temp.fld_aggregation_contract = this.AggregationContract;
                temp.fld_aggregation_pool = this.AggregationPool;
                temp.fld_agvance_id = this.AgvanceId;
                temp.fld_contract_num = this.ContractNum;
                temp.fld_target_moisture = this.TargetMoisture;
                temp.fld_actual_moisture = this.ActualMoisture;
                temp.fld_soil_type = this.SoilType;
                temp.fld_land_resource_region = this.LandResourceRegion;
                temp.fld_state = this.State;
                temp.fld_county = this.County;
                temp.fld_irrigation_type = this.IrrigationType;
                temp.fld_aggregation_pool_date = this.AggregationPoolDate;
                temp.fld_processor_id = this.ProcessorId;
                temp.fld_processor_plant_id = this.ProcessorPlantId;
                temp.fld_processor_contract_type_id = this.ProcessorContractTypeId;
                temp.fld_grower_access = this.GrowerAccess;
                temp.fld_data_cost_acre = this.DataCostAcre;
                temp.fld_secondary_irrigation = this.SecondaryIrrigation;
                temp.fld_commodity_desc = this.CommodityDesc;
                temp.fld_rm_num = this.RmNum;
                temp.fld_land_code = this.LandCode;
                temp.fld_contract_field_id = this.ContractFieldId;
                temp.fld_fsa_num = this.FsaNum;
                temp.fld_rental_expiry = this.RentalExpiry;
                temp.fld_agg_region_confirmed = this.AggRegionConfirmed;
                temp.fld_map_color = this.MapColor;
                temp.fld_ecodistrict = this.Ecodistrict;
                temp.fld_harvest_acres = this.HarvestAcres;
                temp.fld_xref_coach_id = this.XrefCoachId;
                temp.fld_ecoregion = this.Ecoregion;
                temp.fld_parent_fld_id = this.ParentFldId;
                temp.fld_field_split = this.FieldSplit;
                temp.fld_gfm_id = this.GfmId;
                temp.fld_irrigation_gpm = this.IrrigationGpm;
                temp.fld_irrigation_heads = this.IrrigationHeads;
                temp.fld_boundary_acres = this.BoundaryAcres;
                temp.fld_acre_verified_date = this.AcreVerifiedDate;
                temp.fld_acre_verified_agc_id = this.AcreVerifiedAgcId;
                temp.fld_acre_verified_name = this.AcreVerifiedName;
                temp.fld_nitrogen_release = this.NitrogenRelease;
                temp.fld_plant_available_water = this.PlantAvailableWater;
                temp.fld_nitrogen_efficiency_percent = this.NitrogenEfficiencyPercent;
                temp.fld_xref_crop_id = this.XrefCropId;
                temp.fld_xref_crop_desc = this.XrefCropDesc;
                temp.fld_xref_variety = this.XrefVariety;
                temp.fld_xref_target_yield = this.XrefTargetYield;
                temp.fld_xref_target_yield_unit = this.XrefTargetYieldUnit;
                temp.fld_cf_fld_id = this.CfFieldId;
            }
        }

        /// <summary>
        /// Builds a new FieldDetail and leaves the held model untouched, but ConvertDbArea still
        /// runs, so Area on this view model is updated as a side effect.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var model = new FieldDetail();
            this.FromViewModel(model);
            return model;
        }

        /// <summary>
        /// Replaces the held model with the freshly loaded row, maps it and then loads locations;
        /// GetLocations must come after ToViewModel because it reads the private coordinates that
        /// ToViewModel sets.
        /// </summary>
        public void Get(int Id)
        {
            model = new FieldDetail().Get(Id);
            this.ToViewModel(model);
            this.GetLocations();
        }

		/// <summary>
		/// Rebuilds FullCropString, ActualCropString, IntendedCrop and BushelToTonne from
		/// ViewModelBag.CodeCropTypes, and fills MapColor from the crop type's default only when it
		/// is empty. When the actual crop id matches a crop type it wins; otherwise the intended
		/// crop is used. An id with no matching crop type contributes nothing, so FullCropString
		/// can end up empty.
		/// </summary>
		public void SetCropString()
		{
			this.FullCropString = "";
			if (this.ActualCropId.HasValue)
			{
				var actualCropType = ViewModelBag.CodeCropTypes.FirstOrDefault(x => x.cct_id == ActualCropId);
				if (actualCropType != null)
				{
					// When both crops are set, BushelToTonne follows the actual crop and not the
					// intended one.
					this.BushelToTonne = actualCropType.cct_bushel_to_tonne.GetValueOrDefault(0);
					this.ActualCropString = actualCropType.cct_name;
					this.FullCropString = this.ActualCropString;
					if (!string.IsNullOrEmpty(this.ActualCropDesc))
					{
						this.FullCropString = this.FullCropString + " - " + this.ActualCropDesc;
					}

					if (!string.IsNullOrEmpty(this.ActualVariety))
					{
						this.FullCropString = this.FullCropString + " - " + this.ActualVariety;
					}

					// When an actual crop is found its default colour is applied first, so the
					// intended crop's colour below is used only when the actual crop type has
					// none.
					if (string.IsNullOrEmpty(this.MapColor))
					{
						this.MapColor = actualCropType.cct_default_map_color;
					}
				}
			}

			if (this.IntendedCropId.HasValue)
			{
				var intendedCropType = ViewModelBag.CodeCropTypes.FirstOrDefault(x => x.cct_id == IntendedCropId);
				if (intendedCropType != null)
				{
					if (!ActualCropId.HasValue)
					{
						this.BushelToTonne = intendedCropType.cct_bushel_to_tonne.GetValueOrDefault(0);
					}
					this.IntendedCrop = intendedCropType.cct_name;
                    // For the intended crop, Variety is appended only when CropDesc is non-empty.
                    // For example, "Barley" with CropDesc "Malt" and Variety "V2" gives "Barley -
                    // Malt - V2", but with an empty CropDesc it gives just "Barley".
                    if (!ActualCropId.HasValue)
                    {
                        this.FullCropString = this.IntendedCrop;
                        if (!string.IsNullOrEmpty(this.CropDesc))
                        {
                            this.FullCropString = this.FullCropString + " - " + this.CropDesc;
                            if (!string.IsNullOrEmpty(this.Variety))
                            {
                                this.FullCropString = this.FullCropString + " - " + this.Variety;
                            }
                        }
                    }

					if (string.IsNullOrEmpty(this.MapColor))
					{
						this.MapColor = intendedCropType.cct_default_map_color;
					}
				}
			}
		}

        /// <summary>
        /// Picks one point for the field. The coordinates stored on the field row win when both are
        /// non-zero; otherwise the first FieldLocation row whose latitude and longitude both parse
        /// to non-zero values is used. The Double.Epsilon test makes an exact 0 count as missing,
        /// so a pair like (52.1, 0) is skipped.
        /// </summary>
        public void GetLocations()
        {
            Double lat, lon;
            var foundLat = false;
            if (this.FieldLatitde.HasValue)
            {
                if (this.FieldLongitude.HasValue)
                {
                    lat = Convert.ToDouble(this.FieldLatitde.Value);
                    lon = Convert.ToDouble(this.FieldLongitude.Value);
                    if (Math.Abs(lat) > Double.Epsilon && Math.Abs(lon) > Double.Epsilon)
                    {
                        this.Latitude = lat;
                        this.Longitude = lon;
                        foundLat = true;
                    }
                }
            }

            // Locations are replaced whenever rows exist, even when the stored coordinates already
            // supplied the point; with no rows the previous Locations list is kept.
            var temp = FieldLocation.GetByFieldIdAndCropYear(this.Id, this.CropYear);
            if (temp != null && temp.Count > 0)
            {
                this.Locations = temp.Select(x => new FieldLocationViewModel(x)).ToList();
                if (!foundLat)
                {
                    foreach (var item in temp)
                    {
                        if (Double.TryParse(item.fdl_gps_lat, out lat) && Double.TryParse(item.fdl_gps_long, out lon) && Math.Abs(lat) > Double.Epsilon && Math.Abs(lon) > Double.Epsilon)
                        {
                            this.Latitude = lat;
                            this.Longitude = lon;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Works like GetLocations but collects points into Latitudes and Longitudes. Stored
        /// coordinates give a single point; only when they are missing or zero does every
        /// FieldLocation row with a valid non-zero pair get appended, rather than just the first.
        /// </summary>
        public void GetAllLocations()
        {
            Double lat, lon;
            var foundLat = false;
            if (this.FieldLatitde.HasValue)
            {
                if (this.FieldLongitude.HasValue)
                {
                    lat = Convert.ToDouble(this.FieldLatitde.Value);
                    lon = Convert.ToDouble(this.FieldLongitude.Value);
                    if (Math.Abs(lat) > Double.Epsilon && Math.Abs(lon) > Double.Epsilon)
                    {
                        this.Latitudes.Add(lat);
                        this.Longitudes.Add(lon);
                        foundLat = true;
                    }
                }
            }

            var temp = FieldLocation.GetByFieldIdAndCropYear(this.Id, this.CropYear);
            if (temp != null && temp.Count > 0)
            {
                this.Locations = temp.Select(x => new FieldLocationViewModel(x)).ToList();
                if (!foundLat)
                {
                    foreach (var item in temp)
                    {
                        if (Double.TryParse(item.fdl_gps_lat, out lat) && Double.TryParse(item.fdl_gps_long, out lon) && Math.Abs(lat) > Double.Epsilon && Math.Abs(lon) > Double.Epsilon)
                        {
                            this.Latitudes.Add(lat);
                            this.Longitudes.Add(lon);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// Totals this field's bin transfers for the crop year, using BushelToTonne as set earlier
		/// by SetCropString. For example, three transfers totalling 3000 give an average of 1000,
		/// and with Area 50 a YieldPerArea of 60.
		/// </summary>
		public void GetBinTransactions()
        {
            this.Transactions = new List<FarmBinTransactionViewModel>();
			var temp = FarmBinTransaction.GetByFieldId(this.Id, CropYear);
            this.TransactionTotal = 0.0M;
            if (temp != null && temp.Count > 0)
            {
                this.NumTransfers = temp.Count;
                this.Transactions = temp.Select(x => new FarmBinTransactionViewModel(x)).ToList();
                foreach (var trans in temp)
                {
                    // The unit is chosen per transfer, but BushelToTonne does not change inside
                    // the loop, so every transfer is summed in the same unit.
                    if (this.BushelToTonne > 0)
                    {
                        this.TransactionTotal += Unit.Convert("lb", "bu", trans.fbt_Volume.GetValueOrDefault(0), null, this.BushelToTonne);
                        this.TransactionUnit = "Bu";
                    }
                    else
                    {
                        this.TransactionTotal += trans.fbt_Volume.GetValueOrDefault(0);
                        this.TransactionUnit = "Lbs";
                    }
                }

                // Cannot divide by zero here, because this branch runs only when at least one
                // transfer exists.
                this.AverageTransactionSize = this.TransactionTotal / NumTransfers;
                if (this.Area.HasValue && this.Area.Value > 0)
                {
                    this.YieldPerArea = this.TransactionTotal / this.Area.Value;
                    this.YieldPerDisplayArea = this.TransactionTotal / this.DisplayArea.Value;
                }
                else
                {
                    this.YieldPerArea = 0;
                    this.YieldPerDisplayArea = 0;
                }
            }
            else
            {
                this.AverageTransactionSize = 0;
                this.YieldPerArea = 0;
                this.YieldPerDisplayArea = 0;
                this.NumTransfers = 0;
            }
        }

        /// <summary>
        /// The report loaders read the field id and crop year from ViewModelBag rather than this
        /// instance's Id and CropYear, so they always return data for the field currently selected
        /// there.
        /// </summary>
        public void GetReports()
        {
			this.Reports = FieldReportViewModel.GetAllByFieldId(ViewModelBag.FieldDetailId, ViewModelBag.CropYear);
        }

        public void GetFieldRiskAssessmentReports()
        {
            this.Reports = FieldReportViewModel.GetAllFieldRiskAssementByFieldId(ViewModelBag.FieldDetailId, ViewModelBag.CropYear);
        }

        /// <summary>
        /// Unlike the other report loaders, this one is keyed by ViewModelBag.FarmMasterId, so it
        /// returns the farm's storage assessments rather than data for one field.
        /// </summary>
        public void GetStorageRiskAssessmentReports()
        {
            this.Reports = FieldReportViewModel.GetAllFieldStorageAssementByFarmId(ViewModelBag.FarmMasterId, ViewModelBag.CropYear);
        }

        /// <summary>
        /// Sums each nutrient over the soil placement actuals, weighted by the share of the field
        /// each application covered.
        /// </summary>
        public void GetSoilActuals()
        {
			this.SoilActuals = SoilPlacementActualLightViewModel.GetByFieldIdAndCropYear(Id, CropYear);

            tN = 0;
            tP = 0;
            tK = 0;
            tS = 0;
            tMg = 0;
            tCa = 0;
            tCl = 0;
            tB = 0;
            tCu = 0;
            tFe = 0;
            tMn = 0;
            tZn = 0;

            // With no positive DisplayArea the loop is skipped and every total stays at 0, which
            // also rules out dividing by zero below.
            if (this.DisplayArea.HasValue && this.DisplayArea > 0)
            {
                foreach (var item in this.SoilActuals)
                {
                    // The application's area defaults to the whole field; its own DisplayArea is
                    // used first, and the zone area second, whichever is non-zero first.
                    double appArea = Convert.ToDouble(this.DisplayArea.Value);
                    if (item.DisplayArea.HasValue && item.DisplayArea != 0)
                    {
                        appArea = Convert.ToDouble(item.DisplayArea.Value);
                    }
                    else if (item.ZonDisplayArea.HasValue && item.ZonDisplayArea != 0)
                    {
                        appArea = Convert.ToDouble(item.ZonDisplayArea.Value);
                    }

                    // Worked example for nitrogen: field DisplayArea 100, application area 25 and
                    // CalcN 80 give 80 × 25 / 100 = 20; an application with no area of its own
                    // counts in full, and a null value adds 0.
                    this.tN += item.CalcN == null ? 0 : ((double)item.CalcN * appArea /  Convert.ToDouble(this.DisplayArea.Value));
                    this.tP += item.CalcP == null ? 0 : ((double)item.CalcP * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tK += item.CalcK == null ? 0 : ((double)item.CalcK * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tS += item.CalcS == null ? 0 : ((double)item.CalcS * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tMg += item.CalcMg == null ? 0 : ((double)item.CalcMg * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tCa += item.CalcCa == null ? 0 : ((double)item.CalcCa * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tCl += item.CalcCl == null ? 0 : ((double)item.CalcCl * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tB += item.CalcB == null ? 0 : ((double)item.CalcB * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tCu += item.CalcCu == null ? 0 : ((double)item.CalcCu * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tFe += item.CalcFe == null ? 0 : ((double)item.CalcFe * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tMn += item.CalcMn == null ? 0 : ((double)item.CalcMn * appArea / Convert.ToDouble(this.DisplayArea.Value));
                    this.tZn += item.CalcZn == null ? 0 : ((double)item.CalcZn * appArea / Convert.ToDouble(this.DisplayArea.Value));
                }

                // N, P, K and S are rounded to whole numbers, while the remaining nutrients go
                // through RoundOff with one digit, so the two groups differ in precision.
                this.tN = MitevexConvert.RoundToClosestInteger(this.tN);
                this.tP = MitevexConvert.RoundToClosestInteger(this.tP);
                this.tK = MitevexConvert.RoundToClosestInteger(this.tK);
                this.tS = MitevexConvert.RoundToClosestInteger(this.tS);

                this.tMg = MitevexConvert.RoundOff(this.tMg, 1, true);
                this.tCa = MitevexConvert.RoundOff(this.tCa, 1, true);
                this.tCl = MitevexConvert.RoundOff(this.tCl, 1, true);
                this.tB = MitevexConvert.RoundOff(this.tB, 1, true);
                this.tCu = MitevexConvert.RoundOff(this.tCu, 1, true);
                this.tFe = MitevexConvert.RoundOff(this.tFe, 1, true);
                this.tMn = MitevexConvert.RoundOff(this.tMn, 1, true);
                this.tZn = MitevexConvert.RoundOff(this.tZn, 1, true);
            }
        }

		/// <summary>
		/// Loads events by field Id only; unlike GetFarmEventsForIrrigation, no crop year is
		/// passed.
		/// </summary>
		public void GetFarmEvents()
        {
			this.FarmEvents = FarmEventViewModel.GetAllForField(Id);
        }

		/// <summary>
		/// Resets both totals and sums event amounts in the account's unit: inches when
		/// VolumeMetric is false or unset, millimetres otherwise. An event's unit counts as inches
		/// when it is empty or equals the translated "inches" text; any other unit is treated as
		/// millimetres.
		/// </summary>
		public void GetFarmEventsForIrrigation()
		{
			this.TotalIrrigation = 0;
			this.TotalRainFall = 0;
            this.FarmEvents = FarmEventViewModel.GetAllForFieldIrrigation(Id, CropYear);
            foreach (var evt in FarmEvents)
            {
				// Events with no amount or no Detail are skipped. Detail 21 adds to TotalRainFall
				// and any other Detail value adds to TotalIrrigation.
				if (evt.Rainfall.HasValue)
				{
					if (evt.Detail.HasValue)
                    {
                        if(evt.Detail != 21)
                        {
							// Example: on a non-metric account an event of 25 with unit "mm" is
							// converted from millimetres to inches before it is added, while an
							// event of 1 with an empty unit is added as 1 inch.
							if (!this.accountSettings.VolumeMetric.GetValueOrDefault(false))
							{
								if (String.IsNullOrEmpty(evt.RainfallUnit) || evt.RainfallUnit == CommonExtensionMethods.CoreTranslate("inches"))
								{
									TotalIrrigation += evt.Rainfall.Value;
								}
								else
								{
									this.TotalIrrigation += Unit.Convert("mm", "inches", evt.Rainfall.Value, null, null);
								}
							}
							else
							{
								if (String.IsNullOrEmpty(evt.RainfallUnit) || evt.RainfallUnit == CommonExtensionMethods.CoreTranslate("inches"))
								{
									this.TotalIrrigation += Unit.Convert("inches", "mm", evt.Rainfall.Value, null, null);
								}
								else
								{
									TotalIrrigation += evt.Rainfall.Value;
								}
							}
						}
                        else
                        {
							if (!this.accountSettings.VolumeMetric.GetValueOrDefault(false))
							{
								if (String.IsNullOrEmpty(evt.RainfallUnit) || evt.RainfallUnit == CommonExtensionMethods.CoreTranslate("inches"))
								{
									TotalRainFall += evt.Rainfall.Value;
								}
								else
								{
									this.TotalRainFall += Unit.Convert("mm", "inches", evt.Rainfall.Value, null, null);
								}
							}
							else
							{
								if (String.IsNullOrEmpty(evt.RainfallUnit) || evt.RainfallUnit == CommonExtensionMethods.CoreTranslate("inches"))
								{
									this.TotalRainFall += Unit.Convert("inches", "mm", evt.Rainfall.Value, null, null);
								}
								else
								{
									TotalRainFall += evt.Rainfall.Value;
								}
							}
						}
					}
				}
            }
        }

        /// <summary>
        /// Like the report loaders, this reads the field and crop year from ViewModelBag rather
        /// than from this instance.
        /// </summary>
        public void GetAllSoilSamplingJobs()
        {
            this.SoilSamplingJobs = SoilSamplingJobViewModel.GetAllByFieldId(ViewModelBag.FieldDetailId, ViewModelBag.CropYear);
        }

        /// <summary>
        /// Keyed by ViewModelBag.CurrentField.Id and ViewModelBag.CropYear, so it needs a current
        /// field set there and ignores this instance's Id.
        /// </summary>
        public void GetOtherExpenses()
        {
			this.OtherExpenses = OtherExpensesViewModel.GetAllByFieldAndCropYear(ViewModelBag.CurrentField.Id, ViewModelBag.CropYear);
		}

		/// <summary>
		/// Makes the seed plans decide the actual crop. Actual crop, description, variety and
		/// seeded date are first cleared, then taken from the first plan whose Primary flag equals
		/// 1. With no plans they are also cleared, but PrimarySeed keeps its earlier value in that
		/// case.
		/// </summary>
		public void GetSeedApplications()
		{
			this.SeedPlans = SeedDetailViewModel.GetAllByFieldAndCropYear(this.Id, CropYear);
			if (this.SeedPlans != null && this.SeedPlans.Count > 0)
			{
				this.ActualCropId = null;
				this.ActualCropDesc = "";
				this.ActualVariety = "";
				this.SeededDate = null;

                foreach(var seed in this.SeedPlans)
                {
                    if(seed.Primary != null && seed.Primary == 1)
                    {
                        this.PrimarySeed = seed;
						this.ActualCropId = PrimarySeed.ProductId;
						this.ActualCropDesc = PrimarySeed.Description;
						this.ActualVariety = PrimarySeed.Variety;
						this.SeededDate = PrimarySeed.Date;
                        break;
                    }

					// Runs only for plans that are not primary, so PrimarySeed ends null unless a
					// primary plan breaks out of the loop.
					this.PrimarySeed = null;
				}
			}
			else
			{
				this.ActualCropId = null;
				this.ActualCropDesc = "";
				this.ActualVariety = "";
                this.SeededDate = null;
			}

			// Re-derives crop strings, BushelToTonne and MapColor from the actual crop chosen
			// above, or from the intended crop when it was cleared.
			SetCropString();
		}

		/// <summary>
		/// Computes an area-weighted average yield over the harvest rows, sets HarvestDate to the
		/// latest dated harvest (null when none), and writes the average into ActualYield.
		/// </summary>
		public void GetHarvests()
        {
            try
            {
                var averageYield = 0M;
                var totalCalcYield = 0M;
                var totalArea = 0M;
                var unit = "bu/ac";
                var latestDate = DateTime.MinValue;

                this.Harvests = FieldHarvestDataViewModel.GetAllByFieldIdAndCropYear(this.Id, this.CropYear);
                if (this.Harvests != null && this.Harvests.Count > 0)
                {
                    var totalHarvestArea = 0;
                    // Field area fallback for harvest rows that carry no area of their own; a
                    // missing DisplayArea counts as 0.
                    var area = this.DisplayArea == null ? 0 : this.DisplayArea.GetValueOrDefault(0);

                    foreach (var harvest in this.Harvests)
                    {
                        totalHarvestArea++;
                        decimal thisArea = harvest.DisplayArea == null ? area : harvest.DisplayArea.GetValueOrDefault(0);
                        var harvestAmount = harvest.Yield.GetValueOrDefault(0);

                        // Example: a harvest over 40 units of area yielding 50 and another over 60
                        // yielding 70 give 2000 + 4200 = 6200 over an area of 100, so the average
                        // is 62; a missing yield counts as 0.
                        totalCalcYield += thisArea * harvestAmount;
                        totalArea += thisArea;
                        // The unit label comes from the last harvest in the list, and "bu/ac" is
                        // used only when there are no harvests.
                        unit = harvest.UnitsString;
                        if (harvest.Date.HasValue)
                        {
                            if (harvest.Date.HasValue && harvest.Date.Value > latestDate)
                            {
                                latestDate = harvest.Date.Value;
                            }
                        }
                    }
                    if (totalArea != 0)
                    {
                        averageYield = totalCalcYield / totalArea;
                    }
                }

                if (latestDate != DateTime.MinValue)
                {
                    this.HarvestDate = latestDate;
                }
                else
                {
                    this.HarvestDate = null;
                }

                this.HarvestAverage = averageYield;
                this.HarvestTotal = totalCalcYield;
                // Formatted with the "n" pattern in the current culture, for example "62.00
                // bu/ac".
                this.HarvestYieldActual = this.HarvestAverage.ToString("n") + " " + unit;

                // A zero average, including the case of no harvests, sets ActualYield to null
                // rather than 0.
                if (this.HarvestAverage != 0)
                {
                    // The average is passed through its string form to reach a double, so it goes
                    // through MitevexConvert's number parsing.
                    this.ActualYield = MitevexConvert.ToDouble(this.HarvestAverage.ToString());
                }
                else
                {
                    this.ActualYield = null;
                }
            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Loads product applications and pesticide applications separately, then attaches each
        /// pesticide application to the product application whose Id equals its PadId. A pesticide
        /// application with no match stays only in PesticideApplications.
        /// </summary>
        public void GetProductApps()
        {
			this.ProductApps = ProductApplicationDetailViewModel.GetAllByFieldIdAndCropYear(this.Id, this.CropYear);
            this.PesticideApplications = PesticideApplicationViewModel.GetByFieldIdAndCropYear(this.Id, this.CropYear);
            foreach (var pestApp in PesticideApplications)
            {
                ProductApplicationDetailViewModel found = ProductApps.FirstOrDefault(x => x.Id == pestApp.PadId);
                if (found != null)
                {
                    found.PesticideApplications.Add(pestApp);
                }
            }
        }

		/// <summary>
		/// Finds the restricted-entry window still in force for the current ViewModelBag field and
		/// crop year. The applied time is the application's end time, or its start time when there
		/// is no end. Entry is allowed at applied time plus the REI hours, and a window whose entry
		/// time has already passed is cleared.
		/// </summary>
		public void GetReiProduct()
        {
            List<PesticideApplication> result = PesticideApplication.GetAllReiProductsByFieldAndCropYear(ViewModelBag.FieldDetailId, ViewModelBag.CropYear);
            if (result != null && result.Count > 0)
            {
                // A single result with both ids set takes this direct path; a single result
                // missing either id falls through to the loop below, which skips it and leaves the
                // REI values unchanged.
                if (result.Count == 1 && result[0].pta_pad_id.HasValue && result[0].pta_pst_id.HasValue)
                {
                    ReiProduct = PesticideViewModel.GetById((Int32)result[0].pta_pst_id).Name;
                    var pad = ProductApplicationDetail.GetById((Int32)result[0].pta_pad_id);
                    if (pad != null)
                    {
                        if (pad.pad_datetime_end != null)
                        {
                            ReiAppliedDate = pad.pad_datetime_end;
                        }
                        else if (pad.pad_datetime_start != null)
                        {
                            ReiAppliedDate = pad.pad_datetime_start;
                        }
                        else
                        {
                            ReiAppliedDate = null;
                        }
                        if (ReiAppliedDate != null)
                        {
                            DateTime appliedDatetempRei = (DateTime)ReiAppliedDate;
                            // Missing REI hours count as 0, so entry equals the applied time, and
                            // the window clears as soon as that time has passed.
                            Double ReiHours = Convert.ToDouble(result[0].pta_rei_hours.GetValueOrDefault());
                            ReiEntryDate = appliedDatetempRei.AddHours(ReiHours);

                        }
                        else
                        {
                            ReiEntryDate = null;
                        }
                        if (ReiEntryDate != null && ReiEntryDate < DateTime.Now)
                        {
                            ReiProduct = string.Empty;
                            ReiAppliedDate = null;
                            ReiEntryDate = null;
                        }
                    }
                }
                else
                {
                    // A default DateTime is used as the "no applied time" marker, so applications
                    // with neither an end nor a start time are skipped.
                    DateTime appliedDate = new DateTime();
                    DateTime entryDate;
                    DateTime? tempReiEntryDate = null;

                    for (int i = 0; i < result.Count; i++)
                    {
                        if (result[i].pta_pad_id.HasValue && result[i].pta_pst_id.HasValue)
                        {

                            var pad = ProductApplicationDetail.GetById((Int32)result[i].pta_pad_id);
                            if (pad != null)
                            {
                                if (pad.pad_datetime_end != null)
                                {
                                    appliedDate = (DateTime)pad.pad_datetime_end;
                                }
                                else if (pad.pad_datetime_start != null)
                                {
                                    appliedDate = (DateTime)pad.pad_datetime_start;
                                }
                                else
                                {
                                    appliedDate = new DateTime();
                                }

                                if (appliedDate != new DateTime())
                                {
                                    entryDate = appliedDate.AddHours(Convert.ToDouble(result[i].pta_rei_hours.GetValueOrDefault()));
                                    // Among several applications the one with the latest entry
                                    // time wins. For example, applied at 10:00 with 12 hours gives
                                    // 22:00 the same day, while applied at 08:00 with 48 hours
                                    // gives 08:00 two days later, so the second wins; ties keep
                                    // the first.
                                    if (tempReiEntryDate == null)
                                    {
                                        tempReiEntryDate = entryDate;

                                        ReiProduct = PesticideViewModel.GetById((Int32)result[i].pta_pst_id).Name;
                                        ReiAppliedDate = appliedDate;
                                        ReiEntryDate = entryDate;
                                        //no need to compare REI time
                                    }
                                    else if (tempReiEntryDate != null)
                                    {
                                        if (entryDate > tempReiEntryDate)
                                        {
                                            tempReiEntryDate = entryDate;

                                            ReiProduct = PesticideViewModel.GetById((Int32)result[i].pta_pst_id).Name;
                                            ReiAppliedDate = appliedDate;
                                            ReiEntryDate = entryDate;
                                        }
                                    }
                                }
                                else
                                {
                                    entryDate = new DateTime();
                                }

                            }
                        }
                    }
                    if (ReiEntryDate != null && ReiEntryDate < DateTime.Now)
                    {
                        ReiProduct = string.Empty;
                        ReiAppliedDate = null;
                        ReiEntryDate = null;
                    }
                }
            }
            else
            {
                ReiProduct = string.Empty;
                ReiAppliedDate = null;
                ReiEntryDate = null;
            }

        }

		/// <summary>
		/// Same selection as GetReiProduct but for pre-harvest intervals. The interval value is
		/// added as days when the time unit is exactly "Days" and as hours for any other non-empty
		/// unit.
		/// </summary>
		public void GetPhiProduct()
        {
            List<PesticideApplication> result = PesticideApplication.GetAllPhiProductsByFieldAndCropYear(ViewModelBag.FieldDetailId, ViewModelBag.CropYear);
            if (result != null && result.Count > 0)
            {
                if (result.Count == 1 && result[0].pta_pad_id.HasValue && result[0].pta_pst_id.HasValue)
                {
                    PhiProduct = PesticideViewModel.GetById((Int32)result[0].pta_pst_id).Name;
                    var pad = ProductApplicationDetail.GetById((Int32)result[0].pta_pad_id);
                    if (pad != null)
                    {
                        if (pad.pad_datetime_end != null)
                        {
                            PhiAppliedDate = pad.pad_datetime_end;
                        }
                        else if (pad.pad_datetime_start != null)
                        {
                            PhiAppliedDate = pad.pad_datetime_start;
                        }
                        else
                        {
                            PhiAppliedDate = null;
                        }
                        // When the interval unit is empty, no entry date is computed, so the
                        // clearing check below never fires and the product stays shown with only
                        // its applied date.
                        if (PhiAppliedDate != null && !string.IsNullOrEmpty(result[0].pta_phi_time))
                        {
                            if (result[0].pta_phi_time == "Days")
                            {
                                DateTime appliedDatetemp = (DateTime)PhiAppliedDate;
                                PhiEntryDate = appliedDatetemp.AddDays(Convert.ToDouble(result[0].pta_phi_value));
                            }
                            else
                            {
                                DateTime appliedDatetempPhi = (DateTime)PhiAppliedDate;
                                PhiEntryDate = appliedDatetempPhi.AddHours(Convert.ToDouble(result[0].pta_phi_value));
                            }
                        }
                        else
                        {
                            PhiEntryDate = null;
                        }
                        if (PhiEntryDate != null && PhiEntryDate < DateTime.Now)
                        {
                            PhiProduct = string.Empty;
                            PhiAppliedDate = null;
                            PhiEntryDate = null;
                        }
                    }
                }
                else
                {
                    // Nullable dates are used here instead of a sentinel. Applications with no
                    // applied time or no interval unit are skipped, and the latest entry date wins
                    // as in the REI loop.
                    DateTime? appliedDate = null;
                    DateTime? entryDate = null;
                    DateTime? tempPhiEntryDate = null;

                    for (int i = 0; i < result.Count; i++)
                    {
                        if (result[i].pta_pad_id.HasValue && result[i].pta_pst_id.HasValue)
                        {

                            var pad = ProductApplicationDetail.GetById((Int32)result[i].pta_pad_id);
                            if (pad != null)
                            {
                                if (pad.pad_datetime_end != null)
                                {
                                    appliedDate = pad.pad_datetime_end;
                                }
                                else if (pad.pad_datetime_start != null)
                                {
                                    appliedDate = pad.pad_datetime_start;
                                }
                                else
                                {
                                    appliedDate = null;
                                }

                                if (appliedDate != null && !string.IsNullOrEmpty(result[i].pta_phi_time))
                                {
                                    if (result[i].pta_phi_time == "Days")
                                    {
                                        DateTime appliedDatetemp = (DateTime)appliedDate;
                                        entryDate = appliedDatetemp.AddDays(Convert.ToDouble(result[i].pta_phi_value));
                                    }
                                    else
                                    {
                                        DateTime appliedDatetemp = (DateTime)appliedDate;
                                        entryDate = appliedDatetemp.AddHours(Convert.ToDouble(result[i].pta_phi_value));
                                    }

                                    if (tempPhiEntryDate == null)
                                    {
                                        tempPhiEntryDate = entryDate;

                                        PhiProduct = PesticideViewModel.GetById((Int32)result[i].pta_pst_id).Name;
                                        PhiAppliedDate = appliedDate;
                                        PhiEntryDate = entryDate;
                                    }
                                    else if (tempPhiEntryDate != null)
                                    {
                                        if (entryDate > tempPhiEntryDate)
                                        {
                                            tempPhiEntryDate = entryDate;

                                            PhiProduct = PesticideViewModel.GetById((Int32)result[i].pta_pst_id).Name;
                                            PhiAppliedDate = appliedDate;
                                            PhiEntryDate = entryDate;
                                        }
                                    }
                                }
                                else
                                {
                                    entryDate = null;
                                }
                            }
                        }
                    }
                    if (PhiEntryDate != null && PhiEntryDate < DateTime.Now)
                    {
                        PhiProduct = string.Empty;
                        PhiAppliedDate = null;
                        PhiEntryDate = null;
                    }
                }
            }
            else
            {
                PhiProduct = string.Empty;
                PhiAppliedDate = null;
                PhiEntryDate = null;
            }
        }

        public void GetBenchmarks()
        {
			this.FieldBenchmarks = FieldBenchmarkLocationViewModel.GetByFieldId(this.Id, this.CropYear);
        }

        /// <summary>
        /// Gives the field the next negative id from the local database and assigns the current
        /// farm, setting both before FromViewModel so they are copied into the model that is
        /// inserted.
        /// </summary>
        public void Insert()
        {
            this.Id = Database.Instance.GetNextNegativeId("FieldDetail", "fld_id");
            this.FrmId = ViewModelBag.FarmMasterId;
			if (model == null) model = new FieldDetail();
			this.FromViewModel(model);
			model.Insert();
        }
		
		/// <summary>
		/// Reuses the model this view model was built from; when there is none (light or default
		/// construction), a new FieldDetail is created and filled before updating.
		/// </summary>
		public void Update()
		{
			if (model == null)
            {
				model = new FieldDetail();
				this.FromViewModel(model);
			}

			this.FromViewModel(model);
			model.Update();
		}

		/// <summary>
		/// Needs a held model: one set by the IDataModel constructor, Get, Insert or Update.
		/// </summary>
		public void Delete()
		{
            model.Delete();
		}

        /// <summary>
        /// Unlike Get(int), this overload does not load locations, so Latitude, Longitude and
        /// Locations keep their previous values.
        /// </summary>
        public void Get(int Id, int year)
        {
            model = new FieldDetail().Get(Id, year);
            this.ToViewModel(model);
        }

		/// <summary>
		/// Uses the full mapping constructor, so the result holds the model for later Update or
		/// Delete and has already run the crop, unit, image and area lookups.
		/// </summary>
		public static FieldDetailViewModel GetByIdAndYear(int Id, int year)
        {
            var model = new FieldDetail().Get(Id, year);
            if (model != null)
            {
                return new FieldDetailViewModel(model);
            }
            return null;
        }
		/// <summary>
		/// Returns null rather than an empty list when no rows are found, so callers must check for
		/// null.
		/// </summary>
		public static List<FieldDetailViewModel> GetByIdLight(int Id)
        {
            var model = FieldDetail.GetById(Id);
            if (model.Count > 0)
            {
                return model.Select(x => new FieldDetailViewModel(x)).ToList();
            }
            return null;
        }

        public static FieldDetailViewModel GetByIdAndYearLight(int Id, int year)
        {
            var model = FieldDetail.GetByIdAndYear(Id, year);
            if (model != null)
            {
                return new FieldDetailViewModel(model);
            }
            return null;
        }

		/// <summary>
		/// Always returns a list, which is empty when the farm has no fields for that year.
		/// </summary>
		public static List<FieldDetailViewModel> GetAllByFarmIdAndYear(int id, int year)
		{
			List<FieldDetailViewModel> retVal = new List<FieldDetailViewModel>();
			var temp = FieldDetail.GetAllByFarmIdAndYear(id, year);
			foreach (var item in temp)
			{
				var model = new FieldDetailViewModel(item);
				retVal.Add(model);
			}

			return retVal;
		}

        public static Int32[] GetFieldDetailsYears(int fieldId)
        {
            Int32[] years = FieldDetail.GetFieldDetailsYears(fieldId);
            return (years);
        }

        /// <summary>
        /// Looks up abbreviations in ViewModelBag.YieldUnitsOfMeasures; an id with no match leaves
        /// the previous string in place instead of clearing it.
        /// </summary>
        public void GetExtras()
        {
			if (this.TargetYieldUnitOfMeasure.HasValue)
			{
				var uom = ViewModelBag.YieldUnitsOfMeasures.FirstOrDefault(x => x.Id == this.TargetYieldUnitOfMeasure.Value);
				if (uom != null)
				{
					this.TargetYieldUnitOfMeasureString = uom.yum_abbreviation;
				}
			}

			if (this.ActualYieldUOfM.HasValue)
			{
				var uom = ViewModelBag.YieldUnitsOfMeasures.FirstOrDefault(x => x.Id == this.ActualYieldUOfM.Value);
				if (uom != null)
				{
					this.ActualYieldUOfMString = uom.yum_abbreviation;
				}
			}
        }

        /// <summary>
        /// Uses the first layer whose type is exactly "Boundary" or "boundary"; other spellings
        /// such as "BOUNDARY" do not match, and when nothing matches ImageSourcePath keeps its
        /// current value.
        /// </summary>
        public void GetImageFileName()
        {
            var kmlLayers = GeoFileLayer.GetLayersKmlLayers(Id, CropYear);
            foreach(var kml in kmlLayers)
            {
                if(!String.IsNullOrEmpty(kml.gly_type))
                {
                    if(kml.gly_type == "Boundary" || kml.gly_type == "boundary")
                    {
                        this.ImageSourcePath = ViewModelBag.PhoneDataDir + this.FrmId.GetValueOrDefault(ViewModelBag.FarmMasterId) + "/geo_cache/" + kml.gly_filename.Replace(".shp", ".png");
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Fills the dashboard summary for this field and crop year. Soil totals, seed plans and
        /// harvests are loaded first, then report counts, precipitation, product pass counts and
        /// the REI window. Most of these loaders overwrite shared fields such as SeededDate,
        /// ActualCropId, HarvestDate and ActualYield.
        /// </summary>
        public void GetExtrasForDashBoard()
        {
            SeededDate = SeedDetail.GetLatestSeedApplicationDate(Id, CropYear);
            this.GetSoilActuals();
            this.GetSeedApplications();
            this.GetHarvests();


           int total = FieldDetail.GetReportCountByIdAndYear(this.Id, CropYear);

            // The translated "report" word replaces "farmReport" only when the count is exactly 1;
            // 0 and counts above 1 both use "farmReport".
            this.TotalReportString = total + " " + CommonExtensionMethods.CoreTranslate("farmReport");
            if (total == 1)
            {
                this.TotalReportString = total + " " + CommonExtensionMethods.CoreTranslate("report");
            }

            this.GetFarmEventsForIrrigation();

            // Rainfall and irrigation are added together after both have been converted to the
            // account's unit by GetFarmEventsForIrrigation. The decimal is concatenated in its
            // default text form, so for example 2.50 shows as "2.50 inches".
            decimal totalIr = this.TotalRainFall + this.TotalIrrigation;

            if (!accountSettings.VolumeMetric.GetValueOrDefault(false))
            {
                this.TotalPrecipitation = totalIr + " " + CommonExtensionMethods.CoreTranslate("inches");
                if (totalIr == 1)
                {
                    this.TotalPrecipitation = totalIr + " " + CommonExtensionMethods.CoreTranslate("inch");
                }
            }
            else
            {
                this.TotalPrecipitation = totalIr + " " + CommonExtensionMethods.CoreTranslate("millimetersAbbr");
            }

            // The recommendation count is stored as a bare number, while applied passes get a
            // translated "pass" or "passes" suffix chosen in the same singular-only-for-1 way as
            // reports.
            int totalRecs = FieldDetail.GetNumProductRecs(this.Id, CropYear);
            this.ProductRecPassesString = totalRecs.ToString();

            int totalPass = FieldDetail.GetNumProductApps(this.Id, CropYear);
            this.ProductPassesString = totalPass + " " + CommonExtensionMethods.CoreTranslate("passes");
            if (totalPass == 1)
            {
                this.ProductPassesString = totalPass + " " + CommonExtensionMethods.CoreTranslate("pass");
            }

            this.GetReiProduct();
        }

        /// <summary>
        /// Builds the legal description from the first location only, as quarter, space, then
        /// section, township, range and meridian joined by hyphens. An empty Locations list leaves
        /// Legal unchanged.
        /// </summary>
        public void DetermineLegalLandDescription()
        {
            if (this.Locations.Count > 0)
            {
               this.Legal = Locations[0].Quarter + " " + Locations[0].Section + "-" + Locations[0].Township + "-" + Locations[0].Range + "-" + Locations[0].Meridian;
            }
        }

        /// <summary>
        /// Returns true as soon as any compared value differs (name, crop fields, target yield,
        /// display area, crop year, farm name, location count or any location pair), and false only
        /// when all match. Locations are compared by position, so the same locations in another
        /// order count as changed.
        /// </summary>
        public Boolean Compare(FieldDetailViewModel target)
        {
            Boolean result = false;

            if (this.Name != target.Name)
            {
                return true;
            }

            if (this.IntendedCropId != target.IntendedCropId)
            {
                return true;
            }

            if (this.IntendedCrop != target.IntendedCrop)
            {
                return true;
            }

            if (this.CropDesc != target.CropDesc)
            {
                return true;
            }

            if (this.Variety != target.Variety)
            {
                return true;
            }

            if (this.TargetYield != target.TargetYield)
            {
                return true;
            }

            if (this.DisplayArea != target.DisplayArea)
            {
                return true;
            }

            if (this.CropYear != target.CropYear)
            {
                return true;
            }

            if (this.FarmName != target.FarmName)
            {
                return true;
            }

            if (target.Locations.Count != this.Locations.Count)
            {
                return true;
            }

            for (var i = 0; i < this.Locations.Count; i++)
            {
                result = this.Locations[i].Compare(target.Locations[i]);
                if (result == true)
                {
                    return true;
                }
            }

            return result;
        }

        /// <summary>
        /// Copies only the editable values that Compare checks, plus deep copies of the locations,
        /// into a new instance. The copy runs the default constructor, so it loads account settings
        /// again and holds no data model.
        /// </summary>
        public FieldDetailViewModel Clone()
        {
            FieldDetailViewModel newValues = new FieldDetailViewModel();

            newValues.Name = this.Name;
            newValues.IntendedCropId = this.IntendedCropId;
            newValues.IntendedCrop = this.IntendedCrop;
            newValues.CropDesc = this.CropDesc;
            newValues.Variety = this.Variety;
            newValues.TargetYield = this.TargetYield;
            newValues.DisplayArea = this.DisplayArea;
            newValues.CropYear = this.CropYear;

            newValues.Locations = new List<FieldLocationViewModel>();

            foreach (FieldLocationViewModel location in this.Locations)
            {
                FieldLocationViewModel newLocation = location.Clone();
                newValues.Locations.Add(newLocation);
            }

            return newValues;
        }

		/// <summary>
		/// Produces "yyyy-MM-dd [yield unit]", with the yield in "N" format; a missing ActualYield
		/// shows as 0, and a missing unit leaves a trailing space inside the brackets. Dates in the
		/// year 1500 or earlier give an empty string.
		/// </summary>
		public string GetHarvestDateString()
        {
			var retVal = "";
			if (this.HarvestDate.HasValue)
			{
				if (this.HarvestDate.Value.Year > 1500)
				{
					retVal = this.HarvestDate.Value.ToString("yyyy-MM-dd") + " [" + this.ActualYield.GetValueOrDefault().ToString("N") + " " + this.HarvestYieldActualUnit() + "]";
				}
			}

			return retVal;
        }

		/// <summary>
		/// Returns the abbreviation for ActualYieldUOfM, or an empty string when the id is unset or
		/// has no match in the lookup list.
		/// </summary>
		public string HarvestYieldActualUnit()
		{
			if (this.ActualYieldUOfM.HasValue)
			{
				var abr = ViewModelBag.YieldUnitsOfMeasures.FirstOrDefault(x => x.Id == this.ActualYieldUOfM);
				if (abr != null)
				{
					return abr.yum_abbreviation;
				}

				return string.Empty;
			}

			return string.Empty;
		}

		/// <summary>
		/// Inverse pair with ConvertDbArea below, both using the unit from
		/// ViewModelBag.GetAreaUnit(); a value must pass through the matching method whenever Area
		/// or DisplayArea is changed on its own.
		/// </summary>
		public void ConvertDisplayArea()
		{
			this.DisplayArea = Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), this.Area);
		}

		public void ConvertDbArea()
		{
			this.Area = Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), this.DisplayArea); 
		}

        /// <summary>
        /// Queries field boundaries for this Id and CropYear on every read and is true whenever at
        /// least one boundary row exists, so reading it repeatedly repeats the query.
        /// </summary>
        public Boolean HasUnsyncedBoundaries
        {
            get
            {
                var boundaries = FieldBoundaryViewModel.GetAllByFieldId(this.Id, this.CropYear);
                return (boundaries != null && boundaries.Count != 0);
            }
        }
    }
}
