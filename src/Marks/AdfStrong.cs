/*
 * Mark whose JSON type name is "strong"; it carries no attributes.
 */
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfStrong : AdfMark
    {
        public override string Type => "strong";
    }
}
