using System.Collections.Generic;
using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A popup listing rows of data in its scroll view: one row prefab a data, set by its SetData,
    /// in lines of a given count, a given gap apart.
    /// </summary>
    public class ListPopupBase : PopupBase
    {
        public const string SIMPLE_INFO_PATH = "UI/SimpleInfo/";

        public UIScrollView scrollView;
        public GameObject _simpleViewParent;

        private int _simpleInfoGap;
        private int _simpleInfoLineCount = 1;

        protected void SetSimpleInfoGap(int gap, int lineCount)
        {
            _simpleInfoGap = gap;
            _simpleInfoLineCount = lineCount;
        }

        /// <summary>
        /// The rows of the data list, in place of those shown.
        /// </summary>
        protected void SetDataListWithRefresh<T>(ListPopupType listType, List<T> dataList)
        {
            UI.RemoveAllChildObject(_simpleViewParent);
            for (int i = 0; i < dataList.Count; i++)
            {
                GameObject row = ResourceLoader.CreatePrefab(SIMPLE_INFO_PATH, listType.ToString(), _simpleViewParent.transform);
                row.name = "Item_" + i;
                row.transform.localPosition = new Vector3(0f, -(i / _simpleInfoLineCount) * _simpleInfoGap, 0f);
                row.SendMessage("SetData", dataList[i]);
            }
        }

        protected void SendGameServer(C2S_Command command, Request request, ResponseDelegate callback, bool isWait)
        {
            NetSingleton<GameNetHandler_Clone>.instance.Send(command, request, callback, isWait);
        }
    }
}
