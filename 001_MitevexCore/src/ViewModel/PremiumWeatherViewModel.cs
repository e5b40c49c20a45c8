/*
 * Fetches weather data for a map screen from the server's WeatherApi and holds the results in
 * public fields for the UI to read. GetWeatherDataFromLocation parses the current/hourly JSON into
 * currentCondition and hourlyConditions and then raises WeatherRetrieved or WeatherNotRetrieved.
 * GetPremiumWeatherPolygonDataFromServer chooses a contour endpoint and units from the selected
 * overlay and the account settings. It then deserializes the GeoJSON-like response into
 * polygonData through LatLonJsonConverter and raises PolygonDataRetrieved or
 * PolygonDataNotRetrieved. GetPremiumWeatherPolygonProperties then reduces the polygons to label
 * and fill-colour pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using System.Globalization;

namespace Mitevex.Core.ViewModel
{
    public class PremiumWeatherViewModel
    {
        /// <summary>
        /// Daily summary for one location. Every value is kept as the raw string read from the
        /// JSON. timeOffSet holds the location's UTC offset in whole hours.
        /// </summary>
        public class PremiumWeatherCurrentlyCondition
        {
            public String maxTemp_C { get; set; }
            public String minTemp_C { get; set; }
            public String maxTemp_F { get; set; }
            public String minTemp_F { get; set; }
            public String weatherCode { get; set; }
            public String condition { get; set; }
            public String windspeedMiles { get; set; }
            public String windspeedKmph { get; set; }
            public String humidity { get; set; }
            public String sunrise { get; set; }
            public String sunset { get; set; }
            public String maxPrecip { get; set; }
            public String windDirection { get; set; }
            public int timeOffSet { get; set; }

        }

        /// <summary>
        /// One hourly forecast entry. isSunrise and isSunset are not set anywhere in this class;
        /// the other members are filled from current_condition_hourly.
        /// </summary>
        public class PremiumWeatherHourlyCondition
        {
            public bool isSunrise;
            public bool isSunset;

            public String temp_C { get; set; }
            public String temp_F { get; set; }
            public String imageCode { get; set; }
            public String probOfPrecip { get; set; }
            public String windSpeedMiles { get; set; }
            public String windSpeedKmph { get; set; }
            public String windDirDegrees { get; set; }
            public String windDirection { get; set; }
            public String Date { get; set; }
            public int timeOffSet { get; set; }
        }

        /// <summary>
        /// One contour feature. Newtonsoft matches property names case-insensitively by default, so
        /// geometry and properties bind to the JSON keys of the same names.
        /// </summary>
        public class Polygon
        {
            public PolygonGeometry geometry { get; set; }
            public Properties properties { get; set; }
        }

        public class PolygonGeometry
        {
            public String type { get; set; }
            /// <summary>
            /// Each inner list is one ring of points, built by LatLonJsonConverter rather than by
            /// default deserialization.
            /// </summary>
            public List<List<PremiumWeatherPolygonData>> coordinates { get; set; }
        }

        public class Properties
        {
            public String precipitation { get; set; }
            public String lowTemperature { get; set; }
            public String highTemperature { get; set; }
            public String degreeDays { get; set; }
            public String colorFill { get; set; }
            public String colorStroke { get; set; }
        }

        /// <summary>
        /// A single map point. The two-argument constructor takes latitude first, while the JSON
        /// gives longitude first.
        /// </summary>
        public class PremiumWeatherPolygonData
        {
            public PremiumWeatherPolygonData()
            {
            }

            public PremiumWeatherPolygonData(double lat, double lon)
            {
                this.lat = lat;
                this.lon = lon;
            }

            public double lon { get; set; }
            public double lat { get; set; }
        }

        /// <summary>
        /// Registered only in setting, and CanConvert matches only the ring-list type. So it is
        /// used solely for PolygonGeometry.coordinates.
        /// </summary>
        private class LatLonJsonConverter : JsonConverter
        {
            public override bool CanConvert(Type objectType)
            {
                return (objectType == typeof(List<List<PremiumWeatherPolygonData>>));
            }

            /// <summary>
            /// Accepts two shapes. In a single-polygon array such as [[[10.5,45.2],[11.0,45.3]]],
            /// each ja[i] is a ring and its pairs go into latlonList[i]. In a multi-polygon array,
            /// each ja[i] is a polygon whose rings are flattened in order of appearance into
            /// latlonList[0], [1], and so on, with count as the index.
            /// </summary>
            public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
            {
                List<List<PremiumWeatherPolygonData>> latlonList = (List<List<PremiumWeatherPolygonData>>)Activator.CreateInstance(objectType);
                JArray ja = JArray.Load(reader);
                // count starts at -1 so that the first element seen, after incrementing, gets
                // index 0. It keeps running across all i, which is how rings from different
                // polygons receive consecutive slots.
                int count = -1;
                for (int i = 0; i < ja.Count; i++)
                {
                    foreach (JToken des in ja[i])
                    {
                        count++;
                        // Elements with fewer than two children are skipped. Only elements whose
                        // first child is a JSON float or an array are handled; an integer-typed
                        // first value falls into neither branch.
                        if (des.Count() >= 2)
                        {
                            if (des[0].Type == JTokenType.Float)
                            {
                                // A new ring list is created only when index i is exactly the next
                                // free slot.
                                if (latlonList.Count == i)
                                {
                                    latlonList.Add(new List<PremiumWeatherPolygonData>());
                                }
                                // The JSON order is [lon, lat], so des[1] becomes lat and des[0]
                                // becomes lon. For example, [10.5, 45.2] becomes lat 45.2, lon
                                // 10.5.
                                latlonList[i].Add(new PremiumWeatherPolygonData((double)des[1], (double)des[0]));
                            }
                            else if (des[0].Type == JTokenType.Array)
                            {
                                if (latlonList.Count == count)
                                {
                                    latlonList.Add(new List<PremiumWeatherPolygonData>());
                                }
                                 
                                // The slot is emptied before filling, so a slot that already held
                                // points ends up containing only this ring.
                                latlonList[count].Clear();
                                foreach (JToken subdes in des)
                                {
                                    // Unlike the float branch, which accepts two or more values, a
                                    // nested position is taken only when it has exactly two
                                    // values.
                                    if (subdes.Count() == 2)
                                    {
                                        latlonList[count].Add(new PremiumWeatherPolygonData((double)subdes[1], (double)subdes[0]));
                                    }
                                }

                            }
                        }
                    }
                }
                return latlonList;
            }

            /// <summary>
            /// Writes one point back in [lon, lat] order, the reverse of the constructor's argument
            /// order.
            /// </summary>
            public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
            {
                PremiumWeatherPolygonData latlonTuple = value as PremiumWeatherPolygonData;

                JArray latlon = new JArray { latlonTuple.lon, latlonTuple.lat };

                latlon.WriteTo(writer);
            }

        }

        JsonSerializerSettings setting;
        /// <summary>
        /// Creates the settings lazily, only once per instance, so the converter is added a single
        /// time however often it is called.
        /// </summary>
        public void InitializeJsonSetting()
        {
            if (setting == null)
            {
                setting = new JsonSerializerSettings();
                setting.Converters.Add(new LatLonJsonConverter());
            }
        }

        public PremiumWeatherCurrentlyCondition currentCondition = new PremiumWeatherCurrentlyCondition();
        public List<PremiumWeatherHourlyCondition> hourlyConditions = new List<PremiumWeatherHourlyCondition>();
        public List<Polygon> polygonData = new List<Polygon>();

        public event EventHandler WeatherRetrieved;
        public event EventHandler WeatherNotRetrieved;

        public event EventHandler PolygonDataRetrieved;
        public event EventHandler PolygonDataNotRetrieved;

        /// <summary>
        /// Results are written into the shared currentCondition and hourlyConditions fields before
        /// the event is raised, so handlers can read them directly. Exceptions from GetAsync itself
        /// happen outside the try block and surface through the returned Task rather than as
        /// WeatherNotRetrieved.
        /// </summary>
        public async Task GetWeatherDataFromLocation(double Lat, double Lon)
        {
            var sysEnv = SysEnvironmentUrl.GetCurrentSysEnvironmentUrl();
            // The invariant culture keeps '.' as the decimal separator, so 52.5 is sent as "52.5"
            // even on devices whose culture writes "52,5".
            string latitude = Lat.ToString(CultureInfo.InvariantCulture);
            string longitude = Lon.ToString(CultureInfo.InvariantCulture);
            string premiumWeatherUrl = string.Format("{0}mvc/WeatherApi/CurrentHourlyConditions?lat={1}&lon={2}&farmId={3}", sysEnv, latitude, longitude, ViewModelBag.FarmMasterId);

            using (HttpClient client = new HttpClient(new ModernHttpClient.NativeMessageHandler()))
            using (HttpResponseMessage premiumWeatherResponse = await client.GetAsync(premiumWeatherUrl))
            {
                if (premiumWeatherResponse.IsSuccessStatusCode)
                {
                    try
                    {
                        var premiumWeatherResult = await premiumWeatherResponse.Content.ReadAsStringAsync();
                        JObject premiumWeather = JObject.Parse(premiumWeatherResult);
                        int hour = 0;
                        // If the offset is missing or not a whole number (for example "5.5"),
                        // TryParse fails and hour stays 0.
                        int.TryParse((string)premiumWeather["data"]["request"][0]["local_offset_hours"], out hour);

                        //Currently Condition
                        currentCondition.timeOffSet = hour;
                        // Any missing key here makes the next indexer run on null and throw. The
                        // catch below turns that into WeatherNotRetrieved, and fields assigned
                        // before the failure keep their new values.
                        currentCondition.maxTemp_C = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["max_temp_C"];
                        currentCondition.minTemp_C = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["min_temp_C"];
						currentCondition.maxTemp_F = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["max_temp_F"];
                        currentCondition.minTemp_F = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["min_temp_F"];

                        currentCondition.weatherCode = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["weatherCode"];
                        currentCondition.windspeedMiles = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["windSpeedMiles"];
                        currentCondition.windspeedKmph = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["windSpeedKmph"];
                        currentCondition.windDirection = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["windDir16Point"];
                        currentCondition.maxPrecip = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["probOfPrecip"];
                        currentCondition.condition = (String)premiumWeather["dataDaily"]["current_condition_daily"][0]["weatherDesc"][0]["value"];

						currentCondition.humidity = (String)premiumWeather["data"]["current_condition"][0]["humidity"];
                        currentCondition.sunrise = (String)premiumWeather["data"]["current_condition"][0]["sunrise"];
                        currentCondition.sunset = (String)premiumWeather["data"]["current_condition"][0]["sunset"];

                        //Hourly weather data
                        for (int i = 0; i < 24; i++)
                        {
                            PremiumWeatherHourlyCondition hourlyCondition = new PremiumWeatherHourlyCondition();

                            hourlyCondition.temp_C = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["temp_C"];
							hourlyCondition.temp_F = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["temp_F"];

                            hourlyCondition.imageCode = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["weatherCode"];
                            hourlyCondition.windSpeedMiles = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["windSpeedMiles"];
                            hourlyCondition.windSpeedKmph = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["windSpeedKmph"];
                            hourlyCondition.windDirDegrees = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["windDirDegrees"];
                            hourlyCondition.probOfPrecip = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["probOfPrecip"];
                            hourlyCondition.windDirection = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["windDir16Point"];
                            hourlyCondition.Date = (String)premiumWeather["dataHourly"]["current_condition_hourly"][i]["date"];
                            hourlyCondition.timeOffSet = hour;
                            hourlyConditions.Add(hourlyCondition);
                        }

                        if (WeatherRetrieved != null)
                        {
                            this.WeatherRetrieved(this, EventArgs.Empty);
                        }
                    }
                    catch
                    {
                        if (WeatherNotRetrieved != null)
                        {
                            this.WeatherNotRetrieved(this, EventArgs.Empty);                 
                        }
                    }
                }
                else
                {
					if (WeatherNotRetrieved != null)
					{
						this.WeatherNotRetrieved(this, EventArgs.Empty);
					}
                }
            }
        }


		/// <summary>
		/// Does nothing, and raises no event, when no overlay is selected or when the selected
		/// overlay equals the first entry of PremiumWeatherOverlays.
		/// </summary>
		public async Task GetPremiumWeatherPolygonDataFromServer()
		{
            if (ViewModelBag.CurrentPremiumWeatherOverlay != null && ViewModelBag.CurrentPremiumWeatherOverlay != Constants.PremiumWeatherOverlays[0])
            {
                AccountSettingsViewModel accountSettingsVM = new AccountSettingsViewModel();
                // The settings loaded here decide only the unit query parameter: the temperature
                // unit for the temperature and GDD endpoints, and the precipitation unit for the
                // precipitation endpoint.
                accountSettingsVM.GetAllSettings(ViewModelBag.AccountId);

                var sysEnv = SysEnvironmentUrl.GetCurrentSysEnvironmentUrl();

                string WxApiFunction = string.Empty;
                string WxApiFunction2 = string.Empty;

                // Missing dates default to the current time. Both dates are converted to UTC and
                // formatted in 12-hour form with an AM/PM designator, using the current culture
                // because no format provider is given.
                string premiumWeatherStartDate = ViewModelBag.PremiumWeatherPolygonStartDate.GetValueOrDefault(DateTime.Now).ToUniversalTime().ToString("yyyy-MM-dd h:mm tt");
                string premiumWeatherEndDate = ViewModelBag.PremiumWeatherPolygonEndDate.GetValueOrDefault(DateTime.Now).ToUniversalTime().ToString("yyyy-MM-dd h:mm tt");

                if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherTemperatureOverlays[0])
                {
                    WxApiFunction = "PremiumWeatherHighTemperatureContours";
                    // Only a value equal to true selects Celsius. Anything else selects
                    // Fahrenheit.
                    if (accountSettingsVM.TemperatureMetric == true)
                    {
                        WxApiFunction2 = "tempUnit=C";
                    }
                    else
                    {
                        WxApiFunction2 = "tempUnit=F";
                    }
                }
                else if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherTemperatureOverlays[1])
                {
                    WxApiFunction = "PremiumWeatherLowTemperatureContours";
                    if (accountSettingsVM.TemperatureMetric == true)
                    {
                        WxApiFunction2 = "tempUnit=C";
                    }
                    else
                    {
                        WxApiFunction2 = "tempUnit=F";
                    }
                }
                else if (Constants.PremiumWeatherGDDOverlaysForC.Contains(ViewModelBag.CurrentPremiumWeatherOverlay) || Constants.PremiumWeatherGDDOverlaysForF.Contains(ViewModelBag.CurrentPremiumWeatherOverlay))
                {
                    WxApiFunction = "PremiumWeatherGddContours";
                    if (accountSettingsVM.TemperatureMetric == true)
                    {
                        WxApiFunction2 = "tempUnit=C&gddBaseUnit=" + ViewModelBag.CurrentPremiumWeatherOverlay.Split(' ')[1];
                    }
                    else
                    {
                        WxApiFunction2 = "tempUnit=F&gddBaseUnit=" + ViewModelBag.CurrentPremiumWeatherOverlay.Split(' ')[1];
                    }
                }
                else if (ViewModelBag.CurrentPremiumWeatherOverlay == Constants.PremiumWeatherPrecipitationOverlays[0])
                {
                    WxApiFunction = "PremiumWeatherPrecipitationContours";
                    if (accountSettingsVM.VolumeMetric == true)
                    {
                        WxApiFunction2 = "precipUnit=mm";
                    }
                    else
                    {
                        WxApiFunction2 = "precipUnit=inches";
                    }
                }

                // If the overlay matched none of the branches, WxApiFunction and WxApiFunction2
                // stay empty and are formatted into the URL as empty segments.
                string premiumWeatherUrl = string.Format("{0}mvc/WeatherApi/{1}?startDate={2}&endDate={3}&{4}&cropYear={5}&farmId={6}", sysEnv, WxApiFunction, premiumWeatherStartDate, premiumWeatherEndDate, WxApiFunction2, ViewModelBag.CropYear, ViewModelBag.FarmMasterId);

                using (HttpClient client = new HttpClient(new ModernHttpClient.NativeMessageHandler()))
                using (HttpResponseMessage premiumWeatherPolygonResponse = await client.GetAsync(premiumWeatherUrl))
                {
                    if (premiumWeatherPolygonResponse.IsSuccessStatusCode)
                    {
                        try
                        {
                            var premiumWeatherPolygonResult = await premiumWeatherPolygonResponse.Content.ReadAsStringAsync();
                            // GetPremiumWeatherPolygonData returns null on empty or unparsable
                            // content rather than throwing. So PolygonDataRetrieved can be raised
                            // while polygonData is null, and handlers need to check for that.
                            polygonData = GetPremiumWeatherPolygonData(premiumWeatherPolygonResult);

                            if (PolygonDataRetrieved != null)
                            {
                                this.PolygonDataRetrieved(this, EventArgs.Empty);
                            }
                        }
                        catch
                        {

                            if (PolygonDataNotRetrieved != null)
                            {
                                this.PolygonDataNotRetrieved(this, EventArgs.Empty);
                            }
                        }
                    }
                    else
                    {
                        if (PolygonDataNotRetrieved != null)
                        {
                            this.PolygonDataNotRetrieved(this, EventArgs.Empty);
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Expects a top-level JSON array of features. It returns null for null or empty content,
        /// for a deserialization error and for an empty list, so callers receive either a non-empty
        /// list or null.
        /// </summary>
        public List<Polygon> GetPremiumWeatherPolygonData(string content)
        {
            String responseContent = String.Empty;
            if (!String.IsNullOrEmpty(content))
            {
                responseContent = content;
            }

            if (!String.IsNullOrEmpty(responseContent))
            {
                try
                {
                    InitializeJsonSetting();

                    List<Polygon> premiumweatherPolygonData = JsonConvert.DeserializeObject<List<Polygon>>(responseContent, setting);
                    if (premiumweatherPolygonData != null && premiumweatherPolygonData.Count > 0)
                    {
                        return premiumweatherPolygonData;
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns one two-element array per usable polygon: [label, colorFill]. Polygons that are
        /// null, lack properties or have no rings are skipped, so output positions can differ from
        /// input positions. A null input gives an empty list.
        /// </summary>
        public List<String[]> GetPremiumWeatherPolygonProperties(List<Polygon> currentPremiumWeatherPolygonData)
        {
            List<String[]> polygonPropertyList = new List<String[]>();

            if (currentPremiumWeatherPolygonData != null)
            {

                foreach (Polygon weatherpolygon in currentPremiumWeatherPolygonData)
                {
                    if (weatherpolygon != null && weatherpolygon.geometry != null && weatherpolygon.geometry.coordinates != null && weatherpolygon.geometry.coordinates.Count > 0 && weatherpolygon.properties != null)
                    {
                        polygonPropertyList.Add(new String[] { GetLayerPropertyValue(weatherpolygon.properties), weatherpolygon.properties.colorFill });
                    }
                }
            }
            return polygonPropertyList;
        }

        /// <summary>
        /// Picks the first non-empty value in the order degreeDays, highTemperature,
        /// lowTemperature, precipitation. For example, with degreeDays empty and highTemperature
        /// "85", it returns "85". It returns null when all four are empty.
        /// </summary>
        private String GetLayerPropertyValue(Properties properties)
        {
            if (!String.IsNullOrEmpty(properties.degreeDays))
            {
                return properties.degreeDays;
            }
            if (!String.IsNullOrEmpty(properties.highTemperature))
            {
                return properties.highTemperature;
            }
            if (!String.IsNullOrEmpty(properties.lowTemperature))
            {
                return properties.lowTemperature;
            }
            if (!String.IsNullOrEmpty(properties.precipitation))
            {
                return properties.precipitation;
            }
            return null;
        }
    }
}
