/*
 * Converts source-side setup objects (clients, farms, fields, crops, products, equipment,
 * operators and tasks) into entries of a Summary, reusing an entry whenever one with the same key
 * already exists. Each GetOrCreate method searches the matching Summary collection for the source
 * ID as a string, builds a new object only when nothing matches, and adds it, so repeated calls
 * for one ID return the same instance. Creators chain into each other: a field resolves its farm,
 * a farm resolves its client, and a product is routed to the chemical, carrier, fertilizer or tank
 * mix path, with tank mixes resolving their carrier and ingredients recursively. Crops are only
 * looked up, never created, by commodities, seeds and tasks, so GetOrCreateCrop must run first for
 * those links to be filled. Static helpers turn material classifications, domain tags and solution
 * rates into product forms, units and values, and the log methods append to the Summary's message
 * list.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Brimeto.Ag.FarmModel;
using Brimeto.Ag.FarmModel.Spatial;
using RallaRia.Representation.UnitSystem;
using RallaRia.EIC.Models.RCD.Setup;
using RallaRia.EIC.Models.RCD.Enums;
using RallaRia.Representation.RepresentationSystem;


namespace Brimeto.Ag.FarmModel.RallaRia
{
    /// <summary>
    /// Stateless: all state lives in the Summary passed as the extension target, so the same
    /// Summary must be used across calls for de-duplication to work.
    /// </summary>
    internal static class SummaryExtensions
    {
        #region Settings

        /// <summary>
        /// Gets a client or creates a new one.
        /// </summary>
        public static Client GetOrCreateClient(this Summary fmSummary, IClient jdClient)
        {
            // A null source returns null, which lets callers pass optional references such as a
            // farm's Client straight through.
            if (jdClient == null)
            {
                return null;
            }
            // Keys are the source ID's string form; the lookup is a linear scan and the first
            // match wins.
            var fmClient = fmSummary.Clients.FirstOrDefault(c => c.Key == jdClient.ID.ToString());
            if (fmClient == null)
            {
                // Key and Guid come from the same ID, so a later call with this ID finds this
                // instance by key.
                fmClient = new Client(jdClient.ID.ToString())
                {
                    Guid = jdClient.ID,
                    Name = jdClient.Name
                };
                // Adding to the Summary is what makes the next call with this ID return this
                // object instead of a new one.
                fmSummary.Clients.Add(fmClient);
            }
            return fmClient;
        }
        /// <summary>
        /// Gets a farm or creates a new one.
        /// </summary>
        public static Farm GetOrCreateFarm(this Summary fmSummary, IFarm jdFarm)
        {
            if (jdFarm == null)
            {
                return null;
            }
            // Same keyed lookup as clients, against the Farms collection.
            var fmFarm = fmSummary.Farms.FirstOrDefault(f => f.Key == jdFarm.ID.ToString());
            if (fmFarm == null)
            {
                // Creating a farm may also add a client, because the farm's Client is resolved
                // through GetOrCreateClient; a farm with no client gets a null Client.
                fmFarm = new Farm(jdFarm.ID.ToString())
                {
                    Guid = jdFarm.ID,
                    Name = jdFarm.Name,
                    Client = fmSummary.GetOrCreateClient(jdFarm.Client)
                };
                fmSummary.Farms.Add(fmFarm);
            }
            return fmFarm;
        }
        /// <summary>
        /// Gets a field or creates a new one.
        /// </summary>
        public static Field GetOrCreateField(this Summary fmSummary, IField jdField, Dictionary<Guid, MultiPolygon> boundaries)
        {
            if (jdField == null)
            {
                return null;
            }
            var fmField = fmSummary.Fields.FirstOrDefault(f => f.Key == jdField.ID.ToString());
            if (fmField == null)
            {
                // Area is converted from its own source unit to the unit keyed "ha", so 25000 in
                // square metres becomes 2.5; a field with no area keeps a null TillableArea.
                var tillableArea = jdField.Area == null ? (double?)null : jdField.Area.SourceUnitOfMeasure.ConvertTo(UnitSystemManager.Instance.UnitOfMeasures["ha"], jdField.Area.SourceValue);
                // The boundaries dictionary must not be null since ContainsKey is called on it; a
                // field with no entry there gets a null Boundary, and its farm (and that farm's
                // client) are created on demand.
                fmField = new Field(jdField.ID.ToString())
                    {
                        Guid = jdField.ID,
                        Name = jdField.Name,
                        Farm = fmSummary.GetOrCreateFarm(jdField.Farm),
                        Boundary = boundaries.ContainsKey(jdField.ID) ? boundaries[jdField.ID] : null,
                        TillableArea = tillableArea
                    };
                // Only new fields are added; an existing field keeps its original boundary and
                // area even if different values are passed later.
                fmSummary.Fields.Add(fmField);
            }
            return fmField;
        }
        /// <summary>
        /// Gets a Crop
        /// </summary>
        public static Crop GetOrCreateCrop(this Summary fmSummary, ICrop jdCrop)
        {
            if (jdCrop == null)
            {
                return null;
            }
            // Crops are keyed by the crop ID, the same key that commodities, seeds and tasks later
            // use to find them.
            var fmCrop = fmSummary.Crops.FirstOrDefault(c => c.Key == jdCrop.ID.ToString());
            if (fmCrop == null)
            {
                // look up name by legaycy tag
                string cropName = JDHelper.GetNamebyLegacyTag(jdCrop.LegacyTag);
                // The name from the legacy tag is preferred; the crop's own Name is used only when
                // that lookup gives null or empty.
                if (string.IsNullOrEmpty(cropName))
                    cropName = jdCrop.Name; // use JD crop name

                // When neither source gives a name, nothing is created and null is returned, so a
                // later call for the same crop tries again.
                if (!string.IsNullOrEmpty(cropName))
                {
                    fmCrop = new Crop(jdCrop.ID.ToString())
                    {
                        Name = cropName
                    };
                    fmSummary.Crops.Add(fmCrop);
                }
            }
            return fmCrop;
        }
        /// <summary>
        /// Gets a Commodity
        /// </summary>
        public static Product GetOrCreateCommodity(this Summary fmSummary, ICrop jdCrop)
        {
            if (jdCrop == null)
            {
                return null;
            }
            // Only Commodity entries are searched, so a product of another type sharing this key
            // is not returned here.
            var fmCommodity = fmSummary.Products.OfType<Commodity>().FirstOrDefault(p => p.Key == jdCrop.ID.ToString());
            if (fmCommodity == null)
            {
                // look up name by legaycy tag
                string cropName = JDHelper.GetNamebyLegacyTag(jdCrop.LegacyTag);
                if (string.IsNullOrEmpty(cropName))
                    cropName = jdCrop.Name; // use JD crop name

                // Unlike GetOrCreateCrop, a commodity is created even when both name sources are
                // empty, and its units are fixed to Kg.
                fmCommodity = new Commodity(jdCrop.ID.ToString())
                {
                    Name = cropName,
                    CropGrown = fmSummary.Crops.FirstOrDefault(c => c.Key == jdCrop.ID.ToString()),
                    Units = Units.Kg
                };
                fmSummary.Products.Add(fmCommodity);

                // Each variety becomes a Seed through the overload with no form, so these seeds
                // get Form Unknown and Units UNKNOWN; varieties are only processed when the
                // commodity is first created.
                foreach (var v in jdCrop.Varieties)
                {
                    GetOrCreateSeed(fmSummary, jdCrop, v);
                }
            }
            return fmCommodity;
        }
        /// <summary>
        /// Gets a Seed
        /// </summary>
        public static Product GetOrCreateSeed(this Summary fmSummary, ICrop jdCrop, ICropVariety jdCropVariety)
        {
            // Passes a null form, which the full overload turns into Unknown form and UNKNOWN
            // units.
            return GetOrCreateSeed(fmSummary, jdCrop, jdCropVariety, null);
        }
        
        /// <summary>
        /// Gets a Seed
        /// </summary>
        public static Product GetOrCreateSeed(this Summary fmSummary, ICrop jdCrop, ICropVariety jdCropVariety, ProductForm? fmProductForm)
        {
            if (jdCrop == null)
            {
                return null;
            }

            if (jdCropVariety == null)
            {
                return null;
            }

            // Seeds are keyed by the variety ID, not the crop ID, so the same variety reached
            // through two crops returns the first seed created.
            var fmSeed = fmSummary.Products.OfType<Seed>().FirstOrDefault(p => p.Key == jdCropVariety.ID.ToString());
            if (fmSeed == null)
            {
                // As with commodities, the seed's Crop is only looked up and stays null if the
                // crop has not been created yet.
                fmSeed = new Seed(jdCropVariety.ID.ToString())
                {
                    Guid = jdCropVariety.ID,
                    Name = jdCropVariety.Name,
                    Crop = jdCrop == null ? null : fmSummary.Crops.FirstOrDefault(o => o.Key == jdCrop.ID.ToString()),
                    Form = fmProductForm ?? ProductForm.Unknown,
                    Units = fmProductForm.HasValue ? fmProductForm.Value == ProductForm.TankMix ? Units.Kg : Units.count : Units.UNKNOWN
                };
                fmSummary.Products.Add(fmSeed);
            }
            return fmSeed;
        }

        /// <summary>
        /// Gets a carrier or creates a new one.
        /// </summary>
        public static Carrier GetOrCreateCarrier(this Summary fmSummary, IChemical jdCarrier)
        {
            if (jdCarrier == null)
            {
                return null;
            }
            // Only chemicals whose type ID equals the carrier type become Carriers; anything else
            // returns null, which GetOrCreateChemicalAsProduct uses as the signal to fall back to
            // a plain chemical.
            if (jdCarrier.ChemicalType.ID != JDOutOfBoxType.ChemicalType_Carrier.Id)
            {
                return null;
            }
            // Searched among Carrier entries only, keyed by the chemical ID.
            var fmCarrier = fmSummary.Products.OfType<Carrier>().FirstOrDefault(p => p.Key == jdCarrier.ID.ToString());
            if (fmCarrier == null)
            {
                // Form and units both come from the material classification, so a Liquid carrier
                // becomes Form Liquid with Units L.
                fmCarrier = new Carrier(jdCarrier.ID.ToString())
                    {
                        Guid = jdCarrier.ID,
                        Name = jdCarrier.Name,
                        UpdatedUTC = jdCarrier.LastModified,
                        Form = GetProductForm(jdCarrier.MaterialClassification),
                        Units = GetProductUnits(jdCarrier.MaterialClassification)
                    };
                fmSummary.Products.Add(fmCarrier);
            }
            return fmCarrier;
        }
        /// <summary>
        /// Gets a chemical or creates a new one.
        /// </summary>
        public static Chemical GetOrCreateChemical(this Summary fmSummary, IChemical jdChemical)
        {
            if (jdChemical == null)
            {
                return null;
            }
            // Searched among Chemical entries only, so an existing Carrier with the same key is
            // not matched here.
            var fmChemical = fmSummary.Products.OfType<Chemical>().FirstOrDefault(p => p.Key == jdChemical.ID.ToString());
            if (fmChemical == null)
            {
                // Brand is turned into text with ToString, and a null brand leaves Manufacturer
                // null.
                fmChemical = new Chemical(jdChemical.ID.ToString())
                    {
                        Guid = jdChemical.ID,
                        Name = jdChemical.Name,
                        UpdatedUTC = jdChemical.LastModified,
                        Manufacturer = jdChemical.Brand == null ? null : jdChemical.Brand.ToString(),
                        EPANumber = jdChemical.EPARegistrationNumber,
                        Form = GetProductForm(jdChemical.MaterialClassification),
                        Units = GetProductUnits(jdChemical.MaterialClassification)
                    };
                fmSummary.Products.Add(fmChemical);
            }
            return fmChemical;
        }
        /// <summary>
        /// Gets a product or creates a new one.
        /// JD Carrier is quasi chemical - and we treat it special to get it into FM correctly.
        /// </summary>
        public static Product GetOrCreateChemicalAsProduct(this Summary fmSummary, IChemical jdChemical)
        {
            if (jdChemical == null)
            {
                return null;
            }

            // The carrier path runs first; for a non-carrier it returns null and the chemical path
            // runs, so one ID ends up as either a Carrier or a Chemical.
            Product fmProduct = fmSummary.GetOrCreateCarrier(jdChemical);
            if (fmProduct == null)
                fmProduct = fmSummary.GetOrCreateChemical(jdChemical);
            
            return fmProduct;
        }
        /// <summary>
        /// Gets a fertilizer or creates a new one.
        /// </summary>
        public static Fertilizer GetOrCreateFertilizer(this Summary fmSummary, IFertilizer jdFertilizer)
        {
            if (jdFertilizer == null)
            {
                return null;
            }
            // Searched among Fertilizer entries only, keyed by the fertilizer ID.
            var fmFertilizer = fmSummary.Products.OfType<Fertilizer>().FirstOrDefault(p => p.Key == jdFertilizer.ID.ToString());
            if (fmFertilizer == null)
            {
                // Form and units follow the material classification, as for chemicals and
                // carriers.
                fmFertilizer = new Fertilizer(jdFertilizer.ID.ToString())
                    {
                        Guid = jdFertilizer.ID,
                        Name = jdFertilizer.Name,
                        UpdatedUTC = jdFertilizer.LastModified,
                        Form = GetProductForm(jdFertilizer.MaterialClassification),
                        Units = GetProductUnits(jdFertilizer.MaterialClassification)
                    };
                fmSummary.Products.Add(fmFertilizer);
            }
            return fmFertilizer;
        }
        /// <summary>
        /// Gets a product or creates a new one.
        /// </summary>
        public static Product GetOrCreateTankMix(this Summary fmSummary, IProductMix jdProductMix)
        {
            if (jdProductMix == null)
            {
                return null;
            }
            // All products are searched, not only tank mixes, so any product already holding this
            // key is returned unchanged.
            var fmProduct = fmSummary.Products.FirstOrDefault(p => p.Key == jdProductMix.ID.ToString());
            if (fmProduct == null)
            {
                // MixCarrier must be non-null, since its Product is read while building the mix;
                // the carrier is resolved through GetOrCreateProduct and may itself be created
                // here.
                var fmTankMix = new TankMix(jdProductMix.ID.ToString())
                {
                    Guid = jdProductMix.ID,
                    Name = jdProductMix.Name,
                    UpdatedUTC = jdProductMix.LastModified,
                    MixFormat = TankMixFormat.Quantity,
                    Carrier = fmSummary.GetOrCreateProduct(jdProductMix.MixCarrier.Product),
                    Form = GetSolutionRateForm(jdProductMix.SolutionRate),
                    Units = GetSolutionRateUnits(jdProductMix.SolutionRate),
                    RecipeQuantity = GetSolutionRateValue(jdProductMix.SolutionRate)
                };
                // Each component is resolved, and possibly created, before the mix itself is
                // added, so ingredient products appear in Products ahead of the mix.
                foreach (IProductMixComponent jdProductMixComponent in jdProductMix.MixComponents)
                {
                    var fmProductMixComponent = fmSummary.GetOrCreateProduct(jdProductMixComponent.Product);
                    // Components whose product resolves to null are left out of the ingredient
                    // list.
                    if (fmProductMixComponent != null)
                    {
                        fmTankMix.Ingredients.Add(
                            new TankMixIngredient
                            {
                                MixComponent = fmProductMixComponent,
                                Quantity = GetSolutionRateValue(jdProductMixComponent.SolutionRate)
                            });
                    }
                }
                // The mix is added only after all ingredients are built, and is then returned
                // through fmProduct.
                fmSummary.Products.Add(fmTankMix);
                fmProduct = fmTankMix;
            }
            return fmProduct;
        }
        /// <summary>
        /// Gets a product or creates a new one.
        /// </summary>
        public static Product GetOrCreateProduct(this Summary fmSummary, IProduct jdProduct)
        {
            if (jdProduct == null)
            {
                return null;
            }
            // Looks across all product types, so an ID already created as any kind of product
            // returns that product directly.
            var fmProduct = fmSummary.Products.FirstOrDefault(p => p.Key == jdProduct.ID.ToString());
            if (fmProduct == null)
            {
                // Type checks run in order chemical, fertilizer, mix; a source implementing more
                // than one of these interfaces takes the first match.
                if (jdProduct is IChemical)
                {
                    fmProduct = fmSummary.GetOrCreateChemicalAsProduct((IChemical)jdProduct);
                }
                else if (jdProduct is IFertilizer)
                {
                    fmProduct = fmSummary.GetOrCreateFertilizer((IFertilizer)jdProduct);
                }
                else if (jdProduct is IProductMix)
                {
                    fmProduct = fmSummary.GetOrCreateTankMix((IProductMix)jdProduct);
                }
                else
                {
                    // Any other product type becomes a base Product whose form and units come from
                    // its material classification.
                    fmProduct = new Product(jdProduct.ID.ToString())
                    {
                        Guid = jdProduct.ID,
                        Name = jdProduct.Name,
                        Form = GetProductForm(jdProduct.MaterialClassification),
                        Units = GetProductUnits(jdProduct.MaterialClassification)
                    };
                    fmSummary.Products.Add(fmProduct);
                }
            }
            return fmProduct;
        }
        #endregion

        #region Equipment
        /// <summary>
        /// Gets an implement or creates a new one.
        /// </summary>
        public static Implement GetOrCreateImplement(this Summary fmSummary, IImplement jdImplement)
        {
            if (jdImplement == null)
            {
                return null;
            }
            // Implements are keyed by the implement ID, like the other equipment lookups.
            var fmImplement = fmSummary.Implements.FirstOrDefault(p => p.Key == jdImplement.ID.ToString());
            // A new implement is created only when no vehicle has the same name; in that case null
            // is returned, so an implement named like an existing vehicle is dropped, which
            // requires vehicles to be created first for the check to apply.
            if (fmImplement == null && !fmSummary.Vehicles.Any(v => v.Name == jdImplement.Name))
            {
                fmImplement = new Implement(jdImplement.ID.ToString())
                {
                    Guid = jdImplement.ID,
                    Name = jdImplement.Name,
                    UpdatedUTC = jdImplement.LastModified,
                    SerialNumber = string.IsNullOrWhiteSpace(jdImplement.SerialNumber) ? null : jdImplement.SerialNumber
                };
                fmSummary.Implements.Add(fmImplement);
            }
            return fmImplement;
        }
        /// <summary>
        /// Gets a vehicle or creates a new one.
        /// </summary>
        public static Vehicle GetOrCreateVehicle(this Summary fmSummary, IMachine jdMachine)
        {
            if (jdMachine == null)
            {
                return null;
            }
            var fmVehicle = fmSummary.Vehicles.FirstOrDefault(p => p.Key == jdMachine.ID.ToString());
            if (fmVehicle == null)
            {
                // Vehicles are keyed by the machine ID; GetVehicleType reads the machine's
                // EquipmentType, which therefore must be non-null.
                fmVehicle = new Vehicle(jdMachine.ID.ToString())
                {
                    Guid = jdMachine.ID,
                    Name = jdMachine.Name,
                    UpdatedUTC = jdMachine.LastModified,
                    Type = GetVehicleType(jdMachine),
                    Manufacturer = "",
                    Model = jdMachine?.EquipmentModel?.Name
                };
                fmSummary.Vehicles.Add(fmVehicle);
            }
            return fmVehicle;
        }
        /// <summary>
        /// Gets an operator or creates a new one.
        /// </summary>
        public static Operator GetOrCreateOperator(this Summary fmSummary, IOperator jdOperator)
        {
            if (jdOperator == null)
            {
                return null;
            }
            // Operators are keyed by the operator ID.
            var fmOperator = fmSummary.Operators.FirstOrDefault(t => t.Key == jdOperator.ID.ToString());
            if (fmOperator == null)
            {
                fmOperator = new Operator(jdOperator.ID.ToString())
                {
                    Guid = jdOperator.ID,
                    Name = jdOperator.Name,
                    UpdatedUTC = jdOperator.LastModified,
                    LicenseNumber = string.IsNullOrWhiteSpace(jdOperator.LicenseNumber) ? null : jdOperator.LicenseNumber
                };
                fmSummary.Operators.Add(fmOperator);
            }
            return fmOperator;
        }

        /// <summary>
        /// Gets a task or creates a new one.
        /// </summary>
        public static Task GetOrCreateTask(this Summary fmSummary, ITask jdTask, ICrop jdCrop, Field fmField)
        {
            if (jdTask == null)
            {
                return null;
            }
            // A task needs a field, because the field key is part of the task key; without one no
            // task is made.
            if (fmField == null)
            {
                return null;
            }
            // decorate the task id with the field id (a single JD Task can have multiple fields and crops) -
            // + this guarantees us it is unique
            var fmTaskId = $"{jdTask.ID}/{fmField.Key}";
            // The crop is only looked up, so a crop not yet created leaves the key without a crop
            // suffix and Crop null.
            var fmCrop = jdCrop == null ? null : fmSummary.Crops.FirstOrDefault(c => c.Key == jdCrop.ID.ToString());
            if (fmCrop != null)
            {
                fmTaskId += "/" + fmCrop.Name; // no guid, so use name to distinguish
            }
            // Keys are compared ignoring case, so keys differing only in the case of the crop name
            // resolve to the same task.
            var fmTask = fmSummary.Tasks.FirstOrDefault(t => string.Equals(t.Key, fmTaskId, StringComparison.InvariantCultureIgnoreCase));
            if (fmTask == null)
            {
                fmTask = new Task(fmTaskId)
                {
                    Name = jdTask.Name,
                    Field = fmField,
                    Crop = fmCrop
                };
                fmSummary.Tasks.Add(fmTask);
            }
            return fmTask;
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Assigns a new random Guid when the object has none or an empty one, changing the object
        /// so later calls return the same value.
        /// </summary>
        public static Guid GetGuid(this BaseObject baseObject)
        {
            if (baseObject.Guid == null || baseObject.Guid.Value == Guid.Empty)
            {
                baseObject.Guid = Guid.NewGuid();
            }
            return baseObject.Guid.Value;
        }
        /// <summary>
        /// Solid, Liquid and Gas map to the forms of the same name; every other classification
        /// gives Unknown.
        /// </summary>
        public static ProductForm GetProductForm(MaterialClassification materialClassification)
        {
            var fmProductForm = ProductForm.Unknown;
            switch (materialClassification)
            {
                case MaterialClassification.Solid:
                    fmProductForm = ProductForm.Solid;
                    break;
                case MaterialClassification.Liquid:
                    fmProductForm = ProductForm.Liquid;
                    break;
                case MaterialClassification.Gas:
                    fmProductForm = ProductForm.Gas;
                    break;
                default:
                    fmProductForm = ProductForm.Unknown;
                    break;
            }
            return fmProductForm;
        }

        /// <summary>
        /// Tags are matched in pairs, each pair mapping to one form; any tag not listed gives
        /// Unknown.
        /// </summary>
        public static ProductForm GetProductForm(int domainTag)
        {
            var fmProductForm = ProductForm.Unknown;
            switch (domainTag)
            {
                case 44:
                case 45:
                    fmProductForm = ProductForm.Solid;
                    break;
                case 48:
                case 49:
                    fmProductForm = ProductForm.Liquid;
                    break;
                case 54:
                case 55:
                    fmProductForm = ProductForm.TankMix;
                    break;
                case 58:
                case 59:
                    fmProductForm = ProductForm.Chemical;
                    break;
                default:
                    fmProductForm = ProductForm.Unknown;
                    break;
            }
            return fmProductForm;
        }
        /// <summary>
        /// Gas is measured in Kg, the same as Solid, and Liquid in L.
        /// </summary>
        public static Units GetProductUnits(MaterialClassification materialClassification)
        {
            var fmUnits = Units.UNKNOWN;
            switch (materialClassification)
            {
                case MaterialClassification.Solid:
                    fmUnits = Units.Kg;
                    break;
                case MaterialClassification.Liquid:
                    fmUnits = Units.L;
                    break;
                case MaterialClassification.Gas:
                    fmUnits = Units.Kg;
                    break;
                default:
                    fmUnits = Units.UNKNOWN;
                    break;
            }
            return fmUnits;
        }
        /// <summary>
        /// Uses the same tag pairs as GetProductForm(int), so 48 gives Liquid and L, 54 gives
        /// TankMix and Kg, and 58 gives Chemical and count.
        /// </summary>
        public static Units GetProductUnits(int domainTag)
        {
            var fmUnits = Units.UNKNOWN;
            switch (domainTag)
            {
                case 44:
                case 45:
                    fmUnits = Units.Kg;
                    break;
                case 48:
                case 49:
                    fmUnits = Units.L;
                    break;
                case 54:
                case 55:
                    fmUnits = Units.Kg;
                    break;
                case 58:
                case 59:
                    fmUnits = Units.count;
                    break;
                default:
                    fmUnits = Units.UNKNOWN;
                    break;
            }
            return fmUnits;
        }
        /// <summary>
        /// Only tag 32 gives Kg; every other tag, including 31, gives L.
        /// </summary>
        public static Units GetSolutionRateUnits(VariableNumber solutionRate)
        {
            if (solutionRate.Representation.DomainTag == 32)
            { // TankMixSolutionRate
                return Units.Kg;
            }
            return Units.L;
        }
        /// <summary>
        /// Pairs with GetSolutionRateUnits: tag 32 gives Solid with Kg, anything else Liquid with
        /// L.
        /// </summary>
        public static ProductForm GetSolutionRateForm(VariableNumber solutionRate)
        {
            if (solutionRate.Representation.DomainTag == 32)
            { // TankMixSolutionRate
                return ProductForm.Solid;
            }
            return ProductForm.Liquid;
        }
        /// <summary>
        /// Tag 31 is converted to a volume per square metre and tag 32 to a mass per square metre,
        /// so 100 litres per hectare becomes 0.01; any other tag returns the raw value in its
        /// source unit.
        /// </summary>
        public static double GetSolutionRateValue(VariableNumber solutionRate)
        {
            if (solutionRate.Representation.DomainTag == 31)
            { // SimpleSolutionRate
                return solutionRate.SourceUnitOfMeasure.ConvertTo(UnitSystemManager.Instance.UnitOfMeasures["l1[m2]-1"], solutionRate.SourceValue);

            }
            else if (solutionRate.Representation.DomainTag == 32)
            { // TankMixSolutionRate
                return solutionRate.SourceUnitOfMeasure.ConvertTo(UnitSystemManager.Instance.UnitOfMeasures["kg1[m2]-1"], solutionRate.SourceValue);
            }
            return solutionRate.SourceValue;
        }

        /// <summary>
        /// Machine types are mapped by RefID; 3 to 6 and 10 all give Implement, 7 to 9 give
        /// Harvest, and any unlisted RefID gives Unknown.
        /// </summary>
        public static VehicleType GetVehicleType(IMachine jdMachine)
        {
            switch (jdMachine.EquipmentType.RefID)
            {
                case 1: // Generic
                    return VehicleType.Other;

                case 2: // Tractor
                    return VehicleType.Tractor;

                case 3: // GenericSPMW
                case 4: // SeedingTractor
                case 5:
                case 6:
                    return VehicleType.Implement;

                case 7: // Combine
                case 8: // Forager
                case 9: // CottonPicker
                    return VehicleType.Harvest;

                case 10:
                    return VehicleType.Implement;

                default:
                    return VehicleType.Unknown;
            }
        }
        #endregion
        /// <summary>
        /// When message is empty the exception's Message is used, so ex must be non-null in that
        /// case.
        /// </summary>
        public static void AddLogMessage(this Summary fmSummary, Exception ex, StatusCode fmStatusCode, string fileName, string message = "")
        {
            fmSummary.LogMessages.Add(new LogMessage()
            {
                Exception = ex,
                StatusCode = fmStatusCode,
                FileName = fileName,
                Message = !string.IsNullOrEmpty(message) ? message : ex.Message
            });
        }
        /// <summary>
        /// Only adds a log message when it is unique.
        /// </summary>
        public static void AddUniqueLogMessage(this Summary fmSummary, Exception ex, StatusCode fmStatusCode, string fileName, string message = "")
        {
            // The text is built the same way AddLogMessage builds it, so the comparison matches
            // what would be stored; a null exception gives null text here.
            var text = !string.IsNullOrEmpty(message) ? message : ex?.Message;
            // Duplicates are judged by status code, file name and text only; the Exception object
            // is not compared.
            var any = fmSummary.LogMessages.Any(m =>
                m.StatusCode == fmStatusCode &&
                m.FileName == fileName &&
                m.Message == text);
            // The original message is passed on so AddLogMessage rebuilds the same text that was
            // compared.
            if (!any)
                fmSummary.AddLogMessage(ex, fmStatusCode, fileName, message);
        }
    }
}
