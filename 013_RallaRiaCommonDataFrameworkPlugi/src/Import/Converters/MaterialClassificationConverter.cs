/*
 * Converts a card-model material classification to the setup enum by matching member names
 * case-insensitively, and passes null through. A name missing from the target enum makes
 * Enum.Parse throw.
 */
using System;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Converters
{
    public static class MaterialClassificationConverter
    {
        public static MaterialClassification? Convert(CardModel.Models.MaterialClassification? materialClassification)
        {
            if (materialClassification == null)
            {
                return null;
            }

            return (MaterialClassification)Enum.Parse(typeof(MaterialClassification), materialClassification.Value.ToString(), true);
        }
    }
}
