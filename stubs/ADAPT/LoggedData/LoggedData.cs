// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    using System;
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.CommonTypes;
    using AgGateway.ADAPT.ApplicationDataModel.Equipment;
    using AgGateway.ADAPT.ApplicationDataModel.Notes;

    /// <summary>
    /// The data logged during field work, with its operations.
    /// </summary>
    public class LoggedData
    {
        public CompoundIdentifier Id { get; set; } = CompoundIdentifierFactory.Instance.Create();

        public int? CropZoneId { get; set; }

        public string Description { get; set; }

        public EquipmentConfigurationGroup EquipmentConfigurationGroup { get; set; }

        public int? FarmId { get; set; }

        public int? FieldId { get; set; }

        public int? GrowerId { get; set; }

        public List<Note> Notes { get; set; } = new List<Note>();

        public IEnumerable<OperationData> OperationData { get; set; } = new List<OperationData>();

        public List<int> PersonRoleIds { get; set; } = new List<int>();

        /// <summary>
        /// Called by a reader when it is done with the spatial records, so that their source can be freed.
        /// </summary>
        public Action ReleaseSpatialData { get; set; }

        public List<TimeScope> TimeScopes { get; set; } = new List<TimeScope>();

        public List<int> WorkItemIds { get; set; } = new List<int>();
    }
}
