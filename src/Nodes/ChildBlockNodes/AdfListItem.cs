/*
 * Internal child block node serialized with type "listItem".
 */
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes.ChildBlockNodes
{
    internal class AdfListItem : AdfBlockNode
    {
        public override string Type => "listItem";
    }
}
