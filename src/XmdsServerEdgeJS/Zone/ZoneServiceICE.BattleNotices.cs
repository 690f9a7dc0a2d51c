/*
 * Handles incoming r2b notifications by looking up a player or zone node by id and handing the
 * work to it, either as an event through ReceiveMsgR2B or as a direct call on the node. A player
 * or node that cannot be found makes most of these calls do nothing. The battle-function and
 * unit-adding calls instead log a warning, and the unit-adding call also reports -1 through its
 * callback. Those two calls queue their work on the node's task queue, so it runs after the method
 * has returned.
 */
using System;
using System.Collections.Generic;
using System.Web.Helpers;
using XmdsServerNode.Node.Interface;

namespace XmdsServerEdgeJS.Zone
{
    public partial class ZoneServiceICE : ZoneService
    {
        /// <summary>
        /// 通知刷新玩家技能
        /// </summary>
        public void r2b_notify_refreshPlayerSkill(string playerId, int operateID, dynamic skills)
        {
            // When no player matches playerId, nothing is built and no event is sent.
            XmdsPlayer player = getPlayer(playerId);

            if (player != null)
            {
                XmdsCommonServer.Message.PlayerSkillChangeEventR2B evt = new XmdsCommonServer.Message.PlayerSkillChangeEventR2B();

                List<XmdsCommon.Plugin.GameSkill> skillList = new List<XmdsCommon.Plugin.GameSkill>();

                // Each element of skills is read by member access at runtime, so a failing read or
                // cast stops the method before ReceiveMsgR2B and no partial list reaches the
                // player.
                foreach (var skill in skills)
                {
                    XmdsCommon.Plugin.GameSkill gameSkill = new XmdsCommon.Plugin.GameSkill();

                    gameSkill.SkillID = (int)skill.id;
                    gameSkill.SkillLevel = (int)skill.level;
                    gameSkill.SkillType = (CommonAI.Zone.Helper.XmdsSkillType)skill.type;
                    // talentLevel must have at least three entries; indexes 0, 1 and 2 fill the
                    // three talent levels in order.
                    gameSkill.TalentSkillLevel1 = (int)skill.talentLevel[0];
                    gameSkill.TalentSkillLevel2 = (int)skill.talentLevel[1];
                    gameSkill.TalentSkillLevel3 = (int)skill.talentLevel[2];
                    gameSkill.SkillTimestampMS = (long)skill.skillTime;
                    gameSkill.SkillCDDecreasePercent = (int)skill.cdTime;

                    skillList.Add(gameSkill);
                }

                // operateID is narrowed to byte before becoming the operation enum, so in the
                // default unchecked context only the low 8 bits survive: 257 becomes 1.
                evt.OperateID = (XmdsCommonServer.Message.PlayerSkillChangeEventR2B.SkillOperate)((byte)operateID);
                evt.SkillList = skillList;

                player.ReceiveMsgR2B(evt);
            }
        }

        #region 模型 

        /// <summary>
        /// 通知模型开关
        /// </summary>
        public void r2b_notify_refreshPlayerAvatar(string playerId, dynamic avatars)
        {
            XmdsPlayer player = getPlayer(playerId);

            if (player != null)
            {
                // The dynamic avatars data is turned into the typed list by the shared utility,
                // and the event carries that list unchanged.
                List<XmdsCommon.Plugin.XmdsAvatarInfo> xmdsAvatarInfoList = XmdsPlayerUtil.instance().createXmdsAvatarInfoList(avatars);
                XmdsCommon.Message.PlayAvatarEventB2C evt = new XmdsCommon.Message.PlayAvatarEventB2C(xmdsAvatarInfoList);
                player.ReceiveMsgR2B(evt);
            }
        }
        #endregion

        #region pk 救死扶伤 功能

        /// <summary>
        /// 通知pk救死扶伤
        /// </summary>
        /// <param name="playerId">玩家</param>
        /// <param name="revivePlayerId">被救玩家</param>
        public void r2b_notify_helpRevivePlayer(string playerId, string revivePlayerId, int time)
        {
            XmdsPlayer player = getPlayer(playerId);
            XmdsPlayer revivePlayer = getPlayer(revivePlayerId);
            // Both players must be found; if either lookup fails, no rebirth help happens.
            if (player != null && revivePlayer != null)
            {
                //救死扶伤
                player.Node.OnHelpPlayerRebirth(player, revivePlayer, time);
            }
        }

