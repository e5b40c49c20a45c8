/*
 * Holds one day of weather readings for a location, mapped field by field to and from a
 * WeatherData record and persisted through a kept model. GetWeatherDataFromLocation fills some of
 * the properties from a web API's current conditions. It reports the outcome only through
 * WeatherRetrievedEvent or WeatherNotRetrievedEvent, so callers subscribe before awaiting it.
 * Condition and WindDirection16Pt are set only by that call, and the conversions neither read nor
 * write them. RecordedUTC and SoilType are not touched by any method here.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using System.Globalization;
using System.Net;

namespace Mitevex.Core.ViewModel
{
    public class WeatherDataViewModel : IViewModel
    {
        /// <summary>
        /// This is null after the parameterless constructor. Insert creates a model, but Update and
        /// Delete need one from the other constructor, Get or Insert.
        /// </summary>
        private DataModel.IDataModel model { get; set; }

		public int Id { get; set; }
		public DateTime Date { get; set; }
		public int LocationId { get; set; }
		public decimal? AvgTemp { get; set; }
		public decimal? MinTemp { get; set; }
		public decimal? MaxTemp { get; set; }
		public decimal? Precip { get; set; }
		public decimal? AccumPrecip { get; set; }
		public decimal? AvgHumidity { get; set; }
		public decimal? Gdd { get; set; }
		public decimal? WindSpeed { get; set; }
		public decimal? WindDirection { get; set; }
		public decimal? PenEt { get; set; }
		public string Condition { get; set; }
		public string WindDirection16Pt { get; set; }
		public decimal? WindGustSpeed { get; set; }
		public DateTime? RecordedUTC { get; set; }
		public string SoilType { get; set; }
		public int? WeatherCode { get; set; }

		public WeatherDataViewModel()
		{
		}

		public WeatherDataViewModel(DataModel.IDataModel model)
		{
			this.model = model;
			ToViewModel(model);
		}

		public void ToViewModel(DataModel.IDataModel model)
		{
			var temp = model as DataModel.WeatherData;
			if (temp != null)
			{
				Id = temp.wet_id;
				Date = temp.wet_date;
				LocationId = temp.wes_location_id;
				AvgTemp = temp.wet_avg_temp;
				MinTemp = temp.wet_min_temp;
				MaxTemp = temp.wet_max_temp;
				Precip = temp.wet_precip;
				AccumPrecip = temp.wet_accum_precip;
				AvgHumidity = temp.wet_avg_humidity;
				Gdd = temp.wet_gdd;
				WindSpeed = temp.wet_wind_speed;
				WindDirection = temp.wet_wind_direction;
				PenEt = temp.wet_pen_et;
				WeatherCode = temp.wet_weather_code;
			}
		}

		public void FromViewModel(DataModel.IDataModel model)
		{
			var temp = model as DataModel.WeatherData;
			if (temp != null)
			{
				temp.wet_id = Id;
				temp.wet_date = Date;
				temp.wes_location_id = LocationId;
				temp.wet_avg_temp = AvgTemp;
				temp.wet_min_temp = MinTemp;
				temp.wet_max_temp = MaxTemp;
				temp.wet_precip = Precip;
				temp.wet_accum_precip = AccumPrecip;
				temp.wet_avg_humidity = AvgHumidity;
				temp.wet_gdd = Gdd;
				temp.wet_wind_speed = WindSpeed;
				temp.wet_wind_direction = WindDirection;
				temp.wet_pen_et = PenEt;
				temp.wet_weather_code = WeatherCode;
			}
		}

		public DataModel.IDataModel FromViewModel()
		{
			var temp = new DataModel.WeatherData();
			FromViewModel(temp);
			return temp;
		}

		public void Get(int Id)
		{
			model = new DataModel.WeatherData().Get(Id);
			ToViewModel(model);
		}

		public event EventHandler WeatherRetrievedEvent;
		private void WeatherRetrieved()
		{
			if (WeatherRetrievedEvent != null) WeatherRetrievedEvent(this, EventArgs.Empty);
		}
		public event EventHandler WeatherNotRetrievedEvent;
		private void WeatherNotRetrieved()
		{
			if (WeatherNotRetrievedEvent != null) WeatherNotRetrievedEvent(this, EventArgs.Empty);
		}

		public async Task GetWeatherDataFromLocation(double Lat, double Lon, DateTimeOffset localDateTime)
		{
			try
			{
				// The invariant culture fixes the digits and the AM/PM marker. The zzz offset,
				// such as +02:00, brings in a plus sign, and together with the spaces and colons
				// this makes the URL encoding next necessary.
				string local_date_time = localDateTime.ToString("yyyy-MM-dd HH:mm:ss tt zzz", CultureInfo.InvariantCulture);
				local_date_time = WebUtility.UrlEncode(local_date_time);

				string urlPrefix = SysEnvironmentUrl.GetCurrentSysEnvironmentUrl();

				// Rounded to four places with a dot as the decimal separator whatever the device
				// culture, so 51.123456 becomes "51.1235".
				string lat = Math.Round(Lat, 4).ToString(CultureInfo.InvariantCulture);
				string lon = Math.Round(Lon, 4).ToString(CultureInfo.InvariantCulture);

				string url = string.Format("{0}mvc/WeatherApi/Conditions?lat={1}&lon={2}&farmId={3}&localDateTime={4}",
											urlPrefix,
											lat, lon, ViewModelBag.FarmMasterId, local_date_time);

				using (var httpClient = new HttpClient(new ModernHttpClient.NativeMessageHandler()))
				using (var response = await httpClient.GetAsync(url))
				{
					if (response.IsSuccessStatusCode)
					{
						string json_response = await response.Content.ReadAsStringAsync();

						// Expects data.current_condition to be an array and reads its first entry.
						// A missing key or a different shape throws and ends in the catch below.
						var current_condition = JObject.Parse(json_response)["data"]["current_condition"][0];

						int weatherCode = 0;
						// Quotes are stripped from each token's text before parsing. An unparsable
						// weatherCode resets WeatherCode to 0, while the decimal fields below keep
						// their earlier value when parsing fails.
						if (int.TryParse(current_condition["weatherCode"].ToString().Replace("\"", ""), out weatherCode))
							WeatherCode = weatherCode;
						else
							WeatherCode = 0;

						decimal avgTemp;
						if (decimal.TryParse(current_condition["temp_C"].ToString().Replace("\"", ""), out avgTemp))
							AvgTemp = avgTemp;

						Condition = current_condition["weatherDesc"][0]["value"].ToString().Replace("\"", "");

						decimal windDirection;
						if (decimal.TryParse(current_condition["winddirDegree"].ToString().Replace("\"", ""), out windDirection))
							WindDirection = windDirection;

						decimal windSpeed;
						if (decimal.TryParse(current_condition["windspeedKmph"].ToString().Replace("\"", ""), out windSpeed))
							WindSpeed = windSpeed;

						WindDirection16Pt = current_condition["winddir16Point"].ToString().Replace("\"", "");

						decimal avgHumidity;
						if (decimal.TryParse(current_condition["humidity"].ToString().Replace("\"", ""), out avgHumidity))
							AvgHumidity = avgHumidity;

						// Raised only after every field has been read without an exception.
						WeatherRetrieved();
					}
					else
					{
						WeatherNotRetrieved();
					}
				}
			}
			catch (Exception)
			{
				// Any failure, from the network to a missing JSON key, is reported through this
				// event. Properties set before the failure keep their new values.
				WeatherNotRetrieved();
			}
		}

		public void Insert()
		{
			// No id is generated here, so the record is inserted with whatever Id holds.
			if (model == null) model = new DataModel.WeatherData();
			FromViewModel(model);
			model.Insert();
		}

		public void Update()
		{
			FromViewModel(model);
			model.Update();
		}

		public void Delete()
		{
			model.Delete();
		}
	}
}
