using UnityEngine;
using UnityEngine.UI;
using UnityGameMain.MonoScripts;

namespace UnityGameMain
{
    /// <summary>
    /// The hall: shows the lottery pool amount; its logic sits on a MonoComponent beside it.
    /// </summary>
    public class Hall_EntryUIForm : MonoUIForm
    {
        public Text BankPoolAmountText;

        private void Awake()
        {
            BankPoolAmountText = AddChild<Text>(transform, "BankPoolAmount");
            gameObject.AddComponent<MonoComponent>().FormLogic = new Hall_EntryFormLogic(this);
        }

        internal static T AddChild<T>(Transform parent, string name) where T : Component
        {
            GameObject child = new GameObject(name);
            child.transform.SetParent(parent);
            return child.AddComponent<T>();
        }
    }

    public class Hall_EntryFormLogic
    {
        public static readonly string UniqueId = CoreEntry.UIFormLogic.Hall_EntryFormLogic;

        private readonly Hall_EntryUIForm m_Form;

        public Hall_EntryFormLogic(Hall_EntryUIForm form)
        {
            m_Form = form;
        }

        /// <summary>
        /// Shows BankerManger's pool amount with two decimals.
        /// </summary>
        public void UpdateBankPoolAmount()
        {
            m_Form.BankPoolAmountText.text = LanguageManger.Instance.GetLangText(2, BankerManger.Instance.BankerPoolAmount.ToString("f2"));
        }
    }

    /// <summary>
    /// The loading screen: a progress text over a progress slider.
    /// </summary>
    public class LoadingUIForm : MonoUIForm
    {
        public Text ProgressText;
        public Slider ProgressSlider;

        private void Awake()
        {
            ProgressText = Hall_EntryUIForm.AddChild<Text>(transform, "ProgressText");
            ProgressSlider = Hall_EntryUIForm.AddChild<Slider>(transform, "ProgressSlider");
        }

        public void UpdateProgress(string text, float value)
        {
            ProgressText.text = text;
            ProgressSlider.value = value;
        }
    }
}
