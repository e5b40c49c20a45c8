// Stand-in for the setup-side interfaces of the display maker's card SDK (CyleTo2): the setup card
// that is filled and written, and its collections and objects.
using System;

namespace CyleTo2
{
    public interface ICNHV2SetupCard
    {
        void OpenCard(string path);
        void WriteCard();
        ICNHV2SetupFarmColl SetupFarmCollection { get; }
        ICNHV2SetupGrowerColl SetupGrowerCollection { get; }
        ICNHV2SetupMarkerColl SetupMarkerCollection { get; }
        ICNHV2SetupOperatorColl SetupOperatorCollection { get; }
        ICNHV2SetupProductColl SetupProductCollection { get; }
        ICNHV2SetupTagColl SetupTagCollection { get; }
    }

    public interface ICNHV2SetupGrowerColl
    {
        bool IsGrowerInColl(ref string suid, ref ICNHV2SetupGrower grower);
        void NewSetupGrower(out ICNHV2SetupGrower grower);
        void NewSetupGrower(ref ICNHV2SetupGrower grower, string suid);
        void AddGrower(ICNHV2Grower source, out ICNHV2SetupGrower grower);
    }

    public interface ICNHV2SetupFarmColl
    {
        bool IsFarmInColl(ref string suid, ref ICNHV2SetupFarm farm);
        void NewSetupFarm(out ICNHV2SetupFarm farm);
        void NewSetupFarm(ref ICNHV2SetupFarm farm, string suid);
        void AddFarm(ICNHV2Farm source, out ICNHV2SetupFarm farm);
    }

    public interface ICNHV2SetupFieldColl
    {
        bool IsFieldInColl(ref string suid, ref ICNHV2SetupField field);
        void NewSetupField(out ICNHV2SetupField field);
        void NewSetupField(ref ICNHV2SetupField field, string suid);
        void AddField(ICNHV2Field source, out ICNHV2SetupField field);
    }

    public interface ICNHV2SetupOperatorColl
    {
        bool IsOperatorInColl(ref string suid, ref ICNHV2SetupOperator oper);
        void NewSetupOperator(out ICNHV2SetupOperator oper);
        void NewSetupOperator(ref ICNHV2SetupOperator oper, string suid);
        void AddOperator(ICNHV2Operator source, out ICNHV2SetupOperator oper);
    }

    public interface ICNHV2SetupProductColl
    {
        bool IsProductInColl(ref string suid, ref ICNHV2SetupProduct product);
        void NewSetupProduct(out ICNHV2SetupProduct product);
        void NewSetupProduct(ref ICNHV2SetupProduct product, string suid);
        void AddProduct(ICNHV2Product source, out ICNHV2SetupProduct product);
    }

    public interface ICNHV2SetupTagColl
    {
        bool IsTagInColl(ref string suid, ref ICNHV2SetupTag tag);
        void NewSetupTag(out ICNHV2SetupTag tag);
        void NewSetupTag(ref ICNHV2SetupTag tag, string suid);
        void AddTag(ICNHV2Tag source, out ICNHV2SetupTag tag);
    }

    public interface ICNHV2SetupMarkerColl
    {
        bool IsSetupMarkerInColl(ref string suid, ref ICNHV2SetupMarker marker);
        void NewSetupMarker(out ICNHV2SetupMarker marker);
        void NewSetupMarker(ref ICNHV2SetupMarker marker, string suid);
    }

    public interface ICNHV2SetupGrower
    {
        string SUID { get; }
        string Name { get; set; }
    }

    public interface ICNHV2SetupOperator
    {
        string SUID { get; }
        string Name { get; set; }
    }

    public interface ICNHV2SetupTag
    {
        string SUID { get; }
        string Name { get; set; }
    }

    public interface ICNHV2SetupMarker
    {
        string SUID { get; }
        string Name { get; set; }
        bool IsLatched { get; set; }
    }

    public interface ICNHV2SetupFarm
    {
        string SUID { get; }
        string Name { get; set; }
        ICNHV2SetupGrower SetupGrower { get; set; }
        ICNHV2SetupFieldColl SetupFieldCollection { get; }
    }

    public interface ICNHV2SetupField
    {
        string SUID { get; }
        string Name { get; set; }
        CNHV2Boundary SetupBoundary { get; }
        CNHV2GuidanceColl SetupGuidanceCollection { get; }
        CNHV2PrescriptionColl SetupPrescriptionCollection { get; }
        object GetAdditionalInterface(CNHV2DAdditionalInterface key);
        CNHV2VarietyZones CreateVarietyZones(double longitude, double latitude, double cellWidth, double cellHeight, int numRows, int numColumns);
    }

    public interface ICNHV2SetupGuidance
    {
        string SUID { get; }
        string Name { get; set; }
        string SwathGroup { get; set; }
        CNHV2SwathType SwathType { get; set; }
        double SwathWidth { get; set; }
        int SwathNumber { get; set; }
        int NumberOfHeadlands { get; set; }
        DateTime DateCreated { get; set; }
        DateTime DateModified { get; set; }
        CNHV2SpatialPointColl SpatialPointCollection { get; }
    }

    public interface ICNHV2SetupObstacleColl
    {
        CNHV2Obstacle NewSetupObstacle(CNHV2PolygonType type);
    }

    public interface ICNHV2SetupProduct
    {
        string SUID { get; }
        string Name { get; set; }
        string Manufacturer { get; set; }
        string EPANumber { get; set; }
        CNHV2ProductForm Form { get; set; }
        CNHV2ProductUsage Usage { get; set; }
        bool IsMix { get; set; }
        bool IsFormula { get; set; }
        bool IsRestricted { get; set; }
        double DefaultApplicationRate { get; set; }
        double MinimumApplicationRate { get; set; }
        double MaximumApplicationRate { get; set; }
        double MixTotalAmount { get; set; }
        CNHV2ProductCompColl ProductMixComponentCollection { get; }
    }
}
