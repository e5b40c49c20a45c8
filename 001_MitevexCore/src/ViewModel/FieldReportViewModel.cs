/*
 * Maps a field report between the FieldReport data record and this flat view model, and wraps
 * loading, listing and saving it. The record a view model was built from, loaded by Get or created
 * by Insert is kept in model. Insert and Update copy the properties into it before writing, and
 * Delete removes it. Three static lists return the field's reports, its risk assessments, and the
 * farm's storage assessments for a crop year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a scouting report of a field (or a risk assessment), with its main values.
    /// </summary>
    public class FieldReportViewModel : IViewModel
    {
        /// <summary>
        /// The record this view model edits, used by Update and Delete.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int? FldId { get; set; }
        public int? CropYear { get; set; }
        public DateTime? Date { get; set; }
        public string Stage { get; set; }
        public string Comments { get; set; }

        public FieldReportViewModel()
        {
        }

        /// <summary>
        /// Keeps the given record as well as reading its values.
        /// </summary>
        public FieldReportViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // A model of another type gives null from the as cast, and no property changes.
            var data = model as FieldReport;
            if (data != null)
            {
                this.Id = data.frp_id;
                this.FldId = data.frp_fld_id;
                this.CropYear = data.frp_crop_year;
                this.Date = data.frp_date;
                this.Stage = data.frp_stage;
                this.Comments = data.frp_comments;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as FieldReport;
            if (data != null)
            {
                data.frp_id = this.Id;
                data.frp_fld_id = this.FldId;
                data.frp_crop_year = this.CropYear;
                data.frp_date = this.Date;
                data.frp_stage = this.Stage;
                data.frp_comments = this.Comments;
            }
        }

        public IDataModel FromViewModel()
        {
            // Returns a new FieldReport holding these values; the kept model is not used.
            var data = new FieldReport();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            // The loaded record becomes the kept one, so later saves write this row.
            this.model = new FieldReport().Get(id);
            this.ToViewModel(this.model);
        }

        public static List<FieldReportViewModel> GetAllByFieldId(int fieldId, int cropYear)
        {
            // Lists the field's reports for the crop year, one view model per record, each keeping
            // its record.
            return FieldReport.GetAllByFieldId(fieldId, cropYear).Select(x => new FieldReportViewModel(x)).ToList();
        }

        public static List<FieldReportViewModel> GetAllFieldRiskAssementByFieldId(int fieldId, int cropYear)
        {
            // The selection of risk assessments is made by the data layer; the results are wrapped
            // the same way.
            return FieldReport.GetAllFieldRiskAssementByFieldId(fieldId, cropYear).Select(x => new FieldReportViewModel(x)).ToList();
        }

        public static List<FieldReportViewModel> GetAllFieldStorageAssementByFarmId(int farmId, int cropYear)
        {
            // This list is selected by farm rather than by field, for the given crop year.
            return FieldReport.GetAllFieldStorageAssementByFarmId(farmId, cropYear).Select(x => new FieldReportViewModel(x)).ToList();
        }

        public void Insert()
        {
            if (this.model == null)
            {
                // A new record is made when none is kept, so a report filled by hand can be
                // inserted.
                this.model = new FieldReport();
            }
            this.FromViewModel(this.model);
            this.model.Insert();
        }

        public void Update()
        {
            // Copies the properties into the kept record before writing, so current edits are
            // saved.
            this.FromViewModel(this.model);
            this.model.Update();
        }

        public void Delete()
        {
            this.model.Delete();
        }
    }
}
