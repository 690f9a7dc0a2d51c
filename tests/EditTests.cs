/*
 * Builds a zone "z1" and enters players "p1" and "p2" through the inherited Host helpers, then
 * drives the script-facing service functions by name (Call, CallJson, CallString, Invoke). Each
 * test then checks the zone's units, items, actions and flags, or the records the node keeps.
 * xUnit builds a new instance of this class for each test, so every test starts from a fresh zone.
 * Some of the state read here is static, though (BattleFunction.Triggered,
 * JSGMountainKingModule.Notified, R2bNotifyManager's registrations), so tests that use it clear it
 * first or compare against a count taken before the call.
 */
using System;
using System.Linq;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using CommonAI.ZoneServer.JSGModule;
using XmdsCommonServer.Plugin;
using XmdsServerEdgeJS.Zone;
using XmdsServerNode.Node.R2bNotify;
using Xunit;

namespace XmdsServerEdgeJS.Tests
{
    public class EditTests : Host
    {
        private readonly InstanceZone zone;

        /// <summary>
        /// p1 enters with the default input and stands at (10, 20). p2 enters at x 40 with pet 0,
        /// and the later asserts show it at (40, 20) facing 1.
        /// </summary>
        public EditTests()
        {
            CreateZone("z1");
            Enter("p1", "z1");
            Enter("p2", "z1", PlayerInput(x: 40, pet: 0));
            zone = Node("z1").Zone;
        }

        /// <summary>
        /// Reads the actor from the ZoneNodePlayer that OnPlayerEnter put on the player's
        /// BindingObject, so this works only for players that have entered.
        /// </summary>
        private InstancePlayer unit(string playerId)
        {
            return Service.getPlayer(playerId).BindingActor;
        }

        [Fact]
        public void AddRemoveAndMoveUnits()
        {
            // addUnit returns the new object's id as an int, which is then cast back to uint for
            // the zone lookup. For a zone that does not exist it returns -1 instead.
            int id = Call("addUnit", "z1", 600, "{name:'guard',force:3,flag:'',x:5,y:6,direction:1,lifeEndTime:0,lifeTime:0," +
                "showLifeTime:false,maxPickPlayers:1,maxPickTimes:1,gotInterval:0,offsetValue:0,playerId:'p1'}").readInt();
            InstanceUnit added = zone.getUnit((uint)id);
            Assert.Equal(new object[] { "guard", 600, (byte)3, 5f, 6f }, new object[] { added.Name, added.Info.TemplateID, added.Force, added.X, added.Y });
            Assert.Equal(-1, Call("addUnit", "nowhere", 600, "{name:'a',force:1,flag:'',x:0,y:0,direction:0,lifeEndTime:0,lifeTime:0," +
                "showLifeTime:false,maxPickPlayers:1,maxPickTimes:1,gotInterval:0,offsetValue:0,playerId:''}").readInt());

            Call("transferUnit", "z1", id, 7f, 8f);
            Assert.Equal(new[] { 7f, 8f }, new[] { added.X, added.Y });
            Call("removeUnit", "z1", id);
            Assert.Null(zone.getUnit((uint)id));
            Call("removePointUnit", "z1", 1);
            Assert.Null(zone.getUnit(1));
            // The item goes straight into the zone, not through a script call, so removeItem is
            // tested on its own.
            InstanceItem item = new InstanceItem(new ItemTemplate { ID = 9 }, 1, 1);
            zone.AddObject(item);
            Call("removeItem", "z1", (int)item.ID);
            Assert.Empty(zone.GetAllItems());
        }

        [Fact]
        public void AddUnitsFromItsData()
        {
            // The result is the UnitId from unitData (77), not a zone object id. The unit's type
            // is reported as "InstanceUnit".
            Assert.Equal(77, Call("addUnits", "z1", "{type:1,x:5,y:6,unitData:{UnitId:77}}").readInt());
            Assert.True(((object[])CallJson("getAllUnitInfo", "z1")).Cast<dynamic>().Any(u => u.x == 5 && u.y == 6 && u.type == "InstanceUnit"));
            Assert.Equal(-1, Call("addUnits", "nowhere", "{type:1,x:5,y:6,unitData:{UnitId:77}}").readInt());
        }

