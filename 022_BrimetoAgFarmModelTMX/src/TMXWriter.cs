/*
 * Exports a farm data summary into an AgData folder that holds one zip archive per field,
 * implement, vehicle and product, with prescriptions handed to RxUtilities. WriteFiles creates the
 * folder, writes a top-level manifest.xml when the summary has a Source, and then calls the
 * writers in a fixed order. Every archive pairs a plain manifest entry with one data entry added
 * through AddGzEncXmlEntry. Both entries use the key from Helper.GetKey for the record's uuid and
 * 16 fresh random IV bytes, and the manifest records that IV and lists the data entry's name.
 * Product rates are scaled by a factor that UnitToString picks from UserSettings.UnitSystem, which
 * is separate from the isMetric flag used for prescriptions. Small mapping helpers turn model
 * enums and guidance patterns into the strings and geometries stored in the XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Xml;
using System.Security.Cryptography;

using Brimeto.Ag.FarmModel.Shared.Prescriptions;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.Guidance;

namespace Brimeto.Ag.FarmModel.TMX
{
    /// <summary>
    /// TMX Writer
    /// </summary>
    public class TMXWriter : IWriter
    {
        /// <summary>
        /// Square meters per acre
        /// </summary>
        private const double M2perAC = 4046.86267;

        /// <summary>
        /// Square meters per hectare
        /// </summary>
        private const double M2perHA = 10000;

        /// <summary>
        /// Pounds per kilogram
        /// </summary>
        private const double LBSperKG = 2.20462;

        /// <summary>
        /// Gallons per liter
        /// </summary>
        private const double GALperL = 0.264172;

        /// <summary>Gets or sets the application.</summary>
        /// <value>The application.</value>
        public string Application { get; set; }

        /// <summary>Gets or sets the version of the application.</summary>
        /// <value>The version of the application.</value>
        public string ApplicationVersion { get; set; }

        /// <summary>Gets or sets the context.</summary>
        /// <value>The context.</value>
        public string Context { get; set; }

        /// <summary>Gets the user settings.</summary>
        /// <value>The user settings.</value>
        public Settings UserSettings { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="TMXWriter" /> class.
        /// </summary>
        public TMXWriter()
        {
            // The writer owns its settings object. Its UnitSystem chooses the unit labels and
            // conversion factors that WriteMaterials applies to every product rate.
            UserSettings = new TMXWriterSettings();
        }

        /// <summary>
        /// Writes the files for the passed in farm data to the specified folder.
        /// </summary>
        /// <param name="summary">Standardizes Format for farm data.</param>
        /// <param name="folder">path of output folder/directory.</param>
        public void WriteFiles(Summary summary, string folder)
        {
            // The two-argument form always exports prescriptions as metric. The isMetric flag
            // affects only prescriptions, while material units follow UserSettings.UnitSystem.
            WriteFiles(summary, folder, true);
        }

        /// <summary>
        /// Writes the files for the passed in farm data to the specified folder.
        /// </summary>
        /// <param name="summary">Standardizes Format for farm data.</param>
        /// <param name="folder">path of output folder/directory.</param>
        /// <param name="isMetric">true if metric, false if not</param>
        public void WriteFiles(Summary summary, string folder, bool isMetric)
        {
            // Everything written by this call goes under an AgData subfolder of the given folder,
            // which is created if it is missing. All the writers below build their own subfolders
            // inside it.
            var agDataFolder = Path.Combine(folder, "AgData");

            if (!Directory.Exists(agDataFolder))
                Directory.CreateDirectory(agDataFolder);

            var manifestFile = Path.Combine(agDataFolder, "manifest.xml");

            // The top-level manifest is written only when the summary has a Source. Without one,
            // no manifest.xml is created, but the per-record folders are still written.
            if (summary.Source != null)
            {
                var guuid = summary.Source.Guid;
                Helper.GetKey(guuid);
                // The IV is 16 bytes drawn fresh on each call, so two exports of the same source
                // write different iv values.
                byte[] iv = new byte[16];
                RandomNumberGenerator.Create().GetBytes(iv);

                // XmlWriter.Create on a path creates manifest.xml or overwrites it. Disposing the
                // writer at the end of the using block flushes and closes the file.
                using (XmlWriter xwriter = XmlWriter.Create(manifestFile))
                {
                    xwriter.WriteStartDocument();
                    xwriter.WriteStartElement("manifest");
                    xwriter.WriteElementString("name", summary.Source.FileName);
                    // The uuid element and the single entry name both come from the source Guid,
                    // with the entry named as that guid followed by .xml.gz.enc.
                    xwriter.WriteElementString("uuid", guuid.ToString());

                    xwriter.WriteStartElement("source");
                    xwriter.WriteElementString("product", summary.Source.DisplayType);
                    xwriter.WriteElementString("serial", summary.Source.SerialNumber);
                    xwriter.WriteEndElement();

                    // The key element holds version "0" and the IV as text from
                    // Helper.ByteArrayToString. The same key layout recurs in every archive
                    // manifest below.
                    xwriter.WriteStartElement("key");
                    xwriter.WriteElementString("version", "0");
                    xwriter.WriteElementString("iv", Helper.ByteArrayToString(iv));
                    xwriter.WriteEndElement();//key

                    xwriter.WriteStartElement("entries");
                    xwriter.WriteElementString("entry", guuid.ToString() + ".xml.gz.enc");
                    xwriter.WriteEndElement();

                    xwriter.WriteEndElement();//manifest
                    xwriter.WriteEndDocument();
                }
            }

            // The writers run in this order: fields, implements, vehicles, materials, then
            // prescriptions. WritePrescriptions runs last and adds work-order maps to
            // summary.RxMaps, so the earlier writers see the set unchanged.
            WriteFields(summary, agDataFolder);
            WriteImplements(summary, agDataFolder);
            WriteVehicles(summary, agDataFolder);
            WriteMaterials(summary, agDataFolder);
            WritePrescriptions(summary, agDataFolder, isMetric);
        }

        /// <summary>
        /// Writes out Prescriptions for the specified RxMaps and saves them to the specified path
        /// </summary>
        /// <param name="rxMaps">The collection of RxMaps</param>
        /// <param name="path">the location to save the files</param>
        /// <param name="isMetric">true if metric, false if not</param>
        public void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, bool isMetric)
        {
            // The maps go into a Prescriptions subfolder of path, which is created if needed. When
            // called from WriteFiles, path is the AgData folder.
            var rxFolder = CreateRxFolder(path);

            RxUtilities.ExportPrescriptions(rxMaps, rxFolder, isMetric);
        }


        /// <summary>
        /// Writes the prescriptions.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="path">The path.</param>
        /// <param name="isMetric">True if metric, false if not.</param>
        private void WritePrescriptions(Summary summary, string path, bool isMetric)
        {
            // This takes the summary's own set, so work-order maps are added to summary.RxMaps
            // itself. The set holds each map once, so calling this twice adds nothing more.
            var rxMaps = summary.RxMaps;

            // Pull the prescriptions off the WorkOrders also
            foreach (var workOrder in summary.WorkOrders)
            {
                // Work orders without a map are skipped. A map referenced by both the summary and
                // a work order is exported once.
                if (workOrder.RxMap != null)
                    rxMaps.Add(workOrder.RxMap);
            }

            WritePrescriptions(rxMaps, path, isMetric);
        }

        /// <summary>
        /// Writes the material files.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="folder">The folder.</param>
        private void WriteMaterials(Summary summary, string folder)
        {
            // This falls back to the enum's default value if UserSettings is null. The chosen
            // system is passed to UnitToString for every product in the loop.
            var unitSystem = UserSettings == null ? default(UnitSystem) : UserSettings.UnitSystem;
            // The Materials folder is created even when the summary has no products, which leaves
            // an empty folder.
            var matFolder = Path.Combine(folder, "Materials");

            if (!Directory.Exists(matFolder))
                Directory.CreateDirectory(matFolder);

            foreach (var prod in summary.Products)
            {
                // A product without a Guid gets a new random one. Its .agm file name, manifest
                // uuid and entry name then all change on each export. With a Guid the name is
                // stable, and File.Create replaces the earlier archive.
                var uuid = prod.Guid.HasValue ? prod.Guid.Value : Guid.NewGuid();
                var zipFile = Path.Combine(matFolder, string.Format("{0}.agm", uuid));

                // File.Create truncates any existing file of that name. The ZipArchive in Create
                // mode writes its directory and closes the stream when the using block ends, so
                // both entries must be added inside it.
                using (ZipArchive archive = new ZipArchive(File.Create(zipFile), ZipArchiveMode.Create))
                {
                    // The key for this product's uuid and the IV generated here are used by both
                    // entries. The manifest records the IV, and the data entry receives both the
                    // key and the IV.
                    var ba = Helper.GetKey(uuid);
                    byte[] iv = new byte[16];
                    RandomNumberGenerator.Create().GetBytes(iv);

                    // The manifest goes through AddXmlEntry rather than AddGzEncXmlEntry. Its
                    // entries element names the data entry added next.
                    archive.AddXmlEntry("manifest.xml", xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("manifest");
                        xwriter.WriteElementString("name", prod.Name);
                        xwriter.WriteElementString("uuid", uuid.ToString());

                        xwriter.WriteStartElement("source");
                        // Without a Source the source element is still written, empty rather than
                        // left out.
                        if (summary.Source != null)
                        {
                            xwriter.WriteElementString("product", summary.Source.DisplayType);
                            xwriter.WriteElementString("serial", summary.Source.SerialNumber);
                        }
                        xwriter.WriteEndElement();

                        xwriter.WriteStartElement("key");
                        xwriter.WriteElementString("version", "0");
                        xwriter.WriteElementString("iv", Helper.ByteArrayToString(iv));
                        xwriter.WriteEndElement();//key

                        xwriter.WriteStartElement("entries");
                        // This entry name must stay equal to the name passed to AddGzEncXmlEntry
                        // below, since the manifest lists it.
                        xwriter.WriteElementString("entry", string.Format("{0}.xml.gz.enc", uuid));
                        xwriter.WriteEndElement();

                        xwriter.WriteEndElement();//manifest
                        xwriter.WriteEndDocument();
                    });

                    archive.AddGzEncXmlEntry(string.Format("{0}.xml.gz.enc", uuid), ba, iv, xwriter =>
                    {
                        // The factor starts at 1 and is replaced by UnitToString on the units
                        // line. The units element is written before any rate line, which is what
                        // lets the rates use the right factor.
                        double conversion = 1;

                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("material");
                        xwriter.WriteAttributeString("uuid", uuid.ToString());
                        xwriter.WriteElementString("name", prod.Name);
                        // Example: Units.lb_ac with UnitSystem.US writes POUNDS_PER_ACRE and sets
                        // the factor to 2.20462 × 4046.86267 ≈ 8921.79. A DefaultRate of 0.01 is
                        // then written as about 89.22.
                        xwriter.WriteElementString("units", UnitToString(prod.Units, prod.Form, unitSystem, out conversion));
                        xwriter.WriteElementString("type", GetProductType(prod));
                        xwriter.WriteElementString("class", GetProductClass(prod));

                        // These elements appear only for chemicals. Other products go straight
                        // from class to notes.
                        if (prod is Chemical)
                        {
                            var chem = (Chemical)prod;

                            // The bool flags are written with bool.ToString, giving "True" or
                            // "False". Distance and wind speed are written as stored, with no unit
                            // conversion.
                            xwriter.WriteElementString("restricted", chem.Restricted.ToString());
                            xwriter.WriteElementString("manufacturer", chem.Manufacturer);
                            xwriter.WriteElementString("epa_number", chem.EPANumber);
                            xwriter.WriteElementString("buffer_dist", chem.BufferDistance.ToString());
                            xwriter.WriteElementString("max_wind_speed", chem.MaximumWindSpeed.ToString());
                            xwriter.WriteElementString("posting_required", chem.PostingRequired.ToString());
                        }

                        xwriter.WriteElementString("notes", prod.Notes);

                        xwriter.WriteStartElement("target_rate");

                        // rate_1 uses the product's "rate1" property when that key exists and
                        // otherwise DefaultRate, and either way multiplies by the same factor. A
                        // rate1 property that is null, non-numeric or infinite is written as 0.0
                        // by GetPropertyAsDoubleString and is not replaced by DefaultRate.
                        if (prod.Properties.Any(o => o.Key == "rate1"))
                            xwriter.WriteElementString("rate_1", GetPropertyAsDoubleString(prod.Properties.FirstOrDefault(p => p.Key == "rate1"), conversion));
                        else
                            xwriter.WriteElementString("rate_1", (prod.DefaultRate * conversion).ToString());

                        // rate_2 follows the same rule with the "rate2" key, so a product with
                        // neither key writes the scaled DefaultRate in both elements.
                        if (prod.Properties.Any(o => o.Key == "rate2"))
                            xwriter.WriteElementString("rate_2", GetPropertyAsDoubleString(prod.Properties.FirstOrDefault(p => p.Key == "rate2"), conversion));
                        else
                            xwriter.WriteElementString("rate_2", (prod.DefaultRate * conversion).ToString());

                        // There is no fallback here. With no "increment" property, FirstOrDefault
                        // yields a default pair whose value is null, and 0.0 is written.
                        xwriter.WriteElementString("increment", GetPropertyAsDoubleString(prod.Properties.FirstOrDefault(p => p.Key == "increment"), conversion));
                        // Minimum and maximum have no property override and are always scaled from
                        // MinRate and MaxRate.
                        xwriter.WriteElementString("minimum", (prod.MinRate * conversion).ToString());
                        xwriter.WriteElementString("maximum", (prod.MaxRate * conversion).ToString());

                        xwriter.WriteEndElement();//target_rate
                        xwriter.WriteEndElement();//material
                        xwriter.WriteEndDocument();

                        // Flush pushes the buffered XML to the entry writer's output before the
                        // callback returns.
                        xwriter.Flush();
                    });
                }
            }
        }

        /// <summary>
        /// Writes the vehicle file.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="folder">The folder.</param>
        private void WriteVehicles(Summary summary, string folder)
        {
            // With no vehicles the method returns before creating the Vehicles folder, unlike
            // implements and materials, which always create theirs.
            if (summary.Vehicles.Count == 0)
                return;

            var vehFolder = Path.Combine(folder, "Vehicles");

            if (!Directory.Exists(vehFolder))
                Directory.CreateDirectory(vehFolder);

            foreach (var vehicle in summary.Vehicles)
            {
                // Null entries are skipped without creating a file.
                if (vehicle == null)
                    continue;

                // Here the uuid is used only for the archive's contents and entry names; the
                // archive file itself is named after the vehicle.
                var uuid = vehicle.Guid.HasValue ? vehicle.Guid.Value : Guid.NewGuid();
                // Vehicle archives are named from the sanitized name. Two vehicles whose names
                // sanitize to the same text write the same .agv path, and the later File.Create
                // replaces the earlier archive.
                var vehicleName = RemoveIllegalCharacters(vehicle.Name);
                var zipFile = Path.Combine(vehFolder, vehicleName + ".agv");

                using (ZipArchive archive = new ZipArchive(File.Create(zipFile), ZipArchiveMode.Create))
                {
                    // This uses the same key and IV scheme as the materials: one key from the uuid
                    // and one fresh IV per archive, shared by the manifest and the data entry.
                    var ba = Helper.GetKey(uuid);
                    byte[] iv = new byte[16];
                    RandomNumberGenerator.Create().GetBytes(iv);
                    archive.AddXmlEntry("manifest.xml", xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("manifest");
                        xwriter.WriteElementString("name", vehicle.Name);
                        xwriter.WriteElementString("uuid", uuid.ToString());

                        xwriter.WriteStartElement("source");
                        if (summary.Source != null)
                        {
                            xwriter.WriteElementString("product", summary.Source.DisplayType);
                            xwriter.WriteElementString("serial", summary.Source.SerialNumber);
                        }
                        xwriter.WriteEndElement();

                        xwriter.WriteStartElement("key");
                        xwriter.WriteElementString("version", "0");
                        xwriter.WriteElementString("iv", Helper.ByteArrayToString(iv));
                        xwriter.WriteEndElement();//key

                        xwriter.WriteStartElement("entries");
                        xwriter.WriteElementString("entry", uuid.ToString() + ".xml.gz.enc");
                        xwriter.WriteEndElement();

                        xwriter.WriteEndElement();//manifest
                        xwriter.WriteEndDocument();
                    });

                    // The entry name is built exactly as in the manifest's entries element, and
                    // the two must match.
                    var entryName = uuid.ToString() + ".xml.gz.enc";
                    archive.AddGzEncXmlEntry(entryName, ba, iv, xwriter =>
                    {
                        xwriter.WriteStartDocument();

                        xwriter.WriteStartElement("vehicle");
                        xwriter.WriteAttributeString("uuid", uuid.ToString());
                        xwriter.WriteElementString("name", vehicle.Name);
                        // vehicle.Type is written with the enum's ToString, so the enum member's
                        // name is what appears in the output.
                        xwriter.WriteElementString("type", vehicle.Type.ToString());
                        // A null model or manufacturer becomes "Generic", while an empty string is
                        // written as it is.
                        xwriter.WriteElementString("model", vehicle.Model != null ? vehicle.Model : "Generic");
                        xwriter.WriteElementString("manufacturer", vehicle.Manufacturer != null ? vehicle.Manufacturer : "Generic");
                        xwriter.WriteEndElement();

                        xwriter.WriteEndDocument();
                        xwriter.Flush();
                    });
                }
            }
        }

        /// <summary>
        /// Writes the implement files.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="folder">The folder.</param>
        private void WriteImplements(Summary summary, string folder)
        {
            // The Implements folder is created even when there are no implements.
            var implFolder = Path.Combine(folder, "Implements");

            if (!Directory.Exists(implFolder))
                Directory.CreateDirectory(implFolder);

            foreach (var implement in summary.Implements)
            {
                if (implement == null)
                    continue;

                // As with vehicles, the .agi file takes its name from the sanitized implement name
                // rather than the uuid, so implements with matching names overwrite each other's
                // archive.
                var implName = RemoveIllegalCharacters(implement.Name);
                var zipFile = Path.Combine(implFolder, implName + ".agi");
                // The uuid is picked after the path because it only feeds the key, the manifest
                // and the entry name.
                var uuid = implement.Guid.HasValue ? implement.Guid.Value : Guid.NewGuid();


                using (ZipArchive archive = new ZipArchive(File.Create(zipFile), ZipArchiveMode.Create))
                {
                    var ba = Helper.GetKey(uuid);
                    byte[] iv = new byte[16];
                    RandomNumberGenerator.Create().GetBytes(iv);

                    archive.AddXmlEntry("manifest.xml", xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("manifest");
                        xwriter.WriteElementString("name", implement.Name);
                        xwriter.WriteElementString("uuid", uuid.ToString());

                        xwriter.WriteStartElement("source");
                        if (summary.Source != null)
                        {
                            xwriter.WriteElementString("product", summary.Source.DisplayType);
                            xwriter.WriteElementString("serial", summary.Source.SerialNumber);
                        }
                        xwriter.WriteEndElement();

                        xwriter.WriteStartElement("key");
                        xwriter.WriteElementString("version", "0");
                        xwriter.WriteElementString("iv", Helper.ByteArrayToString(iv));
                        xwriter.WriteEndElement();//key

                        xwriter.WriteStartElement("entries");
                        xwriter.WriteElementString("entry", uuid.ToString() + ".xml.gz.enc");
                        xwriter.WriteEndElement();

                        xwriter.WriteEndElement();//manifest
                        xwriter.WriteEndDocument();
                    });
                    var entryName = uuid.ToString() + ".xml.gz.enc";
                    archive.AddGzEncXmlEntry(entryName, ba, iv, xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("implement");
                        xwriter.WriteAttributeString("uuid", uuid.ToString());
                        xwriter.WriteElementString("name", implement.Name);
                        // Null layout or mount types become empty elements. Width, overlap and the
                        // offsets are written with ToString and no unit conversion.
                        xwriter.WriteElementString("layout_type", implement.LayoutType != null ? implement.LayoutType : string.Empty);
                        xwriter.WriteElementString("mount_type", implement.MountType != null ? implement.MountType : string.Empty);
                        xwriter.WriteElementString("width", implement.Width.ToString());
                        xwriter.WriteElementString("overlap", implement.Overlap.ToString());
                        xwriter.WriteElementString("hitch_to_boom", implement.HitchtoBoom.ToString());
                        xwriter.WriteElementString("hitch_to_drag", implement.HitchtoDrag.ToString());
                        xwriter.WriteElementString("left_right_offset", implement.LROffset.ToString());
                        xwriter.WriteElementString("left_right_draft", implement.LRDraft.ToString());
                        xwriter.WriteEndElement();//implement

                        xwriter.WriteEndDocument();
                        xwriter.Flush();
                    });
                }
            }
        }

        /// <summary>
        /// Writes the task files.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="folder">The folder.</param>
        private void WriteTasks(Summary summary, string folder)
        {
            // Task archives follow the same pattern, but one .agt archive holds the task entry
            // plus one entry per session.
            var taskFolder = Path.Combine(folder, "Tasks");

            if (!Directory.Exists(taskFolder))
                Directory.CreateDirectory(taskFolder);

            foreach (var task in summary.Tasks)
            {
                var zipFile = Path.Combine(taskFolder, task.Guid.ToString() + ".agt"); var uuid = new Guid();
                if (task.Guid.HasValue)
                {
                    uuid = task.Guid.Value;
                }
                else
                {
                    uuid = Guid.NewGuid();
                }

                using (ZipArchive archive = new ZipArchive(File.Create(zipFile), ZipArchiveMode.Create))
                {
                    var ba = Helper.GetKey(uuid);
                    byte[] iv = new byte[16];
                    RandomNumberGenerator.Create().GetBytes(iv);

                    archive.AddXmlEntry("manifest.xml", xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("manifest");
                        xwriter.WriteElementString("name", task.Name);
                        xwriter.WriteElementString("uuid", task.Guid.ToString());

                        xwriter.WriteStartElement("source");
                        if (summary.Source != null)
                        {
                            xwriter.WriteElementString("product", summary.Source.DisplayType);
                            xwriter.WriteElementString("serial", summary.Source.SerialNumber);
                        }
                        xwriter.WriteEndElement();

                        xwriter.WriteStartElement("key");
                        xwriter.WriteElementString("version", "0");
                        xwriter.WriteElementString("iv", Helper.ByteArrayToString(iv));
                        xwriter.WriteEndElement();//key

                        xwriter.WriteStartElement("entries");
                        xwriter.WriteElementString("entry", task.Guid.ToString() + ".xml.gz.enc");
                        // The manifest lists the task entry first, then one entry per session in
                        // the same order the sessions are added below.
                        foreach (var session in task.Sessions)
                        {
                            xwriter.WriteElementString("entry", session.Guid.ToString() + ".xml.gz.enc");
                        }
                        xwriter.WriteEndElement();

                        xwriter.WriteEndElement();//manifest
                        xwriter.WriteEndDocument();
                    });
                    var entryName = task.Guid.ToString() + ".xml.gz.enc";
                    archive.AddGzEncXmlEntry(entryName, ba, iv, xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("task");
                        xwriter.WriteAttributeString("uuid", task.Guid.ToString());
                        xwriter.WriteElementString("name", task.Name);
                        // A task with no UpdatedUTC gets DateTime.MinValue in the same format, so
                        // the time element always has a value.
                        xwriter.WriteElementString("time", (task.UpdatedUTC == null ? DateTime.MinValue : task.UpdatedUTC.Value).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));

                        xwriter.WriteStartElement("fields");
                        // At most one field key is written. A task without a field writes an empty
                        // fields element.
                        if (task.Field != null)
                            xwriter.WriteElementString("field", task.Field.Key.ToString());
                        xwriter.WriteEndElement();  //fields

                        xwriter.WriteEndElement();//task

                        xwriter.WriteEndDocument();
                    });

                    foreach (var session in task.Sessions)
                    {
                        var sessionEntryName = session.Guid.ToString() + ".xml.gz.enc";
                        // Every session entry reuses the key and IV created for the task archive,
                        // so the one iv in the manifest covers all of them.
                        archive.AddGzEncXmlEntry(sessionEntryName, ba, iv, xwriter =>
                        {
                            xwriter.WriteStartDocument();
                            xwriter.WriteStartElement("session");
                            xwriter.WriteAttributeString("uuid", session.Guid.ToString());
                            xwriter.WriteElementString("start", session.StartUTC.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                            xwriter.WriteElementString("end", session.EndUTC.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));

                            //data
                            xwriter.WriteStartElement("data");

                            // Each data set becomes an area_layer. Its properties list one
                            // material entry per product of the session, repeated the same way in
                            // every layer.
                            foreach (var dataSet in session.DataSets)
                            {
                                xwriter.WriteStartElement("area_layer");
                                xwriter.WriteAttributeString("uuid", dataSet.Guid.ToString());

                                xwriter.WriteStartElement("properties");

                                foreach (var prod in session.Products)
                                {
                                    xwriter.WriteStartElement("property");
                                    xwriter.WriteAttributeString("name", "material");
                                    xwriter.WriteValue(prod.Product.Key);
                                    xwriter.WriteEndElement();
                                }

                                xwriter.WriteEndElement();  //properties

                                foreach (var samp in dataSet.Samples)
                                {
                                    xwriter.WriteStartElement("area");
                                    xwriter.WriteAttributeString("uuid", samp.Guid.ToString());
                                    xwriter.WriteElementString("time", samp.CreatedUTC.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                                    xwriter.WriteElementString("geometry", Helper.ToBase64String(samp.Geometry));

                                    //Sample values
                                    xwriter.WriteStartElement("properties");

                                    // Sample values are paired with the data set's sensor uses by
                                    // position: value i is labeled with the sensor type of sensor
                                    // use i. Both sequences must therefore keep the same order,
                                    // and there must be at least as many sensor uses as values.
                                    var samplevalues = samp.SampleValues.ToArray();
                                    var sensorUses = dataSet.SensorUses.ToArray();

                                    for (int i = 0; i < samplevalues.Length; i++)
                                    {
                                        xwriter.WriteStartElement("property");
                                        xwriter.WriteAttributeString("name", sensorUses[i].Sensor.SensorType.ToString());
                                        xwriter.WriteValue(samplevalues[i].SensorUseValue.Value.ToString());
                                        xwriter.WriteEndElement();
                                    }

                                    xwriter.WriteEndElement();  //properties

                                    xwriter.WriteEndElement();  //area
                                }

                                xwriter.WriteEndElement();//area_layer
                            }


                            xwriter.WriteEndElement();//data

                            xwriter.WriteEndElement();//session

                            xwriter.WriteEndDocument();
                            xwriter.Flush();
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Writes the field files.
        /// </summary>
        /// <param name="summary">The summary.</param>
        /// <param name="folder">The folder.</param>
        private void WriteFields(Summary summary, string folder)
        {
            // The two counters live for one WriteFields call, so default names continue across
            // fields. The first unnamed guidance set in the whole export becomes "Guidance Line
            // Set (1)", the next one in any field "(2)", and so on.
            var fieldFolder = Path.Combine(folder, "Fields");
            int guidanceSetNameId = 1;
            int guidanceNameId = 1;

            if (!Directory.Exists(fieldFolder))
                Directory.CreateDirectory(fieldFolder);

            foreach (var field in summary.Fields)
            {
                if (field == null)
                    continue;

                Guid uuid;
                if (!field.Guid.HasValue)
                {
                    uuid = Guid.NewGuid();
                }
                else
                {
                    uuid = field.Guid.Value;
                }
                // Field archives are named by uuid, so fields with duplicate names do not collide
                // the way vehicles and implements do. A field without a Guid gets a new file name
                // on each export.
                var fieldFile = Path.Combine(fieldFolder, uuid.ToString() + ".agf");


                using (ZipArchive archive = new ZipArchive(File.Create(fieldFile), ZipArchiveMode.Create))
                {
                    var ba = Helper.GetKey(uuid);
                    byte[] iv = new byte[16];
                    RandomNumberGenerator.Create().GetBytes(iv);

                    archive.AddXmlEntry("manifest.xml", xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("manifest");
                        xwriter.WriteElementString("name", field.Name);
                        xwriter.WriteElementString("uuid", uuid.ToString());

                        xwriter.WriteStartElement("source");
                        if (summary.Source != null)
                        {
                            xwriter.WriteElementString("product", summary.Source.DisplayType);
                            xwriter.WriteElementString("serial", summary.Source.SerialNumber);
                        }
                        xwriter.WriteEndElement();

                        xwriter.WriteStartElement("key");
                        xwriter.WriteElementString("version", "0");
                        xwriter.WriteElementString("iv", Helper.ByteArrayToString(iv));
                        xwriter.WriteEndElement();//key

                        xwriter.WriteStartElement("entries");
                        xwriter.WriteElementString("entry", uuid.ToString() + ".xml.gz.enc");
                        xwriter.WriteEndElement();

                        xwriter.WriteEndElement();//manifest
                        xwriter.WriteEndDocument();
                    });

                    var entryName = uuid.ToString() + ".xml.gz.enc";
                    archive.AddGzEncXmlEntry(entryName, ba, iv, xwriter =>
                    {
                        xwriter.WriteStartDocument();
                        xwriter.WriteStartElement("field");
                        xwriter.WriteAttributeString("uuid", uuid.ToString());
                        xwriter.WriteElementString("name", field.Name);
                        // A missing UpdatedUTC falls back to DateTime.MinValue in the shared time
                        // format.
                        xwriter.WriteElementString("time", (field.UpdatedUTC == null ? DateTime.MinValue : field.UpdatedUTC.GetValueOrDefault()).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                        xwriter.WriteElementString("origin", Helper.ToBase64String(field.Origin));
                        // Client needs both Farm and Farm.Client; if either is missing, "Unknown"
                        // is written. The farm element falls back to "Unknown" in the same way
                        // when Farm is null.
                        xwriter.WriteElementString("client", field.Farm != null && field.Farm.Client != null ? field.Farm.Client.Name : "Unknown");
                        xwriter.WriteElementString("farm", field.Farm != null ? field.Farm.Name : "Unknown");

                        xwriter.WriteStartElement("boundaries");
                        // A null Boundary still yields an empty boundaries element.
                        if (field.Boundary != null)
                        {
                            foreach (var boundary in field.Boundary)
                            {
                                //TMX Doesn't support multiple extends (Boundary fill)
                                Polygon tmxPolygon = new Polygon();
                                tmxPolygon.Add(boundary[0]);
                                xwriter.WriteStartElement("boundary");
                                // Each boundary gets a new uuid and the current UTC time on every
                                // export, takes the field's name, and always has type GENERIC.
                                xwriter.WriteAttributeString("uuid", Guid.NewGuid().ToString());
                                xwriter.WriteElementString("name", field.Name);
                                xwriter.WriteElementString("type", "GENERIC");
                                xwriter.WriteElementString("time", DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                                xwriter.WriteElementString("geometry", Helper.ToBase64String(tmxPolygon));
                                xwriter.WriteEndElement();
                            }
                        }
                        xwriter.WriteEndElement();  //boundaries

                        // The landmarks element is written only when there is at least one
                        // landmark. A landmark whose geometry is not a Polygon, MultiPolygon, Line
                        // or Point writes nothing, and the area test runs first.
                        if (field.Landmarks.Count > 0)
                        {
                            xwriter.WriteStartElement("landmarks");

                            foreach (var lm in field.Landmarks)
                            {
                                // A landmark without a Guid gets a fresh uuid on each export.
                                var uid = lm.Guid.HasValue ? lm.Guid.Value.ToString() : Guid.NewGuid().ToString();

                                if (lm.Geometry as Polygon != null || lm.Geometry as MultiPolygon != null)
                                {
                                    xwriter.WriteStartElement("area");
                                    WriteLandmarkInfo(xwriter, lm, uid);
                                    xwriter.WriteEndElement();  //area
                                }
                                else if (lm.Geometry as Line != null)
                                {
                                    xwriter.WriteStartElement("line");
                                    WriteLandmarkInfo(xwriter, lm, uid);
                                    xwriter.WriteEndElement();  //line
                                }
                                else if (lm.Geometry as Point != null)
                                {
                                    xwriter.WriteStartElement("point");
                                    WriteLandmarkInfo(xwriter, lm, uid);
                                    xwriter.WriteEndElement();  //point
                                }
                            }

                            xwriter.WriteEndElement();  //landmarks
                        }

                        // The guidance element is written whenever a group exists, even if every
                        // group is then skipped and the element stays empty.
                        if (field.GuidanceGroups.Any())
                        {
                            xwriter.WriteStartElement("guidance");

                            foreach (var gp in field.GuidanceGroups)
                            {
                                var uid = gp.Guid.HasValue ? gp.Guid.GetValueOrDefault() : Guid.NewGuid();
                                // The name is the group's own name, else the first pattern with a
                                // non-blank name, else a numbered default. Example: a group with a
                                // blank name whose patterns are one unnamed pattern and one named
                                // "East" takes "East".
                                var guidanceGroupName = !string.IsNullOrWhiteSpace(gp.Name) ? gp.Name : gp.Patterns.FirstOrDefault(p => !string.IsNullOrWhiteSpace(p.Name))?.Name;

                                if (string.IsNullOrWhiteSpace(guidanceGroupName))
                                {
                                    // The counter is used up here, before the origin check. A
                                    // group that is skipped later still takes a number, so the
                                    // written numbers can have gaps.
                                    guidanceGroupName = string.Format("Guidance Line Set ({0})", guidanceSetNameId++);
                                }

                                // GetOrigin returns the centre of the patterns' bounding box, or
                                // null when it finds no points. The field origin is used in that
                                // case, and if that is also null the group is not written.
                                var origin = GetOrigin(gp) ?? field.Origin;

                                // Groups with no patterns are skipped, so GetGuidanceType below
                                // always gets a first pattern to inspect.
                                if (gp.Patterns.Any() && origin != null)
                                {
                                    xwriter.WriteStartElement("guidance_set");
                                    xwriter.WriteAttributeString("uuid", uid.ToString());
                                    xwriter.WriteElementString("name", guidanceGroupName);
                                    // The set's type comes from its first pattern alone, so a
                                    // group holding mixed pattern kinds is labeled by that
                                    // pattern.
                                    xwriter.WriteElementString("type", GetGuidanceType(gp));
                                    xwriter.WriteElementString("time", (gp.UpdatedUTC == null ? DateTime.MinValue : gp.UpdatedUTC.GetValueOrDefault()).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                                    xwriter.WriteElementString("origin", Helper.ToBase64String(origin));

                                    foreach (var p in gp.Patterns)
                                    {
                                        xwriter.WriteStartElement("line");
                                        var patternUid = p.Guid.HasValue ? p.Guid.GetValueOrDefault() : Guid.NewGuid();
                                        // Unnamed patterns get "Guidance Line (n)" from a counter
                                        // separate from the set counter, and named patterns do not
                                        // advance it.
                                        var guidanceName = string.IsNullOrWhiteSpace(p.Name) ? string.Format("Guidance Line ({0})", guidanceNameId++) : p.Name;
                                        xwriter.WriteAttributeString("uuid", patternUid.ToString());
                                        xwriter.WriteElementString("name", guidanceName);
                                        xwriter.WriteElementString("time", (p.UpdatedUTC == null ? DateTime.MinValue : p.UpdatedUTC.GetValueOrDefault()).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
                                        // The geometry depends on the pattern: an AB line gives a
                                        // two-point line, a pivot gives points around its centre,
                                        // and a curve gives its own points. Any other pattern gets
                                        // null from GetGuidanceGeometry.
                                        xwriter.WriteElementString("geometry", Helper.ToBase64String(GetGuidanceGeometry(p)));
                                        xwriter.WriteEndElement();  //line
                                    }

                                    xwriter.WriteEndElement();  //guidance_set
                                }
                            }

                            xwriter.WriteEndElement();  //guidance
                        }

                        xwriter.WriteEndElement();  //field

                        xwriter.WriteEndDocument();
                        xwriter.Flush();
                    });
                }
            }
        }

        /// <summary>
        /// Writes the landmark info.
        /// </summary>
        /// <param name="xwriter">The xwriter.</param>
        /// <param name="mark">The mark.</param>
        /// <param name="landMarkuuid">The land markuuid.</param>
        private void WriteLandmarkInfo(XmlWriter xwriter, Landmark mark, string landMarkuuid)
        {
            // This is shared by the area, line and point branches, and the caller writes the start
            // and end element around it. The uuid attribute has to come first, because XmlWriter
            // accepts attributes only before child content.
            xwriter.WriteAttributeString("uuid", landMarkuuid);
            xwriter.WriteElementString("time", (mark.UpdatedUTC == null ? DateTime.MinValue : mark.UpdatedUTC.GetValueOrDefault()).ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
            xwriter.WriteElementString("name", mark.Name);
            // The category is the landmark type reduced by TypeToString to the small set of
            // category strings.
            xwriter.WriteElementString("category", TypeToString(mark.Type));
            xwriter.WriteElementString("geometry", Helper.ToBase64String(mark.Geometry));
        }

        /// <summary>
        /// Types to string.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The type as a string.</returns>
        private string TypeToString(LandmarkType type)
        {
            var return_str = "GENERIC";

            // Several water and barrier types collapse to OBSTACLE. Insect is written as PEST and
            // Rocks as ROCK.
            switch (type)
            {
                case LandmarkType.Dam:
                case LandmarkType.Windbreak:
                case LandmarkType.Ditch:
                case LandmarkType.Pond:
                case LandmarkType.Lake:
                case LandmarkType.River:
                    return_str = "OBSTACLE";
                    break;
                case LandmarkType.Insect:
                    return_str = "PEST";
                    break;
                case LandmarkType.Weed:
                    return_str = "WEED";
                    break;
                case LandmarkType.Hole:
                    return_str = "HOLE";
                    break;
                case LandmarkType.Gate:
                    return_str = "GATE";
                    break;
                case LandmarkType.Riser:
                    return_str = "RISER";
                    break;
                case LandmarkType.Well:
                    return_str = "WELL";
                    break;
                case LandmarkType.Trees:
                    // Trees are an obstacle, as a windbreak is. Types not listed, including the
                    // default, map to "GENERIC".
                    return_str = "OBSTACLE";
                    break;
                case LandmarkType.Rocks:
                    return_str = "ROCK";
                    break;
                default:
                    return_str = "GENERIC";
                    break;
            }

            return return_str;
        }

        /// <summary>
        /// Removes the illegal characters.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private string RemoveIllegalCharacters(string fileName)
        {
            // Each character that Path.GetInvalidFileNameChars reports for the running platform is
            // replaced with an underscore, one character at a time. Example: "Sprayer/2" becomes
            // "Sprayer_2".
            return Path.GetInvalidFileNameChars().Aggregate(fileName, (current, c) => current.Replace(c.ToString(), "_"));
        }

        /// <summary>
        /// Creates a prescription folder on disk
        /// </summary>
        /// <param name="path">original folder path</param>
        /// <returns>path of prescription folder</returns>
        private static string CreateRxFolder(string path)
        {
            // The Prescriptions path is returned whether or not it already existed.
            var folderPath = Path.Combine(path, "Prescriptions");

            if (!Directory.Exists(folderPath))
                Directory.CreateDirectory(folderPath);

            return folderPath;
        }

        /// <summary>
        /// gets a property from a KeyValuePair and returns it as a converted double string
        /// </summary>
        /// <param name="kvp">property to convert</param>
        /// <param name="conversion">conversion factor</param>
        /// <returns>string form of a converted double property</returns>
        private static string GetPropertyAsDoubleString(KeyValuePair<string, object> kvp, double conversion)
        {
            var result = double.NaN;

            try
            {
                if (kvp.Value != null)
                    result = Convert.ToDouble(kvp.Value) * conversion;
            }
            catch (Exception)
            {
            }

            // NaN and infinity are both written as "0.0". Example: a value of "abc" or a missing
            // key gives "0.0", while 2.5 with a factor of 10 gives "25".
            return double.IsInfinity(result) || double.IsNaN(result) ? "0.0" : result.ToString();
        }

        /// <summary>
        /// Converts units to string.
        /// </summary>
        /// <param name="units">The units.</param>
        /// <param name="productForm">The product form.</param>
        /// <param name="unitSystem">The unit system.</param>
        /// <param name="conversion">The conversion.</param>
        /// <returns>String representation of the units.</returns>
        private static string UnitToString(Units units, ProductForm productForm, UnitSystem unitSystem, out double conversion)
        {
            // The factor defaults to 1. The ANHYD_LBS_AC case and every form handled in the
            // default branch therefore return rates unscaled.
            conversion = 1;
            switch (units)
            {
                // KG_HA and KILOSEEDS_HA share a branch. US output multiplies by 4.04686267 and
                // metric output by 10, and both are labeled as kiloseeds whichever of the two
                // units came in.
                case Units.KG_HA:
                case Units.KILOSEEDS_HA:
                    if (unitSystem == UnitSystem.US)
                    {
                        conversion = 4.04686267;
                        return "KILOSEEDS_PER_ACRE";
                    }
                    else
                    {
                        conversion = 10;
                        return "KILOSEEDS_PER_HECTARE";
                    }
                // bu_ac rates are multiplied by square meters per acre or per hectare. Example:
                // 0.002 becomes about 8.09 with the US system and 20 with the metric system.
                case Units.bu_ac:
                    if (unitSystem == UnitSystem.US)
                    {
                        conversion = M2perAC;
                        return "BUSHELS_PER_ACRE";
                    }
                    else
                    {
                        conversion = M2perHA;
                        return "BUSHELS_PER_HECTARE";
                    }
                // This case ignores unitSystem. The label depends only on whether the form is
                // Anhydrous, and the factor stays 1.
                case Units.ANHYD_LBS_AC:
                    if (productForm == ProductForm.Anhydrous)
                        return "ANHYDROUS_POUNDS_PER_ACRE";
                    else
                        return "POUNDS_PER_ACRE";
                // For lb_ac and KG_AC, US output scales by 2.20462 × 4046.86267 ≈ 8921.79 and
                // metric output by 10000. The Anhydrous form only changes the label.
                case Units.lb_ac:
                case Units.KG_AC:
                    if (unitSystem == UnitSystem.US)
                    {
                        conversion = LBSperKG * M2perAC;
                        if (productForm == ProductForm.Anhydrous)
                            return "ANHYDROUS_POUNDS_PER_ACRE";
                        else
                            return "POUNDS_PER_ACRE";
                    }
                    else
                    {
                        conversion = M2perHA;
                        if (productForm == ProductForm.Anhydrous)
                            return "ANHYDROUS_KILOGRAMS_PER_HECTARE";
                        else
                            return "KILOGRAMS_PER_HECTARE";
                    }
                // For liquid units, US output scales by 0.264172 × 4046.86267 ≈ 1069.07, so 0.001
                // becomes about 1.07. Metric output multiplies by 10000.
                case Units.Gal_Acre:
                case Units.L_HA:
                    if (unitSystem == UnitSystem.US)
                    {
                        conversion = GALperL * M2perAC;
                        return "GALLONS_PER_ACRE";
                    }
                    else
                    {
                        conversion = M2perHA;
                        return "LITERS_PER_HECTARE";
                    }
                // The nitrogen units use the same factors as lb_ac, but always carry the NITROGEN
                // labels.
                case Units.N_LBS_AC:
                case Units.N_KG_AC:
                    if (unitSystem == UnitSystem.US)
                    {
                        conversion = LBSperKG * M2perAC;
                        return "NITROGEN_POUNDS_PER_ACRE";
                    }
                    else
                    {
                        conversion = M2perHA;
                        return "NITROGEN_KILOGRAMS_PER_HECTARE";

                    }
                // For unlisted units, the label comes from the product form and the unit system,
                // and the factor stays at 1. A form not matched here returns an empty string.
                default:
                    if (productForm == ProductForm.Anhydrous)
                    {
                        if (unitSystem == UnitSystem.US)
                            return "ANHYDROUS_POUNDS_PER_ACRE";
                        else
                            return "ANHYDROUS_KILOGRAMS_PER_HECTARE";
                    }
                    else if (productForm == ProductForm.GranularSeed)
                    {
                        if (unitSystem == UnitSystem.US)
                            return "POUNDS_PER_ACRE";
                        else
                            return "KILOGRAMS_PER_HECTARE";
                    }
                    else if (productForm == ProductForm.Liquid)
                    {
                        if (unitSystem == UnitSystem.US)
                            return "GALLONS_PER_ACRE";
                        else
                            return "LITERS_PER_HECTARE";

                    }
                    else if (productForm == ProductForm.Seed)
                    {
                        if (unitSystem == UnitSystem.US)
                            return "KILOSEEDS_PER_ACRE";
                        else
                            return "KILOSEEDS_PER_HECTARE";

                    }
                    else if (productForm == ProductForm.Solid)
                    {
                        if (unitSystem == UnitSystem.US)
                            return "POUNDS_PER_ACRE";
                        else
                            return "KILOGRAMS_PER_HECTARE";
                    }
                    return "";
            }
        }

        /// <summary>
        /// Converts product class to string.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>String representation of the product class.</returns>
        private static string GetProductClass(Product product)
        {
            // The Anhydrous form wins over every product class, including Chemical.
            if (product.Form == ProductForm.Anhydrous)
                return "ANHYDROUS";

            if (product is Chemical)
            {
                var chem = (Chemical)product;
                // A chemical whose Type is not one of these seven leaves the switch and falls
                // through to OTHER.
                switch (chem.Type)
                {
                    case ChemicalType.Adjuvent:
                        return "ADJUVANT";
                    case ChemicalType.Fungicide:
                        return "FUNGICIDE";
                    case ChemicalType.Growth_Regulator:
                        return "GROWTH_REGULATOR";
                    case ChemicalType.Herbicide:
                        return "HERBICIDE";
                    case ChemicalType.Insecticide:
                        return "INSECTICIDE";
                    case ChemicalType.Nematicide:
                        return "NEMATICIDE";
                    case ChemicalType.Rodenticide:
                        return "RODENTICIDE";
                }
            }
            else if (product is Fertilizer)
                return "FERTILIZER_LIME";
            else if (product is Manure)
                return "MANURE";
            else if (product is Water)
                return "WATER";

            // This is reached by any product that is not a Chemical, Fertilizer, Manure or Water,
            // and by chemicals with unlisted types.
            return "OTHER";
        }

        /// <summary>
        /// Converts product type to string.
        /// </summary>
        /// <param name="product">The product.</param>
        /// <returns>String representation of the product type.</returns>
        private static string GetProductType(Product product)
        {
            // The type is driven by the form. Only Solid looks at the class, choosing
            // GRANULAR_SEED for Seed products and GRANULAR_FERTILIZER for everything else.
            // Unlisted forms return an empty string.
            switch (product.Form)
            {
                case ProductForm.Anhydrous:
                    return "ANHYDROUS";
                case ProductForm.GranularSeed:
                    return "GRANULAR_SEED";
                case ProductForm.Liquid:
                    return "LIQUID";
                case ProductForm.Seed:
                    return "ROW_CROP_SEED";
                case ProductForm.Solid:
                    if (product is Seed)
                        return "GRANULAR_SEED";
                    else
                        return "GRANULAR_FERTILIZER";
            }

            return "";
        }

        /// <summary>
        /// Gets the origin position for the patterngroup.
        /// </summary>
        /// <param name="patternGroup">The pattern group.</param>
        /// <returns>Position containing the latlon and alt.</returns>
        private static Point GetOrigin(PatternGroup patternGroup)
        {
            var points = new List<Point>();

            // Explicit pattern origins take priority. If any pattern has one, only the origins are
            // used and line geometry is ignored.
            var originPoints = patternGroup.Patterns.Where(p => p.Origin != null).Select(p => p.Origin);
            if (originPoints.Any())
            {
                points.AddRange(originPoints);
            }
            else
            {
                // The fallback gathers every non-null point of each pattern whose geometry is a
                // Line. Patterns for which GetGuidanceGeometry returns null add nothing.
                foreach (var p in patternGroup.Patterns)
                {
                    var line = GetGuidanceGeometry(p) as Line;
                    if (line != null)
                    {
                        var geoPoints = line.Where(pt => pt != null);

                        if (geoPoints != null && geoPoints.Any())
                        {
                            points.AddRange(geoPoints);
                        }
                    }
                }
            }

            // With no points at all there is no origin, and WriteFields then uses the field
            // origin.
            if (!points.Any())
                return null;

            // The result is the centre of the bounding box: the minimum plus half the span on each
            // axis. Example: latitudes 40.0 and 40.2 with longitudes -95.4 and -95.0 give a point
            // at 40.1, -95.2.
            var lat = points.Min(o => o.Latitude);
            var dLat = (points.Max(o => o.Latitude) - lat) / 2;
            var lon = points.Min(o => o.Longitude);
            var dLon = (points.Max(o => o.Longitude) - lon) / 2;

            // Altitude is centred the same way, over only the points that have one. If none do,
            // the origin has no altitude.
            double? alt = null;
            var altPoints = points.Where(o => o.Altitude.HasValue);
            if (altPoints.Any())
            {
                var minAlt = altPoints.Min(o => o.Altitude);
                var dAlt = (altPoints.Max(o => o.Altitude) - minAlt) / 2;
                alt = minAlt + dAlt;
            }

            // Point takes longitude first, then latitude, then altitude.
            return new Point(lon + dLon, lat + dLat, alt);
        }

        /// <summary>
        /// Converts guidance type to string.
        /// </summary>
        /// <param name="patternGroup">The pattern group.</param>
        /// <returns>String representation of the guidance type.</returns>
        private static string GetGuidanceType(PatternGroup patternGroup)
        {
            // An empty group passes null, which matches no branch and yields "CURVE".
            return GetGuidanceType(patternGroup.Patterns.FirstOrDefault());
        }

        /// <summary>
        /// Converts guidance type to string.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <returns>String representation of the guidance type.</returns>
        private static string GetGuidanceType(Pattern pattern)
        {
            // The checks run in this order. Any pattern that is not an ABLine, Pivot, Headland or
            // Spiral, including a plain Curve, is labeled CURVE.
            if (pattern as ABLine != null)
                return "STRAIGHT_AB";
            else if (pattern as Pivot != null)
                return "PIVOT";
            else if (pattern as Headland != null)
                return "HEADLAND";
            else if (pattern as Spiral != null)
                return "SPIRAL";

            return "CURVE";
        }

        /// <summary>
        /// Gets the guidance geometry.
        /// </summary>
        /// <param name="pattern">The pattern.</param>
        /// <returns>Geometry representation of the guidance.</returns>
        private static IGeometry GetGuidanceGeometry(Pattern pattern)
        {
            // Only AB lines, pivots and curves produce geometry. Any other pattern returns null
            // unless it is also one of those three types.
            var abline = pattern as ABLine;

            // An AB line becomes a two-point line from A to B.
            if (abline != null)
                return new Line(new Point[] { abline.A, abline.B });

            var pivot = pattern as Pivot;

            if (pivot != null)
                return GetGuidancePivot(pivot);

            var curve = pattern as Curve;

            if (curve != null)
                return new Line(curve.Points);

            return null;
        }

        /// <summary>
        /// Gets the guidance pivot.
        /// </summary>
        /// <param name="pivot">The pivot.</param>
        /// <returns>Geometry representation of the pivot.</returns>
        private static IGeometry GetGuidancePivot(Pivot pivot)
        {
            // The result stays null when the pivot has no centre, which in turn gives GetOrigin no
            // points from this pattern.
            Line points = null;

            if (pivot.Center != null)
            {
                // Each point is placed by moving pivot.Radius from the centre along its angle in a
                // local tangent plane anchored at the centre.
                var ltp = new LocalTangentPlane(pivot.Center, null);
                points = new Line();

                // 20 points around the center, in 5-degree increments
                for (int i = 0; i < 20; i++)
                {
                    var angle = i * 5.0;
                    var pt = ltp.MoveAlong(pivot.Center, pivot.Radius, angle);

                    points.Add(pt);
                }
            }

            return points;
        }
    }
}
