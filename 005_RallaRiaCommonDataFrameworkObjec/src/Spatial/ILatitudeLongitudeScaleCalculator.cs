namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    /// <summary>
    /// Calculates millimetres per degree of latitude and longitude at a latitude.
    /// </summary>
    public interface ILatitudeLongitudeScaleCalculator
    {
        LatitudeLongitudeScaleModel Calculate(double latitude);
    }
}
