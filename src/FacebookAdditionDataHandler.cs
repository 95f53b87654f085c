/*
 * Computes a Facebook-based bonus and tracks invite, like and share state. Config loading reads
 * the invite limit, the binding and per-invite additions and two first rewards. User data loading
 * restores the invite count and like flag, computes Addition and subscribes to the friend-list
 * update event, which RemoveDelegate detaches. Assigning Addition notifies ChangeAdditionEvent
 * listeners, and the share helpers compare the time between pause and resume.
 */
using UnityEngine;
public delegate void OnChangeAddition(float addition);
public delegate void OnChangeInviteCount();
public sealed class FacebookAdditionDataHandler : DataHandler<FacebookAdditionDataHandler> {
    public int InviteCount;
    public int InviteMaxCount;
    private float _addition;
    public float BindingAddition;
    public float InviteAddition;
    public ObjectKeyCount LikeObjectKeyCount;
    public bool GetFacebookLikeRwardStatus;
    public ObjectKeyCount FoodShareObjectKeyCount;
    public FacebookAdditionConfigRoot ConfigRoot { get; private set; }
    /// <summary>
    /// Every assignment raises ChangeAdditionEvent, even when the value is unchanged.
    /// </summary>
    public float Addition {
        get {
            return _addition;
        }
        set {
            _addition = value;
            if (ChangeAdditionEvent != null) {
                ChangeAdditionEvent(_addition);
            }
        }
    }
    public event OnChangeAddition ChangeAdditionEvent;
    public event OnChangeInviteCount ChangeInviteCountEvent;

    static public bool IsFacebookGetChef = false;//特殊奖励id是否已经领取的
    protected override void OnInit() {
        _configRelativeURL = "facebookAddition.bytes";
        _tableName = "facebookAddition";
        isProtobuf = true;
    }
    protected override void OnLoadConfig(TextAsset textAsset) {
        base.OnLoadConfig(textAsset);
        ConfigRoot = FacebookAdditionConfigRoot.Parser.ParseFrom(textAsset.bytes);
        InviteMaxCount = ConfigRoot.Config.InviteMaxCount;
        BindingAddition = ConfigRoot.Config.BindingAddition;
        InviteAddition = ConfigRoot.Config.InviteAddition;
        LikeObjectKeyCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(ConfigRoot.Config.LikeRewardId);
        FoodShareObjectKeyCount = ConfigHandler<RewardDataHandler>.Instance.GetFirstReward(ConfigRoot.Config.FoodShareRewardId);
    }
    protected override void OnLoadUserData() {
        base.OnLoadUserData();
        InviteCount = DictionaryConvert.intValue(_userData, "inviteCount");
        Addition = CountAddition();
        GetFacebookLikeRwardStatus = DictionaryConvert.boolValue(_userData, "clickLike");
        DataHandler<FacebookManager>.Instance.MyFriendsUpdateEvent += UpdateInviteCount;
    }
    public void UpdateAddition() {
        Addition = CountAddition();
    }
    public override void RemoveDelegate() {
        DataHandler<FacebookManager>.Instance.MyFriendsUpdateEvent -= UpdateInviteCount;
        ChangeAdditionEvent = null;
    }
    /// <summary>
    /// Gives 0 unless a Facebook social binding exists; otherwise it is the binding addition plus
    /// the capped invite addition.
    /// </summary>
    private float CountAddition() {
        float a = 0f;
        if (DataHandler<UserBaseDataHandler>.Instance.CheckFacebookBindSocial()) {
            a += BindingAddition;
            a += GetInviteCountAddition(InviteCount);
        }
        return a;
    }
    public void UpdateInviteCount() {
        UpdateInviteCount(DataHandler<FacebookManager>.Instance.MyFriends.Count);
    }
    /// <summary>
    /// The count is capped at InviteMaxCount and only ever rises: saving and recomputing Addition
    /// happen only for a larger value, while ChangeInviteCountEvent fires on every call. With a max
    /// of 10 and a stored 4, a count of 12 saves 10.
    /// </summary>
    public void UpdateInviteCount(int count) {
        int value = count >= InviteMaxCount ? InviteMaxCount : count;
        if (value > InviteCount) {
            SetUserData("inviteCount", value);
            InviteCount = value;
            Addition = CountAddition();
        }
        if (ChangeInviteCountEvent != null) {
            ChangeInviteCountEvent();
        }
    }

    /// <summary>
    /// Zero invites give 0; otherwise the count is capped at the config maximum and multiplied by
    /// the per-invite addition, so with a max of 10, 0.05 each and 12 invites the result is 0.5.
    /// </summary>
    public float GetInviteCountAddition(int inviteCount) {
        float countAddition = 0f;
        if (inviteCount == 0) return countAddition;//不统计
        if (inviteCount >= ConfigRoot.Config.InviteMaxCount) {
            inviteCount = ConfigRoot.Config.InviteMaxCount;
        }
        countAddition = inviteCount * ConfigRoot.Config.InviteAddition;
        return countAddition;
    }

    /// <summary>
    /// Stores the like flag in user data and saves at once.
    /// </summary>
    public void UpdateLikeRewardStatus(bool like) {
        _userData["clickLike"] = like;
        GetFacebookLikeRwardStatus = like;
        SaveUserData();
    }

    private bool _share;
    private int _shareOnPauseTime;
    public event ShareResults ShareResultsEvent;
    public void ShareEevent(bool share) {
        _share = share;
    }
    public void onPause() {
        if (_share) {
            _shareOnPauseTime = NTPManger.Instance.time;
        }
    }

    /// <summary>
    /// Reports a share as done when the gap since the time recorded in onPause is 5 or more, and as
    /// not done otherwise; nothing fires without an active share flag or a listener.
    /// </summary>
    public void onResume() {
        if (_share && ShareResultsEvent != null) {
            int offTime = NTPManger.Instance.time - _shareOnPauseTime;
            Debug.Log("ShareResultsEvent time " + offTime);
            if (offTime >= 5) {
                ShareResultsEvent(true);
            } else {
                ShareResultsEvent(false);
            }
        }
    }
}
public delegate void ShareResults(bool isShare);//添加 share委托
