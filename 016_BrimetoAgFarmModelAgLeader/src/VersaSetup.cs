/*
 * Builds a fixed table of crop records and finds the matching record for a crop code or a
 * free-text crop name. It also declares three writer settings classes whose properties are the
 * same and whose only difference is the default monitor compatibility. The crop records come from
 * the static List. The type lookup compares crop codes. The name lookup tries an exact Name first,
 * then keyword tokens, then a sub-keyword refinement. Both lookups fall back to Unknown, so
 * callers never receive null.
 */
namespace Brimeto.Ag.FarmModel.AgLeader
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Linq;

  using global::AgLeader.VersaComponent.BaseTypes;

  using Rasterization;

  /// <summary>
  /// Settings with no assumed monitor: the compatibility default is Unknown. The grid setup default
  /// names RasterizationSetup.GetDefault as its source.
  /// </summary>
  internal class ALWriterSettings : Settings, IALWriterSettings
  {
    [Description("Monitor Compatibility")]
    [DefaultValue(MonitorCompatibility.Unknown)]
    public MonitorCompatibility MonitorCompatibility { get; set; }

    [Description("Grid Setup")]
    [StaticDefaultValue(typeof(RasterizationSetup), nameof(RasterizationSetup.GetDefault))]
    public RasterizationSetup RasterizationSetup { get; set; }
  }

  /// <summary>
  /// Same shape as ALWriterSettings, but MonitorCompatibility defaults to InCommand_V4.
  /// </summary>
  internal class ALWriterSettings_InCommand : Settings, IALWriterSettings
  {
    [Description("Monitor Compatibility")]
    [DefaultValue(MonitorCompatibility.InCommand_V4)]
    public MonitorCompatibility MonitorCompatibility { get; set; }

    [Description("Grid Setup")]
    [StaticDefaultValue(typeof(RasterizationSetup), nameof(RasterizationSetup.GetDefault))]
    public RasterizationSetup RasterizationSetup { get; set; }
  }

  /// <summary>
  /// Same shape as ALWriterSettings, but MonitorCompatibility defaults to Integra_V6.
  /// </summary>
  internal class ALWriterSettings_Integra : Settings, IALWriterSettings
  {
    [Description("Monitor Compatibility")]
    [DefaultValue(MonitorCompatibility.Integra_V6)]
    public MonitorCompatibility MonitorCompatibility { get; set; }

    [Description("Grid Setup")]
    [StaticDefaultValue(typeof(RasterizationSetup), nameof(RasterizationSetup.GetDefault))]
    public RasterizationSetup RasterizationSetup { get; set; }
  }

  /// <summary>
  /// An immutable crop record is paired with search keywords. The keywords let loosely written crop
  /// names be resolved to a crop code.
  /// </summary>
  internal class ALCropData
  {
    /// <summary>
    /// Fallback record, typed as ushort.MaxValue cast to the crop enum. Its keywords are empty, so
    /// the name search can never select it by keyword.
    /// </summary>
    public static readonly ALCropData Unknown = new ALCropData((AgLVProductCropType)ushort.MaxValue, "Unknown");

    /// <summary>
    /// Order is significant: both lookups take the first match in this sequence. In the name
    /// search, an entry with an earlier index wins the keyword stage unless a later entry also
    /// matches a sub-keyword. Every MetricSI entry here uses the constructor defaults of 100 and 0
    /// for moisture and weight.
    /// </summary>
    public static readonly ALCropData[] List =
      {
        Unknown,
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_ALFALFA, "Alfalfa", "Alfalfa", "Alfalfa", "", Units.English, 14, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_BARLEY, "Barley", "Barley", "Barley", "", Units.English, 14.5, 48),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_BEANS, "Beans", "Bean", "Beans", "", Units.English, 100, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_BEETS, "Sugar Beets", "Beet", "Beets", "Sugar", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_BUCKWHEAT, "Buckwheat", "Buckwheat", "Buckwheat", "", Units.English, 13, 44),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_CANOLA, "Canola", "Canola", "Canola", "", Units.English, 8.5, 50),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_CITRUS, "Citrus", "Citrus", "Citrus", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_CLOVER, "Clover", "Clover", "Clover", "", Units.English, 14, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_CORN, "Corn", "Corn", "Corn", "", Units.English, 15.5, 56),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_COTTON, "Cotton", "Cotton", "Cotton", "", Units.MetricUS_EarthMetric, 100, 32),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_COXFOOT, "Coxfoot", "Coxfoot", "Coxfoot", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_CRANBERRIES, "Cranberries", "Cranberry", "Cranberries", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_CUCUMERS, "Cucumers", "Cucumer", "Cucumers", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_SWEET_DURRA, "Sweet Durra", "Durra", "Durra", "Sweet", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_FLAX_OIL, "Flax Oil", "Flax", "Flax", "Oil", Units.English, 10, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_GRAPES, "Grapes", "Grape", "Grapes", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_GRASS, "Grass", "Grass", "Grass", "", Units.English, 14, 14),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_GRASS_BENT, "Grass (Bent)", "Grass", "Grass", "Bent", Units.English, 14, 14),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_GRASS_BLUE, "Grass (Blue)", "Grass", "Grass", "Blue", Units.English, 14, 14),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_GRASS_FESCUE, "Grass (Fescue)", "Grass", "Grass", "Fescue", Units.English, 14, 14),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_GRASS_ORCHARD, "Grass (Orchard)", "Grass", "Grass", "Orchard", Units.English, 14, 14),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_LENTILS, "Lentils", "Lentil", "Lentils", "", Units.English, 14, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_LETTUCE, "Lettuce", "Lettuce", "Lettuce", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_LINSEED, "Linseed", "Linseed", "Linseed", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_LUCERNE, "Lucerne", "Lucerne", "Lucerne", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_LUPINS, "Lupins", "Lupin", "Lupins", "", Units.English, 13, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_MAIZE, "Maize", "Maize", "Maize", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_OATS, "Oats", "Oat", "Oats", "", Units.English, 14, 32),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_PEAS, "Peas", "Pea", "Peas", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_PEAS_FIELD, "Peas (Field)", "Pea", "Peas", "Field", Units.English, 13, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_PEAS_PINTO, "Peas (Chick)", "Pea", "Peas", "Chick", Units.English, 13, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_PEANUTS, "Peanuts", "Peanut", "Peanuts", "", Units.English, 10, 45),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_POPCORN, "Popcorn", "Popcorn", "Popcorn", "", Units.English, 15.5, 100),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_POTATOES, "Potatoes", "Potato", "Potatoes", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_RAPE_SEED, "Rape (Seed)", "Rape", "Rape", "Seed", Units.English, 8.5, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_RICE, "Rice", "Rice", "Rice", "", Units.English, 14, 45),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_RYE, "Rye", "Rye", "Rye", "", Units.English, 14, 56),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_RYE_ANNUAL, "Rye (Annual)", "Rye", "Rye", "Annual", Units.English, 14, 56),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_RYE_PERENNIAL, "Rye (Per)", "Rye", "Rye", "Per", Units.English, 14, 56),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_RYEGRASS, "Ryegrass", "Rye", "Ryegrass", "Grass", Units.English, 14, 56),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_SAFFLOWER, "Safflower", "Safflower", "Safflower", "", Units.English, 8, 38),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_SPELT, "Spelt", "Spelt", "Spelt", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_SORGHUM, "Sorghum", "Sorghum", "Sorghum", "", Units.English, 15.5, 56),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_SOYBEANS, "Soybeans", "Soybean", "Soybeans", "", Units.English, 13, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_SOYBEANS_EDIBLE, "Soybeans (Edible)", "Soybean", "Soybeans", "Edible", Units.English, 13, 60),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_SUNFLOWERS, "Sunflowers", "Sunflower", "Sunflowers", "", Units.English, 10, 100),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_TIMOTHY, "Timothy", "Timothy", "Timothy", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_TOMATOES, "Tomatoes", "Tomato", "Tomatoes", "", Units.English, 100, 53),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_TRITICALE, "Triticale", "Triticale", "Triticale", "", Units.English, 14, 50),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_VEGETABLES, "Vegetables", "Vegetable", "Vegetables", "", Units.MetricSI, 100, 0),
        new ALCropData(AgLVProductCropType.VAL_CROP_TYPE_WHEAT, "Wheat", "Wheat", "Wheat", "", Units.English, 13.5, 60)
      };

    /// <summary>
    /// The defaults of empty keywords, MetricSI, 100 and 0 produce a record that the name search
    /// can reach only through an exact Name match.
    /// </summary>
    public ALCropData(
      AgLVProductCropType cropType,
      string name,
      string keywordSingular = "",
      string keywordPlural = "",
      string subKeyword = "",
      Units marketUnits = Units.MetricSI,
      double targetMoisture = 100,
      double lbsPerBu = 0)
    {
      this.Type = cropType;
      this.Name = name;
      this.KeywordSingular = keywordSingular;
      this.KeywordPlural = keywordPlural;
      this.SubKeyword = subKeyword;
      this.MarketUnits = marketUnits;
      this.TargetMoisture = targetMoisture;
      this.LbsPerBu = lbsPerBu;
    }

    public AgLVProductCropType Type { get; private set; }

    public string Name { get; private set; }

    /// <summary>
    /// The keywords have public setters, unlike the other properties. Changing them on an entry of
    /// the shared List changes the results of later name lookups for every caller.
    /// </summary>
    public string KeywordPlural { get; set; }

    public string KeywordSingular { get; set; }

    public string SubKeyword { get; set; }

    public Units MarketUnits { get; private set; }

    public double LbsPerBu { get; private set; }

    public double TargetMoisture { get; private set; }

    public static ALCropData GetCropData(AgLVProductCropType alCropType)
    {
      // A code found in no entry falls back to Unknown. Passing Unknown's own code finds Unknown
      // itself, because it is first in List.
      return List.FirstOrDefault(c => c.Type == alCropType) ?? Unknown;
    }

    /// <summary>
    /// Resolves a name in three stages, with each later stage only refining the earlier one. The
    /// stages are an exact Name match, then a keyword match, then a sub-keyword match among the
    /// keyword hits.
    /// </summary>
    public static ALCropData GetCropData(string name)
    {
      ALCropData ret = Unknown;

      // The exact match is case-sensitive, so "corn" misses here and is handled by the token
      // search below.
      ALCropData crop = List.FirstOrDefault(c => c.Name == name);
      if (crop != null)
      {
        ret = crop;
      }
      else
      {
        const string separators = ", ()";
        // "Grass (Fescue), x" becomes the tokens grass, fescue, x. The Where drops the empty
        // strings that adjacent separators leave behind.
        var nameTokens = name.ToLowerInvariant().Split(separators.ToCharArray()).Where(t => !string.IsNullOrWhiteSpace(t)).ToList();

        // This query is deferred, so it is enumerated again at each FirstOrDefault below. A token
        // must equal the whole keyword; "ryegrass" matches only Ryegrass's plural keyword, not
        // "Rye".
        var cropQuery = List.Where(c => nameTokens.Any(n => n.ToLowerInvariant() == c.KeywordSingular.ToLowerInvariant()
                                                            || n.ToLowerInvariant() == c.KeywordPlural.ToLowerInvariant()));

        // The first keyword hit in List order is kept as the answer when no sub-keyword refines
        // it.
        crop = cropQuery.FirstOrDefault();
        if (crop != null)
        {
          ret = crop;

          // An empty SubKeyword never equals a token, so only entries with a sub-keyword can
          // refine the result. Example: "Rye Grass" gives the tokens rye and grass. The Grass
          // entries come first in List and win the stage above, but none of their sub-keywords is
          // a token. The Rye entries then fail until Ryegrass, whose sub-keyword is "Grass", so
          // Ryegrass is returned.
          var moreCompleteMatch = cropQuery.FirstOrDefault(c => nameTokens.Contains(c.SubKeyword.ToLowerInvariant()));
          if (moreCompleteMatch != null)
          {
            ret = moreCompleteMatch;
          }
        }
      }

      // Unknown is returned when no Name or keyword matched, for example for "Sweet Potato", where
      // no entry has the singular keyword "Potato".
      return ret;
    }
  }
}
