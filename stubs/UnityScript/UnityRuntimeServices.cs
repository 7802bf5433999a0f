//  Stand-in for UnityScript's runtime (UnityScript.Lang.UnityRuntimeServices), which the
//  UnityScript compiler called for late-bound code: here the same work is done by reflection.
using System;
using System.Collections;
using System.Reflection;
using Boo.Lang.Runtime;
using UnityEngine;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		//  a value-type value read from a member and changed, to be written back
		public abstract class ValueTypeChange
		{
			internal abstract void Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			object target;
			string member;
			object value;

			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}

			internal override void Propagate()
			{
				if (value is ValueType) RuntimeServices.SetProperty(target, member, value);
			}
		}

		//  reads a property or a field
		public static object GetProperty(object target, string name)
		{
			PropertyInfo property = target.GetType().GetProperty(name);
			if (property != null) return property.GetValue(target);
			FieldInfo field = target.GetType().GetField(name);
			if (field == null) throw new MissingMemberException(target.GetType().Name, name);
			return field.GetValue(target);
		}

		//  a routine that a script's method returns starts as a coroutine of that script
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			object result = RuntimeServices.Invoke(target, name, args);
			if (result is IEnumerator && scriptBaseType.IsInstanceOfType(target)) ((MonoBehaviour)target).StartCoroutine_Auto((IEnumerator)result);
			return result;
		}

		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes) change.Propagate();
		}
	}
}
