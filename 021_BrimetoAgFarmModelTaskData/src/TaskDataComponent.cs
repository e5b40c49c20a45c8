using System;
using System.Collections.Generic;
using System.Linq;
using Brimeto.Ag.FarmModel.Sync;

namespace Brimeto.Ag.FarmModel.TaskData
{
    /// <summary>
    ///     Task Data specific additions to the component class
    /// </summary>
    internal class TaskDataComponent
    {
        private TaskDataVariable _workState;
        private bool _hasSectionWorkStates;
        private List<TaskDataComponent> _sectionComponents;
        private readonly List<TaskDataProductUse> _products = new List<TaskDataProductUse>();
        private TaskDataComponent()
        {
            SubComponents = new List<TaskDataComponent>();
            DeviceElements = new List<IsoDeviceElement>();
            SensorUses = new List<TaskDataSensorUse>();
        }

        /// <summary>
        ///     Gets a value indicating whether this TaskDataComponent is a group of components.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this object is a component group; otherwise, <c>false</c>.
        /// </value>
        public bool IsComponentGroup { get; private set; }

        /// <summary>
        ///     Gets or sets the current width.
        /// </summary>
        /// <value>
        ///     The current width.
        /// </value>
        public double? CurrentWidth { get; set; }

        /// <summary>
        ///     Gets or sets the current area.
        /// </summary>
        /// <value>
        ///     The current area.
        /// </value>
        public double? CurrentArea { get; set; }

        /// <summary>
        ///     Gets or sets the total sections.
        /// </summary>
        /// <value>
        ///     The total sections.
        /// </value>
        public double? TotalSections { get; set; }

        /// <summary>
        ///     Gets or sets the active sections.
        /// </summary>
        /// <value>
        ///     The active sections.
        /// </value>
        public double? ActiveSections { get; set; }

        /// <summary>
        ///     Gets or sets the engaged.
        /// </summary>
        /// <value>
        ///     The Engaged.
        /// </value>
        public bool? Engaged { get; set; }

        /// <summary>
        ///     Gets the parent.
        /// </summary>
        /// <value>
        ///     The parent.
        /// </value>
        public TaskDataComponent Parent { get; private set; }

        /// <summary>
        ///     Gets the sub components.
        /// </summary>
        /// <value>
        ///     The sub components.
        /// </value>
        public List<TaskDataComponent> SubComponents { get; private set; }

        /// <summary>
        ///     Gets the master device element.
        /// </summary>
        /// <value>
        ///     The master device element.
        /// </value>
        public IsoDeviceElement MasterDeviceElement { get; private set; }

        /// <summary>
        ///     Gets the device elements.
        /// </summary>
        /// <value>
        ///     The device elements.
        /// </value>
        public List<IsoDeviceElement> DeviceElements { get; private set; }

        /// <summary>
        ///     Gets the setup.
        /// </summary>
        /// <value>
        ///     The setup.
        /// </value>
        public TaskDataComponentSetup Setup { get; private set; }

        /// <summary>
        ///     Gets or sets the section.
        /// </summary>
        /// <value>
        ///     The section.
        /// </value>
        public ISection Section { get; set; }

        /// <summary>
        ///     Gets the sensor uses.
        /// </summary>
        /// <value>
        ///     The sensor uses.
        /// </value>
        public IList<TaskDataSensorUse> SensorUses { get; private set; }

        /// <summary>
        ///     Creates the task data component.
        /// </summary>
        /// <param name="isoDevice">The iso device.</param>
        /// <param name="session">The session.</param>
        /// <returns></returns>
        internal static TaskDataComponent Create(IsoDevice isoDevice, TaskDataLogSession session)
        {
            TaskDataComponent newComponent = null;
            // Element number 0 is preferred as the master element. If it is missing, the first
            // element of type Device is used; if neither exists the result is null.
            IsoDeviceElement masterDeviceElement = isoDevice.DeviceElements.FirstOrDefault(c => c.ElementNumber == 0U);
            if (masterDeviceElement == null)
            {
                masterDeviceElement = isoDevice.DeviceElements.FirstOrDefault(c => c.Type == IsoDeviceElementType.Device);
            }

            if (masterDeviceElement != null)
            {
                // The tree is built first. Sections need the completed tree, work-state sections
                // need the sections, and the variables walk the finished tree.
                newComponent = Create(masterDeviceElement, true, null, session);
                newComponent.CreateSections();
                newComponent.GetWorkStateSections();
                newComponent.AddVariables(session);
            }

            return newComponent;
        }