        [Fact]
        public void UnitLists()
        {
            dynamic all = CallJson("getAllUnitInfo", "z1");
            dynamic p1 = ((object[])all).Cast<dynamic>().Single(u => u.playerId == "p1");
            // p1 is reported with type "XmdsInstancePlayer", force 2, template 1 and position (10,
            // 20), with its ObjectId equal to the bound actor's ID.
            Assert.Equal(new object[] { "XmdsInstancePlayer", (int)unit("p1").ID, 2, 1, 10, 20 }, new object[] { p1.type, p1.ObjectId, p1.force, p1.templateId, p1.x, p1.y });
            Assert.Equal(3, all.Length);
            // The two lists differ on an unknown zone: getAllUnitInfo fails with
            // InstanceNotExistException, while getAllNpcInfo returns the JSON text "[]".
            Assert.IsType<InstanceNotExistException>(Invoke("getAllUnitInfo", "nowhere").Exception);
            dynamic npcs = CallJson("getAllNpcInfo", "z1");
            Assert.Equal(1, npcs.Length);
            Assert.Equal(new object[] { "npc", "shop", 500, 11 }, new object[] { npcs[0].name, npcs[0].unitType, npcs[0].templateId, npcs[0].x });
            Assert.Equal("[]", CallString("getAllNpcInfo", "nowhere"));
        }

        [Fact]
        public void AutoBattlePushesAGuardAction()
        {
            // The zone's action queue holds exactly one entry afterwards: a guard action with
            // forceNotify set, aimed at p1's unit.
            Call("autoBattle", "z1", "p1", true);
            UnitGuardAction action = (UnitGuardAction)zone.Actions.Single();
            Assert.True(action.guard && action.forceNotify);
            Assert.Equal(unit("p1").ID, action.object_id);
        }

        [Fact]
        public void TransferToPointPos()
        {
            // p1 is moved to the point named "p1", giving (30, 40) with direction 2. An unknown
            // point, zone or player each return false and leave p2 at (40, 20, 1). With the flag
            // false, p2 moves to (30, 40) but keeps direction 1, so the flag decides whether the
            // direction is applied.
            Assert.True(Call("transferToPointPos", "z1", "p1", "p1", true, 2f).readBool());
            dynamic data = CallJson("getPlayerData", "p1", false);
            Assert.Equal(new[] { 30, 40, 2 }, new int[] { data.x, data.y, data.direction });
            Assert.False(Call("transferToPointPos", "z1", "p2", "nowhere", true, 2f).readBool());
            Assert.False(Call("transferToPointPos", "nowhere", "p2", "p1", true, 2f).readBool());
            Assert.False(Call("transferToPointPos", "z1", "nobody", "p1", true, 2f).readBool());
            Assert.Equal(new[] { 40f, 20f, 1f }, new[] { unit("p2").X, unit("p2").Y, unit("p2").Direction });
            Assert.True(Call("transferToPointPos", "z1", "p2", "p1", false, 2f).readBool());
            Assert.Equal(new[] { 30f, 40f, 1f }, new[] { unit("p2").X, unit("p2").Y, unit("p2").Direction });
        }

