/*
 * These methods let callers query and adjust live zone state for players and zone instances. Each
 * one finds its target through getPlayer or getZoneNode, reads or changes the unit state there,
 * and returns its result through the cb callback rather than a return value. Some methods queue
 * their work on the zone node with QueueTaskAsync, so their callbacks run later inside that task.
 * Others read the zone directly on the calling thread. Failure handling differs between methods:
 * some report through err, some pass a fallback value to cb, and some only log.
 */
using System;
using System.Collections.Generic;

namespace XmdsServerEdgeJS.Zone
{
    public partial class ZoneServiceICE : ZoneService
    {                

        /// <summary>
        /// Builds a TeamDataEventR2B from the dynamic payload, which needs a leaderId and a members
        /// sequence whose items have followLeader and uuid, then hands it to the player. If the
        /// player is not found, the data is dropped without any error.
        /// </summary>
        public void r2b_notify_setTeamData(string playerId, dynamic data)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player!=null)
            {
                XmdsCommonServer.Message.TeamDataEventR2B msg = new XmdsCommonServer.Message.TeamDataEventR2B()
                {
                    LeaderId = data.leaderId,
                    TeamMembers = new List<XmdsCommonServer.Message.TeamMemberEventR2B>()
                };
                // Each member adds one entry in payload order, so an empty members sequence gives
                // a message with an empty TeamMembers list. followLeader must be convertible to
                // int at runtime, or the dynamic cast throws to the caller.
                foreach (var member in data.members)
                {                    
                    msg.TeamMembers.Add(new XmdsCommonServer.Message.TeamMemberEventR2B() {
                        followLeader = (int)member.followLeader ,
                      uuid = member.uuid  
                    });
                }                
                player.ReceiveMsgR2B(msg);
            }
        }            

        public void r2b_get_getZoneRegions(string instanceId, Action<List<EdgeRegionData>> cb,Action<Exception> err)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node!=null)
            {
                // Runs later on the zone's task queue, so cb or err fires from inside the task and
                // not before this method returns.
                node.Node.QueueTaskAsync((CommonAI.Zone.ZoneEditor.EditorScene zone) => {
                    try
                    {
                        List<CommonAI.Zone.ZoneEditor.RegionData> data = zone.Data.Regions;

                        List<EdgeRegionData> regions = new List<EdgeRegionData>();
                        foreach (CommonAI.Zone.ZoneEditor.RegionData item in data)
                        {
                            // Regions are matched to instance flags by name. For example, if
                            // regions A, B and C exist, A's flag is enabled, B's is disabled and C
                            // has no flag, only A is reported.
                            CommonAI.Zone.Instance.InstanceFlag flag = zone.getFlag(item.Name);
                            if (flag!=null && flag.Enable)
                            {
                                EdgeRegionData edgeRegionData = new EdgeRegionData(item);
                                // Enable is always true here, because disabled or unflagged
                                // regions never reach this line.
                                edgeRegionData.Enable = true;
                                regions.Add(edgeRegionData);
                            }                            
                        }
                        // cb is called inside the try, so an exception thrown by cb itself is also
                        // passed to err.
                        cb(regions);
                    }
                    catch (Exception e1)
                    {
                        err(e1);
                    }
                });
            }
            else
            {
                // A missing instance is reported to err right away, on the caller's thread.
                err(new InstanceNotExistException(instanceId));
            }
        }

        public void r2b_get_canUseItem(string playerId, Action<bool> cb, Action<Exception> err)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null && player.BindingActor != null)
            {
                // The actor's Virtual is cast directly to XmdsVirtual. A different runtime type
                // throws InvalidCastException to the caller instead of reaching err.
                XmdsCommonServer.Plugin.XmdsVirtual virtual_data = (XmdsCommonServer.Plugin.XmdsVirtual)player.BindingActor.Virtual;
                cb(virtual_data.CanUseItem());
            }
            else
            {
                err(new PlayerNotExistException(playerId));
            }            
        }

        public void r2b_get_getAllUnitInfo(string instanceId, Action<List<UnitInfo>> cb,Action<Exception> err)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node!=null)
            {
                // Collects every unit in the zone, with no filtering by kind, inside the zone's
                // queued task.
                node.Node.QueueTaskAsync((CommonAI.Zone.ZoneEditor.EditorScene zone) => {
                    List<CommonAI.Zone.Instance.InstanceUnit> ls = new List<CommonAI.Zone.Instance.InstanceUnit>();
                    zone.GetAllUnits(ls);

                    List<UnitInfo> ret = new List<UnitInfo>();
                    foreach (CommonAI.Zone.Instance.InstanceUnit item in ls)
                    {
                        var info = item.GenSyncUnitInfo();
                        var unit = new UnitInfo();
                        // type holds the runtime class name of the unit, so callers can tell unit
                        // subclasses apart. Position, force, template and player id come from the
                        // unit's sync info snapshot.
                        unit.type = item.GetType().Name;
                        unit.ObjectId = info.ObjectID;
                        unit.force = info.Force;
                        unit.templateId = info.TemplateID;
                        unit.playerId = info.PlayerUUID;
                        unit.x = info.x;
                        unit.y = info.y;    
                        ret.Add(unit);
                    }
                    cb(ret);
                });
            }
            else
            {
                err(new InstanceNotExistException(instanceId));
            }
        }
        public void r2b_get_getAllNpcInfo(string instanceId, Action<List<UnitInfo>> cb, Action<Exception> err)
        {
            // This method reads the zone directly instead of queueing, and it never calls err. It
            // passes cb the NPC list, or an empty list when the node is missing or any exception
            // occurs.
            try
            {
                XmdsZoneNode node = getZoneNode(instanceId);
                if (node != null)
                {
                    List<CommonAI.Zone.Instance.InstanceUnit> ls = new List<CommonAI.Zone.Instance.InstanceUnit>();
                    (node.Node.Zone as CommonAI.Zone.Instance.InstanceZone).GetAllUnits(ls);

                    List<UnitInfo> ret = new List<UnitInfo>();
                    foreach (CommonAI.Zone.Instance.InstanceUnit item in ls)
                    {
                        // Only units whose template type is NPC are kept. Players and other units
                        // are skipped.
                        if (item.Info.UType == CommonAI.Zone.UnitInfo.UnitType.NPC)
                        {
                            var info = item.GenSyncUnitInfo();
                            var unit = new UnitInfo();

                            // unitType becomes the first editor attribute of the unit's UnitData,
                            // or an empty string when there is no UnitData or no attributes. For
                            // example, attributes ["shop","quest"] give "shop". An attribute of
                            // another type makes the direct cast throw, which empties the whole
                            // result.
                            CommonAI.Zone.ZoneEditor.UnitData unitData = (CommonAI.Zone.ZoneEditor.UnitData)item.GetAttribute("UnitData");
                            var attrs = unitData?.Attributes;
                            if (attrs != null && attrs.Length > 0)
                                unit.unitType = attrs[0];
                            else
                                unit.unitType = "";

                            unit.name = item.Name;
                            unit.type = item.GetType().Name;
                            unit.ObjectId = info.ObjectID;
                            unit.force = info.Force;
                            unit.templateId = info.TemplateID;
                            unit.playerId = info.PlayerUUID;
                            unit.x = info.x;
                            unit.y = info.y;
                            ret.Add(unit);
                        }
                    }
                    cb(ret);
                    return;
                }
            }
            catch (Exception e)
            {
                log.Warn("r2b_get_getAllNpcInfo catch: "+ instanceId + ", " + e);
            }
            cb(new List<UnitInfo>());
        }

        public void r2b_get_getAllPlayerUUID(Action<dynamic> cb,Action<Exception> err)
        {
            // Forwards GetAllPlayers' error as-is. On success, the result is wrapped so the
            // callback sees it under the data_list property.
            GetAllPlayers((Exception e2, object ret) =>
            {
                if (e2!=null)
                {
                    err(e2);
                }
                else
                {
                    var to_cb = new
                    {
                        data_list = ret
                    };
                    cb(to_cb);
                }
            });
        }

        /// <summary>
        /// Sends a snapshot of position, facing, hp, mp, PK state and combat state. A missing
        /// player or unbound actor gives cb(null), not err.
        /// </summary>
        public void r2b_get_getPlayerData(string playerId,bool changeArea, Action<dynamic> cb, Action<Exception> err)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null && player.BindingActor!=null)
            {
                var unit = player.BindingActor;
                // Uses an as-cast, so properties of another type leave prop null, and the next
                // line throws to the caller.
                var prop = unit.Properties as XmdsCommon.Plugin.XmdsUnitProperties;
                var pk = prop.ServerData.UnitPKInfo;
           
                var skill_list = new System.Collections.ArrayList();
                var virtual_data = (XmdsCommonServer.Plugin.XmdsVirtual)unit.Virtual;
                // Skill timestamps are collected only when changeArea is true. Otherwise
                // Skill_list is sent as an empty list.
                if (changeArea)
                {
                    var data = virtual_data.GetSkillStatusData();
                    // Each map entry becomes a {key, value} pair. For example, a map holding
                    // 1001→5000 yields [{key=1001, value=5000}].
                    foreach (var datakv in data.SkillTimestampMSMap)
                    {
                        int skill_id = datakv.Key;
                        long time = datakv.Value;
                        skill_list.Add(new
                        {
                            key = skill_id,
                            value = time
                        });
                    }
                }

                var to_cb = new
                {
                    x = unit.X,
                    y = unit.Y,
                    direction = unit.Direction,                
                    hp = unit.current_hp,
                    mp = unit.current_mp,
                    PkMode = (int)pk.CurPKMode,
                    PkValue = pk.CurPKValue,
                    PkLevel = (int)pk.CurPKLevel,
                    Skill_list = skill_list,                    
                    CombatState = virtual_data.CombatState
                };
                cb(to_cb);
            }
            else
            {
                cb(null);
            }
        }

        public void r2b_get_getPlayerPetData(string playerId, Action<dynamic> cb, Action<Exception> err)
        {   
            // Every path except a found pet ends in the fallback at the bottom: an empty id, a
            // missing player or actor, a missing pet, or a caught exception. err is never called.
            try
            {
                if (string.IsNullOrEmpty(playerId) )
                {
                    log.Error("那个sx传过来一个空玩家信息：");
                }
                else
                { 
                    var player = getPlayer(playerId);
                    if (player != null && player.BindingActor != null)
                    {
                        // The direct cast throws if the Virtual is not XmdsVirtual_Player. The
                        // catch below logs that and falls through to the fallback.
                        XmdsCommonServer.Plugin.XmdsVirtual_Player virtual_data = (XmdsCommonServer.Plugin.XmdsVirtual_Player)player.BindingActor.Virtual;
                        if (virtual_data != null)
                        {
                            XmdsCommonServer.Plugin.XmdsVirtual_Pet pet = virtual_data.GetPet();
                            if (pet == null)
                            {
                                log.Warn("找不到玩家对应宠物信息：" + playerId);
                            }
                            else
                            {
                                var to_cb = new
                                {
                                    hp = pet.mUnit.CurrentHP,
                                    mp = pet.mUnit.CurrentMP
                                };
                                cb(to_cb);
                                // The return skips the fallback, so cb runs only once on success.
                                return;
                            }
                        }
                    }   
                }
            }
            catch (Exception e)
            {
                log.Error("r2b_get_getPlayerPetData : " + playerId + ", " + e);
            }

            // hp and mp of -1 mark that no pet data was available.
            dynamic data = new
            {
                hp = -1,
                mp = -1
            };
            cb(data);
        }

        /// <summary>
        /// Like the changeArea branch of getPlayerData, but always collects skill timestamps and
        /// reports failures through err.
        /// </summary>
        public void r2b_get_getPlayerSkillCDTime(string playerId, Action<System.Collections.ArrayList> cb, Action<Exception> err)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player!=null)
            {
                try
                {
                    System.Collections.ArrayList skill_list = new System.Collections.ArrayList();
                    // BindingActor is not null-checked here. A player with no bound actor raises
                    // an exception inside the try, which then goes to err.
                    var virtual_data = (XmdsCommonServer.Plugin.XmdsVirtual)player.BindingActor.Virtual;

                    var data = virtual_data.GetSkillStatusData();
                    foreach (var datakv in data.SkillTimestampMSMap)
                    {
                        int skill_id = datakv.Key;
                        long time = datakv.Value;
                        skill_list.Add(new
                        {
                            key = skill_id,
                            value = time
                        });
                    }
                    
                    cb(skill_list);
                }
                catch (Exception e1)
                {
                    err(e1);
                }
            }
            else
            {
                err(new PlayerNotExistException(playerId));
            }
        }

        //r2b_get_CanTalkWithNpc
        public void r2b_get_CanTalkWithNpc(string playerId, uint npcId, Action<dynamic> cb, Action<Exception> err)
        {
            // A missing player, unbound actor or unknown npc id all fall through to the fallback
            // result, so err is never used.
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                CommonAI.Zone.Instance.InstancePlayer playerInstance = player.BindingActor;
                CommonAI.Zone.Instance.InstanceUnit npc = null;

                if (playerInstance != null)
                {
                    // The npc is looked up by object id in the player's own parent zone, so only
                    // units in the same zone can match.
                    npc = playerInstance.Parent.getUnit(npcId);
                    if (npc != null)
                    {
                        // npcInfo carries the npc's template id. intersect passes
                        // CMath.intersectRound the player's position with BodyBlockSize enlarged
                        // by 5, and the npc's position with its own BodyBlockSize.
                        dynamic res = new
                        {
                            npcInfo = npc.Info.TemplateID,
                            // 5像素下npc能被交互
                            intersect = CommonLang.CMath.intersectRound(playerInstance.X, playerInstance.Y, playerInstance.BodyBlockSize + 5f, npc.X, npc.Y, npc.BodyBlockSize)
                        };
                        cb(res);
                        return;
                    }
                }
            }

            // 将 npcInfo 设置异常值表示 找不到 inspectNpc ,intersect 设置 false 表示 距离不够
            dynamic res2 = new
            {
                npcInfo = 0,
                intersect = false
            };
            cb(res2);
        }

        //r2b_get_getPlayerPKInfoData
        public void r2b_get_getPlayerPKInfoData(string playerId, Action<dynamic> cb, Action<Exception> err)
        {
            // Unlike getPlayerData, a missing player or actor is reported to err here.
            XmdsPlayer player = getPlayer(playerId);
            if (player != null && player.BindingActor != null)
            {
                // property comes from an as-cast, so properties of another type make the next read
                // throw to the caller.
                XmdsCommon.Plugin.XmdsUnitProperties property = player.BindingActor.Properties as XmdsCommon.Plugin.XmdsUnitProperties;

                // 取值
                XmdsCommon.Plugin.PKInfo pk_info = property.ServerData.UnitPKInfo;
                dynamic res = new
                {
                    PkMode = (int)pk_info.CurPKMode,
                    PkValue = pk_info.CurPKValue,
                    PkLevel = (int)pk_info.CurPKLevel
                };
                cb(res);
            }
            else
            {
                err(new PlayerNotExistException(playerId));
            }
        }

        /// <summary>
        /// Has no callbacks. If the instance is missing, the request is ignored without any log. If
        /// the player is not in the zone, only an error is logged.
        /// </summary>
        public void r2b_request_autoBattle(string instanceId, string playerId, bool enable)
        {
            var node = getZoneNode(instanceId);
            if (node!=null)
            {
                node.Node.QueueTaskAsync((CommonAI.Zone.ZoneEditor.EditorScene zone) => {
                    // The player is looked up by UUID inside the queued task, so the check
                    // reflects the zone state when the task runs.
                    CommonAI.Zone.Instance.InstanceUnit player = zone.getPlayerByUUID(playerId);                    
                    if (player != null)
                    {
                        // enable sets guard on or off for the player's unit, identified by its
                        // object id. forceNotify is set so the change is always notified.
                        CommonAI.Zone.UnitGuardAction action = new CommonAI.Zone.UnitGuardAction();
                        action.guard = enable;
                        action.object_id = player.ID;
                        action.forceNotify = true;
                        // The action is pushed to the zone that owns the unit, which applies it,
                        // instead of changing the unit directly.
                        player.Parent.pushAction(action);
                        log.Debug("--------autoBattle from gs: playerId=" + playerId + " area=" + node.Node.Name + " instanceId=" + instanceId);
                    }
                    else
                    {
                        log.Error("r2b_request_autoBattle PlayerNotExistException: playerId ="+ playerId + " area=" + node.Node.Name);
                    }                    
                });
            }
        }
    }
}
