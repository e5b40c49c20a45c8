/*
 * Holds the farm data model (products, sensors, sections, sessions and prescription maps) along
 * with a list of samples kept on disk. Samples are assembled as mutable SampleBuilder objects and
 * become read-only Sample, SampleValue and SensorUseValue objects through AsReadOnly. SampleList
 * keeps its samples in a temp file. Open loads any stored samples into a SampleListBuilder, and
 * OnClose, which is handed to that builder, derives each sample's area, width, distance and
 * duration through SampleUtilities, drops oversized samples and writes the rest back. Products,
 * sensor uses, sections and markers are stored as indexes into in-memory tables on the SampleList
 * instance, so the file can only be read back through that same instance.
 */
namespace Brimeto.Ag.FarmModel {
    using global::System;
    using global::System.Linq;
    using global::System.IO;
    using global::System.Collections;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::Brimeto.Ag.FarmModel.Extensions;
    using global::Brimeto.Ag.FarmModel.Spatial;
    
    /// <summary>
    /// Derives the spatial measures of a sample from its geometry, its sensor values, its sections
    /// and the sample before it.
    /// </summary>
    class SampleUtilities
    {
        /// <summary>
        /// Point-to-point distance is used only when the sample lasted less than this many seconds,
        /// so a long gap between two points does not count as distance travelled.
        /// </summary>
        private const double maximumPointDurationForCalculatedDistanceInSeconds = 5;

        /// <summary>
        /// Fills Area, Width, Distance and Duration on the sample, preferring measured or geometric
        /// values and falling back to derived ones. Quantities that cannot be found are stored as
        /// 0. prevSample may be null for the first sample.
        /// </summary>
        public static void CalculateSampleSpatialValues(SampleBuilder sample, SampleBuilder prevSample)
        {
            // These stay null until a source is found, so later steps can tell "unknown" apart
            // from a real 0.
            double? area = null, width = null, distance = null;
            // Only the first value of each sensor type is used; any further values of the same
            // type are ignored.
            SampleValueBuilder areaValue = sample.SampleValues.FirstOrDefault(s => s.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Area);
            SampleValueBuilder widthValue = sample.SampleValues.FirstOrDefault(s => s.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Width);
            SampleValueBuilder distanceValue = sample.SampleValues.FirstOrDefault(s => s.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Distance);
            SampleValueBuilder duration = sample.SampleValues.FirstOrDefault(o => o.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Duration);
            double sampleDuration;
            // Duration comes from a duration sensor if present, otherwise from the time since the
            // previous sample (clamped so out-of-order timestamps give 0), otherwise it defaults
            // to 1 second.
            if (duration != null)
                sampleDuration = duration.SensorUseValue.Value;
            else if (prevSample != null)
                sampleDuration = Math.Max((sample.CreatedUTC - prevSample.CreatedUTC).TotalSeconds, 0);
            else sampleDuration = 1;
            // Polygon or multi-polygon geometry takes precedence over an area sensor reading.
            if (sample.Geometry != null && sample.Geometry is Polygon)
                area = SpatialUtilities.GetArea((Polygon)sample.Geometry);
            else if (sample.Geometry != null && sample.Geometry is MultiPolygon)
                area = SpatialUtilities.GetArea((MultiPolygon)sample.Geometry);
            else if (areaValue != null)
                area = areaValue.SensorUseValue.Value;
            // A width sensor wins; otherwise width is area divided by a nonzero distance reading
            // (area 20, distance 4 gives width 5); otherwise it is the combined span of the
            // sections. A section span of 0 leaves width unknown.
            if (widthValue != null)
                width = widthValue.SensorUseValue.Value;
            else if (area.HasValue && distanceValue != null && distanceValue.SensorUseValue.Value != 0)
                width = area / distanceValue.SensorUseValue.Value;
            else
            {
                // Needed when no width sensor is present and area or distance is missing, for
                // example for a point sample that carries only section data.
                double sectionWidth = CalculateWidthFromSections(sample);
                if (sectionWidth != 0)
                    width = sectionWidth;
            }
            // Distance is area over width where both are known and width is nonzero. In the
            // example above this gives 20 / 5 = 4, so a distance reading is recomputed from the
            // same numbers. If a width sensor reads 0, this step falls through to the distance
            // sensor.
            if (area.HasValue && width.HasValue && width != 0)
                distance = area / width;
            else if (distanceValue != null)
                distance = distanceValue.SensorUseValue.Value;
            else if (sample.Geometry != null && sample.Geometry is Point && prevSample != null && prevSample.Geometry != null && prevSample.Geometry is Point && sampleDuration < maximumPointDurationForCalculatedDistanceInSeconds)
                distance = SpatialUtilities.GetDistance((Point)sample.Geometry, (Point)prevSample.Geometry);
            // Fills area only when nothing else supplied it. For example, a section width of 12
            // and a point distance of 3 give an area of 36.
            if (!area.HasValue && width.HasValue && distance.HasValue)
                area = width * distance;
            // Unknown values are stored as 0 because the builder properties are non-nullable
            // doubles.
            sample.Area = area ?? 0;
            sample.Width = width ?? 0;
            sample.Distance = distance ?? 0;
            sample.Duration = sampleDuration;
        }

