/*
 * Protobuf contract for a prescription. It holds a name, a unit of measure, a list of fixed rates,
 * and rates for the out-of-area and loss-of-GPS cases. It also holds an optional rx file reference
 * with its format, column definition and rate multiplier, and a look-ahead time in milliseconds.
 * ProductAllocation carries one in prescription_use. Every member is optional: nullable numbers
 * and null strings are left off the wire, so a reader can tell an unset rate from 0.0.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"Prescription")]
  public class Prescription : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Declaration order differs from tag order (fixed_rate at tag 4 is declared before uom at tag
    /// 3); only the tag numbers in the attributes decide how each value is matched on read and
    /// write.
    /// </summary>
    private string _prescription_name;
    private readonly global::System.Collections.Generic.List<double> _fixed_rate = new global::System.Collections.Generic.List<double>();
    private string _uom;
    private double? _out_of_area_rate;
    private double? _loss_of_gps_rate;
    private double? _rx_file_rate_multiplier;
    private string _rx_resource_file_id;
    private string _rx_file_format;
    private string _rx_column_def;
    private uint? _look_ahead_time_ms;
    /// <summary>
    /// No member uses tag 2, so a field with that tag in input is kept in the extension object
    /// rather than mapped.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"prescription_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string prescription_name
    {
      get { return _prescription_name; }
      set { _prescription_name = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"uom", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string uom
    {
      get { return _uom; }
      set { _uom = value; }
    }
    /// <summary>
    /// Not marked Packed, so each value is written as its own tag 4 entry; the list itself is
    /// getter-only and never null.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"fixed_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<double> fixed_rate
    {
      get { return _fixed_rate; }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"out_of_area_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? out_of_area_rate
    {
      get { return _out_of_area_rate; }
      set { _out_of_area_rate = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"loss_of_gps_rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? loss_of_gps_rate
    {
      get { return _loss_of_gps_rate; }
      set { _loss_of_gps_rate = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rx_file_rate_multiplier", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public double? rx_file_rate_multiplier
    {
      get { return _rx_file_rate_multiplier; }
      set { _rx_file_rate_multiplier = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rx_resource_file_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rx_resource_file_id
    {
      get { return _rx_resource_file_id; }
      set { _rx_resource_file_id = value; }
    }
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rx_file_format", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rx_file_format
    {
      get { return _rx_file_format; }
      set { _rx_file_format = value; }
    }
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"rx_column_def", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string rx_column_def
    {
      get { return _rx_column_def; }
      set { _rx_column_def = value; }
    }
    /// <summary>
    /// Written as a varint, so a value up to 127 ms takes one byte and 200 ms takes two.
    /// </summary>
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"look_ahead_time_ms", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint? look_ahead_time_ms
    {
      get { return _look_ahead_time_ms; }
      set { _look_ahead_time_ms = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
