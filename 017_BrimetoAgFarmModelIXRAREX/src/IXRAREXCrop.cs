/*
 * Maps numeric crop IDs to crop descriptions with a name, market units, TargetMC and LbsPerBu.
 * GetCrop treats the ID as a position in the static List array and returns Unknown past its end.
 * Several slots share one instance, and filler slots use Unknown. Instances are only built in
 * static initializers or by callers and cannot be changed from outside after construction.
 */
namespace Brimeto.Ag.FarmModel.IXRAREX
{
    /// <summary>
    /// IXRAREX styled crops.
    /// </summary>
    /// <see cref="Crop"/>
    public class IXRAREXCrop
    {
        /// <summary>
        /// Public sentinel crops. None also sits in List at index 54. Unknown is what GetCrop
        /// returns past the table's end and also fills slots 76 to 79 and 87. Both use default
        /// units, 100.0 and 0.0, the same values the constructor's optional parameters give.
        /// </summary>
        public static readonly IXRAREXCrop None = new IXRAREXCrop(0x36, "None", default(Units), 100.0, 00.0); // 54
        public static readonly IXRAREXCrop Unknown = new IXRAREXCrop(-1, "Unknown", default(Units), 100.0, 00.0);

        /// <summary>
        /// Reused in several List slots, so those IDs give back the very same object: Corn at 1, 9,
        /// 13 and 14; Cotton at 50 to 53 and 59; Sugarcane at 73, 80 and 84 to 86. Other repeated
        /// names, such as "Wheat" at 2, 47 and 48, are separate objects, so reference equality
        /// separates them but not these.
        /// </summary>
        private static readonly IXRAREXCrop Corn = new IXRAREXCrop(0x01, "Corn", Units.Bu, 15.5, 56.0);
        private static readonly IXRAREXCrop Cotton = new IXRAREXCrop(0x32, "Cotton", Units.Lb, 100.0, 32.0);
        private static readonly IXRAREXCrop Sugarcane = new IXRAREXCrop(0x50, "Sugarcane", default(Units), 100.0, 00.0);

