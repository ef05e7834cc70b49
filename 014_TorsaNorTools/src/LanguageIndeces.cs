namespace TorsaNor.Tools
{
    /// <summary>
    /// Values of Config.UiLocalizationIndex (Ui.LocalizationIndex): 1 selects the Japanese texts.
    /// </summary>
    public enum LanguageIndeces
    {
        Japanese = 1
    }
}
