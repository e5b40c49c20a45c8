/*
 * Converts lists of setup-model operation values into card-model ones. Each value carries a
 * defined type value, a user-defined type instance and a variable number. Only the list Map is
 * public; it runs the private single-item Map on every element, which uses two static converters
 * and the injected user-defined type instance mapper.
 */
using System.Collections.Generic;
using System.Linq;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models;
using RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Converters;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Export.Mappers
{
    public class OperationValueMapper : IOperationValueMapper
    {
        private readonly IUserDefinedTypeInstanceMapper _userDefinedTypeInstanceMapper;

        public OperationValueMapper()
            : this(new UserDefinedTypeInstanceMapper())
        {
        }

        public OperationValueMapper(IUserDefinedTypeInstanceMapper userDefinedTypeInstanceMapper)
        {
            _userDefinedTypeInstanceMapper = userDefinedTypeInstanceMapper;
        }

        public List<CardModel.Models.OperationValue> Map(List<RallaRia.CommonDataFramework.ObjectModel.Setup.OperationValue> operationValues)
        {
            if (operationValues == null)
            {
                // A null list yields an empty list rather than null.
                return new List<CardModel.Models.OperationValue>();
            }

            return operationValues.Select(Map).ToList();
        }

        private CardModel.Models.OperationValue Map(RallaRia.CommonDataFramework.ObjectModel.Setup.OperationValue operationValue)
        {
            // There is no null check here, so a null element throws NullReferenceException when
            // its DefinedValue is read.
            return new CardModel.Models.OperationValue
                       {
                           DefinedValue = DefinedTypeValueConverter.Convert(operationValue.DefinedValue),
                           UserDefinedTypeInstance = _userDefinedTypeInstanceMapper.Map(operationValue.UserDefinedTypeInstance),
                           VariableNumber = VariableNumberConverter.Convert(operationValue.VariableNumber)
                       };
        }
    }
}
