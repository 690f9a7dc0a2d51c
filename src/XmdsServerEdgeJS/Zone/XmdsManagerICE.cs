/*
 * Implements the server side of an Ice XmdsManager interface using asynchronous method dispatch.
 * Each override receives an AMD callback object plus request arguments, turns JSON text arguments
 * into dynamic objects or typed values with System.Web.Helpers.Json, and forwards the request to
 * the shared ZoneServiceICE.InstanceICE instance. Notification-style operations reply with
 * ice_response as soon as the forwarding call returns. Query operations pass success and error
 * lambdas, so their reply is sent later, usually as a JSON string from Json.Encode. Every override
 * wraps its work in try/catch and turns a thrown exception into ice_exception, so malformed JSON
 * or a failed conversion reaches the remote caller as an error; under Ice AMD a request stays open
 * until one of the callback's completion methods is invoked.
 */
using System;
using System.Collections.Generic;
using CommonLang;
using CommonLang.Log;
using BattleIce;
using Ice;
using System.Web.Helpers;
using Exception = System.Exception;

namespace XmdsServerEdgeJS.Zone
{
    /// <summary>
    /// Servant whose overrides are dispatched by the Ice runtime. Apart from the static logger it
    /// keeps no fields, so any state the operations share lives behind ZoneServiceICE.InstanceICE.
    /// </summary>
    public class XmdsManagerICE : XmdsManagerDisp_
    {
        protected static CommonLang.Log.Logger log = LoggerFactory.GetDefLogger();

