using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.ObjectModel.Setup
{
    /// <summary>
    /// A list of values the user defined.
    /// </summary>
    public class UserDefinedType : UniqueReferenceEntity
    {
        public UserDefinedType Parent { get; set; }

        public List<UserDefinedTypeInstance> UserDefinedTypeInstances { get; set; }
    }
}
