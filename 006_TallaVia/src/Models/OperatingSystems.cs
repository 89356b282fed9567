/*
 * Bit flags for Windows variants that combine with OR, e.g. XP|Windows_7_64 is 5.
 */
using System;

namespace TallaVia.Models
{
    [Flags]
    public enum OperatingSystems
    {
        None = 0,
        XP = 1,
        Windows_7_32 = 2,
        Windows_7_64 = 4,
        Windows_8_32 = 8,
        Windows_8_64 = 16,
        Windows_10_32 = 32,
        Windows_10_64 = 64
    }
}
