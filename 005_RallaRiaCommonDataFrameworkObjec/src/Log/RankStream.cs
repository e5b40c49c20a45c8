using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Log
{
    /// <summary>
    /// The positions a rank logged over time.
    /// </summary>
    public class RankStream
    {
        public uint Id { get; set; }

        public IEnumerable<RankItem> DataItems { get; set; }
    }
}
