/*
 * Display style of a path: fill colour, fill opacity and stroke colour, all kept as text.
 */
using System;

namespace CalraTro
{
    public class MitevexFieldPathFeatureProperties
    {
        #region Properties

        public String Fill { get; set; }
        public String FillOpacity { get; set; }
        public String Stroke { get; set; }

        #endregion
    }
}
