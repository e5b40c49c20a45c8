using System;
using System.Collections.Generic;
using RallaRia.CommonDataFramework.ObjectModel.Log;
using RallaRia.CommonDataFramework.ObjectModel.Setup;
using RallaRia.Representation.RepresentationSystem;
using RallaRia.Representation.UnitSystem;
using Task = RallaRia.CommonDataFramework.ObjectModel.Setup.Task;

namespace RallaRia.CommonDataFramework.AdaptMapper.Tests
{
    /// <summary>
    /// A small object model: one client, farm, field with a boundary, machine, implement, task and
    /// one documentation of one session with a machine and an implement frame, one section and two
    /// logged rows.
    /// </summary>
    internal class TestModel
    {
        public readonly Client Client = new Client { Id = Guid.NewGuid(), Name = "Client" };
        public readonly Farm Farm;
        public readonly Field Field;
        public readonly Boundary Boundary;
        public readonly Machine Machine = new Machine { Id = Guid.NewGuid(), Name = "Tractor 1", SerialNumber = "T1", MachineType = new MachineType { Name = "Tractor" } };
        public readonly Implement Implement = new Implement { Id = Guid.NewGuid(), Name = "Planter 1", SerialNumber = "P1", ImplementType = new ImplementType { Name = "Planter" } };
        public readonly Task Task;
        public readonly SessionContext Session;
        public readonly TestDocumentation Documentation;

        public TestModel()
        {
            Farm = new Farm { Id = Guid.NewGuid(), Name = "Farm", Client = Client };
            Field = new Field { Id = Guid.NewGuid(), Name = "Field", Client = Client, Farm = Farm };
            Boundary = new Boundary
            {
                Id = Guid.NewGuid(),
                Name = "Boundary",
                TaggedEntity = Field,
                GeometryCollection = new List<Geometry> { new Polygon { Exteriors = new List<MultiPoint> { Square() } }.ToGeometry() }
            };
            Task = new Task { Id = Guid.NewGuid(), Name = "Planting", Machine = Machine, Implements = new List<Implement> { Implement } };

            var section = new WorkingElement { Id = 11, IsSectionLevel = true, Width = Meters(RepresentationInstanceList.vrEquipmentWidth, 6) };
            var workingFunction = new WorkingFunction
            {
                Id = 7,
                WorkingFunctionType = OperationType.PlantingSeedingPlanting,
                WorkingElements = new List<WorkingElement> { section },
                WorkingData = new List<WorkingData>(),
                StreamView = new StreamView { SpatialRows = new List<SpatialRow> { Row(0, -93.0), Row(1000, -93.0001) } }
            };
            var machineFrame = new Frame { Id = 1, EquipmentId = Machine.Id, Description = "Tractor 1", FrameType = FrameType.MachineFrame, TurnRadius = Meters(RepresentationInstanceList.vrMachineTurnRadius, 5) };
            var implementFrame = new Frame
            {
                Id = 2,
                EquipmentId = Implement.Id,
                Description = "Planter 1",
                FrameType = FrameType.ImplementFrame,
                ImplementWidth = Meters(RepresentationInstanceList.vrEquipmentWidth, 6),
                WorkingFunctions = new List<WorkingFunction> { workingFunction }
            };
            Session = new SessionContext
            {
                Id = Guid.NewGuid(),
                Name = "Session",
                Client = Client,
                Farm = Farm,
                Field = Field,
                StartTime = new DateTime(2024, 5, 1, 8, 0, 0, DateTimeKind.Utc),
                Machine = Machine,
                Implements = new List<Implement> { Implement },
                EquipmentModel = new EquipmentModel { Frames = new List<Frame> { machineFrame, implementFrame } },
                OperationsContext = new OperationsContext
                {
                    ProductAllocations = new List<ProductAllocation>
                    {
                        new ProductAllocation { WorkingFunction = workingFunction, StreamView = workingFunction.StreamView }
                    }
                }
            };
            Documentation = new TestDocumentation { Id = Guid.NewGuid(), Field = Field, Task = Task, Sessions = new List<SessionContext> { Session } };
        }

        public SetupModel SetupModel()
        {
            var setupModel = new SetupModel();
            setupModel.Clients.Add(Client);
            setupModel.Farms.Add(Farm);
            setupModel.Fields.Add(Field);
            setupModel.Boundaries.Add(Boundary);
            setupModel.Machines.Add(Machine);
            setupModel.Implements.Add(Implement);
            setupModel.Tasks.Add(Task);
            return setupModel;
        }

        public ObjectModel.ObjectModel ObjectModel()
        {
            return new ObjectModel.ObjectModel
            {
                Profile = "Test",
                SetupModel = SetupModel(),
                Documentation = new List<IDocumentation> { Documentation }
            };
        }

        public static VariableNumber Meters(VariableRepresentation representation, double value)
        {
            return new VariableNumber(representation, UnitSystemManager.Instance.UnitOfMeasures["m"], value);
        }

        private static MultiPoint Square()
        {
            return new MultiPoint
            {
                Points = new List<Point> { new Point(-93, 42), new Point(-93, 42.01), new Point(-92.99, 42.01), new Point(-92.99, 42), new Point(-93, 42) }
            };
        }

        private static SpatialRow Row(long time, double longitude)
        {
            return new SpatialRow(time)
            {
                Location = new SpatialLocation { Point = new Point(longitude, 42.005) },
                Sections = new List<WorkingElementItem> { new WorkingElementItem { Id = 11, Time = time, State = true } },
                Rows = new List<WorkingElementItem>(),
                ValueItems = new List<ValueItem>()
            };
        }
    }
}
