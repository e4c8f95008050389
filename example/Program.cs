// Does the host's part for this code: what Unity does with a scene (build the objects, set their fields,
// play frames) and what the game's launcher does for ILRuntime (start the hot update, here with this
// program's own assembly as the hot-update assembly). Usage: dotnet run --project example [width height]
using System;
using System.IO;
using GameFramework;
using GameFramework.GameFrameworkLog;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityGameMain;
using UnityGameMain.MonoScripts;

namespace Example
{
    /// <summary>The hot-update script class: a log helper that script code hands to the framework.</summary>
    public class ScriptLogHelper : ILogHelper
    {
        /// <summary>
        /// Tags every message with its level before passing it to Debug.Log, so script-side logs
        /// can be told apart from the host's own.
        /// </summary>
        public void Log(GameFrameworkLogLevel level, object message) => Debug.Log($"script log helper, {level}: {message}");
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            // The resolution is changed only when exactly two arguments are given; any other count
            // keeps the current screen size, and a non-numeric argument makes int.Parse throw.
            if (args.Length == 2)
            {
                Screen.SetResolution(int.Parse(args[0]), int.Parse(args[1]), true);
            }
            Console.WriteLine($"screen {Screen.width}x{Screen.height}");

            GameObject canvas = new GameObject("Canvas");
            canvas.AddComponent<Canvas>();
            CanvasScaler scaler = canvas.AddComponent<CanvasScaler>();
            // The matchWidthOrHeight printed next is whatever UIAdaption has left on the scaler it
            // sits beside.
            canvas.AddComponent<UIAdaption>();
            Console.WriteLine($"UIAdaption: matchWidthOrHeight = {scaler.matchWidthOrHeight}");

            GameObject title = new GameObject("Title");
            title.transform.SetParent(canvas.transform);
            Text text = title.AddComponent<Text>();
            text.text = "ab\ncd";
            Gradient gradient = title.AddComponent<Gradient>();
            gradient.topColor = new Color32(255, 0, 0, 255);
            gradient.bottomColor = new Color32(0, 0, 255, 255);
            title.AddComponent<TextSpacing>().textSpacing = 10;

            GameObject pager = new GameObject("Pager");
            // The pager stays inactive while its children and ScollRectPage are added, so the
            // scrollbar is already assigned when activation runs the page's Awake and OnEnable.
            pager.SetActive(false);
            AddButton(pager, "Left");
            Button right = AddButton(pager, "Right");
            ScollRectPage page = pager.AddComponent<ScollRectPage>();
            page.horizontalScrollbar = new GameObject("Scrollbar").AddComponent<Scrollbar>();
            pager.SetActive(true);

            // One frame lets the text build its mesh. Each character owns four vertices, so
            // character 1 ('b') reads vertices 4 and 7, its top-left and bottom-left corners.
            PlayerLoop.RunFrame();
            for (int i = 0; i < text.text.Length; i++)
            {
                UIVertex topLeft = text.vertices[i * 4];
                UIVertex bottomLeft = text.vertices[i * 4 + 3];
                Console.WriteLine($"Gradient+TextSpacing: '{Printable(text.text[i])}' at x {topLeft.position.x}, top {topLeft.color}, bottom {bottomLeft.color}");
            }

            // After the click, 120 frames run so any movement it starts can finish before the bar
            // value is read.
            right.OnPointerClick(new PointerEventData());
            PlayerLoop.RunFrames(120);
            Console.WriteLine($"ScollRectPage: after one Right click the bar is at {page.horizontalScrollbar.value}");

            MonoGameEntry.ShowOrHideLoading(true);
            // UpdateProgressSlider changes the form only when it is open, so the loading screen
            // must be shown first.
            MonoGameEntry.UpdateProgressSlider(MonoGameEntry.GetLangText(1, 50), 0.5f);
            LoadingUIForm loading = UIManger.Instance.GetUIForm<LoadingUIForm>(CoreEntry.UIFormId.LoadingUIForm);
            Console.WriteLine($"loading form: open, text '{loading.ProgressText.text}', slider {loading.ProgressSlider.value}");
            MonoGameEntry.ShowOrHideLoading(false);
            // CloseUIForm drops the form from the open set, so GetUIForm returns null here once it
            // is hidden.
            Console.WriteLine($"loading form open after hiding: {UIManger.Instance.GetUIForm<LoadingUIForm>(CoreEntry.UIFormId.LoadingUIForm) != null}");

            // The hall is opened before the pool amount is set, since GetUIForm finds only open
            // forms.
            UIManger.Instance.OpenUIForm(CoreEntry.UIFormId.Hall_EntryUIForm);
            MonoGameEntry.SetLotteryPoolAmount(new PoolResult { success = true, poolAmount = 1234.5 });
            Hall_EntryUIForm hall = UIManger.Instance.GetUIForm<Hall_EntryUIForm>(CoreEntry.UIFormId.Hall_EntryUIForm);
            Console.WriteLine($"hall form shows: {hall.BankPoolAmountText.text}");

            // Loads this program's own assembly bytes as the hot-update assembly and registers the
            // adaptors and CLR bindings. Hotfix.Instance is set as a side effect.
            Hotfix hotfix = Hotfix.Start(File.ReadAllBytes(typeof(Program).Assembly.Location));
            // Creates the script-side ScriptLogHelper by its full type name. The name printed next
            // shows which type the host actually receives.
            ILogHelper logHelper = hotfix.AppDomain.Instantiate<ILogHelper>(typeof(ScriptLogHelper).FullName);
            Console.WriteLine($"hot update started; the script's log helper is handed on as {logHelper.GetType().Name} ({logHelper})");
            logHelper.Log(GameFrameworkLogLevel.Info, "hello from the hot-update assembly");
        }

        /// <summary>
        /// Creates a child object under parent and returns its new Button.
        /// </summary>
        static Button AddButton(GameObject parent, string name)
        {
            GameObject button = new GameObject(name);
            button.transform.SetParent(parent.transform);
            return button.AddComponent<Button>();
        }

        /// <summary>
        /// Writes a newline as the two characters \n so that each character report stays on one
        /// console line.
        /// </summary>
        static string Printable(char c) => c == '\n' ? "\\n" : c.ToString();
    }
}
