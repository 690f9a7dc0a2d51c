/*
 * Is the shared base of every test class, so each test gets a fresh ZoneServiceICE, servant,
 * session and event list. The constructor writes a one-scene template under Map and unit template
 * 500 into ZoneNodeManager's static tables. It then adds the session as "conn1", registers itself
 * as game server "gs1" and starts the service; Dispose stops the service and unregisters. The
 * helpers create zones and players through the service, call servant operations by encoding Ice
 * parameters, and read what nodes and the game server received.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web.Helpers;
using CommonAI.Zone.ZoneEditor;
using XmdsServerEdgeJS.Zone;
using XmdsServerNode.Node;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace XmdsServerEdgeJS.Tests
{
    /// <summary>Does the host's part: starts the zone service, registers a session and the game server's callback.</summary>
    public class Host : IDisposable, Pomelo.IGameServerCallback
    {
        public const int Map = 1001;
        public readonly ZoneServiceICE Service = new ZoneServiceICE();
        public readonly XmdsManagerICE Servant = new XmdsManagerICE();
        public readonly Pomelo.FastSession Session = new Pomelo.FastSession("connector-1");
        /// <summary>
        /// Holds game server notifications in arrival order.
        /// </summary>
        public readonly List<Tuple<string, dynamic>> Events = new List<Tuple<string, dynamic>>();

        public Host()
        {
            SceneData scene = new SceneData { ID = Map, TemplateID = Map, Name = "town" };
            // ZoneTests reads these: r2 is disabled, and the gate has one transport ability and
            // one plain ability. npc 500 stands at 11,20, beside the default player position
            // 10,20.
            scene.Points.Add(new PointData { Name = "p1", X = 30, Y = 40, NextNames = new List<string> { "p2" } });
            scene.Regions.Add(new RegionData { Name = "r1", X = 1, Y = 2, W = 3, H = 4 });
            scene.Regions.Add(new RegionData { Name = "r2", Enable = false });
            DecorationData gate = new DecorationData { Name = "gate" };
            gate.Abilities.Add(new XmdsCommon.EditorData.XmdsSceneTransportAbilityData { NextSceneID = 7, NextScenePosition = "12.5,40" });
            gate.Abilities.Add(new AbilityData { Name = "unknown" });
            scene.Decorations.Add(gate);
            scene.Units.Add(new UnitData { Name = "npc", UnitTemplateID = 500, X = 11, Y = 20, Attributes = new[] { "shop" } });
            // This entry is replaced on each construction, so a test that edits the scene affects
            // only itself.
            ZoneNodeManager.Templates.Templates.Scenes[Map] = scene;
            ZoneNodeManager.Templates.Templates.Units[500] = new CommonAI.Zone.UnitInfo { TemplateID = 500, UType = CommonAI.Zone.UnitInfo.UnitType.NPC };
            Pomelo.FastStream.instance().AddSession("conn1", Session);
            // conn1 is the connectServerId PlayerInput uses, and gs1 is the id CreateZone passes,
            // which makes eventNotify receive the events.
            Pomelo.IceManager.instance().setCallback("gs1", this);
            Service.Start(new Pomelo.ZoneConfig { startPath = ".", assetPath = "." });
        }

        public void eventNotify(string eventType, string msg)
        {
            Events.Add(new Tuple<string, dynamic>(eventType, Json.Decode(msg)));
        }

        public void Dispose()
        {
            Service.Stop();
            Pomelo.IceManager.instance().setCallback("gs1", null);
        }

        /// <summary>Encodes the params, dispatches the request to the servant and returns it completed.</summary>
        public IceInternal.Incoming Invoke(string operation, params object[] args)
        {
            IceInternal.BasicStream os = new IceInternal.BasicStream();
            // Arguments are written in order by runtime type. Anything else is unboxed as float,
            // so a double argument throws InvalidCastException.
            foreach (object a in args)
            {
                if (a is string) os.writeString((string)a);
                else if (a is int) os.writeInt((int)a);
                else if (a is bool) os.writeBool((bool)a);
                else if (a is byte) os.writeByte((byte)a);
                else os.writeFloat((float)a);
            }
            IceInternal.Incoming inc = new IceInternal.Incoming(operation, os.ToArray());
            inc.invoke(Servant);
            // The servant must finish synchronously; a servant error stays on inc.Exception for
            // the caller.
            Assert.True(inc.IsCompleted);
            return inc;
        }

        public IceInternal.BasicStream Call(string operation, params object[] args)
        {
            IceInternal.Incoming inc = Invoke(operation, args);
            // Rethrowing makes a failing operation fail the test; otherwise the reply stream is
            // returned for reading the result.
            if (inc.Exception != null) throw inc.Exception;
            return inc.Reply;
        }

        public string CallString(string operation, params object[] args)
        {
            return Call(operation, args).readString();
        }

        public dynamic CallJson(string operation, params object[] args)
        {
            return Json.Decode(CallString(operation, args));
        }

        public int CreateZone(string instanceId, string data = null, string playerId = null)
        {
            // Stays -1 if the service never reports a code. Failures passed to the error callback
            // are rethrown.
            int code = -1;
            Service.CreateZone(playerId, "gs1", Map, instanceId, false,
                data ?? "{monsterHard:'normal',sceneType:1,areaType:2,averageLevel:0,allowAutoGuard:1,calPKValue:true,usespaceDiv:false}",
                c => code = c, e => { throw e; });
            return code;
        }

        public ServerZoneNode Node(string instanceId)
        {
            // getZoneNode is non-public, so it is reached by reflection; an unknown id gives null.
            MethodInfo m = typeof(ZoneService).GetMethod("getZoneNode", BindingFlags.NonPublic | BindingFlags.Instance);
            XmdsZoneNode node = (XmdsZoneNode)m.Invoke(Service, new object[] { instanceId });
            return node == null ? null : node.Node;
        }

        public static string PlayerInput(int x = 10, int y = 20, int hp = 500, int pet = 1)
        {
            // Builds the enter data in the single-quoted form the service parses. Only position,
            // hp and addTestPetData vary, and quest 1 targets item 55.
            return "{connectServerId:'conn1',uid:'u1',robot:true," +
                "tempData:{x:" + x + ",y:" + y + ",direction:1,flag:'f',hp:" + hp + "},unitTemplateID:1," +
                "basic:{name:'P',force:2,alliesForce:0,guildId:'g',guildName:'G',pro:1,serverId:1,titleId:0,level:30," +
                "vip:1,upLevel:2,beReward:0,logicServerId:1,sex:1,uuid:'p1',potionAddition:2500}," +
                "pkInfo:{mode:1,value:5,level:2},avatars:[{tag:1,fileName:'a.x',effectType:0}]," +
                "effects:{HP:900,MP:300},effectsExt:{HP:1}," +
                "skills:[{skillTime:1000,id:101,level:1,type:0,talentLevel:[1,2,3],cdTime:10}]," +
                "petBase:{Model:'m',ModelPercent:100,ModelStar:'s',ModelStarPercent:100,ModelStarScenePercent:100," +
                "level:3,name:'pet',Qcolor:1,templateId:7,Icon:'i',upGradeLevel:1},petEffect:{HP:150,MP:40}," +
                "petSkill:[],petMode:1,sceneData:{allowAutoGuard:0}," +
                "tasks:[{QuestID:1,State:1,Attributes:[{key:'TaskType',value:'3'},{key:'TargetID',value:'55'}]}]," +
                "flags:[['f1','1']],playerEntered:true,addTestPetData:" + pet + "}";
        }

        public XmdsPlayer Enter(string playerId, string instanceId, string input = null)
        {
            // Callback errors are ignored, so a refused enter shows only as getPlayer returning
            // null, unless the service throws.
            Service.PlayerEnter(playerId, instanceId, input ?? PlayerInput(), (e, c) => { });
            return Service.getPlayer(playerId);
        }

        /// <summary>What the player's node received for the player, of one kind, newest last.</summary>
        public List<object> Received(string playerId, string what)
        {
            XmdsPlayer p = Service.getPlayer(playerId);
            // Nodes record each delivery as kind, player and payload. Matching the player keeps
            // other players' records out.
            return p.Node.Received.Where(r => r.Item1 == what && r.Item2 == p).Select(r => r.Item3).ToList();
        }

        public T LastR2B<T>(string playerId)
        {
            // Throws when no R2B payload of type T was received.
            return Received(playerId, "R2B").OfType<T>().Last();
        }
    }
}
