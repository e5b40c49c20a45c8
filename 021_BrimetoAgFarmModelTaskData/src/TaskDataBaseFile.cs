/*
 * Turns an ISO task into a file entry. The constructor resolves the task's type, field, crop and
 * crop product group from the shared TaskDataHelper.IsoRepository, then fills Properties with
 * display values. Create is the entry point: TaskHasData decides whether the task has logged,
 * totalled or planned content, and Create then picks either a plan file or a task file subclass
 * chosen by repository type. Task type detection tries device class first, using a lone device and
 * then effective device allocations, and falls back to DDI codes in the task's time totals;
 * GetTaskType and GetTaskTypeByDDI are virtual so subclasses can change it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brimeto.Ag.FarmModel.TaskData
{
    internal partial class TaskDataBaseFile : IFile
    {
        /// <summary>
        /// Each of these is set once in the constructor and may stay null when its repository
        /// lookup finds nothing.
        /// </summary>
        protected IsoTask IsoTask { get; private set; }
        protected TaskType TaskType { get; private set; }
        protected IsoPartField IsoField { get; private set; }
        protected IsoCropType IsoCropType { get; private set; }
        protected IsoCropVariety IsoCropVariety { get; private set; }
        protected IsoProductGroup IsoCropProductGroup { get; private set; }

        public string Name { get; protected set; }
        public bool IsSelected { get; set; }
        public IDictionary<string, object> Properties { get; private set; }

        public TaskDataBaseFile(IsoTask task)
        {
            IsoTask = task;

            // The task Id stands in when the task has no name.
            Name = !string.IsNullOrEmpty(task.Name) ? task.Name : task.Id;

            Properties = new Dictionary<string, object>();

            IsSelected = true;

            // GetTaskType is virtual and called from this constructor, so an override runs before
            // any derived constructor body and must not rely on fields that body sets.
            TaskType = GetTaskType();

            // Find ISO field
            var isoTaskField = TaskDataHelper.IsoRepository.Fields.FirstOrDefault(f => f.Id == IsoTask.FieldId);
            // If the task's field names a parent, the parent is looked up and preferred as
            // IsoField; otherwise the task's own field is used, and IsoField is null when FieldId
            // matches no field.
            IsoPartField isoPartField = null;
            if (isoTaskField != null && !string.IsNullOrEmpty(isoTaskField.ParentId))
            {
                isoPartField = TaskDataHelper.IsoRepository.Fields.FirstOrDefault(o => o.Id == isoTaskField.ParentId);
            }
            IsoField = isoPartField ?? isoTaskField;

            // Crop from field
            string cropVarietyId = null;
            // Crop variety and crop type are each taken from the task's field first, and from the
            // parent field only when the task's field leaves them empty.
            if (isoTaskField != null && !string.IsNullOrEmpty(isoTaskField.CropVarietyId))
            {
                cropVarietyId = isoTaskField.CropVarietyId;
            }
            else if (isoPartField != null && !string.IsNullOrEmpty(isoPartField.CropVarietyId))
            {
                cropVarietyId = isoPartField.CropVarietyId;
            }

            string cropTypeId = null;
            if (isoTaskField != null && !string.IsNullOrEmpty(isoTaskField.CropTypeId))
            {
                cropTypeId = isoTaskField.CropTypeId;
            }
            else if (isoPartField != null && !string.IsNullOrEmpty(isoPartField.CropTypeId))
            {
                cropTypeId = isoPartField.CropTypeId;
            }

            // A variety id takes precedence over a type id, and the crop type becomes the one
            // whose Varieties list holds that id. If no crop type holds it, IsoCropType and
            // IsoCropVariety both stay null and cropTypeId is not consulted.
            if (!string.IsNullOrEmpty(cropVarietyId))
            {
                foreach (var cropType in TaskDataHelper.IsoRepository.CropTypes)
                {
                    var cropVariety = cropType.Varieties.FirstOrDefault(v => v.Id == cropVarietyId);
                    if (cropVariety != null)
                    {
                        IsoCropType = cropType;
                        IsoCropVariety = cropVariety;
                        break;
                    }
                }
            }
            else if (!string.IsNullOrEmpty(cropTypeId))
            {
                IsoCropType = TaskDataHelper.IsoRepository.CropTypes.FirstOrDefault(c => c.Id == cropTypeId);
            }

            // Crop product group from product allocations
            foreach (var pan in IsoTask.ProductAllocations)
            {
                // The first allocated product whose group has type CropType sets
                // IsoCropProductGroup; allocations with no product id, unknown products and other
                // group types are skipped.
                if (!string.IsNullOrEmpty(pan.ProductId))
                {
                    var product = TaskDataHelper.IsoRepository.Products.FirstOrDefault(p => p.Id == pan.ProductId);

                    if (product != null && !string.IsNullOrEmpty(product.ProductGroupId))
                    {
                        var productGroup = TaskDataHelper.IsoRepository.ProductGroups.FirstOrDefault(pg => pg.Id == product.ProductGroupId);
                        if (productGroup != null && productGroup.ProductGroupType == IsoProductGroupType.CropType)
                        {
                            IsoCropProductGroup = productGroup;
                            break;
                        }
                    }
                }
            }

            // Runs last because it reads IsoField, IsoCropType and IsoCropProductGroup resolved
            // above.
            AddFileProperties();
        }

        /// <summary>
        /// Fills the five Properties entries. Field, Farm and Client stay null when no field was
        /// resolved, even if the task itself names a farm or customer.
        /// </summary>
        private void AddFileProperties()
        {
            string fieldName = null;
            string farmName = null;
            string clientName = null;
            string commodity = null;

            if (IsoField != null)
            {
                fieldName = IsoField.Name;

                IsoFarm isoFarm = null;
                IsoCustomer isoCustomer = null;

                // The farm comes from the field's FarmId, and from the task's FarmId only when
                // that finds nothing.
                isoFarm = TaskDataHelper.IsoRepository.Farms.FirstOrDefault(f => f.Id == IsoField.FarmId);
                if (isoFarm == null && !string.IsNullOrEmpty(IsoTask.FarmId))
                {
                    isoFarm = TaskDataHelper.IsoRepository.Farms.FirstOrDefault(f => f.Id == IsoTask.FarmId);
                }

                if (isoFarm != null)
                {
                    farmName = isoFarm.Name;
                    isoCustomer = TaskDataHelper.IsoRepository.Customers.FirstOrDefault(c => c.Id == isoFarm.CustomerId);
                }

                // Customer lookup order is the farm's customer, then the field's CustomerId, then
                // the task's CustomerId.
                if (isoCustomer == null)
                {
                    isoCustomer = TaskDataHelper.IsoRepository.Customers.FirstOrDefault(c => c.Id == IsoField.CustomerId);
                }
                if (isoCustomer == null)
                {
                    isoCustomer = TaskDataHelper.IsoRepository.Customers.FirstOrDefault(c => c.Id == IsoTask.CustomerId);
                }

                if (isoCustomer != null)
                {
                    clientName = isoCustomer.Name;
                }
            }

            // Commodity prefers the crop type name and uses the crop product group name only when
            // no crop type was found.
            if (IsoCropType != null)
            {
                commodity = IsoCropType.Name;
            }
            else if (IsoCropProductGroup != null)
            {
                commodity = IsoCropProductGroup.Name;
            }

            // Dictionary.Add throws on a repeated key, so this must run once per instance; any
            // value except Type may be null.
            Properties.Add("Type", GetFileType());
            Properties.Add("Field", fieldName);
            Properties.Add("Farm", farmName);
            Properties.Add("Client", clientName);
            Properties.Add("Commodity", commodity);
        }

        /// <summary>
        /// Example: with two devices in the repository and an effective allocation to a sprayer,
        /// the single-device check is skipped and the allocation loop yields Spraying. If no
        /// allocated device maps to a type, the DDI checks decide.
        /// </summary>
        protected virtual TaskType GetTaskType()
        {
            TaskType taskType = TaskType.Unknown;

            // Get task type by device class for single device
            if (TaskDataHelper.IsoRepository.Devices.Count() == 1)
            {
                // With exactly one device in the repository, that device's class decides and
                // allocations are not consulted.
                var isoDevice = TaskDataHelper.IsoRepository.Devices.FirstOrDefault();
                if (isoDevice != null)
                {
                    taskType = GetTaskTypeByDeviceClass(isoDevice.DeviceInfo.DeviceClass);
                }
            }

            // Only device allocations stamped Effective count; allocations with no stamp are
            // skipped.
            var deviceAllocations = IsoTask.DeviceAllocations.Where(dan => dan.Allocation != null && dan.Allocation.Type == IsoAllocationStampType.Effective);

            // Get task type by device class for multiple devices - check device allocations
            if (taskType == TaskType.Unknown && deviceAllocations.Any())
            {
                // The first allocated device whose class maps to a known type wins; later
                // allocations are still iterated but cannot change the result.
                foreach (var deviceAllocation in deviceAllocations)
                {
                    var isoDevice = TaskDataHelper.IsoRepository.Devices.FirstOrDefault(d => d.Id == deviceAllocation.DeviceId);
                    if (taskType == TaskType.Unknown && isoDevice != null)
                    {
                        taskType = GetTaskTypeByDeviceClass(isoDevice.DeviceInfo.DeviceClass);
                    }
                }
            }

            // Get task type by DDI values
            if (taskType == TaskType.Unknown)
            {
                // Effective time totals are searched first, and times of any type only when those
                // yield nothing.
                taskType = GetTaskTypeByTimes(IsoTask.Times.Where(tim => tim.Type == IsoTimeType.Effective));
                if (taskType == TaskType.Unknown)
                {
                    taskType = GetTaskTypeByTimes(IsoTask.Times);
                }
            }

            return taskType;
        }

        /// <summary>
        /// Returns the type from the first time whose values map to a known type, or Unknown for an
        /// empty sequence.
        /// </summary>
        private TaskType GetTaskTypeByTimes(IEnumerable<IsoTime> isoTimes)
        {
            TaskType taskType = TaskType.Unknown;

            foreach (var time in isoTimes)
            {
                taskType = GetTaskTypeByTime(time);
                if (taskType != TaskType.Unknown)
                {
                    break;
                }
            }

            return taskType;
        }

        private TaskType GetTaskTypeByTime(IsoTime isoTime)
        {
            TaskType taskType = TaskType.Unknown;

            // Only values greater than zero are considered, so a DDI with a zero or negative total
            // cannot set the type.
            foreach (var value in isoTime.Values.Where(o => o.Value > 0))
            {
                taskType = GetTaskTypeByDDI(value.DDI);
                if (taskType != TaskType.Unknown)
                {
                    break;
                }
            }

            return taskType;
        }

        /// <summary>
        /// Maps harvester, planter, sprayer, tillage and fertilizer device classes to task types;
        /// any other class gives Unknown, so the caller falls through to its next check.
        /// </summary>
        private TaskType GetTaskTypeByDeviceClass(IsoDeviceClass deviceClass)
        {
            switch (deviceClass)
            {
                case IsoDeviceClass.AgFor_Harvesters:
                case IsoDeviceClass.AgFor_RootHarvesters:
                case IsoDeviceClass.AgFor_Forage:
                    return TaskType.Harvest;
                case IsoDeviceClass.AgFor_Seeders_Planters:
                    return TaskType.Planting;
                case IsoDeviceClass.AgFor_Sprayers:
                    return TaskType.Spraying;
                case IsoDeviceClass.AgFor_Tillage:
                case IsoDeviceClass.AgFor_SecondaryTillage:
                    return TaskType.LandPrep;
                case IsoDeviceClass.AgFor_Fertilizers:
                    return TaskType.Spreading;
                default:
                    return TaskType.Unknown;
            }
        }

        /// <summary>
        /// The base mapping treats these four DDI codes as harvest and nothing else; it is virtual
        /// so subclasses can map more codes.
        /// </summary>
        protected virtual TaskType GetTaskTypeByDDI(ushort ddi)
        {
            switch (ddi)
            {
                case 89:
                case 90:
                case 91:
                case 183:
                    return TaskType.Harvest;
                default:
                    return TaskType.Unknown;
            }
        }

        /// <summary>
        /// Returns null when TaskHasData reports no content, so callers must handle a missing file.
        /// </summary>
        internal static IFile Create(IsoTask task)
        {
            IFile file = null;

            bool planed = false;
            if (TaskHasData(task, out planed))
            {
                // Planned content yields a plan file whatever the repository type; otherwise the
                // repository type selects the subclass, with TaskDataTaskFile as the default.
                if (planed)
                {
                    file = new TaskDataPlanFile(task);
                }
                else
                {
                    switch (TaskDataHelper.IsoRepository.Type)
                    {
                        case IsoRepositoryType.WELVEDEX:
                            file = new WELVEDEX.WelvedexTaskDataFile(task);
                            break;
                        case IsoRepositoryType.Claas:
                            file = new Claas.ClaasTaskDataFile(task);
                            break;
                        case IsoRepositoryType.Brimeto:
                            file = new Brimeto.BrimetoTaskDataFile(task);
                            break;
                        case IsoRepositoryType.IXRAREX:
                            file = new IXRAREX.IxrarexTaskDataFile(task);
                            break;
                        default:
                            file = new TaskDataTaskFile(task);
                            break;
                    }
                }
            }

            return file;
        }

        /// <summary>
        /// Checks run in order: any time log with a TimeMask, then any Effective time with values,
        /// then, for Initial tasks only, treatment zones or Planned worker or product allocations.
        /// planned is set only on reaching that last group, so an Initial task with a masked time
        /// log returns true with planned false.
        /// </summary>
        internal static bool TaskHasData(IsoTask task, out bool planned)
        {
            planned = false;
            var effectiveTimes = task.Times.Where(o => o.Type == IsoTimeType.Effective);
            if (task.TimeLogs.Any())
            {
                foreach (var timeLog in task.TimeLogs)
                {
                    if (timeLog.TimeMask != null)
                    {
                        return true;
                    }
                }
            }
            if (effectiveTimes.Any())
            {
                if (effectiveTimes.Any(o => o.Values.Any()))
                {
                    return true;
                }
            }
            // planned is set before the checks below, so it can be true when the method returns
            // false; Create reads it only after a true result.
            if (task.Status == IsoTaskStatusType.Initial)
            {
                planned = true;
                if (task.TreatmentZones.Any())
                {
                    return true;
                }
                if (task.WorkerAllocations.Any(o => o.Allocation != null && o.Allocation.Type == IsoAllocationStampType.Planned))
                {
                    return true;
                }
                if (task.ProductAllocations.Any(o => o.Allocation != null && o.Allocation.Type == IsoAllocationStampType.Planned))
                {
                    return true;
                }
            }

            return false;
        }
    }
}
