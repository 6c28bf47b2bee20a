/*
 * Models one formation deck as a fixed array of creature slots, indexed by Formation values from 0
 * up to but excluding Formation.Max. It provides rules for filling, swapping, clearing and
 * validating those slots. Instance methods mostly work on this deck's own slots, but several
 * checks walk every deck in StorageUser's formationDeckList or its customFormationDeck instead. A
 * static current reference marks the active deck: ChangeDefaultDeck and ChangeCurrentDeck set it
 * and IsInCurrentDeck reads it. Creatures are matched by creatureId for identity and by tableIndex
 * for duplicates, and costs come from TableCreature.GetCost, measured against
 * StorageUser.maxDeckCost.
 */
using System.Collections.Generic;
using Formation = creatures.CreatureLocationCategory_Type;

namespace Creatures {
public class FormationDeck {
    /// <summary>
    /// Shared active deck. It stays null until ChangeDefaultDeck or ChangeCurrentDeck assigns it,
    /// and IsInCurrentDeck dereferences it.
    /// </summary>
    public static FormationDeck current = null;

    /// <summary>
    /// Starts at -1; only the int constructor and the setter change it.
    /// </summary>
    private int _index = -1;    
    public int index {
        get { return _index; }
        set { _index = value; }
    }

    /// <summary>
    /// Holds one entry per Formation value below Max, and a null entry means an empty slot.
    /// </summary>
    private CreatureData[] _creaturesInDeck = new CreatureData[(int)Formation.Max];
    public CreatureData[] creaturesInDeck {
        get { return _creaturesInDeck; }
    }

    /// <summary>
    /// Builds a new list on each read, one entry per slot in slot order, with 0 for an empty slot.
    /// For example, slots holding creatureId 7, nothing and 9 give [7, 0, 9].
    /// </summary>
    public List<int> creaturesInSortedDeck{
        get{
            List<int> creatureList = new List<int>();
            foreach ( CreatureData cData in _creaturesInDeck ) {
                if ( cData == null ) {
                    creatureList.Add( 0 );
                } else {
                    creatureList.Add( cData.creatureId );
                }
            }

            return creatureList;
        }
    }


    /// <summary>
    /// Copies a server-side creature list slot by slot, so the list needs at least Formation.Max
    /// entries. An entry whose creature_data_id is 0 or below becomes an empty slot. The loop
    /// starts at Formation.Leader, and _index stays -1.
    /// </summary>
    public FormationDeck(List<creatures.Creature> creatureList) {
        for ( Formation i = Formation.Leader; i < Formation.Max; i++ ) {            
            if ( creatureList[(int)i].creature_data_id > 0 ) {
                CreatureData creature = new CreatureData(creatureList[(int)i]);
                _creaturesInDeck[(int)i] = creature;
            } else {
                _creaturesInDeck[(int)i] = null;
            }
        }
    }
    /// <summary>
    /// Creates a deck with every slot empty and only its index set.
    /// </summary>
    public FormationDeck(int deckIndex) {        
        _index = deckIndex;
    }
    public FormationDeck() {
        
    }

    /// <summary>
    /// Returns the first slot holding that creatureId, or Formation.None when no slot does.
    /// </summary>
    public Formation GetCreatureFormationById ( int creatureId ) {
        for ( int i = 0; i < (int)Formation.Max; ++i ) {
            if ( _creaturesInDeck[i] ==null ) {
                continue;
            }

            if ( _creaturesInDeck[i].creatureId == creatureId ) {
                return (Formation)i;
            }
        }
        return Formation.None;
    }

    /// <summary>
    /// Stores data with no bounds, leader or cost check. A slot value outside the array throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void SetFormationDeck ( CreatureData data, Formation formation ) {
        _creaturesInDeck[(int)formation] = data;
    }

    /// <summary>
    /// An out-of-range slot returns null, the same result as an empty slot, so callers cannot tell
    /// the two apart.
    /// </summary>
    public CreatureData GetCreatureData ( Formation formation ) {
        if ( (int)formation < 0 || (int)formation >= (int)Formation.Max ) {
            return null;
        }

        return _creaturesInDeck[(int)formation];
    }

