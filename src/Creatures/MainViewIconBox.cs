/*
 * Hides the clicked icon box, then has the main UI view rebuild the box matching the selected
 * type.
 */
namespace Creatures
{
	using UnityEngine;

	/// <summary>
	/// メイン画面のボックス制御。
	/// </summary>
	public class MainViewIconBox : MonoBehaviour
	{
		public GameObject _iconBox;			// ボックスのオブジェクト参照
		public enum IOCNBOX_TYPE
		{
			NONE = 0,
			SPECIAL = 1,					// スペシャルボックス
			MENUBOX = 2,					// メニューボックス
		}
		public IOCNBOX_TYPE _iconBoxType				// ボックスの種類
			= IOCNBOX_TYPE.MENUBOX;						// アイコンボックスの種類

		private void OnClick()
		{
			// 親を非表示
			_iconBox.SetActive(false);

			// ビュー情報を取得
			ContentsViewBase v = ContentsViewBase.GetView(ViewNo.MainUIView);
			MainUIView uiv = (MainUIView)v;
			// A null view skips the refresh, leaving the box hidden.
			if (uiv != null)
			{
				// NONE matches no case, so it only hides the box.
				switch (_iconBoxType)
				{
					case IOCNBOX_TYPE.SPECIAL:
						uiv.RefreshSpecialBox();
						break;
					case IOCNBOX_TYPE.MENUBOX:
						uiv.RefreshMenuBox();
						break;
				}
			}
		}
	}
}
