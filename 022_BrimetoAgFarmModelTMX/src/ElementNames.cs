/*
 * Names the XML elements and attributes that the TMX readers look up in a manifest, so each reader
 * passes a constant instead of a literal string. Some lookups still use literals with the same
 * text, such as "name" and "uuid" in TMXFile and "boundaries" and "landmarks" in TMXFieldFile.
 * Renaming a constant here does not change those lookups.
 */
namespace Brimeto.Ag.FarmModel.TMX
{
    public class ElementNames
    {
        #region Simple Nodes and Attributes

        public const string AREA = "area";
        public const string AREALAYER = "area_layer";
        public const string DATA = "data";
        public const string NAME = "name";
        public const string FIELDS = "fields";
        public const string FIELD = "field";
        /// <summary>
        /// Values under this name hold a base64 geometry blob, which Helper.ParseGeometry decodes.
        /// </summary>
        public const string GEOMETRY = "geometry";
        public const string TIME = "time";
        /// <summary>
        /// Read as an attribute rather than a child value. It serves both as an object's key and,
        /// through ToGuid, as its Guid.
        /// </summary>
        public const string UUID = "uuid";
        public const string START = "start";
        public const string END = "end";
        public const string MATERIAL = "material";
        public const string MATERIAL_UUID = "material_uuid";
        public const string PROPERTY = "property";
        public const string PROPERTIES = "properties";
        public const string CLIENT = "client";
        public const string FARM = "farm";
        /// <summary>
        /// Decoded like GEOMETRY and expected to hold a single point. TMXFieldFile casts it to
        /// Point for a field and uses it as the reference point of a guidance set.
        /// </summary>
        public const string ORIGIN = "origin";
        /// <summary>
        /// In a guidance set this string picks the pattern kind in TMXFieldFile.ToPattern, for
        /// example "STRAIGHT_AB" or "SPIRAL".
        /// </summary>
        public const string TYPE = "type";
        /// <summary>
        /// Landmark category, which TMXFieldFile.SetLandmarkType maps to a LandmarkType.
        /// </summary>
        public const string CATEGORY = "category";
        public const string LAYOUTTYPE = "layout_type";
        public const string MOUNTTYPE = "mount_type";
        public const string WIDTH = "width";
        public const string OVERLAP = "overlap";
        public const string HITCHTOBOOM = "hitch_to_boom";
        public const string HITCHTODRAG = "hitch_to_drag";
        public const string LEFTRIGHTOFFSET = "left_right_offset";
        public const string LEFTRIGHTDRAFT = "left_right_draft";
        public const string PRODUCT = "product";
        public const string SERIAL = "serial";
        public const string MANUFACTURER = "manufacturer";
        public const string MODEL = "model";
        public const string CLASS = "class";
        public const string UNITS = "units";
        public const string EPANUMBER = "epa_number";
        public const string RESTRICTED = "restricted";
        public const string POSTINGREQUIRED = "posting_required";
        public const string BUFFER = "buffer";
        public const string BUFFER_DIST = "buffer_dist";
        public const string MAXWINDSPEED = "max_wind_speed";
        public const string NOTES = "notes";
        public const string RATE1 = "rate_1";
        public const string RATE2 = "rate_2";
        public const string INCREMENT = "increment";
        public const string MIN = "minimum";
        public const string MAX =  "maximum";
        public const string TARGETRATE = "target_rate";
        public const string SOURCE = "source";
        public const string LINE = "line";
        public const string OPERATIONTYPE = "operation_type";
        public const string LINELAYER = "line_layer";
        public const string POINTLAYER = "point_layer";
        public const string KEY = "key";
        public const string VERSION = "version";
        public const string IV = "iv";
        public const string ENTRIES = "entries";
        public const string ENTRY = "entry";
        public const string MANIFEST = "manifest";

        /// <summary>
        /// Each of these sits under a GUIDANCE element and holds LINE children.
        /// </summary>
        public const string GUIDANCE_SET = "guidance_set";
        public const string GUIDANCE = "guidance";
        #endregion
    }
}
