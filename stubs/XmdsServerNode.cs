// Stand-in for the game's zone node library (CommonAIServer.Node, XmdsServerNode), which cannot be
// had here: a plain stand-in, not the game. A node runs a queued task at once on its zone, raises
// its start and stop events, binds an entering player to a unit made from what the caller handed
// in, sends zone events to the game server's callback as JSON, and keeps and logs each message
// handed to a player (Received).
using System;
using System.Collections.Generic;
using System.Text;
using System.Web.Helpers;
using CommonAI.Data;
using CommonAI.Zone.Instance;
using CommonAI.Zone.ZoneEditor;
using CommonAI.ZoneServer;
using CommonLang.Log;
using XmdsCommon.Plugin;
using XmdsCommonServer.Plugin;
using XmdsCommonServer.Plugin.Units;
using XmdsServerNode.Node.Interface;
using XmdsServerNode.Node.R2bNotify;

namespace CommonAIServer.Node
{
    public class BaseZoneNode
    {
        public InstanceZone Zone { get; protected set; }
        public bool IsDisposed { get; protected set; }

        public event Action<BaseZoneNode> OnZoneStart;
        public event Action<BaseZoneNode> OnZoneStop;

        protected void RaiseZoneStart() { OnZoneStart?.Invoke(this); }
        protected void RaiseZoneStop() { OnZoneStop?.Invoke(this); }
    }

    public class ZoneNode : BaseZoneNode
    {
        public class PlayerClient
        {
            public readonly IPlayer Player;
            public readonly ZoneNode Node;
            public readonly InstancePlayer Actor;

            public PlayerClient(IPlayer player, ZoneNode node, InstancePlayer actor)
            {
                Player = player;
                Node = node;
                Actor = actor;
            }

            public string PlayerUUID { get { return Player.PlayerUUID; } }

            public void Send(CommonLang.Protocol.IMessage msg, bool immediately)
            {
                Player.SendToClient(new ArraySegment<byte>(Encoding.UTF8.GetBytes(Json.Encode(msg))));
            }
        }

        protected readonly Dictionary<string, PlayerClient> clients = new Dictionary<string, PlayerClient>();

        public InstancePlayer GetPlayer(string uuid)
        {
            PlayerClient c = GetPlayerClient(uuid);
            return c == null ? null : c.Actor;
        }

        public PlayerClient GetPlayerClient(string uuid)
        {
            lock (clients)
            {
                PlayerClient c;
                return uuid != null && clients.TryGetValue(uuid, out c) ? c : null;
            }
        }

        public void ForEachPlayers(Action<PlayerClient> action)
        {
            List<PlayerClient> list;
            lock (clients)
            {
                list = new List<PlayerClient>(clients.Values);
            }
            foreach (PlayerClient c in list)
            {
                action(c);
            }
        }
    }
}

namespace XmdsServerNode.Node.Interface
{
    public interface IPlayer
    {
        string PlayerUUID { get; }
        ServerZoneNode.ZoneNodePlayer BindingObject { get; set; }
        void SendToClient(ArraySegment<byte> msg);
    }

    public interface IServerProxy : IDisposable
    {
        void SendToBattleServer(InstanceZone zone, R2BNotifyMessage msg);
        void SendToGameServer(string playerUUID, string eventType, object msg);
        void SendMsgToPlayer(string playerUUID, CommonLang.Protocol.IMessage msg);
    }
}

namespace XmdsServerNode.Node.R2bNotify
{
    public abstract class R2BNotifyMessage
    {
        public abstract void OnHandle(InstanceZone zone);
    }

    public class TriggerEventR2B : R2BNotifyMessage
    {
        public string message;
        public string[] TriggerUnits;

        public override void OnHandle(InstanceZone zone)
        {
            zone.RecvMessageFromGameServer(new SendMessageR2B { Message = message, TriggerUnits = TriggerUnits });
        }
    }

    /// <summary>The notify messages that the game server may send, by name.</summary>
    public static class R2bNotifyManager
    {
        private static readonly Dictionary<string, Func<R2BNotifyMessage>> messages = new Dictionary<string, Func<R2BNotifyMessage>>
        {
            { typeof(TriggerEventR2B).Name, () => new TriggerEventR2B() }
        };

        public static void Register(string name, Func<R2BNotifyMessage> create)
        {
            lock (messages)
            {
                messages[name] = create;
            }
        }

        public static R2BNotifyMessage GetR2bNotifyMessage(string name)
        {
            lock (messages)
            {
                Func<R2BNotifyMessage> create;
                return name != null && messages.TryGetValue(name, out create) ? create() : null;
            }
        }
    }
}

namespace XmdsServerNode.Node
{
    public class PlayerEnterRoomS2R
    {
        public CommonLang.Vector.Vector2 Pos;
        public float direction;
        public string FlagName;
        public CreateUnitInfoR2B UnitData;
    }

