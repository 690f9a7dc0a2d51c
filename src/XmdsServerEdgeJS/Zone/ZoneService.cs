/*
 * Implements the Pomelo.IZone host interface, which runs battle zone instances and the players
 * inside them. Start loads data through a ZoneNodeManager and starts two timers: one samples
 * process private memory and the other writes periodic monitor records. Stop tears everything
 * down. CreateZone registers an XmdsZoneNode by instance id, PlayerEnter binds an XmdsPlayer to
 * such a node by player id, and later traffic and network state changes are routed to the player's
 * node through that player entry. Both maps are shared across threads, and CreateZone and
 * PlayerEnter refuse work once the sampled memory exceeds the configured limit.
 */
using CommonAI;
using CommonAI.ZoneServer.JSGModule;
using CommonLang;
using CommonLang.Concurrent;
using CommonLang.Log;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Dynamic;
using System.Threading;
using System.Web.Helpers;
using XmdsCommon.Plugin;
using XmdsCommonServer.Plugin;
using XmdsServerNode.Node;
using XmdsServerNode.Node.Interface;
using XmdsServerNode.Node.R2bNotify;

namespace XmdsServerEdgeJS.Zone
{
    /// <summary>
    /// The constructor is protected, so a subclass is what gets created, and that instance becomes
    /// the process-wide Instance.
    /// </summary>
    public abstract class ZoneService : Pomelo.IZone
    {
        /// <summary>
        /// Set on each constructor call, so it refers to the most recently constructed service.
        /// </summary>
        public static ZoneService Instance { get; private set; }

        protected Logger log = LoggerFactory.GetLogger(typeof(ZoneService).Name);
        /// <summary>
        /// Receives the structured records from updateLog and from the create, destroy, enter and
        /// leave callbacks, kept apart from the general log.
        /// </summary>
        protected Logger monitorLog = LoggerFactory.GetLogger("monitor");

        /// <summary>
        /// Created and initialised in Start and set to null in Stop; Stop tests it for null to tell
        /// whether teardown is still needed.
        /// </summary>
        private ZoneNodeManager zoneNodeManager;

        /// <summary>
        /// Built in Start from the templates the manager loads, and cleared in Stop.
        /// </summary>
        private BattleCodec codec;

        /// <summary>
        /// systemUpdateTimer refreshes privateMemoryMB and logUpdateTimer writes monitor records;
        /// both are created in Start and disposed in Stop.
        /// </summary>
        private Timer systemUpdateTimer;
        private Timer logUpdateTimer;
        /// <summary>
        /// Returned to the caller by RegisterGameServer when registration is accepted.
        /// </summary>
        private static readonly string S_BSVersion = "1.0.1";

        //当期进程内存
        private AtomicLong privateMemoryMB = new AtomicLong(0);

        /// <summary>
        /// Passed into ZoneNodeManager.Init in Start and disposed in Stop before the manager shuts
        /// down.
        /// </summary>
        protected XmdsServerProxy b2r_proxy = new XmdsServerProxy();

        /// <summary>
        /// Zone nodes keyed by instance id and players keyed by player id; every access in this
        /// class sits inside a lock on the map itself.
        /// </summary>
        private HashMap<string, XmdsZoneNode> nodes = new HashMap<string, XmdsZoneNode>();
        private HashMap<string, XmdsPlayer> players = new HashMap<string, XmdsPlayer>();

        protected ZoneService()
        {
            // Memory is sampled once here so ProcessPrivateMemoryMB holds a real value even before
            // Start creates its timer.
            Instance = this;

            updatePrivateMemory(null);
        }

        /// <summary>
        /// Counts are read under the map locks, so each is a snapshot that may change right after
        /// it is returned.
        /// </summary>
        public int PlayerCount
        {
            get
            {
                lock (players)
                {
                    return players.Count;
                }
            }
        }

        public int ZoneNodeCount
        {
            get
            {
                lock (nodes)
                {
                    return nodes.Count;
                }
            }
        }

        /// <summary>
        /// Returns the last sampled value rather than measuring on read; once Start has run it is
        /// at most about ten seconds old.
        /// </summary>
        public long ProcessPrivateMemoryMB
        {
            get
            {
                return privateMemoryMB.Value;
            }
        }

