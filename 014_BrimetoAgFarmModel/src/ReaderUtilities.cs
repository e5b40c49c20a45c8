/*
 * Finds a data folder in three steps. It tries root/dataDirectory first. If that is missing and
 * root has exactly one subfolder, it tries that subfolder/dataDirectory. Otherwise it returns
 * root. Example: root holding only folder A, which contains Data, gives A/Data.
 */
using System.IO;

namespace Brimeto.Ag.FarmModel
{
    public static class ReaderUtilities
    {
        public static string BuildCardPath(string root, string dataDirectory)
        {
            var cardPath = Path.Combine(root, dataDirectory);
            if (Directory.Exists(cardPath))
                return cardPath;

            var directories = Directory.GetDirectories(root);

            if (directories.Length == 1)
            {
                cardPath = Path.Combine(directories[0], dataDirectory);
                if (Directory.Exists(cardPath))
                    return cardPath;
            }

            cardPath = root;

            return cardPath;
        }
    }
}
