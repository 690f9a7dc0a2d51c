/*
 * Turns each incoming XmdsManager request into a call on one abstract handler. dispatch__ picks a
 * case by operation name and reads that operation's in-params from the request stream. It wraps
 * the Incoming in a new per-request callback and calls the handler with both. It returns
 * DispatchAsync without waiting, so under Ice's asynchronous dispatch the reply is sent only when
 * the handler completes that callback. Each operation's wire order is written in two places, the
 * handler's parameter list and the reads in its case, and both must match what clients write.
 */
namespace BattleIce
{
/// <summary>
/// Server-side skeleton of the XmdsManager interface, with asynchronous dispatch: each request's
/// in-params are read in their declared order and handed with its callback to the servant.
/// </summary>
[System.Runtime.InteropServices.ComVisible(false)]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.6.4")]
public abstract class XmdsManagerDisp_ : Ice.ObjectImpl
{
    /// <summary>
    /// Wire order: playerId, strNotifyPlayerIds and key as strings, then value as an int.
    /// Reordering either this list or the reads in its case without the other misreads the stream.
    /// </summary>
    public abstract void addPlayerAtt_async(AMD_XmdsManager_addPlayerAtt cb__, string playerId, string strNotifyPlayerIds, string key, int value, Ice.Current current__);
    /// <summary>
    /// Takes one string, the instance id; Program sends "zone-1". Ice marshals a null string as an
    /// empty one, so string params here arrive as empty rather than null.
    /// </summary>
    public abstract void getAllNpcInfo_async(AMD_XmdsManager_getAllNpcInfo cb__, string instanceId, Ice.Current current__);
    public abstract void getAllUnitInfo_async(AMD_XmdsManager_getAllUnitInfo cb__, string instanceId, Ice.Current current__);
    /// <summary>
    /// The only operation with no in-params, so its case reads nothing between startReadParams and
    /// endReadParams.
    /// </summary>
    public abstract void getAllPlayerUUID_async(AMD_XmdsManager_getAllPlayerUUID cb__, Ice.Current current__);
    /// <summary>
    /// Wire order is string, int, string. Program writes "zone-1", 11, "gate", which arrive as
    /// instanceId="zone-1", areaId=11 and pointId="gate".
    /// </summary>
    public abstract void getBornPlace_async(AMD_XmdsManager_getBornPlace cb__, string instanceId, int areaId, string pointId, Ice.Current current__);
    /// <summary>
    /// Wire order is string then bool. Program writes "player-1", true, so changeArea is true; the
    /// bool takes one byte on the wire.
    /// </summary>
    public abstract void getPlayerData_async(AMD_XmdsManager_getPlayerData cb__, string playerId, bool changeArea, Ice.Current current__);
    public abstract void getPlayerPetData_async(AMD_XmdsManager_getPlayerPetData cb__, string playerId, Ice.Current current__);
    public abstract void getPlayerPKInfoData_async(AMD_XmdsManager_getPlayerPKInfoData cb__, string playerId, Ice.Current current__);
    public abstract void getPlayerSkillCDTime_async(AMD_XmdsManager_getPlayerSkillCDTime cb__, string playerId, Ice.Current current__);
    /// <summary>
    /// npcId is an int read after the string playerId.
    /// </summary>
    public abstract void canTalkWithNpc_async(AMD_XmdsManager_canTalkWithNpc cb__, string playerId, int npcId, Ice.Current current__);
    public abstract void getZoneRegions_async(AMD_XmdsManager_getZoneRegions cb__, string instanceId, Ice.Current current__);
    public abstract void canUseItem_async(AMD_XmdsManager_canUseItem cb__, string playerId, Ice.Current current__);
    public abstract void getZoneStaticData_async(AMD_XmdsManager_getZoneStaticData cb__, string instanceId, Ice.Current current__);
    /// <summary>
    /// revivePlayerId is the second string, and time is the int that follows it.
    /// </summary>
    public abstract void helpRevivePlayer_async(AMD_XmdsManager_helpRevivePlayer cb__, string playerId, string revivePlayerId, int time, Ice.Current current__);
    /// <summary>
    /// Three strings in the order instanceId, name, data. Because all share one type, swapping two
    /// would not disturb the stream and would only show up as wrong values.
    /// </summary>
    public abstract void notifyBattleServer_async(AMD_XmdsManager_notifyBattleServer cb__, string instanceId, string name, string data, Ice.Current current__);
    public abstract void onMonsterDiedDrops_async(AMD_XmdsManager_onMonsterDiedDrops cb__, string instanceId, string data, Ice.Current current__);
    public abstract void refreshPlayerAvatar_async(AMD_XmdsManager_refreshPlayerAvatar cb__, string playerId, string avatars, Ice.Current current__);
    public abstract void refreshPlayerBasicData_async(AMD_XmdsManager_refreshPlayerBasicData cb__, string playerId, string basic, Ice.Current current__);
    public abstract void refreshPlayerBattleEffect_async(AMD_XmdsManager_refreshPlayerBattleEffect cb__, string playerId, string effects, Ice.Current current__);
    public abstract void refreshPlayerPKLevel_async(AMD_XmdsManager_refreshPlayerPKLevel cb__, string playerId, int level, Ice.Current current__);
    /// <summary>
    /// Wire order is string, bool, int. Program writes "player-1", false, 2, so isLook is false and
    /// mode is 2.
    /// </summary>
    public abstract void refreshPlayerPKMode_async(AMD_XmdsManager_refreshPlayerPKMode cb__, string playerId, bool isLook, int mode, Ice.Current current__);
    public abstract void refreshPlayerPKValue_async(AMD_XmdsManager_refreshPlayerPKValue cb__, string playerId, int value, Ice.Current current__);
    public abstract void refreshPlayerPropertyChange_async(AMD_XmdsManager_refreshPlayerPropertyChange cb__, string playerId, string data, Ice.Current current__);
    public abstract void refreshPlayerPetBaseInfoChange_async(AMD_XmdsManager_refreshPlayerPetBaseInfoChange cb__, string playerId, string data, Ice.Current current__);
    /// <summary>
    /// type is an int between two strings. refreshPlayerPetSkillChange, refreshPlayerSkill and
    /// addUnit share this string, int, string shape.
    /// </summary>
    public abstract void refreshPlayerPetDataChange_async(AMD_XmdsManager_refreshPlayerPetDataChange cb__, string playerId, int type, string data, Ice.Current current__);
    public abstract void refreshPlayerPetSkillChange_async(AMD_XmdsManager_refreshPlayerPetSkillChange cb__, string playerId, int type, string data, Ice.Current current__);
    public abstract void refreshPlayerPetPropertyChange_async(AMD_XmdsManager_refreshPlayerPetPropertyChange cb__, string playerId, string data, Ice.Current current__);
    /// <summary>
    /// remainCount arrives as a signed 32-bit int with no range check here, so a negative count
    /// reaches the handler as sent.
    /// </summary>
    public abstract void refreshPlayerRemainBagCountData_async(AMD_XmdsManager_refreshPlayerRemainBagCountData cb__, string playerId, int remainCount, Ice.Current current__);
    public abstract void refreshPlayerRemainTeamBagCountData_async(AMD_XmdsManager_refreshPlayerRemainTeamBagCountData cb__, string playerId, int remainCount, Ice.Current current__);
    public abstract void refreshPlayerSkill_async(AMD_XmdsManager_refreshPlayerSkill cb__, string playerId, int operateID, string skills, Ice.Current current__);
    public abstract void refreshPlayerTeamData_async(AMD_XmdsManager_refreshPlayerTeamData cb__, string playerId, string data, Ice.Current current__);
    /// <summary>
    /// time and isUp are two ints read in that order; isUp travels as an int, not a bool.
    /// </summary>
    public abstract void refreshSummonMount_async(AMD_XmdsManager_refreshSummonMount cb__, string playerId, int time, int isUp, Ice.Current current__);
    public abstract void revivePlayer_async(AMD_XmdsManager_revivePlayer cb__, string playerId, string data, Ice.Current current__);
    public abstract void onFinishPickItem_async(AMD_XmdsManager_onFinishPickItem cb__, string playerId, string data, Ice.Current current__);
    /// <summary>
    /// The longest read: one string, then seven ints. These are eventId, then value1 to value6,
    /// which is 28 bytes of ints after the string.
    /// </summary>
    public abstract void triggrBattleFunction_async(AMD_XmdsManager_triggrBattleFunction cb__, string playerId, int eventId, int value1, int value2, int value3, int value4, int value5, int value6, Ice.Current current__);
    public abstract void addUnits_async(AMD_XmdsManager_addUnits cb__, string instanceId, string data, Ice.Current current__);
    /// <summary>
    /// unitObjectId arrives as a signed 32-bit int.
    /// </summary>
    public abstract void removePointUnit_async(AMD_XmdsManager_removePointUnit cb__, string instanceId, int unitObjectId, Ice.Current current__);
    public abstract void removeItem_async(AMD_XmdsManager_removeItem cb__, string instanceId, int itemId, Ice.Current current__);
    public abstract void refreshPlayerPetFollowModeChange_async(AMD_XmdsManager_refreshPlayerPetFollowModeChange cb__, string playerId, int mode, Ice.Current current__);
    public abstract void playerReady_async(AMD_XmdsManager_playerReady cb__, string playerId, Ice.Current current__);
    public abstract void refreshTeamData_async(AMD_XmdsManager_refreshTeamData cb__, string playerId, string data, Ice.Current current__);
    public abstract void autoBattle_async(AMD_XmdsManager_autoBattle cb__, string instanceId, string playerId, bool enable, Ice.Current current__);
    public abstract void getPlayerStatistic_async(AMD_XmdsManager_getPlayerStatistic cb__, string instanceId, string playerId, int flag, Ice.Current current__);
    public abstract void getInstanceStatistic_async(AMD_XmdsManager_getInstanceStatistic cb__, string instanceId, Ice.Current current__);
    public abstract void addUnit_async(AMD_XmdsManager_addUnit cb__, string instanceId, int unitTemplateID, string data, Ice.Current current__);
    public abstract void removeUnit_async(AMD_XmdsManager_removeUnit cb__, string instanceId, int unitId, Ice.Current current__);
    /// <summary>
    /// x and y are 4-byte floats, read after the int unitObjectId.
    /// </summary>
    public abstract void transferUnit_async(AMD_XmdsManager_transferUnit cb__, string instanceId, int unitObjectId, float x, float y, Ice.Current current__);
    public abstract void playerChangeSkill_async(AMD_XmdsManager_playerChangeSkill cb__, string playerId, int oldSkillID, int newSkillID, string data, Ice.Current current__);
    /// <summary>
    /// Three strings, then a bool and a float. direction is always read, even when setDirection is
    /// false, so a client must still write it.
    /// </summary>
    public abstract void transferToPointPos_async(AMD_XmdsManager_transferToPointPos cb__, string instanceId, string playerId, string point, bool setDirection, float direction, Ice.Current current__);
    /// <summary>
    /// The only byte parameter: status is read with readByte as a single unsigned byte, 0 to 255. A
    /// client that writes an int here shifts every later read.
    /// </summary>
    public abstract void changePlayerState_async(AMD_XmdsManager_changePlayerState cb__, string instanceId, string playerId, byte status, int time, Ice.Current current__);
    /// <summary>
    /// Two player ids follow the instance id. All three are strings, so only their position tells
    /// them apart.
    /// </summary>
    public abstract void playerChuanGong_async(AMD_XmdsManager_playerChuanGong cb__, string instanceId, string playerIdA, string playerIdB, Ice.Current current__);
    /// <summary>
    /// The last handler; its case reads instanceId, then data.
    /// </summary>
    public abstract void mountainKingRefreshNotify_async(AMD_XmdsManager_mountainKingRefreshNotify cb__, string instanceId, string data, Ice.Current current__);

