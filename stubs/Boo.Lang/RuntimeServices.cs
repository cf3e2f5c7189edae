// Replacement for Boo.Lang.Runtime.RuntimeServices, the dynamic runtime that compiled UnityScript
// calls (NuGet serves no Boo.Lang). Written from its callers in src/: only the members they use.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

        public static bool ToBool(object value)
        {
            if (value == null) return false;
            if (value is bool b) return b;
            if (IsNumber(value)) return Convert.ToDouble(value) != 0;
            return true;
        }

        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (value is IConvertible) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            throw new InvalidCastException($"Cannot coerce {value.GetType()} to {toType}.");
        }

        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs == null || rhs == null) return lhs == rhs;
            if (IsNumber(lhs) && IsNumber(rhs)) return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
            return lhs.Equals(rhs);
        }

        public static string op_Addition(string lhs, object rhs)
        {
            return lhs + rhs;
        }

        /// <summary>Numbers of mixed types meet in the wider type; a string on either side of
        /// op_Addition concatenates; anything else uses the operand type's own operator.</summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            if (operatorName == "op_Addition" && (lhs is string || rhs is string)) return string.Concat(lhs, rhs);
            if (IsNumber(lhs) && IsNumber(rhs)) return Arithmetic(operatorName, lhs, rhs);
            foreach (Type type in new[] { lhs?.GetType(), rhs?.GetType() })
            {
                MethodInfo method = type?.GetMethod(operatorName, BindingFlags.Public | BindingFlags.Static, null, new[] { lhs?.GetType(), rhs?.GetType() }, null);
                if (method != null) return method.Invoke(null, new[] { lhs, rhs });
            }
            throw new InvalidOperationException($"{operatorName} is not defined for {lhs?.GetType()} and {rhs?.GetType()}.");
        }

        /// <summary>Worked out in double, then given the widest type of the two numbers; a
        /// whole-number division drops the fraction.</summary>
        static object Arithmetic(string operatorName, object lhs, object rhs)
        {
            object result = Apply(operatorName, Convert.ToDouble(lhs), Convert.ToDouble(rhs));
            if (!(result is double d)) return result;
            if (lhs is double || rhs is double) return d;
            if (lhs is float || rhs is float) return (float)d;
            if (lhs is long || rhs is long) return (long)d;
            return (int)d;
        }

        static object Apply(string operatorName, double a, double b)
        {
            switch (operatorName)
            {
                case "op_Addition": return a + b;
                case "op_Subtraction": return a - b;
                case "op_Multiply": return a * b;
                case "op_Division": return a / b;
                case "op_GreaterThan": return a > b;
                case "op_LessThan": return a < b;
            }
            throw new InvalidOperationException(operatorName + " is not a known operator.");
        }

        static bool IsNumber(object value)
        {
            return value is int || value is float || value is double || value is long || value is short || value is byte || value is decimal;
        }

        /// <summary>A public property or field by name (on a boxed struct too), or the length of a
        /// string or array.</summary>
        public static object GetProperty(object target, string name)
        {
            if (name == "length")
            {
                if (target is string s) return s.Length;
                if (target is System.Array a) return a.Length;
            }
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, Members);
            if (property != null) return property.GetValue(target);
            FieldInfo field = type.GetField(name, Members) ?? throw new MissingMemberException(type.Name, name);
            return field.GetValue(target);
        }

        /// <summary>Sets a public property or field, the value converted to its type. A field of a
        /// boxed struct is changed inside the box.</summary>
        public static object SetProperty(object target, string name, object value)
        {
            Type type = target.GetType();
            PropertyInfo property = type.GetProperty(name, Members);
            if (property != null)
            {
                property.SetValue(target, Coerce(value, property.PropertyType));
                return value;
            }
            FieldInfo field = type.GetField(name, Members) ?? throw new MissingMemberException(type.Name, name);
            field.SetValue(target, Coerce(value, field.FieldType));
            return value;
        }

        /// <summary>Reads an indexer; with a non-empty name, the indexer of that member.</summary>
        public static object GetSlice(object target, string name, object[] args)
        {
            if (!string.IsNullOrEmpty(name)) target = GetProperty(target, name);
            if (target is System.Array array) return array.GetValue(Index(array, args[0]));
            return Indexer(target).GetValue(target, args);
        }

        /// <summary>Writes an indexer: the last argument is the value; with a non-empty name, the
        /// indexer of that member.</summary>
        public static object SetSlice(object target, string name, object[] args)
        {
            if (!string.IsNullOrEmpty(name)) target = GetProperty(target, name);
            object value = args[args.Length - 1];
            object[] index = args[..^1];
            if (target is System.Array array) array.SetValue(value, Index(array, index[0]));
            else Indexer(target).SetValue(target, value, index);
            return value;
        }

        /// <summary>A negative index counts from the end, as in Boo.</summary>
        static int Index(System.Array array, object index)
        {
            int i = UnboxInt32(index);
            return i < 0 ? array.Length + i : i;
        }

        static PropertyInfo Indexer(object target)
        {
            foreach (PropertyInfo property in target.GetType().GetProperties(Members))
                if (property.GetIndexParameters().Length > 0) return property;
            throw new MissingMemberException(target.GetType().Name, "Item");
        }

        public static int UnboxInt32(object value)
        {
            return Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        public static float UnboxSingle(object value)
        {
            return Convert.ToSingle(value, CultureInfo.InvariantCulture);
        }
    }
}
