/*
 * Holds everything read from a log and later reduces its raw samples into totals. FinalizeSummary
 * walks each task's sessions, datasets, samples and sample values. For each session,
 * FinalizeSession sums sample areas and product quantities, extends the end time, and registers
 * sensor uses, sections and markers, then writes estimated totals onto the product, vehicle,
 * implement and operator uses. SetTaskType then reads the statistics and tank-mix uses left behind
 * by that step, so it must run after it. Finally, tiny sessions and the tasks they leave empty are
 * dropped, and Dispose releases each dataset's samples.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Spatial;

namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Represents everything read from a log file.
    /// </summary>
    public class Summary : IDisposable
    {
        /// <summary>
        /// The three thresholds act only together. A session is dropped only when it is no longer
        /// than MinimumSessionTime, covers less than MinimumAreaInHectares and has fewer than
        /// MinimumSamplePoints samples.
        /// </summary>
        public const double MinimumAreaInHectares = 0.01;
        public const int MinimumSamplePoints = 10;
        public static readonly TimeSpan MinimumSessionTime = TimeSpan.FromMinutes(10);

        public Source Source { get; set; }

        public ICollection<Client> Clients { get; private set; }
        public ICollection<Farm> Farms { get; private set; }
        public ICollection<Field> Fields { get; private set; }
        public ICollection<Task> Tasks { get; private set; }
        public ICollection<Operator> Operators { get; private set; }
        public ICollection<Vehicle> Vehicles { get; private set; }
        public ICollection<Implement> Implements { get; private set; }
        public ICollection<Product> Products { get; private set; }
        public ICollection<Crop> Crops { get; private set; }
        public ICollection<RxMap> RxMaps { get; private set; }
        public ICollection<WorkOrder> WorkOrders { get; private set; }

        public IList<LogMessage> LogMessages { get; private set; }

        public ICollection<Marker> Markers { get; private set; }
        public ICollection<Tag> Tags { get; private set; }

        public IList<string> OperationTypes { get; set; }

        /// <summary>
        /// Every collection starts empty and non-null. The entity collections are hash sets, so
        /// adding an equal item twice keeps one copy, while LogMessages and OperationTypes are
        /// lists that keep order and duplicates.
        /// </summary>
        public Summary()
        {
            Clients = new HashSet<Client>();
            Farms = new HashSet<Farm>();
            Fields = new HashSet<Field>();
            Tasks = new HashSet<Task>();
            Products = new HashSet<Product>();
            Operators = new HashSet<Operator>();
            Vehicles = new HashSet<Vehicle>();
            Implements = new HashSet<Implement>();
            Crops = new HashSet<Crop>();
            RxMaps = new HashSet<RxMap>();
            LogMessages = new List<LogMessage>();
            WorkOrders = new HashSet<WorkOrder>();
            Markers = new HashSet<Marker>();
            Tags = new HashSet<Tag>();
            OperationTypes = new List<string>();
        }

        /// <summary>
        /// The Summary class should be produced without any calculation or summarization being done. FinalizeSummary should be used to aggregate and reduce
        /// raw samples. 
        /// </summary>
        public void FinalizeSummary()
        {
            // Finalizing runs before any pruning, so totals and task types still reflect sessions
            // that the next loop removes. SetTaskType must follow FinalizeSession because it reads
            // the SensorUses, ProductStats and TankMixProductUse entries that FinalizeSession
            // creates.
            foreach (var task in Tasks)
            {
                FinalizeSession(task);
                SetTaskType(task);
            }

            foreach (var task in Tasks)
            {
                // A session is removed only if all three tests hold. For example, a session of 5
                // minutes, 0.005 ha and 8 samples is removed, while the same session with 12
                // samples stays.
                task.Sessions.RemoveAll(
                    session =>
                    SessionDurationLessThanMinimum(session, MinimumSessionTime) &&
                    IsSmallerThanMinimumArea(session, MinimumAreaInHectares) &&
                    HasLessThanMinimumSamples(session, MinimumSamplePoints));
            }

            // ToList copies the matches first, because removing from Tasks while the Where query
            // is still enumerating it would throw.
            foreach (var t in Tasks.Where(NoSessions).ToList())
            {
                Tasks.Remove(t);
            }
        }

        private static bool SessionDurationLessThanMinimum(Session session, TimeSpan minTime)
        {
            // The test uses <=, so a session of exactly ten minutes counts as short.
            return (session.EndUTC - session.StartUTC) <= minTime;
        }

        private static bool IsSmallerThanMinimumArea(Session s, double minAreaInHectares)
        {
            // Takes the larger of the estimated and reported areas, counting a missing reported
            // value as 0. A session is therefore small only if both values are below the limit.
            return Math.Max(s.AreaHectares.Estimated, s.AreaHectares.Reported ?? 0) < minAreaInHectares;
        }

        private static bool HasLessThanMinimumSamples(Session s, int minSampleCount)
        {
            // Counts samples across every dataset of the session, so a session with no datasets
            // has 0.
            return s.DataSets.Sum(o => o.Samples.Count) < minSampleCount;
        }

        private static bool NoSessions(Task t)
        {
            return !t.Sessions.Any();
        }

        /// <summary>
        /// The end time can move later inside FinalizeDataSet, and sessionTime is read after that,
        /// so the time totals use the updated end time.
        /// </summary>
        private static void FinalizeSession(Task task)
        {
            foreach (var session in task.Sessions)
            {
                // A new map is made for each session, keyed by product, holding the running
                // quantity (Item1) and the area in square meters (Item2) across all of that
                // session's datasets.
                var productTotals = new Dictionary<Product, Tuple<double, double>>();

                var sessionArea = FinalizeDataSet(session, productTotals);
                var sessionTime = (session.EndUTC - session.StartUTC).TotalSeconds;

                // Replaces any earlier estimate, and the reported area is left as it was read.
                session.AreaHectares.Estimated = sessionArea;

                UpdateTotals(session, sessionArea, sessionTime, productTotals);
            }
        }

        private static void UpdateTotals(Session session, double sessionArea, double sessionTime, Dictionary<Product, Tuple<double, double>> productTotals)
        {
            foreach (var pt in productTotals)
            {
                var product = pt.Key;
                var totals = pt.Value;
                // Looks for a use already attached to the same product, so that use receives the
                // estimates instead of a second entry being added.
                var productUse = session.Products.FirstOrDefault(p => p.Product == product);
                if (productUse == null)
                {
                    // A tank mix gets a TankMixProductUse that carries its form. SetTaskType's
                    // fallback reads that form when no sensor statistics decide the type.
                    if (product != null && product is TankMix)
                    {
                        productUse = new TankMixProductUse(product as TankMix);
                    }
                    else
                    {
                        productUse = new ProductUse { Product = product };
                    }

                    if (productUse != null) session.Products.Add(productUse);
                }

                // Only estimated values are written, and reported totals stay as read. The area is
                // converted from square meters, so 25,000 becomes 2.5 hectares.
                productUse.QuantityTotals.Estimated = totals.Item1;

                // Area totals are collected in square meters, convert to hectares here.
                productUse.AreaTotals.Estimated = totals.Item2 * 0.0001;
            }

            // Vehicles and implements get the whole session area in hectares and its duration in
            // seconds, while operators get only the time.
            foreach (var vehicleUse in session.Vehicles)
            {
                vehicleUse.AreaTotals.Estimated = sessionArea;
                vehicleUse.TimeTotals.Estimated = sessionTime;
            }

            foreach (var implementUse in session.Implements)
            {
                implementUse.AreaTotals.Estimated = sessionArea;
                implementUse.TimeTotals.Estimated = sessionTime;
            }

            foreach (var operatorUse in session.Operators)
            {
                operatorUse.TimeTotals.Estimated = sessionTime;
            }
        }

        private static double FinalizeDataSet(Session session, Dictionary<Product, Tuple<double, double>> productTotals)
        {
            // Starts at 0, so a session without datasets gets area 0.
            double maxDatasetArea = 0;
            foreach (var ds in session.DataSets)
            {
                double datasetArea = FinalizeSamples(session, productTotals, ds);

                // Compute area in heactares for datasets
                datasetArea *= 0.0001;

                // Area is equal to the maximum dataset area
                if (datasetArea > maxDatasetArea)
                {
                    // For example, datasets of 12,000 and 8,000 square meters give a session area
                    // of 1.2 ha, not 2.0.
                    maxDatasetArea = datasetArea;
                }
            }
            
            return maxDatasetArea;
        }

        private static double FinalizeSamples(Session session, Dictionary<Product, Tuple<double, double>> productTotals, DataSet dataset)
        {
            // Sums the area of every sample in square meters, and the caller converts the sum to
            // hectares.
            double totalSensorArea = 0;

            //  foreach sample
            foreach (var sample in dataset.Samples)
            {
                // Update the end time of a session 
                if (session.EndUTC < sample.CreatedUTC)
                {
                    // The end time only ever moves later and the start is never changed, so the
                    // session extends at least to its newest sample.
                    session.EndUTC = sample.CreatedUTC;
                }

                FinalizeSampleVal(productTotals, dataset, sample);

                totalSensorArea += sample.Area;

                foreach (var marker in sample.Markers)
                {
                    // The Contains check keeps each marker once per session even when several
                    // samples share it.
                    if (!session.Markers.Contains(marker))
                    {
                        session.Markers.Add(marker);
                    }
                }
            }

            return totalSensorArea;
        }

        private static void FinalizeSampleVal(Dictionary<Product, Tuple<double, double>> productTotals, DataSet dataset, Sample sample)
        {
            foreach (var sampleValue in sample.SampleValues)
            {
                var sensorUse = sampleValue.SensorUseValue.SensorUse;
                if (sensorUse != null)
                {
                    // Registers the sensor use on the dataset once, and SetTaskType later walks
                    // these registrations.
                    if (!dataset.SensorUses.Contains(sensorUse))
                    {
                        dataset.SensorUses.Add(sensorUse);
                    }

                    // Every value that has a sensor use feeds that sensor's overall statistics,
                    // whether or not the value carries a product.
                    sensorUse.Statistics.AddValue(sampleValue.SensorUseValue.Value);

                    if (sampleValue.Section != null)
                    {
                        if (!sensorUse.SectionUses.Contains(sampleValue.Section))
                        {
                            // A subsection also brings in its parent section. The parent is
                            // checked only when the subsection is first added.
                            sensorUse.SectionUses.Add(sampleValue.Section);

                            // Add parent sections for this section that may not be included.
                            var subSection = sampleValue.Section as SubSection;
                            if (subSection != null)
                            {
                                var section = subSection.Section;
                                if (section != null)
                                {
                                    if (!sensorUse.SectionUses.Contains(section))
                                    {
                                        sensorUse.SectionUses.Add(section);
                                    }
                                }
                            }
                        }
                    }
                }

                //Get the totals
                var product = sampleValue.Product;
                if (product != null)
                {
                    // The sample's area, distance and duration let the quantity be scaled
                    // according to the sensor's type or units.
                    var prodTotals = GetSampleValueProductTotals(sampleValue, sample.Area, sample.Distance, sample.Duration);
                    double? quantityTotal = prodTotals.Item1;
                    double? areaTotal = prodTotals.Item2;
                    // areaTotal is always set whenever quantityTotal is set, so the casts cannot
                    // fail here.
                    if (quantityTotal != null)
                    {
                        // Accumulates per product. For example, quantities 3 and 5 over 10 and 12
                        // square meters give (8, 22).
                        if (productTotals.ContainsKey(product))
                        {
                            productTotals[product] =
                                new Tuple<double, double>(
                                    productTotals[product].Item1 + (double) quantityTotal,
                                    productTotals[product].Item2 + (double) areaTotal);
                        }
                        else
                        {
                            productTotals.Add(product, new Tuple<double, double>((double) quantityTotal, (double) areaTotal));
                        }
                        // Product statistics are recorded only when a quantity was computed, so
                        // ProductStats holds only products with a handled unit or sensor type.
                        if (sensorUse != null)
                            UpdateProductStats(sensorUse, sampleValue, product, (double) areaTotal);
                    }
                }
            }
        }

        private static void SetTaskType(Task task)
        {
            if (task.Type != TaskType.Unknown) return; // Don't change task type multiple times.

            // Choose a type for this task. Since a task can contain multiple sessions with different SensorUse data sets,
            // it is possible to have multiple task types for a single task. We check all SensorUse data sets within the task and
            // choose the most appropriate type for the task.
            foreach (var sensorUse in task.Sessions.SelectMany(session => session.DataSets, (session, dataset) => new { session, dataset }).SelectMany(a => a.dataset.SensorUses, (a, sensoruse) => sensoruse))
            {
                // The checks are not exclusive, so each sensor use may add several flags. A task
                // with a yield sensor and a liquid product ends up as Harvest and Spraying.
                if (sensorUse.Sensor.SensorType == SensorType.GrainMoisture ||
                    sensorUse.Sensor.SensorType == SensorType.GrainFlow ||
                    sensorUse.Sensor.SensorType == SensorType.MassYield ||
                    sensorUse.ProductStats.Any(p => p.Key is Commodity))
                {
                    task.Type |= TaskType.Harvest;
                }
                // Forms come from the keys of ProductStats, which UpdateProductStats fills only
                // for values that had a computed quantity.
                if (sensorUse.ProductStats.Any(p => (p.Key.Form == ProductForm.Seed || p.Key.Form == ProductForm.GranularSeed)))
                {
                    task.Type |= TaskType.Planting;
                }
                if (sensorUse.ProductStats.Any(p => p.Key.Form == ProductForm.Solid))
                {
                    task.Type |= TaskType.Spreading;
                }
                if (sensorUse.ProductStats.Any(p => p.Key.Form == ProductForm.Liquid))
                {
                    task.Type |= TaskType.Spraying;
                }
            }

            // If not est yet, test tank mixes.
            if (task.Type == TaskType.Unknown)
            {
                // Runs only when no sensor use set a flag. It looks at tank-mix product uses in
                // the sessions' product lists, including those UpdateTotals adds.
                var tankMixProductUses = task.Sessions
                    .SelectMany(session => session.Products, (session, productUse) => new { session, productUse })
                    .Where(a => a.productUse is TankMixProductUse)
                    .Select(a => (TankMixProductUse) a.productUse);
                if (tankMixProductUses.Any(o => o.Form == ProductForm.Solid))
                {
                    task.Type |= TaskType.Spreading;
                }
                if (tankMixProductUses.Any(o => o.Form == ProductForm.Liquid))
                {
                    task.Type |= TaskType.Spraying;
                }
            }
        }

        private static Tuple<double?, double?> GetSampleValueProductTotals(SampleValue sampleValue, double sampleArea, double sampleDistance, double sampleDuration)
        {
            double? quantityTotal = null;
            double? areaTotal = null;
            // Defaults to the sample's area. A value tied to a section uses the section width
            // times the distance instead, so 3 m wide over 10 m gives 30 square meters.
            var area = sampleArea;
            if (sampleValue.Section != null)
            {
                area = sampleValue.Section.Width*sampleDistance;
            }
            var product = sampleValue.Product;
            // Without a product or a sensor use, both results stay null and the caller records
            // nothing.
            if (product != null && sampleValue.SensorUseValue.SensorUse != null)
            {
                // Commodities are scaled by sensor type, and all other products by sensor units.
                if (product is Commodity)
                {
                    var sensorType = sampleValue.SensorUseValue.SensorUse.Sensor.SensorType;
                    switch (sensorType)
                    {
                        case SensorType.MassYield:
                            // A per-area yield value is multiplied by the area.
                            quantityTotal = sampleValue.SensorUseValue.Value * area;
                            break;
                        case SensorType.GrainFlow:
                        case SensorType.CottonFlow:
                        case SensorType.BulkFlow:
                            // Flow rates are multiplied by the sample duration. Sensor types not
                            // listed here leave the quantity null.
                            quantityTotal = sampleValue.SensorUseValue.Value * sampleDuration;
                            break;
                        case SensorType.Mass:
                            quantityTotal = sampleValue.SensorUseValue.Value;
                            break;
                    }
                }
                else
                {
                    var units = sampleValue.SensorUseValue.SensorUse.Sensor.Units;
                    switch (units)
                    {
                        case Units.count_m2:
                        case Units.Kg_m2:
                        case Units.L_m2:
                        case Units.KgN_m2:
                        case Units.Seed_m2:
                            // Per-square-meter units are scaled by area. For example, 0.02 Kg_m2
                            // over 30 square meters gives 0.6.
                            quantityTotal = sampleValue.SensorUseValue.Value * area;
                            break;
                        case Units.count:
                        case Units.Kg:
                        case Units.L:
                        case Units.Seed:
                            // Absolute units are taken as they are, and any unit not listed leaves
                            // the quantity null.
                            quantityTotal = sampleValue.SensorUseValue.Value;
                            break;
                    }
                }
            }
            if (quantityTotal != null)
            {
                areaTotal = area;
            }
            return new Tuple<double?, double?>(quantityTotal, areaTotal);
        }

        private static void UpdateProductStats(SensorUse sensorUse, SampleValue sampleValue, Product product,
            double productArea)
        {
            // Creates the per-product statistics on first use, then adds the raw value together
            // with its area.
            if (!sensorUse.ProductStats.ContainsKey(product))
            {
                sensorUse.ProductStats.Add(product, new SensorStats());
            }
            var productStat = sensorUse.ProductStats[product];
            productStat.AddValue(sampleValue.SensorUseValue.Value, productArea);

            // Section data 
            ISection spatialSection = sampleValue.Section;
            if (spatialSection != null)
            {
                // Also feeds each channel use whose sections include this value's section, so one
                // value can count toward several channels.
                foreach (var sensorChannelUse in sensorUse.ChannelUses)
                {
                    if (sensorChannelUse.Sections.Contains(spatialSection))
                    {
                        if (!sensorChannelUse.ProductStats.ContainsKey(product))
                        {
                            sensorChannelUse.ProductStats.Add(product, new SensorStats());
                        }
                        var channelProductStat = sensorChannelUse.ProductStats[product];
                        channelProductStat.AddValue(sampleValue.SensorUseValue.Value, productArea);
                    }
                }
            }
        }

        public void Dispose()
        {
            // Releases the sample collection of every dataset reached through Tasks.
            foreach (var task in Tasks)
            {
                foreach (var session in task.Sessions)
                {
                    foreach (var dataset in session.DataSets)
                    {
                        dataset.Samples.Dispose();
                    }
                }
            }
        }
    }
}