        /// <summary>
        /// Returns the total width covered by the sections of all sample values, with overlapping
        /// sections counted only once. It sweeps the sorted section edges, treating each left edge
        /// as opening a span and each right edge as closing one.
        /// </summary>
        private static double CalculateWidthFromSections(SampleBuilder sample)
        {
            // Each section yields a left edge and a right edge, and sorting by position turns the
            // edges into a sweep. OrderBy is stable, so edges at equal positions keep the order in
            // which their sections appear.
            var offsets = sample.SampleValues.SelectMany(value => GetSectionOffsets(value.Section)).OrderBy(o => o.Item1).ToList();
            double totalWidth = 0;
            // leftCount is the number of sections open at the current position. leftOffset is
            // where the current run of overlapping sections began.
            int leftCount = 0;
            double leftOffset = 0;
            foreach (var offset in offsets)
            {
                double distance = offset.Item1;
                bool isLeftOffset = offset.Item2;
                // A left edge that opens a run (count 0 to 1) records where the run starts; nested
                // left edges only raise the count.
                if (isLeftOffset)
                {
                    if (leftCount == 0)
                        leftOffset = distance;
                    leftCount++;
                }
                else
                {
                    // When the last open section closes, the whole run is added. For [-3,1], [0,4]
                    // and [6,8], the runs are -3 to 4 and 6 to 8, giving 7 + 2 = 9.
                    leftCount--;
                    if (leftCount == 0)
                        totalWidth += distance - leftOffset;
                }
            }
            // Returns 0 when no sample value has a section, which the caller treats as unknown
            // width.
            return totalWidth;
        }

        /// <summary>
        /// Yields the left and right edge of a section around its center offset, tagged true for
        /// left and false for right; a null section yields nothing.
        /// </summary>
        private static IEnumerable<Tuple<double, bool>> GetSectionOffsets(ISection section)
        {
            if (section == null)
                yield break;
            // The absolute value keeps the left edge at or before the right edge even when Width
            // is negative.
            double width = Math.Abs(section.Width);
            double leftOffset = section.CenterOffset - width / 2;
            double rightOffset = section.CenterOffset + width / 2;
            yield return Tuple.Create(leftOffset, true);
            yield return Tuple.Create(rightOffset, false);
        }
    }
    /// <summary>
    /// Read-only view of a SampleValueBuilder: its product, its section and a read-only copy of its
    /// sensor reading.
    /// </summary>
    public class SampleValue
    {
        internal SampleValue(SampleValueBuilder builder)
        {
            Product = builder.Product;
            Section = builder.Section;
            // AsReadOnly creates a new SensorUseValue, so later changes to the builder's reading
            // do not show here.
            SensorUseValue = builder.SensorUseValue.AsReadOnly();
        }

        public Product Product { get; private set; }

        public ISection Section { get; private set; }

