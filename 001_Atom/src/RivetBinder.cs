/*
 * Reflection binding for Rivet's member calls, property and field sets, and indexer access, which
 * pass this binder to reflection. Field, property, selection and argument-reordering requests go
 * straight to Type.DefaultBinder. Method binding and argument conversion also try the default
 * binder first, then fall back to a looser match built on ChangeType.
 */
namespace Atom
{
    using System;
    using System.Globalization;
    using System.Reflection;

    public class RivetBinder : Binder
    {
        public override System.Reflection.FieldInfo BindToField(BindingFlags bindingAttr, System.Reflection.FieldInfo[] match, object value, System.Globalization.CultureInfo culture)
        {
            return Type.DefaultBinder.BindToField(bindingAttr, match, value, culture);
        }

        public override System.Reflection.MethodBase BindToMethod(BindingFlags bindingAttr, System.Reflection.MethodBase[] match, ref object[] args, System.Reflection.ParameterModifier[] modifiers, System.Globalization.CultureInfo culture, string[] names, out object state)
        {
			
            try 
			{
				// Any failure of the default binding is swallowed so the looser search below can
				// run.
				return Type.DefaultBinder.BindToMethod(bindingAttr, match, ref args, modifiers, culture, names, out state);
			}
			catch (Exception)
			{}
			
			// The fallback returns the first candidate, in match order, whose parameter count
			// equals the argument count and whose arguments each pass CanChangeType; args are not
			// converted here.
			foreach (var i in match)
			{
				var pis = i.GetParameters();
				if (pis.Length != args.Length)
					continue;
				
				var OK = true;
				for (var j = 0; j < pis.Length; j++)
					if (!CanChangeType(args[j], pis[j].ParameterType, culture))
					{
						OK = false;
						break;
					}
				
				if (OK)
				{
					state = null;
					return i;
				}
			}
			throw new Exception("Method not found");
        }

        public override object ChangeType(object value, Type type, CultureInfo culture)
        {
			object res;
			// Null and exact-type values are returned unchanged, so a null argument fits any
			// parameter in the fallback search; a value of a derived type still goes through the
			// default binder.
			if (value == null || value.GetType() == type)
				res = value;
			else
			try
			{
				res = Type.DefaultBinder.ChangeType(value, type, culture);
			}
			catch (Exception)
			{
				// Exceptions thrown here are not caught and reach the caller.
				res = Converter.Convert(value, type);
			}
			return res;
        }
		
		private bool CanChangeType(object value, Type type, CultureInfo culture)
		{
			try
			{
				// The converted value is discarded; only whether the call throws matters.
				ChangeType(value, type, culture);
				return true;
			} 
			catch (Exception)
			{
				return false;
			}
		}

        public override void ReorderArgumentArray(ref object[] args, object state)
        {
            Type.DefaultBinder.ReorderArgumentArray(ref args, state);
        }

        public override System.Reflection.MethodBase SelectMethod(BindingFlags bindingAttr, System.Reflection.MethodBase[] match, Type[] types, System.Reflection.ParameterModifier[] modifiers)
        {
            return Type.DefaultBinder.SelectMethod(bindingAttr, match, types, modifiers);
        }

        public override System.Reflection.PropertyInfo SelectProperty(BindingFlags bindingAttr, System.Reflection.PropertyInfo[] match, Type returnType, Type[] indexes, System.Reflection.ParameterModifier[] modifiers)
        {
            return Type.DefaultBinder.SelectProperty(bindingAttr, match, returnType, indexes, modifiers);
        }
    }
}
