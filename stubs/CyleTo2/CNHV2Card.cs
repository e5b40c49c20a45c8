// Stand-in for the card object of the display maker's card SDK (CyleTo2). One object serves as
// the card that is read, the setup card that is written and the local repository that cards are
// synchronised into. Instead of the closed card format it keeps its objects in a file of its own
// (see CNHV2CardFile) in the card folder's "shared" folder.
using System;
using System.Linq;

namespace CyleTo2
{
    public class CNHV2Card : ICNHV2Card, ICNHV2SetupCard, ICNHV2Repository
    {
        private string _path;

        public CNHV2GrowerColl GrowerCollection { get; set; } = new CNHV2GrowerColl();
        public CNHV2FarmColl FarmCollection { get; set; } = new CNHV2FarmColl();
        public CNHV2OperatorColl OperatorCollection { get; set; } = new CNHV2OperatorColl();
        public CNHV2ProductColl ProductCollection { get; set; } = new CNHV2ProductColl();
        public CNHV2TagColl TagCollection { get; set; } = new CNHV2TagColl();
        public CNHV2MarkerColl MarkerCollection { get; set; } = new CNHV2MarkerColl();

        ICNHV2SetupFarmColl ICNHV2SetupCard.SetupFarmCollection => FarmCollection;
        ICNHV2SetupGrowerColl ICNHV2SetupCard.SetupGrowerCollection => GrowerCollection;
        ICNHV2SetupMarkerColl ICNHV2SetupCard.SetupMarkerCollection => MarkerCollection;
        ICNHV2SetupOperatorColl ICNHV2SetupCard.SetupOperatorCollection => OperatorCollection;
        ICNHV2SetupProductColl ICNHV2SetupCard.SetupProductCollection => ProductCollection;
        ICNHV2SetupTagColl ICNHV2SetupCard.SetupTagCollection => TagCollection;

        /// <summary>Opens the card in the folder; a folder without a card file opens as an empty card.</summary>
        public void OpenCard(string path)
        {
            _path = path;
            var stored = CNHV2CardFile.Load(path);
            if (stored != null)
            {
                GrowerCollection = stored.GrowerCollection;
                FarmCollection = stored.FarmCollection;
                OperatorCollection = stored.OperatorCollection;
                ProductCollection = stored.ProductCollection;
                TagCollection = stored.TagCollection;
                MarkerCollection = stored.MarkerCollection;
            }
        }

        public void WriteCard()
        {
            if (_path == null)
            {
                throw new InvalidOperationException("The card is not open.");
            }

            CNHV2CardFile.Save(this, _path);
        }

        public void OpenRepository(string path)
        {
            OpenCard(path);
        }

        /// <summary>Copies the card's objects into the repository (fields farm by farm) and saves it.</summary>
        public void Synchronize(ICNHV2Card card)
        {
            var other = (CNHV2Card)card;
            GrowerCollection.Merge(other.GrowerCollection);
            OperatorCollection.Merge(other.OperatorCollection);
            ProductCollection.Merge(other.ProductCollection);
            TagCollection.Merge(other.TagCollection);
            MarkerCollection.Merge(other.MarkerCollection);
            foreach (var farm in other.FarmCollection)
            {
                // A farm already in the repository keeps the fields the card does not hold.
                var kept = FarmCollection.FirstOrDefault(f => f.SUID == farm.SUID)?.FieldCollection.Where(f => farm.FieldCollection.All(o => o.SUID != f.SUID)).ToList();
                FarmCollection.Merge(new[] { farm });
                kept?.ForEach(FarmCollection.Last().FieldCollection.Add);
            }

            WriteCard();
        }

        public void SynchronizeSetup(ICNHV2SetupCard card)
        {
            Synchronize((CNHV2Card)card);
        }
    }
}
