/*
 * Mark whose JSON type name is "code"; it carries no attributes.
 */
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfCode : AdfMark
    {
        public override string Type => "code";
    }
}
