/*
 * Wires each child button to open its view once the component starts.
 */
namespace Creatures
{
	using System.Collections.Generic;
	using UnityEngine;

	public class MenuListView : MonoBehaviour
	{
		public void Start()
		{
			Initialize();
		}

		public void Initialize()
		{
			// UIアイテム一覧を取得
			Dictionary<int, GameObject> d = UI.GetUIChildList<GameObject>(gameObject);
			// イベントの追加
			foreach (KeyValuePair<int, GameObject> v in d)
			{
				// The child's key is taken as a view number, choosing whose OpenView the click
				// calls.
				ContentsViewBase cv = ContentsViewBase.GetView((ViewNo)v.Key);
				EventDelegate.Add(v.Value.GetComponent<UIButton>().onClick, cv.OpenView);
			}
		}
	}
}
