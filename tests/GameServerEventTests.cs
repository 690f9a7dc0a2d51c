/*
 * Checks what reaches the game server through the callback Host registers as "gs1". It covers item
 * and unit picks, zone messages and proxy sends. Each test acts on the zone or the proxy directly,
 * then reads Host.Events (event type plus decoded JSON body) or Session.Sent (bytes for a client).
 * Non-player pickers, destroyed zones and unknown player ids are expected to add nothing.
 */
using System.Linq;
using System.Text;
using System.Web.Helpers;
using CommonAI.Zone;
using CommonAI.Zone.Instance;
using XmdsCommon.Plugin;
using XmdsCommonServer.Plugin.Units;
using XmdsServerNode.Node;
using Xunit;

namespace XmdsServerEdgeJS.Tests
{
    public class GameServerEventTests : Host
    {
        private readonly InstanceZone zone;

        /// <summary>
        /// Runs after the Host constructor, so z1 is built from the Map scene, and getUnit(1) in
        /// the tests is its npc with template 500.
        /// </summary>
        public GameServerEventTests()
        {
            CreateZone("z1");
            Enter("p1", "z1");
            zone = Node("z1").Zone;
        }

        /// <summary>
        /// Builds an item of the given template at 12,13, with item type 4 and PickAll set. It is
        /// added to the zone so PickItem can find it. extData decides which event a pick raises.
        /// </summary>
        private InstanceItem item(int templateId, bool taskItem, object extData)
        {
            ItemTemplate tpl = new ItemTemplate { ID = templateId, Properties = new XmdsItemProperties { IsTaskItem = taskItem, ItemType = 4 } };
            XmdsDropableInstanceItem it = new XmdsDropableInstanceItem(tpl, 12, 13, extData) { PickAll = true };
            zone.AddObject(it);
            return it;
        }

        [Fact]
        public void PickedItemsReachTheGameServer()
        {
            InstancePlayer p1 = Service.getPlayer("p1").BindingActor;
            // With a DropItem as extData, the pick is reported as an areaEvent named pickItem
            // carrying the drop's ObjID and the template id.
            Assert.True(zone.PickItem(p1, item(9, false, new DropItem { ObjID = "d1" })));
            dynamic e = Events.Single().Item2;
            Assert.Equal("areaEvent", Events.Single().Item1);
            Assert.Equal(new object[] { "pickItem", "z1", "p1", "d1", false, 9 }, new object[] { e.obj, e.instanceId, e.uuid, e.id, e.isGuard, e.itemtTplId });
            // Without extData, the pick becomes a playerEvent named interActiveItem with the
            // item's own ID, type 4 and the position 12,13.
            InstanceItem box = item(10, false, null);
            zone.PickItem(p1, box);
            e = Events.Last().Item2;
            Assert.Equal("playerEvent", Events.Last().Item1);
            Assert.Equal(new object[] { "interActiveItem", 10, (int)box.ID, 4, true, 12, 13 }, new object[] { e.obj, e.templateId, e.id, e.itemType, e.isPickAll, e.clientpx, e.clientpy });
            // The npc's pick succeeds but notifies nothing, so the count stays at two.
            Assert.True(zone.PickItem(zone.getUnit(1), item(11, false, null)));
            Assert.Equal(2, Events.Count);
        }

        [Fact]
        public void PickedUnitsReachTheGameServer()
        {
            InstanceUnit npc = zone.getUnit(1);
            zone.PickUnit(Service.getPlayer("p1").BindingActor, npc);
            zone.PickUnit(npc, npc);
            dynamic e = Events.Single().Item2;
            // The reported position 10,20 is the picking player's from PlayerInput, not the npc's
            // 11,20.
            Assert.Equal(new object[] { "interActiveItem", "p1", 500, 10, 20 }, new object[] { e.obj, e.uuid, e.templateId, e.clientpx, e.clientpy });
        }

        [Fact]
        public void ZoneMessagesReachTheGameServer()
        {
            zone.SendMessageToGS("hello");
            Assert.Equal("areaEvent", Events.Single().Item1);
            Assert.Equal("{\"instanceId\":\"z1\",\"obj\":\"message\",\"message\":\"hello\"}", Json.Encode(Events.Single().Item2));
            // After z1 is destroyed, its zone object no longer reaches the game server.
            Service.DestroyZone("z1", (x, r) => { });
            zone.SendMessageToGS("again");
            Assert.Single(Events);
        }

        [Fact]
        public void QuestItemsNeedAnOpenQuestForThem()
        {
            InstancePlayer p1 = Service.getPlayer("p1").BindingActor;
            // Appends a TargetComplete attribute to p2's quest for target 55.
            InstancePlayer p2 = Enter("p2", "z1", PlayerInput().Replace("value:'55'}", "value:'55'},{key:'TargetComplete',value:'1'}")).BindingActor;
            // A task item needs an open quest targeting its template: 55 is complete for p2, and
            // p1 has no quest for 56. Ordinary item 57 needs none, and only the two successful
            // picks notify.
            Assert.False(zone.PickItem(p2, item(55, true, null)));
            Assert.False(zone.PickItem(p1, item(56, true, null)));
            Assert.True(zone.PickItem(p1, item(55, true, null)));
            Assert.True(zone.PickItem(p2, item(57, false, null)));
            Assert.Equal(2, Events.Count);
        }

        public class Notice : CommonLang.Protocol.IMessage
        {
            public string text = "hi";
        }

        [Fact]
        public void ServerProxyAndPlayerReachTheirPeers()
        {
            ZoneNodeManager.ServerProxy.SendToGameServer("p1", "taskEvent", new { a = 1 });
            // The unknown id is dropped. p1's proxy send keeps its own type, while the player's
            // send arrives as areaEvent.
            ZoneNodeManager.ServerProxy.SendToGameServer("nobody", "taskEvent", new { a = 2 });
            Service.getPlayer("p1").SendToGameServer(new { b = 3 });
            Assert.Equal(new[] { "taskEvent", "areaEvent" }, Events.Select(e => e.Item1));
            Assert.Equal(1, Events[0].Item2.a);
            Assert.Equal(3, Events[1].Item2.b);
            ZoneNodeManager.ServerProxy.SendMsgToPlayer("p1", new Notice());
            ZoneNodeManager.ServerProxy.SendMsgToPlayer("nobody", new Notice());
            Assert.Equal("{\"text\":\"hi\"}", Encoding.UTF8.GetString(Session.Sent.Single()));
        }
    }
}
