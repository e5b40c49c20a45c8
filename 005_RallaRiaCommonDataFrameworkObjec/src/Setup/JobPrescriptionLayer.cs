namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A prescription used by an operation of a job.
    /// </summary>
    public class JobPrescriptionLayer
    {
        public Operation Operation { get; set; }

        public PrescriptionLayer PrescriptionLayer { get; set; }
    }
}
