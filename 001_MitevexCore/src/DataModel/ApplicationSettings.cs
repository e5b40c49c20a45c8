/*
 * Holds a settings row, keyed by Id, whose choices are stored as integer codes, and pairs each
 * group of codes with a dictionary, built in the constructor, that maps codes to text values. Get
 * either copies the stored row's columns into this instance or, when no row exists, fills in
 * defaults and inserts them, so the first Get creates the row. DistanceUnit and ShortDistanceUnit
 * turn UnitId into unit labels. Insert and Update go through the shared Database.Instance.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.DataModel
{
    public class ApplicationSettings : IDataModel
    {
        /// <summary>
        /// Here Id is the table key, unlike AccountSettings, where sys_row_id is.
        /// </summary>
        public Guid sys_row_id { get; set; }
        public byte[] sys_row_version { get; set; }
        [PrimaryKey]
        public int Id { get; set; }
        public string UserName { get; set; }
        public int UnitId { get; set; }
        public int LanguageId { get; set; }
        public int TempUnitId { get; set; }
        public int SpeedUnitId { get; set; }
        public int LiquidUnitId { get; set; }
        public int ImageUploadType { get; set; }
        public int GpsUsageType { get; set; }
        public int RealTimeRefreshInterval { get; set; }
        public int CurrentOffsetValue { get; set; }
        public int AutoCloseBoundaryDistance { get; set; }
        public int DistanceInterval { get; set; }
        public int TimeInterval { get; set; }
        public int ApplicationTheme { get; set;}

        /// <summary>
        /// UnitId 1 gives "mi"; 0, 2 and any other value give "km", so an unknown code falls back
        /// to the metric label.
        /// </summary>
        public string DistanceUnit
        {
            get
            {
                switch (UnitId)
                {
                    case 0://metric
                        return "km";
                    case 1://imperial
                        return "mi";
                    case 2://canada
                        return "km";
                    default:
                        return "km";
                }
            }
        }

        /// <summary>
        /// Same mapping as DistanceUnit for short lengths: 1 gives "ft" and every other value gives
        /// "m".
        /// </summary>
        public string ShortDistanceUnit
        {
            get
            {
                switch (UnitId)
                {
                    case 0://metric
                        return "m";
                    case 1://imperial
                        return "ft";
                    case 2://canada
                        return "m";
                    default:
                        return "m";
                }
            }
        }

        /// <summary>
        /// Each dictionary maps a code held in a matching property to its text; for example, UnitId
        /// 1 looks up "setting_imperial" in Units.
        /// </summary>
        public Dictionary<int, string> Units;
        public Dictionary<int, string> Languages;
        public Dictionary<int, string> TempUnits;
        public Dictionary<int, string> SpeedUnits;
        public Dictionary<int, string> LiquidUnits;
        public Dictionary<int, string> ImageUpload;
        public Dictionary<int, string> GpsUsage;
        public Dictionary<int, string> AutoCloseLevels;
        public Dictionary<int, string> TimeIntervalLevels;
        public Dictionary<int, string> DistanceIntervalLevels;
        public Dictionary<int, string> ApplicationThemes;
        /// <summary>
        /// Holds 1, 5, 15 and 0 by position rather than by key, unlike the dictionaries.
        /// </summary>
        public int[] refreshIntervals;

        /// <summary>
        /// Fills every lookup table. In each one the keys start at 0 and run without gaps.
        /// </summary>
        public ApplicationSettings()
        {
            Units = new Dictionary<int, string>();
            Units.Add(0, "metric");
            Units.Add(1, "setting_imperial");
            Units.Add(2, "countryCanada");

            Languages = new Dictionary<int, string>();
            Languages.Add(0, "English");
            Languages.Add(1, "Spanish");

            TempUnits = new Dictionary<int, string>();
            TempUnits.Add(0, "celcius");
            TempUnits.Add(1, "setting_fahrenheit");

            SpeedUnits = new Dictionary<int, string>();
            SpeedUnits.Add(0, "kmph");
            SpeedUnits.Add(1, "mph");

            LiquidUnits = new Dictionary<int, string>();
            LiquidUnits.Add(0, "setting_millimeters");
            LiquidUnits.Add(1, "setting_inchesTitle");

            ImageUpload = new Dictionary<int, string>();
            ImageUpload.Add(0, "always");
            ImageUpload.Add(1, "wifiOnly");

            GpsUsage = new Dictionary<int, string>();
            GpsUsage.Add(0, "med");
            GpsUsage.Add(1, "high");

            // Codes 0 to 6 map to the values 5, 10, 15, 20, 25, 50 and 100, kept as strings rather
            // than numbers.
            AutoCloseLevels = new Dictionary<int, string>();
            AutoCloseLevels.Add(0, "5");
            AutoCloseLevels.Add(1, "10");
            AutoCloseLevels.Add(2, "15");
            AutoCloseLevels.Add(3, "20");
            AutoCloseLevels.Add(4, "25");
            AutoCloseLevels.Add(5, "50");
            AutoCloseLevels.Add(6, "100");

            TimeIntervalLevels = new Dictionary<int, string>();
            TimeIntervalLevels.Add(0, "1");
            TimeIntervalLevels.Add(1, "5");
            TimeIntervalLevels.Add(2, "10");
            TimeIntervalLevels.Add(3, "30");
            TimeIntervalLevels.Add(4, "60");

            DistanceIntervalLevels = new Dictionary<int, string>();
            DistanceIntervalLevels.Add(0, "5");
            DistanceIntervalLevels.Add(1, "10");
            DistanceIntervalLevels.Add(2, "15");
            DistanceIntervalLevels.Add(3, "20");
            DistanceIntervalLevels.Add(4, "25");

            refreshIntervals = new int[] { 1, 5, 15, 0 };

            ApplicationThemes = new Dictionary<int, string>();
            ApplicationThemes.Add(0, "apptheme_light");
            ApplicationThemes.Add(1, "apptheme_dark");
        }

        /// <summary>
        /// Looks the row up by Id. When found, it copies the stored settings into this instance and
        /// also returns the fetched object, so both carry the values; sys_row_id and
        /// sys_row_version are not copied.
        /// </summary>
        public IDataModel Get(int id)
        {
            List<ApplicationSettings> list;
            list = Database.Instance.Query<ApplicationSettings>("Select * from ApplicationSettings where Id = ?", id); 
            
            if (list != null && list.Count > 0)
            {
                this.Id = list[0].Id;
                this.UserName = list[0].UserName;
                this.UnitId = list[0].UnitId;
                this.LanguageId = list[0].LanguageId;
                this.TempUnitId = list[0].TempUnitId;
                this.LiquidUnitId = list[0].LiquidUnitId;
                this.SpeedUnitId = list[0].SpeedUnitId;
                this.ImageUploadType = list[0].ImageUploadType;
                this.GpsUsageType = list[0].GpsUsageType;
                this.RealTimeRefreshInterval = list[0].RealTimeRefreshInterval;
                this.CurrentOffsetValue = list[0].CurrentOffsetValue;
                this.AutoCloseBoundaryDistance = list[0].AutoCloseBoundaryDistance;
                this.DistanceInterval = list[0].DistanceInterval;
                this.TimeInterval = list[0].TimeInterval;
                this.ApplicationTheme = list[0].ApplicationTheme;
                return list[0];
            }

            // No row found: reset this instance to defaults (Id 1, refresh interval 5, theme 1,
            // which ApplicationThemes names "apptheme_dark", and 0 or empty for the rest) and
            // insert it. The id passed in is not used for the new row, so Get(3) on an empty table
            // creates row 1.
            Id = 1;
            UserName = "";
            UnitId = 0;
            LanguageId = 0;
            TempUnitId = 0;
            LiquidUnitId = 0;
            SpeedUnitId = 0;
            ImageUploadType = 0;
            GpsUsageType = 0;
            RealTimeRefreshInterval = 5;
            CurrentOffsetValue = 0;
            AutoCloseBoundaryDistance = 0;
            DistanceInterval = 0;
            TimeInterval = 0;
            ApplicationTheme = 1;
            Insert();
            return this;
        }

        public void AddBackground(int bId, string name)
        {
        }

        public void Insert()
        {
            Database.Instance.Insert(this);
        }

        public void Update()
        {
            Database.Instance.Update(this);
        }

        public void Delete()
        {
        }
    }
}
