/*
 * Wraps one Session row and its paired SessionTask row for editing, copying values between the
 * data rows and display properties and converting UTC times and database area into local time and
 * the account's display area. Loader methods fill the child lists by session ID, and the first
 * load of each also keeps a snapshot in the matching origin list. Insert, Update, Delete and
 * DeleteSession save or remove the session together with its task, condition, product application
 * and child records, reading shared context from ViewModelBag. InsertIntoSessionMaterial turns a
 * seed, fertilizer or pesticide record into a costed session material, creating the catalog
 * Material when none matches. Several methods keep working state in fields (purchaseUnit,
 * appliedUnit, ProductApp), so results depend on the calls made earlier on the same instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;
using System.Threading.Tasks;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// An instance holds both the data rows it loaded (model, taskModel) and editable display
    /// copies; callers edit TaskName, StartDateTimeLocal, EndDateTimeLocal and DisplayArea, and the
    /// write methods convert these back before saving.
    /// </summary>
    public class SessionViewModel : IViewModel, ISearchable
    {
        #region Properties

        /// <summary>
        /// Session row loaded by Get or the model constructor, or created by Insert; Update, Delete
        /// and DeleteSession act on this object, so it must be set before Update runs unless the
        /// row is missing from the database.
        /// </summary>
        IDataModel model { get; set; }
        /// <summary>
        /// SessionTask row paired with the session through TaskID; only Get(long) and Insert set
        /// it, and Update calls Update on it without a null check.
        /// </summary>
        IDataModel taskModel { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Database key copied to ssn_id; the condition, session materials and the loaders that
        /// query by session all use this value, so it must be set before they run.
        /// </summary>
        public long ID { get; set; }
        public Guid SessionID { get; set; }

        /// <summary>
        /// Links the session to its SessionTask row; written to both ssn_tsk_id and tsk_id.
        /// </summary>
        public long TaskID { get; set; }

        /// <summary>
        /// Set from the data row or by ConvertDbDateTime; callers edit the local display copies
        /// instead.
        /// </summary>
        public DateTime StartUTC { get; private set; }
        public DateTime EndUTC { get; private set; }

        /// <summary>
        /// Length in hours; Update and SetSessionDurationToAssetAndOperator recompute it from the
        /// local start and end, e.g. 08:00 to 10:30 gives 2.5.
        /// </summary>
        public double Duration { get; set; }

        /// <summary>
        /// Area in database units; DisplayArea holds the same value in the account's area unit,
        /// converted by ConvertDbArea and ConvertDisplayArea.
        /// </summary>
        public Decimal Area { get; private set; }

        public Guid? FileID { get; set; }

        public string Notes { get; set; }

        /// <summary>
        /// The three display values are always empty strings for this type.
        /// </summary>
        public string DisplayValue1
        {
            get
            {
                return string.Empty;
            }
        }

        public string DisplayValue2
        {
            get
            {
                return string.Empty;
            }
        }

        public string DisplayValue3
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns the current local time on every read, not a date stored on the session.
        /// </summary>
        public DateTime? SearchDate
        {
            get
            {
                return DateTime.Now;
            }
        }

        /// <summary>
        /// Current child records, rebuilt by the matching loader on each call.
        /// </summary>
        private List<SessionMaterialViewModel> sessionMaterials;
        private List<SeedDetailViewModel> seeds;
        private List<SoilPlacementActualLightViewModel> fertilizers;
        private List<PesticideApplicationViewModel> pesticides;
        private List<SessionImplementViewModel> implements;
        private List<SessionAssetViewModel> assets;
        private List<SessionOperatorViewModel> operators;
        private List<OtherExpensesViewModel> otherExpenses;

        /// <summary>
        /// Created empty by the constructor and reloaded by session ID on later GetCondition calls;
        /// a SessionID of zero marks a condition that has not been saved.
        /// </summary>
        public SessionConditionViewModel Condition;
        /// <summary>
        /// Set by GetPesticides, either to the shared ViewModelBag.CurrentProductApp or to a new
        /// instance loaded by pad id; Update and both delete methods read it without a null check,
        /// so it must be set before they run.
        /// </summary>
        public ProductApplicationDetailViewModel ProductApp;

        /// <summary>
        /// Snapshots taken on the first call of each loader, while the field is still null; later
        /// loads refresh only the current lists, so these keep the values first read from the
        /// database.
        /// </summary>
        public List<SeedDetailViewModel> originSeeds;
        public List<SoilPlacementActualLightViewModel> originFertilizers;
        public List<PesticideApplicationViewModel> originPesticides;
        public List<SessionImplementViewModel> originImplements;
        public List<SessionAssetViewModel> originAssets;
        public List<SessionOperatorViewModel> originOperators;
        public List<OtherExpensesViewModel> originOtherExpenses;
 
        /// <summary>
        /// Working state shared by InsertIntoSessionMaterial and the fertilizer unit helpers: each
        /// helper writes the abbreviation it picked here, and the conversion-factor lookup reads it
        /// afterwards. A value stays from an earlier call on this instance when a later call sets
        /// nothing.
        /// </summary>
        private string purchaseUnit = string.Empty;
        private string appliedUnit = string.Empty;

        /// <summary>
        /// Area in the account's display unit; CalculateTotalTaskCost divides by it, and Compare
        /// and Revert treat it as one of the four editable values.
        /// </summary>
        public Decimal DisplayArea { get; set; }

        public string TaskName { get; set; }

        /// <summary>
        /// Delete does nothing unless this is true.
        /// </summary>
        public bool isNew { get; set; }

        /// <summary>
        /// Local-time copies of StartUTC and EndUTC that callers edit; FromViewModel converts them
        /// back to UTC before saving.
        /// </summary>
        public DateTime StartDateTimeLocal { get; set; }
        public DateTime EndDateTimeLocal { get; set; }

        /// <summary>
        /// These accessors expose the same list objects the loaders fill, but GetSessionMaterials,
        /// GetImplements, GetAssets and GetOperators replace the list object, so a reference taken
        /// earlier stops tracking those four.
        /// </summary>
        public List<SessionMaterialViewModel> SessionMaterials
        {
            get { return sessionMaterials; }
            set { sessionMaterials = value; }
        }
        public List<SeedDetailViewModel> Seeds
        {
            get { return seeds; }
            set { seeds = value; }
        }
        public List<SoilPlacementActualLightViewModel> Fertilizers
        {
            get { return fertilizers; }
            set { fertilizers = value; }
        }
        public List<PesticideApplicationViewModel> Pesticides
        {
            get { return pesticides; }
            set { pesticides = value; }
        }
        public List<SessionImplementViewModel> Implements
        {
            get { return implements; }
            set { implements = value; }
        }
        public List<SessionAssetViewModel> Assets
        {
            get { return assets; }
            set { assets = value; }
        }
        public List<SessionOperatorViewModel> Operators
        {
            get { return operators; }
            set { operators = value; }
        }
        public List<OtherExpensesViewModel> OtherExpenses
        {
            get { return otherExpenses; }
            set { otherExpenses = value; }
        }

        /// <summary>
        /// Loaded once in the constructor; its WeightMetric flag chooses metric or imperial units,
        /// and when it is null the farm country decides.
        /// </summary>
        private AccountSettings accountSettings;

        #endregion

        #region Constructors

        /// <summary>
        /// Every list starts empty so the loaders can call Clear on it.
        /// </summary>
        public SessionViewModel()
        {
            sessionMaterials = new List<SessionMaterialViewModel>();
            seeds = new List<SeedDetailViewModel>();
            fertilizers = new List<SoilPlacementActualLightViewModel>();
            pesticides = new List<PesticideApplicationViewModel>();
            implements = new List<SessionImplementViewModel>();
            assets = new List<SessionAssetViewModel>();
            operators = new List<SessionOperatorViewModel>();
            otherExpenses = new List<OtherExpensesViewModel>();
            // Condition is null at this point, so this only creates an empty condition;
            // ToViewModel loads it from the database later, once ID is known.
            GetCondition();

            accountSettings = new AccountSettings();
            // Keeps the blank instance when Get finds nothing for the current account, so
            // accountSettings is not null after construction.
            accountSettings = (AccountSettings)accountSettings.Get(ViewModelBag.AccountId) ?? accountSettings;
        }

        /// <summary>
        /// Runs the default constructor first, so the lists and the empty condition exist before
        /// ToViewModel fills the fields.
        /// </summary>
        public SessionViewModel(IDataModel model) : this()
        {
            this.model = model;
            ToViewModel(model);
        }

        #endregion

        #region Data Methods

        /// <summary>
        /// Does nothing when the model is not a Session. ID is copied before GetCondition so the
        /// condition loads for this session. The display conversions run last because they read the
        /// UTC times and Area just set.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            Session smodel = model as Session;
            if (smodel != null)
            {
                ID = smodel.ssn_id;
                SessionID = smodel.ssn_session_id;
                TaskID = smodel.ssn_tsk_id;
                StartUTC = smodel.ssn_start_utc;
                EndUTC = smodel.ssn_end_utc;
                Duration = smodel.ssn_duration;
                Area = smodel.ssn_area;
                FileID = smodel.ssn_file_id;
                Notes = smodel.ssn_notes;
                GetCondition();
                ConvertDisplayDateTime();
                ConvertDisplayArea();
            }
        }

        /// <summary>
        /// Only the task name is taken from the task row; the other task columns are written by
        /// FromViewModelTask but never read back here.
        /// </summary>
        public void ToViewModelTask(IDataModel taskModel)
        {
            SessionTask smodel = taskModel as SessionTask;
            if (smodel != null)
            {
                TaskName = smodel.tsk_name;
            }
        }

        /// <summary>
        /// Converts the edited local times and display area back to UTC and database area before
        /// copying, so the row receives what the user sees; without these calls stale StartUTC,
        /// EndUTC and Area would be saved.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            Session smodel = model as Session;
            if (smodel != null)
            {
                ConvertDbDateTime();
                ConvertDbArea();
                smodel.ssn_id = ID;
                smodel.ssn_session_id = SessionID;
                smodel.ssn_tsk_id = TaskID;
                smodel.ssn_start_utc = StartUTC;
                smodel.ssn_end_utc = EndUTC;
                smodel.ssn_duration = Duration;
                smodel.ssn_area = Area;
                smodel.ssn_file_id = FileID;
                smodel.ssn_notes = Notes;
            }
        }

        /// <summary>
        /// Fills the task row from this session and from ViewModelBag: the crop year and current
        /// field, with operation type 0 and no sub-operation. ViewModelBag.CurrentField must be
        /// set, because its Id is read without a check.
        /// </summary>
        public void FromViewModelTask(IDataModel model)
        {
            SessionTask smodel = model as SessionTask;
            if (smodel != null)
            {
                smodel.tsk_id = TaskID;
                smodel.tsk_name = TaskName;
                smodel.tsk_crop_year = ViewModelBag.CropYear;
                smodel.tsk_fld_id = ViewModelBag.CurrentField.Id;
                smodel.tsk_cf_operation_type_id = 0;
                smodel.tsk_cf_sub_operation_type_id = null;
            }
        }

        /// <summary>
        /// Builds a fresh Session row from the current values; the model field is left unchanged.
        /// </summary>
        public Mitevex.Core.DataModel.IDataModel FromViewModel()
        {
            Mitevex.Core.DataModel.Session model = new Mitevex.Core.DataModel.Session();
            FromViewModel(model);
            return model;
        }

        #endregion

        #region Other Methods 

        /// <summary>
        /// Gets new ids for both the session and its task, plus a new random SessionID, preparing
        /// an unsaved session for Insert.
        /// </summary>
        public void LeaseNewId()
        {
            ID = Mitevex.Core.DataModel.Database.Instance.GetNextNegativeId("Session", "ssn_id");
            SessionID = Guid.NewGuid();
            LeaseNewTaskId();
        }

        void LeaseNewTaskId()
        {
            TaskID = Mitevex.Core.DataModel.Database.Instance.GetNextNegativeId("SessionTask", "tsk_id");
        }
        #endregion

        #region DB Act Methods

        /// <summary>
        /// Loads only the session row; unlike Get(long), it leaves taskModel and TaskName
        /// untouched.
        /// </summary>
        public void Get(int id)
        {
            model = new Session().Get(id);
            ToViewModel(model);
        }

        /// <summary>
        /// Loads the session first and then the task, using the TaskID that the session row
        /// supplied, so the two loads must run in this order.
        /// </summary>
        public void Get(long id)
        {
            model = new Mitevex.Core.DataModel.Session().Get(id);
            ToViewModel(model);
            taskModel = new SessionTask().Get(TaskID);
            ToViewModelTask(taskModel);
        }

        /// <summary>
        /// Returns true as soon as any related table has a row for the session. It checks seeds,
        /// fertilizers, pesticides, assets, implements, operators and other expenses in that order
        /// and skips the remaining queries once one is found. Returns false only when all seven are
        /// empty.
        /// </summary>
        public static bool IsMoreDataPresent(long id)
        {
            bool toRet = false;
            if (Session.GetSeeds(id).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetFertilizers(id).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetPesticides(id).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetAssets(id).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetImplements(id).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetOperators(id).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetOtherExpenses(id).Count == 0)
                toRet = false;
            else
                return true;

            return toRet;
        }

        /// <summary>
        /// Same check, except that the record with the given id is ignored in the list named by
        /// parent; e.g. parent "Seed" with id 5 counts only the other seeds. Seeds and fertilizers
        /// are checked only inside the three cases, and other expenses only when parent is
        /// "OtherExpense". An unknown parent reaches only the four checks after the switch.
        /// </summary>
        public static bool IsMoreDataPresent(long sessionId, string parent, int id = 0)
        {
            bool toRet = false;
            switch (parent)
            {
                case "Seed":
                    if (Session.GetSeeds(sessionId).Where(x => x.sed_id != id).ToList().Count == 0)
                        toRet = false;
                    else
                        return true;

                    if (Session.GetFertilizers(sessionId).Count == 0)
                        toRet = false;
                    else
                        return true;

                    break;
                case "Fertilizer":
                    if (Session.GetFertilizers(sessionId).Where(x => x.spa_id != id).ToList().Count == 0)
                        toRet = false;
                    else
                        return true;

                    if (Session.GetSeeds(sessionId).Count == 0)
                        toRet = false;
                    else
                        return true;

                    break;
                case "OtherExpense":
                    if (Session.GetOtherExpenses(sessionId).Where(x => x.exp_id != id).ToList().Count == 0)
                        toRet = false;
                    else
                        return true;

                    if (Session.GetSeeds(sessionId).Count == 0)
                        toRet = false;
                    else
                        return true;

                    if (Session.GetFertilizers(sessionId).Count == 0)
                        toRet = false;
                    else
                        return true;

                    break;
            }

            // Shared tail, reached by every parent value once its own case found nothing.
            if (Session.GetPesticides(sessionId).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetAssets(sessionId).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetImplements(sessionId).Count == 0)
                toRet = false;
            else
                return true;

            if (Session.GetOperators(sessionId).Count == 0)
                toRet = false;
            else
                return true;

            return toRet;
        }


        /// <summary>
        /// Saves the session row first and then the task row, creating either one when it was not
        /// loaded; both take their values from FromViewModel and FromViewModelTask.
        /// </summary>
        public void Insert()
        {
            //Insert into Session 
            if (model == null)
                model = new Mitevex.Core.DataModel.Session();

            FromViewModel(model);
            model.Insert();

            //Insert into Session Task 
            if (taskModel == null)
            {
                // A new task row gets its own GUID and the field's CF field id;
                // GetValueOrDefault(0) stores 0 when the field has none.
                taskModel = new Mitevex.Core.DataModel.SessionTask();
                (taskModel as SessionTask).tsk_task_id = Guid.NewGuid();
                (taskModel as SessionTask).tsk_cf_fld_id = GetCFFieldId().GetValueOrDefault(0);
            }

            FromViewModelTask(taskModel);
            taskModel.Insert();
        }

        /// <summary>
        /// Writes the session, task, condition and product application, then moves the dates of
        /// seeds, fertilizers and other expenses to the session end. Requires model, taskModel and
        /// ProductApp to be set; the constructor creates Condition.
        /// </summary>
        public void Update()
        {
            // When the row is not in the database yet, Insert creates it and sets model and
            // taskModel, so the updates below have rows to work on.
            Session session = new Session();
            if (session.Get(ID) == null)
            {
                Insert();
            }

            // Duration is taken from the local times after any Insert above, so a newly inserted
            // row gets the new value through the Update below; e.g. 06:00 to 09:15 gives 3.25.
            Duration = (this.EndDateTimeLocal - StartDateTimeLocal).TotalHours;

            // FromViewModel also refreshes StartUTC and EndUTC, which the date checks further down
            // read.
            FromViewModel(model);
            model.Update();

            FromViewModelTask(taskModel);
            taskModel.Update();


            // A condition with SessionID 0 has not been saved yet, so it is tied to this session
            // and inserted; otherwise it is updated.
            if (Condition.SessionID == 0)
            {
                Condition.SessionID = ID;
                Condition.Insert();
            }
            else
            {
                Condition.Update();
            }

            //Update Date for ProductApp
            this.ProductApp.DatetimeStart = this.StartDateTimeLocal;
            this.ProductApp.DatetimeEnd = this.EndDateTimeLocal;
            // Weather, wind and temperature are copied into the product application only when it
            // has been saved (Id not 0) and no product application is being edited in
            // ViewModelBag. A reading with no value leaves the old text in place.
            if (this.ProductApp.Id != 0 && ViewModelBag.CurrentProductApp == null)
            {
                //Updating Product App details
                ProductApp.Weather = this.Condition.SkyConditions;
                if (this.Condition.WindDirection.HasValue)
                {
                    ProductApp.WindDirection = this.Condition.WindDirection.Value.ToString();
                }
                if (this.Condition.WindSpeed.HasValue)
                {
                    ProductApp.WindSpeed = this.Condition.WindSpeed.Value.ToString();
                }
                if (this.Condition.Temperature.HasValue)
                {
                    ProductApp.Temp = this.Condition.Temperature.Value.ToString();
                }
                this.ProductApp.DatetimeStart = this.StartDateTimeLocal;
                this.ProductApp.DatetimeEnd = this.EndDateTimeLocal;
                this.ProductApp.Update();
            }

            //Update Date for Seed
            this.GetSeeds();
            // Each loop reloads its list first, so it updates the records currently stored for the
            // session. The end-date check skips every date change while EndUTC equals
            // DateTime.MinValue.
            foreach (SeedDetailViewModel seed in this.Seeds)
            {
                if (!this.EndUTC.Equals(DateTime.MinValue))
                {
                    seed.Date = this.EndDateTimeLocal;
                    seed.Update();
                }
            }

            //Update Date for Fertilizer
            this.GetFertilizers();
            foreach (SoilPlacementActualLightViewModel fertilizer in this.Fertilizers)
            {
                if (!this.EndUTC.Equals(DateTime.MinValue))
                {
                    //get full object of the fertilizer and update the date field 
                    SoilPlacementActualViewModel fertilizerFull = new SoilPlacementActualViewModel();
                    fertilizerFull.Get(fertilizer.Id);
                    fertilizerFull.Date = this.EndDateTimeLocal;
                    fertilizerFull.Update();
                }
            }

            //Update Date for Expenses
            this.GetOtherExpenses();
            foreach (OtherExpensesViewModel exp in this.OtherExpenses)
            {
                if (!this.EndUTC.Equals(DateTime.MinValue))
                {
                    exp.Date = this.EndDateTimeLocal;
                    exp.Update();
                }
            }
        }

        /// <summary>
        /// Builds or updates the session-material row for one seed, fertilizer or pesticide record
        /// and returns its ID, or null when nothing is saved. The type-specific block gathers name,
        /// cost, area, rate and unit ids. A Material is then found by id or else by name, and the
        /// session material for it is updated or inserted. Only when no Material exists is one
        /// created, and only if no step set isError and the unit ids, org, form and conversion
        /// factor are all usable.
        /// </summary>
        public long? InsertIntoSessionMaterial(IViewModel viewmodel, int? materialId)
        {
            int typeId = 0;
            int? formId = 0;
            string productName = string.Empty;
            string accountString = string.Empty;
            string amount = string.Empty;
            string unitCostUnit = string.Empty;
            double? unitCostValue = null;
            double? productDensity = null;
            double? densityValue = null;
            decimal areaValue = 0;
            int purchaseUnitOfMeasureId = 0;
            int appliedUnitOfMeasureId = 0;
            double conversionFactor = 0;
            // Organisation of the current farm; a null value prevents a new Material from being
            // created below.
            long? orgId = FarmMaster.GetOrgID(ViewModelBag.FarmMasterId); ;
            bool isError = false;

            #region Common Values

            // Any other view model type leaves typeId 0 and zero unit ids, so no new Material can
            // be created for it.
            if (viewmodel is SeedDetailViewModel)
            {
                SeedDetailViewModel seedDetailViewModel = (SeedDetailViewModel)viewmodel;
                typeId = (int)Material.CfMaterialTypes.Seed;
                formId = (int)Material.CfMaterialForms.Seed;

                productName = seedDetailViewModel.Variety;
                
                //Without a material id the material insert fails, so flag it as an error
                if (materialId == null)
                {
                    isError = true;
                }

                decimal? costPerUnit = seedDetailViewModel.CostPerUnit;
                unitCostValue = Util.MitevexConvert.ToDouble(costPerUnit.ToString());
                unitCostUnit = seedDetailViewModel.CostPerUnitUnits;
                
                seedDetailViewModel.ConvertDbArea();
                // The nullable variable is reused here to hold the seed's database area, which
                // becomes the session material area.
                costPerUnit = seedDetailViewModel.Area;
                areaValue = costPerUnit.GetValueOrDefault();

                densityValue = seedDetailViewModel.Rate;

                amount = seedDetailViewModel.UnitString;

                #region find target rate

                // For seeds, the purchase unit comes from the cost unit and the applied unit comes
                // from the yield unit of the seed's Units id. A missing or unknown unit sets
                // isError, which only matters if a new Material has to be created.
                if (!string.IsNullOrEmpty(seedDetailViewModel.CostPerUnitUnits))
                {
                    purchaseUnit = Unit.GetUnitOfMeasureAbbrev(seedDetailViewModel.CostPerUnitUnits);

                    DataModel.UnitOfMeasure purchaseUnitObj = DataModel.UnitOfMeasure.GetByAbbrev(purchaseUnit);
                    if (purchaseUnitObj != null)
                    {
                        purchaseUnitOfMeasureId = purchaseUnitObj.ID;
                    }
                    else
                    {
                        //Not Found in DataBase
                        isError = true;
                    }
                }
                else
                {
                    isError = true;
                }

                int? unitsId = seedDetailViewModel.Units;

                if (unitsId != null)
                {
                   unitsId = seedDetailViewModel.Units;
                   // The company id is passed as -1 when the current farm has none.
                   DataModel.YieldUnitsOfMeasure yieldUnitOfMeasure = DataModel.YieldUnitsOfMeasure.GetById((int)unitsId, ViewModelBag.CurrentFarm.CmpId ?? -1);
                   if (yieldUnitOfMeasure != null)
                   {
                       appliedUnit = Mitevex.Core.Util.Unit.GetUnitOfMeasureAbbrev(Util.ProductRate.UnitOfMeasureFromRateUnit(
                               yieldUnitOfMeasure.yum_abbreviation));

                       DataModel.UnitOfMeasure appliedUnitObj = DataModel.UnitOfMeasure.GetByAbbrev(appliedUnit);
                       if (appliedUnitObj != null)
                       {
                           appliedUnitOfMeasureId = appliedUnitObj.ID;
                       }
                       else
                       {
                           //Not Found in DataBase
                           isError = true;
                       }
                   }
                   else
                   {
                       isError = true;
                   }
                }
                else
                {
                    isError = true;
                }

                // Computed even after an error; a factor of 0 also blocks creating a Material.
                conversionFactor = Unit.GetConversionFactor(purchaseUnit, appliedUnit);
                #endregion
            }

            else if (viewmodel is SoilPlacementActualViewModel)
            {
                // For fertilizers, the form comes from FertilizerTypeId: Dry and Liquid keep their
                // form and NH3 maps to the Fertilizer form. Any other type gives null, which
                // blocks creating a Material.
                SoilPlacementActualViewModel soilPlacementActualViewModel = (SoilPlacementActualViewModel)viewmodel;
                typeId = (int)Material.CfMaterialTypes.Fertilizer;

                formId = GetFormIDForFertilizer(soilPlacementActualViewModel.FertilizerTypeId.GetValueOrDefault());

                // An NH3 analysis flags an error and leaves productName empty, but cost and rate
                // are still gathered for use with an existing Material.
                if (soilPlacementActualViewModel.Analysis == (int)SoilPlacementActualViewModel.FerilizerType.NH3)
                {
                    isError = true;
                }
                else if (soilPlacementActualViewModel.ActualApplications != null && soilPlacementActualViewModel.ActualApplications.Count > 0)
                {
                    // ActualApplications[0] is read here only when at least one application exists.
                    productName = soilPlacementActualViewModel.ActualApplications[0].ProductString;

                    if (soilPlacementActualViewModel.ActualApplications[0].PrdId != null)
                    {
                        FertilizerProduct prod = FertilizerProduct.GetById((int)soilPlacementActualViewModel.ActualApplications[0].PrdId);

                        if (prod != null)
                            productDensity = prod.prd_density;
                    }
                }

                // Only the first actual application supplies price and product. With none,
                // unitCostValue stays null and counts as 0 when the session material cost is
                // computed.
                if (soilPlacementActualViewModel.ActualApplications != null && soilPlacementActualViewModel.ActualApplications.Count > 0)
                {
                    decimal? costPerUnit = soilPlacementActualViewModel.ActualApplications[0].Price;
                    unitCostValue = Util.MitevexConvert.ToDouble(costPerUnit.ToString());

                    // Prices for the NH3 form are converted to the account's lb or kg basis and
                    // scaled by 0.82 in GetConvertedUnitCostForNH3Fertilizer before use.
                    if (formId == (int)Material.CfMaterialForms.Fertilizer)
                    {
                        unitCostValue = GetConvertedUnitCostForNH3Fertilizer(unitCostValue, soilPlacementActualViewModel.GetUnitCostUnit(),
                                            productDensity);
                    }
                }

                unitCostUnit = soilPlacementActualViewModel.GetUnitCostUnit();
                
                soilPlacementActualViewModel.ConvertDbArea();
                decimal? area = soilPlacementActualViewModel.Area;
                areaValue = area.GetValueOrDefault();

                // The display rate becomes the density value; for the NH3 form it is scaled by
                // 0.82, so 100 becomes 82.
                decimal? displayrate = soilPlacementActualViewModel.DisplayRate;
                densityValue = Util.MitevexConvert.ToDouble(displayrate.GetValueOrDefault().ToString());

                //Apply the NH3 nitrogen constant to the rate
                if (formId == (int)Material.CfMaterialForms.Fertilizer)
                {
                    densityValue = densityValue * .82;
                }

                amount = soilPlacementActualViewModel.AcutalUnitOfMeasureString;

                #region find target rate

                // These helpers pick the unit abbreviations into purchaseUnit and appliedUnit,
                // which the conversion factor below then reads together with the product density.
                int? purchaseIds = GetPurchaseUofMIDForFertilizer(formId);

                if (purchaseIds != null)
                {
                    purchaseUnitOfMeasureId = (int)purchaseIds;
                }
                else
                {
                    //Not Found in DataBase
                    isError = true;
                }

                int? appliedId = GetAppliedUofMIDForFertilizer(formId, soilPlacementActualViewModel.AcutalUnitOfMeasureString);

                if (appliedId != null)
                {
                    appliedUnitOfMeasureId = (int)appliedId;
                }
                else
                {
                    //Not Found in DataBase
                    isError = true;
                }
                
                conversionFactor = Unit.GetConversionFactor(purchaseUnit, appliedUnit, productDensity);
                
                #endregion
            }

            else if (viewmodel is PesticideApplicationViewModel)
            {
                // The pesticide form is Dry when the cost unit is a mass unit and Liquid
                // otherwise. Pesticide must not be null, because its Name is read directly.
                PesticideApplicationViewModel pesticideApplicationViewModel = (PesticideApplicationViewModel)viewmodel;
                typeId = (int)Material.CfMaterialTypes.Pesticide;
                formId = GetFormIdForChemical(pesticideApplicationViewModel.CostUnits);

                productName = pesticideApplicationViewModel.Pesticide.Name;

                decimal? costPerUnit = pesticideApplicationViewModel.CostPerUnit;

                unitCostValue = Util.MitevexConvert.ToDouble(costPerUnit.ToString());
                unitCostUnit = (pesticideApplicationViewModel.CostUnits);

                pesticideApplicationViewModel.ConvertDbArea();
                // When the pesticide has no area, the current field's area is used, or 0 when that
                // is missing too.
                areaValue = pesticideApplicationViewModel.Area ?? ViewModelBag.CurrentField.Area.GetValueOrDefault();

                densityValue = pesticideApplicationViewModel.Rate;

                amount = (pesticideApplicationViewModel.Units);

                #region find target rate

                // Unlike the seed branch, an empty cost unit or rate unit does not set isError
                // here; the unit id stays 0, which still blocks creating a Material later.
                if (!string.IsNullOrEmpty(pesticideApplicationViewModel.CostUnits))
                {
                    purchaseUnit = Unit.GetUnitOfMeasureAbbrev(pesticideApplicationViewModel.CostUnits);
                    DataModel.UnitOfMeasure purchaseUnitObj = DataModel.UnitOfMeasure.GetByAbbrev(purchaseUnit);
                    if (purchaseUnitObj != null)
                    {
                        purchaseUnitOfMeasureId = purchaseUnitObj.ID;
                    }
                    else
                    {
                        //Not Found in DataBase
                        isError = true;
                    }
                }

                if (!string.IsNullOrEmpty(pesticideApplicationViewModel.Units))
                {
                    string rate = Util.ProductRate.UnitOfMeasureFromRateUnit(pesticideApplicationViewModel.Units);
                    appliedUnit = Unit.GetUnitOfMeasureAbbrev(rate);
                    DataModel.UnitOfMeasure appliedUnitObj = DataModel.UnitOfMeasure.GetByAbbrev(appliedUnit);
                    if (appliedUnitObj != null)
                    {
                        appliedUnitOfMeasureId = appliedUnitObj.ID;
                    }
                    else
                    {
                        //Not Found in DataBase
                        isError = true;
                    }
                }

                conversionFactor = Unit.GetConversionFactor(purchaseUnit, appliedUnit);

                #endregion
            }

            #endregion
            
            // Only a null result from the id lookup, not an empty list, sends control to the name
            // lookup.
            List<Material> materials = null;

            if (materialId != null)
            {
                materials = Material.GetByTypeAndId(orgId, typeId, (int)materialId);
            }

            if (materials == null)
            {
                // A Material found by name gets the record's id written into the link column for
                // its type and is saved, even when materialId is null; only the first match is
                // changed.
                materials = Material.GetByTypeAndName(orgId, typeId, productName);

                //Phase I- temp fix
                if (materials != null && materials.Count > 0)
                {
                    if (typeId == (int)Material.CfMaterialTypes.Seed)
                    {
                        materials[0].ads_CropVariety_ID = materialId;
                    }
                    else if (typeId == (int)Material.CfMaterialTypes.Fertilizer)
                    {
                        materials[0].ads_FertilizerProducts_ID = materialId;
                    }
                    else if (typeId == (int)Material.CfMaterialTypes.Pesticide)
                    {
                        materials[0].ads_Pesticides_ID = materialId;
                    }

                    materials[0].Update();
                }
            }

            // Session materials are reloaded so that the match on CfMaterialID sees the rows
            // currently saved for this session; only the first Material found is used.
            if (materials != null && materials.Count > 0)
            {
                //Get session materials 
                GetSessionMaterials();
                // The update and insert branches compute the same values: the target rate per
                // hectare, the quantity from area and rate, the unit cost from
                // GetUnitCostForSessionMaterial, and the total cost from rate, area and unit cost.
                SessionMaterialViewModel sessionMaterial = sessionMaterials.Where(x => x.CfMaterialID == materials[0].ID).FirstOrDefault();

                if (sessionMaterial != null)
                {
                    sessionMaterial.SessionID = this.ID;
                    sessionMaterial.CfMaterialID = materials[0].ID;
                    sessionMaterial.TargetRate = this.GetTargetRateForSessionMaterial(densityValue, amount, productDensity);
                    sessionMaterial.Area = areaValue;
                    sessionMaterial.Quantity = this.GetQuantityForSessionMaterial(areaValue, sessionMaterial.TargetRate);
                    sessionMaterial.UnitCost = this.GetUnitCostForSessionMaterial(unitCostValue.GetValueOrDefault(),
                            unitCostUnit, typeId, formId, productDensity);
                    sessionMaterial.TotalCost = this.GetTotalCostForSessionMaterial(sessionMaterial.TargetRate, areaValue, sessionMaterial.UnitCost);
                    sessionMaterial.Update();
                    return sessionMaterial.ID;
                }
                else
                {
                    //create a new session Material
                    SessionMaterialViewModel newSessionMaterial = new SessionMaterialViewModel();

                    newSessionMaterial.SessionID = this.ID;
                    newSessionMaterial.CfMaterialID = materials[0].ID;
                    newSessionMaterial.TargetRate = this.GetTargetRateForSessionMaterial(densityValue, amount, productDensity);
                    newSessionMaterial.Area = areaValue;
                    newSessionMaterial.Quantity = this.GetQuantityForSessionMaterial(areaValue, newSessionMaterial.TargetRate);
                    newSessionMaterial.UnitCost = this.GetUnitCostForSessionMaterial(unitCostValue.GetValueOrDefault(),
                            unitCostUnit, typeId, formId, productDensity);
                    newSessionMaterial.TotalCost = this.GetTotalCostForSessionMaterial(newSessionMaterial.TargetRate, areaValue, newSessionMaterial.UnitCost);
                    newSessionMaterial.Insert();
                    return newSessionMaterial.ID;
                }
            }
            else
            {
                //create a material and then create a sessionMaterial record 
                //if product not found in the DB
                if (purchaseUnitOfMeasureId == 0 || appliedUnitOfMeasureId == 0 || orgId==null || formId==null || conversionFactor==0)
                {
                    isError = true;
                }

                // Without an error, the new Material is filled and saved first so that its ID
                // exists for the session material created after it; with an error the method falls
                // through and returns null.
                if (!isError)
                {
                    MaterialViewModel newMaterial = new MaterialViewModel();

                    newMaterial.OrgID = (long)orgId;
                    newMaterial.TypeID = typeId;
                    newMaterial.Name = productName;
                    newMaterial.FormID = (int)formId;
                    newMaterial.PurchaseUofMID = purchaseUnitOfMeasureId;
                    newMaterial.AppliedUofMID = appliedUnitOfMeasureId;
                    newMaterial.ConversionFactor = conversionFactor;
                    newMaterial.Density = productDensity;
                    newMaterial.UnitCost = unitCostValue;
                    // The material's default rate keeps the record's own measure unit per hectare,
                    // while session materials use the domain base unit; see the two target-rate
                    // helpers.
                    newMaterial.DefaultTargetRate = this.GetTargetRateForMaterial(densityValue, amount, productDensity);
                    newMaterial.UpdateUTC = DateTime.UtcNow;

                    if (typeId == (int)Material.CfMaterialTypes.Seed)
                    {
                        // For seeds, the master crop comes from the first crop type returned for
                        // the variety id; without a match, MasterCropID is left unset.
                        if (materialId != null)

                        {
                            // To find Master CropID
                            List<CodeCropType> mCropTypelist = CodeCropType.GetCropIdByCropVarietyId((int)materialId, ViewModelBag.CurrentFarm.CmpId ?? -1);
                            if (mCropTypelist != null && mCropTypelist.Count > 0)
                            {
                                newMaterial.MasterCropID = mCropTypelist[0].cct_id;
                            }
                        }
                        newMaterial.CropVarietyID = materialId;
                    }
                    else if (typeId == (int)Material.CfMaterialTypes.Fertilizer)
                    {
                        newMaterial.FertilizerProductsID = materialId;
                    }
                    else if (typeId == (int)Material.CfMaterialTypes.Pesticide)
                    {
                        newMaterial.PesticidesID = materialId;
                    }

                    newMaterial.FarmID = ViewModelBag.FarmMasterId;
                    newMaterial.Insert();

                    //Now create a new sessionMaterial
                    SessionMaterialViewModel sessionMaterial = new SessionMaterialViewModel();

                    sessionMaterial.SessionID = this.ID;
                    sessionMaterial.CfMaterialID = newMaterial.ID;
                    sessionMaterial.TargetRate = this.GetTargetRateForSessionMaterial(densityValue, amount, productDensity);
                    sessionMaterial.Area = areaValue;
                    sessionMaterial.Quantity = this.GetQuantityForSessionMaterial(areaValue, sessionMaterial.TargetRate);
                    sessionMaterial.UnitCost = this.GetUnitCostForSessionMaterial(unitCostValue.GetValueOrDefault(),
                            unitCostUnit, typeId, formId, productDensity);
                    sessionMaterial.TotalCost = this.GetTotalCostForSessionMaterial(sessionMaterial.TargetRate, areaValue, sessionMaterial.UnitCost);
                    sessionMaterial.Insert();
                    return sessionMaterial.ID;
                }

            }

            return null;
        }

        /// <summary>
        /// Chooses the fertilizer purchase unit: t or kg(N) when WeightMetric is true, ton or
        /// lbs(N) when it is false. When the setting is null, a farm in "US" gets the imperial
        /// units and any other country the metric ones. Returns that unit's id, or null when it is
        /// not in the UnitOfMeasure table. A form id matching no case keeps the abbreviation from
        /// an earlier call.
        /// </summary>
        private int? GetPurchaseUofMIDForFertilizer(int? formId)
        {
            int? result = null;

            if (accountSettings.WeightMetric != null)
            {
                if (accountSettings.WeightMetric == true)
                {
                    switch (formId)
                    {
                        case (int)Material.CfMaterialForms.Liquid:
                            purchaseUnit = "t";
                            break;
                        case (int)Material.CfMaterialForms.Dry:
                            purchaseUnit = "t";
                            break;
                        case (int)Material.CfMaterialForms.Fertilizer:
                            purchaseUnit = "kg(N)";
                            break;
                    }
                }
                else
                {
                    switch (formId)
                    {
                        case (int)Material.CfMaterialForms.Liquid:
                            purchaseUnit = "ton";
                            break;
                        case (int)Material.CfMaterialForms.Dry:
                            purchaseUnit = "ton";
                            break;
                        case (int)Material.CfMaterialForms.Fertilizer:
                            purchaseUnit = "lbs(N)";
                            break;
                    }

                }
            }
            else if (ViewModelBag.CurrentFarm.Country == "US")
            {
                switch (formId)
                {
                    case (int)Material.CfMaterialForms.Liquid:
                        purchaseUnit = "ton";
                        break;
                    case (int)Material.CfMaterialForms.Dry:
                        purchaseUnit = "ton";
                        break;
                    case (int)Material.CfMaterialForms.Fertilizer:
                        purchaseUnit = "lbs(N)";
                        break;
                }
            }
            else
            {
                switch (formId)
                {
                    case (int)Material.CfMaterialForms.Liquid:
                        purchaseUnit = "t";
                        break;
                    case (int)Material.CfMaterialForms.Dry:
                        purchaseUnit = "t";
                        break;
                    case (int)Material.CfMaterialForms.Fertilizer:
                        purchaseUnit = "kg(N)";
                        break;
                }
            }

            DataModel.UnitOfMeasure purchaseUnitObj = DataModel.UnitOfMeasure.GetByAbbrev(purchaseUnit);
            if (purchaseUnitObj != null)
            {
                result = purchaseUnitObj.ID;
            }

            return result;
        }

        /// <summary>
        /// Liquid fertilizer takes the measure part of its rate unit, dry always uses "lbs", and
        /// the NH3 form picks kg(N) or lbs(N) by the same settings-then-country rule as the
        /// purchase unit. The abbreviation stays in appliedUnit and its id, or null, is returned.
        /// </summary>
        private int? GetAppliedUofMIDForFertilizer(int? formId, string actualUnitOfMeasureString)
        {
            //In case of Fertilizers - Both Fertilizer and NH3 the rate units can be any (lbs/gal, kg/ha, gal/ac etc)
            int? result = null;

            switch (formId)
            {
                case (int)Material.CfMaterialForms.Liquid:
                    appliedUnit = Unit.GetUnitOfMeasureAbbrev(Util.ProductRate.UnitOfMeasureFromRateUnit(actualUnitOfMeasureString));
                    break;
                case (int)Material.CfMaterialForms.Dry:
                    appliedUnit = "lbs";
                    break;
                case (int)Material.CfMaterialForms.Fertilizer:
                    if (accountSettings.WeightMetric != null)
                    {
                        if (accountSettings.WeightMetric == true)
                        {
                            appliedUnit = "kg(N)";
                        }
                        else
                        {
                            appliedUnit = "lbs(N)";
                        }
                    }
                    else if (ViewModelBag.CurrentFarm.Country == "US")
                    {
                        appliedUnit = "lbs(N)";
                    }
                    else
                    {
                        appliedUnit = "kg(N)";
                    }
                    break;
            }

            DataModel.UnitOfMeasure appliedUnitObj = DataModel.UnitOfMeasure.GetByAbbrev(appliedUnit);
            if (appliedUnitObj != null)
            {
                result = appliedUnitObj.ID;
            }

            return result;
        }

        /// <summary>
        /// Normalises the unit to its abbreviation and returns the base unit of that unit's domain;
        /// returns an empty string when the unit or its domain is not found.
        /// </summary>
        private string GetBaseUnitForApplied(string unitApplied)
        {
            string result = string.Empty;

            unitApplied = Unit.GetUnitOfMeasureAbbrev(unitApplied);
            DataModel.UnitOfMeasure uom = DataModel.UnitOfMeasure.GetByAbbrev(unitApplied);
            if (uom != null)
            {
                if (uom.DomainID != null)
                {
                    result = DataModel.UnitOfMeasure.GetBaseUnitByDomainID(uom.DomainID.Value);
                }
            }

            return result;
        }

        /// <summary>
        /// Maps the fertilizer type of a soil placement to a material form; NH3 becomes the
        /// Fertilizer form, which the unit helpers give nitrogen units such as kg(N).
        /// </summary>
        private int? GetFormIDForFertilizer(int formId)
        {
            switch (formId)
            {
                case (int)SoilPlacementActualViewModel.FerilizerType.Dry ://dry
                    return (int)Material.CfMaterialForms.Dry;
                case (int)SoilPlacementActualViewModel.FerilizerType.Liquid://liquid
                    return (int)Material.CfMaterialForms.Liquid;
                case (int)SoilPlacementActualViewModel.FerilizerType.NH3://NH3
                    return (int)Material.CfMaterialForms.Fertilizer;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Defaults to Liquid; only a cost unit found in the table with the Mass domain makes it
        /// Dry, so an unknown unit counts as Liquid.
        /// </summary>
        private int GetFormIdForChemical(string unitApplied)
        {
            int formId = (int)Material.CfMaterialForms.Liquid;
            unitApplied = Unit.GetUnitOfMeasureAbbrev(unitApplied);
            DataModel.UnitOfMeasure uom = DataModel.UnitOfMeasure.GetByAbbrev(unitApplied);
            if (uom != null)
            {
                if (uom.DomainID == UnitDomain.Mass)
                {
                    formId = (int)Material.CfMaterialForms.Dry;
                }
            }
            return formId;
        }

        /// <summary>
        /// Splits a rate unit into its measure and area parts, rebuilds it as abbreviation/area,
        /// and converts the rate to the measure's domain base unit per hectare. Density is passed
        /// when given so that volume and mass can be converted, and bushelToTonne is always null
        /// from the calls in this class. If no base unit is found, the target unit becomes just
        /// "/ha".
        /// </summary>
        private double GetTargetRateForSessionMaterial(double? rate, string rateUnit, double? density = null, decimal? bushelToTonne = null)
        {
            double result = 0;
            var rateUnitOfMeasureAbbrev = Util.ProductRate.UnitOfMeasureFromRateUnit(rateUnit);
            var areaUnitAbbrev = Util.ProductRate.AreaUnitFromRateUnit(rateUnit);

            // find the score unit
            rateUnit = Unit.GetUnitOfMeasureAbbrev(rateUnitOfMeasureAbbrev) + "/" + areaUnitAbbrev;
            var scoreUnit = this.GetBaseUnitForApplied(rateUnitOfMeasureAbbrev);

            // The rate and density go through strings to move between double and decimal.
            if (density != null)
            {
                result = Util.MitevexConvert.ToDouble(Util.ProductRate.
                                ConvertRate(rateUnit, scoreUnit + "/ha", Util.MitevexConvert.ToDecimal(rate.GetValueOrDefault().ToString()),
                                        Util.MitevexConvert.ToDecimal(density.GetValueOrDefault().ToString()), bushelToTonne).Rate.ToString());
            }
            else
            {
                result = Util.MitevexConvert.ToDouble(Util.ProductRate.
                                ConvertRate(rateUnit, scoreUnit + "/ha", Util.MitevexConvert.ToDecimal(rate.GetValueOrDefault().ToString()),
                                        null, bushelToTonne).Rate.ToString());
            }

            return result;
        }

        /// <summary>
        /// Like GetTargetRateForSessionMaterial, but keeps the rate's own measure unit and converts
        /// only the area part to hectares; used for a new Material's default rate.
        /// </summary>
        private double GetTargetRateForMaterial(double? rate, string rateUnit, double? density = null, decimal? bushelToTonne = null)
        {
            double result = 0;
           
            var rateUnitOfMeasureAbbrev = Unit.GetUnitOfMeasureAbbrev(Util.ProductRate.UnitOfMeasureFromRateUnit(rateUnit));
            var areaUnitAbbrev = Util.ProductRate.AreaUnitFromRateUnit(rateUnit);

            rateUnit = rateUnitOfMeasureAbbrev + "/" + areaUnitAbbrev;

            if (density != null)
            {
                result = Util.MitevexConvert.ToDouble(Util.ProductRate.
                                ConvertRate(rateUnit, rateUnitOfMeasureAbbrev + "/ha", Util.MitevexConvert.ToDecimal(rate.GetValueOrDefault().ToString()),
                                        Util.MitevexConvert.ToDecimal(density.GetValueOrDefault().ToString()),bushelToTonne).Rate.ToString());
            }
            else
            {
                result = Util.MitevexConvert.ToDouble(Util.ProductRate.
                                ConvertRate(rateUnit, rateUnitOfMeasureAbbrev + "/ha", Util.MitevexConvert.ToDecimal(rate.GetValueOrDefault().ToString()),
                                        null,bushelToTonne).Rate.ToString());
            }

            return result;
        }

        /// <summary>
        /// Converts the database area to hectares through ConvertToDisplayArea with "ha" and
        /// multiplies it by the per-hectare target rate; e.g. 10 ha at 2.5 per ha gives 25.
        /// </summary>
        private double GetQuantityForSessionMaterial(decimal area, double targetRate)
        {
            //May not be able to insert the calculated quantity into DB - due to table schema constraint  
            area = Util.Unit.ConvertToDisplayArea("ha", area);
            return Mitevex.Core.Util.MitevexConvert.ToDouble(area.ToString()) * targetRate;
        }

        /// <summary>
        /// Total cost is rate times hectares times unit cost; e.g. 2 per ha over 10 ha at 3 per
        /// unit gives 60.
        /// </summary>
        private decimal GetTotalCostForSessionMaterial(double targetRate, decimal area, decimal unitCost)
        {
            //May not be able to insert the calculated totalCost into DB - due to table schema constraint  
            area = Util.Unit.ConvertToDisplayArea("ha", area);
            return Mitevex.Core.Util.MitevexConvert.ToDecimal(targetRate.ToString()) * area * unitCost;
        }

        /// <summary>
        /// Normalises the cost unit and finds the base unit of its domain. It then maps ton to T
        /// and t to MT, and for the NH3 fertilizer form it replaces the unit with kg or lb by the
        /// settings-then-country rule. The value is passed to Util.Unit.Convert, with the density
        /// when it is known.
        /// </summary>
        private decimal GetUnitCostForSessionMaterial(double unitCostValue, string unitCostUnit, 
            int typeId, int? formId, double? density = null)
        {
            decimal unitCost = 0;

            //Convert string to symbol
            unitCostUnit = Unit.GetUnitOfMeasureAbbrev(unitCostUnit);
            // toSymbol is taken from the normalised unit before the remapping below, so it
            // reflects the unit as stored.
            string toSymbol = GetBaseUnitForApplied(unitCostUnit);
                        
            //work around  - because we are storing data in different types of units
            // FROM SYMBOL
            // "MT" From Metric
            // "T" From US
            if (unitCostUnit == "ton")
            {
                unitCostUnit = "T";
            }
            else if (unitCostUnit == "t")
            {
                unitCostUnit = "MT";
            }
            // TO SYMBOL 
            // "lb" for NH3 
            // "kg" For NH3
            if (typeId == (int)Material.CfMaterialTypes.Fertilizer)
            {
                if (formId == (int)Material.CfMaterialForms.Fertilizer)
                {
                    if (accountSettings.WeightMetric != null)
                    {
                        if (accountSettings.WeightMetric == true)
                        {
                            unitCostUnit = "kg";
                        }
                        else
                        {
                            unitCostUnit = "lb";
                        }
                    }
                    else if (ViewModelBag.CurrentFarm.Country == "US")
                    {
                        unitCostUnit = "lb";
                    }
                    else
                    {
                        unitCostUnit = "kg";
                    }
                }
            }

           
            if (density != null)
            {
                unitCost = Util.Unit.Convert(toSymbol, unitCostUnit,
                                            Util.MitevexConvert.ToDecimal(unitCostValue.ToString()),
                                            Util.MitevexConvert.ToDecimal(density.GetValueOrDefault().ToString()));
            }
            else
            {
                unitCost = Util.Unit.Convert(toSymbol, unitCostUnit,
                                            Util.MitevexConvert.ToDecimal(unitCostValue.ToString()), null);
            }
            return unitCost;
        }

        /// <summary>
        /// Picks kg or lb by settings and then by country, and converts the price between that unit
        /// and the cost unit, with the density when it is known. The result is then scaled by 0.82,
        /// so 0.50 becomes 0.41.
        /// </summary>
        private double? GetConvertedUnitCostForNH3Fertilizer(double? unitCost, string unitCostUnit, double? density = null)
        {
            string toSymbol = string.Empty;

            if (accountSettings.WeightMetric != null)
            {
                if (accountSettings.WeightMetric == true)
                {
                    toSymbol = "kg";
                }
                else
                {
                    toSymbol = "lb";
                }
            }
            else if (ViewModelBag.CurrentFarm.Country == "US")
            {
                toSymbol = "lb";
            }
            else
            {
                toSymbol = "kg";
            }

            if (density != null)
            {
                unitCost = Mitevex.Core.Util.MitevexConvert.ToDouble(Util.Unit.Convert(toSymbol, unitCostUnit,
                                            Util.MitevexConvert.ToDecimal(unitCost.ToString()),
                                            Util.MitevexConvert.ToDecimal(density.GetValueOrDefault().ToString())).ToString());
            }
            else
            {
                unitCost = Mitevex.Core.Util.MitevexConvert.ToDouble(Util.Unit.Convert(toSymbol, unitCostUnit,
                                            Util.MitevexConvert.ToDecimal(unitCost.ToString()), null).ToString());
            }

            //Multiply by NH3 nitrogen constant - 0.82
            return unitCost * 0.82;
        }

        /// <summary>
        /// Removes the session and everything attached to it, with no isNew check and no exception
        /// for records open elsewhere. Every list is reloaded first so the deletes hit the rows
        /// currently saved, and the children go before the session and task rows. Pesticides come
        /// from GetPesticides, so with a current product app in ViewModelBag, its pesticide
        /// applications are the ones deleted.
        /// </summary>
        public void DeleteSession()
        { 
            this.GetSeeds();
            this.GetFertilizers();
            this.GetPesticides();
            this.GetAssets();
            this.GetImplements();
            this.GetOperators();
            this.GetOtherExpenses();
            this.GetSessionMaterials();

            foreach (SeedDetailViewModel seed in this.seeds)
            {
                seed.Delete();
            }
            foreach (SoilPlacementActualLightViewModel fertilizer in this.fertilizers)
            {
                fertilizer.Delete(fertilizer.Id);
            }
            foreach (PesticideApplicationViewModel pesticide in this.pesticides)
            {
                pesticide.Delete();
            }
            foreach (SessionImplementViewModel implement in this.implements)
            {
                implement.Delete();
            }
            foreach (SessionAssetViewModel asset in this.assets)
            {
                asset.Delete();
            }
            foreach (SessionOperatorViewModel Operator in this.operators)
            {
                Operator.Delete();
            }
            // The condition and product application are deleted only once they have been saved.
            if (this.Condition.SessionID != 0)
            {
                this.Condition.Delete();
            }
            if (this.ProductApp.Id != 0)
            {
                this.ProductApp.Delete();
            }
            // otherExpenses is reloaded at the start of this method, so this loop uses the
            // session's current expenses.
            foreach (OtherExpensesViewModel expenses in this.otherExpenses)
            {
                expenses.Delete();
            }
            foreach (SessionMaterialViewModel sessionMaterial in this.sessionMaterials)
            {
                sessionMaterial.Delete();
            }

            if (model != null)
            {
                model.Delete();
            }

            if (taskModel != null)
            {
                taskModel.Delete();
            }

        }

        /// <summary>
        /// Removes a session only while isNew is true. Seeds, fertilizers and other expenses open
        /// in a detail page, matched through ViewModelBag ids, are detached by clearing their
        /// session and material ids rather than deleted. The other children, the product
        /// application in the cases below, the session materials, and finally the session and task
        /// rows are deleted.
        /// </summary>
        public void Delete()
        {
           //Please checkout the condition before making any change to this code !!!! 
            if (isNew == false)
                return ;

            this.GetSeeds();
            this.GetFertilizers();
            this.GetPesticides();
            this.GetAssets();
            this.GetImplements();
            this.GetOperators();
            this.GetOtherExpenses();
            this.GetSessionMaterials();

            foreach (SeedDetailViewModel seed in this.seeds)
            {
                //Checks if the user has click on the dataform or 
                //clicked the seed panel to go to seed detail page
                if (ViewModelBag.SeedApplicationId != seed.Id)
                {
                    seed.Delete();
                }
                else
                {
                    // Detaching clears the session and material ids and saves, so the seed record
                    // itself stays.
                    seed.SessionId = null;
                    seed.MaterialId = null;
                    seed.Update();
                }
            }

            foreach (SoilPlacementActualLightViewModel fertilizer in this.fertilizers)
            {
                //Checks if the user has click on the dataform or 
                //clicked the fertilizer panel to go to fertilizer detail page
                if (ViewModelBag.SoilPlacementActualId != fertilizer.Id)
                {
                    fertilizer.Delete(fertilizer.Id);
                }
                else
                {
                    SoilPlacementActualViewModel fullFertilizer = new SoilPlacementActualViewModel();
                    fullFertilizer.Get(fertilizer.Id);

                    fullFertilizer.SessionId = null;
                    fullFertilizer.MaterialId = null;
                    fullFertilizer.Update();          
                }
                
            }

            // A pesticide is deleted only when a product app is being edited and the pesticide
            // belongs to a different one; with no current product app, or with a matching pad id,
            // it is detached instead.
            foreach (PesticideApplicationViewModel pesticide in this.pesticides)
            {
                //Checks if the user has click on the dataform goto pesticide detail page
                //1. when you add a new session and a new product (pesticide) app but does not save it 
                //2. the moment you are editing the pesticide and go to edit the session 
                // in the case of the above and if the product app is not saved into the database we donot have 
                // a valid pad id in the session pesticide so it wont go to the pesticide detail page check to make 
                // sure the pad id is not zero 
                if (ViewModelBag.CurrentProductApp != null && 
                    ViewModelBag.CurrentProductApp.Id != pesticide.PadId)
                {
                    pesticide.Delete();
                }
                else
                {
                    pesticide.SessionId = null;
                    pesticide.MaterialId = null;
                    pesticide.Update();
                }
            }

            foreach (SessionImplementViewModel implement in this.implements)
            {
                implement.Delete();
            }
            foreach (SessionAssetViewModel asset in this.assets)
            {
                asset.Delete();
            }
            foreach (SessionOperatorViewModel Operator in this.operators)
            {
                Operator.Delete();
            }
            if (this.Condition.SessionID != 0)
            {
                this.Condition.Delete();
            }
            // The session's own product application and its pesticides are removed when it has
            // been saved and differs from the one being edited, and always in the ActualizeRec
            // context; in that context the Id check below still skips an unsaved one.
            if ((this.ProductApp.Id != 0 &&
                  ViewModelBag.CurrentProductApp != null &&
                  ViewModelBag.CurrentProductApp.Id != this.ProductApp.Id) ||
                 ViewModelBag.ProductApplicationContext == ProductAppContexts.ActualizeRec)
            {
                //Delete all the pesticides session
                foreach (PesticideApplicationViewModel pesticide in this.ProductApp.PesticideApplications)
                {
                    pesticide.Delete();
                }
                if (this.ProductApp.Id != 0)
                {
                    this.ProductApp.Delete();
                }
            }

            // Pesticides with pad id 0 are removed from the current product app, or from this
            // session's list when there is none; a current product app with no pesticides is
            // itself deleted if it has been saved.
            if (ViewModelBag.CurrentProductApp != null)
            {
                //in the case of seeding the pestiices pad id is zero so you should not be deleting the pesticies apps 
                //if the they are seeding pesticides
                if (ViewModelBag.CurrentProductApp.PesticideApplications.Count > 0)
                {
                    foreach (PesticideApplicationViewModel pesticide in ViewModelBag.CurrentProductApp.PesticideApplications)
                    {
                        if (pesticide.PadId == 0)
                            pesticide.Delete();
                    }
                }
                else
                {
                    if (ViewModelBag.CurrentProductApp.Id != 0)
                    {
                        ViewModelBag.CurrentProductApp.Delete();
                    }
                }
            }
            else
            {
                //in the case of seeding the pestiices pad id is zero so you should not be deleting the pesticies apps 
                //if the they are seeding pesticides
                foreach (PesticideApplicationViewModel pesticide in this.pesticides)
                {
                    if (pesticide.PadId == 0)
                        pesticide.Delete();
                }
            }


            // The expense open in the detail page, matched by ViewModelBag.OtherExpenseId, is
            // detached; every other expense is deleted.
            foreach (OtherExpensesViewModel expenses in this.otherExpenses)
            {
                if (ViewModelBag.OtherExpenseId != expenses.Id)
                {
                    expenses.Delete();
                }
                else
                {
                    expenses.MaterialId = null;
                    expenses.SessionId = null;
                    expenses.Update();
                }
            }

            foreach (SessionMaterialViewModel sessionMaterial in this.sessionMaterials)
            {
                sessionMaterial.Delete();
            }

            if (model != null)
            {
                model.Delete();
            }

            if (taskModel != null)
            {
                taskModel.Delete();
            }

        }

        /// <summary>
        /// Replaces the list with a fresh query result. The old list object is cleared first, so
        /// callers still holding it see it empty. No origin snapshot is kept for session materials.
        /// </summary>
        public void GetSessionMaterials()
        {
            this.sessionMaterials.Clear();
            this.sessionMaterials = SessionMaterialViewModel.GetBySessionId(this.ID);
        }

        /// <summary>
        /// Rebuilds the current seeds from the database on every call; the origin list is filled
        /// from the same rows only on the first call, as separate view model objects.
        /// </summary>
        public void GetSeeds()
        {
            List<SeedDetail> seeds = Session.GetSeeds(ID);
            this.seeds.Clear();
            foreach (SeedDetail d in seeds)
            {
                this.seeds.Add(new SeedDetailViewModel(d));
            }

            if (this.originSeeds == null)
            {
                this.originSeeds = new List<SeedDetailViewModel>();
                foreach (SeedDetail d in seeds)
                {
                    this.originSeeds.Add(new SeedDetailViewModel(d));
                }
            }
        }


        /// <summary>
        /// Same pattern as GetSeeds, applied to other expenses.
        /// </summary>
        public void GetOtherExpenses()
        {
            List<OtherExpense> expenses = Session.GetOtherExpenses(ID);
            this.otherExpenses.Clear();
            foreach (OtherExpense d in expenses)
            {
                this.otherExpenses.Add(new OtherExpensesViewModel(d));
            }

            if (this.originOtherExpenses == null)
            {
                this.originOtherExpenses = new List<OtherExpensesViewModel>();
                foreach (OtherExpense d in expenses)
                {
                    this.originOtherExpenses.Add(new OtherExpensesViewModel(d));
                }
            }
        }

        /// <summary>
        /// Same pattern as GetSeeds, applied to fertilizers through their light view.
        /// </summary>
        public void GetFertilizers()
        {
            List<SoilPlacementActualLight> Spas = Session.GetFertilizers(ID);
            this.fertilizers.Clear();
            foreach (SoilPlacementActualLight d in Spas)
            {
                this.fertilizers.Add(new SoilPlacementActualLightViewModel(d));
            }

            if (this.originFertilizers == null)
            {
                this.originFertilizers = new List<SoilPlacementActualLightViewModel>();
                foreach (SoilPlacementActualLight d in Spas)
                {
                    this.originFertilizers.Add(new SoilPlacementActualLightViewModel(d));
                }
            }
        }

        /// <summary>
        /// Takes pesticides from the product app in ViewModelBag when one is being edited.
        /// Otherwise it reads the session's own rows and then rebuilds ProductApp from the last
        /// non-null pad id found. Both paths clear the list first.
        /// </summary>
        public void GetPesticides()
        {
            pesticides.Clear();

            if (ViewModelBag.CurrentProductApp != null)
            {
                ViewModelBag.CurrentProductApp.GetAllPesticideApplications();
                ProductApp = ViewModelBag.CurrentProductApp;
                if (ProductApp.PesticideApplications != null)
                {
                    // These are the product app's own objects, not copies, so edits to them change
                    // CurrentProductApp; the origin list gets copies made through a FromViewModel
                    // round trip.
                    foreach (PesticideApplicationViewModel d in ProductApp.PesticideApplications)
                    {
                        pesticides.Add(d);
                    }

                    if (this.originPesticides == null)
                    {
                        this.originPesticides = new List<PesticideApplicationViewModel>();
                        foreach (PesticideApplicationViewModel d in ProductApp.PesticideApplications)
                        {
                            this.originPesticides.Add(new PesticideApplicationViewModel((PesticideApplication)d.FromViewModel()));
                        }
                    }
                } 
            }
            else
            {
                List<PesticideApplication> PAs = Session.GetPesticides(ID);
                int padId = 0 ;
                // When rows carry different pad ids, the last one wins; pad ids null, 7, 9 leave
                // padId at 9.
                foreach (PesticideApplication d in PAs)
                {
                    pesticides.Add(new PesticideApplicationViewModel(d));

                    if (d.pta_pad_id != null)
                    {
                        padId = d.pta_pad_id.GetValueOrDefault();
                    }
                }

                if (this.originPesticides == null)
                {
                    this.originPesticides = new List<PesticideApplicationViewModel>();
                    foreach (PesticideApplication d in PAs)
                    {
                        this.originPesticides.Add(new PesticideApplicationViewModel(d));
                    }
                }

                //delete the product app
                if (this.ProductApp != null)
                {
                    // A product app loaded earlier that is left with no pesticide applications is
                    // deleted before ProductApp is replaced.
                    if (this.ProductApp.Id != 0)
                    {
                        this.ProductApp.GetAllPesticideApplications();
                        if (this.ProductApp.PesticideApplications == null || this.ProductApp.PesticideApplications.Count == 0)
                        {
                            this.ProductApp.Delete();
                        }
                    }
                }

                // ProductApp is always a new object here; with padId 0 it stays unsaved with Id 0,
                // which the checks in Update and Delete treat as absent.
                ProductApp = new ProductApplicationDetailViewModel();
                if (padId != 0)
                {
                    ProductApp.Get(padId);
                }
            }
        }

        /// <summary>
        /// The origin snapshot comes from a second query, so it holds objects separate from those
        /// in the current list.
        /// </summary>
        public void GetImplements()
        {
            implements.Clear();
            implements = SessionImplementViewModel.GetBySessionId(ID);
            if (this.originImplements == null)
            {
                this.originImplements = SessionImplementViewModel.GetBySessionId(ID);
            }
        }

        /// <summary>
        /// Same pattern as GetImplements, applied to assets.
        /// </summary>
        public void GetAssets()
        {
            assets.Clear();
            assets = SessionAssetViewModel.GetBySessionId(ID);
            if (this.originAssets == null)
            {
                this.originAssets = SessionAssetViewModel.GetBySessionId(ID);
            }
        }

        /// <summary>
        /// Same pattern as GetImplements, applied to operators.
        /// </summary>
        public void GetOperators()
        {
            operators.Clear();
            operators = SessionOperatorViewModel.GetBySessionID(ID);
            if (this.originOperators == null)
            {
                this.originOperators = SessionOperatorViewModel.GetBySessionID(ID);
            }

        }

        /// <summary>
        /// The first call only creates an empty condition; later calls reload it for the current
        /// ID, so ID must be set before the second call.
        /// </summary>
        public void GetCondition()
        {
            if (Condition == null)
            {
                Condition = new SessionConditionViewModel();
            }
            else
            {
                Condition.GetBySessionID(ID);
            }
        }

        /// <summary>
        /// Reloads every list, sums each kind of cost, and returns the total per unit of the
        /// session's display area. For the parent list ("Seed", "Fertilizer" or "OtherExpense"),
        /// the record with the given id is left out, so the total can be computed without the
        /// record being edited. Example: seeds at 2 × 10 = 20 plus one operator at 15 for 2 hours =
        /// 30 give 50, and with DisplayArea 10 the result is 5. A DisplayArea of 0 returns 0.
        /// </summary>
        public decimal CalculateTotalTaskCost(string parent, int id = 0)
        {
            decimal totalValue = 0;

            GetSeeds();
            GetFertilizers();
            GetPesticides();
            GetOtherExpenses();
            GetAssets();
            GetImplements();
            GetOperators();

            //Seeds
            if (parent == "Seed" && id != 0)
            {
                foreach (SeedDetailViewModel vm in seeds)
                {
                    if (vm.Id != id)
                        totalValue = totalValue + vm.Cost.GetValueOrDefault() * vm.DisplayArea.GetValueOrDefault();
                }
            }
            else
            {
                foreach (SeedDetailViewModel vm in seeds)
                {
                    totalValue = totalValue + vm.Cost.GetValueOrDefault() * vm.DisplayArea.GetValueOrDefault();
                }
            }

            //Fertilizers
            if (parent == "Fertilizer" && id != 0)
            {
                foreach (SoilPlacementActualLightViewModel vm in fertilizers)
                {
                    if (vm.Id != id)
                        totalValue = totalValue + vm.Cost.GetValueOrDefault() * vm.DisplayArea.GetValueOrDefault();
                }
            }
            else
            {
                foreach (SoilPlacementActualLightViewModel vm in fertilizers)
                {
                    totalValue = totalValue + vm.Cost.GetValueOrDefault() * vm.DisplayArea.GetValueOrDefault();
                }
            }

            //Pesticide App
            foreach (PesticideApplicationViewModel vm in pesticides)
            {
                // Pesticide costs count only while a product app is current, each multiplied by
                // that product app's display area rather than by a per-pesticide area.
                if (ViewModelBag.CurrentProductApp != null)
                {
                    totalValue = totalValue + vm.Cost.GetValueOrDefault() * ViewModelBag.CurrentProductApp.DisplayArea.GetValueOrDefault();
                }
            }
            
            //Expenses
            if (parent == "OtherExpense" && id != 0)
            {
                foreach (OtherExpensesViewModel vm in otherExpenses)
                {
                    if (vm.Id != id)
                        totalValue = totalValue + vm.CostAcre.GetValueOrDefault() * vm.DisplayArea.GetValueOrDefault();
                }
            }
            else
            {
                foreach (OtherExpensesViewModel vm in otherExpenses)
                {
                    totalValue = totalValue + vm.CostAcre.GetValueOrDefault() * vm.DisplayArea.GetValueOrDefault();
                }
            }

            //Asset
            foreach (SessionAssetViewModel vm in assets)
            {
                // Assets and operators cost their unit cost times hours; implements cost their
                // display unit cost times display area.
                totalValue = totalValue + (vm.UnitCost * Util.MitevexConvert.ToDecimal(vm.Duration.ToString()));
            }

            //Implement
            foreach (SessionImplementViewModel vm in implements)
            {
                totalValue = totalValue + (vm.DisplayUnitCost * vm.DisplayArea);
            }

            //Operators
            foreach (SessionOperatorViewModel vm in operators)
            {
                totalValue = totalValue + (vm.UnitCost * Util.MitevexConvert.ToDecimal(vm.Duration.ToString()));
            }

            if (this.DisplayArea != 0)
                return totalValue / this.DisplayArea;
            else
                return 0;

        }

        /// <summary>
        /// Uses the machine's local time zone through DateTime.ToUniversalTime; a value whose Kind
        /// is already Utc is returned unchanged.
        /// </summary>
        public void ConvertDbDateTime()
        {
            this.StartUTC = this.StartDateTimeLocal.ToUniversalTime();
            this.EndUTC = this.EndDateTimeLocal.ToUniversalTime();
        }

        /// <summary>
        /// Inverse of ConvertDbDateTime; ToViewModel calls it after reading the row.
        /// </summary>
        public void ConvertDisplayDateTime()
        {
            this.StartDateTimeLocal = this.StartUTC.ToLocalTime();
            this.EndDateTimeLocal = this.EndUTC.ToLocalTime();
        }

        /// <summary>
        /// Converts the display area into database units using the area unit from ViewModelBag;
        /// FromViewModel runs this before copying Area.
        /// </summary>
        public void ConvertDbArea()
        {
            this.Area = Mitevex.Core.Util.Unit.ConvertToDbArea(ViewModelBag.GetAreaUnit(), this.DisplayArea);
        }

        /// <summary>
        /// Inverse of ConvertDbArea, using the same ViewModelBag area unit.
        /// </summary>
        public void ConvertDisplayArea()
        {
            this.DisplayArea = Mitevex.Core.Util.Unit.ConvertToDisplayArea(ViewModelBag.GetAreaUnit(), this.Area);
        }

        /// <summary>
        /// Looks up the field record for the current field and crop year and returns its CF field
        /// id, or null when the record or the id is missing.
        /// </summary>
        private long? GetCFFieldId()
        {
            FieldDetail field = FieldDetail.GetByIdAndYear(ViewModelBag.CurrentField.Id, ViewModelBag.CropYear);
            if (field != null)
            {
                if (field.fld_cf_fld_id != null)
                {
                    return (field.fld_cf_fld_id);
                }
            }
            
            return null;
        }

        #endregion

        #region Session Diff method

        // Genrate a new object with the same values
        public SessionViewModel Clone()
        {
            // Copies only the four values Compare checks. The new instance runs the default
            // constructor, so it loads account settings and starts with empty lists.
            return new SessionViewModel()
            {
                TaskName = this.TaskName,
                StartDateTimeLocal = this.StartDateTimeLocal,
                EndDateTimeLocal = this.EndDateTimeLocal,
                DisplayArea = this.DisplayArea
            };
        }

        //Compare the objects
        public bool Compare(SessionViewModel origin)
        {
            // Returns true at the first of task name, local start, local end and display area that
            // differs, and false when all four match or origin is null.
            bool toRet = false;

            if (origin != null)
            {
                if (this.TaskName == origin.TaskName)
                    toRet = false;
                else
                    return true;

                if (this.StartDateTimeLocal == origin.StartDateTimeLocal)
                    toRet = false;
                else
                    return true;

                if (this.EndDateTimeLocal == origin.EndDateTimeLocal)
                    toRet = false;
                else
                    return true;

                if (this.DisplayArea == origin.DisplayArea)
                    toRet = false;
                else
                    return true;
            }

            return toRet;
        }

        /// <summary>
        /// Restores the four compared values from o and then saves through Update, so it writes to
        /// the database and has the same requirements as Update; a null o does nothing.
        /// </summary>
        public void Revert(SessionViewModel o)
        {
            if (o != null)
            {
                this.TaskName = o.TaskName;
                this.StartDateTimeLocal = o.StartDateTimeLocal;
                this.EndDateTimeLocal = o.EndDateTimeLocal;
                this.DisplayArea = o.DisplayArea;

                Update();
            }
        }


        #endregion

        #region Code cleaup additiions

        /// <summary>
        /// Returns the farm's assets that are not yet in this session, matched on As_Id against
        /// AssetID. Except also drops duplicate entries, and the empty case returns a copy, so
        /// callers can change the result without touching the full list.
        /// </summary>
        public List<AssetViewModel> GetUnAddedAssets()
        {
            List<AssetViewModel> availableAssetsLight;
            List<AssetViewModel> availableAssetsFull = AssetViewModel.GetAllAssets(ViewModelBag.FarmMasterId);

            if (this.Assets.Count > 0)
            {
                List<AssetViewModel> addedAssetsFull = new List<AssetViewModel>();

                foreach (SessionAssetViewModel svm in this.Assets)
                {
                    AssetViewModel avm = availableAssetsFull.Find(obj => obj.As_Id == svm.AssetID);
                    addedAssetsFull.Add(avm);
                }

                availableAssetsLight = availableAssetsFull.Except(addedAssetsFull).ToList();
            }
            else
            {
                availableAssetsLight = new List<AssetViewModel>(availableAssetsFull);
            }

            return availableAssetsLight;
        }

        /// <summary>
        /// Same pattern for farm implements, matched on Id against ImplementID.
        /// </summary>
        public List<FarmImplementViewModel> GetUnAddedImplements()
        {
            List<FarmImplementViewModel> availableImplementsLight;
            List<FarmImplementViewModel> availableImplementsFull = FarmImplementViewModel.GetAllFarmImplements(ViewModelBag.FarmMasterId);

            if (this.Implements.Count > 0)
            {
                List<FarmImplementViewModel> addedImplementsFull = new List<FarmImplementViewModel>();

                foreach (SessionImplementViewModel svm in this.Implements)
                {
                    FarmImplementViewModel fivm = availableImplementsFull.Find(obj => obj.Id == svm.ImplementID);
                    addedImplementsFull.Add(fivm);
                }

                availableImplementsLight = availableImplementsFull.Except(addedImplementsFull).ToList();
            }
            else
            {
                availableImplementsLight = new List<FarmImplementViewModel>(availableImplementsFull);
            }

            return availableImplementsLight;
        }

        /// <summary>
        /// Same pattern for farm contacts, matched on Id against FarmContactID.
        /// </summary>
        public List<FarmContactViewModel> GetUnAddedOperators()
        {
            List<FarmContactViewModel> availableContactsLight;
            List<FarmContactViewModel> availableContactsFull = FarmContactViewModel.GetByFarmId(ViewModelBag.FarmMasterId);

            if (this.Operators.Count > 0)
            {
                List<FarmContactViewModel> addedContactsFull = new List<FarmContactViewModel>();

                foreach (SessionOperatorViewModel svm in this.Operators)
                {
                    FarmContactViewModel fcvm = availableContactsFull.Find(obj => obj.Id == svm.FarmContactID);
                    addedContactsFull.Add(fcvm);
                }

                availableContactsLight = availableContactsFull.Except(addedContactsFull).ToList();
            }
            else
            {
                availableContactsLight = new List<FarmContactViewModel>(availableContactsFull);
            }

            return availableContactsLight;
        }

        /// <summary>
        /// Identifies a chosen crop by id, description and variety, the three values
        /// CheckIfSeedIsAdded matches on.
        /// </summary>
        public class CropSelected
        {
            public int CropId { get; set; }
            public string Description { get; set; }
            public string Variety { get; set; }

            public CropSelected(int CropId, string Description, string Variety)
            {
                this.CropId = CropId;
                this.Description = Description;
                this.Variety = Variety;
            }
        }

        /// <summary>
        /// Returns true when a session seed already has the crop's id, description and variety,
        /// unless that seed is the one being edited (selectedSeedId not 0 and the same Id). Only
        /// the first matching seed is checked, and a null or empty list returns false.
        /// </summary>
        public bool CheckIfSeedIsAdded(int selectedSeedId, SessionViewModel.CropSelected cropSelected)
        {
            bool result = false;

            //Check if any seed is aleady present and return the result
            if (Seeds != null)
            {
                if (Seeds.Count > 0)
                { 
                    // Loaded only to read its Id for the comparison below.
                    SeedDetailViewModel selectedSeed = new SeedDetailViewModel();

                    if (selectedSeedId != 0)
                    {
                        selectedSeed.Get(selectedSeedId);
                    }

                    SeedDetailViewModel svm = Seeds.Find(obj => obj.ProductId == cropSelected.CropId && obj.Description == cropSelected.Description && obj.Variety == cropSelected.Variety);
                    if (svm != null)
                    {
                        if (selectedSeedId != 0 && svm.Id == selectedSeed.Id)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Same rule for pesticides, matching PstId against the selected pesticide's Id.
        /// </summary>
        public bool CheckIfPesticideIsAdded(int selectedPesticideId, PesticideViewModel pesticideSelected)
        {
            bool result = false;

            //Check if the pesticide is aleady present and return the result
            if (Pesticides != null)
            {
                if (Pesticides.Count > 0)
                {
                    PesticideApplicationViewModel selectedPesticide = new PesticideApplicationViewModel();

                    if (selectedPesticideId != 0)
                    {
                        selectedPesticide.Get(selectedPesticideId);
                    }

                    PesticideApplicationViewModel svm = Pesticides.Find(obj => obj.PstId == pesticideSelected.Id);
                    if (svm != null)
                    {
                        if (selectedPesticideId != 0 && svm.Id == selectedPesticide.Id)
                        {
                            result = false;
                        }
                        else
                        {
                            result = true;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns true when any actual application of another session fertilizer uses the selected
        /// product id; with fertilizerId 0, every fertilizer counts. The break ends only the inner
        /// loop, but result stays true once set.
        /// </summary>
        public bool CheckIfFertilizerIsAddedByProduct (int fertilizerId, FertilizerProduct selectedProduct)
        {
            bool result = false;

            //Check if the fertilizer product is aleady present and return the result
            if (Fertilizers != null)
            {
                if (Fertilizers.Count > 0)
                {
                    SoilPlacementActualViewModel selectedFertilizer = new SoilPlacementActualViewModel();

                    if (fertilizerId != 0)
                    {
                        selectedFertilizer.Get(fertilizerId);
                    }

                    foreach (SoilPlacementActualLightViewModel svm in Fertilizers)
                    {
                        foreach (ActualApplicationProductViewModel product in svm.ActualApplications)
                        {
                            if (selectedProduct != null && (selectedProduct.prd_id == product.PrdId))
                            {
                                if (fertilizerId == 0 || svm.Id != selectedFertilizer.Id)
                                {
                                    result = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Compares each session fertilizer's nutrient analysis string with the given one. The
        /// inner loop does not use its product, so only fertilizers with at least one actual
        /// application are compared. When fertilizerId is not 0, the record with soilPlacement's Id
        /// is skipped.
        /// </summary>
        public bool CheckIfFertilizerIsAddedByAnalysis(int fertilizerId, SoilPlacementActualViewModel soilPlacement)
        {
            bool result = false;

            //Check if the fertilizer analysis is aleady present and return the result
            if (Fertilizers != null)
            {
                if (Fertilizers.Count > 0)
                {
                    foreach (SoilPlacementActualLightViewModel svm in Fertilizers)
                    {
                        foreach (ActualApplicationProductViewModel product in svm.ActualApplications)
                        {
                            if (SessionViewModel.GetProductString(svm) == SessionViewModel.GetProductString(soilPlacement))
                            {
                                if (fertilizerId == 0 || svm.Id != soilPlacement.Id)
                                {
                                    result = true;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Both overloads must build the same string, because the analysis check compares one
        /// string from each type; null nutrient values appear as 0.
        /// </summary>
        public static string GetProductString(SoilPlacementActualViewModel soilPlacement)
        {
            //Get's concatenated product string for seeding fertilizers
            return soilPlacement. N.GetValueOrDefault() + " - " +
                   soilPlacement. P.GetValueOrDefault() + " - " +
                   soilPlacement. K.GetValueOrDefault() + soilPlacement. S.GetValueOrDefault() + " - " +
                   soilPlacement. Mg.GetValueOrDefault() + " - " +
                   soilPlacement. Ca.GetValueOrDefault() + " - " +
                   soilPlacement. Cl.GetValueOrDefault() + " - " +
                   soilPlacement. B .GetValueOrDefault() + " - " +
                   soilPlacement. Cu.GetValueOrDefault() + " - " +
                   soilPlacement. Fe.GetValueOrDefault() + " - " +
                   soilPlacement. Mn.GetValueOrDefault() + " - " +
                   soilPlacement. Zn.GetValueOrDefault() + " - " +
                   soilPlacement. Mo.GetValueOrDefault();
        }

        /// <summary>
        /// Overload for the light view; its format must stay identical to the one above.
        /// </summary>
        public static string GetProductString(SoilPlacementActualLightViewModel fertilizer)
        {
            //Get's concatenated product string for seeding fertilizers
            return fertilizer.N.GetValueOrDefault() + " - " +
                   fertilizer.P.GetValueOrDefault() + " - " +
                   fertilizer.K.GetValueOrDefault() + fertilizer.S.GetValueOrDefault() + " - " +
                   fertilizer.Mg.GetValueOrDefault() + " - " +
                   fertilizer.Ca.GetValueOrDefault() + " - " +
                   fertilizer.Cl.GetValueOrDefault() + " - " +
                   fertilizer.B .GetValueOrDefault() + " - " +
                   fertilizer.Cu.GetValueOrDefault() + " - " +
                   fertilizer.Fe.GetValueOrDefault() + " - " +
                   fertilizer.Mn.GetValueOrDefault() + " - " +
                   fertilizer.Zn.GetValueOrDefault() + " - " +
                   fertilizer.Mo.GetValueOrDefault();
        }

        /// <summary>
        /// Recomputes Duration from the local times (13:00 to 17:30 gives 4.5) and saves it on each
        /// operator and asset of the session. Only records already in those lists are updated, so
        /// they should be loaded first.
        /// </summary>
        public void SetSessionDurationToAssetAndOperator()
        {
            Duration = (double)(this.EndDateTimeLocal - this.StartDateTimeLocal).TotalHours;
            foreach (SessionOperatorViewModel operatorViewModel in this.Operators)
            {
                operatorViewModel.Duration = this.Duration;
                operatorViewModel.Update();
            }

            foreach (SessionAssetViewModel assetViewModel in this.Assets)
            {
                assetViewModel.Duration = this.Duration;
                assetViewModel.Update();
            }

        }
        #endregion
    }
}
