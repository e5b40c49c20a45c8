/*
 * Runs the calibration program end to end through its static Main. Record packs an 84-byte record,
 * and Run wraps it in the one-line JSON request the program reads from standard input and captures
 * what it writes. Flow then evaluates the piecewise-linear tables in that output. Console streams
 * are process-wide, so Run swaps them in and restores them in a finally block. The theories cover
 * each mode's tables, the top of the 16-bit force range and the error for an unknown mode.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace HarvestCalibration.Tests
{
    /// <summary>
    /// Runs the program's Main as a user runs it: one JSON line on standard input, one JSON line out.
    /// </summary>
    public class ProgramTests
    {
        /// <summary>
        /// An 84-byte record: three points (force, flow at 0 %, flow at 100 %), crop 7, weight 56.00.
        /// </summary>
        private static byte[] Record()
        {
            return Record((1000, 2f, 3f), (3000, 10f, 14f), (6000, 16f, 22f));
        }

        /// <summary>
        /// Layout: byte 0 is the point count and byte 1 the crop. Bytes 2–3 hold the weight in
        /// hundredths as an unsigned 16-bit value, so 5600 is expected back as 56. From offset 4
        /// each point takes 10 bytes: a 16-bit force and two 4-byte floats. Eight points fill the
        /// record exactly, and a ninth makes CopyTo throw.
        /// </summary>
        private static byte[] Record(params (int, float, float)[] points)
        {
            var record = new byte[84];
            record[0] = (byte)points.Length;
            record[1] = 7;
            BitConverter.GetBytes((ushort)5600).CopyTo(record, 2);
            for (int i = 0; i < points.Length; i++)
            {
                BitConverter.GetBytes((ushort)points[i].Item1).CopyTo(record, 4 + 10 * i);
                BitConverter.GetBytes(points[i].Item2).CopyTo(record, 6 + 10 * i);
                BitConverter.GetBytes(points[i].Item3).CopyTo(record, 10 + 10 * i);
            }
            return record;
        }

        private static string Run(string mode, byte[] record = null)
        {
            // A null record falls back to the three-point default, and string.Join writes its
            // bytes as a JSON array of numbers from 0 to 255.
            string line = "{\"mode\":\"" + mode + "\",\"is_ixrarex\":false,\"byte_buffer\":[" + string.Join(",", record ?? Record()) +
                "],\"crop_id\":7,\"moisture_percent\":15.5}";
            var main = Assembly.Load("HarvestCalibration").GetType("HarvestCalibration.Program")
                .GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            TextReader stdin = Console.In;
            TextWriter stdout = Console.Out;
            var output = new StringWriter();
            try
            {
                Console.SetIn(new StringReader(line + "\n"));
                Console.SetOut(output);
                main.Invoke(null, new object[] { new string[0] });
            }
            catch (TargetInvocationException e)
            {
                // Reflection wraps whatever Main throws; rethrowing the inner exception lets
                // RejectsAnUnknownMode see the program's own exception type and message.
                throw e.InnerException;
            }
            finally
            {
                Console.SetIn(stdin);
                Console.SetOut(stdout);
            }
            return output.ToString();
        }

        /// <summary>
        /// Flow at a force as the table's reader finds it: the last segment at or below the force.
        /// </summary>
        private static double Flow(JsonElement table, int force)
        {
            // Last relies on segments sorted by min_force; a force below every min_force makes it
            // throw. At force 2000 in the dry table, the segment starting at 1001 is chosen.
            var segment = table.EnumerateArray().Last(s => s.GetProperty("min_force").GetInt32() <= force);
            return segment.GetProperty("min_flow").GetDouble() +
                (force - segment.GetProperty("min_force").GetInt32()) * segment.GetProperty("flow_increment").GetDouble();
        }

        [Theory]
        [InlineData("Grain", true)]
        [InlineData("Cane", false)]
        [InlineData("Forage", true)]
        public void PrintsTheFlowTablesOfTheRecord(string mode, bool hasMoistureCurve)
        {
            string output = Run(mode);

            Assert.EndsWith(Environment.NewLine, output);
            Assert.Single(output.Trim().Split('\n'));
            var table = JsonDocument.Parse(output).RootElement;
            Assert.Equal(mode, table.GetProperty("mode").GetString());
            Assert.Equal(56, table.GetProperty("crop_weight").GetDouble(), 9);
            Assert.Equal(15.5, table.GetProperty("moisture_percent").GetDouble());
            var dry = table.GetProperty("sample_flow_0");
            // Segments begin at 0 and at one unit past each of the first two record points, 1001
            // and 3001.
            Assert.Equal(new[] { 0, 1001, 3001 }, dry.EnumerateArray().Select(s => s.GetProperty("min_force").GetInt32()));
            Assert.Equal(1.0, Flow(dry, 500), 9);
            // Expected values lie on lines through the record's points. At 2000: 2 + 1000 × (10 −
            // 2)/2000 = 6. At 500, the first segment runs from zero flow at force 0 up to 2 at
            // force 1000, giving 1.
            Assert.Equal(6.0, Flow(dry, 2000), 9);
            // Past the last point the final segment keeps its slope: 10 + 7000 × (16 − 10)/3000 =
            // 24.
            Assert.Equal(24.0, Flow(dry, 10000), 6);
            var wet = table.GetProperty("sample_flow_100");
            if (hasMoistureCurve)
            {
                Assert.Equal(3, wet.GetArrayLength());
                // Wet flow between the first two points: 3 + 1000 × (14 − 3)/2000 = 8.5.
                Assert.Equal(8.5, Flow(wet, 2000), 9);
                Assert.Equal(14 + 7000 * 8.0 / 3000, Flow(wet, 10000), 6);
            }
            else
            {
                Assert.Equal(0, wet.GetArrayLength());
            }
        }

        [Theory]
        [InlineData("Grain")]
        [InlineData("Cane")]
        [InlineData("Forage")]
        public void TableEndsWhenTheCurveBendsOneStepBelowTheTopForce(string mode)
        {
            // 65535 is the largest force a 16-bit field can hold, so the curve bends one step
            // below the top of the range.
            var record = Record((65533, 20f, 30f), (65535, 30f, 40f));
            var run = System.Threading.Tasks.Task.Run(() => Run(mode, record));
            // Running on a worker task bounds the run, so a program that never finishes fails this
            // wait instead of stalling the test run.
            Assert.True(run.Wait(TimeSpan.FromSeconds(60)));

            var dry = JsonDocument.Parse(run.Result).RootElement.GetProperty("sample_flow_0");
            Assert.Equal(new[] { 0, 65534 }, dry.EnumerateArray().Select(s => s.GetProperty("min_force").GetInt32()));
        }

        [Fact]
        public void RejectsAnUnknownMode()
        {
            // Assert.Throws matches the exact type, so a subclass of Exception would fail here.
            var e = Assert.Throws<Exception>(() => Run("Bale"));
            Assert.Equal("Invalid mode: Bale", e.Message);
        }
    }
}
