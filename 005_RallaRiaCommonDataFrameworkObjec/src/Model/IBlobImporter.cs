using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel
{
    /// <summary>
    /// Imports logged data that arrives as binary messages instead of a card.
    /// </summary>
    public interface IBlobImporter
    {
        IDataModel Import(byte[] sessionContext, byte[] dataChunk, ImportSettings importSettings = null);

        IDataModel Import(byte[] sessionContext, List<byte[]> dataChunks, ImportSettings importSettings = null);
    }
}
