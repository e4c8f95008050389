// Stand-in for the ILRuntime hot-update runtime (ILRuntime.Runtime.Enviorment). It is not ILRuntime: no
// IL is interpreted. Script types are the ordinary .NET types of the assembly that LoadAssembly loads,
// called by reflection; a script object handed to CLR code goes through the registered cross-binding
// adaptor; CLR calls and field reads made "as script code" run the registered redirections and field
// getters/setters, with their arguments on a StackObject stack.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.CLR.TypeSystem;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);

    public delegate object CLRFieldGetterDelegate(ref object target);

    public delegate void CLRFieldSetterDelegate(ref object target, object value);

    public abstract class CrossBindingAdaptor
    {
        public abstract Type BaseCLRType { get; }

        public abstract Type AdaptorType { get; }

        public abstract object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance);
    }

    public interface CrossBindingAdaptorType
    {
        ILTypeInstance ILInstance { get; }
    }

    public class AppDomain
    {
        readonly List<CrossBindingAdaptor> m_Adaptors = new List<CrossBindingAdaptor>();

        public AppDomain()
        {
            ObjectType = new CLRType(typeof(object), this);
        }

        /// <summary>The loaded hot-update assembly.</summary>
        internal Assembly ScriptAssembly { get; private set; }

        public IType ObjectType { get; }

        public Dictionary<MethodBase, CLRRedirectionDelegate> RedirectMap { get; } = new Dictionary<MethodBase, CLRRedirectionDelegate>();

        public Dictionary<FieldInfo, CLRFieldGetterDelegate> FieldGetterMap { get; } = new Dictionary<FieldInfo, CLRFieldGetterDelegate>();

        public Dictionary<FieldInfo, CLRFieldSetterDelegate> FieldSetterMap { get; } = new Dictionary<FieldInfo, CLRFieldSetterDelegate>();

        public void LoadAssembly(Stream stream)
        {
            MemoryStream bytes = new MemoryStream();
            stream.CopyTo(bytes);
            ScriptAssembly = Assembly.Load(bytes.ToArray());
        }

        public void RegisterCrossBindingAdaptor(CrossBindingAdaptor adaptor) => m_Adaptors.Add(adaptor);

        public void RegisterCLRMethodRedirection(MethodBase method, CLRRedirectionDelegate func) => RedirectMap[method] = func;

        public void RegisterCLRFieldGetter(FieldInfo field, CLRFieldGetterDelegate getter) => FieldGetterMap[field] = getter;

        public void RegisterCLRFieldSetter(FieldInfo field, CLRFieldSetterDelegate setter) => FieldSetterMap[field] = setter;

        /// <summary>A script type of the loaded assembly by full name, or null.</summary>
        public IType GetType(string fullName)
        {
            Type type = ScriptAssembly?.GetType(fullName);
            return type == null ? null : new ILType(type, this);
        }

        public IType GetType(Type type) => new CLRType(type, this);

        /// <summary>Creates a script object and hands it on as CLR code sees it.</summary>
        public T Instantiate<T>(string type, object[] args = null)
        {
            IType scriptType = GetType(type);
            return (T)ToCLR(Activator.CreateInstance(scriptType.ReflectionType, args ?? new object[0]));
        }

        /// <summary>
        /// Runs a method as script code calls it: a script method by reflection, a CLR method through its
        /// registered redirection where there is one.
        /// </summary>
        public unsafe object Invoke(IMethod m, object instance, params object[] p)
        {
            if (m is CLRMethod clrMethod && RedirectMap.TryGetValue(clrMethod.MethodInfo, out CLRRedirectionDelegate redirect))
            {
                List<object> mStack = new List<object>();
                StackObject* stack = stackalloc StackObject[p.Length + 2];
                StackObject* esp = stack;
                if (!clrMethod.MethodInfo.IsStatic)
                {
                    esp = ILIntepreter.PushObject(esp, mStack, instance);
                }
                foreach (object arg in p)
                {
                    esp = ILIntepreter.PushObject(esp, mStack, arg);
                }
                StackObject* ret = redirect(new ILIntepreter(this), esp, mStack, clrMethod, false);
                return ret > stack ? StackObject.ToObject(ret - 1, this, mStack) : null;
            }
            object target = instance is ILTypeInstance ilInstance ? ilInstance.m_Target : instance;
            try
            {
                return ToCLR(((MethodInfo)m.MethodBase).Invoke(target, p));
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Reads a CLR field as script code does: through its registered getter, else by reflection.</summary>
        public object GetFieldValue(FieldInfo field, object target)
        {
            return FieldGetterMap.TryGetValue(field, out CLRFieldGetterDelegate getter) ? getter(ref target) : field.GetValue(target);
        }

        /// <summary>Writes a CLR field as script code does: through its registered setter, else by reflection.</summary>
        public void SetFieldValue(FieldInfo field, ref object target, object value)
        {
            if (FieldSetterMap.TryGetValue(field, out CLRFieldSetterDelegate setter))
            {
                setter(ref target, value);
            }
            else
            {
                field.SetValue(target, value);
            }
        }

        /// <summary>A script object crosses to CLR code as its adaptor's instance (an ILTypeInstance where none fits).</summary>
        internal object ToCLR(object value)
        {
            if (value == null || value.GetType().Assembly != ScriptAssembly)
            {
                return value;
            }
            ILTypeInstance instance = new ILTypeInstance(new ILType(value.GetType(), this), value);
            CrossBindingAdaptor adaptor = m_Adaptors.Find(a => a.BaseCLRType.IsInstanceOfType(value));
            return adaptor == null ? instance : adaptor.CreateCLRInstance(this, instance);
        }
    }
}
