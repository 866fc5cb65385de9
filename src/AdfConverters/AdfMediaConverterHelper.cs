/*
 * Inserts the image for one media node from the factory's byte map and scales its width when a
 * width is given.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.AdfConverters
{
    public static class AdfMediaConverterHelper
    {
        public static void ConvertMedia(AdfConverterFactory adfConverterFactory, AdfMedia adfMedia, double? width = null)
        {
            // Only "file" media with a non-empty id are looked up; any other type, or an id absent
            // from the map, inserts nothing.
            if (adfMedia.Attributes.Type == "file" && !string.IsNullOrEmpty(adfMedia.Attributes.Id))
            {
                if (adfConverterFactory.ImagesByMediaId.TryGetValue(adfMedia.Attributes.Id, out byte[] imageBytes))
                {
                    var image = adfConverterFactory.DocumentBuilder.InsertImage(imageBytes);
                    // A null or 0 width keeps the size Aspose.Words gives the image. Below 50 the
                    // width is multiplied by 4, so 25 becomes 100 points; 50 or more gives 200
                    // points.
                    if (width != null && width != 0)
                    {
                        if (width < 50)
                        {
                            image.Width = width.Value * 4;
                        }
                        else
                        {
                            image.Width = 200;
                        }
                    }
                }
            }
        }
    }
}
