/*
 * Exercises the zone service itself. It covers start and stop, game server registration under
 * different configured ids, and server state and counts. It also covers how CreateZone reads its
 * data and when it refuses, destroying zones, and the static scene data, born places and regions
 * the servant returns. Most tests create zones through Host.CreateZone from the Map scene Host
 * writes. Registration runs inside a separate AppDomain so that it can read its own configuration
 * file.
 */
using System;
using System.IO;
using System.Reflection;
using System.Web.Helpers;
using CommonAI.Zone.ZoneEditor;
using XmdsServerEdgeJS.Zone;
using XmdsServerNode.Node;
using Xunit;

namespace XmdsServerEdgeJS.Tests
{
    public class ZoneTests : Host
    {
        [Fact]
        public void StartAndStop()
        {
            Assert.IsType<XmdsServerProxy>(ZoneNodeManager.ServerProxy);
            CreateZone("z1");
            Enter("p1", "z1");
            ServerZoneNode node = Node("z1");
            // Stopping clears the proxy, disposes each node and drops all players and nodes. A
            // second Stop, and Dispose's, must not throw.
            Service.Stop();
            Assert.Null(ZoneNodeManager.ServerProxy);
            Assert.True(node.IsDisposed);
            Assert.Equal(0, Service.PlayerCount);
            Assert.Equal(0, Service.ZoneNodeCount);
            Service.Stop();
        }

        /// <summary>Registers in an app domain whose configuration sets game.server.id (or not).</summary>
        public class Registrar : MarshalByRefObject
        {
            public string Register(int serverId, int crossId)
            {
                string reply = null;
                new ZoneServiceICE().RegisterGameServer(serverId, crossId, (e, r) => reply = r);
                return reply;
            }
        }

        private string register(string configured, int serverId, int crossId)
        {
            string file = Path.GetTempFileName();
            // Writes a config file that holds game.server.id only when configured is not null.
            File.WriteAllText(file, "<configuration><appSettings>" +
                (configured == null ? "" : "<add key='game.server.id' value='" + configured + "'/>") + "</appSettings></configuration>");
            // Sharing the base directory lets the new domain load this assembly.
            AppDomain domain = AppDomain.CreateDomain("config", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = file });
            try
            {
                return ((Registrar)domain.CreateInstanceAndUnwrap(typeof(Registrar).Assembly.FullName, typeof(Registrar).FullName)).Register(serverId, crossId);
            }
            finally
            {
                // Unloading before deleting releases the domain's hold on the file.
                AppDomain.Unload(domain);
                File.Delete(file);
            }
        }

        [Fact]
        public void RegisterGameServer()
        {
            // Expected replies: "1.0.1" with no configured id or when either id matches 5, "1"
            // when neither matches, and "2" for a non-numeric setting.
            Assert.Equal("1.0.1", register(null, 1, 2));
            Assert.Equal("1.0.1", register("5", 5, 2));
            Assert.Equal("1.0.1", register("5", 1, 5));
            Assert.Equal("1", register("5", 1, 2));
            Assert.Equal("2", register("five", 1, 2));
        }

