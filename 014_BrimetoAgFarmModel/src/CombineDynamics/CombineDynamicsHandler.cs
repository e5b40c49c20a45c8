/*
 * Reworks combine harvest samples in place. It shifts grain flow and moisture readings back in
 * time by a yield delay, and it marks samples near header engage and disengage changes so that
 * their engaged value reads zero. The public overloads feed samples through AddSample into an
 * in-memory run. AddSample drops out-of-range grain flow and clamps moisture to 0..100. The
 * private ApplyDynamics then processes the run and resets the shared fields. The task overload
 * splits runs at large time gaps, while the session overload treats all of its samples as one run.
 * The fields hold per-run state, so one instance handles only one run at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Brimeto.Ag.FarmModel.Extensions;

namespace Brimeto.Ag.FarmModel.CombineDynamics
{
    /// <summary>
    /// This is the class that actually does the yield delay adjustment and start/stop logic.
    /// We build a List of Samples in memory for this task, then process that list of samples.
    /// </summary>
    public class CombineDynamicsHandler
    {
        /// <summary>
        /// Samples of the current run, in the order they were read; cleared after each run is
        /// processed.
        /// </summary>
        private readonly List<CombineDynamicsSample> _samples = new List<CombineDynamicsSample>();
        /// <summary>
        /// Set when any sample in the run carries an Engaged value; without one, start and stop
        /// delays are skipped for that run.
        /// </summary>
        private bool _hasEngagedFlag;
        /// <summary>
        /// Time at which the current harvest state began; the start delay is measured from it.
        /// </summary>
        private DateTime _currentStateStart;
        /// <summary>
        /// State carried from one sample to the next in ApplyStartStopDelays; Unknown means the
        /// next sample seeds it.
        /// </summary>
        private CombineDynamicsHarvestState _currentHarvestState;
        /// <summary>
        /// Settings for the current call; a public overload assigns them before any sample is
        /// added, because AddSample reads them.
        /// </summary>
        private CombineDynamicsSetup _setup;

        /// <summary>
        /// Each task is processed on its own, and every call resets this instance's per-run state
        /// first.
        /// </summary>
        public void ApplyDynamics(CombineDynamicsSetup setup, Summary fmSummary)
        {
            foreach (Task fmTask in fmSummary.Tasks)
            {
                ApplyDynamics(setup, fmTask);
            }
        }

        /// <summary>
        /// Reads every data set of every session in the task as one time-ordered stream and cuts it
        /// into runs wherever the time gap is too large. State is reset first so nothing from an
        /// earlier call leaks into the first run.
        /// </summary>
        public void ApplyDynamics(CombineDynamicsSetup setup, Task task)
        {
            _setup = setup;
            _samples.Clear();
            _hasEngagedFlag = false;
            _currentHarvestState = CombineDynamicsHarvestState.Unknown;

            // All opened sample readers are disposed together when the block ends, which is after
            // the last run has been processed.
            using (var dataSets = (task.Sessions.SelectMany(o => o.DataSets)).Select(o => o.Samples.Open()).ToDisposableList())
            {
                SampleBuilder prevSample = null;

                // Samples from all data sets are concatenated, so a jump between two data sets is
                // tested like any other time gap.
                foreach (var sample in dataSets.SelectMany(dataSet => dataSet))
                {
                    if (prevSample != null)
                    {
                        // A time gap longer than twice YieldDelay closes the current run, so
                        // values are never shifted across the gap. With YieldDelay 5 a gap over 10
                        // s splits the run; with YieldDelay 0 the run is not split.
                        if (_setup.YieldDelay > 0d && (sample.CreatedUTC - prevSample.CreatedUTC).TotalSeconds > 2 * _setup.YieldDelay)
                        {
                            // Processes and clears the run so far; the current sample then starts
                            // the next run.
                            ApplyDynamics();
                        }
                    }
                    AddSample(sample);
                    prevSample = sample;
                }

                // Processes the final run, which is the only run when no gap was found.
                ApplyDynamics();
            }
        }

        /// <summary>
        /// Works like the task overload but without gap splitting: every sample in the session's
        /// data sets forms a single run.
        /// </summary>
        public void ApplyDynamics(CombineDynamicsSetup setup, Session fmSession)
        {
            _setup = setup;
            _samples.Clear();
            _hasEngagedFlag = false;
            _currentHarvestState = CombineDynamicsHarvestState.Unknown;

            using (var dataSets = (fmSession.DataSets).Select(o => o.Samples.Open()).ToDisposableList())
            {
                foreach (var fmSample in dataSets.SelectMany(fmDataset => fmDataset))
                {
                    AddSample(fmSample);
                }

                ApplyDynamics();
            }
        }

        /// <summary>
        /// Wraps the builder with references to its first grain flow, moisture and engaged values,
        /// corrects them in place, and appends the wrapper to the run.
        /// </summary>
        private void AddSample(SampleBuilder fmSample)
        {
            // Only the first GrainFlow value is used. A NaN value or one outside
            // MinimumHarvestValue..MaximumHarvestValue is ignored for shifting, and it stays in
            // SampleValues only when no yield delay is applied.
            var sample = new CombineDynamicsSample
            {
                Sample = fmSample,
                HarvestValue = fmSample.SampleValues.FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.GrainFlow)
            };
            if (sample.HarvestValue != null)
            {
                double value = sample.HarvestValue.SensorUseValue.Value;
                if (Double.IsNaN(value) || value < _setup.MinimumHarvestValue || value > _setup.MaximumHarvestValue)
                {
                    if (_setup.YieldDelay > 0d)
                    {
                        // With a yield delay, this sample later receives a shifted value. Because
                        // HarvestValue becomes null, ReplaceSampleValue would add that value
                        // without removing anything, so the bad reading is removed here instead.
                        fmSample.SampleValues.Remove(sample.HarvestValue);
                    }
                    // A null value means later steps treat the sample as having no grain flow, so
                    // it is never used as a source for interpolation or copying.
                    sample.HarvestValue = null;
                }
            }
            sample.MoistureValue = fmSample.SampleValues.FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.GrainMoisture);
            if (sample.MoistureValue != null)
            {
                double value = sample.MoistureValue.SensorUseValue.Value;
                // Moisture is clamped rather than dropped: -3 becomes 0 and 104 becomes 100. NaN
                // fails both comparisons and is left as it is.
                if (value < 0d)
                {
                    sample.MoistureValue.SensorUseValue.Value = 0.0;
                }
                else if (value > 100d)
                {
                    sample.MoistureValue.SensorUseValue.Value = 100d;
                }
            }
            sample.EngagedValue = fmSample.SampleValues.FirstOrDefault(sv => sv.SensorUseValue.SensorUse.Sensor.SensorType == SensorType.Engaged);
            if (sample.EngagedValue != null)
            {
                // Any single engaged value in the run enables the start/stop pass for the whole
                // run.
                _hasEngagedFlag = true;
            }

            _samples.Add(sample);
        }

        /// <summary>
        /// Processes one run: the yield delay comes first, then the start/stop delays, but only
        /// when the run has an engaged value and at least one delay is positive. It then clears all
        /// per-run state so that the next run starts from Unknown.
        /// </summary>
        private void ApplyDynamics()
        {
            if (_setup.YieldDelay > 0d)
            {
                ApplyYieldDelay();
            }
            if (_hasEngagedFlag)
            {
                if (_setup.StartDelay > 0d || _setup.StopDelay > 0d)
                {
                    ApplyStartStopDelays();
                }
            }

            _samples.Clear();
            _hasEngagedFlag = false;
            _currentHarvestState = CombineDynamicsHarvestState.Unknown;
            _currentStateStart = DateTime.MinValue;
        }

        /// <summary>
        /// Gives each sample the readings taken YieldDelay seconds after it. Example with
        /// YieldDelay 2 and samples at 0, 1 and 3 s: the sample at 1 s targets 3 s, an exact match,
        /// so it takes that sample's values. The sample at 0 s targets 2 s, which falls between 1 s
        /// and 3 s, so it gets values interpolated between those two. Source values come from the
        /// wrappers' stored references, which still point at the original readings even after
        /// earlier samples have been rewritten.
        /// </summary>
        private void ApplyYieldDelay()
        {
            for (int i = 0; i < _samples.Count; i++)
            {
                CombineDynamicsSample sample = _samples[i];
                // Target time; for example, a sample created at 10:00:00 with YieldDelay 5 targets
                // 10:00:05.
                DateTime end = sample.Sample.CreatedUTC.AddSeconds(_setup.YieldDelay);
                bool done = false;
                for (int j = i + 1; !done && j < _samples.Count; j++)
                {
                    CombineDynamicsSample futureSample = _samples[j];
                    // Times must be equal to the tick. The future sample's builder objects are
                    // added to this sample as they are, so both samples then hold the same
                    // objects.
                    if (end == futureSample.Sample.CreatedUTC)
                    {
                        // If the future sample lacks the value, the old one is only removed and
                        // nothing is added.
                        ReplaceSampleValue(sample.Sample, sample.HarvestValue, futureSample.HarvestValue);
                        ReplaceSampleValue(sample.Sample, sample.MoistureValue, futureSample.MoistureValue);
                        done = true;
                        // we found our value because our values align exactly
                    }
                    else if (futureSample.Sample.CreatedUTC > end)
                    {
                        // This is the last sample before the target. It can be the sample itself
                        // when no other sample lies between, so prev is always earlier than end
                        // and next is always later, and the time span between them is never zero.
                        CombineDynamicsSample prevSample = _samples[j - 1];
                        CombineDynamicsSample nextSample = futureSample;
                        if ((prevSample.HarvestValue != null && nextSample.HarvestValue != null))
                        {
                            // Linear interpolation. Example: prev 4.0 at 1 s, next 6.0 at 3 s,
                            // target 2 s gives diff = 2/2000 per ms, ms = 1000, result 5.0.
                            double totalMs = (nextSample.Sample.CreatedUTC - prevSample.Sample.CreatedUTC).TotalMilliseconds;
                            double diff =
                                (nextSample.HarvestValue.SensorUseValue.Value - prevSample.HarvestValue.SensorUseValue.Value) / totalMs;
                            double ms = (end - prevSample.Sample.CreatedUTC).TotalMilliseconds;
                            double value = ms * diff;
                            double result = prevSample.HarvestValue.SensorUseValue.Value + value;
                            if (sample.HarvestValue != null)
                            {
                                // replace the current value with a new one, as an earlier sample may hold it
                                ReplaceSampleValue(sample.Sample, sample.HarvestValue, new SampleValueBuilder
                                {
                                    Product = sample.HarvestValue.Product,
                                    Section = sample.HarvestValue.Section,
                                    SensorUseValue = new SensorUseValueBuilder
                                    {
                                        Value = result,
                                        SensorUse = sample.HarvestValue.SensorUseValue.SensorUse
                                    }
                                });
                            }
                            else
                            {
                                // The added value takes its product, section and sensor use from
                                // the earlier bracketing sample.
                                var tempHarvestValue = new SampleValueBuilder
                                {
                                    Product = prevSample.HarvestValue.Product,
                                    Section = prevSample.HarvestValue.Section,
                                    SensorUseValue = new SensorUseValueBuilder
                                    {
                                        Value = result,
                                        SensorUse = prevSample.HarvestValue.SensorUseValue.SensorUse
                                    }
                                };
                                // add a new value
                                sample.Sample.SampleValues.Add(tempHarvestValue);
                            }
                        }
                        else if (prevSample.HarvestValue != null)
                        {
                            // Only one side has a grain flow value, so that value is shared as it
                            // is, without interpolation.
                            ReplaceSampleValue(sample.Sample, sample.HarvestValue, prevSample.HarvestValue);
                        }
                        else if (nextSample.HarvestValue != null)
                        {
                            ReplaceSampleValue(sample.Sample, sample.HarvestValue, nextSample.HarvestValue);
                        }

                        // Moisture is handled apart from grain flow, so one can be interpolated
                        // while the other is copied or removed.
                        if ((prevSample.MoistureValue != null && nextSample.MoistureValue != null))
                        {
                            double totalMs = (nextSample.Sample.CreatedUTC - prevSample.Sample.CreatedUTC).TotalMilliseconds;
                            double diff =
                                (nextSample.MoistureValue.SensorUseValue.Value - prevSample.MoistureValue.SensorUseValue.Value) / totalMs;
                            double ms = (end - prevSample.Sample.CreatedUTC).TotalMilliseconds;
                            double value = ms * diff;
                            double result = prevSample.MoistureValue.SensorUseValue.Value + value;
                            if (sample.MoistureValue != null)
                            {
                                // replace the current value with a new one, as an earlier sample may hold it
                                ReplaceSampleValue(sample.Sample, sample.MoistureValue, new SampleValueBuilder
                                {
                                    Product = sample.MoistureValue.Product,
                                    Section = sample.MoistureValue.Section,
                                    SensorUseValue = new SensorUseValueBuilder
                                    {
                                        Value = result,
                                        SensorUse = sample.MoistureValue.SensorUseValue.SensorUse
                                    }
                                });
                            }
                            else
                            {
                                SampleValueBuilder tempMoistureValue = new SampleValueBuilder
                                {
                                    Product = prevSample.MoistureValue.Product,
                                    Section = prevSample.MoistureValue.Section,
                                    SensorUseValue = new SensorUseValueBuilder
                                    {
                                        Value = result,
                                        SensorUse = prevSample.MoistureValue.SensorUseValue.SensorUse
                                    }
                                };
                                // add a new value
                                sample.Sample.SampleValues.Add(tempMoistureValue);
                            }
                        }
                        else if (prevSample.MoistureValue != null)
                        {
                            ReplaceSampleValue(sample.Sample, sample.MoistureValue, prevSample.MoistureValue);
                        }
                        else if (nextSample.MoistureValue != null)
                        {
                            ReplaceSampleValue(sample.Sample, sample.MoistureValue, nextSample.MoistureValue);
                        }

                        done = true;
                        // we found our value
                    }
                }
                // No later sample reached the target time, as happens for the last YieldDelay
                // seconds of a run, so the sample's grain flow and moisture values are removed
                // outright.
                if (!done)
                {
                    ReplaceSampleValue(sample.Sample, sample.HarvestValue, null);
                    ReplaceSampleValue(sample.Sample, sample.MoistureValue, null);
                }
            }
        }

        /// <summary>
        /// Removes oldValue when it is present and then appends newValue when it is present. Either
        /// argument may be null, and a null newValue simply deletes the old value. The replacement
        /// goes to the end of SampleValues, not into the old position.
        /// </summary>
        private void ReplaceSampleValue(SampleBuilder sample, SampleValueBuilder oldValue, SampleValueBuilder newValue)
        {
            if (oldValue != null)
            {
                sample.SampleValues.Remove(oldValue);
            }
            if (newValue != null)
            {
                sample.SampleValues.Add(newValue);
            }
        }

        /// <summary>
        /// Walks the run as a state machine over the harvest states; a sample without an engaged
        /// value counts as engaged. After the header engages, samples within StartDelay seconds are
        /// marked StartOfPass. When it disengages after harvesting, the preceding samples within
        /// StopDelay seconds are marked EndOfPass. In both cases the engaged value of those samples
        /// is set to zero.
        /// </summary>
        private void ApplyStartStopDelays()
        {
            for (int i = 0; i < _samples.Count; i++)
            {
                var sample = _samples[i];
                var engaged = true;

                if (sample.EngagedValue != null)
                {
                    // Convert.ToBoolean on a double gives false only for 0; any other value, such
                    // as 1 or 0.5, counts as engaged.
                    engaged = Convert.ToBoolean(sample.EngagedValue.SensorUseValue.Value);
                }

                // The first sample of a run seeds the state, so a run that begins engaged is not
                // treated as a start of pass.
                if (_currentHarvestState == CombineDynamicsHarvestState.Unknown)
                {
                    _currentHarvestState = engaged ? CombineDynamicsHarvestState.Engaged : CombineDynamicsHarvestState.Disengaged;
                    _currentStateStart = sample.Sample.CreatedUTC;
                }

                if (engaged)
                {
                    // header down; we are harvesting!
                    switch (_currentHarvestState)
                    {
                        case CombineDynamicsHarvestState.Engaged:
                            // previously harvesting, so carry on
                            sample.HarvestState = CombineDynamicsHarvestState.Engaged;
                            break;
                        case CombineDynamicsHarvestState.Disengaged:
                            {
                                // start of pass? or normal start?
                                if (_setup.StartDelay > 0)
                                {
                                    // start delay
                                    sample.HarvestState = CombineDynamicsHarvestState.StartOfPass;
                                    // The start delay is timed from this first engaged sample
                                    // after a disengaged one.
                                    _currentStateStart = sample.Sample.CreatedUTC;
                                    SetDisengaged(sample);
                                }
                                else
                                {
                                    sample.HarvestState = CombineDynamicsHarvestState.Engaged;
                                    _currentStateStart = sample.Sample.CreatedUTC;
                                }
                                break;
                            }
                        case CombineDynamicsHarvestState.StartOfPass:
                            {
                                // Example with StartDelay 3, engaged at 10 s: the samples at 11 s
                                // and 12 s stay StartOfPass, and the one at 13 s becomes Engaged.
                                if ((sample.Sample.CreatedUTC - _currentStateStart).TotalSeconds >= _setup.StartDelay)
                                {
                                    // start delay satisfied
                                    sample.HarvestState = CombineDynamicsHarvestState.Engaged;
                                    _currentStateStart = sample.Sample.CreatedUTC;
                                }
                                else
                                {
                                    // start delay not satisfied
                                    sample.HarvestState = CombineDynamicsHarvestState.StartOfPass;
                                    SetDisengaged(sample);
                                }
                                break;
                            }
                    }
                }
                else
                {
                    // header up; we are not harvesting
                    // we were harvesting, and now we are not, need to look back for the end of pass
                    if (_currentHarvestState == CombineDynamicsHarvestState.Engaged && _setup.StopDelay > 0d)
                    {
                        DateTime endOfPassStart = sample.Sample.CreatedUTC.AddSeconds(-_setup.StopDelay);
                        // Walks backward from the previous sample while its time is strictly later
                        // than the cutoff. Example with StopDelay 4 and a disengage at 20 s: the
                        // samples at 19, 18 and 17 s become EndOfPass, while the one at 16 s stops
                        // the walk. This rewrites samples that were already processed.
                        foreach (CombineDynamicsSample prevSample in _samples.ReverseFrom(i - 1).TakeWhile(o => endOfPassStart < o.Sample.CreatedUTC))
                        {
                            prevSample.HarvestState = CombineDynamicsHarvestState.EndOfPass;
                            SetDisengaged(prevSample);
                        }
                    }
                    sample.HarvestState = CombineDynamicsHarvestState.Disengaged;
                    _currentStateStart = sample.Sample.CreatedUTC;
                }
                // The next sample's decision depends on the state this sample ended with.
                _currentHarvestState = sample.HarvestState;
            }
        }

        /// <summary>
        /// Puts a new zero-valued SensorUseValue in place of the old one without editing the old
        /// object; a sample without an engaged value is left alone.
        /// </summary>
        private void SetDisengaged(CombineDynamicsSample sample)
        {
            if (sample.EngagedValue != null)
            {
                sample.EngagedValue.SensorUseValue = new SensorUseValueBuilder
                {
                    SensorUse = sample.EngagedValue.SensorUseValue.SensorUse,
                    Value = 0
                };
            }
        }
    }
}
