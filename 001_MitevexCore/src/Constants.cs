/*
 * Holds the app-wide lookup data: constants, pick-list arrays, two code dictionaries, format
 * strings, three regular expressions and a pair of wind-direction converters. All of it is static
 * and is created when the class is first touched. The exceptions are SecList and TwpList, which
 * build their arrays on first read and cache them in private fields, and RngList, which rebuilds
 * on every read. Most arrays are plain public static fields, so any caller can replace them or
 * edit their entries and every other caller sees the change. The readonly ones only stop
 * reassignment, not element edits.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
namespace Mitevex.Core
{
	public static class Constants
	{
		#region Custom Parameters

		public const float DefaultZoom = 13.3f; 
		public const float ZoomedOutZoom = 3f;

		/// <summary>
		/// Fallback map position in decimal degrees, latitude first and then longitude.
		/// </summary>
		public const double defaultLat = 46.262152;
		public const double defaultLon = -104.1406555;

		/// <summary>
		/// Relative folder for scouting images. The two postfixes below are query strings with
		/// width, height and crop mode: 60x60 for the thumbnail and 400x400 for the full image.
		/// </summary>
		public const string ScouterImageUrl = "/data/farm_files/";
		public const string ScouterThumbImagePostfix = "?w=60&h=60&mode=crop";
		public const string ScouterFullImagePostfix = "?w=400&h=400&mode=crop";

		public const float StatusBarHeight = 20;

		#endregion

		#region AdVANTage localization

		public const string FertilizerProductTypeDry = "Dry";
		public const string FertilizerProductTypeLiquid = "Liquid";
		public const string FertilizerProductTypeNH3 = "NH3";

		/// <summary>
		/// Single-letter codes that tell actual applications from recommendations. The literal 'A'
		/// also appears inside the SQL of SoilPlacementActualLight.GetByFieldIdAndCropYear, which
		/// treats a null spa_type as 'A'. Changing this constant does not change that query.
		/// </summary>
		public const string ProductApplicationTypeActual = "A";
		public const string ProductApplicationTypeRecommendation = "R";

		public const string IrriagtionDetailRain = "Rain";
		public const string IrrigationDetailIrrigation = "Irrigation";

		public const string SeedString = "Seed";
		public const string FertilizerString = "Fertilizer";
		public const string ProductAppString = "ProductApp";
		public const string PesticideString = "Pesticide";
		public const string OtherExpenseString = "OtherExpense";


		#endregion

		#region AdVANTage module codes

		public const string PremiumWeatherModuleCode = "ABSPremiumWeather";
		public const string FieldRiskAssessmentModuleCode = "MDL-FIELD-RISK-ASSESSMENT";

		#endregion

		#region AdVANTage license codes
		public const string AgriDataStarter = "LIC-AGRI-DATA-STARTER";
		public const string FarmerBasic = "ABSFarmerBasic";
		public const string FarmerPro = "ABSFarmPro";
		public const string FarmerProPlus = "ABSFarmProPlus";
		public const string Enterprise = "ABSEnterprise";
		public const string TimeTracker = "ABSTimeTracker";
		#endregion

		#region AdVANTage company IDs
		public const int MelrezaCompanyId = 42;
		#endregion

		/// <summary>
		/// The first entry reuses FertilizerProductTypeDry, so it reads "Dry" and would follow any
		/// change to that constant.
		/// </summary>
		public static string[] SoilTypes = 
		{   
			FertilizerProductTypeDry, 
			"Moist", 
			"Optimal", 
			"Saturated", 
			"Very Dry"
		};

		/// <summary>
		/// Fixed codes 1 through 4. Like every const here, they are copied into calling assemblies
		/// at compile time, so a changed value only reaches callers after they are rebuilt.
		/// </summary>
		public static class FarmExpenseType
		{
			public const int Fertilizer = 1;
			public const int Seed = 2;
			public const int Pesticide = 3;
			public const int Other = 4;
		}


		public static readonly string[] Countries =
		{
            "Canada",
            "US"
		};

		public static readonly string[] SeedUnits =
		{
            "lb",
			"kg",
			"bu",
			"T(DM)",
			"T",
			"cwt",
			"MT",
			"plants",
			"ml",
			"t",
			"seeds",
			"bags"
		};

		public static readonly string[] FertilizerUnits =
		{
			"MT",
			"T",
			"l", 
			"gal",
			"lb"
		};

		public static readonly string[] HarvestUnits =
		{
			"lb",
			"bu",
			"kg",
			"MT",
			"T",
			"cwt"
		};

		public static string[] TuberAppearances =
		{
			"Good",
			"Fair",
			"Poor",
			"Open Lenticles",
			"Other"
		};

		public static string[] HillShapes =
		{
			"Plant And Drag",
			"Broad Hill",
			"Normal Hill",
			"Peaked Hill"
		};

		public static string[] GroundCover =
		{
			"0","10","20","30","40","50","60","70","80","90","100"
		};

		/// <summary>
		/// Steps of 10 up to 30, then steps of 6 up to 78, twelve entries in all.
		/// </summary>
		public static string[] VineLengths =
		{
			"0", "10", "20", "30", "36", "42", "48", "54", "60",
			"66", "72", "78"
		};

		/// <summary>
		/// Built on first read. The loop runs i from 1 to 64 and writes i.ToString() to index i -
		/// 1, giving "1" to "64". Later reads return the same cached array, so an element a caller
		/// changes stays changed for everyone.
		/// </summary>
		public static string[] SecList
		{
			get
			{
				if (sec == null)
				{
					sec = new string[64];
					for (int i = 1; i < 65; i++)
					{
						sec[i - 1] = i.ToString();
					}
				}

				return sec;
			}
		}

		/// <summary>
		/// Has 183 slots. The loop fills indices 0 to 174 with "1" to "175", and the eight lettered
		/// values take indices 175 to 182. Growing either part needs a matching change to the array
		/// size, or the fixed-index assignments below go out of bounds. Cached like SecList.
		/// </summary>
		public static string[] TwpList
		{
			get
			{
				if (twp == null)
				{
					twp = new string[183];
					for (int i = 1; i < 176; i++)
					{
						twp[i - 1] = i.ToString();
					}
					//Add the missing above 175 values:
					twp[175] = "19A";
					twp[176] = "27A";
					twp[177] = "42A";
					twp[178] = "43A";
					twp[179] = "44A";
					twp[180] = "45A";
					twp[181] = "46A";
					twp[182] = "47A";

				}

				return twp;
			}
		}

		private static string[] sec;
		private static string[] twp;

		public static string[] TwpListForUS = new string[]
		{
			"N",
			"S"
		};

		/// <summary>
		/// Unlike SecList and TwpList, this getter allocates and fills a new array on every read
		/// and overwrites rng each time. As a result, each caller gets its own copy. It has 178
		/// slots: "1" to "175" at indices 0 to 174, then three lettered values at 175 to 177.
		/// </summary>
		public static string[] RngList
		{
			get
			{
				rng = new string[178];
				for (int i = 1; i < 176; i++)
				{
					rng[i - 1] = i.ToString();
				}
				//Add the missing above 175 values:
				rng[175] = "13A";
				rng[176] = "21A";
				rng[177] = "24A";

				return rng;
			}
		}

		private static string[] rng;

		public static string[] RngListForUS = new string[]
		{
			"E",
			"W"
		};

		public static string[] MerList =
		{
			"E1",
			"W1",
			"W2",
			"W3",
			"W4",
			"W5",
			"W6",
		};

		public static string[] MerListForUS = new string[]
		{
			"PM 5 - Fifth",
			"PM 6 - Sixth",
			"PM 7 - Black Hills",
			"PM 8 - Boise",
			"PM 11 - Commarron",
			"PM 14 - Gila-Salt River",
			"PM 15 - Humboldt",
			"PM 17 - Indian",
			"PM 20 - Montana",
			"PM 21 - Mount Diablo",
			"PM 22 - Navajo",
			"PM 23 - New Mexico",
			"PM 26 - Salt Lake",
			"PM 30 - Uintah",
			"PM 27 - San Bernardino",
			"PM 31 - Ute",
			"PM 33 - Willamette",
			"PM 34 - Wind River"
		};

		public static string[] SoilMoistureRatings =
		{
			"Inadequate",
			"Adequate",
			"Excessive",
		};

		/// <summary>
		/// After the leading entry, the values fall from "100" to "0" in steps of 5, 22 entries in
		/// all. Index 1 is "100" and index 21 is "0".
		/// </summary>
		public static string[] SoilMoisturePercentages =
		{
			"",
			"100",
			"95",
			"90",
			"85",
			"80",
			"75",
			"70",
			"65",
			"60",
			"55",
			"50",
			"45",
			"40",
			"35",
			"30",
			"25",
			"20",
			"15",
			"10",
			"5",
			"0"
		};

		public static string[] WindSpeedUnits =
		{
			"kmph",
			"mph"
		};

		/// <summary>
		/// The eight points run counterclockwise from north, and each is a case in
		/// GetWindDirectionDegree; for example, "SW" gives 225.0.
		/// </summary>
		public static string[] WindDirections =
		{
			"N",
			"NW",
			"W",
			"SW",
			"S",
			"SE",
			"E",
			"NE",
		};

		public static string[] Part =
		{
			"N",
			"S",
			"E",
			"W",
			"NW",
			"NE",
			"SE",
			"SW",
			"Part",
			"Whole"
		};



		/// <summary>
		/// Keys compare with OrdinalIgnoreCase, so "light rain" finds "Light Rain". Many labels
		/// share one code; for example, "Clear", "Sunny", "Mostly Clear" and "Clear/Sunny" all give
		/// 113, so the map cannot be reversed to a single label. A key equal to an existing one
		/// when case is ignored makes this initializer throw, which breaks static initialization of
		/// the whole class. The indexer throws KeyNotFoundException for a missing label, while
		/// TryGetValue does not.
		/// </summary>
		public static Dictionary<string, int> WeatherConditionsDictionary = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase)
		{
			{"Mist",    143}, 
			{"Overcast", 122},
			{"Cloudy",	119},
			{"Partly Cloudy", 116},
			{"Clear/Sunny", 113},
			{"Moderate or heavy snow in area with thunder", 395},
			{"Patchy light snow in area with thunder", 392},
			{"Moderate or heavy rain in area with thunder", 389},
			{"Patchy light rain in area with thunder", 386},
			{"Moderate or heavy showers of ice pellets", 377},
			{"Light showers of ice pellets", 374},
			{"Moderate or Heavy Snow Shower", 371},
			{"Light Snow Shower", 368},
			{"Moderate or heavy sleet showers", 365},
			{"Light sleet showers", 362},
			{"Torrential rain shower", 359},
			{"Moderate or Heavy Rain Shower", 356},
			{"Rain and Snow Shower", 356},
			{"Light Rain Shower", 353},
			{"Light Rain and Snow Shower", 353},
			{"Ice pellets", 350},
			{"Heavy Snow", 338},
			{"Patchy heavy snow", 335},
			{"Moderate Snow", 332},
			{"Patchy moderate snow", 329},
			{"Light Snow", 326},
			{"Patchy light snow", 323},
			{"Moderate or heavy sleet", 320},
			{"Light sleet",	317},
			{"Moderate or Heavy Freezing Rain", 314},
			{"Light Freezing Rain", 311},
			{"Heavy Rain", 308},
			{"Heavy rain at times", 305},
			{"Moderate Rain", 302},
			{"Rain and Snow", 302},
			{"Moderate rain at times", 299},
			{"Light Rain", 296},
			{"Light Rain and Snow", 296},
			{"Patchy light rain", 293},
			{"Heavy Freezing Drizzle", 284},
			{"Freezing Drizzle", 281},
			{"Drizzle", 266},
			{"Heavy Drizzle", 266},
			{"Light drizzle", 266},
			{"Patchy Light Drizzle", 263},
			{"Freezing Fog", 260},
			{"Fog",	248},
			{"Light Fog", 248},
			{"Patchy Fog", 248},
			{"Blizzard", 230},
			{"Blowing Snow", 227},
			{"Drifting Snow", 227},
			{"Thundery outbreaks in nearby", 200},
			{"Thunderstorm", 200},
			{"Heavy Thunderstorm", 200},
			{"Patchy freezing drizzle nearby", 185},
			{"Patchy sleet nearby",	182},
			{"Patchy snow nearby", 179},
			{"Patchy rain nearby", 176},
			{"Clear", 113},
			{"Sunny", 113},
			{"Mostly Clear", 113}
		};


		/// <summary>
		/// Maps an uppercase hex color to a marker icon name. The dictionary uses the default
		/// case-sensitive comparer, so "#ed1c24" does not find "#ED1C24". "#FFFFFF" maps to the
		/// base icon name, which has no color suffix.
		/// </summary>
		public static Dictionary<string, string> ColorDictionary = new Dictionary<string, string>()
		{
			{"#ED1C24","ads_map_marker_icon_16x16_red"},
			{"#FFF100","ads_map_marker_icon_16x16_yellow"},
			{"#00BAF1","ads_map_marker_icon_16x16_lightblue"},
			{"#343841","ads_map_marker_icon_16x16_charcoal"},
			{"#F5ABCB","ads_map_marker_icon_16x16_lightpink"},
			{"#9F161E","ads_map_marker_icon_16x16_deepred"},
			{"#FFF799","ads_map_marker_icon_16x16_paleyellow"},
			{"#006EA7","ads_map_marker_icon_16x16_blue"},
			{"#A3A6A9","ads_map_marker_icon_16x16_gray"},
			{"#C2A5C1","ads_map_marker_icon_16x16_lavender"},
			{"#5F2115","ads_map_marker_icon_16x16_burgundy"},
			{"#CEC000","ads_map_marker_icon_16x16_retroyellow"},
			{"#1B5379","ads_map_marker_icon_16x16_darkblue"},
			{"#8CC541","ads_map_marker_icon_16x16_green"},
			{"#C6EAFB","ads_map_marker_icon_16x16_paleblue"},
			{"#B16519","ads_map_marker_icon_16x16_retrobrown"},
			{"#B9D531","ads_map_marker_icon_16x16_limegreen"},
			{"#652C90","ads_map_marker_icon_16x16_deeppurple"},
			{"#163A64","ads_map_marker_icon_16x16_deepblue"},
			{"#E7EA88","ads_map_marker_icon_16x16_greenishyellow"},
			{"#F5851F","ads_map_marker_icon_16x16_orange"},
			{"#8AAF65","ads_map_marker_icon_16x16_olivegreen"},
			{"#91268F","ads_map_marker_icon_16x16_purple"},
			{"#0981C5","ads_map_marker_icon_16x16_corporateblue"},
			{"#FDCB94","ads_map_marker_icon_16x16_skintone"},
			{"#FCB540","ads_map_marker_icon_16x16_goldenyellow"},
			{"#00863D","ads_map_marker_icon_16x16_forestgreen"},
			{"#9A4D7B","ads_map_marker_icon_16x16_fadedpurple"},
			{"#C2A688","ads_map_marker_icon_16x16_beige"},
			{"#FFFFFF","ads_map_marker_icon_16x16"}
		};

		public static string[] WeatherConditions =
		{
			"Mist",
			"Overcast",
			"Cloudy",
			"Partly Cloudy",
			"Clear/Sunny",
			"Moderate or heavy snow in area with thunder",
			"Patchy light snow in area with thunder",
			"Moderate or heavy rain in area with thunder",
			"Patchy light rain in area with thunder",
			"Moderate or heavy showers of ice pellets",
			"Light showers of ice pellets",
			"Moderate or heavy snow showers",
			"Light snow showers",
			"Moderate or heavy sleet showers",
			"Light sleet showers",
			"Torrential rain shower",
			"Moderate or heavy rain shower",
			"Light rain shower",
			"Ice pellets",
			"Heavy snow",
			"Patchy heavy snow",
			"Moderate snow",
			"Patchy moderate snow",
			"Light snow",
			"Patchy light snow",
			"Moderate or heavy sleet",
			"Light sleet",
			"Moderate or Heavy freezing rain",
			"Light freezing rain",
			"Heavy rain",
			"Heavy rain at times",
			"Moderate rain",
			"Moderate rain at times",
			"Light rain",
            "Patchy light rain",
            "Heavy freezing drizzle",
			"Freezing drizzle",
			"Light drizzle",
			"Patchy light drizzle",
			"Freezing fog",
			"Fog",
			"Blizzard",
			"Blowing snow",
			"Thundery outbreaks in nearby",
			"Patchy freezing drizzle nearby",
			"Patchy sleet nearby",
			"Patchy snow nearby",
			"Patchy rain nearby"
		};

		public static string[] TemperatureUnits =
		{
			"C",
			"F"
		};

		public static string[] ApplicationType =
		{
			"Ground",
			"Air",
			"Chemigation",
			"Row",
			"Broadcast",
			"Seed Treatment"
		};

		public static string[] ApplicationUnitsUS =
		{
			"gal",
			"lb",
			"in"
		};

		public static string[] ApplicationUnitsMetric =
		{
			"l",
			"kg"
		};

		public static string[] CropCondition =
		{
			"Very Poor",
			"Poor",
			"Fair",
			"Good",
			"Excellent"
		};

		public static string[] TransactionOrigins =
		{
			"Field",
			"Bin",
			"Other"
		};

		/// <summary>
		/// Each of these subset lists is its full list minus one entry, in the same order; for
		/// example, this one is TransactionOrigins without "Bin".
		/// </summary>
		public static string[] TransactionOriginsOnlyFields =
		{
			"Field",
			"Other"
		};

		public static string[] TransactionOriginsOnlyBin =
		{
			"Bin",
			"Other"
		};

		public static string[] TransactionDestinations =
		{
			"Contract",
			"Bin",
			"Other"
		};

		public static string[] TransactionDestinationsOnlyContract =
		{
			"Contract",
			"Other"
		};

		public static string[] TransactionDestinationsOnlyBin =
		{
			"Bin",
			"Other"
		};

		public static string[] BinTransUnits =
		{
			"bu",
			"MT",
			"lbs",
			"T",
			"kg"
		};

		public static string[] BinTransUnitsBushelsOmitted =
		{
			"MT",
			"lbs",
			"T",
			"kg"
		};

		public static string[] SeededAs =
		{
			"Primary",
			"Underseeded / Refuge"
		};

		public static string[] SeededAsPrimaryDisabled =
		{
			"Underseeded / Refuge"
		};

		public static string[] SeededOnto =
		{
			"Summerfallow",
			"Stubble"
		};

		/// <summary>
		/// The first entry uses the IrrigationDetailIrrigation constant, but "Rain" is a literal.
		/// It equals IrriagtionDetailRain and IrrigationRain only in value, so changing those
		/// constants leaves this entry as it is.
		/// </summary>
		public static string[] IrrigationDetails =
		{
			IrrigationDetailIrrigation,
			"Rain"
		};

		public static string[] IrrigationSource =
		{
			"None",
			"Canal",
			"Well",
			"Surface Water",
			"Processed",
			"Pipeline",
			"River"
		};

		public static string[] ContractStatuses =
		{
			"Open",
			"Closed"
		};

		public static string[] ContractTypes =
		{
			"Deferred Delivery",
			"Basis",
			"Cash",
			"Futures First",
			"Target Price",
			"CWB - Pool",
			"Carryover"

		};

		public static string[] DaysHours =
		{
			"Days",
			"Hours"
		};

		public static string[] IrrigationAmountUnit =
		{
			"inches",
			"mm"
		};

		#region Formats
		/// <summary>
		/// These are .NET custom format strings, and their separators follow the culture in use.
		/// ListHourFormat turns 7.5 into "7.50". NumericalMoneyFormat turns 1234.5 into "1,234.5"
		/// and 0.456 into "0.46". YieldFormat keeps up to three decimals, so 1234.5678 becomes
		/// "1,234.568".
		/// </summary>
		public const string ListDateFormat = "ddd, MMM. dd";
		public const string ListTimeFormat = "h:mm tt";
		public const string ListHourFormat = "#0.00";
		public const string DateTimeFormatWeather = "MM/dd/yyyy HH:mm:ss";
		public const string DateTimeFormatPremiumWeather = "MMM. dd, h:mm tt";
		public const string NumericalMoneyFormat = "#,##0.##";
		/// <summary>
		/// G29 on a decimal keeps up to 29 significant digits and drops trailing zeros, so 12.50m
		/// prints as "12.5".
		/// </summary>
		public const string AreaFormat = "G29";
		public const string YieldFormat = "#,##0.###";
		#endregion

		#region VariableRateConstants
		public const int DATE_DIALOG_ID = 0;
		public const int TIME_DIALOG_ID = 1;
		/// <summary>
		/// The Unix epoch with DateTimeKind.Unspecified, so ToUniversalTime treats it as local
		/// time. It is a writable static field, so any assignment changes it for all callers.
		/// </summary>
		public static DateTime AndroidStartDate = new DateTime (1970, 1, 1, 0, 0, 0);
		#endregion

		/// <summary>
		/// Integer kilometres. Multiplying by metersToKm gives metres, for example 6371 * 1000 =
		/// 6,371,000.
		/// </summary>
		public const int earthRadiusInKm = 6371;
		public const int metersToKm = 1000;

		/// <summary>
		/// ALL_Z_REGEX matches a whole string of one or more z or Z characters, such as "zzZ", but
		/// not "z1". ALL_CHAR_REGEX matches any single character other than a digit or a period, so
		/// Replace(text, "") turns "12.5 bu" into "12.5". ALL_INT_REGEX matches any character that
		/// is not an ASCII letter, so the same replace turns "T(DM)" into "TDM".
		/// </summary>
		public static Regex ALL_Z_REGEX = new Regex("^[zZ]+$");
		public static Regex ALL_CHAR_REGEX = new Regex("[^0-9.]");
		public static Regex ALL_INT_REGEX = new Regex ("[^a-zA-Z]");

		// Weather
		public const string IrrigationRain = "Rain";

		//Premium Weather Module- linked to Advantage-Constants
		public static string[] PremiumWeatherOverlays ={"None"};
		/// <summary>
		/// The Celsius and Fahrenheit base lists line up by index: 0 °C = 32 °F, 5 °C = 41 °F and
		/// 10 °C = 50 °F. The same index therefore picks the same threshold in either unit.
		/// </summary>
		public static string[] PremiumWeatherTemperatureOverlays = new[] { "High","Low" };
		public static string[] PremiumWeatherGDDOverlaysForC = new[] { "Base 0", "Base 5", "Base 10" };
		public static string[] PremiumWeatherGDDOverlaysForF = new[] { "Base 32", "Base 41", "Base 50" };
		public static string[] PremiumWeatherPrecipitationOverlays = new[] { "Precipitation" };

		public static string[] PremiumWeatherDateFilters = { "Last 24 hours", "Last 7 days", "Last 30 days", "Custom Range" };

		/// <summary>
		/// Does an exact, case-sensitive match on a 16-point compass label, in 22.5-degree steps
		/// clockwise from "N" = 0. Any other input, including null or lowercase text, matches no
		/// case and returns 0.0, the same as "N".
		/// </summary>
		public static double GetWindDirectionDegree(string direction)
		{
			double degree = 0.0;
			switch (direction)
			{
				case "N":
					degree = 0.0;
					break;
				case "NNE":
					degree = 22.5;
					break;
				case "NE":
					degree = 45.0;
					break;
				case "ENE":
					degree = 67.5;
					break;
				case "E":
					degree = 90.0;
					break;
				case "ESE":
					degree = 112.5;
					break;
				case "SE":
					degree = 135.0;
					break;
				case "SSE":
					degree = 157.5;
					break;
				case "S":
					degree = 180.0;
					break;
				case "SSW":
					degree = 202.5;
					break;
				case "SW":
					degree = 225.0;
					break;
				case "WSW":
					degree = 247.5;
					break;
				case "W":
					degree = 270.0;
					break;
				case "WNW":
					degree = 292.5;
					break;
				case "NW":
					degree = 315.0;
					break;
				case "NNW":
					degree = 337.5;
					break;
			}
			return degree;
		}

		/// <summary>
		/// Reverses GetWindDirectionDegree by turning the degree into text and matching it against
		/// the sixteen exact values from 0 to 337.5. For example, "SSW" → 202.5 → "SSW"
		/// round-trips. Whole degrees print without a decimal part, which is why the cases read
		/// "45" rather than "45.0". Any other value, such as 23 or 360, returns string.Empty.
		/// </summary>
		public static string GetWindDirection(double windDirectionDegree)
		{
			string direction = string.Empty;
			switch (windDirectionDegree.ToString())
			{
				case "0":
					direction = "N";
					break;
				case "22.5":
					direction = "NNE";
					break;
				case "45":
					direction = "NE";
					break;
				case "67.5":
					direction = "ENE";
					break;
				case "90":
					direction = "E";
					break;
				case "112.5":
					direction = "ESE";
					break;
				case "135":
					direction = "SE";
					break;
				case "157.5":
					direction = "SSE";
					break;
				case "180":
					direction = "S";
					break;
				case "202.5":
					direction = "SSW";
					break;
				case "225":
					direction = "SW";
					break;
				case "247.5":
					direction = "WSW";
					break;
				case "270":
					direction = "W";
					break;
				case "292.5":
					direction = "WNW";
					break;
				case "315":
					direction = "NW";
					break;
				case "337.5":
					direction = "NNW";
					break;
			}
			return direction;
		}
	}
}