        [Fact]
        public void ServerStateAndCounts()
        {
            // Read first so the check compares against the count before z1.
            int zones = CommonAI.Zone.Instance.InstanceZone.ActiveZoneCount;
            CreateZone("z1");
            Enter("p1", "z1");
            object state = null;
            Service.GetServerState("gs1", (e, s) => state = s);
            dynamic st = Json.Decode(Json.Encode(state));
            Assert.Equal(1, st.nodeCount);
            Assert.Equal(1, st.playerCount);
            Assert.Equal(1001, (int)st.load);
            Assert.Equal(zones + 1, st.activeZone);
            // callback is 1 for gs1, which Host registered, and 0 for gs2.
            Assert.Equal(1, st.callback);
            Service.GetServerState("gs2", (e, s) => state = s);
            Assert.Equal(0, Json.Decode(Json.Encode(state)).callback);
            int count = 0;
            Service.GetAllPlayerCount((e, c) => count = c);
            Assert.Equal(1, count);

            TextWriter console = Console.Out;
            StringWriter log = new StringWriter();
            Console.SetOut(log);
            try
            {
                // updateLog is private and writes to the console, so output is captured and the
                // console restored in finally.
                typeof(ZoneService).GetMethod("updateLog", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Service, new object[] { null });
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Node=1, Player=1", log.ToString());
        }

        [Fact]
        public void CreateZoneReadsItsData()
        {
            Assert.Equal(0, CreateZone("z1", "{monsterHard:'hard',sceneType:1,areaType:2,averageLevel:3,propRatio:1.5,floorRatio:2," +
                "allowAutoGuard:1,calPKValue:true,usespaceDiv:true,canRiding:false,killInterval:4,killFullNum:5,killFullCollSec:6,value1:7,value2:8,isTeam:true}"));
            ServerZoneNode node = Node("z1");
            Assert.Equal("hard", node.MonsterHard);
            Assert.Equal(3, node.AverageLevel);
            Assert.Equal(1.5, node.PropRatio);
            Assert.Equal(2.0, node.FloorRatio);
            Assert.True(node.UseSpaceDiv);
            Assert.False(node.CanRiding);
            Assert.Equal(new[] { 4, 5, 6 }, new[] { node.KillInterval, node.KillFullNum, node.KillFullCollSec });
            Assert.Equal(new[] { 7, 8 }, new[] { node.CreateAreaData.value1, node.CreateAreaData.value2 });
            Assert.True(node.IsTeam);
            Assert.Same(ZoneNodeManager.Templates.Templates.Scenes[Map], node.SceneData);
            Assert.Equal("z1", node.Zone.UUID);

            // Default data leaves canRiding true, the kill settings, values and PropRatio at 0,
            // and isTeam false.
            CreateZone("z2");
            node = Node("z2");
            Assert.True(node.CanRiding);
            Assert.Equal(new[] { 0, 0, 0, 0, 0 }, new[] { node.KillInterval, node.KillFullNum, node.KillFullCollSec, node.CreateAreaData.value1, node.CreateAreaData.value2 });
            Assert.False(node.IsTeam);
            Assert.Equal(0.0, node.PropRatio);
        }

        [Fact]
        public void CreateZoneRefusals()
        {
            CreateZone("z1");
            ServerZoneNode first = Node("z1");
            // A duplicate instance id throws and keeps the first node.
            Assert.Throws<Exception>(() => CreateZone("z1"));
            Assert.Same(first, Node("z1"));

            XmdsPlayer player = Enter("p1", "z1");
            ((XmdsCommonServer.Plugin.XmdsVirtual)player.BindingActor.Virtual).InPVP = true;
            // A creating player in PVP gets code 1 and no zone; without a bound object, creation
            // goes through with 0.
            Assert.Equal(1, CreateZone("z2", null, "p1"));
            Assert.Null(Node("z2"));
            player.BindingObject = null;
            Assert.Equal(0, CreateZone("z2", null, "p1"));

            long max = ZoneNodeManager.NodeConfig.SYSTEM_MAX_HEAP_SIZE_MB;
            // The limit is static, so it is restored in finally. A limit of 0 makes both zone
            // creation and player entry throw OutOfMemoryException.
            ZoneNodeManager.NodeConfig.SYSTEM_MAX_HEAP_SIZE_MB = 0;
            try
            {
                Assert.Throws<OutOfMemoryException>(() => CreateZone("z3"));
                Assert.Throws<OutOfMemoryException>(() => Enter("p2", "z1"));
            }
            finally
            {
                ZoneNodeManager.NodeConfig.SYSTEM_MAX_HEAP_SIZE_MB = max;
            }
            Assert.Null(Node("z3"));
        }

        [Fact]
        public void DestroyZones()
        {
            CreateZone("z1");
            CreateZone("z2");
            Enter("p1", "z1");
            ServerZoneNode node = Node("z1");
            object reply = null;
            // Destroying a zone disposes its node and removes its players. An unknown id still
            // replies done.
            Service.DestroyZone("z1", (e, r) => reply = r);
            Assert.Equal("done", reply);
            Assert.True(node.IsDisposed);
            Assert.Null(Node("z1"));
            Assert.Null(Service.getPlayer("p1"));
            Service.DestroyZone("nowhere", (e, r) => reply = r);
            Assert.Equal("done", reply);
            Service.DestoryAllZones((e, r) => reply = r);
            Assert.Equal(0, Service.ZoneNodeCount);
        }

        [Fact]
        public void ZoneStaticData()
        {
            CreateZone("z1");
            dynamic data = CallJson("getZoneStaticData", "z1");
            Assert.Equal(Map, data.ID);
            Assert.Equal("p2", data.Points[0].NextNames[0]);
            Assert.Equal(2, data.Regions.Length);
            Assert.Equal(3, data.Regions[0].W);
            // The gate's plain ability is left out, so only the transport ability is listed.
            var abilities = data.Decorations[0].Abilities;
            Assert.Equal(1, abilities.Length);
            Assert.Equal("12.5,40", abilities[0].NextScenePosition);
            Assert.Equal(500, data.Units[0].UnitTemplateID);
            Assert.Equal("shop", data.Units[0].Attributes[0]);
        }

        [Fact]
        public void BornPlace()
        {
            DecorationData gate2 = new DecorationData { Name = "gate2" };
            gate2.Abilities.Add(new XmdsCommon.EditorData.XmdsSceneTransportAbilityData { NextSceneID = 8, NextScenePosition = "1,2" });
            // Goes into this test's own copy of the scene, which Host replaces each time, before
            // z1 is built from it.
            ZoneNodeManager.Templates.Templates.Scenes[Map].Decorations.Add(gate2);
            CreateZone("z1");
            // A decoration named like the argument wins, even though gate leads to scene 7.
            // Otherwise the one leading to scene 8 is used, and no match gives 0,0.
            Assert.Equal("{\"X\":12.5,\"Y\":40}", CallString("getBornPlace", "z1", 8, "gate"));
            Assert.Equal("{\"X\":1,\"Y\":2}", CallString("getBornPlace", "z1", 8, "nothing"));
            Assert.Equal("{\"X\":0,\"Y\":0}", CallString("getBornPlace", "z1", 9, "nothing"));
        }

        [Fact]
        public void ZoneRegionsAreTheEnabledFlags()
        {
            CreateZone("z1");
            dynamic regions = CallJson("getZoneRegions", "z1");
            // Only the enabled r1 is listed, and an unknown zone throws InstanceNotExistException.
            Assert.Equal(1, regions.Length);
            Assert.Equal("r1", regions[0].Name);
            Assert.IsType<InstanceNotExistException>(Invoke("getZoneRegions", "nowhere").Exception);
        }
    }
}
