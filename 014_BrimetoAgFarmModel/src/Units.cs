namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// Units
    /// </summary>
    public enum Units
    {
        /// <summary>
        /// No value or value is not supported by the source.
        /// </summary>
        UNKNOWN,

        /// <summary>
        /// Kilograms.
        /// </summary>
        Kg,

        /// <summary>
        /// Meters.
        /// </summary>
        m,

        /// <summary>
        /// Seconds.
        /// </summary>
        s,

        /// <summary>
        /// Percent (1=100%).  Textual recipe format: %
        /// </summary>
        Per,

        /// <summary>
        /// Celsius
        /// </summary>
        C,

        /// <summary>
        /// Square Meters
        /// </summary>
        m2,

        /// <summary>
        /// Radians
        /// </summary>
        Rad,

        /// <summary>
        /// Pascals = Newtons / meters squared
        /// </summary>
        Pa,

        /// <summary>
        /// Meters per second.
        /// </summary>
        m_s,

        /// <summary>
        /// Kilograms per second
        /// </summary>
        Kg_s,

        /// <summary>
        /// Liters per meter squared
        /// </summary>
        L_m2,

        /// <summary>
        /// Kilograms per meter squared
        /// </summary>
        Kg_m2,

        /// <summary>
        /// Seed units per meter squared
        /// </summary>
        Seed_m2,

        /// <summary>
        /// Liters
        /// </summary>
        L,

        /// <summary>
        /// Cubic Meters
        /// </summary>
        m3,

        /// <summary>
        /// Liters per Cubic Meter
        /// </summary>
        L_m3,

        /// <summary>
        /// Grams per kilogram.
        /// </summary>
        g_Kg,

        /// <summary>
        /// Liters per kilogram.
        /// </summary>
        L_Kg,

        /// <summary>
        /// Liters per second
        /// </summary>
        L_s,

        /// <summary>
        /// Kilograms per liter.
        /// </summary>
        Kg_L,

        /// <summary>
        /// Degrees.
        /// </summary>
        Deg,

        /// <summary>
        /// Square meters per second.
        /// </summary>
        m2_s,

        /// <summary>
        /// Plain count with no physical dimension.
        /// </summary>
        count,

        /// <summary>
        /// Count per square meter.
        /// </summary>
        count_m2,

        /// <summary>
        /// Count per second.
        /// </summary>
        count_s,

        /// <summary>
        /// Liters per count.
        /// </summary>
        L_count,

        /// <summary>
        /// Kilograms per count.
        /// </summary>
        Kg_count,

        /// <summary>
        /// Revolutions per minute.
        /// </summary>
        rpm,

        /// <summary>
        /// Newtons.
        /// </summary>
        N,

        /// <summary>
        /// Volts.
        /// </summary>
        V,

        /// <summary>
        /// Kilograms of Nitrogen per meter squared
        /// </summary>
        KgN_m2,

        /// <summary>
        /// Cycles per second.
        /// </summary>
        Hz,

        /// <summary>
        /// Kg / m3
        /// </summary>
        Kg_m3,

        /// <summary>
        /// Bushels per acre.
        /// </summary>
        bu_ac,

        /// <summary>
        /// Pounds per acre.
        /// </summary>
        lb_ac,

        /// <summary>
        /// Gallons per acre.
        /// </summary>
        Gal_Acre,

        /// <summary>
        /// Seed.
        /// </summary>
        Seed,

        /// <summary>
        /// Bushel.
        /// </summary>
        Bu,

        /// <summary>
        /// Bale.
        /// </summary>
        Bale,

        /// <summary>
        /// Tonne (1000 kg)
        /// </summary>
        Tonne,

        /// <summary>
        /// Pound.
        /// </summary>
        Lb,

        /// <summary>
        /// Pounds per bushel.
        /// </summary>
        lb_bu,

        /// <summary>
        /// Square meters per liter
        /// </summary>
        m2_L,

        /// <summary>
        /// Watts
        /// </summary>
        w,

        /// <summary>
        /// Kilowatts
        /// </summary>
        kw,

        /// <summary>
        /// Liters per Hour
        /// </summary>
        L_hr,

        /// <summary>
        /// Hectares per liter.
        /// </summary>
        ha_L,

        /// <summary>
        /// Hectares per hour
        /// </summary>
        m2_hr,

        /// <summary>
        /// Meters per seed
        /// </summary>
        m_Seed,

        /// <summary>
        /// Bag.  Used for application of dry, loose chemical products.  Typically, 50 pounds per bag.
        /// </summary>
        Bag,

        /// <summary>
        /// Kilograms of Nitrogen
        /// </summary>
        KgN,

        /// <summary>Milliliters per meter squared</summary>
        millilitersPerSquareMeter,

        /// <summary>Liters per square kilometer</summary>
        LitersPerSquareKilometer,

        /// <summary>Kilograms per hectare (TMX rate code)</summary>
        KG_HA,

        /// <summary>Thousand seeds per hectare (TMX rate code)</summary>
        KILOSEEDS_HA,

        /// <summary>Pounds of anhydrous ammonia per acre (TMX rate code)</summary>
        ANHYD_LBS_AC,

        /// <summary>Kilograms per acre (TMX rate code)</summary>
        KG_AC,

        /// <summary>Liters per hectare (TMX rate code)</summary>
        L_HA,

        /// <summary>Pounds of nitrogen per acre (TMX rate code)</summary>
        N_LBS_AC,

        /// <summary>Kilograms of nitrogen per acre (TMX rate code)</summary>
        N_KG_AC,

        /// <summary>Thousand seeds (TMX product unit)</summary>
        KILOSEEDS,

        /// <summary>Gallons (TMX product unit)</summary>
        GALLONS,

        /// <summary>Pounds of nitrogen (TMX product unit)</summary>
        NITROGEN_POUNDS,

        /// <summary>Thousand seeds per acre (TMX rate code)</summary>
        SEED_KILOSEEDS_PER_ACRE,

        /// <summary>English (US customary) market units of a crop.</summary>
        English,

        /// <summary>SI metric market units of a crop.</summary>
        MetricSI,

        /// <summary>Metric market units with US earth-metric weights (cotton).</summary>
        MetricUS_EarthMetric,

        /// <summary>Acres.</summary>
        ac,

        /// <summary>Acres per hour.</summary>
        ac_hr,

        /// <summary>Hours.</summary>
        hr,

        /// <summary>Kilometers.</summary>
        km,

        /// <summary>Grams.</summary>
        g,

        /// <summary>Milliliters.</summary>
        mL,

        /// <summary>Fluid ounces.</summary>
        floz,

        /// <summary>Barrels per acre.</summary>
        bbl_ac,

        /// <summary>Gas formation potential (gas bubbles).</summary>
        Bubbles,

        /// <summary>Seed units per hectare.</summary>
        Seed_ha,

        /// <summary>Grams per second.</summary>
        GramsPerSecond,

        /// <summary>Milliliters per second.</summary>
        MilliLitersPerSecond,

        /// <summary>Seeds per second.</summary>
        SeedsPerSecond,

        /// <summary>Without unit.</summary>
        Unitless,

        /// <summary>Kilograms of anhydrous ammonia per hectare.</summary>
        KilogramsAnhydrousPerHectare,

        /// <summary>Degrees Fahrenheit.</summary>
        Fahrenheit,

        /// <summary>Kilometres per hour.</summary>
        KilometresPerHour,

        /// <summary>Liters per minute.</summary>
        LitersPerMinute,

        /// <summary>Gallons per second.</summary>
        GallonsPerSecond,

        /// <summary>Kilopascals.</summary>
        KPa,

        /// <summary>Ounces per square meter.</summary>
        ozm2,

        /// <summary>Pounds per square meter.</summary>
        lbsm2,

        /// <summary>US fluid ounces per square meter.</summary>
        flozUSm2,

        /// <summary>Thousand seeds per square meter.</summary>
        thousandseedsm2,
    }
}
