/*
 * Rebuilds the creature list each time the view opens. It clears the list, then adds one button
 * for each inventory creature in ascending id order, labelled with its table name and level.
 * Clicking a button opens the creature popup for that creature.
 */
using System.Linq;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// The user's creatures, one button each; a button opens the creature's popup.
    /// </summary>
    public class CreatureView : ContentsViewBase
    {
        public GameObject _list;
        public GameObject _itemTemplate;

        public override void OpenView()
        {
            base.OpenView();
            UI.RemoveAllChildObject(_list);

            foreach (CreatureData creature in GSingleton<StorageUser>.instance.invenCreatures.Values.OrderBy(c => c.creatureId))
            {
                GameObject item = Instantiate(_itemTemplate, _list.transform);
                item.name = "Creature_" + creature.creatureId;
                item.SetActive(true);
                item.transform.Find("Label_Name").GetComponent<UILabel>().text = TableCreature.GetData(creature.tableIndex).name;
                item.transform.Find("Label_Level").GetComponent<UILabel>().text = "Lv." + creature.level;
                // The click handler captures this local, so each button opens the popup for its
                // own creature.
                CreatureData target = creature;
                EventDelegate.Add(item.GetComponent<UIButton>().onClick, () => ((CreaturePopup)PopupBase.GetPopup(PopupUINo.CreaturePopup)).OpenPopup(target));
            }
        }
    }
}
