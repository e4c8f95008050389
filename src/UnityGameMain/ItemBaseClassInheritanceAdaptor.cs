/*
 * Lets interpreted script classes derive from the host UI class ItemBase. ILRuntime uses
 * BaseCLRType and AdaptorType to pair the two types, and CreateCLRInstance wraps each script
 * instance in an ItemBaseAdaptor. Each ItemBase override on the wrapper forwards to the method of
 * the same name on the script instance via appDomain.Invoke; this covers Init, the click,
 * selection, data, tween, open, close and update hooks. Each forwarded method is looked up on its
 * first call and then cached in its own field. Arguments travel through shared object arrays that
 * are reused and sized by argument count.
 */
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using GarnoTix.UI;
using System;
using UnityEngine;

namespace UnityGameMain
{
    [ILAdapter]
    public class ItemBaseClassInheritanceAdaptor : CrossBindingAdaptor
    {
        public override Type BaseCLRType {
            get {
                return typeof(ItemBase);
            }
        }

        public override Type AdaptorType {
            get {
                return typeof(ItemBaseAdaptor);
            }
        }

        /// <summary>
        /// ILRuntime calls this with the domain and the new script object. The returned wrapper is
        /// what host code stores as an ItemBase.
        /// </summary>
        public override object CreateCLRInstance(ILRuntime.Runtime.Enviorment.AppDomain appdomain, ILTypeInstance instance)
        {
            return new ItemBaseAdaptor(appdomain, instance);
        }

        public class ItemBaseAdaptor : ItemBase, CrossBindingAdaptorType
        {
            ILTypeInstance instance;
            ILRuntime.Runtime.Enviorment.AppDomain appDomain;

            /// <summary>
            /// With no arguments the domain and instance stay null, so only the two-argument
            /// constructor yields a wrapper that can forward calls.
            /// </summary>
            public ItemBaseAdaptor()
            {
            }

            public ItemBaseAdaptor(ILRuntime.Runtime.Enviorment.AppDomain appDomain, ILTypeInstance instance)
            {
                this.appDomain = appDomain;
                this.instance = instance;
            }

            /// <summary>
            /// Exposes the wrapped script object so the runtime can map this wrapper back to it.
            /// </summary>
            public ILTypeInstance ILInstance
            { get { return instance; } }
            /// <summary>
            /// These argument buffers are shared by all forwarded methods: param0 for no-argument
            /// hooks, param1 for OnDataChange, and param2 for Init and OnUpdate. Their slots are
            /// overwritten just before each Invoke.
            /// </summary>
            readonly object[] param0 = new object[0];
            readonly object[] param1 = new object[1];
            readonly object[] param2 = new object[2];

            IMethod iInit;
            public override void Init(GameObject gameObject, Transform transform)
            {
                if (iInit == null)
                {
                    // The lookup is by name only, and its result is kept so later calls skip it.
                    iInit = this.instance.Type.GetMethod("Init");
                }
                param2[0] = gameObject;
                param2[1] = transform;
                appDomain.Invoke(iInit, instance, param2);
            }

            IMethod iOnItemClick;
            public override void OnItemClick()
            {
                if (iOnItemClick == null)
                {
                    iOnItemClick = this.instance.Type.GetMethod("OnItemClick");
                }
                appDomain.Invoke(iOnItemClick, instance, param0);
            }

            IMethod iOnSelectChange;
            public override void OnSelectChange()
            {
                if (iOnSelectChange == null)
                {
                    iOnSelectChange = this.instance.Type.GetMethod("OnSelectChange");
                }
                appDomain.Invoke(iOnSelectChange, instance, param0);
            }

            IMethod iOnDataChange;
            public override void OnDataChange(object data)
            {
                if (iOnDataChange == null)
                {
                    iOnDataChange = this.instance.Type.GetMethod("OnDataChange");
                }
                // data is passed through as it is, null included, in the single slot.
                param1[0] = data;
                appDomain.Invoke(iOnDataChange, instance, param1);
            }

            IMethod iOnItemTweenComplete;
            public override void OnItemTweenComplete()
            {
                if (iOnItemTweenComplete == null)
                {
                    iOnItemTweenComplete = this.instance.Type.GetMethod("OnItemTweenComplete");
                }
                appDomain.Invoke(iOnItemTweenComplete, instance, param0);
            }

            IMethod iOnAllTweenComplete;
            public override void OnAllTweenComplete()
            {
                if (iOnAllTweenComplete == null)
                {
                    iOnAllTweenComplete = this.instance.Type.GetMethod("OnAllTweenComplete");
                }
                appDomain.Invoke(iOnAllTweenComplete, instance, param0);
            }

            IMethod iOnOpen;
            public override void OnOpen()
            {
                if (iOnOpen == null)
                {
                    iOnOpen = this.instance.Type.GetMethod("OnOpen");
                }
                appDomain.Invoke(iOnOpen, instance, param0);
            }

            IMethod iOnClose;
            public override void OnClose()
            {
                if (iOnClose == null)
                {
                    iOnClose = this.instance.Type.GetMethod("OnClose");
                }
                appDomain.Invoke(iOnClose, instance, param0);
            }

            IMethod iOnUpdate;
            public override void OnUpdate(float elapseSeconds, float realElapseSeconds)
            {
                if (iOnUpdate == null)
                {
                    iOnUpdate = this.instance.Type.GetMethod("OnUpdate");
                }
                // Both float arguments are boxed into the array; for example, OnUpdate(0.02f,
                // 0.02f) invokes the script method with two boxed 0.02 values.
                param2[0] = elapseSeconds;
                param2[1] = realElapseSeconds;
                appDomain.Invoke(iOnUpdate, instance, param2);
            }

            public override string ToString()
            {
                IMethod m = appDomain.ObjectType.GetMethod("ToString", 0, false);
                m = instance.Type.GetVirtualMethod(m);
                // The same rule applies as in the other adaptor: a script override or no match
                // uses the instance's ToString, and any other match returns the script type's full
                // name.
                if (m == null || m is ILMethod)
                {
                    return instance.ToString();
                }
                else
                    return instance.Type.FullName;
            }
        }
    }
}
