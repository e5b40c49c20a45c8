using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A recorded sequence of implement functions.
    /// </summary>
    public class SequenceDefinition : UniqueEntity
    {
        public List<FunctionDefinition> FunctionDefinitions { get; set; }
    }
}
