/*
 * Contract that converts several ADAPT spatial sources into lists of setup-model Geometry: shape
 * lookups, multipolygons, raster reference layers, AB curves and raster grid prescriptions.
 */
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Guidance;
using AgGateway.ADAPT.ApplicationDataModel.Logistics;
using AgGateway.ADAPT.ApplicationDataModel.Prescriptions;
using AgGateway.ADAPT.ApplicationDataModel.ReferenceLayers;
using AgGateway.ADAPT.ApplicationDataModel.Shapes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IGeometryMapper
    {
        List<Geometry> Map(List<ShapeLookup> shapeLookups);
        /// <summary>
        /// gpsSource defaults to null when omitted.
        /// </summary>
        List<Geometry> Map(MultiPolygon multiPolygon, GpsSource gpsSource = null);
        /// <summary>
        /// Of the five overloads, this raster-layer one is the only one that also takes the
        /// catalog.
        /// </summary>
        List<Geometry> Map(RasterReferenceLayer rasterReferenceLayer, Catalog catalog);
        List<Geometry> Map(List<AbCurve> abCurves);
        List<Geometry> Map(RasterGridPrescription rasterGridPrescription);
    }
}
