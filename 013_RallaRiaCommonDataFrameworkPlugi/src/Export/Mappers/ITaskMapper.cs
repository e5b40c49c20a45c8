/*
 * Defines how setup-model tasks become card-model tasks, for a list or a single task. TTo appears
 * only in the return type, so C# cannot infer it and callers must give both type arguments.
 */
using System.Collections.Generic;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using CDFTask = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public interface ITaskMapper
    {
        List<TTo> Map<TFrom, TTo>(List<TFrom> tasks)
            where TFrom : CDFTask
            where TTo : Task, new();

        TTo Map<TFrom, TTo>(TFrom tasks)
            where TFrom : CDFTask
            where TTo : Task, new();
    }
}
