/*
 * Static extension helpers for the IXRAREX farm-model code. They keep a per-task dataset reference
 * count that frees a dataset's sample collection when its count drops to zero. They also provide
 * get-or-add and lookup helpers for dictionaries and collections, reflection and COM activation
 * utilities, and typed accessors over CNHV2 properties, attributes, fields, tasks and datasets.
 * The CNHV2 wrappers turn ref/out lookups into plain return values or null, and the AsEnumerable
 * and Find helpers cast the COM collections to typed sequences for LINQ. The reference counts live
 * in one static dictionary, so they persist across all callers until ResetDatasetReferences clears
 * them.
 */
using CyleTo2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    public static class Helper
    {
        /// <summary>
        /// Reference counts keyed by (task SUID, dataset ID). Tuple compares by value, so
        /// separately built tuples with the same pair share one entry.
        /// </summary>
        static Dictionary<Tuple<string, int>, int> _datasetReferences = new Dictionary<Tuple<string, int>, int>();

        internal static Settings UserSettings { get; set; }

        /// <summary>
        /// Filter for Type.FindInterfaces that matches only when the candidate interface is exactly
        /// the Type passed as the criteria object. The cast throws InvalidCastException if the
        /// criteria is not a Type.
        /// </summary>
        public static TypeFilter IsEqualTo = delegate (System.Type type, object param)
        {
            return type == (Type)param;
        };

        /// <summary>
        /// Null or empty strings are rejected here, before the V2_SUID check runs.
        /// </summary>
        public static bool IsValidSUID(string suid)
        {
            return !string.IsNullOrEmpty(suid) && V2_SUID.IsSUIDValid(suid);
        }

        /// <summary>
        /// Drops every count without calling FreeSampleCollection on any dataset.
        /// </summary>
        internal static void ResetDatasetReferences()
        {
            _datasetReferences.Clear();
        }

        /// <summary>
        /// Increments the count for the pair, starting at 1 the first time it is seen. For example,
        /// two calls with ("T1", 5) leave the count at 2.
        /// </summary>
        internal static void AddDatasetReference(string taskSUID, int datasetId)
        {
            Tuple<string, int> tupleID = new Tuple<string, int>(taskSUID, datasetId);

            if (_datasetReferences.ContainsKey(tupleID))
            {
                _datasetReferences[tupleID] = _datasetReferences[tupleID] + 1;
            }
            else
            {
                _datasetReferences.Add(tupleID, 1);
            }
        }

        /// <summary>
        /// Pairs that were never added are ignored. For example, after two adds the first remove
        /// leaves 1, and the second leaves 0 and frees the dataset's samples. The zero entry stays
        /// in the dictionary, and any further remove keeps decrementing without freeing again.
        /// </summary>
        internal static void RemoveDatasetReference(string taskSUID, ICNHV2Dataset dataset)
        {
            Tuple<string, int> tupleID = new Tuple<string, int>(taskSUID, dataset.ID);

            if (_datasetReferences.ContainsKey(tupleID))
            {
                _datasetReferences[tupleID] = _datasetReferences[tupleID] - 1;

                if (_datasetReferences[tupleID] == 0)
                {
                    dataset.FreeSampleCollection();
                }
            }
        }

        /// <summary>
        /// Scans linearly for an element that obj.Equals accepts and returns that stored instance;
        /// otherwise it appends obj and returns it. Callers therefore always get the instance held
        /// by the collection.
        /// </summary>
        public static T GetOrAdd<T>(this ICollection<T> collection, T obj) where T : class
        {
            // Because T is a reference type, exists is null when nothing matched.
            T exists = collection.FirstOrDefault(obj.Equals);

            if (exists != null)
            {
                return exists;
            }

            collection.Add(obj);

            return obj;
        }

        /// <summary>
        /// The Unix epoch with UTC kind, a base for converting between timestamps and DateTime.
        /// </summary>
        public static System.DateTime UTCEpoch = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

        public static string GetCurrentVersion()
        {
            // Reports the version of the assembly that contains Helper, not that of the caller.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        /// <summary>
        /// Looks up the COM class registered under progID and instantiates it. An unregistered
        /// ProgID raises ApplicationException, and an object that does not implement T raises
        /// InvalidCastException at the cast.
        /// </summary>
        public static T CreateProgID<T>(string progID)
        {
            var oCOMType = Type.GetTypeFromProgID(progID);
            if (oCOMType == null)
            {
                throw new ApplicationException("type not found");
            }

            T instance = (T)Activator.CreateInstance(oCOMType);
            return instance;
        }

        /// <summary>
        /// Returns the first attribute of type T, or null when there is none. With inherit set to
        /// true, base classes are searched as well.
        /// </summary>
        public static T GetCustomAttribute<T>(this Type type, bool inherit) where T : Attribute
        {
            var objects = type.GetCustomAttributes(typeof(T), inherit);

            if (objects.Length < 1)
            {
                return null;
            }

            return (T)objects[0];
        }

        /// <summary>
        /// True when the type implements T, directly or through inheritance, compared by exact Type
        /// equality via IsEqualTo.
        /// </summary>
        public static bool HasInterface<T>(this Type type)
        {
            return type.FindInterfaces(IsEqualTo, typeof(T)).Length != 0;
        }

        /// <summary>
        /// Divides the byte count by 1024 and formats it with the current culture's "N" format,
        /// which uses two decimals by default. For example, 1536 gives "1.50 KB" in en-US.
        /// </summary>
        public static string SizeToString(long size)
        {
            var builder = new StringBuilder();
            builder.Append((size / 1024.0).ToString("N")).Append(" KB");

            return builder.ToString();
        }

        /// <summary>
        /// Returns the extension without its leading dot, for example "map.shp" gives "shp". A path
        /// with no extension yields an empty string, and a null path yields null.
        /// </summary>
        public static string GetExtension(string path)
        {
            string extension = System.IO.Path.GetExtension(path);
            if (!string.IsNullOrEmpty(extension) && extension[0] == '.')
            {
                extension = extension.Substring(1);
            }

            return extension;
        }

        /// <summary>
        /// creator runs only on a miss, so each key's value is built once and then reused.
        /// </summary>
        public static TValue GetOrAdd<TKey, TValue>(
            this IDictionary<TKey, TValue> dictionary,
            TKey key,
            Func<TKey, TValue> creator
        )
        {
            TValue value;
            if (dictionary.TryGetValue(key, out value))
            {
                return value;
            }

            value = creator(key);
            dictionary.Add(key, value);
            return value;
        }

        /// <summary>
        /// Shorthand for GetOrAdd that default-constructs missing values, such as empty lists used
        /// as buckets.
        /// </summary>
        public static TValue GetOrAddNew<TKey, TValue>(this Dictionary<TKey, TValue> dictionary, TKey key)
            where TValue : new()
        {
            return dictionary.GetOrAdd(key, _ => new TValue());
        }

        /// <summary>
        /// Returns defaultValue, which is default(TValue) unless the caller supplies one, instead
        /// of throwing on a missing key.
        /// </summary>
        public static TValue Lookup<TKey, TValue>(
            this IDictionary<TKey, TValue> values,
            TKey key,
            TValue defaultValue = default(TValue)
        )
        {
            TValue value;
            if (!values.TryGetValue(key, out value))
            {
                return defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Removes all characters that are not valid in an XML string.
        /// </summary>
        public static string ToValidXmlString(this string data)
        {
            // Filters one char at a time. IsXmlChar rejects lone surrogate chars, so characters
            // outside the Basic Multilingual Plane are dropped as well. A null input throws.
            return new string(data.Where(ch => System.Xml.XmlConvert.IsXmlChar(ch)).ToArray());
        }

        #region Ixrarex Voyager Stuff below

        /// <summary>
        /// Reads from the task's AdditionalProperties and returns null when the property is absent.
        /// </summary>
        public static string GetPropertyString(this ICNHV2Task task, CNHV2PropertyType type)
        {
            return GetString(task.AdditionalProperties, type);
        }

        /// <summary>
        /// Returns null when the property is absent. The cast unboxes, so T must match the stored
        /// value's type exactly or it throws.
        /// </summary>
        public static T? GetProperty<T>(this ICNHV2Task task, CNHV2PropertyType type) where T : struct
        {
            return Get<T>(task.AdditionalProperties, type);
        }

        public static double GetAreaInHectares(this ICNHV2Task task)
        {
            // Treats AreaSummary as square metres, at 10,000 m² per hectare. For example, 25,000
            // gives 2.5.
            return task.AreaSummary * 0.0001;
        }

        public static string GetPropertyString(this ICNHV2Dataset dataset, CNHV2PropertyType type)
        {
            return GetString(dataset.PropertyCollection, type);
        }

        public static T? GetProperty<T>(this ICNHV2Dataset dataset, CNHV2PropertyType type) where T : struct
        {
            return Get<T>(dataset.PropertyCollection, type);
        }

        public static T? GetProperty<T>(this ICNHV2SampleSection section, CNHV2PropertyType type) where T : struct
        {
            return Get<T>(section.PropertyCollection, type);
        }

        public static T? GetProperty<T>(this ICNHV2SampleSubSection section, CNHV2PropertyType type) where T : struct
        {
            return Get<T>(section.PropertyCollection, type);
        }

        /// <summary>
        /// Returns null when the attribute is missing or its IsValid flag is false. Otherwise the
        /// value is unboxed, so T must be the stored type.
        /// </summary>
        public static T? GetAttribute<T>(this ICNHV2DatasetSample sample, CNHV2AttributeType type) where T : struct
        {
            ICNHV2Attribute attribute = null;
            if (!sample.AttributeCollection.IsAttributeInColl(type, ref attribute) || !attribute.IsValid)
            {
                return null;
            }

            return (T?)attribute.Value;
        }

        /// <summary>
        /// Same checks as the nullable overload, but returns the caller's missingValue and also
        /// accepts reference types.
        /// </summary>
        public static T GetAttribute<T>(this ICNHV2DatasetSample sample, CNHV2AttributeType type, T missingValue)
        {
            ICNHV2Attribute attribute = null;
            if (!sample.AttributeCollection.IsAttributeInColl(type, ref attribute) || !attribute.IsValid)
            {
                return missingValue;
            }

            return (T)attribute.Value;
        }

        public static T? GetAttribute<T>(this ICNHV2SampleSection section, CNHV2AttributeType type) where T : struct
        {
            ICNHV2Attribute attribute = null;
            if (!section.AttributeCollection.IsAttributeInColl(type, ref attribute) || !attribute.IsValid)
            {
                return null;
            }

            return (T?)attribute.Value;
        }

        public static T? GetAttribute<T>(this ICNHV2SampleSubSection subsection, CNHV2AttributeType type) where T : struct
        {
            ICNHV2Attribute attribute = null;
            if (!subsection.AttributeCollection.IsAttributeInColl(type, ref attribute) || !attribute.IsValid)
            {
                return null;
            }

            return (T?)attribute.Value;
        }

        private static bool Has(this ICNHV2PropertyColl properties, CNHV2PropertyType type)
        {
            ICNHV2Property property = null;
            return properties.IsPropertyInColl(type, ref property);
        }

        /// <summary>
        /// Checks presence only. Unlike the attribute getters, properties have no IsValid test
        /// here.
        /// </summary>
        public static T? Get<T>(this ICNHV2PropertyColl properties, CNHV2PropertyType type) where T : struct
        {
            ICNHV2Property property = null;
            if (!properties.IsPropertyInColl(type, ref property))
            {
                return null;
            }

            return (T?)property.Value;
        }

        /// <summary>
        /// Returns null when absent. The cast throws if the stored value is not a string.
        /// </summary>
        private static string GetString(this ICNHV2PropertyColl properties, CNHV2PropertyType type)
        {
            ICNHV2Property property = null;
            if (!properties.IsPropertyInColl(type, ref property))
            {
                return null;
            }

            return (string)property.Value;
        }

        /// <summary>
        /// Reports presence regardless of the attribute's IsValid flag.
        /// </summary>
        public static bool Has(this ICNHV2AttributeColl collection, CNHV2AttributeType type)
        {
            ICNHV2Attribute attribute = null;
            return collection.IsAttributeInColl(type, ref attribute);
        }

        /// <summary>
        /// Unlike GetAttribute, this ignores IsValid and returns the value of any attribute that is
        /// present.
        /// </summary>
        public static T? Get<T>(this ICNHV2AttributeColl properties, CNHV2AttributeType type) where T : struct
        {
            ICNHV2Attribute attribute = null;
            if (!properties.IsAttributeInColl(type, ref attribute))
            {
                return null;
            }

            return (T?)attribute.Value;
        }

        private static string GetString(this ICNHV2AttributeColl properties, CNHV2AttributeType type)
        {
            ICNHV2Attribute attribute = null;
            if (!properties.IsAttributeInColl(type, ref attribute))
            {
                return null;
            }

            return (string)attribute.Value;
        }

        /// <summary>
        /// Wraps the matching CNHV2 field in a new Field carrying its SUID and name. Returns null
        /// when the farm is null or has no field with that SUID. suid is passed by ref to a local
        /// copy, so the caller's string is not affected.
        /// </summary>
        public static Field GetTAFMField(this ICNHV2Farm obj, string suid)
        {
            ICNHV2Field field = null;
            var ixrarexObj = obj != null && obj.FieldCollection.IsFieldInColl(ref suid, ref field)
                ? field : null;

            return ixrarexObj == null ? null : new Field(ixrarexObj.SUID) { Name = field.Name };
        }

        /// <summary>
        /// Same lookup as GetTAFMField, but returns the CNHV2 field itself.
        /// </summary>
        public static ICNHV2Field GetIXRAREXField(this ICNHV2Farm obj, string suid)
        {
            ICNHV2Field field = null;
            return obj == null || !obj.FieldCollection.IsFieldInColl(ref suid, ref field) ? null : field;
        }

        /// <summary>
        /// Returns null when the task is absent. There is no guard for a null field.
        /// </summary>
        public static ICNHV2Task GetTask(this ICNHV2Field field, string suid)
        {
            ICNHV2Task task = null;
            return field.TaskCollection.IsTaskInColl(ref suid, ref task)
                ? task : null;
        }

        #endregion Ixrarex Voyager Stuff below

        #region Collection Enumerators

        //
        // These should help with iterating the lists with LINQ
        //

        public static IEnumerable<ICNHV2BoundaryPolygon> AsEnumerable(this ICNHV2BoundaryPolygonColl collection)
        {
            // Cast is lazy, so each item is cast as it is enumerated. An element of another type
            // throws at that point.
            return collection.Cast<ICNHV2BoundaryPolygon>();
        }


        public static IEnumerable<ICNHV2Dataset> AsEnumerable(this ICNHV2DatasetColl collection)
        {
            return collection.Cast<ICNHV2Dataset>();
        }

        public static IEnumerable<ICNHV2DatasetSample> AsEnumerable(this ICNHV2DatasetSampleColl collection)
        {
            return collection.Cast<ICNHV2DatasetSample>();
        }

        public static IEnumerable<ICNHV2SampleSection> AsEnumerable(this ICNHV2SampleSectionColl collection)
        {
            return collection.Cast<ICNHV2SampleSection>();
        }

        public static IEnumerable<ICNHV2SampleSubSection> AsEnumerable(this ICNHV2SampleSubSectionColl collection)
        {
            return collection.Cast<ICNHV2SampleSubSection>();
        }

        public static IEnumerable<ICNHV2SpatialPoint> AsEnumerable(this ICNHV2SpatialPointColl collection)
        {
            return collection.Cast<ICNHV2SpatialPoint>();
        }

        public static IEnumerable<ICNHV2ProductComp> AsEnumerable(this ICNHV2ProductCompColl collection)
        {
            return collection.Cast<ICNHV2ProductComp>();
        }

        public static IEnumerable<ICNHV2Guidance> AsEnumerable(this ICNHV2GuidanceColl collection)
        {
            return collection.Cast<ICNHV2Guidance>();
        }

        public static IEnumerable<ICNHV2Obstacle> AsEnumerable(this ICNHV2ObstacleColl collection)
        {
            return collection.Cast<ICNHV2Obstacle>();
        }

        #endregion

        #region GetDatasets

        /// <summary>
        /// The result is lazy and walks DatasetCollection again on every enumeration.
        /// </summary>
        public static IEnumerable<ICNHV2Dataset> FindDatasets(this ICNHV2Task task, Func<ICNHV2Dataset, bool> expr)
        {
            return task.DatasetCollection.Cast<ICNHV2Dataset>().Where(expr);
        }

        /// <summary>
        /// This and the following helpers filter by a single CNHV2DatasetType through FindDatasets.
        /// </summary>
        public static IEnumerable<ICNHV2Dataset> GetGrainHarvestDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_GH);
        }

        public static IEnumerable<ICNHV2Dataset> GetForageDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_FH);
        }

        public static IEnumerable<ICNHV2Dataset> GetCottonDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_CH);
        }

        public static IEnumerable<ICNHV2Dataset> GetCaneDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_CaneH);
        }

        public static IEnumerable<ICNHV2Dataset> GetApplicationDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_AP);
        }

        public static IEnumerable<ICNHV2Dataset> GetVehiclePerformanceDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_VP);
        }

        public static IEnumerable<ICNHV2Dataset> GetExtendedVehiclePerformanceDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_EVP);
        }

        public static IEnumerable<ICNHV2Dataset> GetIdleEventLogDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV2_IEL);
        }

        public static IEnumerable<ICNHV2Dataset> GetMarkerLogDatasets(this ICNHV2Task task)
        {
            return FindDatasets(task, o => o.Type == CNHV2DatasetType.CNHV_MarkerLog);
        }

        /// <summary>
        /// Tests only that the property exists. Its value is not read, so a property holding false
        /// still yields true.
        /// </summary>
        public static bool HasSeedSense(this ICNHV2Dataset dataset)
        {
            ICNHV2Property property = null;
            return dataset.PropertyCollection.IsPropertyInColl(CNHV2PropertyType.CNHV2_SeedSenseActive, ref property);
        }

        public static bool HasDownForce(this ICNHV2Dataset dataset)
        {
            ICNHV2Property property = null;
            return dataset.PropertyCollection.IsPropertyInColl(CNHV2PropertyType.CNHV2_DownForceActive, ref property);
        }

        #endregion
        #region Collections Add (GetOrAdd would be preffered, but is not used)

        /// <summary>
        /// Adds the wrapped object and returns the setup entry that the out-parameter API produces.
        /// </summary>
        public static ICNHV2SetupGrower Add(this ICNHV2SetupGrowerColl collection, ICNHV2Grower obj)
        {
            ICNHV2SetupGrower value;
            collection.AddGrower(obj, out value);
            return value;
        }

        /// <summary>
        /// Asks the collection for a new, empty setup entry and returns it.
        /// </summary>
        public static ICNHV2SetupGrower Create(this ICNHV2SetupGrowerColl collection)
        {
            ICNHV2SetupGrower value;
            collection.NewSetupGrower(out value);
            return value;
        }

        public static ICNHV2SetupFarm Add(this ICNHV2SetupFarmColl collection, ICNHV2Farm obj)
        {
            ICNHV2SetupFarm value;
            collection.AddFarm(obj, out value);
            return value;
        }

        public static ICNHV2SetupFarm Create(this ICNHV2SetupFarmColl collection)
        {
            ICNHV2SetupFarm value;
            collection.NewSetupFarm(out value);
            return value;
        }

        public static ICNHV2SetupField Add(this ICNHV2SetupFieldColl collection, ICNHV2Field obj)
        {
            ICNHV2SetupField value;
            collection.AddField(obj, out value);
            return value;
        }

        public static ICNHV2SetupField Create(this ICNHV2SetupFieldColl collection)
        {
            ICNHV2SetupField value;
            collection.NewSetupField(out value);
            return value;
        }

        public static ICNHV2SetupOperator Add(this ICNHV2SetupOperatorColl collection, ICNHV2Operator obj)
        {
            ICNHV2SetupOperator value;
            collection.AddOperator(obj, out value);
            return value;
        }

        public static ICNHV2SetupOperator Create(this ICNHV2SetupOperatorColl collection)
        {
            ICNHV2SetupOperator value;
            collection.NewSetupOperator(out value);
            return value;
        }

        public static ICNHV2SetupProduct Add(this ICNHV2SetupProductColl collection, ICNHV2Product obj)
        {
            ICNHV2SetupProduct value;
            collection.AddProduct(obj, out value);
            return value;
        }

        public static ICNHV2SetupProduct Create(this ICNHV2SetupProductColl collection)
        {
            ICNHV2SetupProduct value;
            collection.NewSetupProduct(out value);
            return value;
        }

        /// <summary>
        /// Markers only have a Create wrapper; there is no Add overload for them.
        /// </summary>
        public static ICNHV2SetupMarker Create(this ICNHV2SetupMarkerColl collection)
        {
            ICNHV2SetupMarker value;
            collection.NewSetupMarker(out value);
            return value;
        }

        public static ICNHV2SetupTag Add(this ICNHV2SetupTagColl collection, ICNHV2Tag obj)
        {
            ICNHV2SetupTag value;
            collection.AddTag(obj, out value);
            return value;
        }

        public static ICNHV2SetupTag Create(this ICNHV2SetupTagColl collection)
        {
            ICNHV2SetupTag value;
            collection.NewSetupTag(out value);
            return value;
        }

        #endregion

        #region IsFinitePositive(OrZero)

        /// <summary>
        /// Returns whether the nullable value has a value and it's finite and greater than zero.
        /// </summary>
        public static bool IsFinitePositive(this double? value)
        {
            // A null value counts as not positive.
            return value.HasValue && value.Value.IsFinitePositive();
        }

        /// <summary>
        /// Returns whether the value is finite and greater than zero.
        /// </summary>
        public static bool IsFinitePositive(this double value)
        {
            // Reuses the OrZero check and then excludes zero. For example, 0 gives false here but
            // true for IsFinitePositiveOrZero.
            return value.IsFinitePositiveOrZero() && value > 0;
        }

        /// <summary>
        /// Returns whether the nullable value has a value and it's finite and greater than or equal to zero.
        /// </summary>
        public static bool IsFinitePositiveOrZero(this double? value)
        {
            return value.HasValue && value.Value.IsFinitePositiveOrZero();
        }

        /// <summary>
        /// Returns whether the value is finite and greater than or equal to zero.
        /// </summary>
        public static bool IsFinitePositiveOrZero(this double value)
        {
            // Excludes both infinities and NaN explicitly. For example, +∞ and NaN give false,
            // while 0.0 gives true.
            return !double.IsInfinity(value) && !double.IsNaN(value) && value >= 0;
        }

        #endregion
    }
}
