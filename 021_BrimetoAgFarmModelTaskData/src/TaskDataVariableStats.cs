/*
 * Accumulates running statistics for a variable one value at a time: minimum and maximum of the
 * raw values, weighted sums, mean, standard deviation, and first and last values.
 */
using System;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal class TaskDataVariableStats
    {
        public Double Total { get; private set; }

        public Double WeightTotal { get; private set; }

        public Double Total2 { get; private set; }

        public Double? Min { get; private set; }

        public Double? Max { get; private set; }

        public Double Avg { get; private set; }

        public Double StdDev { get; private set; }

        public double? First { get; private set; }

        public double? Last { get; private set; }

        public void AddValue(Double value, double weight = 1)
        {
            if (!Min.HasValue || value <= Min)
                Min = value;
            if (!Max.HasValue || value >= Max)
                Max = value;
            WeightTotal += weight;

            // From here value is scaled by its weight, so Total, Total2, First and Last hold
            // weighted values while Min and Max above use the raw one.
            value *= weight;
            Total += value;
            Total2 += (value * value);

            // Recomputed on every call, so Avg and StdDev are always current; Math.Max stops
            // rounding error from giving the square root a negative number.
            Avg = Total / WeightTotal;
            // This is the population standard deviation about the mean. For 2
            // and 4 it gives 1.
            StdDev = Math.Sqrt(Math.Max(0, Total2 / WeightTotal - Avg * Avg));

            if (!First.HasValue)
                First = value;
            Last = value;
        }
    }

    /// <summary>
    /// Value is null when the record has no reading; TaskDataSensorUse.SetValue skips such values.
    /// </summary>
    internal class TaskDataVariableValue
    {
        public TaskDataVariable Variable { get; set; }

        public Double? Value { get; set; }
    }
}
