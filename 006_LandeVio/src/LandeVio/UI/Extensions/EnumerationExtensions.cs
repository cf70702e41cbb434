/*
 * Bit-flag helpers on enum values. Each method unboxes both operands to int and then tests,
 * compares, sets or clears bits. Has and Is return false when a cast fails, while Add and Remove
 * wrap the failure in an ArgumentException.
 */
namespace LandeVio.UI.Extensions
{
    using System;

    public static class EnumerationExtensions
    {
        /// <summary>
        /// Returns whether the type value is set.
        /// </summary>
        public static Boolean Has<T>(this Enum type, T value)
        {
            // Unboxing to int succeeds only for int-backed enums or boxed ints, so a long- or
            // byte-backed enum lands in the catch.
            try
            {
                // True when every bit of value is also set in type: 0b0110 has 0b0010, but not
                // 0b1010. A zero value always counts as present.
                return ((int)(object)type & (int)(object)value) == (int)(object)value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns whether the type value is set.
        /// </summary>
        public static Boolean Is<T>(this Enum type, T value)
        {
            try
            {
                // Compares the whole integer values, so a combined flag set matches only the exact
                // same combination.
                return (int)(object)type == (int)(object)value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Appends a given type.
        /// </summary>
        public static T Add<T>(this Enum type, T value)
        {
            try
            {
                // The result is boxed as int and then unboxed to T, which works only when T is int
                // or an int-backed enum.
                return (T)(object)((int)(object)type | (int)(object)value);
            }
            catch (Exception ex)
            {
                throw new ArgumentException($"Could not append a value from the '{typeof(T).Name}' enumerated type.", ex);
            }
        }

        /// <summary>
        /// Removes a given type.
        /// </summary>
        public static T Remove<T>(this Enum type, T value)
        {
            try
            {
                // Clears the bits of value: 0b0110 minus 0b0010 gives 0b0100. Clearing bits that
                // are not set leaves type unchanged.
                return (T)(object)((int)(object)type & ~(int)(object)value);
            }
            catch (Exception ex)
            {
                throw new ArgumentException($"Could not remove a value from the '{typeof(T).Name}' enumerated type.", ex);
            }
        }
    }
}
