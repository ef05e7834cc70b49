/*
 * Turns numbers into text with the invariant culture so saved files always use '.' as the decimal
 * point, matching AttributeReader's invariant parsing on any machine. The Str overloads keep full
 * precision, while the StrF overloads and Flt first convert doubles to float, which gives shorter
 * text and values. The array overloads join their elements with commas, which is why the attribute
 * records use ';' between pairs.
 */
using System;
using System.Globalization;

namespace ZenreNo.Femm
{
    internal class NumberFormat
    {
        internal static string Str(int i)
        {
            return System.Convert.ToString(i, (IFormatProvider)CultureInfo.InvariantCulture);
        }

        internal static string Str(long i)
        {
            return System.Convert.ToString(i, (IFormatProvider)CultureInfo.InvariantCulture);
        }
        internal static string Str(float f)
        {
            return System.Convert.ToString(f, (IFormatProvider)CultureInfo.InvariantCulture);
        }
        /// <summary>
        /// Reads f[0] before the loop, so an empty array throws IndexOutOfRangeException, and a
        /// one-element array gives that value with no comma.
        /// </summary>
        internal static string Str(float[] f)
        {
            string s = System.Convert.ToString(f[0], (IFormatProvider)CultureInfo.InvariantCulture);
            for (int i = 1; i < f.Length; i++)
            {
                s += "," + System.Convert.ToString(f[i], (IFormatProvider)CultureInfo.InvariantCulture);
            }
            return s;
        }
        internal static string Str(double d)
        {
            return System.Convert.ToString(d, (IFormatProvider)CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Rounding to float leaves about seven significant digits, so one third prints far shorter
        /// than its double form; magnitudes beyond the float range become Infinity.
        /// </summary>
        internal static string StrF(double d)
        {
            return System.Convert.ToString(System.Convert.ToSingle(d), (IFormatProvider)CultureInfo.InvariantCulture);
        }

        internal static string Str(double[] d)
        {
            string s = System.Convert.ToString(d[0], (IFormatProvider)CultureInfo.InvariantCulture);
            for (int i = 1; i < d.Length; i++)
            {
                s += "," + System.Convert.ToString(d[i], (IFormatProvider)CultureInfo.InvariantCulture);
            }
            return s;
        }

        /// <summary>
        /// Same joining as Str(double[]), including the exception on an empty array, but each
        /// element is rounded to float first.
        /// </summary>
        internal static string StrF(double[] d)
        {
            string s = System.Convert.ToString(System.Convert.ToSingle(d[0]), (IFormatProvider)CultureInfo.InvariantCulture);
            for (int i = 1; i < d.Length; i++)
            {
                s += "," + System.Convert.ToString(System.Convert.ToSingle(d[i]), (IFormatProvider)CultureInfo.InvariantCulture);
            }
            return s;
        }

        internal static float Flt(double d)
        {
            return System.Convert.ToSingle(d);
        }

        /// <summary>
        /// Returns a new array of the same length, and the input stays unchanged.
        /// </summary>
        internal static float[] Flt(double[] d)
        {
            float[] f = new float[d.Length];
            for (int i = 0; i < d.Length; i++)
            {
                f[i] = System.Convert.ToSingle(d[i]);
            }
            return f;
        }

    }
}
