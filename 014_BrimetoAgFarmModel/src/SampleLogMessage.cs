/*
 * LogMessage that also records the optional SampleID it concerns.
 */
using System;

namespace Brimeto.Ag.FarmModel
{
    public class SampleLogMessage : LogMessage
    {
        public Guid? SampleID { get; set; }
    }
}
