/*
 * Carries one position track as a protobuf-net message. Nullable start_ scalars hold the first
 * sample, and packed lists hold per-sample changes for latitude, longitude, heading, distance,
 * elevation, vertical accuracy, yaw rate and speed, next to lists of epoch reasons, differential
 * types, accuracy values and reverse flags. No code here combines start values with deltas or
 * checks that the lists have the same count, so whoever fills them must keep them consistent.
 * Numbers 1 to 9 are start values, 10 to 22 are lists, and 23 to 26 hold the start values for
 * accuracy, yaw rate and reverse plus last_sample_time.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [ProtoContract(Name = @"LatLonStream")]
  public class LatLonStream : IExtensible
  {
    #region Properties
    /// <summary>
    /// Nullable with IsRequired false: null is not written, and a message without field 1 reads
    /// back as null, not zero.
    /// </summary>
    private double? _start_latitude_arcdeg_scale1E9;
    [ProtoMember(1, IsRequired = false, Name = @"start_latitude_arcdeg_scale1E9", DataFormat = DataFormat.TwosComplement)]
    public double? start_latitude_arcdeg_scale1E9
    {
      get { return _start_latitude_arcdeg_scale1E9; }
      set { _start_latitude_arcdeg_scale1E9 = value; }
    }

    private double? _start_longitude_arcdeg_scale1E9;
    [ProtoMember(2, IsRequired = false, Name = @"start_longitude_arcdeg_scale1E9", DataFormat = DataFormat.TwosComplement)]
    public double? start_longitude_arcdeg_scale1E9
    {
      get { return _start_longitude_arcdeg_scale1E9; }
      set { _start_longitude_arcdeg_scale1E9 = value; }
    }

    private double? _start_heading_arcdeg_scale10;
    [ProtoMember(3, IsRequired = false, Name = @"start_heading_arcdeg_scale10", DataFormat = DataFormat.TwosComplement)]
    public double? start_heading_arcdeg_scale10
    {
      get { return _start_heading_arcdeg_scale10; }
      set { _start_heading_arcdeg_scale10 = value; }
    }

    private double? _start_elevation_mm;
    [ProtoMember(4, IsRequired = false, Name = @"start_elevation_mm", DataFormat = DataFormat.TwosComplement)]
    public double? start_elevation_mm
    {
      get { return _start_elevation_mm; }
      set { _start_elevation_mm = value; }
    }

    private double? _start_speed_m_per_sec_scale1E3;
    [ProtoMember(5, IsRequired = false, Name = @"start_speed_m_per_sec_scale1E3", DataFormat = DataFormat.TwosComplement)]
    public double? start_speed_m_per_sec_scale1E3
    {
      get { return _start_speed_m_per_sec_scale1E3; }
      set { _start_speed_m_per_sec_scale1E3 = value; }
    }

    private double? _start_vertical_accuracy_mm;
    [ProtoMember(6, IsRequired = false, Name = @"start_vertical_accuracy_mm", DataFormat = DataFormat.TwosComplement)]
    public double? start_vertical_accuracy_mm
    {
      get { return _start_vertical_accuracy_mm; }
      set { _start_vertical_accuracy_mm = value; }
    }

    /// <summary>
    /// Null means the field was absent; a present value is written as the enum's integer varint.
    /// </summary>
    private EDataEpochReason? _start_epoch_reason;
    [ProtoMember(7, IsRequired = false, Name = @"start_epoch_reason", DataFormat = DataFormat.TwosComplement)]
    public EDataEpochReason? start_epoch_reason
    {
      get { return _start_epoch_reason; }
      set { _start_epoch_reason = value; }
    }

    private double? _start_delta_distance_mm;
    [ProtoMember(8, IsRequired = false, Name = @"start_delta_distance_mm", DataFormat = DataFormat.TwosComplement)]
    public double? start_delta_distance_mm
    {
      get { return _start_delta_distance_mm; }
      set { _start_delta_distance_mm = value; }
    }

    private EDifferentialType? _start_differential_type;
    /// <summary>
    /// Same rule as the other nullable start values: null is omitted on write and stays null when
    /// the field is missing on read.
    /// </summary>
    [ProtoMember(9, IsRequired = false, Name = @"start_differential_type", DataFormat = DataFormat.TwosComplement)]
    public EDifferentialType? start_differential_type
    {
      get { return _start_differential_type; }
      set { _start_differential_type = value; }
    }

    /// <summary>
    /// The list is read-only and has only a getter, so protobuf-net appends into it on read rather
    /// than replacing it. ZigZag plus Packed writes all entries in one block, so [1, -1, 2] becomes
    /// 02 01 04 after one tag and length.
    /// </summary>
    private readonly List<int> _time_delta_ms = new List<int>();
    [ProtoMember(10, Name = @"time_delta_ms", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> time_delta_ms
    {
      get { return _time_delta_ms; }
    }

    private readonly List<EDataEpochReason> _epoch_reason = new List<EDataEpochReason>();
    /// <summary>
    /// Enum lists are packed as plain varints of each member's integer value, not ZigZag, so any
    /// negative member would take ten bytes.
    /// </summary>
    [ProtoMember(11, Name = @"epoch_reason", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
    public List<EDataEpochReason> epoch_reason
    {
      get { return _epoch_reason; }
    }

    private readonly List<long> _latitude_delta_arcdeg_scale1E9 = new List<long>();
    /// <summary>
    /// ZigZag keeps small moves either way short. For example, -1000 maps to 1999, which fits in
    /// two varint bytes instead of the ten a two's-complement -1000 would need.
    /// </summary>
    [ProtoMember(12, Name = @"latitude_delta_arcdeg_scale1E9", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<long> latitude_delta_arcdeg_scale1E9
    {
      get { return _latitude_delta_arcdeg_scale1E9; }
    }

    private readonly List<long> _longitude_delta_arcdeg_scale1E9 = new List<long>();
    [ProtoMember(13, Name = @"longitude_delta_arcdeg_scale1E9", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<long> longitude_delta_arcdeg_scale1E9
    {
      get { return _longitude_delta_arcdeg_scale1E9; }
    }

    private readonly List<int> _heading_delta_arcdeg_scale10 = new List<int>();
    /// <summary>
    /// Int deltas with the same ZigZag packing: -1 is written as 1, and +1 is written as 2.
    /// </summary>
    [ProtoMember(14, Name = @"heading_delta_arcdeg_scale10", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> heading_delta_arcdeg_scale10
    {
      get { return _heading_delta_arcdeg_scale10; }
    }

    private readonly List<int> _delta_distance_delta_mm = new List<int>();
    [ProtoMember(15, Name = @"delta_distance_delta_mm", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> delta_distance_delta_mm
    {
      get { return _delta_distance_delta_mm; }
    }

    private readonly List<int> _elevation_delta_mm = new List<int>();
    [ProtoMember(16, Name = @"elevation_delta_mm", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> elevation_delta_mm
    {
      get { return _elevation_delta_mm; }
    }

    private readonly List<int> _vertical_accuracy_delta_mm = new List<int>();
    [ProtoMember(17, Name = @"vertical_accuracy_delta_mm", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> vertical_accuracy_delta_mm
    {
      get { return _vertical_accuracy_delta_mm; }
    }

    private readonly List<EDifferentialType> _differential_type = new List<EDifferentialType>();
    /// <summary>
    /// Packed like epoch_reason: each value is a varint inside one length-delimited block.
    /// </summary>
    [ProtoMember(18, Name = @"differential_type", DataFormat = DataFormat.TwosComplement, Options = MemberSerializationOptions.Packed)]
    public List<EDifferentialType> differential_type
    {
      get { return _differential_type; }
    }

    private int? _start_accuracy;
    /// <summary>
    /// Unlike the other start values, this one is an int using ZigZag, so a negative start stays
    /// short: -5 is written as 9 in one byte.
    /// </summary>
    [ProtoMember(23, IsRequired = false, Name = @"start_accuracy", DataFormat = DataFormat.ZigZag)]
    public int? start_accuracy
    {
      get { return _start_accuracy; }
      set { _start_accuracy = value; }
    }

    private readonly List<int> _accuracy = new List<int>();
    /// <summary>
    /// Field 19 pairs by name with start_accuracy at 23; only the numbers bind them to the wire,
    /// not their order in the class.
    /// </summary>
    [ProtoMember(19, Name = @"accuracy", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> accuracy
    {
      get { return _accuracy; }
    }

    private double? _start_yaw_rate_arcdeg_per_sec_scale10;
    /// <summary>
    /// Field 24 sits apart from its delta list at 20; changing either number breaks reading of
    /// existing data.
    /// </summary>
    [ProtoMember(24, IsRequired = false, Name = @"start_yaw_rate_arcdeg_per_sec_scale10", DataFormat = DataFormat.TwosComplement)]
    public double? start_yaw_rate_arcdeg_per_sec_scale10
    {
      get { return _start_yaw_rate_arcdeg_per_sec_scale10; }
      set { _start_yaw_rate_arcdeg_per_sec_scale10 = value; }
    }

    private readonly List<int> _yaw_rate_delta_arcdeg_per_sec_scale10 = new List<int>();
    [ProtoMember(20, Name = @"yaw_rate_delta_arcdeg_per_sec_scale10", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> yaw_rate_delta_arcdeg_per_sec_scale10
    {
      get { return _yaw_rate_delta_arcdeg_per_sec_scale10; }
    }

    private readonly List<int> _speed_delta_m_per_sec_scale1E3 = new List<int>();
    [ProtoMember(21, Name = @"speed_delta_m_per_sec_scale1E3", DataFormat = DataFormat.ZigZag, Options = MemberSerializationOptions.Packed)]
    public List<int> speed_delta_m_per_sec_scale1E3
    {
      get { return _speed_delta_m_per_sec_scale1E3; }
    }

    private bool? _start_in_reverse;
    [ProtoMember(25, IsRequired = false, Name = @"start_in_reverse", DataFormat = DataFormat.Default)]
    public bool? start_in_reverse
    {
      get { return _start_in_reverse; }
      set { _start_in_reverse = value; }
    }

    private readonly List<bool> _in_reverse = new List<bool>();
    /// <summary>
    /// Packed bools take one byte each, 0 or 1; the optional start flag is field 25.
    /// </summary>
    [ProtoMember(22, Name = @"in_reverse", DataFormat = DataFormat.Default, Options = MemberSerializationOptions.Packed)]
    public List<bool> in_reverse
    {
      get { return _in_reverse; }
    }

    private long? _last_sample_time;
    /// <summary>
    /// A long varint: 300 takes two bytes and any negative value takes ten; null leaves the field
    /// off the wire.
    /// </summary>
    [ProtoMember(26, IsRequired = false, Name = @"last_sample_time", DataFormat = DataFormat.TwosComplement)]
    public long? last_sample_time
    {
      get { return _last_sample_time; }
      set { _last_sample_time = value; }
    }
    #endregion
    /// <summary>
    /// Keeps fields with no matching member, created lazily when createIfMissing is true, so
    /// unknown data survives a read and write.
    /// </summary>
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
