// Stand-in for Aspose.Words, a paid library that is not served here: writes the node tree as RTF.
using System;
using System.IO;

namespace Aspose.Words
{
    internal class RtfWriter
    {
        private readonly Document _document;

        internal RtfWriter(Document document)
        {
            _document = document;
        }

        internal void Write(Stream stream)
        {
            throw new NotSupportedException("Writing RTF is not written yet.");
        }
    }
}
