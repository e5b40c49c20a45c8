using System;
using Mitevex.Core.DataModel;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
	/// <summary>
	/// The ViewModelBag is a reference bucket to store things that viewmodels need collective access to.
	/// This is powerful but can be costly so be careful what you add, and only Invalidate Bag items when needed.
	/// </summary>
	public static class ViewModelBag
	{
		public enum TransactionContextType
		{
			None,
			Newfarm,
			Bin,
			Contract,
			NewContract
		}

		public const string SYSTEM_DB_NAME = "AgriDataSystem.db";
		public const string MITEVEX_ROOT_FOLDER_NAME = "AgriDataMobile";
		public const string ZENRATEC_ROOT_FOLDER_NAME = "ZenraTec";
		public const string DATA_DIR_NAME = "Data";

		/// <summary>
		/// The single shared state instance. It starts empty until RetreiveState loads the saved
		/// state.
		/// </summary>
		public static DataModel.SysAppState AppState = new DataModel.SysAppState();
		/// <summary>
		/// Starts at None and returns to None through ResetTransactionInformation.
		/// </summary>
		public static TransactionContextType TransactionContext = TransactionContextType.None;
		/// <summary>
		/// Mutable, unlike the constants above. It starts at the value of MITEVEX_ROOT_FOLDER_NAME and
		/// may be switched at run time.
		/// </summary>
		public static string ROOT_FOLDER_NAME = "AgriDataMobile";
		public static bool isShowCrossSign = false;
		public static bool isSideBySideView = false;
		public static bool isForceSync = false;

		// Managed Entity Values - Should align with framework database ids.
		public static FarmMasterViewModel CurrentFarm;
		public static FieldDetailViewModel CurrentField;
		public static FarmBinDetailViewModel CurrentBin;
		public static FarmContractViewModel CurrentContract;
		public static FarmBinTransactionViewModel CurrentTransaction;
		public static ProductApplicationDetailViewModel CurrentProductApp;
		public static PesticideApplicationViewModel CurrentPestApp;
		public static FieldReportViewModel CurrentFieldReport;
		public static SoilSamplingJobViewModel CurrentSoilSamplingJob;

		/// <summary>
		/// Session Collection storage for data values shared across controls.
		/// </summary>
		/// <value>The current session task.</value>
		/// 
		public static SessionViewModel CurrentSessionTask;
		public static WeatherDataViewModel CurrentSessionCondition;

		/// <summary>
		/// Pesticide view model.
		/// </summary>
		private static PesticideViewModel[] pesticides;
		private static PesticideViewModel[] companyPesticides;

		/// <summary>
		/// Session storage for the current CRM note.
		/// </summary>
		public static FarmNoteViewModel  CurrentCRMNote;
		private static CodeCropType[] codeCropTypes;
		private static CropSubType[] cropSubTypes;
		private static CropVariety[] cropVarieties;
		private static YieldUnitsOfMeasure[] yieldUnitsOfMeasure;
		private static FarmCommoditySaleUnit[] commoditySaleUnits;
		private static ApplicationUnitsOfMeasure[] applicationUnitsOfMeasure;
		private static PesticideRateUnit[] pesticideRateUnits;
		private static PlacementType[] placementTypes;
		private static FertilizerType[] fertilizerTypes;
		private static ActualApplicationProduct[] actualApplicationProducts;
		private static FertilizerProduct[] fertilizerProducts;
		public static FieldCropDateCategory[] cropDateCategories;

		/// <summary>
		/// Numeric value stored to transport the latest rate back
		/// from the tank verification widget.
		/// </summary>
		/// <value>The set spray volume.</value>
		public static Nullable<decimal> SetSprayVolume;

		public static string SetSprayUnits;

		public static string SetApplicationType;

		/// <summary>
		/// Stores the detail id of the current editing pesticide.
		/// This is used in the multi_pestview.
		/// </summary>
		/// <value>The identifier of the pesticide application recommendation details.</value>
		public static int ProductApplicationRecDetailsId;

		/// <summary>
		/// Determines if we are in a rec to pesticide page for adding more 
		/// pesticides to the rec. - Should be cleared upon leaving the context.
		/// </summary>
		public static bool AddingPesticidesToRec;

		#region General and lease Context Variables
		public static bool IsInitialLoading;
		public static string AppVersion;
		public static int BuildVersion;

		/// <summary>
		/// Gets or sets the database version.
		/// </summary>
		/// <value>The database version.</value>
		public static int DbVersion;
		public static string DeviceVersion;
		#endregion

		#region App Session Context
		/// <summary>
		/// The properties below store their values in AppState, so they persist through SaveState
		/// and are replaced by RetreiveState.
		/// </summary>
		public static string AccountName {
			get { return AppState.AccountName; }
			set {
				AppState.AccountName = value;
			}
		}

		/// <summary>
		/// Unlike its neighbours, this is held only in memory and is not part of AppState, so it is
		/// not saved with the state.
		/// </summary>
		public static int AccountId { get; set; }

		public static AccountStatus AcctStatus {
			get { return AppState.CoachType; }
			set {
				AppState.CoachType = value;
			}
		}

		public static int CoachId {
			get { return AppState.CoachId; }
			set {
				AppState.CoachId = value;
			}
		}


		public static int AppSettingsId {
			get { return AppState.AppSettingsId; }
			set {
				AppState.AppSettingsId = value;
			}
		}

		public static int FarmEventId {
			get { return AppState.FarmEventId; }
			set {
				AppState.FarmEventId = value;
			}
		}

		public static int FarmMasterId {
			get { return AppState.FarmMasterId; }
			set {
				AppState.FarmMasterId = value;
			}
		}

		public static int ProductApplicationDetailsId {
			get { return AppState.ProductApplicationDetailsId; }
			set {
				AppState.ProductApplicationDetailsId = value;
			}
		}

		public static int ProductApplicationPesticideId {
			get { return AppState.ProductApplicationPesticideId; }
			set {
				AppState.ProductApplicationPesticideId = value;
			}
		}

		public static int SoilPlacementActualId {
			get { return AppState.SoilPlacementActualId; }
			set {
				AppState.SoilPlacementActualId = value;
			}
		}

		public static int GrowerFarmId {
			get { return AppState.GrowerFarmId; }
			set {
				AppState.GrowerFarmId = value;
			}
		}

		public static int FieldDetailId {
			get { return AppState.FieldDetailId; }
			set {
				AppState.FieldDetailId = value;
			}
		}

		public static int FieldLocationId {
			get { return AppState.FieldLocationId; }
			set {
				AppState.FieldLocationId = value;
			}
		}

		public static int FarmBinId {
			get { return AppState.FarmBinId; }
			set {
				AppState.FarmBinId = value;
			}
		}

		public static int FarmBinTransactionId {
			get { return AppState.FarmBinTransactionId; }
			set {
				AppState.FarmBinTransactionId = value;
			}
		}

		public static int CropYear {
			get { return AppState.CropYear; }
			set {
				AppState.CropYear = value;
			}
		}

		public static int ContractCropYear {
			get { return AppState.ContractCropYear; }
			set {
				AppState.ContractCropYear = value;
			}
		}

		public static int FieldReportId {
			get { return AppState.FieldReportId; }
			set {
				AppState.FieldReportId = value;
			}
		}

		public static int SeedApplicationId {
			get { return AppState.SeedApplicationId; }
			set {
				AppState.SeedApplicationId = value;
			}
		}

		public static int FieldHarvestId {
			get { return AppState.FieldHarvestId; }
			set {
				AppState.FieldHarvestId = value;
			}
		}

		public static int FarmFileIndex {
			get { return AppState.FarmFileIndex; }
			set {
				AppState.FarmFileIndex = value;
			}
		}

		public static double Latitude {
			get { return AppState.Latitude; }
			set {
				AppState.Latitude = value;	
			}
		}
		public static double Longitude {
			get { return AppState.Longitude; }
			set {
				AppState.Longitude = value;
			}
		}

		public static float CurrentZoom {
			get { return AppState.CurrentZoom; }
			set {
				AppState.CurrentZoom = value;
			}
		}

		public static int ContractCropTypeId {
			get { return AppState.ContractCropTypeId; }
			set {
				AppState.ContractCropTypeId = value;
			}
		}

		public static string ContractStatus {
			get { return AppState.ContractStatus; }
			set {
				AppState.ContractStatus = value;
			}
		}

		public static int ContractId {
			get { return AppState.ContractId; }
			set {
				AppState.ContractId = value;
			}
		}

		public static int CommodityId {
			get { return AppState.CommodityId; }
			set {
				AppState.CommodityId = value;
			}
		}

		public static string CommodityString {
			get { return AppState.CommodityString; }
			set {
				AppState.CommodityString = value;
			}
		}

		public static ProductAppContexts ProductApplicationContext {
			get { return AppState.ProductApplicationContext; }
			set {
				AppState.ProductApplicationContext = value;
			}
		}

		public static int ReportSoilId {
			get { return AppState.ReportSoilId; }
			set {
				AppState.ReportSoilId = value;
			}
		}
		public static string AccountKey {
			get { return AppState.AccountKey; }
			set {
				AppState.AccountKey = value;
			}
		}

		public static int OtherExpenseId {
			get { return AppState.OtherExpenseId; }
			set {
				AppState.OtherExpenseId = value;
			}
		}
	
		/// <summary>
		/// Gets or sets the session identifier.
		/// </summary>
		/// <value>The session identifier.</value>
		public static Nullable<long> SessionId {
			get { return AppState.SessionId; }
			set {
				AppState.SessionId = value;
			}
		}

		public static int SoilSamplingJobId {
			get { return AppState.SoilSamplingJobId; }
			set {
				AppState.SoilSamplingJobId = value;
			}
		}

		public static int CRMFarmNoteId {
			get { return AppState.CRMFarmNoteId; }
			set {
				AppState.CRMFarmNoteId = value;
			}
		}
		public static string TransactionFromType {
			get { return AppState.TransactionFromType; }
			set {
				AppState.TransactionFromType = value;
			}
		}
		public static string TransactionToType {
			get { return AppState.TransactionToType; }
			set {
				AppState.TransactionToType = value;
			}
		}
		public static int TransactionFromId {
			get { return AppState.TransactionFromId; }
			set {
				AppState.TransactionFromId = value;
			}
		}
		public static int TransactionToId {
			get { return AppState.TransactionToId; }
			set {
				AppState.TransactionToId = value;
			}
		}
		public static int FarmExpenseId {
			get { return AppState.FarmExpenseId; }
			set {
				AppState.FarmExpenseId = value;
			}
		}
		public static int FarmExpenseTypeId {
			get { return AppState.FarmExpenseTypeId; }
			set {
				AppState.FarmExpenseTypeId = value;
			}
		}
		public static int FarmExpenseProductId {
			get { return AppState.FarmExpenseProductId; }
			set {
				AppState.FarmExpenseProductId = value;
			}
		}
		public static string FarmExpenseProductUnit {
			get { return AppState.FarmExpenseProductUnit; }
			set {
				AppState.FarmExpenseProductUnit = value;
			}
		}
		public static string FarmExpenseAppliedRateAvgUnit {
			get { return AppState.FarmExpenseAppliedRateAvgUnit; }
			set {
				AppState.FarmExpenseAppliedRateAvgUnit = value;
			}
		}
		public static DateTime? PremiumWeatherPolygonStartDate {
			get { return AppState.PremiumWeatherPolygonStartDate; }
			set {
				AppState.PremiumWeatherPolygonStartDate = value;
			}
		}
		public static DateTime? PremiumWeatherPolygonEndDate {
			get { return AppState.PremiumWeatherPolygonEndDate; }
			set {
				AppState.PremiumWeatherPolygonEndDate = value;
			}
		}
		#endregion

		#region Core Context Constants
		/// <summary>
		/// Database Context - Selected Database.
		/// </summary>
		/// <value>The name of the database file.</value>
		public static string DatabaseFileName {
			get { return AppState.DatabaseFileName; }
			set {
				AppState.DatabaseFileName = value;
			}
		}

		/// <summary>
		/// The base Dir for app storage on the ||phone|iPad.
		/// </summary>
		/// <value>The phone root dir.</value>
		public static string PhoneRootDir  {
			get { return AppState.PhoneRootDir; }
			set {
				AppState.PhoneRootDir = value;
			}
		}

		/// <summary>
		/// The top Dir for Offline databases on the ||phone|iPad.
		/// </summary>
		/// <value>The phone database dir.</value>
		public static string PhoneDatabaseDir
		{
			get { return AppState.PhoneDatabaseDir; }
			set {
				AppState.PhoneDatabaseDir = value;
			}
		}

		/// <summary>
		/// The entire path to the database file on the device.
		/// </summary>
		/// <value>The phone DO b file path.</value>
		public static string PhoneDBFilePath
		{
			get { return AppState.PhoneDBFilePath; }
			set {
				AppState.PhoneDBFilePath = value;
			}
		}
		/// <summary>
		/// The top Dir for data files on the ||phone|iPad.
		/// </summary>
		/// <value>The phone data dir.</value>
		public static string PhoneDataDir
		{
			get { return AppState.PhoneDataDir; }
			set {
				AppState.PhoneDataDir = value;
			}
		}
		#endregion

		#region data collection members
		/// <summary>
		/// Helper method to return the storage paths and current ids as text.
		/// </summary>
		/// <returns>The string.</returns>
		public static string ToString()
		{
			// Lists only the storage paths and the main entity ids, read directly from AppState.
			var str = new StringBuilder();
			str.AppendLine("DatabaseFileName: " + AppState.DatabaseFileName);
			str.AppendLine("PhoneRootDir: " + AppState.PhoneRootDir);
			str.AppendLine("PhoneDatabaseDir: " + AppState.PhoneDatabaseDir);
			str.AppendLine("PhoneDBFilePath: " + AppState.PhoneDBFilePath);
			str.AppendLine("PhoneDataDir: " + AppState.PhoneDataDir);
			str.AppendLine("FarmMasterId: " + AppState.FarmMasterId);
			str.AppendLine("GrowerFarmId: " + AppState.GrowerFarmId);
			str.AppendLine("FieldDetailId: " + AppState.FieldDetailId);
			str.AppendLine("CropYear: " + AppState.CropYear);
			str.AppendLine("FieldHarvestId: " + AppState.FieldHarvestId);

			return str.ToString();
		}

		/// <summary>
		/// Builds the user agent for the given device (1 is Android, otherwise iOS).
		/// </summary>
		/// <returns>The user agent.</returns>
		/// <param name="device">Device.</param>
		public static string GetUserAgent(int device)
		{
			if (device == 1) {
				// For example, AppVersion "2.1", BuildVersion 34 and DeviceVersion "9" give
				// "MITEVEX/2.1+34 (Android 9)". Any device value other than 1 is reported as iOS.
				return "MITEVEX/" + AppVersion + "+" + BuildVersion + " (Android " + DeviceVersion + ")";
			}
			return "MITEVEX/" + AppVersion + "+" + BuildVersion + " (iOS " + DeviceVersion + ")";
		}

		public static PesticideViewModel[] CompanyPesticides {
			get {
				return GetSessionCompanyPesticides();
			}
		}

		public static CodeCropType[] CodeCropTypes {
			get {
				return GetSessionCodeCropTypes();
			}
		}

		public static CropSubType[] CropSubTypes {
			get {
				return GetSessionCropSubTypes();
			}
		}

		public static CropVariety[] CropVarieties {
			get {
				return GetSessionCropVarieties();
			}
		}

		public static YieldUnitsOfMeasure[] YieldUnitsOfMeasures {
			get {
				return GetSessionYieldUnitsOfMeasure();
			}
		}

		public static YieldUnitsOfMeasure[] YieldSeedUnitsOfMeasures {
			get {
				return GetSessionSeedUnitsOfMeasure();
			}
		}

		public static FarmCommoditySaleUnit[] CommoditySaleUnits {
			get {
				return GetSessionFarmCommoditySaleUnits();
			}
		}

		public static ApplicationUnitsOfMeasure[] ApplicationUnitsOfMeasures {
			get {
				return GetSessionApplicationUnitsOfMeasure();
			}
		}

		public static PesticideRateUnit[] PesticideRateUnits {
			get {
				return GetSessionPesticideRateUnits();
			}
		}

		public static PlacementType[] PlacementTypes {
			get {
				return GetSessionPlacementTypes();
			}
		}

		public static FertilizerType[] FertilizerTypes {
			get {
				return GetSessionFertilizerTypes();
			}
		}

		public static ActualApplicationProduct[] ActualApplicationProducts {
			get {
				return GetSessionActualApplicationProducts();
			}
		}

		public static FertilizerProduct[] FertilizerProducts {
			get {
				return GetSessionFertilizerProducts();
			}
		}

		public static FieldCropDateCategory[] CropDateCategories {
			get {
				return GetSessionCropDateCategories();
			}
		}

		/// <summary>
		/// These values are held only in memory and are not part of AppState.
		/// </summary>
		public static int ContractYear = 0;
		public static double CenterLatitude = 0;
		public static double CenterLongitude = 0;

		public static int FarmContactId = 0;
		public static string ContractCommodityDesc;
		public static string CurrentPremiumWeatherOverlay = null;
		public static string CurrentPremiumWeatherDateFilter = null;

		/// <summary>
		/// Command to store the current fieldDetailItem into the field detail
		/// Session Object for editing and then storing back into the database. 
		/// (Temp)<see cref="Mitevex.Core.ViewModel.ViewModelBag.CurrentField"/> class.
		/// </summary>
		/// <param name="id">Identifier.</param>
		/// <param name="cropYear">Crop year.</param>
		public static FieldDetailViewModel GetSessionFieldDetails(int id, int cropYear) {
			// Always builds a new instance and reloads it, replacing any field that is being
			// edited, unlike the bin and contract getters below.
			CurrentField = new FieldDetailViewModel();
			CurrentField.Get(id, cropYear);
			return CurrentField;
		}

		// Get the storage bin details
		public static FarmBinDetailViewModel GetSessionBinDetails(int id) {
			// Cached: once a bin is loaded, later calls return it even for a different id.
			// ResetTransactionInformation must null CurrentBin before another bin can be loaded.
			if (CurrentBin == null) {
				CurrentBin = new FarmBinDetailViewModel();
				CurrentBin.Get (id);
			}

			return CurrentBin;
		}
		// Get all the contract details
		public static FarmContractViewModel GetSessionContractDetails(int id) {
			// Same caching as the bin getter: the id is ignored while CurrentContract is set.
			if (CurrentContract == null) {
				CurrentContract = new FarmContractViewModel();
				CurrentContract.Get (id);
			}



			return CurrentContract;

		}

		// Get all the codeCropType details
		public static CodeCropType[] GetSessionCodeCropTypes() {

			// Loads the current farm before the lookup even though the query below does not use
			// it, so these getters still need a valid FarmMasterId.
			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}

			if (codeCropTypes == null) {
				codeCropTypes = CodeCropType.GetAll (-1).ToArray ();
			}

			return codeCropTypes;

		}

		// Get all the cropSubType details
		public static CropSubType[] GetSessionCropSubTypes() {

			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}

			if (cropSubTypes == null) {
				cropSubTypes = CropSubType.GetAll (-1).ToArray ();
			}

			return cropSubTypes;

		}


		// Get all the CropVariety details
		public static CropVariety[] GetSessionCropVarieties() {

			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}

			if (cropVarieties == null) {
				cropVarieties = CropVariety.GetAll (-1).ToArray ();
			}

			return cropVarieties;

		}
		// Get all the Pesticide details
		public static PesticideViewModel[] GetSessionCompanyPesticides() {
			
			// Cached per session and scoped by the farm's company id, with -1 when the farm has
			// none. Switching farms needs ResetSessionCollectionInformation, or the previous
			// company's list stays.
			if (companyPesticides == null) {
				if (ViewModelBag.CurrentFarm == null) {
					GetCurrentFarm ();
				}
				companyPesticides = Pesticide.GetAllByCmpId (CurrentFarm.CmpId.GetValueOrDefault(-1), FarmMasterId).Select ( 
					x => { return new PesticideViewModel(x); }).ToArray();
			}

			return companyPesticides;

		}


		// Get all the YieldUnitsOfMeasure details
		public static YieldUnitsOfMeasure[] GetSessionYieldUnitsOfMeasure() {

			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}

			if (yieldUnitsOfMeasure == null) {
				yieldUnitsOfMeasure = YieldUnitsOfMeasure.GetAll (-1).ToArray ();
			}

			return yieldUnitsOfMeasure;

		}

		public static YieldUnitsOfMeasure[] GetSessionSeedUnitsOfMeasure() {

			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}

			// Not cached: the seed units are queried again on every call.
			var seedUnitsOfMeasure = YieldUnitsOfMeasure.GetAllSeedUnits (-1).ToArray ();

			return seedUnitsOfMeasure;

		}

		/// <summary>
		/// Gets the session farm commodity sale units.
		/// </summary>
		/// <returns>The session farm commodity sale units.</returns>
		public static FarmCommoditySaleUnit[] GetSessionFarmCommoditySaleUnits() {

			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}

			if (commoditySaleUnits == null)
			{
				commoditySaleUnits = FarmCommoditySaleUnit.GetAll().ToArray ();
			}

			return  commoditySaleUnits;
		}

		/// <summary>
		/// Gets the session application units of measure.
		/// </summary>
		/// <returns>The session application units of measure.</returns>
		public static ApplicationUnitsOfMeasure[] GetSessionApplicationUnitsOfMeasure()
		{
			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}
			//Don't Confuse with the GetAllPesticideNRFUnitsOfMeasure
			if (applicationUnitsOfMeasure == null)
			{
				applicationUnitsOfMeasure = ApplicationUnitsOfMeasure.GetAll(-1).ToArray();
			}

			return applicationUnitsOfMeasure;
		}

		/// <summary>
		/// Gets the session pesticide rate units.
		/// </summary>
		/// <returns>The session pesticide rate units.</returns>
		public static PesticideRateUnit[] GetSessionPesticideRateUnits()
		{
			if (ViewModelBag.CurrentFarm == null) {
				GetCurrentFarm ();
			}

			if (pesticideRateUnits == null)
			{
				// Also scoped by company id, so this cache is cleared on reset together with the
				// company pesticides.
				pesticideRateUnits = PesticideRateUnit.GetAll(CurrentFarm.CmpId.GetValueOrDefault(-1)).ToArray();
			}

			return pesticideRateUnits;
		}

		/// <summary>
		/// Gets the session placement types.
		/// </summary>
		/// <returns>The session placement types.</returns>
		public static PlacementType[] GetSessionPlacementTypes()
		{
			// This lookup and the ones below do not touch CurrentFarm, so they work before a farm
			// is chosen.
			if (placementTypes == null)
			{
				placementTypes = PlacementType.GetAll(-1).ToArray();
			}
			return placementTypes;
		}

		/// <summary>
		/// Gets the session fertilizer types.
		/// </summary>
		/// <returns>The session fertilizer types.</returns>
		public static FertilizerType[] GetSessionFertilizerTypes()
		{
			if (fertilizerTypes == null)
			{
				fertilizerTypes = FertilizerType.GetAll(-1).ToArray();
			}
			return fertilizerTypes;
		}

		/// <summary>
		/// Gets the session products.
		/// </summary>
		/// <returns>The session products.</returns>
		public static ActualApplicationProduct[] GetSessionActualApplicationProducts()
		{
			if (actualApplicationProducts == null)
			{
				actualApplicationProducts = ActualApplicationProduct.GetAll().ToArray();
			}
			return actualApplicationProducts;
		}

		/// <summary>
		/// Gets the session products.
		/// </summary>
		/// <returns>The session products.</returns>
		public static FertilizerProduct[] GetSessionFertilizerProducts()
		{
			if (fertilizerProducts == null)
			{
				fertilizerProducts = FertilizerProduct.GetAll().ToArray();
			}
			return fertilizerProducts;
		}

		/// <summary>
		/// Gets the session crop date categories.
		/// </summary>
		/// <returns>The session crop date categories.</returns>
		public static FieldCropDateCategory[] GetSessionCropDateCategories()
		{
			if (cropDateCategories == null) {
				cropDateCategories = FieldCropDateCategory.GetAll(-1).ToArray();
			}

			return cropDateCategories;
		}

		/// <summary>
		/// Gets the current farm, loading it when it has not been loaded yet.
		/// </summary>
		/// <returns>The current farm.</returns>
		public static FarmMasterViewModel GetCurrentFarm() {
			// Loads by FarmMasterId only when no farm is cached. Changing FarmMasterId does not
			// reload the farm unless CurrentFarm is set to null first.
			if (CurrentFarm == null) {
				CurrentFarm = new FarmMasterViewModel ();
				CurrentFarm.Get (ViewModelBag.FarmMasterId);
			}
			return CurrentFarm;
		}


		/// <summary>
		/// In case the context of a user can change without us restarting, this method should
		/// clear this account's collections.
		/// </summary>
		public static void ResetSessionCollectionInformation ()
		{
			// Only these five caches are cleared. Crop types, subtypes, varieties, yield, sale and
			// application units, and products stay loaded until the app restarts.
			companyPesticides        = null;
			cropDateCategories       = null;
			fertilizerTypes          = null;
			placementTypes           = null;
			pesticideRateUnits       = null;
		}

		/// <summary>
		/// Query for information provided the user has a session with a task, Should tell the user they can not query session information
		/// until they select a task.
		/// </summary>
		/// <returns>The current task.</returns>
		public static SessionViewModel GetSessionTaskDetails (Nullable<long> sessionId) {

			// Always replaces the current task. With no id, a new id is leased and the task is
			// marked new; otherwise the stored task is loaded.
			CurrentSessionTask = new SessionViewModel ();
			if (!sessionId.HasValue) {
				CurrentSessionTask.LeaseNewId ();
				CurrentSessionTask.isNew = true;
			} else {
				CurrentSessionTask.Get (sessionId.Value);
				CurrentSessionTask.isNew = false;
			}

			// Writes the task id back into the persisted state so the session survives SaveState
			// and RetreiveState.
			SessionId = CurrentSessionTask.ID;

			return CurrentSessionTask;
		}

		/// <summary>
		/// Resets the transaction information.
		/// </summary>
		public static void ResetTransactionInformation()
		{
			// Clears the cached bin and contract as well as the ids, so the next
			// GetSessionBinDetails or GetSessionContractDetails call loads again.
			TransactionContext = TransactionContextType.None;
			CurrentTransaction = null;
			CurrentBin = null;
			CurrentContract = null;
			FarmBinId = 0;
			ContractId = 0;
			TransactionFromId = 0;
			// Types reset to "", not null, so callers comparing strings do not hit null.
			TransactionFromType = "";
			TransactionToId = 0;
			TransactionToType = "";
		}

		/// <summary>
		/// Helper method to remove nullify information after tasks
		/// are saved, deleted or cancelled.
		/// </summary>
		public static void ResetSessionData ()
		{
			// Clears the task, its conditions and the persisted id together, so a later
			// GetSessionTaskDetails(SessionId) starts a new task.
			SessionId = null;
			CurrentSessionCondition = null;
			CurrentSessionTask = null;
		}

		/// <summary>
		/// Resets the premium weather polygon data.
		/// </summary>
		public static void ResetPremiumWeatherPolygonData ()
		{
			// The in-memory overlay and filter are cleared together with the persisted date range,
			// keeping them consistent.
			CurrentPremiumWeatherOverlay = null;
			CurrentPremiumWeatherDateFilter = null;
			PremiumWeatherPolygonStartDate = null;
			PremiumWeatherPolygonEndDate = null;
		}

		/// <summary>
		/// Evaluates th currently setting for the user the account settings
		/// local area being chosen. (NRF2.0 Goal)
		/// </summary>
		/// <returns>The area unit.</returns>
		public static string GetAreaUnit()
		{
			// The account setting takes priority over the farm. Settings are loaded fresh on every
			// call, so callers in loops pay for a lookup each time.
			AccountSettingsViewModel asvm = new AccountSettingsViewModel ();
			asvm.GetAllSettings (AccountId);
			if (asvm.AreaMetric.HasValue) {
				if (asvm.AreaMetric.Value) {
					return "ha";
				} else {
					return "ac";
				}
			} else {
				// This is only reached when the account has no area preference. The farm's own
				// unit is then returned as stored, and a farm with no unit falls back to acres.
				GetCurrentFarm ();
				if (CurrentFarm.AreaUnit == null) {
					return "ac";
				} else {
					return CurrentFarm.AreaUnit;
				}
			}
		}

		/// <summary>
		/// Evaluates th currently setting for the user the account settings
		/// local rate being chosen. (NRF2.0 Goal)
		/// </summary>
		/// <returns>The rate unit.</returns>
		public static string GetRateUnit()
		{
			// Anything other than exactly "ac" maps to kilograms, including whatever string a farm
			// stores as its AreaUnit.
			if (GetAreaUnit () == "ac") {
				return "lb";
			} else {
				return "kg";
			}
		}

		/// <summary>
		/// This is a helper method to lookup numberic keys that are being passed to our localization
		/// provider.
		/// </summary>
		/// <returns>The item from the localized keys</returns>
		/// <param name="text">Text.</param>
		public static string GetAreaTag(string text) {
			// In acre mode every key comes back unchanged. In hectare mode only the keys listed
			// below are mapped to their metric keys, and any other key returns null, so a new acre
			// label needs a case here too.
			string returnString = null;
			string areaUnity = GetAreaUnit ();
			if (areaUnity == "ac") {
				returnString = text;
			} else {
				switch (text) {
				case "ac": 					returnString = "hectaresAbbreviation"; 				    break;
				case "unit_ac":				returnString = "hectaresAbbreviation";					break;
				case "costPerAcre":			returnString = "costPerHectare";						break;
				case "costPerAcreSmall":	returnString = "costPerHectareSmall";					break;
				case "acresTitle":			returnString = "hectaresTitle";							break;
				case "acres":				returnString = "hectares";								break;
				case "seededAcres":			returnString = "seededHectares";						break;
				case "seededAcresTitle":	returnString = "seededHectaresTitle";					break;
				case "cultivatedAcres":		returnString = "cultivatedHectares";					break;
				case "cultivatedAcresTitle":returnString = "cultivatedHectaresTitle";				break;
				case "yieldPerAcre":		returnString = "yieldPerHectare";						break;
				case "targetAcres":		    returnString = "targetHectares";						break;
				case "budgetedAcres":		returnString = "budgetedHectares";						break;
				case "totalAcresTitle":		returnString = "totalHectaresTitle";					break;
				// Depth labels switch to millimetres together with the area unit, not through a
				// setting of their own.
				case "inches":				returnString = "millimetersAbbr";						break;
				}
			}
			return returnString;
		}


		/// <summary>
		/// Gets the org ID from the farm's bearer token.
		/// </summary>
		/// <returns>The org ID.</returns>
		public static long GetOrgID() {
			// Reads the bearer token of the current farm's asset settings and pulls out the value
			// of its "OrgID" pair. When there is no token, no such pair, or a value that is not a
			// number, TryParse leaves the result at 0, so 0 means "no org".
			AssetSettingsViewModel settings = new AssetSettingsViewModel ();
			settings.GetByFarmId (ViewModelBag.FarmMasterId);



			string bearerObject = settings.BearerToken;
			string orgId = null;
			long idParse; 

			if (bearerObject != null && bearerObject.Length >= 1) {
				// The token is unescaped first, so encoded separators become real '&' and '='
				// characters before splitting. For example "OrgID%3D42%26x%3Dy" becomes
				// "OrgID=42&x=y", which gives 42.
				var pairs = Uri.UnescapeDataString(bearerObject).Split ('&');

				foreach (var pair in pairs) {
					var nvp = pair.Split('=');
					// The name match is case sensitive, and the first "OrgID" pair wins.
					if(nvp[0].Equals("OrgID")){
						orgId = nvp [1]; // Grabs the value
						break;
					}

				}
			}
			long.TryParse (orgId, out idParse);
			return idParse;

		}
		#endregion

		#region State Bag Utilities
		public static void RetreiveState()
		{
			// Replaces the whole AppState object. References taken to the old instance no longer
			// see the bag's values.
			AppState = AppState.RetreiveState();
		}

		public static void SaveState()
		{
			// Any property above that is set after this call is lost unless the state is saved
			// again.
			AppState.SaveState();
		}

		public static void ClearState()
		{
			AppState.ClearState();
		}
		#endregion
	}
}
