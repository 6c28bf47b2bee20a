using UnityEngine;
using Creatures;
using System.Collections.Generic;

/// <summary>
/// 로딩창에서 사용하는 객체
/// 각각 선택된 크리쳐의 이미지와 정보, 그리고 도움말 이미지를 보여준다.
/// </summary>
public class LoadingContents : MonoBehaviour 
{
    #region enums
    //보여주는 이미지 종류 (크리쳐, 도움말)
    private enum CONTENTS_ID
    {
        /// <summary>
        /// The random pick below uses the member count, so a value added here is also picked.
        /// </summary>
        CREATURE,
        HELP
    };

    #endregion

    #region Fields
	// 크리쳐 데이터 리스트
    public UISprite _creatureIllust;
    public UILabel _creatureName;
    public UILabel _creatureType;
    public UISprite _creatureElemental;
    public List<GameObject> _creatureRarityList;

    // loadingGague
    public GameObject _loadingGaugeObj;
    public UIProgressBar _loadingGaugeBar;

    //크리쳐 이미지
    public GameObject _creatureImageParentObject;
	//도움말 이미지
    public GameObject _helpImageParentObject;
    public List<GameObject> _helpImageList;

    UISprite _creatureImageParentSprite;
    UISprite _helpImageParentSprite;
    UISprite _uiSpriteInstance;

	//이미지가 나타나는 시간
    public float _fadeInTime = 1f;

    #endregion

    #region Event methods

	//이미지 설정
    void Awake()
    {
        if(_creatureImageParentObject != null)
        {
            _creatureImageParentObject.SetActive(false);
            _creatureImageParentSprite = _creatureImageParentObject.GetComponent<UISprite>();
            // Both images start hidden at alpha 0; the chosen one fades in only when FadeIn runs.
            _creatureImageParentSprite.alpha = 0;
        }

        if(_helpImageParentObject != null)
        {
            _helpImageParentObject.SetActive(false);
            _helpImageParentSprite = _helpImageParentObject.GetComponent<UISprite>();
            _helpImageParentSprite.alpha = 0;
        }

		//크리쳐 또는 도움말 중 하나를 랜덤으로 결정한다.
        CONTENTS_ID randomCategory = (CONTENTS_ID)Util.RANDOM.GetRandom(0, System.Enum.GetValues(typeof(CONTENTS_ID)).Length);

        //크리쳐 테이블을 설정할 때
        if (randomCategory == CONTENTS_ID.CREATURE)
        {
            if (_creatureImageParentObject != null)
            {
                _creatureImageParentObject.SetActive(true);
            }

			//로딩에서 보여줄 크리쳐를 랜덤으로 선택
            int randomCreatureNo = GetRandomIndexByLoadingCreatureList();
            TableCreatureData creatureData;

            try
            {
                creatureData = TableCreature.GetData(randomCreatureNo);
            }
            catch (System.Collections.Generic.KeyNotFoundException )
            {
                // An unknown creature number, including the -1 from a missing table, leaves the
                // loading screen without an image. _uiSpriteInstance stays null, and FadeIn then
                // has nothing to fade.
                return;
            }
			
			//선택된 크리쳐 데이터의 이미지, 레벨(rarity), 타입, 속성을 설정
            SetCreatureIllust(creatureData.illustAtlasName, creatureData.creatureResourceNo);
            // Always shows the stars for transcendence level 0.
            SetCreatureRarity(0, creatureData.rarity);
            SetCreatureName(creatureData.elemental, Util.GameContents.GetCreatureGradeColorName(randomCreatureNo));
            SetCreatureRaceType(creatureData.race);

            // The sprite chosen here is the one FadeIn animates.
            _uiSpriteInstance = _creatureImageParentSprite;
        }
        else //도움말 이미지를 설정할 때
        {
            if (_helpImageParentObject != null)
            {
                _helpImageParentObject.SetActive(true);

                //도움말 이미지를 랜덤으로 선택하여 해당 이미지만 활성화다.
                int randomIndex = Util.RANDOM.GetRandom(0, _helpImageList.Count);

                // With an empty help list, GetRandom(0, 0) cannot give a valid index, and this
                // check skips showing any help image.
                if (randomIndex < _helpImageList.Count)
                {
                    ApplyLocalizingLabelOption(randomIndex);
                    _helpImageList[randomIndex].SetActive(true);

                    //도움말 이미지 설정
                    UISprite spriteHelp = UI.GetUIChildList<UISprite>(UI.GetUIChildList<GameObject>(_helpImageList[randomIndex])[1])[0];

                    // Sprite names are 1-based and zero-padded to two digits, e.g. index 0 gives
                    // Img_Help_01.
                    string helpSpriteName = string.Format("Img_Help_{0:D2}", randomIndex + 1);
                    Util.ATLAS.ChangeAtlasWithSprite(spriteHelp, Util.Path.GetEffectNGUIPath(), Util.Path.GetEffectNGUIPrefabName("Launched_DungeonHelpAtlas", false), helpSpriteName);
                }
            }
            _uiSpriteInstance = _helpImageParentSprite;
        }
    }