        /// <summary>
        /// Returns null when no player is registered under the id.
        /// </summary>
        public XmdsPlayer getPlayer(string playerID)
        {
            lock (players)
            {
                return players.Get(playerID);
            }
        }

        protected XmdsZoneNode getZoneNode(string instanceID)
        {
            lock (nodes)
            {
                return nodes.Get(instanceID);
            }
        }

        /// <summary>
        /// Routes a message from the game server to the zone running instanceId; if no such node
        /// exists, the message is dropped without logging.
        /// </summary>
        protected void notifyBattleServer(string instanceId, R2BNotifyMessage param)
        {
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node != null)
            {
                // Trigger events are repacked into a SendMessageR2B carrying the message and the
                // trigger units; every other message type applies itself to the zone through
                // OnHandle.
                TriggerEventR2B triggerEvent = param as TriggerEventR2B;
                if (triggerEvent != null)
                {
                    ((CommonAI.Zone.Instance.InstanceZone)node.Node.Zone).RecvMessageFromGameServer(new CommonAI.ZoneServer.SendMessageR2B()
                    {
                        Message = triggerEvent.message,
                        TriggerUnits = triggerEvent.TriggerUnits
                    });
                }
                else
                {
                    param.OnHandle((CommonAI.Zone.Instance.InstanceZone) node.Node.Zone);
                }
            }
        }

        private void updatePrivateMemory(object state)
        {
            // Converts bytes to megabytes by integer division, which truncates: 3,221,225,472
            // bytes gives 3072, and 3,222,000,000 bytes also gives 3072.
            long size = Process.GetCurrentProcess().PrivateMemorySize64 / 1024 / 1024;
            privateMemoryMB.Value = size;
        }

        private void updateLog(object state)
        {
            // Builds a dynamic record of counters; each pair is written as active/allocated, so 12
            // active zones out of 40 allocated give "12/40".
            dynamic monitor = new ExpandoObject();
            monitor.Type = "monitor";
            monitor.Object = CommonAI.Zone.Instance.InstanceZoneObject.ActiveObjectCount + "/" + CommonAI.Zone.Instance.InstanceZoneObject.AllocObjectCount;
            monitor.Zone = CommonAI.Zone.Instance.InstanceZone.ActiveZoneCount + "/" + CommonAI.Zone.Instance.InstanceZone.AllocZoneCount;
            monitor.Node = ZoneNodeCount;
            monitor.Player = PlayerCount;
            monitor.Memory_MB = ProcessPrivateMemoryMB;
            monitor.Pool = ObjectPoolStatus.TotalActive + "/" + ObjectPoolStatus.TotalCount;
            monitorLog.Debug(monitor);
            // Per-scene details are printed only when the profile switch allows it, because
            // printing them walks every node under the nodes lock.
            if (JSGServerProfile.CheckPrintAllData())
            {
                PrintAllSceneInfo();
            }
        }

        private void PrintAllSceneInfo()
        {
            lock (nodes)
            {
                // Iterates a copy of the values while holding the lock; each node has its own try
                // block, so one failing node does not stop the report for the rest.
                foreach (XmdsZoneNode zoneNode in new List<XmdsZoneNode>(nodes.Values))
                {
                    try
                    {
                        // A scene whose object map is null is reported as destroyed instead of
                        // having its counters read.
                        string msg = zoneNode.Node.Zone.IsObjectMapNull() ? ", 场景已销毁：" : ", units=" + zoneNode.Node.Zone.AllUnitsCount + ", spells=" + zoneNode.Node.Zone.AllSpellsCount + ", items=" + zoneNode.Node.Zone.AllItemsCount + ", players: " + zoneNode.Node.Zone.AllPlayersCount;
                        log.Info("PrintAllSceneInfo-ID:" + zoneNode.InstanceID + ", " + zoneNode.Node.GetBindGameSrvId() + ", 场景ID: " + zoneNode.Node.SceneID + msg);
                    }
                    catch (Exception e)
                    {
                        log.Error("PrintAllSceneInfo: " + zoneNode.InstanceID + ", e: " + e);
                    }
                }
            }
        }

