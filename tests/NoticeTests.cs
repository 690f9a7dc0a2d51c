/*
 * Drives the servant's refresh and notice operations for a player and checks what the player's
 * node received. Most operations arrive as R2B payloads read with LastR2B. Team lists, readiness,
 * help-revive and add-HP arrive under their own kinds. Some operations also return an int, which
 * the tests read from the reply stream. Calls naming an unknown player are expected to return
 * without error, since Call would rethrow any servant exception.
 */
using System.Collections.Generic;
using System.Linq;
using CommonAI.Data;
using XmdsCommon.Message;
using XmdsCommonServer.Message;
using XmdsCommonServer.Plugin;
using XmdsCommonServer.Plugin.Units;
using XmdsServerNode.Node.Interface;
using Xunit;

namespace XmdsServerEdgeJS.Tests
{
    public class NoticeTests : Host
    {
        private const string PetBase = "{Model:'m',ModelPercent:1,ModelStar:'s',ModelStarPercent:1,ModelStarScenePercent:1," +
            "level:4,name:'cat',Qcolor:2,templateId:8,Icon:'i',upGradeLevel:1}";
        /// <summary>
        /// The pet data in the form refreshPlayerPetDataChange parses; its HP 60 differs from the
        /// entered pet's 150, so the change can be told apart.
        /// </summary>
        private const string PetParts = "{petBase:" + PetBase + ",petEffect:{HP:60,MP:6},petSkill:[],petMode:0}";

        public NoticeTests()
        {
            CreateZone("z1");
            Enter("p1", "z1");
            // p2 enters without a test pet, for the no-pet replies.
            Enter("p2", "z1", PlayerInput(pet: 0));
        }

        [Fact]
        public void BasicDataBattleEffectAndAvatar()
        {
            // The test expects potionAddition 5000 to arrive as 0.5, and beReward 258 as SPState
            // 2.
            Call("refreshPlayerBasicData", "p1", "{name:'Q',force:1,alliesForce:0,guildId:'g',guildName:'G',pro:2,serverId:1,titleId:3," +
                "level:31,vip:0,upLevel:1,beReward:258,logicServerId:1,sex:0,uuid:'p1',potionAddition:5000}");
            XmdsUnitBaseInfoEventB2C basic = LastR2B<XmdsUnitBaseInfoEventB2C>("p1");
            Assert.Equal(new object[] { "Q", 31, 0.5f, 2 }, new object[] { basic.Info.name, basic.Info.UnitLv, basic.Info.potionAddition, (int)basic.Info.SPState });
            Call("refreshPlayerBattleEffect", "p1", "{HP:77,MP:8}");
            Assert.Equal(new[] { 77, 8 }, new[] { LastR2B<XmdsUnitPropEventB2C>("p1").Prop.HP, LastR2B<XmdsUnitPropEventB2C>("p1").Prop.MP });
            Call("refreshPlayerAvatar", "p1", "{avatars:[{tag:2,fileName:'b.x',effectType:1}]}");
            Assert.Equal("b.x", LastR2B<PlayAvatarEventB2C>("p1").Avatars.Single().FileName);
            // An unknown player only has to return without error.
            Call("refreshPlayerPKValue", "nobody", 1);
        }

