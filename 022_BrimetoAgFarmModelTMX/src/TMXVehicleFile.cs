using System;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXVehicleFile : TMXFile
    {
        /// <summary>
        /// Element names looked up under the root. Read writes the Properties keys as separate
        /// literals that equal these values, so changing a value here changes the lookup but not
        /// the stored key.
        /// </summary>
        public class VehicleElements
        {
            public const string SERIAL_INPUT_ENABLED = "serial_input_enabled";
            public static string PRODUCTIVITY_MONITIORING_ENABLED = "productivity_monitoring_enabled";
            public static string REMOTE_OUT_ENABLED = "remote_out_enabled";
            public static string NMEA_OUT_ENABLED = "nmea_out_enabled";
            public static string RADAR_OUT_ENABLED = "radar_out_enabled";
            public static string RECORD_AG_REMOTE_LOGS = "record_ag_remote_logs";
            public static string ROW_GUIDANCE_ENABLED = "row_guidance_enabled";
            public static string LEGACY_SENSORS = "legacy_sensors";
            public static string WHEELBASE = "wheelbase";
            public static string FIXED_AXEL_TO_HITCH = "fixed_axel_to_hitch";
            public static string FIXED_AXEL_TO_3_POINT = "fixed_axel_to_3_point";
            public static string TRACK_SPACING = "track_spacing";
            public static string ANTENNA_HEIGHT = "antenna_height";
            public static string ANTENNA_LR_OFFSET = "antenna_left_right_offset";
            public static string ANTENNA_TO_TOW_HITCH = "antenna_to_tow_hitch";
            public static string ANTENNA_TO_3_POINT = "antenna_to_3_point";
            public static string GUIDANCE_TYPE = "guidance_type";
        }
        
        public TMXVehicleFile(string fileName) : base(fileName) { }

        public override void Read(Summary summary)
        {
            try
            {
                using (var manifest = OpenManifest())
                {
                    XElement root = manifest.Document.Root;
                    // A document without a root adds no vehicle and logs nothing.
                    if (root != null)
                    {                        
                        // UUID goes to the constructor as is and is also converted by ToGuid for
                        // the Guid property.
                        Vehicle vehicle = new Vehicle(UUID);
                        vehicle.Name = Name;
                        vehicle.Guid = UUID.ToGuid();
                        // Every vehicle is typed Tractor; nothing in the file is consulted for the
                        // type.
                        vehicle.Type = VehicleType.Tractor;
                        vehicle.Model = _xml.GetValue(root, "model");
                        vehicle.Manufacturer = _xml.GetValue(root, "manufacturer");

                        //properties
                        vehicle.Properties.Add("serial_input_enabled", _xml.GetValue(root, VehicleElements.SERIAL_INPUT_ENABLED).ToBool());

                        vehicle.Properties.Add("productivity_monitoring_enabled", _xml.GetValue(root, VehicleElements.PRODUCTIVITY_MONITIORING_ENABLED).ToBool());
                        vehicle.Properties.Add("remote_out_enabled", _xml.GetValue(root, VehicleElements.REMOTE_OUT_ENABLED).ToBool());
                        vehicle.Properties.Add("nmea_out_enabled", _xml.GetValue(root, VehicleElements.NMEA_OUT_ENABLED).ToBool());
                        vehicle.Properties.Add("radar_out_enabled", _xml.GetValue(root, VehicleElements.RADAR_OUT_ENABLED).ToBool());
                        vehicle.Properties.Add("record_ag_remote_logs", _xml.GetValue(root, VehicleElements.RECORD_AG_REMOTE_LOGS).ToBool());
                        vehicle.Properties.Add("row_guidance_enabled", _xml.GetValue(root, VehicleElements.ROW_GUIDANCE_ENABLED).ToBool());
                        // Distances are stored as parsed, with no unit scaling, unlike the rates
                        // in TMXMaterialFile.
                        vehicle.Properties.Add("wheelbase", _xml.GetValue(root, VehicleElements.WHEELBASE).ToDouble());
                        vehicle.Properties.Add("fixed_axel_to_hitch", _xml.GetValue(root, VehicleElements.FIXED_AXEL_TO_HITCH).ToDouble());
                        vehicle.Properties.Add("fixed_axel_to_3_point", _xml.GetValue(root, VehicleElements.FIXED_AXEL_TO_3_POINT).ToDouble());
                        vehicle.Properties.Add("track_spacing", _xml.GetValue(root, VehicleElements.TRACK_SPACING).ToDouble());
                        vehicle.Properties.Add("antenna_height", _xml.GetValue(root, VehicleElements.ANTENNA_HEIGHT).ToDouble());
                        vehicle.Properties.Add("antenna_left_right_offset", _xml.GetValue(root, VehicleElements.ANTENNA_LR_OFFSET).ToDouble());
                        vehicle.Properties.Add("antenna_to_tow_hitch", _xml.GetValue(root, VehicleElements.ANTENNA_TO_TOW_HITCH).ToDouble());
                        vehicle.Properties.Add("antenna_to_3_point", _xml.GetValue(root, VehicleElements.ANTENNA_TO_3_POINT).ToDouble());
                        vehicle.Properties.Add("legacy_sensors", _xml.GetValue(root, VehicleElements.LEGACY_SENSORS).ToBool());
                        // guidance_type is the only setting kept as the raw string, without
                        // conversion.
                        vehicle.Properties.Add("guidance_type", _xml.GetValue(root, VehicleElements.GUIDANCE_TYPE));
                        summary.Vehicles.Add(vehicle);
                    }
                }
            }
            catch (Exception ex)
            {
                // Same trimming as for materials: the logged path starts at the AgData folder,
                // found ignoring case.
                int fileIndex = FileName.IndexOf("AgData", 0, StringComparison.InvariantCultureIgnoreCase);
                summary.LogMessages.Add(new LogMessage() { StatusCode = StatusCode.Error, Message = "There was an error processing the .agv file", FileName = FileName.Substring(fileIndex), Exception = ex });

                // Rethrowing after logging also ends TMXReader.ReadFiles, which reads vehicles
                // without a catch.
                throw;
            }
        }
    }
}