        /// <summary>
        /// 启动服务器
        /// </summary>
        public void Start(Pomelo.ZoneConfig zoneConfig)
        {
            // Locks the service object, the same lock Stop takes, so creating and tearing down the
            // manager and timers cannot interleave.
            lock (this)
            {
                try
                {
                    log.Info("startPath:" + zoneConfig.startPath);
                    log.Info("assetPath:" + zoneConfig.assetPath);
                    JSGServerProfile.init();
                    // Memory is sampled at once and then every 10 seconds.
                    systemUpdateTimer = new Timer(updatePrivateMemory, this, 0, 10000);
                    zoneNodeManager = new ZoneNodeManager();

                    // Init has to finish before the codec is built, because the codec reads the
                    // templates loaded here.
                    zoneNodeManager.Init(zoneConfig.startPath, b2r_proxy, zoneConfig.assetPath);

                    codec = new BattleCodec(ZoneNodeManager.Templates.Templates);

                    // The first monitor record is written after 120 seconds, and then one every
                    // 120 seconds.
                    logUpdateTimer = new Timer(updateLog, this, 1000 * 120, 1000 * 120);
                }
                catch (Exception e)
                {
                    // A startup failure propagates to the caller.
                    throw e;
                }
            }
        }

        public void onNetReconnect(string connectorId, Pomelo.IFastSession session)
        {
            try
            {
                lock (players)
                {
                    // Hands the new session to every registered player while the players lock is
                    // held; an exception from one player ends the loop and is only logged.
                    foreach (XmdsPlayer player in players.Values)
                    {
                        player.OnNetReconnect(connectorId, session);
                    }
                }
            }
            catch (Exception e)
            {
                this.log.Error("onNetReconnect catch: " + connectorId + ", " + e);
            }
        }

        public void Stop()
        {
            // Players are removed before zones are destroyed, and both steps run before the
            // service lock is taken; the empty callbacks discard the results.
            ClearAllPlayers((e, c) =>
            {
            });
            DestoryAllZones((e, c) =>
            {
            });
            lock (this)
            {
                // A null manager means Start never reached its creation or Stop already cleared
                // it, so repeated Stop calls skip disposal.
                if (zoneNodeManager != null)
                {
                    b2r_proxy.Dispose();
                    zoneNodeManager.Shutdown();
                    systemUpdateTimer.Dispose();
                    logUpdateTimer.Dispose();
                    zoneNodeManager = null;
                    codec = null;
                }
            }
        }

        /// <summary>
        /// Accepts the call and does nothing; zone callbacks are instead fetched for each node in
        /// CreateZone.
        /// </summary>
        public void SetCallBack(string gameSrvId)
        {
        }

        /// <summary>
        /// 创建战斗
        /// </summary>
        public void CreateZone(
            string playerId,
            string gameServerId,
            int mapTemplateId,
            string instanceId,
            bool forceCreate,
            string data,
            Action<int> cb,
            Action<Exception> err)
        {
            // Start time for the creation duration that is recorded in the profile at the end.
            long recTime = TimeUtil.GetTimestampMS();
            int errCode = 0;
            // The PVP check runs only for a non-empty player id when forceCreate is false; an
            // unknown player, or one without an active bound actor, passes through.
            if ((!forceCreate) && (playerId != null && playerId.Length > 0))
            {
                XmdsPlayer player = getPlayer(playerId);
                if (player != null && player.BindingActor != null && player.BindingActor.IsActive && player.BindingActor.Virtual.IsInPVP())
                {
                    errCode = 1; //pvp状态下不创建关卡，防止玩家在助战中可以进迷宫拿奖励的BUG
                    var xmdsVirtual = player.BindingActor.Virtual as XmdsVirtual;
                    log.Warn("PVP状态下传送2：" + xmdsVirtual.mUnit.PlayerUUID + ", 场景ID: " + xmdsVirtual.mUnit.Parent.GetSceneID() + ",hateInfo: " + xmdsVirtual.GetHateSystem().GetHatePlayerInfo() + ", 触发PVP玩家：" + xmdsVirtual.mPvpTriggerPlayerId);
                }
            }

            // errCode 0 creates the zone; errCode 1 skips creation and only logs, but cb still
            // receives the code.
            if (errCode == 0)
            {
                long heap = ProcessPrivateMemoryMB;
                // Creation is refused when the last memory sample exceeds the limit, and the
                // exception leaves cb uncalled.
                if (heap > ZoneNodeManager.NodeConfig.SYSTEM_MAX_HEAP_SIZE_MB)
                {
                    string msg = string.Format("CreateZone failed : Private memory {0}MB out of range {1}MB", heap, ZoneNodeManager.NodeConfig.SYSTEM_MAX_HEAP_SIZE_MB);
                    log.Error(msg);
                    throw new System.OutOfMemoryException(msg);
                }
                XmdsZoneNode node = new XmdsZoneNode(this, instanceId, gameServerId);
                // The node gets the game server's callback before it is registered, so the
                // callback is in place when Start runs.
                node.Node.Callback = Pomelo.IceManager.instance().getCallback(gameServerId);
                lock (nodes)
                {
                    // A duplicate instance id throws and leaves the existing node in the map; the
                    // new node is never started and cb is not called.
                    if (nodes.ContainsKey(instanceId))
                    {
                        throw new Exception(string.Format(
                            "node instance id ({0}) already exist!",
                            instanceId));
                    }
                    nodes.Add(node.InstanceID, node);
                }
                // Start's callback only writes a monitor record.
                node.Start(mapTemplateId, data, z =>
                {
                    dynamic monitor = new ExpandoObject();
                    monitor.type = "createZone";
                    monitor.mapTemplateId = mapTemplateId;
                    monitor.instanceId = instanceId;
                    monitorLog.Debug(monitor);
                });
                // Records the elapsed milliseconds from recTime up to the return of node.Start;
                // for example, 1,000,250 minus 1,000,000 records 250.
                JSGServerProfile.RecordZoneCreate(mapTemplateId, (int)(TimeUtil.GetTimestampMS() - recTime));
            }
            else
            {
                log.Warn("玩家pvp状态创建场景：" + playerId + ", " + mapTemplateId + ", " + data);
            }
            cb(errCode);
        }

