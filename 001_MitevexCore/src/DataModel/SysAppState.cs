/*
 * Persists the app's current state as one row in the SysAppState table of the system database: the
 * account, database versions, the records and crop year in focus, map position, transaction and
 * expense context, and phone storage paths. The constructor pins Id to 1, so every new instance
 * addresses the same row. SaveState inserts that row the first time and updates it afterwards.
 * RetreiveState reads it back or falls back to the caller's object, and ClearState removes it.
 */
using System;
using System.Linq;
using SQLite;

namespace Mitevex.Core.DataModel
{
    public class SysAppState : ISystemModel
    {
        /// <summary>
        /// Fixed names for the system database file and the phone folders. Nothing in this class
        /// combines them into paths.
        /// </summary>
        public const string SYSTEM_DB_NAME = "SeldeTroSystem.db";
        public const string ROOT_FOLDER_NAME = "SeldeTroMobile";
        public const string DATA_DIR_NAME = "Data";

        /// <summary>
        /// The private setter keeps the constructor's value of 1 as the key, so saves and deletes
        /// from a new instance always address that one row.
        /// </summary>
        [PrimaryKey]
        public int Id {get; private set; }
        public string AccountName {get; set;}
        /// <summary>
        /// SysDBVersion also has a private setter, so code outside this class can only read it,
        /// while FarmDBVersion stays writable.
        /// </summary>
        public int SysDBVersion {get; private set;}
        public int FarmDBVersion {get; set;}
        public AccountStatus CoachType {get; set;}
        public int CoachId {get; set;}
        public int AppSettingsId { get; set; }
        public int FarmEventId {get; set;}
        public int FarmMasterId {get; set;}
        public int ProductApplicationDetailsId {get; set;}
        public int ProductApplicationPesticideId {get; set;}
        public int SoilPlacementActualId {get; set;}
        public int GrowerFarmId { get; set;}
        public int FieldDetailId {get; set;}
        public int FieldLocationId {get; set;}
        public int FarmBinId {get; set;}
        public int FarmBinTransactionId {get; set;}
        public int CropYear {get; set;}
        public int ContractCropYear {get; set;}
        public int FieldReportId {get; set;}
        public int SeedApplicationId {get; set;}
        public int FieldHarvestId {get; set;}
        public int FarmFileIndex { get; set;}
        public double Latitude {get; set;}
        public double Longitude {get; set;}
        public float CurrentZoom {get; set;}
        public string TransactionFromType {get; set;}
        public string TransactionToType {get; set;}
        public int TransactionFromId {get; set;}
        public int TransactionToId {get; set;}
        public int ContractCropTypeId {get; set;}
        public string ContractStatus {get; set;}
        public int ContractId {get; set;}
        public int CommodityId {get; set;}
        public string CommodityString {get; set;}
        public ProductAppContexts ProductApplicationContext { get; set; }
        public int ReportSoilId {get; set;}
        public int FarmExpenseId {get; set;}
        public int FarmExpenseTypeId {get; set;}
        public int FarmExpenseProductId {get; set;}
        public string  FarmExpenseProductUnit {get; set;}
        public string  FarmExpenseAppliedRateAvgUnit {get; set;}
        public string AccountKey { get; set; }
        public int OtherExpenseId { get; set; }

        public long? SessionId { get; set; }
        public long? MaterialId { get; set; }
        public DateTime? PremiumWeatherPolygonStartDate { get; set; }
        public DateTime? PremiumWeatherPolygonEndDate { get; set; }
        public string DatabaseFileName { get; set; }
        public string PhoneRootDir {get; set;}
        public string PhoneDatabaseDir { get; set; }
        public string PhoneDBFilePath {get; set;}
        public string PhoneDataDir {get; set;}
        public int SoilSamplingJobId {get; set;}
        public int CRMFarmNoteId { get; set; }
        
        public SysAppState() 
        {
            try 
            {
                this.Id = 1;
            }
            catch (Exception) 
            {
            }
        }

        
        /// <summary>
        /// Checks whether any row exists rather than looking for Id 1. An empty table gets an
        /// insert; otherwise Update writes this object over the row keyed 1.
        /// </summary>
        public void SaveState()
        {
            var result = Database.SystemInstance.Query<SysAppState>("Select * from SysAppState");
            if (result.Count == 0)
            {
                Database.SystemInstance.Insert(this);
            }
            else
            {
                Database.SystemInstance.Update(this);
            }
        }

        /// <summary>
        /// Returns the first stored row as a separate object. When the table is empty, the caller's
        /// own instance comes back unchanged, so its current values act as the starting state.
        /// </summary>
        public SysAppState RetreiveState()
        { 
            var result = Database.SystemInstance.Query<SysAppState>("Select * from SysAppState");
            if (result.Count == 0)
            {
                return this;
            }
            else
            {
                return result[0];
            }
        }

        /// <summary>
        /// Deletes by this object's key, 1, and only after finding at least one row. On an empty
        /// table nothing is sent.
        /// </summary>
        public void ClearState()
        {
            var result = Database.SystemInstance.Query<SysAppState>("Select * from SysAppState");
            if (result.Count > 0)
            {
                Database.SystemInstance.Delete(this);
            }
        }
    }
}
