/*
 * Mark whose JSON type name is "underline"; it carries no attributes.
 */
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfUnderline : AdfMark
    {
        public override string Type => "underline";
    }
}
