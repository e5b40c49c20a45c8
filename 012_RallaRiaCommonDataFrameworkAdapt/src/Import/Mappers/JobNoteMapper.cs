/*
 * Converts ADAPT notes into RallaRia job notes. Each note gets a new random Guid, LastModified set
 * to today, its description as name, its value text as content, and a timestamp from its first
 * timestamp entry.
 */
namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using AgGateway.ADAPT.ApplicationDataModel.Common;
    using AgGateway.ADAPT.ApplicationDataModel.Notes;
    using RallaRia.CommonDataFramework.ObjectModel.Setup;

    public class JobNoteMapper : IJobNoteMapper
    {
        private readonly IDateTimeMapper _dateTimeMapper;

        public JobNoteMapper()
            : this(new DateTimeMapper())
        {
        }

        public JobNoteMapper(IDateTimeMapper dateTimeMapper)
        {
            _dateTimeMapper = dateTimeMapper;
        }

        public List<JobNote> Map(List<Note> notes)
        {
            // A null list gives an empty list rather than null. The elements themselves must be
            // non-null, because Map dereferences each one.
            return notes?.Select(Map).ToList() ?? new List<JobNote>();
        }

        private JobNote Map(Note note)
        {
            // Mapping the same note twice gives two different ids, because the Guid is generated
            // here. Content falls back to an empty string when the note value or its inner value
            // is null.
            return new JobNote
            {
                Id = Guid.NewGuid(),
                Active = true,
                TimeStamp = FindAndMapTimeStamp(note),
                Name = note.Description,
                LastModified = DateTime.Today,
                Content = GetJobNoteValue(note) ? note.Value.Value.Value : string.Empty
            };
        }

        private static bool GetJobNoteValue(Note note)
        {
            return note.Value != null && note.Value.Value != null;
        }

        private DateTime FindAndMapTimeStamp(Note note)
        {
            // TimeStamps must be non-null. With no entries the note is dated today. Otherwise the
            // first entry is mapped in the Recorded context, and a null result becomes
            // DateTime.MinValue through GetValueOrDefault.
            if (!note.TimeStamps.Any())
            {
                return DateTime.Today;
            }

            return _dateTimeMapper.Map(note.TimeStamps.First(), DateContextEnum.Recorded).GetValueOrDefault();
        }
    }
}
