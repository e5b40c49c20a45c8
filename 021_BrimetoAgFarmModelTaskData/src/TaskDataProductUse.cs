using System;

namespace Brimeto.Ag.FarmModel.TaskData
{
    class TaskDataProductUse
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public TaskDataProductUse()
        {
            // The defaults mean "unbounded", so a use with no recorded times covers every
            // timestamp.
            this.StartUTC = DateTime.MinValue;
            this.StopUTC = DateTime.MaxValue;
        }

        /// <summary>
        /// Gets or sets a reference to the application that made the actual request
        /// </summary>
        public IsoDeviceElement DeviceElement { get; set; }

        /// <summary>
        /// Gets or sets a reference to the chemical or fertilizer.
        /// </summary>
        public Product Product { get; set; }

        /// <summary>
        /// Gets or sets the product use start time.
        /// </summary>
        public DateTime StartUTC { get; set; }

        /// <summary>
        /// Gets or sets the product use stop time.
        /// </summary>
        public DateTime StopUTC { get; set; }
    }
}
