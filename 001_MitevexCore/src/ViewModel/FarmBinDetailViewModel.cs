/*
 * Copies storage bin records to and from the data layer and derives display values from them.
 * ToViewModel fills the stored fields and also computes a crop label from
 * ViewModelBag.CodeCropTypes, an expanded search name, an inventory converted to the bin's
 * capacity units, a whole-number percentage full and the parts of the legal land description.
 * Those derived values are never written back by FromViewModel. Location and transactions are not
 * loaded with the bin: GetLocation and GetAllTransactions or GetAllTransactionsLight fill them on
 * request. Several properties carry Required, Groupable or Sortable attributes with string keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Mitevex.Core.DataModel;
using Mitevex.Core.Util;

namespace Mitevex.Core.ViewModel
{
    public class FarmBinDetailViewModel : IViewModel, ISearchable, ITransactionable
    {
        /// <summary>
        /// Backing record, set by the model constructor, ToViewModel, Get and Insert. Update and
        /// Delete need it to be set.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int FrmId { get; set; }
        public int FbsId { get; set; }

        [Required("binCodeRequired")]
        public string Code { get; set; }
        [Required("binDescriptionRequired")]
        public string Description { get; set; }

        [Groupable("Location")]
        public string LocationDescription { get; set; }
        public string ConstructionType { get; set; }
        public string FloorType { get; set; }
        public decimal? Circumference { get; set; }
        public decimal? Length { get; set; }
        public decimal? Width { get; set; }
        public decimal? HopperHeight { get; set; }
        [Required("totalCapacityRequired")]
        public decimal? TotalCapacity { get; set; }
        public string CapacityUnits { get; set; }
        public string Aeration { get; set; }
        public string AccessDescription { get; set; }
        public string AugerSize { get; set; }
        public string Notes { get; set; }
        [Sortable("Inventory")]
        public decimal? CurrentInventory { get; set; }
        public int? CropTypeId { get; set; }
        public string CropDesc { get; set; }
        public string CropVariety { get; set; }
        public string Grade { get; set; }
        public decimal? Moisture { get; set; }
        public decimal? Weight { get; set; }
        public decimal? Protein { get; set; }
        public string Other { get; set; }
        public string Deleted { get; set; }
        public decimal? GPSLat { get; set; }
        public decimal? GPSLong { get; set; }
        public string Legal { get; set; }
        public int? CropCompanyId { get; set; }
        /// <summary>
        /// Derived in ToViewModel from CurrentInventory and the capacity units. It is not written
        /// back to the record.
        /// </summary>
        public decimal ConvertedCurrentInv { get; set; }
        /// <summary>
        /// Taken from the matching crop type's cct_bushel_to_tonne. It is 0 when the crop type or
        /// its factor is missing, and that 0 picks the unconverted branch for bushel bins.
        /// </summary>
        public decimal BushelToTonne { get; set; }

        public LandLocationViewModel LandLocation { get; set; }

        public string DisplayValue1
        {
            get 
            {
                // Falls back to Description when Code is null or empty.
                if (string.IsNullOrEmpty(this.Code))
                {
                    return this.Description;
                }
                return this.Code; 
            }
        }

        public string DisplayValue2
        {
            get { return this.Description; }
        }

        public string DisplayValue3
        {
            get { return this.ExpandedName; }
        }

        public DateTime? SearchDate
        {
            get { return null; }
        }

        /// <summary>
        /// Built in ToViewModel as Code, a space, Description, then " - " and FullCropString when
        /// there is one. For example, "B1", "North" and "Wheat - Red" give "B1 North - Wheat -
        /// Red".
        /// </summary>
        public string ExpandedName { get; private set; }
        [Groupable("Crop")]
        [Sortable("Crop")]
        public string CropCodeString { get; set; }
        public string FullCropString { get; set; }
        [Sortable("Percentage Full")]
        public int PercentageFull { get; set; }

        public string Quarter { get; set; }
        public string Section { get; set; }
        public string Township { get; set; }
        public string Range { get; set; }
        public string Meridian { get; set; }

        public List<FarmBinTransactionViewModel> Transactions { get; set; }
        public string StorageNumber { get; set; }

        public FarmBinDetailViewModel()
        {
            // Starts empty so Transactions is never null before one of the loaders replaces it.
            this.Transactions = new List<FarmBinTransactionViewModel>();
		}

        public FarmBinDetailViewModel(IDataModel model)
            : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            var data = model as FarmBinDetails;
            if (data != null)
            {
                this.model = data;

                this.Id = data.fbn_id;
                this.FrmId = data.fbn_frm_id;
                this.FbsId = data.fbn_fbs_id;
                this.Code = data.fbn_Code;
                this.Description = data.fbn_Description;
                this.LocationDescription = data.fbn_LocationDescription;
                this.ConstructionType = data.fbn_ConstructionType;
                this.FloorType = data.fbn_FloorType;
                this.Circumference = data.fbn_Circumference;
                this.Length = data.fbn_Length;
                this.Width = data.fbn_Width;
                this.HopperHeight = data.fbn_HopperHeight;
                this.TotalCapacity = data.fbn_TotalCapacity;
                this.CapacityUnits = data.fbn_CapacityUnits;
                this.Aeration = data.fbn_Aeration;
                this.AccessDescription = data.fbn_AccessDescription;
                this.AugerSize = data.fbn_AugerSize;
                this.Notes = data.fbn_Notes;
                this.CurrentInventory = data.fbn_CurrentInventory;
                this.CropTypeId = data.fbn_CropTypeId;
                this.CropDesc = data.fbn_CropDesc;
                this.CropVariety = data.fbn_CropVariety;
                this.Grade = data.fbn_Grade;
                this.Moisture = data.fbn_Moisture;
                this.Weight = data.fbn_Weight;
                this.Protein = data.fbn_Protein;
                this.Other = data.fbn_Other;
                this.Deleted = data.fbn_deleted;
                this.GPSLat = data.fbn_GPSLat;
                this.GPSLong = data.fbn_GPSLong;
                this.Legal = data.fbn_Legal;
                this.CropCompanyId = data.fbn_CropCompanyId;
                // String concatenation treats a null Code or Description as empty, so a missing
                // Code yields a leading space.
                this.ExpandedName = this.Code + " " + this.Description;
                this.StorageNumber = data.fbn_storage_number;

                // The crop label and BushelToTonne are only computed for a positive CropTypeId.
                // Otherwise they keep whatever this instance already held, null and 0 on a fresh
                // one.
                if (this.CropTypeId.HasValue)
                {
                    if (this.CropTypeId.Value > 0)
                    {
                        // The lifted == compares cct_id with the nullable CropTypeId, and the
                        // first match is taken.
                        var cropType = ViewModelBag.CodeCropTypes.FirstOrDefault(x => x.cct_id == this.CropTypeId);
                        this.BushelToTonne = cropType != null ? (cropType.cct_bushel_to_tonne ?? 0) : 0;
                        if (cropType != null)
                        {
                            this.CropCodeString = cropType.cct_name;
                        }

                        // The variety is only appended when a description exists. For example,
                        // name "Wheat", no description and variety "Red" give just "Wheat".
                        if (!string.IsNullOrEmpty(this.CropCodeString))
                        {
                            this.FullCropString = this.CropCodeString;


                            if (!string.IsNullOrEmpty(this.CropDesc))
                            {
                                this.FullCropString = this.FullCropString + " - " + this.CropDesc;
                                if (!string.IsNullOrEmpty(this.CropVariety))
                                {
                                    this.FullCropString = this.FullCropString + " - " + this.CropVariety;    
                                }
                            }
                        }
                    }
                }

                if (!string.IsNullOrEmpty(this.FullCropString))
                {
                    this.ExpandedName = this.ExpandedName + " - " + this.FullCropString;
                }

                var currentInv = 0.00m;
				var totalCapacity = 0.00m;
				var percentageFull = 0.00m;

				//current inventory
				if (this.CurrentInventory != null)
				{
					currentInv = (decimal) this.CurrentInventory;
				}
				//total capacity
				if (this.TotalCapacity != null)
				{
					totalCapacity = (decimal) this.TotalCapacity;
				}

                if (string.IsNullOrEmpty(this.CapacityUnits))
                {
                    // The "bu" default is stored in the property, so a later FromViewModel writes
                    // "bu" into fbn_CapacityUnits.
                    this.CapacityUnits = "bu";
                }
                // A bushel bin with no conversion factor uses the inventory as it is. Every other
                // case calls Unit.Convert with "lb" as the source unit, the lower-cased capacity
                // units as the target and BushelToTonne as the factor.
                if (this.CapacityUnits.Equals("bu", StringComparison.OrdinalIgnoreCase) && this.BushelToTonne == 0.00m)
                {
                    this.ConvertedCurrentInv = currentInv;
                }
                else
                {
                    this.ConvertedCurrentInv = Unit.Convert("lb", this.CapacityUnits.ToLower(), currentInv, null, this.BushelToTonne);
                }
                
				//percentage of bin that is full
				if (totalCapacity > 0)
				{
                    // The guard keeps a missing or zero capacity from dividing by zero, so such
                    // bins report 0. For example, 4500 converted against a capacity of 6000 gives
                    // 75. Nothing caps the value at 100.
                    percentageFull = (this.ConvertedCurrentInv / totalCapacity) * 100;
				}
				// Math.Round on a decimal with 0 digits rounds halves to even, so 62.5 becomes 62
				// and 63.5 becomes 64.
				this.PercentageFull = Convert.ToInt32(Math.Round(percentageFull, 0));

                // Tmp is consumed piece by piece. For example, "NE 10-20-30-W4" gives Quarter
                // "NE", Section "10", Township "20", Range "30", and the remainder "W4" becomes
                // Meridian.
                if (!string.IsNullOrEmpty(this.Legal))
                {
                    string Tmp = this.Legal;
                    this.Quarter = this.getAndCut(ref Tmp, ' ');
                    this.Section = this.getAndCut(ref Tmp, '-');
                    this.Township = this.getAndCut(ref Tmp, '-');
                    this.Range = this.getAndCut(ref Tmp, '-');
                    this.Meridian = Tmp;
                }
            }
        }

        /// <summary>
        /// Returns the text before the first cutChar and cuts it, with the separator and any
        /// following spaces or dashes, from item. If cutChar is missing (-1) or is the first
        /// character (0), it returns "" and leaves item whole, so later calls see the same text and
        /// Meridian receives all of it.
        /// </summary>
        private string getAndCut(ref string item, char cutChar)
        {
            string tmp = "";
            int index = item.IndexOf(cutChar);
            
            if (item.Length > index && index > 0)
            {
                tmp = item.Substring(0, index);
                item = item.Substring(index);
                // Trimming both spaces and dashes lets a separator followed by more spaces or
                // dashes collapse into one cut.
                item = item.TrimStart(new char[] { ' ', '-' });
                if (string.IsNullOrWhiteSpace(tmp))
                {
                    return "";
                }
                return tmp;
            }
            else
            {
                // In this branch tmp is still empty, so the result is "" and item is left
                // untouched.
                if (string.IsNullOrWhiteSpace(tmp))
                {
                    return "";
                }
                return tmp;
            }
        }

        /// <summary>
        /// Only stored fields are written. Derived values such as PercentageFull, ExpandedName or
        /// Quarter through Meridian are not, so editing Quarter does not change Legal.
        /// </summary>
        public void FromViewModel(IDataModel model)
        {
            var data = model as FarmBinDetails;
            if (data != null)
            {
                data.fbn_id = this.Id;
                data.fbn_frm_id = this.FrmId;
                data.fbn_fbs_id = this.FbsId;
                data.fbn_Code = this.Code;
                data.fbn_Description = this.Description;
                data.fbn_LocationDescription = this.LocationDescription;
                data.fbn_ConstructionType = this.ConstructionType;
                data.fbn_FloorType = this.FloorType;
                data.fbn_Circumference = this.Circumference;
                data.fbn_Length = this.Length;
                data.fbn_Width = this.Width;
                data.fbn_HopperHeight = this.HopperHeight;
                data.fbn_TotalCapacity = this.TotalCapacity;
                data.fbn_CapacityUnits = this.CapacityUnits;
                data.fbn_Aeration = this.Aeration;
                data.fbn_AccessDescription = this.AccessDescription;
                data.fbn_AugerSize = this.AugerSize;
                data.fbn_Notes = this.Notes;
                data.fbn_CurrentInventory = this.CurrentInventory;
                data.fbn_CropTypeId = this.CropTypeId;
                data.fbn_CropDesc = this.CropDesc;
                data.fbn_CropVariety = this.CropVariety;
                data.fbn_Grade = this.Grade;
                data.fbn_Moisture = this.Moisture;
                data.fbn_Weight = this.Weight;
                data.fbn_Protein = this.Protein;
                data.fbn_Other = this.Other;
                data.fbn_deleted = this.Deleted;
                data.fbn_GPSLat = this.GPSLat;
                data.fbn_GPSLong = this.GPSLong;
                data.fbn_Legal = this.Legal;
                data.fbn_CropCompanyId = this.CropCompanyId;
                data.fbn_storage_number = this.StorageNumber;
            }            
        }

        public IDataModel FromViewModel()
        {
            var bin = new FarmBinDetails();
            this.FromViewModel(bin);
            return bin;
        }

        public void Get(int Id)
        {
            this.model = new FarmBinDetails().Get(Id);
            this.ToViewModel(this.model);
        }

        public static FarmBinDetailViewModel GetById(int id)
        {
            // Returns null rather than an empty view model when no bin has this id.
            var result = new FarmBinDetails().Get(id);
            if (result != null)
            {
                var vm = new FarmBinDetailViewModel();
                vm.ToViewModel(result);
                return vm;
            }
            return null;
        }

        public void GetLocation()
        {
            // A missing location is replaced by an empty LandLocationViewModel, so LandLocation is
            // never null after this call.
            this.LandLocation = LandLocationViewModel.GetByBinId(this.Id);
            if (LandLocation == null)
            {
                LandLocation = new LandLocationViewModel();
            }
        }

        public void GetAllTransactions()
        {
            // Replaces any earlier list. A null result becomes an empty list.
            this.Transactions = FarmBinTransactionViewModel.GetByBinId(this.Id);

            if (this.Transactions == null)
            {
                this.Transactions = new List<FarmBinTransactionViewModel>();
            }
        }

        public void GetAllTransactionsLight()
        {
            // Uses the same null-to-empty handling as GetAllTransactions, with GetByBinIdLight as
            // the source.
            this.Transactions = FarmBinTransactionViewModel.GetByBinIdLight(this.Id);

            if (this.Transactions == null)
            {
                this.Transactions = new List<FarmBinTransactionViewModel>();
            }
        }

        public static List<FarmBinDetailViewModel> GetAllByFarmId(int farmId)
        {
            var result = FarmBinDetails.GetAllByFarmId(farmId);

            if (result != null && result.Count > 0)
            {
                // Each bin goes through the model constructor, so ToViewModel runs the crop lookup
                // and the derived values per bin. A null or empty result gives a new empty list.
                return result.Select(x => new FarmBinDetailViewModel(x)).ToList();
            }
            else
            {
                return new List<FarmBinDetailViewModel>();
            }
        }

        public static List<FarmBinDetailViewModel> GetAllPotatoStorageByFarmId(int farmId)
        {
            var result = FarmBinDetails.GetAllPotatoStorageByFarmId(farmId);

            if (result != null && result.Count > 0)
            {
                return result.Select(x => new FarmBinDetailViewModel(x)).ToList();
            }
            return new List<FarmBinDetailViewModel>();
        }

        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new FarmBinDetails();
            }
            // Both Id and FrmId are overwritten: Id with the next negative id for the table and
            // column, and FrmId with ViewModelBag.FarmMasterId. The new bin therefore belongs to
            // the current farm whatever FrmId held before.
            this.Id = Database.Instance.GetNextNegativeId("FarmBinDetails", "fbn_id");
            this.FrmId = ViewModelBag.FarmMasterId;
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            // Properties, including a "bu" default set by ToViewModel, are pushed into the kept
            // model before it saves.
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }

    }
}
