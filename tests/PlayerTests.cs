/*
 * Covers a player's life in zone z1, which the constructor creates. It checks how PlayerEnter
 * turns input into a unit and its XmdsUnitData, and the entry refusals. It also covers leave,
 * clear and list, net state and message routing with session reconnects, and the servant queries
 * for player, PK, skill, pet, npc and HP data. Players are entered through Host.Enter and queried
 * through Service or the servant helpers.
 */
using System;
using System.Linq;
using System.Text;
using System.Web.Helpers;
using CommonAI.Zone.Instance;
using XmdsCommon.Plugin;
using XmdsServerEdgeJS.Zone;
using Xunit;

namespace XmdsServerEdgeJS.Tests
{
    public class PlayerTests : Host
    {
        public PlayerTests()
        {
            CreateZone("z1");
        }

        [Fact]
        public void PlayerEnterBuildsTheUnitFromItsInput()
        {
            XmdsPlayer player = Enter("p1", "z1");
            InstancePlayer unit = player.BindingActor;
            Assert.Equal(new[] { 10f, 20f, 1f }, new[] { unit.X, unit.Y, unit.Direction });
            Assert.True(unit.IsRobot);
            Assert.Same(unit, Node("z1").Zone.getPlayerByUUID("p1"));
            XmdsUnitData data = ((XmdsUnitProperties)unit.Properties).ServerData;
            Assert.Equal("P", data.BaseInfo.name);
            // potionAddition 2500 in the input is expected as 0.25.
            Assert.Equal(0.25f, data.BaseInfo.potionAddition);
            Assert.Equal(5, data.UnitPKInfo.CurPKValue);
            Assert.Equal("a.x", data.AvatarList[0].FileName);
            Assert.Equal(500, data.Prop.HP);
            Assert.Equal(300, data.Prop.MP);
            Assert.Equal(1, data.PropExt.HP);
            Assert.Equal(101, data.Skills.UnitSkills.Single().SkillID);
            Assert.Equal(3, data.Skills.UnitSkills[0].TalentSkillLevel3);
            Assert.Empty(data.CardSkills.UnitSkills);
            Assert.Equal("pet", data.UnitPetData.BaseInfo.name);
            Assert.Equal(150, data.UnitPetData.UnitProp.HP);
            // True although the player's sceneData says 0, because z1 was created with
            // allowAutoGuard:1.
            Assert.True(data.UnitSceneInfo.AllowAutoGuard);
            Assert.Equal("3", data.Tasks.Single().Attributes["TaskType"]);
            Assert.Equal("1", data.QuestFlags.Single().FlagValue);
            Assert.True(data.PlayerEntered);
            Assert.Equal(500, unit.CurrentHP);
        }

        [Fact]
        public void HpOfZeroOrLessBecomesOne()
        {
            // An entry hp of 0, or -5, is raised to 1.
            Assert.Equal(1, Enter("p1", "z1", PlayerInput(hp: 0)).BindingActor.CurrentHP);
            Assert.Equal(1, Enter("p2", "z1", PlayerInput(hp: -5)).BindingActor.CurrentHP);
        }

        [Fact]
        public void PlayerEnterErrors()
        {
            Assert.Throws<InstanceNotExistException>(() => Enter("p1", "nowhere"));
            // Assert.Throws needs the exact type, so an unknown connectServerId must raise a plain
            // Exception and register no player.
            Assert.Throws<Exception>(() => Enter("p1", "z1", PlayerInput().Replace("conn1", "conn9")));
            Assert.Null(Service.getPlayer("p1"));

            XmdsPlayer first = Enter("p1", "z1");
            // Entering the same id again replaces the player object, and the zone still counts one
            // player.
            XmdsPlayer second = Enter("p1", "z1");
            Assert.NotSame(first, Service.getPlayer("p1"));
            Assert.Same(second, Service.getPlayer("p1"));
            Assert.Equal(1, Node("z1").Zone.AllPlayersCount);

            // Input missing most fields registers no player and lets no exception escape.
            Enter("p2", "z1", "{connectServerId:'conn1',uid:'u2'}");
            Assert.Null(Service.getPlayer("p2"));
        }

        [Fact]
        public void LeaveClearAndLists()
        {
            Enter("p1", "z1");
            Enter("p2", "z1");
            Enter("p3", "z1");
            object reply = null;
            Service.getPlayer("p1").SetAttribute("k", 1);
            // Leaving with the wrong zone id still replies done, but the player and its attributes
            // stay.
            Service.PlayerLeave("p1", "z2", false, (e, r) => reply = r);
            Assert.Equal("done", reply);
            Assert.True(Service.getPlayer("p1").IsAttribute("k"));
            Service.PlayerLeave("p1", "z1", false, (e, r) => reply = r);
            Assert.Null(Service.getPlayer("p1"));
            Assert.Null(Node("z1").Zone.getPlayerByUUID("p1"));
            Service.GetAllPlayers((e, r) => reply = r);
            Assert.Equal(new[] { "p2", "p3" }, ((string[])reply).OrderBy(x => x));
            Assert.Equal(new[] { "p2", "p3" }, ((object[])CallJson("getAllPlayerUUID").data_list).Cast<string>().OrderBy(x => x));

            // Destroying z1 leaves p2 unregistered, yet the leave still replies done.
            Service.DestroyZone("z1", (e, r) => { });
            Service.PlayerLeave("p2", "z1", false, (e, r) => reply = r);
            Assert.Equal("done", reply);
            Enter("p4", Create("z2"));
            // Clearing empties the service even with a player in the newer zone z2.
            Service.ClearAllPlayers((e, r) => reply = r);
            Assert.Equal("done", reply);
            Assert.Equal(0, Service.PlayerCount);
        }

