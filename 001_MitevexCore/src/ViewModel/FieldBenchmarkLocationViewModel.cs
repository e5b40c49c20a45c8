/*
 * Maps a benchmark location between the FieldBenchmarkLocation data record and this flat view
 * model, and wraps loading, listing and saving it. Each view model keeps the record it was built
 * from, loaded by Get or created by Insert. Update and Delete work on that record, after
 * FromViewModel has copied the properties in. Locations are listed per field and crop year.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// View model for a benchmark location (a marked point) in a field.
    /// </summary>
    public class FieldBenchmarkLocationViewModel : IViewModel
    {
        /// <summary>
        /// The record this view model edits, used by Update and Delete.
        /// </summary>
        private IDataModel model { get; set; }

        public int Id { get; set; }
        public int FldId { get; set; }
        public int CropYear { get; set; }
        /// <summary>
        /// Latitude and Longitude are text here as on the record, copied in both directions without
        /// parsing.
        /// </summary>
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public int? IconId { get; set; }

        public FieldBenchmarkLocationViewModel()
        {
        }

        /// <summary>
        /// Keeps the given record as well as reading its values, so listed items can be saved
        /// directly.
        /// </summary>
        public FieldBenchmarkLocationViewModel(IDataModel model) : this()
        {
            this.model = model;
            this.ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // A model of another type makes the as cast give null, leaving every property as it
            // was.
            var data = model as FieldBenchmarkLocation;
            if (data != null)
            {
                this.Id = data.ben_id;
                this.FldId = data.ben_fld_id;
                this.CropYear = data.ben_crop_year;
                this.Latitude = data.ben_lat;
                this.Longitude = data.ben_long;
                this.Name = data.ben_name;
                this.Notes = data.ben_notes;
                this.IconId = data.ben_fbi_id;
            }
        }

        public void FromViewModel(IDataModel model)
        {
            var data = model as FieldBenchmarkLocation;
            if (data != null)
            {
                data.ben_id = this.Id;
                data.ben_fld_id = this.FldId;
                data.ben_crop_year = this.CropYear;
                data.ben_lat = this.Latitude;
                data.ben_long = this.Longitude;
                data.ben_name = this.Name;
                data.ben_notes = this.Notes;
                data.ben_fbi_id = this.IconId;
            }
        }

        public IDataModel FromViewModel()
        {
            // Builds a new record with these values without touching the kept one.
            var data = new FieldBenchmarkLocation();
            this.FromViewModel(data);
            return data;
        }

        public void Get(int id)
        {
            // The loaded record replaces the kept one, so later saves go to that row.
            this.model = new FieldBenchmarkLocation().Get(id);
            this.ToViewModel(this.model);
        }

        public static List<FieldBenchmarkLocationViewModel> GetByFieldId(int fieldId, int cropYear)
        {
            // Both the field and the crop year narrow the query; each returned record is kept by
            // its view model.
            return FieldBenchmarkLocation.GetByFieldId(fieldId, cropYear).Select(x => new FieldBenchmarkLocationViewModel(x)).ToList();
        }

        public void Insert()
        {
            if (this.model == null)
            {
                // Without a kept record a new one is created, so a location filled by hand can be
                // inserted.
                this.model = new FieldBenchmarkLocation();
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
            // Removes the kept record.
            this.model.Delete();
        }
    }
}