        /// <summary>
        /// 销毁战斗
        /// </summary>
        public void DestroyZone(string instanceId, Action<Exception, object> cb)
        {
            // The node is taken out of the map first, so lookups by this instance id fail while
            // its players and the node are torn down.
            XmdsZoneNode node;
            lock (nodes)
            {
                node = nodes.RemoveByKey(instanceId);
            }
            if (node != null)
            {
                lock (players)
                {
                    // Only players whose registry entry still points at this node are removed; a
                    // player who has already entered another node keeps that newer entry.
                    node.Node.ForEachPlayers(client =>
                    {
                        XmdsPlayer player = players.Get(client.PlayerUUID);
                        if (player != null)
                        {
                            if (client.Node == player.Node)
                            {
                                players.RemoveByKey(client.PlayerUUID);
                            }
                        }
                    });
                }
                // Stop's callback reports the scene id of the destroyed node.
                node.Stop(z =>
                {
                    dynamic monitor = new ExpandoObject();
                    monitor.type = "destroyZone";
                    monitor.mapTemplateId = z.Node.SceneID;
                    monitor.instanceId = instanceId;
                    monitorLog.Debug(monitor);
                });
            }
            // cb reports done even when no node matched the id.
            cb(null, "done");
        }

        public void DestoryAllZones(Action<Exception, object> cb)
        {
            lock (nodes)
            {
                // Monitor locks are reentrant on the same thread, so DestroyZone can lock nodes
                // again while this loop holds it; the loop runs over a copy because DestroyZone
                // removes entries, and a failure on one zone is logged while the rest continue.
                foreach (XmdsZoneNode node in new List<XmdsZoneNode>(nodes.Values))
                {
                    try
                    {
                        DestroyZone(node.InstanceID, (e, c) =>
                        {
                        });
                    }
                    catch (Exception e)
                    {
                        log.Error(e);
                    }
                }
            }
            cb(null, "done");
        }

