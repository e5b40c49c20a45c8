/*
 * Maps setup tasks into card-model tasks of a subtype chosen by the caller, one at a time or as a
 * list. Base fields come from the unique-entity mapper. Implements, operator, operations and
 * machine are each handed to their own injected mapper, and the comment is copied unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using Setup = RallaRia.CommonDataFramework.ObjectModel.Setup;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    using Task = Setup.Task;

    public class TaskMapper : ITaskMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;
        private readonly IImplementMapper _implementMapper;
        private readonly IOperatorMapper _operatorMapper;
        private readonly IOperationMapper _operationsMapper;
        private readonly IMachineMapper _machineMapper;

        /// <summary>
        /// The default constructor builds one new instance of each collaborating mapper.
        /// </summary>
        public TaskMapper()
            : this(new UniqueEntityMapper(), new ImplementMapper(), new OperatorMapper(), new OperationMapper(), new MachineMapper())
        { }

        public TaskMapper(IUniqueEntityMapper uniqueEntityMapper, 
            IImplementMapper implementMapper, 
            IOperatorMapper operatorMapper, 
            IOperationMapper operationsMapper, 
            IMachineMapper machineMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
            _implementMapper = implementMapper;
            _operatorMapper = operatorMapper;
            _operationsMapper = operationsMapper;
            _machineMapper = machineMapper;
        }

        public List<TTo> Map<TFrom, TTo>(List<TFrom> tasks)
            where TFrom : Task
            where TTo : CardModel.Models.Task, new()
        {
            // A null list gives an empty list. Each element goes through the single-task overload,
            // keeping its order.
            if (tasks == null)
                return new List<TTo>();
            return tasks.Select(Map<TFrom, TTo>).ToList();
        }

        /// <summary>
        /// There is no null check here. A null task is passed to the unique-entity mapper, which
        /// throws ArgumentNullException, so a null entry in the list overload also throws.
        /// </summary>
        public TTo Map<TFrom, TTo>(TFrom task)
            where TFrom : Task
            where TTo : CardModel.Models.Task, new()
        {
            var result = _uniqueEntityMapper.Map<TFrom, TTo>(task);

            result.Implements = _implementMapper.Map(task.Implements);
            result.Comment = task.Comment;
            result.Operator = _operatorMapper.Map(task.Operator);
            result.Operations = _operationsMapper.Map(task.Operations);
            result.Machine = _machineMapper.Map(task.Machine);

            return result;
        }
    }
}