    #endregion

    #region Private methods

	/// <summary>
	/// 선택된 크리쳐의 이미지 알파값을 조절 (로딩에서는 페이드인 시켜서 보여줌)
	/// </summary>
	/// <param name="alpha">컬러의 알파값</param>
    void OnUpdateAlphaControl(float alpha)
    {
        // Called by iTween every frame through the "onupdate" name, so renaming this method breaks
        // the fade silently.
        _uiSpriteInstance.alpha = alpha;
    }

    void ApplyLocalizingLabelOption(int helpImageIndex)
    {
        Dictionary<int, Transform> listChild = null;
        UILabel targetLabel = null;

        switch (CreaturesConfig.serviceNation)
        {
            case ServiceNations.GODLIKE:
                // These layout fixes apply only to help images 1, 2 and 8 for the GODLIKE service
                // nation, and they depend on child names in those prefabs.
                switch (helpImageIndex)
                {
                    case 1: //속성원소
                        listChild = UI.GetUIChildList<Transform>(_helpImageList[helpImageIndex]);
                        targetLabel = listChild[0].FindChild("Label_01").GetComponent<UILabel>();
                        targetLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
                        targetLabel.SetRect(0, 0, 200, 0);
                        targetLabel.transform.localPosition = new Vector3(-100f, -28f, 0f);

                        targetLabel = listChild[1].FindChild("Label_01").GetComponent<UILabel>();
                        targetLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
                        targetLabel.SetRect(0, 0, 170, 0);
                        targetLabel.transform.localPosition = new Vector3(-131f, -101f, 0f);
                        break;
                    case 2: //Help 슬롯장착
                        listChild = UI.GetUIChildList<Transform>(_helpImageList[helpImageIndex]);
                        targetLabel = listChild[1].FindChild("Label_03").GetComponent<UILabel>();
                        targetLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
                        targetLabel.SetRect(0, 0, 230, 20);
                        targetLabel.transform.localPosition = new Vector3(83f, -263f, 0f);
                        break;
                    case 8:
                        listChild = UI.GetUIChildList<Transform>(_helpImageList[helpImageIndex]);
                        targetLabel = listChild[1].FindChild("Label_02").GetComponent<UILabel>();
                        targetLabel.overflowMethod = UILabel.Overflow.ShrinkContent;
                        targetLabel.SetRect(0, 0, 220, 16);
                        targetLabel.transform.localPosition = new Vector3(91f, -225f, 0f);
                        break;
                }
                break;            
        }
    }

    #endregion

    #region Public methods