        /// <summary>
        /// 通知服务器，玩家复活
        /// </summary>
        /// <param name="type">0:死亡点复活 1:原地复活</param>
        /// <param name="qty">数量</param>
        /// <param name="itemType">R5(R5为原地复活所需的复活药)</param>
        public void r2b_notify_revivePlayer(string playerId, int type, int qty, string itemType, int hp, int mp)
        {
            XmdsPlayer player = getPlayer(playerId);

            if (player != null)
            {
                // The item cost is put in a consume event and bundled inside the rebirth event, so
                // the player receives both the revival and its cost in one message.
                XmdsCommonServer.Message.ConsumeItemEventB2R consumeEvt = new XmdsCommonServer.Message.ConsumeItemEventB2R();
                consumeEvt.playerId = playerId;
                consumeEvt.Qty = qty;
                consumeEvt.Type = itemType;

                // type is narrowed to byte, so values outside 0 to 255 wrap instead of failing.
                XmdsCommonServer.Message.PlayerRebirthEventR2B evt = new XmdsCommonServer.Message.PlayerRebirthEventR2B((byte)type, consumeEvt);
                evt.HP = hp;
                evt.MP = mp;
                player.ReceiveMsgR2B(evt);
            }
        }
        #endregion

        #region 召唤启动

        /// <summary>
        /// 通知召唤启动
        /// </summary>
        /// <param name="IsSummonMount">是否召唤启动</param>
        public void r2b_notify_refreshSummonMount(string playerId, int time, bool IsSummonMount)
        {
            XmdsPlayer player = getPlayer(playerId);

            if (player != null)
            {
                XmdsCommonServer.Message.PlayerSummonMountEventR2B evt = new XmdsCommonServer.Message.PlayerSummonMountEventR2B();
                evt.TimeMS = time;
                evt.IsSummonMount = IsSummonMount;
                player.ReceiveMsgR2B(evt);
            }
        }
        #endregion

        #region playerdie drop
        /// <summary>
        /// 怪物死亡掉落，通知玩家
        /// </summary>
        public void r2b_notify_onMonsterDiedDrops(string instanceId, float x, float y, dynamic items)
        {
            // Drops are keyed by zone instance, not by player, and go to the node at the given
            // coordinates.
            XmdsZoneNode node = getZoneNode(instanceId);

            if (node != null)
            {
                node.Node.AddDropItem(x, y, items);
            }
        }
        #endregion

        #region pick item
        /// <summary>
        /// pick完通知服务器
        /// </summary>
        public void r2b_notify_onFinishPickItem(string playerId, string itemIcon, int quality, int num, int objectId, string instanceId)
        {
            XmdsPlayer player = getPlayer(playerId);

            if (player != null)
            {
                // Only the icon, quality and count are passed on to the node.
                player.Node.FinishPickItem(player, itemIcon, quality, num);
            }
        }
        #endregion

        #region 战斗功能

