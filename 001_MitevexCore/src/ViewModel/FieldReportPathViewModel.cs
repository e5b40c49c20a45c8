/*
 * Stores a field report's drawn line or area as GeoJSON Feature text in Data, optionally linked
 * through FptId to a reusable FieldPath template. SaveFieldReportPathData serializes point lists
 * with a converter that writes each point as [lon, lat]. GetFieldReportPathData and
 * GetColorAndTypeString parse the text back, reading Data first and falling back to the template's
 * fpt_data. The isTemplate overloads of Insert, Update and Delete write the template row as well
 * as the FieldReportPath row held in the private model field, and RunLatLongConversion rewrites
 * stored shapes in both tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Mitevex.Core.ViewModel
{
    public class FieldReportPathViewModel : IViewModel
    {
        #region Private Class
        /// <summary>
        /// Private shapes of the GeoJSON Feature kept in Data; property names are serialized as
        /// written, so the JSON keys are exactly stroke, fill and fillOpacity.
        /// </summary>
        private class Properties
        {
            public string stroke { get; set; }
        }
        private class PolygonProperties: Properties
        {
            public string fill { get; set; }
            public string fillOpacity { get; set; }
        }
        private class LineStringGeometry
        {
            public string type { get; set; }
            /// <summary>
            /// LineString and Polygon geometries both use this flat point list, so either type is
            /// written as a single array of [lon, lat] pairs.
            /// </summary>
            public List<FieldReportPathData> coordinates { get; set; }
        }
        private class Feature{
            public string type { get; set; }
            public LineStringGeometry geometry { get; set; }
            /// <summary>
            /// Declared as the base type, so deserializing reads back only stroke; a polygon's fill
            /// and opacity are rebuilt from Color when it is saved.
            /// </summary>
            public Properties properties { get; set; }
        }

        /// <summary>
        /// Converts each FieldReportPathData to and from a two-element JSON array in [longitude,
        /// latitude] order, the position order GeoJSON uses.
        /// </summary>
        private class LatLonJsonConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return (objectType == typeof(FieldReportPathData));
            }

            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                var instance = Activator.CreateInstance(objectType);

                var props = JArray.Load(reader);

                // An array of any other length leaves the new point at lat 0, lon 0. For example,
                // [10.5, 20.25] becomes lon 10.5, lat 20.25.
                if (props.Count == 2)
                {
                    var lon = props[0];
                    var lat = props[1];

                    (instance as FieldReportPathData).lon = (double)lon;
                    (instance as FieldReportPathData).lat = (double)lat;

                }
                return (instance as FieldReportPathData);
            }

            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                var path = value as FieldReportPathData;

                JToken t = new JArray {
                    path.lon,
                    path.lat
                };
                t.WriteTo(writer);
            }
        }
        #endregion

		public bool isUpdate = false;
		private IDataModel model;
		public int Id { get; set; }
		public int FrpId { get; set; }

		/// <summary>
		/// Id of the linked FieldPath template, or null when there is none. It is not among the
		/// fields copied to or from FieldReportPath.
		/// </summary>
		public int? FptId { get; set; }

		public string Name { get; set; }
        /// <summary>
        /// Holds the GeoJSON Feature text. A template insert or update clears it, after which
        /// readers fall back to the template's fpt_data through FptId.
        /// </summary>
        public string Data { get; set; }
        public string Color { get; set; }
        /// <summary>
        /// Color and Type are filled from parsed data by GetColorAndTypeString, and they decide how
        /// SaveFieldReportPathData builds the next Feature.
        /// </summary>
        public string Type { get; set; }
        JsonSerializerSettings setting;

        public FieldReportPathViewModel()
        {
        }

		public FieldReportPathViewModel(IDataModel model)
		{
			this.model = model;
			ToViewModel(model);
		}

		/// <summary>
		/// Copies only Id, FrpId, Name and Data; a model that is not a FieldReportPath, null
		/// included, leaves the view unchanged.
		/// </summary>
		public void ToViewModel(IDataModel model)
		{
			FieldReportPath r = model as FieldReportPath;
			if (r != null)
			{
				Id = r.fph_id;
				FrpId = r.fph_frp_id;
				Name = r.fph_name;
				Data = r.fph_data;
			}
		}
		public void FromViewModel(IDataModel model)
		{
			FieldReportPath r = model as FieldReportPath;
			if (r != null)
			{
				r.fph_id = Id;
				r.fph_frp_id = FrpId;
				r.fph_name = Name;
				r.fph_data = Data;       
			}

		}

		public IDataModel FromViewModel()
		{
			var ret = new FieldReportPath();
			FromViewModel(ret);
			return ret;
		}

		public void Get(int Id)
		{
            model = new FieldReportPath().Get(Id);
            ToViewModel(model);
		}

        /// <summary>
        /// Lists the report's path rows, then loads each one again through Get, so every result
        /// keeps its own model for a later Update or Delete.
        /// </summary>
        public List<FieldReportPathViewModel> GetByFieldReportId(int id)
        {
            List<FieldReportPathViewModel> ret = new List<FieldReportPathViewModel>();
            var dataList = new FieldReportPath().GetByReportId(id);

            if (dataList != null)
            {
                foreach (var d in dataList)
                {
                    FieldReportPathViewModel model = new FieldReportPathViewModel();
                    model.Get(d.fph_id);
                    ret.Add(model);
                }
            }

            return ret;
        }

        /// <summary>
        /// Fills the view from a FieldPath template without loading a FieldReportPath, so model
        /// stays null and Update() or Delete() on this view writes no report path.
        /// </summary>
        public void GetFieldPathId(int id)
        {
            var path = new FieldPath().Get(id);

            if (path != null)
            {
                FptId = (path as FieldPath).fpt_id;
                Name = (path as FieldPath).fpt_name;
                Data = (path as FieldPath).fpt_data;
                FromViewModel();
            }
        }

        /// <summary>
        /// The argument is used as a report id, and every FieldReportPath returned for it is
        /// deleted one at a time.
        /// </summary>
        public void DeleteAllByReportId(int pathId)
        {
            var List = new FieldReportPath().GetByReportId(pathId);
            if (List != null)
            {
                foreach (var i in List)
                {
                    i.Delete();
                }
            }
        }

        public List<FieldPath> GetByFieldId(int id, int cropYear)
        {
            return new FieldPath().GetByFieldId(id, cropYear);
        }

		/// <summary>
		/// The steps run in this order: the points are serialized into Data, Insert reserves an Id
		/// and ensures a model, and the view is copied onto that model. For a template, a FieldPath
		/// row for the current field and crop year receives that Data and Name, FptId takes its new
		/// id, and Data is cleared so this path reads its shape from the template. The report path
		/// row is inserted only when FrpId is nonzero.
		/// </summary>
		public void Insert(List<FieldReportPathData> d, bool isTemplate)
		{
			SaveFieldReportPathData(d);
			Insert();
			FromViewModel(model);
			if (isTemplate)
			{
				var bo = new FieldPath();
				bo.fpt_id = Database.Instance.GetNextNegativeId("FieldPath", "fpt_id");
				bo.fpt_crop_year = ViewModelBag.CropYear;
				bo.fpt_fld_id = ViewModelBag.CurrentField.Id;
				bo.fpt_data = this.Data;
				bo.fpt_name = this.Name;
				bo.Insert();
				this.FptId = bo.fpt_id;
				this.Data = string.Empty;
				this.isUpdate = false;
			}
			FromViewModel(model);
			if (this.FrpId != 0) model.Insert();
		}
        /// <summary>
        /// Creates a model if none is held and reserves an Id from GetNextNegativeId for the
        /// FieldReportPath fph_id column; nothing is written to the database here.
        /// </summary>
        public void Insert()
        {
            if (model == null)
            {
                model = new FieldReportPath();
            }
            Id = Database.Instance.GetNextNegativeId("FieldReportPath", "fph_id");
        }

		

		/// <summary>
		/// Follows the same order as the Insert overload. With isTemplate set, FptId must have a
		/// value, because Nullable.Value throws otherwise; the template's fpt_data takes the new
		/// shape before Data is cleared. The report path row is updated only when a model is held
		/// and FrpId is nonzero.
		/// </summary>
		public void Update(List<FieldReportPathData> d, bool isTemplate)
		{

			SaveFieldReportPathData(d);
			UpdateViewModel();

			if (isTemplate)
			{
				var fd = new FieldPath();
				fd = fd.Get(this.FptId.Value) as FieldPath;
				fd.fpt_data = this.Data;
				fd.Update();
				this.Data = string.Empty;
				this.FptId = fd.fpt_id;
			}
			FromViewModel(model);
			if (model != null && this.FrpId != 0)
				model.Update();
		}

		/// <summary>
		/// Copies the view's values onto the held model without saving them.
		/// </summary>
		public void UpdateViewModel()
		{
			FromViewModel(model);
		}

		public void Update()
		{
			FromViewModel(model);
			if (model != null)
				model.Update();
		}

		/// <summary>
		/// When isTemplate is set, the linked template is deleted first, which requires FptId; then
		/// the report path row is deleted if a model is held.
		/// </summary>
		public void Delete(bool isTemplate)
		{
			if (isTemplate)
			{
				var fd = new FieldPath();
				fd = fd.Get(this.FptId.Value) as FieldPath;
				fd.Delete();
			}
			FromViewModel(model);
			Delete();
		}

        public void Delete()
        {
            if(model != null)
                model.Delete();
        }

        /// <summary>
        /// Reads Data, or else the template's fpt_data through FptId, and parses it as a Feature.
        /// Color is set from stroke and Type from the geometry type, and the color is returned. If
        /// there is no source, the template data is empty or parsing fails, Color and Type are
        /// cleared and an empty string is returned.
        /// </summary>
        public string GetColorAndTypeString()
        {
            var shape = string.Empty;

            if (!string.IsNullOrEmpty(Data))
            {
                shape = Data;
                try
                {
                    InitializeJsonSetting();
                    var obj = JsonConvert.DeserializeObject<Feature>(shape, setting);
                    Color = obj.properties.stroke;
                    Type = obj.geometry.type;
                    return Color;
                }
                catch (Exception)
                {
                    Color = string.Empty;
                    Type = string.Empty;
                    return string.Empty;
                }
            }
            else if(FptId.HasValue)
            {
                var path = new FieldPath();
                path = path.Get(FptId.Value) as FieldPath;
                if (path != null && !string.IsNullOrEmpty(path.fpt_data))
                {
                    try
                    {
                        shape = path.fpt_data;
                        InitializeJsonSetting();
                        var obj = JsonConvert.DeserializeObject<Feature>(shape, setting);
                        Color = obj.properties.stroke;
                        Type = obj.geometry.type;
                        return obj.properties.stroke;
                    }
                    catch 
                    {
                        Color = string.Empty;
                        Type = string.Empty;
                        return string.Empty;
                    }
                }
                else
                {
                    Color = string.Empty;
                    Type = string.Empty;
                    return string.Empty;
                }
            }
            else
            {
                Color = string.Empty;
                Type = string.Empty;
                return string.Empty;
            }
        }

        /// <summary>
        /// Finds its source in the same order as GetColorAndTypeString and returns the geometry's
        /// points. It returns an empty list when there is no shape, the JSON lacks geometry or
        /// coordinates, or parsing fails. For example, coordinates [[1,2],[3,4]] give lon 1 lat 2
        /// and lon 3 lat 4.
        /// </summary>
        public List<FieldReportPathData> GetFieldReportPathData(int fieldId)
        {
            var ret = new List<FieldReportPathData>();

            string shape = string.Empty;

            if (!string.IsNullOrEmpty(Data))
            {
                shape = Data;
            }
            else
            {
                var path = new FieldPath();
                if (FptId.HasValue)
                {
                    path = path.Get(FptId.Value) as FieldPath;
                    if (path != null && !string.IsNullOrEmpty(path.fpt_data))
                    {
                        shape = path.fpt_data;
                    }
                }
            }


            if (!string.IsNullOrEmpty(shape))
            {
                try
                {
                    InitializeJsonSetting();
                    var obj = JsonConvert.DeserializeObject<Feature>(shape, setting);
                    if (obj != null && obj.geometry != null && obj.geometry.coordinates != null)
                    {
                        ret = obj.geometry.coordinates;
                    }
                }
                catch (Exception)
                {
                    ret.Clear();
                }
            }
            return ret;
        }

		/// <summary>
		/// An empty list leaves Data unchanged. A null list throws inside the try and clears Data,
		/// and so does any serialization error.
		/// </summary>
		public void SaveFieldReportPathData(List<FieldReportPathData> datas)
        {
            try
            {               
                InitializeJsonSetting();
                if (datas.Count > 0)
                {
                    if(string.IsNullOrEmpty(Color))
                    {
                        Color = "#FFFFFF";
                    }
                    // Only the exact Type "Polygon" produces a polygon, with its fill equal to the
                    // stroke at 0.3 opacity; any other value, null included, is saved as a
                    // LineString.
                    if (Type == "Polygon")
                    {
                        var obj = new Feature()
                        {
                            type = "Feature",
                            geometry = new LineStringGeometry()
                            {
                                type = "Polygon",
                                coordinates = datas
                            },
                            properties = new PolygonProperties()
                            {
                                stroke = Color, 
                                fill = Color,
                                fillOpacity = "0.3"
                            }
                        };
                        var t = JsonConvert.SerializeObject(obj, setting);
                        Data = t;
                    }
                    else
                    {
                        var obj = new Feature()
                        {
                            type = "Feature",
                            geometry = new LineStringGeometry()
                            {
                                type = "LineString",
                                coordinates = datas
                            },
                            properties = new Properties()
                            {
                                stroke = Color
                            }
                        };
                        var t = JsonConvert.SerializeObject(obj, setting);
                        Data = t;
                    }

                }
            }
            catch (Exception)
            {
                Data = string.Empty;
            }

        }

        public void UpdateFieldPathName(int fieldPathId, string name)
        {
            var model = new FieldPath().Get(fieldPathId);
            if (model != null)
            {
                (model as FieldPath).fpt_name = name;
                (model as FieldPath).Update();
                FptId = (model as FieldPath).fpt_id;
                Name = (model as FieldPath).fpt_name;
                Data = (model as FieldPath).fpt_data;
                FromViewModel();
            }
        }

        /// <summary>
        /// Copies a report path's raw data into a new template for the given field and crop year,
        /// using a fresh negative id; if the report path is not found, nothing happens.
        /// </summary>
        public void SaveFieldReportPathAsFieldPath(int fphId, int fieldId, int cropYear, string pathName)
        {
            FieldReportPath model = new FieldReportPath().Get(fphId) as FieldReportPath;
            if(model != null)
            {
                FieldPath fpath = new FieldPath()
                {
                    fpt_id = Database.Instance.GetNextNegativeId("FieldPath", "fpt_id"),
                    fpt_fld_id = fieldId,
                    fpt_crop_year = cropYear,
                    fpt_data = model.fph_data,
                    fpt_name = pathName
                };
                fpath.Insert();
            }
        }

        /// <summary>
        /// Processes every FieldPath template first and then every FieldReportPath, loading each
        /// into its own view model with a flag that tells which table it came from.
        /// </summary>
        public static void RunLatLongConversion()
        {
            var fieldPaths = Database.Instance.Query<FieldPath>("select * from FieldPath");
            if(fieldPaths != null && fieldPaths.Count > 0)
            {
                foreach (var fptr in fieldPaths)
                {
                    var model = new FieldReportPathViewModel();
                    model.GetFieldPathId(fptr.fpt_id);
                    RunLatLongConversion(model, true);
                }
            }

            var path = Database.Instance.Query<FieldReportPath>("select * from FieldReportPath");
            if (path != null && path.Count > 0)
            {
                foreach (var fptr in path)
                {
                    var model = new FieldReportPathViewModel();
                    model.Get(fptr.fph_id);
                    RunLatLongConversion(model, false);
                }
            }
        }

        private static void RunLatLongConversion(FieldReportPathViewModel model, bool template)
        {
            var datas = model.GetFieldReportPathData(0);
            // A shape is rewritten only when some point has a negative latitude; in that case lat
            // and lon are swapped on every point. For example, lat -97.1, lon 49.8 becomes lat
            // 49.8, lon -97.1, written as [-97.1, 49.8].
            if (datas.Any(x => x.lat < 0))
            {
                foreach (var d in datas)
                {
                    var lat = d.lat;
                    d.lat = d.lon;
                    d.lon = lat;
                }
                // Color and Type are reloaded from the stored shape before it is serialized again,
                // so the rewritten Feature keeps its color and its polygon or line form.
                model.GetColorAndTypeString();
                model.SaveFieldReportPathData(datas);
                // A template view has no report model and FrpId 0, so Update with isTemplate
                // writes only the FieldPath row; a report path saves through its own model.
                if (template)
                {
                    model.Update(datas, template);
                }
                else
                {
                    model.Update();
                }
            }
        }

        /// <summary>
        /// Every JSON call in this class runs this first so that the point converter is registered.
        /// </summary>
        public void InitializeJsonSetting()
        {
            if (setting == null)
            {
                setting = new JsonSerializerSettings();
                setting.Converters.Add(new LatLonJsonConverter());
            }
        }
    }
}