        /// <summary>
        /// Holds 100 entries, IDs 0 through 99, and each ID is simply the array index, so inserting
        /// or removing an entry shifts every later ID. Entries with no market units pass
        /// default(Units), 100.0 and 0.0. The tonne entries from 88 onward pass 0.0 for both
        /// numbers.
        /// </summary>
        public static readonly IXRAREXCrop[] List =
        {
            // 0-7
            new IXRAREXCrop(0x00, "Soybeans", Units.Bu, 13.0, 60.0), // 00 
            Corn, // 01
            new IXRAREXCrop(0x02, "Wheat", Units.Bu, 13.5, 60.0), // 02
            new IXRAREXCrop(0x03, "Oats", Units.Bu, 14.0, 32.0), // 03
            new IXRAREXCrop(0x04, "Rye", Units.Bu, 14.0, 56.0), // 04
            new IXRAREXCrop(0x05, "Barley", Units.Bu, 14.5, 48.0), // 05
            new IXRAREXCrop(0x06, "Sorghum", Units.Bu, 15.5, 56.0), // 06
            new IXRAREXCrop(0x07, "Corn", Units.Bu, 15.5, 100.0), // 07

            // 8-15
            new IXRAREXCrop(0x08, "Beans", Units.Bu, 13.0, 60.0), // 08
            Corn, // 09
            new IXRAREXCrop(0x0A, "Canola", Units.Bu, 8.5, 50.0), // 10 
            new IXRAREXCrop(0x0B, "Rice", Units.Bu, 14.0, 45.0), // 11
            new IXRAREXCrop(0x0C, "Sunflowers", Units.Bu, 10.0, 100.0), // 12
            Corn, // 13
            Corn, // 14
            new IXRAREXCrop(0x0F, "Grains (Other)", Units.Bu, 14.0, 40.0), // 15

            // 16-23
            new IXRAREXCrop(0x10, "Alfalfa", Units.Bu, 14.0, 60.0), // 16 
            new IXRAREXCrop(0x11, "Barley", Units.Bu, 14.5, 48.0), // 17
            new IXRAREXCrop(0x12, "Barley", Units.Bu, 14.5, 48.0), // 18
            new IXRAREXCrop(0x13, "Beans", Units.Bu, 13.0, 60.0), // 19
            new IXRAREXCrop(0x14, "Faba Beans", Units.Bu, 13.0, 60.0), // 20
            new IXRAREXCrop(0x15, "Beans", Units.Bu, 13.0, 60.0), // 21
            new IXRAREXCrop(0x16, "Buckwheat", Units.Bu, 13.0, 44.0), // 22
            new IXRAREXCrop(0x17, "Borage", Units.Bu, 14.0, 60.0), // 23

            // 24-31
            new IXRAREXCrop(0x18, "Clover", Units.Bu, 14.0, 60.0), // 24
            new IXRAREXCrop(0x19, "Clover", Units.Bu, 14.0, 60.0), // 25
            new IXRAREXCrop(0x1A, "Flax", Units.Bu, 10.0, 60.0), // 26
            new IXRAREXCrop(0x1B, "Grass", Units.Bu, 14.0, 14.0), // 27
            new IXRAREXCrop(0x1C, "Grass", Units.Bu, 14.0, 14.0), // 28
            new IXRAREXCrop(0x1D, "Grass", Units.Bu, 14.0, 14.0), // 29
            new IXRAREXCrop(0x1E, "Grass", Units.Bu, 14.0, 14.0), // 30
            new IXRAREXCrop(0x1F, "Lentils", Units.Bu, 14.0, 60.0), // 31

            // 32-39
            new IXRAREXCrop(0x20, "Grass", Units.Bu, 14.0, 14.0), // 32
            new IXRAREXCrop(0x21, "Annual Ryegrass", Units.Bu, 14.0, 56.0), // 33
            new IXRAREXCrop(0x22, "Lupins", Units.Bu, 13.0, 60.0), // 34
            new IXRAREXCrop(0x23, "Meadowfoam", Units.Bu, 12.0, 60.0), // 35
            new IXRAREXCrop(0x24, "Millet", Units.Bu, 13.0, 50.0), // 36
            new IXRAREXCrop(0x25, "Mustard", Units.Bu, 10.0, 55.0), // 37
            new IXRAREXCrop(0x26, "Peanuts", Units.Bu, 10.0, 45.0), // 38
            new IXRAREXCrop(0x27, "Chickpeas", Units.Bu, 13.0, 60.0), // 39

            // 40-47
            new IXRAREXCrop(0x28, "Peas", Units.Bu, 13.0, 60.0), // 40
            new IXRAREXCrop(0x29, "Rapeseed", Units.Bu, 8.5, 60.0), // 41
            new IXRAREXCrop(0x2A, "Rice (Wild)", Units.Bu, 14.0, 45.0), // 42
            new IXRAREXCrop(0x2B, "Ryegrass", Units.Bu, 14.0, 56.0), // 43
            new IXRAREXCrop(0x2C, "Rye", Units.Bu, 14.0, 56.0), // 44
            new IXRAREXCrop(0x2D, "Safflower", Units.Bu, 8.0, 38.0), // 45
            new IXRAREXCrop(0x2E, "Triticale", Units.Bu, 14.0, 50.0), // 46
            new IXRAREXCrop(0x2F, "Wheat", Units.Bu, 13.5, 60.0), // 47

            // 48-55
            new IXRAREXCrop(0x30, "Wheat", Units.Bu, 13.5, 60.0), // 48
            new IXRAREXCrop(0x31, "Winter Wheat", Units.Bu, 13.5, 60.0), // 49
            Cotton, // 50
            Cotton, // 51
            Cotton, // 52
            Cotton, // 53
            None, // 54
            new IXRAREXCrop(0x37, "Broad Beans", Units.Bu, 100.0, 60.0), // 55

            // 56-63
            new IXRAREXCrop(0x38, "Berries", Units.Bu, 100.0, 40.0), // 56
            new IXRAREXCrop(0x39, "Bulbs", default(Units), 100.0, 00.0), // 57
            new IXRAREXCrop(0x3A, "Cabbage", Units.Bu, 100.0, 50.0), // 58
            Cotton, // 59
            new IXRAREXCrop(0x3C, "Fruit", default(Units), 100.0, 00.0), // 60
            new IXRAREXCrop(0x3D, "Grapes", default(Units), 100.0, 00.0), // 61
            new IXRAREXCrop(0x3E, "Hay & Forage", default(Units), 100.0, 00.0), // 62
            new IXRAREXCrop(0x3F, "Hemp", default(Units), 100.0, 00.0), // 63

            // 64-71
            new IXRAREXCrop(0x40, "Horseradish", default(Units), 100.0, 00.0), // 64
            new IXRAREXCrop(0x41, "Lettuce", default(Units), 100.0, 00.0), // 65
            new IXRAREXCrop(0x42, "Melons", default(Units), 100.0, 00.0), // 66
            new IXRAREXCrop(0x43, "Nuts", default(Units), 100.0, 00.0), // 67
            new IXRAREXCrop(0x44, "Onions", Units.Bu, 100.0, 57.0), // 68
            new IXRAREXCrop(0x45, "Peas", default(Units), 100.0, 00.0), // 69
            new IXRAREXCrop(0x46, "Potatoes", default(Units), 100.0, 00.0), // 70
            new IXRAREXCrop(0x47, "Spices", default(Units), 100.0, 00.0), // 71

            // 72-79
            new IXRAREXCrop(0x48, "Sugar Beets", default(Units), 100.0, 00.0), // 72
            Sugarcane, // 73
            new IXRAREXCrop(0x4A, "Tomatoes", Units.Bu, 100.0, 53.0), // 74
            new IXRAREXCrop(0x4B, "Vegetable", default(Units), 100.0, 00.0), // 75
            Unknown, // 76
            Unknown, // 77
            Unknown, // 78
            Unknown, // 79

            // 80-87
            Sugarcane, // 80
            new IXRAREXCrop(0x51, "Greencane", default(Units), 100.0, 00.0), // 81
            new IXRAREXCrop(0x52, "Burntcane", default(Units), 100.0, 00.0), // 82
            new IXRAREXCrop(0x53, "SeedCane", default(Units), 100.0, 00.0), // 83
            Sugarcane, // 84
            Sugarcane, // 85
            Sugarcane, // 86
            Unknown, // 87

            // 88-95
            new IXRAREXCrop(0x58, "Corn", Units.Tonne, 00.0, 00.0), // 88
            new IXRAREXCrop(0x59, "Corn", Units.Tonne, 00.0, 00.0), // 89
            new IXRAREXCrop(0x5A, "Forage (wet)", Units.Tonne, 00.0, 00.0), // 90
            new IXRAREXCrop(0x5B, "Forage (half dry)", Units.Tonne, 00.0, 00.0), // 91 
            new IXRAREXCrop(0x5C, "Forage (dry)", Units.Tonne, 00.0, 00.0), // 92
            new IXRAREXCrop(0x5D, "Alfalfa", Units.Tonne, 00.0, 00.0), // 93 
            new IXRAREXCrop(0x5E, "Whole IXRAREXCrop (wet)", Units.Tonne, 00.0, 00.0), // 94
            new IXRAREXCrop(0x5F, "Whole IXRAREXCrop (dry)", Units.Tonne, 00.0, 00.0), // 95

            // 96-99
            new IXRAREXCrop(0x60, "Corn Cob Mix", Units.Tonne, 00.0, 00.0), // 96
            new IXRAREXCrop(0x61, "Miscanthus", Units.Tonne, 00.0, 00.0), // 97
            new IXRAREXCrop(0x62, "Wood", Units.Tonne, 00.0, 00.0), // 98
            new IXRAREXCrop(0x63, "Sorghum", Units.Tonne, 00.0, 00.0), // 99
        };

