/*
 * Holds one new-mark category's state: whether its menus may raise events, whether the new mark is
 * showing, and a MARK_TYPE that NewMarkInfo uses to decide whether the two flags move together.
 */
namespace Creatures
{
    public class NewMarkData
    {
        protected bool _isEnableEvent;
        protected bool _isShowNewMark;

        protected NM_CATEGORY _category = NM_CATEGORY.NONE;
        protected MARK_TYPE _markType = MARK_TYPE.NONE;
        
        /// <summary>
        /// Both flags start from isEnable. The mark type set here stays unless SetMarkType is
        /// called later.
        /// </summary>
        public NewMarkData(NM_CATEGORY category, MARK_TYPE type, bool isEnable)
        {
            _isEnableEvent = isEnable;
            _isShowNewMark = isEnable;

            _category = category;
            _markType = type;
        }

        public NM_CATEGORY category
        {
            get { return _category; }
        }

        public MARK_TYPE markType
        {
            get { return _markType; }
        }

        /// <summary>
        /// 해당 카테고리의 메뉴들이 사용가능한지 체크 (애니메이션이 진행중인지, 튜토리얼이 진행중인지, 패킷을 받았는지 아닌지 종합적으로 체크)
        /// </summary>
        public bool IsEnableEvent()
        {
            return _isEnableEvent;
        }

        /// <summary>
        /// 해당 카테고리에 NewMark가 새로 생겼는지 체크
        /// </summary>
        public bool IsShowNewMark()
        {
            return _isShowNewMark;
        }
        
        public void SetEnableEvent(bool isEnable)
        {
            _isEnableEvent = isEnable;
        }

        public void SetEnableNewMark(bool isEnableNewMark)
        {
            _isShowNewMark = isEnableNewMark;
        }

        public void SetMarkType(MARK_TYPE marktype)
        {
            _markType = marktype;
        }
    }
}
