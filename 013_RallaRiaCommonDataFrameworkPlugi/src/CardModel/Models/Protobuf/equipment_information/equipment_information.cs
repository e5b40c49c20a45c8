/*
 * Declares two protobuf messages about equipment association. EquipmentAssociationRequest declares
 * no fields, so any fields it arrives with are kept only in its extension object and written back
 * on save. EquipmentAssociation carries an optional VIN, frame type, timestamp and model, each
 * left off the wire while null.
 */
using System.Runtime.CompilerServices;
using ProtoBuf;


#region Designer generated code
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.equipment_information
{
  [ProtoContract(Name = @"EquipmentAssociationRequest")]
  public partial class EquipmentAssociationRequest : ProtoBuf.IExtensible
  {
    /// <summary>
    /// With no declared members, this store receives every incoming field of the request.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [ProtoContract(Name = @"EquipmentAssociation")]
  public partial class EquipmentAssociation : ProtoBuf.IExtensible
  {

    private string _vin;
    [ProtoMember(1, IsRequired = false, Name = @"vin", DataFormat = ProtoBuf.DataFormat.Default)]
    public string vin
    {
      get { return _vin; }
      set { _vin = value; }
    }

    /// <summary>
    /// Though the member is named equipment_type, its values come from EFrameType, so the wire
    /// carries 0, 1 or 2 for undefined, machine or implement, not an EEquipmentType number.
    /// </summary>
    private EFrameType? _equipment_type;
    [ProtoMember(2, IsRequired = false, Name = @"equipment_type",DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public EFrameType? equipment_type
    {
      get { return _equipment_type; }
      set { _equipment_type = value; }
    }

    /// <summary>
    /// A raw count held as a long; no DateTime conversion happens in this class, and null means no
    /// time was given.
    /// </summary>
    private long? _utc_time_in_seconds_since_1970;
    [ProtoMember(3, IsRequired = false, Name = @"utc_time_in_seconds_since_1970",DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public long? utc_time_in_seconds_since_1970
    {
      get { return _utc_time_in_seconds_since_1970; }
      set { _utc_time_in_seconds_since_1970 = value; }
    }

    private string _model;
    [ProtoMember(4, IsRequired = false, Name = @"model", DataFormat = ProtoBuf.DataFormat.Default)]
    public string model
    {
      get { return _model; }
      set { _model = value; }
    }

    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

  }
}

#pragma warning restore CS1591, CS0612, CS3021, IDE1006
#endregion
