/*
 * Static helpers that hotfix and UI code call for hall data, the loading form, head-image
 * downloads and simple coroutine timing. The coroutine helpers run on a caller-supplied
 * MonoBehaviour, so they stop when its GameObject is deactivated or destroyed. WaitEndOfFrame
 * hands back its Coroutine so it can be cancelled through DestroyCoroutine. The head-image path
 * downloads from UpdatePrefixUri plus a relative url, and keeps the last image, size, bytes and
 * texture in static fields shared across calls.
 */
using System.Collections;
using System.IO;
using UnityGameMain;
using UnityEngine;
using UnityEngine.Events;
using GameFramework;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

using StarFishing;


namespace UnityGameMain.MonoScripts
{ 
    public static partial class MonoGameEntry
    {

        #region 主界面api

        /// <summary>
        /// The packages go to one list chosen by NETManger.Instance.mGameInfoPos: 1 fills
        /// opengamePackages and 2 fills waitPackages. Any other value parses and logs the body but
        /// stores nothing.
        /// </summary>
        public static void SetCurrGamelistInfo(RspHeader rsp)
        {
            PackageList packageList = Json.Parse<PackageList>(rsp.body);
            Debug.Log("packagelist" + rsp.body);

            if (NETManger.Instance.mGameInfoPos == 1) GameInfoManger.Instance.Player.opengamePackages = packageList.packages;
            if (NETManger.Instance.mGameInfoPos == 2) GameInfoManger.Instance.Player.waitPackages = packageList.packages;
        }

        /// <summary>
        /// 隐藏首页健康公告
        /// </summary>
        public static void HideHealthAnnouncement()
        {
            Hall_EntryUIForm hallUiForm = UIManger.Instance.GetUIForm<Hall_EntryUIForm>(CoreEntry.UIFormId.Hall_EntryUIForm);
            if (hallUiForm != null)
            {
                MonoUIForm monoForm = hallUiForm.GetComponent<MonoUIForm>();
            }
        }        

        public static void SetLotteryPoolAmount(PoolResult poolRes)
        {
            if (poolRes.success == true)
            {
                // The f2 format prints two decimals; for example, 1234.5 is logged as 1234.50.
                Debug.Log("PoolResult:" + poolRes.poolAmount.ToString("f2"));
                BankerManger.Instance.BankerPoolAmount = poolRes.poolAmount;
                // 刷新页面
                Hall_EntryFormLogic logic = UIManger.Instance.GetUIFormViewLogics(Hall_EntryFormLogic.UniqueId) as Hall_EntryFormLogic;
                // The logic is null when the hall view is not open. The amount is still stored in
                // BankerManger either way.
                if (logic != null)
                {
                    logic.UpdateBankPoolAmount();
                }
            }
        }

        #endregion


        public static string GetLangText(int id, params object[] values)
        {
            return LanguageManger.Instance.GetLangText(id, values);
        }

        public static void ShowOrHideLoading(bool flag)
        {
            if (flag == true)
                UIManger.Instance.OpenUIForm(CoreEntry.UIFormId.LoadingUIForm);
            else UIManger.Instance.CloseUIForm(CoreEntry.UIFormId.LoadingUIForm);
        }

        /// <summary>
        ///  www 获取图像
        /// </summary>
        /// <param name="img"></param>
        public static void SetHeadByWWW(MonoBehaviour mono, string url, Image img, Vector2 nativeSize)
        {
            // The download runs as a coroutine on mono, so it is cut off if that GameObject is
            // deactivated or destroyed before the response arrives.
            mono.StartCoroutine(HeadImgSetIEnumerator(url, img, nativeSize));
        }
        static IEnumerator HeadImgSetIEnumerator(string url, Image img, Vector2 nativeSize)
        {
            string path = UpdatePrefixUri + url;
            Debug.Log(path);
            using (WWW www = new WWW(path))
            {
                yield return www;
                // A download error means no image; the image keeps its old sprite and only a log
                // line is written.
                if (www.error == null)
                {
                    image = img;
                    nativeTextureSize = nativeSize;

                    headImgBytes = www.bytes;
                    headImgTexture = www.texture;

                    // The sprite rect starts at the texture's bottom-left corner, spans
                    // nativeSize, and puts the pivot at that corner. For example, nativeSize
                    // 128x128 on a 256x256 texture shows only the lower-left quarter.
                    Sprite sprite = Sprite.Create(headImgTexture, new Rect(0, 0, nativeTextureSize.x, nativeTextureSize.y), Vector2.zero);
                    image.overrideSprite = sprite;
                }
                else
                {
                    Debug.Log("头像获取失败");
                }
            }
        }

        /// <summary>
        /// 等待几秒后执行某一动作
        /// </summary>
        /// <param name="mono"></param>
        /// <param name="time"></param>
        /// <param name="action"></param>
        public static void WaitTimeStart(MonoBehaviour mono, float time, UnityAction action)
        {
            mono.StartCoroutine(WaitTimeStartIEnumerator(time, action));
        }
        static IEnumerator WaitTimeStartIEnumerator(float waitTime, UnityAction action)
        {
            // WaitForSeconds counts scaled time, so a Time.timeScale of 0 holds the action back
            // for as long as it stays 0.
            yield return new WaitForSeconds(waitTime);
            action?.Invoke();
        }
        /// <summary>
        /// 在这一帧渲染完成之后执行
        /// </summary>
        /// <param name="mono"></param>
        /// <param name="action"></param>
        public static Coroutine WaitEndOfFrame(MonoBehaviour mono, UnityAction action)
        {
            return mono.StartCoroutine(WaitEndOfFrameIEnumerator(action));
        }
        static IEnumerator WaitEndOfFrameIEnumerator(UnityAction action)
        {
            yield return new WaitForEndOfFrame();
            action?.Invoke();
        }
        /// <summary>
        /// 销毁指定Coroutine
        /// </summary>
        /// <param name="coroutine"></param>
        public static void DestroyCoroutine(MonoBehaviour mono, Coroutine coroutine)
        {
            // A null handle, such as one from a coroutine that was never started, is ignored.
            if (coroutine == null) return;
            mono.StopCoroutine(coroutine);
        }
    }
}
