/*
 * Converts setup-model operators into card-model operators. The injected unique entity mapper
 * creates each result and copies the shared identity fields, and only License is added here. The
 * list Map returns an empty list for null, and the single-item Map returns null for null.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class OperatorMapper : IOperatorMapper
    {
        private readonly IUniqueEntityMapper _uniqueEntityMapper;

        public OperatorMapper()
            : this(new UniqueEntityMapper())
        {
        }

        public OperatorMapper(IUniqueEntityMapper uniqueEntityMapper)
        {
            _uniqueEntityMapper = uniqueEntityMapper;
        }

        public List<Operator> Map(List<ObjectModel.Setup.Operator> operators)
        {
            if (operators == null)
            {
                return new List<Operator>();
            }

            return operators.Select(Map).ToList();
        }

        public Operator Map(ObjectModel.Setup.Operator cdfOperator)
        {
            if (cdfOperator == null)
            {
                return null;
            }

            // License is the only field set beyond those the unique entity mapper copies.
            var myOperator = _uniqueEntityMapper.Map<ObjectModel.Setup.Operator, Operator>(cdfOperator);
            myOperator.License = cdfOperator.License;
            return myOperator;
        }
    }
}
