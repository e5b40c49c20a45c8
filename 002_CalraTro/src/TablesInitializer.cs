/*
 * Fills Tables once with one entry per synced model: a name, a key selector and a factory that
 * turns an item into a predicate matching rows with the same sys_row_id. Lookup models are added
 * through AddLookupTable without links. Data models go through AddDataTable, many chained with
 * LinkedTable calls that pair a parent key with the child column holding it. FieldDetail alone is
 * built with the constructor and given a second selector, for crop year. Every entry uses
 * MatchBySysRowId as its matcher, and all registration runs inside Initialize under a lock.
 */
using System;
using System.Linq.Expressions;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    /// <summary>
    /// Registers every synced model with its collection, key and the child columns that follow a
    /// re-keyed parent. Lookup tables are only downloaded; data tables go both ways and are listed
    /// parents first, so a parent's server key reaches its children before they are uploaded.
    /// </summary>
    public static class TablesInitializer
    {
        /// <summary>
        /// Guards both the check and the set of _initialized, so two threads calling Initialize at
        /// once cannot both pass the check and register every table twice; the second waits and
        /// then returns.
        /// </summary>
        private static readonly object _lock = new object();
        /// <summary>
        /// Read and written only under _lock; while it is false, Initialize runs the full list of
        /// Add calls.
        /// </summary>
        private static bool _initialized;

        /// <summary>
        /// Registers the tables once; later calls do nothing.
        /// </summary>
        public static void Initialize()
        {
            // The lock is held for the whole registration, so a caller arriving while another
            // thread is midway blocks instead of returning to a partly filled Tables.
            lock (_lock)
            {
                // If any Add call below throws, this flag stays false and the exception leaves the
                // lock. The next call then starts again from the first registration, re-adding the
                // tables that were added before the failure.
                if (_initialized)
                    return;

                // Each lookup entry gives a name, a lambda reading the model's own key column and
                // MatchBySysRowId. No lookup entry chains LinkedTable. The key lambdas are
                // compiled, so renaming a column such as aum_id fails the build rather than a
                // sync.
                Tables.AddLookupTable(Table<ApplicationUnitsOfMeasure>.Build("ApplicationUnitsOfMeasure", x => x.aum_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<CodeCropType>.Build("CodeCropType", x => x.cct_id, MatchBySysRowId));
                // This key selector returns the constant 0 instead of reading a column, and
                // PesticideCompanyView and GRS_ModelEvents below do the same. Every row of these
                // three models therefore yields the key 0, while MatchBySysRowId still compares
                // the per-row sys_row_id.
                Tables.AddLookupTable(Table<CompanyFertilizerView>.Build("CompanyFertilizerView", x => 0, MatchBySysRowId));
                Tables.AddLookupTable(Table<CropGrade>.Build("CropGrade", x => x.cgd_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<CropSubType>.Build("CropSubType", x => x.cst_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<CropVariety>.Build("CropVariety", x => x.cvr_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<Disease>.Build("Disease", x => x.dis_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<EventType>.Build("EventType", x => x.ety_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<EventTypeDetail>.Build("EventTypeDetail", x => x.etd_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<ExpenseType>.Build("ExpenseType", x => x.ext_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FarmCommoditySaleUnit>.Build("FarmCommoditySaleUnit", x => x.csu_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FarmFertilizerView>.Build("FarmFertilizerView", x => x.ffv_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FertilizerProduct>.Build("FertilizerProduct", x => x.prd_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FertilizerType>.Build("FertilizerType", x => x.frt_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldBenchmarkIcon>.Build("FieldBenchmarkIcon", x => x.fbi_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldCropDateCategory>.Build("FieldCropDateCategory", x => x.fca_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldReportQuestion>.Build("FieldReportQuestion", x => x.fqu_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldReportQuestionGroup>.Build("FieldReportQuestionGroup", x => x.fqg_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldReportQuestionOption>.Build("FieldReportQuestionOption", x => x.fqo_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldReportQuestionRating>.Build("FieldReportQuestionRating", x => x.fqr_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldReportQuestionType>.Build("FieldReportQuestionType", x => x.fqt_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldReportType>.Build("FieldReportType", x => x.ftp_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FieldReportView>.Build("FieldReportView", x => x.frv_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FuturesMonth>.Build("FuturesMonth", x => x.fum_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FuturesPrice>.Build("FuturesPrice", x => x.fup_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<FuturesSymbol>.Build("FuturesSymbol", x => x.fut_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<GRS_EventDescription>.Build("GRS_EventDescription", x => x.edt_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<GRS_Model>.Build("GRS_Model", x => x.mdl_id, MatchBySysRowId));
                // Another constant-0 key, as with CompanyFertilizerView.
                Tables.AddLookupTable(Table<GRS_ModelEvents>.Build("GRS_ModelEvents", x => 0, MatchBySysRowId));
                Tables.AddLookupTable(Table<Insect>.Build("Insect", x => x.ins_id, MatchBySysRowId));
                // The selector reads loc_Id exactly as the model spells it. Key names follow each
                // model rather than one convention, as ID and AccountId further down show.
                Tables.AddLookupTable(Table<LandLocation>.Build("LandLocation", x => x.loc_Id, MatchBySysRowId));
                Tables.AddLookupTable(Table<Material>.Build("Material", x => x.ID, MatchBySysRowId));
                // ModuleAccessResourceView and ModuleAccessView both key on a column named mod_id.
                // Each selector reads its own model's property, so the shared name ties nothing
                // between them.
                Tables.AddLookupTable(Table<ModuleAccessResourceView>.Build("ModuleAccessResourceView", x => x.mod_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<ModuleAccessView>.Build("ModuleAccessView", x => x.mod_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<Nematode>.Build("Nematode", x => x.nem_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<Pesticide>.Build("Pesticide", x => x.pst_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<PesticideCompanyView>.Build("PesticideCompanyView", x => 0, MatchBySysRowId));
                Tables.AddLookupTable(Table<PesticideCropDefault>.Build("PesticideCropDefault", x => x.pcd_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<PesticideRateUnit>.Build("PesticideRateUnit", x => x.pun_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<PesticideType>.Build("PesticideType", x => x.psl_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<PlacementType>.Build("PlacementType", x => x.plc_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<ResourceAccessView>.Build("ResourceAccessView", x => x.acr_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<UnitOfMeasure>.Build("UnitOfMeasure", x => x.ID, MatchBySysRowId));
                Tables.AddLookupTable(Table<WeatherData>.Build("WeatherData", x => x.wet_id, MatchBySysRowId));
                Tables.AddLookupTable(Table<Weed>.Build("Weed", x => x.wed_id, MatchBySysRowId));
                // This is the last lookup; every registration after it uses AddDataTable, so all
                // lookups come before all data tables.
                Tables.AddLookupTable(Table<YieldUnitsOfMeasure>.Build("YieldUnitsOfMeasure", x => x.yum_id, MatchBySysRowId));
                // Each LinkedTable pairs a parent row a with a child row b through equality on the
                // parent key. For example, a FarmMaster with frm_id 7 matches FieldDetail rows
                // whose fld_frm_id is 7. FarmMaster declares seventeen such links. FarmContact and
                // FarmContract both spell that column fcn_frm_id, and each lambda reads its own
                // type. Every child named in any LinkedTable call in this method is registered
                // later than its parent.
                Tables.AddDataTable(Table<FarmMaster>.Build("FarmMaster", x => x.frm_id, MatchBySysRowId)
                    .LinkedTable<FarmMaster, FarmBinDetails>((a, b) => a.frm_id == b.fbn_frm_id)
                    .LinkedTable<FarmMaster, FarmBinTransaction>((a, b) => a.frm_id == b.fbt_frm_id)
                    .LinkedTable<FarmMaster, FarmCommodity>((a, b) => a.frm_id == b.fcm_frm_id)
                    .LinkedTable<FarmMaster, FarmContact>((a, b) => a.frm_id == b.fcn_frm_id)
                    .LinkedTable<FarmMaster, FarmContract>((a, b) => a.frm_id == b.fcn_frm_id)
                    .LinkedTable<FarmMaster, FarmEvent>((a, b) => a.frm_id == b.evt_frm_id)
                    .LinkedTable<FarmMaster, FarmExpense>((a, b) => a.frm_id == b.fex_frm_id)
                    .LinkedTable<FarmMaster, FarmFile>((a, b) => a.frm_id == b.fil_frm_id)
                    .LinkedTable<FarmMaster, FarmMechanicalExpense>((a, b) => a.frm_id == b.fme_frm_id)
                    .LinkedTable<FarmMaster, FieldDetail>((a, b) => a.frm_id == b.fld_frm_id)
                    .LinkedTable<FarmMaster, GrowerFarm>((a, b) => a.frm_id == b.gfm_frm_id)
                    .LinkedTable<FarmMaster, NoteFarm>((a, b) => a.frm_id == b.ntf_frm_id)
                    .LinkedTable<FarmMaster, PesticideApplication>((a, b) => a.frm_id == b.pta_frm_id)
                    .LinkedTable<FarmMaster, PesticideApplicationActual>((a, b) => a.frm_id == b.pta_frm_id)
                    .LinkedTable<FarmMaster, SoilPlacementActual>((a, b) => a.frm_id == b.spa_frm_id)
                    .LinkedTable<FarmMaster, SoilTest>((a, b) => a.frm_id == b.sol_frm_id)
                    .LinkedTable<FarmMaster, StrategicCropPlan>((a, b) => a.frm_id == b.scp_frm_id));
                // AccountSettings keys on AccountId, has no links and is no entry's child, so its
                // place in the order depends on no other table.
                Tables.AddDataTable(Table<AccountSettings>.Build("AccountSettings", x => x.AccountId, MatchBySysRowId));
                // FarmCommodity is itself a FarmMaster child. It is registered before its own
                // children FarmBinDetails, FarmContract and FieldDetail.
                Tables.AddDataTable(Table<FarmCommodity>.Build("FarmCommodity", x => x.fcm_id, MatchBySysRowId)
                    .LinkedTable<FarmCommodity, FarmBinDetails>((a, b) => a.fcm_id == b.fbn_fcm_id)
                    .LinkedTable<FarmCommodity, FarmContract>((a, b) => a.fcm_id == b.fcn_fcm_id)
                    .LinkedTable<FarmCommodity, FieldDetail>((a, b) => a.fcm_id == b.fld_fcm_id));
                // GrowerFarm and StrategicCropPlan are both FieldDetail parents. With them
                // registered, all four FieldDetail parents (FarmMaster, FarmCommodity, GrowerFarm,
                // StrategicCropPlan) are in place before FieldDetail.
                Tables.AddDataTable(Table<GrowerFarm>.Build("GrowerFarm", x => x.gfm_id, MatchBySysRowId)
                    .LinkedTable<GrowerFarm, FarmContract>((a, b) => a.gfm_id == b.fcn_gfm_id)
                    .LinkedTable<GrowerFarm, FieldDetail>((a, b) => a.gfm_id == b.fld_gfm_id));
                Tables.AddDataTable(Table<StrategicCropPlan>.Build("StrategicCropPlan", x => x.scp_id, MatchBySysRowId)
                    .LinkedTable<StrategicCropPlan, FieldDetail>((a, b) => a.scp_id == b.fld_scp_id));
                // Each of the 21 links below, the most of any entry here, compares both fld_id and
                // crop year. So a FieldDetail with fld_id 12 matches an EventField with evf_fld_id
                // 12 only when evf_crop_year is also equal; the same field id under another crop
                // year is a different parent.
                Tables.AddDataTable(new Table<FieldDetail>("FieldDetail", x => x.fld_id, x => x.fld_crop_year, MatchBySysRowId)
                    .LinkedTable<FieldDetail, EventField>((a, b) => a.fld_id == b.evf_fld_id && a.fld_crop_year == b.evf_crop_year)
                    .LinkedTable<FieldDetail, FarmFile>((a, b) => a.fld_id == b.fil_fld_id && a.fld_crop_year == b.fil_crop_year)
                    .LinkedTable<FieldDetail, FieldBenchmarkLocation>((a, b) => a.fld_id == b.ben_fld_id && a.fld_crop_year == b.ben_crop_year)
                    .LinkedTable<FieldDetail, FieldCropDate>((a, b) => a.fld_id == b.fcd_fld_id && a.fld_crop_year == b.fcd_crop_year)
                    .LinkedTable<FieldDetail, FieldCropPlan>((a, b) => a.fld_id == b.fpl_fld_id && a.fld_crop_year == b.fpl_crop_year)
                    .LinkedTable<FieldDetail, FieldGeoFeature>((a, b) => a.fld_id == b.fgf_fld_id && a.fld_crop_year == b.fgf_crop_year)
                    .LinkedTable<FieldDetail, FieldHarvestData>((a, b) => a.fld_id == b.fhd_fld_id && a.fld_crop_year == b.fhd_crop_year)
                    .LinkedTable<FieldDetail, FieldIrrigation>((a, b) => a.fld_id == b.irr_fld_id && a.fld_crop_year == b.irr_crop_year)
                    .LinkedTable<FieldDetail, FieldPath>((a, b) => a.fld_id == b.fpt_fld_id && a.fld_crop_year == b.fpt_crop_year)
                    .LinkedTable<FieldDetail, FieldYieldData>((a, b) => a.fld_id == b.fyd_fld_id && a.fld_crop_year == b.fyd_crop_year)
                    .LinkedTable<FieldDetail, FieldZone>((a, b) => a.fld_id == b.fzn_fld_id && a.fld_crop_year == b.fzn_crop_year)
                    .LinkedTable<FieldDetail, GeoFileLayer>((a, b) => a.fld_id == b.gly_fld_id && a.fld_crop_year == b.gly_crop_year)
                    .LinkedTable<FieldDetail, OtherExpense>((a, b) => a.fld_id == b.exp_fld_id && a.fld_crop_year == b.exp_crop_year)
                    .LinkedTable<FieldDetail, PesticideApplication>((a, b) => a.fld_id == b.pta_fld_id && a.fld_crop_year == b.pta_crop_year)
                    .LinkedTable<FieldDetail, PesticideApplicationActual>((a, b) => a.fld_id == b.pta_fld_id && a.fld_crop_year == b.pta_crop_year)
                    .LinkedTable<FieldDetail, ProductApplicationDetail>((a, b) => a.fld_id == b.pad_fld_id && a.fld_crop_year == b.pad_crop_year)
                    .LinkedTable<FieldDetail, ProductRecommendationField>((a, b) => a.fld_id == b.prf_fld_id && a.fld_crop_year == b.prf_crop_year)
                    .LinkedTable<FieldDetail, SeedDetail>((a, b) => a.fld_id == b.sed_fld_id && a.fld_crop_year == b.sed_crop_year)
                    .LinkedTable<FieldDetail, SessionTask>((a, b) => a.fld_id == b.tsk_fld_id && a.fld_crop_year == b.tsk_crop_year)
                    .LinkedTable<FieldDetail, SoilPlacementActual>((a, b) => a.fld_id == b.spa_fld_id && a.fld_crop_year == b.spa_crop_year)
                    .LinkedTable<FieldDetail, SoilTest>((a, b) => a.fld_id == b.sol_fld_id && a.fld_crop_year == b.sol_crop_year));
                // FieldReport links FieldReportDisease, FieldReportInsect, FieldReportNematode and
                // FieldReportWeed through a child column named plainly frp_id, the same name as
                // its own key. Its other children use prefixed columns such as fra_frp_id.
                Tables.AddDataTable(Table<FieldReport>.Build("FieldReport", x => x.frp_id, MatchBySysRowId)
                    .LinkedTable<FieldReport, FieldReportAction>((a, b) => a.frp_id == b.fra_frp_id)
                    .LinkedTable<FieldReport, FieldReportDisease>((a, b) => a.frp_id == b.frp_id)
                    .LinkedTable<FieldReport, FieldReportInsect>((a, b) => a.frp_id == b.frp_id)
                    .LinkedTable<FieldReport, FieldReportNematode>((a, b) => a.frp_id == b.frp_id)
                    .LinkedTable<FieldReport, FieldReportPath>((a, b) => a.frp_id == b.fph_frp_id)
                    .LinkedTable<FieldReport, FieldReportQuestionAnswer>((a, b) => a.frp_id == b.fqa_frp_id)
                    .LinkedTable<FieldReport, FieldReportSoil>((a, b) => a.frp_id == b.frs_frp_id)
                    .LinkedTable<FieldReport, FieldReportWeed>((a, b) => a.frp_id == b.frp_id)
                    .LinkedTable<FieldReport, PesticideApplication>((a, b) => a.frp_id == b.pta_frp_id)
                    .LinkedTable<FieldReport, ProductApplicationDetail>((a, b) => a.frp_id == b.pad_frp_id)
                    .LinkedTable<FieldReport, ProductRecommendationField>((a, b) => a.frp_id == b.prf_frp_id)
                    .LinkedTable<FieldReport, SoilPlacementActual>((a, b) => a.frp_id == b.spa_frp_id));
                // FieldZone, a FieldDetail child, starts a chain. A zone's fzn_id is matched to
                // zon_fzn_id, and each detail's zon_id is then matched to GeoFileLayer,
                // SoilPlacementActual and SoilTest rows.
                Tables.AddDataTable(Table<FieldZone>.Build("FieldZone", x => x.fzn_id, MatchBySysRowId)
                    .LinkedTable<FieldZone, FieldZoneDetail>((a, b) => a.fzn_id == b.zon_fzn_id));
                Tables.AddDataTable(Table<FieldZoneDetail>.Build("FieldZoneDetail", x => x.zon_id, MatchBySysRowId)
                    .LinkedTable<FieldZoneDetail, GeoFileLayer>((a, b) => a.zon_id == b.gly_zon_id)
                    .LinkedTable<FieldZoneDetail, SoilPlacementActual>((a, b) => a.zon_id == b.spa_zon_id)
                    .LinkedTable<FieldZoneDetail, SoilTest>((a, b) => a.zon_id == b.sol_zon_id));
                // FieldCropPlan shares four child types with Session and SessionMaterial below:
                // OtherExpense, PesticideApplication, SeedDetail and SoilPlacementActual. Each
                // parent reaches them through its own column.
                Tables.AddDataTable(Table<FieldCropPlan>.Build("FieldCropPlan", x => x.fpl_id, MatchBySysRowId)
                    .LinkedTable<FieldCropPlan, OtherExpense>((a, b) => a.fpl_id == b.exp_fpl_id)
                    .LinkedTable<FieldCropPlan, PesticideApplication>((a, b) => a.fpl_id == b.pta_fpl_id)
                    .LinkedTable<FieldCropPlan, SeedDetail>((a, b) => a.fpl_id == b.sed_fpl_id)
                    .LinkedTable<FieldCropPlan, SoilPlacementActual>((a, b) => a.fpl_id == b.spa_fpl_id));
                // SessionTask, a FieldDetail child, is the only parent of Session, via ssn_tsk_id.
                // This gives the chain FieldDetail, SessionTask, Session, SessionMaterial.
                Tables.AddDataTable(Table<SessionTask>.Build("SessionTask", x => x.tsk_id, MatchBySysRowId)
                    .LinkedTable<SessionTask, Session>((a, b) => a.tsk_id == b.ssn_tsk_id));
                // Session has eleven child types. SessionMaterial, one of them, is registered
                // right after it and is a parent too.
                Tables.AddDataTable(Table<Session>.Build("Session", x => x.ssn_id, MatchBySysRowId)
                    .LinkedTable<Session, OtherExpense>((a, b) => a.ssn_id == b.exp_ssn_id)
                    .LinkedTable<Session, PesticideApplication>((a, b) => a.ssn_id == b.pta_ssn_id)
                    .LinkedTable<Session, SeedDetail>((a, b) => a.ssn_id == b.sed_ssn_id)
                    .LinkedTable<Session, SessionAsset>((a, b) => a.ssn_id == b.sna_ssn_id)
                    .LinkedTable<Session, SessionCondition>((a, b) => a.ssn_id == b.snc_ssn_id)
                    .LinkedTable<Session, SessionHarvest>((a, b) => a.ssn_id == b.snh_ssn_id)
                    .LinkedTable<Session, SessionImplement>((a, b) => a.ssn_id == b.sni_ssn_id)
                    .LinkedTable<Session, SessionMaterial>((a, b) => a.ssn_id == b.snm_ssn_id)
                    .LinkedTable<Session, SessionOperator>((a, b) => a.ssn_id == b.sno_ssn_id)
                    .LinkedTable<Session, SessionTankMix>((a, b) => a.ssn_id == b.snt_ssn_id)
                    .LinkedTable<Session, SoilPlacementActual>((a, b) => a.ssn_id == b.spa_ssn_id));
                Tables.AddDataTable(Table<SessionMaterial>.Build("SessionMaterial", x => x.snm_id, MatchBySysRowId)
                    .LinkedTable<SessionMaterial, OtherExpense>((a, b) => a.snm_id == b.exp_snm_id)
                    .LinkedTable<SessionMaterial, PesticideApplication>((a, b) => a.snm_id == b.pta_snm_id)
                    .LinkedTable<SessionMaterial, SeedDetail>((a, b) => a.snm_id == b.sed_snm_id)
                    .LinkedTable<SessionMaterial, SoilPlacementActual>((a, b) => a.snm_id == b.spa_snm_id));
                // SoilPlacementActual ties with PesticideApplication for the most parents, seven:
                // FarmMaster, FieldDetail, FieldReport, FieldZoneDetail, FieldCropPlan, Session
                // and SessionMaterial, all registered above. Its own child
                // ActualApplicationProduct follows at once.
                Tables.AddDataTable(Table<SoilPlacementActual>.Build("SoilPlacementActual", x => x.spa_id, MatchBySysRowId)
                    .LinkedTable<SoilPlacementActual, ActualApplicationProduct>((a, b) => a.spa_id == b.aap_spa_id));
                Tables.AddDataTable(Table<ActualApplicationProduct>.Build("ActualApplicationProduct", x => x.aap_id, MatchBySysRowId));
                // FarmContact keys on fcn_id, the same column name FarmContract uses for its key
                // further down; they are separate types with separate selectors. SessionOperator,
                // one child here, is also a Session child.
                Tables.AddDataTable(Table<FarmContact>.Build("FarmContact", x => x.fcn_id, MatchBySysRowId)
                    .LinkedTable<FarmContact, ContactTimeTracker>((a, b) => a.fcn_id == b.ctr_fcn_id)
                    .LinkedTable<FarmContact, SessionOperator>((a, b) => a.fcn_id == b.sno_fcn_id));
                Tables.AddDataTable(Table<ContactTimeTracker>.Build("ContactTimeTracker", x => x.ctr_id, MatchBySysRowId));
                // EventField has two parents: FarmEvent here via evf_evt_id, and FieldDetail via
                // evf_fld_id plus evf_crop_year.
                Tables.AddDataTable(Table<FarmEvent>.Build("FarmEvent", x => x.evt_id, MatchBySysRowId)
                    .LinkedTable<FarmEvent, EventField>((a, b) => a.evt_id == b.evf_evt_id));
                Tables.AddDataTable(Table<EventField>.Build("EventField", x => x.evf_id, MatchBySysRowId));
                // FarmBinDetails is reached from both FarmMaster and FarmCommodity, and is itself
                // the parent of FarmBinLandLocation.
                Tables.AddDataTable(Table<FarmBinDetails>.Build("FarmBinDetails", x => x.fbn_id, MatchBySysRowId)
                    .LinkedTable<FarmBinDetails, FarmBinLandLocation>((a, b) => a.fbn_id == b.fbl_fbn_id));
                Tables.AddDataTable(Table<FarmBinLandLocation>.Build("FarmBinLandLocation", x => x.fbl_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FarmBinTransaction>.Build("FarmBinTransaction", x => x.fbt_id, MatchBySysRowId));
                // FarmContract has three parents, FarmMaster, FarmCommodity and GrowerFarm, each
                // matched on a different fcn_ column.
                Tables.AddDataTable(Table<FarmContract>.Build("FarmContract", x => x.fcn_id, MatchBySysRowId));
                // FarmExpense's three detail types use the fef_, fep_ and fes_ prefixes and are
                // registered right after it.
                Tables.AddDataTable(Table<FarmExpense>.Build("FarmExpense", x => x.fex_id, MatchBySysRowId)
                    .LinkedTable<FarmExpense, FarmExpenseFertilizer>((a, b) => a.fex_id == b.fef_fex_id)
                    .LinkedTable<FarmExpense, FarmExpensePesticide>((a, b) => a.fex_id == b.fep_fex_id)
                    .LinkedTable<FarmExpense, FarmExpenseSeed>((a, b) => a.fex_id == b.fes_fex_id));
                Tables.AddDataTable(Table<FarmExpenseFertilizer>.Build("FarmExpenseFertilizer", x => x.fef_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FarmExpensePesticide>.Build("FarmExpensePesticide", x => x.fep_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FarmExpenseSeed>.Build("FarmExpenseSeed", x => x.fes_id, MatchBySysRowId));
                // FarmFile rows can be tied to a farm through fil_frm_id and to a field and crop
                // year through fil_fld_id and fil_crop_year.
                Tables.AddDataTable(Table<FarmFile>.Build("FarmFile", x => x.fil_id, MatchBySysRowId));
                // FarmMechanicalExpense is the fifth parent of OtherExpense, after FieldDetail,
                // FieldCropPlan, Session and SessionMaterial.
                Tables.AddDataTable(Table<FarmMechanicalExpense>.Build("FarmMechanicalExpense", x => x.fme_id, MatchBySysRowId)
                    .LinkedTable<FarmMechanicalExpense, OtherExpense>((a, b) => a.fme_id == b.exp_fme_id));
                // FarmNote has no parent entry. NoteFarm, one of its children, is also a
                // FarmMaster child through ntf_frm_id.
                Tables.AddDataTable(Table<FarmNote>.Build("FarmNote", x => x.not_id, MatchBySysRowId)
                    .LinkedTable<FarmNote, NoteComment>((a, b) => a.not_id == b.ntc_not_id)
                    .LinkedTable<FarmNote, NoteFarm>((a, b) => a.not_id == b.ntf_not_id)
                    .LinkedTable<FarmNote, NoteFollowUp>((a, b) => a.not_id == b.nfu_not_id));
                Tables.AddDataTable(Table<FieldBenchmarkLocation>.Build("FieldBenchmarkLocation", x => x.ben_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldCropDate>.Build("FieldCropDate", x => x.fcd_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldGeoFeature>.Build("FieldGeoFeature", x => x.fgf_id, MatchBySysRowId));
                // SeedDetail has four parents above, and it is the second parent of
                // FieldHarvestData, via fhd_sed_id.
                Tables.AddDataTable(Table<SeedDetail>.Build("SeedDetail", x => x.sed_id, MatchBySysRowId)
                    .LinkedTable<SeedDetail, FieldHarvestData>((a, b) => a.sed_id == b.fhd_sed_id));
                Tables.AddDataTable(Table<FieldHarvestData>.Build("FieldHarvestData", x => x.fhd_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldIrrigation>.Build("FieldIrrigation", x => x.irr_id, MatchBySysRowId));
                // FieldLocation has no links in either direction, like AccountSettings.
                Tables.AddDataTable(Table<FieldLocation>.Build("FieldLocation", x => x.fdl_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldPath>.Build("FieldPath", x => x.fpt_id, MatchBySysRowId));
                // FieldReportAction has two parents: FieldReport via fra_frp_id and
                // FieldReportQuestionAnswer via fra_fqa_id.
                Tables.AddDataTable(Table<FieldReportQuestionAnswer>.Build("FieldReportQuestionAnswer", x => x.fqa_id, MatchBySysRowId)
                    .LinkedTable<FieldReportQuestionAnswer, FieldReportAction>((a, b) => a.fqa_id == b.fra_fqa_id));
                Tables.AddDataTable(Table<FieldReportAction>.Build("FieldReportAction", x => x.fra_id, MatchBySysRowId));
                // The four report child types key on dis_id, ins_id, nem_id and wed_id, the same
                // column names the Disease, Insect, Nematode and Weed lookups key on.
                // FieldReportWeed's entry comes a few lines down.
                Tables.AddDataTable(Table<FieldReportDisease>.Build("FieldReportDisease", x => x.dis_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldReportInsect>.Build("FieldReportInsect", x => x.ins_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldReportNematode>.Build("FieldReportNematode", x => x.nem_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldReportPath>.Build("FieldReportPath", x => x.fph_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldReportSoil>.Build("FieldReportSoil", x => x.frs_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldReportWeed>.Build("FieldReportWeed", x => x.wed_id, MatchBySysRowId));
                Tables.AddDataTable(Table<FieldYieldData>.Build("FieldYieldData", x => x.fyd_id, MatchBySysRowId));
                Tables.AddDataTable(Table<GeoFileLayer>.Build("GeoFileLayer", x => x.gly_id, MatchBySysRowId));
                Tables.AddDataTable(Table<NoteComment>.Build("NoteComment", x => x.ntc_id, MatchBySysRowId));
                Tables.AddDataTable(Table<NoteFarm>.Build("NoteFarm", x => x.ntf_id, MatchBySysRowId));
                Tables.AddDataTable(Table<NoteFollowUp>.Build("NoteFollowUp", x => x.nfu_id, MatchBySysRowId));
                Tables.AddDataTable(Table<OtherExpense>.Build("OtherExpense", x => x.exp_id, MatchBySysRowId));
                // ProductApplicationDetail is a child of FieldDetail and FieldReport, and a parent
                // of PesticideApplication and ProductRecommendationField. It therefore sits after
                // the former and before the latter.
                Tables.AddDataTable(Table<ProductApplicationDetail>.Build("ProductApplicationDetail", x => x.pad_id, MatchBySysRowId)
                    .LinkedTable<ProductApplicationDetail, PesticideApplication>((a, b) => a.pad_id == b.pta_pad_id)
                    .LinkedTable<ProductApplicationDetail, ProductRecommendationField>((a, b) => a.pad_id == b.prf_pad_id));
                // PesticideApplication is linked from seven parents. PesticideApplicationActual,
                // next, keys on the same column name, pta_id. FarmMaster and FieldDetail link it
                // through the same pta_frm_id and pta_fld_id names, each lambda reading its own
                // type.
                Tables.AddDataTable(Table<PesticideApplication>.Build("PesticideApplication", x => x.pta_id, MatchBySysRowId));
                Tables.AddDataTable(Table<PesticideApplicationActual>.Build("PesticideApplicationActual", x => x.pta_id, MatchBySysRowId));
                Tables.AddDataTable(Table<ProductRecommendationField>.Build("ProductRecommendationField", x => x.prf_id, MatchBySysRowId));
                Tables.AddDataTable(Table<SessionAsset>.Build("SessionAsset", x => x.sna_id, MatchBySysRowId));
                Tables.AddDataTable(Table<SessionCondition>.Build("SessionCondition", x => x.snc_id, MatchBySysRowId));
                Tables.AddDataTable(Table<SessionHarvest>.Build("SessionHarvest", x => x.snh_id, MatchBySysRowId));
                Tables.AddDataTable(Table<SessionImplement>.Build("SessionImplement", x => x.sni_id, MatchBySysRowId));
                // SessionOperator has two parents: Session via sno_ssn_id and FarmContact via
                // sno_fcn_id.
                Tables.AddDataTable(Table<SessionOperator>.Build("SessionOperator", x => x.sno_id, MatchBySysRowId));
                Tables.AddDataTable(Table<SessionTankMix>.Build("SessionTankMix", x => x.snt_id, MatchBySysRowId));
                // SoilTest, the last entry, has three parents: FarmMaster, FieldDetail and
                // FieldZoneDetail.
                Tables.AddDataTable(Table<SoilTest>.Build("SoilTest", x => x.sol_id, MatchBySysRowId));

                // Reached only when all registrations have returned; later calls return at the
                // check above without touching Tables.
                _initialized = true;
            }
        }

        /// <summary>
        /// A server row and a local row are the same record when their sys_row_id matches.
        /// </summary>
        private static Expression<Func<T, bool>> MatchBySysRowId<T>(T item) where T : IDataModel
        {
            // Builds the predicate by hand as an expression tree. The property is looked up on
            // typeof(T) by the string sys_row_id, so a model with no property resolvable by that
            // name makes Expression.Property throw ArgumentException when the matcher is called,
            // not when the project builds.
            var row = Expression.Parameter(typeof(T), "x");
            // item.sys_row_id is read once and embedded as a constant, so the predicate keeps that
            // value even if item changes later. For an item whose sys_row_id is G, the result is x
            // => x.sys_row_id == G, true only for rows carrying G.
            var body = Expression.Equal(Expression.Property(row, "sys_row_id"), Expression.Constant(item.sys_row_id));
            // The predicate is returned as an Expression rather than a compiled delegate, so a
            // consumer can translate it, for example into a SQL WHERE clause, or call Compile to
            // run it in memory.
            return Expression.Lambda<Func<T, bool>>(body, row);
        }
    }
}
