using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using Brimeto.Ag.FarmModel.Shared;
using CyleTo2;

// The readers keep dataset references and settings in static state, as the host runs one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Brimeto.Ag.FarmModel.IXRAREX.Tests
{
    /// <summary>
    /// The card, setup card and writer begin behind the licensed factory, which refuses every key:
    /// each gets a stand-in card object the test built, where the factory would have handed one out.
    /// </summary>
    internal static class BehindLicence
    {
        /// <summary>An IXRAREXCard whose OpenCard opens a stand-in card object instead of asking the factory for one.</summary>
        internal sealed class Card : IXRAREXCard
        {
            public Card(string path) : base(path)
            {
            }

            public override void OpenCard()
            {
                _card = new CNHV2Card();
                _card.OpenCard(FullPath);
            }
        }

        /// <summary>Runs the private WriteFiles after its two licensed steps: the exports and the card write.</summary>
        public static void WriteFiles(IXRAREXWriter writer, Summary summary, string folder)
        {
            var cardObject = new CNHV2Card();
            cardObject.OpenCard(folder);
            var setupCard = (IXRAREXSetupCard)RuntimeHelpers.GetUninitializedObject(typeof(IXRAREXSetupCard));
            Set(setupCard, "_path", folder);
            Set(setupCard, "_card", cardObject);
            Set(writer, "_card", setupCard);

            Call(writer, "ExportResources", summary);
            Call(writer, "ExportWorkOrders", summary?.WorkOrders, WriterFlags.All);
            Call(writer, "ExportRxs", summary?.RxMaps, WriterFlags.All);
            setupCard.WriteCard(null);
        }

        private static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);
        }

        private static void Call(object target, string method, params object[] arguments)
        {
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }
    }

    /// <summary>A fresh folder under the temp path, deleted on dispose.</summary>
    internal sealed class TempFolder : IDisposable
    {
        public TempFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "ixrarex-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            IXRAREXRepository.RepositoryPath = System.IO.Path.Combine(Path, "repository");
        }

        public string Path { get; }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }
}
