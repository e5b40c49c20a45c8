/*
 * Exports a farm-management Summary, or a bare set of prescription maps, into a setup stream that
 * GS3ModelFactory builds in a target folder. WriteFiles opens the factory and stream and seeds the
 * setup with the factory's out-of-box chemical, fertilizer, machine and implement types. It then
 * runs three stages in a fixed order: summary entities (clients, farms, fields with boundaries,
 * crops, implements, vehicles, products, operators), work-order tasks, and per-field prescription
 * and variety layers. Most entities pass through GetOrAdd methods that look the object up in the
 * setup by its Guid and create it only when absent. The Summary and the current RxMaps sit in
 * fields that every stage reads, so these methods only work inside a WriteFiles call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using RallaRia.EIC.Models;
using RallaRia.EIC.Models.RCD;
using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Spatial;
using RallaRia.EIC.ModelsImpl.Factories;
using RallaRia.EIC.SpatialTools;
using RallaRia.EIC.SpatialTools.Interfaces;
using Brimeto.Ag.FarmModel.Rasterization;
using Brimeto.Ag.FarmModel.Shared;
using Brimeto.Ag.FarmModel.Shared.RallaRia;
using Brimeto.Ag.FarmModel.Spatial;
using Brimeto.Ag.FarmModel.Spatial.Utilities;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    public class JDWriter : IWriter
    {
        #region IWriter

        /// <summary>
        /// Backing store for UserSettings, created lazily on first read so the writer works without
        /// settings being supplied.
        /// </summary>
        private IJDWriterSettings _userSettings;

        /// <summary>
        /// Lookup used by GetOrAddCrop to turn a Crop, or a commodity name, into an entry carrying
        /// the tag, IDs, density, units and moisture defaults.
        /// </summary>
        private GreenStarCrops _gsCrops = new GreenStarCrops();

        public Settings UserSettings
        {
            // Creates a JDWriterSettings on first access and keeps it; JDUserSettings reads the
            // same instance back through the IJDWriterSettings interface.
            get { return (_userSettings ?? (_userSettings = new JDWriterSettings())) as Settings; }
        }

        public void WriteFiles(Summary summary, string folder)
        {
            // The IWriter entry point writes every section by passing WriterFlags.All.
            WriteFiles(summary, folder, WriterFlags.All);
        }

        #endregion IWriter

        /// <summary>
        /// Hands out the display names given to created setup objects; WriteFiles clears it at the
        /// start of each export, so names are unique only within one export.
        /// </summary>
        private JDObjectNameMap _objectNameMap = new JDObjectNameMap();

        /// <summary>
        /// Maps a custom chemical type name to the ID of the type created for it. It is not cleared
        /// between exports, so GetOrAddChemicalType checks each ID against the current setup before
        /// reusing it.
        /// </summary>
        private Dictionary<string, Guid> _chemicalTypes = new Dictionary<string, Guid>();

        /// <summary>
        /// Summary being exported, or null when only prescriptions are written; WriteSummary and
        /// WriteWorkOrders skip their work when it is null.
        /// </summary>
        private Summary _summary;

        /// <summary>
        /// RxMaps for the field currently being written. WritePrescriptions sets it before the
        /// export, WriteLayers replaces it per field, and it is reset to null once the layers are
        /// done.
        /// </summary>
        private IEnumerable<RxMap> _rxMaps;

        public string Application { get; set; }

        public string ApplicationVersion { get; set; }

        public string Context { get; set; }

        private IJDWriterSettings JDUserSettings
        {
            // Reads the lazily created settings, so ProfileName and RasterizationSetup are always
            // taken from the same object.
            get { return UserSettings as IJDWriterSettings; }
        }

        public void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, bool isMetric)
        {
            // Must be set before WriteFiles, because with a null summary WriteLayers hands these
            // maps straight to WriteFieldLayers under no field.
            _rxMaps = rxMaps;
            // Passing a null summary skips clients, crops, products and work orders; the only
            // setup content is the out-of-box types plus the prescription layers.
            WriteFiles(null, path, WriterFlags.Prescriptions);
        }

        /// <summary>
        /// Shared export path. The order matters: the out-of-box types must exist before
        /// WriteSummary, because vehicles, implements, carriers, fertilizers and chemicals are
        /// linked to types found by their out-of-box IDs. Operators, machines and implements must
        /// exist before WriteWorkOrders, which only looks them up. Products must exist before the
        /// layers reference them.
        /// </summary>
        private void WriteFiles(Summary summary, string folder, WriterFlags writeFlags)
        {
            try
            {
                // Clearing the name map makes every export start numbering unique names afresh, so
                // names from an earlier export cannot push new names aside.
                _objectNameMap.Clear();
                _summary = summary;
                // The factory is rooted at the target folder and created there when needed; its
                // CardPath directory is then made if missing so the stream has somewhere to write.
                var factory = GS3ModelFactory.Create(folder, EICParameters.HostId, createIfRequired: true);
                if (!Directory.Exists(factory.CardPath)) Directory.CreateDirectory(factory.CardPath);
                // Selects the profile named in the user settings; everything written below goes
                // into that profile's setup.
                factory.SelectProfile(JDUserSettings.ProfileName, true);
                var stream = factory.CreateSetupStream();
                try
                {
                    stream.Setup = factory.CreateSetup();
                    stream.Setup.ChemicalTypes = factory.CreateOutOfBoxChemicalTypes();
                    stream.Setup.FertilizerTypes = factory.CreateOutOfBoxFertilizerTypes();
                    stream.Setup.MachineTypes = factory.CreateOutOfBoxMachineTypes();
                    stream.Setup.ImplementTypes = factory.CreateOutOfBoxImplementTypes();
                    WriteSummary(factory, stream.Setup);
                    WriteWorkOrders(factory, stream.Setup, writeFlags);
                    WriteLayers(factory, stream.Setup, writeFlags);
                    // Export happens only after every stage has filled the setup; if any stage
                    // throws, nothing is exported, but the stream is still released in the finally
                    // block.
                    stream.Export();
                }
                finally
                {
                    stream.Release();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Entity order: clients, farms and fields first, then crops before products, because seed
        /// products attach varieties to crops. Operators come last; nothing else in the summary
        /// depends on them.
        /// </summary>
        private void WriteSummary(GS3ModelFactory factory, ISetup setup)
        {
            if (_summary == null) return;
            WriteClientFarmField(factory, setup);
            WriteCrops(factory, setup);
            WriteImplements(factory, setup);
            WriteVehicles(factory, setup);
            WriteProducts(factory, setup);
            WriteOperators(factory, setup);
        }

        private void WriteClientFarmField(GS3ModelFactory factory, ISetup setup)
        {
            // Each level is sorted by name so creation order, and so name numbering, is stable.
            // Farms and fields also pull in their parents on demand, so an owner missing from the
            // summary lists is still created.
            foreach (var client in _summary.Clients.OrderBy(o => o.Name)) GetOrAddClient(client, factory, setup);
            foreach (var farm in _summary.Farms.OrderBy(o => o.Name)) GetOrAddFarm(farm, factory, setup);
            foreach (var field in _summary.Fields.OrderBy(o => o.Name)) GetOrAddField(field, factory, setup);
        }

        /// <summary>
        /// Returns the client already in the setup with the same Guid, or creates and adds one; a
        /// null client yields null, which later becomes a farm with no client.
        /// </summary>
        private IClient GetOrAddClient(Client client, GS3ModelFactory factory, ISetup setup)
        {
            if (client == null) return null;
            var guid = client.GetGuid();
            var jdClient = setup.FindClient(guid);
            if (jdClient == null)
            {
                jdClient = factory.CreateClient(guid, _objectNameMap.GetUniqueName(typeof(Client), client, null));
                setup.Clients.Add(jdClient);
            }
            return jdClient;
        }

        private IFarm GetOrAddFarm(Farm farm, GS3ModelFactory factory, ISetup setup)
        {
            if (farm == null) return null;
            var guid = farm.GetGuid();
            var jdFarm = setup.FindFarm(guid);
            if (jdFarm == null)
            {
                var client = GetOrAddClient(farm.Client, factory, setup);
                // The farm's client is passed as the extra argument to GetUniqueName, so farm
                // names are resolved together with their owner.
                var name = _objectNameMap.GetUniqueName(typeof(Farm), farm, farm.Client);
                jdFarm = factory.CreateFarm(guid, name, client);
                setup.Farms.Add(jdFarm);
            }
            return jdFarm;
        }

        private IField GetOrAddField(Field field, GS3ModelFactory factory, ISetup setup)
        {
            if (field == null) return null;
            var guid = field.GetGuid();
            var jdField = setup.FindField(guid);
            if (jdField == null)
            {
                // The tillable area is converted to hectares through JDHelper; a missing area is
                // written as 0.0 ha rather than left out.
                VariableNumber fieldArea = JDHelper.CreateFieldArea(field?.TillableArea ?? 0.0, "ha");
                var farm = GetOrAddFarm(field.Farm, factory, setup);
                string uniqueName = _objectNameMap.GetUniqueName(typeof(Field), field, field.Farm);
                jdField = factory.CreateField(guid, uniqueName, farm, fieldArea);
                // The boundary is exported through its own field stream before the field is added
                // to the setup; fields without a boundary get only name, farm and area.
                if (field.Boundary != null) WriteBoundary(jdField, field.Boundary, factory);
                setup.Fields.Add(jdField);
            }
            return jdField;
        }

        /// <summary>
        /// Each boundary goes through a separate import/export stream tied to the field, exported
        /// at once rather than with the main setup stream.
        /// </summary>
        private void WriteBoundary(IField field, MultiPolygon boundary, GS3ModelFactory factory)
        {
            var fieldImportExportStream = factory.CreateFieldImportExportStream(field);
            fieldImportExportStream.Boundary = CreateBoundary(factory, field, boundary);
            fieldImportExportStream.Export();
        }

        /// <summary>
        /// Builds a polygon boundary in geographic degrees. Both axes use arc degrees, points are
        /// written as X longitude, Y latitude, and the bounding rectangle comes from every in-range
        /// point of the MultiPolygon. The signal type values passed to JDHelper are stored on the
        /// boundary and later copied into each part's SignalType column.
        /// </summary>
        private IBoundary CreateBoundary(GS3ModelFactory factory, IField field, MultiPolygon boundaryTAFM)
        {
            var uom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            var boundary = factory.CreateBoundary(BoundaryType.FieldBoundary, field, CreateDefaultMBR(factory, boundaryTAFM));
            boundary.GeometryType = GeometryType.PolygonArea;
            boundary.SignalType = JDHelper.CreateDefinedType(1028, 5131);

            var spatialLayer = new DefPolygonShapeLayer(uom, uom);
            spatialLayer.SourceProjection = new GeographicProjection();
            boundary.SpatialColumns = CreateSpatialColumns(spatialLayer);
            boundary.ShapeLayer = spatialLayer;

            // Within each polygon, the first line is the exterior ring with name ID 0 and each
            // following line is an interior ring numbered 1, 2, 3 and so on. The counter restarts
            // for every polygon, so two polygons can both have interior ring 1.
            foreach (var polygon in (List<Polygon>)boundaryTAFM)
            {
                var nameIndex = 0;

                foreach (var polyLine in (List<Line>)polygon)
                {
                    var boundaryAttr = factory.CreateBoundaryAttribute(false);
                    // The ring is matched to the polygon's first line by reference, so only that
                    // line object is treated as the exterior.
                    if (polyLine == ((List<Line>)polygon)[0]) CreateExteriorPart(boundary, nameIndex, polyLine);
                    else CreateInteriorPart(boundary, boundaryAttr, ++nameIndex, polyLine);
                }
            }
            return boundary;
        }

        private IDictionary<BoundaryColumnType, ISpatialValueInt32> CreateSpatialColumns(DefShapeLayerBase layer)
        {
            // Five integer columns keyed by BoundaryColumnType, so CreateBoundaryPart can set each
            // one by role rather than by position; name and boundary type use
            // AddSpatialValueInt32, the other three AddSpatialICValueInt32.
            return new Dictionary<BoundaryColumnType, ISpatialValueInt32>
            {
                [BoundaryColumnType.BoundaryType] = layer.AddSpatialValueInt32(),
                [BoundaryColumnType.NameID] = layer.AddSpatialValueInt32(),
                [BoundaryColumnType.ParentNameID] = layer.AddSpatialICValueInt32(),
                [BoundaryColumnType.HeadlandLookupID] = layer.AddSpatialICValueInt32(),
                [BoundaryColumnType.SignalType] = layer.AddSpatialICValueInt32(),
            };
        }

        private void CreateExteriorPart(IBoundary boundary, int nameID, List<Point> points)
        {
            // The exterior ring has boundary type 0 and takes its signal type from the domain tag
            // of the boundary's SignalType.
            int signalType = boundary.SignalType.EnumerationMember.DomainTag;
            CreateBoundaryPart(boundary, 0, nameID, 255, 255, signalType, points);
        }

        /// <summary>
        /// Interior rings have boundary type 2 and also get an attribute record with the same ID as
        /// the ring's name ID, so the two can be matched. Each is recorded as not passable and not
        /// a driven headland.
        /// </summary>
        private void CreateInteriorPart(IBoundary boundary, IBoundaryAttribute boundaryAttr, int nameID, List<Point> points)
        {
            int type = 2;
            int signalType = boundary.SignalType.EnumerationMember.DomainTag;
            CreateBoundaryPart(boundary, type, nameID, 255, 255, signalType, points);
            boundaryAttr.ID = nameID;
            boundaryAttr.Name = "Pond";
            boundaryAttr.IsDrivenHeadland = false;
            boundaryAttr.IsPassable = false;
            boundary.InteriorBoundaryAttributes.Add(boundaryAttr);
        }

        /// <summary>
        /// Opens a new shape with one part, sets the five column values for it, then appends the
        /// points in the given order. The caller passes 255 for both parent name ID and headland
        /// lookup ID on every part.
        /// </summary>
        private void CreateBoundaryPart(IBoundary boundary, int type, int nameID, int parentNameID, int headlandLookupID, int signalType, List<Point> points)
        {
            var shape = boundary.ShapeLayer.NewShape();
            var part = shape.NewPart();
            boundary.SpatialColumns[BoundaryColumnType.BoundaryType].Value = type;
            boundary.SpatialColumns[BoundaryColumnType.NameID].Value = nameID;
            boundary.SpatialColumns[BoundaryColumnType.ParentNameID].Value = parentNameID;
            boundary.SpatialColumns[BoundaryColumnType.HeadlandLookupID].Value = headlandLookupID;
            boundary.SpatialColumns[BoundaryColumnType.SignalType].Value = signalType;

            foreach (var point in points)
            {
                var newPoint = part.NewPoint();
                newPoint.SetXY(point.Longitude, point.Latitude);
            }
        }

        /// <summary>
        /// Takes the min and max of latitude and longitude and passes them as north, south, east,
        /// west. For points (41.2, -93.6) and (41.5, -93.1) that is max_lat 41.5, min_lat 41.2,
        /// max_lng -93.1, min_lng -93.6. With no points, every edge is 0.0.
        /// </summary>
        private IMBR CreateDefaultMBR(GS3ModelFactory factory, IEnumerable<Point> points)
        {
            if (points.Any())
            {
                var min_lat = points.Min(p => p.Latitude);
                var max_lat = points.Max(p => p.Latitude);
                var min_lng = points.Min(p => p.Longitude);
                var max_lng = points.Max(p => p.Longitude);
                return factory.CreateMBR("arcdeg", "arcdeg", max_lat, min_lat, max_lng, min_lng);
            }
            return factory.CreateMBR("arcdeg", "arcdeg", 0.0, 0.0, 0.0, 0.0);
        }

        /// <summary>
        /// Flattens all rings of all polygons into one point sequence and keeps only points
        /// strictly inside latitude -90..90 and longitude -180..180. Points on those limits or
        /// outside them do not widen the rectangle.
        /// </summary>
        private IMBR CreateDefaultMBR(GS3ModelFactory factory, MultiPolygon boundaryTAFM)
        {
            var points = from polygon in (List<Polygon>)boundaryTAFM
                         from line in (List<Line>)polygon
                         from point in (List<Point>)line
                         where -90 < point.Latitude && point.Latitude < 90 && -180 < point.Longitude && point.Longitude < 180
                         select point;

            return CreateDefaultMBR(factory, points);
        }

        private void WriteOperators(GS3ModelFactory factory, ISetup setup)
        {
            foreach (var oper in _summary.Operators.OrderBy(o => o.Name)) GetOrAddOperator(oper, factory, setup);
        }

        private IOperator GetOrAddOperator(Operator oper, GS3ModelFactory factory, ISetup setup)
        {
            if (oper == null) return null;
            var guid = oper.GetGuid();
            var jdOperator = setup.FindOperator(guid);
            if (jdOperator == null)
            {
                // Operators are named without an owner argument, so their names are resolved among
                // operators alone.
                jdOperator = factory.CreateOperator(guid, _objectNameMap.GetUniqueName(typeof(Operator), oper));
                setup.Operators.Add(jdOperator);
            }
            return jdOperator;
        }

        private void WriteVehicles(GS3ModelFactory factory, ISetup setup)
        {
            foreach (var vehicle in _summary.Vehicles.OrderBy(o => o.Name)) GetOrAddVehicle(vehicle, factory, setup);
        }

        private IMachine GetOrAddVehicle(Vehicle vehicle, GS3ModelFactory factory, ISetup setup)
        {
            if (vehicle == null) return null;
            var guid = vehicle.GetGuid();
            var machine = setup.FindMachine(guid);
            if (machine == null)
            {
                // Tractors map to the out-of-box tractor machine type and every other vehicle type
                // to the out-of-box other type; the machine is created with an empty string as its
                // third argument.
                var machineType = setup.FindMachineType(vehicle.Type == VehicleType.Tractor ? JDOutOfBoxType.MachineType_Tractor.Id : JDOutOfBoxType.MachineType_Other.Id);
                machine = factory.CreateMachine(guid, _objectNameMap.GetUniqueName(typeof(Vehicle), vehicle), string.Empty, machineType);
                setup.Machines.Add(machine);
            }
            return machine;
        }

        private void WriteCrops(GS3ModelFactory factory, ISetup setup)
        {
            foreach (var crop in _summary.Crops.OrderBy(o => o.Name)) GetOrAddCrop(crop, factory, setup);
        }

        /// <summary>
        /// Finds the crop entry first through CropToGSCrop. When that fails, it tries the names of
        /// the summary's commodities grown from this crop and keeps the first commodity whose name
        /// resolves. When the crop resolves directly, the first such commodity, if any, still
        /// serves as the reference for density and moisture.
        /// </summary>
        private ICrop GetOrAddCrop(Crop crop, GS3ModelFactory factory, ISetup setup)
        {
            if (crop == null) return null;
            ICrop jdCrop = null;
            Commodity referenceCommodity = null;
            // Deferred query over _summary.Products; it runs again each time it is enumerated
            // below.
            var commodityQuery = from o in _summary.Products
                                 where (o is Commodity && ((Commodity)o).CropGrown == crop)
                                 select o as Commodity;
            var gs3Crop = _gsCrops.CropToGSCrop(crop);
            if (gs3Crop == null)
            {
                foreach (var commodity in commodityQuery)
                {
                    gs3Crop = _gsCrops.TextToGSCrop(commodity.Name);
                    if (gs3Crop != null) { referenceCommodity = commodity; break; }
                }
            }
            else referenceCommodity = commodityQuery.FirstOrDefault();
            if (gs3Crop != null)
            {
                // The unique name is taken from the name map even when an existing crop with the
                // same legacy tag is reused, so two summary crops that resolve to one tag share a
                // single setup crop.
                var uniqueName = _objectNameMap.GetUniqueName(typeof(Crop), crop);
                jdCrop = setup.Crops.FirstOrDefault(o => o.LegacyTag == gs3Crop.Tag);
                if (jdCrop == null)
                {
                    jdCrop = factory.CreateCrop(gs3Crop.GS2ID, gs3Crop.Tag, uniqueName);
                    if (jdCrop != null)
                    {
                        jdCrop.LastModified = DateTime.Now;
                        jdCrop.Active = true;
                        var density = gs3Crop.Density;
                        var composite = UnitSystemManager.Instance.UnitOfMeasures[gs3Crop.Units] as CompositeUnitOfMeasure;
                        var standardMoisture = gs3Crop.Moisture;
                        // A commodity's own density replaces the default, and its units then pick
                        // the density unit through GetDensityUnit. Its standard moisture replaces
                        // the default moisture on its own, whether or not a density was given.
                        if (referenceCommodity != null)
                        {
                            if (referenceCommodity.Density != null)
                            {
                                density = (double)referenceCommodity.Density;
                                composite = GetDensityUnit(referenceCommodity.Units);
                            }
                            if (referenceCommodity.StandardMoisture != null) standardMoisture = (double)referenceCommodity.StandardMoisture;
                        }
                        var components = composite?.Components?.Cast<UnitOfMeasureComponent>().ToList();
                        // The crop is kept only if the density unit has bushels or bales in its
                        // denominator. For example, commodity units of Bu give kg1bu-1, so
                        // isBushels is true and the weight tag is 8. Units of count give
                        // kg1count-1, which matches neither, so a warning is logged.
                        var isBushels = components?.Any(c => c.Denominator && c.Unit == UnitSystemManager.Instance.UnitOfMeasures["bu"]) ?? false;
                        var isBales = components?.Any(c => c.Denominator && c.Unit == UnitSystemManager.Instance.UnitOfMeasures["bale"]) ?? false;
                        if (isBushels || isBales)
                        {
                            var weightTag = isBales ? 7 : 8;
                            jdCrop.Weight = new VariableNumber(weightTag, new BaseNumber(density, composite));
                            // Standard moisture is always stored in percent with tag 75, whatever
                            // the source of the value.
                            jdCrop.StandardPayableMoisture = new VariableNumber(75, new BaseNumber(standardMoisture, UnitSystemManager.Instance.UnitOfMeasures["prcnt"]));
                            setup.Crops.Add(jdCrop);
                        }
                        else
                            _summary.AddUniqueLogMessage(null, StatusCode.Warning, "GS3 Setup File", string.Format("The crop '{0}' was skipped.  Verify that the density units have volumes of bushels or bales.", crop.Name));
                    }
                }
            }
            else _summary.AddUniqueLogMessage(null, StatusCode.Warning, "GS3 Setup File", string.Format("The crop '{0}' was skipped.  Try specifing the crop type in the properties.", crop.Name));
            // The created crop is returned whether or not it was added to setup.Crops; null is
            // returned only when no entry could be found or the factory returned null.
            return jdCrop;
        }

        /// <summary>
        /// Maps commodity units to a kilograms-per-unit composite unit; any value not listed falls
        /// back to kilograms per bushel.
        /// </summary>
        private CompositeUnitOfMeasure GetDensityUnit(Units commodityUnit)
        {
            switch (commodityUnit)
            {
                case Units.Bu:
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1bu-1"] as CompositeUnitOfMeasure;
                case Units.Bale:
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1bale-1"] as CompositeUnitOfMeasure;
                case Units.count:
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1count-1"] as CompositeUnitOfMeasure;
                case Units.Bag:
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1bag-1"] as CompositeUnitOfMeasure;
                case Units.m2:
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1[m2]-1"] as CompositeUnitOfMeasure;
                case Units.m3:
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1[m3]-1"] as CompositeUnitOfMeasure;
            }
            return UnitSystemManager.Instance.UnitOfMeasures["kg1bu-1"] as CompositeUnitOfMeasure;
        }

        private void WriteProducts(GS3ModelFactory factory, ISetup setup)
        {
            // Products are sorted by name so creation and name numbering stay stable; tank mixes
            // pull in their ingredient and carrier products on demand.
            foreach (var product in _summary.Products.OrderBy(o => o.Name)) AddProduct(product, factory, setup);
        }

        private void AddProduct(Product product, GS3ModelFactory factory, ISetup setup)
        {
            // Dispatches on the runtime type: tank mixes become product mixes, seeds become crop
            // varieties, and everything else goes to GetOrAddProduct.
            if (product is TankMix) GetOrAddTankMix((TankMix)product, factory, setup);
            else if (product is Seed) GetOrAddSeed((Seed)product, factory, setup);
            else GetOrAddProduct(product, factory, setup);
        }

        /// <summary>
        /// A seed is written only if its crop can be written; the variety is then found by Guid or
        /// created and attached to that crop.
        /// </summary>
        private ICropVariety GetOrAddSeed(Seed seed, GS3ModelFactory factory, ISetup setup)
        {
            if (seed == null) return null;
            var jdCrop = GetOrAddCrop(seed.Crop, factory, setup);
            if (jdCrop == null) return null;
            var guid = seed.GetGuid();
            var cropVariety = setup.FindCropVariety(guid);
            if (cropVariety == null) cropVariety = factory.CreateCropVariety(guid, _objectNameMap.GetUniqueName(typeof(Product), seed));
            if (cropVariety != null) jdCrop.AddVariety(cropVariety);
            return cropVariety;
        }

        /// <summary>
        /// Fertilizer and manure become fertilizers, carrier and water become carrier chemicals.
        /// Commodity, feed and pipe give null. Any other product, including plain Chemical, becomes
        /// a chemical. The material classification from the product form is set on whatever is
        /// returned, new or existing.
        /// </summary>
        private IProduct GetOrAddProduct(Product product, GS3ModelFactory factory, ISetup setup)
        {
            if (product == null) return null;
            var guid = product.GetGuid();
            IProduct jdProduct = null;
            if (product is Fertilizer) jdProduct = GetOrAddFertilizer(product, guid, factory, setup);
            else if (product is Manure) jdProduct = GetOrAddManure(product, guid, factory, setup);
            else if (product is Carrier || product is Water) jdProduct = GetOrAddCarrier(product, guid, factory, setup);
            else if (!(product is Commodity || product is Feed || product is Pipe)) jdProduct = GetOrAddChemical(product, guid, factory, setup);
            if (jdProduct != null) jdProduct.MaterialClassification = GetMaterialClassification(product.Form);
            return jdProduct;
        }

        private IProduct GetOrAddChemical(Product product, Guid id, GS3ModelFactory factory, ISetup setup)
        {
            IChemical chemById = setup.FindChemical(id);
            if (chemById == null)
            {
                var chemicalType = GetOrAddChemicalType(product, factory, setup);
                chemById = factory.CreateChemical(id, _objectNameMap.GetUniqueName(typeof(Product), product), chemicalType);
                setup.Chemicals.Add(chemById);
            }

            return chemById;
        }

        /// <summary>
        /// Fungicide, growth regulator, herbicide and insecticide use the matching out-of-box
        /// types. The other chemical kinds, and any product that is not a Chemical, get a custom
        /// type named after the kind or "Unknown".
        /// </summary>
        private IProductType GetOrAddChemicalType(Product product, GS3ModelFactory factory, ISetup setup)
        {
            IProductType chemicalType = null;
            string name = "Unknown";
            if (product is Chemical)
            {
                switch (((Chemical)product).Type)
                {
                    case ChemicalType.Fungicide:
                        chemicalType = setup.FindChemicalType(JDOutOfBoxType.ChemicalType_Fungicide.Id);
                        break;
                    case ChemicalType.Growth_Regulator:
                        chemicalType = setup.FindChemicalType(JDOutOfBoxType.ChemicalType_GrowthRegulator.Id);
                        break;
                    case ChemicalType.Herbicide:
                        chemicalType = setup.FindChemicalType(JDOutOfBoxType.ChemicalType_Herbicide.Id);
                        break;
                    case ChemicalType.Insecticide:
                        chemicalType = setup.FindChemicalType(JDOutOfBoxType.ChemicalType_Insecticide.Id);
                        break;
                    case ChemicalType.Adjuvent:
                        name = "Adjuvent";
                        break;
                    case ChemicalType.Nematicide:
                        name = "Nematicide";
                        break;
                    case ChemicalType.Other:
                        name = "Other";
                        break;
                    case ChemicalType.Rodenticide:
                        name = "Rodenticide";
                        break;
                }
            }

            // Custom types are created once per name and remembered in _chemicalTypes. If a
            // remembered ID is not in the current setup, for instance in a later export with a
            // fresh setup, a new type is created and the map is updated to its ID.
            if (chemicalType == null)
            {
                Guid id = Guid.Empty;
                if (!_chemicalTypes.TryGetValue(name, out id))
                {
                    chemicalType = factory.CreateChemicalType(name);
                    setup.ChemicalTypes.Add(chemicalType);
                    _chemicalTypes.Add(name, chemicalType.ID);
                }
                else
                {
                    chemicalType = setup.FindChemicalType(id);
                    if (chemicalType == null)
                    {
                        chemicalType = factory.CreateChemicalType(name);
                        setup.ChemicalTypes.Add(chemicalType);
                        _chemicalTypes[name] = chemicalType.ID;
                    }
                }
            }

            return chemicalType;
        }

        private IProduct GetOrAddCarrier(Product product, Guid id, GS3ModelFactory factory, ISetup setup)
        {
            IChemical carrier = setup.FindChemical(id);
            if (carrier == null)
            {
                // Carriers and water share the out-of-box carrier chemical type.
                var carrierType = setup.FindChemicalType(JDOutOfBoxType.ChemicalType_Carrier.Id);
                carrier = factory.CreateChemical(id, _objectNameMap.GetUniqueName(typeof(Product), product), carrierType);
                setup.Chemicals.Add(carrier);
            }
            return carrier;
        }

        private IProduct GetOrAddFertilizer(Product product, Guid id, GS3ModelFactory factory, ISetup setup)
        {
            IFertilizer fertilizer = setup.FindFertilizer(id);
            if (fertilizer == null)
            {
                // Fertilizers and manure are both stored as setup fertilizers and differ only in
                // the out-of-box type they link to.
                var fertilizerType = setup.FindFertilizerType(JDOutOfBoxType.FertilizerType_Fertilizer.Id);
                fertilizer = factory.CreateFertilizer(id, _objectNameMap.GetUniqueName(typeof(Product), product), fertilizerType);
                setup.Fertilizers.Add(fertilizer);
            }
            return fertilizer;
        }

        private IProduct GetOrAddManure(Product product, Guid id, GS3ModelFactory factory, ISetup setup)
        {
            IFertilizer manure = setup.FindFertilizer(id);
            if (manure == null)
            {
                var manureType = setup.FindFertilizerType(JDOutOfBoxType.FertilizerType_Manure.Id);
                manure = factory.CreateFertilizer(id, _objectNameMap.GetUniqueName(typeof(Product), product), manureType);
                setup.Fertilizers.Add(manure);
            }
            return manure;
        }

        /// <summary>
        /// Builds a product mix from a tank mix. The solution rate is the recipe quantity for Rate
        /// format and the default rate otherwise. Ingredients that GetOrAddProduct cannot map, such
        /// as commodities, are left out of the component list.
        /// </summary>
        private IProductMix GetOrAddTankMix(TankMix tankMix, GS3ModelFactory factory, ISetup setup)
        {
            if (tankMix == null) return null;
            var guid = tankMix.GetGuid();
            var productMix = setup.FindProductMix(guid);
            if (productMix == null)
            {
                int solutionRateTag = GetSolutionRateTag(tankMix.Units, tankMix.Form);
                var solutionRateUnits = GetSolutionRateUnits(tankMix.Units, tankMix.Form);
                var solutionRate = tankMix.MixFormat == TankMixFormat.Rate ? tankMix.RecipeQuantity : tankMix.DefaultRate;
                var solutionRateValue = new VariableNumber(solutionRateTag, new BaseNumber(solutionRate, solutionRateUnits));
                var list = new List<IProductMixComponent>();

                foreach (var tankMixIngredient in tankMix.Ingredients)
                {
                    var componentProduct = GetOrAddProduct(tankMixIngredient.MixComponent, factory, setup);
                    if (componentProduct != null)
                    {
                        int componentRateTag = GetSolutionRateTag(tankMixIngredient.MixComponent.Units, tankMixIngredient.MixComponent.Form);
                        var componentRateUnits = GetSolutionRateUnits(tankMixIngredient.MixComponent.Units, tankMixIngredient.MixComponent.Form);
                        // In Rate format each ingredient quantity is already a rate. Otherwise it
                        // is scaled to its share of the recipe at the default rate: an ingredient
                        // of 2 in a recipe of 100 with a default rate of 10 gives 2 / 100 * 10 =
                        // 0.2.
                        var quantity = tankMix.MixFormat == TankMixFormat.Rate ? tankMixIngredient.Quantity : tankMixIngredient.Quantity / tankMix.RecipeQuantity * solutionRate;
                        var componentRate = new VariableNumber(componentRateTag, new BaseNumber(quantity, componentRateUnits));
                        var productMixComponent = factory.CreateProductMixComponent(componentProduct, componentRate);
                        list.Add(productMixComponent);
                    }
                }

                productMix = factory.CreateProductMix(guid, _objectNameMap.GetUniqueName(typeof(Product), tankMix), solutionRateValue, list);
                if (productMix != null)
                {
                    // The carrier is added to the setup on demand and attached only when it maps
                    // to a product; the mix still gets its material classification and is added
                    // without one.
                    var carrierProduct = GetOrAddProduct(tankMix.Carrier, factory, setup);
                    if (carrierProduct != null) productMix.MixCarrier = factory.CreateProductMixCarrier(carrierProduct);
                    productMix.MaterialClassification = GetMaterialClassification(tankMix.Form);
                    setup.ProductMixes.Add(productMix);
                }
            }

            return productMix;
        }

        /// <summary>
        /// Liquid maps to Mixture; solid with oil, granule and pellet/prill map to Dry; gas maps to
        /// Gaseous; any other form is Undefined.
        /// </summary>
        private MaterialClassification GetMaterialClassification(ProductForm form)
        {
            switch (form)
            {
                case ProductForm.Liquid:
                    return MaterialClassification.Mixture;
                case ProductForm.Solid_with_Oil:
                case ProductForm.Granule:
                case ProductForm.Pellet_Prill:
                    return MaterialClassification.Dry;
                case ProductForm.Gas:
                    return MaterialClassification.Gaseous;
            }
            return MaterialClassification.Undefined;
        }

        private int GetSolutionRateTag(Units units, ProductForm form)
        {
            // Tag 31 for liquids or per-area volume units, 32 otherwise. Form and units are
            // checked separately, so a Liquid product measured in lbsm2 gets tag 31.
            return form == ProductForm.Liquid || units == Units.flozUSm2 || units == Units.L_m2 ? 31 : 32;
        }

        /// <summary>
        /// Weight-per-area units give kg1[m2]-1 and volume-per-area units give l1[m2]-1 whatever
        /// the form. Other units fall back on the form: liquids in l1[m2]-1, everything else in
        /// kg1[m2]-1.
        /// </summary>
        private UnitOfMeasure GetSolutionRateUnits(Units unit, ProductForm form)
        {
            switch (unit)
            {
                case Units.lbsm2:
                case Units.ozm2:
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1[m2]-1"];
                case Units.flozUSm2:
                case Units.L_m2:
                    return UnitSystemManager.Instance.UnitOfMeasures["l1[m2]-1"];
                default:
                    if (form == ProductForm.Liquid) return UnitSystemManager.Instance.UnitOfMeasures["l1[m2]-1"];
                    return UnitSystemManager.Instance.UnitOfMeasures["kg1[m2]-1"];
            }
        }

        private void WriteImplements(GS3ModelFactory factory, ISetup setup)
        {
            foreach (var implement in _summary.Implements.OrderBy(o => o.Name))
                GetOrAddImplement(implement, factory, setup);
        }

        private IImplement GetOrAddImplement(Implement implement, GS3ModelFactory factory, ISetup setup)
        {
            if (implement == null) return null;
            var guid = implement.GetGuid();
            var jdImplement = setup.FindImplement(guid);
            if (jdImplement == null)
            {
                var implementType = setup.FindImplementType(JDOutOfBoxType.ImplementType_Other.Id);
                // Every implement gets the out-of-box other implement type; a missing serial
                // number is written as an empty string.
                jdImplement = factory.CreateImplement(guid, _objectNameMap.GetUniqueName(typeof(Implement), implement), implement.SerialNumber ?? string.Empty, implementType);
                setup.Implements.Add(jdImplement);
            }
            return jdImplement;
        }

        /// <summary>
        /// Turns each work order into a task that only refers to operators, machines and implements
        /// already in the setup; lookups never create them.
        /// </summary>
        private void WriteWorkOrders(GS3ModelFactory factory, ISetup setup, WriterFlags writeFlags)
        {
            if (!writeFlags.HasFlag(WriterFlags.WorkOrders)) return;
            if (_summary == null) return;
            foreach (var workOrder in _summary.WorkOrders)
            {
                var uniqueName = _objectNameMap.GetUniqueName(typeof(WorkOrder), workOrder, workOrder.Name);
                var task = factory.CreateTask(uniqueName);
                // Operator choice: the responsible operator if set, else the first listed
                // operator, else Guid.Empty.
                task.Operator = setup.FindOperator(workOrder.ResponsibleOperator?.Guid ?? workOrder.Operators.FirstOrDefault()?.Guid ?? Guid.Empty);
                task.Machine = setup.FindMachine(workOrder.Vehicles.FirstOrDefault()?.Guid ?? Guid.Empty);
                // One lookup per listed implement, and each result is kept in the list whether or
                // not it was found.
                task.Implements = workOrder.Implements.Select(i => setup.FindImplement(i.Guid ?? Guid.Empty)).ToList();
                task.Comment = workOrder.Name + " - " + workOrder.StartUtc;
                setup.Tasks.Add(task);
            }
        }

        private void WriteLayers(GS3ModelFactory factory, ISetup setup, WriterFlags writeFlags)
        {
            // Nothing is written unless at least one of work orders, prescriptions or variety maps
            // is requested.
            if ((writeFlags & (WriterFlags.WorkOrders | WriterFlags.Prescriptions | WriterFlags.VarietyMaps)) == 0) return;

            if (_summary != null)
            {
                foreach (var field in _summary.Fields)
                {
                    // For each field, the maps come from its work orders, matched by either the
                    // work order's field or the map's field, followed by the summary's own maps
                    // for that field. A map listed in both is written once.
                    var fromWorkOrders = _summary.WorkOrders.Where(wo => wo.RxMap != null && (wo.Field?.Guid == field?.Guid || wo.RxMap?.Field?.Guid == field?.Guid)).Select(wo => wo.RxMap);
                    var fromRxMaps = _summary.RxMaps.Where(rx => rx?.Field?.Guid == field?.Guid);
                    _rxMaps = fromWorkOrders.Concat<RxMap>(fromRxMaps).Distinct();
                    WriteFieldLayers(field, factory, setup, writeFlags);
                }
            }
            else
                WriteFieldLayers(null, factory, setup, writeFlags);

            // Reset so maps from this export are not left on the writer for the next call.
            _rxMaps = null;
        }

        /// <summary>
        /// A field stream is opened only when there are maps or the field has a variety map;
        /// prescription and variety layers for one field go into the same stream.
        /// </summary>
        private void WriteFieldLayers(Field field, GS3ModelFactory factory, ISetup setup, WriterFlags writeFlags)
        {
            if ((writeFlags & (WriterFlags.WorkOrders | WriterFlags.Prescriptions | WriterFlags.VarietyMaps)) == 0) return;

            if ((_rxMaps?.Any() ?? false) || field?.VarietyMap != null)
            {
                // With no field, as in WritePrescriptions, the stream is keyed by Guid.Empty.
                var stream = factory.CreateFieldExportStream(field?.Guid ?? Guid.Empty);
                if ((writeFlags & (WriterFlags.WorkOrders | WriterFlags.Prescriptions)) != 0)
                {
                    foreach (var rxMap in _rxMaps) WriteRxMap(field?.Guid, rxMap, factory, stream, setup);
                }

                if (writeFlags.HasFlag(WriterFlags.VarietyMaps) && field.VarietyMap != null) WriteVarietyMap(field?.Guid, field.VarietyMap, factory, stream);
            }
        }

        /// <summary>
        /// Rasterizes every channel of the map onto one grid and writes one prescription layer per
        /// channel. Grid size and cell size come from the bounding rectangle of the map's polygons
        /// and the user's RasterizationSetup. CreateSpatialRasterLayer recomputes the same values,
        /// so its grid matches rxValues.
        /// </summary>
        private void WriteRxMap(Guid? fieldGuid, RxMap rxMap, GS3ModelFactory factory, IFieldExportStream stream, ISetup setup)
        {
            // When the layer is written with no field, the map's own field Guid is used if it has
            // one.
            fieldGuid = fieldGuid ?? rxMap.Field?.Guid;
            var boundingRect = rxMap.Polygons.GetBoundingRect(p => p.Geometry);
            int gridRowCount = 0, gridColumnCount = 0;
            double cellHeightDegrees = 0.0, cellWidthDegrees = 0.0;
            PolygonUtilities.GetRasterSettings(boundingRect, this.JDUserSettings.RasterizationSetup, out gridRowCount, out gridColumnCount, out cellWidthDegrees, out cellHeightDegrees);
            var referenceIndex = new Dictionary<int, IList<double>>();
            // referenceIndex starts empty and is read by channel position afterwards, so Rasterize
            // fills it with each channel's list of rates; rxValues holds the rate per channel, row
            // and column.
            var rxValues = rxMap.Rasterize(boundingRect.Left, boundingRect.Bottom, gridRowCount, gridColumnCount, cellWidthDegrees, cellHeightDegrees, referenceIndex);

            var allRxLayers = new List<IPrescriptionLayer>();
            foreach (var channel in rxMap.Channels)
            {
                // The channel product is added to the setup before the layer is built so the
                // prescription refers to an existing product.
                AddProduct(channel.Product, factory, setup);
                var channelName = _objectNameMap.GetUniqueName(typeof(Product), channel.Product);
                var mbr = CreateDefaultMBR(factory, boundingRect.ToPointCycle());
                var prescriptionType = GetPrescriptionType(channel.Product.Form);
                var defaultRate = channel.DefaultRate;
                var layerIndex = rxMap.Channels.IndexOf(channel);
                // The data name is the prescription type followed by the product name, for example
                // Rate_Urea for a liquid product named Urea.
                var rxData = factory.CreateRxData(string.Format("{0}_{1}", prescriptionType.ToString(), channel.Product.Name), channel.Product.Guid ?? Guid.Empty, prescriptionType);
                rxData.SourceUOM = GetUnitsString(channel.Units);
                rxData.TargetUOM = rxData.SourceUOM;
                rxData.RxRates = referenceIndex[layerIndex];
                // Out-of-field and loss-of-GPS rates both fall back to the channel's default rate,
                // while min and max come from the channel's rate list, which must hold at least
                // one rate for Min and Max to succeed.
                rxData.OutOfFieldRxRate = rxData.CreateRxRate(defaultRate);
                rxData.LossOfGpsRxRate = rxData.CreateRxRate(defaultRate);
                rxData.MinRxRate = rxData.CreateRxRate(rxData.RxRates.Min());
                rxData.MaxRxRate = rxData.CreateRxRate(rxData.RxRates.Max());
                var layer = factory.CreateRxLayer(channelName, fieldGuid ?? Guid.Empty, mbr);
                layer.GeometryType = GeometryType.DataGrid;
                layer.Data = rxData;
                layer.RasterLayer = CreateSpatialRasterLayer(rxMap, channel, rxValues, boundingRect, layer.Data);
                allRxLayers.Add(layer);
            }

            // Layers are added only after all channels are built, then the stream is exported if
            // it reports itself valid.
            foreach (var layer in allRxLayers)
                stream.PrescriptionLayers.Add(layer);
            if (stream.IsValid)
                stream.Export();
        }

        /// <summary>
        /// Writes one variety locator layer for a field; maps with no field Guid are skipped.
        /// </summary>
        private void WriteVarietyMap(Guid? fieldGuid, VarietyMap varietyMap, GS3ModelFactory factory, IFieldExportStream stream)
        {
            if (!fieldGuid.HasValue || fieldGuid.Value == Guid.Empty) return;

            // Each distinct product Guid gets a byte alias counting up from 1, in the order
            // products first appear in the polygons. Products without a Guid share the alias of
            // Guid.Empty. Because indexer is a byte, the 256th distinct product would wrap to 0.
            byte indexer = 1;
            var dictionary = varietyMap.Polygons.Select(vp => vp.Product.Guid ?? Guid.Empty)
                                                .Distinct()
                                                .ToDictionary(guid => guid, alias => indexer++);
            var boundingRect = varietyMap.Polygons.GetBoundingRect(p => p.Polygon);
            var mbr = CreateDefaultMBR(factory, boundingRect.ToPointCycle());
            var varietyData = factory.CreateVarietyData(dictionary);
            varietyData.DataPlaneID = "VarietyLocatorLookup";
            var varietyLocatorLayer = factory.CreateVarietyLocatorLayer(mbr, varietyData);
            varietyLocatorLayer.GeometryType = GeometryType.DataGrid;
            varietyLocatorLayer.FieldID = fieldGuid.Value;
            varietyLocatorLayer.Data = varietyData;
            varietyLocatorLayer.RasterLayer = CreateSpatialRasterLayer(varietyMap, boundingRect, varietyLocatorLayer.Data);
            stream.VarietyLocatorLayer = varietyLocatorLayer;
            if (stream.IsValid)
                stream.Export();
        }

        /// <summary>
        /// Lays a raster grid over the bounding rectangle in degrees and stores, for each cell, the
        /// index of that cell's rate within rxData.RxRates. With RxRates [50, 75, 100], a cell
        /// rated 75 stores 1. Cells with no rate, or a rate missing from the list, are left unset.
        /// </summary>
        private ISpatialRasterLayer CreateSpatialRasterLayer(RxMap rxMap, RxChannel rxChannel, double?[,,] rxValues, Rectangle boundingRect, IPrescriptionData rxData)
        {
            int gridRowCount = 0, gridColumnCount = 0;
            double cellHeightDegrees = 0.0, cellWidthDegrees = 0.0;
            PolygonUtilities.GetRasterSettings(boundingRect, this.JDUserSettings.RasterizationSetup, out gridRowCount, out gridColumnCount, out cellWidthDegrees, out cellHeightDegrees);

            var uom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            var spatialLayer = new DefRasterGridLayer(new DefSpatialExtent
            {
                North = new BaseNumber(boundingRect.Top, uom),
                East = new BaseNumber(boundingRect.Right, uom),
                South = new BaseNumber(boundingRect.Bottom, uom),
                West = new BaseNumber(boundingRect.Left, uom)
            },
            gridColumnCount,
            gridRowCount);

            rxData.SpatialValue = spatialLayer.AddSpatialValueInt32();
            // The channel's position selects its slice of rxValues, the same position that keyed
            // its rates in referenceIndex.
            var channelIndex = rxMap.Channels.IndexOf(rxChannel);

            for (int column = 0; column < gridColumnCount; column++)
            {
                for (int row = 0; row < gridRowCount; row++)
                {
                    // The current cell must be selected before the value is assigned, since the
                    // spatial value writes to whichever cell is current.
                    spatialLayer.SetCurrentCell(column, row);
                    var rate = rxValues[channelIndex, row, column];
                    if (rate.HasValue && rxData.RxRates.Contains((double)rate))
                        ((ISpatialValueInt32)rxData.SpatialValue).Value = rxData.RxRates.IndexOf((double)rate);
                }
            }
            return spatialLayer;
        }

        /// <summary>
        /// Same grid as the prescription layer, but each cell stores the product alias built in
        /// WriteVarietyMap; cells whose product has no alias are left unset.
        /// </summary>
        private ISpatialRasterLayer CreateSpatialRasterLayer(VarietyMap varietyMap, Rectangle boundingRect, IVarietyData vmData)
        {
            int gridRowCount = 0, gridColumnCount = 0;
            double cellHeightDegrees = 0.0, cellWidthDegrees = 0.0;
            PolygonUtilities.GetRasterSettings(boundingRect, this.JDUserSettings.RasterizationSetup, out gridRowCount, out gridColumnCount, out cellWidthDegrees, out cellHeightDegrees);

            // Rasterize returns the product covering each cell, indexed by row then column.
            var productArray = varietyMap.Rasterize(boundingRect.Left, boundingRect.Bottom, gridRowCount, gridColumnCount, cellWidthDegrees, cellHeightDegrees);
            var uom = UnitSystemManager.Instance.UnitOfMeasures["arcdeg"];
            var spatialLayer = new DefRasterGridLayer(new DefSpatialExtent
            {
                North = new BaseNumber(boundingRect.Top, uom),
                East = new BaseNumber(boundingRect.Right, uom),
                South = new BaseNumber(boundingRect.Bottom, uom),
                West = new BaseNumber(boundingRect.Left, uom)
            },
            gridColumnCount,
            gridRowCount);

            vmData.SpatialValue = spatialLayer.AddSpatialValueInt32();

            for (int column = 0; column < gridColumnCount; column++)
            {
                for (int row = 0; row < gridRowCount; row++)
                {
                    spatialLayer.SetCurrentCell(column, row);
                    var product = productArray[row, column];
                    byte productId = 0;

                    if (vmData.ProductAliasMap.TryGetValue(product?.Guid ?? Guid.Empty, out productId))
                        ((ISpatialValueInt32)vmData.SpatialValue).Value = productId;
                }
            }
            return spatialLayer;
        }


        /// <summary>
        /// Gas and liquid map to Rate, solid with oil to Pressure, granule to DryFlowRate;
        /// pellet/prill and any other form stay FlowRate.
        /// </summary>
        private static PrescriptionType GetPrescriptionType(ProductForm productForm)
        {
            var rxType = PrescriptionType.FlowRate;
            switch (productForm)
            {
                case ProductForm.Gas:
                    rxType = PrescriptionType.Rate;
                    break;

                case ProductForm.Solid_with_Oil:
                    rxType = PrescriptionType.Pressure;
                    break;

                case ProductForm.Liquid:
                    rxType = PrescriptionType.Rate;
                    break;

                case ProductForm.Granule:
                    rxType = PrescriptionType.DryFlowRate;
                    break;

                case ProductForm.Pellet_Prill:
                    rxType = PrescriptionType.FlowRate;
                    break;
            }

            return rxType;
        }

        /// <summary>
        /// Only L_m2, ozm2, Seed and thousandseedsm2 have unit strings here; any other unit gives
        /// an empty string, which becomes both the source and target unit of the prescription.
        /// </summary>
        private static string GetUnitsString(Units units)
        {
            var unitString = "";
            switch (units)
            {
                case Units.L_m2:
                    unitString = "l1[m2]-1";
                    break;

                case Units.ozm2:
                    unitString = "kg1[m2]-1";
                    break;

                case Units.Seed:
                case Units.thousandseedsm2:
                    unitString = "seeds1[m2]-1";
                    break;
            }

            return unitString;
        }
    }
}
