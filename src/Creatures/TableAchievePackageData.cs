/*
 * Parses one tab-split row of a package achievement table into typed fields. Columns 0 to 2 give
 * the number, the standard type and the standard value. Columns 3 to 8 hold two reward slots, each
 * with an item type, a value and an index, and column 9 holds the next step index. A cell that is
 * exactly "-1" is skipped, so each reward list ends up with zero, one or two entries.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Creatures
{
// 패키지 업적 데이터 클래스

public class TableAchievePackageData
{
    #region fields

    protected int _no;
    protected PackageStandardType _packageType;
    protected int _packageStandardValue;
    protected List<ItemType> _packageItemTypeList = new List<ItemType>();
    protected List<int> _packageItemValueList = new List<int>();
    protected List<int> _packageItemIndexList = new List<int>();
    protected int _nextPackageStepIndex;

    #endregion
    #region constructor

    public TableAchievePackageData(string[] splitData)
    {
        _no = System.Convert.ToInt32(splitData[0]);
        _packageType = (PackageStandardType)System.Convert.ToInt32(splitData[1]);
        _packageStandardValue = System.Convert.ToInt32(splitData[2]);

        // The three lists fill independently, so they line up only when all three cells of a slot
        // are set or all are "-1". For example, cells 3 to 8 of 2, 100, 5, -1, -1, -1 give one
        // entry in each list.
        if(splitData[3] != "-1")
            _packageItemTypeList.Add((ItemType)System.Convert.ToInt32(splitData[3]));
        if(splitData[4] != "-1")
            _packageItemValueList.Add(System.Convert.ToInt32(splitData[4]));
        if(splitData[5] != "-1")
            _packageItemIndexList.Add(System.Convert.ToInt32(splitData[5]));
        if(splitData[6] != "-1")
            _packageItemTypeList.Add((ItemType)System.Convert.ToInt32(splitData[6]));
        if(splitData[7] != "-1")
            _packageItemValueList.Add(System.Convert.ToInt32(splitData[7]));
        if(splitData[8] != "-1")
            _packageItemIndexList.Add(System.Convert.ToInt32(splitData[8]));

        // The row needs at least ten cells; a shorter row throws IndexOutOfRangeException, and a
        // non-numeric cell makes Convert throw FormatException.
        _nextPackageStepIndex = System.Convert.ToInt32(splitData[9]);
    }
    #endregion

    #region property

    public int no
    {
        get { return _no; }
    }

    public PackageStandardType packageType
    {
        get { return _packageType; }
    }

    public int packageStandardValue
    {
        get { return _packageStandardValue; }
    }

    /// <summary>
    /// Returns the stored list itself, so a caller that changes it changes this row's data.
    /// </summary>
    public List<ItemType> packageItemTypeList
    {
        get { return _packageItemTypeList; }
    }

    public List<int> packageItemValueList
    {
        get { return _packageItemValueList; }
    }

    public List<int> packageItemIndexList
    {
        get { return _packageItemIndexList; }
    }

    public int nextPackageStepIndex
    {
        get { return _nextPackageStepIndex; }
    }

    #endregion

}
}