        /// <summary>
        ///     Creates a new TaskDataComponent from the passed in parameters.
        /// </summary>
        /// <param name="isoDeviceElement">The iso device element.</param>
        /// <param name="isGroup">if set to <c>true</c> [is group].</param>
        /// <param name="parent">The parent.</param>
        /// <param name="session">The session.</param>
        /// <returns>A new TaskDataComponent.</returns>
        private static TaskDataComponent Create(IsoDeviceElement isoDeviceElement, bool isGroup, TaskDataComponent parent, TaskDataLogSession session)
        {
            TaskDataComponent component = new TaskDataComponent();
            component.MasterDeviceElement = isoDeviceElement;
            component.IsComponentGroup = isGroup;
            component.Parent = parent;
            component.Setup = TaskDataComponentSetup.Create(isoDeviceElement, session);
            component.DeviceElements.Add(isoDeviceElement);
            component.SetWorkStates(session, isoDeviceElement);
            component.AddSubComponents(isoDeviceElement, session);

            return component;
        }

        /// <summary>
        ///     Sets the work state variables.
        /// </summary>
        /// <param name="session">The session.</param>
        /// <param name="isoDeviceElement">The iso device element.</param>
        private void SetWorkStates(TaskDataLogSession session, IsoDeviceElement isoDeviceElement)
        {
            IEnumerable<TaskDataVariable> tdVariables = session.GetVariables(isoDeviceElement);
            foreach (TaskDataVariable tdVariable in tdVariables)
            {
                // Only the first WorkState variable is kept, so later folded elements cannot
                // replace it. A CondensedWorkState only sets a flag; its values are handled
                // through the section list.
                if (tdVariable.DeviceProcessData.Entity.EntityType == EntityType.WorkState && _workState == null)
                {
                    _workState = tdVariable;
                }
                else if (tdVariable.DeviceProcessData.Entity.EntityType == EntityType.CondensedWorkState)
                {
                    _hasSectionWorkStates = true;
                }
            }
        }

        /// <summary>
        ///     Adds the variables.
        /// </summary>
        /// <param name="session">The session.</param>
        private void AddVariables(TaskDataLogSession session)
        {
            // Only variables logged on this component's own device elements are used, and these
            // include elements folded in by AddSubComponents.
            IEnumerable<TaskDataVariable> variables = session.GetVariables().Where(o => DeviceElements.Contains(o.DeviceElement));
            foreach (TaskDataVariable tdVariable in variables)
            {
                TaskDataSensor sensor = null;
                TaskDataSensorUse sensorUse = null;

                // Component groups own their sensor uses directly. Plain components attach their
                // values to the nearest group above them.
                if (IsComponentGroup)
                {
                    sensor = TaskDataHelper.IsoRepository.GetOrCreateSensor(tdVariable, null);
                    if (sensor != null)
                    {
                        sensorUse = new TaskDataSensorUse(sensor);
                        TaskDataSensorUseValue sensorUseValue = sensorUse.SensorUseValues.FirstOrDefault(s => s.Variable == tdVariable);
                        if (sensorUseValue == null)
                        {
                            sensorUse.SensorUseValues.Add(new TaskDataSensorUseValue(this, tdVariable, false));
                        }

                        SensorUses.Add(sensorUse);
                    }
                }
                else
                {
                    // find our parent component group
                    TaskDataComponent parentGroup = null;
                    // Walks up until the first component group; if there is none, the variable
                    // gets no sensor use.
                    for (TaskDataComponent parent = Parent; parent != null && parentGroup == null; parent = parent.Parent)
                    {
                        if (parent.IsComponentGroup)
                        {
                            parentGroup = parent;
                        }
                    }

                    if (parentGroup != null)
                    {
                        // check parent elements for sensor use
                        {
                            IsoDevice isoDevice = tdVariable.DeviceElement.Device;
                            IsoDeviceElement parentElement = isoDevice.GetDeviceElement(tdVariable.DeviceElement.ParentObjectId);

                            // Looks for a sensor for the same entity already made on an ancestor
                            // element, so that values from sibling parts share one sensor use.
                            while (parentElement != null && sensorUse == null)
                            {
                                sensorUse = parentGroup.SensorUses.FirstOrDefault(o => o.Sensor.Entity == tdVariable.DeviceProcessData.Entity && o.Sensor.DeviceElement == parentElement);

                                parentElement = isoDevice.GetDeviceElement(parentElement.ParentObjectId);
                            }
                        }

                        if (sensorUse == null)
                        {
                            // With no ancestor sensor, a virtual sensor is created on the group's
                            // master element. Its values are added with the last flag false, the
                            // same as values on a group's own sensor.
                            sensor = TaskDataHelper.IsoRepository.GetOrCreateSensor(tdVariable, parentGroup.MasterDeviceElement);
                            if (sensor != null)
                            {
                                sensor.IsVirtual = true;
                                sensorUse = new TaskDataSensorUse(sensor);
                            }
                        }

                        if (sensorUse != null)
                        {
                            TaskDataSensorUseValue sensorUseValue = sensorUse.SensorUseValues.FirstOrDefault(s => s.Variable == tdVariable);
                            if (sensorUseValue == null)
                            {
                                sensorUse.SensorUseValues.Add(new TaskDataSensorUseValue(this, tdVariable, !sensorUse.Sensor.IsVirtual));
                            }

                            // The sensor use is added once, even when several variables share it.
                            if (!parentGroup.SensorUses.Contains(sensorUse))
                            {
                                parentGroup.SensorUses.Add(sensorUse);
                            }
                        }
                    }
                }
            }

            if (SubComponents != null)
            {
                foreach (TaskDataComponent component in SubComponents)
                {
                    component.AddVariables(session);
                }
            }
        }

