using System;
using System.Collections.Generic;
using Mitevex.Core.DataModel;
using Mitevex.Core.SoilSampling;
using Newtonsoft.Json;

namespace Mitevex.Core.ViewModel
{
	/// <summary>
	/// View model for a soil sampling job, stored as a FieldGeoFeature: the job details are the
	/// JSON of fgf_meta_data and the sample grid the GeoJSON of fgf_data.
	/// </summary>
	public class SoilSamplingJobViewModel : IViewModel
	{
		#region Nested types

		public enum JobState
		{
			New,
			Incomplete,
			Complete,
			Deleted
		}

		public enum JobTypes
		{
			GridSampling
		}

		/// <summary>
		/// Job details kept in the feature's metadata.
		/// </summary>
		public class JobInfo
		{
			public string JobId { get; set; }
			public JobState JobStatus { get; set; }
			public JobTypes JobType { get; set; }
		}

		/// <summary>
		/// Grid settings and the sample points kept in the feature's data. GridSize is written
		/// with invariant formatting; GridTypeId and SampleIdFormat hold GridUnit and SampleFormat
		/// names.
		/// </summary>
		public class GridInfo
		{
			public string GridSize { get; set; }
			public string GridTypeId { get; set; }
			public string SampleIdFormat { get; set; }
			public string SamplingStartPoint { get; set; }
			/// <summary>
			/// Title of the last point sampled when the job was left.
			/// </summary>
			public string LastJobEndPoint { get; set; }
			public bool ContinousSampling { get; set; }
			public FeatureCollection FeatureCollection { get; set; }
		}

		public class FeatureCollection
		{
			public string type { get; set; }
			public List<Feature> features { get; set; }
		}

		public class Feature
		{
			public string type { get; set; }
			public LineStringGeometry geometry { get; set; }
			public Properties properties { get; set; }
		}

		/// <summary>
		/// GeoJSON geometry; coordinates are longitude first.
		/// </summary>
		public class LineStringGeometry
		{
			public string type { get; set; }
			public double[] coordinates { get; set; }
		}

		public class Properties
		{
			public string attributeId { get; set; }
			public int pointOrderNumber { get; set; }
			public int rowNumber { get; set; }
			public int columnNumber { get; set; }
			public GridPoint.State CurrentState { get; set; }
		}

		#endregion

		private IDataModel model { get; set; }

		public int Id { get; set; }
		public int FieldId { get; set; }
		public int CropYear { get; set; }
		public int FeatureTypeId { get; set; }
		public string Name { get; set; }
		public JobInfo JobInformation { get; set; }
		public GridInfo JobGridInfo { get; set; }

		/// <summary>
		/// The working grid while the job is open; it is not stored.
		/// </summary>
		public GridContainerViewModel GridContainerInstance { get; set; }

		public SoilSamplingJobViewModel ()
		{
			JobInformation = new JobInfo ();
			JobGridInfo = new GridInfo ();
			GridContainerInstance = new GridContainerViewModel ();
		}

		public SoilSamplingJobViewModel (IDataModel model) : this ()
		{
			this.model = model;
			this.ToViewModel (model);
		}

		public void ToViewModel (IDataModel model)
		{
			var data = model as FieldGeoFeature;
			if (data != null)
			{
				this.Id = data.fgf_id;
				this.FieldId = data.fgf_fld_id;
				this.CropYear = data.fgf_crop_year;
				this.FeatureTypeId = data.fgf_fgt_id;
				this.Name = data.fgf_name;
				if (!string.IsNullOrEmpty (data.fgf_meta_data))
					this.JobInformation = JsonConvert.DeserializeObject<JobInfo> (data.fgf_meta_data);
				if (!string.IsNullOrEmpty (data.fgf_data))
					this.JobGridInfo = JsonConvert.DeserializeObject<GridInfo> (data.fgf_data);
			}
		}

		public void FromViewModel (IDataModel model)
		{
			var data = model as FieldGeoFeature;
			if (data != null)
			{
				data.fgf_id = this.Id;
				data.fgf_fld_id = this.FieldId;
				data.fgf_crop_year = this.CropYear;
				data.fgf_fgt_id = this.FeatureTypeId;
				data.fgf_name = this.Name;
				data.fgf_meta_data = JsonConvert.SerializeObject (this.JobInformation);
				data.fgf_data = JsonConvert.SerializeObject (this.JobGridInfo);
			}
		}

		public IDataModel FromViewModel ()
		{
			var feature = new FieldGeoFeature ();
			this.FromViewModel (feature);
			return feature;
		}

		public void Get (int id)
		{
			this.model = new FieldGeoFeature ().Get (id);
			this.ToViewModel (this.model);
		}

		/// <summary>
		/// The field's sampling jobs of the crop year; an empty list when it has none.
		/// </summary>
		public static List<SoilSamplingJobViewModel> GetAllByFieldId (int fieldId, int cropYear)
		{
			var result = new List<SoilSamplingJobViewModel> ();
			var features = new FieldGeoFeature ().GetByFieldId (fieldId, cropYear);
			if (features != null)
			{
				foreach (var feature in features)
				{
					result.Add (new SoilSamplingJobViewModel (feature));
				}
			}
			return result;
		}

		public void Insert ()
		{
			if (this.model == null)
			{
				this.model = new FieldGeoFeature ();
			}
			this.FromViewModel (this.model);
			this.model.Insert ();
		}

		public void Update ()
		{
			this.FromViewModel (this.model);
			this.model.Update ();
		}

		public void Delete ()
		{
			this.model.Delete ();
		}
	}
}
