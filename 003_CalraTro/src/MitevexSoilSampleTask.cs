/*
 * Wraps a stored soil sampling feature. Its metadata JSON becomes JobInfo, its data JSON becomes
 * GridInfo, and the field and grown-crop records are looked up for their cf ids. GetSoilSamples
 * and SetSoilSamples convert between GridInfo's point features and simple sample objects.
 * CreateTask builds an unsaved task with a fresh job id instead of loading one.
 */
using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using Mitevex.Core.ViewModel;
using Newtonsoft.Json;

namespace CalraTro
{
    public class MitevexSoilSampleTask
    {
        public MitevexSoilSampleTask(FieldGeoFeature fieldGeoFeature)
        {
            if (fieldGeoFeature == null)
            {
                throw new ArgumentNullException("fieldGeoFeature");
            }

            FieldGeoFeature = fieldGeoFeature;
            // Both JSON columns are read with plain Json.NET defaults, not with the path
            // coordinate converter.
            JobInfo = JsonConvert.DeserializeObject<SoilSamplingJobViewModel.JobInfo>(fieldGeoFeature.fgf_meta_data);
            GridInfo = JsonConvert.DeserializeObject<SoilSamplingJobViewModel.GridInfo>(fieldGeoFeature.fgf_data, new JsonSerializerSettings());

            _field = FieldDetail.GetByIdAndYear(fieldGeoFeature.fgf_fld_id, 0);
            // Year 0 gives the field record, and the feature's own crop year gives the grown-crop
            // record; either may be null.
            _grownCrop = FieldDetail.GetByIdAndYear(fieldGeoFeature.fgf_fld_id, fieldGeoFeature.fgf_crop_year);
        }

        /// <summary>
        /// Used only by CreateTask. It leaves the field records null, so the cf ids of a created
        /// task are null.
        /// </summary>
        private MitevexSoilSampleTask()
        {
            FieldGeoFeature = new FieldGeoFeature();
            GridInfo = new SoilSamplingJobViewModel.GridInfo();
            JobInfo = new SoilSamplingJobViewModel.JobInfo();
        }

        #region Properties

        public FieldGeoFeature FieldGeoFeature { get; set; }
        public SoilSamplingJobViewModel.GridInfo GridInfo { get; set; }
        public SoilSamplingJobViewModel.JobInfo JobInfo { get; set; }

        #endregion

        private readonly FieldDetail _field;
        private readonly FieldDetail _grownCrop;

        #region Properties

        public String RowId
        {
            get
            {
                return FieldGeoFeature.sys_row_id.ToString();
            }
        }

        public Byte[] RowVersion
        {
            get
            {
                return FieldGeoFeature.sys_row_version;
            }
        }

        public Int64? CfFieldId
        {
            get
            {
                return _field == null ? null : _field.fld_cf_fld_id;
            }
        }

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
                return FieldGeoFeature.fgf_name;
            }
        }

        public Boolean IsPlanned
        {
            get
            {
                // Only type 1 counts as planned, though types 1 and 2 both pass IsSoilSampleTask.
                return FieldGeoFeature.fgf_fgt_id == 1;
            }
        }

        public Boolean IsIncomplete
        {
            get
            {
                // The status checks all read one JobStatus value, so at most one of them is true
                // at a time.
                return JobInfo.JobStatus == SoilSamplingJobViewModel.JobState.Incomplete;
            }
        }

        public Boolean IsComplete
        {
            get
            {
                return JobInfo.JobStatus == SoilSamplingJobViewModel.JobState.Complete;
            }
        }

        public Boolean IsDeleted
        {
            get
            {
                return JobInfo.JobStatus == SoilSamplingJobViewModel.JobState.Deleted;
            }
        }

        #endregion

        #region Public Methods

        public List<MitevexSoilSample> GetSoilSamples()
        {
            List<MitevexSoilSample> result = new List<MitevexSoilSample>();

            // Needs GridInfo.FeatureCollection to be set. CreateTask does not set it, so a new
            // task should get SetSoilSamples first.
            foreach (SoilSamplingJobViewModel.Feature point in GridInfo.FeatureCollection.features)
            {
                // Coordinates are in longitude, latitude order: [-93.6, 42.0] gives Longitude
                // -93.6 and Latitude 42.0.
                MitevexSoilSample soilSample = new MitevexSoilSample
                {
                    Longitude = point.geometry.coordinates[0],
                    Latitude = point.geometry.coordinates[1],
                    SampleId = point.properties.attributeId
                };

                result.Add(soilSample);
            }

            return result;
        }

        public void SetSoilSamples(List<MitevexSoilSample> soilSamples)
        {
            // Builds a whole new collection, so existing points and their grid order and state are
            // replaced, not merged.
            var featureCollection = new SoilSamplingJobViewModel.FeatureCollection();
            featureCollection.type = "FeatureCollection";
            featureCollection.features = new List<SoilSamplingJobViewModel.Feature>();

            foreach (MitevexSoilSample sample in soilSamples)
            {
                var feature = new SoilSamplingJobViewModel.Feature();
                feature.type = "Feature";
                feature.geometry = new SoilSamplingJobViewModel.LineStringGeometry();
                feature.geometry.type = "Point";
                // Longitude goes first, matching the order GetSoilSamples reads.
                feature.geometry.coordinates = new double[2] { sample.Longitude, sample.Latitude };

                feature.properties = new SoilSamplingJobViewModel.Properties();
                feature.properties.attributeId = sample.SampleId;
                // Row, column and order numbers are set to zero and the state to Other, since the
                // samples carry no grid position.
                feature.properties.pointOrderNumber = 0;
                feature.properties.rowNumber = 0;
                feature.properties.columnNumber = 0;
                feature.properties.CurrentState = Mitevex.Core.SoilSampling.GridPoint.State.Other;

                featureCollection.features.Add(feature);
            }

            // Only the in-memory GridInfo changes; fgf_data on the stored feature is not rewritten
            // here.
            GridInfo.FeatureCollection = featureCollection;
        }

        #endregion

        #region Public Methods

        public static MitevexSoilSampleTask CreateTask()
        {
            // A new task gets a random GUID job id, status New, the grid sampling job type and
            // continuous sampling off, on top of a blank FieldGeoFeature.
            return new MitevexSoilSampleTask()
            {
                JobInfo = new SoilSamplingJobViewModel.JobInfo()
                {
                    JobId = Guid.NewGuid().ToString(),
                    JobStatus = SoilSamplingJobViewModel.JobState.New,
                    JobType = SoilSamplingJobViewModel.JobTypes.GridSampling
                },
                GridInfo = new SoilSamplingJobViewModel.GridInfo()
                {
                    ContinousSampling = false
                }
            };
        }

        #endregion
    }
}
