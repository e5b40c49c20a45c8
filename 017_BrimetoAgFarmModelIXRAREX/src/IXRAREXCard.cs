/*
 * Wraps a CyleTo2 card object opened from a path and looks up farms, fields, growers, operators,
 * products and tags on it by SUID. The constructor only stores the absolute path and leaves _card
 * null. OpenCard must therefore run before any lookup or collection property, since they all go
 * through _card. CloseCard drops the card reference. SynchronizeTo pushes the opened card into an
 * IXRAREXRepository, at most once per instance.
 */
using CyleTo2;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Brimeto.Ag.FarmModel.IXRAREX
{
    public class IXRAREXCard : ICard
    {
        protected string _path;
        protected bool _hasSynchronized;
        protected ICNHV2Card _card;

        // for IXRAREXRepository which always pretends to be a valid folder (ick)
        protected IXRAREXCard() {}

        /// <summary>
        /// Path.GetFullPath resolves a relative path against the current directory, so FullPath and
        /// Folder always return absolute paths; no card object exists until OpenCard.
        /// </summary>
        public IXRAREXCard(string path) 
        {
            _path = Path.GetFullPath(path);
            _hasSynchronized = false;

            _card = null;
        }

        /// <summary>
        /// Parent directory of the stored path: a card at "/data/card" gives "/data".
        /// </summary>
        public string Folder => Path.GetDirectoryName(_path);
        public string FullPath => _path;

        /// <summary>
        /// The factory fills _card through its ref parameter, then the new object opens the stored
        /// path; calling OpenCard again replaces any earlier card object.
        /// </summary>
        public virtual void OpenCard()
        {
            CNHV2ClassFactory.CreateInstanceLic("YOUR-CNHV2-LICENSE-KEY", ref this._card);
            this._card.OpenCard(_path);
        }

        public virtual void CloseCard()
        {
            _card = null;
        }

        public virtual void SynchronizeTo(IRepository repository)
        {
            // The sync runs at most once for each instance, and only into a IXRAREXRepository. Other
            // repositories are silently ignored.
            if (!_hasSynchronized && repository is IXRAREXRepository)
            {
                ((IXRAREXRepository)repository).Synchronize(_card);
                // The flag is set only after Synchronize returns, so if it throws, a later call
                // tries again.
                _hasSynchronized = true;
            }
        }

        /// <summary>
        /// A null farm yields null instead of throwing; suid and field go by ref because the
        /// collection's lookup takes ref arguments and fills field on a match.
        /// </summary>
        public ICNHV2Field GetField(string suid, ICNHV2Farm farm)
        {
            ICNHV2Field field = null;
            if (farm == null || !farm.FieldCollection.IsFieldInColl(ref suid, ref field))
            {
                return null;
            }

            return field;
        }

        public ICNHV2Farm GetFarm(string suid)
        {
            ICNHV2Farm farm = null;
            if (!_card.FarmCollection.IsFarmInColl(ref suid, ref farm))
            {
                return null;
            }

            return farm;
        }

        /// <summary>
        /// Falls back to the SUID and name stored on the farm itself when the card has no grower
        /// with that SUID, so a non-null farm never gives a null result.
        /// </summary>
        public IXRAREXGrower GetIXRAREXGrower(ICNHV2Farm farm)
        {
            string suid = farm.GrowerSUID;
            CyleTo2.ICNHV2Grower grower = null;
            if (_card.GrowerCollection.IsGrowerInColl(ref suid, ref grower))
            {
                return new IXRAREXGrower(grower);
            }

            return new IXRAREXGrower(suid, farm.GrowerName);
        }

        /// <summary>
        /// Like the other Get* lookups, returns null when the SUID is not found on the card.
        /// </summary>
        public ICNHV2Grower GetGrower(string suid)
        {
            ICNHV2Grower grower = null;
            if (!_card.GrowerCollection.IsGrowerInColl(ref suid, ref grower))
            {
                return null;
            }

            return grower;
        }

        public ICNHV2Operator GetOperator(string suid)
        {
            ICNHV2Operator grower = null;
            if (!_card.OperatorCollection.IsOperatorInColl(ref suid, ref grower))
            {
                return null;
            }

            return grower;
        }

        public ICNHV2Product GetProduct(string suid)
        {
            ICNHV2Product grower = null;
            if (!_card.ProductCollection.IsProductInColl(ref suid, ref grower))
            {
                return null;
            }

            return grower;
        }

        public ICNHV2Tag GetTag(string suid)
        {
            ICNHV2Tag tag = null;
            if (!_card.TagCollection.IsTagInColl(ref suid, ref tag))
            {
                return null;
            }

            return tag;
        }

        /// <summary>
        /// OfType skips elements that are not of the interface type; evaluation is lazy, so the
        /// card must still be open when the sequence is enumerated.
        /// </summary>
        public IEnumerable<ICNHV2Farm> FarmCollection => _card.FarmCollection.OfType<ICNHV2Farm>();
        public IEnumerable<ICNHV2Tag> TagCollection => _card.TagCollection.OfType<ICNHV2Tag>();
        public IEnumerable<ICNHV2Marker> MarkerCollection => _card.MarkerCollection.OfType<ICNHV2Marker>();
    }
}
