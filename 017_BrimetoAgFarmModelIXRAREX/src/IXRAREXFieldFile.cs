using CyleTo2;
using Brimeto.Ag.FarmModel;
using System;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
  /// <summary>
  /// One selectable import entry per field on a card. Only the SUIDs are kept, so the card objects
  /// are looked up again when the summary is read.
  /// </summary>
  public class IXRAREXFieldFile: IXRAREXFile
  {
    private string _growerSUID;
    private string _farmSUID;
    private string _fieldSUID;

    public IXRAREXFieldFile(IXRAREXCard card, ICNHV2Farm farm, ICNHV2Field field)
    {
      IXRAREXGrower grower = card.GetIXRAREXGrower(farm);
      // Store off the file specific ids to better find the right ixrarex objects when the summaries will be created
      _growerSUID = grower.SUID;
      _farmSUID = farm.SUID;
      _fieldSUID = field.SUID;

      // Populate user interface related information
      Key = field.SUID;
      Name = field.Name;
      IsSelected = true;
      // These keys are the columns shown for the entry. Crop, Status and StartTime start empty and
      // nothing here fills them.
      Properties.Add("Type", "Field");
      Properties.Add("Grower", grower.Name);
      Properties.Add("Farm", farm.Name);
      Properties.Add("Field", field.Name);
      Properties.Add("Crop", string.Empty);
      Properties.Add("Status", string.Empty);
      Properties.Add("StartTime", string.Empty);
    }

    /// <summary>
    /// Populates the summary model object that represent a field.
    /// </summary>
    public override void Read(Summary summary, ICard card)
    {
      // Get the initial voyager objects
      var ixrarex = (IXRAREXCard)card;
      // The card is cast to IXRAREXCard, so Read only works with the card type this file was built
      // from.
      var ixrarexFarm = ixrarex.GetFarm(_farmSUID);
      var ixrarexGrower = ixrarex.GetIXRAREXGrower((ICNHV2Farm)ixrarexFarm);
      var ixrarexField = ixrarexFarm.GetField(_fieldSUID);

      // Build the relationship of file -> client -> farm -> field
      var client = summary.GetOrAddClient(ixrarexGrower);
      // Order matters: the client must exist before the farm and the farm before the field,
      // because each is linked to the one above it. Calling Read twice adds nothing new, since
      // each step reuses the entry with the same SUID.
      var farm = summary.GetOrAddFarm(ixrarexFarm, client);
      var field = summary.GetOrAddField(ixrarexField, farm);
    }

    /// <summary>
    /// Checks if the given field is of interest and worth importing.
    /// <see cref="IXRAREXInfo.HasBoundaryCycles"/> and <see cref="ICNHV2GuidanceColl.Count"/>.
    /// </summary>
    /// <param name="field">The field.</param>
    public static bool IsInteresting(ICNHV2Field field)
    {
      // The obstacle collection is an optional extra interface and may come back null, so it is
      // checked before Count is read.
      ICNHV2ObstacleColl coll = (ICNHV2ObstacleColl)field.GetAdditionalInterface(CNHV2DAdditionalInterface.ICNHV2DObstacleColl);
      // A field is worth importing if it has a boundary, any guidance line or any obstacle. A
      // field with none of these returns false.
      return IXRAREXInfo.HasBoundaryCycles(field) || field.GuidanceCollection.Count > 0 || (coll != null && coll.Count > 0);
    }
  }
}
