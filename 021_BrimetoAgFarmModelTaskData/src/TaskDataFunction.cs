/*
 * Builds a tree of functions from a device element hierarchy for one log session and answers what
 * the implement is doing at each logged value. The constructor loads work-state markers, sensor
 * variables and child elements recursively, creating sub-functions, bins and sections, and then
 * orders sections for condensed work states. SetPropertyFromVariable feeds logged values into
 * width, area, section counts and engagement. The query methods then resolve each answer by
 * falling back from this function to sub-functions, then functions, then bins, and for engagement
 * and products also up through parent functions. Sensor uses from a function with a master, or
 * from flattened child elements, are shared through the master's SensorUses list.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel.TaskData
{
	/// <summary>
	/// A node in the function tree; bins and other specialised nodes derive from it through the
	/// protected constructor and are told apart by Type.
	/// </summary>
	internal class TaskDataFunction : TaskDataOffset
	{
		public TaskDataFunctionType Type { get; private set; }

		/// <summary>
		/// The first WorkState variable found on this element or its flattened child elements; only
		/// values from this variable can set Engaged.
		/// </summary>
		private TaskDataVariable _workState;
		/// <summary>
		/// True once any CondensedWorkState variable is seen on this element or its flattened
		/// children; it decides whether WorkStateSections is filled.
		/// </summary>
		private bool _hasSectionWorkStates;
		/// <summary>
		/// Width, area and section counts hold the latest logged values and stay null until
		/// SetPropertyFromVariable sees a matching variable.
		/// </summary>
		public double? CurrentWidth { get; set; }
		public double? CurrentArea { get; set; }
		public double? TotalSections { get; set; }
		public double? ActiveSections { get; set; }

		/// <summary>
		/// By default all functions are treat as engaged if there is no workstate information.  
		/// </summary>
		public bool? Engaged { get; set; }

		/// <summary>
		/// Function that contains this function.
		/// </summary>
		public TaskDataFunction ParentFunction { get; private set; }

		/// <summary>
		/// Primary function for a secondary function. This would contain the actural information for the products and sensors in use.
		/// </summary>
		public TaskDataFunction MasterFunction { get; private set; }
		public IsoDeviceElement DeviceElement { get; private set; }

		/// <summary>
		/// child elements that are not functions or bins
		/// </summary>
		public IList<IsoDeviceElement> ChildDeviceElements { get; private set; }
		public IList<TaskDataFunction> Functions { get; private set; }
		public IList<TaskDataFunction> SubFunctions { get; private set; }
		public IList<TaskDataSection> Sections { get; private set; }
		/// <summary>
		/// Sections sorted by CenterOffset that condensed work-state bits are mapped onto by index;
		/// it stays empty unless a condensed work state was found.
		/// </summary>
		public IList<TaskDataSection> WorkStateSections { get; private set; }
		public IList<TaskDataBin> Bins { get; private set; }
		public IList<TaskDataSensorUse> SensorUses { get; private set; }
		public IList<TaskDataProductUse> ProductUses { get; private set; }

		protected TaskDataFunction(TaskDataFunctionType type, IsoDeviceElement isoDeviceElement, TaskDataLogSession session, TaskDataFunction parent, TaskDataFunction master = null) : base(isoDeviceElement, session)
		{
			Type = type;
			ParentFunction = parent;
			MasterFunction = master;
			DeviceElement = isoDeviceElement;

			ChildDeviceElements = new List<IsoDeviceElement>();
			Functions = new List<TaskDataFunction>();
			SubFunctions = new List<TaskDataFunction>();
			Sections = new List<TaskDataSection>();
			WorkStateSections = new List<TaskDataSection>();
			Bins = new List<TaskDataBin>();
			SensorUses = new List<TaskDataSensorUse>();
			ProductUses = new List<TaskDataProductUse>();

			// LoadVariables runs before LoadChildElements so this function's own sensor uses exist
			// before child sub-functions, whose master is this function, look them up by entity.
			LoadWorkStates(isoDeviceElement, session);
			LoadVariables(isoDeviceElement, session);
			LoadChildElements(isoDeviceElement, session);

			// Must run last, because it reads Sections and the fully built SubFunctions that
			// LoadChildElements fills.
			LoadOrderedSections();
		}

		public static TaskDataFunction CreateFunction(IsoDeviceElement isoDeviceElement, TaskDataLogSession session, TaskDataFunction parent, TaskDataFunction master)
		{
			return new TaskDataFunction(TaskDataFunctionType.Function, isoDeviceElement, session, parent, master);
		}

		private void LoadChildElements(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
		{
			var children = isoDeviceElement.GetChildren();

			foreach (var child in children)
			{
				if (child.Type == IsoDeviceElementType.Function)
				{
					// A function element directly under a function element becomes a sub-function
					// with this as its master; a function under any other element, such as a
					// flattened section, goes into Functions with no master.
					var isSubFunction = isoDeviceElement.Type == IsoDeviceElementType.Function;
					var function = CreateFunction(child, session, this, isSubFunction ? this : null);

					if (function != null)
					{
						if (isSubFunction)
						{
							SubFunctions.Add(function);
						}
						else
						{
							Functions.Add(function);
						}
					}
				}
				else if (child.Type == IsoDeviceElementType.Bin)
				{
					var tdBin = TaskDataBin.CreateBin(child, session, this);

					if (tdBin != null)
					{
						Bins.Add(tdBin);
					}
				}
				else
				{
					// Sections and any other non-function, non-bin children are flattened into
					// this function: their work states, variables and descendants are loaded as if
					// they belonged to this element.
					if (child.Type == IsoDeviceElementType.Section)
					{
						var tdSection = TaskDataSection.CreateSection(child, session);

						if (tdSection != null)
						{
							Sections.Add(tdSection);
						}
					}
					ChildDeviceElements.Add(child);
					LoadWorkStates(child, session);
					LoadVariables(child, session);
					LoadChildElements(child, session);
				}
			}
		}

		private void LoadWorkStates(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
		{
			var variables = session.GetVariables(isoDeviceElement);

			foreach (var variable in variables)
			{
				// Only the first WorkState variable is kept, so later ones on child elements
				// cannot replace it.
				if (variable.DeviceProcessData.Entity.EntityType == EntityType.WorkState && _workState == null)
				{
					_workState = variable;
				}
				else if (variable.DeviceProcessData.Entity.EntityType == EntityType.CondensedWorkState)
				{
					_hasSectionWorkStates = true;
				}
			}
		}

		private void LoadOrderedSections()
		{
			if (_hasSectionWorkStates)
			{
				if (Sections.Any())
				{
					WorkStateSections = Sections.OrderBy(o => o.CenterOffset).ToList();
				}
				else
				{
					if (SubFunctions.Any())
					{
						var sections = new List<TaskDataSection>();
						foreach (var subFunction in SubFunctions)
						{
							sections.AddRange(subFunction.Sections);
						}

						WorkStateSections = sections.OrderBy(o => o.CenterOffset).ToList();
					}
				}
			}
		}

		private void LoadVariables(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
		{
			foreach (var tdVariable in session.GetVariables().Where(o => o.DeviceElement == isoDeviceElement))
			{
				TaskDataSensor sensor = null;
				TaskDataSensorUse sensorUse = null;

				// Variables on this function's own element, when it has no master, each get a new,
				// unshared sensor use.
				if (DeviceElement == isoDeviceElement && MasterFunction == null)
				{
					sensor = TaskDataHelper.IsoRepository.GetOrCreateSensor(tdVariable, null);

					if (sensor != null)
					{
						sensorUse = new TaskDataSensorUse(sensor);
						if (sensorUse.SensorUseValues.FirstOrDefault(s => s.Variable == tdVariable) == null)
						{
							sensorUse.SensorUseValues.Add(new TaskDataSensorUseValue(this, tdVariable));
						}
						SensorUses.Add(sensorUse);
					}
				}
				else
				{
					// Any other variable joins the sensor use already on the master (or on this
					// function) with the same entity, so variables with one entity share one
					// sensor use; a missing one is created there and flagged with the extra
					// constructor argument.
					var masterFunction = MasterFunction ?? this;
					sensorUse = masterFunction.SensorUses.FirstOrDefault(o => o.Sensor.Entity == tdVariable.DeviceProcessData.Entity);

					if (sensorUse == null)
					{
						sensor = TaskDataHelper.IsoRepository.GetOrCreateSensor(tdVariable, masterFunction.DeviceElement);

						if (sensor != null)
						{
							sensorUse = new TaskDataSensorUse(sensor, true);
							masterFunction.SensorUses.Add(sensorUse);
						}
					}

					if (sensorUse != null && sensorUse.SensorUseValues.FirstOrDefault(s => s.Variable == tdVariable) == null)
					{
						sensorUse.SensorUseValues.Add(new TaskDataSensorUseValue(this, tdVariable, !sensorUse.IsVirtual));
						// The shared sensor use is also listed here so that GetRateSensor and
						// GetSampleValues on this function can reach it.
						if (!SensorUses.Contains(sensorUse))
						{
							SensorUses.Add(sensorUse);
						}
					}
				}
			}
		}

		public void AssignProduct(TaskDataProductUse productUse)
		{
			ProductUses.Add(productUse);
		}

		/// <summary>
		/// Commodities are stored in the same ProductUses list as products, so GetProduct treats
		/// them alike.
		/// </summary>
		public void AssignCommodity(TaskDataProductUse productUse)
		{
			ProductUses.Add(productUse);
		}

		/// <summary>
		/// Picks the product in use at the given time, with each window running from StartUTC
		/// inclusive to StopUTC exclusive. A use tied to the given device element wins; otherwise a
		/// single use active at that time is taken; otherwise each parent up the chain is asked for
		/// a single active use. Returns null when nothing unambiguous is found.
		/// </summary>
		internal Product GetProduct(IsoDeviceElement deviceElement, DateTime time)
		{
			TaskDataProductUse tdProductUse = null;

			if (ProductUses.Any())
			{
				tdProductUse = ProductUses.FirstOrDefault(o => o.DeviceElement == deviceElement && time >= o.StartUTC && time < o.StopUTC);

				if (tdProductUse == null)
				{
					tdProductUse = GetProductUse(time);
				}
			}

			// Runs only while no product use is found; parents skip the device element match and
			// use only the single-active-use rule.
			for (var parentFunction = ParentFunction; tdProductUse == null && parentFunction != null; parentFunction = parentFunction.ParentFunction)
			{
				tdProductUse = parentFunction.GetProductUse(time);
			}

			return tdProductUse?.Product;
		}

		private TaskDataProductUse GetProductUse(DateTime time)
		{
			var productUses = ProductUses.Where(o => time >= o.StartUTC && time < o.StopUTC);

			// Zero matches and two or more overlapping matches both give null, so overlapping
			// product uses count as ambiguous rather than choosing one.
			if (productUses.Count() != 1)
			{
				return null;
			}

			return productUses.First();
		}

		/// <summary>
		/// Registers this function for its own element and every flattened child element, then
		/// recurses; Dictionary.Add throws if any element is already in the map, so each element
		/// must be reached only once.
		/// </summary>
		internal void AddToFunctionLookup(Dictionary<IsoDeviceElement, TaskDataFunction> functionMap)
		{
			functionMap.Add(DeviceElement, this);

			foreach (var child in ChildDeviceElements)
			{
				functionMap.Add(child, this);
			}

			foreach (var function in Functions)
			{
				function.AddToFunctionLookup(functionMap);
			}

			foreach (var subFunction in SubFunctions)
			{
				subFunction.AddToFunctionLookup(functionMap);
			}

			foreach (var bin in Bins)
			{
				bin.AddToFunctionLookup(functionMap);
			}
		}

		public Units GetProductRateUnits()
		{
			var units = Units.UNKNOWN;

			var actualRateSensor = GetRateSensor();

			if (actualRateSensor != null)
			{
				// Only the DDIs listed in UnitsByDDI map to a unit. Any other rate DDI gives
				// Units.UNKNOWN, and the search then moves on to children.
				units = UnitsByDDI(actualRateSensor.Sensor.Entity.DDI);
			}
			else
			{
				// Children are searched only when this function has no ActualRate sensor use;
				// sub-functions are tried before functions, and the first answer other than
				// UNKNOWN ends the search.
				foreach (var child in SubFunctions)
				{
					units = child.GetProductRateUnits();

					if (units != Units.UNKNOWN)
					{
						break;
					}
				}

				if (units == Units.UNKNOWN)
				{
					foreach (var child in Functions)
					{
						units = child.GetProductRateUnits();

						if (units != Units.UNKNOWN)
						{
							break;
						}
					}
				}
			}

			return units;
		}

		private static Units UnitsByDDI(ushort DDI)
		{
			switch (DDI)
			{
				case 2:
				case 22:
				case 32:
				case 37:
					return Units.L;
				case 7:
				case 27:
				case 42:
					return Units.Kg;
				case 12:
				case 47:
					return Units.count;
			}

			return Units.UNKNOWN;
		}

		/// <summary>
		/// Returns the first sensor use whose entity is ActualRate, which can be one shared from
		/// the master.
		/// </summary>
		public TaskDataSensorUse GetRateSensor()
		{
			return SensorUses.FirstOrDefault(o => o.Sensor.Entity.EntityType == EntityType.ActualRate);
		}

		public void SetPropertyFromVariable(TaskDataVariableValue variableValue)
		{
			if (variableValue != null && variableValue.Variable != null)
			{
				var tdEntity = variableValue.Variable.DeviceProcessData.Entity;

				switch (tdEntity.EntityType)
				{
					case EntityType.Width:
						CurrentWidth = variableValue.Value;
						break;
					case EntityType.WorkState:
						// A work-state value counts only if it comes from the chosen _workState
						// variable, the element is not a section, the repository does not ignore
						// work states, and the value is not null; any positive value means engaged
						// and zero means disengaged.
						if (_workState == variableValue.Variable && DeviceElement.Type != IsoDeviceElementType.Section
							&& !TaskDataHelper.IsoRepository.IgnoreWorkStates()
							&& variableValue.Value != null)
						{
							Engaged = variableValue.Value > 0;
						}
						break;
					case EntityType.CondensedWorkState:
						if (!TaskDataHelper.IsoRepository.IgnoreCondensedWorkStates())
						{
							SetCondensedWorkState(tdEntity, variableValue.Value);
						}
						break;
					case EntityType.DeltaArea:
						CurrentArea = variableValue.Value;
						break;
					case EntityType.TotalSections:
						TotalSections = variableValue.Value;
						break;
					case EntityType.ActiveSections:
						ActiveSections = variableValue.Value;
						break;
				}
			}
		}

		private void SetCondensedWorkState(TaskDataEntity entity, double? value)
		{
			// Nothing happens for a null value or when no sections were ordered for condensed work
			// states.
			if (value != null && WorkStateSections.Any())
			{
				var condensedValue = (int)value.Value;
				var sectionStates = new int[16];

				for (var i = 0; i < 16; i++)
				{
					// Each section takes two bits, lowest first; for a value of 6, section 0 gets
					// (6 >> 0) & 3 = 2 and section 1 gets (6 >> 2) & 3 = 1, and any nonzero state
					// counts as engaged.
					sectionStates[i] = (condensedValue >> (i * 2)) & 3;
				}

				// Each condensed variable covers a block of 16 sections chosen by its DDI; DDI 162
				// gives (162 - 161) * 16 = 16, so it sets WorkStateSections[16] to [31].
				var sectionIndex = (entity.DDI - 161) * 16;

				// Stops at the end of WorkStateSections, so bits for sections that don't exist are
				// ignored.
				for (var i = 0; i < 16 && sectionIndex < WorkStateSections.Count; i++, sectionIndex++)
				{
					WorkStateSections[sectionIndex].Engaged = sectionStates[i] > 0;
				}
			}
		}

		public double? GetCurrentWidth()
		{
            // Unknown engagement counts as engaged here, so only an explicit false gives zero
            // width.
            if (IsEngaged() == false)
                return 0;

            if( ActiveSections != null && TotalSections != null && TotalSections != 0 && CurrentWidth != null)
            {
                // Scales the logged width by the share of active sections; 3 active of 6 total
                // with width 12 gives 6.
                return (ActiveSections.Value/TotalSections.Value)*CurrentWidth.Value;
            }

            if (CurrentWidth != null)
            {
                return CurrentWidth;
            }

            var childWidth = GetChildFunctionWidth();
            if (childWidth != null)
            {
                // A width summed from children is capped at this function's MaximumWidth when that
                // is known.
                if (MaximumWidth != null && childWidth > MaximumWidth)
                {
                    return MaximumWidth;
                }

                return childWidth;
            }

            return MaximumWidth;
        }

        private double? GetChildFunctionWidth()
        {
            double? width = null;

            // Only the first group with any known MaximumWidth is used: sub-functions, then
            // functions, then bins.
            if (SubFunctions.Any(o => o.MaximumWidth != null))
            {
                width = SubFunctions.Where(o => o.MaximumWidth != null).GetWidth();
            }
            else if (Functions.Any(o => o.MaximumWidth != null))
            {
                width = Functions.Where(o => o.MaximumWidth != null).GetWidth();
            }
            else if (Bins.Any(o => o.MaximumWidth != null))
            {
                width = Bins.Where(o => o.MaximumWidth != null).GetWidth();
            }

            return width;
        }

        public bool IsEngaged(bool nullDefault = true)
        {
            return IsEngagedNullable() ?? nullDefault;
        }

        /// <summary>
        /// Resolves engagement in this order: a false anywhere on the path to the root, then this
        /// function's own Engaged, then its children, then its ancestors. Null means no level has
        /// any information.
        /// </summary>
        public bool? IsEngagedNullable()
		{
			var topLevelValue = CheckTopParent();

			if (topLevelValue != null && topLevelValue == false)
			{
				return false;
			}

			if (Engaged != null)
			{
				return Engaged.Value;
			}

			var childResult = CheckChildFunctions();
			if (childResult != null)
			{
				return childResult.Value;
			}

			var parentResult = CheckParent();
			if (parentResult != null)
			{
				return parentResult.Value;
			}

			return null;
		}

		/// <summary>
		/// Walks to the root and comes back down: a false at any level sticks, while a true can be
		/// replaced by a lower non-null Engaged. For root true, parent false and this true the
		/// result is false; when every level is null the result is null.
		/// </summary>
		private bool? CheckTopParent()
		{
			bool? parentEngaged = null;

			if (ParentFunction != null)
			{
				parentEngaged = ParentFunction.CheckTopParent();
			}

			if (parentEngaged != null)
			{
				if (parentEngaged.Value)
				{
					if(Engaged != null)
						return Engaged;
					return parentEngaged;
				}
				return parentEngaged;
			}
			return Engaged;
		}

		/// <summary>
		/// Takes the nearest ancestor that has its own Engaged or whose children resolve to a
		/// value; asking the parent's children includes this function and its siblings.
		/// </summary>
		private bool? CheckParent()
		{
			bool? isEngaged = null;

			if (ParentFunction != null)
			{
				if (ParentFunction.Engaged != null)
				{
					isEngaged = ParentFunction.Engaged;
				}
				else
				{
					var subResult = ParentFunction.CheckChildFunctions();
					if (subResult != null)
					{
						isEngaged = subResult;
					}
					else
					{
						isEngaged = ParentFunction.CheckParent();
					}
				}
			}
			return isEngaged;
		}

		/// <summary>
		/// True if any child reports true, false if children report only false, and null if none
		/// report anything; functions are asked only when sub-functions give null, and bins only
		/// when both give null.
		/// </summary>
		private bool? CheckChildFunctions()
		{
			bool? isEngaged = null;

			foreach (var tdFunction in SubFunctions)
			{
				var functionEngaged = IsFunctionEngaged(tdFunction);

				if (isEngaged == null)
				{
					isEngaged = functionEngaged;
				}
				else if (functionEngaged != null)
				{
					// Once a value is set, a later true replaces it and a later false or null
					// leaves it, so one engaged child is enough to make the whole group engaged.
					isEngaged = functionEngaged.Value ? true : isEngaged;
				}

			}

			if (isEngaged == null)
			{
				foreach (var tdFunction in Functions)
				{
					var functionEngaged = IsFunctionEngaged(tdFunction);

					if (isEngaged == null)
					{
						isEngaged = functionEngaged;
					}
					else if (functionEngaged != null)
					{
						isEngaged = functionEngaged.Value ? true : isEngaged;
					}
				}
			}

			if (isEngaged == null)
			{
				foreach (var tdFunction in Bins)
				{
					var functionEngaged = IsFunctionEngaged(tdFunction);

					if (isEngaged == null)
					{
						isEngaged = functionEngaged;
					}
					else if (functionEngaged != null)
					{
						isEngaged = functionEngaged.Value ? true : isEngaged;
					}
				}
			}

			return isEngaged;
		}

		/// <summary>
		/// Uses the function's own Engaged when it is set; otherwise it applies the same
		/// child-group rules as CheckChildFunctions recursively under that function.
		/// </summary>
		private bool? IsFunctionEngaged(TaskDataFunction function)
		{
			bool? isEngaged = null;

			if (function.Engaged != null)
			{
				isEngaged = function.Engaged;
			}
			else
			{
				foreach (var tdFunction in function.SubFunctions)
				{
					var functionEngaged = IsFunctionEngaged(tdFunction);

					if (isEngaged == null)
					{
						isEngaged = functionEngaged;
					}
					else if (functionEngaged != null)
					{
						isEngaged = functionEngaged.Value ? true : isEngaged;
					}
				}

				if (isEngaged == null)
				{
					foreach (var tdFunction in function.Functions)
					{
						var functionEngaged = IsFunctionEngaged(tdFunction);

						if (isEngaged == null)
						{
							isEngaged = functionEngaged;
						}
						else if (functionEngaged != null)
						{
							isEngaged = functionEngaged.Value ? true : isEngaged;
						}
					}
				}

				if (isEngaged == null)
				{
					foreach (var tdFunction in function.Bins)
					{
						var functionEngaged = IsFunctionEngaged(tdFunction);

						if (isEngaged == null)
						{
							isEngaged = functionEngaged;
						}
						else if (functionEngaged != null)
						{
							isEngaged = functionEngaged.Value ? true : isEngaged;
						}
					}
				}
			}

			return isEngaged;
		}

		/// <summary>
		/// A logged area wins; otherwise the known areas of the first child group that has any are
		/// summed, so sub-functions with 2.0, null and 1.5 give 3.5.
		/// </summary>
		public double? GetCurrentArea()
		{
			if (CurrentArea != null)
			{
				return CurrentArea;
			}

			double? totalArea = null;

			foreach (var function in SubFunctions)
			{
				var area = function.GetCurrentArea();

				if (area != null)
				{
					if (totalArea != null)
					{
						totalArea = totalArea + area;
					}
					else
					{
						totalArea = area;
					}
				}
			}

			if (totalArea == null)
			{
				foreach (var function in Functions)
				{
					var area = function.GetCurrentArea();

					if (area != null)
					{
						if (totalArea != null)
						{
							totalArea = totalArea + area;
						}
						else
						{
							totalArea = area;
						}
					}
				}
			}

			if (totalArea == null)
			{
				foreach (var function in Bins)
				{
					var area = function.GetCurrentArea();

					if (area != null)
					{
						if (totalArea != null)
						{
							totalArea = totalArea + area;
						}
						else
						{
							totalArea = area;
						}
					}
				}
			}

			return totalArea;
		}

		/// <summary>
		/// Collects values from this function's sensor uses first, then recursively from
		/// sub-functions, functions and bins, in that order.
		/// </summary>
		public void GetSampleValues(SampleBuilder sample)
		{
			foreach (var sensorUse in SensorUses)
			{
				sensorUse.GetSampleValues(sample);
			}

			foreach (var function in SubFunctions)
			{
				function.GetSampleValues(sample);
			}

			foreach (var function in Functions)
			{
				function.GetSampleValues(sample);
			}

			foreach (var function in Bins)
			{
				function.GetSampleValues(sample);
			}
		}

		/// <summary>
		/// Returns the smallest inline offset in this subtree. This function's own missing offset
		/// starts the minimum at 0, and a Sections.Min of null also counts as 0, so an own offset
		/// of 5 gives 5 only when no child or section is smaller.
		/// </summary>
		protected double GetInlineOffset()
		{
			var minOffset = InLineOffset ?? 0;

			foreach (var function in SubFunctions)
			{
				minOffset = Math.Min(function.GetInlineOffset(), minOffset);
			}

			foreach (var function in Functions)
			{
				minOffset = Math.Min(function.GetInlineOffset(), minOffset);
			}

			foreach (var function in Bins)
			{
				minOffset = Math.Min(function.GetInlineOffset(), minOffset);
			}

			if (Sections.Any())
			{
				var value = Sections.Min(o => o.InLineOffset);
				minOffset = Math.Min(value ?? 0, minOffset);
			}

			return minOffset;
		}

		/// <summary>
		/// Gathers section objects from this function and, recursively, from sub-functions and
		/// functions; bins are not searched directly.
		/// </summary>
		public List<ISection> GetAllSections()
		{
			var sections = new List<ISection>();

			sections.AddRange(Sections.Where(o => o.Section != null).Select(o => o.Section));

			foreach (var child in SubFunctions)
			{
				sections.AddRange(child.GetAllSections());
			}
			foreach (var child in Functions)
			{
				sections.AddRange(child.GetAllSections());
			}
			// A bin that has no sections of its own borrows all of its parent function's sections.
			if (!sections.Any() && Type == TaskDataFunctionType.Bin)
			{
				sections.AddRange(ParentFunction.GetAllSections());
			}

			// Distinct removes sections that were reached more than once before the list is
			// returned.
			return sections.Distinct().ToList();
		}
	}
}
