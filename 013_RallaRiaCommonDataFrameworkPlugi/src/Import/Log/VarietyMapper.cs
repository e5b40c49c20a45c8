/*
 * Maps a Variety to a UniqueEntity subtype T by passing its crop input entity to
 * UniqueEntityMapper; a null variety or missing crop_input is passed on as null, leaving that
 * mapper to decide the result.
 */
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
  public class VarietyMapper
  {
    readonly UniqueEntityMapper _uniqueEntityMapper;


    public VarietyMapper()
    {
      _uniqueEntityMapper = new UniqueEntityMapper();
    }

    
    public T Map<T>(Variety variety) where T : UniqueEntity, new()
    {
      if (variety == null || variety.crop_input == null)
        return _uniqueEntityMapper.Map<T>(null);
      return  _uniqueEntityMapper.Map<T>(variety.crop_input.entity);
    }

  }
}
