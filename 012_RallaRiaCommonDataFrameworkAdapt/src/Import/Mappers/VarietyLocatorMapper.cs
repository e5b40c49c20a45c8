using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using RallaRia.CommonDataFramework.AdaptMapper.Extensions;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    /// <summary>
    /// Builds one variety locator per applied-product reference layer: shape layers give their
    /// polygons, raster layers give a raster grid whose cells name catalog crop varieties, and
    /// those varieties become the locator's varieties.
    /// </summary>
    public class VarietyLocatorMapper : IVarietyLocatorMapper
    {
        private readonly IGeometryMapper _geometryMapper;
        private readonly IMbrMapper _mbrMapper;
        private readonly IFieldMapper _fieldMapper;
        private readonly ICropVarietyMapper _cropVarietyMapper;

        public VarietyLocatorMapper()
            : this(new GeometryMapper(), new MbrMapper(), new FieldMapper(), new CropVarietyMapper())
        {
        }

        public VarietyLocatorMapper(IGeometryMapper geometryMapper, IMbrMapper mbrMapper, IFieldMapper fieldMapper, ICropVarietyMapper cropVarietyMapper)
        {
            _geometryMapper = geometryMapper;
            _mbrMapper = mbrMapper;
            _fieldMapper = fieldMapper;
            _cropVarietyMapper = cropVarietyMapper;
        }

        /// <summary>
        /// A null sequence gives an empty list. Layers of any other type are left out.
        /// </summary>
        public List<VarietyLocator> Map(Catalog catalog, IEnumerable<ReferenceLayer> referenceLayers)
        {
            if (referenceLayers == null)
            {
                return new List<VarietyLocator>();
            }

            return referenceLayers
                .Where(x => x.LayerType == ReferenceLayerTypeEnum.AppliedProduct)
                .Select(x => Map(catalog, x))
                .ToList();
        }

        private VarietyLocator Map(Catalog catalog, ReferenceLayer referenceLayer)
        {
            var geometries = new List<Geometry>();
            if (referenceLayer is ShapeReferenceLayer shapeReferenceLayer)
            {
                geometries = _geometryMapper.Map(shapeReferenceLayer.ShapeLookups);
            }
            else if (referenceLayer is RasterReferenceLayer rasterReferenceLayer)
            {
                geometries = _geometryMapper.Map(rasterReferenceLayer, catalog);
            }

            // The first field id names the tagged field; a layer without one is tagged with nothing.
            var fieldId = referenceLayer.FieldIds?.FirstOrDefault();
            var field = fieldId != null ? catalog.Fields.FirstOrDefault(f => f.Id.ReferenceId == fieldId) : null;

            return new VarietyLocator
            {
                Id = referenceLayer.Id.FindRallaRiaId(),
                Name = referenceLayer.Description,
                Active = true,
                LastModified = referenceLayer.TimeScopes.GetLastModified(),
                Mbr = _mbrMapper.Map(referenceLayer.BoundingPolygon),
                TaggedEntity = _fieldMapper.Map(catalog, field),
                GeometryCollection = geometries,
                Varieties = MapVarieties(catalog, geometries)
            };
        }

        /// <summary>
        /// Each variety named by a raster cell is listed once, in the order first met.
        /// </summary>
        private List<VarietyInfo> MapVarieties(Catalog catalog, IEnumerable<Geometry> geometries)
        {
            var productIds = geometries
                .Select(g => g.Shape)
                .OfType<RasterGrid>()
                .Where(r => r.Grid != null)
                .SelectMany(r => r.Grid)
                .SelectMany(c => c.Cells ?? new List<RasterGridCell>())
                .Where(c => c.ProductId.HasValue)
                .Select(c => c.ProductId.Value)
                .Distinct();

            return productIds
                .Select(id => catalog.Products.FirstOrDefault(p => p.Id.FindRallaRiaId() == id))
                .Where(p => p != null)
                .Select(p => new VarietyInfo { Variety = _cropVarietyMapper.Map(catalog, p) })
                .Where(v => v.Variety != null)
                .ToList();
        }
    }
}