        /// <summary>
        ///     Adds the sub components.
        /// </summary>
        /// <param name="isoDeviceElement">The iso device element.</param>
        /// <param name="session">The session.</param>
        private void AddSubComponents(IsoDeviceElement isoDeviceElement, TaskDataLogSession session)
        {
            // The element itself is left out so that it is never recorded as its own child and the
            // recursion does not loop on it.
            IEnumerable<IsoDeviceElement> deviceElements = isoDeviceElement.Device.DeviceElements.Where(c => c.ParentObjectId == isoDeviceElement.ObjectId && c != isoDeviceElement);

            List<IsoDeviceElement> virtualComponentGroups = new List<IsoDeviceElement>();
            List<IsoDeviceElement> nonOverlappingIsoDeviceElements = new List<IsoDeviceElement>();
            List<IsoDeviceElement> overlappingIsoDeviceElements = new List<IsoDeviceElement>();
            List<IsoDeviceElement> sections = new List<IsoDeviceElement>();
            Dictionary<IsoDeviceElement, TaskDataComponentSetup> setups = new Dictionary<IsoDeviceElement, TaskDataComponentSetup>();

            foreach (IsoDeviceElement element in deviceElements)
            {
                TaskDataComponentSetup setup = TaskDataComponentSetup.Create(element, session);

                // A child with a maximum width is treated as a section. A child without one is
                // folded into this component as part of the same group.
                if (setup.MaximumWidth != null)
                {
                    sections.Add(element);
                    setups.Add(element, setup);
                }
                else
                {
                    virtualComponentGroups.Add(element);
                    setups.Add(element, setup);
                }
            }

            if (sections.Any())
            {
                bool hasOverlap = false;
                // Every pair of sections is compared; the first overlap found ends both loops.
                for (int i = 0; i < sections.Count - 1 && !hasOverlap; i++)
                {
                    TaskDataComponentSetup firstSetup = setups[sections[i]];

                    double firstMaxWidth = (double)firstSetup.MaximumWidth;
                    double firstCenterOffset = firstSetup.CenterOffset ?? 0;

                    // Edges are rounded to 4 decimals so that sections that only touch (one's
                    // right edge equals the next one's left) are not counted as overlapping
                    // through floating-point noise. Example: width 3 at offset -1.5 spans -3 to 0,
                    // and width 3 at offset 1.5 spans 0 to 3; these touch but do not overlap.
                    double firstLeftOverlap = Math.Round(firstCenterOffset - (firstMaxWidth / 2), 4);
                    double firstRightOverlap = Math.Round(firstCenterOffset + (firstMaxWidth / 2), 4);

                    for (int j = i + 1; j < sections.Count && !hasOverlap; j++)
                    {
                        TaskDataComponentSetup secondSetup = setups[sections[j]];

                        double secondMaxWidth = (double)secondSetup.MaximumWidth;
                        double secondCenterOffset = secondSetup.CenterOffset ?? 0;

                        double secondLeftOverlap = Math.Round(secondCenterOffset - (secondMaxWidth / 2), 4);
                        double secondRightOverlap = Math.Round(secondCenterOffset + (secondMaxWidth / 2), 4);

                        // Edge points equal to the other section's edges do not count; spans that
                        // share any interior width overlap, as do two identical spans.
                        if (secondLeftOverlap > firstLeftOverlap && secondLeftOverlap < firstRightOverlap)
                        {
                            hasOverlap = true;
                        }
                        else if (secondRightOverlap > firstLeftOverlap && secondRightOverlap < firstRightOverlap)
                        {
                            hasOverlap = true;
                        }
                        else if (firstLeftOverlap == secondLeftOverlap && firstRightOverlap == secondRightOverlap)
                        {
                            hasOverlap = true;
                        }
                        else if (secondLeftOverlap < firstRightOverlap && firstLeftOverlap < secondRightOverlap)
                        {
                            hasOverlap = true;
                        }
                    }
                }

                // It is all or nothing: a single overlapping pair makes every sibling section a
                // component group of its own, with its own sensor uses, instead of a plain
                // component.
                if (hasOverlap)
                {
                    overlappingIsoDeviceElements.AddRange(sections);
                }
                else
                {
                    nonOverlappingIsoDeviceElements.AddRange(sections);
                }
            }

            // Folded children add their setup, work states and device elements to this component
            // and then add their own children to it. The first setup becomes Setup and later ones
            // are merged into it through UpdateFrom.
            foreach (IsoDeviceElement element in virtualComponentGroups)
            {
                TaskDataComponentSetup setup = setups[element];

                if (Setup != null)
                {
                    Setup.UpdateFrom(setup);
                }
                else
                {
                    Setup = setup;
                }

                SetWorkStates(session, element);
                DeviceElements.Add(element);
                AddSubComponents(element, session);
            }

            foreach (IsoDeviceElement isoDeviceElement1 in overlappingIsoDeviceElements)
            {
                TaskDataComponent componentGroup = Create(isoDeviceElement1, true, this, session);
                SubComponents.Add(componentGroup);
            }

            foreach (IsoDeviceElement isoDeviceElement1 in nonOverlappingIsoDeviceElements)
            {
                TaskDataComponent component = Create(isoDeviceElement1, false, this, session);
                SubComponents.Add(component);
            }
        }

