/*
 * EnumWrapper puts a value inside a Java.Lang.Object so it can be stored in a View's Tag. Explicit
 * conversions go in both directions. Equality and hashing use the wrapped value. SongAdapter
 * relies on this to remember which SongMode a recycled row was built for.
 */
using System;

using Java.Lang;
using Android.Runtime;

namespace MusicLearner
{
	#region SongMode for SongAdapter (because Tag can't store enums)
	public class EnumWrapper<T> : Java.Lang.Object
	{
		public T Wrapped { get; set; }

		public EnumWrapper(T wrapped)
		{
			Wrapped = wrapped;
		}

		public override bool Equals(Java.Lang.Object o)
		{
			if (!(o is EnumWrapper<T>)) { return false; }

			// Two wrappers are equal when their wrapped values are equal, whichever instances hold
			// them.
			return Wrapped.Equals((o as EnumWrapper<T>).Wrapped);
		}

		public override int GetHashCode()
		{
			return Wrapped.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// A wrapper also counts as equal to a bare value of T, such as SongMode.Both.
			if (obj is T)
			{
				return Wrapped.Equals((T)obj);
			}

			return base.Equals(obj);
		}

		public static explicit operator EnumWrapper<T>(T enumObj)
		{
			return new EnumWrapper<T>(enumObj);
		}

		public static explicit operator T(EnumWrapper<T> wrapper)
		{
			return wrapper.Wrapped;
		}
	}

	public enum SongMode
	{
		Original,
		Translation,
		Both,
		None
	}
	#endregion SongMode for SongAdapter (because Tag can't store enums)
}
