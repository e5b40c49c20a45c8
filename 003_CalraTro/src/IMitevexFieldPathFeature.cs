using System;

namespace CalraTro
{
    /// <summary>
    /// Common shape of field paths and report paths, so both can sit in one MitevexFieldPaths list.
    /// </summary>
    public interface IMitevexFieldPathFeature
    {
        #region Properties

        String RowId { get; set; }
        Byte[] RowVersion { get; set; }
        Int32 Id { get; set; }
        String Name { get; set; }
        MitevexFieldPathFeatureData Data { get; set; }

        #endregion

        #region Visible Methods

        Boolean IsSimilar(IMitevexFieldPathFeature compare);

        void InsertOrUpdate();

        #endregion
    }
}
