/*
 * Gathers everything drawn on one grown crop for scouting: the field's paths and benchmark
 * locations for that field and crop year, plus the year-0 field record used for the cf field id.
 * All loading happens in the constructor. The properties then expose the loaded data, and
 * IsInteresting tells whether there is anything to show.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Mitevex.Core.DataModel;

namespace CalraTro
{
    public class MitevexFieldScouting
    {
        #region Member Variables

        private readonly FieldDetail _field;
        private readonly FieldDetail _grownCrop;
        /// <summary>
        /// Starts as an empty set so that Paths and IsInteresting still work when the path query
        /// returns null.
        /// </summary>
        private readonly MitevexFieldPaths _paths = new MitevexFieldPaths();
        private readonly List<MitevexFieldBenchmarkLocation> _benchmarks = new List<MitevexFieldBenchmarkLocation>();

        #endregion

        #region Constructors

        public MitevexFieldScouting(FieldDetail grownCrop)
        {
            if (grownCrop == null)
            {
                throw new ArgumentNullException("grownCrop");
            }

            _grownCrop = grownCrop;
            // The field record is looked up with crop year 0, while the grown crop keeps its own
            // year.
            _field = FieldDetail.GetByIdAndYear(grownCrop.fld_id, 0);

            List<FieldPath> paths = new FieldPath().GetByFieldId(grownCrop.fld_id, grownCrop.fld_crop_year);

            if (paths != null)
            {
                _paths = new MitevexFieldPaths(paths);
            }

            List<FieldBenchmarkLocation> benchmarks = FieldBenchmarkLocation.GetByFieldId(grownCrop.fld_id, grownCrop.fld_crop_year);
            if (benchmarks != null)
            {
                foreach (var benchmark in benchmarks)
                {
                    _benchmarks.Add(new MitevexFieldBenchmarkLocation(benchmark));
                }
            }
        }

        #endregion

        #region Properties

        public Int32 MitevexGrownCropId
        {
            get
            {
                return _grownCrop.fld_id;
            }
        }

        public Int32 MitevexCropYear
        {
            get
            {
                return _grownCrop.fld_crop_year;
            }
        }

        public Int64? CfFieldId
        {
            get
            {
                // Null when the year-0 lookup found no field record.
                return _field == null ? null : _field.fld_cf_fld_id;
            }
        }

        public Int64? CfGrownCropId
        {
            get
            {
                return _grownCrop == null ? null : _grownCrop.fld_cf_fld_id;
            }
        }

        public List<MitevexFieldBenchmarkLocation> Benchmarks
        {
            get
            {
                // Returns the live list, so changes made by callers are seen here and by
                // IsInteresting.
                return _benchmarks;
            }
        }

        public MitevexFieldPaths Paths
        {
            get
            {
                return _paths;
            }
        }

        #endregion

        #region Public Methods

        public Boolean IsInteresting()
        {
            // True when there is at least one benchmark or path; for example, two polygons and no
            // benchmarks still count.
            return ((_benchmarks != null && _benchmarks.Any()) ||
                    (_paths != null &&
                     (_paths.Polylines.Any() ||
                      _paths.Polygons.Any())));
        }

        #endregion
    }
}
