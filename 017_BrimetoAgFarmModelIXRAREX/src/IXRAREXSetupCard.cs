/*
 * Wraps a setup card object that the CyleTo2 class factory creates and opens from a file path, and
 * exposes its grower, farm, marker, operator, product and tag collections. Get methods look an
 * item up by SUID and return null when it is not in the collection. Create methods add an item,
 * using the passed object's XREF as the new SUID only when Helper.IsValidSUID accepts it and it is
 * not already present, and then write the resulting SUID back into that XREF. GetOrCreateGrower
 * and GetOrCreateFarm fall back to one shared "Default" grower and farm, whose SUIDs are kept in
 * fields so that later calls return the same items.
 */
using CyleTo2;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    public class IXRAREXSetupCard
    {
        private string _path;
        /// <summary>
        /// All members below dereference this card, so the factory call in the constructor must
        /// have filled it.
        /// </summary>
        private ICNHV2SetupCard _card;
        /// <summary>
        /// SUIDs of the shared default grower and farm. They stay null until the first GetOrCreate
        /// call with a null argument, and are then kept for the life of this instance.
        /// </summary>
        private string _defaultGrowerSUID;
        private string _defaultFarmSUID;

        public IXRAREXSetupCard(string path) {
            _path = path;
            // The factory fills _card through the ref parameter, so this call has to run before
            // OpenCard.
            CyleTo2.CNHV2ClassFactory.CreateInstanceLic("1C675C9A-93C4-469A-8248-91E27587733A", ref _card);
			_card.OpenCard(_path);
            _defaultGrowerSUID = null;
            _defaultFarmSUID = null;
        }

        public ICNHV2SetupFarmColl SetupFarmCollection { get { return _card.SetupFarmCollection; } }
        public ICNHV2SetupGrowerColl SetupGrowerCollection { get { return _card.SetupGrowerCollection; } }
        public ICNHV2SetupMarkerColl SetupMarkerCollection { get { return _card.SetupMarkerCollection; } }
        public ICNHV2SetupOperatorColl SetupOperatorCollection { get { return _card.SetupOperatorCollection; } }
        public ICNHV2SetupProductColl SetupProductCollection { get { return _card.SetupProductCollection; } }
        public ICNHV2SetupTagColl SetupTagCollection { get { return _card.SetupTagCollection; } }

        public void WriteCard(IXRAREXRepository repository) {
            _card.WriteCard();
        }
        public ICNHV2SetupGrower GetGrower(string suid) {
            ICNHV2SetupGrower grower = null;
            // IsGrowerInColl reports whether the SUID is present and fills grower through ref. A
            // false result returns null.
            if (!_card.SetupGrowerCollection.IsGrowerInColl(ref suid, ref grower)) {
                return null;
            }
            return grower;
        }
        public ICNHV2SetupGrower GetOrCreateGrower(Client fmClient)
        {
            // A null client passes a null SUID to the lookup. The default path below runs only
            // when that lookup finds nothing.
            ICNHV2SetupGrower grower = GetGrower(fmClient?.XREF); 
            if (grower == null) {
                if (fmClient != null) {
                    grower = CreateGrower(fmClient);
                } else {
                    // Example: on the first call _defaultGrowerSUID is null, so the lookup uses a
                    // null SUID. If it finds nothing, CreateGrower makes a grower and stores its
                    // SUID in fmClient.XREF, and that SUID is cached below so the next call finds
                    // the same grower.
                    fmClient = new Client("") { XREF = _defaultGrowerSUID };
                    grower = GetGrower(fmClient.XREF) ?? CreateGrower(fmClient);
                    // The name is reset to Default on every pass through this branch, including
                    // when an existing grower was found.
                    grower.Name = "Default";
                    if (_defaultGrowerSUID == null) {
                        _defaultGrowerSUID = fmClient.XREF;
                    }
                }
            }
            return grower;
        }

        public ICNHV2SetupGrower CreateGrower(BaseObject obj) {
            ICNHV2SetupGrower grower = null;
            string suid = obj?.XREF;
            // Example: a valid XREF that is absent from the collection becomes the new grower's
            // SUID. A null, invalid or already present XREF goes to the overload without a SUID,
            // so the grower filled in by the lookup is not the one returned.
            if (Helper.IsValidSUID(suid) && !_card.SetupGrowerCollection.IsGrowerInColl(ref suid, ref grower)) {
                _card.SetupGrowerCollection.NewSetupGrower(ref grower, suid);
            } else {
                _card.SetupGrowerCollection.NewSetupGrower(out grower);
            }
            if (obj != null) {
                // Writing the SUID back keeps the caller's object tied to the card item, even when
                // a SUID other than its old XREF was used.
                obj.XREF = grower.SUID;
            }
            return grower;
        }


        public ICNHV2SetupFarm GetFarm(string suid) {
            ICNHV2SetupFarm farm = null;
            if (!_card.SetupFarmCollection.IsFarmInColl(ref suid, ref farm)) {
                return null;
            }
            return farm;
        }

        public ICNHV2SetupFarm GetOrCreateFarm(Farm fmFarm)
        {
            ICNHV2SetupFarm farm = GetFarm(fmFarm?.XREF);
            if (farm == null) {
                if (fmFarm != null) {
                    farm = CreateFarm(fmFarm);
                } else {
                    // This follows the same default logic as the grower branch above, with
                    // _defaultFarmSUID as the cached key.
                    fmFarm = new Farm("") { XREF = _defaultFarmSUID };
                    farm = GetFarm(fmFarm.XREF) ?? CreateFarm(fmFarm);
                    farm.Name = "Default";
                    // The default farm is linked to the default grower, and that grower is created
                    // first if it does not exist yet.
                    farm.SetupGrower = GetOrCreateGrower(null);
                    if (_defaultFarmSUID == null) {
                        _defaultFarmSUID = fmFarm.XREF;
                    }
                }
            }
            return farm;
        }

        public ICNHV2SetupFarm CreateFarm(BaseObject obj) {
            ICNHV2SetupFarm farm = null;
            string suid = obj?.XREF;
            // Same SUID rule as CreateGrower, applied to the farm collection.
            if (Helper.IsValidSUID(suid) && !_card.SetupFarmCollection.IsFarmInColl(ref suid, ref farm)) {
                _card.SetupFarmCollection.NewSetupFarm(ref farm, suid);
            } else {
                _card.SetupFarmCollection.NewSetupFarm(out farm);
            }
            if (obj != null) {
                obj.XREF = farm.SUID;
            }
            return farm;
        }

        public ICNHV2SetupField GetField(string suid, string farmSUID) {
            // An unknown farmSUID makes GetFarm return null, and the overload below turns that
            // into a null field.
            return GetField(suid, GetFarm(farmSUID));
        }
        public ICNHV2SetupField GetField(string suid, ICNHV2SetupFarm farm) {
            ICNHV2SetupField field = null;
            // The farm is checked for null first, so a missing farm short-circuits before its
            // field collection is touched.
            if (farm == null || !farm.SetupFieldCollection.IsFieldInColl(ref suid, ref field)) {
                return null;
            }
            return field;
        }
        public ICNHV2SetupField CreateField(BaseObject obj, ICNHV2SetupFarm farm) {
            ICNHV2SetupField field = null;
            string suid = obj?.XREF;
            // Fields are added to the given farm's own collection rather than to the card. Unlike
            // GetField, farm is dereferenced without a null check, so the caller must pass an
            // existing farm.
            if (Helper.IsValidSUID(suid) && !farm.SetupFieldCollection.IsFieldInColl(ref suid, ref field)) {
                farm.SetupFieldCollection.NewSetupField(ref field, suid);
            } else {
                farm.SetupFieldCollection.NewSetupField(out field);
            }
            if (obj != null) {
                obj.XREF = field.SUID;
            }
            return field;
        }

        public ICNHV2SetupOperator GetOperator(string suid) {
            ICNHV2SetupOperator oper = null;
            if (!_card.SetupOperatorCollection.IsOperatorInColl(ref suid, ref oper)) {
                return null;
            }
            return oper;
        }
        public ICNHV2SetupOperator CreateOperator(BaseObject obj) {
            ICNHV2SetupOperator oper = null;
            string suid = obj?.XREF;
            // Operators follow the same valid-and-absent SUID rule against the card's operator
            // collection.
            if (Helper.IsValidSUID(suid) && !_card.SetupOperatorCollection.IsOperatorInColl(ref suid, ref oper)) {
                _card.SetupOperatorCollection.NewSetupOperator(ref oper, suid);
            } else {
                _card.SetupOperatorCollection.NewSetupOperator(out oper);
            }
            if (obj != null) {
                obj.XREF = oper.SUID;
            }
            return oper;
        }


        public ICNHV2SetupProduct GetProduct(string suid) {
            ICNHV2SetupProduct product = null;
            if (!_card.SetupProductCollection.IsProductInColl(ref suid, ref product)) {
                return null;
            }
            return product;
        }
        public ICNHV2SetupProduct CreateProduct(BaseObject obj) {
            ICNHV2SetupProduct product = null;
            string suid = obj?.XREF;
            // Products follow the same rule, and the chosen SUID is written back into the object's
            // XREF below.
            if (Helper.IsValidSUID(suid) && !_card.SetupProductCollection.IsProductInColl(ref suid, ref product)) {
                _card.SetupProductCollection.NewSetupProduct(ref product, suid);
            } else {
                _card.SetupProductCollection.NewSetupProduct(out product);
            }
            if (obj != null) {
                obj.XREF = product.SUID;
            }
            return product;
        }

        public ICNHV2SetupTag CreateTag(BaseObject obj) {
            ICNHV2SetupTag tag = null;
            string suid = obj?.XREF;
            // Tags have no Get method here. A present or invalid XREF still yields a tag from the
            // overload without a SUID.
            if (Helper.IsValidSUID(suid) && !_card.SetupTagCollection.IsTagInColl(ref suid, ref tag)) {
                _card.SetupTagCollection.NewSetupTag(ref tag, suid);
            } else {
                _card.SetupTagCollection.NewSetupTag(out tag);
            }
            if (obj != null) {
                obj.XREF = tag.SUID;
            }
            return tag;
        }

        internal ICNHV2SetupMarker CreateMarker(BaseObject obj) {
            ICNHV2SetupMarker marker = null;
            string suid = obj?.XREF;
            // Markers use IsSetupMarkerInColl for the presence check. This is the only Create
            // method declared internal.
            if (Helper.IsValidSUID(suid) && !_card.SetupMarkerCollection.IsSetupMarkerInColl(ref suid, ref marker)) {
                _card.SetupMarkerCollection.NewSetupMarker(ref marker, suid);
            } else {
                _card.SetupMarkerCollection.NewSetupMarker(out marker);
            }
            if (obj != null) {
                obj.XREF = marker.SUID;
            }
            return marker;
        }
    }
}
