/*
 * Holds a crop, a field, a time offset and a list of sessions that starts empty. Summary later
 * derives Type from those sessions.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class Task : BaseObject
    {
        public Task(string key) : base(key)
        {
            Sessions = new List<Session>();
        }

        public Crop Crop { get; set; }
        public Field Field { get; set; }

        public TaskType Type { get; set; }

        public TimeSpan TimeOffset { get; set; }

        public List<Session> Sessions { get; set; }
    }
}
