//  Stand-in for Boo's runtime (Boo.Lang.Runtime.RuntimeServices), which the UnityScript
//  compiler called for late-bound code: here the same work is done by reflection.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		//  calls the public method whose parameters take the arguments
		public static object Invoke(object target, string name, object[] args)
		{
			foreach (MethodInfo method in target.GetType().GetMethods())
			{
				if (method.Name == name && Takes(method.GetParameters(), args)) return method.Invoke(target, args);
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		static bool Takes(ParameterInfo[] parameters, object[] args)
		{
			if (parameters.Length != args.Length) return false;
			for (int i = 0; i < args.Length; i++) if (args[i] != null && !parameters[i].ParameterType.IsInstanceOfType(args[i])) return false;
			return true;
		}

		//  sets a property or a field
		public static void SetProperty(object target, string name, object value)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			if (property != null)
			{
				property.SetValue(target, Coerce(value, property.PropertyType));
				return;
			}
			FieldInfo field = target.GetType().GetField(name);
			if (field == null) throw new MissingMemberException(target.GetType().Name, name);
			field.SetValue(target, Coerce(value, field.FieldType));
		}

		public static object Coerce(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			return lhs == null ? rhs == null : lhs.Equals(rhs);
		}

		public static bool ToBool(object value)
		{
			return value is bool ? (bool)value : value != null;
		}

		//  the comparison operators between numbers of any type
		public static object InvokeBinaryOperator(string operator_name, object lhs, object rhs)
		{
			// Both sides are read as double and only the four comparison names are handled; any
			// other operator name throws here, where Boo's runtime also dispatches arithmetic
			// operators.
			double left = Convert.ToDouble(lhs, CultureInfo.InvariantCulture);
			double right = Convert.ToDouble(rhs, CultureInfo.InvariantCulture);
			switch (operator_name)
			{
				case "op_LessThan": return left < right;
				case "op_LessThanOrEqual": return left <= right;
				case "op_GreaterThan": return left > right;
				case "op_GreaterThanOrEqual": return left >= right;
			}
			throw new MissingMethodException(lhs.GetType().Name, operator_name);
		}
	}
}