    public class NodeConfig
    {
        public long SYSTEM_MAX_HEAP_SIZE_MB = 8192;
    }

    public class TemplateManager
    {
        public readonly EditorTemplates Templates = new EditorTemplates();
    }

    public class BattleCodec
    {
        public readonly EditorTemplates Templates;

        public BattleCodec(EditorTemplates templates)
        {
            Templates = templates;
        }
    }

    public class ZoneNodeManager
    {
        public static readonly TemplateManager Templates = new TemplateManager();
        public static readonly NodeConfig NodeConfig = new NodeConfig();
        public static IServerProxy ServerProxy { get; private set; }

        public void Init(string startPath, IServerProxy proxy, string assetPath)
        {
            ServerProxy = proxy;
        }

        public void Shutdown()
        {
            ServerProxy = null;
        }
    }

    public class ServerZoneNode : CommonAIServer.Node.ZoneNode
    {
        public class ZoneNodePlayer
        {
            public readonly InstancePlayer BindingActor;

            public ZoneNodePlayer(InstancePlayer actor)
            {
                BindingActor = actor;
            }
        }

        private readonly Logger log = LoggerFactory.GetLogger("ServerZoneNode");
        private readonly string gameServerId;

        /// <summary>Everything handed to a player through this node: (what, player, data).</summary>
        public readonly List<Tuple<string, IPlayer, object>> Received = new List<Tuple<string, IPlayer, object>>();

        public Pomelo.IGameServerCallback Callback { get; set; }
        public SceneData SceneData { get; private set; }
        public int SceneID { get; private set; }
        public string Name { get { return SceneData == null ? null : SceneData.Name; } }
        public string MonsterHard { get; private set; }
        public byte AllowAutoGuard { get; private set; }
        public bool CalPKValue { get; private set; }
        public int AverageLevel { get; private set; }
        public double FloorRatio { get; private set; }
        public double PropRatio { get; private set; }
        public int KillInterval { get; private set; }
        public int KillFullNum { get; private set; }
        public int KillFullCollSec { get; private set; }
        public bool UseSpaceDiv { get; private set; }
        public SceneType SceneType { get; private set; }
        public GSCreateAreaData CreateAreaData { get; private set; }
        public XmdsConstConfig.AreaType AreaType { get; private set; }
        public bool IsTeam { get; private set; }
        public bool CanRiding { get; private set; }

        public ServerZoneNode(string gameServerId)
        {
            this.gameServerId = gameServerId;
        }

        public string GetBindGameSrvId()
        {
            return gameServerId;
        }

        public void Start(string instanceId, int mapTemplateId, string monsterHard, byte allowAutoGuard, bool calPKValue,
            int averageLevel, double floorRatio, double propRatio, int killInterval, int killFullNum, int killFullCollSec,
            bool usespaceDiv, SceneType sceneType, GSCreateAreaData createAreaData, XmdsConstConfig.AreaType areaType,
            bool isTeam, bool canRiding)
        {
            SceneData scene;
            if (!ZoneNodeManager.Templates.Templates.Scenes.TryGetValue(mapTemplateId, out scene))
            {
                throw new Exception("map template not found: " + mapTemplateId);
            }
            SceneData = scene;
            SceneID = mapTemplateId;
            MonsterHard = monsterHard;
            AllowAutoGuard = allowAutoGuard;
            CalPKValue = calPKValue;
            AverageLevel = averageLevel;
            FloorRatio = floorRatio;
            PropRatio = propRatio;
            KillInterval = killInterval;
            KillFullNum = killFullNum;
            KillFullCollSec = killFullCollSec;
            UseSpaceDiv = usespaceDiv;
            SceneType = sceneType;
            CreateAreaData = createAreaData;
            AreaType = areaType;
            IsTeam = isTeam;
            CanRiding = canRiding;
            Zone = new EditorScene(ZoneNodeManager.Templates.Templates, scene, instanceId);
            RaiseZoneStart();
        }

        public void Stop()
        {
            lock (clients)
            {
                clients.Clear();
            }
            Zone.Dispose();
            IsDisposed = true;
            RaiseZoneStop();
        }

        public void QueueTaskAsync(Action task)
        {
            task();
        }

        public void QueueTaskAsync(Action<InstanceZone> task)
        {
            task(Zone);
        }

        public void QueueTaskAsync<T>(Action<T> task) where T : InstanceZone
        {
            task((T)Zone);
        }

        public void SendToGameServer(string name, object param)
        {
            string msg = Json.Encode(param);
            log.Debug("to game server " + gameServerId + ": " + name + " " + msg);
            Callback?.eventNotify(name, msg);
        }

