/*
 * Holds the fixed description of one GreenStar crop: its name, two integer identifiers, moisture,
 * density, the matching MasterCrop and a units string, all set once in the constructor. A Key is
 * derived from the name by dropping any parenthesised suffix.
 */
using System;

namespace Brimeto.Ag.FarmModel.Shared.RallaRia
{
   /// <summary>
   /// Definition of a GreenStar crop. 
   /// </summary>
   public class GreenStarCrop
   {
      public GreenStarCrop(string name, int tag, int gs2ID, double moisture, double density,
                           MasterCrop brimetoCrop = MasterCrop.Corn, string units = "kg1bu-1")
      {
         Name = name;
         Tag = tag;
         GS2ID = gs2ID;
         Key = NameToKey(name);
         Moisture = moisture;
         Density = density;
         BrimetoCrop = brimetoCrop;
         Units = units;
      }

      //*************************************************************

      public string Key { get; private set; } 
      public string Name { get; private set; }
      public int Tag { get; private set; }
      public int GS2ID { get; private set; }
      public double Moisture { get; private set; }
      public double Density { get; private set; }
      public MasterCrop BrimetoCrop { get; private set; }
      public string Units { get;private set; }

      //*************************************************************
      private string NameToKey(string name)
      {
         // Cuts the name at the first '(' and trims it, so "Corn (Grain)" gives "Corn". A name
         // without '(' is returned unchanged and untrimmed, and a null name throws.
         string key = name;

         int index = key.IndexOf('(');
         if(index>=0)
         {
            key = key.Substring(0, index);
            key = key.Trim();
         }

         return key;
      }

      public const string Kilograms_bu = "kg1bu-1";
      public const string Kilograms_bale = "kg1bale-1";
   }
}
