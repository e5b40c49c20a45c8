/*
 * Editable copy of a stored benchmark location. One constructor builds an unsaved location from
 * values; the other copies a loaded record and keeps it. InsertOrUpdate writes the properties
 * back, inserting and capturing the row id and version the first time and updating afterwards.
 * Coordinates are stored as invariant-culture text.
 */
using System;
using System.Globalization;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    public class MitevexFieldBenchmarkLocation
    {
        #region Member Variables

        /// <summary>
        /// Null when the object is built from values and not yet saved. Once InsertOrUpdate sets
        /// it, later calls update instead of insert.
        /// </summary>
        private FieldBenchmarkLocation _model;

        #endregion

        #region Constructors

        public MitevexFieldBenchmarkLocation(string rowId, int fieldId, int cropYear, string name, string notes, double lat, double lon)
        {
            RowId = rowId;
            RowVersion = null;
            FieldId = fieldId;
            CropYear = cropYear;
            Name = name;
            Notes = notes;
            Latitude = lat;
            Longitude = lon;
            // Locations built from values start with icon id 1.
            IconId = 1;

            _model = null;
        }

        public MitevexFieldBenchmarkLocation(FieldBenchmarkLocation fieldBenchmarkLocation)
        {
            RowId = fieldBenchmarkLocation.sys_row_id.ToString();
            RowVersion = fieldBenchmarkLocation.sys_row_version;
            Id = fieldBenchmarkLocation.ben_id;
            FieldId = fieldBenchmarkLocation.ben_fld_id;
            CropYear = fieldBenchmarkLocation.ben_crop_year;
            Name = fieldBenchmarkLocation.ben_name;
            Notes = fieldBenchmarkLocation.ben_notes;
            // The stored text must be an invariant-culture number, such as "45.5"; other text
            // makes double.Parse throw.
            Latitude = double.Parse(fieldBenchmarkLocation.ben_lat, CultureInfo.InvariantCulture);
            Longitude = double.Parse(fieldBenchmarkLocation.ben_long, CultureInfo.InvariantCulture);
            IconId = fieldBenchmarkLocation.ben_fbi_id;

            _model = fieldBenchmarkLocation;
        }

        #endregion

        #region Properties

        public string RowId { get; set; }
        public byte[] RowVersion { get; set; }
        public int Id { get; set; }
        public int FieldId { get; set; }
        public int CropYear { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public int? IconId { get; set; }

        #endregion

        #region Public Methods

        public bool IsSimilar(MitevexFieldBenchmarkLocation compare)
        {
            // FieldId, CropYear and IconId are not compared, and coordinates match within
            // 0.000001.
            return RowId == compare.RowId &&
                   Name == compare.Name &&
                   Notes == compare.Notes &&
                   Math.Abs(Latitude - compare.Latitude) < 0.000001 &&
                   Math.Abs(Longitude - compare.Longitude) < 0.000001;
        }

        public void InsertOrUpdate()
        {
            bool isNew = false;
            if (_model == null)
            {
                _model = new FieldBenchmarkLocation();
                // Any Id set before the first save is replaced by the next negative id for this
                // table.
                Id = Database.Instance.GetNextNegativeId("FieldBenchmarkLocation", "ben_id");
                isNew = true;
            }

            _model.ben_id = Id;
            _model.ben_fld_id = FieldId;
            _model.ben_crop_year = CropYear;
            // Invariant culture keeps the dot, so the constructor's invariant parse can read the
            // text back.
            _model.ben_lat = Latitude.ToString(CultureInfo.InvariantCulture).ToTrimmedString();
            _model.ben_long = Longitude.ToString(CultureInfo.InvariantCulture).ToTrimmedString();
            _model.ben_name = Name;
            _model.ben_notes = Notes;
            _model.ben_fbi_id = IconId;

            if (isNew)
            {
                _model.Insert();
                // RowId and RowVersion are filled only after an insert; the update branch leaves
                // RowVersion unchanged.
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
