/*
 * Turns a harvest or forage wet-mass-flow WorkingData into a new yield wet-mass WorkingData whose
 * items hold mass computed as rate times elapsed time divided by 1000. One entry point spreads
 * each reading evenly over a sampling frequency up to an end time; the other sums mass into
 * intervals bounded by consecutive RankStream times. Items come from iterators, so the arithmetic
 * runs whenever the new DataItems is enumerated, while the new WorkingData is attached to the
 * source's working elements at once.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;

namespace RallaRia.CommonDataFramework.ObjectModel.Utilities.Spatial
{
    public class FlowBasedToMassBasedDataConverter : IFlowBasedToMassBasedDataConverter
    {
        private const double MillisecondsToSecondsFactor = 1000.0;
        /// <summary>
        /// Looked up once when the type is first used; milligrams is the fallback when the source
        /// unit has no mass component.
        /// </summary>
        private static readonly UnitOfMeasure MilligramUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures["mg"];
        private static readonly UnitType MassUnitType = UnitSystemManager.Instance.UnitTypes["utMass"];

        /// <summary>
        /// Returns null for any representation other than the two wet-mass flows; a null
        /// samplingFrequency counts as 1.
        /// </summary>
        public WorkingData Convert(WorkingData workingData, int id, long endOfStreamTime, int? samplingFrequency = 1)
        {
            if (workingData.Representation == RepresentationInstanceList.vrHarvestWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, endOfStreamTime, samplingFrequency.GetValueOrDefault(1),
                                            RepresentationInstanceList.vrYieldWetMass);
            }
            if (workingData.Representation == RepresentationInstanceList.vrForageWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, endOfStreamTime, samplingFrequency.GetValueOrDefault(1),
                                            RepresentationInstanceList.vrYieldWetMassForage);
            }
            return null;
        }

        private WorkingData CreateNewWorkingData(WorkingData workingData, int id, long endOfStreamTime,
                                                 int samplingFrequency, VariableRepresentation representation)
        {
            // The mass part of the source rate unit becomes the unit of every produced value and
            // the new Uom.
            UnitOfMeasure massUnitOfMeasure = GetMassUnitOfMeasure(workingData.Uom);

            var yieldWorkingData = new WorkingData
            {
                Active = true,
                AppliedLatency = workingData.AppliedLatency,
                CalibrationDataId = workingData.CalibrationDataId,
                ExpectedLatency = workingData.ExpectedLatency,
                HasData = workingData.HasData,
                Id = id,
                IsControllable = workingData.IsControllable,
                IsProductData = workingData.IsProductData,
                LastModified = workingData.LastModified,
                OffSet = workingData.OffSet,
                Representation = (RallaRia.Representation.RepresentationSystem.Representation)representation,
                ScaleFactor = workingData.ScaleFactor,
                SampleRate = workingData.SampleRate,
                Stream = CreateValueStream(workingData.Stream, massUnitOfMeasure, endOfStreamTime, samplingFrequency, representation),
                Turnout = workingData.Turnout,
                Uom = massUnitOfMeasure.DomainID
            };

            // Runs after construction because each working element must receive a reference to the
            // new WorkingData itself.
            yieldWorkingData.WorkingElements = ModifyAndReturnWorkingElements(workingData, yieldWorkingData);

            return yieldWorkingData;
        }

        /// <summary>
        /// The list is copied but its WorkingElement objects are not, so the source's own elements
        /// gain the new WorkingData; workingData.WorkingElements must be non-null, while an element
        /// with a null WorkingData list starts from an empty one.
        /// </summary>
        private static List<WorkingElement> ModifyAndReturnWorkingElements(WorkingData workingData, WorkingData yieldWorkingData)
        {
            List<WorkingElement> workingElements = workingData.WorkingElements.ToList();
            foreach (WorkingElement workingElement in workingElements)
            {
                List<WorkingData> workingDatas = workingElement.WorkingData == null
                                                ? new List<WorkingData>()
                                                : workingElement.WorkingData.ToList();
                workingDatas.Add(yieldWorkingData);
                workingElement.WorkingData = workingDatas;
            }

            return workingElements;
        }

        private ValueStream CreateValueStream(ValueStream stream, UnitOfMeasure massUnitOfMeasure, long endOfStreamTime,
                                              int samplingFrequency, VariableRepresentation representation)
        {
            // DataItems holds the unstarted iterator from CreateDataItems, so no conversion
            // happens here; a null or empty source stream gives an empty list.
            return stream == null ? null : new ValueStream
            {
                Id = stream.Id,
                DataItems = stream.DataItems == null || !stream.DataItems.Any()
                                ? new List<ValueItem>()
                                : CreateDataItems(stream.DataItems, massUnitOfMeasure, endOfStreamTime, samplingFrequency,
                                                  representation)
            };
        }

        private IEnumerable<ValueItem> CreateDataItems(IEnumerable<ValueItem> valueItems, UnitOfMeasure massUnitOfMeasure,
                                                     long endOfStreamTime, int samplingFrequency, VariableRepresentation representation)
        {
            // A lone reading has no interval to measure, so it becomes one zero-mass item at its
            // own time.
            ValueItem firstItem = valueItems.First();
            if (valueItems.Count() == 1)
            {
                yield return CreateValueItem(massUnitOfMeasure, 0, firstItem.SessionElapsedTime, firstItem.WorkingDataId, representation);
                yield break;
            }

            ValueItem nextItem = valueItems.ElementAt(1);
            long elapsedTime = (nextItem != null ? nextItem.SessionElapsedTime : 0) - firstItem.SessionElapsedTime;

            // The first reading has no predecessor, so it emits samplingFrequency zero-mass items
            // spaced by the gap to the second reading.
            foreach (ValueItem valueItem in CreateValueItems(firstItem, 0, samplingFrequency, elapsedTime, endOfStreamTime, massUnitOfMeasure, representation))
            {
                yield return valueItem;
            }

            var previousValueItem = firstItem;

            foreach (ValueItem currentItem in valueItems.Skip(1))
            {
                // Each later reading's mass covers the time since the previous reading but is
                // placed from its own time onward: readings at 0 ms (rate 5) and 2000 ms (rate 10)
                // with frequency 2 give zeros at 0 and 1000, then 2000 × 10 / 1000 / 2 = 10 at
                // 2000 and 3000.
                elapsedTime = currentItem.SessionElapsedTime - previousValueItem.SessionElapsedTime;
                double valueByFrequency = GetYieldWetMassValue(elapsedTime, currentItem) / samplingFrequency;
                foreach (ValueItem valueItem in CreateValueItems(currentItem, valueByFrequency, samplingFrequency, elapsedTime, endOfStreamTime, massUnitOfMeasure, representation))
                {
                    yield return valueItem;
                }
                previousValueItem = currentItem;
            }
        }

        private static IEnumerable<ValueItem> CreateValueItems(ValueItem currentItem, double valueByFrequency,
                                              int samplingFrequency, long elapsedTime,
                                              long endOfStreamTime, UnitOfMeasure massUnitOfMeasure, VariableRepresentation representation)
        {
            // Steps use integer division, so a 1000 ms gap at frequency 3 steps by 333; a
            // frequency of zero or less emits nothing. An item exactly at endOfStreamTime is kept,
            // and the first one past it ends the sequence.
            for (int i = 0; i < samplingFrequency; i++)
            {
                long sessionElapsedTime = currentItem.SessionElapsedTime + i*(elapsedTime/samplingFrequency);
                if (sessionElapsedTime > endOfStreamTime)
                    yield break;
                yield return CreateValueItem(massUnitOfMeasure, valueByFrequency, sessionElapsedTime, currentItem.WorkingDataId, representation);
            }
        }

        private static ValueItem CreateValueItem(UnitOfMeasure massUnitOfMeasure, double value, long sessionElapsedTime, long workingDataId, VariableRepresentation representation)
        {
            return new ValueItem(0)
            {
                VariableNumber = new VariableNumber(representation, massUnitOfMeasure, value),
                SessionElapsedTime = sessionElapsedTime,
                WorkingDataId = workingDataId
            };
        }

        private double GetYieldWetMassValue(double elapsedTime, ValueItem valueItem)
        {
            // The absolute value ignores the direction of the time difference; 500 ms at a rate of
            // 4 gives 2.
            return (System.Math.Abs(elapsedTime) * valueItem.VariableNumber.SourceValue) / MillisecondsToSecondsFactor;
        }

        private UnitOfMeasure GetMassUnitOfMeasure(string rateUom)
        {
            // A unit that is not composite falls back to milligrams; for a composite, the first
            // component whose scalar unit has the mass unit type wins, otherwise milligrams again.
            var compositeUnitOfMeasure = UnitSystemManager.Instance.UnitOfMeasures[rateUom] as CompositeUnitOfMeasure;
            if (compositeUnitOfMeasure == null)
                return MilligramUnitOfMeasure;

            foreach (var component in compositeUnitOfMeasure.Components)
            {
                var unitOfMeasure =
                    UnitSystemManager.Instance.UnitOfMeasures[component.Unit.DomainID]
                    as ScalarUnitOfMeasure;

                if (unitOfMeasure != null)
                    if (unitOfMeasure.UnitType == MassUnitType)
                        return unitOfMeasure;
            }

            return MilligramUnitOfMeasure;
        }

        /// <summary>
        /// Same representation choice as the other overload, but mass is grouped into intervals
        /// between consecutive rank times.
        /// </summary>
        public WorkingData Convert(WorkingData workingData, int id, RankStream stream)
        {
            if (workingData.Representation == RepresentationInstanceList.vrHarvestWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, stream,
                                            RepresentationInstanceList.vrYieldWetMass);
            }
            if (workingData.Representation == RepresentationInstanceList.vrForageWetMassFlow)
            {
                return CreateNewWorkingData(workingData, id, stream, RepresentationInstanceList.vrYieldWetMassForage);
            }
            return null;
        }

        private WorkingData CreateNewWorkingData(WorkingData workingData, int id, RankStream stream, VariableRepresentation representation)
        {
            UnitOfMeasure massUnitOfMeasure = GetMassUnitOfMeasure(workingData.Uom);

            var yieldWorkingData = new WorkingData
            {
                Active = true,
                AppliedLatency = workingData.AppliedLatency,
                CalibrationDataId = workingData.CalibrationDataId,
                ExpectedLatency = workingData.ExpectedLatency,
                HasData = workingData.HasData,
                Id = id,
                IsControllable = workingData.IsControllable,
                IsProductData = workingData.IsProductData,
                LastModified = workingData.LastModified,
                OffSet = workingData.OffSet,
                Representation = (RallaRia.Representation.RepresentationSystem.Representation)representation,
                ScaleFactor = workingData.ScaleFactor,
                SampleRate = workingData.SampleRate,
                Stream = CreateValueStream(workingData.Stream, massUnitOfMeasure, stream, representation),
                Turnout = workingData.Turnout,
                Uom = massUnitOfMeasure.DomainID
            };

            yieldWorkingData.WorkingElements = ModifyAndReturnWorkingElements(workingData, yieldWorkingData);

            return yieldWorkingData;
        }

        private ValueStream CreateValueStream(ValueStream stream, UnitOfMeasure massUnitOfMeasure, RankStream rankStream, VariableRepresentation representation)
        {
            if (stream == null)
                return null;
            return new ValueStream
            {
                Id = stream.Id,
                DataItems = stream.DataItems == null || !stream.DataItems.Any() ? new List<ValueItem>() : CreateDataItems(stream.DataItems, massUnitOfMeasure, rankStream, representation)
            };
        }

        private IEnumerable<ValueItem> CreateDataItems(IEnumerable<ValueItem> valueItems, UnitOfMeasure massUnitOfMeasure,
                                                       RankStream rankStream, VariableRepresentation representation)
        {
            // The source sequence is enumerated several times (First, Last, Count and an
            // enumerator), so it must yield the same items each time.
            var firstValueItem = valueItems.First();
            var lastValueItem = valueItems.Last();
            if (valueItems.Count() == 1)
            {
                yield return CreateValueItem(massUnitOfMeasure, 0, firstValueItem.SessionElapsedTime, firstValueItem.WorkingDataId, representation);
                yield break;
            }

            // Both enumerators start on their first item; CreateValueItems advances the value
            // enumerator itself, so the outer loop resumes wherever that call left it.
            var rankEnumerator = rankStream.DataItems.GetEnumerator();
            rankEnumerator.MoveNext();

            var valueEnumerator = valueItems.GetEnumerator();
            valueEnumerator.MoveNext();

            var currentItem = valueEnumerator.Current;
            // Each pass pairs the current reading with the next; afterwards the current reading is
            // wherever the value enumerator stands, or the last reading when it reports null.
            while (valueEnumerator.Current != null && valueEnumerator.MoveNext())
            {
                var nextItem = valueEnumerator.Current;
                foreach (var valueItem in CreateValueItems(currentItem, nextItem, rankEnumerator, massUnitOfMeasure, valueEnumerator, representation))
                {
                    yield return valueItem;
                }
                currentItem = valueEnumerator.Current ?? lastValueItem;
            }

            // With no next reading, the final call turns the rank intervals that start before the
            // current reading into mass.
            foreach (var valueItem in CreateValueItems(currentItem, null, rankEnumerator, massUnitOfMeasure, valueEnumerator, representation))
            {
                yield return valueItem;
            }
        }

        /// <summary>
        /// Emits one item per rank interval that starts before currentItem, stamped at the interval
        /// start with the WorkingDataId of the reading that opened it. An interval wholly before
        /// currentItem gets its full length at currentItem's rate; the interval containing
        /// currentItem gets the part up to currentItem at that rate, plus each later reading's rate
        /// over the time to that reading or to the interval end, whichever comes first.
        /// </summary>
        private IEnumerable<ValueItem> CreateValueItems(ValueItem currentItem, ValueItem nextItem,
                                                              IEnumerator<RankItem> rankEnumerator,
                                                              UnitOfMeasure massUnitOfMeasure,
                                                              IEnumerator<ValueItem> valueEnumerator, VariableRepresentation representation)
        {
            while (rankEnumerator.Current != null && rankEnumerator.Current.SessionElapsedTime < currentItem.SessionElapsedTime)
            {
                long currrentRankSessionElapsedTime = rankEnumerator.Current.SessionElapsedTime;

                // Without a later rank time there is no interval end, so nothing more is emitted.
                if (!rankEnumerator.MoveNext())
                    yield break;

                long elapsedTime = rankEnumerator.Current.SessionElapsedTime - currrentRankSessionElapsedTime;
                double value = GetYieldWetMassValue(elapsedTime, currentItem);
                long workingDataId = currentItem.WorkingDataId;
                // Worked case: ranks at 0 and 1000, readings at 500 (rate 4), 800 (rate 6), 1500
                // (rate 2) and 2500: the interval from 0 gets 500×4/1000 + 300×6/1000 + 200×2/1000
                // = 4.2, emitted at 0.
                if (currentItem.SessionElapsedTime < rankEnumerator.Current.SessionElapsedTime)
                {
                    elapsedTime = currentItem.SessionElapsedTime - currrentRankSessionElapsedTime;
                    value = GetYieldWetMassValue(elapsedTime, currentItem);

                    if (nextItem == null)
                    {
                        yield return CreateValueItem(massUnitOfMeasure, value, currrentRankSessionElapsedTime, workingDataId, representation);
                        yield break;
                    }

                    do
                    {
                        if (nextItem.SessionElapsedTime < rankEnumerator.Current.SessionElapsedTime)
                        {
                            elapsedTime = nextItem.SessionElapsedTime - currentItem.SessionElapsedTime;
                        }
                        else
                        {
                            elapsedTime = rankEnumerator.Current.SessionElapsedTime - currentItem.SessionElapsedTime;
                        }
                        value += GetYieldWetMassValue(elapsedTime, nextItem);

                        // If the readings run out inside an interval, the partial sum is emitted
                        // at the interval start and the sequence ends.
                        if (!valueEnumerator.MoveNext())
                        {
                            yield return CreateValueItem(massUnitOfMeasure, value, currrentRankSessionElapsedTime, workingDataId, representation);
                            yield break;
                        }

                        // Reassigning currentItem also changes the reading that the outer while
                        // compares rank times against on its next pass.
                        currentItem = nextItem;
                        nextItem = valueEnumerator.Current;
                    } while (currentItem.SessionElapsedTime < rankEnumerator.Current.SessionElapsedTime);
                }

                yield return CreateValueItem(massUnitOfMeasure, value, currrentRankSessionElapsedTime, workingDataId, representation);
            }
        }
    }
}
