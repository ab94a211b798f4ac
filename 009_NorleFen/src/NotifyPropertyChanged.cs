/*
 * Adds lambda overloads over NotifyPropertyChangedBase: x => x.Name is reduced to "Name" and
 * passed to the base class's string-based Changed and HasChanged.
 */
using System;

using System.Linq.Expressions;

namespace NorleFen {
	public class NotifyPropertyChanged<T> : NotifyPropertyChangedBase where T : class {
		protected void Changed( Expression<Func<T, object>> property ) {
			Changed( PropertyName(property) );
		}

		protected void Changed( params Expression<Func<T, object>>[] props ) {
			foreach ( var x in props ) Changed( PropertyName( x ) );
		}
		public bool HasChanged( Expression<Func<T, object>>[] property ) {
			return Array.Exists( property, x => HasChanged( PropertyName( x ) ) );
		}

		protected string PropertyName( Expression<Func<T, object>> expr ) {
			// A value-type member returned as object is wrapped in a Convert node, hence the
			// unwrap. For x => x.A.B the result is "B". Method calls or constants throw
			// ArgumentException.
			var body = expr.Body as MemberExpression;
			if ( body == null ) {
				var ubody = expr.Body as UnaryExpression;
				if ( ubody != null ) body = ubody.Operand as MemberExpression;
			}

			if ( body == null || ( body.Member.MemberType & (System.Reflection.MemberTypes.Field | System.Reflection.MemberTypes.Property) ) == 0 )
				throw new ArgumentException( "Wrong property name" );

			return body.Member.Name;
		}
	}

}
