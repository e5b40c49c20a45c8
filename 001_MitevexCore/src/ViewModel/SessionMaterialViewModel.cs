using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Wraps one material used in a session, with its quantity, rate, area and costs.
    /// </summary>
    public class SessionMaterialViewModel : IViewModel, ISearchable
    {
        private IDataModel model { get; set; }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public long ID;
        public long SessionID { get; set; } 
        public long CfMaterialID { get; set; } 
        public double Quantity { get; set; } 
        public double TargetRate { get; set; } 
        public decimal Area { get; set; } 
        public decimal UnitCost { get; set; } 
        public decimal TotalCost { get; set; }
        public long? CfParentMaterialID { get; set; }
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
        /// Initializes a new instance of the <see cref="SessionMaterialViewModel"/> class.
        /// </summary>
        public SessionMaterialViewModel() {}
        /// <summary>
        /// Initializes a new instance of the <see cref="SessionMaterialViewModel"/> class.
        /// </summary>
        /// <param name="model">Model.</param>
        public SessionMaterialViewModel (IDataModel model)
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
            SessionMaterial sr = model as SessionMaterial;

            if (sr != null)
            {
                this.ID = sr.snm_id;
                this.SessionID = sr.snm_ssn_id;
                this.CfMaterialID = sr.snm_cf_material_id;
                this.Quantity = sr.snm_qty;
                this.TargetRate = sr.snm_target_rate;
                this.Area = sr.snm_area;
                this.UnitCost = sr.snm_unit_cost;
                this.TotalCost = sr.snm_total_cost;
                this.CfParentMaterialID = sr.snm_cf_parent_material_id;
            }
        }

        /// <summary>
        /// Load parameters from the properties to the model
        /// </summary>
        /// <param name="model">Model.</param>
        public void FromViewModel (IDataModel model)
        {
            SessionMaterial sr = model as SessionMaterial;

            if (sr != null)
            {               
                sr.snm_id = this.ID;
                sr.snm_ssn_id = this.SessionID;
                sr.snm_cf_material_id = this.CfMaterialID;
                sr.snm_qty = this.Quantity;
                sr.snm_target_rate = this.TargetRate;
                sr.snm_area = this.Area;
                sr.snm_unit_cost = this.UnitCost;
                sr.snm_total_cost = this.TotalCost;
                sr.snm_cf_parent_material_id = this.CfParentMaterialID;
            }

        }

        /// <summary>
        /// Converts viewmodel to its working model.
        /// </summary>
        /// <returns>The working model.</returns>
        public IDataModel FromViewModel()
        {
            IDataModel model = new SessionMaterial();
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
                model = new SessionMaterial();
            }

            // New local rows get the next negative id, so they stay apart from positive ids that
            // come from elsewhere. The id must be set before FromViewModel copies it into the
            // model.
            ID = Database.Instance.GetNextNegativeId("SessionMaterial", "snm_id");
            FromViewModel(model);
            model.Insert();
        }

        /// <summary>
        /// Updates model to the local dB.
        /// </summary>
        public void Update()
        {
            // Update and Delete need a model from the constructor or an earlier Insert; with the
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

        /// <summary>
        /// Gets the sessions materials by session identifier.
        /// </summary>
        /// <returns>The sessions materials by session identifier.</returns>
        /// <param name="id">Identifier.</param>
        public static List<SessionMaterialViewModel> GetBySessionId(long id)
        {
            return SessionMaterial.GetBySessionID(id).Select(x => new SessionMaterialViewModel(x)).ToList();
        }

        /// <summary>
        /// Gets by material I.d. and session I.d.
        /// </summary>
        /// <returns>The by material I.d. and session I.d.</returns>
        /// <param name="materialId">Material I.d.</param>
        /// <param name="sessionId">Session I.d.</param>
        public static List<SessionMaterialViewModel> GetByMaterialIDAndSessionID(long materialId, long sessionId)
        {
            // The query runs twice, once for the null check and once for the results.
            if (SessionMaterial.GetByMaterialIDAndSessionID(materialId, sessionId) != null)
            {
                return SessionMaterial.GetByMaterialIDAndSessionID(materialId, sessionId).Select(x => new SessionMaterialViewModel(x)).ToList();
            }
            else
            {
                // Callers must handle null here as well as an empty list, unlike GetBySessionId.
                return null;
            }
        }
                
        
    } // End of Class SessionMaterialViewModel
} // End of Namespace
