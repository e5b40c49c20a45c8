/*
 * Describes one driver class for COM. FODDDescriptions builds it from a type and its
 * FODMDescriptionAttribute, and the attribute supplies the key, name, filter and description. The
 * type's ProgId attribute gives ProgID, and an interface search sets IsFODD and IsPublisher.
 */
namespace BraviTor
{
    using MapShots.COM.FODM;
    using System;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ProgId("BraviTor.Description")]
    [Guid("4FBFA897-2EB0-4B5D-96B2-A55CA8BB0123")]
    [ComVisible(true)]
    public class FODDDescription : IfoFODDDescription2
    {
        internal FODDDescription(Type type, FODMDescriptionAttribute fodmAttr)
        {
            Type = type;
            Key = fodmAttr.Key;
            Name = fodmAttr.Name;
            DataFilter = fodmAttr.DataFilter;
            Description = fodmAttr.Description;
            ProgID = Helper.GetProgID(type);
            // Both flags are stored boxed as object, and the instantiate methods unbox them as
            // bool.
            IsFODD = Helper.HasInterface<IfoFODD>(type);
            IsPublisher = Helper.HasInterface<IfoPublisher>(type);
        }
        public Type Type { get; set; }
        public FODM_DataFilters DataFilter { get; set; }
        public string Description { get; set; }
        public object IsFODD { get; set; }
        public object IsPublisher { get; set; }

        public string Key { get; set; }

        public string Name { get; set; }

        public string ProgID { get; set; }
    }
}
