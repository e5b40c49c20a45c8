/*
 * Wraps an Insect record for editing and for search lists. ToViewModel and FromViewModel copy the
 * properties from and back to the record. Insert, Update and Delete go through the stored model,
 * which the model constructor, Get or Insert must have set. Three static loaders wrap whole sets:
 * all insects of a company sorted by name, and the frequent or recent insects for the farm master
 * and current farm taken from ViewModelBag.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class InsectViewModel : IViewModel, ISearchable
    {
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int CmpId { get; set; }
        public string Name { get; set; }
        public int? Deleted { get; set; }
        public string ScientificName { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Only the first search display slot shows data, the insect name. The other two are empty
        /// and there is no search date.
        /// </summary>
        public string DisplayValue1
        {
            get
            {
                return Name;
            }
        }

        public string DisplayValue2
        {
            get
            {
                return "";
            }
        }

        public string DisplayValue3
        {
            get
            {
                return "";
            }
        }

        public DateTime? SearchDate
        {
            get
            {
                return null;
            }
        }

        public InsectViewModel()
        {
        }

        public InsectViewModel(IDataModel model)
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // A null or non-Insect model leaves the properties unchanged.
            Insect m = model as Insect;
            if (m != null)
            {
                this.Id = m.ins_id;
                this.CmpId = m.ins_cmp_id;
                this.Name = m.ins_name;
                this.Deleted = m.ins_deleted;
                this.ScientificName = m.ins_scientific_name;
                this.Description = m.ins_description;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            Insect m = model as Insect;
            if (m != null)
            {
                m.ins_id = this.Id;
                m.ins_cmp_id = this.CmpId;
                m.ins_name = this.Name;
                m.ins_deleted = this.Deleted;
                m.ins_scientific_name = this.ScientificName;
                m.ins_description = this.Description;
            }
        }

        public IDataModel FromViewModel()
        {
            Insect m = new Insect();
            FromViewModel(m);
            return m;
        }

        public void Get(int Id)
        {
            this.model = new Insect().Get(Id);
            this.ToViewModel(this.model);
        }

        public static List<InsectViewModel> GetAll(int cmpId)
        {
            var models = Insect.GetAll(cmpId);
            // Sorts the list from Insect.GetAll in place before wrapping it. String.Compare orders
            // a null name before any other name.
            models.Sort(delegate(Insect x, Insect y)
            {
                return String.Compare(x.ins_name, y.ins_name);
            });
            List<InsectViewModel> viewModels = new List<InsectViewModel>();
            foreach (Insect m in models)
            {
                viewModels.Add(new InsectViewModel(m));
            }
            return viewModels;
        }

        public static List<InsectViewModel> GetFrequent(int MinFrequency)
        {
            List<InsectViewModel> viewModels = new List<InsectViewModel>();
            // If the current farm has no company id, -1 is sent in its place.
            var models = Insect.GetFrequent(MinFrequency, ViewModelBag.FarmMasterId, ViewModelBag.CurrentFarm.CmpId ?? -1);
            foreach (Insect m in models)
            {
                viewModels.Add(new InsectViewModel(m));
            }
            return viewModels;
        }

        public static List<InsectViewModel> GetRecent(int WithinDays)
        {
            List<InsectViewModel> viewModels = new List<InsectViewModel>();
            // Uses the same -1 fallback as GetFrequent when the current farm has no company id.
            var models = Insect.GetRecent(WithinDays, ViewModelBag.CurrentFarm.CmpId ?? -1, ViewModelBag.FarmMasterId);
            foreach (Insect m in models)
            {
                viewModels.Add(new InsectViewModel(m));
            }
            return viewModels;
        }


        /// <summary>
        /// Id is not read back from the model after the insert.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new Insect();
            }
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            FromViewModel(model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }
    }
}
