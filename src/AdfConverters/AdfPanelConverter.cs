/*
 * Renders a panel node by looking up an embedded SVG icon named after the panel type, setting a
 * text colour for that type, converting every child through the factory and finally clearing font
 * formatting. The panel type string drives both the resource name and the colour, so a new type
 * needs both an icon resource and a case in the colour switch to render fully.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;
using System.Drawing;
using System.IO;
using System.Reflection;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    /// <summary>
    /// Writes a panel as an icon matching its type, followed by the panel's children in the text
    /// colour of that type.
    /// </summary>
    public class AdfPanelConverter : IAdfNodeConverter
    {
        private AdfConverterFactory _parentFactory;
        public AdfPanelConverter(AdfConverterFactory parentFactory) { _parentFactory = parentFactory; }
        public void Convert(AdfNode adfNode)
        {
            AdfPanel adfPanel = adfNode as AdfPanel;
            if (adfPanel is null)
                return;

            // The icon is inserted before the colour is set. A type without an icon resource still
            // gets its colour, and a type with neither writes only the children.
            InsertPanelImage(adfPanel.Attributes.PanelType);
            SetPanelFontColor(adfPanel.Attributes.PanelType);
            // Children inherit the colour until one of them clears font formatting, as the mention
            // and status converters do.
            foreach (AdfNode content in adfPanel.Content)
            {
                _parentFactory.Convert(content);
            }
            _parentFactory.DocumentBuilder.Font.ClearFormatting();
        }

        private void InsertPanelImage(string panelType)
        {
            Assembly thisAssembly = Assembly.GetExecutingAssembly();
            // Resource lookup is case-sensitive, so the panel type must match the icon's resource
            // name exactly.
            string resourceName = $"Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Resources.InfoPanelIcons.{panelType}.svg";

            using (Stream stream = thisAssembly.GetManifestResourceStream(resourceName))
            {
                if (stream == null)
                    return;
                // The icon is inserted at 12 by 12 points and followed by two spaces that separate
                // it from the panel text.
                _parentFactory.DocumentBuilder.InsertImage(stream, 12, 12);
                _parentFactory.DocumentBuilder.Write("  ");
            }
        }

        private void SetPanelFontColor(string panelType)
        {
            switch (panelType)
            {
                case "info":
                    _parentFactory.DocumentBuilder.Font.Color = Color.FromArgb(0, 82, 204);
                    break;
                case "note":
                    _parentFactory.DocumentBuilder.Font.Color = Color.FromArgb(82, 67, 170);
                    break;
                case "warning":
                    _parentFactory.DocumentBuilder.Font.Color = Color.FromArgb(255, 153, 31);
                    break;
                case "success":
                    _parentFactory.DocumentBuilder.Font.Color = Color.FromArgb(0, 135, 90);
                    break;
                case "error":
                    _parentFactory.DocumentBuilder.Font.Color = Color.FromArgb(222, 53, 11);
                    break;
                // Unknown types keep whatever colour is already set.
                default:
                    break;
            }
        }
    }
}
