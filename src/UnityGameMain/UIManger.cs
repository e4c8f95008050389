using System;
using System.Collections.Generic;
using UnityEngine;
using UnityGameMain.MonoScripts;

namespace UnityGameMain
{
    /// <summary>
    /// Opens and closes the forms. A form is a GameObject with its form component; the form's logic,
    /// if it has one, is held by a MonoComponent on the same object.
    /// </summary>
    public class UIManger
    {
        public static UIManger Instance { get; } = new UIManger();

        private static readonly Dictionary<CoreEntry.UIFormId, Type> s_FormTypes = new Dictionary<CoreEntry.UIFormId, Type>
        {
            { CoreEntry.UIFormId.Hall_EntryUIForm, typeof(Hall_EntryUIForm) },
            { CoreEntry.UIFormId.LoadingUIForm, typeof(LoadingUIForm) },
        };

        private readonly Dictionary<CoreEntry.UIFormId, MonoUIForm> m_OpenForms = new Dictionary<CoreEntry.UIFormId, MonoUIForm>();

        /// <summary>
        /// On while a form is opening, so that nothing closes forms until the form turns it off.
        /// </summary>
        public bool CloseBlock { get; private set; }

        /// <summary>
        /// Opens the form, or gives the one already open.
        /// </summary>
        public MonoUIForm OpenUIForm(CoreEntry.UIFormId formId)
        {
            if (m_OpenForms.TryGetValue(formId, out MonoUIForm form))
            {
                return form;
            }
            CloseBlock = true;
            form = (MonoUIForm)new GameObject(formId.ToString()).AddComponent(s_FormTypes[formId]);
            m_OpenForms.Add(formId, form);
            form.OnOpen();
            form.DoSomeActiveBeforeOpen();
            form.DoAtOnOpen();
            return form;
        }

        public void CloseUIForm(CoreEntry.UIFormId formId)
        {
            if (!m_OpenForms.TryGetValue(formId, out MonoUIForm form))
            {
                return;
            }
            m_OpenForms.Remove(formId);
            form.ResetMsgListener();
            form.OnClose();
            UnityEngine.Object.Destroy(form.gameObject);
        }

        /// <summary>
        /// The open form of that id, or null.
        /// </summary>
        public T GetUIForm<T>(CoreEntry.UIFormId formId) where T : MonoUIForm
        {
            m_OpenForms.TryGetValue(formId, out MonoUIForm form);
            return form as T;
        }

        /// <summary>
        /// The logic of an open form whose logic is named uniqueId, or null.
        /// </summary>
        public object GetUIFormViewLogics(string uniqueId)
        {
            foreach (MonoUIForm form in m_OpenForms.Values)
            {
                MonoComponent component = form.GetComponent<MonoComponent>();
                if (component != null && component.FormLogic != null && component.FormLogic.GetType().Name == uniqueId)
                {
                    return component.FormLogic;
                }
            }
            return null;
        }

        public void SetCloseBlockOff()
        {
            CloseBlock = false;
        }
    }
}