        [Fact]
        public void ChangePlayerState()
        {
            InstancePlayer p = unit("p1");
            XmdsVirtual v = (XmdsVirtual)p.Virtual;
            v.Mounted = true;
            // State 16 puts the unit in StateDaZuo with the given 3000 ms and takes it off its
            // mount.
            Call("changePlayerState", "z1", "p1", (byte)16, 3000);
            Assert.Equal(3000, Assert.IsType<InstanceUnit.StateDaZuo>(p.CurrentState).TimeMS);
            Assert.False(v.Mounted);
            // State 102 keeps or sets StateDaZuo while the unit is not moving. Once the action
            // status is Move, the same call gives StateDaZuoRecoveryAttr.
            Call("changePlayerState", "z1", "p1", (byte)102, 10);
            Assert.IsType<InstanceUnit.StateDaZuo>(p.CurrentState);
            p.CurrentActionStatus = CommonAI.Data.UnitActionStatus.Move;
            Call("changePlayerState", "z1", "p1", (byte)102, 10);
            Assert.IsType<InstanceUnit.StateDaZuoRecoveryAttr>(p.CurrentState);
            Call("changePlayerState", "z1", "p1", (byte)19, 0);
            Assert.IsType<InstanceUnit.StateClearYaoQi>(p.CurrentState);
            // State 1 does not mark the current state for removal while the unit is moving, but
            // does once the status is Attack.
            Call("changePlayerState", "z1", "p1", (byte)1, 0);
            Assert.False(p.CurrentState.IsMarkRemove);
            p.CurrentActionStatus = CommonAI.Data.UnitActionStatus.Attack;
            Call("changePlayerState", "z1", "p1", (byte)1, 0);
            Assert.True(p.CurrentState.IsMarkRemove);
            Call("changePlayerState", "z1", "p1", (byte)12, 0);
            Assert.IsType<InstanceUnit.StateDuJie>(p.CurrentState);
            // After state 12 has given StateDuJie, state 5 leaves that state in place.
            Call("changePlayerState", "z1", "p1", (byte)5, 0);
            Assert.IsType<InstanceUnit.StateDuJie>(p.CurrentState);
        }

        [Fact]
        public void ChuanGongPutsBInFrontOfA()
        {
            Call("playerChuanGong", "z1", "p1", "p2");
            InstancePlayer a = unit("p1"), b = unit("p2");
            Assert.IsType<InstanceUnit.StateChuanGongA>(a.CurrentState);
            Assert.IsType<InstanceUnit.StateChuanGongB>(b.CurrentState);
            Assert.Equal(1f, b.Direction);
            // B is placed 2 units from A at (10, 20) along angle 1: x = 10 + 2·cos 1 ≈ 11.0806 and
            // y = 20 + 2·sin 1 ≈ 21.6829, checked to 4 decimal places.
            Assert.Equal(10 + 2 * Math.Cos(1), b.X, 4);
            Assert.Equal(20 + 2 * Math.Sin(1), b.Y, 4);
        }

        [Fact]
        public void TriggerBattleFunction()
        {
            // Triggered is a shared list, so it is cleared before this test's calls.
            var triggered = CommonAI.data.BattleFunction.GetInstance().Triggered;
            triggered.Clear();
            XmdsVirtual v = (XmdsVirtual)unit("p1").Virtual;
            Call("triggrBattleFunction", "p1", 3, 0, 0, 0, 0, 0, 0);
            Call("triggrBattleFunction", "p1", 4, 1, 2, 3, 4, 5, 6);
            Call("triggrBattleFunction", "p1", 0, 1, 2, 3, 4, 5, 6);
            Call("triggrBattleFunction", "nobody", 3, 0, 0, 0, 0, 0, 0);
            // Type 3 records the type and p1's virtual twice and drops the six numbers. Type 4
            // records all six numbers. Type 0 and the unknown player record nothing, which leaves
            // exactly 2 entries.
            Assert.Equal(new object[] { 3, v, v }, triggered[0]);
            Assert.Equal(new object[] { 4, v, 1, 2, 3, 4, 5, 6 }, triggered[1]);
            Assert.Equal(2, triggered.Count);
        }

        [Fact]
        public void DropsAndFinishedPicks()
        {
            // Both items come from the one death at pos (3, 4), keep their listed order, and carry
            // template ids 9 and 10.
            Call("onMonsterDiedDrops", "z1", "{pos:{x:3,y:4},items:[{templateId:9,id:'d1'},{templateId:10,id:'d2'}]}");
            Assert.Equal(new[] { 9, 10 }, zone.GetAllItems().Select(i => i.Info.TemplateID));
            Assert.All(zone.GetAllItems(), i => Assert.Equal(new[] { 3f, 4f }, new[] { i.X, i.Y }));
            Call("onFinishPickItem", "p1", "{itemIcon:'ic',quality:3,num:2,objectId:1,instanceId:'z1'}");
            // Only the icon, quality and num reach the node's record; objectId and instanceId are
            // not part of it.
            Assert.Equal(new object[] { "ic", 3, 2 }, (object[])Received("p1", "FinishPickItem").Single());
        }

