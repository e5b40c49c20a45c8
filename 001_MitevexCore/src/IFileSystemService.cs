using System.Threading.Tasks;

namespace Mitevex.Core
{
	/// <summary>
	/// Defines a platform specific service for accessing files/streams
	/// </summary>
	public interface IFileSystemService
	{
		/// <summary>
		/// Saves the text to a file.
		/// </summary>
		/// <param name="filename">Filename.</param>
		/// <param name="text">Text.</param>
		Task SaveTextAsync(
			string filename,
			string text);

		/// <summary>
		/// Loads the text from a file.
		/// </summary>
		/// <returns>The text.</returns>
		/// <param name="filename">Filename.</param>
		Task<string> LoadTextAsync(
			string filename);



		/// <summary>
		/// File exists on the OS
		/// </summary>
		/// <returns><c>true</c> if file exists; otherwise, <c>false</c>.</returns>
		/// <param name="filename">Filename.</param>
		bool FileExists(
			string filename);

		/// <summary>
		/// Reads all text from file
		/// </summary>
		/// <returns>The all text.</returns>
		/// <param name="filename">Filename.</param>
		string ReadAllText(
			string filename);
		/// <summary>
		/// Stores the image to a file and returns the path on the OS (async)
		/// </summary>
		/// <returns>The image.</returns>
		/// <param name="hashedImageName">Hashed image name.</param>
		/// <param name="imageBuffer">Image buffer.</param>
		Task<string> StoreImage(
			string hashedImageName,
			byte[] imageBuffer);
	}
}
