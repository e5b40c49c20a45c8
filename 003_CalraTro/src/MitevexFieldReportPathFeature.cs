/*
 * Editable copy of a path attached to a field report, holding its geometry and style as JSON. It
 * mirrors the field path feature but is keyed by report id, and it can also delete the stored
 * record. Loading deserializes the JSON into Data, and InsertOrUpdate writes it back, inserting
 * once and updating after that.
 */
using Mitevex.Core.DataModel;
using Newtonsoft.Json;

namespace CalraTro
{
    public class MitevexFieldReportPathFeature : IMitevexFieldPathFeature
    {
        #region Member Variables

        private FieldReportPath _model;

        #endregion

        #region Constructors

        public MitevexFieldReportPathFeature(string rowId, int reportId, string name, MitevexFieldPathFeatureData data)
        {
            RowId = rowId;
            RowVersion = null;
            ReportId = reportId;
            Name = name;
            Data = data;

            _model = null;
        }

        public MitevexFieldReportPathFeature(FieldReportPath path)
        {
            RowId = path.sys_row_id.ToString();
            RowVersion = path.sys_row_version;
            Id = path.fph_id;
            ReportId = path.fph_frp_id;
            Name = path.fph_name;
            // Deserializes with the same converter used when writing, so coordinates round-trip in
            // one format.
            Data = JsonConvert.DeserializeObject<MitevexFieldPathFeatureData>(path.fph_data, MitevexFeatureData.GetJsonSettings());

            _model = path;
        }

        #endregion

        #region Properties

        public string RowId { get; set; }
        public byte[] RowVersion { get; set; }
        public int Id { get; set; }
        public int ReportId { get; set; }
        public string Name { get; set; }
        public MitevexFieldPathFeatureData Data { get; set; }

        #endregion

        #region Public Methods

        public bool IsSimilar(IMitevexFieldPathFeature compare)
        {
            // Data must be non-null. ReportId is not compared, and the other side may be a field
            // path.
            return RowId == compare.RowId &&
                   Name == compare.Name &&
                   Data.IsSimilar(compare.Data);
        }

        public void InsertOrUpdate()
        {
            var isNew = false;
            if (_model == null)
            {
                _model = new FieldReportPath();
                // The first save replaces Id with the next negative fph_id.
                Id = Database.Instance.GetNextNegativeId("FieldReportPath", "fph_id");
                isNew = true;
            }

            _model.fph_id = Id;
            _model.fph_frp_id = ReportId;
            _model.fph_name = Name;
            // Data is serialized as its runtime type, so the style properties are saved too.
            _model.fph_data = Data.ToJson();

            if (isNew)
            {
                _model.Insert();
                RowId = _model.sys_row_id.ToString();
                RowVersion = _model.sys_row_version;
            }
            else
            {
                _model.Update();
            }
        }

        public void Delete()
        {
            // An object built from values and never saved has no record, so Delete does nothing.
            if (_model != null)
            {
                _model.Delete();
            }
        }

        #endregion
    }
}