        /// <summary>
        ///     Determines whether this this is a section or subsection.
        /// </summary>
        /// <param name="tdComponent">The td component.</param>
        /// <returns><c>true</c> if this is a section.</returns>
        private bool CanBeSection(TaskDataComponent tdComponent)
        {
            // A section must hold exactly one Section or Unit element and have both a width and a
            // center offset. Merged components hold more than one element, so they are not taken
            // again on a later pass.
            IEnumerable<IsoDeviceElement> sections = tdComponent.DeviceElements.Where(o => o.Type == IsoDeviceElementType.Section || o.Type == IsoDeviceElementType.Unit);

            if (sections.Count() == 1 && tdComponent.Setup != null && tdComponent.Setup.MaximumWidth != null)
            {
                return tdComponent.Setup.CenterOffset != null;
            }

            return false;
        }

        /// <summary>
        ///     Creates the sections.
        /// </summary>
        private void CreateSections()
        {
            List<TaskDataComponent> subComponents = new List<TaskDataComponent>(); 

            foreach (TaskDataComponent component in SubComponents)
            {
                if (CanBeSection(component))
                {
                    subComponents.Add(component);
                }
                else
                {
                    component.CreateSections();
                }
            }

            if (subComponents.Any())
            {
                // Components whose setups the comparer counts as equal are merged into the first
                // one, and the rest are removed from the tree.
                IEnumerable<IGrouping<TaskDataComponentSetup, TaskDataComponent>> groups =
                    subComponents.GroupBy(o => o.Setup, new ComponentSetupComparer());

                foreach (IGrouping<TaskDataComponentSetup, TaskDataComponent> group in groups)
                {
                    IEnumerator<TaskDataComponent> enumerator = group.GetEnumerator();
                    enumerator.MoveNext();
                    TaskDataComponent primaryComponent = enumerator.Current;

                    while (enumerator.MoveNext())
                    {
                        MergeSection(enumerator.Current, primaryComponent);
                        // Changing SubComponents here is allowed because the loop runs over a
                        // separate list, not over SubComponents.
                        SubComponents.Remove(enumerator.Current);
                    }

                    IsoDeviceElement isoDeviceElement = primaryComponent.DeviceElements[0];
                    Section section = new Section(isoDeviceElement.Id)
                    {
                        Name = isoDeviceElement.Name,
                        Width = (double)primaryComponent.Setup.MaximumWidth,
                        CenterOffset = (double)primaryComponent.Setup.CenterOffset,
                        InLineOffset = primaryComponent.Setup.InLineOffset ?? 0,
                        VerticalOffset = primaryComponent.Setup.VerticalOffset ?? 0
                    };

                    primaryComponent.Section = section;

                    primaryComponent.CreateSubSections(section);
                }
            }
        }

        /// <summary>
        ///     Merges the section.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        private void MergeSection(TaskDataComponent source, TaskDataComponent destination)
        {
            destination.DeviceElements.AddRange(source.DeviceElements);
            destination.SubComponents.AddRange(source.SubComponents);
        }