        private string Create(string id)
        {
            CreateZone(id);
            return id;
        }

        [Fact]
        public void NetStateMessagesAndReconnect()
        {
            XmdsPlayer player = Enter("p1", "z1");
            Service.PlayerNetStateChanged("p1", "drop");
            Service.PlayerReceive("p1", new byte[] { 1, 2 });
            Assert.Equal("drop", Received("p1", "NetState").Single());
            Assert.Equal(new byte[] { 1, 2 }, Received("p1", "Message").Single());
            Service.PlayerNetStateChanged("nobody", "drop");
            Service.PlayerReceive("nobody", new byte[] { 1 });

            Pomelo.FastSession other = new Pomelo.FastSession("connector-2");
            // A reconnect under another connector id leaves p1 on its session. The segment's
            // offset 1 and count 2 send bytes 8 and 7.
            Service.onNetReconnect("connector-2", other);
            player.SendToClient(new ArraySegment<byte>(new byte[] { 9, 8, 7 }, 1, 2));
            Assert.Equal(new byte[] { 8, 7 }, Session.Sent.Last());

            Pomelo.FastSession renewed = new Pomelo.FastSession("connector-1");
            // A reconnect under connector-1 swaps in the new session, so later sends go only to
            // it.
            Service.onNetReconnect("connector-1", renewed);
            player.SendToClient(new ArraySegment<byte>(Encoding.UTF8.GetBytes("hi")));
            Assert.Equal("hi", Encoding.UTF8.GetString(renewed.Sent.Single()));
            Assert.Empty(other.Sent);
        }

        [Fact]
        public void PlayerData()
        {
            Enter("p1", "z1");
            // false omits the skill cooldowns, and true lists skill 101 with its skillTime 1000.
            // An unknown player gets an empty string.
            dynamic data = CallJson("getPlayerData", "p1", false);
            Assert.Equal(new[] { 10, 20, 1, 500, 300 }, new int[] { data.x, data.y, data.direction, data.hp, data.mp });
            Assert.Equal(new[] { 1, 5, 2 }, new int[] { data.PkMode, data.PkValue, data.PkLevel });
            Assert.Empty(data.Skill_list);
            Assert.Equal(0, data.CombatState);
            data = CallJson("getPlayerData", "p1", true);
            Assert.Equal(101, data.Skill_list[0].key);
            Assert.Equal(1000, data.Skill_list[0].value);
            Assert.Equal("", CallString("getPlayerData", "nobody", true));

            Assert.Equal("{\"PkMode\":1,\"PkValue\":5,\"PkLevel\":2}", CallString("getPlayerPKInfoData", "p1"));
            Assert.IsType<PlayerNotExistException>(Invoke("getPlayerPKInfoData", "nobody").Exception);
            Assert.Equal("[{\"key\":101,\"value\":1000}]", CallString("getPlayerSkillCDTime", "p1"));
            Assert.True(Call("canUseItem", "p1").readBool());
            Assert.IsType<PlayerNotExistException>(Invoke("canUseItem", "nobody").Exception);
            // Without a bound object, both queries treat p1 as missing.
            Service.getPlayer("p1").BindingObject = null;
            Assert.IsType<PlayerNotExistException>(Invoke("getPlayerPKInfoData", "p1").Exception);
            Assert.IsType<PlayerNotExistException>(Invoke("canUseItem", "p1").Exception);
        }

        [Fact]
        public void PetData()
        {
            Enter("p1", "z1");
            Enter("p2", "z1", PlayerInput(pet: 0));
            Assert.Equal("{\"hp\":150,\"mp\":40}", CallString("getPlayerPetData", "p1"));
            // A missing pet and an empty player id both give -1 for hp and mp.
            Assert.Equal("{\"hp\":-1,\"mp\":-1}", CallString("getPlayerPetData", "p2"));
            Assert.Equal("{\"hp\":-1,\"mp\":-1}", CallString("getPlayerPetData", ""));
        }

        [Fact]
        public void TalkWithNpcAndUnitHP()
        {
            Enter("p1", "z1");
            Enter("p2", "z1", PlayerInput(x: 40));
            InstanceUnit npc = Node("z1").Zone.getUnit(1);
            Assert.Equal(500, npc.Info.TemplateID);
            // The npc stands at 11,20: p1 at 10,20 intersects it, p2 at 40,20 does not, and
            // unknown unit 999 gives npcInfo 0.
            Assert.Equal("{\"npcInfo\":500,\"intersect\":true}", CallString("canTalkWithNpc", "p1", (int)npc.ID));
            Assert.Equal("{\"npcInfo\":500,\"intersect\":false}", CallString("canTalkWithNpc", "p2", (int)npc.ID));
            Assert.Equal("{\"npcInfo\":0,\"intersect\":false}", CallString("canTalkWithNpc", "p1", 999));

            int hp = 0;
            Service.GetUnitHP("z1", (int)Service.getPlayer("p1").BindingActor.ID, (e, h) => hp = h);
            Assert.Equal(500, hp);
            // An unknown zone gives -1, and an unknown unit in a known zone gives -2.
            Service.GetUnitHP("nowhere", 1, (e, h) => hp = h);
            Assert.Equal(-1, hp);
            Service.GetUnitHP("z1", 999, (e, h) => hp = h);
            Assert.Equal(-2, hp);
        }
    }
}
