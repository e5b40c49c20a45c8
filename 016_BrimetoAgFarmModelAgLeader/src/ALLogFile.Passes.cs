using System;
using System.Collections.Generic;
using System.Linq;
using AgLeader.VersaComponent;
using AgLeader.VersaComponent.BaseTypes;

namespace Brimeto.Ag.FarmModel.AgLeader
{
    public partial class ALLogFile
    {
        /// <summary>
        /// Splits the samples of the first stream into passes. Each spatial sample is paired with
        /// the data sample logged dataDelay seconds later (the value measured for that spot), a
        /// new pass starts wherever AreaCount turns on or off, and the samples of the start and
        /// stop delays are dropped at the ends of each active pass. Delays are turned into sample
        /// counts with the stream's SampleInterval; spatial samples without a delayed data sample
        /// are left out.
        /// </summary>
        private static IEnumerable<IEnumerable<IEnumerable<Tuple<AgLVLogDSSample, AgLVLogDSSample>>>> GetPassSampleList(IOrderedEnumerable<AgLVLogDataStream> alLogDataStreams, double dataDelay, double startDelay, double stopDelay)
        {
            var alPassList = new List<IEnumerable<IEnumerable<Tuple<AgLVLogDSSample, AgLVLogDSSample>>>>();
            var alLogDataStream = alLogDataStreams.FirstOrDefault();
            if (alLogDataStream == null)
            {
                return alPassList;
            }

            var samples = alLogDataStream.SampleList.ToList();
            double interval = alLogDataStream.SampleInterval > 0 ? alLogDataStream.SampleInterval : 1;
            int numDataDelayOffsets = (int)Math.Round(dataDelay / interval);
            int numStartDelayOffsets = Math.Max(0, (int)Math.Round(startDelay / interval));
            int numStopDelayOffsets = Math.Max(0, (int)Math.Round(stopDelay / interval));

            var tempPassList = new List<Tuple<AgLVLogDSSample, AgLVLogDSSample>>();
            bool passActive = false;
            for (int i = 0; i < samples.Count; i++)
            {
                bool active = samples[i].AreaCount == AgLVLogAreaCountStatusType.ACTIVE;
                if (active != passActive)
                {
                    SavePass(tempPassList, passActive ? numStartDelayOffsets : 0, passActive ? numStopDelayOffsets : 0, alPassList);
                    tempPassList = new List<Tuple<AgLVLogDSSample, AgLVLogDSSample>>();
                    passActive = active;
                }

                int dataIndex = i + numDataDelayOffsets;
                if (dataIndex >= 0 && dataIndex < samples.Count)
                {
                    tempPassList.Add(Tuple.Create(samples[i], samples[dataIndex]));
                }
            }

            SavePass(tempPassList, passActive ? numStartDelayOffsets : 0, passActive ? numStopDelayOffsets : 0, alPassList);
            return alPassList;
        }
    }
}
