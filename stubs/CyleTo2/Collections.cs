// Stand-in for the collection classes of the display maker's card SDK (CyleTo2). Like the
// component's collections they are enumerable, count, index from one and look objects up by SUID
// through ref arguments; the same collection serves the read side and the setup side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CyleTo2
{
    /// <summary>A list with the component's one-based indexer (serialised as a plain array).</summary>
    public class CNHV2Coll<T> : ICollection<T>
    {
        private readonly List<T> _items = new List<T>();

        public int Count => _items.Count;
        public bool IsReadOnly => false;

        /// <summary>One-based, like the component's collections.</summary>
        public T this[int index] => _items[index - 1];

        public void Add(T item) => _items.Add(item);
        public void Clear() => _items.Clear();
        public bool Contains(T item) => _items.Contains(item);
        public void CopyTo(T[] array, int arrayIndex) => _items.CopyTo(array, arrayIndex);
        public bool Remove(T item) => _items.Remove(item);
        public IEnumerator<T> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => _items.GetEnumerator();
    }

    /// <summary>A collection of objects that carry a SUID.</summary>
    public class CNHV2SuidColl<T> : CNHV2Coll<T> where T : CNHV2Object, new()
    {
        protected bool Find<TItem>(string suid, ref TItem item) where TItem : class
        {
            T found = this.FirstOrDefault(o => string.Equals(o.SUID, suid, StringComparison.OrdinalIgnoreCase));
            if (found == null)
            {
                return false;
            }

            item = found as TItem;
            return true;
        }

        /// <summary>Adds a new object with the SUID given, or a fresh one.</summary>
        protected T New(string suid)
        {
            var item = new T { SUID = suid ?? V2_SUID.NewSUID() };
            Add(item);
            return item;
        }

        /// <summary>Adds a copy of an object of another card, in place of one with its SUID.</summary>
        protected T AddCopy(object source)
        {
            var copy = CNHV2CardFile.Clone((T)source);
            foreach (var same in this.Where(o => string.Equals(o.SUID, copy.SUID, StringComparison.OrdinalIgnoreCase)).ToList())
            {
                Remove(same);
            }

            Add(copy);
            return copy;
        }

        /// <summary>Adds the objects of another card, each in place of the one with its SUID.</summary>
        internal void Merge(IEnumerable<T> others)
        {
            foreach (var other in others)
            {
                AddCopy(other);
            }
        }
    }

    public class CNHV2GrowerColl : CNHV2SuidColl<CNHV2Grower>, ICNHV2SetupGrowerColl
    {
        public bool IsGrowerInColl(ref string suid, ref ICNHV2Grower grower) => Find(suid, ref grower);
        public bool IsGrowerInColl(ref string suid, ref ICNHV2SetupGrower grower) => Find(suid, ref grower);
        public void NewSetupGrower(out ICNHV2SetupGrower grower) => grower = New(null);
        public void NewSetupGrower(ref ICNHV2SetupGrower grower, string suid) => grower = New(suid);
        public void AddGrower(ICNHV2Grower source, out ICNHV2SetupGrower grower) => grower = AddCopy(source);
    }

    public class CNHV2OperatorColl : CNHV2SuidColl<CNHV2Operator>, ICNHV2SetupOperatorColl
    {
        public bool IsOperatorInColl(ref string suid, ref ICNHV2Operator oper) => Find(suid, ref oper);
        public bool IsOperatorInColl(ref string suid, ref ICNHV2SetupOperator oper) => Find(suid, ref oper);
        public void NewSetupOperator(out ICNHV2SetupOperator oper) => oper = New(null);
        public void NewSetupOperator(ref ICNHV2SetupOperator oper, string suid) => oper = New(suid);
        public void AddOperator(ICNHV2Operator source, out ICNHV2SetupOperator oper) => oper = AddCopy(source);
    }

    public class CNHV2TagColl : CNHV2SuidColl<CNHV2Tag>, ICNHV2SetupTagColl
    {
        public bool IsTagInColl(ref string suid, ref ICNHV2Tag tag) => Find(suid, ref tag);
        public bool IsTagInColl(ref string suid, ref ICNHV2SetupTag tag) => Find(suid, ref tag);
        public void NewSetupTag(out ICNHV2SetupTag tag) => tag = New(null);
        public void NewSetupTag(ref ICNHV2SetupTag tag, string suid) => tag = New(suid);
        public void AddTag(ICNHV2Tag source, out ICNHV2SetupTag tag) => tag = AddCopy(source);
    }

    public class CNHV2MarkerColl : CNHV2SuidColl<CNHV2Marker>, ICNHV2SetupMarkerColl
    {
        public bool IsSetupMarkerInColl(ref string suid, ref ICNHV2SetupMarker marker) => Find(suid, ref marker);
        public void NewSetupMarker(out ICNHV2SetupMarker marker) => marker = New(null);
        public void NewSetupMarker(ref ICNHV2SetupMarker marker, string suid) => marker = New(suid);
    }

    public class CNHV2ProductColl : CNHV2SuidColl<CNHV2Product>, ICNHV2SetupProductColl
    {
        public bool IsProductInColl(ref string suid, ref ICNHV2Product product) => Find(suid, ref product);
        public bool IsProductInColl(ref string suid, ref ICNHV2SetupProduct product) => Find(suid, ref product);
        public void NewSetupProduct(out ICNHV2SetupProduct product) => product = New(null);
        public void NewSetupProduct(ref ICNHV2SetupProduct product, string suid) => product = New(suid);
        public void AddProduct(ICNHV2Product source, out ICNHV2SetupProduct product) => product = AddCopy(source);
    }

    public class CNHV2FarmColl : CNHV2SuidColl<CNHV2Farm>, ICNHV2SetupFarmColl
    {
        public bool IsFarmInColl(ref string suid, ref ICNHV2Farm farm) => Find(suid, ref farm);
        public bool IsFarmInColl(ref string suid, ref ICNHV2SetupFarm farm) => Find(suid, ref farm);
        public void NewSetupFarm(out ICNHV2SetupFarm farm) => farm = New(null);
        public void NewSetupFarm(ref ICNHV2SetupFarm farm, string suid) => farm = New(suid);
        public void AddFarm(ICNHV2Farm source, out ICNHV2SetupFarm farm) => farm = AddCopy(source);
    }

    public class CNHV2FieldColl : CNHV2SuidColl<CNHV2Field>, ICNHV2SetupFieldColl
    {
        public bool IsFieldInColl(ref string suid, ref ICNHV2Field field) => Find(suid, ref field);
        public bool IsFieldInColl(ref string suid, ref ICNHV2SetupField field) => Find(suid, ref field);
        public void NewSetupField(out ICNHV2SetupField field) => field = New(null);
        public void NewSetupField(ref ICNHV2SetupField field, string suid) => field = New(suid);
        public void AddField(ICNHV2Field source, out ICNHV2SetupField field) => field = AddCopy(source);
    }

    public class CNHV2PrescriptionColl : CNHV2SuidColl<CNHV2Prescription>
    {
        public bool IsPrescriptionInColl(ref string suid, ref ICNHV2Prescription prescription) => Find(suid, ref prescription);

        public CNHV2Prescription NewTypedPrescription(CNHV2PrescriptionType type)
        {
            var prescription = New(null);
            prescription.PrescriptionType = type;
            prescription.DateCreated = DateTime.Now;
            return prescription;
        }
    }

    public class CNHV2TaskColl : CNHV2SuidColl<CNHV2Task>
    {
        public bool IsTaskInColl(ref string suid, ref ICNHV2Task task) => Find(suid, ref task);
    }

    public class CNHV2GuidanceColl : CNHV2SuidColl<CNHV2Guidance>, ICNHV2GuidanceColl
    {
        public ICNHV2SetupGuidance NewSetupGuidance() => New(null);
    }

    public class CNHV2ObstacleColl : CNHV2Coll<CNHV2Obstacle>, ICNHV2ObstacleColl, ICNHV2SetupObstacleColl
    {
        public CNHV2Obstacle NewSetupObstacle(CNHV2PolygonType type)
        {
            var obstacle = new CNHV2Obstacle { DateCreated = DateTime.Now, SpatialPolygon = new CNHV2SpatialPolygon { Type = type } };
            Add(obstacle);
            return obstacle;
        }
    }

    public class CNHV2BoundaryPolygonColl : CNHV2Coll<CNHV2BoundaryPolygon>, ICNHV2BoundaryPolygonColl
    {
    }

    public class CNHV2SpatialPolygonColl : CNHV2Coll<CNHV2SpatialPolygon>
    {
    }

    public class CNHV2SpatialPointColl : CNHV2Coll<CNHV2SpatialPoint>, ICNHV2SpatialPointColl
    {
        public void NewPoint(double latitude, double longitude, ref ICNHV2SpatialPoint point)
        {
            var added = new CNHV2SpatialPoint { Latitude = latitude, Longitude = longitude };
            Add(added);
            point = added;
        }
    }

    public class CNHV2ProductCompColl : CNHV2Coll<CNHV2ProductComp>, ICNHV2ProductCompColl
    {
        public void AddComponent(ICNHV2SetupProduct product, double amount) => Add(new CNHV2ProductComp { SUID = product.SUID, Amount = amount });
        public void RemoveAll() => Clear();
    }

    /// <summary>The rates of a prescription, one entry per polygon or grid cell (zero-based).</summary>
    public class CNHV2RxAttributeColl : CNHV2Coll<CNHV2RxAttribute>
    {
        public CNHV2RxAttribute Entry(int index) => index >= 0 && index < Count ? this[index + 1] : null;
    }

    public class CNHV2DatasetColl : CNHV2Coll<CNHV2Dataset>, ICNHV2DatasetColl
    {
    }

    public class CNHV2DatasetSampleColl : CNHV2Coll<CNHV2DatasetSample>, ICNHV2DatasetSampleColl
    {
        ICNHV2DatasetSample ICNHV2DatasetSampleColl.this[int index] => this[index];
    }

    public class CNHV2SampleSectionColl : CNHV2Coll<CNHV2SampleSection>, ICNHV2SampleSectionColl
    {
    }

    public class CNHV2SampleSubSectionColl : CNHV2Coll<CNHV2SampleSubSection>, ICNHV2SampleSubSectionColl
    {
    }

    public class CNHV2PropertyColl : CNHV2Coll<CNHV2Property>, ICNHV2PropertyColl
    {
        public bool IsPropertyInColl(CNHV2PropertyType type, ref ICNHV2Property property)
        {
            var found = this.FirstOrDefault(o => o.Type == type);
            property = found;
            return found != null;
        }
    }

    public class CNHV2AttributeColl : CNHV2Coll<CNHV2Attribute>, ICNHV2AttributeColl
    {
        public bool IsAttributeInColl(CNHV2AttributeType type, ref ICNHV2Attribute attribute)
        {
            var found = this.FirstOrDefault(o => o.Type == type);
            attribute = found;
            return found != null;
        }
    }
}
