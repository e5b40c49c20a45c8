/*
 * Declares the export contract that produces ADAPT Note lists either from framework JobNote
 * objects or from a single comment string, both given the Catalog.
 */
using System.Collections.Generic;
using AgGateway.ADAPT.ApplicationDataModel.MITEVEX;
using AgGateway.ADAPT.ApplicationDataModel.Notes;
using RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.AdaptMapper.Export.Mappers
{
    public interface INoteMapper
    {
        List<Note> Map(List<JobNote> jobNotes, Catalog catalog);
        List<Note> Map(string comment, Catalog catalog);
    }
}
