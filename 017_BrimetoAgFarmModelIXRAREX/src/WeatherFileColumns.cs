/*
 * Defines the lowercase text labels for a weather record's columns, from grower, farm, field and
 * task through time stamp, GPS position and weather station readings.
 */
namespace Brimeto.Ag.FarmModel.IXRAREX
{
  /// <summary>
  /// Every member is a const string, so its value is copied into each assembly that compiles
  /// against it; changing one means rebuilding those callers.
  /// </summary>
  public class WeatherFileColumns
  {
    public const string Grower = "grower";
    public const string Farm = "farm";
    public const string Field = "field";
    public const string Task = "task";
    public const string TimeStamp = "time stamp";
    public const string GpsLatitude = "gps latitude";
    public const string GpsLongitude = "gps longitude";
    public const string GpsHeading = "gps heading";
    public const string AntennaHeight = "weather station antenna height";
    public const string WindSpeed = "wind speed";
    public const string WindDirection = "wind direction";
    public const string AirPressureQnh = "air press qnh";
    public const string AirPressureQfe = "air press qfe";
    public const string AmbientTemperature = "ambient temperature";
    public const string DeltaT = "delta t";
    public const string AirHumidity = "air humidity";
    public const string WindDirApparent = "wind dir apparent";
    public const string WindSpeedApparent = "wind speed apparent";
    public const string YawAngle = "yaw angle";
    public const string FireIndex = "fire index";
    public const string GrassCuring = "grass curing";
  }
}
