/*
 * Turns a base string into its translated text.
 */
namespace Mitevex.Core
{
	public interface ITranslateService
	{
		string Translate(string baseString);
	}
}
