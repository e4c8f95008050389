/*
 * At Start, places this object's Renderer one sorting order above the assigned Canvas, logging an
 * error and stopping if either is missing.
 */
using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public class SetHierarchyDepth : MonoBehaviour
    {
        /// <summary>
        /// Camera的Canvas组件
        /// </summary>
        public Canvas canvas;

        private void Start()
        {
            Renderer render = gameObject.GetComponent<Renderer>();
            if (render == null)
            {
                Debug.LogError("脚本挂载错误！");
                return;
            }

            if (canvas == null)
            {
                Debug.LogError("Canvas未配置");
                return;
            }

            // Example: a canvas sorting order of 10 gives the renderer an order of 11, drawing it
            // above that canvas.
            render.sortingOrder = canvas.sortingOrder + 1;
        }
    }
}
