/*
 * Two LINQ helpers: one builds a dictionary keeping the first item per key in source order, the
 * other runs an action on each item.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GenericUtilsNet {
	public static class EnumerableExtensions {
		public static Dictionary< TKey, R > ToIgnoreNonUniqueDictionary< TKey, R >( this IEnumerable< R > src, Func< R, TKey > keySelector ) {
			return
				src.GroupBy( keySelector )
				   .ToDictionary( x => x.Key, y => y.First() );
		}

		public static void ForEach< T >( this IEnumerable< T > sequence, Action< T > action ) {
			foreach( var item in sequence ) 
				action(item);
		}
	}
}
