/*
 * Declares three internal, sealed attribute types that each keep their constructor arguments in
 * public readonly fields and add no behavior.
 */
using System;
#nullable enable

namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// At most one instance may be applied per module, and it is not inherited.
    /// </summary>
    [AttributeUsage(AttributeTargets.Module, AllowMultiple = false, Inherited = false)]
    internal sealed class RefSafetyRulesAttribute : Attribute
    {
        /// <summary>
        /// Set only by the constructor, so it cannot change after construction.
        /// </summary>
        public readonly int Version;

        public RefSafetyRulesAttribute(int version) => this.Version = version;
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Method | AttributeTargets.Interface | AttributeTargets.Delegate,
        AllowMultiple = false, Inherited = false)]
    internal sealed class NullableContextAttribute : Attribute
    {
        public readonly byte Flag;

        public NullableContextAttribute(byte flag) => this.Flag = flag;
    }
}

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(
        AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter,
        AllowMultiple = false, Inherited = false)]
    internal sealed class NullableAttribute : Attribute
    {
        /// <summary>
        /// Both constructors fill this field. The array constructor stores the caller's reference
        /// without copying it, so later changes to that array show through here.
        /// </summary>
        public readonly byte[] NullableFlags;

        /// <summary>
        /// Wraps one flag in a one-element array, so a flag of 1 gives NullableFlags of length 1.
        /// </summary>
        public NullableAttribute(byte flag) => this.NullableFlags = new byte[] { flag };

        public NullableAttribute(byte[] flags) => this.NullableFlags = flags;
    }
}
