/*
 * Wraps one ServerZoneNode as a single running map instance, tagged with an instance ID and bound
 * to a game server. Start decodes a JSON settings string, starts the node and then hooks four zone
 * events. Stop unhooks those events again. The hooked handlers decide whether a player may pick up
 * task items, and turn pickups and zone messages into anonymous objects sent to the game server as
 * areaEvent or playerEvent. Spawn-point lookups are built once from the scene's transport
 * decorations and cached under a lock on this object.
 */
using System;
using System.Collections.Generic;
using CommonLang.Log;
using CommonLang;
using CommonLang.Vector;
using CommonAI.Data;
using CommonAI.Zone;
using XmdsCommonServer.Plugin.Units;
using XmdsCommon.Plugin;
using XmdsCommon.EditorData;
using XmdsCommon.Message;
using CommonAI.Zone.Helper;
using XmdsServerNode.Node;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneServer;
using CommonAI;

namespace XmdsServerEdgeJS.Zone
{
    public class XmdsZoneNode
    {
        private readonly Logger log;
        private readonly ZoneService service;
        private readonly string instanceID;

        public string InstanceID
        {
            get { return instanceID; }
        }// 该地图的ID

        private readonly ServerZoneNode node;
        public ServerZoneNode Node
        {
            get { return node; }
        }

        public void SendToGameServer(string name, object param)
        {
            node.SendToGameServer(name, param);
        }

        public string GetBindGameSrvId()
        {
            return node.GetBindGameSrvId();
        }

        internal XmdsZoneNode(ZoneService svc, string instanceId, string gameServerId)
        {
            // The logger name carries the instance ID, so log lines from different instances can
            // be told apart.
            log = LoggerFactory.GetLogger(string.Format("XmdsZoneNode-{0}", instanceId));
            service = svc;
            instanceID = instanceId;
            // The node is created here but does nothing until Start is called. Its Zone property
            // is only read after node.Start.
            node = new ServerZoneNode(gameServerId);
        }

        internal void Start(int mapTemplateId, string data, Action<XmdsZoneNode> started)
        {
            // Json.Decode gives a dynamic object. The null checks below treat any key that is
            // absent as its default value, while keys that are cast without a check must be
            // present.
            dynamic args = System.Web.Helpers.Json.Decode(data);
            string monsterHard = (string)args.monsterHard;
            byte sceneType = (byte)args.sceneType;
            byte areaType = (byte)args.areaType;
            int averageLevel = Convert.ToInt32(args.averageLevel);
            double propRatio = 0;
            double floorRatio = 0;
            // The two ratios are read only when averageLevel is positive; otherwise both stay 0.
            // For example, averageLevel 0 leaves propRatio and floorRatio at 0 even if the JSON
            // carries them.
            if (averageLevel > 0)
            {
                propRatio = Convert.ToDouble(args.propRatio);
                floorRatio = Convert.ToDouble(args.floorRatio);
            }
            // A missing isTeam gives false. The value is passed to node.Start as the
            // second-to-last argument.
            bool usespaceDiv = args.isTeam == null ? false : (bool)args.isTeam;
            // Riding is allowed unless the JSON explicitly supplies canRiding.
            bool isCanRiding = true;
            if (args.canRiding != null)
            {
                isCanRiding = args.canRiding;
            }
            // The three kill settings each fall back to 0 when their key is absent.
            int killInterval = 0;
            if (args.killInterval != null)
            {
                killInterval = (int)args.killInterval;
            }
            int killFullNum = 0;
            if (args.killFullNum != null)
            {
                killFullNum = (int)args.killFullNum;
            }
            int killFullCollSec = 0;
            if (args.killFullCollSec != null)
            {
                killFullCollSec = (int)args.killFullCollSec;
            }
            GSCreateAreaData createAreaData = new GSCreateAreaData();
            // value1 and value2 fall back to 0 when absent, then travel to the node inside
            // GSCreateAreaData.
            createAreaData.value1 = args.value1 != null ? (int)args.value1 : 0;
            createAreaData.value2 = args.value2 != null ? (int)args.value2 : 0;

            // The handler is registered before node.Start, so the start notification reaches the
            // caller's callback with this wrapper.
            node.OnZoneStart += delegate (CommonAIServer.Node.BaseZoneNode z)
            {
                started(this);
            };
            // allowAutoGuard is cast straight to byte and calPKValue, monsterHard and usespaceDiv
            // are read directly from the JSON, so these keys are expected in the data.
            node.Start(instanceID, mapTemplateId, args.monsterHard, (byte)args.allowAutoGuard, args.calPKValue, averageLevel, floorRatio, propRatio, killInterval, killFullNum, killFullCollSec, args.usespaceDiv, (SceneType)sceneType, createAreaData, (XmdsConstConfig.AreaType)areaType, usespaceDiv, isCanRiding);
            ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnUnitGotInstanceItem += zone_onUnitGotInstanceItem;
            ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnUnitPickUnit += zone_onUnitPickUnit;
            ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnSendMessageToGS += zone_onSendMessageToGS;
            ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnTryPickItem += zone_onTryPickItem;
        }
       
