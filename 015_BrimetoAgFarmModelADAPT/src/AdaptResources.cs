/*
 * Copies records from an ADAPT catalog into the farm model Summary: growers become clients, and
 * the catalog's farms, fields with boundaries and guidance, crops, products, operators and
 * equipment follow. Every mapper builds a string key from the first unique id if one exists,
 * otherwise from the reference id as text. It skips any item whose key is already in the matching
 * Summary list and tries to parse the key as a GUID. Farms, fields and seeds point at clients,
 * farms and crops through Summary lookups that are given the catalog. Within MapProducts, tank
 * mixes are deferred until every other product is added, because their ingredients are found by
 * key in Summary.Products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using Brimeto.Ag.FarmModel.Guidance;
using AgGateway.ADAPT.Representation.UnitSystem;
using AgGateway.ADAPT.Representation.UnitSystem.ExtensionMethods;

namespace Brimeto.Ag.FarmModel.ADAPT
{
    public static class AdaptResources
    {
        #region Maps

        /// <summary>
        /// Adds one Client per grower not yet present. For example, a grower with no unique ids and
        /// reference id 12 gets key "12", while one with unique ids uses the first one's Id.
        /// </summary>
        public static void MapClients(List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Grower> growers, Summary summary)
        {
            foreach (var g in growers)
            {
                var key = (g.Id.UniqueIds.Count > 0) ? g.Id.UniqueIds[0].Id : g.Id.ReferenceId.ToString();
                // The check runs against the growing Clients list, so a repeated key later in the
                // same grower list is also skipped and the first grower wins.
                if (!summary.Clients.Any(c => c.Key == key))
                {
                    Guid guidKey;
                    // The TryParse result is ignored, so a key such as "12" that is not a GUID
                    // leaves guidKey as Guid.Empty instead of stopping the mapping.
                    Guid.TryParse(key, out guidKey);
                    summary.Clients.Add(new Client(key)
                    {
                        Guid = guidKey,
                        Name = g.Name
                    });
                }
            }
        }

        

        /// <summary>
        /// Adds a Farm per new key, named from the catalog Description, with its Client resolved
        /// from the farm's grower reference id through Summary.GetClient.
        /// </summary>
        public static void MapFarms(AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog, Summary summary)
        {
            foreach (var f in catalog.Farms)
            {
                var key = (f.Id.UniqueIds.Count > 0) ? f.Id.UniqueIds[0].Id : f.Id.ReferenceId.ToString();
                if (!summary.Farms.Any(c => c.Key == key))
                {
                    Guid guidKey;
                    Guid.TryParse(key, out guidKey);
                    summary.Farms.Add(new Farm(key)
                    {
                        Guid = guidKey,
                        Name = f.Description,
                        Client = summary.GetClient(f.GrowerId, catalog)
                    });
                }
            }
        }

        /// <summary>
        /// Adds a Field per new key, with tillable area in hectares, the matching boundary
        /// converted to a multipolygon, and its guidance groups built by MapFieldGuidance.
        /// </summary>
        public static void MapFieldData(List<AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries.FieldBoundary> boundaries, 
            AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog, Summary summary)
        {
            foreach (var field in catalog.Fields)
            {
                var key = (field.Id.UniqueIds.Count > 0) ? field.Id.UniqueIds[0].Id : field.Id.ReferenceId.ToString();
                if (!summary.Fields.Any(f => f.Key == key))
                {
                    Guid guidKey;
                    Guid.TryParse(key, out guidKey);

                    // Area starts at 0, and 0 is stored as a null TillableArea. So a field with no
                    // Area, or one that converts to exactly 0 ha, ends up with no area value.
                    double? area = 0;
                    if (field.Area != null)
                    {
                        var areaVal = field.Area.Value;
                        // The catalog value keeps whatever unit it carries and is converted to the
                        // "ha" unit taken from the unit system manager.
                        var unit = InternalUnitSystemManager.Instance.UnitOfMeasures["ha"];
                        area = areaVal.ConvertToUnit(unit);
                    }
                    // Boundaries are matched on the field's reference id, not on its key. Only the
                    // first match is used; with none, Boundary becomes null through the
                    // null-conditional calls below.
                    var boundary = boundaries.FirstOrDefault(b => b.FieldId == field.Id.ReferenceId);
                    summary.Fields.Add(new Field(key)
                    {
                        Guid = guidKey,
                        Farm = summary.GetFarm(field.FarmId, catalog),
                        Name = field.Description,
                        Boundary = boundary?.SpatialData?.ConvertMultiPolygon(),
                        GuidanceGroups = MapFieldGuidance(summary, field.GuidanceGroupIds, catalog),
                        TillableArea = (area == 0) ? null : area
                    });
                }
            }
        }

        /// <summary>
        /// Builds one PatternGroup per guidance group id that exists in the catalog and silently
        /// skips ids with no match. Each group's pattern ids are resolved the same way. Only AB
        /// lines, AB curves, center pivots and spirals are converted; any other pattern type is
        /// dropped. Patterns and groups are keyed by their reference id as text, unlike the
        /// unique-id rule used elsewhere.
        /// </summary>
        private static IList<PatternGroup> MapFieldGuidance(Summary summary, List<int> guidanceGroupIds, 
            AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog)
        {
            IList<PatternGroup> groups = new List<PatternGroup>();
            foreach (var guidanceGroupId in guidanceGroupIds)
            {
                var group = catalog.GuidanceGroups.Find(g => g.Id.ReferenceId == guidanceGroupId);
                if (group != null)
                {
                    IList<Pattern> patterns = new List<Pattern>();
                    foreach (var patternId in group.GuidancePatternIds)
                    {
                        var pattern = catalog.GuidancePatterns.Find(c => c.Id.ReferenceId == patternId);
                        if (pattern != null)
                        {
                            switch (pattern.GuidancePatternType)
                            {
                                case AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePatternTypeEnum.AbLine:
                                    // The cast relies on the pattern's concrete class agreeing
                                    // with its GuidancePatternType.
                                    var line = (AgGateway.ADAPT.ApplicationDataModel.Guidance.AbLine)pattern;
                                    var abline = new ABLine(patternId.ToString())
                                    {
                                        Name = line.Description,
                                        A = line.A.ConvertPoint(),
                                        B = line.B.ConvertPoint()
                                    };
                                    patterns.Add(abline);
                                    break;
                                case AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePatternTypeEnum.AbCurve:
                                    var curve = (AgGateway.ADAPT.ApplicationDataModel.Guidance.AbCurve) pattern;
                                    var newCurve = new Curve(patternId.ToString())
                                    {
                                        Name = curve.Description
                                    };
                                    // Every line string in the curve's shape is flattened into one
                                    // point list, in order. For example, two line strings of 3 and
                                    // 4 points give a 7-point Curve.
                                    foreach (var lineStr in curve.Shape)
                                    {
                                        foreach (var point in lineStr.Points)
                                        {
                                            newCurve.Points.Add(point.ConvertPoint());
                                        }
                                    }
                                    patterns.Add(newCurve);
                                    break;
                                case AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePatternTypeEnum.CenterPivot:
                                    var pivot = (AgGateway.ADAPT.ApplicationDataModel.Guidance.CenterPivot)pattern;
                                    // The pivot's start point becomes A and its end point becomes
                                    // B, with the center kept separately.
                                    var fmpiv = new Pivot(patternId.ToString())
                                    {
                                        Name = pivot.Description,
                                        A = pivot.StartPoint.ConvertPoint(),
                                        Center = pivot.Center.ConvertPoint(),
                                        B = pivot.EndPoint.ConvertPoint()
                                    };
                                    patterns.Add(fmpiv);
                                    break;
                                case AgGateway.ADAPT.ApplicationDataModel.Guidance.GuidancePatternTypeEnum.Spiral:
                                    var spiral = (AgGateway.ADAPT.ApplicationDataModel.Guidance.Spiral)pattern;
                                    var fmStr = new Spiral(patternId.ToString())
                                    {
                                        Name = spiral.Description
                                    };
                                    // A spiral's shape is a single line string, so its points are
                                    // copied straight across.
                                    foreach (var point in spiral.Shape.Points)
                                    {
                                        fmStr.Points.Add(point.ConvertPoint());
                                    }
                                    patterns.Add(fmStr);
                                    break;
                            }
                        }
                    }
                    // A group is still added when none of its patterns resolved or converted, and
                    // then it has an empty pattern list.
                    var key = guidanceGroupId.ToString();
                    groups.Add(new PatternGroup(key, patterns));
                }
            }
            return groups;
        }

        /// <summary>
        /// Registers each catalog crop with a new key through GetOrCreateCrop, which also creates
        /// the matching commodity.
        /// </summary>
        public static void MapCrops(List<AgGateway.ADAPT.ApplicationDataModel.Products.Crop> catalogCrops, 
            Summary summary)
        {
            foreach (var c in catalogCrops)
            {
                var key = c.Id.UniqueIds.Count > 0 ? c.Id.UniqueIds[0].Id : c.Id.ReferenceId.ToString();
                var name = c.Name;
                if (summary.Crops.Any(crop => crop.Key == key)) continue;
                summary.GetOrCreateCrop(key, name);
            }
        }

        /// <summary>
        /// Returns the crop with this key, creating it if needed. A null or empty key returns null
        /// and adds nothing. An existing crop is returned unchanged, even if the name or master
        /// crop passed in differ.
        /// </summary>
        public static Crop GetOrCreateCrop(this Summary fmSummary, string key, string name, MasterCrop? masterCrop = null)
        {
            if (string.IsNullOrEmpty(key)) return null;
            var crop = fmSummary.Crops.FirstOrDefault(c => c.Key == key);
            if (crop == null)
            {
                crop = new Crop(key)
                {
                    Name = name,
                    MasterCrop = masterCrop
                };
                fmSummary.Crops.Add(crop);
                // Each newly created crop gets a Commodity product with the same key and name, so
                // it can be found in Summary.Products.
                fmSummary.GetOrCreateCommodity(key, name, crop);
            }
            return crop;
        }

        /// <summary>
        /// Returns the Commodity with this key from Summary.Products, creating one measured in
        /// kilograms and tied to the crop if absent. It returns null for an empty key or a null
        /// crop.
        /// </summary>
        public static Commodity GetOrCreateCommodity(this Summary fmSummary, string key, string name, Crop fmCrop)
        {
            if (string.IsNullOrEmpty(key) || fmCrop == null) return  null;
            // The p?.Key form lets null entries in Products be passed over instead of throwing.
            Commodity commodity = fmSummary.Products.FirstOrDefault(p => p?.Key == key) as Commodity;
            if (commodity == null)
            {
                commodity = new Commodity(key)
                {
                    Name = name,
                    Units = Units.Kg,
                    CropGrown = fmCrop
                };
                fmSummary.Products.Add(commodity);
            }
            return commodity;
        }

        /// <summary>
        /// Sends each catalog product to a type-specific mapper by ProductType. Any type not listed
        /// falls to the generic Product mapper.
        /// </summary>
        public static void MapProducts(AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog, Summary summary)
        {
            var products = catalog.Products;

            var mixes = new List<AgGateway.ADAPT.ApplicationDataModel.Products.ProductMix>();

            foreach (var product in products)
            {
                switch (product.ProductType)
                {
                    case ProductTypeEnum.Chemical:
                        MapChemical(product, summary);
                        break;
                    case ProductTypeEnum.Fertilizer:
                        MapFertilizer(product, summary);
                        break;
                    case ProductTypeEnum.Variety:
                        MapSeed(product as CropVariety, summary, catalog);
                        break;
                    case ProductTypeEnum.Mix:
                        // Mixes are held back and mapped after this loop, because their
                        // ingredients are looked up among products the loop has already added. An
                        // ingredient appearing later in the catalog would otherwise not be found.
                        mixes.Add(product as AgGateway.ADAPT.ApplicationDataModel.Products.ProductMix);
                        break;
                    default:
                        MapProduct(product, summary);
                        break;

                }
            }

            // map tank mixes
            MapTankMixes(mixes, summary, catalog);


        }

        /// <summary>
        /// Adds a generic Product for a new key, taking its form from the product's GetProductForm
        /// extension.
        /// </summary>
        private static void MapProduct(AgGateway.ADAPT.ApplicationDataModel.Products.Product prod, Summary summary)
        {
            var key = (prod.Id.UniqueIds.Count > 0) ? prod.Id.UniqueIds[0].Id : prod.Id.ReferenceId.ToString();
            if (summary.Products.Any(s => s.Key == key)) return;
            Guid guidKey;
            Guid.TryParse(key, out guidKey);
            summary.Products.Add(new Product(key)
            {
                Guid = guidKey,
                Name = prod.Description,
                Form = prod.GetProductForm()
            });
        }

        /// <summary>
        /// Adds a Seed for a new key, with its crop resolved from the variety's CropId through
        /// Summary.GetCrop.
        /// </summary>
        private static void MapSeed(AgGateway.ADAPT.ApplicationDataModel.Products.CropVariety vrty, Summary summary, 
            AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog)
        {
            var key = (vrty.Id.UniqueIds.Count > 0) ? vrty.Id.UniqueIds[0].Id : vrty.Id.ReferenceId.ToString();
            if (summary.Products.Any(s => s.Key == key)) return;
            Guid guidKey;
            Guid.TryParse(key, out guidKey);
            summary.Products.Add(new Seed(key)
            {
                Guid = guidKey,
                Name = vrty.Description,
                Crop = summary.GetCrop(vrty.CropId, catalog),
                Form = vrty.GetProductForm()
            });
        }

        private static void MapChemical(AgGateway.ADAPT.ApplicationDataModel.Products.Product chem, Summary summary)
        {
            var key = (chem.Id.UniqueIds.Count > 0) ? chem.Id.UniqueIds[0].Id : chem.Id.ReferenceId.ToString();
            if (summary.Products.Any(s => s.Key == key)) return;
            Guid guidKey;
            Guid.TryParse(key, out guidKey);
            summary.Products.Add(new Chemical(key)
            {
                Guid = guidKey,
                Name = chem.Description,
                Form = chem.GetProductForm()
            });
        }

        /// <summary>
        /// Adds a Fertilizer for a new key, with its units derived from the product form through
        /// GetTafmUnits.
        /// </summary>
        private static void MapFertilizer(AgGateway.ADAPT.ApplicationDataModel.Products.Product fert, Summary summary)
        {
            var key = (fert.Id.UniqueIds.Count > 0) ? fert.Id.UniqueIds[0].Id : fert.Id.ReferenceId.ToString();
            if (summary.Products.Any(s => s.Key == key)) return;
            var productForm = fert.GetProductForm();
            Guid guidKey;
            Guid.TryParse(key, out guidKey);
            summary.Products.Add(new Fertilizer(key)
            {
                Guid = guidKey,
                Name = fert.Description,
                Form = productForm,
                Units = productForm.GetTafmUnits()
            });
        }

        /// <summary>
        /// Turns an ingredient reference id into the same kind of key the product mappers used, so
        /// the lookup in MapTankMixes can match. For example, id 7 missing from the catalog, or
        /// present without unique ids, gives key "7".
        /// </summary>
        private static string GetIngredientKey(int ingredientId, AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog)
        {
            var ingredient = catalog.Products.FirstOrDefault(p => p.Id.ReferenceId == ingredientId);
            return (ingredient != null && ingredient.Id.UniqueIds.Count > 0) ? ingredient.Id.UniqueIds[0].Id : ingredientId.ToString();
        }

        /// <summary>
        /// Adds a TankMix for each new key. Its form comes from the local GetProductForm, its
        /// recipe quantity is the numeric value of TotalQuantity, and it has one ingredient per
        /// product component.
        /// </summary>
        private static void MapTankMixes(IEnumerable<AgGateway.ADAPT.ApplicationDataModel.Products.ProductMix> mixes,
            Summary summary, AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog)
        {
            foreach (var mix in mixes)
            {
                var key = (mix.Id.UniqueIds.Count > 0) ? mix.Id.UniqueIds[0].Id : mix.Id.ReferenceId.ToString();
                if (summary.Products.Any(p => p.Key == key)) continue;
                Guid guidKey;
                Guid.TryParse(key, out guidKey);
                var tankMix = new TankMix(key)
                {
                    Guid = guidKey,
                    Name = mix.Description,
                    Form = GetProductForm(mix.Form),
                    RecipeQuantity = mix.TotalQuantity.Value.Value
                };

                foreach (var comp in mix.ProductComponents)
                {
                    var ingredientKey = GetIngredientKey(comp.IngredientId, catalog);
                    // MixComponent is null when no product with the ingredient key is in
                    // Summary.Products. The ingredient and its quantity are still kept.
                    var bi = new TankMixIngredient
                    {
                        Quantity = comp.Quantity.Value.Value,
                        MixComponent = summary.Products.FirstOrDefault(p => p.Key == ingredientKey)
                    };
                    tankMix.Ingredients.Add(bi);
                }

                // The mix is added only after all its ingredients are built, so it never matches
                // its own ingredient lookup.
                summary.Products.Add(tankMix);
            }
        }

        /// <summary>
        /// Adds an Operator per new person key, using the person's CombinedName as the name.
        /// </summary>
        public static void MapOperators(List<AgGateway.ADAPT.ApplicationDataModel.Logistics.Person> catalogPersons, 
            Summary summary)
        {
            foreach (var o in catalogPersons)
            {
                var key = (o.Id.UniqueIds.Count > 0) ? o.Id.UniqueIds[0].Id : o.Id.ReferenceId.ToString();
                if (!summary.Operators.Any(p => p.Key == key))
                {
                    Guid guidKey;
                    Guid.TryParse(key, out guidKey);
                    summary.Operators.Add(new Operator(key)
                    {
                        Guid = guidKey,
                        Name = o.CombinedName
                    });
                }
            }
        }

        /// <summary>
        /// Only Implement and Machine elements are mapped, to implements and vehicles; every other
        /// element type is ignored.
        /// </summary>
        public static void MapEquipment(List<AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElement> deviceElements, 
            Summary summary, AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog)
        {
            foreach (var step in deviceElements)
            {
                if (step.DeviceElementType == AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElementTypeEnum.Implement)
                {
                    MapImplement(step, summary);
                }
                else if (step.DeviceElementType == AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElementTypeEnum.Machine)
                {
                    MapMachine(step, summary, catalog);
                }
            }
        }

        /// <summary>
        /// Adds a Vehicle for a new key, skipping elements with no Description. It attaches the
        /// manufacturer and model descriptions found by reference id, and a type derived from the
        /// classification code.
        /// </summary>
        private static void MapMachine(AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElement element, Summary summary,
            AgGateway.ADAPT.ApplicationDataModel.MITEVEX.Catalog catalog)
        {
            var key = (element.Id.UniqueIds.Count > 0) ? element.Id.UniqueIds[0].Id : element.Id.ReferenceId.ToString();
            if (summary.Vehicles.Any(v => v.Key == key)) return;
            if (element.Description == null) return;
            // Manufacturer stays "" when the catalog lists no manufacturers. It becomes null when
            // some are listed but none matches the element.
            string manufacturer = "";
            if (catalog.Manufacturers.Count > 0)
            {
                manufacturer = catalog.Manufacturers.FirstOrDefault(m => m.Id.ReferenceId == element.ManufacturerId)
                    ?.Description;
            }
            // With no matching device model, Model is left null through the null-conditional
            // below.
            var model =
                catalog.DeviceModels.FirstOrDefault(d => d.Id.ReferenceId == element.DeviceModelId);
            Guid guidKey;
            Guid.TryParse(key, out guidKey);
            summary.Vehicles.Add(new Vehicle(key)
            {
                Guid = guidKey,
                Name = element.Description,
                Model = model?.Description,
                Manufacturer = manufacturer,
                Type = GetVehicleType(element.DeviceClassification.Value.Code)
            });
        }

        /// <summary>
        /// Adds an Implement for a new key, carrying the serial number, and skips elements with no
        /// Description.
        /// </summary>
        private static void MapImplement(AgGateway.ADAPT.ApplicationDataModel.Equipment.DeviceElement element, Summary summary)
        {
            var key = (element.Id.UniqueIds.Count > 0) ? element.Id.UniqueIds[0].Id : element.Id.ReferenceId.ToString();
            if (summary.Implements.Any(v => v.Key == key)) return;
            if (element.Description == null) return;
            Guid guidKey;
            Guid.TryParse(key, out guidKey);
            summary.Implements.Add(new Implement(key)
            {
                Guid = guidKey,
                Name = element.Description,
                SerialNumber = element.SerialNumber
            });
        }

        #endregion // Maps



        #region Utilities


        /// <summary>
        /// Converts an ADAPT product form for tank mixes: Liquid, Gas and Solid map directly, and
        /// every other value becomes Other.
        /// </summary>
        private static ProductForm GetProductForm(AgGateway.ADAPT.ApplicationDataModel.Products.ProductFormEnum form)
        {
            switch (form)
            {
                case ProductFormEnum.Liquid:
                    return ProductForm.Liquid;
                case ProductFormEnum.Gas:
                    return ProductForm.Gas;
                case ProductFormEnum.Solid:
                    return ProductForm.Solid;
                default:
                    return ProductForm.Other;
            }
        }

        /// <summary>
        /// Codes 6037 and 6045 give Application, 6046 gives PlantSeed, and any other code gives
        /// Unknown.
        /// </summary>
        private static VehicleType GetVehicleType(int value)
        {
            switch (value)
            {
                case 6037:
                    return VehicleType.Application;
                case 6045:
                    return VehicleType.Application;
                case 6046:
                    return VehicleType.PlantSeed;
                default:
                    return VehicleType.Unknown;
            }

        }

        #endregion // Utilities
    }
}
