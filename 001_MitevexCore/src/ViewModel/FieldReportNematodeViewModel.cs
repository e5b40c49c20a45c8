/*
 * Maps one nematode observation of a field report (a FieldReportNematode row) to and from an
 * editable view object, and supplies its search display values. The model constructor and Get keep
 * the loaded data model in a private field. Insert, Update and Delete copy the view's values onto
 * that same object and then call its persistence method, so one of those must run before Update or
 * Delete. Compare and Clone support change detection against an earlier copy.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;

namespace Mitevex.Core.ViewModel
{
    public class FieldReportNematodeViewModel : IViewModel, ISearchable
    {
        private IDataModel model {get;set;}

		public int FrpId { get; set; }
        public string Identification { get; set; }
        public string Severity { get; set; }
        public string Comments { get; set; }
        public int Id { get; set; }
		public bool IsSelected { get; set; }
        /// <summary>
        /// Search results show the identification, then the severity, then an empty third column;
        /// SearchDate is always null, so these rows carry no date.
        /// </summary>
        public string DisplayValue1 { get { return Identification; } }
        public string DisplayValue2 { get { return Severity; } }
        public string DisplayValue3 { get { return ""; } }
        public DateTime? SearchDate { get { return null; } }

        public FieldReportNematodeViewModel()
        {
			IsSelected = false;
		}

		public FieldReportNematodeViewModel(IDataModel model)
        {
			IsSelected = false;

			this.model = model;
            ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
			FieldReportNematode n = model as FieldReportNematode;
            if (n != null)
            {
				FrpId = n.frp_id;
				Identification = n.nem_identification;
				Severity = n.nem_severity;
				Comments = n.nem_comments;
				Id = n.nem_id;
            }
        }
        
        public void FromViewModel(IDataModel model)
        {
			FieldReportNematode n = model as FieldReportNematode;
			if (n != null)
			{
				n.frp_id = FrpId;
				n.nem_identification = Identification;
				n.nem_severity = Severity;
				n.nem_comments = Comments;
				n.nem_id = Id;
			}
		}

		public IDataModel FromViewModel()
		{
			var ret = new FieldReportNematode();
			FromViewModel(ret);
			return ret;
		}

		/// <summary>
		/// Returns true at the first of FrpId, Identification, Severity and Comments that differs
		/// from target, and false when all four match; Id and IsSelected are not compared.
		/// </summary>
		public bool Compare(FieldReportNematodeViewModel target)
		{
			bool ischange = false;

			if (FrpId == target.FrpId) ischange = false;
			else return true;
            if (Identification == target.Identification) ischange = false;
            else return true;
            if (Severity == target.Severity) ischange = false;
            else return true;
            if (Comments == target.Comments) ischange = false;
            else return true;

			return ischange;
		}

		/// <summary>
		/// The copy carries only the four compared values, so its Id is 0 and it holds no data
		/// model.
		/// </summary>
		public FieldReportNematodeViewModel Clone()
		{
			return new FieldReportNematodeViewModel
			{
				FrpId = this.FrpId,
            	Identification = this.Identification,
            	Severity = this.Severity,
            	Comments = this.Comments,
			};
		}

        #region IViewModel
        public void Get(int Id)
        {
            model = new FieldReportNematode().Get(Id);
            ToViewModel(model);
        }

        public static List<FieldReportNematodeViewModel> GetAllByFieldReportId(int Id)
        {
            var ret = new List<FieldReportNematodeViewModel>();
            var list = FieldReportNematode.GetAllByFieldReportId(Id);
            foreach (FieldReportNematode d in list)
            {
                // Each row goes through the model constructor, so every returned item can update
                // or delete its own row.
                ret.Add(new FieldReportNematodeViewModel(d));
            }
            return ret;
        }

        public void Insert()
        {
            if (model == null)
            {
                model = new FieldReportNematode();
            }

            // The view, including its current Id, is copied onto the model before Insert; nem_id
            // is read back afterwards, so Id matches whatever key the model holds after inserting.
            FromViewModel(model);
            model.Insert();
            Id = (model as FieldReportNematode).nem_id;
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