        [Fact]
        public void SkillsAndSkillChange()
        {
            // 257 is expected to give OperateID 1. id, level, skillTime and cdTime land in
            // SkillID, SkillLevel, SkillTimestampMS and SkillCDDecreasePercent.
            Call("refreshPlayerSkill", "p1", 257, "[{id:5,level:2,type:1,talentLevel:[1,2,3],skillTime:10,cdTime:4}]");
            PlayerSkillChangeEventR2B evt = LastR2B<PlayerSkillChangeEventR2B>("p1");
            Assert.Equal(1, (int)evt.OperateID);
            Assert.Equal(new long[] { 5, 2, 10, 4 }, new long[] { evt.SkillList[0].SkillID, evt.SkillList[0].SkillLevel, evt.SkillList[0].SkillTimestampMS, evt.SkillList[0].SkillCDDecreasePercent });
            // Each skill change is recorded on the player as old id, new id and level data. The
            // third talent level 6 becomes TalentSkillLevel3, and an empty data string records
            // null.
            Call("playerChangeSkill", "p1", 101, 102, "{level:3,talentLevel:[4,5,6],skillType:1}");
            Call("playerChangeSkill", "p1", 102, 103, "");
            List<object[]> changes = ((XmdsInstancePlayer)Service.getPlayer("p1").BindingActor).SkillChanges;
            SkillLevelData data = (SkillLevelData)changes[0][2];
            Assert.Equal(new object[] { 101, 102 }, changes[0].Take(2));
            Assert.Equal(new[] { 3, 6 }, new[] { data.SkillLevel, data.TalentSkillLevel3 });
            Assert.Null(changes[1][2]);
        }

        [Fact]
        public void PropertyChangeLastsFromNow()
        {
            long before = CommonLang.TimeUtil.GetTimestampMS();
            // The input timestamp 1 is not used: the event's TimestampMS is the current time plus
            // duration 5000, bracketed by readings taken before and after.
            Call("refreshPlayerPropertyChange", "p1", "{changeType:1,valueType:2,value:30,duration:5000,timestamp:1}");
            PropertyChangeEventR2B evt = LastR2B<PropertyChangeEventR2B>("p1");
            Assert.Equal(30, evt.ChangeValue);
            Assert.InRange(evt.TimestampMS, before + 5000, CommonLang.TimeUtil.GetTimestampMS() + 5000);
        }

        [Fact]
        public void MountBagsTeamsAndReady()
        {
            Call("refreshSummonMount", "p1", 100, 1);
            Assert.True(LastR2B<PlayerSummonMountEventR2B>("p1").IsSummonMount);
            // Value 1 summons the mount and 2 dismisses it.
            Call("refreshSummonMount", "p1", 100, 2);
            Assert.False(LastR2B<PlayerSummonMountEventR2B>("p1").IsSummonMount);
            Call("refreshPlayerRemainBagCountData", "p1", 5);
            Assert.Equal(5, LastR2B<SyncPlayerInventorySizeEventR2B>("p1").Size);
            Call("refreshPlayerRemainTeamBagCountData", "p1", 6);
            Assert.Equal(6, LastR2B<TeamInventorySizeChangeEventR2B>("p1").size);
            // The team member list is delivered under the TeamInfo kind, not as R2B.
            Call("refreshPlayerTeamData", "p1", "['p1','p2']");
            Assert.Equal(new[] { "p1", "p2" }, ((TeamInfoEventR2B)Received("p1", "TeamInfo").Single()).UUIDList);
            Call("refreshTeamData", "p1", "{leaderId:'p2',members:[{followLeader:1,uuid:'p1'}]}");
            TeamDataEventR2B team = LastR2B<TeamDataEventR2B>("p1");
            Assert.Equal("p2", team.LeaderId);
            Assert.Equal(1, team.TeamMembers.Single().followLeader);
            Call("playerReady", "p1");
            Assert.Single(Received("p1", "Ready"));
        }

        [Fact]
        public void PKNotices()
        {
            // Returns 0 and notifies when the player is not in PVP.
            Assert.Equal(0, Call("refreshPlayerPKMode", "p1", true, 3).readInt());
            ((XmdsVirtual)Service.getPlayer("p1").BindingActor.Virtual).InPVP = true;
            // With InPVP set and the first argument true, the reply is 1 and no PK mode event is
            // sent.
            Assert.Equal(1, Call("refreshPlayerPKMode", "p1", true, 3).readInt());
            Assert.Empty(Received("p1", "R2B").OfType<PlayerPKModeChangeEventR2B>());
            // With false, the change goes through even in PVP and reports mode 3.
            Assert.Equal(0, Call("refreshPlayerPKMode", "p1", false, 3).readInt());
            Assert.Equal(3, (int)LastR2B<PlayerPKModeChangeEventR2B>("p1").CurPKMode);
            Call("refreshPlayerPKValue", "p1", 9);
            Assert.Equal(9, LastR2B<PlayerPKValueChangeEventR2B>("p1").ChangeValue);
            Call("refreshPlayerPKLevel", "p1", 4);
            Assert.Equal(4, (int)LastR2B<PlayerPKLevelChangeEventR2B>("p1").CurPKLv);
            Service.getPlayer("p1").BindingObject = null;
            // A player without a bound object gives 0.
            Assert.Equal(0, Call("refreshPlayerPKMode", "p1", true, 3).readInt());
        }