    public bool IsInDeck ( int creatureId ) {
        for ( int i = 0; i < (int)Formation.Max; ++i ) {
            if ( _creaturesInDeck[i] == null ) {
                continue;
            }

            if ( creatureId == _creaturesInDeck[i].creatureId ) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Matches by tableIndex rather than creatureId. It therefore also finds the creature being
    /// checked if that creature already sits in this deck.
    /// </summary>
    public bool IsDuplicationCheck ( int tableIndex ) {
        for ( int i = 0; i < (int)Formation.Max; ++i ) {
            if ( _creaturesInDeck [i] == null ) {
                continue;
            }

            if ( tableIndex == _creaturesInDeck[i].tableIndex ) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Ignores this deck's slots and walks every deck in storage instead. For each deck that holds
    /// baseCreature, it returns true if any slot there, including the base creature's own slot, has
    /// resultCreature's tableIndex.
    /// </summary>
    public bool IsDuplicationCheckForEvolution(CreatureData baseCreature, CreatureData resultCreature) {
        foreach ( var deck in GSingleton<StorageUser>.instance.formationDeckList.Values ) {
            for ( int i = 0; i < (int)Formation.Max; ++i ) {
                if ( deck.creaturesInDeck[i] == null ) {
                    continue;
                }

                if ( baseCreature.creatureId == deck.creaturesInDeck[i].creatureId ) {
                    for ( int z = 0; z < (int)Formation.Max; ++z ) {
                        if ( deck.creaturesInDeck[z] == null ) {
                            continue;
                        }

                        if ( resultCreature.tableIndex == deck.creaturesInDeck[z].tableIndex ) {
                            return true;
                        }
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// The limit is inclusive: a total of 30 against a maxDeckCost of 30 passes, and 31 fails.
    /// </summary>
    public bool IsCostOverCheck () {
        if ( GetDeckTotalCost() > GSingleton<StorageUser>.instance.maxDeckCost ) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Totals each stored deck on its own against maxDeckCost and stops at the first deck over the
    /// limit.
    /// </summary>
    public bool IsCostOverCheckAllDeck() {
        int cost = 0;
        foreach ( var deck in GSingleton<StorageUser>.instance.formationDeckList.Values ) {
            for ( int i = 0; i < (int)Formation.Max; ++i ) {
				if ( deck.creaturesInDeck[i] == null ) {
                    continue;
                }

                cost += TableCreature.GetCost( deck.creaturesInDeck[i].tableIndex );
            }

            if ( cost > GSingleton<StorageUser>.instance.maxDeckCost ) {
                return true;
            }

            // Resetting here keeps totals from carrying across decks. Without it, two decks
            // costing 20 each with a limit of 30 would report the second deck as over.
            cost = 0;
        }
        return false;
    }

    /// <summary>
    /// Flags two slots that hold different creatures sharing a tableIndex. The same creatureId
    /// appearing twice is not flagged. A slot compared with itself never matches, because its
    /// creatureId is equal.
    /// </summary>
    public bool IsDuplicationCheckForGameStart(){
        for ( int i = 0; i < (int)Formation.Max; ++i ) {
            if ( _creaturesInDeck[i] == null ) {
                continue;
            }

            for ( int j = 0; j < (int)Formation.Max; ++j ) {
                if ( _creaturesInDeck[j] == null ) {
                    continue;
                }

                if ( _creaturesInDeck[i].creatureId != _creaturesInDeck[j].creatureId 
                    && _creaturesInDeck[i].tableIndex == _creaturesInDeck[j].tableIndex ) {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Applies the same pair rule to every deck in storage, checking each deck independently. This
    /// instance's slots count only if it is one of those stored decks.
    /// </summary>
    public bool IsDuplicationCheckAllDeck(){
        foreach( var deck in GSingleton<StorageUser>.instance.formationDeckList.Values ){
            for ( int i = 0; i < (int)Formation.Max; ++i ) {
                if ( deck.creaturesInDeck[i] == null ) {
                    continue;
                }

                for ( int j = 0; j < (int)Formation.Max; ++j ) {
                    if ( deck.creaturesInDeck[j] == null ) {
                        continue;
                    }

                    if ( deck.creaturesInDeck[i].creatureId != deck.creaturesInDeck[j].creatureId
                        && deck.creaturesInDeck[i].tableIndex == deck.creaturesInDeck[j].tableIndex ) {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Clears only the first slot whose creatureId matches and reports whether one was found.
    /// Unlike UnEquipFormation, it will also empty the Leader slot.
    /// </summary>
    public bool UnEquipFromCreatureId( int uniqueID ) {
        for ( Formation kloop = Formation.Leader; kloop < Formation.Max; kloop++ ) {
            if ( _creaturesInDeck[(int)kloop] == null ) {
                continue;
            }

            if ( _creaturesInDeck[(int)kloop].creatureId == uniqueID ) {
                _creaturesInDeck[(int)kloop] = null;
                return true;
            }
        }
        return false;

    }


    /// <summary>
    /// Makes this instance the shared current deck; ChangeCurrentDeck does the same from a static
    /// context.
    /// </summary>
    public void ChangeDefaultDeck() {
        current         = this;
    }

    
    public int GetDeckTotalCost () {
        int cost = 0;
        for ( int i = 0; i < (int)Formation.Max; ++i ) {
			if ( _creaturesInDeck [i] == null ) {
                continue;
            }

            cost += TableCreature.GetCost( _creaturesInDeck[i].tableIndex );
        }
        return cost;
    }


    /// <summary>
    /// Puts the creature found by newOwnerCreatureId into the slot. The Leader slot refuses an id
    /// of 0 or below and shows a caution popup instead.
    /// </summary>
    public bool ChangeFormation(Formation formation, int newOwnerCreatureId, bool isCostCheak=true) {
        StorageUser storageUser = GSingleton<StorageUser>.instance;
        CreatureData tempData    = storageUser.GetCreatureDataAsNo( newOwnerCreatureId );

        if ( formation == Formation.Leader ) {
            if ( newOwnerCreatureId <= 0 ) {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("Title_Caution", "Cont_CautionUnequip", false);
                return false;
            }
        }

        // Projects the cost after replacement by subtracting the current occupant's cost and
        // adding the newcomer's. For example, a total of 25 where the slot holds a cost-5 creature
        // and the newcomer costs 8 becomes 28, which passes a limit of 30. With the check off, the
        // slot takes whatever the lookup returned.
        if (isCostCheak) {
            int totalCost = this.GetDeckTotalCost();

            int newDataTableIndex = tempData.tableIndex;
            if (_creaturesInDeck[(int)formation] != null)
            {
                totalCost -= TableCreature.GetCost(_creaturesInDeck[(int)formation].tableIndex);
            }
            totalCost += TableCreature.GetCost(newDataTableIndex);
            if (totalCost > storageUser.maxDeckCost)
            {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("Title_Caution", "kCostOver", false);
                return false;
            }
        }

        _creaturesInDeck[(int)formation] = tempData; 
        return true;

    }

    /// <summary>
    /// The Leader slot can never be emptied this way; any other slot is cleared unconditionally.
    /// </summary>
    public bool UnEquipFormation(Formation formationDst) {
        if ( formationDst == Formation.Leader ) {
            GlobalSystemPopup.OpenPopup(true);
            GlobalSystemPopup.SetPopup("Title_Caution", "Cont_CautionUnequip", false);
            return false;
        }

        _creaturesInDeck[(int)formationDst] = null;		
		return true;

    }

    /// <summary>
    /// Swaps two slots. With isLeaderCheck on, it refuses any swap that would leave Leader empty:
    /// moving an empty source into Leader, or moving Leader into an empty destination. A swap
    /// between two filled slots, or between two non-leader slots, always succeeds.
    /// </summary>
    public bool ChangeFormation(Formation formationDst, Formation formationSrc, bool isLeaderCheck = true) {
        if ( isLeaderCheck ) {
            if ( formationDst == Formation.Leader && _creaturesInDeck[(int)formationSrc] == null ) {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("Title_Caution", "Cont_CautionUnequip", false);
                return false;
            }

            if ( formationSrc == Formation.Leader && _creaturesInDeck[(int)formationDst] == null ) {
                GlobalSystemPopup.OpenPopup(true);
                GlobalSystemPopup.SetPopup("Title_Caution", "Cont_CautionUnequip", false);
                return false;
            }
        }

        CreatureData creatureTmp                = _creaturesInDeck[(int)formationDst];
        _creaturesInDeck[(int)formationDst]     = _creaturesInDeck[(int)formationSrc];
        _creaturesInDeck[(int)formationSrc]     = creatureTmp;
        return true;
    }

    public static void ChangeCurrentDeck( FormationDeck deck ) {
        current         = deck;
    }

    /// <summary>
    /// Negative numbers return false before any lookup. Other numbers are resolved through
    /// StorageUser and passed to the overload below.
    /// </summary>
    public static bool IsInMyDecks ( int creatureNo, bool isCustomDeck = false ) {
        if ( creatureNo < 0 ) {
            return false;
        }

        CreatureData cData = GSingleton<StorageUser>.instance.GetCreatureDataAsNo( creatureNo );
        return IsInMyDecks(cData, isCustomDeck);
    }
    /// <summary>
    /// Searches either every regular deck or only customFormationDeck, never both, and stops at the
    /// first match.
    /// </summary>
    public static bool IsInMyDecks ( CreatureData creatureData, bool isCustomDeck ) {
        bool isHave = false;

        if ( isCustomDeck == false ) {
            foreach ( var deck in GSingleton<StorageUser>.instance.formationDeckList.Values ) {
                for ( int i = 0; i < (int)Formation.Max; ++i ) {
                    if ( deck.creaturesInDeck[i] == null ) { continue; }
                    if ( creatureData.creatureId == deck.creaturesInDeck[i].creatureId ) {
                        isHave = true;
                        break;
                    }
                }
                if ( isHave ) {
                    break;
                }
            }
        } else {
            for ( int i = 0; i < (int)Formation.Max; ++i ) {
                if ( GSingleton<StorageUser>.instance.customFormationDeck.creaturesInDeck[i] == null ) { continue; }

                if ( creatureData.creatureId == GSingleton<StorageUser>.instance.customFormationDeck.creaturesInDeck[i].creatureId ) {
                    isHave = true;
                    break;
                }
            }
        }

        return isHave;
    }

    /// <summary>
    /// A negative creatureId returns false. Otherwise only the shared current deck is searched, so
    /// current must be assigned before this is called.
    /// </summary>
    public static bool IsInCurrentDeck ( CreatureData creatureData ) {
        if ( creatureData.creatureId < 0 ) {
            return false;
        }
        bool isHave = false;

        for ( int i = 0; i < (int)Formation.Max; ++i ) {
            if ( current.creaturesInDeck[i] == null ) { continue; }
            if ( creatureData.creatureId == current.creaturesInDeck[i].creatureId ) {
                isHave   = true;
                break;
            }
        }

        return isHave;
    }

    /// <summary>
    /// Looks up the deck by deckNo and compares creatureNo with the creatureId in that deck's
    /// Leader slot.
    /// </summary>
    public static bool IsDeckLeader ( int deckNo, int creatureNo ) {
        FormationDeck deck = GSingleton<StorageUser>.instance.formationDeckList[deckNo];

        if ( creatureNo == deck.creaturesInDeck[(int)Formation.Leader].creatureId ) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Returns the 1-based positions of the decks that contain the creature, in the enumeration
    /// order of formationDeckList.Values, joined with no separator. A creature in the first and
    /// third decks gives "13", and one in no deck gives an empty string. These are enumeration
    /// positions, not the keys IsDeckLeader uses.
    /// </summary>
    public static string EquipDeckNumber( int creatureNo ) {
        string deckNumbers = string.Empty;
        int deckNo      = 1;
        bool bCheck     = false;
        CreatureData cData  = GSingleton<StorageUser>.instance.GetCreatureDataAsNo(creatureNo);

        foreach ( var deck in GSingleton<StorageUser>.instance.formationDeckList.Values ) {
            for ( int i = 0; i < (int)Formation.Max; ++i ) {
                if ( deck.creaturesInDeck[i] == null ) {
                    continue;
                }

                if ( cData.creatureId == deck.creaturesInDeck[i].creatureId ) {
                    bCheck    = true;
                    break;
                }
            }

            if ( bCheck ) {
                deckNumbers += deckNo.ToString();
            }
            deckNo++;
            // Reset here so a match in one deck does not carry into the next.
            bCheck = false;
        }

        return deckNumbers;
    }
}
}
