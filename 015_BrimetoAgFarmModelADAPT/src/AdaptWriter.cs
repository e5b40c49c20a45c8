/*
 * Converts a farm-model Summary into an ADAPT ApplicationDataModel and exports it through an ADAPT
 * plugin. WriteFiles picks the plugin named by Context from the ADAPT/Plugins folder under the
 * current directory, builds the model with WriteSummary, then initializes the plugin and exports.
 * WriteSummary stores the summary in a field and runs the Map methods in a fixed order. Each Map
 * method creates catalog entries tagged with the farm-model Guid, and later steps find earlier
 * entries by that Guid to fill in their reference ids. Sessions become LoggedData whose spatial
 * records and device-element uses are handed over as delegates, and one sensor device element is
 * shared by every operation the writer produces.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Documents;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Equipment;
using AgGateway.ADAPT.ApplicationDataModel.LoggedData;
using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.PluginManager;
using Brimeto.Ag.FarmModel.Rasterization;
using Brimeto.Ag.FarmModel.Spatial.Utilities;
using AgGateway.ADAPT.Representation.RepresentationSystem;
using NumericRepresentation = AgGateway.ADAPT.ApplicationDataModel.Representations.NumericRepresentation;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    /// <summary>
    /// Writer that turns a Summary into ADAPT catalog and document objects. One instance keeps
    /// per-run state in fields, so the public Map methods depend on WriteSummary having set the
    /// summary first.
    /// </summary>
    public class AdaptWriter : IWriter
    {
        #region Fields

        /// <summary>
        /// Set only by WriteSummary and read by every public Map method; calling those methods on a
        /// fresh writer leaves this null and the first loop over its collections throws.
        /// </summary>
        private Summary _summary;

        /// <summary>
        /// Created on the first call to CreateDeviceElementUses and kept for the life of the
        /// writer, so all operations point at the same sensor element.
        /// </summary>
        private DeviceElement _sensorDeviceElement;
        /// <summary>
        /// Configuration paired with the sensor element above; its reference id is what each
        /// DeviceElementUse stores as DeviceConfigurationId.
        /// </summary>
        private DeviceElementConfiguration _sensorDeviceElementConfig;

        /// <summary>
        /// Backing field for UserSettings; holds the settings passed to the constructor, or null
        /// until the getter creates defaults.
        /// </summary>
        private Settings _userSettings;

        #endregion

        #region Properties

        /// <summary>
        /// Name of the calling application.
        /// </summary>
        public string Application { get; set; }

        /// <summary>
        /// Version string of the calling application.
        /// </summary>
        public string ApplicationVersion { get; set; }

        /// <summary>
        /// Plugin name passed to PluginFactory.GetPlugin in WriteFiles; it decides which ADAPT
        /// format the export produces.
        /// </summary>
        public string Context { get; set; }

        /// <summary>
        /// Lazily supplies settings: when the constructor received null, the first read creates a
        /// default AdaptWriterSettings and keeps it for later reads.
        /// </summary>
        public Settings UserSettings
        {
            get
            {
                if (_userSettings == null)
                {
                    _userSettings = new AdaptWriterSettings();
                }
                return _userSettings;
            }
        }

        /// <summary>
        /// The backing field only ever holds an AdaptWriterSettings or null, and UserSettings
        /// replaces null, so this cast yields a usable object. It supplies the profile name and the
        /// rasterization setup.
        /// </summary>
        private AdaptWriterSettings AdaptUserSettings
        {
            get { return UserSettings as AdaptWriterSettings; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Passing null, the default, makes UserSettings build default settings on first use.
        /// </summary>
        public AdaptWriter(AdaptWriterSettings settings = null)
        {
            _userSettings = settings;
        }

        #endregion

        /// <summary>
        /// Builds the model from the summary and writes it into the folder with the plugin chosen
        /// by Context. Any failure along the way is recorded in the summary's log and then raised
        /// again to the caller.
        /// </summary>
        public void WriteFiles(Summary summary, string folder)
        {
            ApplicationDataModel model = null;
            
            try
            {
                // The plugin folder is resolved against the process's current working directory,
                // so the ADAPT/Plugins folder must sit under whatever directory the process runs
                // from.
                IPlugin plugin = new PluginFactory(Path.Combine(Directory.GetCurrentDirectory(), "ADAPT", "Plugins")).GetPlugin(Context);

                // The model is built before the plugin is initialized, so an error in the mapping
                // is reported before any plugin setup runs.
                model = WriteSummary(summary);

                plugin.Initialize(AdaptParameter.ApplicationId);

                plugin.Export(model, folder, null);
            }
            catch (Exception ex)
            {
                // The log entry uses the target folder as its file name so the message points at
                // the export location; the exception is attached and then thrown on.
                summary.LogMessages.Add(new LogMessage {StatusCode = StatusCode.Error, FileName = folder, Message = "There was an error exporting the data to ADAPT.", Exception = ex});
                throw ex;
            }
        }

        public void WritePrescriptions(IEnumerable<RxMap> rxMaps, string path, bool isMetric)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Builds a complete ApplicationDataModel from the summary and returns it without writing
        /// anything. The order of the Map calls matters because each step finds earlier catalog
        /// entries by Guid.
        /// </summary>
        public ApplicationDataModel WriteSummary(Summary summary)
        {
            // Stored for the Map methods, which read their input from this field rather than from
            // a parameter.
            _summary = summary;

            // Documents is created here so MapTasksToLoggedData can assign its LoggedData list;
            // the catalog description comes from the settings' profile name.
            var model = new ApplicationDataModel
            {
                Catalog = new Catalog { Description = AdaptUserSettings.ProfileName },
                Documents = new Documents()
            };

            // Growers come first because MapFarms looks up each farm's grower by the client's
            // Guid.
            MapClients(model);
            // Farms must exist before fields, since MapFieldData fills each field's FarmId from
            // the farm catalog.
            MapFarms(model);    
            // Crops are mapped before fields, so seeds created for variety maps in MapFieldData
            // find their crop; MapProducts later finds those seeds already in the catalog and
            // does not create them again.
            MapCrops(model);
            MapFieldData(model);
            // Products are mapped after fields, and tank mixes come last inside MapProducts, so
            // their ingredients are already in the catalog.
            MapProducts(model);
            MapOperators(model);
            MapVehicles(model);
            MapImplements(model);

            // Runs last because sessions look up fields, farms and products that the earlier steps
            // created.
            MapTasksToLoggedData(model);

            return model;
        }

        #region Activity and related data

        /// <summary>
        /// Adds one Grower per client, tagged with the client's Guid. Nothing checks for an
        /// existing grower, so a client listed twice gives two growers.
        /// </summary>
        public void MapClients(ApplicationDataModel model)
        {
            foreach (var client in _summary.Clients)
            {
                var grower = new Grower { Name = client.Name };
                // GetOrCreateGuid tags the grower; MapFarms later matches farms to it through
                // farm.Client.Guid.
                grower.Id.AddBrimetoUniqueId(client.GetOrCreateGuid());
                model.Catalog.Growers.Add(grower);
            }
        }

        /// <summary>
        /// Adds one ADAPT Farm per farm-model farm and links it to its grower.
        /// </summary>
        public void MapFarms(ApplicationDataModel model)
        {
            foreach (var farm in _summary.Farms)
            {
                var adaptFarm = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Farm()
                {
                    Description = farm.Name,
                    GrowerId = model.Catalog.Growers.FirstOrDefault(g => g.Id.EqualsBrimetoUniqueId(farm.Client.Guid))?.Id?.ReferenceId
                };
                adaptFarm.Id.AddBrimetoUniqueId(farm.GetOrCreateGuid());
                model.Catalog.Farms.Add(adaptFarm);
            }
        }

        /// <summary>
        /// For each field, adds the Field, its guidance groups and patterns, an optional boundary
        /// and an optional variety raster layer to the model.
        /// </summary>
        public void MapFieldData(ApplicationDataModel model)
        {
            foreach (var field in _summary.Fields)
            {
                // The initializer calls MapFieldGuidance, which adds groups and patterns to the
                // catalog before the field itself is added.
                var adaptField = new AgGateway.ADAPT.ApplicationDataModel.Logistics.Field()
                {
                    Description = field.Name,
                    Area = GetFieldArea(model, field),
                    FarmId = model.Catalog.Farms.FirstOrDefault(f => f.Id.EqualsBrimetoUniqueId(field.Farm.Guid))?.Id?.ReferenceId,
                    GuidanceGroupIds = MapFieldGuidance(model, field.GuidanceGroups)
                };

                // The id is tagged before the field goes into the catalog, so the variety-map
                // lookup below finds it by Guid.
                adaptField.Id.AddBrimetoUniqueId(field.GetOrCreateGuid());
                model.Catalog.Fields.Add(adaptField);
                
                // Fields without a boundary get no FieldBoundary entry; the boundary is linked
                // back to the field by its reference id.
                if (field.Boundary != null)
                {
                    model.Catalog.FieldBoundaries.Add(new FieldBoundary()
                    {
                        FieldId = adaptField.Id.ReferenceId,
                        SpatialData = field.Boundary?.ConvertMultiPoly()
                    });
                }

                // Must follow adding the field to the catalog, because the layer's FieldIds are
                // found by searching the catalog for this field's Guid.
                MapVarietyMap(model, field);
            }
        }

        /// <summary>
        /// Adds a raster layer for the field's variety map to the model's layer list; nothing is
        /// added when there is no map or it has no polygons.
        /// </summary>
        private void MapVarietyMap(ApplicationDataModel model, Field fmField)
        {
            if (fmField?.VarietyMap == null)
                return;

            var layer = CreateVarietyLocatorLayer(model, fmField);
            if (layer != null)
            {
                model.GetOrCreateLayerList().Add(layer);
            }
        }

        /// <summary>
        /// Rasterizes the variety map over the bounding rectangle of its polygons and stores, in
        /// each cell, the ADAPT reference id of the seed grown there as a string. Returns null when
        /// the map is missing or empty.
        /// </summary>
        private RasterReferenceLayer CreateVarietyLocatorLayer(ApplicationDataModel model, Field fmField)
        {
            if (fmField?.VarietyMap == null)
                return null;
            if (!fmField.VarietyMap.Polygons.Any())
                return null;

            // The grid covers only the polygons' bounding rectangle, not the whole field boundary.
            var polyRect = fmField.VarietyMap.Polygons.GetBoundingRect(p => p.Polygon);

            int nbrRows = 0;
            int nbrCols = 0;
            double rowHeight = 0.0;
            double colWidth = 0.0;
            // Row and column counts and cell sizes in meters come from the rasterization setup in
            // the user settings, applied to that rectangle.
            PolygonUtilities.GetRasterSettings(polyRect, AdaptUserSettings.RasterizationSetup, out nbrRows, out nbrCols, out rowHeight, out colWidth);

            // Only the first polygon of the converted field boundary is used as the layer's
            // bounding polygon.
            var grid = new RasterReferenceLayer
            {
                LayerType = ReferenceLayerTypeEnum.VectorPrescription,
                Description = fmField.Name,
                Origin = fmField.Origin?.ConvertPoint(),
                BoundingPolygon = fmField.Boundary.ConvertMultiPoly()?.Polygons?.FirstOrDefault(),
                FieldIds = model.Catalog.Fields.Select(f => f.Id).GetReferenceIdAsList(fmField?.Guid),
                RowCount = nbrRows,
                ColumnCount = nbrCols,
                CellHeight = rowHeight.GetNumericRepresentationValue(Units.m, RepresentationInstanceList.vrVerticalProfileGridSize),
                CellWidth = colWidth.GetNumericRepresentationValue(Units.m, RepresentationInstanceList.vrHorizontalProfileGridSize)
            };

            // Only products that are Seed instances count; polygons with other products or none
            // drop out here, and their cells end up empty.
            var products = fmField.VarietyMap.Polygons.Select(p => p.Product as Seed).Where(s => s != null).Distinct();
            var prodLookup = new Dictionary<Product, int>();
            foreach (var p in products)
            {
                // MapSeed reuses a CropVariety already in the catalog with the same Guid or
                // creates one, so the seed entry exists before MapProducts runs.
                var aProd = MapSeed(model, p);
                if (aProd?.Id?.ReferenceId != null)
                {
                    // Distinct above keeps the keys unique, so Add does not meet a duplicate; a
                    // seed with no reference id is left out and its cells stay empty.
                    prodLookup.Add(p, aProd.Id.ReferenceId);
                }
            }

            var rasterData = new RasterData<StringRepresentation, string>()
            {
                Representation = new StringRepresentation(),
                Values = new string[nbrCols, nbrRows]
            };

            // Rasterization starts from the rectangle's lower-left corner (Left, Bottom), using
            // the same counts and cell sizes that were written into the layer.
            var varietyArr = fmField.VarietyMap.Rasterize(polyRect.Left, polyRect.Bottom, nbrRows, nbrCols, rowHeight, colWidth);
            for (var r = 0; r < nbrRows; r++)
            {
                for (var c = 0; c < nbrCols; c++)
                {
                    var prod = varietyArr[r, c];
                    // A cell with no product, or a product missing from the lookup, yields null,
                    // which becomes an empty string below.
                    var val = prod != null && prodLookup.TryGetValue(prod, out var prodId) ? prodId : default(int?);
                    // The reference id is written as text: a seed with id 7 gives "7".
                    rasterData.Values[c, r] = val?.ToString() ?? "";
                }
            }
            grid.StringRasterValues.Add(rasterData);

            return grid;
        }

        /// <summary>
        /// Reports the field area in square meters for the Field's Area property.
        /// </summary>
        private NumericRepresentationValue GetFieldArea(ApplicationDataModel model, Field field)
        {
            // Takes the first area that is set, in the order tillable, mappable, legal, and falls
            // back to 0. For example, with no tillable area and a mappable area of 40000, the
            // field gets 40000 m².
            var area = field.TillableArea ?? field.MappableArea ?? field.LegalArea ?? 0;
            return area.GetNumericRepresentationValue(Units.m2, RepresentationInstanceList.vrReportedFieldArea);
        }

        /// <summary>
        /// Turns each farm-model pattern group into a GuidanceGroup, adds its patterns and the
        /// group to the catalog, and returns the group reference ids in input order for the field's
        /// GuidanceGroupIds.
        /// </summary>
        private List<int> MapFieldGuidance(ApplicationDataModel model, IList<Guidance.PatternGroup> guidanceGroups)
        {
            List<int> groupIds = new List<int>();

            // Nothing checks whether a group was already added, so a group shared by two fields is
            // added twice.
            foreach (var group in guidanceGroups)
            {
                var adaptGroup = new GuidanceGroup
                {
                    Description = group.Name
                };
                adaptGroup.Id.AddBrimetoUniqueId(group.GetOrCreateGuid());

                foreach (var pattern in group.Patterns)
                {
                    // Pattern types not listed below are skipped without any message and do not
                    // appear in the group.
                    switch (pattern)
                    {
                        case Brimeto.Ag.FarmModel.Guidance.ABLine l:
                            {
                                // The A and B points are converted directly, so both must be set.
                                var p = new AbLine
                                {
                                    Description = l.Name,
                                    GuidancePatternType = GuidancePatternTypeEnum.AbLine,
                                    A = l.A.ConvertPoint(),
                                    B = l.B.ConvertPoint(),
                                };

                                p.Id.AddBrimetoUniqueId(l.GetOrCreateGuid());
                                model.Catalog.GuidancePatterns.Add(p);

                                adaptGroup.GuidancePatternIds.Add(p.Id.ReferenceId);
                              
                                break;
                            }
                        case Brimeto.Ag.FarmModel.Guidance.Spiral l:
                            {
                                // The spiral's points become a single line shape.
                                var p = new Spiral
                                {
                                    Description = l.Name,
                                    GuidancePatternType = GuidancePatternTypeEnum.Spiral,
                                    Shape = l.Points.ConvertLine()
                                };

                                p.Id.AddBrimetoUniqueId(l.GetOrCreateGuid());
                                model.Catalog.GuidancePatterns.Add(p);

                                adaptGroup.GuidancePatternIds.Add(p.Id.ReferenceId);

                                break;
                            }
                        case Brimeto.Ag.FarmModel.Guidance.Curve l:
                            {
                                // Shape uses a collection initializer, so the converted line is
                                // added to the curve's existing Shape list as its only entry.
                                var p = new AbCurve
                                {
                                    Description = l.Name,
                                    GuidancePatternType = GuidancePatternTypeEnum.AbCurve,
                                    Shape = { l.Points.ConvertLine() }
                                };

                                p.Id.AddBrimetoUniqueId(l.GetOrCreateGuid());
                                model.Catalog.GuidancePatterns.Add(p);

                                adaptGroup.GuidancePatternIds.Add(p.Id.ReferenceId);

                                break;
                            }
                        case Brimeto.Ag.FarmModel.Guidance.Pivot l:
                            {
                                // Start, center and end points may each be null; a missing point
                                // maps to a null ADAPT point.
                                var p = new CenterPivot
                                {
                                    Description = l.Name,
                                    GuidancePatternType = GuidancePatternTypeEnum.CenterPivot,
                                    StartPoint = l.A?.ConvertPoint(),
                                    Center = l.Center?.ConvertPoint(),
                                    EndPoint = l.B?.ConvertPoint()
                                };

                                p.Id.AddBrimetoUniqueId(l.GetOrCreateGuid());
                                model.Catalog.GuidancePatterns.Add(p);

                                adaptGroup.GuidancePatternIds.Add(p.Id.ReferenceId);

                                break;
                            }
                    }
                }

                // The group is added only after all its patterns, so its GuidancePatternIds list
                // is complete when it enters the catalog.
                model.Catalog.GuidanceGroups.Add(adaptGroup);
                groupIds.Add(adaptGroup.Id.ReferenceId);
            }

            return groupIds;
        }

        /// <summary>
        /// Adds one ADAPT Crop per summary crop, skipping any crop whose Guid already matches a
        /// catalog crop, so a crop listed twice gives only one entry.
        /// </summary>
        public void MapCrops(ApplicationDataModel model)
        {
            foreach (var crop in _summary.Crops)
            {
                var adaptCrop = model.Catalog.Crops.FirstOrDefault( c => c.Id.EqualsBrimetoUniqueId(crop.Guid));
                if (adaptCrop == null)
                {
                    adaptCrop = new AgGateway.ADAPT.ApplicationDataModel.Products.Crop()
                    {
                        Name = crop.Name
                    };
                    adaptCrop.Id.AddBrimetoUniqueId(crop.GetOrCreateGuid());
                    model.Catalog.Crops.Add(adaptCrop);
                }
            }
        }

        /// <summary>
        /// Maps summary products into catalog products in two passes: every product except tank
        /// mixes first, then tank mixes, so each mix can find its ingredients' reference ids.
        /// </summary>
        public void MapProducts(ApplicationDataModel model)
        {
            foreach (var p in _summary.Products.Where(p => !(p is TankMix)))
            {
                switch (p)
                {
                    // Commodities get no catalog entry here.
                    case Commodity prod:
                        //Commodities are only used on a load (not stored)
                        break;
                    case Fertilizer prod:
                        MapFertilizer(model, p as Fertilizer);
                        break;
                    case Chemical prod:
                        MapChemical(model, p as Chemical);
                        break;
                    // A seed already created for a variety map is found by Guid in MapSeed and not
                    // added again.
                    case Seed prod:
                        MapSeed(model, p as Seed);
                        break;
                    //Not supported by ADAPT - Application product types(don't map to ADAPT CategoryEnum)"
                    case Fuel _:
                    //Not supported by ADAPT - Application Category
                    case NonDistributedProduct _:
                    //Not supported by ADAPT - Application product type, Not Distributed Application Product
                    case Carrier _:
                        //Not supported by ADAPT - Application Category, Not Distributed Application Product
                        break;
                    // Any other product type becomes a generic crop protection product with no
                    // category.
                    default:
                        MapGenericProduct(model, p);
                        break;
                }
            }
            // Mixes are mapped in summary order, so a mix whose ingredient is another mix finds it
            // only if that mix comes earlier.
            var tankMixes = _summary.Products.Where(p => p is TankMix).Cast<TankMix>();
            foreach (var prod in tankMixes)
            {
                MapTankMix(model, prod);
            }
        }

        /// <summary>
        /// Returns the catalog product with this product's Guid, or creates a generic
        /// CropProtectionProduct with category None and adds it.
        /// </summary>
        private CropProtectionProduct MapGenericProduct(ApplicationDataModel model, Product prod)
        {
            var cp = model.Catalog.Products.FirstOrDefault(p => p.Id.EqualsBrimetoUniqueId(prod?.Guid)) as CropProtectionProduct;

            if (cp == null)
            {
                cp = new CropProtectionProduct
                {
                    Description = prod.Name,
                    Form = GetADAPTForm(prod.Form),
                    ProductType = ProductTypeEnum.Generic,
                    Category = CategoryEnum.None
                };
                
                cp.Id.AddBrimetoUniqueId(prod.GetOrCreateGuid());
                model.Catalog.Products.Add(cp);
            }
            return cp;
        }

        /// <summary>
        /// Returns the catalog ProductMix with the mix's Guid, or builds one with a component for
        /// each ingredient and adds it to the catalog.
        /// </summary>
        private ProductMix MapTankMix(ApplicationDataModel model, TankMix mix)
        {
            var tankMix = model.Catalog.Products.FirstOrDefault(p => p.Id.EqualsBrimetoUniqueId(mix?.Guid)) as ProductMix;

            if (tankMix == null)
            {
                // Solid mixes are measured in kilograms as mass, every other form in liters as
                // volume; a liquid mix with a recipe quantity of 200 gives 200 L.
                var mixUnits = mix.Form == ProductForm.Solid ? Units.Kg : Units.L;
                var mixDimension = mix.Form == ProductForm.Solid ? UnitOfMeasureDimensionEnum.Mass : UnitOfMeasureDimensionEnum.Volume;
                tankMix = new ProductMix
                {
                    Description = mix.Name,
                    Form = GetADAPTForm(mix.Form),
                    TotalQuantity = mix.RecipeQuantity.GetNumericRepresentationValue(mixUnits, mixDimension),
                    ProductType = ProductTypeEnum.Mix
                };
                
                tankMix.Id.AddBrimetoUniqueId(mix.GetOrCreateGuid());
                
                // Each ingredient becomes a ProductComponent; all are marked as products and none
                // as carriers.
                foreach (var ingredient in mix.Ingredients)
                {
                    var rateUnits = ingredient.MixComponent.Form == ProductForm.Solid ? Units.Kg : Units.L;
                    // Solid ingredients are masses in kilograms, the others volumes in liters.
                    var unitOfMeasureDimension = ingredient.MixComponent.Form == ProductForm.Solid
                        ? UnitOfMeasureDimensionEnum.Mass
                        : UnitOfMeasureDimensionEnum.Volume;
                    
                    var adaptIngredient = new ProductComponent
                    {
                        IngredientId = GetIngredientID(model, ingredient),
                        IsProduct = true,
                        IsCarrier = false,
                        Quantity = ingredient.Quantity.GetNumericRepresentationValue(rateUnits, unitOfMeasureDimension)
                    };

                     tankMix.ProductComponents.Add(adaptIngredient);
                }

                // The mix is added after its components so that it enters the catalog complete.
                model.Catalog.Products.Add(tankMix);
            }
            return tankMix;
        }

        /// <summary>
        /// Finds the catalog reference id of the ingredient's product by Guid and returns -1 when
        /// no catalog product has that Guid, such as a fuel, carrier or commodity, which
        /// MapProducts never adds.
        /// </summary>
        private int GetIngredientID(ApplicationDataModel model, TankMixIngredient ing)
        {
            var ingredient = ing.MixComponent;
            return model.Catalog.Products.FirstOrDefault(c => c.Id.EqualsBrimetoUniqueId(ingredient.Guid))?.Id?.ReferenceId ?? -1;
        }

        /// <summary>
        /// Returns the CropVariety with the seed's Guid, or creates one with category Seed and adds
        /// it; shared by the variety map and MapProducts.
        /// </summary>
        private CropVariety MapSeed(ApplicationDataModel model, Seed seed)
        {
            var adaptSeed = model.Catalog.Products.FirstOrDefault(p => p.Id.EqualsBrimetoUniqueId(seed?.Guid)) as CropVariety;
            if (adaptSeed == null)
            {
                adaptSeed = new CropVariety
                {
                    Description = seed.Name,
                    Form = GetADAPTForm(seed.Form),
                    ProductType = ProductTypeEnum.Variety,
                    Category = CategoryEnum.Seed,
                    CropId = model.Catalog.Crops.FirstOrDefault(c => c.Id.EqualsBrimetoUniqueId(seed.Crop?.Guid))?.Id?.ReferenceId ?? 0
                };

                adaptSeed.Id.AddBrimetoUniqueId(seed.GetOrCreateGuid());

                model.Catalog.Products.Add(adaptSeed);
            }
            return adaptSeed;
        }

        /// <summary>
        /// Returns the chemical's catalog entry by Guid, or adds a new CropProtectionProduct of
        /// type Chemical.
        /// </summary>
        private CropProtectionProduct MapChemical(ApplicationDataModel model, Chemical chem)
        {
            var adaptChem = model.Catalog.Products.FirstOrDefault(p => p.Id.EqualsBrimetoUniqueId(chem?.Guid)) as CropProtectionProduct;
            if (adaptChem == null)
            {
                adaptChem = new CropProtectionProduct
                {
                    Description = chem.Name,
                    Form = GetADAPTForm(chem.Form),
                    ProductType = ProductTypeEnum.Chemical
                };

                adaptChem.Id.AddBrimetoUniqueId(chem.GetOrCreateGuid());

                model.Catalog.Products.Add(adaptChem);
            }
            return adaptChem;
        }

        /// <summary>
        /// Returns the fertilizer's catalog entry by Guid, or adds a new FertilizerProduct of type
        /// Fertilizer.
        /// </summary>
        private FertilizerProduct MapFertilizer(ApplicationDataModel model, Fertilizer fert)
        {
            var adaptFert = model.Catalog.Products.FirstOrDefault(p => p.Id.EqualsBrimetoUniqueId(fert?.Guid)) as FertilizerProduct;
            if (adaptFert == null)
            {
                adaptFert = new FertilizerProduct
                {
                    Description = fert.Name,
                    Form = GetADAPTForm(fert.Form),
                    ProductType = ProductTypeEnum.Fertilizer
                };

                adaptFert.Id.AddBrimetoUniqueId(fert.GetOrCreateGuid());

                model.Catalog.Products.Add(adaptFert);
            }
            return adaptFert;
        }

        /// <summary>
        /// Translates the farm-model product form into ADAPT's form enum.
        /// </summary>
        private ProductFormEnum GetADAPTForm(ProductForm form)
        {
            switch (form)
            {
                case ProductForm.Solid:
                    return ProductFormEnum.Solid;
                case ProductForm.Gas:
                    return ProductFormEnum.Gas;
                // Both slurries are exported as liquids.
                case ProductForm.SlurrySuspended:
                case ProductForm.SlurryNonsuspended:
                case ProductForm.Liquid:
                    return ProductFormEnum.Liquid;
                // Any other form value maps to None.
                default:
                    return ProductFormEnum.None;
            }
        }

        /// <summary>
        /// Adds each implement as a DeviceElement of type Implement, together with an
        /// ImplementConfiguration linked through DeviceElementId.
        /// </summary>
        public void MapImplements(ApplicationDataModel model)
        {
            foreach (var implement in _summary.Implements)
            {
                var adaptImplement = new DeviceElement
                {
                    Description = implement.Name,
                    SerialNumber = implement.SerialNumber,
                    DeviceElementType = DeviceElementTypeEnum.Implement
                };

                adaptImplement.Id.AddBrimetoUniqueId(implement.GetOrCreateGuid());
                model.Catalog.DeviceElements.Add(adaptImplement);

                //create an Implement Configuration for each implement element
                var adaptImplementConfig = new ImplementConfiguration
                {
                    Description = adaptImplement.Description,
                    DeviceElementId = adaptImplement.Id.ReferenceId,
                    Width = implement.Width.GetNumericRepresentationValue(Units.m, RepresentationInstanceList.vrEquipmentWidth),
                    YOffset = implement.LROffset.GetNumericRepresentationValue(Units.m, RepresentationInstanceList.vrLateralOffset)
                };
                model.Catalog.DeviceElementConfigurations.Add(adaptImplementConfig);
            }
        }

        /// <summary>
        /// Adds each vehicle as a Machine DeviceElement with a MachineConfiguration, plus a
        /// manufacturer and device model when those strings are present.
        /// </summary>
        public void MapVehicles(ApplicationDataModel model)
        {
            foreach (var vehicle in _summary.Vehicles)
            {
                var adaptMachine = new DeviceElement()
                {
                    Description = vehicle.Name,
                    DeviceElementType = DeviceElementTypeEnum.Machine
                };

                adaptMachine.Id.AddBrimetoUniqueId(vehicle.GetOrCreateGuid());

                // A new Manufacturer is created for every vehicle that names one, so two vehicles
                // with the same maker give two entries.
                if (!string.IsNullOrEmpty(vehicle.Manufacturer))
                {
                    var man = new Manufacturer
                    {
                        Description = vehicle.Manufacturer
                    };
                    adaptMachine.ManufacturerId = man.Id.ReferenceId;
                    model.Catalog.Manufacturers.Add(man);
                }

                // The model string is handled the same way: one DeviceModel per vehicle that has a
                // non-empty model.
                if (!string.IsNullOrEmpty(vehicle.Model))
                {
                    var adaptModel = new DeviceModel
                    {
                        Description = vehicle.Model
                    };
                    adaptMachine.DeviceModelId = adaptModel.Id.ReferenceId;
                    model.Catalog.DeviceModels.Add(adaptModel);
                }

                model.Catalog.DeviceElements.Add(adaptMachine);

                var adaptMachineConfig = new MachineConfiguration
                {
                    DeviceElementId = adaptMachine.Id.ReferenceId,
                    Description = adaptMachine.Description
                };
                model.Catalog.DeviceElementConfigurations.Add(adaptMachineConfig);
            }
        }

        /// <summary>
        /// Adds one Person per operator, with the operator's name as the combined name and its Guid
        /// as the id.
        /// </summary>
        public void MapOperators(ApplicationDataModel model)
        {
            foreach (var driver in _summary.Operators)
            {
                var person = new Person()
                {
                    CombinedName = driver.Name
                };
                person.Id.AddBrimetoUniqueId(driver.GetOrCreateGuid());

                model.Catalog.Persons.Add(person);
            }
        }

        /// <summary>
        /// Builds one LoggedData per session of every task and replaces the model's LoggedData list
        /// with them.
        /// </summary>
        public void MapTasksToLoggedData(ApplicationDataModel model)
        {
            List<LoggedData> loggedDataList = new List<LoggedData>();

            foreach (var task in _summary.Tasks)
            {
                // The field is found by the task field's Guid; the farm then comes from that
                // field's FarmId, and the grower from the farm, so a missing field leaves all
                // three null.
                var adaptField = model.Catalog.Fields.FirstOrDefault(f => f.Id.EqualsBrimetoUniqueId(task.Field?.Guid));
                var adaptFarm = adaptField != null ? model.Catalog.Farms.FirstOrDefault(o => adaptField.FarmId.HasValue && o.Id.ReferenceId == adaptField.FarmId.Value) : null;

                foreach (Session session in task.Sessions)
                {
                    LoggedData loggedData = new LoggedData
                    {
                        Description = session.Name,
                        FieldId = adaptField?.Id.ReferenceId,
                        FarmId = adaptFarm?.Id.ReferenceId,
                        GrowerId = adaptFarm?.GrowerId,
                    };
                    loggedData.Id.AddBrimetoUniqueId(session.GetOrCreateGuid());

                    // Start and end are each added to the catalog and to the LoggedData, giving
                    // every session two TimeScopes.
                    TimeScope timeStart = new TimeScope() { DateContext = DateContextEnum.Start, TimeStamp1 = session.StartUTC };
                    model.Catalog.TimeScopes.Add(timeStart);
                    loggedData.TimeScopes.Add(timeStart);
                    TimeScope timeEnd = new TimeScope() { DateContext = DateContextEnum.End, TimeStamp1 = session.EndUTC };
                    model.Catalog.TimeScopes.Add(timeEnd);
                    loggedData.TimeScopes.Add(timeEnd);

                    // Operation data for all data sets of the session, from MapSession.
                    loggedData.OperationData = MapSession(task, session, model);

                    loggedDataList.Add(loggedData);
                }
            }
            model.Documents.LoggedData = loggedDataList;
        }

        /// <summary>
        /// Concatenates the operation data produced by MapDataSet for each data set of the session,
        /// in data-set order.
        /// </summary>
        private IEnumerable<OperationData> MapSession(Task task, Session session, ApplicationDataModel model)
        {
            var opDataList = new List<OperationData>();

            foreach (var dataSet in session.DataSets)
            {
                opDataList.AddRange(MapDataSet(task, session, dataSet, model));
            }

            return opDataList;
        }

        /// <summary>
        /// Groups a data set's samples by product and returns one OperationData for the samples
        /// without a single product, when there are any, followed by one for each product.
        /// </summary>
        private IEnumerable<OperationData> MapDataSet(Task task, Session session, DataSet dataSet, ApplicationDataModel model)
        {
            var opDataList = new List<OperationData>();

            // The working data built here is shared by every OperationData from this data set and
            // by all their spatial records.
            var sensorWorkingDataMap = MapDataSetSensors(dataSet);

            var noProductRecords = new List<SpatialRecord>();
            var productRecords = new Dictionary<Product, List<SpatialRecord>>();

            foreach (var sample in dataSet.Samples)
            {
                var products = sample.SampleValues.Where(o => o.Product != null).Select(o => o.Product).Distinct();
                // A sample belongs to a product only when exactly one distinct product appears
                // among its values; values with products A and A give A, values with A and B or no
                // product at all put the sample in the no-product group.
                var product = products.Count() == 1 ? products.First() : null;

                if (product != null)
                {
                    if (!productRecords.ContainsKey(product))
                    {
                        productRecords.Add(product, new List<SpatialRecord>());
                    }

                    productRecords[product].Add(MapSample(sample, sensorWorkingDataMap));
                }
                else
                {
                    noProductRecords.Add(MapSample(sample, sensorWorkingDataMap));
                }
            }

            if (noProductRecords.Any())
            {
                var opData = new OperationData
                {
                    OperationType = GetOperationType(task.Type),
                    GetSpatialRecords = () =>
                    {
                        return noProductRecords;
                    },
                    SpatialRecordCount = noProductRecords.Count,
                    MaxDepth = 0,
                };
                // Set after construction because the lambda refers to opData itself; the
                // device-element uses are created only when the delegate is called.
                opData.GetDeviceElementUses = (operationDataId) => { return CreateDeviceElementUses(model, session, sensorWorkingDataMap, opData); };

                opDataList.Add(opData);
            }

            foreach (var pair in productRecords)
            {
                var opData = new OperationData
                {
                    ProductId = model.Catalog.Products.FirstOrDefault(p => p.Id.EqualsBrimetoUniqueId(pair.Key?.Guid))?.Id?.ReferenceId,
                    OperationType = GetOperationType(task.Type),
                    GetSpatialRecords = () =>
                    {
                        return pair.Value;
                    },
                    SpatialRecordCount = pair.Value.Count,
                    MaxDepth = 0,
                };
                opData.GetDeviceElementUses = (operationDataId) => { return CreateDeviceElementUses(model, session, sensorWorkingDataMap, opData); };

                opDataList.Add(opData);
            }

            return opDataList;
        }

        /// <summary>
        /// Creates one NumericWorkingData for each distinct sensor used in the data set, with the
        /// sensor's units and numeric representation.
        /// </summary>
        private Dictionary<Sensor, NumericWorkingData> MapDataSetSensors(DataSet dataSet)
        {
            Dictionary<Sensor, NumericWorkingData> sensorWorkingDataMap = new Dictionary<Sensor, NumericWorkingData>();

            //Task.DataPaths has groups of sensor types, but this information doesn't help with the creation of WorkingData instances
            //so that's ignored.
            foreach (Sensor sensor in dataSet.SensorUses.Select(s => s.Sensor).Distinct())
            {
                NumericWorkingData workingData = new NumericWorkingData()
                {
                    UnitOfMeasure = sensor.Units.ToAdapt(),
                    Representation = sensor.GetNumericRepresentation(),
                };

                // The working-data id is a string made of the sensor key followed by the sensor
                // type.
                workingData.Id.AddBrimetoUniqueId($"{sensor.Key}{sensor.SensorType}", IdTypeEnum.String, null);

                sensorWorkingDataMap.Add(sensor, workingData);
            }
            return sensorWorkingDataMap;
        }

        /// <summary>
        /// Converts one sample into a SpatialRecord with its timestamp, geometry and meter values.
        /// </summary>
        private SpatialRecord MapSample(Sample sample, Dictionary<Sensor, NumericWorkingData> sensorWorkingDataMap)
        {
            SpatialRecord sr = new SpatialRecord()
            {
                Timestamp = sample.CreatedUTC,
            };

            //Geometry
            SetSpatialRecordGeo(sr, sample.Geometry);

            //Meter values
            SetMeterValues(sr, sample.SampleValues.ToList(), sensorWorkingDataMap);

            return sr;
        }

        /// <summary>
        /// Stores each sample value as a meter value on the working data of its sensor, converted
        /// to that working data's unit and representation.
        /// </summary>
        private void SetMeterValues(SpatialRecord sr, List<SampleValue> sampleValues, Dictionary<Sensor, NumericWorkingData> sensors)
        {
            foreach (var sv in sampleValues)
            {
                // The indexer throws when the value's sensor is not among the data set's sensor
                // uses, since only those sensors have working data.
                var w = sensors[sv.SensorUseValue.SensorUse.Sensor];

                // Only the first value for a sensor is kept; later values in the same sample for
                // that sensor are ignored.
                if (w != null && sr.GetMeterValue(w) == null)
                {
                    var r = w.Representation as NumericRepresentation;
                    NumericRepresentationValue converted = sv.SensorUseValue.Value.GetNumericRepresentationValue(w.UnitOfMeasure, r);
                    sr.SetMeterValue(w, converted);
                }
            }
        }

        /// <summary>
        /// Sets the record's geometry from a point, polygon or multipolygon; any other geometry
        /// type leaves it unset.
        /// </summary>
        private void SetSpatialRecordGeo(SpatialRecord sr, Brimeto.Ag.FarmModel.Spatial.IGeometry geo)
        {
            if (geo is Brimeto.Ag.FarmModel.Spatial.Point)
            {
                sr.Geometry = ((Brimeto.Ag.FarmModel.Spatial.Point)geo).ConvertPoint();
            }
            else if (geo is Brimeto.Ag.FarmModel.Spatial.Polygon)
            {
                sr.Geometry = ((Brimeto.Ag.FarmModel.Spatial.Polygon)geo).ConvertPolygon();
            }
            else if (geo is Brimeto.Ag.FarmModel.Spatial.MultiPolygon)
            {
                sr.Geometry = ((Brimeto.Ag.FarmModel.Spatial.MultiPolygon)geo).ConvertMultiPoly();
            }
        }

        /// <summary>
        /// Returns a single DeviceElementUse at depth 0 that ties the operation to the shared
        /// sensor configuration and exposes the data set's working data.
        /// </summary>
        private List<DeviceElementUse> CreateDeviceElementUses(ApplicationDataModel model, Session session, Dictionary<Sensor, NumericWorkingData> sensors, OperationData opData)
        {
            List<DeviceElementUse> deviceElementUses = new List<DeviceElementUse>();

            // One sensor device element and configuration are created lazily, added to the
            // catalog and shared by every operation in this writer.
            if (_sensorDeviceElement == null)
            {
                _sensorDeviceElement = new DeviceElement()
                {
                    DeviceElementType = DeviceElementTypeEnum.Sensor
                };
                _sensorDeviceElementConfig = new MachineConfiguration()
                {
                    DeviceElementId = _sensorDeviceElement.Id.ReferenceId
                };
                model.Catalog.DeviceElements.Add(_sensorDeviceElement);
                model.Catalog.DeviceElementConfigurations.Add(_sensorDeviceElementConfig);
            }

            deviceElementUses.Add(new DeviceElementUse()
            {
                OperationDataId = opData.Id.ReferenceId,
                Depth = 0,
                DeviceConfigurationId = _sensorDeviceElementConfig.Id.ReferenceId,
                GetWorkingDatas = () => { return sensors.Values; }
            });

            return deviceElementUses;
        }

        /// <summary>
        /// Picks an ADAPT operation type from flags, checking in a fixed order: spraying,
        /// spreading, planting, harvest, land prep, scouting. A task flagged both Planting and
        /// Spraying therefore becomes CropProtectionApplication. With none of these flags the
        /// result is Unknown.
        /// </summary>
        private OperationTypeEnum GetOperationType(TaskType type)
        {
            if (type.HasFlag(TaskType.Spraying))
            {
                return OperationTypeEnum.CropProtectionApplication;
            }
            else if (type.HasFlag(TaskType.Spreading))
            {
                return OperationTypeEnum.FertilizerApplication;
            }
            else if (type.HasFlag(TaskType.Planting))
            {
                return OperationTypeEnum.Planting;
            }
            else if (type.HasFlag(TaskType.Harvest))
            {
                return OperationTypeEnum.Harvesting;
            }
            else if (type.HasFlag(TaskType.LandPrep))
            {
                return OperationTypeEnum.Tillage;
            }
            else if (type.HasFlag(TaskType.Scouting))
            {
                return OperationTypeEnum.Scouting;
            }

            return OperationTypeEnum.Unknown;
        }
        #endregion

        #region Work Orders
        /// <summary>
        /// Builds an ADAPT WorkOrder for each farm-model work order, with its grower, farm, field,
        /// crops, person roles and a prescription built from its Rx map, and sets the model's work
        /// order and work item lists.
        /// </summary>
        private void MapWorkOrders(ApplicationDataModel model, ICollection<WorkOrder> fmWorkOrders)
        {
            var workOrders = new List<AgGateway.ADAPT.ApplicationDataModel.Documents.WorkOrder>();
            var workItems = new List<WorkItem>();


            var woCounter = 0;
            foreach (var fmWorkOrder in fmWorkOrders)
            {
                // Crop Guids come only from channel products that are commodities with a crop
                // grown; null and empty Guids are dropped.
                var rxMapChannelCropsGuids = fmWorkOrder.RxMap.Channels.Select(ch => (ch.Product as Commodity)?.CropGrown?.Guid).Where(k => k != null && k != Guid.Empty).Select(k => k.Value);

                var operatorGuids = fmWorkOrder.Operators.Where(op => op.Guid.HasValue).Select(op => op.Guid.Value).ToList();
                // The responsible operator is added to the operator list when it has a Guid, so it
                // also contributes person roles.
                if (fmWorkOrder.ResponsibleOperator?.Guid != null)
                {
                    operatorGuids.Add(fmWorkOrder.ResponsibleOperator.Guid.Value);
                }
                var personRoleIds = new List<int>();
                foreach (var operatorGuid in operatorGuids)
                {
                    var refId = model.Catalog.Persons.Select(p => p.Id).GetReferenceId(operatorGuid);
                    var personRoles = model.Catalog.PersonRoles.Where(pr => pr.PersonId == refId);
                    if (personRoles.Any())
                    {
                        // Role ids are distinct per person, but an operator listed twice or also
                        // named as responsible adds the same roles again.
                        personRoleIds = personRoleIds.Concat(personRoles.Select(pr => pr.Id.ReferenceId).Distinct()).ToList();
                    }
                }

                var prescription = MapPrescription(model, fmWorkOrder.RxMap);
                var workOrderOp = new WorkItemOperation
                {
                    OperationType = OperationTypeEnum.Unknown,
                    PrescriptionId = prescription.Id.ReferenceId
                };
                var workItem = new WorkItem
                {
                    GrowerId = model.Catalog.Growers.Select(g => g.Id).GetReferenceId(fmWorkOrder.Field?.Farm?.Client?.Guid),
                    FarmId = model.Catalog.Farms.Select(f => f.Id).GetReferenceId(fmWorkOrder.Field?.Farm?.Guid),
                    FieldId = model.Catalog.Fields.Select(f => f.Id).GetReferenceId(fmWorkOrder.Field?.Guid),
                    PeopleRoleIds = personRoleIds,
                    StatusUpdates = new List<StatusUpdate>
                    {
                        new StatusUpdate
                        {
                            // Each work item starts as Planned, stamped with the current UTC time.
                            Status = WorkStatusEnum.Planned,
                            TimeStamp = DateTime.UtcNow
                        }
                    },
                    WorkItemPriority = WorkItemPriorityEnum.Normal,
                    WorkItemOperationIds = new List<int> {workOrderOp.Id.ReferenceId}
                };

                var workOrder = new AgGateway.ADAPT.ApplicationDataModel.Documents.WorkOrder
                {
                    Description = fmWorkOrder.Name,
                    GrowerId = workItem.GrowerId,
                    FarmIds = workItem.FarmId.HasValue ? new List<int>{ workItem.FarmId.Value } : new List<int>() ,
                    FieldIds = workItem.FieldId.HasValue ? new List<int> { workItem.FieldId.Value } : new List<int>(),
                    EstimatedArea = fmWorkOrder.Field?.MappableArea?.GetNumericRepresentationValue(Units.m2, UnitOfMeasureDimensionEnum.Area),
                    CropIds = model.Catalog.Crops.Select(c => c.Id).GetReferenceIds(rxMapChannelCropsGuids),
                    PersonRoleIds = personRoleIds,
                    TimeScopes = new List<TimeScope>
                    {
                        new TimeScope
                        {
                            // The work order's start time is stored as a TimeScope with the
                            // ExpiryDate context.
                            DateContext = DateContextEnum.ExpiryDate,
                            TimeStamp1 = fmWorkOrder.StartUtc,
                        }
                    }
                };
                // Work orders get sequential ids "1", "2" and so on from the counter instead of a
                // farm-model Guid.
                workOrder.Id.AddBrimetoUniqueId((++woCounter).ToString(), IdTypeEnum.LongInt, "workorder");

                workOrders.Add(workOrder);
            }

            model.Documents.WorkOrders = workOrders;
            model.Documents.WorkItems = workItems;
        }

        /// <summary>
        /// Builds a VectorPrescription for an Rx map and appends it to the catalog's prescriptions;
        /// returns null when there is no map.
        /// </summary>
        private Prescription MapPrescription(ApplicationDataModel model, RxMap fmRxMap)
        {
            if (fmRxMap == null)
            {
                return null;
            }
                

            //Vector for now
            var adaptRx = new VectorPrescription
            {
                FieldId = model.Catalog.Fields.Select(f => f.Id).GetReferenceId(fmRxMap.Field?.Guid) ?? 0,
                OperationType = OperationTypeEnum.Unknown,
                ProductIds = new List<int>(),
                RxProductLookups = new List<RxProductLookup>(),
                BoundingBox = fmRxMap.Polygons.Select(p => p.Geometry).GetBoundingBox(),
                RxShapeLookups = new List<RxShapeLookup>()
            };

            // Each distinct channel product found in the catalog adds its id and a lookup whose
            // representation is a target rate in the product's rate units; products not in the
            // catalog are skipped.
            foreach (var fmProduct in fmRxMap.Channels.Select(c => c.Product).Distinct())
            {
                var adaptProduct = model.Catalog.Products.FirstOrDefault(p => p.Id.EqualsBrimetoUniqueId(fmProduct.Guid));
                if (adaptProduct != null)
                {
                    adaptRx.ProductIds.Add(adaptProduct.Id.ReferenceId);

                    adaptRx.RxProductLookups.Add(new RxProductLookup
                    {
                        ProductId = adaptProduct.Id.ReferenceId,
                        Representation = SensorType.ProductTargetRate.GetNumericRepresentation(fmProduct.Units.ToRateUnits()),
                        UnitOfMeasure = fmProduct.Units.ToAdapt()
                    });
                }
            }

            foreach (var fmPolygon in fmRxMap.Polygons)
            {
                var shape = new RxShapeLookup
                {
                    Shape = fmPolygon.Geometry.ConvertMultiPoly()
                };
                shape.Rates = new List<RxRate>();
            }

            // Reuses the catalog's list when it is a List<Prescription>; otherwise starts a new
            // list, which then replaces the property.
            var prescriptions = model.Catalog.Prescriptions as List<Prescription> ?? new List<Prescription>();
            prescriptions.Add(adaptRx);
            model.Catalog.Prescriptions = prescriptions;

            return adaptRx;
        }
        #endregion

    }
}
