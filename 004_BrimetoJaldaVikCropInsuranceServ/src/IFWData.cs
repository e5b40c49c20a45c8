namespace Brimeto.JaldaVik.CropInsurance.Service
{
    public interface IFwData
    {
        /// <summary>
        /// Return a copy of the current item. This method does not make copies of any composed items; i.e. if your
        /// item contains other non-primitive values, those values will not be copied to the new item.
        /// </summary>
        /// <typeparam name="T">The type of value that will be returned, from the current type.</typeparam>
        /// <returns>A copy of the item, excluding any composed items.</returns>
        T CopyValues<T>() where T : IFwData, new();
    }

    /// <summary>
    /// The account a service client queries or submits for: the credentials of one insurer or
    /// the policy identity of another.
    /// </summary>
    public interface IFwAccount : IFwData
    {
    }

    public interface IFwCredentials : IFwAccount
    {
        string Username { get; set; }
        string Password { get; set; }
    }

    public interface IFwCrop : IFwData
    {
        string FIPSCountyCode { get; set; }
        string FIPSStateCode { get; set; }
        int IntendedHarvestYear { get; set; }
        string RMACropCode { get; set; }
    }

    public interface IFwIdentity : IFwAccount
    {
        string AIPCode { get; set; }
        string FMSCode { get; set; }
        string PolicyNumber { get; set; }
        string TaxIdCode { get; set; }
        int IntendedHarvestYear { get; set; }
    }

    public interface IFwPlantingOccurrence : IFwData
    {
        decimal PlantedAcres { get; set; }
        System.DateTime PlantingDate { get; set; }
    }

    public interface IFwPlantingPolygon : IFwData
    {
        decimal PlantedAcres { get; set; }
        string CommonName { get; set; }
        string FarmName { get; set; }
        string FIPSCountyCode { get; set; }
        string FIPSStateCode { get; set; }
        string FSAFarm { get; set; }
        string FSAField { get; set; }
        string FSATract { get; set; }
        decimal InsuredSharePercent { get; set; }
        int IntendedHarvestYear { get; set; }
        string LegalSection { get; set; }
        string LegalTownship { get; set; }
        string LegalRange { get; set; }
        /// <summary>
        /// CopyValues does not copy these occurrences or the ShareHolders array, so a copied
        /// polygon needs both set again.
        /// </summary>
        IFwPlantingOccurrence[] PlantingOccurrences { get; set; }
        string RMACropCode { get; set; }
        string RMAPracticeCode { get; set; }
        string RMATypeCode { get; set; }
        IFwShareHolder[] ShareHolders { get; set; }
        string WKTPolygon { get; set; }
    }

    public interface IFwShareHolder : IFwData
    {
        string ShareHolderName { get; set; }
        decimal SharePercent { get; set; }
    }

    public interface IFwSystemFault : IFwData
    {
        string Id { get; set; }
        string Message { get; set; }
    }

    public interface IFwValidationDetail : IFwData
    {
        /// <summary>
        /// Key, Message and Tag mirror the service's ValidationDetail contract.
        /// </summary>
        string Key { get; set; }
        string Message { get; set; }
        string Tag { get; set; }
    }

    public interface IFwValidationFault : IFwData
    {
        /// <summary>
        /// CopyValues leaves Details out of the copy under its rule on composed items.
        /// </summary>
        IFwValidationDetail[] Details { get; set; }
    }

    public interface IFwServiceClient
    {
        /// <summary>
        /// Account is typed as IFwAccount, so either an IFwIdentity or an IFwCredentials value fits
        /// here. Year is 0 when the caller passes none.
        /// </summary>
        IFwCrop[] Query(IFwAccount Account, int Year=0);
        /// <summary>
        /// Returns an int code and passes the message out, matching the ResponseCode and
        /// ResponseMessage pair in the service's SubmitPlantingData response.
        /// </summary>
        int Submit(IFwAccount Account, IFwPlantingPolygon[] PlantingData, out string ResponseMessage);
    }
}
