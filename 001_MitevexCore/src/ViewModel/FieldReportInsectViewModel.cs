/*
 * Wraps one insect entry of a field report, linked by FrpId, for listing and editing. ToViewModel
 * and FromViewModel copy identification, level, threshold and comments between the properties and
 * a FieldReportInsect. Insert, Update and Delete act through the data model held from the
 * constructor, Get or Insert. List rows show identification and level, and IsSelected starts false
 * in both constructors.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    public class FieldReportInsectViewModel : IViewModel, ISearchable
    {
        #region Fields
        /// <summary>
        /// Held data model. Update and Delete use it directly, so the constructor with a model, Get
        /// or Insert must have set it first.
        /// </summary>
        private IDataModel model { get; set; }

        #endregion
        #region Properties

        public int FrpId { get; set; }

        public string Identification { get; set; }

        public string Level { get; set; }

        public string Threshold { get; set; }

        public string Comments { get; set; }

        public int Id { get; set; }

        #endregion

        #region Computed Properties

        public string DisplayValue1
        {
            get
            {
                return Identification;
            }
        }

        public string DisplayValue2
        {
            get
            {
                return Level;
            }
        }

        public string DisplayValue3
        {
            get
            {
                return "";
            }
        }

        #region ISearchable Members

        public DateTime? SearchDate
        {
            // Insect entries carry no date, so search gets null.
            get { return null; }
        }

        #endregion

        public bool IsSelected { get; set; }

        #endregion

        #region Constructors

        public FieldReportInsectViewModel()
        {
            IsSelected = false;
        }

        public FieldReportInsectViewModel(IDataModel model) 
        {
            IsSelected = false;
            // Keeps the model so Update and Delete write back to the same record, then loads its
            // values.
            this.model = model;
            ToViewModel(model);
        }

        #endregion

        #region ViewModel Member Methods
        public void ToViewModel(IDataModel model)
        {
            // A model of any other type leaves the properties unchanged.
            FieldReportInsect dm = model as FieldReportInsect;
            if (dm != null)
            {
                FrpId = dm.frp_id;
                Identification = dm.ins_identification;
                Level = dm.ins_level;
                Threshold = dm.ins_threshold;
                Comments = dm.ins_comments;
                Id = dm.ins_id;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            FieldReportInsect dm = model as FieldReportInsect;
            if (dm != null)
            {
                dm.frp_id = FrpId;
                dm.ins_identification = Identification;
                dm.ins_level = Level;
                dm.ins_threshold = Threshold;
                dm.ins_comments = Comments;
                dm.ins_id = Id;
            }
        }

        /// <summary>
        /// Builds a fresh data model from the current values without touching the held one.
        /// </summary>
        public IDataModel FromViewModel()
        {
            var dm = new FieldReportInsect();
            FromViewModel(dm);
            return dm;
        }
        #endregion

        #region Comparer
        /// <summary>
        /// Returns true at the first differing field among FrpId, Identification, Level, Threshold
        /// and Comments, false when all match. Id is not compared, and null and "" count as
        /// different.
        /// </summary>
        public bool Compare(FieldReportInsectViewModel target)
        {
            bool changed = false;
            if (target.FrpId == this.FrpId)
                changed = false;
            else
                return true;
            if (target.Identification == this.Identification)
                changed = false;
            else
                return true;
            if (target.Level == this.Level)
                changed = false;
            else
                return true;
            if (target.Threshold == this.Threshold)
                changed = false;
            else
                return true;
            if (target.Comments == this.Comments)
                changed = false;
            else
                return true;
            return changed;
        }

        #endregion

        #region Clone

        public FieldReportInsectViewModel Clone()
        {
            // Id and IsSelected are not copied, and the copy holds no data model.
            return new FieldReportInsectViewModel()
            {
                FrpId = this.FrpId,
                Identification = this.Identification,
                Level = this.Level,
                Threshold = this.Threshold,
                Comments = this.Comments 
            };
        }
        #endregion

        #region Member Methods


        public void Get(int Id)
        {
            // Replaces the held model with the record loaded by Id, so later Update and Delete act
            // on it.
            model = new FieldReportInsect().Get(Id);
            ToViewModel(model);
        }

        /// <summary>
        /// Wraps each FieldReportInsect for the report. Each view model keeps its own data model,
        /// so Update and Delete work on list items. No records give an empty list.
        /// </summary>
        public static List<FieldReportInsectViewModel> GetAllByFieldReportId(int Id)
        {
            var viewModels = new List<FieldReportInsectViewModel>();
            foreach (FieldReportInsect fieldReportInsect in FieldReportInsect.GetAllByFieldReportId(Id))
            {
                viewModels.Add(new FieldReportInsectViewModel(fieldReportInsect));
            }
            return viewModels;
        }

        #endregion

        #region IDataSourceViewModel

        public void Insert()
        {
            // A model is created only when none is held, so Insert on a loaded view model reuses
            // its data model.
            if (model == null)
                model = new FieldReportInsect();

            FromViewModel(model);
            model.Insert();
            // Reads ins_id back after Insert so the view model holds any id the insert set on the
            // data model.
            Id = ((FieldReportInsect)model).ins_id;
        }

        public void Update()
        {
            FromViewModel(model);
            model.Update();
        }

        public void Delete()
        {
            model.Delete();
        }



        #endregion

    }
}
