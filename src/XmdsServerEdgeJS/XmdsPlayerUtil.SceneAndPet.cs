/*
 * Turns dynamic scene and pet data into SceneInfo, PetData and XmdsPetConifg objects. Each builder
 * catches any exception, logs it under its own method name and returns null, so callers must check
 * the result for null. createPetData passes its four inputs to separate builders in a fixed order,
 * and createPetConfig supplies one of those parts.
 */
using System;
using System.Web;
using CommonLang.Log;
using System.Web.Helpers;
using XmdsCommon.Plugin;

namespace XmdsServerEdgeJS {
    public partial class XmdsPlayerUtil {

        public SceneInfo createSceneInfo(dynamic sceneData) {
            try {
                // If this cast fails, the catch returns null rather than a default SceneInfo.
                int allowAutoGuard = (int)sceneData.allowAutoGuard;
                SceneInfo info = new SceneInfo();
                // Auto guard defaults to on. Only a value of exactly 1 turns it off, so 0, 2 or -1
                // all leave it true.
                info.AllowAutoGuard = true;
                if (allowAutoGuard == 1) {
                    info.AllowAutoGuard = false;
                }
                return info;
            } catch (Exception ex) {
                log.Error($"createSceneInfo error: {ex.Message}", ex);
                return null;
            }
        }

        /// <summary>
        /// Builds a pet from its four parts in order. Any part that throws or comes back null aborts
        /// the whole pet and yields null, never a partly filled PetData.
        /// </summary>
        public PetData createPetData(dynamic petBase, dynamic petEffect, dynamic petSkill, dynamic petMode) {
            try {
                PetData petData = new PetData();

                PetBaseInfo baseInfo = createPetBaseData(petBase);
                petData.BaseInfo = baseInfo;

                XmdsUnitProp unitProp = createXmdsUnitProp(petEffect, "");
                petData.UnitProp = unitProp;

                UnitSkillData skillData = createXmdsUnitSkillInfo(petSkill);
                // Only the normal skills are kept. If skillData is null, reading normalSkill
                // throws and the catch returns null.
                petData.SkillInfo = skillData.normalSkill;

                XmdsPetConifg petConfig = createPetConfig(petMode);
                petData.PetConfig = petConfig;
                // This check runs after all four parts are built, so every builder is still called
                // when an earlier part came back null.
                if (baseInfo == null || unitProp == null || petConfig == null) {
                    return null;
                }
                return petData;
            } catch (Exception ex) {
                log.Error($"createPetData error: {ex.Message}", ex);
                return null;
            }
        }

        public XmdsPetConifg createPetConfig(dynamic petMode) {
            try {
                XmdsPetConifg config = new XmdsPetConifg();
                // The value is cast straight to the follow-mode enum, so a number with no matching
                // member is not rejected here.
                config.Mode = (XmdsPetConifg.XmdsPetFollowMode)petMode;

                return config;
            } catch (Exception ex) {
                log.Error($"createPetConfig error: {ex.Message}", ex);
                return null;
            }
        }

    }

}
