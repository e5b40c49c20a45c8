/*
 * Rebuilds the time series of one WorkingData as a lazy sequence of ValueItems from a session's
 * stored time-space chunks. Each chunk carries a serialized blob of parallel stream lists, the
 * streams belonging to this WorkingData are picked out of it, and their delta-encoded times and
 * values are summed into absolute points. Each point is scaled, offset and rounded, then wrapped
 * in a ValueItem whose number, defined value and product come from its value. The only state
 * carried between chunks is whether one came before, which decides if a stream's start value is
 * emitted as its own item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Serializers;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Fertilizer = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Fertilizer;
using Chemical = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.Chemical;
using ProductMix = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ProductMix;
using ValueStream = RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf.ValueStream;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
  using Representation = RallaRia.Representation.RepresentationSystem.Representation;

  public class ValueItemMapper : IValueItemMapper
  {
    readonly IChemicalMapper _chemicalMapper;
    readonly IFertilizerMapper _fertilizerMapper;
    readonly ICropVarietyMapper _cropVarietyMapper;
    readonly IProductMixMapper _productMixMapper;


    public ValueItemMapper()
      : this(new ChemicalMapper(), new FertilizerMapper(), new CropVarietyMapper(), new ProductMixMapper())
    {
    }

    public ValueItemMapper(IChemicalMapper chemicalMapper, IFertilizerMapper fertilizerMapper,
      ICropVarietyMapper cropVarietyMapper, IProductMixMapper productMixMapper)
    {
      _chemicalMapper = chemicalMapper;
      _fertilizerMapper = fertilizerMapper;
      _cropVarietyMapper = cropVarietyMapper;
      _productMixMapper = productMixMapper;
    }

    public IEnumerable<ValueItem> Map(WorkingData workingData, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks,
      List<Variety> varieties, List<Fertilizer> fertilizers, List<Chemical> chemicals,
      List<ProductMix> productMixs, List<CropInputIDMapEntry> cropInputIdMapEntries)
    {

      // Product data can only resolve to products through the crop input map, so with no entries
      // an empty list is returned at once. Otherwise the result is a deferred iterator, and
      // nothing is deserialized until the caller enumerates it.
      if (workingData.IsProductData && !cropInputIdMapEntries.Any())
      {
        return new List<ValueItem>();
      }

      return MapValueItemsForChunks(workingData, timeSpaceChunks, varieties, fertilizers, chemicals, productMixs,
        cropInputIdMapEntries);
    }

    IEnumerable<ValueItem> MapValueItemsForChunks(WorkingData workingData, IEnumerable<ProtoTimeSpaceChunk> timeSpaceChunks,
      List<Variety> varieties, List<Fertilizer> fertilizers, List<Chemical> chemicals,
      List<ProductMix> productMixs, List<CropInputIDMapEntry> cropInputIdMapEntries)
    {
      // Becomes true after the first chunk is fully yielded, so only the first chunk emits a
      // start-value item; later chunks still use their start_value to seed accumulation.
      var hasPreviousChunk = false;
      foreach (var protoTimeSpaceChunk in timeSpaceChunks)
      {
        // stream_id, stream_type and data_byte_array in the blob are parallel lists read with the
        // same index below.
        var protoStreamsBlob = ProtobufSerializer.Deserialize<ProtoStreamsBlob>(protoTimeSpaceChunk.streams_blob);
        foreach (var valueItem in MapValueItemsForBlob(protoStreamsBlob, workingData, varieties, fertilizers, chemicals,
          productMixs, cropInputIdMapEntries, protoTimeSpaceChunk, hasPreviousChunk))
        {
          yield return valueItem;
        }
        hasPreviousChunk = true;
      }
    }

    IEnumerable<ValueItem> MapValueItemsForBlob(ProtoStreamsBlob blob, WorkingData workingData,
      List<Variety> varieties, List<Fertilizer> fertilizers, List<Chemical> chemicals,
      List<ProductMix> productMixs, List<CropInputIDMapEntry> cropInputIdMapEntries, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk)
    {
      for (var i = 0; i < blob.stream_id.Count; i++)
      {
        // Entries for other working data or other stream types are skipped; if several entries
        // match, each is mapped in blob order.
        if (blob.stream_id[i] != workingData.Id || blob.stream_type[i] != E_STREAM_TYPE.ES_WORKING_DATA_STREAM) continue;
        var protoStream = ProtobufSerializer.Deserialize<ValueStream>(blob.data_byte_array[i]);
        foreach (var valueItem in MapValueItemsForStream(protoStream, workingData, varieties, fertilizers, chemicals,
          productMixs, cropInputIdMapEntries, currentChunk,hasPreviousChunk))
        {
          yield return valueItem;
        }
      }
    }

    IEnumerable<ValueItem> MapValueItemsForStream(ValueStream protoStream, WorkingData workingData,
      List<Variety> varieties, List<Fertilizer> fertilizers, List<Chemical> chemicals,
      List<ProductMix> productMixs, List<CropInputIDMapEntry> cropInputIdMapEntries, ProtoTimeSpaceChunk currentChunk, bool hasPreviousChunk)
    {
      var workingDataScaleFactor = workingData.ScaleFactor;
      var cumulativeTime = currentChunk.delta_time_from_session_start.GetValueOrDefault();
      // The raw start value is divided by the scale factor and then offset, e.g. start_value 1200,
      // scale 100, offset 5 gives 17. A missing start_value counts as 0, so accumulation then
      // starts from the offset alone.
      var cumulativeValue = protoStream.start_value.GetValueOrDefault() / workingDataScaleFactor + workingData.OffSet;
      // For these three representations the raw start value is used with no offset, and the scale
      // factor of 1 leaves the deltas below unscaled.
      if (IsDepricatedRep(workingData.Representation))
      {
        cumulativeValue = protoStream.start_value.GetValueOrDefault();
        workingDataScaleFactor = 1;
      }

      if (!hasPreviousChunk)
      {
        // Without a start_value no start item is emitted, even for the first chunk.
        if (protoStream.start_value.HasValue)
        {
	      // A negative first delta means the start value was taken before the chunk's time base,
	      // so the start point is moved back by that amount; the values after it keep their times.
	      var startTime = cumulativeTime;
	      if (protoStream.time_delta_ms.Count > 0 &&
              protoStream.time_delta_ms[0] < 0)
          {
            startTime += protoStream.time_delta_ms[0];
          }
          cumulativeValue = RoundToEpsilon(cumulativeValue);
          yield return CreateValueItem(startTime, cumulativeValue, workingData, varieties, fertilizers,
            chemicals, productMixs, cropInputIdMapEntries);
        }
      }

      // time_delta_ms and value_delta are read at the same index, and each pair yields one item.
      // Times accumulate from the chunk's offset from session start, e.g. 5000 with deltas 100 and
      // 200 gives 5100 and 5300.
      for (var i = 0; i < protoStream.time_delta_ms.Count; i++)
      {
        cumulativeTime += protoStream.time_delta_ms[i];
        // For total quantity applied volume each delta is taken as the whole scaled value,
        // replacing the running value and dropping the start value and offset.
        if (RepresentationIsTotalQuantityAppliedVolume(workingData.Representation))
        {
          cumulativeValue = protoStream.value_delta[i] / workingDataScaleFactor;
        }
        else
        {
          // Other representations add the scaled delta to the running value, e.g. 17 plus a delta
          // of 250 at scale 100 gives 19.5.
          cumulativeValue += (protoStream.value_delta[i] / workingDataScaleFactor);
        }
        cumulativeValue = RoundToEpsilon(cumulativeValue);
        yield return CreateValueItem(cumulativeTime, cumulativeValue, workingData, varieties, fertilizers, chemicals,
          productMixs, cropInputIdMapEntries);
      }
    }

    /// <summary>
    /// Rounds the value to 10 decimal places to correct floating point rounding issues.
    /// </summary>
    static double RoundToEpsilon(double value)
    {
      // The round trip goes through decimal, so values outside decimal's range, including NaN or
      // infinity, make Convert.ToDecimal throw an OverflowException.
      return Convert.ToDouble(decimal.Round(Convert.ToDecimal(value), 10));
    }

    bool RepresentationIsTotalQuantityAppliedVolume(Representation representation)
    {
      // Matched by DomainId string; a null representation never matches.
      return representation != null &&
             representation.DomainId ==
             "vrTotalQuantityAppliedVolume";
    }

    ValueItem CreateValueItem(long cumulativeTime, double cumulativeValue, WorkingData workingData,
      IEnumerable<Variety> varieties, List<Fertilizer> fertilizers, List<Chemical> chemicals, List<ProductMix> productMixs,
      IEnumerable<CropInputIDMapEntry> cropInputIdMapEntries)
    {
      var valueItem = new ValueItem(0) {WorkingDataId = workingData.Id};
      // The long running time is narrowed to int here.
      valueItem.SessionElapsedTime = (int)cumulativeTime;
      valueItem.VariableNumber = VariableNumberConverter.Convert(cumulativeValue, workingData.Representation,
        workingData.Uom);
      valueItem.DefinedValue = DefinedTypeValueConverter.Convert(workingData.Representation, cumulativeValue);
      // Every item's value is also tried as a crop input id, so a value equal to no map entry
      // leaves Product null.
      valueItem.Product = GetProduct(cumulativeValue, varieties, fertilizers, chemicals, productMixs,
        cropInputIdMapEntries);
      return valueItem;
    }

    UniqueEntity GetProduct(double? cumulativeValue, IEnumerable<Variety> varieties, List<Fertilizer> fertilizers, List<Chemical> chemicals, List<ProductMix> productMixs, IEnumerable<CropInputIDMapEntry> cropInputIdMapEntries)
    {
      // The double value is compared for exact equality with crop_input_id, and the first matching
      // entry wins.
      var cropInputIdMapEntry = cropInputIdMapEntries.FirstOrDefault(i => i.crop_input_id == cumulativeValue);
      if (cropInputIdMapEntry == null)
      {
        return null;
      }
      // All four lists are searched for the entry's erid up front, and the switch then picks which
      // result to use.
      var variety = varieties.FirstOrDefault(v => v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);
      var fertilizers1 = fertilizers.FirstOrDefault(v => v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);
      var chemicals1 = chemicals.FirstOrDefault(v => v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);
      var productMixs1 = productMixs.FirstOrDefault(v => v.crop_input.entity.erid == cropInputIdMapEntry.crop_input_erid);
      // If the entry's type finds no match of its own kind but a product mix shares the erid, the
      // product mix mapper is used instead. Otherwise the type's own mapper receives the match,
      // which may be null, and unknown types give null.
      switch (cropInputIdMapEntry.crop_input_type)
      {
        case ECropInputType.CIT_Chemical:
          if (chemicals1 == null && productMixs1 != null)
          {
            return _productMixMapper.Map(productMixs1);
          }
          return _chemicalMapper.Map(chemicals1);
        case ECropInputType.CIT_Fertilizer:
          if (fertilizers1 == null && productMixs1 != null)
          {
            return _productMixMapper.Map(productMixs1);
          }
          return _fertilizerMapper.Map(fertilizers1);
        case ECropInputType.CIT_Variety:
          if (variety == null && productMixs1 != null)
          {
            return _productMixMapper.Map(productMixs1);
          }
          return _cropVarietyMapper.Map(variety);
        case ECropInputType.CIT_ProductMix:
          return _productMixMapper.Map(productMixs1);
        default:
          return null;
      }
    }

    /// <summary>
    /// True only for the threshing clearance, chaffer position and sieve position measured
    /// representations.
    /// </summary>
    bool IsDepricatedRep(Representation representation)
    {
      return representation == RepresentationInstanceList.vrThreshingClearanceMeasured ||
             representation == RepresentationInstanceList.vrChafferPositionMeasured ||
             representation == RepresentationInstanceList.vrSievePositionMeasured;
    }


  }
}
