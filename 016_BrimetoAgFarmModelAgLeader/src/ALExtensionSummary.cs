/*
 * Builds and deduplicates the Summary's farm model (clients, farms, fields, crops, products,
 * operators, vehicles, implements, tasks and sessions) from objects found through an
 * AgLVFileReader. Each GetOrCreate method first searches the matching Summary list for a string
 * key, usually the object's Guid text. Only when nothing is found does it build a new model object
 * from the reader's object and append it, so repeated calls return the same instance. Creating a
 * child pulls in its parents: a field creates its farm, a farm its client, and a commodity or seed
 * its crop. ReadResources walks the reader's object lists in a fixed order; tasks and sessions
 * come only from GetOrCreateTask and GetOrCreateSession.
 */
using System;
using System.Linq;

using AgLeader.VersaComponent;

using BaseTypes = AgLeader.VersaComponent.BaseTypes;
using AgLeaderTypes = AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    /// <summary>
    /// Extension methods on Summary; each one mutates the Summary's lists in place and holds no
    /// state of its own.
    /// </summary>
    internal static class ALExtensionSummary
    {
        /// <summary>
        /// Fills the Summary from every object of each listed type in the file. The order matters
        /// where one step reads another's result: clients, farms and fields come first, so later
        /// lookups find them. Vehicles are created before implements, so the implement step can
        /// skip names already taken by a vehicle.
        /// </summary>
        public static void ReadResources(this Summary summary, AgLVFileReader alFileReader)
        {
            // Return list of Client objects
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Business))
            {
                // Business objects become Clients.
                summary.GetOrCreateClient(alObject.ObjectID, alFileReader);
            }

            // Return list of Farm objects
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Farm))
            {
                // Each farm links its client through GrowerID; if that client is not yet in the
                // Summary, GetOrCreateClient adds it here.
                summary.GetOrCreateFarm(alObject.ObjectID, alFileReader);
            }

            // Return list of Field objects
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Field))
            {
                // Each field links its farm through FarmID, which in turn may create the farm's
                // client.
                summary.GetOrCreateField(alObject.ObjectID, alFileReader);
            }

            // Return list of Crops
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Product))
            {
                // This first pass over Product objects only registers one Crop per crop type. For
                // example, two seed products of the same crop type share the key "Crop_<type>" and
                // yield one Crop.
                summary.GetOrCreateCrop(alObject.ObjectID, alFileReader);
            }

            // Return list of Commodities
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Product))
            {
                // The second pass over the same Product objects turns each one into the fitting
                // Product subtype through GetOrCreateProduct.
                summary.GetOrCreateProduct(alObject.ObjectID, alFileReader);
            }

            // Return list of Operators
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Person))
            {
                // Person objects become Operators.
                summary.GetOrCreateOperator(alObject.ObjectID, alFileReader);
            }

            // Return list of Vehicle objects
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Type_Vehicle))
            {
                // Runs before the implement loop, because GetOrCreateImplement compares implement
                // names against the Vehicles list.
                summary.GetOrCreateVehicle(alObject.ObjectID, alFileReader);
            }

            // Return list of Implements
            foreach (var alObject in alFileReader.FindListOfObjects(BaseTypes.AgLVObjectType.Implement))
            {
                summary.GetOrCreateImplement(alObject.ObjectID, alFileReader);
            }
        }

        /// <summary>
        /// Returns the Client keyed by the Guid text, or creates it from a business object. Returns
        /// null when neither an existing client nor a business object with that id is found.
        /// </summary>
        public static Client GetOrCreateClient(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            // A linear search on the key string; the key is the Guid's default "D" format text,
            // the same format used when the client is created below.
            var client = summary.Clients.FirstOrDefault(c => c.Key == alObjectID.ToString());

            // If no existing Client, then create one
            var alBusiness = alFileReader.FindObject(alObjectID) as AgLVObjMgmtBusiness;
            // An existing client is returned as is and is not refreshed from the file.
            if (client == null && alBusiness != null)
            {
                client = new Client(alBusiness.ObjectID.ToString())
                {
                    Guid = alBusiness.ObjectID,
                    Name = alBusiness.Name,
                };
                summary.Clients.Add(client);
            }

            return client;
        }

        /// <summary>
        /// Returns or creates the Farm for the id. A new farm gets its Client from GrowerID, which
        /// may be null when no business object matches that id.
        /// </summary>
        public static Farm GetOrCreateFarm(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var farm = summary.Farms.FirstOrDefault(f => f.Key == alObjectID.ToString());

            // If no existing Farm, then create one
            var alFarm = alFileReader.FindObject(alObjectID) as AgLVObjMgmtFarm;
            if (farm == null && alFarm != null)
            {
                farm = new Farm(alFarm.ObjectID.ToString())
                {
                    Guid = alFarm.ObjectID,
                    Name = alFarm.Name,
                    Client = summary.GetOrCreateClient(alFarm.GrowerID, alFileReader),
                };
                summary.Farms.Add(farm);
            }

            return farm;
        }

        /// <summary>
        /// Returns or creates the Field for the id. A new field gets its Farm from FarmID, creating
        /// the farm and its client on the way if needed.
        /// </summary>
        public static Field GetOrCreateField(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var field = summary.Fields.FirstOrDefault(f => f.Key == alObjectID.ToString());

            // If no existing Field, then create one
            var alField = alFileReader.FindObject(alObjectID) as AgLVObjMgmtField;
            if (field == null && alField != null)
            {
                field = new Field(alField.ObjectID.ToString())
                {
                    Guid = alField.ObjectID,
                    Name = alField.Name,
                    Farm = summary.GetOrCreateFarm(alField.FarmID, alFileReader),
                };
                summary.Fields.Add(field);
            }

            return field;
        }

        private static string GetCropKey(BaseTypes.AgLVProductCropType cropType)
        {
            return $"Crop_{cropType}";
        }

        /// <summary>
        /// Resolves a product id to its crop type and delegates to the crop-type overload. Returns
        /// null when the id is not a product object.
        /// </summary>
        public static Crop GetOrCreateCrop(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            // If object is not a Product object, skip
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProduct;
            if (alProduct == null)
                return null;

            return summary.GetOrCreateCrop(alProduct.GetCropType());
        }

        /// <summary>
        /// Crops are keyed by crop type, not by object id. Every product of the same type maps to
        /// one Crop whose key is "Crop_" plus the enum member's name, and whose Name comes from
        /// ALCropData.
        /// </summary>
        public static Crop GetOrCreateCrop(this Summary summary, BaseTypes.AgLVProductCropType alCropType)
        {
            var cropKey = $"Crop_{alCropType}";
            var crop = summary.Crops.FirstOrDefault(c => c.Key == cropKey);

            // If no existing Crop, then create one
            if (crop == null)
            {
                var cropData = ALCropData.GetCropData(alCropType);
                crop = new Crop(cropKey)
                {
                    Name = cropData.Name,
                };
                summary.Crops.Add(crop);
            }

            return crop;
        }

        /// <summary>
        /// Commodities are keyed "Commodity_&lt;crop type&gt;", so all harvested products of one
        /// crop type share one Commodity. Its units are always litres, and CropGrown links to, or
        /// creates, the Crop of the same type.
        /// </summary>
        public static Product GetOrCreateCommodity(this Summary summary, BaseTypes.AgLVProductCropType alCropType)
        {
            var commodityKey = $"Commodity_{alCropType}";
            var commodity = summary.Products.FirstOrDefault(t => t.Key == commodityKey);

            // If no existing Commodity, then create one
            if (commodity == null)
            {
                var cropData = ALCropData.GetCropData(alCropType);
                commodity = new Commodity(commodityKey)
                {
                    Name = cropData.Name,
                    Units = Units.L,
                    CropGrown = summary.GetOrCreateCrop(alCropType),
                };
                summary.Products.Add(commodity);
            }

            return commodity;
        }

        /// <summary>
        /// Looks only among Seed products for the Guid key. A new seed uses litres when its form is
        /// Liquid and kilograms otherwise, and it is linked to the Crop of its crop type.
        /// </summary>
        public static Product GetOrCreateSeed(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var seed = summary.Products.OfType<Seed>().FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Seed, then create one
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProduct;
            if (seed == null)
            {
                var productForm = Helper.GetProductForm(alProduct.GroupType, alProduct.ManagementUnits);

                seed = new Seed(alObjectID.ToString())
                {
                    Guid = alProduct.ObjectID,
                    Name = alProduct.Name,
                    Form = productForm,
                    Units = (productForm == ProductForm.Liquid) ? Units.L : Units.Kg,
                    Crop = summary.GetOrCreateCrop(alProduct.GetCropType()),
                };
                summary.Products.Add(seed);
            }

            return seed;
        }

        /// <summary>
        /// Returns or creates a Carrier, taking form and units from the product's management units.
        /// It returns null when the id is not a product and no Carrier has that key.
        /// </summary>
        public static Carrier GetOrCreateCarrier(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var product = summary.Products.OfType<Carrier>().FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Carrier, then create one
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProduct;
            if (product == null && alProduct != null)
            {
                product = new Carrier(alProduct.ObjectID.ToString())
                {
                    Guid = alProduct.ObjectID,
                    Name = alProduct.Name,
                    UpdatedUTC = alProduct.ModificationDateTime,
                    Form = Helper.GetProductForm(alProduct.GroupType, alProduct.ManagementUnits),
                    Units = Helper.GetProductUnits(alProduct.ManagementUnits),
                };
                summary.Products.Add(product);
            }

            return product;
        }

        /// <summary>
        /// Same pattern as GetOrCreateCarrier but stored as a Water product. GetOrCreateProduct
        /// routes here only for one fixed object id.
        /// </summary>
        public static Water GetOrCreateWater(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var product = summary.Products.OfType<Water>().FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Water, then create one
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProduct;
            if (product == null && alProduct != null)
            {
                product = new Water(alProduct.ObjectID.ToString())
                {
                    Guid = alProduct.ObjectID,
                    Name = alProduct.Name,
                    UpdatedUTC = alProduct.ModificationDateTime,
                    Form = Helper.GetProductForm(alProduct.GroupType, alProduct.ManagementUnits),
                    Units = Helper.GetProductUnits(alProduct.ManagementUnits),
                };
                summary.Products.Add(product);
            }

            return product;
        }

        /// <summary>
        /// Reads the object as an applied product. The manufacturer falls back to an empty string
        /// when null, the governmental number is stored as EPANumber, and the chemical type is
        /// mapped from the usage type.
        /// </summary>
        public static Chemical GetOrCreateChemical(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var product = summary.Products.OfType<Chemical>().FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Chemical, then create one
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProductApplied;
            if (product == null && alProduct != null)
            {
                product = new Chemical(alProduct.ObjectID.ToString())
                {
                    Guid = alProduct.ObjectID,
                    Name = alProduct.Name,
                    UpdatedUTC = alProduct.ModificationDateTime,
                    Manufacturer = alProduct.Manufacturer ?? "",
                    EPANumber = alProduct.GovernmentalNumber,
                    Form = Helper.GetProductForm(alProduct.GroupType, alProduct.ManagementUnits),
                    Type = Helper.GetChemicalType(alProduct.UsageType),
                    Units = Helper.GetProductUnits(alProduct.ManagementUnits),
                };
                summary.Products.Add(product);
            }

            return product;
        }

        /// <summary>
        /// Used both for applied products with fertilizer usage and for fertilizer mixes; only the
        /// common product fields are copied.
        /// </summary>
        public static Fertilizer GetOrCreateFertilizer(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var product = summary.Products.OfType<Fertilizer>().FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Fertilizer, then create one
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProduct;
            if (product == null && alProduct != null)
            {
                product = new Fertilizer(alProduct.ObjectID.ToString())
                {
                    Guid = alProduct.ObjectID,
                    Name = alProduct.Name,
                    UpdatedUTC = alProduct.ModificationDateTime,
                    Form = Helper.GetProductForm(alProduct.GroupType, alProduct.ManagementUnits),
                    Units = Helper.GetProductUnits(alProduct.ManagementUnits),
                };
                summary.Products.Add(product);
            }

            return product;
        }

        /// <summary>
        /// Returns the value as given; the units argument does not change the number.
        /// </summary>
        private static double ConvertProductValue(double value, BaseTypes.AgLVUnit units)
        {
            return value;
        }

        /// <summary>
        /// Builds a TankMix from a mix object. Its carrier, ingredients and recipe quantity are
        /// resolved through GetOrCreateProduct, so each ingredient is itself added to Products
        /// before the mix is.
        /// </summary>
        public static Product GetOrCreateTankMix(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            // Searches all product types, so any product already stored under this Guid text is
            // returned instead of a new mix.
            var product = summary.Products.FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing TankMix, then create one
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProductAppliedMix;
            if (product == null)
            {
                var tankMix = new TankMix(alProduct.ObjectID.ToString())
                {
                    Guid = alProduct.ObjectID,
                    Name = alProduct.Name,
                    UpdatedUTC = alProduct.ModificationDateTime,
                    MixFormat = TankMixFormat.Amount_Per_Fluid,
                };

                // The carrier may be null here, for example when no product matches
                // CarrierProductID. The water check in the loop below depends on that null.
                tankMix.Carrier = summary.GetOrCreateProduct(alProduct.CarrierProductID, alFileReader);
                tankMix.Form = Helper.GetProductForm(alProduct.GroupType, alProduct.ManagementUnits);
                tankMix.Units = Helper.GetProductUnits(alProduct.ManagementUnits);
                // The mix's base amount in its management units becomes the recipe quantity.
                tankMix.RecipeQuantity = ALExtensionSummary.ConvertProductValue(alProduct.BaseAmount, alProduct.ManagementUnits);

                // Mix entries are read by index from 0 to NumMixEntries - 1.
                for (uint ii = 0; ii < alProduct.NumMixEntries; ++ii)
                {
                    var alMixItem = alProduct.GetMixEntry(ii);
                    // Entries that are missing, have an empty product id, or repeat the carrier
                    // are left out, so the carrier is never also listed as an ingredient.
                    if (alMixItem != null &&
                        alMixItem.ProductID != Guid.Empty &&
                        alMixItem.ProductID != alProduct.CarrierProductID)
                    {
                        var alMixItemProduct = alFileReader.FindObject(alMixItem.ProductID) as AgLVObjMgmtProduct;
                        // When the entry's product is not found, the quantity is tagged with an
                        // UNKNOWN unit symbol instead of the product's units.
                        var itemUnits = alMixItemProduct != null ? alMixItemProduct.ManagementUnits : new BaseTypes.AgLVUnit(BaseTypes.AgLVUnit.UnitSymbolType.UNKNOWN);
                        var mixIngredient = summary.GetOrCreateProduct(alMixItem.ProductID, alFileReader);
                        
                        if (mixIngredient != null)
                        {
                            // Only the first Water entry can take the empty carrier slot. For
                            // example, with no carrier and entries [water, herbicide], water
                            // becomes the carrier and only the herbicide is added as an
                            // ingredient; any later Water entry is added as a normal ingredient.
                            if (mixIngredient is Water && tankMix.Carrier == null)
                            {
                                // If the mix ingredient is water and there is no carrier yet, set the water as carrier
                                tankMix.Carrier = mixIngredient;
                            }
                            else
                            {
                                var ingredient = new TankMixIngredient
                                {
                                    MixComponent = mixIngredient,
                                    Quantity = ALExtensionSummary.ConvertProductValue(alMixItem.Amount, itemUnits),
                                };
                                tankMix.Ingredients.Add(ingredient);
                            }
                        }
                    } 
                }

                // The mix is appended after all its ingredients, so ingredients come before the
                // mix in Products.
                summary.Products.Add(tankMix);
                product = tankMix;
            }

            return product;
        }

        /// <summary>
        /// The entry point for turning any product id into a model Product; it picks the subtype
        /// from the reader object's runtime type and usage type. An id stored under any product
        /// type is returned first.
        /// </summary>
        public static Product GetOrCreateProduct(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var product = summary.Products.FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing product, then create one
            var alProduct = alFileReader.FindObject(alObjectID) as AgLVObjMgmtProduct;
            if (product == null && alProduct != null)
            {
                // Applied and seed-treatment products: fertilizer usage wins first, then the fixed
                // water id, then carrier usage; everything else becomes a Chemical.
                if (alProduct is AgLVObjMgmtProductApplied ||
                    alProduct is AgLVObjMgmtProductSeedTreatment)
                {
                    if (alProduct.UsageType == AgLeaderTypes.AgLVProductUsageType.Fertilizer)
                    {
                        product = GetOrCreateFertilizer(summary, alProduct.ObjectID, alFileReader);
                    }
                    else if (alProduct.ObjectID == new Guid("0d33ae08-843a-49b7-a1a9-46cc13145fb1"))
                    {
                        // The water and carrier branches return directly and skip the generic
                        // fallback below, so they return whatever the typed method gave, including
                        // null.
                        return summary.GetOrCreateWater(alProduct.ObjectID, alFileReader);
                    }
                    else if (alProduct.UsageType == AgLeaderTypes.AgLVProductUsageType.Carrier)
                    {
                        return summary.GetOrCreateCarrier(alProduct.ObjectID, alFileReader);
                    }
                    else
                    {
                        product = summary.GetOrCreateChemical(alProduct.ObjectID, alFileReader);
                    }
                }
                else if (alProduct is AgLVObjMgmtProductAppliedMix)
                {
                    // A mix flagged as fertilizer is stored as a plain Fertilizer, not a TankMix,
                    // so its ingredients are not recorded.
                    if ((alProduct as AgLVObjMgmtProductAppliedMix).IsFertilizerMix())
                    {
                        product = GetOrCreateFertilizer(summary, alProduct.ObjectID, alFileReader);
                    }
                    else
                    {
                        product = summary.GetOrCreateTankMix(alProduct.ObjectID, alFileReader);
                    }
                }
                else if (alProduct is AgLVObjMgmtProductHarvested ||
                         alProduct is AgLVObjMgmtProductForageHarvested)
                {
                    // Harvested products go to the crop-type Commodity, whose key is not this
                    // Guid. A second call for the same id therefore misses the lookup at the top
                    // but gets the same Commodity back from GetOrCreateCommodity.
                    product = summary.GetOrCreateCommodity(alProduct.GetCropType());
                }
                else if (alProduct is AgLVObjMgmtProductPlanted ||
                         alProduct is AgLVObjMgmtProductPlantedTreated)
                {
                    product = summary.GetOrCreateSeed(alProduct.ObjectID, alFileReader);
                }

                // Catches product types that matched no branch, and typed methods that returned
                // null, by storing a generic Product under the Guid key.
                if (product == null)
                {
                    product = new Product(alProduct.ObjectID.ToString())
                    {
                        Guid = alProduct.ObjectID,
                        Name = alProduct.Name,
                        Form = Helper.GetProductForm(alProduct.GroupType, alProduct.ManagementUnits),
                        Units = Helper.GetProductUnits(alProduct.ManagementUnits),
                    };
                    summary.Products.Add(product);
                }
            }

            return product;
        }

        /// <summary>
        /// Returns or creates an Implement. An implement whose name equals any existing vehicle's
        /// name is not created, and null is returned. A blank or whitespace-only ID number leaves
        /// SerialNumber null.
        /// </summary>
        public static Implement GetOrCreateImplement(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var implement = summary.Implements.FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Implement, then create one
            var alImplement = alFileReader.FindObject(alObjectID) as AgLVObjMgmtImplement;
            if (implement == null && alImplement != null && !summary.Vehicles.Any(v => v.Name == alImplement.Name))
            {
                implement = new Implement(alImplement.ObjectID.ToString())
                {
                    Guid = alImplement.ObjectID,
                    Name = alImplement.Name,
                    UpdatedUTC = alImplement.ModificationDateTime,
                    SerialNumber = (!string.IsNullOrWhiteSpace(alImplement.IDNumber)) ? alImplement.IDNumber : null,
                };
                summary.Implements.Add(implement);
            }

            return implement;
        }

        /// <summary>
        /// Key-based vehicle lookup that both the Guid overload and other callers can use. A new
        /// vehicle gets only the key and name.
        /// </summary>
        public static Vehicle GetOrCreateVehicle(this Summary summary, string key, string name)
        {
            var vehicle = summary.Vehicles.FirstOrDefault(p => p.Key == key);

            if (vehicle == null)
            {
                vehicle = new Vehicle(key)
                {
                    Name = name,
                };
                summary.Vehicles.Add(vehicle);
            }

            return vehicle;
        }

        /// <summary>
        /// The reader object is cast directly, not with "as", unlike the other lookups. Details are
        /// copied only when the vehicle was not already in the Summary.
        /// </summary>
        public static Vehicle GetOrCreateVehicle(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var vehicle = summary.Vehicles.FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Vehicle, then create one
            var alVehicle = (AgLVObjMgmtVehicle)alFileReader.FindObject(alObjectID);
            if (vehicle == null && alVehicle != null)
            {
                // The key lookup above has already failed, so this call creates and appends the
                // vehicle; the lines after fill in its details.
                vehicle = summary.GetOrCreateVehicle(alObjectID.ToString(), alVehicle.Name);
                vehicle.Guid = alVehicle.ObjectID;
                vehicle.Name = alVehicle.Name;
                vehicle.UpdatedUTC = alVehicle.ModificationDateTime;
                vehicle.Type = Helper.GetVehicleType(alVehicle);
                vehicle.Manufacturer = alVehicle.Manufacturer;
                vehicle.Model = alVehicle.Model;
            }

            return vehicle;
        }

        /// <summary>
        /// Returns or creates an Operator from a person object. A blank or whitespace-only
        /// applicator license number is stored as null.
        /// </summary>
        public static Operator GetOrCreateOperator(this Summary summary, Guid alObjectID, AgLVFileReader alFileReader)
        {
            var alOperator = summary.Operators.FirstOrDefault(p => p.Key == alObjectID.ToString());

            // If no existing Operator, then create one
            var alPerson = (AgLVObjMgmtPerson)alFileReader.FindObject(alObjectID);
            if (alOperator == null)
            {
                alOperator = new Operator(alPerson.ObjectID.ToString())
                {
                    Guid = alPerson.ObjectID,
                    Name = alPerson.Name,
                    UpdatedUTC = alPerson.ModificationDateTime,
                    LicenseNumber = (!string.IsNullOrWhiteSpace(alPerson.ApplicatorLicNumber)) ? alPerson.ApplicatorLicNumber : null,
                };
                summary.Operators.Add(alOperator);
            }

            return alOperator;
        }

        /// <summary>
        /// Tasks are keyed by field id, operation type, crop type and instance set id together. Two
        /// logs on the same field and operation therefore share a task only when their crop type
        /// and instance set also match.
        /// </summary>
        public static Task GetOrCreateTask(this Summary summary, Guid alFieldID, BaseTypes.AgLVOperationType alOperationType, BaseTypes.AgLVProductCropType alCropType, Guid alInstanceSetID, AgLVFileReader alFileReader)
        {
            var taskKey = $"Task_{alFieldID}_{alOperationType}_{alCropType}_{alInstanceSetID}";
            var task = summary.Tasks.FirstOrDefault(t => t.Key == taskKey);

            // If no existing Task, then create one
            if (task == null)
            {
                // Reuses or creates the field, which may also create its farm and client.
                var alField = summary.GetOrCreateField(alFieldID, alFileReader);
                var alTypeName = alOperationType.GetName();
                // An Unknown crop type leaves the task's Crop null instead of creating a
                // "Crop_Unknown" entry.
                var alCrop = alCropType != BaseTypes.AgLVProductCropType.Unknown ? summary.GetOrCreateCrop(alCropType) : null;

                // The task name is the field name, " - ", then the operation type's display name
                // from GetName.
                task = new Task(taskKey)
                {
                    Name = $"{alField.Name} - {alTypeName}",
                    Type = alOperationType.GetTaskType(),
                    Field = alField,
                    Crop = alCrop,
                };
                summary.Tasks.Add(task);
            }

            return task;
        }

        /// <summary>
        /// Finds the first log data stream with the given operation type and the region linked to
        /// it. Returns null when there is no such stream or region. Otherwise returns the Session
        /// under the matching Task, creating both if needed.
        /// </summary>
        public static Session GetOrCreateSession(this Summary summary, AgLVLogContext alLogContext, Guid alFieldID, BaseTypes.AgLVOperationType alOperationType, BaseTypes.AgLVProductCropType alCropType, AgLVFileReader alFileReader)
        {
            var alLogDataStream = alLogContext.LogDataStreamList.FirstOrDefault(lds => lds.OperationType == alOperationType);
            var alRegion = alLogDataStream?.FindLinkedObject(AgLVLogDataStreamObjectType.Region) as AgLVObjDataRegion;
            if (alRegion == null)
                return null;

            // Logs without a linked instance set use Guid.Empty in the task key, so they group
            // into one task per field, operation and crop.
            var alInstanceSetID = (alLogDataStream?.FindLinkedObject(AgLVLogDataStreamObjectType.InstanceSet) as AgLVObjDataInstanceSet)?.ObjectID ?? Guid.Empty;

            var task = summary.GetOrCreateTask(alFieldID, alOperationType, alCropType, alInstanceSetID, alFileReader);
            Session session = null;

            if (task != null)
            {
                // Sessions are keyed by region id, operation type and log sequence number, and are
                // stored in the task's Sessions list, not in the Summary.
                var sessionKey = $"Session_{alRegion.ObjectID}_{alOperationType}_{alLogContext.SequenceNumber}";
                session = task.Sessions.FirstOrDefault(s => s.Key == sessionKey);

                if (session == null)
                {
                    // The name is the region name followed by the start time in the current
                    // culture's short date and short time patterns, inside square brackets.
                    session = new Session(sessionKey)
                    {
                        Name = $"{alRegion.Name} [{alLogContext.StartTime:d} {alLogContext.StartTime:t}]",
                    };

                    task.Sessions.Add(session);
                }
            }

            return session;
        }
    }
}
