/*
 * Copies a field task coverage record into a view model and back, and loads such view models by
 * id, task id, farm or field. ToViewModel copies the record's columns, turns the stored sensor
 * JSON into a list and builds the two corner points of the task's bounding box. FromViewModel
 * writes back only the scalar fields, not the sensor list or the corners. The Get methods and list
 * loaders fetch records through the data model and pass each one through the model-taking
 * constructor, which fills the view model with ToViewModel.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Mitevex.Core.DataModel;
using Mitevex.Core.TileServer;
using Mitevex.Core.SoilSampling;

namespace Mitevex.Core.ViewModel
{
    public class FieldTaskCoverageViewModel : IViewModel
    {
        /// <summary>
        /// Filled only by ToViewModel from the record's JSON text, and never written back to the
        /// record.
        /// </summary>
        public List<TaskSensorInfo> sensorInfo;
        private Mitevex.Core.DataModel.IDataModel model { get; set; }
        public int Id { get; set; }
        public string TaskId { get; set; }
        public DateTime StartDateUTC { get; set; }
        public DateTime EndDateUTC { get; set; }
        public string TaskName { get; set; }
        public double TaskTotalArea { get; set; }
        public double TaskDuration { get; set; }
        public int FieldId { get; set; }
        public int CropYear { get; set; }
        public GeoPoint MinPoint { get; set; }
        public GeoPoint MaxPoint { get; set; }

        public FieldTaskCoverageViewModel() { model = new Mitevex.Core.DataModel.FieldTaskCoverage(); }
        /// <summary>
        /// Keeps the given record as the working model, so later calls act on that same instance.
        /// </summary>
        public FieldTaskCoverageViewModel (Mitevex.Core.DataModel.IDataModel model)
        {
            this.model = model;
            ToViewModel(model);
        }

        public void ToViewModel(Mitevex.Core.DataModel.IDataModel model)
        {
            FieldTaskCoverage ftc = model as FieldTaskCoverage;

            if (ftc != null)
            {
                Id = ftc.ftc_id;
                // The "D" format gives the hyphenated 8-4-4-4-12 hex form, which FromViewModel
                // turns back into a Guid with Guid.Parse.
                TaskId = ftc.ftc_task_id.ToString("D");
                StartDateUTC = ftc.ftc_start_date_utc;
                EndDateUTC = ftc.ftc_end_date_utc;
                TaskName = ftc.ftc_task_name;
                TaskTotalArea = ftc.ftc_total_area;
                TaskDuration = ftc.ftc_task_duration;
                FieldId = ftc.ftc_fld_id;
                CropYear = ftc.ftc_crop_year;
                sensorInfo = JsonConvert.DeserializeObject<List<TaskSensorInfo>>(ftc.ftc_sensor_info);
                // Latitude is passed before longitude, so the minimum and maximum corners pair the
                // matching min and max columns.
                MinPoint = new GeoPoint(ftc.ftc_min_latitude, ftc.ftc_min_longitude);
                MaxPoint = new GeoPoint(ftc.ftc_max_latitude, ftc.ftc_max_longitude);
            }
        }

        public void FromViewModel(Mitevex.Core.DataModel.IDataModel model)
        {
            FieldTaskCoverage ftc = model as FieldTaskCoverage;

            if (ftc != null)
            {
                ftc.ftc_id = Id;
                // Guid.Parse throws if TaskId is null or not a valid Guid, so a view model made
                // with the parameterless constructor needs TaskId set before this call.
                ftc.ftc_task_id = Guid.Parse(TaskId);
                ftc.ftc_start_date_utc = StartDateUTC;
                ftc.ftc_end_date_utc = EndDateUTC;
                ftc.ftc_task_name = TaskName;
                ftc.ftc_total_area = TaskTotalArea;
                ftc.ftc_task_duration = TaskDuration;
                ftc.ftc_fld_id = FieldId;
                ftc.ftc_crop_year = CropYear;
            }
        }

        public Mitevex.Core.DataModel.IDataModel FromViewModel()
        {
            // Builds a new record instead of reusing the loaded one, so the result carries only
            // what FromViewModel copies.
            Mitevex.Core.DataModel.IDataModel model = new Mitevex.Core.DataModel.FieldTaskCoverage();
            FromViewModel(model);
            return model;
        }

        public void Get(int Id)
        {
            model = new Mitevex.Core.DataModel.FieldTaskCoverage().Get(Id);
            ToViewModel(model);
        }

        /// <summary>
        /// Get FieldTaskCoverage from id which is TaskId.
        /// </summary>
        /// <param name="taskId">Task id</param>
        public void GetByTaskId(string taskId)
        {
            // A malformed taskId makes Guid.Parse throw before any lookup.
            model = new Mitevex.Core.DataModel.FieldTaskCoverage().GetByTaskId(Guid.Parse(taskId));
            ToViewModel(model);
        }

        /// <summary>
        /// Uses no instance state; returns an empty list, not null, when the data model returns no
        /// records.
        /// </summary>
        public List<FieldTaskCoverageViewModel> GetAll(int farmId)
        {
            var result = new List<FieldTaskCoverageViewModel>();
            var models = Mitevex.Core.DataModel.FieldTaskCoverage.GetAll(farmId);
            if (models != null)
            {
                foreach (var model in models)
                {
                    FieldTaskCoverageViewModel item = new FieldTaskCoverageViewModel(model);
                    result.Add(item);
                }
            }
            return result;
        }

        /// <summary>
        /// With a fieldId the records are matched by grown crop id. Without one, the current field
        /// detail named by ViewModelBag.FieldDetailId is loaded and its CfFieldId is matched
        /// instead. If that id is null, models stays null and the method returns an empty list.
        /// </summary>
        public List<FieldTaskCoverageViewModel> GetByCFFieldId(long? fieldId)
        {
            List<Mitevex.Core.DataModel.FieldTaskCoverage> models = null;
            FieldDetailViewModel fieldDetailViewModel;
            if (fieldId.HasValue)
            {
                models = new Mitevex.Core.DataModel.FieldTaskCoverage().GetByCFFieldIdMatchWithGrownCropId((int)fieldId.Value);
            }
            else
            {

                fieldDetailViewModel = new FieldDetailViewModel();
                fieldDetailViewModel.Get(ViewModelBag.FieldDetailId, 0);
                if (fieldDetailViewModel.CfFieldId != null)
                    models = new Mitevex.Core.DataModel.FieldTaskCoverage().GetByCFFieldIdMatchWithFldId((int)fieldDetailViewModel.CfFieldId);
            }
            var result = new List<FieldTaskCoverageViewModel>();
            if (models != null)
            {
                foreach (var model in models)
                {
                    FieldTaskCoverageViewModel item = new FieldTaskCoverageViewModel(model);
                    result.Add(item);
                }
            }
            return result;
        }
        public void Delete() { }

        public void Insert() { }

        public void Update() { }
    }
}
