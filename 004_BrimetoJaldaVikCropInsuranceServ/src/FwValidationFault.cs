namespace Brimeto.JaldaVik.CropInsurance.Service
{
    /// <summary>
    /// The insurer-neutral detail of a validation fault, which the service clients throw in place
    /// of their service's own fault type. Details is not filled by CopyValues.
    /// </summary>
    public class FwValidationFault : IFwValidationFault
    {
        public IFwValidationDetail[] Details { get; set; }

        public T CopyValues<T>() where T : IFwData, new()
        {
            return FwData.CopyValues<T, IFwValidationFault>(this);
        }
    }
}
