/*
 * Pairs working data with the working elements that use it. When the protobuf data uses are
 * present, their stored IDs are resolved; when none are stored, the pairs are inferred from the
 * working function itself. Both paths look everything up in the same working function.
 */
namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.Import.Log
{
    using System.Collections.Generic;
    using System.Linq;
    using ObjectModel.Log;

    public class EquipmentDataUseMapper : IEquipmentDataUseMapper
    {
        public List<OpEquipmentDataUse> Map(List<CardModel.Models.Protobuf.OpEquipmentDataUse> equipmentDataUses, WorkingFunction workingFunction)
        {
            // An empty or null list falls back to inference instead of producing no data uses.
            if (equipmentDataUses == null || !equipmentDataUses.Any())
            {
                return InferDataUsesFromWorkingFunction(workingFunction);
            }

            return equipmentDataUses.Select(x => Map(x, workingFunction)).ToList();
        }

        private List<OpEquipmentDataUse> InferDataUsesFromWorkingFunction(WorkingFunction workingFunction)
        {
            // With no working function, or with either of its lists missing, nothing can be
            // inferred, so an empty list is returned.
            if (workingFunction?.WorkingData == null || workingFunction.WorkingElements == null)
            {
                return new List<OpEquipmentDataUse>();
            }

            return workingFunction.WorkingData.Select(wd => InferDataUses(wd, workingFunction.WorkingElements)).ToList();
        }

        private OpEquipmentDataUse InferDataUses(WorkingData wd, IEnumerable<WorkingElement> workingElements)
        {
            return new OpEquipmentDataUse
            {
                WorkingData = wd,
                WorkingElements = workingElements.Where(e => e.WorkingData.Contains(wd))
            };
        }

        private OpEquipmentDataUse Map(CardModel.Models.Protobuf.OpEquipmentDataUse equipmentDataUse,
            WorkingFunction workingFunction)
        {
            return new OpEquipmentDataUse
            {
                WorkingData = FindWorkingData(equipmentDataUse.product_working_data_id, workingFunction),
                WorkingElements = FindWorkingElements(equipmentDataUse.working_element_id, workingFunction)
            };
        }

        private IEnumerable<WorkingElement> FindWorkingElements(IEnumerable<uint> workingElementId,
            WorkingFunction workingFunction)
        {
            // Unknown element IDs are dropped. The lookup is deferred and throws if two elements
            // share an ID.
            return
                workingElementId
                    .Select(u =>
                        workingFunction.WorkingElements.SingleOrDefault(x => x.Id == u))
                    .Where(x => x != null);
        }

        private WorkingData FindWorkingData(uint? productWorkingDataId, WorkingFunction workingFunction)
        {
            // A data use without a product working data ID gets null working data.
            if (productWorkingDataId == null)
            {
                return null;
            }

            return
                workingFunction.WorkingData
                    .SingleOrDefault(x => x.Id == productWorkingDataId);
        }
    }
}