        /// <summary>
        /// 玩家登陆进战斗
        /// </summary>
        /// <param name="input"> { 
        /// connectServerId:connectServerId, 
        /// uid:uid,
        /// robot:true/false,
        /// tempData:{x:x, y:y, direction:direction, flag:flagName},
        /// unitTemplateID:unitTemplateID,
        /// tasks:[{QuestID:questId,State:state,Attributes:[{key:key,value:value},...]},...],
        /// flags:[[flagName,value],...],
        /// playerEntered:true/false,
        /// }</param>
        public void PlayerEnter(string playerId, string instanceId, string input, Action<Exception, object> cb)
        {
            // Checks run in order: the node exists, memory is under the limit, then the connector
            // session exists; each failure throws before any player is registered.
            XmdsZoneNode node = getZoneNode(instanceId);
            if (node == null)
            {
                throw new InstanceNotExistException(instanceId);
            }

            long heap = ProcessPrivateMemoryMB;
            if (heap > ZoneNodeManager.NodeConfig.SYSTEM_MAX_HEAP_SIZE_MB)
            {
                string msg = string.Format("PlayerEnter failed : Private memory {0}MB out of range {1}MB", heap, ZoneNodeManager.NodeConfig.SYSTEM_MAX_HEAP_SIZE_MB);
                log.Error(msg);
                throw new System.OutOfMemoryException(msg);
            }

            // Json.Decode returns a dynamic object whose absent members read as null, and the null
            // checks below rely on that.
            var obj = Json.Decode(input);
            string connectServerId = (string)obj.connectServerId;
            Pomelo.IFastSession session = Pomelo.FastStream.instance().GetSessionByID(connectServerId);
            if (session == null)
            {
                throw new Exception("ConnectServerId not exist : " + connectServerId);
            }

            string uid = (string)obj.uid;
            // robot defaults to false when the field is absent.
            bool robot = (obj.robot != null && (bool)obj.robot);

            XmdsPlayerEnter param = null;
            // Without tempData, param stays null and the node receives no position, unit data,
            // tasks or flags from this input.
            if (obj["tempData"] != null)
            {
                int x = 0, y = 0;
                float direction = 0;
                string flagName = obj.tempData.flag;
                // x, y and direction default to 0 when absent, and x and y are cast to int.
                if (obj.tempData["x"] != null)
                {
                    x = (int)obj.tempData.x;
                }
                if (obj.tempData["y"] != null)
                {
                    y = (int)obj.tempData.y;
                }
                if (obj.tempData["direction"] != null)
                {
                    direction = (float)obj.tempData.direction;
                }
                int unitTemplateId = (int)obj.unitTemplateID;
                XmdsUnitProperties property = new XmdsUnitProperties();
                // Unit data is built from the whole input, and the tasks and flags below are then
                // appended to it.
                XmdsUnitData serverData = XmdsPlayerUtil.instance().createXmdsUnitData(obj, playerId);
                property.ServerData = serverData;
                //任务数据
                foreach (var task in obj.tasks)
                {
                    // Quest id and state are stored as strings, so a QuestID of 12 becomes "12".
                    int taskId = task.QuestID;
                    int state = task.State;
                    XmdsQuestData data = new XmdsQuestData();
                    data.TaskID = taskId + "";
                    data.TaskState = state + "";
                    foreach (var attr in task.Attributes)
                    {
                        data.AddAttribute(attr.key, attr.value);
                    }
                    serverData.Tasks.Add(data);
                }
                //关卡FLAG
                foreach (var flag in obj.flags)
                {
                    var pair = new XmdsQuestFlag();
                    // Each flag is a two-element array: index 0 is the name and index 1 is the
                    // value.
                    pair.FlagName = flag[0];
                    pair.FlagValue = flag[1];
                    serverData.QuestFlags.Add(pair);
                }
                serverData.PlayerEntered = obj.playerEntered;

                // Force and alliesForce are copied from the built unit data; StartFlag is left
                // null while FlagName takes tempData's flag.
                param = new XmdsPlayerEnter
                {
                    Pos = new CommonLang.Vector.Vector2(x, y),
                    direction = direction,
                    FlagName = flagName,
                    UnitData = new CommonAI.ZoneServer.CreateUnitInfoR2B
                    {
                        Force = serverData.BaseInfo.force,
                        alliesForce = serverData.BaseInfo.alliesForce,
                        StartFlag = null,
                        UnitTemplateID = unitTemplateId,
                        UnitPropData = property
                    }
                };
            }

            // The player object is created before the lock is taken; an existing entry under the
            // same id is replaced, and it is not disposed here.
            XmdsPlayer player = new XmdsPlayer(this, playerId, uid, session, node);
            lock (players)
            {
                if (players.ContainsKey(playerId))
                    players[playerId] = player;
                else
                {
                    players.Add(playerId, player);
                }

                // OnPlayerEnter is called while the players lock is held. On success the robot
                // flag is set on the bound actor; on error the entry for playerId is removed
                // again.
                node.Node.OnPlayerEnter(
                    player,
                    param,
                    c =>
                    {
                        player.BindingActor.IsRobot = robot;
                        dynamic monitor = new ExpandoObject();
                        monitor.type = "playerEnter";
                        monitor.mapTemplateId = node.Node.SceneID;
                        monitor.instanceId = instanceId;
                        monitor.playerId = playerId;
                        monitorLog.Debug(monitor);
                    },
                    e =>
                    {
                        log.Error(e.Message, e);
                        lock (players)
                        {
                            players.RemoveByKey(playerId);
                        }
                    });
            }

            // cb is called with done after OnPlayerEnter returns; the success and error callbacks
            // above do not call cb.
            cb(null, "done");
        }

