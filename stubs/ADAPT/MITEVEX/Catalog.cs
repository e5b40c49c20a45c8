// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.MITEVEX
{
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;
    using AgGateway.ADAPT.ApplicationDataModel.FieldBoundaries;
    using AgGateway.ADAPT.ApplicationDataModel.Guidance;
    using AgGateway.ADAPT.ApplicationDataModel.Logistics;
    using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
    using AgGateway.ADAPT.ApplicationDataModel.Products;

    /// <summary>
    /// The setup elements of a data set, one list per kind of element.
    /// </summary>
    public class Catalog
    {
        public string Description { get; set; }

        public List<Brand> Brands { get; set; } = new List<Brand>();

        public List<Connector> Connectors { get; set; } = new List<Connector>();

        public List<ContactInfo> ContactInfo { get; set; } = new List<ContactInfo>();

        public List<CropZone> CropZones { get; set; } = new List<CropZone>();

        public List<Crop> Crops { get; set; } = new List<Crop>();

        public List<DeviceElementConfiguration> DeviceElementConfigurations { get; set; } = new List<DeviceElementConfiguration>();

        public List<DeviceElement> DeviceElements { get; set; } = new List<DeviceElement>();

        public List<DeviceModel> DeviceModels { get; set; } = new List<DeviceModel>();

        public List<EquipmentConfigurationGroup> EquipmentConfigurationGroups { get; set; } = new List<EquipmentConfigurationGroup>();

        public List<EquipmentConfiguration> EquipmentConfigurations { get; set; } = new List<EquipmentConfiguration>();

        public List<Farm> Farms { get; set; } = new List<Farm>();

        public List<FieldBoundary> FieldBoundaries { get; set; } = new List<FieldBoundary>();

        public List<Field> Fields { get; set; } = new List<Field>();

        public List<Grower> Growers { get; set; } = new List<Grower>();

        public List<GuidanceGroup> GuidanceGroups { get; set; } = new List<GuidanceGroup>();

        public List<GuidancePattern> GuidancePatterns { get; set; } = new List<GuidancePattern>();

        public List<HitchPoint> HitchPoints { get; set; } = new List<HitchPoint>();

        public List<Ingredient> Ingredients { get; set; } = new List<Ingredient>();

        public List<Manufacturer> Manufacturers { get; set; } = new List<Manufacturer>();

        public List<PersonRole> PersonRoles { get; set; } = new List<PersonRole>();

        public List<Person> Persons { get; set; } = new List<Person>();

        public List<Prescription> Prescriptions { get; set; } = new List<Prescription>();

        public List<Product> Products { get; set; } = new List<Product>();

        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();
    }
}
