/*
 * Declares two protobuf-net message contracts: one carries product aggregate data ids with a crop
 * input id, the other carries load aggregate data ids with a load id. Each contract implements
 * IExtensible, so fields read from a message that the class does not declare are kept in an
 * extension object and written out again on serialization.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace RallaRia.CommonDataFramework.Plugins.Protobuf.GS4_4600Plugin.CardModel.Models.Protobuf
{
    [ProtoContract(Name = @"ProductAggregate")]
    public class ProductAggregate : IExtensible
    {
        /// <summary>
        /// Readonly and created at construction, so the list is never null and protobuf-net fills
        /// it in place during deserialization, because the property has no setter.
        /// </summary>
        private readonly List<uint> _product_aggregate_data_id = new List<uint>();

        /// <summary>
        /// The tag number 1 is the field's identity on the wire; changing it stops old data from
        /// being read into this field.
        /// </summary>
        [ProtoMember(1, Name = @"product_aggregate_data_id", DataFormat = DataFormat.TwosComplement)]
        public List<uint> product_aggregate_data_id
        {
            get { return _product_aggregate_data_id; }
        }

        private string _crop_input_erid;

        /// <summary>
        /// An optional string; protobuf-net writes nothing for it when it is null.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"crop_input_erid", DataFormat = DataFormat.Default)]
        public string crop_input_erid
        {
            get { return _crop_input_erid; }
            set { _crop_input_erid = value; }
        }

        IExtension extensionObject;

        /// <summary>
        /// Extensible.GetExtensionObject creates the store only when createIfMissing is true;
        /// otherwise it may return null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }

    [ProtoContract(Name = @"LoadAggregate")]
    public class LoadAggregate : IExtensible
    {
        private string _load_uuid;

        /// <summary>
        /// Here the string is field 1 and the list is field 2, the reverse of the order in
        /// ProductAggregate.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"load_uuid", DataFormat = DataFormat.Default)]
        public string load_uuid
        {
            get { return _load_uuid; }
            set { _load_uuid = value; }
        }

        private readonly List<uint> _load_aggregate_data_id = new List<uint>();

        [ProtoMember(2, Name = @"load_aggregate_data_id", DataFormat = DataFormat.TwosComplement)]
        public List<uint> load_aggregate_data_id
        {
            get { return _load_aggregate_data_id; }
        }

        IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
