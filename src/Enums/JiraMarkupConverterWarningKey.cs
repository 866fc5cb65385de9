namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Enums
{
    /// <summary>
    /// Keys of the warnings raised while converting rich text.
    /// </summary>
    public enum JiraMarkupConverterWarningKey
    {
        TableInTable
    }
}