	/// <summary>
	/// 선택된 이미지에 FadeIn시킨다.
	/// </summary>
    public void FadeIn()
    {
        if (_uiSpriteInstance == null)
        {
            return;
        }
        // Tweens a value from 0 to 1 over _fadeInTime; OnUpdateAlphaControl applies each value to
        // the chosen sprite.
        iTween.ValueTo(gameObject, iTween.Hash("from", 0f, "to", 1f, "time", _fadeInTime, "onupdate", "OnUpdateAlphaControl", "OnCompleteTarget", gameObject));
    }

	/// <summary>
	/// 선택된 크레쳐 리스트의 번호를 랜덤한 값으로 얻어옴
	/// </summary>
	/// <returns>randomIndex 랜덤한 값</returns>
    int GetRandomIndexByLoadingCreatureList()
    {
        TableLoadingCreatureList tableLoadingCreatureList = GSingleton<TableLoadingCreatureList>.instance;

        if (tableLoadingCreatureList == null)
        {
            // -1 is never a valid creature, so the caller's KeyNotFound catch handles it.
            return -1;
        }

        int tableCount = TableLoadingCreatureList.GetTableCount();
        // Random.Range with ints excludes the upper bound, so indices run from 1 to tableCount-1.
        // Whether index 0 or the last row is meant to be skipped depends on the table's indexing.
        int randomIndex = Random.Range(1, tableCount);
        return TableLoadingCreatureList.GetLoadingCreatureNo(randomIndex);
    }

	/// <summary>
	/// 선택된 이미지 설정
	/// </summary>
	/// <param name="atlasName">아틀라스 파일명</param>
	/// <param name="spriteName">스프라이트 이미지명</param>
    void SetCreatureIllust(string atlasName, string spriteName)
    {
        if (_creatureIllust == null)
        {
            return;
        }

        Util.ATLAS.ChangeAtlasWithSprite(_creatureIllust, atlasName, "ui_illust_" + spriteName);
    }

	/// <summary>
	/// 선택된 크리쳐의 이름 변경
	/// </summary>
	/// <param name="elType">Elemental타입</param>
	/// <param name="name">색상이 붙은 크리쳐 이름</param>
    void SetCreatureName(ElementalType elType, string name)
    {
        if (_creatureName == null)
        {
            return;
        }

        _creatureName.text = name;
        _creatureName.AssumeNaturalSize();

		//아이콘 설정을 위해 elType을 파라미터로 받아옴
        if (_creatureElemental == null)
        {
            return;
        }

        _creatureElemental.spriteName = UIFindFileName.GetElementalIconFileName(elType);
    }

	/// <summary>
	/// 선택된 크리쳐의 타입 변경
	/// </summary>
	/// <param name="raceType">Race타입</param>
	void SetCreatureRaceType(RaceType raceType)
    {
        if (_creatureType == null)
        {
            return;
        }

        _creatureType.text = Localization.Get(raceType.ToString());
    }

	/// <summary>
	/// 선택된 크리쳐의 별(rarity)수 변경
	/// </summary>
	/// <param name="transcendenceLevel">각성 레벨</param>
	/// <param name="rarity">별 수</param>
    void SetCreatureRarity(int transcendenceLevel, int rarity)
    {
        int listCount = _creatureRarityList.Count;

        // An out-of-range rarity falls back to 0. After the decrement below that is -1, so every
        // star object is hidden.
        if (rarity < 1 || rarity > listCount) //1~5성급이 아니면 실패
        {
            rarity = 0;
        }
        // Converts to a 0-based index, e.g. rarity 3 turns on only list entry 2.
        rarity--;

		//선택된 게임오브젝트의 수치를 변경한다.
        for (int i = 0; i < listCount; i++)
        {
            _creatureRarityList[i].SetActive(i == rarity);

            //각성에 맞게 별 아이콘 설정
            if (i == rarity)
            {
                Util.GameContents.GetOneStarImgName(_creatureRarityList[i].transform, transcendenceLevel);
            }
        }
    }   

    #endregion
}
