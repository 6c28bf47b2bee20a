/*
 * Shows one creature's details in a popup and asks the server to evolve it. OnInitialize looks up
 * the labels, star list and buttons by part index and hooks up the press and click handlers, so it
 * has to run before OpenPopup fills those parts. OpenPopup stores the creature, and both the skill
 * tooltip and the evolution request read it later. On success the evolution response swaps the
 * creature in the user's inventory and hands over to the evolution presentation.
 */
using creatures;
using UnityEngine;

namespace Creatures
{
    /// <summary>
    /// A creature's name, level, star and skill; pressing the skill shows its description, and the
    /// evolve button evolves the creature.
    /// </summary>
    public class CreaturePopup : PopupBase
    {
        /// <summary>
        /// The width the skill's description wraps at.
        /// </summary>
        public const int TOOLTIP_LENGTH = 300;

        private UILabel _name;
        private UILabel _level;
        private GameObject _rarityStarList;
        private UILabel _skillName;
        private UIButton _evolution;
        /// <summary>
        /// Set by OpenPopup and read by the skill press, the evolution request and its response;
        /// null until the first OpenPopup.
        /// </summary>
        private CreatureData _creature;

        /// <summary>
        /// The indexes GetPart uses in OnInitialize to find each part.
        /// </summary>
        public enum Parts
        {
            Name = 0,
            Level = 1,
            RarityStarList = 2,
            Skill = 3,
            Evolution = 4,
        }

        public override void OnInitialize()
        {
            _name = GetPart<UILabel>(Parts.Name);
            _level = GetPart<UILabel>(Parts.Level);
            _rarityStarList = GetPart<GameObject>(Parts.RarityStarList);
            _skillName = GetPart<UILabel>(Parts.Skill);
            UIEventListener.Get(_skillName.gameObject).onPress = OnPressSkill;
            _evolution = GetPart<UIButton>(Parts.Evolution);
            EventDelegate.Add(_evolution.onClick, OnClickEvolution);
        }

        public void OpenPopup(CreatureData creature)
        {
            base.OpenPopup(false);
            _creature = creature;

            TableCreatureData data = TableCreature.GetData(creature.tableIndex);
            _name.text = Util.GameContents.GetCreatureGradeColorName(creature.tableIndex);
            _level.text = "Lv." + creature.level;
            // One star object per rarity; the one of the creature's rarity shows.
            foreach (Transform star in _rarityStarList.transform)
            {
                // GetSiblingIndex counts from zero and rarity from one, so a rarity-3 creature
                // shows the child at index 2 and hides the rest; a rarity beyond the child count
                // hides every star.
                bool isShow = star.GetSiblingIndex() == data.rarity - 1;
                star.gameObject.SetActive(isShow);
                if (isShow)
                    Util.GameContents.GetOneStarImgName(star, 0);
            }
            _skillName.text = TableCreatureSkill.GetName(data.skillNo);
        }

        void OnPressSkill(GameObject go, bool isPressed)
        {
            // onPress is called for both press and release with isPressed set accordingly; only
            // the press opens the tooltip.
            if (!isPressed)
                return;
            // The skill number is looked up again from the stored creature's table entry rather
            // than kept from OpenPopup.
            string description = TableCreatureSkill.GetDescription(TableCreature.GetData(_creature.tableIndex).skillNo);
            MonoSingleton<GlobalTooltip>.instance.OpenSkillTooltip(description, TOOLTIP_LENGTH);
        }

        void OnClickEvolution()
        {
            // ResponseEvolution reads _creature again when the reply comes, so opening the popup
            // for another creature before then would make the reply replace that one instead.
            NetSingleton<GameNetHandler_Clone>.instance.Send(C2S_Command.CREATURE_EVOLUTION, new Request { creature_id = _creature.creatureId }, ResponseEvolution);
        }

        /// <summary>
        /// The evolved creature takes the old one's place and its evolution plays; an error is
        /// only shown.
        /// </summary>
        void ResponseEvolution(Response msg)
        {
            if (msg.error_code != 0)
            {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("!", "Error : " + msg.error_code, false);
                return;
            }

            CreatureData evolved = new CreatureData(msg.creature);
            StorageUser storageUser = GSingleton<StorageUser>.instance;
            // The old entry is removed before the evolved one is stored under its own id; if the
            // id is unchanged, the indexer write puts the new record back in the same slot.
            storageUser.invenCreatures.Remove(_creature.creatureId);
            storageUser.invenCreatures[evolved.creatureId] = evolved;

            // _creature still holds the creature from before evolution, so the presentation gets
            // the old table index to show the change from, together with the evolved record.
            ClosePopup();
            ((EvolutionDirectionPopup)PopupBase.GetPopup(PopupUINo.EvolutionDirectionPopup)).OpenDirection(_creature.tableIndex, evolved);
        }
    }
}
