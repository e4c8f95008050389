/*
 * Registers getter and setter delegates so interpreted code can read and write the InstanceId and
 * formId instance fields of a MonoUIForm without reflection. Each delegate casts the passed object
 * to MonoUIForm and touches the field directly.
 */
using System;
using System.Reflection;


namespace ILRuntime.Runtime.Generated
{
    unsafe class UnityGameMain_MonoScripts_MonoUIForm_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            FieldInfo field;
            Type[] args;
            Type type = typeof(global::UnityGameMain.MonoScripts.MonoUIForm);

            field = type.GetField("InstanceId", flag);
            app.RegisterCLRFieldGetter(field, get_InstanceId_0);
            app.RegisterCLRFieldSetter(field, set_InstanceId_0);
            field = type.GetField("formId", flag);
            app.RegisterCLRFieldGetter(field, get_formId_1);
            app.RegisterCLRFieldSetter(field, set_formId_1);


        }



        static object get_InstanceId_0(ref object o)
        {
            return ((global::UnityGameMain.MonoScripts.MonoUIForm)o).InstanceId;
        }

        /// <summary>
        /// The value is unboxed to Int64, so v must hold a boxed long exactly; a boxed int here
        /// throws InvalidCastException.
        /// </summary>
        static void set_InstanceId_0(ref object o, object v)
        {
            ((global::UnityGameMain.MonoScripts.MonoUIForm)o).InstanceId = (System.Int64)v;
        }

        static object get_formId_1(ref object o)
        {
            return ((global::UnityGameMain.MonoScripts.MonoUIForm)o).formId;
        }

        /// <summary>
        /// The value is unboxed to UInt16, so formId only accepts a boxed ushort; for example, a
        /// boxed int 3 fails the cast.
        /// </summary>
        static void set_formId_1(ref object o, object v)
        {
            ((global::UnityGameMain.MonoScripts.MonoUIForm)o).formId = (System.UInt16)v;
        }



    }
}
