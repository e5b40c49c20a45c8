using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The variety assigned to a working function.
    /// </summary>
    public class VarietyAssignment
    {
        public Guid Id { get; set; }

        public Brand Brand { get; set; }

        public Crop Crop { get; set; }

        public CropVariety CropVariety { get; set; }
    }
}