        /// <summary>
        /// 玩家离开战斗
        /// </summary>
        public void PlayerLeave(string playerId, string instanceId, bool keepObject, Action<Exception, object> cb)
        {
            XmdsPlayer player = null;
            try
            {
                lock (players)
                {
                    player = players.Get(playerId);
                    if (player != null)
                    {
                        // The entry is removed only when the leave names the instance the player
                        // is registered in.
                        if (instanceId.Equals(player.InstanceId))
                        {
                            players.RemoveByKey(playerId);
                        }
                        else
                        {
                            this.log.Warn(instanceId + " leave player " + player.InstanceId + player.Node);
                            // The kept player belongs to the newer zone: the earlier zone's node
                            // looks up its own actor and the player is not disposed.
                            player = null;
                        }
                    }
                }

                // When no node exists for the instance, cb reports done and the finally block
                // still disposes a player that was removed.
                XmdsZoneNode node = getZoneNode(instanceId);
                if (node == null)
                {
                    cb(null, "done");
                    return;
                }
                // keepObject is passed through unchanged to the node.
                node.Node.OnPlayerLeave(
                    player == null ? node.Node.GetPlayer(playerId) : player.BindingActor,
                    c =>
                    {
                        dynamic monitor = new ExpandoObject();
                        monitor.type = "playerLeave";
                        monitor.mapTemplateId = node.Node.SceneID;
                        monitor.playerId = playerId;
                        monitorLog.Debug(monitor);
                    },
                    e =>
                    {
                        log.Error(e.Message, e);
                    },
                    keepObject);

                cb(null, "done");
            }
            catch (Exception e)
            {
                log.Error(e.Message, e);
                // The error is logged and passed to cb, and the finally block still runs.
                cb(e, null);
            }
            finally
            {
                // Only a player taken out of the map is disposed.
                if (player != null) player.Dispose();
            }
        }

        /// <summary>
        /// 玩家网络状态改变
        /// "close"] = true,     //客户端主动断开连接
        ///  ["drop"] = true,    //网络层显示断开
        ///  ["net_close"] = true,//接受不到网络消息超时
        ///  ["open"] = true, //连接上的状态
        /// </summary>
        public void PlayerNetStateChanged(string playerId, string state)
        {
            // An unknown player, or a player without a node, is logged as an error and ignored.
            XmdsPlayer player = getPlayer(playerId);
            if (player == null)
            {
                log.Error("player not exist :" + playerId + " PlayerNetStateChanged");
                return;
            }

            var node = player.Node;
            if (node == null)
            {
                log.Error("zone node not exist :" + player.InstanceId + " PlayerNetStateChanged");
                return;
            }

            log.Debug("player:" + playerId + " PlayerNetStateChanged " + state);
            node.OnPlayerNetStateChanged(player, state);
        }

        /// <summary>
        /// 接收到FastStream的消息
        /// </summary>
        public void PlayerReceive(string playerId, byte[] msg)
        {
            // A message for an unknown player is logged only at debug level and dropped; otherwise
            // the bytes go to the player's node unchanged.
            XmdsPlayer player = getPlayer(playerId);
            if (player == null)
            {
                log.Debug("fast stream receive not exist player : " + playerId);
                return;
            }

            var node = player.Node;
            if (node == null)
            {
                log.Error("zone node not exist : " + player.InstanceId + " fast stream receive");
                return;
            }

            node.OnPlayerReceivedMessage(player, msg);
        }

