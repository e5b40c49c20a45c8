/*
 * Copies an ActualApplicationProduct record to and from editable properties and saves it. The
 * record is kept in model, which is set either by the constructor that takes a model or by Get.
 * Update and Delete act on that kept record, so one of those two must run before them. Insert
 * creates a record when none is held. ToViewModel and FromViewModel do nothing when they are given
 * any other model type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a product of an actual soil placement (fertilizer application).
    /// </summary>
    public class ActualApplicationProductViewModel : IViewModel
    {
        /// <summary>
        /// Null after the parameterless constructor. It stays null after Get when no row has the
        /// id, and the properties then keep their previous values.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int? SpaId { get; set; }
        public int? PrdId { get; set; }
        public double? Rate { get; set; }
        public decimal? Price { get; set; }
        public decimal? Density { get; set; }

        public ActualApplicationProductViewModel()
        {
        }

        public ActualApplicationProductViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            var data = model as ActualApplicationProduct;
            if (data != null)
            {
                this.Id = data.aap_id;
                this.SpaId = data.aap_spa_id;
                this.PrdId = data.aap_prd_id;
                this.Rate = data.aap_rate;
                this.Price = data.aap_price;
                this.Density = data.aap_density;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as ActualApplicationProduct;
            if (data != null)
            {
                data.aap_id = this.Id;
                data.aap_spa_id = this.SpaId;
                data.aap_prd_id = this.PrdId;
                data.aap_rate = this.Rate;
                data.aap_price = this.Price;
                data.aap_density = this.Density;
            }
        }

        public IDataModel FromViewModel()
        {
            var data = new ActualApplicationProduct();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            this.model = new ActualApplicationProduct().Get(id);
            this.ToViewModel(this.model);
        }

        /// <summary>
        /// Description of the product, or an empty string when none is set.
        /// </summary>
        public string ProductString
        {
            get
            {
                if (!this.PrdId.HasValue)
                    return string.Empty;
                // Looks the product up again on every read, so a bound list repeats the lookup for
                // each row.
                var product = FertilizerProduct.GetById(this.PrdId.Value);
                return product == null ? string.Empty : product.prd_description;
            }
        }

        public static List<ActualApplicationProductViewModel> GetAllBySoilPlacementId(int spId)
        {
            // Each view model keeps its own record, so any item in the list can later be updated
            // or deleted directly.
            return ActualApplicationProduct.GetAllBySoilPlacementId(spId).Select(x => new ActualApplicationProductViewModel(x)).ToList();
        }

        /// <summary>
        /// The new record takes the table's next negative id.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new ActualApplicationProduct();
            }
            // The id must be taken before FromViewModel runs, or the record would be inserted with
            // the old Id. For example, an Id of 0 is replaced by the table's next negative id.
            this.Id = Database.Instance.GetNextNegativeId("ActualApplicationProduct", "aap_id");
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }
    }
}
