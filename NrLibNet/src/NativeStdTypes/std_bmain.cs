/*
 * Pointer-based helpers reset and release a buffer struct at fixed byte offsets. InitializeFrom
 * and Release write the same state: 7 at offset 20, 0 at offset 16 and a zero short at offset 0.
 * InitializeFrom then passes target and source on to Module1.na.
 */
using System.Runtime.CompilerServices;
using Microsoft.VisualC;
using System.Runtime.InteropServices;

namespace NativeStdTypes
{
    [StructLayout(LayoutKind.Sequential, Size=28), MiscellaneousBits(64), NativeCppClass, UnsafeValueType, DebugInfoInPDB]
    internal struct NativeStringBuffer
    {

        [SpecialName]
        public unsafe static void InitializeFrom(NativeStringBuffer* target, NativeStringBuffer* source)
        {
            *(int*)((byte*)target + 20) = 7;
            *(int*)((byte*)target + 16) = 0;
            *(short*)target = 0;
            Module1.na(target, source, 0u, uint.MaxValue);
        }

        [SpecialName]
        public unsafe static void Release(NativeStringBuffer* target)
        {
            // The int at offset 0 goes to Module1.delete only when the value at offset 20 is 8 or
            // more, so after a reset to 7 nothing is passed.
            if ((uint)(*(int*)((byte*)target + 20)) >= 8u)
            {
                Module1.delete(*(int*)target);
            }
            *(int*)((byte*)target + 20) = 7;
            *(int*)((byte*)target + 16) = 0;
            *(short*)target = 0;
        }
    }

    /// <summary>
    /// The helper bodies of the three structs below are empty, so calling CopyFrom, AssignFrom or
    /// TransferFrom changes nothing.
    /// </summary>
    [NativeCppClass, MiscellaneousBits(64), DebugInfoInPDB]
    internal struct NativeTrivialTypeOne
    {

        [SpecialName]
        public unsafe static void CopyFrom(NativeTrivialTypeOne* target, NativeTrivialTypeOne* source)
        {
        }
    }

    [MiscellaneousBits(64), DebugInfoInPDB, NativeCppClass]
    internal struct NativeTrivialTypeTwo
    {

        [SpecialName]
        public unsafe static void AssignFrom(NativeTrivialTypeTwo* target, NativeTrivialTypeTwo* source)
        {
        }
    }

    [DebugInfoInPDB, NativeCppClass, MiscellaneousBits(64)]
    internal struct NativeTrivialTypeThree
    {

        [SpecialName]
        public unsafe static void TransferFrom(NativeTrivialTypeThree* target, NativeTrivialTypeThree* source)
        {
        }
    }
}
