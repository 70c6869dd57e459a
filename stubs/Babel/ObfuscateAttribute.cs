// Stand-in for the obfuscator's marker attribute, which is not to be had here. The real one tells
// the obfuscator to leave a type's names alone; this one only lets the code that carries it build.
using System;

namespace Babel.Code
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public sealed class ObfuscateAttribute : Attribute
    {
        public ObfuscateAttribute(bool obfuscate)
        {
        }
    }
}
