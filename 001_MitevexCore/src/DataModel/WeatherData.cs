/*
 * Maps one day of station weather to a row of the WeatherData table and gives it the IDataModel
 * load and save calls, all on the shared Database.Instance connection. Get finds a row by wet_id,
 * while Insert, Update and Delete act on the row whose sys_row_id primary key matches.
 */
using System;
using System.Collections.Generic;
using SQLite;

namespace Mitevex.Core.DataModel
{
	/// <summary>
	/// One day of weather at a weather station: temperatures, humidity, precipitation, wind,
	/// growing degree days and evapotranspiration.
	/// </summary>
	public class WeatherData : IDataModel
	{
		[PrimaryKey]
		public Guid sys_row_id { get; set; }
		public byte[] sys_row_version { get; set; }

		public int wet_id { get; set; }
		public int wes_location_id { get; set; }
		public DateTime wet_date { get; set; }
		public decimal? wet_max_temp { get; set; }
		public decimal? wet_min_temp { get; set; }
		public decimal? wet_avg_temp { get; set; }
		public decimal? wet_avg_humidity { get; set; }
		public decimal? wet_precip { get; set; }
		public decimal? wet_accum_precip { get; set; }
		public decimal? wet_wind_speed { get; set; }
		public decimal? wet_wind_direction { get; set; }
		public decimal? wet_gdd { get; set; }
		public decimal? wet_pen_et { get; set; }
		public int? wet_weather_code { get; set; }

		public WeatherData ()
		{
		}

		/// <summary>
		/// Returns only the first row with this wet_id, or null when there is none. wet_id is not
		/// the key, so rows that share it are not told apart.
		/// </summary>
		public IDataModel Get (int id)
		{
			var list = Database.Instance.Query<WeatherData> ("Select * from WeatherData where wet_id = ?", id);
			return list.Count > 0 ? list [0] : null;
		}

		public void Insert ()
		{
			Database.Instance.Insert (this);
		}

		public void Update ()
		{
			Database.Instance.Update (this);
		}

		public void Delete ()
		{
			Database.Instance.Delete (this);
		}
	}
}
