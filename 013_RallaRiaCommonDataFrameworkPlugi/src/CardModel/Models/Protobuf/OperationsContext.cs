/*
 * Protobuf contract for the context of an operation: its product allocations, statistic ids, and
 * optional crop season, job, load and work definition guid. It sits at the top of the nesting
 * shown here, because each ProductAllocation in prod_alloc carries its own crop input map,
 * equipment data use, prescription, variety locator and tillage info. The collections are created
 * with the object and never replaced. Single sub-messages stay null until they are set and are
 * written only when set.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"OperationsContext")]
  public class OperationsContext : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<ProductAllocation> _prod_alloc = new global::System.Collections.Generic.List<ProductAllocation>();
    private readonly global::System.Collections.Generic.List<uint> _statistic_id = new global::System.Collections.Generic.List<uint>();
    private CropSeason _crop_season;
    private Job _job;
    private Load _load;
    private string _prisavio_work_definition_guid;

    /// <summary>
    /// Each ProductAllocation is written as its own length-delimited message under tag 1, in list
    /// order, and is read back in that order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"prod_alloc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ProductAllocation> prod_alloc
    {
      get { return _prod_alloc; }
    }
    
    /// <summary>
    /// These ids belong to this level and are separate from the statistic_id lists inside each
    /// ProductAllocation and CropInputIDMapEntry.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, Name=@"statistic_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<uint> statistic_id
    {
      get { return _statistic_id; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"crop_season", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public CropSeason crop_season
    {
      get { return _crop_season; }
      set { _crop_season = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"job", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Job job
    {
      get { return _job; }
      set { _job = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"load", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Load load
    {
      get { return _load; }
      set { _load = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"prisavio_work_definition_guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string prisavio_work_definition_guid
    {
      get { return _prisavio_work_definition_guid; }
      set { _prisavio_work_definition_guid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
