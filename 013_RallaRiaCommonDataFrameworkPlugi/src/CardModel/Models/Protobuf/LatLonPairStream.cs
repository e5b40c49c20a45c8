/*
 * Carries two position tracks side by side as one protobuf-net message. Nullable scalars hold
 * optional start values, and packed ZigZag lists hold per-sample changes, next to lists for
 * heading, distance, speed, reverse flag and epoch reason. The class only stores numbers: it does
 * not add deltas to start values or check that the lists match in length. Each member is
 * identified on the wire by its number, not by its place in the file. Numbers 5, 6, 13, 14, 21,
 * 22, 24, 27 and 28 have no member, so data under them lands in the extension object.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [ProtoContract(Name = @"LatLonPairStream")]
  public class LatLonPairStream : IExtensible
  {

    #region Properties
    /// <summary>
    /// Nullable with IsRequired false, so protobuf-net writes nothing for null. A message that
    /// lacks field 1 leaves it null after reading, and callers must tell an absent value apart from
    /// zero.
    /// </summary>
    private double? _start_latitude_left_arcdeg_scale1E9;
    [ProtoMember(1, IsRequired = false, Name = @"start_latitude_left_arcdeg_scale1E9", DataFormat = DataFormat.TwosComplement)]
    public double? start_latitude_left_arcdeg_scale1E9
    {
      get { return _start_latitude_left_arcdeg_scale1E9; }
      set { _start_latitude_left_arcdeg_scale1E9 = value; }
    }

    private double? _start_longitude_left_arcdeg_scale1E9;
    [ProtoMember(2, IsRequired = false, Name = @"start_longitude_left_arcdeg_scale1E9", DataFormat = DataFormat.TwosComplement)]
    public double? start_longitude_left_arcdeg_scale1E9
    {
      get { return _start_longitude_left_arcdeg_scale1E9; }
      set { _start_longitude_left_arcdeg_scale1E9 = value; }
    }

    private double? _start_latitude_right_arcdeg_scale1E9;
    [ProtoMember(3, IsRequired = false, Name = @"start_latitude_right_arcdeg_scale1E9", DataFormat = DataFormat.TwosComplement)]
    public double? start_latitude_right_arcdeg_scale1E9
    {
      get { return _start_latitude_right_arcdeg_scale1E9; }
      set { _start_latitude_right_arcdeg_scale1E9 = value; }
    }

    private double? _start_longitude_right_arcdeg_scale1E9;
    [ProtoMember(4, IsRequired = false, Name = @"start_longitude_right_arcdeg_scale1E9", DataFormat = DataFormat.TwosComplement)]
    public double? start_longitude_right_arcdeg_scale1E9
    {
      get { return _start_longitude_right_arcdeg_scale1E9; }
      set { _start_longitude_right_arcdeg_scale1E9 = value; }
    }

    /// <summary>
    /// The list is read-only and has only a getter, so protobuf-net fills it by appending.
    /// Deserializing into an instance that already has entries adds to them rather than replacing
    /// them.
    /// </summary>
    private readonly List<int> _time_delta_ms = new List<int>();
    /// <summary>
    /// ZigZag plus Packed writes the whole list as one length-delimited block. A delta of -1 maps
    /// to 1 and +1 maps to 2, so [1, -1, 2] becomes the bytes 02 01 04 after a single tag and
    /// length.
    /// </summary>
    [ProtoMember(15, Name = @"time_delta_ms", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    private readonly List<EDataEpochReason> _epoch_reason = new List<EDataEpochReason>();
    /// <summary>
    /// Enum values go out as plain varints of their integer value, so any negative member would
    /// cost ten bytes each, unlike the ZigZag lists around it.
    /// </summary>
    [ProtoMember(16, Name = @"epoch_reason", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
    public List<EDataEpochReason> epoch_reason
    {
      get { return _epoch_reason; }
    }

    private readonly List<long> _latitude_left_delta_arcdeg_scale1E9 = new List<long>();
    /// <summary>
    /// Long deltas use ZigZag so that a small change either way stays short. For example, -3 maps
    /// to 5 and fits in one byte, while a two's-complement varint of -3 would take ten.
    /// </summary>
    [ProtoMember(17, Name = @"latitude_left_delta_arcdeg_scale1E9", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<long> latitude_left_delta_arcdeg_scale1E9
    {
      get { return _latitude_left_delta_arcdeg_scale1E9; }
    }

    private readonly List<long> _longitude_left_delta_arcdeg_scale1E9 = new List<long>();
    [ProtoMember(18, Name = @"longitude_left_delta_arcdeg_scale1E9", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<long> longitude_left_delta_arcdeg_scale1E9
    {
      get { return _longitude_left_delta_arcdeg_scale1E9; }
    }

    private readonly List<long> _latitude_right_delta_arcdeg_scale1E9 = new List<long>();
    [ProtoMember(19, Name = @"latitude_right_delta_arcdeg_scale1E9", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<long> latitude_right_delta_arcdeg_scale1E9
    {
      get { return _latitude_right_delta_arcdeg_scale1E9; }
    }

    private readonly List<long> _longitude_right_delta_arcdeg_scale1E9 = new List<long>();
    [ProtoMember(20, Name = @"longitude_right_delta_arcdeg_scale1E9", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<long> longitude_right_delta_arcdeg_scale1E9
    {
      get { return _longitude_right_delta_arcdeg_scale1E9; }
    }

    private double? _start_implement_heading_arcdeg_scale10;
    /// <summary>
    /// Field 7 is declared after field 20, but only its number identifies it. Renumbering it, or
    /// reusing 7 elsewhere, would break reading of data already written.
    /// </summary>
    [ProtoMember(7, IsRequired = false, Name = @"start_implement_heading_arcdeg_scale10", DataFormat = DataFormat.TwosComplement)]
    public double? start_implement_heading_arcdeg_scale10
    {
      get { return _start_implement_heading_arcdeg_scale10; }
      set { _start_implement_heading_arcdeg_scale10 = value; }
    }

    private readonly List<int> _implement_heading_delta_scale10 = new List<int>();
    [ProtoMember(23, Name = @"implement_heading_delta_scale10", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> implement_heading_delta_scale10
    {
      get { return _implement_heading_delta_scale10; }
    }

    private double? _start_delta_distance_mm;
    [ProtoMember(8, IsRequired = false, Name = @"start_delta_distance_mm", DataFormat = DataFormat.TwosComplement)]
    public double? start_delta_distance_mm
    {
      get { return _start_delta_distance_mm; }
      set { _start_delta_distance_mm = value; }
    }

    private readonly List<int> _delta_distance_delta_mm = new List<int>();
    [ProtoMember(26, Name = @"delta_distance_delta_mm", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> delta_distance_delta_mm
    {
      get { return _delta_distance_delta_mm; }
    }

    private double? _start_speed_m_per_sec_scale1E3;
    [ProtoMember(9, IsRequired = false, Name = @"start_speed_m_per_sec_scale1E3", DataFormat = DataFormat.TwosComplement)]
    public double? start_speed_m_per_sec_scale1E3
    {
      get { return _start_speed_m_per_sec_scale1E3; }
      set { _start_speed_m_per_sec_scale1E3 = value; }
    }

    private readonly List<int> _speed_delta_m_per_sec_scale1E3 = new List<int>();
    [ProtoMember(25, Name = @"speed_delta_m_per_sec_scale1E3", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> speed_delta_m_per_sec_scale1E3
    {
      get { return _speed_delta_m_per_sec_scale1E3; }
    }

    private bool? _start_in_reverse;
    /// <summary>
    /// A single optional bool: null leaves it off the wire, and true or false is written as one
    /// varint byte.
    /// </summary>
    [ProtoMember(10, IsRequired = false, Name = @"start_in_reverse", DataFormat = DataFormat.Default)]
    public bool? start_in_reverse
    {
      get { return _start_in_reverse; }
      set { _start_in_reverse = value; }
    }

    private readonly List<bool> _in_reverse = new List<bool>();
    /// <summary>
    /// Packed bools take one byte each, 0 or 1, inside a single length-delimited block.
    /// </summary>
    [ProtoMember(29, Name = @"in_reverse", DataFormat = DataFormat.Default, Options = MemberSerializationOptions.Packed)]
    public List<bool> in_reverse
    {
      get { return _in_reverse; }
    }

    private EDataEpochReason? _start_epoch_reason;
    /// <summary>
    /// Nullable enum: null means absent, and a present value is written as its integer varint.
    /// </summary>
    [ProtoMember(11, IsRequired = false, Name = @"start_epoch_reason", DataFormat = DataFormat.TwosComplement)]
    public EDataEpochReason? start_epoch_reason
    {
      get { return _start_epoch_reason; }
      set { _start_epoch_reason = value; }
    }

    private long? _last_sample_time;
    /// <summary>
    /// A long varint uses seven bits per byte, so 300 takes two bytes and any negative value takes
    /// ten.
    /// </summary>
    [ProtoMember(12, IsRequired = false, Name = @"last_sample_time", DataFormat = DataFormat.TwosComplement)]
    public long? last_sample_time
    {
      get { return _last_sample_time; }
      set { _last_sample_time = value; }
    }


    #endregion
    /// <summary>
    /// Holds fields this class has no member for. It is created only when GetExtensionObject is
    /// called with createIfMissing true, and unknown data read in is written back out with the
    /// message.
    /// </summary>
    private IExtension extensionObject;

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
