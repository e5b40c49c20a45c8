using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Wraps a material catalog entry, with units, rates, composition and links to the crop
    /// variety, pesticide and fertilizer tables.
    /// </summary>
    public class MaterialViewModel : IViewModel, ISearchable
    {
        private Mitevex.Core.DataModel.IDataModel model { get; set; }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public long ID { get; set; }
        public long OrgID { get; set; }
        public int TypeID { get; set; }
        public string Name { get; set; }
        public int FormID { get; set; }
        public int PurchaseUofMID { get; set; }
        public int AppliedUofMID { get; set; }
        /// <summary>
        /// This is copied as stored. No conversion between the purchase and applied units is done
        /// in this class.
        /// </summary>
        public double ConversionFactor { get; set; }
        public double? Density { get; set; }
        public double? UnitCost { get; set; }
        public double? DefaultTargetRate { get; set; }
        public int? MasterCropID { get; set; }
        public double? Purity { get; set; }
        public string EPANum { get; set; }
        public string ActiveIngredient { get; set; }
        public double? AbnormalMeshPercentage { get; set; }
        public double? NormalMeshPercentage { get; set; }
        public int? SubType { get; set; }
        public bool IsRetired { get; set; }
        public DateTime UpdateUTC { get; set; }
        public int? CropVarietyID { get; set; }
        public int? PesticidesID { get; set; }
        public int? FertilizerProductsID { get; set; }
        public int FarmID { get; set; }
        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public string DisplayValue1 {
            get { return string.Empty; }
        } // End of DisplayValue1
        
        
        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public string DisplayValue2 {
            get { return string.Empty; }
        } // End of DisplayValue2
        
        
        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public string DisplayValue3 {
            get { return string.Empty; }
        } // End of DisplayValue3
        
        
        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public DateTime? SearchDate {
            get { return DateTime.Now; }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="MaterialViewModel"/> class.
        /// </summary>
        public MaterialViewModel() {}
        /// <summary>
        /// Initializes a new instance of the <see cref="MaterialViewModel"/> class.
        /// </summary>
        /// <param name="model">Model.</param>
        public MaterialViewModel (IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }

        /// <summary>
        /// Load parameters from the model to the properties
        /// </summary>
        /// <param name="model">Model.</param>
        public void ToViewModel (IDataModel model)
        {
            Material sr = model as Material;

            if (sr != null)
            {
                this.ID = sr.ID;
                this.OrgID = sr.OrgID;
                this.TypeID = sr.TypeID;
                this.Name = sr.Name;
                this.FormID = sr.FormID;
                this.PurchaseUofMID = sr.PurchaseUofMID;
                this.AppliedUofMID = sr.AppliedUofMID;
                this.ConversionFactor = sr.ConversionFactor;
                this.Density = sr.Density;
                this.UnitCost = sr.UnitCost;
                this.DefaultTargetRate = sr.DefaultTargetRate;
                this.MasterCropID = sr.MasterCropID;
                this.Purity = sr.Purity;
                this.EPANum = sr.EPANum;
                this.ActiveIngredient = sr.ActiveIngredient;
                this.AbnormalMeshPercentage = sr.AbnormalMeshPercentage;
                this.NormalMeshPercentage = sr.NormalMeshPercentage;
                this.SubType = sr.SubType;
                this.IsRetired = sr.IsRetired;
                this.UpdateUTC = sr.UpdateUTC;
                // The ads_ columns are mapped to the shorter property names here and mapped back
                // in FromViewModel.
                this.CropVarietyID = sr.ads_CropVariety_ID;
                this.PesticidesID = sr.ads_Pesticides_ID;
                this.FertilizerProductsID = sr.ads_FertilizerProducts_ID;
                this.FarmID = sr.frm_id;
            }
        }

        /// <summary>
        /// Load parameters from the properties to the model
        /// </summary>
        /// <param name="model">Model.</param>
        public void FromViewModel (IDataModel model)
        {
            Material sr = model as Material;

            if (sr != null)
            {               
                sr.ID = this.ID;
                sr.OrgID = this.OrgID;
                sr.TypeID = this.TypeID;
                sr.Name = this.Name;
                sr.FormID = this.FormID;
                sr.PurchaseUofMID = this.PurchaseUofMID;
                sr.AppliedUofMID = this.AppliedUofMID;
                sr.ConversionFactor = this.ConversionFactor;
                sr.Density = this.Density;
                sr.UnitCost = this.UnitCost;
                sr.DefaultTargetRate = this.DefaultTargetRate;
                sr.MasterCropID = this.MasterCropID;
                sr.Purity = this.Purity;
                sr.EPANum = this.EPANum;
                sr.ActiveIngredient = this.ActiveIngredient;
                sr.AbnormalMeshPercentage = this.AbnormalMeshPercentage;
                sr.NormalMeshPercentage = this.NormalMeshPercentage;
                sr.SubType = this.SubType;
                sr.IsRetired = this.IsRetired;
                sr.UpdateUTC = this.UpdateUTC;
                sr.ads_CropVariety_ID = this.CropVarietyID;
                sr.ads_Pesticides_ID = this.PesticidesID;
                sr.ads_FertilizerProducts_ID = this.FertilizerProductsID;
                sr.frm_id = this.FarmID;
            }
        }

        /// <summary>
        /// Converts viewmodel to its working model.
        /// </summary>
        /// <returns>The working model.</returns>
        public IDataModel FromViewModel()
        {
            IDataModel model = new Material();
            FromViewModel(model);
            return model;
        }

        /// <summary>
        /// Declared in IViewModel; does nothing.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public void Get(int id)
        {
        }

        /// <summary>
        /// Inserts model to the local dB.
        /// </summary>
        public void Insert()
        {
            if (model == null)
            {
                model = new Material();
            }

            // Local inserts take the next negative ID, which keeps them from clashing with
            // positive ids from elsewhere. ID is assigned before mapping so the model gets it.
            ID = Database.Instance.GetNextNegativeId("Material", "ID");
            FromViewModel(model);
            model.Insert();
        }

        /// <summary>
        /// Updates model to the local dB.
        /// </summary>
        public void Update()
        {
            // Update and Delete need a model set through the constructor or Insert; with the
            // default constructor the model is null and the call fails.
            FromViewModel(model);
            model.Update();
        }

        /// <summary>
        /// Deletes model from the local dB.
        /// </summary>
        public void Delete()
        {
            model.Delete();
        }
    } // End of Class MaterialViewModel
} // End of Namespace
