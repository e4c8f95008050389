/*
主要用于界面拉取数据和监听数据
*/

using StarFishing;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityGameMain.MonoScripts
{
    public partial class MonoUIForm : MonoBehaviour
    {
        /// <summary>
        /// 界面打开时做什么事情
        /// </summary>
        public virtual void OnOpen()
        {
            // The command lists are rebuilt on every open, so DoSomeActiveBeforeOpen must run
            // after OnOpen. Before the first OnOpen the list is null, and its loop throws
            // NullReferenceException.
            CachedOnOpen();
        }
        /// <summary>
        /// 界面关闭时做什么事情
        /// </summary>
        public virtual void OnClose()
        {
            // Using fresh empty lists instead of null keeps a later DoSomeActiveBeforeOpen from
            // failing. Listeners already registered stay in place; removing them is
            // ResetMsgListener's job.
            onOpenCmdList =new List<ushort>();
            needLogicCmdList = new List<ushort>();
            addedLogicCmdList = new List<ushort>();
        }

        /// <summary>
        /// 在界面打开时做的事情(比如请求数据)
        /// </summary>
        public virtual void DoAtOnOpen()
        {
            UIManger.Instance.SetCloseBlockOff();
        }

        /// <summary>
        /// 界面打开时的命令缓存
        /// </summary>
        List<ushort> onOpenCmdList;
        /// <summary>
        /// 需要被缓存的命令列表
        /// </summary>
        List<ushort> needLogicCmdList;
        /// <summary>
        /// 注册了的命令列表
        /// </summary>
        List<ushort> addedLogicCmdList;
        /// <summary>
        /// OnOpen的命令缓存
        /// </summary>
        private void CachedOnOpen()
        {
            onOpenCmdList = new List<ushort>();
            needLogicCmdList = new List<ushort>();
            addedLogicCmdList = new List<ushort>();
            // Because the lists were just emptied, onOpenCmdList and needLogicCmdList each end up
            // holding only BaseOnOpen.
            CacheMessage(CoreEntry.UIFormLogic.Hall_EntryFormLogic, (ushort)UnityGameMain.eMessageCmd.BaseOnOpen);
        }
    
        /// <summary>
        /// 缓存命令
        /// </summary>
        /// <param name="moduleName"></param>
        /// <param name="cmdNo"></param>
        private void CacheMessage(string moduleName, ushort cmdNo)
        {
            // The Contains checks keep each command number once, so caching the same number twice
            // registers no second listener.
            if (!onOpenCmdList.Contains(cmdNo))
                onOpenCmdList.Add(cmdNo);
            // 如果是在打开的时候需要发送多条请求 那么缓存返回数据
            if (!needLogicCmdList.Contains(cmdNo))
                needLogicCmdList.Add(cmdNo);
        }
        /// <summary>
        /// 添加数据监听
        /// </summary>
        public virtual void DoSomeActiveBeforeOpen()
        {
            for (int i = 0; i < onOpenCmdList.Count; i++)
            {
                // Listeners are keyed by InstanceId.GetHashCode(), which folds the 64-bit id to 32
                // bits; for example, id 5 gives key 5. ResetMsgListener removes by the same key,
                // so InstanceId must not change between adding and removing.
                ReceiveMsgPool.Instance.AddMonoListener(InstanceId.GetHashCode(), onOpenCmdList[i], UpdateView);
            }
        }

        /// <summary>
        /// 取消数据监听
        /// </summary>
        public void ResetMsgListener()
        {

            ReceiveMsgPool.Instance.RemoveCmdMonoEvent(InstanceId.GetHashCode());
        }


        /// <summary>
        /// 收到数据时要做的事情
        /// </summary>
        public virtual void OnReceiveMsg(ushort cmdNo, object msg = null)
        {
            // The base switch has only a default branch, so it ignores every command; derived
            // forms override this method to handle messages.
            switch (cmdNo)
            {
                default :
                    break;
            }

        }
        /// <summary>
        /// 更新界面
        /// </summary>
        public virtual void UpdateView()
        {

        }
    }
}
