/*
 * Builds a plugin unit-data object from a dynamic input, filling each section from one named input
 * member through sibling builder methods, and fills property sets by copying members from a
 * dynamic source. Both methods log any exception and return null instead of throwing, so callers
 * must check for null.
 */
using CommonAI;
using CommonAIServer;
using CommonLang;
using Ice;
using System;
using XmdsCommon.Plugin;

namespace XmdsServerEdgeJS
{
    public partial class XmdsPlayerUtil
    {
        /// <summary>
        /// XmdsCommon.Plugin库的新方式
        /// </summary>
        public XmdsCommon.Plugin.XmdsUnitData createXmdsUnitData(dynamic input, string playerId)
        {
            try
            {
                XmdsCommon.Plugin.XmdsUnitData data = new XmdsCommon.Plugin.XmdsUnitData();
                data.BaseInfo = createXmdsUnitBaseInfo(input.basic);
                data.UnitPKInfo = createXmdsPKInfo(input.pkInfo);
                data.AvatarList = createXmdsAvatarInfoList(input.avatars);
                data.Prop = createXmdsUnitProp(input.effects, playerId);
                // If the effects copy returned null, this assignment throws and the catch below
                // turns the whole result into null.
                data.Prop.HP = (int)input.tempData.hp;
                // The negated test also catches zero, so an hp of 0 or -5 is logged and replaced
                // by 1.
                if (!(data.Prop.HP > 0))
                {
                    log.Error("单位血量为负值：" + data.Prop.HP.ToString());
                    data.Prop.HP = 1;
                }
                // PropExt is not dereferenced here, so a failed extended copy leaves it null while
                // data is still returned.
                data.PropExt = createXmdsUnitProp(input.effectsExt, playerId);
                UnitSkillData us = createXmdsUnitSkillInfo(input.skills);
                data.Skills = us.normalSkill;
                data.CardSkills = us.cardSkill;
                int addTestPetData = (int)input.addTestPetData;
                // Pet data is built only when the flag is exactly 1; any other value leaves
                // UnitPetData unset here.
                if (addTestPetData == 1)
                {
                    data.UnitPetData = createPetData(input.petBase, input.petEffect, input.petSkill, input.petMode);
                }
                data.UnitSceneInfo = createSceneInfo(input.sceneData);
                return data;
            }
            catch (Exception ex)
            {
                log.Error("createXmdsUnitData error: " + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Copies the same-named members of effects onto a new property set. Any failure is
        /// logged and yields null.
        /// </summary>
        public XmdsUnitProp createXmdsUnitProp(dynamic effects, string playerId)
        {
            try
            {
                XmdsUnitProp prop = new XmdsUnitProp();
                ServerUtils.DynamicToObject(effects, prop);
                return prop;
            }
            catch (Exception ex)
            {
                log.Error("createXmdsUnitProp error: " + playerId + ", " + ex.Message, ex);
                return null;
            }
        }
    }
}
