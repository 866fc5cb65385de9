/*
 * Turns an image shape into an AdfMediaSingle wrapping one AdfMedia, and records each distinct
 * image once in AdfMediaInfos with its bytes, file name and source key. File names come from the
 * SHA-1 hash of the image bytes, so the same picture in several shapes is stored once while each
 * shape still gets its own media node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using Aspose.Words.Drawing;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Attributes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Constants;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.TopLevelBlockNodes;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.RtfConverters
{
    public class ShapeConverter
    {
        public List<AdfMediaInfo> AdfMediaInfos { get; private set; }

        public ShapeConverter()
        {
            AdfMediaInfos = new List<AdfMediaInfo>();
        }

        public AdfMediaSingle Convert(Shape shape, string sourceKey)
        {
            // Non-image shapes and images with no bytes yield null, which ParagraphConverter
            // skips.
            if (!shape.IsImage || shape.ImageData?.ImageBytes == null)
            {
                return null;
            }

            var fileExtension = shape.ImageData.ImageType.ToString().ToLower();
            // E.g. a PNG gives "EmbeddedImage_" plus 40 uppercase hex digits plus ".png"; the
            // extension is the lowercased image type name.
            var imageFileName = AdfConverterConstants.ImagePrefix + GetHashSHA1(shape.ImageData.ImageBytes) + "." + fileExtension;
            // Sizes are floored to integers, so a shape 120.7 wide gives width 120.
            var jsonMedia = new AdfMedia
            {
                Attributes = new AdfMediaAttributes
                {
                    Type = "external",
                    Width = (int)Math.Floor(shape.Width),
                    Height = (int)Math.Floor(shape.Height)
                }
            };

            // For a duplicate image the stored entry keeps the first shape's media node and source
            // key.
            if (!AdfMediaInfos.Any(i => i.FileName == imageFileName))
            {
                AdfMediaInfos.Add(new AdfMediaInfo
                {
                    FileName = imageFileName,
                    Content = shape.ImageData.ImageBytes,
                    AdfMediaNode = jsonMedia,
                    SourceKey = sourceKey
                });
            }

            return new AdfMediaSingle
            {
                Content = new List<AdfNode> { jsonMedia }
            };
        }

        private string GetHashSHA1(byte[] data)
        {
            using (var sha1 = new SHA1CryptoServiceProvider())
            {
                return string.Concat(sha1.ComputeHash(data).Select(x => x.ToString("X2")));
            }
        }
    }
}