        /// <summary>
        /// 触发技能功能事件调用
        /// </summary>
        public void r2b_notify_triggrBattleFunction(string playerId, int eventId, int value1, int value2, int value3, int value4, int value5, int value6)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                // The checks and the trigger run later on the player's node. Exceptions are caught
                // and logged inside the task because they could not reach this caller.
                player.Node.QueueTaskAsync(() => {
                    try
                    {
                        if (eventId <= 0)
                        {
                            log.Warn("r2b_notify_triggrBattleFunction 错误事件id:" + playerId + ", " + eventId);
                            return;
                        }
                        // When all six values are zero, the overload that takes the unit as both
                        // source and target is used. For example, eventId 5 with all zeros becomes
                        // TriggrBattleFunction(5, unit, unit). Any non-zero value sends all six
                        // values instead.
                        if (value1 == 0 && value2 == 0 && value3 == 0 && value4 == 0 && value5 == 0 && value6 == 0)
                        {
                            XmdsCommonServer.Plugin.XmdsVirtual unit = player.BindingActor.Virtual as XmdsCommonServer.Plugin.XmdsVirtual;
                            CommonAI.data.BattleFunction.GetInstance().TriggrBattleFunction(eventId, unit, unit);
                        }
                        else
                        {
                            CommonAI.data.BattleFunction.GetInstance().TriggrBattleFunction(eventId, player.BindingActor.Virtual as XmdsCommonServer.Plugin.XmdsVirtual, value1, value2, value3, value4, value5, value6);
                        }
                    }
                    catch (Exception e)
                    {
                        log.Warn("r2b_notify_triggrBattleFunction catch: " + playerId + ", " + eventId + ", 参数："+value1 + ", " + value2+", " + value3+", " + value4 + ", " + value5+", " + value6 + ", e: " + e);
                    }
                });
                
            }
            else
            {
                log.Warn("r2b_notify_triggrBattleFunction player not exists:" + playerId + ", " + eventId);
            }
        }
        #endregion

        /// <summary>
        /// 通知加入单位
        /// </summary>
        public void r2b_notify_addUnits(string instanceId, string propertyData, Action<Int32> cb, Action<Exception> err)
        {
            // propertyData is decoded before the node lookup, so a decoding failure reaches the
            // caller even when the scene does not exist.
            dynamic data = Json.Decode(propertyData);
            // unitId is set only inside the queued task, and cb receives the value from there.
            int unitId = 0;

            XmdsZoneNode node = getZoneNode(instanceId);

            if (node != null)
            {
                // The callback runs inside the queued task, only after the actor has been added
                // and positioned, so the caller learns the id asynchronously.
                node.Node.QueueTaskAsync<CommonAI.Zone.ZoneEditor.EditorScene>((scene) =>
                {
                    int type = data["type"];
                    float x = data["x"];
                    float y = data["y"];

                    CommonAI.Zone.Instance.InstanceUnit actor = new CommonAI.Zone.Instance.InstanceUnit();
                    XmdsCommonServer.Plugin.XmdsUnit vis = new XmdsCommonServer.Plugin.XmdsUnit();
                    // The unit data comes from the unitData field, beside type, x and y.
                    vis.unitData = data["unitData"];
                    // The unit data is reset before UnitId is read from it and before the actor
                    // joins the scene.
                    vis.unitData.ResetComputeJson();
                    actor.Virtual = vis;
                    unitId = vis.unitData.UnitId;
                    // The actor is added to the scene first and positioned afterwards at the
                    // decoded x and y.
                    scene.AddActor(actor);
                    actor.SetPosition(x, y);

                    cb(unitId);
                });
            }
            else
            {
                log.Warn("场景不存在加入单位：" + instanceId + ", " + propertyData);
                // -1 tells the caller that no scene matched instanceId, and it is reported at once
                // rather than from a queued task.
                cb(-1);
            }
        }

        /// <summary>
        /// Forwards a pet follow mode change to the player as an event; nothing happens when the
        /// player is not found.
        /// </summary>
        public void r2b_notify_refreshPlayerPetFollowModeChange(string playerId, int model)
        {
            XmdsPlayer player = getPlayer(playerId);

            if (player != null)
            {
                XmdsCommonServer.Message.PetFollowModeChangeEventR2B evt = new XmdsCommonServer.Message.PetFollowModeChangeEventR2B();
                // model is narrowed to byte and then cast to the follow mode enum; values with no
                // matching member are not rejected here.
                evt.mode = (XmdsCommon.Plugin.XmdsPetConifg.XmdsPetFollowMode)((byte)model);

                player.ReceiveMsgR2B(evt);
            }
        }

        /// <summary>
        /// 通知服务器，玩家客户端完成准备
        /// </summary>
        public void r2b_notify_playerReady(string playerId)
        {
            XmdsPlayer player = getPlayer(playerId);

            if (player != null)
            {
                // The node's OnPlayerReadyR2B handles readiness; a missing player makes this call
                // do nothing.
                player.Node.OnPlayerReadyR2B(player);
            }
        }
    }
}
