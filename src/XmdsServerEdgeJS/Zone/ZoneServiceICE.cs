/*
 * Delivers notifications sent to the battle server (the r2b_notify_* entry points) as messages to
 * players or to the service. Most methods find the player with getPlayer and do nothing if the id
 * is unknown. Otherwise they build an event from dynamic or typed input and pass it to
 * ReceiveMsgR2B. The pet data method also reports the pet's current HP through a callback.
 */
using CommonAI.Zone.Helper;
using CommonAI.Zone.Instance;
using CommonAIServer;
using System;
using System.Collections.Generic;
using XmdsCommon.Message;
using XmdsCommon.Plugin;
using XmdsCommonServer.Message;
using XmdsServerNode.Node.R2bNotify;
using static XmdsCommon.Message.XmdsUnitBaseInfoEventB2C;

namespace XmdsServerEdgeJS.Zone {
    public partial class ZoneServiceICE : ZoneService {
        public static ZoneServiceICE InstanceICE { get; private set; }
        public ZoneServiceICE() {
            // Each construction overwrites the static property, so InstanceICE refers to the most
            // recently created service.
            InstanceICE = this;
        }

        public void r2b_notify_notifyBattleServer(string instanceId, string name, dynamic param) {
            // An unrecognised name yields null and the notification is dropped; otherwise the
            // dynamic param's values are copied onto the message before it is forwarded.
            R2BNotifyMessage r2bNotifyMessage = R2bNotifyManager.GetR2bNotifyMessage(name);
            if (r2bNotifyMessage != null) {
                ServerUtils.DynamicToObject(param, r2bNotifyMessage);
                notifyBattleServer(instanceId, r2bNotifyMessage);
            }
        }

        public void r2b_notify_refreshPlayerBasicData(string playerId, dynamic basic) {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null) {
                // The dynamic basic data is converted to a typed base info and wrapped in a
                // client-bound event.
                XmdsCommon.Plugin.XmdsUnitBaseInfo basicData = XmdsPlayerUtil.instance().createXmdsUnitBaseInfo(basic);
                XmdsUnitBaseInfoEventB2C b2CEvent = new XmdsUnitBaseInfoEventB2C(basicData);
                player.ReceiveMsgR2B(b2CEvent);
            }
        }

        /// <summary>
        /// 刷新玩家属性变更
        /// </summary>
        public void r2b_notify_refreshPlayerPropertyChange(string playerId, int changeType, int valueType, int value, int duration, long timestamp) {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null) {
                PropertyChangeEventR2B evt = new PropertyChangeEventR2B();
                // The int is truncated to a byte before the enum cast, so 257 becomes 1.
                evt.ChangeType = (PropertyChangeEventR2B.PropertyChangeType)((byte)changeType);
                evt.ChangeValueType = (PropertyChangeEventR2B.ValueType)((byte)valueType);
                evt.ChangeValue = value;
                evt.Duration = duration;
                // TimestampMS holds an expiry time, not the send time: with a current time of 1000
                // ms and a duration of 5000, it becomes 6000.
                evt.TimestampMS = CommonLang.TimeUtil.GetTimestampMS() + evt.Duration;
                player.ReceiveMsgR2B(evt);
            }
        }

        /// <summary>
        /// 刷新玩家宠物信息变更
        /// </summary>
        public void r2b_notify_refreshPlayerPetBaseInfoChange(string playerId, dynamic propertyData) {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null) {
                PetBaseInfoChangeEventR2B evt = new PetBaseInfoChangeEventR2B();
                evt.BaseInfo = XmdsPlayerUtil.instance().createPetBaseData(propertyData);
                player.ReceiveMsgR2B(evt);
            }
        }

        /// <summary>
        /// 刷新玩家宠物数据变更
        /// </summary>
        public void r2b_notify_refreshPlayerPetDataChange(string playerId, int type, PetDataChangeEventR2B r2b, Action<int> cb, Action<Exception> err) {
            // hp stays 0 when the player, its binding, or its pet is missing.
            int hp = 0;
            XmdsPlayer player = getPlayer(playerId);
            if (player != null) {
                player.ReceiveMsgR2B(r2b);
                if (player.BindingObject != null && player.BindingObject.BindingActor != null) {
                    // This cast throws if the bound actor's Virtual is not an XmdsVirtual_Player.
                    XmdsCommonServer.Plugin.XmdsVirtual_Player virtualPlayer = (XmdsCommonServer.Plugin.XmdsVirtual_Player)player.BindingObject.BindingActor.Virtual;
                    if (virtualPlayer != null && virtualPlayer.GetPet() != null) {
                        hp = virtualPlayer.GetPet().mUnit.CurrentHP;
                    }
                }
            }
            // cb runs once on every path, even for an unknown player, so callers always get a
            // value.
            cb(hp);
        }

        /// <summary>
        /// 刷新玩家宠物技能变更
        /// </summary>
        public void r2b_notify_refreshPlayerPetSkillChange(string playerId, int type, dynamic propertyData) {
            XmdsPlayer player = getPlayer(playerId);
            if (player != null) {
                PetSkillChangeEventR2B evt = new PetSkillChangeEventR2B();
                //技能信息
                List<GameSkill> skills = new List<GameSkill>();
                // Each element must expose id, level, type and a talentLevel with at least three
                // entries, or dynamic binding or indexing throws at runtime.
                foreach (dynamic s in propertyData) {
                    GameSkill cur = new GameSkill();
                    cur.SkillID = (int)s.id;
                    cur.SkillLevel = (int)s.level;
                    cur.SkillType = (XmdsSkillType)s.type;
                    cur.TalentSkillLevel1 = (int)s.talentLevel[0];
                    cur.TalentSkillLevel2 = (int)s.talentLevel[1];
                    cur.TalentSkillLevel3 = (int)s.talentLevel[2];
                    skills.Add(cur);
                }
                // The operation code is truncated to a byte and cast to the player skill enum,
                // which is shared with pet skill events.
                evt.OperateID = (PlayerSkillChangeEventR2B.SkillOperate)((byte)type);//宠物技能操作类型
                evt.SkillList = skills;
                player.ReceiveMsgR2B(evt);
            }
        }
    }
}
