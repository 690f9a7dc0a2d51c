/*
 * Converts a dynamic list of skill records into a UnitSkillData, sorting each parsed GameSkill
 * into the card-skill list or the normal-skill list by its type. Any conversion error is logged,
 * and the whole result becomes null.
 */
using Ice;
using CommonAI;
using CommonAI.Zone.Helper;
using CommonAIServer;
using CommonLang;
using System;
using System.Collections.Generic;
using XmdsCommon.Plugin;

namespace XmdsServerEdgeJS
{
    public partial class XmdsPlayerUtil
    {


        public UnitSkillData createXmdsUnitSkillInfo(dynamic input)
        {
            try
            {
                UnitSkillData unitSkillData = new UnitSkillData();
                // Both lists are set fresh, so each call starts empty and the Add calls below have
                // a list to fill.
                unitSkillData.normalSkill.UnitSkills = new List<GameSkill>();
                unitSkillData.cardSkill.UnitSkills = new List<GameSkill>();
                foreach (dynamic item in input)
                {
                    GameSkill gameSkill = new GameSkill();
                    // Each item must carry skillTime, id, level and type; a missing or
                    // unconvertible value throws and ends the call in the catch.
                    gameSkill.SkillTimestampMS = (long)item.skillTime;
                    gameSkill.SkillID = (int)item.id;
                    gameSkill.SkillLevel = (int)item.level;
                    gameSkill.SkillType = (XmdsSkillType)item.type;
                    // When present, talentLevel needs at least three entries; optional fields that
                    // are null keep the GameSkill defaults.
                    if (item.talentLevel != null)
                    {
                        gameSkill.TalentSkillLevel1 = (int)item.talentLevel[0];
                        gameSkill.TalentSkillLevel2 = (int)item.talentLevel[1];
                        gameSkill.TalentSkillLevel3 = (int)item.talentLevel[2];
                    }
                    if (item.autoLaunch != null)
                    {
                        gameSkill.AutoLaunch = (bool)item.autoLaunch;
                    }
                    if (item.cdTime != null)
                    {
                        gameSkill.SkillCDDecreasePercent = (int)item.cdTime;
                    }
                    if (gameSkill.SkillType == XmdsSkillType.CARD)
                    {
                        unitSkillData.cardSkill.UnitSkills.Add(gameSkill);
                    }
                    else
                    {
                        unitSkillData.normalSkill.UnitSkills.Add(gameSkill);
                    }
                }

                return unitSkillData;
            }
            catch (Exception ex)
            {
                log.Error("createXmdsUnitSkillInfo error: " + ex.Message, ex);
                // Callers get null rather than a partial result when any single item fails.
                return null;
            }
        }


    }
}
