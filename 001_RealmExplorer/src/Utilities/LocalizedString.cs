/*
 * Pairs text with a language string; the constructor takes the text first and makes the language
 * optional.
 */
namespace RealmExplorer.Utilities
{
  public class LocalizedString
  {
    public string Language { get; set; }
    public string Text { get; set; }

    public LocalizedString()
    { }

    public LocalizedString( string text, string language = "" )
    {
      Language = language;
      Text = text;
    }
  }
}
