/*
 * Groups a start time, a field, a name, an RxMap and a responsible operator with lists of
 * operators, vehicles and implements.
 */
using System;
using System.Collections.Generic;

namespace Brimeto.Ag.FarmModel
{
    public class WorkOrder
    {
        public WorkOrder()
        {
            // The lists are created once and have private setters, so callers add to them rather
            // than replace them.
            Operators = new List<Operator>();
            Vehicles = new List<Vehicle>();
            Implements = new List<Implement>();
        }

        public DateTime StartUtc { get; set; }
        public Field Field { get; set; }

        public string Name { get; set; }
        public RxMap RxMap { get; set; }
        public Operator ResponsibleOperator { get; set; }
        public IList<Operator> Operators { get; private set; }
        public IList<Vehicle> Vehicles { get; private set; }
        public IList<Implement> Implements { get; private set; }
    }
}