        public SensorUseValue SensorUseValue { get; private set; }
    }
    /// <summary>
    /// Read-only pairing of a sensor use with one measured value, taken from a
    /// SensorUseValueBuilder.
    /// </summary>
    public class SensorUseValue
    {
        public SensorUseValue(SensorUseValueBuilder builder)
        {
            SensorUse = builder.SensorUse;
            Value = builder.Value;
        }

        public SensorUse SensorUse { get; private set; }

        public double Value { get; private set; }
    }
    /// <summary>
    /// Sample collection backed by a temp file. Samples are edited through the builder returned by
    /// Open, stored when OnClose runs, and read back lazily when enumerated. Dispose deletes the
    /// file.
    /// </summary>
    public class SampleList : IEnumerable<Sample>, IDisposable
    {
        #region Internal Data Fields

        /// <summary>
        /// Lookup tables whose positions are written to the file in place of object references. The
        /// product and section tables start with a null entry, so values without a product or
        /// section also have a slot.
        /// </summary>
        private readonly List<Product> _products = new List<Product> { null };
        private readonly List<SensorUse> _sensorUse = new List<SensorUse>();
        private readonly List<ISection> _sections = new List<ISection> { null };
        private readonly List<Marker> _markers = new List<Marker>();
        /// <summary>
        /// The file path is fixed when the list is constructed. TempPath is concatenated directly
        /// with a new GUID, so TempPath needs its trailing separator, and changing TempPath later
        /// affects only lists created afterwards.
        /// </summary>
        private readonly string _filePath = Path.Combine(Settings.TempPath + Guid.NewGuid());
        private IList<SampleLogMessage> _logMessages = new List<SampleLogMessage>();
        /// <summary>
        /// The number of samples actually written, excluding samples dropped for size;
        /// GetEnumerator uses it to skip the file entirely when nothing was stored.
        /// </summary>
        private int _count;
        #endregion
        #region Public Properties

        public int Count
        {
            get { return _count; }
        }

        public IList<SampleLogMessage> LogMessages
        {
            get { return _logMessages; }
        }
        #endregion
        #region SampleList Methods

