/*
 * Holds one parsed row of the creature upgrade table: a row number, a maximum tier and three
 * integer lists built from fixed column positions. Columns 2–17 alternate between the rate list
 * and the fail bonus list. Columns 18–42 feed the gold cost list, and -1 marks an unused entry
 * throughout. A row needs at least 43 fields, otherwise the constructor throws
 * IndexOutOfRangeException.
 */
using System;
using System.Collections.Generic;

namespace Creatures
{
	public class TableCreatureUpgradeData
	{
		protected int _no;
		protected int _maxUpgradeTier;
		protected List<int> _upgradeRateList = new List<int>();
		protected List<int> _upgradeFailBonusList = new List<int>();
		protected List<int> _upgradeCostGoldList = new List<int>();

		public TableCreatureUpgradeData(string[] splitData)
		{
			// Non-numeric text in any column that is read throws FormatException from
			// Convert.ToInt32.
			_no = Convert.ToInt32(splitData[0]);
			// maxUpgradeTier is stored as read; nothing here ties it to the lengths of the lists
			// below.
			_maxUpgradeTier = Convert.ToInt32(splitData[1]);
			// Even columns 2–16 go to rates and odd columns 3–17 go to fail bonuses, and each list
			// skips -1 on its own. For example, columns 2–5 holding 60, 5, -1, -1 give rates [60]
			// and bonuses [5]. The two lists stay index-aligned only while each pair is either
			// both set or both -1.
			if (splitData[2] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[2]));
			if (splitData[3] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[3]));
			if (splitData[4] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[4]));
			if (splitData[5] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[5]));
			if (splitData[6] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[6]));
			if (splitData[7] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[7]));
			if (splitData[8] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[8]));
			if (splitData[9] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[9]));
			if (splitData[10] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[10]));
			if (splitData[11] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[11]));
			if (splitData[12] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[12]));
			if (splitData[13] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[13]));
			if (splitData[14] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[14]));
			if (splitData[15] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[15]));
			if (splitData[16] != "-1") _upgradeRateList.Add(Convert.ToInt32(splitData[16]));
			if (splitData[17] != "-1") _upgradeFailBonusList.Add(Convert.ToInt32(splitData[17]));
			// Columns 18–42 supply up to 25 gold costs. Skipped -1 entries shorten the list, so
			// index i is the i-th present cost rather than column 18+i.
			if (splitData[18] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[18]));
			if (splitData[19] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[19]));
			if (splitData[20] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[20]));
			if (splitData[21] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[21]));
			if (splitData[22] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[22]));
			if (splitData[23] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[23]));
			if (splitData[24] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[24]));
			if (splitData[25] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[25]));
			if (splitData[26] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[26]));
			if (splitData[27] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[27]));
			if (splitData[28] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[28]));
			if (splitData[29] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[29]));
			if (splitData[30] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[30]));
			if (splitData[31] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[31]));
			if (splitData[32] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[32]));
			if (splitData[33] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[33]));
			if (splitData[34] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[34]));
			if (splitData[35] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[35]));
			if (splitData[36] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[36]));
			if (splitData[37] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[37]));
			if (splitData[38] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[38]));
			if (splitData[39] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[39]));
			if (splitData[40] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[40]));
			if (splitData[41] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[41]));
			if (splitData[42] != "-1") _upgradeCostGoldList.Add(Convert.ToInt32(splitData[42]));
		}

		public int no { get { return _no; } }
		public int maxUpgradeTier { get { return _maxUpgradeTier; } }
		/// <summary>
		/// These getters return the lists themselves, so edits made by callers change the stored
		/// row.
		/// </summary>
		public List<int> upgradeRateList { get { return _upgradeRateList; } }
		public List<int> upgradeFailBonusList { get { return _upgradeFailBonusList; } }
		public List<int> upgradeCostGoldList { get { return _upgradeCostGoldList; } }
	}
}
