// Stand-in for the read-side interfaces of the display maker's card SDK (CyleTo2): the card, its
// repository and the objects a card holds. Members are typed with this stand-in's own classes
// wherever the callers do not name an interface.
using System;
using System.Collections;

namespace CyleTo2
{
    public interface ICNHV2Card
    {
        void OpenCard(string path);
        CNHV2FarmColl FarmCollection { get; }
        CNHV2GrowerColl GrowerCollection { get; }
        CNHV2OperatorColl OperatorCollection { get; }
        CNHV2ProductColl ProductCollection { get; }
        CNHV2TagColl TagCollection { get; }
        CNHV2MarkerColl MarkerCollection { get; }
    }

    public interface ICNHV2Repository
    {
        void OpenRepository(string path);
        void Synchronize(ICNHV2Card card);
        void SynchronizeSetup(ICNHV2SetupCard card);
    }

    public interface ICNHV2Grower
    {
        string SUID { get; }
        string Name { get; }
    }

    public interface ICNHV2Operator
    {
        string SUID { get; }
        string Name { get; }
    }

    public interface ICNHV2Tag
    {
        string SUID { get; }
        string Name { get; }
    }

    public interface ICNHV2Marker
    {
        string SUID { get; }
        string Name { get; }
        bool IsLatched { get; }
    }

    public interface ICNHV2Farm
    {
        string SUID { get; }
        string Name { get; }
        string GrowerSUID { get; }
        string GrowerName { get; }
        CNHV2FieldColl FieldCollection { get; }
    }

    public interface ICNHV2Field
    {
        string SUID { get; }
        string Name { get; }
        CNHV2Boundary Boundary { get; }
        CNHV2GuidanceColl GuidanceCollection { get; }
        CNHV2PrescriptionColl PrescriptionCollection { get; }
        CNHV2TaskColl TaskCollection { get; }
        object GetAdditionalInterface(CNHV2DAdditionalInterface key);
    }

    public interface ICNHV2BoundaryPolygonColl : IEnumerable
    {
    }

    public interface ICNHV2BoundaryPolygon
    {
        CNHV2SpatialPolygon SpatialPolygon { get; }
    }

    public interface ICNHV2SpatialPolygon
    {
        CNHV2PolygonType Type { get; }
        CNHV2SpatialPointColl SpatialPointCollection { get; }
    }

    public interface ICNHV2SpatialPointColl : IEnumerable
    {
        void NewPoint(double latitude, double longitude, ref ICNHV2SpatialPoint point);
    }

    public interface ICNHV2SpatialPoint
    {
        double Latitude { get; }
        double Longitude { get; }
    }

    public interface ICNHV2GuidanceColl : IEnumerable
    {
    }

    public interface ICNHV2Guidance
    {
        string SUID { get; }
        string Name { get; }
        string SwathGroup { get; }
        CNHV2SwathType SwathType { get; }
        double SwathWidth { get; }
        int SwathNumber { get; }
        int NumberOfHeadlands { get; }
        DateTime DateModified { get; }
        CNHV2SpatialPointColl SpatialPointCollection { get; }
    }

    public interface ICNHV2ObstacleColl : IEnumerable
    {
        int Count { get; }
    }

    public interface ICNHV2Obstacle
    {
        string Name { get; }
        DateTime DateCreated { get; }
        CNHV2BoundaryObstacleType ObstacleSubType { get; }
        CNHV2SpatialPolygon SpatialPolygon { get; }
    }

    public interface ICNHV2Prescription
    {
        string SUID { get; }
        string Name { get; }
        string ProductSUID { get; }
        DateTime DateCreated { get; }
        double DefaultApplicationRate { get; }
        CNHV2ProductForm ProductForm { get; }
        CNHV2PrescriptionType PrescriptionType { get; }
        CNHV2SpatialGrid SpatialGrid { get; }
        CNHV2SpatialPolygonColl SpatialPolygonCollection { get; }
        CNHV2RxAttributeColl AttributeCollection { get; }
    }

    public interface ICNHV2SpatialGrid
    {
        double Latitude { get; }
        double Longitude { get; }
        double CellWidth { get; }
        double CellHeight { get; }
        int NumRows { get; }
        int NumColumns { get; }
        int IndexForCell(int row, int column);
    }

    public interface ICNHV2Product
    {
        string SUID { get; }
        string Name { get; }
        CNHV2ProductForm Form { get; }
        CNHV2ProductUsage Usage { get; }
        bool IsMix { get; }
        bool IsFormula { get; }
        double DefaultApplicationRate { get; }
        double MinimumApplicationRate { get; }
        double MaximumApplicationRate { get; }
        double MixTotalAmount { get; }
        CNHV2ProductCompColl ProductMixComponentCollection { get; }
    }

