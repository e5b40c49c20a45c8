/*
 * Maps an AgLVMessageID to a dimension type and a multiplier, then uses them to turn a raw message
 * value into a number in the current unit mode. GetConversionValues first picks a branch by
 * message type. VersaComponentStructure and VersaComponent messages are matched on their DDI
 * number, LegacyVersaComponent4 messages on their legacy value type, and any other type keeps the
 * Dimensionless, 1.0 defaults. The same DDI can get a different multiplier in each branch, so the
 * message type decides the scale as much as the DDI does. GetValue calls GetConversionValues,
 * multiplies by the factor, and hands the product and the dimension type to
 * UnitsConverter.ConvertToMode.
 */
using AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    /// <summary>
    /// Holds no state and both methods are static. GetConversionValues depends only on the message
    /// ID it receives. GetValue also depends on whatever mode UnitsConverter.ConvertToMode converts
    /// to.
    /// </summary>
    internal static class MessageIdConverter
    {
        /// <summary>
        /// Returns the pair through out parameters rather than a return value, so callers such as
        /// GetValue declare both locals and read them after the call. The lookup is a two-level
        /// choice: the if/else chain on msgID.MessageType picks one switch, and that switch picks
        /// the case. A message that matches no branch or no case still returns normally with the
        /// defaults, and nothing is thrown. A caller that must tell unknown IDs apart has to test
        /// for Dimensionless with 1.0 itself, and known cases such as CurrentSectionState give that
        /// same pair.
        /// </summary>
        public static void GetConversionValues(
                            AgLVMessageID msgID,
                            out UnitsConverter.DimensionType dimType,
                            out double scaleFactor)
        {
            // --- Here, dimType and scaleFactor are initialized to passthru values in case we miss
            // --- a very unlikely message type
            dimType = UnitsConverter.DimensionType.Dimensionless;
            // Both out parameters are assigned before any branch runs, which meets C#'s rule that
            // out parameters be definitely assigned on every path. This is what lets the default
            // cases and the unmatched message types simply break without setting anything.
            scaleFactor = 1.0;

            // --- Setting the dimension type tells us what it IS, while the scale factors tells us
            // --- how much it needs to scale to convert to base units.
            if (msgID.MessageType == AgLVMessageIDType.VersaComponentStructure)
            {
                // DDIValue is compared against MessageDDI members cast to ushort, because case
                // labels must be constants of the switched type. C# rejects two case labels with
                // the same value, so a new case whose MessageDDI member shares a number with an
                // existing one will not compile. The factors here are mostly fractions or small
                // multipliers, unlike the VersaComponent branch below, which uses 1 or 10000 for
                // the same DDIs.
                switch (msgID.DDIValue)
                {
                    // Both volume rate commands share VolumeLiquidPerArea and 0.0001, so a raw
                    // 25000 becomes 25000 × 0.0001 = 2.5 before mode conversion. The
                    // VersaComponent branch would turn the same raw 25000 into 250000000.
                    case (ushort)MessageDDI.ConstantRateCommand:    // Target Rate output message ID
                        dimType = UnitsConverter.DimensionType.VolumeLiquidPerArea;
                        scaleFactor = 0.0001;
                        break;
                    case (ushort)MessageDDI.TargetRateCommand:      // Target Rate input message ID
                        dimType = UnitsConverter.DimensionType.VolumeLiquidPerArea;
                        scaleFactor = 0.0001;
                        break;
                    // The _L rate commands are classed as MassPerArea and scaled by 0.01, so a raw
                    // 350 becomes 3.5.
                    case (ushort)MessageDDI.TargetRateCommand_L:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 0.01;
                        break;
                    case (ushort)MessageDDI.ConstantRateCommand_L:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 0.01;
                        break;
                    // Seed rate commands are multiplied up rather than down, so a raw 3200 becomes
                    // 32000 SeedCountPerArea.
                    case (ushort)MessageDDI.TargetRateCommand_S:    // Target Rate output message ID
                        dimType = UnitsConverter.DimensionType.SeedCountPerArea;
                        scaleFactor = 10.0;
                        break;
                    case (ushort)MessageDDI.ConstantRateCommand_S:  // Target Rate input message ID
                        dimType = UnitsConverter.DimensionType.SeedCountPerArea;
                        scaleFactor = 10.0;
                        break;
                    // Speed and MachineSpeed and their _L variants all use 1E-6 but differ in
                    // dimension: the plain pair is VolumePerTime and the _L pair is MassPerTime. A
                    // raw 2500000 gives 2.5 in either case, and only the dimension passed to
                    // ConvertToMode changes.
                    case (ushort)MessageDDI.Speed:                  // Secondary output ID for section speed
                        dimType = UnitsConverter.DimensionType.VolumePerTime;
                        scaleFactor = 1E-6;
                        break;
                    case (ushort)MessageDDI.MachineSpeed:
                        dimType = UnitsConverter.DimensionType.VolumePerTime;
                        scaleFactor = 1E-6;
                        break;
                    case (ushort)MessageDDI.Speed_L:
                        dimType = UnitsConverter.DimensionType.MassPerTime;
                        scaleFactor = 1E-6;
                        break;
                    case (ushort)MessageDDI.MachineSpeed_L:
                        dimType = UnitsConverter.DimensionType.MassPerTime;
                        scaleFactor = 1E-6;
                        break;
                    // The seed speed pair is the one speed group scaled up, by 1000, so a raw 4
                    // becomes 4000 SeedCountPerTime.
                    case (ushort)MessageDDI.Speed_S:
                        dimType = UnitsConverter.DimensionType.SeedCountPerTime;
                        scaleFactor = 1000;
                        break;
                    case (ushort)MessageDDI.MachineSpeed_S:
                        dimType = UnitsConverter.DimensionType.SeedCountPerTime;
                        scaleFactor = 1000;
                        break;
                    // All six section and subsection length and row-width DDIs, with or without
                    // the _Metric suffix, get Length and 1E-3. The metric and non-metric members
                    // are therefore treated identically here, and a raw 762 becomes 0.762.
                    case (ushort)MessageDDI.SubSectionLength:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.SectionLength:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.SectionRowWidth:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.SubSectionLength_Metric:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.SectionLength_Metric:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.SectionRowWidth_Metric:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1E-3;
                        break;
                    // The plain and _US product volume and mass totals all use 1E-3 and differ
                    // only in VolumeLiquid versus Mass.
                    case (ushort)MessageDDI.CurrentProductVolume:
                        dimType = UnitsConverter.DimensionType.VolumeLiquid;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.CurrentProductVolume_US:
                        dimType = UnitsConverter.DimensionType.VolumeLiquid;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.CurrentProductMass:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1E-3;
                        break;
                    case (ushort)MessageDDI.CurrentProductMass_US:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1E-3;
                        break;
                    // Section and subsection states get the same values as the defaults, so these
                    // cases only mark them as known DDIs. Removing them would not change any
                    // output.
                    case (ushort)MessageDDI.CurrentSectionState:
                        dimType = UnitsConverter.DimensionType.Dimensionless;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentSubSectionState:
                        dimType = UnitsConverter.DimensionType.Dimensionless;
                        scaleFactor = 1;
                        break;
                    // From here down to CurrentProductSeeds, every case except WorkingWidth,
                    // CoveragePersection, VolumetricFlowLiquid and MassFlow uses factor 1, so only
                    // the dimension type is set.
                    case (ushort)MessageDDI.CurrentProductVolume_L:
                        dimType = UnitsConverter.DimensionType.VolumeLiquid;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.LifetimeProductMass:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.LifetimeProductSeeds:
                        dimType = UnitsConverter.DimensionType.SeedCount;
                        scaleFactor = 1;
                        break;
                    // WorkingWidth is the only DDI in this branch scaled by 10. The VersaComponent
                    // branch keeps the same VolumePerArea dimension but uses 1.
                    case (ushort)MessageDDI.WorkingWidth:
                        dimType = UnitsConverter.DimensionType.VolumePerArea;
                        scaleFactor = 10;
                        break;
                    case (ushort)MessageDDI.CoveragePersection:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 1E-2;
                        break;
                    case (ushort)MessageDDI.VolumetricFlowLiquid:
                        dimType = UnitsConverter.DimensionType.VolumeLiquidPerTime;
                        scaleFactor = 1E-3;
                        break;
                    // MassFlow uses 1E-6, so a raw 1500000 becomes 1.5 MassPerTime.
                    // VolumetricFlowLiquid above uses 1E-3 instead.
                    case (ushort)MessageDDI.MassFlow:
                        dimType = UnitsConverter.DimensionType.MassPerTime;
                        scaleFactor = 1E-6;
                        break;
                    case (ushort)MessageDDI.SeedFlow:
                        dimType = UnitsConverter.DimensionType.SeedCountPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductVolume_ML:
                        dimType = UnitsConverter.DimensionType.Volume;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductMass_KG:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductSeeds:
                        dimType = UnitsConverter.DimensionType.SeedCount;
                        scaleFactor = 1;
                        break;
                    // EffectRatio is a Percentage scaled by 0.0001, so a raw 7500 becomes 0.75.
                    case (ushort)MessageDDI.EffectRatio:
                        dimType = UnitsConverter.DimensionType.Percentage;
                        scaleFactor = 0.0001;
                        break;
                    // This case and the three after it have no case of their own in the
                    // VersaComponent switch. There, these members get no dedicated mapping.
                    // Speed_L_MS is set to MassPerArea with 0.01, unlike Speed_L above, which is
                    // MassPerTime with 1E-6.
                    case (ushort)MessageDDI.Speed_L_MS:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 0.01;
                        break;
                    case (ushort)MessageDDI.MachineSpeed_L_MS:
                        dimType = UnitsConverter.DimensionType.MassPerTime;
                        scaleFactor = 1E-6;
                        break;
                    case (ushort)MessageDDI.CurrentProductMass_MG:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.EffectRatio_MS:
                        dimType = UnitsConverter.DimensionType.Percentage;
                        scaleFactor = 0.0001;
                        break;
                    // Unmatched DDIs land here and keep the defaults set at the top of the method.
                    // GetValue then multiplies them by 1.0 and converts them as Dimensionless.
                    default:
                        // --- Any other message type is currently not supported format
                        // --- Do not implement new message IDs here unless you are 100%
                        // --- sure they are in compliant VersaComponentStructure messages
                        break;
                }
            }
            else if (msgID.MessageType == AgLVMessageIDType.VersaComponent)
            {
                // Covers the same DDIs as the branch above, except the four _MS/_MG members, and
                // adds the literal 60000. The factor is 10000 for every rate command and 1 for
                // everything else, so only the rate commands change in magnitude. Dimension types
                // match the structure branch case by case.
                switch (msgID.DDIValue)
                {
                    // All six rate commands share 10000, whatever their liquid, mass or seed
                    // dimension, so a raw 2.5 becomes 25000 before mode conversion.
                    case (ushort)MessageDDI.ConstantRateCommand:    // Target Rate output message ID
                        dimType = UnitsConverter.DimensionType.VolumeLiquidPerArea;
                        scaleFactor = 10000;
                        break;
                    case (ushort)MessageDDI.TargetRateCommand:      // Target Rate input message ID
                        dimType = UnitsConverter.DimensionType.VolumeLiquidPerArea;
                        scaleFactor = 10000;
                        break;
                    case (ushort)MessageDDI.TargetRateCommand_L:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 10000;
                        break;
                    case (ushort)MessageDDI.ConstantRateCommand_L:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 10000;
                        break;
                    case (ushort)MessageDDI.TargetRateCommand_S:    // Target Rate output message ID
                        dimType = UnitsConverter.DimensionType.SeedCountPerArea;
                        scaleFactor = 10000;
                        break;
                    case (ushort)MessageDDI.ConstantRateCommand_S:  // Target Rate input message ID
                        dimType = UnitsConverter.DimensionType.SeedCountPerArea;
                        scaleFactor = 10000;
                        break;
                    // From here on the factor is 1, so GetValue passes the raw number straight to
                    // ConvertToMode with the chosen dimension.
                    case (ushort)MessageDDI.Speed:                  // Secondary output ID for section speed
                        dimType = UnitsConverter.DimensionType.VolumePerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.MachineSpeed:
                        dimType = UnitsConverter.DimensionType.VolumePerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.Speed_L:
                        dimType = UnitsConverter.DimensionType.MassPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.MachineSpeed_L:
                        dimType = UnitsConverter.DimensionType.MassPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.Speed_S:
                        dimType = UnitsConverter.DimensionType.SeedCountPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.MachineSpeed_S:
                        dimType = UnitsConverter.DimensionType.SeedCountPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.SubSectionLength:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.SectionLength:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.SectionRowWidth:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.SubSectionLength_Metric:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.SectionLength_Metric:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.SectionRowWidth_Metric:
                        dimType = UnitsConverter.DimensionType.Length;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductVolume:
                        dimType = UnitsConverter.DimensionType.VolumeLiquid;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductVolume_US:
                        dimType = UnitsConverter.DimensionType.VolumeLiquid;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductMass:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductMass_US:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentSectionState:
                        dimType = UnitsConverter.DimensionType.Dimensionless;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentSubSectionState:
                        dimType = UnitsConverter.DimensionType.Dimensionless;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductVolume_L:
                        dimType = UnitsConverter.DimensionType.VolumeLiquid;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.LifetimeProductMass:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.LifetimeProductSeeds:
                        dimType = UnitsConverter.DimensionType.SeedCount;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.WorkingWidth:
                        dimType = UnitsConverter.DimensionType.VolumePerArea;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CoveragePersection:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.VolumetricFlowLiquid:
                        dimType = UnitsConverter.DimensionType.VolumeLiquidPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.MassFlow:
                        dimType = UnitsConverter.DimensionType.MassPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.SeedFlow:
                        dimType = UnitsConverter.DimensionType.SeedCountPerTime;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductVolume_ML:
                        dimType = UnitsConverter.DimensionType.Volume;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductMass_KG:
                        dimType = UnitsConverter.DimensionType.Mass;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.CurrentProductSeeds:
                        dimType = UnitsConverter.DimensionType.SeedCount;
                        scaleFactor = 1;
                        break;
                    case (ushort)MessageDDI.EffectRatio:
                        dimType = UnitsConverter.DimensionType.Percentage;
                        scaleFactor = 1;
                        break;
                    #region Support for messages from VC v1.7
                    // This label is a plain number, not a MessageDDI member, so it is matched
                    // against DDIValue directly. It must stay distinct from every enum value cast
                    // above, or the switch will not compile. It maps to SeedCount with factor 1.
                    case 60000: // SeedMeter seedingOuputDensity DDI (v1.8 version of the message)
                        dimType = UnitsConverter.DimensionType.SeedCount;
                        scaleFactor = 1;
                        break;
                    #endregion
                    // Unlisted VersaComponent DDIs keep the defaults here. That includes the four
                    // _MS/_MG members, which have no case in this switch.
                    default:
                        // --- Any other message type is currently not supported format
                        // --- Do not implement new message IDs here unless you are 100%
                        // --- sure they are in compliant VersaComponent messages
                        break;
                }
            }
            else if (msgID.MessageType == AgLVMessageIDType.LegacyVersaComponent4)
            {
                // Legacy messages are keyed on MessageValueType rather than DDIValue, so the DDI
                // number of a LegacyVersaComponent4 message plays no part in the lookup. Several
                // labels stacked over one body share its values. C# allows this only because the
                // labels have no statements between them.
                switch (msgID.MessageValueType)
                {
                    #region Angle
                    // DriveShaftAngle is the only PlaneAngle case and passes through at factor 1.
                    case AgLVLegacyMessageValueType.DriveShaftAngle:
                        dimType = UnitsConverter.DimensionType.PlaneAngle;
                        scaleFactor = 1;
                        break;
                    #endregion
                    #region Temperature
                    case AgLVLegacyMessageValueType.EngineCoolantTemperature:
                    case AgLVLegacyMessageValueType.OilTemperature:
                        dimType = UnitsConverter.DimensionType.Temperature;
                        scaleFactor = 1;
                        break;
                    #endregion
                    #region Dimensionless
                    // These seven value types get the same values as the defaults. They differ
                    // from an unlisted type only in being named here.
                    case AgLVLegacyMessageValueType.AirPressureCurrent:
                    case AgLVLegacyMessageValueType.AirPressureDesired:
                    case AgLVLegacyMessageValueType.AirPressureScaled:
                    case AgLVLegacyMessageValueType.OilPressureScaledThrottle:
                    case AgLVLegacyMessageValueType.KnockSensorAngleScaled:
                    case AgLVLegacyMessageValueType.BatteryVoltage:
                    case AgLVLegacyMessageValueType.StatusCode:
                        dimType = UnitsConverter.DimensionType.Dimensionless;
                        scaleFactor = 1;
                        break;
                    #endregion
                    #region Rate
                    // PressurizedSectionRate is the only legacy rate and uses 10000, the same
                    // factor as the VersaComponent rate commands, so a raw 0.02 becomes 200
                    // MassPerArea.
                    case AgLVLegacyMessageValueType.PressurizedSectionRate:
                        dimType = UnitsConverter.DimensionType.MassPerArea;
                        scaleFactor = 10000;
                        break;
                    #endregion
                    #region Pressures
                    case AgLVLegacyMessageValueType.CruisePressure:
                    case AgLVLegacyMessageValueType.RegulatedPressure:
                    case AgLVLegacyMessageValueType.SystemPressure:
                    case AgLVLegacyMessageValueType.FuelPressure:
                        dimType = UnitsConverter.DimensionType.Pressure;
                        scaleFactor = 1;
                        break;
                    // OilPressure is set apart from the other pressures by a 98.0638 multiplier,
                    // so a raw 2 becomes 196.1276 before mode conversion. FuelPressure at a raw 2
                    // stays 2.
                    case AgLVLegacyMessageValueType.OilPressure:
                        dimType = UnitsConverter.DimensionType.Pressure;
                        scaleFactor = 98.0638;
                        break;
                    #endregion
                    #region Angular Velocities
                    // These five value types share AngularVelocity at factor 1.
                    case AgLVLegacyMessageValueType.EngineSpeed:
                    case AgLVLegacyMessageValueType.DriveShaftSpeed:
                    case AgLVLegacyMessageValueType.SteerShaftSpeed:
                    case AgLVLegacyMessageValueType.PressurizeValueAirPressure:
                    case AgLVLegacyMessageValueType.FanSpeed:
                        dimType = UnitsConverter.DimensionType.AngularVelocity;
                        scaleFactor = 1;
                        break;
                    #endregion
                    #region New Gen4 Job Stats (Values in milliliters)
                    // SectionProductVolume is multiplied by 1000, so a raw 1.5 becomes 1500
                    // Volume.
                    case AgLVLegacyMessageValueType.SectionProductVolume:
                        dimType = UnitsConverter.DimensionType.Volume;
                        scaleFactor = 1000;
                        break;
                    // SectionDensity uses the largest factor here, 10000000, so a raw 0.0002
                    // becomes 2000 VolumePerArea.
                    case AgLVLegacyMessageValueType.SectionDensity:
                        dimType = UnitsConverter.DimensionType.VolumePerArea;
                        scaleFactor = 10000000;
                        break;
                    #endregion
                    #region New VCS Reserved Message values
                    // EngineLoad is the only legacy Percentage type and, unlike EffectRatio in the
                    // structure branch, it is not rescaled.
                    case AgLVLegacyMessageValueType.EngineLoad:
                        dimType = UnitsConverter.DimensionType.Percentage;
                        scaleFactor = 1;
                        break;
                    #endregion
                    // Any legacy value type not named above keeps Dimensionless and 1.0.
                    default:
                        // --- Every Legacy Message Value should be taken into account if it has a
                        // --- specific Dimension or ScaleFactor
                        break;
                }
            }
        }

        /// <summary>
        /// Converts a raw message value into a number in the current mode in two steps. It
        /// multiplies by the factor from GetConversionValues, then converts with
        /// UnitsConverter.ConvertToMode using the matched dimension. For example, a
        /// VersaComponentStructure message with DDI MassFlow and raw value 3000000 is scaled to
        /// 3.0, then converted as MassPerTime. An unknown ID still goes through ConvertToMode, as
        /// Dimensionless. Zero stays zero after scaling, and NaN or infinity carry through the
        /// multiplication unchanged.
        /// </summary>
        public static double GetValue(AgLVMessageID msgID, double value)
        {
            // Both locals start unassigned, and the out call below is what gives them values.
            double scaleFactor;
            UnitsConverter.DimensionType dimType;
            GetConversionValues(msgID, out dimType, out scaleFactor);
            // Scaling must come before ConvertToMode because the factors bring the raw number into
            // the units ConvertToMode starts from. Reversing the two steps would multiply an
            // already converted value.
            value *= scaleFactor;
            // --- Convert the value to the current mode now
            value = UnitsConverter.ConvertToMode(dimType, value);

            return value;
        }
    }
}
