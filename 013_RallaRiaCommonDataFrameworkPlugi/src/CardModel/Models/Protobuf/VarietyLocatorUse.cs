/*
 * Protobuf contract with one optional string that names a variety shapefile; ProductAllocation
 * carries it in variety_locator_use.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
  [global::ProtoBuf.ProtoContract(Name=@"VarietyLocatorUse")]
  public class VarietyLocatorUse : global::ProtoBuf.IExtensible
  {
    private string _variety_shapefile_name;    
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"variety_shapefile_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string variety_shapefile_name
    {
      get { return _variety_shapefile_name; }
      set { _variety_shapefile_name = value; }
    }
    /// <summary>
    /// Keeps any fields read that this class doesn't map, so they are written back out; it is
    /// allocated only when createIfMissing asks for it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
