/*
 * Declares an empty, sealed, internal attribute type that carries no data.
 */
using System;
#nullable enable

namespace Microsoft.CodeAnalysis
{

    internal sealed class EmbeddedAttribute : Attribute
    {
    }
}
