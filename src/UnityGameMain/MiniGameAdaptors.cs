/*
 * Cross-binding adaptors for ILRuntime, which let interpreted script types implement or derive
 * from CLR types: IEnumerator<object>, IComparer, IEnumerable, IComparable, ProtoBuf IExtensible
 * and EventArgs. Each CrossBindingAdaptor reports the CLR base type and its wrapper type, and
 * CreateCLRInstance wraps an ILTypeInstance together with its AppDomain. On first use, each
 * wrapper member resolves the script method of the same name, caches the IMethod, and calls it
 * through AppDomain.Invoke with a reused argument array. All six wrappers share one ToString
 * pattern.
 */
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using System;
using System.Collections.Generic;
using AppDomain = ILRuntime.Runtime.Enviorment.AppDomain;

namespace UnityGameMain
{
    #region AppSetting
    /// <summary>
    /// Marker attribute with no members; every adaptor class in this file carries it.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public class ILAdapterAttribute : System.Attribute
    {

    }

    /// <summary>
    /// Inherited = false, so subclasses of a marked class do not report this attribute.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class, Inherited = false)]
    public class ILBindingAttribute : System.Attribute
    {

    }
    #endregion

    #region IEnumerator
    [ILAdapter]
    public class IEnumeratorObjectClassInheritanceAdaptor : CrossBindingAdaptor
    {
        public class IEnumeratorObjectAdaptor : IEnumerator<System.Object>, CrossBindingAdaptorType
        {
            readonly ILTypeInstance instance = null;
            readonly AppDomain appDomain = null;

            /// <summary>
            /// Leaves instance and appDomain null; only the two-argument constructor, which
            /// CreateCLRInstance uses, makes the members usable.
            /// </summary>
            public IEnumeratorObjectAdaptor()
            {

            }

            public IEnumeratorObjectAdaptor(AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            /// <summary>
            /// The CrossBindingAdaptorType member that hands back the wrapped script object.
            /// </summary>
            public ILTypeInstance ILInstance { get { return instance; } }

            IMethod iCurrent = null;

            public System.Object Current
            {
                get
                {
                    // The lookup happens once per wrapper, and later calls reuse the cached
                    // IMethod.
                    if (iCurrent == null)
                        iCurrent = instance.Type.GetMethod("get_Current");
                    // Returns whatever the script's get_Current yields, as an object, with no
                    // cast.
                    return appDomain.Invoke(iCurrent, this.instance, param0);
                }
            }

            IMethod iDisposable = null;

            public void Dispose()
            {
                if (iDisposable == null)
                    iDisposable = instance.Type.GetMethod("Dispose");
                appDomain.Invoke(iDisposable, this.instance, param0);
            }

            /// <summary>
            /// One empty argument array shared by Current, Dispose, MoveNext and Reset, since none
            /// of them take parameters.
            /// </summary>
            readonly Object[] param0 = new Object[0];

            IMethod iMoveNext = null;

            public bool MoveNext()
            {
                if (iMoveNext == null)
                    iMoveNext = instance.Type.GetMethod("MoveNext");
                // The result is cast to bool, so the script's MoveNext must return a bool.
                return (bool)appDomain.Invoke(iMoveNext, this.instance, param0);
            }

            IMethod iReset = null;
            public void Reset()
            {
                if (iReset == null)
                    iReset = instance.Type.GetMethod("Reset");
                appDomain.Invoke(iReset, this.instance, param0);
            }

            public override string ToString()
            {
                // Resolves the script type's override of the zero-parameter object.ToString. A
                // null or ILMethod result is handled by instance.ToString(); otherwise the
                // resolved method is a CLR one, and the script type's FullName is returned.
                var m = appDomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }

        public override Type BaseCLRType
        {
            get
            {
                // Script types implementing IEnumerator<object> are bound to this adaptor.
                return typeof(IEnumerator<System.Object>);
            }
        }
        public override Type AdaptorType
        {
            get
            {
                return typeof(IEnumeratorObjectAdaptor);
            }
        }

        public override Object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            // One wrapper is created per script instance, holding the AppDomain used for every
            // later Invoke.
            return new IEnumeratorObjectAdaptor(appdomain, instance);
        }
    }
    #endregion

    #region System.Collections.IComparerClassInheritanceAdaptor
    [ILAdapter]
    public class IComparerClassInheritanceAdaptor : CrossBindingAdaptor
    {
        public class IComparerAdaptor : System.Collections.IComparer, CrossBindingAdaptorType
        {
            readonly ILTypeInstance instance = null;
            readonly AppDomain appDomain = null;

            public IComparerAdaptor()
            {

            }

            public IComparerAdaptor(AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            /// <summary>
            /// Two slots reused on each Compare call, holding x then y in the order the script's
            /// Compare receives them; they keep the last arguments until overwritten.
            /// </summary>
            readonly object[] param2 = new object[2];
            IMethod iCompare = null;
            public int Compare(object x, object y)
            {
                if (iCompare == null)
                    iCompare = instance.Type.GetMethod("Compare");
                param2[0] = x;
                param2[1] = y;
                // The result is cast to int; following IComparer, a negative, zero or positive
                // value puts x before, equal to or after y.
                return (int)appDomain.Invoke(iCompare, this.instance, param2);
            }

            public override string ToString()
            {
                var m = appDomain.ObjectType.GetMethod("ToString", 0);
                // Same override resolution as the enumerator wrapper's ToString.
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }

        public override Type BaseCLRType
        {
            get
            {
                // The non-generic IComparer, so both arguments reach the script as object.
                return typeof(System.Collections.IComparer);
            }
        }
        public override Type AdaptorType
        {
            get
            {
                return typeof(IComparerAdaptor);
            }
        }

        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new IComparerAdaptor(appdomain, instance);
        }
    }
    #endregion