        public void GetAllPlayerCount(Action<Exception, int> cb)
        {
            cb(null, PlayerCount);
        }

        public void ClearAllPlayers(Action<Exception, object> cb)
        {
            try
            {
                lock (players)
                {
                    // Iterates a copy because PlayerLeave removes entries; each leave passes the
                    // player's own instance id, so the entry matches and is removed and disposed
                    // with keepObject false.
                    foreach (XmdsPlayer e in new List<XmdsPlayer>(players.Values))
                    {
                        PlayerLeave(e.PlayerUUID, e.InstanceId, false, (e1, c) =>
                        {

                        });
                    }
                }
                cb(null, "done");
            }
            catch (Exception e)
            {
                cb(e, null);
            }
        }

        public void GetAllPlayers(Action<Exception, object> cb)
        {
            try
            {
                List<string> ret = new List<string>();
                lock (players)
                {
                    // Ids are copied under the lock, and cb is invoked only after the lock is
                    // released.
                    foreach (XmdsPlayer e in new List<XmdsPlayer>(players.Values))
                    {
                        ret.Add(e.PlayerUUID);
                    }
                }
                cb(null, ret.ToArray());
            }
            catch (Exception e)
            {
                cb(e, null);
            }
        }

        public void GetServerState(string serverID, Action<Exception, object> cb)
        {
            try
            {
                // load counts each node as 1000 players, so 3 nodes and 50 players give 3050.
                int nodeCount = ZoneNodeCount;
                int playerCount = PlayerCount;
                int activeObject = CommonAI.Zone.Instance.InstanceZoneObject.ActiveObjectCount;
                int allocObject = CommonAI.Zone.Instance.InstanceZoneObject.AllocObjectCount;
                int activeZone = CommonAI.Zone.Instance.InstanceZone.ActiveZoneCount;
                int allocZone = CommonAI.Zone.Instance.InstanceZone.AllocZoneCount;
                //相对的负载
                float load = nodeCount * 1000 + playerCount;
                // callback is 1 when a callback is registered for serverID, otherwise 0.
                int callback = Pomelo.IceManager.instance().getCallback(serverID) == null ? 0 : 1;
                cb(null, new { load = load, memory = ProcessPrivateMemoryMB, nodeCount = nodeCount, playerCount = playerCount, activeObject = activeObject, allocObject = allocObject, activeZone = activeZone, allocZone = allocZone, callback = callback });
            }
            catch (Exception e)
            {
                this.log.Error("GetServerState failed, error: " + e.Message, e);
                // On failure cb receives the exception, with its message as the result.
                cb(e, e.Message);
            }
        }

        public void RegisterGameServer(int serverId, int crossId, Action<Exception, string> cb)
        {
            try
            {
                // A missing or empty setting accepts any server; a set id must equal serverId or
                // crossId. With a setting of 5, either serverId 5 or crossId 5 is accepted, while
                // serverId 6 with crossId 7 gives "1".
                string cfg = ConfigurationManager.AppSettings["game.server.id"];
                if (!string.IsNullOrEmpty(cfg))
                {
                    if (int.Parse(cfg) != serverId && int.Parse(cfg) != crossId)
                    {
                        cb(null, "1");
                        return;
                    }
                }
            }
            catch (Exception e)
            {
                // A setting that int.Parse cannot read throws inside the try, and cb gets "2"
                // together with the exception.
                cb(e, "2");
                return;
            }
            cb(null, S_BSVersion);
        }

        /// <summary>
        /// Result codes: -1 means no node for the instance, -2 means no unit with that object id,
        /// and -10 means an exception; otherwise cb gets the unit's current HP.
        /// </summary>
        public void GetUnitHP(string instanceId, int objectId, Action<Exception, int> cb)
        {
            try
            {
                XmdsZoneNode node = getZoneNode(instanceId);
                if (node == null)
                {
                    cb(null, -1);
                    return;
                }

                // objectId is cast to uint for the lookup, so a negative id such as -1 becomes
                // 4294967295.
                var unit = node.Node.Zone.getUnit((uint)objectId);
                if (unit == null)
                {
                    cb(null, -2);
                    return;
                }

                cb(null, unit.CurrentHP);
            }
            catch (Exception e)
            {
                cb(e, -10);
            }
        }
    }
}
