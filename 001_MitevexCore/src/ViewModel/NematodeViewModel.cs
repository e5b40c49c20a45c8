/*
 * Wraps a nematode record for display and search, copying its fields to and from the data model
 * and forwarding insert, update and delete to it. The private model holds either the record passed
 * in or the one fetched by Get. Update and Delete act on that instance, so one of those must set
 * it first. The static loaders return lists of wrapped records: all of a company's nematodes
 * sorted by name, or frequent and recent ones for the current farm.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class NematodeViewModel : IViewModel, ISearchable
    {
        /// <summary>
        /// Null after the parameterless constructor until Get or Insert sets it.
        /// </summary>
        private IDataModel model {get; set;}

        public int Id { get;set;}
        public int CmpId {get;set;}
        public string Name {get;set;}
        public int? Deleted {get;set;}

        #region ISearchable implementation

        public string DisplayValue1 {
            get {
                return Name;
            }
        }

        public string DisplayValue2 {
            get {
                return "";
            }
        }

        public string DisplayValue3 {
            get {
                return "";
            }
        }

        public DateTime? SearchDate {
            get {
                return null;
            }
        }

        #endregion

        public NematodeViewModel ()
        {

        }

        public NematodeViewModel(IDataModel model){
            this.model = model;
            ToViewModel (model);
        }

        #region IViewModel implementation

        public void ToViewModel (DataModel.IDataModel model)
        {
            // A model that is not a Nematode is ignored and the properties keep their values.
            Nematode m = model as Nematode;
            if (m != null) {
                this.Id = m.nem_id;
                this.CmpId = m.nem_cmp_id;
                this.Name = m.nem_name;
                this.Deleted = m.nem_deleted;
            }
        }

        public void FromViewModel (DataModel.IDataModel model)
        {
            Nematode m = model as Nematode;
            if (m != null) {
                m.nem_id = this.Id;
                m.nem_cmp_id = this.CmpId;
                m.nem_name = this.Name;
                m.nem_deleted = this.Deleted;
            }
        }

        /// <summary>
        /// Builds a new Nematode from these values without touching the held model.
        /// </summary>
        public DataModel.IDataModel FromViewModel ()
        {
            var model = new Nematode ();
            FromViewModel (model);
            return model;
        }

        public void Get(int Id){
            model = new Nematode ().Get (Id);
            ToViewModel (model);
        }

        public static List<NematodeViewModel> GetAll(int cmpId ){
            var nematodes = Nematode.GetAll (cmpId);
            // Sorts by name with string.Compare, so null names come first.
            nematodes.Sort((x,y) => {return string.Compare(x.nem_name,y.nem_name);});
            var list = new List<NematodeViewModel> ();

            foreach (var n in nematodes)
                list.Add (new NematodeViewModel (n));

            return list;
        }

        public static List<NematodeViewModel> GetFrequent(int MinFrequency){
            var list = new List<NematodeViewModel> ();

            // A current farm without a company id passes -1.
            foreach (var n in Nematode.GetFrequent(MinFrequency, (ViewModelBag.CurrentFarm.CmpId??-1), ViewModelBag.FarmMasterId))
                list.Add (new NematodeViewModel (n));

            return list;

        }

        public static List<NematodeViewModel> GetRecent(int WithinDays){
            var list = new List<NematodeViewModel> ();

            foreach (var n in Nematode.GetRecent(WithinDays, (ViewModelBag.CurrentFarm.CmpId??-1), ViewModelBag.FarmMasterId))
                list.Add (new NematodeViewModel (n));

            return list;
        }

        /// <summary>
        /// When a model is already held, from the constructor or Get, that same instance is filled
        /// and inserted.
        /// </summary>
        public void Insert ()
        {
            if (model == null)
                model = new Nematode ();

			FromViewModel (model);
            model.Insert ();
        }

        public void Update ()
        {
			FromViewModel (model);
            model.Update ();
        }

        public void Delete ()
        {
            model.Delete ();
        }

        #endregion
    }
}
