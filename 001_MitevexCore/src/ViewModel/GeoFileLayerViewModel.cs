/*
 * Presents a GeoFileLayer record read-only and forwards most properties straight to the wrapped
 * model instead of copying them. Name is the one computed value: it starts as the layer name and
 * becomes the crop year plus the zone name when the layer's zone is found with a non-empty name.
 * Static loaders wrap one layer by id, or every layer for a field and crop year.
 */
using Mitevex.Core.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mitevex.Core.ViewModel
{
    public class GeoFileLayerViewModel : IViewModel
    {
        private GeoFileLayer Model;

        /// <summary>
        /// The setter discards its value, so Id always reflects gly_id.
        /// </summary>
        public int Id { get { return Model.gly_id; } set { } }
        public int FldId { get { return Model.gly_fld_id; } }
        public int CropYear { get { return Model.gly_crop_year; } }
        public int? ZoneId { get { return Model.gly_zon_id; } }
        public string Name { get; set; }
        public string Type { get { return Model.gly_type; } }
        public string Kml { get { return Model.gly_kml; } set { Model.gly_kml = value; } }

        /// <summary>
        /// Replaces every .shp in the stored file name with .kml, so layer.shp is reported as
        /// layer.kml.
        /// </summary>
        public string FileName { get { return Model.gly_filename.Replace(".shp", ".kml");} }

        public GeoFileLayerViewModel(GeoFileLayer model)
        {
            ToViewModel(model);
        }

        public void ToViewModel(IDataModel model)
        {
            // This is a direct cast, so any model that isn't a GeoFileLayer throws
            // InvalidCastException.
            Model = (GeoFileLayer)model;

            Name = Model.gly_name;

            if(this.ZoneId.HasValue)
            {
                FieldZone zone = FieldZone.GetById(this.ZoneId.Value);
                if (zone != null)
                {
                    if (!String.IsNullOrEmpty(zone.fzn_name))
                    {
                        Name = CropYear + " " + zone.fzn_name;
                    }
                }
            }
        }

        public void FromViewModel(IDataModel model)
        {
        }

        /// <summary>
        /// Kml writes go straight to Model, so returning the same instance carries them without any
        /// copying.
        /// </summary>
        public IDataModel FromViewModel()
        {
            return this.Model;
        }

        public void Get(int id)
        {
            Model = new GeoFileLayer();
            Model.Get(id);
            ToViewModel(Model);
        }

        public static GeoFileLayerViewModel GetLayersKmlLayer(int id)
        {
            return new GeoFileLayerViewModel(new GeoFileLayer().Get(id) as GeoFileLayer);
        }

        public static List<GeoFileLayerViewModel> GetLayersKmlLayers(int fieldId, int cropYear)
        {
            var result = GeoFileLayer.GetLayersKmlLayers(fieldId, cropYear);
            // A null or empty result becomes a new empty list, so callers never receive null.
            if (result != null && result.Count > 0)
                return result.Select(x => new GeoFileLayerViewModel(x)).ToList();

            return new List<GeoFileLayerViewModel>();
        }

        public void Insert()
        {
            
        }

        public void Update()
        {
            
        }

        public void Delete()
        {
            
        }
    }
}
