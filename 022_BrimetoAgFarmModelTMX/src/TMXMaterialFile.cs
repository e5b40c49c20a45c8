/*
 * Reads a .agm material file into a product and adds it to the summary's product list. Read opens
 * the manifest through the base class and picks a Product subtype from the root's class element.
 * It then fills the common fields and scales the target rates, and for chemicals it also fills the
 * chemical-specific fields. GetForm and GetChemicalType map fixed upper-case strings onto enum
 * values, falling back to an unknown value. Any exception is logged to the summary with the path
 * trimmed to start at AgData, then rethrown.
 */
using System;
using System.Xml.Linq;

namespace Brimeto.Ag.FarmModel.TMX
{
    public class TMXMaterialFile : TMXFile
    {
        public TMXMaterialFile(string fileName) : base(fileName) { }

        public override void Read(Summary summary)
        {
            try
            {
                using (var manifest = OpenManifest())
                {
                    XElement root = manifest.Document.Root;
                    // A document without a root adds nothing to the summary and logs nothing.
                    if (root != null)
                    {                        
                        Product product = GetProduct(root);
                        if (product != null)
                        {
                            product.Name = Name;
                            product.Guid = UUID.ToGuid();
                            product.Units = Helper.GetProductUnits(_xml.GetValue(root, "units"));
                            product.Notes = _xml.GetValue(root, "notes");
                            product.Form = GetForm(_xml.GetValue(root, "type"));

                            double density = _xml.GetValue(root, "density").ToDouble();
                            double bushelWeight = _xml.GetValue(root, "bushel_weight").ToDouble();
                            string classValue = _xml.GetValue(root, "class");

                            //rates
                            double rate1 = _xml.GetValue(root, "target_rate", "rate_1").ToDouble() * .0001;
                            // Each rate is scaled by .0001: a raw rate_2 of 25000 becomes 2.5
                            // here, and 2500 after the Tonne step below.
                            double rate2 = _xml.GetValue(root, "target_rate", "rate_2").ToDouble() * .0001;
                            double minRate = _xml.GetValue(root, "target_rate", "minimum").ToDouble() * .0001;
                            double maxRate = _xml.GetValue(root, "target_rate", "maximum").ToDouble() * .0001;

                            //for metric convert from metric tonnes to kg
                            if (product.Units == Units.Tonne)
                            {
                                // MinRate, MaxRate and the rate1/rate2 entries in Properties all
                                // receive these converted values.
                                rate1 *= 1000;
                                rate2 *= 1000;
                                minRate *= 1000;
                                maxRate *= 1000;
                            }

                            // rate1 is used when positive; zero or negative falls back to rate2,
                            // even if rate2 is also zero. For example, rate1 0 and rate2 1.5 give
                            // a DefaultRate of 1.5.
                            product.DefaultRate = rate1 > 0 ? rate1 : rate2;
                            product.MinRate = minRate;
                            product.MaxRate = maxRate;

                            product.Properties.Add("rate1", rate1);
                            product.Properties.Add("rate2", rate2);
                            // increment is stored as the raw string, with neither the .0001
                            // scaling nor the Tonne conversion.
                            product.Properties.Add("increment", _xml.GetValue(root, "target_rate", "increment"));
                            product.Properties.Add("bushel_weight_kg", bushelWeight);

                            // Chemical is the only branch that sets extra fields; the Manure and
                            // Fertilizer branches add the same object the final else would, so
                            // each product reaches summary.Products exactly once.
                            if (product is Chemical)
                            {
                                Chemical chemical = (Chemical)product;
                                chemical.Type = GetChemicalType(root);
                                // Restricted is true only for "true" in any letter case; any other
                                // text gives false.
                                chemical.Restricted = _xml.GetValue(root, "restricted").Equals("true", StringComparison.InvariantCultureIgnoreCase);
                                chemical.Manufacturer = _xml.GetValue(root, "manufacturer");
                                summary.Products.Add(chemical);
                            }
                            else if (product is Manure)
                            {
                                Manure manure = (Manure)product;
                                summary.Products.Add(manure);
                            }
                            else if (product is Fertilizer)
                            {
                                Fertilizer liquid = (Fertilizer)product;
                                summary.Products.Add(liquid);
                            }
                            else
                            {
                                summary.Products.Add(product);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The path is expected to contain AgData, matched ignoring case, and the logged
                // name runs from there. For example, C:\card\AgData\m.agm logs AgData\m.agm.
                int fileIndex = FileName.IndexOf("AgData", 0, StringComparison.InvariantCultureIgnoreCase);
                summary.LogMessages.Add(new LogMessage() { StatusCode = StatusCode.Error, Message = "There was an error processing the .agm file", FileName = FileName.Substring(fileIndex), Exception = ex });
                
                // The bare throw keeps the original stack trace. TMXReader.ReadFiles has no catch,
                // so one failing file ends the whole read after being logged.
                throw;
            }
        }


        /// <summary>
        /// Matching is exact and case-sensitive: "liquid" or any unlisted type gives
        /// ProductForm.Unknown, and GRANULAR_FERTILIZER maps to Solid.
        /// </summary>
        private ProductForm GetForm(string type)
        {
            switch (type)
            {
                case "LIQUID":
                    return ProductForm.Liquid;
                case "ROW_CROP_SEED":
                    return ProductForm.Seed;
                case "GRANULAR_SEED":
                    return ProductForm.GranularSeed;
                case "GRANULAR_FERTILIZER":
                    return ProductForm.Solid;
                case "ANHYDROUS":
                    return ProductForm.Anhydrous;
                default:
                    return ProductForm.Unknown;
            }
        }

        /// <summary>
        /// Reads class directly, without _xml, so a missing class element throws here. In Read,
        /// GetProduct performs the same read first and would fail earlier.
        /// </summary>
        private ChemicalType GetChemicalType(XElement root)
        {
            string t = root.Element("class").Value;
            switch (t)
            {
                case "ADJUVENT":
                    return ChemicalType.Adjuvent;
                case "FUNGICIDE":
                    return ChemicalType.Fungicide;
                case "GROWTH_REGULATOR":
                    return ChemicalType.Growth_Regulator;
                case "HERBICIDE":
                    return ChemicalType.Herbicide;
                case "NEMATICIDE":
                    return ChemicalType.Nematicide;
                case "OTHER_CHEMICAL":
                    return ChemicalType.Other;
                // Insecticide maps to the Insecticide type.
                case "INSECTICIDE":
                    return ChemicalType.Insecticide;
                case "RODENTICIDE":
                    return ChemicalType.Rodenticide;
                default:
                    return ChemicalType.UNKNOWN;
            }
        }

        /// <summary>
        /// The eight chemical classes handled by GetChemicalType all become Chemical. Any unlisted
        /// class becomes a plain Product, so this method never returns null.
        /// </summary>
        private Product GetProduct(XElement root)
        {
            string t = root.Element("class").Value;
            switch (t)
            {
                case "ADJUVENT":
                case "FUNGICIDE":
                case "GROWTH_REGULATOR":
                case "HERBICIDE":
                case "NEMATICIDE":
                case "OTHER_CHEMICAL":
                case "INSECTICIDE":
                case "RODENTICIDE":
                    return new Chemical(UUID);
                case "FEED":
                    return new Feed(UUID);
                case "FERTILIZER_LIME":
                    return new Fertilizer(UUID);
                case "FUEL":
                    return new Fuel(UUID);
                case "MANURE":
                    return new Manure(UUID);
                case "PIPE":
                    return new Pipe(UUID);
                case "SEED":
                    return new Seed(UUID);
                case "TANK_MIX":
                    return new TankMix(UUID);
                case "WATER":
                    return new Water(UUID);
                case "OTHER_NONDIST":
                    return new NonDistributedProduct(UUID);
                default:
                    return new Product(UUID);
            }
        }

    }
}
