/*
 * Read-only wrapper around GRS_EventDescription records, listing the growth-stage events for a
 * crop. Its IViewModel members do nothing, and FromViewModel() returns null.
 */
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class GrowthStageViewModel : IViewModel
    {
        public int Id { get; set; }
        public string EventDescription { get; set; }

        public int edt_id { get; set; }

        public GrowthStageViewModel()
        {
        }

        /// <summary>
        /// model.ID must have a value, since .Value on an empty nullable throws
        /// InvalidOperationException. edt_id is copied separately from Id.
        /// </summary>
        public GrowthStageViewModel(GRS_EventDescription model)
        {
            this.edt_id = model.edt_id;
            this.EventDescription = model.EventDescription;
            this.Id = model.ID.Value;
        }

        public void ToViewModel(IDataModel model)
        {
        }

        public void FromViewModel(IDataModel model)
        {
            
        }

        public IDataModel FromViewModel()
        {
            return null;
        }

        public void Get(int id)
        {
            
        }

        public static List<GrowthStageViewModel> GetAllForCropId(int cropId)
        {
            var result = GRS_EventDescription.GetAllForCropId(cropId);
            // An empty result gives a new empty list instead of mapping nothing.
            if(result.Count > 0)
                return result.Select(x => new GrowthStageViewModel(x)).ToList();

            return new List<GrowthStageViewModel>();
        }

        public void Insert()
        {
        }

        public void Update()
        {
        }

        public void Delete()
        {
            
        }
    }
}
