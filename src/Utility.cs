/*
 * Tells whether an int array holds a value, by linear search.
 */
using System;
public static class Utility
{
    public static bool IsContainInArray(int[] _array, int _value)
    {
        return Array.IndexOf(_array, _value) >= 0;
    }
}
