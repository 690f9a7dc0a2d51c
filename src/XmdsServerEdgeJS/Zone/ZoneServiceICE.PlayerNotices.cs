/*
 * Forwards notifications about one player, named by id, into that player's zone state. Each
 * handler looks the player up with getPlayer, does nothing if the id is unknown, and otherwise
 * builds an event from the arguments and delivers it, usually through ReceiveMsgR2B. Arguments
 * typed dynamic are cast to concrete enums and numbers, so a missing or unconvertible member fails
 * at runtime binding. Only the PK mode handler answers its caller, through a callback.
 */
using CommonAI.Data;
using System;
using System.Collections.Generic;
using XmdsCommon.Message;
using XmdsCommon.Plugin;
using XmdsCommonServer.Message;
using XmdsCommonServer.Plugin;

namespace XmdsServerEdgeJS.Zone
{
    public partial class ZoneServiceICE : ZoneService
    {
        public void r2b_notify_refreshPlayerPetPropertyChange(string playerId, dynamic propertyData)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                PetPropertyChangeEventR2B evt = new PetPropertyChangeEventR2B();
                PropertyChangeEventR2B propertyChange = new PropertyChangeEventR2B();
                // Every member of propertyData is cast before ReceiveMsgR2B runs, so a bad field
                // throws and no event is delivered.
                propertyChange.ChangeType = (PropertyChangeEventR2B.PropertyChangeType)propertyData.changeType;
                propertyChange.ChangeValue = (int)propertyData.value;
                propertyChange.ChangeValueType = (PropertyChangeEventR2B.ValueType)propertyData.valueType;
                propertyChange.Duration = (int)propertyData.duration;
                propertyChange.TimestampMS = (long)propertyData.timestamp;
                evt.Order = propertyChange;
                player.ReceiveMsgR2B(evt);
            }
        }
        /// <summary>
        /// Serves two requests. With isLook true it only reads the state: it reports 1 when the
        /// bound actor is active and in PVP, and 0 otherwise. With isLook false it applies the mode
        /// from model and reports 0.
        /// </summary>
        public void r2b_notify_refreshPlayerPKMode(string playerId, bool isLook, dynamic model, System.Action<int> cb, System.Action<Exception> err)
        {
            int pkMode = 0;
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                if (isLook)
                {
                    // BindingActor and IsActive are checked before Virtual is touched, so an
                    // unbound or inactive actor gives 0 instead of throwing.
                    if (player.BindingActor != null && player.BindingActor.IsActive && player.BindingActor.Virtual.IsInPVP())
                    {
                        pkMode = 1;
                    }
                    else
                    {
                        pkMode = 0;
                    }
                    if (pkMode == 1)
                    {
                        // Reaching this point means the check above passed, so BindingActor is
                        // non-null. The warning records the player UUID, the scene id, the hate
                        // info and the player who triggered PVP.
                        XmdsVirtual xmdsVirtual = player.BindingActor.Virtual as XmdsVirtual;
                        log.Warn("PVP状态下传送1：" + xmdsVirtual.mUnit.PlayerUUID + ", 场景ID: " + xmdsVirtual.mUnit.Parent.GetSceneID().ToString() + ", hateInfo:" + xmdsVirtual.GetHateSystem().GetHatePlayerInfo() + ", 触发PVP玩家：" + xmdsVirtual.mPvpTriggerPlayerId);
                    }
                }
                else
                {
                    PlayerPKModeChangeEventR2B evt = new PlayerPKModeChangeEventR2B();
                    // model must convert to a PKMode value, or runtime binding throws before the
                    // event is sent.
                    evt.CurPKMode = (PKMode)model;
                    player.ReceiveMsgR2B(evt);
                }
            }
            // This runs on every path, including an unknown player id, so the caller always gets
            // an answer. That answer is 0 unless the look path found the player in PVP.
            cb(pkMode);
        }
        public void r2b_notify_refreshPlayerPKValue(string playerId, int value)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                PlayerPKValueChangeEventR2B evt = new PlayerPKValueChangeEventR2B();
                evt.ChangeValue = value;
                player.ReceiveMsgR2B(evt);
            }
        }
        public void r2b_notify_refreshPlayerPKLevel(string playerId, dynamic level)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                PlayerPKLevelChangeEventR2B evt = new PlayerPKLevelChangeEventR2B();
                // level is cast to the PKLevel enum in the same way that model becomes a PKMode.
                evt.CurPKLv = (PKLevel)level;
                player.ReceiveMsgR2B(evt);
            }
        }
        public void r2b_notify_refreshPlayerTeamData(string playerId, List<string> uuidList)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                TeamInfoEventR2B evt = new TeamInfoEventR2B();
                evt.UUIDList = uuidList;
                // Team membership goes through the node's handler rather than the player's message
                // queue, and the player object is passed with the event.
                player.Node.OnPlayerReviveTeamInfoEventR2B(player, evt);
            }
        }
        public void r2b_notify_refreshPlayerRemainBagCountData(string playerId,int remainCount)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                SyncPlayerInventorySizeEventR2B evt = new SyncPlayerInventorySizeEventR2B();
                // The remaining bag count is sent as Size, with no range check.
                evt.Size = remainCount;
                player.ReceiveMsgR2B(evt);
            }
        }
        public void r2b_notify_refreshPlayerRemainTeamBagCountData(string playerId,int remainCount)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                TeamInventorySizeChangeEventR2B evt = new TeamInventorySizeChangeEventR2B();
                evt.size = remainCount;
                player.ReceiveMsgR2B(evt);
            }
        }
        public void r2b_notify_refreshPlayerBattleEffect(string playerId, dynamic effects)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                // The dynamic effects become a unit property set, which is wrapped in a B2C event
                // but still delivered through ReceiveMsgR2B.
                XmdsUnitProp xmdsUnitProp = XmdsPlayerUtil.instance().createXmdsUnitProp(effects, playerId);
                XmdsUnitPropEventB2C evt = new XmdsUnitPropEventB2C(xmdsUnitProp);
                player.ReceiveMsgR2B(evt);
            }
        }

        /// <summary>
        /// Builds the list of online players to notify, skipping any id that getPlayer cannot
        /// resolve. Only the case-sensitive key "hp" has an effect, adding value through the node;
        /// any other key does nothing.
        /// </summary>
        public void r2b_notify_addPlayerAtt(List<string> notifyPlayerIds, string playerId, string key, int value)
        {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null)
            {
                List<XmdsServerNode.Node.Interface.IPlayer> players = new List<XmdsServerNode.Node.Interface.IPlayer>();
                foreach (string item in notifyPlayerIds)
                {
                    XmdsPlayer playerItem = getPlayer(item);
                    if(playerItem != null)
                    {
                        players.Add(playerItem);
                    }
                }
                if (key.Equals("hp"))
                {
                    player.Node.OnPlayerAddHPByItem(players, player, value);
                }

            }
        }

    }
}
