/*
 * Maps a CRM note between the FarmNote data record and this flat view model, and wraps loading and
 * saving it. The record the view model was built from, loaded by Get or created by Insert is kept
 * in model. Update and Delete act on that record, after FromViewModel has copied the current
 * properties into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a CRM note.
    /// </summary>
    public class FarmNoteViewModel : IViewModel
    {
        /// <summary>
        /// The record this view model edits, used by Update and Delete.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public DateTime DateCreated { get; set; }
        public int CreatedById { get; set; }
        public string Subject { get; set; }
        public string Text { get; set; }
        public int? FollowUpRequired { get; set; }
        public DateTime? FollowUpDate { get; set; }

        public FarmNoteViewModel()
        {
        }

        /// <summary>
        /// Keeps the given record as well as reading its values.
        /// </summary>
        public FarmNoteViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // The as cast gives null for a model of another type, and then no property changes.
            var data = model as FarmNote;
            if (data != null)
            {
                this.Id = data.not_id;
                this.DateCreated = data.not_date_created;
                this.CreatedById = data.not_created_by_id;
                this.Subject = data.not_subject;
                this.Text = data.not_text;
                this.FollowUpRequired = data.not_follow_up_required;
                this.FollowUpDate = data.not_follow_up_date;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as FarmNote;
            if (data != null)
            {
                data.not_id = this.Id;
                data.not_date_created = this.DateCreated;
                data.not_created_by_id = this.CreatedById;
                data.not_subject = this.Subject;
                data.not_text = this.Text;
                data.not_follow_up_required = this.FollowUpRequired;
                data.not_follow_up_date = this.FollowUpDate;
            }
        }

        /// <summary>
        /// Makes a new FarmNote filled with these values, apart from the kept record.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var data = new FarmNote();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            // The loaded record becomes the kept one, so a later Update writes that row.
            this.model = new FarmNote().Get(id);
            this.ToViewModel(this.model);
        }

        public void Insert()
        {
            // A view model filled by hand has no record yet, so a new one is made before
            // inserting.
            if (this.model == null)
            {
                this.model = new FarmNote();
            }
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            // The properties are copied into the kept record first, so edits since loading are
            // what gets written.
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }
    }
}
