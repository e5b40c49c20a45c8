/*
 * One soil sample point: its coordinates and sample id, as read from or written to a task's grid.
 */
using System;

namespace CalraTro
{
    public class MitevexSoilSample
    {
        #region Properties

        public Double Latitude { get; set; }
        public Double Longitude { get; set; }
        public String SampleId { get; set; }

        #endregion
    }
}
