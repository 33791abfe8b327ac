/*
 * Thirty-one single-bit flags plus None, so several tags combine with bitwise OR into one int
 * value; for example TAG0 | TAG2 gives 1 + 4 = 5, and None (zero) means no tag is set.
 */
using System;

namespace Zendenor
{
	/// <summary>
	/// Tags to manage players tags natively.
	/// </summary>
	[Serializable]
    [Flags]
    public enum InternalTag
    {
        None = 0,
        TAG0 = 1 << 0,
        TAG1 = 1 << 1,
        TAG2 = 1 << 2,
        TAG3 = 1 << 3,
        TAG4 = 1 << 4,
        TAG5 = 1 << 5,
        TAG6 = 1 << 6,
        TAG7 = 1 << 7,
        TAG8 = 1 << 8,
        TAG9 = 1 << 9,
        TAG10 = 1 << 10,
        TAG11 = 1 << 11,
        TAG12 = 1 << 12,
        TAG13 = 1 << 13,
        TAG14 = 1 << 14,
        TAG15 = 1 << 15,
        TAG16 = 1 << 16,
        TAG17 = 1 << 17,
        TAG18 = 1 << 18,
        TAG19 = 1 << 19,
        TAG20 = 1 << 20,
        TAG21 = 1 << 21,
        TAG22 = 1 << 22,
        TAG23 = 1 << 23,
        TAG24 = 1 << 24,
        TAG25 = 1 << 25,
        TAG26 = 1 << 26,
        TAG27 = 1 << 27,
        TAG28 = 1 << 28,
        TAG29 = 1 << 29,
        /// <summary>
        /// TAG30 uses bit 30, the highest bit below the sign bit of the int that backs this enum.
        /// </summary>
        TAG30 = 1 << 30
    }
}
