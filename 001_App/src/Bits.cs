/*
 * Sets, clears and tests bits on generic values by boxing them and unboxing as int. T must
 * therefore be int or an int-backed enum, or the cast throws InvalidCastException.
 */
namespace App
{
    internal class Bits
    {
        public static class BitFlags
        {
            public static bool HasFlags<T>(T value, T flags) where T : struct
            {
                int valueBits = (int)(object)value;
                int flagBits = (int)(object)flags;
                // Returns true when any requested bit is set, not only when all are. For example,
                // value 0b0101 with flags 0b0110 gives 0b0100, so the result is true.
                return (valueBits & flagBits) != 0;
            }

            public static void AddFlags<T>(ref T value, T flags) where T : struct
            {
                int valueBits = (int)(object)value;
                int flagBits = (int)(object)flags;
                value = (T)(object)(valueBits | flagBits);
            }

            public static void RemoveFlags<T>(ref T value, T flags) where T : struct
            {
                int valueBits = (int)(object)value;
                int flagBits = (int)(object)flags;
                value = (T)(object)(valueBits & ~flagBits);
            }
        }
    }
}
