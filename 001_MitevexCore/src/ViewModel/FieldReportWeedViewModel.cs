/*
 * Wraps one FieldReportWeed record for editing and for list display. ToViewModel copies its
 * columns into properties and FromViewModel copies them back. Insert, Update and Delete push
 * changes through the stored data model, which is set by the model constructor, Get or Insert;
 * Update and Delete rely on it being present. GetAllByFieldReportId wraps each weed of one field
 * report, and Compare and Clone let a caller detect edits against a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.ViewModel;
using Mitevex.Core.DataModel;


namespace Mitevex.Core.ViewModel
{
    public class FieldReportWeedViewModel : IViewModel, ISearchable
    {
        private IDataModel model { get; set; }

        public int FrpId { get; set; }
        public string WeedName { get; set; }
        public string WeedRating { get; set; }
        public string WeedComment { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// These are the ISearchable display slots: the weed name and rating fill the first two,
        /// the third is always empty and there is no search date.
        /// </summary>
        public string DisplayValue1
        {
            get
            {
                return this.WeedName;
            }
        }

        public string DisplayValue2
        {
            get
            {
                return this.WeedRating;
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

        public bool IsSelected { get; set; }

        public FieldReportWeedViewModel()
        {
            this.IsSelected = false;
        }

        public FieldReportWeedViewModel(IDataModel model)
        {
            this.IsSelected = false;
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // The as-cast makes this a no-op for null or any other model type, so the properties
            // keep their earlier values.
            FieldReportWeed m = model as FieldReportWeed;
            if (m != null)
            {
                this.FrpId = m.frp_id;
                this.WeedName = m.wed_name;
                this.WeedRating = m.wed_rating;
                this.WeedComment = m.wed_comment;
                this.Id = m.wed_id;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            FieldReportWeed m = model as FieldReportWeed;
            if (m != null)
            {
                m.frp_id = this.FrpId;
                m.wed_name = this.WeedName;
                m.wed_rating = this.WeedRating;
                m.wed_comment = this.WeedComment;
                m.wed_id = this.Id;
            }
        }

        public IDataModel FromViewModel()
        {
            FieldReportWeed m = new FieldReportWeed();
            this.FromViewModel(m);
            return m;
        }

        /// <summary>
        /// Replaces the stored model with the loaded record, so a later Update or Delete acts on
        /// that record.
        /// </summary>
        public void Get(int Id)
        {
            this.model = new FieldReportWeed().Get(Id);
            this.ToViewModel(this.model);
        }

        public static List<FieldReportWeedViewModel> GetAllByFieldReportId(int Id)
        {
            List<FieldReportWeedViewModel> viewModels = new List<FieldReportWeedViewModel>();
            var models = FieldReportWeed.GetAllByFieldReportId(Id);
            foreach (FieldReportWeed m in models)
            {
                viewModels.Add(new FieldReportWeedViewModel(m));
            }
            return viewModels;
        }

        /// <summary>
        /// Returns true at the first differing field, checked in the order FrpId, WeedName,
        /// WeedRating, WeedComment. Id is not compared, so copies of two different records with
        /// equal fields give false.
        /// </summary>
        public bool Compare(FieldReportWeedViewModel target)
        {
            var retVal = false; //return value contains the difference from target, return "true" if difference found
            if (this.FrpId != target.FrpId)
            {
                return true;
            }

            if (this.WeedName != target.WeedName)
            {
                return true;
            }

            if (this.WeedRating != target.WeedRating)
            {
                return true;
            }

            if (this.WeedComment != target.WeedComment)
            {
                return true;
            }
            return retVal;
        }

        /// <summary>
        /// Copies only the four data fields. The clone keeps Id 0 and has no stored model, so
        /// Insert on it creates a fresh FieldReportWeed.
        /// </summary>
        public FieldReportWeedViewModel Clone()
        {
            return new FieldReportWeedViewModel()
            {
                FrpId = this.FrpId,
                WeedName = this.WeedName,
                WeedRating = this.WeedRating,
                WeedComment = this.WeedComment
            };
        }

        public void Insert()
        {
            if (this.model == null)
            {
                this.model = new FieldReportWeed();
            }
            this.FromViewModel(this.model);
            this.model.Insert();
            // Reads the key back after the insert, so this view model carries whatever wed_id the
            // insert left on the record.
            this.Id = (this.model as FieldReportWeed).wed_id;
        }

        /// <summary>
        /// Needs a stored model from the model constructor, Get or an earlier Insert. The
        /// properties are copied into it before saving.
        /// </summary>
        public void Update()
        {
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }

        public void GetWeedsByFieldReportId(int FieldReportId)
        {
        }
    }
}
