namespace Brimeto.JaldaVik.CropInsurance.Service
{
    /// <summary>
    /// The insurer-neutral detail of a system fault, which the service clients throw in place of
    /// their service's own fault type.
    /// </summary>
    public class FwSystemFault : IFwSystemFault
    {
        public string Id { get; set; }
        public string Message { get; set; }

        public T CopyValues<T>() where T : IFwData, new()
        {
            return FwData.CopyValues<T, IFwSystemFault>(this);
        }
    }
}
