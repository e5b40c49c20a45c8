/*
 * Converts job notes and free-text comments into ADAPT notes. A job note becomes a note with its
 * name as description, its content as an enumerated value and one time scope built by the time
 * scope mapper.
 */
using System.Collections.Generic;
using System.Linq;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Common;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using AgGateway.ADAPT.ApplicationDataModel.Representations;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public class NoteMapper : INoteMapper
    {
        private readonly ITimeScopeMapper _timeScopeMapper;

        public NoteMapper()
            : this(new TimeScopeMapper())
        {
            
        }

        public NoteMapper(ITimeScopeMapper timeScopeMapper)
        {
            _timeScopeMapper = timeScopeMapper;
        }

        public List<Note> Map(List<JobNote> jobNotes, Catalog catalog)
        {
            // One note per job note, in input order.
            return jobNotes.Select(x =>
            {
                return Map(x, catalog);
            }).ToList();
        }

        public List<Note> Map(string comment, Catalog catalog)
        {
            // A null comment gives null rather than an empty list; any other string, even an empty
            // one, gives a list with exactly one note whose only set field is the description.
            if (comment == null)
            {
                return null;
            }

            return new List<Note>
                   {
                       new Note
                       {
                           Description = comment
                       },
                   };
        }

        private Note Map(JobNote jobNote, Catalog catalog)
        {
            return new Note
            {
                Description = jobNote.Name,
                Value = new EnumeratedValue
                        {
                            Value = new EnumerationMember
                                    {
                                        Value = jobNote.Content
                                    }
                        },
                TimeStamps = new List<TimeScope>
                             {
                                 _timeScopeMapper.Map(jobNote.TimeStamp, catalog, DateContextEnum.Calibration)
                             }
            };
        }
    }
}