        /// <summary>
        ///     Creates the sub sections.
        /// </summary>
        /// <param name="section">The section.</param>
        private void CreateSubSections(Section section)
        {
            List<TaskDataComponent> subComponents = new List<TaskDataComponent>(); 

            foreach (TaskDataComponent component in SubComponents)
            {
                if (CanBeSection(component))
                {
                    subComponents.Add(component);
                }
                else
                {
                    component.CreateSubSections(section);
                }
            }

            if (subComponents.Any())
            {
                IEnumerable<IGrouping<TaskDataComponentSetup, TaskDataComponent>> groups =
                    subComponents.GroupBy(o => o.Setup, new ComponentSetupComparer());

                foreach (IGrouping<TaskDataComponentSetup, TaskDataComponent> group in groups)
                {
                    IEnumerator<TaskDataComponent> enumerator = group.GetEnumerator();
                    enumerator.MoveNext();
                    TaskDataComponent primaryComponent = enumerator.Current;

                    while (enumerator.MoveNext())
                    {
                        MergeSection(enumerator.Current, primaryComponent);
                        SubComponents.Remove(enumerator.Current);
                    }

                    IsoDeviceElement isoDeviceElement = primaryComponent.DeviceElements[0];
                    SubSection subSection = new SubSection(isoDeviceElement.Id)
                    {
                        Name = isoDeviceElement.Name,
                        Section = section,
                        Width = (double)primaryComponent.Setup.MaximumWidth,
                        CenterOffset = (double)primaryComponent.Setup.CenterOffset - section.CenterOffset,
                        InLineOffset = primaryComponent.Setup.InLineOffset != null ? (double)primaryComponent.Setup.InLineOffset - section.InLineOffset : 0,
                        VerticalOffset = primaryComponent.Setup.VerticalOffset != null ? (double)primaryComponent.Setup.VerticalOffset - section.VerticalOffset : 0
                    };

                    primaryComponent.Section = subSection;
                }
            }
        }

        /// <summary>
        ///     Gets the work state sections.
        /// </summary>
        private void GetWorkStateSections()
        {
            // A component gets a section list only if one of its own elements logs condensed work
            // states; the states then drive the sections found anywhere beneath it.
            if (_hasSectionWorkStates)
            {
                _sectionComponents = GetSectionComponents();
            }

            foreach (TaskDataComponent component in SubComponents)
            {
                component.GetWorkStateSections();
            }
        }

        /// <summary>
        ///     Retrieve the task data components that represent a section
        /// </summary>
        internal List<TaskDataComponent> GetSectionComponents()
        {
            List<TaskDataComponent> sectionComponents = new List<TaskDataComponent>();

            // build a list of all the components that are sections
            // insure it contains the elements in ascending order based on center offset (far to the left)
            if (Section != null && Section is Section)
            {
                sectionComponents.Add(this);
            }

            foreach (TaskDataComponent component in SubComponents)
            {
                sectionComponents.AddRange(component.GetSectionComponents());
            }

            // The list is ordered by center offset, leftmost first, so that the bit positions in a
            // condensed work state map onto sections from left to right.
            return sectionComponents.OrderBy(o => o.Section.CenterOffset).ToList();
        }

        /// <summary>
        ///  Get the applicable Sensor Use. This should be the first from the current component to the top of the component tree
        /// </summary>
        /// <param name="tdVariable">the variable</param>
        public TaskDataSensorUse GetSensorUse(TaskDataVariable tdVariable)
        {
            TaskDataSensorUse sensorUse = null;

            for (TaskDataComponent component = this; component != null && sensorUse == null; component = component.Parent)
            {
                sensorUse = component.SensorUses.Where(o => o.ContainsVariable(tdVariable)).FirstOrDefault();
            }

            return (sensorUse);
        }