    #region System.Collections.IEnumerableClassInheritanceAdaptor
    [ILAdapter]
    public class IEnumerableClassInheritanceAdaptor : CrossBindingAdaptor
    {
        public class IEnumerableAdaptor : System.Collections.IEnumerable, CrossBindingAdaptorType
        {
            readonly ILTypeInstance instance = null;
            readonly AppDomain appDomain = null;

            public IEnumerableAdaptor()
            {

            }

            public IEnumerableAdaptor(AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            /// <summary>
            /// GetEnumerator takes no arguments, so one empty array serves every call.
            /// </summary>
            readonly Object[] param0 = new Object[0];

            IMethod iGetEnumerator = null;

            public System.Collections.IEnumerator GetEnumerator()
            {
                if (iGetEnumerator == null)
                    iGetEnumerator = instance.Type.GetMethod("GetEnumerator");
                // The script's return value must be castable to the non-generic IEnumerator, or
                // this cast throws InvalidCastException.
                return (System.Collections.IEnumerator)appDomain.Invoke(iGetEnumerator, this.instance, param0);
            }

            public override string ToString()
            {
                var m = appDomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }

        public override Type BaseCLRType
        {
            get
            {
                return typeof(System.Collections.IEnumerable);
            }
        }
        public override Type AdaptorType
        {
            get
            {
                return typeof(IEnumerableAdaptor);
            }
        }

        public override Object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new IEnumerableAdaptor(appdomain, instance);
        }
    }
    #endregion

    #region System.IComparableClassInheritanceAdaptor
    [ILAdapter]
    public class IComparableClassInheritanceAdaptor : CrossBindingAdaptor
    {
        public class IComparableAdaptor : System.IComparable, CrossBindingAdaptorType
        {
            readonly ILTypeInstance instance = null;
            readonly AppDomain appDomain = null;

            public IComparableAdaptor()
            {

            }

            public IComparableAdaptor(AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            /// <summary>
            /// One slot for the CompareTo argument, reused on every call.
            /// </summary>
            readonly object[] param1 = new object[1];

            IMethod iComparable = null;

            public int CompareTo(Object obj)
            {
                if (iComparable == null)
                    iComparable = instance.Type.GetMethod("CompareTo");
                param1[0] = obj;

                // The cast requires the script's CompareTo to return an int.
                return (int)appDomain.Invoke(iComparable, this.instance, param1);
            }

            public override string ToString()
            {
                var m = appDomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }

        public override Type BaseCLRType
        {
            get
            {
                return typeof(System.IComparable);
            }
        }
        public override Type AdaptorType
        {
            get
            {
                return typeof(IComparableAdaptor);
            }
        }

        public override Object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new IComparableAdaptor(appdomain, instance);
        }
    }
    #endregion

    #region ProtoBuf.IExtensibleClassInheritanceAdaptor
    [ILAdapter]
    public class IExtensibleClassInheritanceAdaptor : CrossBindingAdaptor
    {
        public class IExtensibleAdaptor : ProtoBuf.IExtensible, CrossBindingAdaptorType
        {
            readonly ILTypeInstance instance = null;
            readonly AppDomain appDomain = null;

            public IExtensibleAdaptor()
            {

            }

            public IExtensibleAdaptor(AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            /// <summary>
            /// One slot for createIfMissing, which is boxed into it on each call.
            /// </summary>
            readonly object[] param1 = new object[1];

            IMethod iExtensible = null;

            public ProtoBuf.IExtension GetExtensionObject(bool createIfMissing)
            {
                if (iExtensible == null)
                    iExtensible = instance.Type.GetMethod("GetExtensionObject");
                param1[0] = createIfMissing;

                // The script's result is cast to ProtoBuf.IExtension.
                return (ProtoBuf.IExtension)appDomain.Invoke(iExtensible, this.instance, param1);
            }

            public override string ToString()
            {
                var m = appDomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }

        public override Type BaseCLRType
        {
            get
            {
                return typeof(ProtoBuf.IExtensible);
            }
        }
        public override Type AdaptorType
        {
            get
            {
                return typeof(IExtensibleAdaptor);
            }
        }

        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new IExtensibleAdaptor(appdomain, instance);
        }
    }
    #endregion

    #region System.EventArgsClassInheritanceAdaptor
    [ILAdapter]
    public class EventArgsClassInheritanceAdaptor : CrossBindingAdaptor
    {
        /// <summary>
        /// EventArgs has no members to forward, so this wrapper carries only the instance and
        /// ToString.
        /// </summary>
        public class EventArgsAdaptor : EventArgs, CrossBindingAdaptorType
        {
            readonly ILTypeInstance instance = null;
            readonly AppDomain appDomain = null;

            public EventArgsAdaptor()
            {

            }

            public EventArgsAdaptor(AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            public ILTypeInstance ILInstance { get { return instance; } }

            public override string ToString()
            {
                var m = appDomain.ObjectType.GetMethod("ToString", 0);
                m = instance.Type.GetVirtualMethod(m);
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }

        public override Type BaseCLRType
        {
            get
            {
                // The base is a class rather than an interface, so script classes deriving from
                // EventArgs use this adaptor.
                return typeof(System.EventArgs);
            }
        }
        public override Type AdaptorType
        {
            get
            {
                return typeof(EventArgsAdaptor);
            }
        }

        public override object CreateCLRInstance(AppDomain appdomain, ILTypeInstance instance)
        {
            return new EventArgsAdaptor(appdomain, instance);
        }
    }
    #endregion
}
