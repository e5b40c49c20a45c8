/*
 * Converts RallaRia variety locators into ADAPT reference layers for export. The public Map drops
 * locators without geometry and maps each remaining one. The private Map builds a shape layer when
 * any polygon is present, and otherwise a raster layer filled from the single raster grid; it then
 * sets the properties common to both kinds. Field ids, time scopes and crop varieties come from
 * the injected mappers, which all receive the same Catalog, so raster cells can name catalog crop
 * varieties by reference id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Products;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using AgGateway.ADAPT.Representation.RepresentationSystem.ExtensionMethods;
using AgGateway.ADAPT.Representation.UnitSystem;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.CommonDataFramework.ObjectModel.Setup.Gis;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
	public class VarietyLocatorMapper : IVarietyLocatorMapper
	{
		private readonly IBoundingPolygonMapper _boundingPolygonMapper;
		private readonly IUniqueIdMapper _uniqueIdMapper;
		private readonly IShapeLookupMapper _shapeLookupMapper;
		private readonly IPointMapper _pointMapper;
		private readonly IFieldMapper _fieldMapper;
		private readonly ITimeScopeMapper _timeScopeMapper;
		private readonly ICropVarietyMapper _cropVarietyMapper;

		public VarietyLocatorMapper() : this(new BoundingPolygonMapper(), new UniqueIdMapper(), new ShapeLookupMapper(),
			new PointMapper(), new FieldMapper(), new TimeScopeMapper(), new CropVarietyMapper())
		{
		}

		public VarietyLocatorMapper(
			IBoundingPolygonMapper boundingPolygonMapper,
			IUniqueIdMapper uniqueIdMapper,
			IShapeLookupMapper shapeLookupMapper,
			IPointMapper pointMapper,
			IFieldMapper fieldMapper,
			ITimeScopeMapper timeScopeMapper,
			ICropVarietyMapper cropVarietyMapper
			)
		{
			_boundingPolygonMapper = boundingPolygonMapper;
			_uniqueIdMapper = uniqueIdMapper;
			_shapeLookupMapper = shapeLookupMapper;
			_pointMapper = pointMapper;
			_fieldMapper = fieldMapper;
			_timeScopeMapper = timeScopeMapper;
			_cropVarietyMapper = cropVarietyMapper;
		}

		/// <summary>
		/// Null input yields an empty list. The Select is deferred, so mapping runs only when the
		/// result is enumerated, and it runs again on each enumeration.
		/// </summary>
		public IEnumerable<ReferenceLayer> Map(List<VarietyLocator> varietyLocators, Catalog catalog)
		{
			if (varietyLocators == null)
			{
				return new List<ReferenceLayer>();
			}

			return varietyLocators
				.Where(v => v.GeometryCollection != null)
				.Select(x => Map(x, catalog));
		}

		private ReferenceLayer Map(VarietyLocator varietyLocator, Catalog catalog)
		{
			// A locator with neither polygon nor raster-grid geometry keeps this empty raster
			// layer, which has no grid data but still gets the common properties below.
			ReferenceLayer referenceLayer = new RasterReferenceLayer();

			// Polygons take precedence: a collection holding both polygons and a raster grid
			// becomes a shape layer, and its grid is not read.
			if (varietyLocator.GeometryCollection.Any(x => x.GeometryType == GeometryType.Polygon))
			{
				referenceLayer = new ShapeReferenceLayer
				{
					ShapeLookups = _shapeLookupMapper.Map(varietyLocator.GeometryCollection)
				};
			}
			else if (varietyLocator.GeometryCollection.Any(x => x.GeometryType == GeometryType.RasterGrid))
			{
				// Single throws unless exactly one raster-grid geometry is present.
				var rasterGrid =
					(RasterGrid)varietyLocator.GeometryCollection.Single(x => x.GeometryType == GeometryType.RasterGrid)
						.Shape;

				// The bounding rectangle's south-west and north-east corners are converted to UTM
				// so that the spans below are in metres.
				var mbrMinimum = new Point(varietyLocator.Mbr.South.TargetValue, varietyLocator.Mbr.West.TargetValue)
					.ToUtmPoint();
				var mbrMaximum = new Point(varietyLocator.Mbr.North.TargetValue, varietyLocator.Mbr.East.TargetValue)
					.ToUtmPoint();

				// Example: a 120 m northing span over 4 rows gives 30 m cells. The width is the
				// easting span divided by the column count in the same way.
				var cellHeight = (mbrMaximum.Northing - mbrMinimum.Northing)/rasterGrid.NumberOfRows;
				var cellWidth = (mbrMaximum.Easting - mbrMinimum.Easting)/rasterGrid.NumberOfColumns;

				((RasterReferenceLayer) referenceLayer).ColumnCount = rasterGrid.NumberOfColumns;
				((RasterReferenceLayer) referenceLayer).RowCount = rasterGrid.NumberOfRows;
				((RasterReferenceLayer) referenceLayer).Origin = _pointMapper.Map(rasterGrid.Origin);

				((RasterReferenceLayer) referenceLayer).StringRasterValues = MapRasterStringValues(rasterGrid,
					varietyLocator.Varieties, catalog);

				((RasterReferenceLayer) referenceLayer).CellHeight = new NumericRepresentationValue(
					AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList.vrNorthShiftComponent.ToModelRepresentation(),
					new NumericValue(UnitSystemManager.GetUnitOfMeasure("m"), cellHeight));
				((RasterReferenceLayer) referenceLayer).CellWidth = new NumericRepresentationValue(
					AgGateway.ADAPT.Representation.RepresentationSystem.RepresentationInstanceList.vrEastShiftComponent.ToModelRepresentation(),
					new NumericValue(UnitSystemManager.GetUnitOfMeasure("m"), cellWidth));
			}

			// The properties from here on apply to both shape and raster layers.
			referenceLayer.Description = varietyLocator.Name;
			referenceLayer.BoundingPolygon = _boundingPolygonMapper.Map(varietyLocator.Mbr);
			referenceLayer.LayerType = ReferenceLayerTypeEnum.AppliedProduct;
			referenceLayer.Id.UniqueIds.Add(_uniqueIdMapper.Map<Guid>(varietyLocator.Id));
			referenceLayer.FieldIds = MapField(varietyLocator.TaggedEntity, catalog);
			// The last-modified date is exported under the Modification date context.
			referenceLayer.TimeScopes.Add(_timeScopeMapper.Map(varietyLocator.LastModified, catalog, DateContextEnum.Modification));
			return referenceLayer;
		}

		/// <summary>
		/// Returns null, leaving FieldIds unset, when the tagged entity is not a Field or when the
		/// field mapper yields nothing.
		/// </summary>
		private List<int> MapField(UniqueEntity taggedEntity, Catalog catalog)
		{
			var field = taggedEntity as ObjectModel.Setup.Field;

			if (field == null)
			{
				return null;
			}

			AgGateway.ADAPT.ApplicationDataModel.Logistics.Field adaptField = _fieldMapper.Map(field, catalog);

			if (adaptField == null)
			{
				return null;
			}

			// FieldIds refers to the catalog field by its ADAPT reference id, not its RallaRia id.
			return new List<int> {adaptField.Id.ReferenceId};
		}

		/// <summary>
		/// Builds one string raster in which each cell holds, as text, the ADAPT reference id of a
		/// crop variety, or an empty string when the cell has no product.
		/// </summary>
		private List<RasterData<StringRepresentation, string>> MapRasterStringValues(RasterGrid rasterGrid,
			List<VarietyInfo> varietyInfos, Catalog catalog)
		{
			// _cropVarietyMapper does not recreate a new CropVariety if the same one exists in the catalog.
			// Therefore, the Crop accessed via ProductId in VarietyLocator is the same reference as which the ADAPT CropVariety.ProductOf refers to,
			// otherwise the mapper would recreate the Crop referenced by the VarietyInfo.ProductId.
			List<AgGateway.ADAPT.ApplicationDataModel.Products.CropVariety> cropVarieties =
				_cropVarietyMapper.Map(catalog, varietyInfos?.Select(y => y.Variety).ToList());

			var productValues = new List<RasterData<StringRepresentation, string>>();
			// Values is indexed [column, row] to match the loops below. For example, with 2
			// columns and 3 rows, Values[1, 2] is the last cell of the second column.
			var stringRasters = new RasterData<StringRepresentation, string> {Values = new string[rasterGrid.NumberOfColumns, rasterGrid.NumberOfRows]};
			if (rasterGrid.NumberOfColumns > 0 && rasterGrid.NumberOfRows > 0)
			{
				// Columns are taken in the grid's enumeration order, and each column's Cells list
				// is indexed by row, so both must hold at least the declared counts.
				List<RasterGridColumn> columns = rasterGrid.EnumerableRasterGrid.ToList();
				for (var i = 0; i < rasterGrid.NumberOfColumns; i++)
				{
					List<RasterGridCell> rows = columns[i].Cells;
					for (var j = 0; j < rasterGrid.NumberOfRows; j++)
					{
						RasterGridCell cell = rows[j];
						// Single requires exactly one mapped crop variety whose RallaRia id equals
						// the cell's ProductId, and throws on none or several.
						string productBinding = cell.ProductId.HasValue
							? cropVarieties.Single(x => x.Id.FindRallaRiaId() == cell.ProductId).Id.ReferenceId
								.ToString()
							: String.Empty;
						stringRasters.Values[i, j] = productBinding;
					}
				}
			}

			// The result is always a one-element list holding this raster.
			productValues.Add(stringRasters);
			return productValues;
		}
	}
}
