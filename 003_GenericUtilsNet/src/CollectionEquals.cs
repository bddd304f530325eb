/*
 * Compares two collections as multisets, ignoring order. The set overload checks count and
 * difference, while the general one counts occurrences of each distinct item on both sides.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace GenericUtilsNet {
	public static class CollectionEquals {
		public static bool EqualsInvariantOrder< TValue >( ISet<TValue> left, ISet<TValue> right ) {
			return	left.Count == right.Count &&
					!left.Except( right ).Any();
		}

		public static bool EqualsInvariantOrder< TValue >( IEnumerable< TValue > left, IEnumerable< TValue > right, IEqualityComparer< TValue > equalityComparer ) {
			if( left == null ) {
				throw new ArgumentNullException( nameof( left ) );
			}

			if( right == null ) {
				throw new ArgumentNullException( nameof( right ) );
			}

			var rightItems = right.ToLookup( item => item, equalityComparer );

			// Equal totals plus equal per-key counts mean equality; e.g. [a,a,b] vs [a,b,b] both
			// total 3, but a counts 2 vs 1, so false.
			return	left.Count() == right.Count() &&
					left.GroupBy( item => item, equalityComparer ).All( group => group.Count() == rightItems[ group.Key ].Count() );
		}

		public static bool EqualsInvariantOrder< TValue >( IEnumerable< TValue > left, IEnumerable< TValue > right ) {
			return EqualsInvariantOrder( left, right, EqualityComparer< TValue >.Default );
		}
	}
}
