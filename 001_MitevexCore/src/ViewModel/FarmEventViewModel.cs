/*
 * Maps one stored farm event (rainfall or irrigation) between its FarmEvent data row and a form-
 * and list-friendly view model, and writes changes back. ToViewModel copies the row's columns into
 * properties, and FromViewModel copies them back. The private model field links the two: the
 * constructor, Get or Insert set it, and Update and Delete act on it. Detail holds the event kind
 * as a code, with 10 meaning "Irrigation" and 21 meaning "Rain", and DetailString translates in
 * both directions. The field-irrigation variants also manage the EventField row that ties an event
 * to a field and crop year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;

namespace Mitevex.Core.ViewModel
{
    public class FarmEventViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// The FarmEvent row this instance was loaded from or inserted into; Update,
        /// UpdateForFieldIrrigation, Delete and DeleteForFieldIrrigation need it to be set first.
        /// </summary>
        private IDataModel model { get; set; }
        public int Id { get; set; }
        public int? FrmId { get; set; }
        public int CropYear { get; set; }
        public DateTime? Date { get; set; }
        public int? Type { get; set; }
        [Required("detailRequired")]
        public int? Detail { get; set; }
        public string Comments { get; set; }
        [Required("amountRequired")]
        public decimal? Rainfall { get; set; }
        public string RainfallUnit { get; set; }
        public string Source { get; set; }
        public string TransactionSrc { get; set; }
        public string TransactionId { get; set; }
        public DateTime? TransactionDate { get; set; }
        public string TransactionUser { get; set; }
        /// <summary>
        /// Text form of Detail; the getter reads "Rain" when Detail is null and an empty string for
        /// any code other than 10 or 21.
        /// </summary>
        public string DetailString
        {
            get
            {
                if (Detail.HasValue)
                {
                    if (Detail.Value == 10)
                    {
                        return "Irrigation";
                    }
                    else if (Detail.Value == 21)
                    {
                        return "Rain";
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "Rain";
                }
            }
            // Any text other than "Irrigation" or "Rain" leaves Detail unchanged.
            set
            {
                if (value == "Irrigation")
                {
                    Detail = 10;
                }
                else if (value == "Rain")
                {
                    Detail = 21;
                }
            }
        }

        public string FieldIrrigationType { get; set; }

        #region Cell Display
        public string DisplayValue1
        {
            get
            {
                if (Date.HasValue)
                {
                    return Date.Value.ToString("ddd, MMM. dd");
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Shows rainfall in the account's preferred volume unit, converting when the stored unit
        /// differs; for example, 1.5 with an empty unit and a non-metric account gives 1.5".
        /// </summary>
        public string DisplayValue2
        {
            get
            {
                // The account settings are loaded anew on every read of this property.
                var settings = new AccountSettingsViewModel();
                settings.GetAllSettings(ViewModelBag.AccountId);
                if (Rainfall != null)
                {
                    if (!settings.VolumeMetric.GetValueOrDefault())
                    {
                        // An empty unit, or one equal to the translated "inches" text, counts as
                        // inches; any other unit is treated as millimetres.
                        if (String.IsNullOrEmpty(RainfallUnit) || RainfallUnit == "inches".CoreTranslate())
                        {
                            return Rainfall.Value.ToString() + "\"";
                        }
                        else
                        {
                            var inches = Unit.Convert("mm", "inches", Rainfall.Value);
                            return inches + "\"";
                        }
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(RainfallUnit) || RainfallUnit == "inches".CoreTranslate())
                        {
                            var mm = Unit.Convert("inches", "mm", Rainfall.Value);
                            return mm + "millimetersAbbr".CoreTranslate();
                        }
                        else
                        {
                            return Rainfall.Value.ToString() + "millimetersAbbr".CoreTranslate();
                        }
                    }
                }
                else
                {
                    // With no rainfall, the unit of the zero is chosen from the area unit: "ac"
                    // gives inches, and anything else gives millimetres.
                    if (ViewModelBag.GetAreaUnit() == "ac")
                    {
                        return "0.00\"";
                    }
                    else
                    {
                        return "0.00" + "millimetersAbbr".CoreTranslate();
                    }
                }
            }
        }

        public string DisplayValue3
        {
            get
            {
                return DetailString;
            }
        }
        #endregion

        public DateTime? SearchDate
        {
            get
            {
                return this.Date;
            }
        }

        #region Constructor
        public FarmEventViewModel()
        {
        }

        /// <summary>
        /// Keeps the passed row so that later Update or Delete calls act on the same object.
        /// </summary>
        public FarmEventViewModel(IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Does nothing unless the argument is a FarmEvent.
        /// </summary>
        public void ToViewModel(IDataModel model)
        {
            var ferModel = model as FarmEvent;
            if (ferModel != null)
            {
                this.Id = ferModel.evt_id;
                this.FrmId = ferModel.evt_frm_id;
                this.CropYear = ferModel.evt_crop_year;
                this.Date = ferModel.evt_date;
                this.Type = ferModel.evt_type;
                this.Detail = ferModel.evt_detail;
                this.Comments = ferModel.evt_comments;
                this.Rainfall = ferModel.evt_rainfall;
                this.RainfallUnit = ferModel.evt_rainfall_unit;
                this.Source = ferModel.evt_source;
                this.TransactionSrc = ferModel.evt_transaction_src;
                this.TransactionId = ferModel.evt_transaction_id;
                this.TransactionDate = ferModel.evt_transaction_date;
                this.TransactionUser = ferModel.evt_transaction_user;
                // DetailString's setter writes Detail, so this writes back the same code already
                // copied, and it leaves other codes untouched.
                if (Detail == 21)
                {
                    DetailString = "Rain";
                }
                else if (Detail == 10)
                {
                    DetailString = "Irrigation";
                }
            }
        }

        /// <summary>
        /// Does nothing unless the argument is a FarmEvent; the Id must already be set, because it
        /// is copied into evt_id.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            var cvModle = model as FarmEvent;
            if(cvModle != null)
            {
                cvModle.evt_id = this.Id;
                cvModle.evt_frm_id = this.FrmId;
                cvModle.evt_crop_year = this.CropYear;
                cvModle.evt_date = this.Date;
                cvModle.evt_type = this.Type;
                cvModle.evt_detail = this.Detail;
                cvModle.evt_comments = this.Comments;
                cvModle.evt_rainfall = this.Rainfall;
                cvModle.evt_rainfall_unit = this.RainfallUnit;
                cvModle.evt_source = this.Source;
                cvModle.evt_transaction_src = this.TransactionSrc;
                cvModle.evt_transaction_id = this.TransactionId;
                cvModle.evt_transaction_date = this.TransactionDate;
                cvModle.evt_transaction_user = this.TransactionUser;

                // This step runs after evt_detail has been copied, so it changes only this view
                // model. Because the getter reads "Rain" for a null Detail, a null Detail becomes
                // 21 here.
                if(DetailString == "Rain")
                {
                    Detail = 21;
                }
                else if(DetailString == "Irrigation")
                {
                    Detail = 10;
                }
            }
        }

        /// <summary>
        /// Builds a fresh FarmEvent from the current properties without storing it in the model
        /// field.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var dataModel = new FarmEvent();
            FromViewModel(dataModel);
            return dataModel;
        }

        public void Get(int Id)
        {
            model = new FarmEvent().Get(Id);
            ToViewModel(model);
        }

        /// <summary>
        /// Loads the event, then takes the irrigation source for the given field and crop year; if
        /// there is no such record, FieldIrrigationType keeps its current value.
        /// </summary>
        public void GetForFieldIrrigation(int id, int fieldId, int cropYear)
        {
            model = new FarmEvent().Get(id);
            ToViewModel(model);

            var fieldIrrigation = FieldIrrigation.GetByFieldIdAndCropYear(fieldId, cropYear);
            if (fieldIrrigation != null)
            {
                this.FieldIrrigationType = fieldIrrigation.irr_source;
            }
        }
        #endregion
        #region Static Methods
        /// <summary>
        /// Each row goes through the model constructor, so each item can later be updated or
        /// deleted directly.
        /// </summary>
        public static List<FarmEventViewModel> GetAllForFarm(int farmId)
        {
            return FarmEvent.GetAllForFarm(farmId).Select(x => new FarmEventViewModel(x)).ToList();
        }

        public static List<FarmEventViewModel> GetAllForField(int fieldId)
        {
            return FarmEvent.GetAllForField(fieldId).Select(x => new FarmEventViewModel(x)).ToList();
        }

        public static List<FarmEventViewModel> GetAllForFieldIrrigation(int fieldId, int cropYear)
        {
            return FarmEvent.GetAllForFieldIrrigation(fieldId, cropYear).Select(x => new FarmEventViewModel(x)).ToList();
        }

        #endregion

        #region DB Methods
        /// <summary>
        /// Gets the new id before FromViewModel, so evt_id carries it into the inserted row.
        /// </summary>
        public void Insert()
        {
            if(model == null)
            {
                model = new FarmEvent();
            }
            Id = Database.Instance.GetNextNegativeId(typeof(FarmEvent).Name, "evt_id");
            FromViewModel(model);
            model.Insert();
        }
        
        /// <summary>
        /// The event row is inserted first so that its Id exists for the EventField link row that
        /// ties it to the field and crop year.
        /// </summary>
        public void InsertForFieldIrrigation(int fieldId, int cropYear)
        {
            if (model == null)
            {
                model = new FarmEvent();
            }
            Id = Database.Instance.GetNextNegativeId(typeof(FarmEvent).Name, "evt_id");
            FromViewModel(model);
            model.Insert();

            var eventField = new EventField()
            {
                evf_id = Database.Instance.GetNextNegativeId(typeof(EventField).Name, "evf_id"),
                evf_fld_id = fieldId,
                evf_evt_id = Id,
                evf_crop_year = cropYear
            };
            eventField.Insert();
        }
        
        /// <summary>
        /// The model must already be set by the constructor, Get or an earlier Insert.
        /// </summary>
        public void Update()
        {
            FromViewModel(model);
            model.Update();
        }
        
        public void UpdateForFieldIrrigation(int fieldId, int cropYear)
        {
            FromViewModel(model);
            model.Update();
        }

        public void Delete()
        {
            model.Delete();
        }

        /// <summary>
        /// The EventField link found by this event's Id is removed first, if there is one, and then
        /// the event row itself is deleted.
        /// </summary>
        public void DeleteForFieldIrrigation(int fieldId, int cropYear)
        {
            var eventField = EventField.GetByFarmEventId(this.Id);
            if(eventField != null)
            {
                eventField.Delete();    
            }
            model.Delete();
        }
        #endregion
    }
}
