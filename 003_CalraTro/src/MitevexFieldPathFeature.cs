/*
 * Editable copy of a stored field path whose geometry and style live in one JSON column. Loading a
 * record deserializes that JSON into Data. InsertOrUpdate serializes Data back, inserting the
 * record the first time and updating it afterwards. IsSimilar lets callers tell whether an edited
 * path differs from the stored one.
 */
using Mitevex.Core.DataModel;
using Newtonsoft.Json;

namespace CalraTro
{
    public class MitevexFieldPathFeature : IMitevexFieldPathFeature
    {
        #region Member Variables

        /// <summary>
        /// Set when the path is loaded or after the first save; whether it is set decides between
        /// insert and update.
        /// </summary>
        private FieldPath _model;
        #endregion

        #region Constructors

        public MitevexFieldPathFeature(string rowId, int fieldId, int cropYear, string name, MitevexFieldPathFeatureData data)
        {
            RowId = rowId;
            RowVersion = null;
            FieldId = fieldId;
            CropYear = cropYear;
            Name = name;
            Data = data;

            _model = null;
        }

        public MitevexFieldPathFeature(FieldPath path)
        {
            RowId = path.sys_row_id.ToString();
            RowVersion = path.sys_row_version;
            Id = path.fpt_id;
            FieldId = path.fpt_fld_id;
            CropYear = path.fpt_crop_year;
            Name = path.fpt_name;
            // Null or empty stored JSON leaves Data null, which MitevexFieldPaths then skips.
            Data = JsonConvert.DeserializeObject<MitevexFieldPathFeatureData>(path.fpt_data, MitevexFeatureData.GetJsonSettings());

            _model = path;
        }

        #endregion

        #region Properties

        public string RowId { get; set; }
        public byte[] RowVersion { get; set; }
        public int Id { get; set; }
        public int FieldId { get; set; }
        public int CropYear { get; set; }
        public string Name { get; set; }
        public MitevexFieldPathFeatureData Data { get; set; }

        #endregion

        #region Public Methods

        public bool IsSimilar(IMitevexFieldPathFeature compare)
        {
            // Accepts any path feature, so a report path with the same row id, name and geometry
            // also matches. Data must be non-null.
            return RowId == compare.RowId &&
                   Name == compare.Name &&
                   Data.IsSimilar(compare.Data);
        }

        public void InsertOrUpdate()
        {
            var isNew = false;
            if (_model == null)
            {
                _model = new FieldPath();
                // A new record gets the next negative fpt_id, which overwrites any Id set earlier.
                Id = Database.Instance.GetNextNegativeId("FieldPath", "fpt_id");
                isNew = true;
            }

            _model.fpt_id = Id;
            _model.fpt_fld_id = FieldId;
            _model.fpt_crop_year = CropYear;
            _model.fpt_name = Name;
            // Serialization uses Data's runtime type, so the fill and stroke settings are stored
            // with the geometry. A null Data throws here.
            _model.fpt_data = Data.ToJson();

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

        #endregion
    }
}
