/*
 * Mark whose JSON type name is "strike"; it carries no attributes.
 */
using System;

namespace Ixtevo.Objectif.Components.DocumentComposerComponent.CyvaDex.Marks
{
    public class AdfStrike : AdfMark
    {
        public override string Type => "strike";
    }
}
