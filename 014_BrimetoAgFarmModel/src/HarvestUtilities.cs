/*
 * Turns harvest samples into yield figures and totals. CreateHarvestValues pulls readings from a
 * Sample by sensor type. CalculateValues derives the missing readings from each other and adds
 * dry-basis mass and yield through DryHarvestValue. CalculateTotals runs every sample of a Task's
 * or Session's data sets through that chain into one HarvestStats. dryMoisture is the target
 * moisture on a 0–100 scale and is passed unchanged down the chain.
 */
using System.Linq;

namespace Brimeto.Ag.FarmModel
{
    public static class HarvestUtilities
    {
        /// <summary>
        /// Keeps dry matter constant: wet × (100 − actual) / (100 − dry). NaN, infinite or
        /// out-of-range inputs return wetValue unchanged instead of failing. Example: 1000 at 20
        /// moisture dried to 15 gives 1000 × 80 / 85 ≈ 941.2.
        /// </summary>
        public static double DryHarvestValue(double wetValue, double actualMoisture, double dryMoisture)
        {
            const double MinMoisture = 0;
            const double MaxMoisture = 100;

            if (double.IsInfinity(wetValue) || double.IsNaN(wetValue))
            {
                return wetValue;
            }

            if (double.IsInfinity(actualMoisture) ||
                double.IsNaN(actualMoisture) ||
                actualMoisture < MinMoisture ||
                actualMoisture > MaxMoisture)
            {
                return wetValue;
            }

            // Unlike actualMoisture, dryMoisture may not be 100, because 100 − dryMoisture is the
            // divisor.
            if (double.IsInfinity(dryMoisture) ||
                double.IsNaN(dryMoisture) ||
                dryMoisture < MinMoisture ||
                dryMoisture >= MaxMoisture)
            {
                return wetValue;
            }

            // Values already at or below the target moisture are never scaled up.
            if (actualMoisture <= dryMoisture)
            {
                return wetValue;
            }

            return wetValue * (MaxMoisture - actualMoisture) / (MaxMoisture - dryMoisture);
        }

        /// <summary>
        /// Each step runs only when its target is null and its inputs exist, so logged readings are
        /// never overwritten, and every division skips a zero divisor. The order matters: distance,
        /// width and area come first because speed and wet yield divide by them.
        /// </summary>
        public static HarvestValues CalculateValues(Sample sample, double dryMoisture)
        {
            var result = CreateHarvestValues(sample);

            // Distance prefers area ÷ width and falls back to speed × duration. Example: area 50
            // and width 10 give distance 5.
            if (result.Distance == null && result.Area != null && result.Width != null && result.Width != 0)
            {
                result.Distance = result.Area / result.Width;
            }
            else if (result.Distance == null && result.Speed != null && result.Duration != null)
            {
                result.Distance = result.Speed * result.Duration;
            }

            if (result.Width == null && result.Area != null && result.Distance != null && result.Distance != 0)
            {
                result.Width = result.Area / result.Distance;
            }

            // Area must be filled before the wet yield step, which divides by it.
            if (result.Area == null && result.Width != null && result.Distance != null)
            {
                result.Area = result.Width * result.Distance;
            }

            if (result.Speed == null && result.Distance != null && result.Duration != null && result.Duration != 0)
            {
                result.Speed = result.Distance / result.Duration;
            }

            // Flow and wet mass derive from each other over duration. Each step needs the other
            // value present, so at most one of the two fills anything.
            if (result.Flow == null && result.WetMass != null && result.Duration != null && result.Duration != 0)
            {
                result.Flow = result.WetMass / result.Duration;
            }

            if (result.WetMass == null && result.Flow != null && result.Duration != null)
            {
                result.WetMass = result.Flow * result.Duration;
            }

            if (result.WetMassYield == null && result.WetMass != null && result.Area != null && result.Area != 0)
            {
                result.WetMassYield = result.WetMass / result.Area;
            }

            // Dry values come only from this block, since CreateHarvestValues never sets them;
            // with no moisture reading they stay null.
            if (result.Moisture != null)
            {
                if (result.DryMass == null && result.WetMass != null)
                {
                    result.DryMass = DryHarvestValue(result.WetMass.Value, result.Moisture.Value, dryMoisture);
                }

                if (result.DryMassYield == null && result.WetMassYield != null)
                {
                    result.DryMassYield = DryHarvestValue(result.WetMassYield.Value, result.Moisture.Value, dryMoisture);
                }
            }

            return result;
        }

