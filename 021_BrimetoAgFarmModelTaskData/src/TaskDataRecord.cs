using System;
using System.Collections.Generic;
using System.Linq;
namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    /// This class holds the equivalent of Log.ini data in a "workable" format.
    /// </summary>
    class TaskDataRecord
    {
        /// <summary>
        /// Class constructor
        /// </summary>
        public TaskDataRecord()
        {
            this.Values = new List<TaskDataVariableValue>();
            this.Totals = new List<TaskDataVariableValue>();
        }

        /// <summary>
        /// Gets a value indicating whether this is a default record
        /// </summary>
        public bool IsDefaultRecord { get; private set; }

        /// <summary>
        /// Gets or sets the record's calculated distance value (ISOBUS points may not have distance
        /// traveled, so this value is sometimes calculated from position data).
        /// </summary>
        public double? CalcDistance { get; set; }

        public double? Duration { get; set; }

        public DateTime Time { get; set; }

        public TaskDataLogPosition Position { get; set; }

        public List<TaskDataVariableValue> Values { get; set; }

        public List<TaskDataVariableValue> Totals { get; set; }

        /// <summary>
        /// Adds to the Values collection. If a value with the same DDI already exists, it's value
        /// is either replaced or added to.
        /// </summary>
        /// <param name="variableValue"></param>
        /// <param name="replaceIfExists"></param>
        public void AddValue(TaskDataVariableValue variableValue, bool replaceIfExists)
        {
            if (variableValue.Value != null)
            {
                // A record holding this DDI is flagged as a default record. The value itself is
                // never stored.
                if (variableValue.Variable.DeviceProcessData.DDI == IsoDevice.RDPR)
                {
                    // Yes, this is the first opportunity for us to know!
                    // After reading the first Iso Log entries, a store should know if it is recording a default value.
                    this.IsDefaultRecord = true;
                    return;
                }

                // NOTE: We now match and add (or replace) records based on reference to DPD, rather than simply DDI.
                // This is because the component used to translate Millennium binary files into ISOXML is sometimes not initializing
                // the DDI value held in the DPD

                if (variableValue.Variable.DeviceProcessData.IsTotal())
                {
                    // Totals are matched by the same variable reference, not by DDI, and a later
                    // total always overwrites the earlier one.
                    var duplicateValue = this.Totals.FirstOrDefault(v => (v.Variable == variableValue.Variable));
                    if (duplicateValue != null)
                    {
                        duplicateValue.Value = variableValue.Value;
                    }
                    else
                    {
                        this.Totals.Add(variableValue);
                    }
                }
                else
                {
                    // Values are matched by variable reference because the DDI on the process data
                    // can be left unset.
                    var duplicateValue = this.Values.FirstOrDefault(v => (v.Variable == variableValue.Variable));
                    if (duplicateValue != null)
                    {
                        // An existing null value is always replaced, so the addition never works
                        // on null.
                        if (duplicateValue.Value == null || replaceIfExists)
                        {
                            duplicateValue.Value = variableValue.Value;
                        }
                        else
                        {
                            // Without replace, repeated values accumulate. Example: 2.0 then 3.0
                            // for the same variable stores 5.0.
                            duplicateValue.Value += variableValue.Value;
                        }
                    }
                    else
                    {
                        this.Values.Add(variableValue);
                    }
                }
            }
        }
    }
}