        /// <summary>
        /// A message type that the test registers itself: OnHandle sets the named flag's Enable to
        /// the sent value.
        /// </summary>
        public class FlagNotify : R2BNotifyMessage
        {
            public string flag;
            public bool enable;

            public override void OnHandle(InstanceZone zone)
            {
                zone.getFlag(flag).Enable = enable;
            }
        }

        [Fact]
        public void NotifyBattleServer()
        {
            // TriggerEventR2B is registered from the start. Its JSON fields land on the message,
            // whose OnHandle hands them to the zone as one SendMessageR2B.
            Call("notifyBattleServer", "z1", "TriggerEventR2B", "{message:'go',TriggerUnits:['p1']}");
            Assert.Equal("go", zone.MessagesFromGameServer.Single().Message);
            Assert.Equal(new[] { "p1" }, zone.MessagesFromGameServer.Single().TriggerUnits);
            // Register overwrites by name, so running this again in the same process still works.
            R2bNotifyManager.Register("FlagNotify", () => new FlagNotify());
            Call("notifyBattleServer", "z1", "FlagNotify", "{flag:'r1',enable:false}");
            Assert.False(zone.getFlag("r1").Enable);
            // An unregistered name is dropped, and the zone still holds its single earlier
            // message.
            Call("notifyBattleServer", "z1", "Unknown", "{message:'x'}");
            Assert.Single(zone.MessagesFromGameServer);
        }

        [Fact]
        public void MountainKingRefresh()
        {
            // Notified is static and may already hold entries, so the check is on the growth from
            // here. The empty list adds nothing, giving before + 1.
            int before = JSGMountainKingModule.Notified.Count;
            Call("mountainKingRefreshNotify", "z1", "[{monsterId:1,nextRefreshTime:1700000000000}]");
            Call("mountainKingRefreshNotify", "z1", "[]");
            Assert.Equal(before + 1, JSGMountainKingModule.Notified.Count);
            var last = JSGMountainKingModule.Notified.Last();
            // Entries are keyed by the game server id, here "gs1", and the refresh time is kept as
            // a long.
            Assert.Equal("gs1", last.Key);
            Assert.Equal(1700000000000, last.Value.Single().NextRefreshTime);
        }

        [Fact]
        public void Statistics()
        {
            unit("p1").Statistic.TotalDamage = 10;
            unit("p1").Statistic.KillUnitCount = 2;
            unit("p2").Statistic.SelfDamage = 4;
            // With mode 1, the result holds an entry for each player: p1.totalDamage 10 and
            // p2.damageSelf 4. getInstanceStatistic reports p1's KillUnitCount 2 as
            // killMonsterAmount.
            dynamic stats = CallJson("getPlayerStatistic", "z1", "p1", 1);
            Assert.Equal(10, stats.p1.totalDamage);
            Assert.Equal(4, stats.p2.damageSelf);
            Assert.Equal(2, CallJson("getInstanceStatistic", "z1").p1.killMonsterAmount);
            Assert.Equal("null", CallString("getInstanceStatistic", "nowhere"));
            // An unknown player gives a JSON string that begins with the error text. Mode 0 gives
            // "null", and after these calls both players' counters read 0.
            Assert.StartsWith("\"r2b_request_getPlayerStatistic error", CallString("getPlayerStatistic", "z1", "nobody", 1));
            Assert.Equal("null", CallString("getPlayerStatistic", "z1", "p1", 0));
            Assert.Equal(0, unit("p2").Statistic.SelfDamage);
            Assert.Equal(0, unit("p1").Statistic.TotalDamage);
        }
    }
}