        /// <summary>
        /// Opens the file exclusively, creating it if needed, and preloads any samples already
        /// stored into a new builder. The stream stays open and goes to the builder along with
        /// OnClose, so the list cannot be enumerated until OnClose has released the file.
        /// </summary>
        public SampleListBuilder Open()
        {
            Stream stream = File.Open(_filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            var builder = new SampleListBuilder(stream, OnClose);
            var reader = new BinaryReader(stream);
            // On the first call the file is empty, so the builder starts with no samples.
            while (!reader.IsEndOfFile())
            {
                builder.Add(ReadNextSample(reader));
            }
            return builder;
        }

        /// <summary>
        /// Rewrites the whole file from the start with the builder's samples, computing spatial
        /// values sample by sample in order. Each sample uses the one before it for duration and
        /// point distance.
        /// </summary>
        private void OnClose(Stream stream, IList<SampleBuilder> samples)
        {
            // Starts from the full count and is decremented for each sample that is dropped.
            _count = samples.Count;
            stream.Seek(0, SeekOrigin.Begin);
            var writer = new BinaryWriter(stream, System.Text.Encoding.UTF8);
            SampleBuilder prevSample = null;
            foreach (var sample in samples)
            {
                SampleUtilities.CalculateSampleSpatialValues(sample, prevSample);
                // Samples larger than 100,000 square meters are left out of the file and recorded
                // in LogMessages.
                if(sample.Area > 100000)
                {
                    _logMessages.Add(new SampleLogMessage { StatusCode = StatusCode.SampleAreaTooLarge, Message = "Sample with an area larger than 100,000 m^2 was removed from this task", SampleID = sample.Guid });
                    _count--;
                    // A dropped sample still becomes the previous sample, so the next sample's
                    // duration and point distance are measured from it.
                    prevSample = sample;
                    continue;
                }
                // A presence flag comes first, followed by the 16 GUID bytes only when a GUID
                // exists. ReadNextSample reads the fields in exactly this order.
                writer.Write(sample.Guid.HasValue);
                if (sample.Guid.HasValue)
                    writer.Write(sample.Guid.Value.ToByteArray());
                writer.Write(sample.CreatedUTC.Ticks);
                // The DateTime is stored as ticks plus kind, so a UTC or local kind survives the
                // round trip.
                writer.Write((short)sample.CreatedUTC.Kind);
                writer.Write(sample.Area);
                writer.Write(sample.Width);
                writer.Write(sample.Distance);
                writer.Write(sample.Duration);
                // Geometry is written as a length-prefixed WKB byte array.
                byte[] geometry = WKBUtilities.ToByteArray(sample.Geometry);
                writer.Write(geometry.Length);
                writer.Write(geometry);
                // Distinct compares the builders by reference, so a reading shared by several
                // sample values is written once. Each sample value then stores the position of its
                // reading in this per-sample list.
                List<SensorUseValueBuilder> sensorUseValues = sample.SampleValues.Select(o => o.SensorUseValue).Distinct().ToList();
                writer.Write(sensorUseValues.Count);
                foreach (var v in sensorUseValues)
                {
                    // Each sensor use is written as its position in the shared _sensorUse table,
                    // which ReadSensorUseValue indexes with the same number.
                    writer.Write(_sensorUse.FindOrAdd(v.SensorUse));
                    writer.Write(v.Value);
                }
                writer.Write(sample.SampleValues.Count);
                foreach (var value in sample.SampleValues)
                {
                    // Product and section positions refer to the tables seeded with null, and the
                    // reading is referenced by its position in sensorUseValues written above.
                    writer.Write(_products.FindOrAdd(value.Product));
                    writer.Write(_sections.FindOrAdd(value.Section));
                    writer.Write(sensorUseValues.IndexOf(value.SensorUseValue));
                }
                writer.Write(sample.Markers.Count);
                foreach (Marker marker in sample.Markers)
                {
                    // Markers are stored as positions in _markers; the builder's Markers set means
                    // a marker appears at most once per sample.
                    writer.Write(_markers.FindOrAdd(marker));
                }
                prevSample = sample;
            }
            // Truncates leftover bytes when the new content is shorter than what the file held
            // before, for example after samples were dropped.
            stream.SetLength(stream.Position);
        }

        /// <summary>
        /// Streams samples one at a time from the file as read-only Sample objects. The file is
        /// opened for shared reading, so several enumerations can run at once, but not while Open
        /// holds it exclusively.
        /// </summary>
        public IEnumerator<Sample> GetEnumerator()
        {
            if (_count == 0)
                yield break;
            using (var reader = new BinaryReader(File.Open(_filePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                while (!reader.IsEndOfFile())
                {
                    yield return ReadNextSample(reader).AsReadOnly();
                }
            }
        }

        /// <summary>
        /// Reads one sample in the exact field order written by OnClose. Object initializer
        /// assignments run top to bottom, which keeps the reads in sequence.
        /// </summary>
        private SampleBuilder ReadNextSample(BinaryReader reader)
        {
            var sample = new SampleBuilder
            {
                Guid = reader.ReadBoolean() ? new Guid(reader.ReadBytes(16)) : (Guid?)null,
                CreatedUTC = new DateTime(reader.ReadInt64(), (DateTimeKind)reader.ReadInt16()),
                Area = reader.ReadDouble(),
                Width = reader.ReadDouble(),
                Distance = reader.ReadDouble(),
                Duration = reader.ReadDouble(),
                Geometry = WKBUtilities.ParseGeometryByteArray(reader.ReadBytes(reader.ReadInt32())),
                SampleValues = ReadSampleValues(reader),
                Markers = ReadMarkers(reader)
            };
            return sample;
        }

        /// <summary>
        /// Reads the per-sample list of sensor readings first, then the sample values, which refer
        /// to those readings by position.
        /// </summary>
        private List<SampleValueBuilder> ReadSampleValues(BinaryReader reader)
        {
            List<SensorUseValueBuilder> sensorUseValues = ReadArray<SensorUseValueBuilder>(reader, ReadSensorUseValue);

            return ReadArray<SampleValueBuilder>(reader, r => new SampleValueBuilder
            {
                Product = _products[r.ReadInt32()],
                Section = _sections[r.ReadInt32()],
                SensorUseValue = sensorUseValues[r.ReadInt32()]
            });
        }

        private SensorUseValueBuilder ReadSensorUseValue(BinaryReader reader)
        {
            return new SensorUseValueBuilder
            {
                SensorUse = _sensorUse[reader.ReadInt32()],
                Value = reader.ReadDouble()
            };
        }

        private ICollection<Marker> ReadMarkers(BinaryReader reader)
        {
            // The lambda reads from the outer reader, which is the same object ReadArray passes in
            // as r.
            return ReadArray<Marker>(reader, r => _markers[reader.ReadInt32()]);
        }

        /// <summary>
        /// Reads an Int32 count followed by that many items, each produced by readItem; a count of
        /// 0 gives an empty list.
        /// </summary>
        private static List<T> ReadArray<T>(BinaryReader reader, Func<BinaryReader, T> readItem)
        {
            int count = reader.ReadInt32();
            var list = new List<T>(count);
            for (int i = 0; i < count; ++i)
            {
                list.Add(readItem(reader));
            }
            return list;
        }
        #endregion

        #region Implementations of interfaces

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Deletes the temp file; any samples not yet enumerated are lost afterward.
        /// </summary>
        public void Dispose()
        {
            File.Delete(_filePath);
        }

        #endregion
    }
    public class Manure : Product
    {
        #region Constructors/Finalizers/Disposers

        public Manure(string key)
          : base(
            key)
        {
        }
        #endregion
    }
    public class NonDistributedProduct : Product
    {
        #region Constructors/Finalizers/Disposers

        public NonDistributedProduct(string key)
          : base(
            key)
        {
        }
        #endregion
    }
    public class Operator : BaseObject
    {
        #region Constructors/Finalizers/Disposers

        public Operator(string key)
          : base(
            key)
        {
        }
        #endregion
        # region Properties

        public string LicenseNumber { get; set; }
        #endregion
    }
    /// <summary>
    /// Links an operator to the time totals recorded for it; TimeTotals is created in the
    /// constructor and cannot be replaced from outside.
    /// </summary>
    public class OperatorUse
    {
        #region Constructors/Finalizers/Disposers

        public OperatorUse()
        {
            TimeTotals = new ValueTotals();
        }
        #endregion
        #region Public Properties

        public Operator Operator { get; set; }

        public ValueTotals TimeTotals { get; private set; }
        #endregion
    }
    public class Pipe : Product
    {
        #region Constructors/Finalizers/Disposers

        public Pipe(string key)
          : base(
            key)
        {
        }
        #endregion
        #region Public Properties

        public PipeMaterial Material { get; set; }

        public double Diameter { get; set; }
        #endregion
    }
    public class Product : BaseObject
    {
        #region Constructors/Finalizers/Disposers

        public Product(string key)
          : base(
            key)
        {
        }
        #endregion
        # region Properties

        public ProductForm Form { get; set; }

        public Units Units { get; set; }

        public string Notes { get; set; }

        public double DefaultRate { get; set; }

        public double MinRate { get; set; }

        public double MaxRate { get; set; }

        public ValueFormat Format { get; set; }
        #endregion
    }
    /// <summary>
    /// Links a product to its area and quantity totals, both created in the constructor and
    /// read-only from outside.
    /// </summary>
    public class ProductUse
    {
        #region Constructors/Finalizers/Disposers

        public ProductUse()
        {
            AreaTotals = new ValueTotals();
            QuantityTotals = new ValueTotals();
        }
        #endregion
        #region Public Properties

        public Product Product { get; set; }

        public ValueTotals AreaTotals { get; private set; }

        public ValueTotals QuantityTotals { get; private set; }
        #endregion
    }
    public class RxChannel
    {
        #region Constructors/Finalizers/Disposers

        public RxChannel()
        {
        }
        #endregion
        #region Public Properties

        public string Name { get; set; }

        public double DefaultRate { get; set; }

        public Product Product { get; set; }

        public Units Units { get; set; }

        public ValueFormat Format { get; set; }

        public ColorLegend Legend { get; set; }
        #endregion
    }
    /// <summary>
    /// Prescription map for a field. Channels and Polygons start as empty lists.
    /// </summary>
    public class RxMap
    {
        #region Constructors/Finalizers/Disposers

        public RxMap()
        {
            Channels = new List<RxChannel>();
            Polygons = new List<RxPolygon>();
        }
        #endregion
        #region Public Properties

        public string Name { get; set; }

        public Field Field { get; set; }

        public string CropZoneName { get; set; }

        public List<RxChannel> Channels { get; set; }

        public List<RxPolygon> Polygons { get; set; }
        #endregion
    }
    /// <summary>
    /// A prescription zone: a polygon and a list of rate values, which starts empty.
    /// </summary>
    public class RxPolygon
    {
        #region Constructors/Finalizers/Disposers

        public RxPolygon()
        {
            Values = new List<double>();
        }
        #endregion
        #region Public Properties

        public Polygon Geometry { get; set; }

        public List<double> Values { get; set; }
        #endregion
    }
    /// <summary>
    /// Mutable sample used while building or rewriting a SampleList. Area, Width, Duration and
    /// Distance are set within this assembly, by the spatial calculation or when a sample is read
    /// back from the file.
    /// </summary>
    public class SampleBuilder
    {
        #region Constructors/Finalizers/Disposers

        public SampleBuilder()
        {
            SampleValues = new List<SampleValueBuilder>();
            // A HashSet, so adding the same marker twice keeps only one entry.
            Markers = new HashSet<Marker>();
        }
        #endregion
        #region Public Properties

        public Guid? Guid { get; set; }

        public double Area { get; internal set; }

        public double Width { get; internal set; }

        public double Duration { get; internal set; }

        public double Distance { get; internal set; }

        public DateTime CreatedUTC { get; set; }

        public IGeometry Geometry { get; set; }

        public List<SampleValueBuilder> SampleValues { get; set; }

        public ICollection<Marker> Markers { get; internal set; }
        #endregion
        #region SampleBuilder Methods

        public Sample AsReadOnly()
        {
            return new Sample(this);
        }
        #endregion
    }
    public class SampleValueBuilder
    {
        #region Public Properties

        public Product Product { get; set; }

        public ISection Section { get; set; }

        public SensorUseValueBuilder SensorUseValue { get; set; }
        #endregion
        #region SampleValueBuilder Methods

        public SampleValue AsReadOnly()
        {
            return new SampleValue(this);
        }
        #endregion
    }
    /// <summary>
    /// Implement section positioned by its width and center offset, which
    /// CalculateWidthFromSections uses to find covered width.
    /// </summary>
    public class Section : BaseObject, ISection
    {
        #region Constructors/Finalizers/Disposers

        public Section(string key)
          : base(
            key)
        {
        }
        #endregion
        #region Public Properties

        public double Width { get; set; }

        public double CenterOffset { get; set; }

        public double InLineOffset { get; set; }

        public double VerticalOffset { get; set; }
        #endregion
    }
    public class Seed : Product
    {
        #region Constructors/Finalizers/Disposers

        public Seed(string key)
          : base(
            key)
        {
        }
        #endregion
        # region Properties

        public Crop Crop { get; set; }
        #endregion
    }
    public class Sensor
    {
        #region Constructors/Finalizers/Disposers

        public Sensor(string key)
        {
            Key = key;
        }
        #endregion
        #region Static Sensor Methods

        /// <summary>
        /// Builds a sensor of the given type. An explicit name overrides the DefaultNameAttribute
        /// on the type, but a DefaultUnitsAttribute on the type overrides the units argument; with
        /// neither, Units keeps its default value.
        /// </summary>
        public static Sensor CreateSensor(string key, SensorType type, Units? units = null, string name = null)
        {
            var sensor = new Sensor(key);
            sensor.SensorType = type;
            var nameAttribute = type.GetAttribute<DefaultNameAttribute>();
            if (name != null)
                sensor.Name = name;
            else if (nameAttribute != null)
                sensor.Name = nameAttribute.Name;

            var unitsAttribute = type.GetAttribute<DefaultUnitsAttribute>();
            if (unitsAttribute != null)
            {
                sensor.Units = unitsAttribute.Units;
            }
            else if (units != null)
            {
                sensor.Units = (Units)units;
            }
            return sensor;
        }
        #endregion
        # region Properties

        public string Key { get; private set; }

        public string Name { get; set; }

        public Units Units { get; set; }

        public SensorType SensorType { get; set; }
        #endregion
    }
    public class SensorChannelUse
    {
        #region Constructors/Finalizers/Disposers

        public SensorChannelUse()
        {
            Sections = new List<ISection>();
            ProductStats = new Dictionary<Product, SensorStats>();
        }
        #endregion
        #region Public Properties

        public List<ISection> Sections { get; private set; }

        public Dictionary<Product, SensorStats> ProductStats { get; private set; }
        #endregion
    }
    /// <summary>
    /// Running statistics over weighted values, updated one value at a time without storing the
    /// values.
    /// </summary>
    public class SensorStats
    {
        #region Constructors/Finalizers/Disposers

        public SensorStats()
        {
        }
        #endregion
        #region SensorStats Methods

        /// <summary>
        /// Updates every statistic after each value. For values 2 and 4 with weight 1: the total is
        /// 6 and the weight total is 2, so Avg is 3; the sum of squares is 20, so StdDev =
        /// sqrt(20/2 - 9) = 1. Min and Max ignore the weight.
        /// </summary>
        public void AddValue(double value, double weight = 1)
        {
            // Min and Max are set from the first value and then track the extremes.
            if (!_hasValue || value <= Min)
                Min = value;
            if (!_hasValue || value >= Max)
                Max = value;
            _hasValue = true;
            // Sums of weight, weighted value and weighted square are kept, so average and spread
            // can be recomputed on each call.
            _weightTotal += weight;
            _total2 += weight * value * value;
            value *= weight;
            _total += value;
            Avg = _total / _weightTotal;
            // StdDev is the weighted population standard deviation of the values.
            StdDev = Math.Sqrt(Math.Max(_total2 / _weightTotal - Avg * Avg, 0));
        }
        #endregion
        #region Internal Data Fields

        private double _weightTotal;
        private double _total;
        private double _total2;
        private bool _hasValue;
        #endregion
        #region Public Properties

        public double Min { get; private set; }

        public double Max { get; private set; }

        public double Avg { get; private set; }

        public double StdDev { get; private set; }
        #endregion
    }
    /// <summary>
    /// Ties a sensor to its overall statistics, per-product statistics, sections and channel uses;
    /// all of these are created empty in the constructor.
    /// </summary>
    public class SensorUse
    {
        #region Constructors/Finalizers/Disposers

        public SensorUse()
        {
            Statistics = new SensorStats();
            ProductStats = new Dictionary<Product, SensorStats>();
            SectionUses = new List<ISection>();
            ChannelUses = new List<SensorChannelUse>();
        }
        #endregion
        #region Public Properties

        public Sensor Sensor { get; set; }

        public SensorStats Statistics { get; set; }

        public Dictionary<Product, SensorStats> ProductStats { get; private set; }

        public List<ISection> SectionUses { get; private set; }

        public List<SensorChannelUse> ChannelUses { get; private set; }

        public string ComponentName { get; set; }
        #endregion
    }
    public class SensorUseValueBuilder
    {
        #region Public Properties

        public SensorUse SensorUse { get; set; }

        public double Value { get; set; }
        #endregion
        #region SensorUseValue Methods

        public SensorUseValue AsReadOnly()
        {
            return new SensorUseValue(this);
        }
        #endregion
    }
    /// <summary>
    /// A work session holding its time span, totals, conditions and the products, vehicles,
    /// implements, operators, data sets and markers used, all created empty in the constructor.
    /// </summary>
    public class Session : BaseObject
    {
        #region Constructors/Finalizers/Disposers

        public Session(string key)
          : base(
            key)
        {
            DataSets = new List<DataSet>();
            Products = new List<ProductUse>();
            Operators = new List<OperatorUse>();
            Vehicles = new List<VehicleUse>();
            Implements = new List<ImplementUse>();
            Markers = new List<Marker>();
            Conditions = new Conditions();
            AreaHectares = new ValueTotals();
        }
        #endregion
        #region Public Properties

        public DateTime StartUTC { get; set; }

        public DateTime EndUTC { get; set; }

        /// <summary>
        /// Returns the explicitly set duration if there is one, otherwise EndUTC minus StartUTC.
        /// </summary>
        public TimeSpan Duration
        {
            get
            {
                return (TimeSpan)(_duration ?? EndUTC - StartUTC);
            }
            set
            {
                _duration = value;
            }
        }

        public ValueTotals AreaHectares { get; set; }

        public Conditions Conditions { get; set; }

        public List<ProductUse> Products { get; set; }

        public List<VehicleUse> Vehicles { get; set; }

        public List<ImplementUse> Implements { get; set; }

        public List<OperatorUse> Operators { get; set; }

        public List<DataSet> DataSets { get; set; }

        public List<Marker> Markers { get; set; }
        #endregion
        #region Internal Data Fields

        private TimeSpan? _duration;
        #endregion
    }
    public abstract class Settings
    {
        #region Static Methods
        #region Static Constructor/Finalizer

        /// <summary>
        /// Sets the default directory for temp files such as SampleList storage; Path.GetTempPath
        /// returns it with a trailing separator.
        /// </summary>
        static Settings()
        {
            TempPath = Path.GetTempPath();
        }
        #endregion
        #region Static Settings Methods

        public static string TempPath { get; set; }
        #endregion
        #endregion
        #region Constructors/Finalizers/Disposers

        /// <summary>
        /// Each new instance gets its defaults from SetDefaultValues and uses the machine's local
        /// time zone.
        /// </summary>
        public Settings()
        {
            this.SetDefaultValues();
            DefaultLocalTime = TimeZoneInfo.Local;
        }
        #endregion
        #region Public Properties

        public TimeZoneInfo DefaultLocalTime { get; set; }

        public UnitSystem UnitSystem { get; set; }
        #endregion
    }
    public class Source
    {
        #region Constructors/Finalizers/Disposers

        public Source()
        {
        }
        #endregion
        # region Properties

        public string FileName { get; set; }

        public Guid Guid { get; set; }

        public string DisplayType { get; set; }

        public string SerialNumber { get; set; }
        #endregion
    }
    /// <summary>
    /// DefaultValueAttribute whose value is taken from a static member of a type, looked up by name
    /// when the attribute is constructed.
    /// </summary>
    public class StaticDefaultValueAttribute : DefaultValueAttribute
    {
        #region Constructors/Finalizers/Disposers

        public StaticDefaultValueAttribute(Type type, string name)
          : base(
            GetMemberValue(type, name))
        {
        }
        #endregion
        #region Static StaticDefaultValueAttribute Methods

        /// <summary>
        /// Looks for a static property first, then a static field, then a parameterless static
        /// method, public or not, and returns the value of the first match. If none is found, it
        /// throws ArgumentException.
        /// </summary>
        private static object GetMemberValue(Type type, string name)
        {

            var prop = type.GetProperty(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (prop != null)
                return prop.GetValue(null, null);
            var field = type.GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
            if (field != null)
                return field.GetValue(null);
            var method = type.GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static, null, System.Reflection.CallingConventions.Any, new Type[0], new System.Reflection.ParameterModifier[0]);
            if (method != null)
                return method.Invoke(null, null);
            throw new ArgumentException("Name must be a static property of field of the type", "name");
        }
        #endregion
    }
    /// <summary>
    /// A subdivision of a Section with its own width and offsets; as an ISection, it contributes
    /// its own span to section width calculations.
    /// </summary>
    public class SubSection : BaseObject, ISection
    {
        #region Constructors/Finalizers/Disposers

        public SubSection(string key)
          : base(
            key)
        {
        }
        #endregion
        #region Public Properties

        public Section Section { get; set; }

        public double Width { get; set; }

        public double CenterOffset { get; set; }

        public double InLineOffset { get; set; }

        public double VerticalOffset { get; set; }
        #endregion
    }
}
