/*
 * Contract that turns a list of ADAPT notes into a list of setup-model JobNote objects.
 */
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.AdaptMapper.Import.Mappers
{
    public interface IJobNoteMapper
    {
        List<JobNote> Map(List<Note> notes);
    }
}
