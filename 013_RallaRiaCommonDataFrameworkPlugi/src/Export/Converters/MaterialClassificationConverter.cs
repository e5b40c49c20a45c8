/*
 * Maps the framework's nullable MaterialClassification onto the model enum of the same name.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters
{
    using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
    
    using AGMaterialClassification = RallaRia.CommonDataFramework.ObjectModel.Setup.MaterialClassification;
    
    public static class MaterialClassificationConverter
    {
        public static MaterialClassification? Convert(AGMaterialClassification? materialClassification)
        {
            // A null input stays null instead of becoming None.
            if (materialClassification == null)
            {
                return null;
            }

            // The default for any input value other than Liquid, Dry or Gas. Such values come back
            // as None, never null.
            var jdMaterialClassification = MaterialClassification.None;

            switch (materialClassification)
            {
                case AGMaterialClassification.Liquid:
                    jdMaterialClassification = MaterialClassification.Liquid;
                    break;
                case AGMaterialClassification.Dry:
                    jdMaterialClassification = MaterialClassification.Dry;
                    break;
                case AGMaterialClassification.Gas:
                    jdMaterialClassification = MaterialClassification.Gas;
                    break;
            }

            return jdMaterialClassification;
        }
    }
}
