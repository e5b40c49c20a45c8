using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Mitevex.Core.DataModel;

namespace Mitevex.Core.ViewModel
{
    /// <summary>
    /// Joins the per-account unit preferences stored in AccountSettings with the app-wide
    /// ApplicationSettings record, and holds the choice lists for the settings screen.
    /// </summary>
    public class AccountSettingsViewModel : IViewModel, ISearchable
    {
        private ApplicationSettings applicationSettings;
        
        public Dictionary<bool, string> Unit;
        public Dictionary<int, string> ImageUpload;
        public Dictionary<int, string> GpsUsage;
        public Dictionary<int, string> AutoCloseLevels;
        public Dictionary<int, string> TimeIntervalLevels;
        public Dictionary<int, string> DistanceIntervalLevels;
        public Dictionary<int, string> ApplicationThemes;
        public int[] refreshIntervals;

        private IDataModel model { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSettingsViewModel"/> class.
        /// </summary>
        public AccountSettingsViewModel()
        {
            applicationSettings = new ApplicationSettings();
            // Every instance made this way points at the single application settings row with id
            // 1. The constructor that takes a model does not set it.
            ViewModelBag.AppSettingsId = 1;
            
            // Populate dropdown lists
            Unit = new Dictionary<bool, string>();
            // The keys match the bool preference values: true means metric and false means US
            // units. The strings are resource keys rather than display text.
            Unit.Add(true, "metric");
            Unit.Add(false, "countryUS");
            
            ImageUpload = new Dictionary<int, string>();
            // These keys are the stored ImageUploadType values: 0 is always, 1 is WiFi only.
            ImageUpload.Add(0, "always");
            ImageUpload.Add(1, "wifiOnly");

            GpsUsage = new Dictionary<int, string>();
            GpsUsage.Add(0, "med");
            GpsUsage.Add(1, "high");

            AutoCloseLevels = new Dictionary<int, string>();
            // The key is the stored index and the value is the distance shown, so index 2 means
            // 15.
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

            // Unlike the lists above, these values are used directly rather than through an index
            // key.
            refreshIntervals = new int[] { 1, 5, 15, 0 };

            ApplicationThemes = new Dictionary<int, string>();
            // The keys are the stored ApplicationTheme values: 0 is light and 1 is dark.
            ApplicationThemes.Add(0, "apptheme_light");
            ApplicationThemes.Add(1, "apptheme_dark");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountSettingsViewModel"/> class.
        /// </summary>
        /// <param name="model">Model.</param>
        public AccountSettingsViewModel (IDataModel model)
        {
            applicationSettings = new ApplicationSettings();
            this.model = model;
            ToViewModel(model);
        }

        /// <summary>
        /// Load parameters from the model to the properties
        /// </summary>
        /// <param name="model">Model.</param>
        public void ToViewModel (IDataModel model)
        {
            AccountSettings accountSettings = model as AccountSettings;

            if (accountSettings != null)
            {
                this.Id = accountSettings.AccountId;
                this.AreaMetric = accountSettings.AreaMetric;
                this.DistanceMetric = accountSettings.DistanceMetric;
                this.SpeedMetric = accountSettings.SpeedMetric;
                this.WeightMetric = accountSettings.WeightMetric;
                this.VolumeMetric = accountSettings.VolumeMetric;
                this.TemperatureMetric = accountSettings.TemperatureMetric;
                this.PressureMetric = accountSettings.PressureMetric;
                this.DepthMetric = accountSettings.DepthMetric;
                // Runs only when the model really is AccountSettings, after the stored values have
                // been copied in.
                UpdateBasedOnFarmSettings();
            }              
        }

        /// <summary>
        /// On a hectare farm, any unit preference that is still null becomes metric. Values already
        /// set are left alone, and farms in other units keep their nulls.
        /// </summary>
        private void UpdateBasedOnFarmSettings()
        {
            // GetFarmAreaUnit is called for its side effect of refreshing
            // ViewModelBag.CurrentFarm. Its return value is not used; the check below reads the
            // farm directly.
            var areaUnit = GetFarmAreaUnit();
            if (ViewModelBag.CurrentFarm.AreaUnit == "ha")
            {
                if (AreaMetric == null)
                    AreaMetric = true;

                if (DistanceMetric == null)
                    DistanceMetric = true;

                if (SpeedMetric == null)
                    SpeedMetric = true;

                if (WeightMetric == null)
                    WeightMetric = true;

                if (VolumeMetric == null)
                    VolumeMetric = true;

                if (TemperatureMetric == null)
                    TemperatureMetric = true;

                if (PressureMetric == null)
                    PressureMetric = true;

                if (DepthMetric == null)
                    DepthMetric = true;
            }
        }

        private string GetFarmAreaUnit()
        {
            ViewModelBag.GetCurrentFarm();

            if (ViewModelBag.CurrentFarm.AreaUnit == null)
            {
                // A farm with no area unit is treated as acres.
                return "ac";
            }
            return ViewModelBag.CurrentFarm.AreaUnit;
        }

        /// <summary>
        /// Load parameters from the properties to the model
        /// </summary>
        /// <param name="model">Model.</param>
        public void FromViewModel (IDataModel model)
        {
            AccountSettings accountSettings = model as AccountSettings;

            if (accountSettings != null)
            {
                accountSettings.AccountId = this.Id;
                accountSettings.AreaMetric = this.AreaMetric;
                accountSettings.DistanceMetric = this.DistanceMetric;
                accountSettings.SpeedMetric = this.SpeedMetric;
                accountSettings.WeightMetric = this.WeightMetric;
                accountSettings.VolumeMetric = this.VolumeMetric;
                accountSettings.TemperatureMetric = this.TemperatureMetric;
                accountSettings.PressureMetric = this.PressureMetric;
                accountSettings.DepthMetric = this.DepthMetric;
            }       
        }

        /// <summary>
        /// Converts viewmodel to working model.
        /// </summary>
        /// <returns>The working model.</returns>
        public IDataModel FromViewModel()
        {
            IDataModel model = new AccountSettings();
            FromViewModel(model);
            return model;
        }

        /// <summary>
        /// Get account settings. Populates model. With id parameter.
        /// </summary>
        /// <param name="id">Identifier.</param>
        public void Get(int id)
        {
            model = new AccountSettings().Get(id);
            ToViewModel(model);
        }

        /// <summary>
        /// Get account settings with associated model.
        /// </summary>
        /// <param name="accountId">Account identifier.</param>
        public void GetAllSettings(int accountId)
        {
            // The order matters: the account row is loaded first, then the shared application
            // settings row fills in the device preferences.
            this.Get(accountId);
            this.applicationSettings.Get(ViewModelBag.AppSettingsId);
            this.ImageUploadType = applicationSettings.ImageUploadType;
            this.GpsUsageType = applicationSettings.GpsUsageType;
            this.RealTimeRefreshInterval = applicationSettings.RealTimeRefreshInterval;
            this.CurrentOffsetValue = applicationSettings.CurrentOffsetValue;
            this.AutoCloseBoundaryDistance = applicationSettings.AutoCloseBoundaryDistance;
            this.DistanceInterval = applicationSettings.DistanceInterval;
            this.TimeInterval = applicationSettings.TimeInterval;
            this.ApplicationTheme = applicationSettings.ApplicationTheme;

        }

        /// <summary>
        /// Inserts model.
        /// </summary>
        public void Insert()
        {
            if (model == null)
            {
                model = new AccountSettings();
            }
            FromViewModel(model);
            // The shared application settings are saved after the account row, and on every
            // insert.
            model.Insert();

            UpdateApplicationSettingsDatamodel();
        }

        /// <summary>
        /// Updates model.
        /// </summary>
        public void Update()
        {
            // With no loaded model, nothing is written for the account, but the application
            // settings are still saved.
            if (this.model != null)
            {
                this.FromViewModel(this.model);
                model.Update();
            }

            UpdateApplicationSettingsDatamodel();
        }

        public void Delete()
        {
            this.model.Delete();
        }

        private void UpdateApplicationSettingsDatamodel()
        {
            // The stored row is loaded first so the update touches an existing record, then every
            // tracked field is overwritten.
            applicationSettings.Get(ViewModelBag.AppSettingsId);
            applicationSettings.ImageUploadType = this.ImageUploadType;
            applicationSettings.GpsUsageType = this.GpsUsageType;
            applicationSettings.RealTimeRefreshInterval = this.RealTimeRefreshInterval;
            applicationSettings.CurrentOffsetValue = this.CurrentOffsetValue;
            applicationSettings.AutoCloseBoundaryDistance = this.AutoCloseBoundaryDistance;
            applicationSettings.DistanceInterval = this.DistanceInterval;
            applicationSettings.TimeInterval = this.TimeInterval;
            applicationSettings.ApplicationTheme = this.ApplicationTheme;
            applicationSettings.Update();
        }


        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public string DisplayValue1 {
            get { return string.Empty; }
        } // End of DisplayValue1
        
        
        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public string DisplayValue2 {
            get { return string.Empty; }
        } // End of DisplayValue2
        
        
        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public string DisplayValue3 {
            get { return string.Empty; }
        } // End of DisplayValue3
        
        
        /// <summary>
        /// Unused but still declared in ISearchable.
        /// </summary>
        public DateTime? SearchDate {
            get { return DateTime.Now; }
        }
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        public int Id { get; set; }
        /// <summary>
        /// Gets or sets the area metric.
        /// For example, is it ha or ac
        /// </summary>
        /// <value>The area metric.</value>
        public bool? AreaMetric { get; set; }
        /// <summary>
        /// Gets or sets the distance metric.
        /// </summary>
        /// <value>The distance metric.</value>
        public bool? DistanceMetric { get; set; }
        /// <summary>
        /// Gets or sets the speed metric.
        /// </summary>
        /// <value>The speed metric.</value>
        public bool? SpeedMetric { get; set; }
        /// <summary>
        /// Gets or sets the weight metric.
        /// </summary>
        /// <value>The weight metric.</value>
        public bool? WeightMetric { get; set; }
        /// <summary>
        /// Gets or sets the volume metric.
        /// </summary>
        /// <value>The volume metric.</value>
        public bool? VolumeMetric { get; set; }
        /// <summary>
        /// Gets or sets the temperature metric.
        /// </summary>
        /// <value>The temperature metric.</value>
        public bool? TemperatureMetric { get; set; }
        /// <summary>
        /// Gets or sets the pressure metric.
        /// </summary>
        /// <value>The pressure metric.</value>
        public bool? PressureMetric { get; set; }
        /// <summary>
        /// Gets or sets the depth metric.
        /// </summary>
        /// <value>The depth metric.</value>
        public bool? DepthMetric { get; set; }
        
        /// <summary>
        /// Gets or sets the image upload type. Always, WiFi only.
        /// </summary>
        /// <value>The image upload type.</value>
        public int ImageUploadType { get; set; }

        /// <summary>
        /// Gets or sets the type of the GPS usage. For example, can be low, med, high which impacts battery life.
        /// </summary>
        /// <value>The type of the GPS usage.</value>
        public int GpsUsageType { get; set; }

        /// <summary>
        /// Gets or sets the real time refresh interval.
        /// </summary>
        /// <value>The real time refresh interval.</value>
        public int RealTimeRefreshInterval { get; set; }

        /// <summary>
        /// Gets or sets the current offset value.
        /// </summary>
        /// <value>The current offset value.</value>
        public int CurrentOffsetValue { get; set; }

        /// <summary>
        /// Gets or sets the auto close boundary distance.
        /// For example, if it gets within X distance, automatically close it.
        /// </summary>
        /// <value>The auto close boundary distance.</value>
        public int AutoCloseBoundaryDistance { get; set; }

        /// <summary>
        /// Gets or sets the distance interval.
        /// For how often to store the location.
        /// </summary>
        /// <value>The distance interval.</value>
        public int DistanceInterval { get; set; }

        /// <summary>
        /// Gets or sets the time interval.
        /// </summary>
        /// <value>The time interval.</value>
        public int TimeInterval { get; set; }

        /// <summary>
        /// Gets or sets the application theme.
        /// For example, is it light or dark.
        /// </summary>
        /// <value>The application theme.</value>
        public int ApplicationTheme { get; set; }
        
        /// <summary>
        /// Gets the distance unit. For example, KM or mi
        /// </summary>
        /// <value>The distance unit.</value>
        public string DistanceUnit
        {
            get
            {
                // A null preference counts as not metric, so miles are shown.
                bool serverValue = DistanceMetric ?? false;

                if (serverValue)
                {
                    return "km";
                }
                else
                {
                    return "mi";
                }
            }
        }

        /// <summary>
        /// Gets the short distance unit. For example m or ft
        /// </summary>
        /// <value>The short distance unit.</value>
        public string ShortDistanceUnit
        {
            get
            {
                // This follows the same rule as DistanceUnit: a null DistanceMetric gives feet.
                bool serverValue = DistanceMetric ?? false;

                if (serverValue)
                {
                    return "m";
                }
                else
                {
                    return "ft";
                }
            }
        }
    }
}
