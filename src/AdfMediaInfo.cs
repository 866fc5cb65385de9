/*
 * Groups one media item's file name, source key and raw bytes with its AdfMedia node, as RtfToAdf
 * returns them.
 */
using Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex
{
    public class AdfMediaInfo
    {
        public string FileName { get; set; }

        public string SourceKey { get; set; }

        public byte[] Content { get; set; }

        public AdfMedia AdfMediaNode { get; set; }
    }
}