        /// <summary>
        /// Sets the important properties from the passed in variable value. This method checks to see if the variable is a property variable
        /// before trying to access any values.
        /// </summary>
        /// <param name="variableValue">the variable</param>
        public void SetPropertyFromVariable(TaskDataVariableValue variableValue)
        {
            if (variableValue != null && variableValue.Variable != null)
            {
                TaskDataEntity entity = variableValue.Variable.DeviceProcessData.Entity;
                switch (entity.EntityType)
                {
                    case EntityType.Width:
                        CurrentWidth = variableValue.Value;
                        break;
                    case EntityType.WorkState:
                        // A work state applies only when it is this component's own first work
                        // state variable, and never on a Section-type master element, so that the
                        // condensed state there is not overwritten.
                        if (_workState == variableValue.Variable && MasterDeviceElement.Type != IsoDeviceElementType.Section && !TaskDataHelper.IsoRepository.IgnoreWorkStates() && variableValue.Value != null)
                        {
                            Engaged = (variableValue.Value.Value > 0);
                        }
                        break;
                    case EntityType.CondensedWorkState:
                        if (!TaskDataHelper.IsoRepository.IgnoreCondensedWorkStates())
                        {
                            SetCondensedWorkState(entity, variableValue.Value);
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

        /// <summary>
        ///  Sets the section work states based on the passed in variable
        /// </summary>
        /// <param name="entity">the variable</param>
        /// <param name="value">the value</param>
        private void SetCondensedWorkState(TaskDataEntity entity, double? value)
        {
            if (value != null && _sectionComponents != null)
            {
                // Cast truncates the fraction; all 32 bits of the int are read as 16 two-bit
                // fields.
                int intValue = unchecked((int)(long)value.Value);
                int[] sections = new int[16];
                for (int index = 0; index < 16; index++)
                {
                    // Unpacks the value into 16 two-bit states, one per section; the lowest two
                    // bits are the first section. Example: 0x0000000D (binary 1101) gives section
                    // 0 = 1, section 1 = 3, and sections 2 to 15 = 0.
                    sections[index] = (intValue >> (index * 2)) & 3;
                }

                // Each condensed work state DDI covers 16 sections, so the DDI's distance from 161
                // picks the block. DDI 161 starts at section 0, DDI 162 at section 16, and so on.
                int currentPosition = (entity.DDI - 161) * 16;
                // Stops at the known section count, so unused states in the last block are
                // ignored. With 20 sections, DDI 162 sets only sections 16 to 19.
                for (int index = 0; index < 16 && currentPosition < _sectionComponents.Count; index++, currentPosition++)
                {
                    _sectionComponents[currentPosition].SetCondensedWorkState(sections[index]);
                }
            }
        }

        /// <summary>
        ///  Sets the engaged property based on the passed in value
        /// </summary>
        /// <param name="value">the value</param>
        public void SetCondensedWorkState(double value)
        {
            // Any non-zero two-bit state counts as engaged, so states 1, 2 and 3 all engage and
            // only 0 disengages.
            Engaged = (value > 00);
        }

        /// <summary>
        ///   Calculates the current width of the component including the sub components
        /// </summary>
        public double? GetCurrentWidth()
        {
            // A component that is not engaged contributes zero width, whatever width was recorded
            // for it.
            if (!IsEngaged())
            {
                return 0.0;
            }

            // When section counts are known, the width is scaled by the share of active sections.
            // Example: 6 of 12 sections active on a 12 m width gives 6 m. A total of 0 skips this
            // step and avoids dividing by zero.
            if (ActiveSections != null && TotalSections != null && TotalSections != 00 && CurrentWidth != null)
            {
                return ((ActiveSections.Value / TotalSections.Value) * CurrentWidth.Value);
            }

            if (CurrentWidth != null)
            {
                return CurrentWidth;
            }

            // With no recorded width, the widths of the children are added together and capped at
            // this component's maximum width. If none of them gives a width, the maximum width is
            // used.
            double? subWidth = null;
            foreach (var component in SubComponents)
            {
                double? newWidth = component.GetCurrentWidth();
                if (newWidth != null)
                {
                    if (subWidth != null)
                    {
                        subWidth += newWidth;
                    }
                    else
                    {
                        subWidth = newWidth;
                    }
                }
            }

            if (subWidth != null)
            {
                // Setup is assumed non-null here; every component is given a setup when it is
                // created.
                if (Setup.MaximumWidth != null && subWidth > Setup.MaximumWidth)
                {
                    return Setup.MaximumWidth;
                }

                return subWidth;
            }

            return Setup.MaximumWidth;
        }

        /// <summary>
        /// Calculates the current area
        /// </summary>
        public double? GetCurrentArea()
        {
            // A recorded area takes priority. Otherwise the children's areas are added, and the
            // result is null if none of them has one.
            if (CurrentArea != null)
            {
                return CurrentArea;
            }

            double? subArea = null;
            foreach (var component in SubComponents)
            {
                double? newArea = component.GetCurrentArea();
                if (newArea != null)
                {
                    if (subArea != null)
                    {
                        subArea += newArea;
                    }
                    else
                    {
                        subArea = newArea;
                    }
                }
            }

            return (subArea);
        }

        /// <summary>
        ///  Checks if the component is engaged
        /// </summary>
        public bool IsEngaged()
        {
            // A false anywhere on the path down from the root disengages the whole branch. Only
            // after that are this component, its children and then its ancestors consulted.
            bool? engaged = CheckTopParent();
            if (engaged != null && !engaged.Value)
            {
                return (false); // stop processing
            }

            // Employ the following logic:
            // 1) Check if the current component is engaged
            if (Engaged != null)
            {
                return Engaged.Value;
            }

            // 2) Check if any of my subcomponents are engaged
            engaged = CheckSubComponents();
            if (engaged != null)
            {
                return engaged.Value;
            }

            // 3) Recursively check Parent's status
            engaged = CheckParent();
            if (engaged != null)
            {
                return engaged.Value;
            }

            // 4) Assume engaged for sections with no work states (backwards compatibility)
            return true;
        }

        /// <summary>
        ///  Get the top level parent
        /// </summary>
        /// <returns>
        ///  Returns true, false or null.
        ///  Null means top parent didn't have a value, and its subcomponent didn't have a value
        /// </returns>
        private bool? CheckTopParent()
        {
            bool? engaged = null;
            if (Parent != null)
            {
                engaged = Parent.CheckTopParent();
            }

            if (engaged != null)
            {
                // A true above is overridden by a closer explicit value, so the nearest non-null
                // state on the path wins.
                if (engaged.Value)
                {
                    // return Engaged if present or Parent
                    return (Engaged ?? engaged);
                }

                // not Engaged. stop checking;
                return (engaged);
            }

            return (Engaged); // regardless if true, false, or null;
        }

        /// <summary>
        ///  Recursively check the parent component status
        /// </summary>
        /// <returns>
        ///  Returns true, false or null.
        ///  Null means parent didn't have a value, and its subcomponent didn't have a value 
        ///  and its parent didn't have a value.
        /// </returns>
        private bool? CheckParent()
        {
            bool? engaged = null;
            if (Parent != null)
            {
                if (Parent.Engaged != null)
                {
                    engaged = Parent.Engaged;
                }
                else
                {
                    engaged = Parent.CheckSubComponents();
                    if (engaged == null)
                    {
                        engaged = Parent.CheckParent();
                    }
                }
            }

            return (engaged);
        }

        /// <summary>
        ///  Recursively check all sub components
        /// </summary>
        /// <returns>
        ///  Returns true, false or null.
        ///  Null means all sub components didn't have a value
        /// </returns>
        private bool? CheckSubComponents()
        {
            bool? engaged = null;
            foreach (var component in SubComponents)
            {
                bool? engagedValue = IsSubComponentEngaged(component);
                // This is a nullable OR: null children are skipped, any true makes the result
                // true, and it is false only when every child that has a value is false.
                if (engaged == null)
                {
                    // nothing to "OR" with, try next sub component
                    engaged = engagedValue;
                }
                else
                {
                    if (engagedValue != null)
                    {
                        bool? currentValue = engaged;
                        engaged = (engagedValue.Value ? true : currentValue); // perform "OR" logic with sub component
                    }
                }

                // keep checking sub components if engaged is null
            }

            return (engaged);
        }

        /// <summary>
        ///  Performs the logic in each sub component
        /// </summary>
        /// <returns>
        ///  Returns true, false or null.
        ///  Null means none of the sub components under this sub component had a value
        /// </returns>
        private bool? IsSubComponentEngaged(TaskDataComponent component)
        {
            bool? engaged = null;
            // A component's own value hides its children; its subtree is combined only when that
            // value is null.
            if (component.Engaged != null)
            {
                // sub component has a value, return it
                engaged = (component.Engaged);
            }
            else
            {
                foreach (var subComponent in component.SubComponents)
                {
                    bool? engagedValue = IsSubComponentEngaged(subComponent);
                    if (engaged == null)
            { 
                        // nothing to "OR" with, try next sub component
                        engaged = engagedValue;
            }
                    else
            { 
                        if (engagedValue != null)
            { 
                            bool? currentValue = engaged;
                            engaged = (engagedValue.Value ? true : currentValue); // perform "OR" logic with sub component
                        }
                    }
                }
            }

            return (engaged);
        }

        /// <summary>
        ///  Gets all the sections under this component including the subcomponents
        /// </summary>
        public List<ISection> GetAllSections()
        {
            List<ISection> sections = new List<ISection>();

            if (Section != null)
            {
                sections.Add(Section);
            }

            foreach (var component in SubComponents)
            {
                sections.AddRange(component.GetAllSections());
            }

            return (sections);
        }

        /// <summary>
        /// Adds the passed in sample to our list of known samples
        /// </summary>
        /// <param name="sample">the sample</param>
        public void GetSampleValues(Sample sample)
        {
            foreach (TaskDataSensorUse sensorUse in SensorUses)
            {
                 sensorUse.GetSampleValues(sample);
            }

            foreach (var component in SubComponents)
            {
                component.GetSampleValues(sample);
            }
        }

        /// <summary>
        ///  Get the applicable product based on the time
        /// </summary>
        /// <param name="time">the time</param>
        public Product GetProduct(DateTime time)
        {
            // The lookup order is this component, then its ancestors, then its descendants.
            Product product = FindProduct(time);
            product = product ?? FindParentProduct(time);
            product = product ?? FindChildProduct(time);
            return (product);
        }

        /// <summary>
        /// Finds a product based on the time
        /// </summary>
        /// <param name="time">the time</param>
        /// <returns>the product</returns>
        private Product FindProduct(DateTime time)
        {
            // The start time is inclusive and the stop time exclusive. When ranges overlap, the
            // first product assigned wins.
            return _products.Where(o => time >= o.Start && time < o.Stop).Select(o => o.Product).FirstOrDefault();
        }

        /// <summary>
        /// Finds a product based on the time starting at the parent and traversing up the parent chain
        /// </summary>
        /// <param name="time">the time</param>
        /// <returns>the product</returns>
        private Product FindParentProduct(DateTime time)
        {
            Product product = null;
            for (TaskDataComponent parent = Parent; parent != null && product == null; parent = parent.Parent)
            {
                product = parent.FindProduct(time);
            }

            return (product);
        }

        /// <summary>
        /// Finds a product based on the time starting at the first child level. It will return the product if there is only one 
        /// found at that level
        /// </summary>
        /// <param name="time">the time</param>
        /// <returns>the product</returns>
        private Product FindChildProduct(DateTime time)
        {
            Product product = null;
            List<Product> products = new List<Product>();

            // first into the first level
            foreach (TaskDataComponent component in SubComponents)
            {
                Product newProduct = component.FindProduct(time);
                if (newProduct != null)
                {
                    products.Add(newProduct);
                }
            }

            // if no products found and more levels exist
            if (!products.Any())
            {
                foreach (TaskDataComponent component in SubComponents)
                {
                    Product newProduct = component.FindChildProduct(time);
                    if (newProduct != null)
                    {
                        products.Add(newProduct);
                    }
                }
            }

            // Two or more products at the same level are ambiguous, so null is returned.
            if (products.Count == 1)
            {
                // only return something is there is only one
                product = products[0];
            }

            return (product);
        }

        /// <summary>
        ///  Assigns the product to this component
        /// </summary>
        /// <param name="productUse">the product</param>
        public void AssignProduct(TaskDataProductUse productUse)
        {
            _products.Add(productUse);
        }

        /// <summary>
        /// Assigns the commodity to this component
        /// </summary>
        /// <param name="productUse">the commodity</param>
        public void AssignCommodity(TaskDataProductUse productUse)
        {
            _products.Add(productUse);
        }

        /// <summary>
        /// Gets the product rate units.
        /// </summary>
        /// <returns>the units.</returns>
        public Units GetProductRateUnits()
        {
            Units rateUnits = new Units();

            TaskDataSensorUse sensorUse = GetRateSensor();
            if (sensorUse != null)
            {
                // Units come from the DDI of the first actual-rate sensor. DDIs not listed give
                // cNone.
                rateUnits = UnitsByDDI(sensorUse.Sensor.Entity.DDI);
            }
            else  if (SubComponents.Count > 0)
            {
                // Children are tried in order and the first one that gives units other than cNone
                // is used.
                foreach (TaskDataComponent component in SubComponents)
                {
                    rateUnits = component.GetProductRateUnits();
                    if (rateUnits != Units.cNone)
                    {
                        break;
                    }
                }
            }

            return rateUnits;
        }

        /// <summary>
        /// Creates the product rate units from a DDI
        /// </summary>
        /// <param name="DDI">the DDI</param>
        /// <returns>the units</returns>
        private static Units UnitsByDDI(ushort DDI)
        {
            switch (DDI)
            {
                case 2:
                case 22:
                case 32:
                case 37:
                    return Units.VolumeDivAreaUnit;
                case 7:
                case 27:
                case 42:
                    return Units.MassDivAreaUnit;
                case 12:
                case 47:
                    return Units.SeedsDivAreaUnit;
                case 17:
                    return Units.cNone;
            }

            return Units.cNone;
        }

        /// <summary>
        /// Gets the rate sensor.
        /// </summary>
        /// <returns>the sensor</returns>
        public TaskDataSensorUse GetRateSensor()
        {
            return SensorUses.FirstOrDefault(o => o.Sensor.Entity.EntityType == EntityType.ActualRate);
        }
    }
}