        /// <summary>
        /// strNotifyPlayerIds is JSON text, while key and value are forwarded unchanged together
        /// with the decoded id list.
        /// </summary>
        public override void addPlayerAtt_async(AMD_XmdsManager_addPlayerAtt cb__, string playerId, string strNotifyPlayerIds, string key, int value, Current current__) {
            try
            {
                List<string> notifyPlayerIds = new List<string>();
                // The argument must be a JSON array. For ["p1","p2"] the loop yields a two-element
                // list, and [] yields an empty list that is still forwarded.
                foreach (dynamic item in Json.Decode(strNotifyPlayerIds))
                {
                    // Each element is cast explicitly to string, so a number or object inside the
                    // array throws here. The request then fails through the catch below before
                    // anything is forwarded.
                    string id = (string)item;
                    notifyPlayerIds.Add(id);
                }
                ZoneServiceICE.InstanceICE.r2b_notify_addPlayerAtt(notifyPlayerIds, playerId, key, value);
                // The empty reply is sent only after the forward has returned without throwing.
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        /// <summary>
        /// Query with a deferred reply: the response is sent from whichever lambda the zone service
        /// invokes, not when this method returns.
        /// </summary>
        public override void getAllNpcInfo_async(AMD_XmdsManager_getAllNpcInfo cb__, string instanceId, Current current__) {
            try
            {
                ZoneServiceICE.InstanceICE.r2b_get_getAllNpcInfo(instanceId,
                (List<UnitInfo> ret) =>
                {
                    // The unit list is serialized to a JSON string, and that string is the value
                    // the interface returns to the remote caller.
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });               
            }
            catch (Exception e)
            {
                // Covers exceptions thrown synchronously by the forwarding call itself; errors the
                // service reports later arrive through the error lambda instead.
                cb__.ice_exception(e);
            }
		}
        /// <summary>
        /// Same deferred pattern as getAllNpcInfo_async, forwarding the instance id to
        /// r2b_get_getAllUnitInfo and JSON-encoding the returned list.
        /// </summary>
        public override void getAllUnitInfo_async(AMD_XmdsManager_getAllUnitInfo cb__, string instanceId, Current current__) {
            try
            {
                ZoneServiceICE.InstanceICE.r2b_get_getAllUnitInfo(instanceId, 
                (List<UnitInfo> ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        /// <summary>
        /// Takes no request arguments besides the callback. The result arrives as an untyped object
        /// and is JSON-encoded whatever its shape.
        /// </summary>
        public override void getAllPlayerUUID_async(AMD_XmdsManager_getAllPlayerUUID cb__, Current current__) {
            try
            {
                ZoneServiceICE.InstanceICE.r2b_get_getAllPlayerUUID(
                (object ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });               
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void getBornPlace_async(AMD_XmdsManager_getBornPlace cb__, string instanceId, int areaId, string pointId, Current current__) {
            try
            {
                // Forwarded to a static-data getter with the instance, area and point ids
                // unchanged; the returned object is sent back as its JSON encoding.
                ZoneServiceICE.InstanceICE.r2b_get_static_getBornPlace(instanceId, areaId, pointId,
                (object ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });               
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void getPlayerData_async(AMD_XmdsManager_getPlayerData cb__, string playerId, bool changeArea, Current current__) {
            try
            {
                // changeArea is passed through untouched, so any difference between an area change
                // and a normal load is decided by the zone service.
                ZoneServiceICE.InstanceICE.r2b_get_getPlayerData(playerId, changeArea, 
                (object ret) =>
                {   
                    // A null result is sent back as an empty string instead of being passed to
                    // Json.Encode, so callers must treat an empty reply as no player data.
                    cb__.ice_response(ret == null ? "" : Json.Encode(ret));               
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void getPlayerPetData_async(AMD_XmdsManager_getPlayerPetData cb__, string playerId, Current current__) {
            try
            {
                // Pet data for the player is returned as JSON text built from whatever object the
                // service supplies.
                ZoneServiceICE.InstanceICE.r2b_get_getPlayerPetData(playerId, 
                (object ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void getPlayerPKInfoData_async(AMD_XmdsManager_getPlayerPKInfoData cb__, string playerId, Current current__) {
            try
            {
                // Same deferred JSON pattern, keyed only by the player id.
                ZoneServiceICE.InstanceICE.r2b_get_getPlayerPKInfoData(playerId, 
                (object ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void getPlayerSkillCDTime_async(AMD_XmdsManager_getPlayerSkillCDTime cb__, string playerId, Current current__) {
            try
            {
                // The success callback is typed as a non-generic ArrayList, which Json.Encode
                // serializes as a JSON array.
                ZoneServiceICE.InstanceICE.r2b_get_getPlayerSkillCDTime(playerId, 
                (System.Collections.ArrayList ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void canTalkWithNpc_async(AMD_XmdsManager_canTalkWithNpc cb__, string playerId, int npcId, Current current__) {
            try
            {
                // The npc id arrives as a signed int and is reinterpreted as uint. In C#'s default
                // unchecked context a negative value such as -1 becomes 4294967295 instead of
                // throwing.
                ZoneServiceICE.InstanceICE.r2b_get_CanTalkWithNpc(playerId, (uint)npcId,
                (object ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });                 
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void getZoneRegions_async(AMD_XmdsManager_getZoneRegions cb__, string instanceId, Current current__) {
            try
            {
                // Region data for the instance comes back as a list and is returned encoded as a
                // JSON array.
                ZoneServiceICE.InstanceICE.r2b_get_getZoneRegions(instanceId, 
                (List<EdgeRegionData> ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });                    
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void canUseItem_async(AMD_XmdsManager_canUseItem cb__, string playerId, Current current__) {
            try
            {
                // Deferred reply keyed only by the player id.
                ZoneServiceICE.InstanceICE.r2b_get_canUseItem(playerId, 
                (bool ret) =>
                {
                    // The boolean is returned directly as the Ice result, with no JSON encoding.
                    cb__.ice_response(ret);
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void getZoneStaticData_async(AMD_XmdsManager_getZoneStaticData cb__, string instanceId, Current current__) {
            try
            {
                // Static scene data for the instance is encoded to JSON on success.
                ZoneServiceICE.InstanceICE.r2b_get_static_getZoneStaticData(instanceId,
                (EdgeSceneData ret) =>
                {
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void helpRevivePlayer_async(AMD_XmdsManager_helpRevivePlayer cb__, string playerId, string revivePlayerId, int time, Current current__) {
            try
            {
                // Both player ids and the time are forwarded as given; no check is made here that
                // the two ids differ.
                ZoneServiceICE.InstanceICE.r2b_notify_helpRevivePlayer(playerId, revivePlayerId, time);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void notifyBattleServer_async(AMD_XmdsManager_notifyBattleServer cb__, string instanceId, string name, string data, Current current__) {
            try
            {
                // data may be any JSON text. The decoded dynamic value, whether object or array,
                // is handed over as-is under the given name.
                var tempData = Json.Decode(data);
                ZoneServiceICE.InstanceICE.r2b_notify_notifyBattleServer(instanceId, name, tempData);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void onMonsterDiedDrops_async(AMD_XmdsManager_onMonsterDiedDrops cb__, string instanceId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // Expects an object shaped like {"pos":{"x":1.5,"y":2},"items":...}. Each
                // coordinate is converted to float, and a missing pos or a non-numeric coordinate
                // makes the conversion throw so the catch reports it.
                float x = (float)tempData.pos.x;
                float y = (float)tempData.pos.y;
                // items is passed on as the decoded dynamic value without any conversion.
                ZoneServiceICE.InstanceICE.r2b_notify_onMonsterDiedDrops(instanceId, x, y, tempData.items);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerAvatar_async(AMD_XmdsManager_refreshPlayerAvatar cb__, string playerId, string avatars, Current current__) {
            try
            {
                // Only the avatars member of the decoded object is forwarded; any other members of
                // the JSON are ignored.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerAvatar(playerId, Json.Decode(avatars).avatars);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerBasicData_async(AMD_XmdsManager_refreshPlayerBasicData cb__, string playerId, string basic, Current current__) {
            try
            {
                // The whole decoded basic object is forwarded, so its expected layout is defined
                // by the zone service.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerBasicData(playerId, Json.Decode(basic));
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerBattleEffect_async(AMD_XmdsManager_refreshPlayerBattleEffect cb__, string playerId, string effects, Current current__) {
            try
            {
                // Effects are decoded from JSON and forwarded whole, with no per-effect validation
                // here.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerBattleEffect(playerId, Json.Decode(effects));
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPKLevel_async(AMD_XmdsManager_refreshPlayerPKLevel cb__, string playerId, int level, Current current__) {
            try
            {
                // The level int is forwarded unchanged and the reply carries no data.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPKLevel(playerId, level);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPKMode_async(AMD_XmdsManager_refreshPlayerPKMode cb__, string playerId, bool isLook, int mode, Current current__) {
            try
            {
                // This operation waits for an int result from the zone service and returns it as
                // the Ice result, rather than replying right after forwarding.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPKMode(playerId, isLook, mode,
                (int ret) =>
                {
                    cb__.ice_response(ret);
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPKValue_async(AMD_XmdsManager_refreshPlayerPKValue cb__, string playerId, int value, Current current__) {
            try
            {
                // The PK value is forwarded unchanged, and the empty reply follows as soon as the
                // call returns.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPKValue(playerId, value);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPropertyChange_async(AMD_XmdsManager_refreshPlayerPropertyChange cb__, string playerId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // Each member is converted by explicit cast, so changeType, valueType, value,
                // duration and timestamp must all be present and numeric. The JSON key changeType
                // feeds the local variable type.
                int type = (int)tempData.changeType;
                int valueType = (int)tempData.valueType;
                int value = (int)tempData.value;
                int duration = (int)tempData.duration;
                // timestamp is read as a long so values larger than int.MaxValue survive the
                // conversion.
                long timestamp = (long)tempData.timestamp;
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPropertyChange(playerId, type, valueType, value, duration, timestamp);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPetBaseInfoChange_async(AMD_XmdsManager_refreshPlayerPetBaseInfoChange cb__, string playerId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // The decoded object is forwarded whole; its layout is defined by the zone
                // service.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPetBaseInfoChange(playerId, tempData);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPetDataChange_async(AMD_XmdsManager_refreshPlayerPetDataChange cb__, string playerId, int type, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                var petData = new XmdsCommonServer.Message.PetDataChangeEventR2B();
                // The int is cast to the enum without a range check, so any value reaches the zone
                // service. The raw int is also forwarded alongside petData.
                petData.OpType = (XmdsCommonServer.Message.PetDataChangeEventR2B.PetDataChangeType)type;                
                // A Remove operation needs no pet payload, so data's members are not read and Data
                // keeps its default. Any other operation type builds Data from petBase, petEffect,
                // petSkill and petMode.
                if (petData.OpType != XmdsCommonServer.Message.PetDataChangeEventR2B.PetDataChangeType.Remove)
                {                    
                    petData.Data = XmdsPlayerUtil.instance().createPetData(tempData.petBase, tempData.petEffect, tempData.petSkill, tempData.petMode);
                }
                // The reply is deferred until the service reports an int result or an error.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPetDataChange(playerId, type, petData,
                (int ret) =>
                {
                    cb__.ice_response(ret);
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPetSkillChange_async(AMD_XmdsManager_refreshPlayerPetSkillChange cb__, string playerId, int type, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // type and the decoded skill data go through unchanged, with no check that type
                // matches the payload.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPetSkillChange(playerId, type, tempData);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPetPropertyChange_async(AMD_XmdsManager_refreshPlayerPetPropertyChange cb__, string playerId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // The decoded property data is forwarded whole.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPetPropertyChange(playerId, tempData);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerRemainBagCountData_async(AMD_XmdsManager_refreshPlayerRemainBagCountData cb__, string playerId, int remainCount, Current current__) {
            try
            {
                // remainCount is forwarded as given; no range check is applied here.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerRemainBagCountData(playerId, remainCount);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerRemainTeamBagCountData_async(AMD_XmdsManager_refreshPlayerRemainTeamBagCountData cb__, string playerId, int remainCount, Current current__) {
            try
            {
                // Same as the personal bag count, but routed to the team-bag notification.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerRemainTeamBagCountData(playerId, remainCount);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerSkill_async(AMD_XmdsManager_refreshPlayerSkill cb__, string playerId, int operateID, string skills, Current current__) {
            try
            {
                // operateID is forwarded alongside the decoded skills so the zone service can
                // interpret the list.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerSkill(playerId, operateID, Json.Decode(skills));
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerTeamData_async(AMD_XmdsManager_refreshPlayerTeamData cb__, string playerId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                List<string> teamOwnerIds = new List<string>();
                // data must be a JSON array of ids. Each item is added through dynamic binding, so
                // a non-string element fails at runtime and the catch reports the error.
                foreach (dynamic item in tempData)
                {
                    teamOwnerIds.Add(item);
                }
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerTeamData(playerId, teamOwnerIds);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshSummonMount_async(AMD_XmdsManager_refreshSummonMount cb__, string playerId, int time, int isUp, Current current__) {
            try
            {
                bool isRideUp = false;
                // Only exactly 1 means mounted: isUp 1 gives true, while 0, 2 or -1 all give
                // false.
                if (isUp == 1)
                {
                    isRideUp = true;
                }

                ZoneServiceICE.InstanceICE.r2b_notify_refreshSummonMount(playerId, time, isRideUp);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void revivePlayer_async(AMD_XmdsManager_revivePlayer cb__, string playerId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // type, qty, hp and mp are converted implicitly from dynamic values and must
                // convert to int, or the conversion throws and the catch replies with the error.
                int type = tempData.type;
                int qty = tempData.qty;
                string itemType = tempData.itemType;
                int hp = tempData.hp;
                int mp = tempData.mp;
                ZoneServiceICE.InstanceICE.r2b_notify_revivePlayer(playerId, type, qty, itemType, hp, mp);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void onFinishPickItem_async(AMD_XmdsManager_onFinishPickItem cb__, string playerId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // quality, num and objectId must convert to int, while itemIcon and instanceId are
                // read as strings.
                string itemIcon = tempData.itemIcon;
                int quality = tempData.quality;
                int num = tempData.num;
                int objectId = tempData.objectId;
                // instanceId is taken from the JSON payload, not from a separate argument as in
                // the instance-scoped operations.
                string instanceId = tempData.instanceId;
                ZoneServiceICE.InstanceICE.r2b_notify_onFinishPickItem(playerId, itemIcon, quality, num, objectId, instanceId);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void triggrBattleFunction_async(AMD_XmdsManager_triggrBattleFunction cb__, string playerId, int eventId, int value1, int value2, int value3, int value4, int value5, int value6, Current current__) {
            try
            {
                // All six values are forwarded by position without interpretation, so their
                // meaning depends on eventId as handled by the zone service.
                ZoneServiceICE.InstanceICE.r2b_notify_triggrBattleFunction(playerId, eventId, value1, value2, value3, value4, value5, value6);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void addUnits_async(AMD_XmdsManager_addUnits cb__, string instanceId, string data, Current current__) {
            try
            {
                // data stays raw JSON text here and is handed to the zone service undecoded. The
                // int the service reports back becomes the Ice result.
                ZoneServiceICE.InstanceICE.r2b_notify_addUnits(instanceId, data,
                (int result) =>
                {
                    cb__.ice_response(result);
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void removePointUnit_async(AMD_XmdsManager_removePointUnit cb__, string instanceId, int unitObjectId, Current current__) {
            try
            {
				// The inner catch reports a failure of the removal request; the reply is sent only
				// after r2b_request_removePointUnit returns.
				try
            	{
                	ZoneServiceICE.InstanceICE.r2b_request_removePointUnit(instanceId, unitObjectId);
                	cb__.ice_response();
            	}
            	catch (Exception e)
            	{
                	cb__.ice_exception(e);
            	}
			}
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void removeItem_async(AMD_XmdsManager_removeItem cb__, string instanceId, int itemId, Current current__) {
            try
            {
				// Same nested structure as removePointUnit_async: the inner catch turns a failed
				// removal into ice_exception.
				try
            	{
                	ZoneServiceICE.InstanceICE.r2b_request_removeItem(instanceId, itemId);
                	cb__.ice_response();
				}
				catch (Exception e)
				{
                	cb__.ice_exception(e);
				}
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshPlayerPetFollowModeChange_async(AMD_XmdsManager_refreshPlayerPetFollowModeChange cb__, string playerId, int mode, Current current__) {
            try
            {
                // mode is forwarded unchanged; the zone service decides what values are valid.
                ZoneServiceICE.InstanceICE.r2b_notify_refreshPlayerPetFollowModeChange(playerId, mode);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void playerReady_async(AMD_XmdsManager_playerReady cb__, string playerId, Current current__) {
            try
            {
                // Carries only the player id, and the reply is sent immediately after forwarding.
                ZoneServiceICE.InstanceICE.r2b_notify_playerReady(playerId);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void refreshTeamData_async(AMD_XmdsManager_refreshTeamData cb__, string playerId, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // Decoded team data goes to r2b_notify_setTeamData, whose name differs from this
                // operation's name.
                ZoneServiceICE.InstanceICE.r2b_notify_setTeamData(playerId, tempData);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
		}
        public override void autoBattle_async(AMD_XmdsManager_autoBattle cb__, string instanceId, string playerId, bool enable, Current current__) {
            try
            {
                // The enable flag switches automatic battle for the player in the given instance,
                // and the empty reply follows once the request call returns.
                ZoneServiceICE.InstanceICE.r2b_request_autoBattle(instanceId, playerId, enable);
                cb__.ice_response();
            }
            catch (Exception e)
            {
                cb__.ice_exception(e);
            }
        }
        public override void getPlayerStatistic_async(AMD_XmdsManager_getPlayerStatistic cb__, string instanceId, string playerId, int flag, Current current__) {
            try
            {
                // flag is forwarded unchanged and the statistics object is returned JSON-encoded
                // from the success lambda.
                ZoneServiceICE.InstanceICE.r2b_request_getPlayerStatistic(instanceId, playerId, flag,
                (object ret) =>
                {                                
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });                
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void getInstanceStatistic_async(AMD_XmdsManager_getInstanceStatistic cb__, string instanceId, Current current__) {
            try
            {
                // Instance-wide statistics use the same deferred JSON pattern, keyed only by the
                // instance id.
                ZoneServiceICE.InstanceICE.r2b_request_getInstanceStatistic(instanceId,
                (object ret) =>
                {                                
                    cb__.ice_response(Json.Encode(ret));
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });  
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void addUnit_async(AMD_XmdsManager_addUnit cb__, string instanceId, int unitTemplateID, string data, Current current__) {
            try
            {
                // data stays a raw string here, as in addUnits_async. The int reported to the
                // success lambda is returned as the Ice result.
                ZoneServiceICE.InstanceICE.r2b_request_addUnit(instanceId, unitTemplateID, data,
                (int result) =>
                {
                    cb__.ice_response(result);
                },
                (Exception err) =>
                {
                    cb__.ice_exception(err);
                });                
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void removeUnit_async(AMD_XmdsManager_removeUnit cb__, string instanceId, int unitId, Current current__) {
            try
            {
                // The removal is requested synchronously, and the reply follows once the call
                // returns without throwing.
                ZoneServiceICE.InstanceICE.r2b_request_removeUnit(instanceId, unitId);
                cb__.ice_response();
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void transferUnit_async(AMD_XmdsManager_transferUnit cb__, string instanceId, int unitObjectId, float x, float y, Current current__) {
            try
            {
                // As in canTalkWithNpc_async, the object id is reinterpreted as uint, so a
                // negative id wraps to a large unsigned value.
                ZoneServiceICE.InstanceICE.r2b_transferUnit(instanceId, (uint)unitObjectId, x, y);
                cb__.ice_response();
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void playerChangeSkill_async(AMD_XmdsManager_playerChangeSkill cb__, string playerId, int oldSkillID, int newSkillID, string data, Current current__) {
            try
            {
                var tempData = Json.Decode(data);
                // Both skill ids go through unchanged, together with the decoded payload.
                ZoneServiceICE.InstanceICE.r2b_notify_playerChangeSkill(playerId, oldSkillID, newSkillID, tempData);
                cb__.ice_response();
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void transferToPointPos_async(AMD_XmdsManager_transferToPointPos cb__, string instanceId, string playerId, string point, bool setDirection, float direction, Current current__) {
            try
            {
                // The zone service returns its result synchronously here, so the boolean is
                // replied in the same call instead of through callbacks.
                bool ret = ZoneServiceICE.InstanceICE.r2b_notify_transferToPointPos(instanceId, playerId, point, setDirection, direction);
                cb__.ice_response(ret);
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void changePlayerState_async(AMD_XmdsManager_changePlayerState cb__, string instanceId, string playerId, byte status, int time, Current current__) {
            try
            {
                // The status byte and time are forwarded unchanged to
                // r2b_notify_changePlayerStatus.
                ZoneServiceICE.InstanceICE.r2b_notify_changePlayerStatus(instanceId, playerId, status, time);
                cb__.ice_response();
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void playerChuanGong_async(AMD_XmdsManager_playerChuanGong cb__, string instanceId, string playerIdA, string playerIdB, Current current__) {
            try
            {
                // The two player ids are forwarded in the order received.
                ZoneServiceICE.InstanceICE.r2b_notify_playerChuanGong(instanceId, playerIdA, playerIdB);
                cb__.ice_response();
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
        public override void mountainKingRefreshNotify_async(AMD_XmdsManager_mountainKingRefreshNotify cb__, string instanceId, string data, Current current__) {
            try
            {
                // data is forwarded as raw text without JSON decoding.
                ZoneServiceICE.InstanceICE.r2b_notifyMountainKingRefresh(instanceId, data);
                cb__.ice_response();
            }
            catch (Exception ex)
            {
                cb__.ice_exception(ex);
            }
        }
    }
}
