/*
 * Gathers the per-variable values of one task-data sensor into a SensorUse and turns them into
 * sample values. SensorUseValues must be filled before the first SetValue call, because that call
 * creates the SensorUse once and its channels are built from the use values present then. SetValue
 * stores a builder on the matching use value, and GetSampleValues later emits each stored builder
 * to a SampleBuilder, attached to engaged sections and their products for rate sensors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.TaskData;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataSensorUse
    {
        public TaskDataSensorUse(TaskDataSensor sensor, Boolean isVirtual = false)
        {
            this.Sensor = sensor;
            this.SensorUseValues = new List<TaskDataSensorUseValue>();
            this.IsVirtual = isVirtual;
        }

        public TaskDataSensor Sensor { get; private set; }

        public Boolean IsVirtual { get; private set; }

        public SensorUse SensorUse { get; set; }

        public IList<TaskDataSensorUseValue> SensorUseValues { get; private set; }

        public Boolean IsRateSensor()
        {
            // A sensor counts as a rate sensor when its entity is an actual rate or its sensor
            // type equals the repository's harvest sensor type.
            return Sensor.Entity.EntityType == EntityType.ActualRate || this.Sensor.Entity.SensorType == TaskDataHelper.IsoRepository.GetHarvestSensorType();
        }

        public Boolean ContainsVariable(TaskDataVariable tdVariable)
        {
            return this.SensorUseValues.Any(o => o.Variable == tdVariable);
        }

        internal void SetValue(TaskDataVariableValue recordValue)
        {
            // Null readings are dropped before the SensorUse is created, so a sensor that only
            // ever receives nulls gets none.
            if (recordValue.Value == null)
                return;

            if (SensorUse == null) SensorUse = CreateSensorUse();

            // A value whose variable is not in SensorUseValues is ignored, though the SensorUse
            // has already been created.
            var sensorValue = this.SensorUseValues.FirstOrDefault(s => s.Variable == recordValue.Variable);

            if (sensorValue != null)
                sensorValue.SensorUseValue = new SensorUseValueBuilder { SensorUse = this.SensorUse, Value = recordValue.Value.Value };
        }

        private SensorUse CreateSensorUse()
        {
            var sensorUse = new SensorUse();
            sensorUse.Sensor = this.Sensor.Sensor;
            sensorUse.ComponentName = this.Sensor.DeviceElement.Name;
            if (IsRateSensor())
            {
                // Slave use values are preferred; only when there are none are the others used,
                // and each one with at least one section becomes a channel.
                var useValues = SensorUseValues.Where(o => o.IsSlave);
                if (!useValues.Any())
                    useValues = SensorUseValues.Where(o => !o.IsSlave);
                foreach (var useValue in useValues)
                {
                    var sections = useValue.Function.GetAllSections();
                    if (sections.Any())
                    {
                        var useChannel = new SensorChannelUse();
                        useChannel.Sections.AddRange(sections);
                        sensorUse.ChannelUses.Add(useChannel);
                    }
                }
            }
            return sensorUse;
        }

        internal void GetSampleValues(SampleBuilder sample)
        {
            // When any slave has a value, only slave values are emitted; otherwise only non-slave
            // values are, so for a sensor with a valued slave and a valued master only the slave
            // is written.
            var hasCalculations = SensorUseValues.Any(o => o.IsSlave && o.SensorUseValue != null);

            foreach (var useValue in SensorUseValues.Where(o => o.SensorUseValue != null))
            {
                var function = useValue.Function;
                var prod = function.GetProduct(useValue.Variable.DeviceElement, sample.CreatedUTC);
                //Somtimes not all the useValue are under rate or calc.
                //We check for rate and calc and use their prod attributes.

                if ((useValue.IsSlave && hasCalculations) || (!useValue.IsSlave && !hasCalculations))
                {
                    if (IsRateSensor())
                    {
                        //check if bin is empty and function should be looked up to the parent
                        var theFunc = function;

                        // An empty bin function takes its sections from its parent function.
                        if (function.Type == TaskDataFunctionType.Bin &&
                            !function.WorkStateSections.Any() && !function.Sections.Any())
                            theFunc = function.ParentFunction;

                        // Work-state sections take precedence over plain sections; in both cases
                        // the engaged filter uses the original function's engaged state, and each
                        // section's own product falls back to the function's product at the sample
                        // time.
                        if (theFunc.WorkStateSections.Any())
                        {
                            foreach (var workStateSection in theFunc.WorkStateSections.Where(o => o.IsEngaged(function.IsEngaged(true))))
                            {
                                var section = theFunc.GetProduct(workStateSection.DeviceElement, sample.CreatedUTC);
                                sample.AddSampleValue(useValue.SensorUseValue, workStateSection.Section, section ?? prod);
                            }
                        }
                        else if (theFunc.Sections.Any())
                        {
                            foreach (var channelSection in theFunc.Sections.Where(o => o.IsEngaged(function.IsEngaged(true))))
                            {
                                var section = theFunc.GetProduct(channelSection.DeviceElement, sample.CreatedUTC);
                                sample.AddSampleValue(useValue.SensorUseValue, channelSection.Section, section ?? prod);
                            }
                        }
                        else if (function.IsEngaged(true))
                        {
                            sample.AddSampleValue(useValue.SensorUseValue, null,  prod);
                        }
                    }
                    else
                    {
                        // Non-rate sensors carry a product only when their sensor type is the
                        // harvest type.
                        if (this.Sensor.Sensor.SensorType == TaskDataHelper.IsoRepository.GetHarvestSensorType())
                        {
                            sample.AddSampleValue(useValue.SensorUseValue, null, prod);
                        }
                        else
                        {
                            sample.AddSampleValue(useValue.SensorUseValue, null, null);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Links a function and variable to the builder SetValue stores; the builder stays null until
    /// then and GetSampleValues skips it while null.
    /// </summary>
    internal class TaskDataSensorUseValue
    {
        public TaskDataSensorUseValue(TaskDataFunction function, TaskDataVariable variable, Boolean isSlave = false)
        {
            this.Function = function;
            this.Variable = variable;
            this.IsSlave = isSlave;
        }

        public TaskDataFunction Function { get; private set; }

        public TaskDataVariable Variable { get; private set; }

        public Boolean IsSlave { get; private set; }

        public SensorUseValueBuilder SensorUseValue { get; set; }
    }
}
