/*
 * Plays the host side of the zone service from start to finish. It puts scene 10 and unit template
 * 200 into ZoneNodeManager's template set, registers a session and a callback, and starts the
 * service. It then creates zone "zone-1" for game server "game-1" and enters "player-1". Next it
 * queries XmdsManagerICE with hand-built Ice requests. It tears down in reverse: the player
 * leaves, the zone is destroyed and the service stops. The same ids link these steps, so changing
 * one means changing every place it appears.
 */
using System;
using System.Collections.Generic;
using CommonAI.Zone.ZoneEditor;
using XmdsServerEdgeJS.Zone;
using XmdsServerNode.Node;

namespace Example
{
    /// <summary>
    /// Does the host framework's part: starts the zone service, registers a client session and the
    /// game server's callback, then drives one zone and one player through Ice requests.
    /// </summary>
    public class Program : Pomelo.IGameServerCallback
    {
        public void eventNotify(string eventType, string msg)
        {
            Console.WriteLine("game server <- " + eventType + " " + msg);
        }

        /// <summary>
        /// Acts as an Ice client. The args are marshalled in the order given, so they must follow
        /// the reads of the matching case in XmdsManagerDisp_.dispatch__. For example, getBornPlace
        /// takes "zone-1", 11, "gate", matching its string, int, string reads.
        /// </summary>
        private static IceInternal.Incoming request(XmdsManagerICE servant, string operation, params object[] args)
        {
            IceInternal.BasicStream os = new IceInternal.BasicStream();
            foreach (object a in args)
            {
                // Only string, int and bool can be sent; any other argument, such as a float,
                // fails the bool cast with InvalidCastException.
                if (a is string) os.writeString((string)a);
                else if (a is int) os.writeInt((int)a);
                else os.writeBool((bool)a);
            }
            IceInternal.Incoming inc = new IceInternal.Incoming(operation, os.ToArray());
            inc.invoke(servant);
            if (inc.Exception != null)
            {
                // A failed dispatch is rethrown, so Main stops at that request and the teardown
                // below never runs.
                throw inc.Exception;
            }
            // No newline is written here, so the caller's WriteLine of the reply ends the same
            // console line.
            Console.Write(operation + " -> ");
            return inc;
        }

        public static void Main(string[] args)
        {
            SceneData scene = new SceneData { ID = 10, TemplateID = 10, Name = "village" };
            scene.Points.Add(new PointData { Name = "well", X = 20, Y = 30 });
            scene.Regions.Add(new RegionData { Name = "market", X = 5, Y = 5, W = 10, H = 10 });
            DecorationData gate = new DecorationData { Name = "gate" };
            gate.Abilities.Add(new XmdsCommon.EditorData.XmdsSceneTransportAbilityData { NextSceneID = 11, NextScenePosition = "8,9" });
            scene.Decorations.Add(gate);
            scene.Units.Add(new UnitData { Name = "smith", UnitTemplateID = 200, X = 21, Y = 30, Attributes = new[] { "shop" } });
            // Both templates are in place before the zone is created from template 10 below.
            ZoneNodeManager.Templates.Templates.Scenes[10] = scene;
            ZoneNodeManager.Templates.Templates.Units[200] = new CommonAI.Zone.UnitInfo { TemplateID = 200, UType = CommonAI.Zone.UnitInfo.UnitType.NPC };

            // This key is the connectServerId inside PlayerEnter's JSON. The "game-1" on the next
            // line is the game server id passed to CreateZone.
            Pomelo.FastStream.instance().AddSession("connector-1/session-1", new Pomelo.FastSession("connector-1"));
            Pomelo.IceManager.instance().setCallback("game-1", new Program());

            ZoneServiceICE service = new ZoneServiceICE();
            ((Pomelo.IZone)service).Start(new Pomelo.ZoneConfig { startPath = ".", assetPath = "." });
            XmdsManagerICE servant = new XmdsManagerICE();

            service.CreateZone(null, "game-1", 10, "zone-1", false,
                "{monsterHard:'normal',sceneType:1,areaType:1,averageLevel:0,allowAutoGuard:1,calPKValue:true,usespaceDiv:false}",
                code => Console.WriteLine("CreateZone -> " + code), e => { throw e; });
            service.PlayerEnter("player-1", "zone-1",
                "{connectServerId:'connector-1/session-1',uid:'user-1',tempData:{x:20,y:30,direction:0,hp:800},unitTemplateID:1," +
                "basic:{name:'Hero',force:1,alliesForce:0,guildId:'',guildName:'',pro:1,serverId:1,titleId:0,level:10,vip:0,upLevel:0," +
                "beReward:0,logicServerId:1,sex:0,uuid:'player-1',potionAddition:0},pkInfo:{mode:0,value:0,level:0},avatars:[]," +
                "effects:{HP:800,MP:100},effectsExt:{},skills:[{skillTime:0,id:1,level:1,type:0}],addTestPetData:0," +
                "sceneData:{allowAutoGuard:0},tasks:[],flags:[],playerEntered:false}",
                (e, r) => Console.WriteLine("PlayerEnter -> " + r));

            // Each reply is read with its operation's return type: a string here, and an int only
            // for refreshPlayerPKMode.
            Console.WriteLine(request(servant, "getZoneStaticData", "zone-1").Reply.readString());
            Console.WriteLine(request(servant, "getBornPlace", "zone-1", 11, "gate").Reply.readString());
            Console.WriteLine(request(servant, "getPlayerData", "player-1", true).Reply.readString());
            Console.WriteLine(request(servant, "refreshPlayerPKMode", "player-1", false, 2).Reply.readInt());
            Console.WriteLine(request(servant, "getPlayerPKInfoData", "player-1").Reply.readString());
            Console.WriteLine(request(servant, "getAllNpcInfo", "zone-1").Reply.readString());

            service.PlayerLeave("player-1", "zone-1", false, (e, r) => Console.WriteLine("PlayerLeave -> " + r));
            service.DestroyZone("zone-1", (e, r) => Console.WriteLine("DestroyZone -> " + r));
            ((Pomelo.IZone)service).Stop();
        }
    }
}
