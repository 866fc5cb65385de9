// Stand-in for Aspose.Words, a paid library that is not served here: reads RTF into the node tree.
using System;
using System.IO;

namespace Aspose.Words
{
    internal class RtfReader
    {
        private readonly Document _document;

        internal RtfReader(Document document)
        {
            _document = document;
        }

        internal void Read(Stream stream)
        {
            throw new NotSupportedException("Reading RTF is not written yet.");
        }
    }
}