        /// <summary>
        /// Set only by the constructor; the private setters keep the shared static instances from
        /// being altered by any caller.
        /// </summary>
        public string Name { get; private set; }
        public Units MarketUnits { get; private set; }
        public double LbsPerBu { get; private set; }
        public double TargetMC { get; private set; }

        /// <summary>
        /// The key argument is not stored, so List position alone decides lookup. The order is
        /// targetMC before lbsPerBu: Corn passes 15.5 then 56.0, giving TargetMC 15.5 and LbsPerBu
        /// 56.0. Omitted arguments give default(Units), 100.0 and 0.0.
        /// </summary>
        public IXRAREXCrop(int key, string name, Units units = default(Units),double targetMC = 100.0,double lbsPerBu = 00.0)
        {
            Name = name;
            MarketUnits = units;
            LbsPerBu = lbsPerBu;
            TargetMC = targetMC;
        }

        /// <summary>
        /// Looks the ID up directly as an index into List; no search by name or key takes place.
        /// </summary>
        public static IXRAREXCrop GetCrop(int cropID)
        {
            // With 100 entries, an ID of 120 gives Unknown, 50 gives the shared Cotton instance
            // and 54 gives None.
            if (cropID >= List.Length) { return Unknown; }
            return List[cropID];
        }
    }

}
