/*
 * Internal contract for reading text and display text, either overall or per key.
 */
namespace Collections
{
    internal interface IStringSource
    {
        string ReadText();

        string ReadDisplayText();

        string ReadTextFor(string key);

        string ReadDisplayTextFor(string key);
    }
}
