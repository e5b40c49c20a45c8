/*
 * Copies disease records of a crop company to and from the data layer and exposes them to search
 * through ISearchable, where only the name is shown and no date is given. GetAll returns a
 * company's diseases sorted by name. GetFrequent and GetRecent scope their queries to
 * ViewModelBag's current farm company and farm id. Insert, Update and Delete go through a kept
 * backing Disease model.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
    public class DiseaseViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// Set by the model constructor and by Get, but not by ToViewModel. A view model filled by
        /// ToViewModel alone therefore has no model until Insert creates one, and Update or Delete
        /// would dereference null.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int CmpId { get; set; }
        public string Name { get; set; }
        public int? Deleted { get; set; }

        public string DisplayValue1
        {
            get { return this.Name; }
        }

        public string DisplayValue2
        {
            get { return ""; }
        }

        public string DisplayValue3
        {
            get { return ""; }
        }

        public DateTime? SearchDate
        {
            get { return null; }
        }

        public DiseaseViewModel()
        {

        }

        /// <summary>
        /// Stores the model even when it is not a Disease. In that case ToViewModel fills nothing.
        /// </summary>
        public DiseaseViewModel(IDataModel model)
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // A null model or another type makes the cast yield null, leaving the properties
            // unchanged.
            var data = model as Disease;
            if (data != null)
            {
                this.Id = data.dis_id;
                this.CmpId = data.dis_cmp_id;
                this.Name = data.dis_name;
                this.Deleted = data.dis_deleted;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as Disease;
            if (data != null)
            {
                data.dis_id = this.Id;
                data.dis_cmp_id = this.CmpId;
                data.dis_name = this.Name;
                data.dis_deleted = this.Deleted;
            }
        }

        public IDataModel FromViewModel()
        {
            var bin = new Disease();
            this.FromViewModel(bin);
            return bin;
        }

        public void Get(int Id)
        {
            this.model = new Disease().Get(Id);
            this.ToViewModel(this.model);
        }

        public static List<DiseaseViewModel> GetAll(int cmpId)
        {
            // The list from the data layer is sorted in place. String.Compare is culture-sensitive
            // and orders a null name before any other name.
            var data = Disease.GetAll(cmpId);

            //Sort list by disease name
            data.Sort(delegate(Disease x, Disease y)
            {
                return String.Compare(x.dis_name, y.dis_name);
            });

            var result = new List<DiseaseViewModel>();
            foreach (var d in data)
            {
                result.Add(new DiseaseViewModel(d));
            }

            return result;
        }

        //Gets the most frequently used diseases with
        //a minimum frequency of min and within
        //the current crop company
        public static List<DiseaseViewModel> GetFrequent(int MinFrequency)
        {
            var result = new List<DiseaseViewModel>();

            // A current farm without a company id is queried as company -1.
            // ViewModelBag.CurrentFarm itself must not be null here.
            foreach (var d in Disease.GetFrequent(MinFrequency, ViewModelBag.CurrentFarm.CmpId ?? -1, ViewModelBag.FarmMasterId))
            {
                result.Add(new DiseaseViewModel(d));
            }

            return result;
        }

        //Returns all diseases used within the
        //last X days for the crop company
        public static List<DiseaseViewModel> GetRecent(int WithinDays)
        {
            var result = new List<DiseaseViewModel>();

            // Uses the same company and farm scoping as GetFrequent.
            foreach (var d in Disease.GetRecent(WithinDays, ViewModelBag.CurrentFarm.CmpId ?? -1, ViewModelBag.FarmMasterId))
            {
                result.Add(new DiseaseViewModel(d));
            }

            return result;
        }

        /// <summary>
        /// No Id is generated here. The Id property is copied to the record as it currently stands.
        /// </summary>
        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new Disease();
            }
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