        internal void Stop(Action<XmdsZoneNode> stopped)
        {

            // An already disposed node has nothing to stop, so the callback runs immediately.
            if (node.IsDisposed)
            {
                stopped(this);
            }
            else
            {
                // Otherwise the callback is tied to the node's stop event and runs when that event
                // fires.
                node.OnZoneStop += delegate (CommonAIServer.Node.BaseZoneNode z)
                {
                    stopped(this);
                };
                node.Stop();
            }

            // The handlers are detached after the stop request, so the zone stops calling back
            // into this wrapper. The null checks skip this when the zone was never created.
            if (node != null && node.Zone != null)
            {
                ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnUnitGotInstanceItem -= zone_onUnitGotInstanceItem;
                ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnUnitPickUnit -= zone_onUnitPickUnit;
                ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnSendMessageToGS -= zone_onSendMessageToGS;
                ((CommonAI.Zone.Instance.InstanceZone)node.Zone).OnTryPickItem -= zone_onTryPickItem;
            }
        }

        /// <summary>
        /// Looks up a spawn position. A decoration name given as pointId wins over the target area
        /// ID, and (0,0) is returned when neither matches.
        /// </summary>
        public TVector2 r2b_get_getBornPlace(int areaId, string pointId)
        {
            // The lock keeps two callers from building the lazy caches at the same time.
            lock (this)
            {
                TVector2 pos;
                if (_BornPlace == null)
                {
                    _BornPlace = new HashMap<int, TVector2>();
                    _BornPlaceExt = new HashMap<string, TVector2>();

                    List<DecorationData> decs = Node.SceneData.Decorations;
                    foreach (DecorationData dec in decs)
                    {
                        foreach (AbilityData ad in dec.Abilities)
                        {
                            XmdsSceneTransportAbilityData ta = ad as XmdsSceneTransportAbilityData;
                            if (ta != null)
                            {
                                if (!string.IsNullOrEmpty(ta.NextScenePosition))
                                {
                                    // NextScenePosition is expected as "x,y". For example,
                                    // "12.5,30" becomes TVector2(12.5, 30), which is stored under
                                    // both the target scene ID and the decoration name.
                                    string[] pnt_str = ta.NextScenePosition.Split(',');
                                    TVector2 pnt = new TVector2(System.Convert.ToSingle(pnt_str[0]), System.Convert.ToSingle(pnt_str[1]));
                                    _BornPlace.Put(ta.NextSceneID, pnt);
                                    _BornPlaceExt.Put(dec.Name, pnt);
                                }
                            }
                        }
                    }
                }
                // A null pointId skips the name lookup and goes straight to the area ID.
                if (pointId != null && _BornPlaceExt.TryGetValue(pointId, out pos))
                {
                    return pos;
                }
                if (_BornPlace.TryGetValue(areaId, out pos))
                {
                    return pos;
                }
                return new TVector2(0, 0);
            }
        }


        private long continueKillsValidTime = 0;
        
        private HashMap<int, TVector2> _BornPlace = null;
        /// <summary>
        /// 如果游戏中地图里的地表物的名字不为null，则记录XsceneTransport对应的nextScenePosition
        /// </summary>
        private HashMap<string, TVector2> _BornPlaceExt = null;

