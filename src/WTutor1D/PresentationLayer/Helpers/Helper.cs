/*
 * Clamps a comparable value into min..max: below min gives min, above max gives max, otherwise the
 * value itself.
 */
using System;

namespace WTutor1D.PresentationLayer.Helpers
{
    public static class Helper
    {
        public static T Clamp<T>(T value, T min, T max) where T : IComparable<T>
        {
            if (value.CompareTo(min) < 0)
            {
                return min;
            }

            return value.CompareTo(max) > 0 ? max : value;
        }
    }
}
