// Replacement for UnityScript.Lang.UnityRuntimeServices, the late-bound calls of compiled
// UnityScript (not served on NuGet). Written from its callers in src/: only the members they use.
using System;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>Calls a method by name on the target, or a static one when the target is a
        /// Type. The overload is picked by the arguments' runtime types; optional parameters take
        /// their defaults and a params array takes the rest.</summary>
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            Type type = target as Type ?? target.GetType();
            BindingFlags flags = BindingFlags.Public | (target is Type ? BindingFlags.Static : BindingFlags.Instance);
            MethodInfo best = null;
            object[] bestArgs = null;
            int bestCost = int.MaxValue;
            foreach (MethodInfo method in type.GetMethods(flags))
            {
                if (method.Name != name || method.IsGenericMethodDefinition) continue;
                object[] bound = Bind(method.GetParameters(), args, out int cost);
                if (bound != null && cost < bestCost)
                {
                    best = method;
                    bestArgs = bound;
                    bestCost = cost;
                }
            }
            if (best == null) throw new MissingMethodException(type.Name, name);
            return best.Invoke(target is Type ? null : target, bestArgs);
        }

        /// <summary>The arguments laid out for these parameters, or null when they don't fit.
        /// The cost counts inexact types, defaults and params expansion, so an exact fit wins.</summary>
        static object[] Bind(ParameterInfo[] parameters, object[] args, out int cost)
        {
            cost = 0;
            object[] bound = new object[parameters.Length];
            for (int i = 0; i < parameters.Length; i++)
            {
                ParameterInfo parameter = parameters[i];
                bool isParams = i == parameters.Length - 1 && parameter.IsDefined(typeof(ParamArrayAttribute));
                if (isParams && !(args.Length == parameters.Length && Fits(parameter.ParameterType, args[i])))
                {
                    Type element = parameter.ParameterType.GetElementType();
                    System.Array rest = System.Array.CreateInstance(element, Math.Max(0, args.Length - i));
                    for (int j = i; j < args.Length; j++)
                    {
                        if (!Fits(element, args[j])) return null;
                        rest.SetValue(args[j], j - i);
                    }
                    bound[i] = rest;
                    cost += 2;
                    return bound;
                }
                else if (i < args.Length)
                {
                    if (!Fits(parameter.ParameterType, args[i])) return null;
                    if (args[i] != null && args[i].GetType() != parameter.ParameterType) cost += 1;
                    bound[i] = args[i];
                }
                else if (parameter.HasDefaultValue)
                {
                    bound[i] = parameter.DefaultValue;
                    cost += 1;
                }
                else return null;
            }
            return args.Length > parameters.Length ? null : bound;
        }

        static bool Fits(Type type, object arg)
        {
            return arg == null ? !type.IsValueType : type.IsInstanceOfType(arg);
        }

        /// <summary>Writes changed value-type copies back into their holders, in order. It stops at
        /// the first value that is not a value type (its holder already sees the change), and after
        /// the first holder that is not one.</summary>
        public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
        {
            foreach (ValueTypeChange change in changes)
            {
                if (!change.Propagate()) break;
            }
        }

        public abstract class ValueTypeChange
        {
            /// <summary>Writes a value-type value back; true when its holder is a value type too,
            /// so the holder must be written back in its turn.</summary>
            public abstract bool Propagate();
        }

        public class MemberValueTypeChange : ValueTypeChange
        {
            readonly object target;
            readonly string member;
            readonly object value;

            public MemberValueTypeChange(object target, string member, object value)
            {
                this.target = target;
                this.member = member;
                this.value = value;
            }

            public override bool Propagate()
            {
                if (value == null || !value.GetType().IsValueType) return false;
                RuntimeServices.SetProperty(target, member, value);
                return target.GetType().IsValueType;
            }
        }
    }
}
