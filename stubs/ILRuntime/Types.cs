// Stand-in for ILRuntime's type system, interpreter stack and helpers (ILRuntime.CLR.*,
// ILRuntime.Runtime.Intepreter, ILRuntime.Runtime.Stack). It is not ILRuntime: script types and methods are
// reflection types and methods of the loaded assembly; a StackObject slot holds its value in mStack.
using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Stack;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace ILRuntime.CLR.Method
{
    public interface IMethod
    {
        string Name { get; }

        int ParameterCount { get; }

        MethodBase MethodBase { get; }
    }

    /// <summary>A method declared by a script type.</summary>
    public class ILMethod : IMethod
    {
        internal ILMethod(MethodInfo method)
        {
            MethodBase = method;
        }

        public string Name => MethodBase.Name;

        public int ParameterCount => MethodBase.GetParameters().Length;

        public MethodBase MethodBase { get; }
    }

    /// <summary>A method of a CLR type.</summary>
    public class CLRMethod : IMethod
    {
        internal CLRMethod(MethodInfo method)
        {
            MethodInfo = method;
        }

        public MethodInfo MethodInfo { get; }

        public string Name => MethodInfo.Name;

        public int ParameterCount => MethodInfo.GetParameters().Length;

        public MethodBase MethodBase => MethodInfo;
    }
}

namespace ILRuntime.CLR.TypeSystem
{
    public interface IType
    {
        string FullName { get; }

        Type ReflectionType { get; }

        /// <summary>The method of that name, with paramCount parameters unless it is -1.</summary>
        IMethod GetMethod(string name, int paramCount = -1, bool declaredOnly = false);

        /// <summary>The method that a virtual call of method runs on an object of this type.</summary>
        IMethod GetVirtualMethod(IMethod method);
    }

    public abstract class TypeBase : IType
    {
        protected readonly AppDomain m_AppDomain;

        protected TypeBase(Type type, AppDomain appDomain)
        {
            ReflectionType = type;
            m_AppDomain = appDomain;
        }

        public string FullName => ReflectionType.FullName;

        public Type ReflectionType { get; }

        public IMethod GetMethod(string name, int paramCount = -1, bool declaredOnly = false)
        {
            BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
            for (Type t = ReflectionType; t != null; t = declaredOnly ? null : t.BaseType)
            {
                MethodInfo found = Array.Find(t.GetMethods(flags | BindingFlags.DeclaredOnly),
                    m => m.Name == name && (paramCount < 0 || m.GetParameters().Length == paramCount));
                if (found != null)
                {
                    return Wrap(found);
                }
            }
            return null;
        }

        public IMethod GetVirtualMethod(IMethod method)
        {
            ParameterInfo[] parameters = method.MethodBase.GetParameters();
            MethodInfo found = ReflectionType.GetMethod(method.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance,
                null, Array.ConvertAll(parameters, p => p.ParameterType), null);
            return found == null ? null : Wrap(found);
        }

        /// <summary>Script methods are those the loaded assembly declares.</summary>
        IMethod Wrap(MethodInfo method)
        {
            return method.DeclaringType.Assembly == m_AppDomain.ScriptAssembly ? new ILMethod(method) : new CLRMethod(method);
        }
    }

    public class ILType : TypeBase
    {
        internal ILType(Type type, AppDomain appDomain) : base(type, appDomain)
        {
        }
    }

    public class CLRType : TypeBase
    {
        internal CLRType(Type type, AppDomain appDomain) : base(type, appDomain)
        {
        }
    }
}

namespace ILRuntime.Runtime.Intepreter
{
    /// <summary>One object of a script type.</summary>
    public class ILTypeInstance
    {
        internal readonly object m_Target;

        internal ILTypeInstance(ILType type, object target)
        {
            Type = type;
            m_Target = target;
        }

        public ILType Type { get; }

        public override string ToString() => m_Target.ToString();
    }

    public unsafe class ILIntepreter
    {
        internal ILIntepreter(AppDomain appDomain)
        {
            AppDomain = appDomain;
        }

        public AppDomain AppDomain { get; }

        public static StackObject* Minus(StackObject* a, int b) => a - b;

        /// <summary>Puts obj in the slot esp and returns the slot above it.</summary>
        public static StackObject* PushObject(StackObject* esp, IList<object> mStack, object obj)
        {
            if (obj == null)
            {
                esp->ObjectType = ObjectTypes.Null;
            }
            else
            {
                esp->ObjectType = ObjectTypes.Object;
                esp->Value = mStack.Count;
                mStack.Add(obj);
            }
            return esp + 1;
        }

        /// <summary>Empties a slot whose value has been read.</summary>
        public void Free(StackObject* esp)
        {
            esp->ObjectType = ObjectTypes.Null;
            esp->Value = -1;
        }
    }
}

namespace ILRuntime.Runtime.Stack
{
    public enum ObjectTypes
    {
        Null,
        Object,
    }

    public unsafe struct StackObject
    {
        public ObjectTypes ObjectType;
        public int Value;

        public static object ToObject(StackObject* esp, AppDomain appdomain, IList<object> mStack)
        {
            return esp->ObjectType == ObjectTypes.Object ? mStack[esp->Value] : null;
        }
    }
}

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        /// <summary>Turns a value from script code into the CLR parameter type: script objects give their CLR object.</summary>
        public static object CheckCLRTypes(this Type pt, object obj)
        {
            if (obj is Runtime.Intepreter.ILTypeInstance instance)
            {
                return instance.m_Target;
            }
            if (obj != null && pt.IsEnum && !pt.IsInstanceOfType(obj))
            {
                return Enum.ToObject(pt, obj);
            }
            return obj;
        }

        public static bool CheckMethodParams(MethodInfo method, Type[] args)
        {
            ParameterInfo[] parameters = method.GetParameters();
            return parameters.Length == args.Length && Array.TrueForAll(parameters, p => p.ParameterType == args[p.Position]);
        }
    }
}