        private void record(string what, IPlayer player, object data)
        {
            log.Debug(what + " -> " + player.PlayerUUID + ": " + data);
            lock (Received)
            {
                Received.Add(Tuple.Create(what, player, data));
            }
        }

        /// <summary>Binds the player to a unit made from its enter data: position, properties, skills and pet.</summary>
        public void OnPlayerEnter(IPlayer player, PlayerEnterRoomS2R param, Action<PlayerClient> entered, Action<Exception> failed)
        {
            XmdsUnitProperties props = param == null ? null : param.UnitData.UnitPropData as XmdsUnitProperties;
            if (props == null || props.ServerData == null || props.ServerData.Prop == null)
            {
                failed(new Exception("no unit data to enter with: " + player.PlayerUUID));
                return;
            }
            XmdsUnitData data = props.ServerData;
            XmdsInstancePlayer actor = new XmdsInstancePlayer(player.PlayerUUID, props);
            actor.Info = new CommonAI.Zone.UnitInfo { TemplateID = param.UnitData.UnitTemplateID, UType = CommonAI.Zone.UnitInfo.UnitType.Player };
            actor.Name = data.BaseInfo == null ? null : data.BaseInfo.name;
            actor.Force = (byte)param.UnitData.Force;
            actor.SetPosition(param.Pos.X, param.Pos.Y);
            actor.faceTo(param.direction);
            actor.CurrentHP = data.Prop.HP;
            actor.CurrentMP = data.Prop.MP;
            XmdsVirtual_Player vp = new XmdsVirtual_Player(actor);
            if (data.Skills != null && data.Skills.UnitSkills != null)
            {
                foreach (GameSkill s in data.Skills.UnitSkills)
                {
                    vp.GetSkillStatusData().SkillTimestampMSMap[s.SkillID] = s.SkillTimestampMS;
                }
            }
            if (data.UnitPetData != null && data.UnitPetData.UnitProp != null)
            {
                InstanceUnit pet = new InstanceUnit { CurrentHP = data.UnitPetData.UnitProp.HP, CurrentMP = data.UnitPetData.UnitProp.MP };
                vp.Pet = new XmdsVirtual_Pet(pet);
            }
            actor.Virtual = vp;
            PlayerClient client = new PlayerClient(player, this, actor);
            lock (clients)
            {
                PlayerClient old;
                if (clients.TryGetValue(player.PlayerUUID, out old))
                {
                    Zone.RemoveObjectByID(old.Actor.ID);
                }
                Zone.AddActor(actor);
                clients[player.PlayerUUID] = client;
            }
            player.BindingObject = new ZoneNodePlayer(actor);
            entered(client);
        }

        public void OnPlayerLeave(InstancePlayer actor, Action<PlayerClient> left, Action<Exception> failed, bool keepObject)
        {
            PlayerClient client = actor == null ? null : GetPlayerClient(actor.PlayerUUID);
            if (client == null)
            {
                failed(new Exception("player not in zone"));
                return;
            }
            lock (clients)
            {
                clients.Remove(actor.PlayerUUID);
            }
            if (!keepObject)
            {
                Zone.RemoveObjectByID(actor.ID);
            }
            left(client);
        }

        public void OnPlayerNetStateChanged(IPlayer player, string state) { record("NetState", player, state); }
        public void OnPlayerReceivedMessage(IPlayer player, byte[] msg) { record("Message", player, msg); }
        public void ReceiveMsgR2B(IPlayer player, object msg) { record("R2B", player, msg); }
        public void OnPlayerReviveTeamInfoEventR2B(IPlayer player, object evt) { record("TeamInfo", player, evt); }
        public void OnHelpPlayerRebirth(IPlayer player, IPlayer revivePlayer, int time) { record("HelpRebirth", player, revivePlayer); }
        public void OnPlayerReadyR2B(IPlayer player) { record("Ready", player, null); }

        public void FinishPickItem(IPlayer player, string itemIcon, int quality, int num)
        {
            record("FinishPickItem", player, new object[] { itemIcon, quality, num });
        }

        /// <summary>Adds hp to the player's unit and tells the listed players.</summary>
        public void OnPlayerAddHPByItem(List<IPlayer> notifyPlayers, IPlayer player, int hp)
        {
            InstancePlayer actor = GetPlayer(player.PlayerUUID);
            if (actor != null)
            {
                actor.CurrentHP += hp;
            }
            record("AddHP", player, notifyPlayers);
        }

        /// <summary>Each dropped item ({templateId, id}) is added at (x, y) with its drop data.</summary>
        public void AddDropItem(float x, float y, dynamic items)
        {
            foreach (dynamic item in items)
            {
                CommonAI.Zone.ItemTemplate tpl = Zone.Templates.GetItem((int)item.templateId);
                Zone.AddObject(new XmdsDropableInstanceItem(tpl, x, y, new DropItem { ObjID = (string)item.id }));
            }
        }
    }
}
