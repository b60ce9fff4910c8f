/*
 * Bit flags for debug logging, with three separate level bits.
 */
namespace evveVan.Engine
{
    using System;

    [Flags]
    public enum DebugLogFlags
    {
        /// <summary>
        /// Implicitly 0, so it sets no bits and HasFlag on it is always true.
        /// </summary>
        dtsLogDefault,
        dtsLogTime = 1,
        dtsLogCommit = 2,
        dtsLogAppend = 4,
        dtsLogLevel1 = 0x80,
        dtsLogLevel2 = 0x100,
        dtsLogLevel3 = 0x200,
        dtsCrashLog = 0x1000
    }
}
