/*
 * Pairs values from the RCD chemical, fertilizer, machine and implement enums with fixed Guids,
 * exposed as predefined static instances. Each instance keeps its enum value boxed as an object
 * next to its Id. GetEnum<T> lets callers get that value back only when they ask for its exact
 * enum type. Instances are built through the private Create factory, which sets both the private
 * field and the privately settable Id.
 */
using RallaRia.EIC.Models.RCD.Enums;
using System;

namespace Brimeto.Ag.FarmModel.RallaRia
{
    internal class JDOutOfBoxType
    {
        public static readonly JDOutOfBoxType ChemicalType_Additive = 
            Create(ChemicalType.Additive, new Guid("CDD99744-8A85-4215-8756-215A45A554C8"));

        public static readonly JDOutOfBoxType ChemicalType_Carrier =
            Create(ChemicalType.Carrier, new Guid("3C6CB8E5-3416-40DA-AE1F-E683A028AC0E"));

        public static readonly JDOutOfBoxType ChemicalType_Fungicide =
            Create(ChemicalType.Fungicide, new Guid("7C1D277E-C1B0-4a76-94E1-AC53A630F4B1"));

        public static readonly JDOutOfBoxType ChemicalType_GrowthRegulator =
            Create(ChemicalType.Growth_Regulator, new Guid("E443333A-E60B-4363-87F8-ACC7FCD4ECA5"));

        public static readonly JDOutOfBoxType ChemicalType_Herbicide =
            Create(ChemicalType.Herbicide, new Guid("CA0687E8-8C87-4bac-8F65-20B124B82A70"));

        public static readonly JDOutOfBoxType ChemicalType_Insecticide =
            Create(ChemicalType.Insecticide, new Guid("FB436E9C-2B11-43b4-8FE8-A5E69CD4BD44"));

        public static readonly JDOutOfBoxType ChemicalType_NitrogenStabilizer =
            Create(ChemicalType.NitrogenStabilizer, new Guid("077DF20C-74E9-43e4-A9FC-E3C666CAE578"));

        public static readonly JDOutOfBoxType FertilizerType_Fertilizer =
            Create(FertilizerType.Fertilizer, new Guid("FD2BFE9D-51C6-46F4-98EF-D2A02D7859EA"));

        public static readonly JDOutOfBoxType FertilizerType_Manure =
            Create(FertilizerType.Manure, new Guid("EB2BE46E-8876-44D4-9A05-5E2E874A8598"));

        public static readonly JDOutOfBoxType MachineType_Tractor =
            Create(MachineType.Tractor, new Guid("82115264-9385-460c-BFBE-177A59445FD9"));

        /// <summary>
        /// Unknown machine and implement values map to the Other entries.
        /// </summary>
        public static readonly JDOutOfBoxType MachineType_Other =
            Create(MachineType.Unknown, new Guid("502355A9-53FA-4b08-99E6-EC1F5AEFAB31"));

        public static readonly JDOutOfBoxType ImplementType_Other =
            Create(ImplementType.Unknown, new Guid("BCB321B9-521D-4761-9E64-F59816A2AB6B"));

        public Guid Id { get; private set; }

        /// <summary>
        /// Boxed enum value; its runtime type decides which T GetEnum accepts.
        /// </summary>
        private object _enumValue;

        private static JDOutOfBoxType Create(object enumValue, Guid guidValue)
        {
            return new JDOutOfBoxType
            {
                _enumValue = enumValue,
                Id = guidValue
            };
        }

        /// <summary>
        /// Returns the stored value only when T is exactly its enum type, otherwise null. For
        /// example, FertilizerType_Manure.GetEnum&lt;FertilizerType&gt;() yields Manure, while
        /// GetEnum&lt;ChemicalType&gt;() yields null.
        /// </summary>
        public T? GetEnum<T>()
            where T : struct
        {
            T? enumValue = null;

            // Exact type comparison, so a different enum with the same underlying number does not
            // match.
            if(_enumValue.GetType() == typeof(T))
            {
                // The unboxing cast succeeds because the runtime type was just checked to equal T.
                enumValue = (T)_enumValue;
            }

            return enumValue;
        }
    }
}
