/*
 * Holds a protobuf message that pairs an optional numeric id with a nested MinMaxLegend.
 * protobuf-net reads and writes it through the ProtoContract and ProtoMember attributes. The
 * member numbers, not the property names, identify each field on the wire.
 */
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"LegendAssignment")]
  public partial class LegendAssignment : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null means field 1 is left out when writing. Any value that has been set, zero included, is
    /// sent as a varint.
    /// </summary>
    private uint? _rep_domain_id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rep_domain_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? rep_domain_id
    {
      get { return _rep_domain_id; }
      set { _rep_domain_id = value; }
    }
    private RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.MinMaxLegend _min_max_legend;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"min_max_legend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.MinMaxLegend min_max_legend
    {
      get { return _min_max_legend; }
      set { _min_max_legend = value; }
    }
    /// <summary>
    /// Extensible.GetExtensionObject creates this lazily when createIfMissing is true. It keeps
    /// fields with numbers this contract does not know, so they are written back out when the
    /// object is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
