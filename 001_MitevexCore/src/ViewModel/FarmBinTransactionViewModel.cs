/*
 * Maps one farm bin transaction between its stored row and the screen: crop volume moving from a
 * bin, field or other source to a contract, bin or other destination. Full FarmBinTransaction rows
 * pass through ToViewModel, which looks up bin, field and contract labels one row at a time. Light
 * rows already carry those labels from a join and pass through ToViewModelFromLight. FromViewModel
 * copies the editable properties back onto a model. The private model field is shared state:
 * constructors and Get set it, and Insert, Update and Delete copy the properties into it before
 * saving.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class FarmBinTransactionViewModel : IViewModel, ISearchable
    {
        public bool IsNew = false;
        public IDataModel ToModel;

        public IDataModel FromModel;
        /// <summary>
        /// Backing row for Insert, Update and Delete. The parameterless constructor leaves it null,
        /// and only Insert creates one when it is missing, so Update and Delete need a constructor
        /// with a model or an earlier Get call.
        /// </summary>
        private IDataModel model { get; set; }
        
        public int Id { get; set; }

        public int FrmId { get; set; }
        public string FromType { get; set; }
        public int? FromId { get; set; }
        public string FromText { get; set; }
        public string ToType { get; set; }
        public int? ToId { get; set; }
        public string ToText { get; set; }
        public DateTime? Date { get; set; }
        [Required("volumeRequired")] 
        public decimal? Volume { get; set; }
        [Required("cropTypeRequired")] 
        public int? CropTypeId { get; set; }
        public string CropDesc { get; set; }
        public string CropVariety { get; set; }
        public string Grade { get; set; }
        public decimal? Moisture { get; set; }
        public decimal? Protein { get; set; }
        public decimal? Weight { get; set; }
        public string Other { get; set; }
        public string VecSrc { get; set; }
        public string Usr { get; set; }
        public decimal? VolEntered { get; set; }
        public string VolEnteredUnits { get; set; }
        public string Notes { get; set; }
        public int? FromYear { get; set; }
        public decimal? NetVolume { get; set; }
        public string NetVolumeUnit { get; set; }
        public decimal? NetVolumeEntered { get; set; }
        public string NetVolumeEnteredUnit { get; set; }
        public string Ticket { get; set; }
        public string Lot { get; set; }
        public string Truck { get; set; }
        
        public string DisplayValue1 { get; set; }
        public string DisplayValue2 { get; set; }
        public string DisplayValue3 { get; set; }

        public string ToExpandedName { get; set; }

        public string FromExpandedName { get; set; }

        /// <summary>
        /// Read-only view of Date used for searching; a null Date gives a null SearchDate.
        /// </summary>
        public DateTime? SearchDate
        {
            get { return Date; }
        }

        public string CropTypeString { get; set; }
        public string ContractIDAndName { get; set; }
        /// <summary>
        /// Conversion factor taken from the crop type. It stays 0 when the crop type has no factor,
        /// or when a full row's crop type is not in the cached crop types.
        /// </summary>
        public decimal BushelToTonne { get; set; }
        public string ImageFileName { get; set; }
        public string CapacityUnits { get; set; }

        public FarmBinTransactionViewModel()
        {

        }

        public FarmBinTransactionViewModel(IDataModel model)
        {
            // Kept before ToViewModel runs, so a later Update or Delete saves back into the same
            // instance that was read.
            this.model = model;
            ToViewModel(model);
        }

        /// <summary>
        /// The order matters. The light row is copied into the properties, then a full model is
        /// built from them, then the stored row id and version are copied over. This lets Update
        /// and Delete act on the stored row. Fields the light row lacks (Grade, Weight, Other,
        /// VecSrc, Usr, FromYear) are read from the stored row so saving keeps them.
        /// </summary>
        public FarmBinTransactionViewModel(FarmBinTransactionLight model)
        {
            this.model = new FarmBinTransaction();
            this.ToViewModelFromLight(model);
            // One extra lookup per light row: the stored row is fetched by fbt_id to recover the
            // columns the light row lacks. When no stored row is found, those properties stay
            // null.
            var stored = model != null ? new FarmBinTransaction().Get(model.fbt_id) as FarmBinTransaction : null;
            if (stored != null)
            {
                Grade = stored.fbt_Grade;
                Weight = stored.fbt_Weight;
                Other = stored.fbt_Other;
                VecSrc = stored.fbt_vec_src;
                Usr = stored.fbt_usr;
                FromYear = stored.fbt_FromYear;
            }
            // FromViewModel returns a fresh model with no row id or version, so the next two lines
            // copy them from the light row passed in to this constructor.
            this.model = this.FromViewModel();
            this.model.sys_row_id = model.sys_row_id;
            this.model.sys_row_version = model.sys_row_version;
        }

        public void ToViewModel(IDataModel model)
        {
            // Anything other than a FarmBinTransaction, including null, is ignored and leaves
            // every property as it was.
            var f = model as FarmBinTransaction;
            if (f != null)
            {
                Id = f.fbt_id;
                FrmId = f.fbt_frm_id;
                FromType = f.fbt_FromType;
                FromId = f.fbt_FromId;
                FromText = f.fbt_FromText;
                ToType = f.fbt_ToType;
                ToId = f.fbt_ToId;
                ToText = f.fbt_ToText;
                Date = f.fbt_Date;
                Volume = f.fbt_Volume;
                CropTypeId = f.fbt_CropTypeId;
                CropDesc = f.fbt_CropDesc;
                CropVariety = f.fbt_CropVariety;
                Grade = f.fbt_Grade;
                Moisture = f.fbt_Moisture;
                Protein = f.fbt_Protein;
                Weight = f.fbt_Weight;
                Other = f.fbt_Other;
                VecSrc = f.fbt_vec_src;
                Usr = f.fbt_usr;
                VolEntered = f.fbt_vol_entered;
                VolEnteredUnits = f.fbt_vol_entered_units;
                Notes = f.fbt_notes;
                FromYear = f.fbt_FromYear;
                NetVolume = f.fbt_net_volume;
                NetVolumeUnit = f.fbt_net_volume_unit;
                NetVolumeEntered = f.fbt_net_vol_entered;
                NetVolumeEnteredUnit = f.fbt_net_vol_entered_unit;
                Ticket = f.fbt_ticket_number;
                Lot = f.fbt_lot_number;
                Truck = f.fbt_truck;

                // Must run after CropTypeId is set and before DisplayValue3 is built at the end,
                // because it fills CropTypeString from the cached crop types.
                PopulateBushelToTonne();

                if (FromId != null)
                {
                    if (FromType == "Bin")
                    {
                        // The bin label falls back to the description when the code is null or
                        // empty. If the bin is not found, DisplayValue1 and FromExpandedName stay
                        // unset.
                        var bin = FarmBinDetails.GetById(FromId.Value);
                        if (bin != null)
                        {
                            DisplayValue1 = bin.fbn_Code;
                            if (String.IsNullOrEmpty(bin.fbn_Code))
                            {
                                DisplayValue1 = bin.fbn_Description;
                            }
                            FromExpandedName = "bin".CoreTranslate() + " - " + DisplayValue1;
                        }
                    }
                    else if (FromType == "Field")
                    {
                        // Field records depend on crop year. A missing FromYear falls back to the
                        // current calendar year, so a row without a year is matched against this
                        // year's field record.
                        var field = FieldDetailLight.GetByFieldIdAndCropyear(FromId.Value, FromYear.GetValueOrDefault(DateTime.Now.Year));
                        if (field != null)
                        {
                            if (!String.IsNullOrEmpty(field.fld_name))
                            {
                                // Turns the HTML entity for a double quote back into a plain quote
                                // character, so North &quot;A&quot; becomes North "A".
                                DisplayValue1 = field.fld_name.Replace("&quot;", "\"");
                            }
                            else
                            {
                                DisplayValue1 = "";
                            }
                            this.ImageFileName = field.fld_imageName;
                            FromExpandedName = "field".CoreTranslate() + " - " + DisplayValue1;
                        }
                    }
                    else if (FromType == "Other")
                    {
                        // Free-text sources carry their label in FromText rather than an id
                        // lookup, but this branch still runs only when FromId has a value.
                        DisplayValue1 = FromText;
                        FromExpandedName = "other".CoreTranslate() + " - " + DisplayValue1;
                    }
                }

                if (ToId != null)
                {
                    if (ToType == "Contract")
                    {
                        var contract = FarmContract.GetById(ToId.Value);
                        if (contract != null)
                        {
                            // The "#.##" format drops trailing zeros and rounds to two places, and
                            // prints nothing for zero. A volume of 1500.50 shows as 1500.5,
                            // 12.3456 as 12.35, and a missing volume (taken as 0) as an empty
                            // string.
                            DisplayValue2 = contract.fcn_ContractNum.ToString();
                            // ContractIDAndName joins its parts with spaces and no dash.
                            // ToExpandedName is first built without the contract type and rebuilt
                            // with it only when the type is non-empty, so an empty type never
                            // leaves an extra " - " separator.
                            this.ContractIDAndName = "contract".CoreTranslate() + " " + DisplayValue2 + " " + contract.fcn_ContractType;
                            ToExpandedName = "contract".CoreTranslate() + " - " + DisplayValue2 + " - " + contract.fcn_Volume.GetValueOrDefault(0.0m).ToString("#.##") + " " + contract.fcn_VolumeUnit;
                            if (!String.IsNullOrEmpty(contract.fcn_ContractType))
                            {
                                ToExpandedName = "contract".CoreTranslate() + " - " + DisplayValue2 + " - " + contract.fcn_ContractType + " - " + contract.fcn_Volume.GetValueOrDefault(0.0m).ToString("#.##") + " " + contract.fcn_VolumeUnit;
                            }
                        }
                    }
                    else if (ToType == "Bin")
                    {
                        if (ToId != null)
                        {
                            var bin = FarmBinDetails.GetById(ToId.Value);
                            if (bin != null)
                            {
                                DisplayValue2 = bin.fbn_Code;
                                if (String.IsNullOrEmpty(bin.fbn_Code))
                                {
                                    DisplayValue2 = bin.fbn_Description;
                                }
                                ToExpandedName = "bin".CoreTranslate() + " - " + DisplayValue2;
                            }
                        }
                    }
                    else if (ToType == "Other")
                    {
                        DisplayValue2 = ToText;
                        ToExpandedName = "other".CoreTranslate() + " - " + DisplayValue2;
                    }
                }

                // Built from whatever CropTypeString holds by now. A null part concatenates as
                // empty, so with no crop type name, CropDesc "A" and CropVariety "B" the result is
                // " - A - B".
                DisplayValue3 = CropTypeString + " - " + CropDesc + " - " + CropVariety;
            }
        }

        /// <summary>
        /// Same mapping as ToViewModel, but labels come from columns the light row already joins
        /// in, so no per-row bin, field or contract lookup is made here. Grade, Weight, Other,
        /// VecSrc, Usr and FromYear are not on the light row and are left untouched. CapacityUnits
        /// is set only on this path.
        /// </summary>
        public void ToViewModelFromLight(FarmBinTransactionLight o)
        {
            if (o != null)
            {
                Id = o.fbt_id;
                FrmId = o.fbt_frm_id;
                FromType = o.fbt_FromType;
                FromId = o.fbt_FromId;
                FromText = o.fbt_FromText;
                ToType = o.fbt_ToType;
                ToId = o.fbt_ToId;
                ToText = o.fbt_ToText;
                CropTypeId = o.cct_id;
                CropDesc = o.fbt_CropDesc;
                CropVariety = o.fbt_CropVariety;
                Date = o.fbt_Date;
                Volume = o.fbt_Volume;
                VolEntered = o.fbt_vol_entered;
                VolEnteredUnits = o.fbt_vol_entered_units;
                NetVolumeEntered = o.fbt_net_vol_entered;
                NetVolumeEnteredUnit = o.fbt_net_vol_entered_unit;
                NetVolume = o.fbt_net_volume;
                NetVolumeUnit = o.fbt_net_volume_unit;
                CropTypeString = o.cct_name;
                // The factor comes straight from the light row rather than the cached crop types,
                // so PopulateBushelToTonne is not called on this path.
                BushelToTonne = o.cct_bushel_to_tonne.GetValueOrDefault(0.0m);
                Moisture = o.fbt_Moisture;
                Notes = o.fbt_notes;
                Protein = o.fbt_Protein;
                Ticket = o.fbt_ticket_number;
                Lot = o.fbt_lot_number;
                Truck = o.fbt_truck;
                this.CapacityUnits = o.fbn_CapacityUnits;

                if (FromId != null)
                {
                    if (FromType == "Bin")
                    {
                        // Unlike ToViewModel, there is no code-to-description fallback here. The
                        // light row supplies one description column for the source bin and
                        // ToBinCode for a destination bin.
                        DisplayValue1 = o.FromBinDescription;
                        FromExpandedName = "bin".CoreTranslate() + " - " + DisplayValue1;
                    }
                    else if (FromType == "Field")
                    {
                        if (!string.IsNullOrEmpty(o.FromFieldName))
                        {
                            DisplayValue1 = o.FromFieldName.Replace("&quot;", "\"");
                        }
                        else
                        {
                            DisplayValue1 = "";
                        }

                        if (!string.IsNullOrEmpty(o.FieldFileName))
                        {
                            // Builds a cached map image path from the shapefile name. With
                            // FieldFileName north.shp the result is PhoneDataDir + FarmMasterId +
                            // "/geo_cache/north.png". Replace swaps every ".shp" in the name, not
                            // only the extension. ToViewModel instead copies fld_imageName as it
                            // is.
                            ImageFileName = ViewModelBag.PhoneDataDir + ViewModelBag.FarmMasterId + "/geo_cache/" + o.FieldFileName.Replace(".shp", ".png");
                        }
                        FromExpandedName = "field".CoreTranslate() + " - " + DisplayValue1;
                    }
                    else if (FromType == "Other")
                    {
                        DisplayValue1 = FromText;
                        FromExpandedName = "other".CoreTranslate() + " - " + DisplayValue1;
                    }
                }

                if (ToId != null)
                {
                    if (ToType == "Contract")
                    {
                        // Contract text follows the same two-step build as ToViewModel, using the
                        // light row's contract name, type, volume and unit columns.
                        DisplayValue2 = o.ToContractName;
                        ContractIDAndName = "contract".CoreTranslate() + " " + DisplayValue2 + " " + o.ToContractType;
                        ToExpandedName = "contract".CoreTranslate() + " - " + DisplayValue2 + " - " + o.ToContractVolume.GetValueOrDefault(0.0m).ToString("#.##") + " " + o.ToContractUnit;
                        if (!String.IsNullOrEmpty(o.ToContractType))
                        {
                            ToExpandedName = "contract".CoreTranslate() + " - " + DisplayValue2 + " - " + o.ToContractType + " - " + o.ToContractVolume.GetValueOrDefault(0.0m).ToString("#.##") + " " + o.ToContractUnit;
                        }
                    }
                    else if (ToType == "Bin")
                    {
                        DisplayValue2 = o.ToBinCode;
                        ToExpandedName = "bin".CoreTranslate() + " - " + DisplayValue2;
                    }
                    else if (ToType == "Other")
                    {
                        DisplayValue2 = ToText;
                        ToExpandedName = "other".CoreTranslate() + " - " + DisplayValue2;
                    }
                }

                DisplayValue3 = CropTypeString + " - " + CropDesc + " - " + CropVariety;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            // Only a FarmBinTransaction is written to; any other model, or null, is skipped
            // without error. Display-only values are not copied back: DisplayValue1 to
            // DisplayValue3, CropTypeString, BushelToTonne, ImageFileName and the expanded names.
            // Neither are the row id and version.
            var f = model as FarmBinTransaction;
            if (f != null)
            {
                f.fbt_id = Id;
                f.fbt_frm_id = FrmId;
                f.fbt_FromType = FromType;
                f.fbt_FromId = FromId;
                f.fbt_FromText = FromText;
                f.fbt_ToType = ToType;
                f.fbt_ToId = ToId;
                f.fbt_ToText = ToText;
                f.fbt_Date = Date;
                f.fbt_Volume = Volume;
                f.fbt_CropTypeId = CropTypeId;
                f.fbt_CropDesc = CropDesc;
                f.fbt_CropVariety = CropVariety;
                f.fbt_Grade = Grade;
                f.fbt_Moisture = Moisture;
                f.fbt_Protein = Protein;
                f.fbt_Weight = Weight;
                f.fbt_Other = Other;
                f.fbt_vec_src = VecSrc;
                f.fbt_usr = Usr;
                f.fbt_vol_entered = VolEntered;
                f.fbt_vol_entered_units = VolEnteredUnits;
                f.fbt_notes = Notes;
                f.fbt_FromYear = FromYear;
                f.fbt_net_volume = NetVolume;
                f.fbt_net_volume_unit = NetVolumeUnit;
                f.fbt_net_vol_entered_unit = NetVolumeEnteredUnit;
                f.fbt_net_vol_entered = NetVolumeEntered;
                f.fbt_ticket_number = Ticket;
                f.fbt_lot_number = Lot;
                f.fbt_truck = Truck;
            }
        }

        public IDataModel FromViewModel()
        {
            // Each call returns a new, unsaved model, and every column not copied above keeps its
            // default.
            var f = new FarmBinTransaction();
            this.FromViewModel(f);
            return f;
        }

        public static List<FarmBinTransactionViewModel> GetByBinIdLight(int binId)
        {
            // Each light row goes through the light constructor, which also reads the stored row,
            // so a list of n rows costs n extra lookups.
            var list = FarmBinTransactionLight.GetAllByBinId(binId);
            if (list != null && list.Count > 0)
            {
                return list.Select(x => new FarmBinTransactionViewModel(x)).ToList();
            }
            // No matches give null rather than an empty list, so callers must check for null. The
            // same holds for every list getter below.
            return null;
        }
        
        public static List<FarmBinTransactionViewModel> GetByBinId(int binId)
        {
            // Full rows go through ToViewModel, which looks up a bin, field or contract label for
            // each row.
            var list = FarmBinTransaction.GetByBinId(binId);
            if (list != null && list.Count > 0)
            {
                return list.Select(x => new FarmBinTransactionViewModel(x)).ToList();
            }
            return null;
        }

        public static List<FarmBinTransactionViewModel> GetByContractId(int contractId)
        {
            var list = FarmBinTransaction.GetByContractId(contractId);
            if (list != null && list.Count > 0)
            {
                return list.Select(x => new FarmBinTransactionViewModel(x)).ToList();
            }
            return null;
        }

        public static List<FarmBinTransactionViewModel> GetAllByFarmId(int farmId)
        {
            var list = FarmBinTransaction.GetByFarmId(farmId);
            if (list != null && list.Count > 0)
            {
                return list.Select(x => new FarmBinTransactionViewModel(x)).ToList();
            }
            return null;
        }

        public static List<FarmBinTransactionViewModel> GetAllByFarmIdLight(int farmId)
        {
            var list = FarmBinTransactionLight.GetAllByFarmId(farmId);
            if (list != null && list.Count > 0)
            {
                return list.Select(x => new FarmBinTransactionViewModel(x)).ToList();
            }
            return null;
        }

        public static List<FarmBinTransactionViewModel> GetByFieldId(int fieldId, int cropYear)
        {
            var list = FarmBinTransaction.GetByFieldId(fieldId,cropYear);
            if (list != null && list.Count > 0)
            {
                return list.Select(x => new FarmBinTransactionViewModel(x)).ToList();
            }
            return null;
        }

        public static List<string> GetAllTrucksByFarmId(int farmId)
        {
            var list = FarmBinTransaction.GetByFarmId(farmId);
            if (list != null && list.Count > 0)
            {
                // Rows whose truck is exactly an empty string are dropped. Repeats are collapsed
                // with the default string comparison, which is case-sensitive, so T1 and t1 both
                // stay.
                return list.Where(x => x.fbt_truck != string.Empty).Select(x => x.fbt_truck).Distinct().ToList();
            }
            return null;
        }

        public void PopulateBushelToTonne()
        {
            // With no crop type id, or an id missing from ViewModelBag.CodeCropTypes,
            // CropTypeString and BushelToTonne keep their previous values.
            if (CropTypeId.HasValue)
            {
                var cct = ViewModelBag.CodeCropTypes.FirstOrDefault(x => x.cct_id == CropTypeId);
                if (cct != null)
                {
                    CropTypeString = cct.cct_name;
                    BushelToTonne = cct.cct_bushel_to_tonne.GetValueOrDefault(0.0m);
                }
            }
        }

        public void Get(int Id)
        {
            // Replaces the held model, so a following Update or Delete acts on the row just read.
            // If the result is not a FarmBinTransaction, ToViewModel leaves the properties
            // unchanged.
            model = new FarmBinTransaction().Get(Id);
            ToViewModel(model);
        }

        /// <summary>
        /// The id comes from the database helper as a negative number. Note that Insert replaces Id
        /// with the model's own fbt_id when that is non-zero.
        /// </summary>
        public void LeaseNewId()
        {
            this.Id = Database.Instance.GetNextNegativeId("FarmBinTransaction", "fbt_id");
        }

        public void Insert()
        {
            // Creates the model for a view model built with the parameterless constructor.
            if (model == null)
            {
                model = new FarmBinTransaction();
            }
            // Id is overwritten with the model's fbt_id before the copy below when that is
            // non-zero, so an Id set by LeaseNewId is kept for a fresh model.
            if (((FarmBinTransaction)model).fbt_id != 0)
            {
                Id = ((FarmBinTransaction)model).fbt_id;
            }
            // The copy happens after the Id adjustment above, so the saved fbt_id always equals
            // Id.
            FromViewModel(model);
            model.Insert();
        }

        public void Update()
        {
            // Properties are written into the held model before saving, so edits made since
            // loading reach the database only through this copy.
            FromViewModel(model);
            model.Update();
        }

        public void Delete()
        {
            // Delete also copies the properties first, so the row removed is the one whose fbt_id
            // equals the current Id.
            FromViewModel(model);
            model.Delete();
        }
    }
}
