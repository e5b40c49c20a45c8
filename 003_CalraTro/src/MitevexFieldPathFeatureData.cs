/*
 * Path feature data with a display style. It defaults to type "Feature" with a white stroke and a
 * white fill at 0.3 opacity.
 */
using System;

namespace CalraTro
{
    public class MitevexFieldPathFeatureData : MitevexFeatureData
    {
        #region Constructors

        public MitevexFieldPathFeatureData()
        {
            // Values present in stored JSON replace these defaults when the object is
            // deserialized.
            Properties = new MitevexFieldPathFeatureProperties
            {
                Fill = "#FFFFFF", 
                FillOpacity = "0.3", 
                Stroke = "#FFFFFF"
            };
            Type = "Feature";
        }

        #endregion

        #region Properties

        public MitevexFieldPathFeatureProperties Properties { get; set; }

        #endregion
    }
}