        // 判断拾取条件
        private bool zone_onTryPickItem(CommonAI.Zone.Instance.InstanceZone zone, CommonAI.Zone.Instance.InstanceUnit unit, CommonAI.Zone.Instance.InstanceItem item)
        {
            // A unit that is not an XmdsInstancePlayer, or an item without XmdsItemProperties, may
            // always pick.
            XmdsInstancePlayer player = unit as XmdsInstancePlayer;
            XmdsItemProperties props = item.Info.Properties as XmdsItemProperties;
            if (player != null && props != null)
            {
                // A task item may be picked only while some quest still needs it. For example, an
                // incomplete quest of type 3 whose target is 1001 allows an item with template
                // 1001, and no such quest gives false.
                if (props.IsTaskItem)
                {
                    List<QuestData> quests = player.GetQuests();
                    for (int i = 0; i < quests.Count; i++)
                    {
                        QuestData q = quests[i];
                        int taskType = XmdsQuestData.GetTaskType(q);
                        int targetId = XmdsQuestData.GetTargetID(q);
                        bool targetComplete = XmdsQuestData.IsTargetComplete(q);
                        if (!targetComplete && taskType == 3 && targetId == item.Info.TemplateID)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                return true;
            }
            return true;
        }
        /// <summary>
        /// A message raised by the zone is passed on as an areaEvent, tagged with the zone UUID so
        /// the game server knows which instance sent it.
        /// </summary>
        private void zone_onSendMessageToGS(CommonAI.Zone.Instance.InstanceZone zone, SendMessageB2R e)
        {
            var data = new
            {
                instanceId = zone.UUID,
                obj = "message",
                message = e.Message
            };
            node.SendToGameServer(EventType.areaEvent.ToString(), data);
        }
        void zone_onUnitPickUnit(CommonAI.Zone.Instance.InstanceZone zone, CommonAI.Zone.Instance.InstanceUnit obj, CommonAI.Zone.Instance.InstanceUnit pickable)
        {
            // Only players are reported. The event carries the picked unit's template and the
            // picker's own coordinates.
            if (obj is CommonAI.Zone.Instance.InstancePlayer)
            {
                string pid = ((CommonAI.Zone.Instance.InstancePlayer)obj).PlayerUUID;
                var data = new
                {
                    obj = "interActiveItem",
                    uuid = pid,
                    templateId = pickable.Info.TemplateID,
                    clientpx = obj.X,
                    clientpy = obj.Y
                };
                node.SendToGameServer(EventType.playerEvent.ToString(), data);
            }
        }
        /// <summary>
        /// Reports an item pickup to the game server. An item whose sync info carries DropItem data
        /// is sent as a "pickItem" area event. Any other item is sent as an "interActiveItem"
        /// player event with the item's position and pick-all flag. A unit that is not a player
        /// reports nothing.
        /// </summary>
        void zone_onUnitGotInstanceItem(CommonAI.Zone.Instance.InstanceZone zone, CommonAI.Zone.Instance.InstanceUnit unit, CommonAI.Zone.Instance.InstanceItem item)
        {
            CommonAI.Zone.Instance.InstancePlayer player = unit as CommonAI.Zone.Instance.InstancePlayer;
            if (player == null)
            {
                return;
            }
            string pid = player.PlayerUUID;
            XmdsDropableInstanceItem dropItem = item as XmdsDropableInstanceItem;
            XmdsItemProperties props = dropItem.Info.Properties as XmdsItemProperties;
            // The item's sync data decides the branch: DropItem ext data gives the area event, and
            // anything else gives the player event.
            DropItem di = dropItem.GenSyncInfo(false).ExtData as DropItem;
            if (di != null)
            {
                var data = new
                {
                    obj = "pickItem",
                    instanceId = zone.UUID,
                    uuid = pid,
                    id = di.ObjID,
                    isGuard = player.IsGuard,
                    itemtTplId = item.Info.ID
                };
                node.SendToGameServer(EventType.areaEvent.ToString(), data);
            }
            else
            {
                // Unlike zone_onUnitPickUnit, the coordinates reported here are the item's
                // position, not the player's.
                var data = new
                {
                    obj = "interActiveItem",
                    uuid = pid,
                    templateId = item.Info.TemplateID,
                    id = dropItem.ID,
                    itemType = props.ItemType,
                    isPickAll = item.IsPickAll(),
                    clientpx = dropItem.X,
                    clientpy = dropItem.Y
                };
                node.SendToGameServer(EventType.playerEvent.ToString(),data);

            }
        }
    }
}
