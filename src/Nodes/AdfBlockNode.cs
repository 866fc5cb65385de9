/*
 * Base for nodes with children, whose list starts empty so converters can add to Content right
 * away.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Nodes
{
    public abstract class AdfBlockNode : AdfNode
    {
        public AdfBlockNode()
        {
            Content = new List<AdfNode>();
        }

        [JsonProperty("content")]
        public List<AdfNode> Content { get; set; }
    }
}
