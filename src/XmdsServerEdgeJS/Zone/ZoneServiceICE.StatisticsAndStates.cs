/*
 * Handles incoming calls that read or reset per-player combat statistics for an instance, and that
 * push skill, status or paired-state changes onto a player's unit. Each method resolves the
 * instance with getZoneNode and players with getPlayer. It does nothing, or reports failure, when
 * a lookup returns null. The statistics methods walk every connected client of the zone node and
 * return their results through cb. The notify methods return nothing; they dismount the unit
 * before switching it into a new InstanceUnit state.
 */
using CommonAI.Data;
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;
using CommonLang;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using CommonAIServer.Node;
using XmdsCommonServer.Plugin.Units;

namespace XmdsServerEdgeJS.Zone
{
    public partial class ZoneServiceICE : ZoneService
    {
        public void r2b_request_getPlayerStatistic(string instanceId, string playerId, int flag, Action<object> cb, Action<Exception> err)
        {
            // Set only after the try block, so both a failed lookup and a caught exception reach
            // it and cb receives this string instead of a result.
            string error;
            try
            {
                XmdsZoneNode zoneNode = getZoneNode(instanceId);
                // The player is only checked for existence; the statistics below cover every
                // player in the instance, not just this one.
                XmdsPlayer player = getPlayer(playerId);
                if (player != null && zoneNode != null)
                {
                    // Flag 0 resets the statistics and answers cb with null. Any other value
                    // returns the current figures without resetting them.
                    if (flag == 0)
                    {
                        zoneNode.Node.ForEachPlayers(delegate (ZoneNode.PlayerClient client)
                        {
                            InstanceUnit unit = client.Actor;
                            if (unit != null)
                            {
                                // Clients with no Actor are skipped, so their statistics are left
                                // untouched.
                                unit.Statistic.Reset();
                            }
                        });
                        cb.Invoke(null);
                        return;
                    }
                    // Keyed by PlayerUUID. The indexer overwrites rather than throws, so two units
                    // sharing a UUID leave only the last one visited.
                    IDictionary<string, object> statistic = new Dictionary<string, object>();
                    zoneNode.Node.ForEachPlayers(delegate (ZoneNode.PlayerClient client)
                    {
                        InstanceUnit unit = client.Actor;
                        if (unit != null)
                        {
                            statistic[unit.PlayerUUID] = new
                            {
                                totalDamage = unit.Statistic.TotalDamage,
                                totalTreatment = unit.Statistic.TotalHealing,
                                damageSelf = unit.Statistic.SelfDamage
                            };
                        }
                    });
                    cb.Invoke(statistic);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Logging does not end the method; control falls through to the error callback
                // below.
                log.Error("r2b_request_getPlayerStatistic catch: " + playerId + ", " + instanceId + ", " + flag.ToString() + ", " + ex);
            }
            error = "r2b_request_getPlayerStatistic error: " + playerId + ", " + instanceId + ", " + flag.ToString();
            log.Error(error);
            cb.Invoke(error);
        }

        /// <summary>
        /// There is no try/catch here, so an exception thrown while reading statistics propagates
        /// to the caller instead of reaching cb.
        /// </summary>
        public void r2b_request_getInstanceStatistic(string instanceId, Action<object> cb, Action<Exception> err)
        {
            XmdsZoneNode zoneNode = getZoneNode(instanceId);
            if (zoneNode != null)
            {
                IDictionary<string, object> statistic = new Dictionary<string, object>();
                zoneNode.Node.ForEachPlayers(delegate (ZoneNode.PlayerClient client)
                {
                    InstanceUnit unit = client.Actor;
                    if (unit != null)
                    {
                        // Returns more counters than the per-player request: kills of players and
                        // of units, plus death count, but no self damage.
                        statistic[unit.PlayerUUID] = new
                        {
                            totalDamage = unit.Statistic.TotalDamage,
                            totalTreatment = unit.Statistic.TotalHealing,
                            killPlayerAmount = unit.Statistic.KillPlayerCount,
                            killMonsterAmount = unit.Statistic.KillUnitCount,
                            deadAmount = unit.Statistic.DeadCount
                        };
                    }
                });
                cb.Invoke(statistic);
                return;
            }
            log.Error("r2b_request_getInstanceStatistic: InstanceNotExistException: instanceId =" + instanceId);
            // A missing instance is answered with null rather than an error string, unlike the
            // per-player request.
            cb.Invoke(null);
        }

        public void r2b_notify_playerChangeSkill(string playerId, int oldSkillID, int newSkillID, dynamic data)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                // The as cast yields null for any instance player that is not an
                // XmdsInstancePlayer, and the notification is then dropped silently.
                XmdsInstancePlayer instancePlayer = player.getInstancePlayer() as XmdsInstancePlayer;
                if (instancePlayer == null)
                {
                    return;
                }
                // When data is null, PlayerChangeSkill receives a null level record.
                SkillLevelData skillData = null;
                if (data != null)
                {
                    skillData = new SkillLevelData();
                    skillData.SkillLevel = data.level;
                    // data is dynamic, so talentLevel must have at least three entries; otherwise
                    // the indexing fails at run time.
                    skillData.TalentSkillLevel1 = data.talentLevel[0];
                    skillData.TalentSkillLevel2 = data.talentLevel[1];
                    skillData.TalentSkillLevel3 = data.talentLevel[2];
                    skillData.skillType = (XmdsSkillType)data.skillType;
                }
                instancePlayer.PlayerChangeSkill(oldSkillID, newSkillID, skillData);
            }
        }

