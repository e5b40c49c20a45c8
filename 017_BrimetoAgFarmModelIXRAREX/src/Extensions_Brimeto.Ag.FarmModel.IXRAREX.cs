using CyleTo2;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
  public static class SummaryExtensions
  {
    /// <summary>
    /// Finds an item by Key with a linear search; createObj runs only when none is found. Keys are
    /// compared by exact, case-sensitive equality, and the collection is not locked.
    /// </summary>
    public static T GetOrAdd<T>(this ICollection<T> collection, string key, Func<string, T> createObj)
      where T : BaseObject
    {
      T obj = collection.FirstOrDefault(o => o.Key == key);

      if (obj != null)
      {
        return obj;
      }
      T newObj = createObj(key);
      collection.Add(newObj);
      return newObj;
    }

    /// <summary>
    /// Gets the or add field.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="ixrarexField">The IXRAREX field.</param>
    /// <param name="farm">The farm.</param>
    public static Field GetOrAddField(this Summary summary, ICNHV2Field ixrarexField, Farm farm)
    {
      return summary.Fields.GetOrAdd(ixrarexField.SUID, _ =>
      {
        // The SUID is both the key and XREF. Boundary, guidance and features are built only the
        // first time the field is added, never refreshed.
        var field = new Field(ixrarexField.SUID)
        {
          XREF = ixrarexField.SUID,
          Name = ixrarexField.Name,
          Farm = farm,
          Boundary = IXRAREXInfo.GetBoundary(ixrarexField),
          GuidanceGroups = IXRAREXInfo.GetGuidance(ixrarexField),
          Landmarks = IXRAREXInfo.GetFeatures(ixrarexField),
          MultiSwathGroups = IXRAREXInfo.GetMultiSwathGroups(ixrarexField),
        };
        return field;
      });
    }

    /// <summary>
    /// Gets the or add farm.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="ixrarexFarm">The IXRAREX farm.</param>
    /// <param name="client">The client.</param>
    public static Farm GetOrAddFarm(this Summary summary, ICNHV2Farm ixrarexFarm, Client client)
    {
      return summary.Farms.GetOrAdd(ixrarexFarm.SUID, _ =>
      {
        var farm = new Farm(ixrarexFarm.SUID)
        {
          XREF = ixrarexFarm.SUID,
          Name = ixrarexFarm.Name,
          Client = client,
        };
        return farm;
      });
    }

    /// <summary>
    /// Gets the or add client.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="ixrarexGrower">The IXRAREX grower.</param>
    public static Client GetOrAddClient(this Summary summary, ICNHV2Grower ixrarexGrower)
    {
      return summary.GetOrAddClient(ixrarexGrower.SUID, ixrarexGrower.Name);
    }
    /// <summary>
    /// Gets the or add client.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="ixrarexGrower">The IXRAREX grower.</param>
    public static Client GetOrAddClient(this Summary summary, IXRAREXGrower ixrarexGrower)
    {
      return summary.GetOrAddClient(ixrarexGrower.SUID, ixrarexGrower.Name);
    }
    /// <summary>
    /// Creates a new client or returns the pre-existing client.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="suid">The SUID.</param>
    /// <param name="name">The name.</param>
    public static Client GetOrAddClient(this Summary summary, string suid, string name)
    {
      return summary.Clients.GetOrAdd(suid, _ =>
      {
        var client = new Client(suid)
        {
          XREF = suid,
          Name = name,
        };
        return client;
      });
    }

    /// <summary>
    /// Gets the or add vehicle.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="suid">The suid.</param>
    /// <param name="name">The name.</param>
    public static Vehicle GetOrAddVehicle(this Summary summary, string suid, string name)
    {
      return summary.Vehicles.GetOrAdd(suid, _ =>
      {
        var vehicle = new Vehicle(suid)
        {
          XREF = suid,
          Name = name
        };
        return vehicle;
      });
    }

    /// <summary>
    /// Gets the or add implement.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="suid">The suid.</param>
    /// <param name="name">The name.</param>
    public static Implement GetOrAddImplement(this Summary summary, string suid, string name)
    {
      return summary.Implements.GetOrAdd(suid, _ =>
      {
        var implement = new Implement(suid)
        {
          XREF = suid,
          Name = name
        };
        return implement;
      });
    }

    /// <summary>
    /// Gets the or add operator.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="suid">The suid.</param>
    /// <param name="name">The name.</param>
    public static Operator GetOrAddOperator(this Summary summary, string suid, string name)
    {
      return summary.Operators.GetOrAdd(suid, _ =>
      {
        var @operator = new Operator(suid)
        {
          XREF = suid,
          Name = name
        };
        return @operator;
      });
    }

    /// <summary>
    /// Gets the or create commodity.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="crop">The crop.</param>
    public static Product GetOrAddCommodity(this Summary summary, Crop crop)
    {
      // The "com" prefix keeps commodity keys apart from product SUIDs in the shared Products
      // collection. For example, crop key "7" becomes "com7".
      string key = "com" + crop.Key;
      return summary.Products.GetOrAdd(key, _ =>
      {
        return new Commodity(key)
        {
          Name = crop.Name,
          Units = Units.Unitless,
          CropGrown = crop,
        };
      });
    }

    /// <summary>
    /// Gets the or add product.
    /// </summary>
    /// <param name="summary">The summary.</param>
    /// <param name="ixrarexProduct">The IXRAREX product.</param>
    /// <param name="crop">The crop.</param>
    /// <param name="card">The card.</param>
    public static Product GetOrAddProduct(this Summary summary, ICNHV2Product ixrarexProduct, Crop crop, IXRAREXCard card)
    {
      if (ixrarexProduct == null)
      {
        return null;
      }

      return summary.Products.GetOrAdd(ixrarexProduct.SUID, _ =>
      {
        if (ixrarexProduct.IsMix)
        {
          return CreateMixProduct(summary, ixrarexProduct, crop, card);
        }

        return CreateBasicProduct(ixrarexProduct, crop);
      });
    }

    /// <summary>
    /// Gets the or add default product.
    /// </summary>
    public static Product GetOrAddDefaultProduct(this Summary summary, CNHV2ProductForm form, double defaultApplicationRate = 0)
    {
      // There is one placeholder per product form. The default rate is fixed by the first call for
      // each form, because later calls return the cached entry.
      var key = string.Format("UNKNOWN_PRODUCT_{0}", (int)form);
      return summary.Products.GetOrAdd(key, _ =>
      {
        return new Product(key)
        {
          Form = IXRAREXInfo.GetProductForm(form),
          Name = string.Format("Unknown Product ({0})", (int)form),
          Units = IXRAREXInfo.GetProductUnits(form),
          DefaultRate = defaultApplicationRate,
          MaxRate = defaultApplicationRate,
          MinRate = 0,
        };
      });
    }

    private static Product CreateBasicProduct(ICNHV2Product product, Crop crop)
    {
      Product obj;
      // Usages not listed here become a plain Product. Only seeds carry the crop.
      switch (product.Usage)
      {
        case CNHV2ProductUsage.cnhv2puFertilizer:
          obj = new Fertilizer(product.SUID);
          break;
        case CNHV2ProductUsage.cnhv2puSeed:
          obj = new Seed(product.SUID) { Crop = crop };
          break;
        case CNHV2ProductUsage.cnhv2puChemical:
        case CNHV2ProductUsage.cnhv2puInsecticide:
        case CNHV2ProductUsage.cnhv2puFungicide:
        case CNHV2ProductUsage.cnhv2puPGR:
          obj = new Chemical(product.SUID);
          break;
        case CNHV2ProductUsage.cnhv2puCarrier:
          obj = new Carrier(product.SUID);
          break;
        default:
          obj = new Product(product.SUID);
          break;
      }

      obj.Form = IXRAREXInfo.GetProductForm(product.Form);
      obj.Name = product.Name;
      obj.Units = IXRAREXInfo.GetProductUnits(product.Form);
      obj.DefaultRate = product.DefaultApplicationRate;
      obj.MaxRate = product.MaximumApplicationRate;
      obj.MinRate = product.MinimumApplicationRate;
      return obj;
    }

    private static TankMix CreateMixProduct(Summary summary, ICNHV2Product product, Crop crop, IXRAREXCard card)
    {
      var obj = new TankMix(product.SUID)
      {
        Name = product.Name,
        MixFormat = TankMixFormat.Quantity,
        RecipeQuantity = product.MixTotalAmount,
        Form = IXRAREXInfo.GetProductForm(product.Form)
      };
      // Components with an amount of zero or less are skipped. The mix is added to the summary
      // only after this returns, so a component pointing back to the mix would not be found in
      // Products.
      foreach (ICNHV2ProductComp productMix in Helper.AsEnumerable(product.ProductMixComponentCollection).Where(o => o.Amount > 0))
      {
        // A component whose product is not found on the card gives null and is skipped.
        var mixProduct = summary.GetOrAddProduct(card.GetProduct(productMix.SUID), crop, card);
        if (mixProduct != null)
        {
          if (mixProduct is Carrier)
          {
            // A carrier is stored as the mix carrier, not as an ingredient. If there are several
            // carriers, the last one wins.
            obj.Carrier = mixProduct;
            continue;
          }

          var ingredient = new TankMixIngredient();
          ingredient.MixComponent = mixProduct;
          if (product.IsFormula)
          {
            ingredient.Quantity = productMix.Amount;
          }
          else
          {
            // A non-formula amount is a percentage of the total. For example, a total of 200 with
            // an amount of 25 gives 200 * 0.25 = 50.
            ingredient.Quantity = (product.MixTotalAmount) * (productMix.Amount / 100);
          }
          obj.Ingredients.Add(ingredient);
        }
      }
      return obj;
    }

    /// <summary>
    /// Gets the or add marker.
    /// </summary>
    /// <param name="summary">The Summary</param>
    /// <param name="suid">The marker suid</param>
    /// <param name="name">THe marker name</param>
    /// <param name="isLatched">The marker LatchedState</param>
    public static Marker GetOrAddMarker(this Summary summary, string suid, string name, bool isLatched = false)
    {
      // Entries with an invalid SUID or an empty name give null, and nothing is added.
      if (!Helper.IsValidSUID(suid) || String.IsNullOrEmpty(name))
      {
        return null;
      }
      return summary.Markers.GetOrAdd(suid, _ =>
      {
        var marker = new Marker(suid)
        {
          XREF = suid,
          Name = name,
          IsLatched = isLatched
        };
        return marker;
      });
    }
    /// <summary>
    /// Gets the or add marker.
    /// </summary>
    /// <param name="summary">The Summary</param>
    /// <param name="marker">The CNHV2.ICNHV2Marker</param>
    public static Marker GetOrAddMarker(this Summary summary, ICNHV2Marker marker)
    {
      return summary.GetOrAddMarker(marker.SUID, marker.Name, marker.IsLatched);
    }
    /// <summary>
    /// Gets the or add tag.
    /// </summary>
    /// <param name="summary">The Summary</param>
    /// <param name="tag">The CNHV2.ICNHV2Tag</param>
    public static Tag GetOrAddTag(this Summary summary, ICNHV2Tag tag)
    {
      return summary.GetOrAddTag(tag.SUID, tag.Name);
    }

    public static Tag GetOrAddTag(this Summary summary, string suid, string name)
    {
      // Tags follow the same rule as markers: an invalid SUID or an empty name gives null.
      if (!Helper.IsValidSUID(suid) || string.IsNullOrEmpty(name))
      {
        return null;
      }
      return summary.Tags.GetOrAdd(suid, _ =>
      {
        var tag = new Tag(suid)
        {
          XREF = suid,
          Name = name
        };
        return tag;
      });
    }
    
    public static bool IsCommodity(this Product product) { return product is Commodity; }
    public static bool IsTankMix(this Product product) { return product is TankMix; }
    public static bool IsChemical(this Product product) { return product is Chemical; }
    public static bool IsSeed(this Product product) { return product is Seed; }
    public static bool IsCarrier(this Product product) { return product is Carrier; }
    public static bool IsFertilizer(this Product product) { return product is Fertilizer; }
  }
}
