// Stand-in for the logged-task objects of the display maker's card SDK (CyleTo2): tasks with
// their field notes, datasets, samples, sections and sub-sections, and the typed properties and
// attributes they carry.
using System;
using System.Globalization;
using System.Linq;
using System.Text.Json.Serialization;

namespace CyleTo2
{
    public class CNHV2Task : CNHV2Object, ICNHV2Task
    {
        public string OperatorSUID { get; set; }
        public string OperatorName { get; set; }
        public string VehicleSUID { get; set; }
        public string VehicleName { get; set; }
        public string ImplementSUID { get; set; }
        public string ImplementName { get; set; }
        public string TagSUID { get; set; }
        public string TagName { get; set; }
        public string OperationName { get; set; }
        public int OperationInstance { get; set; }
        public CNHV2OperationType OperationType { get; set; }
        public int CropID { get; set; }
        public double AreaSummary { get; set; }
        public int InWorkTime { get; set; }
        public int OutOfWorkTime { get; set; }
        public DateTime TaskStartTime { get; set; }
        public bool HasSpatialData { get; set; }
        public CNHV2PropertyColl AdditionalProperties { get; set; } = new CNHV2PropertyColl();
        public CNHV2DatasetColl DatasetCollection { get; set; } = new CNHV2DatasetColl();
        public CNHV2FieldNotes FieldNotes { get; set; }

        ICNHV2DatasetColl ICNHV2Task.DatasetCollection => DatasetCollection;

        /// <summary>The field notes are the one extra interface a task hands out (null when it has none).</summary>
        public object GetAdditionalInterface(CNHV2DAdditionalInterface key)
        {
            return key == CNHV2DAdditionalInterface.CNHV2DATI_FieldNote ? FieldNotes : null;
        }
    }

    public class CNHV2FieldNotes : ICNHV2FieldNotes
    {
        public double Temperature { get; set; }
        public double Humidity { get; set; }
        public double WindSpeed { get; set; }
        public CNHV2WindDirection WindDirection { get; set; }
        public CNHV2SkyCondition SkyCondition { get; set; }
        public CNHV2SoilCondition SoilCondition { get; set; }
        public CNHV2SoilTexture SoilTexture { get; set; }
        public CNHV2MoistureCondition MoistureCondition { get; set; }
        public CNHV2CropResidue CropResidue { get; set; }
        public DateTime ObservationTime { get; set; }
        public string Note1 { get; set; }
        public string Note2 { get; set; }
        public string Note3 { get; set; }
        public string Note4 { get; set; }
        public string Note5 { get; set; }
        public string SprayTipSUID { get; set; }
        public string SprayTipName { get; set; }
    }

    public class CNHV2Dataset : ICNHV2Dataset
    {
        public int ID { get; set; }
        public CNHV2DatasetType Type { get; set; }
        public CNHV2PropertyColl PropertyCollection { get; set; } = new CNHV2PropertyColl();
        public CNHV2DatasetSampleColl DatasetSampleCollection { get; set; } = new CNHV2DatasetSampleColl();

        ICNHV2DatasetSampleColl ICNHV2Dataset.DatasetSampleCollection => DatasetSampleCollection;

        /// <summary>
        /// The component unloads the samples until they are next read; here they never leave
        /// memory, so there is nothing to unload.
        /// </summary>
        public void FreeSampleCollection()
        {
        }
    }

    public class CNHV2DatasetSample : ICNHV2DatasetSample
    {
        public uint ID { get; set; }
        public DateTime Timestamp { get; set; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Elevation { get; set; }
        public double Heading { get; set; }
        public double Distance { get; set; }
        public double Width { get; set; }
        public double SamplingInterval { get; set; }
        public double LeftEdgeLatitude { get; set; }
        public double LeftEdgeLongitude { get; set; }
        public double RightEdgeLatitude { get; set; }
        public double RightEdgeLongitude { get; set; }
        public CNHV2GPSFixStatus GPSFixStatus { get; set; }
        public CNHV2WorkStatusType WorkStatus { get; set; }
        public CNHV2AttributeColl AttributeCollection { get; set; } = new CNHV2AttributeColl();
        public CNHV2SampleSectionColl SampleSectionCollection { get; set; } = new CNHV2SampleSectionColl();

        ICNHV2SampleSectionColl ICNHV2DatasetSample.SampleSectionCollection => SampleSectionCollection;

        ICNHV2SampleSubSectionColl ICNHV2DatasetSample.SampleSubSectionCollection
        {
            get
            {
                var all = new CNHV2SampleSubSectionColl();
                foreach (var subSection in SampleSectionCollection.SelectMany(s => s.SampleSubSectionCollection))
                {
                    all.Add(subSection);
                }

                return all;
            }
        }
    }

    public class CNHV2SampleSection : ICNHV2SampleSection
    {
        public CNHV2PropertyColl PropertyCollection { get; set; } = new CNHV2PropertyColl();
        public CNHV2AttributeColl AttributeCollection { get; set; } = new CNHV2AttributeColl();
        public CNHV2SampleSubSectionColl SampleSubSectionCollection { get; set; } = new CNHV2SampleSubSectionColl();

        ICNHV2SampleSubSectionColl ICNHV2SampleSection.SampleSubSectionCollection => SampleSubSectionCollection;
    }

    public class CNHV2SampleSubSection : ICNHV2SampleSubSection
    {
        public CNHV2PropertyColl PropertyCollection { get; set; } = new CNHV2PropertyColl();
        public CNHV2AttributeColl AttributeCollection { get; set; } = new CNHV2AttributeColl();
    }

    /// <summary>A typed value, kept in the card file as its type code and invariant text.</summary>
    public class CNHV2Value
    {
        public TypeCode Kind { get; set; }
        public string Text { get; set; }

        [JsonIgnore]
        public object Value
        {
            get { return Convert.ChangeType(Text, Kind, CultureInfo.InvariantCulture); }
            set
            {
                Kind = Convert.GetTypeCode(value);
                Text = Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }

    public class CNHV2Property : CNHV2Value, ICNHV2Property
    {
        public CNHV2PropertyType Type { get; set; }
    }

    public class CNHV2Attribute : CNHV2Value, ICNHV2Attribute
    {
        public CNHV2AttributeType Type { get; set; }
        public bool IsValid { get; set; } = true;
    }
}