        public void r2b_notify_changePlayerStatus(string instanceId, string playerId, byte status, int time)
        {
            // Only statuses 16, 19, 1, 12 and 102 are handled; anything else returns before any
            // lookup.
            if (status != 16 && status != 19 && status != 1 && status != 12 && status != 102)
            {
                return;
            }
            // The zone node is used only as an existence check; the state change is applied to the
            // player's own instance player.
            XmdsZoneNode zoneNode = getZoneNode(instanceId);
            if (zoneNode == null)
            {
                return;
            }
            XmdsPlayer player = getPlayer(playerId);
            if (player == null)
            {
                return;
            }
            InstancePlayer instancePlayer = player.getInstancePlayer();
            if (instancePlayer == null)
            {
                return;
            }
            if (status == 16)
            {
                instancePlayer.Virtual.TakeOffMount();
                instancePlayer.changeState(new InstanceUnit.StateDaZuo(instancePlayer, time), false);
            }
            else if (status == 102)
            {
                // Status 102 applies only when the battle status is at or below Idle and the
                // current action is neither Normal nor Idle; otherwise nothing happens.
                if (instancePlayer.Virtual.GetBattleStatus() <= BattleStatus.Idle && instancePlayer.CurrentActionStatus != UnitActionStatus.Normal && instancePlayer.CurrentActionStatus != UnitActionStatus.Idle)
                {
                    instancePlayer.Virtual.TakeOffMount();
                    instancePlayer.changeState(new InstanceUnit.StateDaZuoRecoveryAttr(instancePlayer, time), false);
                }
            }
            else if (status == 19)
            {
                instancePlayer.Virtual.TakeOffMount();
                instancePlayer.changeState(new InstanceUnit.StateClearYaoQi(instancePlayer), false);
            }
            else if (status == 1)
            {
                if (instancePlayer.CurrentActionStatus == UnitActionStatus.Attack || instancePlayer.CurrentActionStatus == UnitActionStatus.UseSkill || instancePlayer.CurrentActionStatus == UnitActionStatus.AttackEvent || instancePlayer.CurrentActionStatus == UnitActionStatus.Normal)
                {
                    // Status 1 does not set a new state; it marks the current one for removal when
                    // the unit is attacking, using a skill, in an attack event or Normal.
                    instancePlayer.CurrentState.MarkRemove();
                }
            }
            else if (status == 12)
            {
                instancePlayer.Virtual.TakeOffMount();
                instancePlayer.changeState(new InstanceUnit.StateDuJie(instancePlayer), false);
            }
        }

        public void r2b_notify_playerChuanGong(string instanceId, string playerIdA, string playerIdB)
        {
            XmdsZoneNode zoneNode = getZoneNode(instanceId);
            if (zoneNode == null)
            {
                return;
            }
            XmdsPlayer playerA = getPlayer(playerIdA);
            XmdsPlayer playerB = getPlayer(playerIdB);
            if (playerA == null || playerB == null)
            {
                return;
            }
            InstancePlayer instancePlayerA = playerA.getInstancePlayer();
            InstancePlayer instancePlayerB = playerB.getInstancePlayer();
            if (instancePlayerA == null || instancePlayerB == null)
            {
                return;
            }
            // Both units are dismounted and put into their paired states before B is moved.
            instancePlayerA.Virtual.TakeOffMount();
            instancePlayerB.Virtual.TakeOffMount();
            instancePlayerA.changeState(new InstanceUnit.StateChuanGongA(instancePlayerA), false);
            instancePlayerB.changeState(new InstanceUnit.StateChuanGongB(instancePlayerB), false);
            // B is turned to the same direction as A, not toward A.
            instancePlayerB.faceTo(instancePlayerA.Direction);
            // Direction is used as an angle in radians. B is placed 2 units from A along that
            // direction; for Direction 0, dx = 2 and dy = 0, so B lands at (A.X + 2, A.Y).
            float dx = (float)(2f * Math.Cos(instancePlayerA.Direction));
            float dy = (float)(2f * Math.Sin(instancePlayerA.Direction));
            instancePlayerB.setPos(instancePlayerA.X + dx, instancePlayerA.Y + dy, false);
        }
    }
}
