namespace BattleIce
{
/// <summary>
/// Callback object for XmdsManager.getPlayerStatistic.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getPlayerStatistic : Ice.AMDCallback
{
    /// <summary>
    /// The Ice dispatcher waits on this callback. The statistics arrive as one string, and exactly
    /// one of ice_response or ice_exception must be called per request.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getInstanceStatistic.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getInstanceStatistic : Ice.AMDCallback
{
    /// <summary>
    /// Finishes the instance statistics request with a single string, and must be called once only.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getAllNpcInfo.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getAllNpcInfo : Ice.AMDCallback
{
    /// <summary>
    /// Replies with NPC info serialized into one string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getAllUnitInfo.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getAllUnitInfo : Ice.AMDCallback
{
    /// <summary>
    /// Replies with all unit info serialized into one string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getPlayerData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getPlayerData : Ice.AMDCallback
{
    /// <summary>
    /// Replies with the player data as a string. Until this or ice_exception runs, the remote
    /// caller stays blocked.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getAllPlayerUUID.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getAllPlayerUUID : Ice.AMDCallback
{
    /// <summary>
    /// The player UUIDs come back packed into one string rather than a sequence.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getZoneRegions.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getZoneRegions : Ice.AMDCallback
{
    /// <summary>
    /// Zone regions come back serialized into a single string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.changePlayerState.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_changePlayerState : Ice.AMDCallback
{
    /// <summary>
    /// No return value. Calling this only tells the caller the state change has completed.
    /// </summary>
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.getPlayerPetData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getPlayerPetData : Ice.AMDCallback
{
    /// <summary>
    /// Replies with the pet data as one string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getPlayerSkillCDTime.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getPlayerSkillCDTime : Ice.AMDCallback
{
    /// <summary>
    /// Skill cooldown times are returned as one serialized string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.canUseItem.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_canUseItem : Ice.AMDCallback
{
    /// <summary>
    /// The boolean is the caller's answer on whether the item may be used.
    /// </summary>
    void ice_response(bool ret__);
}

/// <summary>
/// Callback object for XmdsManager.autoBattle.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_autoBattle : Ice.AMDCallback
{
    /// <summary>
    /// Carries no result. It only finishes the autoBattle request.
    /// </summary>
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.getBornPlace.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getBornPlace : Ice.AMDCallback
{
    /// <summary>
    /// The born place is returned as a string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.getZoneStaticData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getZoneStaticData : Ice.AMDCallback
{
    /// <summary>
    /// The zone's static data comes back as one string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.addUnit.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_addUnit : Ice.AMDCallback
{
    /// <summary>
    /// The int result comes from adding a single unit.
    /// </summary>
    void ice_response(int ret__);
}

/// <summary>
/// Callback object for XmdsManager.addUnits.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_addUnits : Ice.AMDCallback
{
    /// <summary>
    /// Returns a single int even for a batch add.
    /// </summary>
    void ice_response(int ret__);
}

/// <summary>
/// Callback object for XmdsManager.getPlayerPKInfoData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_getPlayerPKInfoData : Ice.AMDCallback
{
    /// <summary>
    /// Returns the PK info as a string.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.canTalkWithNpc.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_canTalkWithNpc : Ice.AMDCallback
{
    /// <summary>
    /// The answer is a string, not a bool, unlike canUseItem.
    /// </summary>
    void ice_response(string ret__);
}

/// <summary>
/// Callback object for XmdsManager.helpRevivePlayer.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_helpRevivePlayer : Ice.AMDCallback
{
    /// <summary>
    /// Carries no result. It only signals that the revive request has been handled.
    /// </summary>
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.addPlayerAtt.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_addPlayerAtt : Ice.AMDCallback
{
    /// <summary>
    /// Carries no result. It only finishes the attribute-add request.
    /// </summary>
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.mountainKingRefreshNotify.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_mountainKingRefreshNotify : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.notifyBattleServer.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_notifyBattleServer : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.onFinishPickItem.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_onFinishPickItem : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.onMonsterDiedDrops.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_onMonsterDiedDrops : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.playerChangeSkill.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_playerChangeSkill : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.playerChuanGong.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_playerChuanGong : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.playerReady.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_playerReady : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerAvatar.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerAvatar : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerBasicData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerBasicData : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerBattleEffect.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerBattleEffect : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPKLevel.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPKLevel : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPKMode.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPKMode : Ice.AMDCallback
{
    void ice_response(int ret__);
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPKValue.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPKValue : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPetBaseInfoChange.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPetBaseInfoChange : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPetDataChange.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPetDataChange : Ice.AMDCallback
{
    void ice_response(int ret__);
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPetFollowModeChange.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPetFollowModeChange : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPetPropertyChange.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPetPropertyChange : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPetSkillChange.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPetSkillChange : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerPropertyChange.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerPropertyChange : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerRemainBagCountData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerRemainBagCountData : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerRemainTeamBagCountData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerRemainTeamBagCountData : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerSkill.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerSkill : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshPlayerTeamData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshPlayerTeamData : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshSummonMount.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshSummonMount : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.refreshTeamData.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_refreshTeamData : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.removeItem.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_removeItem : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.removePointUnit.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_removePointUnit : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.removeUnit.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_removeUnit : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.revivePlayer.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_revivePlayer : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.transferToPointPos.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_transferToPointPos : Ice.AMDCallback
{
    void ice_response(bool ret__);
}

/// <summary>
/// Callback object for XmdsManager.transferUnit.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_transferUnit : Ice.AMDCallback
{
    void ice_response();
}

/// <summary>
/// Callback object for XmdsManager.triggrBattleFunction.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public interface AMD_XmdsManager_triggrBattleFunction : Ice.AMDCallback
{
    void ice_response();
}
}