    /// <summary>
    /// Selects the case by an exact, case-sensitive match on current__.operation. Each name must
    /// equal what clients send, character for character.
    /// </summary>
    public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
    {
        // Opens the in-param encapsulation once. Every case reads from this one stream, so each
        // must consume it in exactly the order the client wrote it.
        IceInternal.BasicStream is__ = inS__.startReadParams();
        // C# evaluates arguments from left to right, so each case reads the params in order.
        switch(current__.operation)
        {
            // The callback is built from inS__ before the reads, since it is the first argument.
            // It keeps the Incoming through which the handler later replies.
            case "addPlayerAtt":
                addPlayerAtt_async(new _AMD_XmdsManager_addPlayerAtt(inS__), is__.readString(), is__.readString(), is__.readString(), is__.readInt(), current__);
                break;
            case "getAllNpcInfo":
                getAllNpcInfo_async(new _AMD_XmdsManager_getAllNpcInfo(inS__), is__.readString(), current__);
                break;
            case "getAllUnitInfo":
                getAllUnitInfo_async(new _AMD_XmdsManager_getAllUnitInfo(inS__), is__.readString(), current__);
                break;
            case "getAllPlayerUUID":
                // No reads: this call passes only the callback and the Current.
                getAllPlayerUUID_async(new _AMD_XmdsManager_getAllPlayerUUID(inS__), current__);
                break;
            case "getBornPlace":
                // The int sits between the two strings. Reading them as string, string, int would
                // treat the int's bytes as a string size.
                getBornPlace_async(new _AMD_XmdsManager_getBornPlace(inS__), is__.readString(), is__.readInt(), is__.readString(), current__);
                break;
            case "getPlayerData":
                getPlayerData_async(new _AMD_XmdsManager_getPlayerData(inS__), is__.readString(), is__.readBool(), current__);
                break;
            case "getPlayerPetData":
                getPlayerPetData_async(new _AMD_XmdsManager_getPlayerPetData(inS__), is__.readString(), current__);
                break;
            case "getPlayerPKInfoData":
                getPlayerPKInfoData_async(new _AMD_XmdsManager_getPlayerPKInfoData(inS__), is__.readString(), current__);
                break;
            case "getPlayerSkillCDTime":
                getPlayerSkillCDTime_async(new _AMD_XmdsManager_getPlayerSkillCDTime(inS__), is__.readString(), current__);
                break;
            case "canTalkWithNpc":
                canTalkWithNpc_async(new _AMD_XmdsManager_canTalkWithNpc(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "getZoneRegions":
                getZoneRegions_async(new _AMD_XmdsManager_getZoneRegions(inS__), is__.readString(), current__);
                break;
            case "canUseItem":
                canUseItem_async(new _AMD_XmdsManager_canUseItem(inS__), is__.readString(), current__);
                break;
            case "getZoneStaticData":
                getZoneStaticData_async(new _AMD_XmdsManager_getZoneStaticData(inS__), is__.readString(), current__);
                break;
            case "helpRevivePlayer":
                helpRevivePlayer_async(new _AMD_XmdsManager_helpRevivePlayer(inS__), is__.readString(), is__.readString(), is__.readInt(), current__);
                break;
            case "notifyBattleServer":
                // Three readString calls fill instanceId, name and data, left to right.
                notifyBattleServer_async(new _AMD_XmdsManager_notifyBattleServer(inS__), is__.readString(), is__.readString(), is__.readString(), current__);
                break;
            case "onMonsterDiedDrops":
                onMonsterDiedDrops_async(new _AMD_XmdsManager_onMonsterDiedDrops(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshPlayerAvatar":
                refreshPlayerAvatar_async(new _AMD_XmdsManager_refreshPlayerAvatar(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshPlayerBasicData":
                refreshPlayerBasicData_async(new _AMD_XmdsManager_refreshPlayerBasicData(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshPlayerBattleEffect":
                refreshPlayerBattleEffect_async(new _AMD_XmdsManager_refreshPlayerBattleEffect(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshPlayerPKLevel":
                refreshPlayerPKLevel_async(new _AMD_XmdsManager_refreshPlayerPKLevel(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "refreshPlayerPKMode":
                // Reads string, bool, int for "player-1", false, 2 from Program. The reply Program
                // reads back is an int.
                refreshPlayerPKMode_async(new _AMD_XmdsManager_refreshPlayerPKMode(inS__), is__.readString(), is__.readBool(), is__.readInt(), current__);
                break;
            case "refreshPlayerPKValue":
                refreshPlayerPKValue_async(new _AMD_XmdsManager_refreshPlayerPKValue(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "refreshPlayerPropertyChange":
                refreshPlayerPropertyChange_async(new _AMD_XmdsManager_refreshPlayerPropertyChange(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshPlayerPetBaseInfoChange":
                refreshPlayerPetBaseInfoChange_async(new _AMD_XmdsManager_refreshPlayerPetBaseInfoChange(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshPlayerPetDataChange":
                // Reads string, int, string, the same shape as the two cases at
                // refreshPlayerPetSkillChange and refreshPlayerSkill.
                refreshPlayerPetDataChange_async(new _AMD_XmdsManager_refreshPlayerPetDataChange(inS__), is__.readString(), is__.readInt(), is__.readString(), current__);
                break;
            case "refreshPlayerPetSkillChange":
                refreshPlayerPetSkillChange_async(new _AMD_XmdsManager_refreshPlayerPetSkillChange(inS__), is__.readString(), is__.readInt(), is__.readString(), current__);
                break;
            case "refreshPlayerPetPropertyChange":
                refreshPlayerPetPropertyChange_async(new _AMD_XmdsManager_refreshPlayerPetPropertyChange(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshPlayerRemainBagCountData":
                refreshPlayerRemainBagCountData_async(new _AMD_XmdsManager_refreshPlayerRemainBagCountData(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "refreshPlayerRemainTeamBagCountData":
                refreshPlayerRemainTeamBagCountData_async(new _AMD_XmdsManager_refreshPlayerRemainTeamBagCountData(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "refreshPlayerSkill":
                refreshPlayerSkill_async(new _AMD_XmdsManager_refreshPlayerSkill(inS__), is__.readString(), is__.readInt(), is__.readString(), current__);
                break;
            case "refreshPlayerTeamData":
                refreshPlayerTeamData_async(new _AMD_XmdsManager_refreshPlayerTeamData(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "refreshSummonMount":
                refreshSummonMount_async(new _AMD_XmdsManager_refreshSummonMount(inS__), is__.readString(), is__.readInt(), is__.readInt(), current__);
                break;
            case "revivePlayer":
                revivePlayer_async(new _AMD_XmdsManager_revivePlayer(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "onFinishPickItem":
                onFinishPickItem_async(new _AMD_XmdsManager_onFinishPickItem(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "triggrBattleFunction":
                // Seven readInt calls run left to right into eventId and value1 to value6. If a
                // client sends fewer ints, the last reads run past the params and fail with an Ice
                // unmarshalling exception.
                triggrBattleFunction_async(new _AMD_XmdsManager_triggrBattleFunction(inS__), is__.readString(), is__.readInt(), is__.readInt(), is__.readInt(), is__.readInt(), is__.readInt(), is__.readInt(), is__.readInt(), current__);
                break;
            case "addUnits":
                addUnits_async(new _AMD_XmdsManager_addUnits(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "removePointUnit":
                removePointUnit_async(new _AMD_XmdsManager_removePointUnit(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "removeItem":
                removeItem_async(new _AMD_XmdsManager_removeItem(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "refreshPlayerPetFollowModeChange":
                refreshPlayerPetFollowModeChange_async(new _AMD_XmdsManager_refreshPlayerPetFollowModeChange(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "playerReady":
                playerReady_async(new _AMD_XmdsManager_playerReady(inS__), is__.readString(), current__);
                break;
            case "refreshTeamData":
                refreshTeamData_async(new _AMD_XmdsManager_refreshTeamData(inS__), is__.readString(), is__.readString(), current__);
                break;
            case "autoBattle":
                // The bool enable is read last, after the two strings.
                autoBattle_async(new _AMD_XmdsManager_autoBattle(inS__), is__.readString(), is__.readString(), is__.readBool(), current__);
                break;
            case "getPlayerStatistic":
                getPlayerStatistic_async(new _AMD_XmdsManager_getPlayerStatistic(inS__), is__.readString(), is__.readString(), is__.readInt(), current__);
                break;
            case "getInstanceStatistic":
                getInstanceStatistic_async(new _AMD_XmdsManager_getInstanceStatistic(inS__), is__.readString(), current__);
                break;
            case "addUnit":
                // Reads string, int, string, the same shape as refreshPlayerSkill, so only the
                // operation name decides which handler runs.
                addUnit_async(new _AMD_XmdsManager_addUnit(inS__), is__.readString(), is__.readInt(), is__.readString(), current__);
                break;
            case "removeUnit":
                removeUnit_async(new _AMD_XmdsManager_removeUnit(inS__), is__.readString(), is__.readInt(), current__);
                break;
            case "transferUnit":
                // Two readFloat calls take four bytes each after the int.
                transferUnit_async(new _AMD_XmdsManager_transferUnit(inS__), is__.readString(), is__.readInt(), is__.readFloat(), is__.readFloat(), current__);
                break;
            case "playerChangeSkill":
                playerChangeSkill_async(new _AMD_XmdsManager_playerChangeSkill(inS__), is__.readString(), is__.readInt(), is__.readInt(), is__.readString(), current__);
                break;
            case "transferToPointPos":
                // readBool comes before readFloat: the bool's one byte precedes the float's four.
                transferToPointPos_async(new _AMD_XmdsManager_transferToPointPos(inS__), is__.readString(), is__.readString(), is__.readString(), is__.readBool(), is__.readFloat(), current__);
                break;
            case "changePlayerState":
                // Uses readByte, not readInt, for status, so exactly one byte is taken here.
                changePlayerState_async(new _AMD_XmdsManager_changePlayerState(inS__), is__.readString(), is__.readString(), is__.readByte(), is__.readInt(), current__);
                break;
            case "playerChuanGong":
                playerChuanGong_async(new _AMD_XmdsManager_playerChuanGong(inS__), is__.readString(), is__.readString(), is__.readString(), current__);
                break;
            case "mountainKingRefreshNotify":
                mountainKingRefreshNotify_async(new _AMD_XmdsManager_mountainKingRefreshNotify(inS__), is__.readString(), is__.readString(), current__);
                break;
            // An unknown name throws before endReadParams and before any handler runs. Ice returns
            // OperationNotExistException to the caller as an error reply.
            default:
                throw new Ice.OperationNotExistException(current__.operation);
        }
        // Closes the encapsulation after the handler call has returned. Every argument was already
        // read before the handler ran, so the handler never reads the stream itself.
        inS__.endReadParams();
        // DispatchAsync tells Ice not to reply now. The reply goes out when the handler completes
        // its callback, whether during this call or later.
        return Ice.DispatchStatus.DispatchAsync;
    }
}
}
