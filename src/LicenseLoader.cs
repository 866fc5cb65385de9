/*
 * Loads the Aspose license by file name; each call creates and sets a new License object.
 */
using Aspose.Words;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex
{
    internal static class LicenseLoader
    {
        private static License License { get; set; }

        internal static void EnsureLicenseIsLoaded()
        {
            License = new License();
            License.SetLicense("Aspose.Total.lic");
        }
    }
}