        [Fact]
        public void PetNotices()
        {
            Call("refreshPlayerPetBaseInfoChange", "p1", PetBase);
            Assert.Equal("cat", LastR2B<PetBaseInfoChangeEventR2B>("p1").BaseInfo.name);
            // Operation 1 delivers the new pet props (HP 60), while the reply stays 150, the
            // entered pet's HP.
            Assert.Equal(150, Call("refreshPlayerPetDataChange", "p1", 1, PetParts).readInt());
            PetDataChangeEventR2B change = LastR2B<PetDataChangeEventR2B>("p1");
            Assert.Equal(60, change.Data.UnitProp.HP);
            // Operation 2 sends the change with no data.
            Assert.Equal(150, Call("refreshPlayerPetDataChange", "p1", 2, "{}").readInt());
            Assert.Null(LastR2B<PetDataChangeEventR2B>("p1").Data);
            // A player without a pet gets 0.
            Assert.Equal(0, Call("refreshPlayerPetDataChange", "p2", 1, PetParts).readInt());
            // 258 is expected to give OperateID 2.
            Call("refreshPlayerPetSkillChange", "p1", 258, "[{id:6,level:1,type:0,talentLevel:[0,0,1]}]");
            PetSkillChangeEventR2B skills = LastR2B<PetSkillChangeEventR2B>("p1");
            Assert.Equal(2, (int)skills.OperateID);
            Assert.Equal(1, skills.SkillList.Single().TalentSkillLevel3);
            Call("refreshPlayerPetPropertyChange", "p1", "{changeType:1,value:10,valueType:2,duration:100,timestamp:5}");
            // Unlike the player's property change, the pet's keeps the input timestamp 5.
            Assert.Equal(5, LastR2B<PetPropertyChangeEventR2B>("p1").Order.TimestampMS);
            Call("refreshPlayerPetFollowModeChange", "p1", 258);
            Assert.Equal(2, (int)LastR2B<PetFollowModeChangeEventR2B>("p1").mode);
        }

        [Fact]
        public void ReviveHelpAndAddHp()
        {
            Call("revivePlayer", "p1", "{type:1,qty:2,itemType:'R5',hp:100,mp:50}");
            PlayerRebirthEventR2B rebirth = LastR2B<PlayerRebirthEventR2B>("p1");
            Assert.Equal(new object[] { (byte)1, 2, "R5", "p1", 100, 50 }, new object[] { rebirth.Type, rebirth.Consume.Qty, rebirth.Consume.Type, rebirth.Consume.playerId, rebirth.HP, rebirth.MP });
            // The unknown helper is skipped, so only p2's help is recorded.
            Call("helpRevivePlayer", "p1", "p2", 3);
            Call("helpRevivePlayer", "p1", "nobody", 3);
            Assert.Same(Service.getPlayer("p2"), Received("p1", "HelpRebirth").Single());
            // Adding 50 HP raises p1 from the entered 500 to 550, and the AddHP notice lists only
            // the known p2. The mp call adds no second AddHP record.
            Call("addPlayerAtt", "p1", "['p2','nobody']", "hp", 50);
            Call("addPlayerAtt", "p1", "['p2']", "mp", 50);
            Assert.Equal(550, Service.getPlayer("p1").BindingActor.CurrentHP);
            Assert.Same(Service.getPlayer("p2"), ((List<IPlayer>)Received("p1", "AddHP").Single()).Single());
        }
    }
}
