/*
 * Maps a farm contact between the FarmContact data record and this flat view model, and wraps
 * loading, listing and saving it. A view model built from a record, or loaded by Get, keeps that
 * record in model, so later Update and Delete act on that same instance. FromViewModel copies
 * every mapped property back into the record before Insert or Update writes it. Static helpers
 * wrap the data layer's queries, one view model per returned record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a contact (person) of the farm.
    /// </summary>
    public class FarmContactViewModel : IViewModel
    {
        /// <summary>
        /// The record this view model edits. It is set by the model constructor, Get or Insert, and
        /// Update and Delete work on it.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int? FarmId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string HomePhone { get; set; }
        public string CellPhone { get; set; }
        public string WorkPhone { get; set; }
        public string Email { get; set; }
        public string Relationship { get; set; }
        public bool Disabled { get; set; }
        public int? LoginId { get; set; }
        public string Picture { get; set; }

        public FarmContactViewModel()
        {
        }

        /// <summary>
        /// Keeps the given record as well as reading its values, so the result can be updated or
        /// deleted directly.
        /// </summary>
        public FarmContactViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // The as cast gives null for any other record type, so such a model leaves every
            // property unchanged.
            var data = model as FarmContact;
            if (data != null)
            {
                this.Id = data.fcn_id;
                this.FarmId = data.fcn_frm_id;
                this.FirstName = data.fcn_fname;
                this.LastName = data.fcn_lname;
                this.HomePhone = data.fcn_home_phone;
                this.CellPhone = data.fcn_cell_phone;
                this.WorkPhone = data.fcn_work_phone;
                this.Email = data.fcn_email;
                this.Relationship = data.fcn_relationship;
                this.Disabled = data.fcn_disabled;
                this.LoginId = data.fcn_login_id;
                this.Picture = data.fcn_picture;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as FarmContact;
            if (data != null)
            {
                data.fcn_id = this.Id;
                data.fcn_frm_id = this.FarmId;
                data.fcn_fname = this.FirstName;
                data.fcn_lname = this.LastName;
                data.fcn_home_phone = this.HomePhone;
                data.fcn_cell_phone = this.CellPhone;
                data.fcn_work_phone = this.WorkPhone;
                data.fcn_email = this.Email;
                data.fcn_relationship = this.Relationship;
                data.fcn_disabled = this.Disabled;
                data.fcn_login_id = this.LoginId;
                data.fcn_picture = this.Picture;
            }
        }

        /// <summary>
        /// Builds a fresh, unattached FarmContact holding these values; the kept model is neither
        /// used nor changed.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var data = new FarmContact();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            // Replaces the kept record with the loaded one, so an Update afterwards writes back to
            // that row.
            this.model = new FarmContact().Get(id);
            this.ToViewModel(this.model);
        }

        public static FarmContactViewModel GetById(int id)
        {
            var contact = new FarmContactViewModel();
            contact.Get(id);
            return contact;
        }

        public static List<FarmContactViewModel> GetByFarmId(int farmId)
        {
            // A null result from the query becomes an empty list, so callers can enumerate without
            // checking.
            return (FarmContact.GetByFarmId(farmId) ?? new List<FarmContact>()).Select(x => new FarmContactViewModel(x)).ToList();
        }

        /// <summary>
        /// The id of the farm's contact that the login belongs to; 0 when there is none.
        /// </summary>
        public static int GetFarmContactIdByLoginId(int loginId, int farmId)
        {
            var contact = FarmContact.GetByLoginId(loginId, farmId);
            return contact == null ? 0 : contact.fcn_id;
        }

        public void Insert()
        {
            // A view model made with the empty constructor gets a new record here, so Insert works
            // without a prior Get or model.
            if (this.model == null)
            {
                this.model = new FarmContact();
            }
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            // Copies the current property values into the kept record first, so edits made since
            // loading are the ones saved.
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }
    }
}
