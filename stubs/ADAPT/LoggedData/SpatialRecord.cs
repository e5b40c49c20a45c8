// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.LoggedData
{
    using System;
    using System.Collections.Generic;
    using AgGateway.ADAPT.ApplicationDataModel.Representations;
    using AgGateway.ADAPT.ApplicationDataModel.Shapes;

    /// <summary>
    /// One logged position with the values of the working data at that moment.
    /// </summary>
    public class SpatialRecord
    {
        private readonly Dictionary<int, RepresentationValue> _meterValues = new Dictionary<int, RepresentationValue>();

        public Shape Geometry { get; set; }

        public DateTime Timestamp { get; set; }

        /// <summary>
        /// The value logged for the working data, or null when it has none in this record.
        /// </summary>
        public RepresentationValue GetMeterValue(WorkingData workingData)
        {
            RepresentationValue value;
            return _meterValues.TryGetValue(workingData.Id.ReferenceId, out value) ? value : null;
        }

        /// <summary>
        /// Sets (or replaces) the value logged for the working data.
        /// </summary>
        public void SetMeterValue(WorkingData workingData, RepresentationValue value)
        {
            _meterValues[workingData.Id.ReferenceId] = value;
        }
    }
}
