/*
 * Summarises one field report for scouting. It loads the report's paths and the field and
 * grown-crop records for its field and year, then exposes ids, a display name and the paths.
 * Unlike the per-crop scouting class, the paths here stay null when the path query returns null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    public class MitevexFieldScoutingReport
    {
        #region Member Variables

        private readonly FieldDetail _field;
        private readonly FieldDetail _grownCrop;
        private readonly FieldReport _fieldReport;
        private readonly MitevexFieldPaths _paths;

        #endregion

        #region Constructors

        public MitevexFieldScoutingReport(FieldReport fieldReport)
        {
            if (fieldReport == null)
            {
                throw new ArgumentNullException("fieldReport");
            }

            _fieldReport = fieldReport;
            // A null field id or crop year becomes Int32.MinValue so the lookup still receives an
            // int.
            _field = FieldDetail.GetByIdAndYear(fieldReport.frp_fld_id ?? Int32.MinValue, 0);
            _grownCrop = FieldDetail.GetByIdAndYear(fieldReport.frp_fld_id ?? Int32.MinValue, fieldReport.frp_crop_year ?? Int32.MinValue);

            List<FieldReportPath> paths = new FieldReportPath().GetByReportId(_fieldReport.frp_id);

            if (paths != null)
            {
                _paths = new MitevexFieldPaths(paths);
            }
        }

        #endregion

        #region Properties

        public String RowId
        {
            get
            {
                return _fieldReport.sys_row_id.ToString();
            }
        }

        public Byte[] RowVersion
        {
            get
            {
                return _fieldReport.sys_row_version;
            }
        }

        public Int32 ReportId
        {
            get
            {
                return _fieldReport.frp_id;
            }
        }

        public Int64? CfFieldId
        {
            get
            {
                return _field == null ? null : _field.fld_cf_fld_id;
            }
        }

        /// <summary>
        /// Null when no grown-crop record exists for the report's field and year.
        /// </summary>
        public Int64? CfGrownCropId
        {
            get
            {
                return _grownCrop == null ? null : _grownCrop.fld_cf_fld_id;
            }
        }

        public string Name
        {
            get
            {
                // Stage "V6" with a date gives "V6 - " followed by the short date in the current
                // culture. With no date, the result is the stage alone, which may be null.
                string result = _fieldReport.frp_stage;
                
                if (_fieldReport.frp_date.HasValue)
                {
                    result += " - ";
                    result += _fieldReport.frp_date.Value.ToString("d");
                }

                return result;
            }
        }

        public MitevexFieldPaths Paths
        {
            get
            {
                // May be null, so check it before reading the lists.
                return _paths;
            }
        }

        #endregion

        #region Public Methods

        public Boolean IsInteresting()
        {
            // The null check covers the case where the path query returned null.
            return (_paths != null &&
                    (_paths.Polylines.Any() ||
                     _paths.Polygons.Any()));
        }

        #endregion
    }
}
