/*
 * Extension shorthands over System.Convert. ToTimeSpan is a direct unboxing cast instead, so it
 * throws unless the object is a boxed TimeSpan.
 */
using System;

namespace Prisarix.Core.Utils;

public static class ObjectExtensions
{
    public static decimal ToDecimal(this object obj) => Convert.ToDecimal(obj);
    public static int ToInt(this object obj) => Convert.ToInt32(obj);
    public static bool ToBoolean(this object obj) => Convert.ToBoolean(obj);
    public static DateTime ToDateTime(this object obj) => Convert.ToDateTime(obj);
    public static TimeSpan ToTimeSpan(this object obj) => (TimeSpan)obj;
}