        /// <summary>
        /// For each sensor type, takes the first SampleValue whose sensor has that type. Further
        /// values of that type are ignored, and absent types leave the field null. Mass and
        /// MassYield readings are stored as wet values.
        /// </summary>
        private static HarvestValues CreateHarvestValues(Sample sample)
        {
            var harvestValues = new HarvestValues();

            var sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Duration);

            if (sampleValue != null)
            {
                harvestValues.Duration = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Distance);

            if (sampleValue != null)
            {
                harvestValues.Distance = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Width);

            if (sampleValue != null)
            {
                harvestValues.Width = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Area);
            if (sampleValue != null)
            {
                harvestValues.Area = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Speed);
            if (sampleValue != null)
            {
                harvestValues.Speed = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.GrainFlow);
            if (sampleValue != null)
            {
                harvestValues.Flow = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.GrainMoisture);
            if (sampleValue != null)
            {
                harvestValues.Moisture = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Mass);
            if (sampleValue != null)
            {
                harvestValues.WetMass = sampleValue.SensorUseValue.Value;
            }

            sampleValue = sample.SampleValues
                .FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.MassYield);
            if (sampleValue != null)
            {
                harvestValues.WetMassYield = sampleValue.SensorUseValue.Value;
            }

            return harvestValues;
        }

        /// <summary>
        /// With no sessions or no usable values, each total stays null rather than 0.
        /// </summary>
        public static HarvestStats CalculateTotals(Task task, double dryMoisture)
        {
            var result = new HarvestStats();

            foreach (var session in task.Sessions)
            {
                SessionTotals(session, result, dryMoisture);
            }

            return result;
        }

        public static HarvestStats CalculateTotals(Session session, double dryMoisture)
        {
            var result = new HarvestStats();
            SessionTotals(session, result, dryMoisture);
            return result;
        }

        /// <summary>
        /// Adds into the HarvestStats passed in, so the Task overload can share one across
        /// sessions. A total stays null until a sample supplies that value; null values are
        /// skipped, not counted as 0.
        /// </summary>
        private static void SessionTotals(Session session, HarvestStats totals, double dryMoisture)
        {
            foreach (var dataSet in session.DataSets)
            {
                foreach (var sample in dataSet.Samples)
                {
                    var harvestValues = HarvestUtilities.CalculateValues(sample, dryMoisture);

                    if (harvestValues.Area != null)
                    {
                        totals.Area = totals.Area != null ?
                                        totals.Area + harvestValues.Area :
                                        harvestValues.Area;
                    }

                    if (harvestValues.WetMass != null)
                    {
                        totals.WetMass = totals.WetMass != null ?
                                        totals.WetMass + harvestValues.WetMass :
                                        harvestValues.WetMass;
                    }

                    if (harvestValues.DryMass != null)
                    {
                        totals.DryMass = totals.DryMass != null ?
                                        totals.DryMass + harvestValues.DryMass :
                                        harvestValues.DryMass;
                    }

                    // Only samples with both wet mass and moisture feed the average, so mass
                    // without moisture does not dilute it. Example: 15 at 200 and 25 at 200 give
                    // 8000 over 400, an average of 20.
                    if(harvestValues.WetMass != null && harvestValues.Moisture != null)
                    {
                        var newMoisture = harvestValues.Moisture.Value * harvestValues.WetMass.Value;
                        // Moisture and MoistureWetMass always start together, so checking Moisture
                        // covers both.
                        if(totals.Moisture != null)
                        {
                            totals.Moisture += newMoisture;
                            totals.MoistureWetMass += harvestValues.WetMass;
                        }
                        else
                        {
                            totals.Moisture = newMoisture;
                            totals.MoistureWetMass = harvestValues.WetMass;
                        }
                    }
                }
            }
        }
    }
}
