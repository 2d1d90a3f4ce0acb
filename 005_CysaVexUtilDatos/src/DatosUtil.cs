/*
 * Extension methods that turn values read from data rows, typed as object, into .NET types. The
 * string and nullable variants map both null and DBNull.Value to null. The other variants are
 * plain unboxing casts, so a DBNull, or a value boxed as a different type (for example an int read
 * through AInt64), throws InvalidCastException.
 */
using System;
using System.Data.OleDb;

namespace CysaVex.Util.Datos {
  public static class DatosUtil {

    public static string AString(this object o) {
      return (o == DBNull.Value || o == null) ? null : o.ToString();
    }
    
    public static string AStringVfp(this object o) {
      // The cast to string throws for non-string values. TrimEnd(null) strips trailing whitespace,
      // so "ABC   " becomes "ABC" and the padding of fixed-width character fields is dropped.
      return (o == DBNull.Value || o == null) ? null : ((string)o).TrimEnd(null);
    }

    public static int AInt32(this object o) {
      return (int)o;
    }
    public static decimal ADecimal(this object o) {
      return (decimal)o;
    }
    public static bool ABoolean(this object o) {
      return (bool)o;
    }
    public static DateTime ADate(this object o) {
      return (DateTime)o;
    }
    public static short AInt16(this object o) {
      return (short)o;
    }
    public static long AInt64(this object o) {
      return (long)o;
    }
    public static double AFloat64(this object o) {
      return (double)o;
    }
    public static float AFloat32(this object o) {
      return (float)o;
    }

    public static Int32? ANullableInt32(this object o) {
      return (o == DBNull.Value || o == null) ? (int?)null : (int)o;
    }
    public static decimal? ANullableDecimal(this object o) {
      return (o == DBNull.Value || o == null) ? (decimal?)null : (decimal)o;
    }
    public static bool? ANullableBoolean(this object o) {
      return (o == DBNull.Value || o == null) ? (bool?)null : (bool)o;
    }
    public static DateTime? ANullableDate(this object o) {
      return (o == DBNull.Value || o == null) ? (DateTime?)null : (DateTime)o;
    }
    public static Int16? ANullableInt16(this object o) {
      return (o == DBNull.Value || o == null) ? (Int16?)null : (Int16)o;
    }
    public static long? ANullableInt64(this object o) {
      return (o == DBNull.Value || o == null) ? (long?)null : (long)o;
    }
    public static double? ANullableFloat64(this object o) {
      return (o == DBNull.Value || o == null) ? (double?)null : (double)o;
    }
    /// <summary>
    /// The value is unboxed as float (single precision), so a boxed double throws.
    /// </summary>
    public static float? ANullableFloat16(this object o) {
      return (o == DBNull.Value || o == null) ? (float?)null : (float)o;
    }

    public static byte[] AByteArray(this object o) {
      // A null passes through as null, but DBNull.Value cannot be cast to byte[] and throws.
      return (byte[])o;
    }
  }
}
