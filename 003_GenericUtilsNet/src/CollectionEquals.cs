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

			return	left.Count() == right.Count() &&
					!left.Except( right, equalityComparer ).Any();
		}

		public static bool EqualsInvariantOrder< TValue >( IEnumerable< TValue > left, IEnumerable< TValue > right ) {
			return EqualsInvariantOrder( left, right, EqualityComparer< TValue >.Default );
		}
	}
}
