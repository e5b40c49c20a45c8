namespace Brimeto.Ag.FarmModel
{
    /// <summary>
    /// MasterCrop list is used for variety lookup and crop yield mapping.
    /// </summary>
    public enum MasterCrop
    {
        /// <summary>
        /// Unspecified
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// Millet
        /// </summary>
        Millet = 1,
        /// <summary>
        /// Oats
        /// </summary>
        Oats = 6,
        /// <summary>
        /// Canola
        /// </summary>
        Canola = 8,
        /// <summary>
        /// Flax
        /// </summary>
        Flax = 10,
        /// <summary>
        /// Lentils
        /// </summary>
        Lentils = 13,
        /// <summary>
        /// Fabe Beans
        /// </summary>
        FabaBeans = 14,
        /// <summary>
        /// Timothy
        /// </summary>
        Timothy = 16,
        /// <summary>
        /// Annual Ryegrass
        /// </summary>
        AnnualRyegrass = 18,
        /// <summary>
        /// Sunflowers
        /// </summary>
        Sunflowers = 19,
        /// <summary>
        /// Canary Seed
        /// </summary>
        CanarySeed = 20,
        /// <summary>
        /// Soybeans
        /// </summary>
        Soybeans = 21,
        /// <summary>
        /// Coriander
        /// </summary>
        Coriander = 22,
        /// <summary>
        /// Dill
        /// </summary>
        Dill = 23,
        /// <summary>
        /// Triticale
        /// </summary>
        Triticale = 25,
        /// <summary>
        /// Caraway
        /// </summary>
        Caraway = 26,
        /// <summary>
        /// Buckwheat
        /// </summary>
        Buckwheat = 34,
        /// <summary>
        /// Sorghum
        /// </summary>
        Sorghum = 36,
        /// <summary>
        /// Mustard
        /// </summary>
        Mustard = 37,
        /// <summary>
        /// Safflower
        /// </summary>
        Safflower = 38,
        /// <summary>
        /// Sugar Beets
        /// </summary>
        SugarBeets = 39,
        /// <summary>
        /// Potatoes
        /// </summary>
        Potatoes = 40,
        /// <summary>
        /// Beans
        /// </summary>
        Beans = 41,
        /// <summary>
        /// Pasture
        /// </summary>
        Pasture = 51,
        /// <summary>
        /// Clover
        /// </summary>
        Clover = 53,
        /// <summary>
        /// Brome
        /// </summary>
        Brome = 55,
        /// <summary>
        /// Fescue
        /// </summary>
        Fescue = 56,
        /// <summary>
        /// Sweet Clover
        /// </summary>
        SweetClover = 59,
        /// <summary>
        /// Fallow
        /// </summary>
        Fallow = 60,
        /// <summary>
        /// Chem Fallow
        /// </summary>
        ChemFallow = 61,
        /// <summary>
        /// Wheat
        /// </summary>
        Wheat = 64,
        /// <summary>
        /// Barley
        /// </summary>
        Barley = 72,
        /// <summary>
        /// Linola
        /// </summary>
        Linola = 73,
        /// <summary>
        /// Alfalfa
        /// </summary>
        Alfalfa = 79,
        /// <summary>
        /// Cicer Milkvetch
        /// </summary>
        CicerMilkvetch = 86,
        /// <summary>
        /// Summer Fallow
        /// </summary>
        Summerfallow = 87,
        /// <summary>
        /// Hay
        /// </summary>
        Hay = 90,
        /// <summary>
        /// Cherries
        /// </summary>
        Cherries = 96,
        /// <summary>
        /// Carrots
        /// </summary>
        Carrots = 99,
        /// <summary>
        /// Crested Wheat Grass
        /// </summary>
        CrestedWheatGrass = 100,
        /// <summary>
        /// Corn
        /// </summary>
        Corn = 221,
        /// <summary>
        /// Peas
        /// </summary>
        Peas = 222,
        /// <summary>
        /// Chickpeas
        /// </summary>
        Chickpeas = 223,
        /// <summary>
        /// Black Currents
        /// </summary>
        BlackCurrents = 257,
        /// <summary>
        /// Saskatoon
        /// </summary>
        Saskatoon = 285,
        /// <summary>
        /// Chokecherry
        /// </summary>
        Chokecherry = 286,
        /// <summary>
        /// Mint
        /// </summary>
        Mint = 311,
        /// <summary>
        /// Poplar Hybrid
        /// </summary>
        PoplarHybrid = 316,
        /// <summary>
        /// Hemp
        /// </summary>
        Hemp = 319,
        /// <summary>
        /// Borage
        /// </summary>
        Borage = 322,
        /// <summary>
        /// Perennial Ryegrass
        /// </summary>
        PerennialRyegrass = 323,
        /// <summary>
        /// Turnip
        /// </summary>
        Turnip = 325,
        /// <summary>
        /// Camelina
        /// </summary>
        Camelina = 345,
        /// <summary>
        /// Milkvetch
        /// </summary>
        Milkvetch = 395,
        /// <summary>
        /// Rye
        /// </summary>
        Rye = 396,
        /// <summary>
        /// Brussell Sprouts
        /// </summary>
        BrussellSprouts = 397,
        /// <summary>
        /// Squash
        /// </summary>
        Squash = 398,
        /// <summary>
        /// Pumpkins
        /// </summary>
        Pumpkins = 399,
        /// <summary>
        /// Onion
        /// </summary>
        Onion = 400,
        /// <summary>
        /// Apples
        /// </summary>
        Apples = 401,
        /// <summary>
        /// Rice
        /// </summary>
        Rice = 402,
        /// <summary>
        /// Watermelons
        /// </summary>
        Watermelons = 403,
        /// <summary>
        /// Peppers
        /// </summary>
        Peppers = 404,
        /// <summary>
        /// Blackberries
        /// </summary>
        Blackberries = 405,
        /// <summary>
        /// Blueberries
        /// </summary>
        Blueberries = 406,
        /// <summary>
        /// Broccoli
        /// </summary>
        Broccoli = 407,
        /// <summary>
        /// Cabbage
        /// </summary>
        Cabbage = 409,
        /// <summary>
        /// Cranberries
        /// </summary>
        Cranberries = 410,
        /// <summary>
        /// Filberts
        /// </summary>
        Filberts = 411,
        /// <summary>
        /// Grapes
        /// </summary>
        Grapes = 412,
        /// <summary>
        /// Raspberries
        /// </summary>
        Raspberries = 413,
        /// <summary>
        /// Strawberries
        /// </summary>
        Strawberries = 414,
        /// <summary>
        /// Cauliflower
        /// </summary>
        Cauliflower = 415,
        /// <summary>
        /// Cucumber
        /// </summary>
        Cucumber = 416,
        /// <summary>
        /// Spinach
        /// </summary>
        Spinach = 417,
        /// <summary>
        /// Sweet Corn
        /// </summary>
        SweetCorn = 418,
        /// <summary>
        /// Tomato
        /// </summary>
        Tomato = 419,
        /// <summary>
        /// Green Manure
        /// </summary>
        GreenManure = 420,
        /// <summary>
        /// CRP
        /// </summary>
        CRP = 421,
        /// <summary>
        /// Flowers
        /// </summary>
        Flowers = 422,
        /// <summary>
        /// Basil
        /// </summary>
        Basil = 423,
        /// <summary>
        /// Garlic
        /// </summary>
        Garlic = 424,
        /// <summary>
        /// Grass Seed
        /// </summary>
        GrassSeed = 425,
        /// <summary>
        /// Grass
        /// </summary>
        Grass = 426,
        /// <summary>
        /// Gourds
        /// </summary>
        Gourds = 428,
        /// <summary>
        /// Teff Grass
        /// </summary>
        TeffGrass = 430,
        /// <summary>
        /// Asparagus
        /// </summary>
        Asparagus = 432,
        /// <summary>
        /// Grass Alfalfa
        /// </summary>
        GrassAlfalfa = 433,
        /// <summary>
        /// Tobacco
        /// </summary>
        Tobacco = 434,
        /// <summary>
        /// Beets
        /// </summary>
        Beets = 435,
        /// <summary>
        /// Rent
        /// </summary>
        Rent = 436,
        /// <summary>
        /// Parsnips
        /// </summary>
        Parsnips = 437,
        /// <summary>
        /// Seed Corn
        /// </summary>
        SeedCorn = 438,
        /// <summary>
        /// Radish
        /// </summary>
        Radish = 439,
        /// <summary>
        /// Onion(Seeded)
        /// </summary>
        OnionSeeded = 441,
        /// <summary>
        /// Onion Transplant
        /// </summary>
        OnionTransplant = 442,
        /// <summary>
        /// Dry Beans
        /// </summary>
        DryBeans = 443,
        /// <summary>
        /// Garden
        /// </summary>
        Garden = 444,
        /// <summary>
        /// Peaches
        /// </summary>
        Peaches = 445,
        /// <summary>
        /// Plums
        /// </summary>
        Plums = 446,
        /// <summary>
        /// Apricots
        /// </summary>
        Apricots = 447,
        /// <summary>
        /// Prunes
        /// </summary>
        Prunes = 448,
        /// <summary>
        /// Peanuts
        /// </summary>
        Peanuts = 451,
        /// <summary>
        /// Cotton
        /// </summary>
        Cotton = 452,
        /// <summary>
        /// Carinata
        /// </summary>
        Carinata = 454,
        /// <summary>
        /// Winter Wheat
        /// </summary>
        WinterWheat = 455,
        /// <summary>
        /// Milo
        /// </summary>
        Milo = 456,
        /// <summary>
        /// Catnip
        /// </summary>
        Catnip = 457,
        /// <summary>
        /// Sweet Potato
        /// </summary>
        SweetPotato = 458,
        /// <summary>
        /// Cantaloupe
        /// </summary>
        Cantaloupe = 459,
        /// <summary>
        /// Fenugreek
        /// </summary>
        Fenugreek = 460,
        /// <summary>
        /// Small Burnett
        /// </summary>
        SmallBurnett = 461,
        /// <summary>
        /// Yarrow
        /// </summary>
        Yarrow = 462,
        /// <summary>
        /// Quinoa
        /// </summary>
        Quinoa = 463,
        /// <summary>
        /// Cover Crop
        /// </summary>
        CoverCrop = 464,
        /// <summary>
        /// Celery
        /// </summary>
        Celery = 465,
        /// <summary>
        /// Leeks
        /// </summary>
        Leeks = 466,
        /// <summary>
        /// Pecans
        /// </summary>
        Pecans = 468,
        /// <summary>
        /// Oilseed Radish
        /// </summary>
        OilseedRadish = 469,
        /// <summary>
        /// Shallot
        /// </summary>
        Shallot = 470,
        /// <summary>
        /// Celery Root
        /// </summary>
        CeleryRoot = 471,
        /// <summary>
        /// Caribbean Pumpkin
        /// </summary>
        CaribbeanPumpkin = 472,
        /// <summary>
        /// Sainfoin
        /// </summary>
        Sainfoin = 473,
        /// <summary>
        /// Crown Vetch
        /// </summary>
        CrownVetch = 474,
        /// <summary>
        /// Haskap
        /// </summary>
        Haskap = 475,
        /// <summary>
        /// Rapeseed
        /// </summary>
        Rapeseed = 476,
        /// <summary>
        /// Zucchini
        /// </summary>
        Zucchini = 477,
        /// <summary>
        /// Lettuce
        /// </summary>
        Lettuce = 478,
        /// <summary>
        /// Okra
        /// </summary>
        Okra = 479,
        /// <summary>
        /// Pears
        /// </summary>
        Pears = 480,
        /// <summary>
        /// Ginseng
        /// </summary>
        Ginseng = 481,
        /// <summary>
        /// Trees
        /// </summary>
        Trees = 482,
        /// <summary>
        /// Avocado
        /// </summary>
        Avocado = 483,
        /// <summary>
        /// Banana
        /// </summary>
        Banana = 484,
        /// <summary>
        /// Chicory
        /// </summary>
        Chicory = 485,
        /// <summary>
        /// Coffee
        /// </summary>
        Coffee = 486,
        /// <summary>
        /// Fig
        /// </summary>
        Fig = 487,
        /// <summary>
        /// Grapefruit
        /// </summary>
        Grapefruit = 489,
        /// <summary>
        /// Hops
        /// </summary>
        Hops = 490,
        /// <summary>
        /// Kale
        /// </summary>
        Kale = 491,
        /// <summary>
        /// Lemon
        /// </summary>
        Lemon = 492,
        /// <summary>
        /// Lime
        /// </summary>
        Lime = 493,
        /// <summary>
        /// Mandarin
        /// </summary>
        Mandarin = 494,
        /// <summary>
        /// Mango
        /// </summary>
        Mango = 495,
        /// <summary>
        /// Nuts
        /// </summary>
        Nuts = 497,
        /// <summary>
        /// Olive
        /// </summary>
        Olive = 498,
        /// <summary>
        /// Papaya
        /// </summary>
        Papaya = 499,
        /// <summary>
        /// Plantain
        /// </summary>
        Plantain = 503,
        /// <summary>
        /// Sugarcane
        /// </summary>
        Sugarcane = 505,
        /// <summary>
        /// Sunhemp
        /// </summary>
        Sunhemp = 506,
        /// <summary>
        /// Swiss Chard
        /// </summary>
        SwissChard = 507,
        /// <summary>
        /// Broad Beans
        /// </summary>
        BroadBeans = 509,
        /// <summary>
        /// Agave
        /// </summary>
        Agave = 510,
        /// <summary>
        /// Pineapple
        /// </summary>
        Pineapple = 511,
        /// <summary>
        /// Palm Oil
        /// </summary>
        PalmOil = 512,
        /// <summary>
        /// Eucalyptus
        /// </summary>
        Eucalyptus = 513,
        /// <summary>
        /// Oranges
        /// </summary>
        Oranges = 514,
        /// <summary>
        /// Cocksfoot/Orchard Grass
        /// </summary>
        CocksfootOrchardGrass = 515,
        /// <summary>
        /// Ryegrass
        /// </summary>
        Ryegrass = 516,
        /// <summary>
        /// Festulolium
        /// </summary>
        Festulolium = 517,
        /// <summary>
        /// Arugula
        /// </summary>
        Arugula = 518,
        /// <summary>
        /// Herbs
        /// </summary>
        Herbs = 519,
        /// <summary>
        /// Radicchio
        /// </summary>
        Radicchio = 521,
        /// <summary>
        /// Guayule
        /// </summary>
        Guayule = 522,
        /// <summary>
        /// Hesperaloe
        /// </summary>
        Hesperaloe = 523,
        /// <summary>
        /// Spring Mix Greens
        /// </summary>
        SpringMixGreens = 524,
        /// <summary>
        /// Salanova
        /// </summary>
        Salanova = 525,
        /// <summary>
        /// Spelt
        /// </summary>
        Spelt = 526
    }
}
