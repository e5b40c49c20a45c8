/*
 * Describes a legend range for protobuf-net: optional lower and upper double bounds, a unit
 * string, and a repeated list of colour strings. Unknown fields are retained through IExtensible.
 * Nothing here checks that the minimum is below the maximum, or how many colours go with the
 * range. Consumers must handle any combination, including absent bounds.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
     [global::ProtoBuf.ProtoContract(Name=@"MinMaxLegend")]
  public partial class MinMaxLegend : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null when field 1 was absent, so callers must tell an unset bound apart from 0.0.
    /// </summary>
    private double? _minimum_legend_value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"minimum_legend_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? minimum_legend_value
    {
      get { return _minimum_legend_value; }
      set { _minimum_legend_value = value; }
    }
    private double? _maximum_legend_value;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maximum_legend_value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? maximum_legend_value
    {
      get { return _maximum_legend_value; }
      set { _maximum_legend_value = value; }
    }
    private string _uom;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }
    /// <summary>
    /// Readonly and never null. Deserialization appends each incoming entry to this list, and an
    /// empty list writes nothing. Callers fill it with Add rather than by assignment, and entry
    /// order is kept on the wire.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _map_color_rgb_hex = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"map_color_rgb_hex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> map_color_rgb_hex
    {
      get { return _map_color_rgb_hex; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
