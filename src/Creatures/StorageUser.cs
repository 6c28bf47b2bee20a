using System.Collections.Generic;

namespace Creatures
{
    /// <summary>
    /// The signed-in user's data: profile, owned creatures and decks.
    /// </summary>
    public class StorageUser
    {
        private Dictionary<int, CreatureData> _invenCreatures = new Dictionary<int, CreatureData>();
        private Dictionary<int, FormationDeck> _formationDeckList = new Dictionary<int, FormationDeck>();
        private FormationDeck _customFormationDeck = new FormationDeck();

        /// <summary>
        /// The user starts with one deck, which is the current one.
        /// </summary>
        public StorageUser()
        {
            FormationDeck deck = new FormationDeck(0);
            _formationDeckList.Add(deck.index, deck);
            deck.ChangeDefaultDeck();
        }

        public long userId { get; set; }
        public string nickName { get; set; }
        public int vipLevel { get; set; }
        public int leagueTableNo { get; set; }
        public int arenaWaveCount { get; set; }
        public int maxDeckCost { get; set; }

        /// <summary>
        /// When the account was made, in Unix seconds.
        /// </summary>
        public long createTimeStamp { get; set; }

        /// <summary>
        /// The pages the end-of-game popup links to.
        /// </summary>
        public string closePopupMoreGameURL { get; set; }
        public string closePopupWebURL { get; set; }

        /// <summary>
        /// Owned creatures by creature id.
        /// </summary>
        public Dictionary<int, CreatureData> invenCreatures { get { return _invenCreatures; } }

        /// <summary>
        /// Decks by deck index.
        /// </summary>
        public Dictionary<int, FormationDeck> formationDeckList { get { return _formationDeckList; } }

        public FormationDeck customFormationDeck { get { return _customFormationDeck; } }

        /// <summary>
        /// For a battle started without signing in: true when a signed-in user's data is here,
        /// otherwise it names the stand-in user and returns false.
        /// </summary>
        public bool InitUserData(string nickName)
        {
            if (userId != 0)
                return true;

            this.nickName = nickName;
            return false;
        }

        /// <summary>
        /// A creature id of -1 gets the next free id.
        /// </summary>
        public CreatureData AddCreature(int creatureId, int tableNo, int level, CreatureType creatureType)
        {
            if (creatureId == -1)
            {
                creatureId = 1;
                foreach (int id in _invenCreatures.Keys)
                {
                    if (id >= creatureId)
                        creatureId = id + 1;
                }
            }

            CreatureData creatureData = new CreatureData(creatureId, tableNo, level, creatureType);
            _invenCreatures[creatureId] = creatureData;
            return creatureData;
        }

        /// <summary>
        /// Null when the user has no creature of that id.
        /// </summary>
        public CreatureData GetCreatureDataAsNo(int creatureId)
        {
            CreatureData creatureData = null;
            _invenCreatures.TryGetValue(creatureId, out creatureData);
            return creatureData;
        }
    }
}
