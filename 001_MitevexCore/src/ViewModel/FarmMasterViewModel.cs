/*
 * Wraps one farm master record for display and editing, and loads the farm's dashboard data.
 * ToViewModel and FromViewModel copy each column between a FarmMaster data model and the
 * properties here. Insert, Update and Delete push those values through the held model. The loader
 * methods key off Id and fill the public lists and totals: growers and their fields for a year,
 * contract summaries by product, commodities, and the total permitted area. Several of them also
 * read or write shared values in ViewModelBag, so Id should be loaded through the constructor or
 * Get before any loader runs.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;
using Xamarin.Forms.Maps;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for Farm_Master table. Derived from IViewModel and uses FarmMaster Model
    /// </summary>
    public class FarmMasterViewModel : IViewModel, ISearchable
	{

		#region Public Variables
		/// <summary>
		/// Growers of this farm, each with its associated fields. GetGrowers, FilterGrowersOnCropId
		/// and GetTotalArea replace or trim this list, so the last of them to run decides its
		/// contents.
		/// </summary>
		public List<GrowerFarmViewModel> growers;

		/// <summary>
		/// Light field rows for the year passed to GetGrowers. They are handed to each grower in
		/// growers to be matched up.
		/// </summary>
		public List<FieldDetailLightViewModel> fields;

		/// <summary>
		/// Contracts loaded by GetContracts, either for one status and year or for the whole farm.
		/// The same list feeds contractSummaries.
		/// </summary>
		public List<FarmContractViewModel> farmContracts;

		/// <summary>
		/// Per-product totals built from farmContracts by GetContracts, sorted by CropString.
		/// </summary>
		public List<ContractProductDashboardViewModel> contractSummaries;

		/// <summary>
		/// Filled by GetCommodities for one year.
		/// </summary>
		public List<FarmCommodityViewModel> commodities;

		/// <summary>
		/// Filled by GetCommoditiesForList for every year in Years.
		/// </summary>
		public List<FarmCommodityYearSummaryViewModel> commodityYearSummaries;

		/// <summary>
		/// Years taken from the farm's strategic crop plans by PopulateYears. The list is left as
		/// it was when no plans are returned.
		/// </summary>
		public List<int> Years;

		/// <summary>
		/// Contract years from GetContractYears. It is replaced by an empty list when the lookup
		/// returns null.
		/// </summary>
		public List<int> ContractYears;

		/// <summary>
		/// The Total fields below are all set together by PopulateDashData for one year.
		/// </summary>
		public decimal TotalArea;

		public int TotalBins;

		public int TotalContracts;

		public int TotalCommodities;

		/// <summary>
		/// Sum of the fertilizer, seed and pesticide expense values for the year.
		/// </summary>
		public decimal TotalInputs;

		public int TotalContacts;
		#endregion


		#region Model Variable
		/// <summary>
		/// Backing data model. Insert creates it if needed. Update and Delete use it as it is, so
		/// it must already come from the parameterized constructor, Get or an earlier Insert.
		/// </summary>
		IDataModel model { get; set; }
		#endregion

		#region Table Public Variables
		public int Id { get; set; }

        public int? CmpId { get; set; }

        public int? AgcId { get; set; }

        public bool ActiveStatus { get; set; }

        public int Type { get; set; }

        public string TroniaId { get; set; }

        public string FarmName { get; set; }

        public string Lname { get; set; }

        public string Fname { get; set; }

        public string Contact { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public string Province { get; set; }

        public string Country { get; set; }

        public string PostalCode { get; set; }

        public string HomePhone { get; set; }

        public string WorkPhone { get; set; }

        public string CellPhone { get; set; }

        public string Fax { get; set; }

        public string Email { get; set; }

        public string YearFarmEstablished { get; set; }

        public string YearsFarming { get; set; }

        public string CroppedAcres { get; set; }

        public int? CroppedAcresIrrigated { get; set; }

        public int? CroppedDrylandAcres { get; set; }

        public string PastureAcres { get; set; }

        public int? PastureAcresIrrigated { get; set; }

        public string PerennialForageAcres { get; set; }

        public int? PerennialForageAcresIrrigated { get; set; }

        public string Livestock { get; set; }

        public string TypeOfFarm { get; set; }

        public string AnnualRainfall { get; set; }

        public string Irrigation { get; set; }

        public int? SoilGroupId { get; set; }

        public string SoilNotes { get; set; }

        public int? SoilTypeId { get; set; }

        public double? EstNitrogenRelease { get; set; }

        public string Directions { get; set; }

        public string Password { get; set; }

        public int? PaymentPlan { get; set; }

        public DateTime? AnniversaryDate { get; set; }

        public int? BillingMonth { get; set; }

        public int? BillingPlan { get; set; }

        public double? ContractAmount { get; set; }

        public string InformaAccess { get; set; }

        public string BillingMethod { get; set; }

        public string GpsLong { get; set; }

        public string GpsLat { get; set; }

        public string PpcExport { get; set; }

        public DateTime? PasswordResetDate { get; set; }

        public string Aggregation { get; set; }

        public DateTime? LastUpdated { get; set; }

        public string LastUpdatedBy { get; set; }

        public string Title { get; set; }

        public string Address2 { get; set; }

        public int? LoginStatus { get; set; }

        public DateTime? LoginExpiry { get; set; }

        public string ViewInvoices { get; set; }

        public string CreateFieldPermission { get; set; }

        public decimal? AnnualAccessFee { get; set; }

        public decimal? TotalFarmAccessFee { get; set; }

        public string HomeQtr { get; set; }

        public string RmNum { get; set; }

        public string ScicNum { get; set; }

        public string InterfaceDefault { get; set; }

        public string EditAccess { get; set; }

        public int? WesId { get; set; }

        public string EmailInvoice { get; set; }

        public int? PrcPin { get; set; }

        public DateTime? OnboardDate { get; set; }

        public DateTime? OffboardDate { get; set; }

        public int? RegistrationComplete { get; set; }

        public decimal? NitrogenEfficiencyPercent { get; set; }

        public bool HideHistoricals { get; set; }

        public string RuralAddress { get; set; }

        public int? CagId { get; set; }

        public string PreferredCommunication { get; set; }

		public string SourcesOfInfluence { get; set; }


        public string AreaUnit { get; set; }

        public string TimeZone { get; set; }

        public long? CfOrgId { get; set; }

		/// <summary>
		/// Neither mapping method reads or writes this property.
		/// </summary>
		public byte[] RowVersionSource { get; set; }
		#endregion

		#region IViewModel Implementation
		/// <summary>
		/// Search and list heading. It shows the farm name, or the person's name when the farm name
		/// is empty.
		/// </summary>
		public string DisplayValue1
		{
			get
			{
				return getFarmOrGrowerName();
			}
		} 

		/// <summary>
		/// Returned exactly as stored, because CroppedAcres is a string and not a number.
		/// </summary>
		public string DisplayValue2
		{
			get
			{
				return CroppedAcres;
			}
		}

		public string DisplayValue3
		{
			get
			{
				return "";
			}
		}

		public DateTime? SearchDate
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// Falls back to first and last name only when FarmName is null or empty. Example: FarmName
		/// "", Fname "A", Lname "B" gives "A B". With all three null the result is a single space.
		/// </summary>
		public string getFarmOrGrowerName()
		{
			if (!string.IsNullOrEmpty(FarmName)) {
				return FarmName;
			}
			return  Fname + " " + Lname;
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Default Constructor
		/// </summary>
		public FarmMasterViewModel ()
		{
			// Only this constructor creates empty lists. The parameterized constructor leaves
			// these fields null until a loader method assigns them.
			growers = new List<GrowerFarmViewModel>();
			fields = new List<FieldDetailLightViewModel>();
			contractSummaries = new List<ContractProductDashboardViewModel>();
            commodities = new List<FarmCommodityViewModel>();
            commodityYearSummaries = new List<FarmCommodityYearSummaryViewModel>();
            Years = new List<int>();
            ContractYears = new List<int>();
		}

		/// <summary>
		/// Parametrized Constructor
		/// </summary>
		/// <param name="model">FarmMaster Model</param>
		public FarmMasterViewModel (IDataModel model)
		{
			// The model is kept so that a later Update or Delete acts on this same instance.
			this.model = model;
			ToViewModel(model);
		}
		#endregion

		#region Public Methods
		/// <summary>
		/// Transform from Model To ViewModel. Derived from IViewModel.ToViewModel
		/// </summary>
		/// <param name="_model">Instance of FarmMaster Model</param>
		public void ToViewModel(IDataModel _model)
		{
			// Any input that is not a FarmMaster is ignored without error, and every property
			// keeps its current value. The list and total fields are never set here.
			if (_model is FarmMaster)
			{

				this.Id = ((FarmMaster)_model).frm_id ;

				this.CmpId = ((FarmMaster)_model).frm_cmp_id ;

				this.AgcId = ((FarmMaster)_model).frm_agc_id ;

				this.ActiveStatus = ((FarmMaster)_model).frm_active_status ;

				this.Type = ((FarmMaster)_model).frm_type ;

				this.TroniaId = ((FarmMaster)_model).frm_tronia_id ;

				this.FarmName = ((FarmMaster)_model).frm_farm_name ;

				this.Lname = ((FarmMaster)_model).frm_lname ;

				this.Fname = ((FarmMaster)_model).frm_fname ;

				this.Contact = ((FarmMaster)_model).Contact ;

				this.Address = ((FarmMaster)_model).frm_address ;

				this.City = ((FarmMaster)_model).frm_city ;

				this.Province = ((FarmMaster)_model).frm_province ;

				this.Country = ((FarmMaster)_model).frm_country ;

				this.PostalCode = ((FarmMaster)_model).frm_postal_code ;

				this.HomePhone = ((FarmMaster)_model).frm_home_phone ;

				this.WorkPhone = ((FarmMaster)_model).frm_work_phone ;

				this.CellPhone = ((FarmMaster)_model).frm_cell_phone ;

				this.Fax = ((FarmMaster)_model).frm_fax ;

				this.Email = ((FarmMaster)_model).frm_email ;

				this.YearFarmEstablished = ((FarmMaster)_model).frm_year_farm_established ;

				this.YearsFarming = ((FarmMaster)_model).frm_years_farming ;

				this.CroppedAcres = ((FarmMaster)_model).frm_cropped_acres ;

				this.CroppedAcresIrrigated = ((FarmMaster)_model).frm_cropped_acres_irrigated ;

				this.CroppedDrylandAcres = ((FarmMaster)_model).frm_cropped_dryland_acres ;

				this.PastureAcres = ((FarmMaster)_model).frm_pasture_acres ;

				this.PastureAcresIrrigated = ((FarmMaster)_model).frm_pasture_acres_irrigated ;

				this.PerennialForageAcres = ((FarmMaster)_model).frm_perennial_forage_acres ;

				this.PerennialForageAcresIrrigated = ((FarmMaster)_model).frm_perennial_forage_acres_irrigated ;

				this.Livestock = ((FarmMaster)_model).frm_livestock ;

				this.TypeOfFarm = ((FarmMaster)_model).frm_type_of_farm ;

				this.AnnualRainfall = ((FarmMaster)_model).frm_annual_rainfall ;

				this.Irrigation = ((FarmMaster)_model).frm_irrigation ;

				this.SoilGroupId = ((FarmMaster)_model).frm_soil_group_id ;

				this.SoilNotes = ((FarmMaster)_model).frm_soil_notes ;

				this.SoilTypeId = ((FarmMaster)_model).frm_soil_type_id ;

				this.EstNitrogenRelease = ((FarmMaster)_model).frm_est_nitrogen_release ;

				this.Directions = ((FarmMaster)_model).frm_directions ;

				this.Password = ((FarmMaster)_model).frm_password ;

				this.PaymentPlan = ((FarmMaster)_model).frm_payment_plan ;

				this.AnniversaryDate = ((FarmMaster)_model).frm_anniversary_date ;

				this.BillingMonth = ((FarmMaster)_model).frm_billing_month ;

				this.BillingPlan = ((FarmMaster)_model).frm_billing_plan ;

				this.ContractAmount = ((FarmMaster)_model).frm_contract_amount ;

				this.InformaAccess = ((FarmMaster)_model).frm_informa_access ;

				this.BillingMethod = ((FarmMaster)_model).frm_billing_method ;

				this.GpsLong = ((FarmMaster)_model).frm_gps_long ;

				this.GpsLat = ((FarmMaster)_model).frm_gps_lat ;

				this.PpcExport = ((FarmMaster)_model).frm_ppc_export ;

				this.PasswordResetDate = ((FarmMaster)_model).frm_password_reset_date ;

				this.Aggregation = ((FarmMaster)_model).frm_aggregation ;

				this.LastUpdated = ((FarmMaster)_model).frm_last_updated ;

				this.LastUpdatedBy = ((FarmMaster)_model).frm_last_updated_by ;

				this.Title = ((FarmMaster)_model).frm_title ;

				this.Address2 = ((FarmMaster)_model).frm_address2 ;

				this.LoginStatus = ((FarmMaster)_model).frm_login_status ;

				this.LoginExpiry = ((FarmMaster)_model).frm_login_expiry ;

				this.ViewInvoices = ((FarmMaster)_model).frm_view_invoices ;

				this.CreateFieldPermission = ((FarmMaster)_model).frm_create_field_permission ;

				this.AnnualAccessFee = ((FarmMaster)_model).frm_annual_access_fee ;

				this.TotalFarmAccessFee = ((FarmMaster)_model).frm_total_farm_access_fee ;

				this.HomeQtr = ((FarmMaster)_model).frm_home_qtr ;

				this.RmNum = ((FarmMaster)_model).frm_rm_num ;

				this.ScicNum = ((FarmMaster)_model).frm_scic_num ;

				this.InterfaceDefault = ((FarmMaster)_model).frm_interface_default ;

				this.EditAccess = ((FarmMaster)_model).frm_edit_access ;

				this.WesId = ((FarmMaster)_model).frm_wes_id ;

				this.EmailInvoice = ((FarmMaster)_model).frm_email_invoice ;

				this.PrcPin = ((FarmMaster)_model).frm_prc_pin ;

				this.OnboardDate = ((FarmMaster)_model).frm_onboard_date ;

				this.OffboardDate = ((FarmMaster)_model).frm_offboard_date ;

				this.RegistrationComplete = ((FarmMaster)_model).frm_registration_complete ;

				this.NitrogenEfficiencyPercent = ((FarmMaster)_model).frm_nitrogen_efficiency_percent ;

				this.HideHistoricals = ((FarmMaster)_model).frm_hide_historicals ;
						
				this.RuralAddress = ((FarmMaster)_model).frm_rural_address ;

				this.CagId = ((FarmMaster)_model).frm_cag_id ;

				this.PreferredCommunication = ((FarmMaster)_model).frm_preferred_communication ;
						
				this.SourcesOfInfluence = ((FarmMaster)_model).frm_sources_of_influence;

				this.AreaUnit = ((FarmMaster)_model).frm_area_unit ;

				this.TimeZone = ((FarmMaster)_model).frm_timezone ;

				this.CfOrgId = ((FarmMaster)_model).frm_cf_org_id;             
			}
		}
		/// <summary>
		/// Transform from ViewModel To Model. Derived from IViewModel.FromViewModel
		/// </summary>
		/// <param name="_model">Instance of FarmMaster Model</param>
		public void FromViewModel(IDataModel _model)
		{
			// This is the reverse of ToViewModel. frm_id is overwritten with Id as well, so Id
			// must match the target row before an Update.
			if (_model is FarmMaster)
			{
				((FarmMaster)_model).frm_id = this.Id;

				((FarmMaster)_model).frm_cmp_id = this.CmpId;

				((FarmMaster)_model).frm_agc_id = this.AgcId;

				((FarmMaster)_model).frm_active_status = this.ActiveStatus;

				((FarmMaster)_model).frm_type = this.Type;

				((FarmMaster)_model).frm_tronia_id = this.TroniaId;

				((FarmMaster)_model).frm_farm_name = this.FarmName;

				((FarmMaster)_model).frm_lname = this.Lname;

				((FarmMaster)_model).frm_fname = this.Fname;

				((FarmMaster)_model).Contact = this.Contact;

				((FarmMaster)_model).frm_address = this.Address;

				((FarmMaster)_model).frm_city = this.City;

				((FarmMaster)_model).frm_province = this.Province;

				((FarmMaster)_model).frm_country = this.Country;

				((FarmMaster)_model).frm_postal_code = this.PostalCode;

				((FarmMaster)_model).frm_home_phone = this.HomePhone;

				((FarmMaster)_model).frm_work_phone = this.WorkPhone;

				((FarmMaster)_model).frm_cell_phone = this.CellPhone;

				((FarmMaster)_model).frm_fax = this.Fax;

				((FarmMaster)_model).frm_email = this.Email;

				((FarmMaster)_model).frm_year_farm_established = this.YearFarmEstablished;

				((FarmMaster)_model).frm_years_farming = this.YearsFarming;

				((FarmMaster)_model).frm_cropped_acres = this.CroppedAcres;

				((FarmMaster)_model).frm_cropped_acres_irrigated = this.CroppedAcresIrrigated;

				((FarmMaster)_model).frm_cropped_dryland_acres = this.CroppedDrylandAcres;

				((FarmMaster)_model).frm_pasture_acres = this.PastureAcres;

				((FarmMaster)_model).frm_pasture_acres_irrigated = this.PastureAcresIrrigated;

				((FarmMaster)_model).frm_perennial_forage_acres = this.PerennialForageAcres;

				((FarmMaster)_model).frm_perennial_forage_acres_irrigated = this.PerennialForageAcresIrrigated;

				((FarmMaster)_model).frm_livestock = this.Livestock;

				((FarmMaster)_model).frm_type_of_farm = this.TypeOfFarm;

				((FarmMaster)_model).frm_annual_rainfall = this.AnnualRainfall;

				((FarmMaster)_model).frm_irrigation = this.Irrigation;

				((FarmMaster)_model).frm_soil_group_id = this.SoilGroupId;

				((FarmMaster)_model).frm_soil_notes = this.SoilNotes;

				((FarmMaster)_model).frm_soil_type_id = this.SoilTypeId;

				((FarmMaster)_model).frm_est_nitrogen_release = this.EstNitrogenRelease;

				((FarmMaster)_model).frm_directions = this.Directions;

				((FarmMaster)_model).frm_password = this.Password;

				((FarmMaster)_model).frm_payment_plan = this.PaymentPlan;

				((FarmMaster)_model).frm_anniversary_date = this.AnniversaryDate;

				((FarmMaster)_model).frm_billing_month = this.BillingMonth;

				((FarmMaster)_model).frm_billing_plan = this.BillingPlan;

				((FarmMaster)_model).frm_contract_amount = this.ContractAmount;

				((FarmMaster)_model).frm_informa_access = this.InformaAccess;

				((FarmMaster)_model).frm_billing_method = this.BillingMethod;

				((FarmMaster)_model).frm_gps_long = this.GpsLong;

				((FarmMaster)_model).frm_gps_lat = this.GpsLat;

				((FarmMaster)_model).frm_ppc_export = this.PpcExport;

				((FarmMaster)_model).frm_password_reset_date = this.PasswordResetDate;

				((FarmMaster)_model).frm_aggregation = this.Aggregation;

				((FarmMaster)_model).frm_last_updated = this.LastUpdated;

				((FarmMaster)_model).frm_last_updated_by = this.LastUpdatedBy;

				((FarmMaster)_model).frm_title = this.Title;

				((FarmMaster)_model).frm_address2 = this.Address2;

				((FarmMaster)_model).frm_login_status = this.LoginStatus;

				((FarmMaster)_model).frm_login_expiry = this.LoginExpiry;

				((FarmMaster)_model).frm_view_invoices = this.ViewInvoices;

				((FarmMaster)_model).frm_create_field_permission = this.CreateFieldPermission;

				((FarmMaster)_model).frm_annual_access_fee = this.AnnualAccessFee;

				((FarmMaster)_model).frm_total_farm_access_fee = this.TotalFarmAccessFee;

				((FarmMaster)_model).frm_home_qtr = this.HomeQtr;

				((FarmMaster)_model).frm_rm_num = this.RmNum;

				((FarmMaster)_model).frm_scic_num = this.ScicNum;

				((FarmMaster)_model).frm_interface_default = this.InterfaceDefault;

				((FarmMaster)_model).frm_edit_access = this.EditAccess;

				((FarmMaster)_model).frm_wes_id = this.WesId;

				((FarmMaster)_model).frm_email_invoice = this.EmailInvoice;

				((FarmMaster)_model).frm_prc_pin = this.PrcPin;

				((FarmMaster)_model).frm_onboard_date = this.OnboardDate;

				((FarmMaster)_model).frm_offboard_date = this.OffboardDate;

				((FarmMaster)_model).frm_registration_complete = this.RegistrationComplete;

				((FarmMaster)_model).frm_nitrogen_efficiency_percent = this.NitrogenEfficiencyPercent;

				((FarmMaster)_model).frm_hide_historicals = this.HideHistoricals;
	
				((FarmMaster)_model).frm_rural_address = this.RuralAddress;

				((FarmMaster)_model).frm_cag_id = this.CagId;

				((FarmMaster)_model).frm_preferred_communication = this.PreferredCommunication;
			
				((FarmMaster)_model).frm_sources_of_influence = this.SourcesOfInfluence;
		
				((FarmMaster)_model).frm_area_unit = this.AreaUnit;

				((FarmMaster)_model).frm_timezone = this.TimeZone;

				((FarmMaster)_model).frm_cf_org_id = this.CfOrgId;
			}
		}
		/// <summary>
		/// ViewModel To FarmMaster Model
		/// </summary>
		/// <returns>FarmMaster.</returns>
		public IDataModel FromViewModel()
		{
			// Builds a new FarmMaster each call and never touches the held model field.
			FarmMaster _model = new FarmMaster();
			FromViewModel(_model);

			return _model;
		}
		/// <summary>
		/// Get the specified FarmMaster. Uses model FarmMaster.Get
		/// </summary>
		/// <param name="Id">FarmMaster ID.</param>
		public void Get(int Id)
		{
			// Replaces the held model with the fetched row before copying it in. A later Update
			// therefore writes to that row.
			model = new FarmMaster().Get(Id);
			ToViewModel(model);
		}
		public static List<FarmMasterViewModel> GetAll()
		{
			// Callers get null, not an empty list, when there are no rows.
			List<FarmMaster> models = FarmMaster.GetAll();

			if (models != null && models.Count > 0)
			{
				// Each element goes through the parameterized constructor, so its list fields stay
				// null.
				return models.Select(x => new FarmMasterViewModel(x)).ToList();
			}

			return null;
		}
		/// <summary>
		/// Insert this instance. Uses model FarmMaster.Insert
		/// </summary>
		public void Insert()
		{
			// A model left over from Get or the constructor is reused rather than replaced.
			if (model == null)
			{
				model = new FarmMaster();
			}

			// Values are copied into the model first, so Insert stores the current property
			// values.
			FromViewModel(model);
			model.Insert();		
		}
		/// <summary>
		/// Update this instance. Uses model FarmMaster.Update
		/// </summary>
		public void Update()
		{
			// Needs model to be set already. Nothing here creates it.
			FromViewModel(model);
			model.Update();		
		}
		/// <summary>
		/// Delete this instance. Uses model FarmMaster.Delete
		/// </summary>
		public void Delete()
		{		
			model.Delete();		
		}
		#endregion

		#region GetAll By Filters

        public static List<CodeCropType> GetAllFarmCrops(int farmId, int year)
        {
            // The -1 is passed through to CodeCropType as it stands.
            return CodeCropType.GetAllCropsForFarm(farmId, year, -1);
        }

		public void PopulateYears()
		{
			List<StrategicCropPlan> plans = StrategicCropPlan.GetAll(Id);
			if (plans != null) {
				// Takes each plan's scp_year in the order GetAll returns the plans.
				Years = plans.Select(x => x.scp_year.Value).ToList();
			}
		}

		public void PopulateDashData(int Year)
		{
			// Area, contracts and commodities are counted for the given Year. The bin count does
			// not depend on the year.
			TotalArea = FarmMaster.GetTotalFieldArea(Id, Year);
			TotalBins = FarmMaster.GetNumBins(Id);
			TotalContracts = FarmMaster.GetNumContractsForYear(Id,Year);
			TotalCommodities = FarmMaster.GetNumCommodities(Id,Year);
			TotalInputs = FarmExpense.GetTotalValueForFertilizer(1,Id,Year) + FarmExpense.GetTotalValueForSeed(2,Id,Year) + FarmExpense.GetTotalValueForPesticide(3,Id,Year);
			// The contact count uses ViewModelBag.FarmMasterId and not this instance's Id. The two
			// give the same number only when they hold the same value.
			TotalContacts = FarmMaster.GetNumContacts(ViewModelBag.FarmMasterId);
		}

		public void GetCommodities(int year)
		{
			// Replaces commodities outright with the result for this farm and year.
			commodities = FarmCommodityViewModel.GetAllForFarmAndYear(Id,year);
		}

		public void GetCommoditiesForList(int year)
		{
			// Refreshes Years from the crop plans first. The summaries cover every plan year,
			// whatever year is passed in.
			PopulateYears();
			commodityYearSummaries = FarmCommodityYearSummaryViewModel.GetAllCommoditySummaries(Years.ToArray(),Id);
		}

		/// <summary>
		/// Gets the growers farm masters, their field (FieldDetail), FieldDetailLight, and the soil group and Intended and actual rotations.
		/// Will ensure that the farm masters have the farm master's name and all their fields are included,
		/// even if  some of the fields are not tied to a grower_farm_master.
		/// </summary>
		/// <param name="year">Year.</param>
		public void GetGrowers(int year)
		{
			// A year of 0 skips all loading and leaves fields and growers as they were.
			if (year != 0)	
			{ 
				fields = FieldDetailLightViewModel.GetAllByFarmIdAndYearLight(Id, year);
				growers = GrowerFarmViewModel.GetGrowerFarmsByFarmId(Id);

				// When any field has no grower link, a placeholder grower with Id 0 and the farm's
				// own name is added. AssociateFieldDetails can then give those unlinked fields a
				// home.
				if (fields.Where(f => f.GfmId == null).ToList().Count > 0)
					{
						GrowerFarmViewModel gfm = new GrowerFarmViewModel();
						gfm.Id = 0;
						gfm.FarmName = FarmName;
						growers.Insert(0,gfm);
					}
				 
				// Each grower gets the same full field list to pick its own fields from.
				foreach(GrowerFarmViewModel grower in growers){
					grower.AssociateFieldDetails(fields);
				}

				// The final sort by FarmName moves the placeholder from index 0 to wherever its
				// name falls. OrderBy is stable, so equal names keep their relative order.
				growers = growers.OrderBy(x => x.FarmName).ToList();
			}
		}

		/// <summary>
		/// Gets the growers farm masters and their fields (FieldDetailLight) for the farm master.
		/// Will ensure that the farm masters have the farm master's name and all their fields are included,
		/// even if  some of the fields are not tied to a grower_farm_master.
		/// </summary>
		/// <param name="year">Year.</param>
		private void GetGrowersForFarmMaster(int year)
		{
			// Works like GetGrowers but on raw FieldDetailLight rows. Results go to each grower's
			// FieldDetailsForFarmMaster, and the fields list is not touched. A year of 0 leaves
			// growers unchanged.
			if (year != 0)	
			{ 
				List<FieldDetailLight> fldLight = FieldDetailLight.GetFarmMasterDataByFarmIdAndCropYear(Id, year);
				growers = GrowerFarmViewModel.GetGrowerFarmsByFarmId(Id);

				// The same placeholder rule applies here: an unlinked field adds a grower with Id
				// 0 that carries the farm's name.
				if (fldLight.Where(f => f.fld_gfm_id == null).ToList().Count > 0)
				{
					GrowerFarmViewModel gfm = new GrowerFarmViewModel();
					gfm.Id = 0;
					gfm.FarmName = FarmName;
					growers.Insert(0,gfm);
				}

				foreach(GrowerFarmViewModel grower in growers){
					grower.AssociateFieldDetailsForFarmMaster(fldLight);
				}
				growers = growers.OrderBy(x => x.FarmName).ToList();
			}
		}

		/// <summary>
		/// Gets total area of fields user has resource permissions for and formats it for display based on users unit setting.
		/// </summary>
		/// <returns>The total area.</returns>
		public string GetTotalArea()
		{
			// The growers list is reloaded here for ViewModelBag.CropYear, replacing whatever an
			// earlier call left in it.
			decimal totalArea = (decimal) 0.0;
			GetGrowersForFarmMaster (ViewModelBag.CropYear);
			AuthorizationManager am = new AuthorizationManager();
			foreach (GrowerFarmViewModel grower in growers) {
				foreach(FieldDetailLight field in grower.FieldDetailsForFarmMaster.ToArray()) {
					// A field counts toward the total only when the access check returns something
					// other than AccessType.None for the current account, crop year and farm.
					if (am.CheckResourceAccess(-1,ViewModelBag.AccountName,ViewModelBag.CropYear,ViewModelBag.FarmMasterId,field.fld_id) != AccessType.None){
						// Fields with no area add nothing. They are not treated as an error.
						if (field.fld_area != null) { 
							totalArea += Convert.ToDecimal(field.fld_area);
						}
					}
				}
			}
			// The area is converted to the user's unit first. "G29" then prints a decimal without
			// trailing zeros, so 12.50 becomes "12.5".
			return Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(),totalArea).ToString("G29");
		}

		public void GetField(int fieldId){
		}

		public void GetContractYears()
		{
			// The list comes back for the ContractStatus now held in ViewModelBag.
			ContractYears = FarmContract.GetFarmContractYears(Id, ViewModelBag.ContractStatus);
			if (ContractYears == null) {
				ContractYears = new List<int>();
			} else if (ViewModelBag.ContractCropYear == 0){
				// When no contract year has been chosen yet, this picks the last entry of the
				// returned list and stores it in the shared ViewModelBag.
				ViewModelBag.ContractCropYear = ContractYears[ContractYears.Count - 1];
			}
		}

		/// <summary>
		/// Gets the contracts summary, aggregated by product, of the contracts for the selected crop year and ContractStatus.
		/// </summary>
		/// <param name="ContractYear">Contract year.</param>
		public void GetContracts(int? ContractYear)
		{
			// Refreshes ContractYears and may set ViewModelBag.ContractCropYear as a side effect,
			// before the contracts are fetched.
			GetContractYears();


			// The summaries are rebuilt from scratch on every call, so repeated calls do not add
			// to old totals.
			contractSummaries = new List<ContractProductDashboardViewModel>();

			// A null year loads every contract for the farm, with no status filter. Otherwise the
			// contracts are filtered by ViewModelBag.ContractStatus and the given year.
			if (ContractYear != null) {
				farmContracts = FarmContractViewModel.GetByFarmIdAndStatusAndCropYear(Id, ViewModelBag.ContractStatus, (int)ContractYear);
			} else {
				farmContracts = FarmContractViewModel.GetByFarmId(Id);
			}

			foreach (FarmContractViewModel contract in farmContracts) {
				// Contracts are grouped by crop type id together with commodity description. The
				// same crop type with a different description gets its own summary.
				ContractProductDashboardViewModel summary = contractSummaries.FirstOrDefault(x => x.CropTypeId == contract.CropTypeId && x.CropDescription == contract.CommodityDesc);

				if (summary != null) {
					summary.Contracts.Add(contract);
					// A null volume or price counts as 0. Such a contract still joins the group
					// but adds nothing to the totals.
					summary.TotalInventory += contract.Volume == null ? 0 : (decimal)contract.Volume;
					summary.TotalPrice += (contract.Price == null ? 0 : (decimal)contract.Price) * (contract.Volume == null ? 0 : (decimal)contract.Volume);
					// Unit ends up as the unit of the last contract added to the group. Mixed
					// units within one group are not reconciled.
					summary.Unit = contract.VolumeUnit;
				} else { 
					// A null crop type id becomes 0 in the new summary. This is what makes the
					// catch-all lookup below able to find it.
					summary = new ContractProductDashboardViewModel((contract.CropTypeId == null ? 0 : (int)contract.CropTypeId), contract.CropTypeString,contract.CommodityDesc,contract.CropVariety);
					summary.TotalInventory = contract.Volume == null ? 0 : (decimal)contract.Volume;
					summary.TotalPrice = (contract.Price == null ? 0 : (decimal)contract.Price) * (contract.Volume == null ? 0 : (decimal)contract.Volume);
					summary.Unit = contract.VolumeUnit;
					// A contract with no crop type and no commodity description goes into a single
					// catch-all summary with CropTypeId 0 and a null description. Once that
					// catch-all exists, later such contracts are only appended to its Contracts
					// list, and their volume and price are added to its totals.
					if (contract.CropTypeId == null && string.IsNullOrEmpty(contract.CommodityDesc)){
						ContractProductDashboardViewModel miscOther = contractSummaries.FirstOrDefault(x => x.CropTypeId == 0 && x.CropDescription == null);
						if (miscOther != null) {
							miscOther.Contracts.Add(contract);
							miscOther.TotalInventory += summary.TotalInventory;
							miscOther.TotalPrice += summary.TotalPrice;
						} else {
							summary.Contracts.Add(contract);
							contractSummaries.Add(summary);
						}
					} else {
						summary.Contracts.Add(contract);
						contractSummaries.Add(summary);
					}
				}
			}
			// Weighted average price is the total price divided by the total volume. Example: 100
			// units at 5 and 300 units at 7 give 2600 divided by 400, which is 6.5. A group with
			// zero volume gets 0 rather than dividing by zero.
			foreach (ContractProductDashboardViewModel x in contractSummaries) {
				if (x.TotalInventory == 0) { 
					x.AverageWeightedPrice = 0;
				} else {
					x.AverageWeightedPrice = x.TotalPrice / x.TotalInventory;
				}
			}
			contractSummaries = contractSummaries.OrderBy(x => x.CropString).ToList();
		}
			
		public void FilterGrowersOnCropId(int cropId)
		{
			// Reloads growers for ViewModelBag.CropYear first, so any earlier filter is discarded.
			GetGrowers(ViewModelBag.CropYear);
			// Both loops run from the end toward the start. That way RemoveAt only shifts items
			// that have already been checked.
			for (int index = growers.Count - 1; index >= 0; index--)
			{
				GrowerFarmViewModel grower = growers [index];
				for (int fieldDetailIndex = grower.FieldDetails.Count - 1; fieldDetailIndex >= 0; fieldDetailIndex--)
				{
					// A field is kept if either its actual or its intended crop matches. Example:
					// actual 4 and intended 9 survive a filter on 9.
					if (grower.FieldDetails[fieldDetailIndex].ActualCropId != cropId && grower.FieldDetails[fieldDetailIndex].IntendedCropId != cropId)
					{
						grower.FieldDetails.RemoveAt(fieldDetailIndex);
					}
				}
				// A grower left with no matching fields is dropped from the list completely, and
				// that includes the placeholder grower.
				if(grower.FieldDetails == null || grower.FieldDetails.Count == 0)
				{
					growers.RemoveAt(index);
				}
			}
		}

		#endregion
	}
}