    public interface ICNHV2ProductCompColl : IEnumerable
    {
        void AddComponent(ICNHV2SetupProduct product, double amount);
        void RemoveAll();
    }

    public interface ICNHV2ProductComp
    {
        string SUID { get; }
        double Amount { get; }
    }

    public interface ICNHV2Task
    {
        string SUID { get; }
        string Name { get; }
        string OperatorSUID { get; }
        string OperatorName { get; }
        string VehicleSUID { get; }
        string VehicleName { get; }
        string ImplementSUID { get; }
        string ImplementName { get; }
        string TagSUID { get; }
        string TagName { get; }
        string OperationName { get; }
        int OperationInstance { get; }
        CNHV2OperationType OperationType { get; }
        int CropID { get; }
        double AreaSummary { get; }
        int InWorkTime { get; }
        int OutOfWorkTime { get; }
        DateTime TaskStartTime { get; }
        bool HasSpatialData { get; }
        CNHV2PropertyColl AdditionalProperties { get; }
        ICNHV2DatasetColl DatasetCollection { get; }
        object GetAdditionalInterface(CNHV2DAdditionalInterface key);
    }

    public interface ICNHV2FieldNotes
    {
        double Temperature { get; }
        double Humidity { get; }
        double WindSpeed { get; }
        CNHV2WindDirection WindDirection { get; }
        CNHV2SkyCondition SkyCondition { get; }
        CNHV2SoilCondition SoilCondition { get; }
        CNHV2SoilTexture SoilTexture { get; }
        CNHV2MoistureCondition MoistureCondition { get; }
        CNHV2CropResidue CropResidue { get; }
        DateTime ObservationTime { get; }
        string Note1 { get; }
        string Note2 { get; }
        string Note3 { get; }
        string Note4 { get; }
        string Note5 { get; }
        string SprayTipSUID { get; }
        string SprayTipName { get; }
    }

    public interface ICNHV2DatasetColl : IEnumerable
    {
    }

    public interface ICNHV2Dataset
    {
        int ID { get; }
        CNHV2DatasetType Type { get; }
        CNHV2PropertyColl PropertyCollection { get; }
        ICNHV2DatasetSampleColl DatasetSampleCollection { get; }
        void FreeSampleCollection();
    }

    public interface ICNHV2DatasetSampleColl : IEnumerable
    {
        int Count { get; }
        /// <summary>One-based.</summary>
        ICNHV2DatasetSample this[int index] { get; }
    }

    public interface ICNHV2DatasetSample
    {
        uint ID { get; }
        DateTime Timestamp { get; }
        double Latitude { get; }
        double Longitude { get; }
        double Elevation { get; }
        double Heading { get; }
        double Distance { get; }
        double Width { get; }
        double SamplingInterval { get; }
        double LeftEdgeLatitude { get; }
        double LeftEdgeLongitude { get; }
        double RightEdgeLatitude { get; }
        double RightEdgeLongitude { get; }
        CNHV2GPSFixStatus GPSFixStatus { get; }
        CNHV2WorkStatusType WorkStatus { get; }
        CNHV2AttributeColl AttributeCollection { get; }
        ICNHV2SampleSectionColl SampleSectionCollection { get; }
        /// <summary>The sub-sections of all the sample's sections.</summary>
        ICNHV2SampleSubSectionColl SampleSubSectionCollection { get; }
    }

    public interface ICNHV2SampleSectionColl : IEnumerable
    {
    }

    public interface ICNHV2SampleSection
    {
        CNHV2PropertyColl PropertyCollection { get; }
        CNHV2AttributeColl AttributeCollection { get; }
        ICNHV2SampleSubSectionColl SampleSubSectionCollection { get; }
    }

    public interface ICNHV2SampleSubSectionColl : IEnumerable
    {
        int Count { get; }
    }

    public interface ICNHV2SampleSubSection
    {
        CNHV2PropertyColl PropertyCollection { get; }
        CNHV2AttributeColl AttributeCollection { get; }
    }

    public interface ICNHV2PropertyColl
    {
        bool IsPropertyInColl(CNHV2PropertyType type, ref ICNHV2Property property);
    }

    public interface ICNHV2Property
    {
        object Value { get; }
    }

    public interface ICNHV2AttributeColl
    {
        bool IsAttributeInColl(CNHV2AttributeType type, ref ICNHV2Attribute attribute);
    }

    public interface ICNHV2Attribute
    {
        object Value { get; }
        bool IsValid { get; }
    }
}
