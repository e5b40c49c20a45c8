// Stand-in for the AgGateway ADAPT framework, which is not served: written from this project's callers only.

namespace AgGateway.ADAPT.ApplicationDataModel.Common
{
    /// <summary>
    /// What a time scope stands for. The names after ValidityRange are other spellings the callers use for the same values.
    /// </summary>
    public enum DateContextEnum
    {
        ActualStart,
        ActualEnd,
        Calibration,
        CropSeason,
        ExpiryDate,
        Harvest,
        Modification,
        Planted,
        ProposedStart,
        Recorded,
        ValidityRange,
        End = ActualEnd,
        Modified = Modification,
        PLANTED = Planted,
        Plannedstart = ProposedStart,
        Start = ActualStart
    }
}
