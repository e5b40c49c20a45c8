/*
 * Flattens a soil test record, together with the zone it belongs to, into one object with plain
 * property names and a selection flag. ToViewModel copies the values once, either from the model
 * constructor or from a later call, so changes made to the source record afterwards are not
 * reflected here. GetByFieldAndCropYear loads the records for one field and crop year and wraps
 * each one in its own instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Mitevex.Core.ViewModel
{
	public class SoilTestLightViewModel
	{
		/// <summary>
		/// This field is static, so every instance shares one list. It stays null until something
		/// assigns it, and no code in this class does.
		/// </summary>
		public static List<int> selectedSoilIds;

		/// <summary>
		/// Holds the record passed to the model constructor. ToViewModel reads its argument rather
		/// than this property, so the two can differ if ToViewModel is later called with another
		/// record.
		/// </summary>
		private SoilTestLight model { get; set; }

		/// <summary>
		/// Copied from sol_id. With the parameterless or date constructors it stays 0, which is not
		/// a loaded record.
		/// </summary>
		public int Id { get; set; }
		public int? FarmId { get; set; }
		public int? CropYear { get; set; }
		public int? FieldId { get; set; }
		public string TestDesc { get; set; }
		public string TestNumber { get; set; }
		public string SampleNumber { get; set; }
		public string LabNumber { get; set; }
        public string Depth { get; set; }
		public DateTime? TestDate { get; set; }
		public string TakenBy { get; set; }
		public string LabUsed { get; set; }
		public string TestUsed { get; set; }
		public string AccountNumber { get; set; }
		public string ReportNumber { get; set; }
		public DateTime? DateReported { get; set; }
		public string GrowerName { get; set; }
		public double? OrganicMatter { get; set; }
		public double? PhosphorusP1 { get; set; }
		public double? PhosphorusP2 { get; set; }
		public double? PhosphorusP { get; set; }
		public double? SaturationP { get; set; }
		public double? BiCarb { get; set; }
		public double? P1P2Ratio { get; set; }
		public double? Potassium { get; set; }
		public double? Magnesium { get; set; }
		public double? KMgRatio { get; set; }
		public double? Calcium { get; set; }
		public double? PhSoil { get; set; }
		public double? PhBuffer { get; set; }
		public string PhNotes { get; set; }
		public double? Salinty { get; set; }
		public double? Sodium { get; set; }
		public double? Cec { get; set; }
		public double? PercentK { get; set; }
		public double? PercentMg { get; set; }
		public double? PercentCa { get; set; }
		public double? PercentH { get; set; }
		public double? PercentNa { get; set; }
		public double? Sulphur { get; set; }
		public double? Zinc { get; set; }
		public double? Manganese { get; set; }
		public double? Iron { get; set; }
		public double? Copper { get; set; }
		public double? Boron { get; set; }
		public double? Nitrates { get; set; }
		public double? SoluableSalts { get; set; }
		public double? Chloride { get; set; }
		public double? Aluminum { get; set; }
        public double? NSRatio { get; set; }
		public double? Mo { get; set; }
		/// <summary>
		/// This is a separate text column, not a formatted copy of TestDate; ToViewModel copies
		/// both independently.
		/// </summary>
		public string TestDateText { get; set; }
		public DateTime? TestDateTmp { get; set; }
        public double? Nh4 { get; set; }
		public int? DepthStart { get; set; }
		public int? DepthEnd { get; set; }
		public string OldDepth { get; set; }
		public int? SoilZonId { get; set; }
		public double? BulkDensity { get; set; }
		public double? BaseSaturation { get; set; }
		public double? FreeLime { get; set; }
		public decimal? PhosphorusMehlichp { get; set; }
		public string QualLime { get; set; }
		public int? SldId { get; set; }
		public int? LabId { get; set; }
		public int? StpId { get; set; }
		public int? CmpId { get; set; }
		public decimal? PercentSand { get; set; }
		public decimal? PercentSilt { get; set; }
		public decimal? PercentClay { get; set; }
		public decimal? WetWeight { get; set; }
		public decimal? DryWeight { get; set; }
		public string LabComments { get; set; }
		public decimal? PercentMoisture { get; set; }
		/// <summary>
		/// The Zon* members are copied from the zone columns of the same record (zon_id, zon_code
		/// and so on). SoilZonId is copied separately from sol_zon_id, and nothing in this class
		/// checks that the two ids agree.
		/// </summary>
		public int ZonId { get; set; }
		public int ZonFznId { get; set; }
		public int ZonCropYear { get; set; }
		public string ZonCode { get; set; }
		public string ZonName { get; set; }
		public decimal? ZonAcres { get; set; }
		public string ZonColor { get; set; }
		public decimal? ZonTargetYield { get; set; }
		public string ZonDescription { get; set; }
		/// <summary>
		/// ToViewModel does not fill sys_row_id or sys_row_version, so they keep their defaults (an
		/// empty Guid and null) unless they are set directly.
		/// </summary>
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }
		public decimal? ZonLow { get; set; }
		public decimal? ZonHigh { get; set; }

		/// <summary>
		/// This is a UI selection flag with no counterpart in the record; every constructor starts
		/// it as false.
		/// </summary>
		public bool IsSelected { get; set; }
		/// <summary>
		/// Child instances are only ever created, never filled, here. Each constructor sets this to
		/// an empty list, so it is not null after construction.
		/// </summary>
		public List<SoilTestLightViewModel> items { get; set; }

		public SoilTestLightViewModel()
		{
			IsSelected = false;
            items = new List<SoilTestLightViewModel>();
		}

		/// <summary>
		/// Chaining to this() creates the items list before the copy. If model is null, ToViewModel
		/// copies nothing and every value keeps its default.
		/// </summary>
		public SoilTestLightViewModel(SoilTestLight model)
			: this()
		{
			IsSelected = false;
			this.model = model;
			ToViewModel(model);
		}

		/// <summary>
		/// This constructor does not chain to this(), so it creates items itself. It leaves Id at 0
		/// and sets only TestDate.
		/// </summary>
		public SoilTestLightViewModel(DateTime? date)
		{
			IsSelected = false;
			TestDate = date;
			items = new List<SoilTestLightViewModel>();
		}

		/// <summary>
		/// Assigns every mapped column to its property, one to one. A null argument leaves the
		/// instance untouched rather than clearing it. Calling it again overwrites all mapped
		/// values with the new record's.
		/// </summary>
		public void ToViewModel(SoilTestLight model)
		{
			var item = model;
			if (item != null)
			{
                Id = item.sol_id;
                FarmId = item.sol_frm_id;
                CropYear = item.sol_crop_year;
                FieldId = item.sol_fld_id;
                TestDesc = item.sol_test_desc;
                TestNumber = item.sol_test_number;
                SampleNumber = item.sol_sample_number;
                LabNumber = item.sol_lab_number;
                Depth = item.sol_depth;
                TestDate = item.sol_test_date;
                TakenBy = item.sol_taken_by;
                LabUsed = item.sol_lab_used;
                TestUsed = item.sol_test_used;
                AccountNumber = item.sol_account_number;
                ReportNumber = item.sol_report_number;
                DateReported = item.sol_date_reported;
                GrowerName = item.sol_grower_name;
                OrganicMatter = item.sol_organic_matter;
                PhosphorusP1 = item.sol_phosphorus_p1;
                PhosphorusP2 = item.sol_phosphorus_p2;
                PhosphorusP = item.sol_phosphorus_p;
                SaturationP = item.sol_saturation_p;
                BiCarb = item.sol_bi_carb;
                P1P2Ratio = item.sol_p1_p2_ratio;
                Potassium = item.sol_potassium;
                Magnesium = item.sol_magnesium;
                KMgRatio = item.sol_k_mg_ratio;
                Calcium = item.sol_calcium;
                PhSoil = item.sol_ph_soil;
                PhBuffer = item.sol_ph_buffer;
                PhNotes = item.sol_ph_notes;
                Salinty = item.sol_salinty;
                Sodium = item.sol_sodium;
                Cec = item.sol_cec;
                PercentK = item.sol_percent_k;
                PercentMg = item.sol_percent_mg;
                PercentCa = item.sol_percent_ca;
                PercentH = item.sol_percent_h;
                PercentNa = item.sol_percent_na;
                Sulphur = item.sol_sulphur;
                Zinc = item.sol_zinc;
                Manganese = item.sol_manganese;
                Iron = item.sol_iron;
                Copper = item.sol_copper;
                Boron = item.sol_boron;
                Nitrates = item.sol_nitrates;
                SoluableSalts = item.sol_soluable_salts;
                Chloride = item.sol_chloride;
                Aluminum = item.sol_aluminum;
                NSRatio = item.sol_n_s_ratio;
                Mo = item.sol_mo;
                TestDateText = item.sol_test_date_text;
				TestDateTmp = item.sol_test_date_tmp;				
				Nh4 = item.sol_nh4;
				DepthStart = item.sol_depth_start;
				DepthEnd = item.sol_depth_end;
				OldDepth = item.sol_old_depth;
				SoilZonId = item.sol_zon_id;
				BulkDensity = item.sol_bulk_density;
				BaseSaturation = item.sol_base_saturation;
				FreeLime = item.sol_free_lime;
				PhosphorusMehlichp = item.sol_phosphorus_mehlichp;
				QualLime = item.sol_qual_lime;
				SldId = item.sol_sld_id;
				LabId = item.sol_lab_id;
				StpId = item.sol_stp_id;
				CmpId = item.sol_cmp_id;
				PercentSand = item.sol_percent_sand;
				PercentSilt = item.sol_percent_silt;
				PercentClay = item.sol_percent_clay;
				WetWeight = item.sol_wet_weight;
				DryWeight = item.sol_dry_weight;
				LabComments = item.sol_lab_comments;
				PercentMoisture = item.sol_percent_moisture;
				ZonId = item.zon_id;
				ZonFznId = item.zon_fzn_id;
				ZonCropYear = item.zon_crop_year;
				ZonCode = item.zon_code;
				ZonName = item.zon_name;
				ZonAcres = item.zon_acres;
				ZonColor = item.zon_color;
				ZonTargetYield = item.zon_target_yield;
				ZonDescription = item.zon_description;
				ZonLow = item.zon_low;
				ZonHigh = item.zon_high;
			}
		}

        /// <summary>
        /// Never returns null. A null or empty query result gives an empty list. For example, three
        /// records for field 12 in 2021 give three instances, each filled through the model
        /// constructor in the order the query returned them.
        /// </summary>
        public static List<SoilTestLightViewModel> GetByFieldAndCropYear(int fieldId, int cropYear)
        {
            var soils = SoilTestLight.GetByFieldIdAndCropYear(fieldId, cropYear);

            if (soils != null && soils.Count > 0)
                return soils.Select(x => new SoilTestLightViewModel(x)).ToList();

            return new List<SoilTestLightViewModel>();
        }
	}
}
