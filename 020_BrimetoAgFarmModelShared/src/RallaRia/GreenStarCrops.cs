using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.Shared.RallaRia
{
   /// <summary>
   /// The table of GreenStar crops with the lookups by GS2 id, by farm-model crop and by name.
   /// Tags and GS2 ids are numbered by this table; moisture is the standard payable moisture in
   /// percent and density the weight of one unit (kg per bushel, or kg per bale).
   /// </summary>
   public class GreenStarCrops
   {
      private static readonly List<GreenStarCrop> _crops = new List<GreenStarCrop>
      {
         new GreenStarCrop("Corn", 1, 1, 15.5, 25.40, MasterCrop.Corn),
         new GreenStarCrop("Soybeans", 2, 2, 13.0, 27.22, MasterCrop.Soybeans),
         new GreenStarCrop("Wheat", 3, 3, 13.5, 27.22, MasterCrop.Wheat),
         new GreenStarCrop("Wheat (Winter)", 4, 4, 13.5, 27.22, MasterCrop.WinterWheat),
         new GreenStarCrop("Barley", 5, 5, 14.5, 21.77, MasterCrop.Barley),
         new GreenStarCrop("Oats", 6, 6, 14.0, 14.51, MasterCrop.Oats),
         new GreenStarCrop("Canola", 7, 7, 10.0, 22.68, MasterCrop.Canola),
         new GreenStarCrop("Sorghum", 8, 8, 14.0, 25.40, MasterCrop.Sorghum),
         new GreenStarCrop("Sunflowers", 9, 9, 10.0, 10.89, MasterCrop.Sunflowers),
         new GreenStarCrop("Rye", 10, 10, 14.0, 25.40, MasterCrop.Rye),
         new GreenStarCrop("Flax", 11, 11, 9.0, 25.40, MasterCrop.Flax),
         new GreenStarCrop("Peas", 12, 12, 16.0, 27.22, MasterCrop.Peas),
         new GreenStarCrop("Lentils", 13, 13, 14.0, 27.22, MasterCrop.Lentils),
         new GreenStarCrop("Dry Beans", 14, 14, 18.0, 27.22, MasterCrop.DryBeans),
         new GreenStarCrop("Rice", 15, 15, 14.0, 20.41, MasterCrop.Rice),
         new GreenStarCrop("Hay", 16, 16, 15.0, 250.0, MasterCrop.Hay, GreenStarCrop.Kilograms_bale),
      };

      //*************************************************************

      /// <summary>
      /// The crop with the given GS2 id, or null.
      /// </summary>
      public GreenStarCrop GetByGs2Id(int gs2Id)
      {
         return _crops.FirstOrDefault(c => c.GS2ID == gs2Id);
      }

      /// <summary>
      /// The crop for the farm-model crop: by its master crop when set, else by its name; or null.
      /// </summary>
      public GreenStarCrop CropToGSCrop(Crop crop)
      {
         if(crop == null) return null;
         if(crop.MasterCrop.HasValue)
            return _crops.FirstOrDefault(c => c.BrimetoCrop == crop.MasterCrop.Value);
         return TextToGSCrop(crop.Name);
      }

      /// <summary>
      /// The crop whose name or key equals the text (case ignored), or null.
      /// </summary>
      public GreenStarCrop TextToGSCrop(string text)
      {
         if(string.IsNullOrWhiteSpace(text)) return null;
         text = text.Trim();
         return _crops.FirstOrDefault(c => string.Equals(c.Name, text, StringComparison.OrdinalIgnoreCase))
             ?? _crops.FirstOrDefault(c => string.Equals(c.Key, text, StringComparison.OrdinalIgnoreCase));
      }
   }
}
