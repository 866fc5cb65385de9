/*
 * Mark whose JSON type name is "em"; it carries no attributes.
 */
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfEm : AdfMark
    {
        public override string Type => "em";
    }
}
