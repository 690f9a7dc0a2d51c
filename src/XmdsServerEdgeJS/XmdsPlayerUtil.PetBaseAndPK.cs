/*
 * Builds pet display data and PK state records from loosely typed dynamic input by copying named
 * members through explicit casts. Neither method validates values; any failure is logged through
 * the shared log field and returned as null, so callers must check for null.
 */
namespace XmdsServerEdgeJS
{
    using System;
    using CommonLang.Log;
    using XmdsCommon.Plugin;
    
    public partial class XmdsPlayerUtil
    {
        #region PetBase
    
        /// <summary>
        /// Members are read by name through runtime binding, so a missing member or a value that
        /// cannot be converted throws here and falls to the catch.
        /// </summary>
        public PetBaseInfo createPetBaseData(dynamic petBase)
        {
            try
            {
                PetBaseInfo baseInfo = new PetBaseInfo();
    
                baseInfo.AvatarModel = (String)petBase.Model;
                baseInfo.AvatarModelScale = (int)petBase.ModelPercent;
                baseInfo.EffectModel = (String)petBase.ModelStar;
                baseInfo.EffectScale = (int)petBase.ModelStarPercent;
                baseInfo.EffectSceneScale = (int)petBase.ModelStarScenePercent;
                baseInfo.level = (int)petBase.level;
                baseInfo.name = (String)petBase.name;
                baseInfo.QColor = (byte)petBase.Qcolor;
                baseInfo.TemplateID = (int)petBase.templateId;
                baseInfo.IconName = (String)petBase.Icon;
                baseInfo.StateLv = (byte)petBase.upGradeLevel;
    
                return baseInfo;
            }
            catch (Exception e)
            {
                // One bad field discards the whole record rather than leaving that field at its
                // default.
                this.log.Error("createPetBaseData error: " + e.Message, e);
                return null;
            }
        }
    
        #endregion
    
        #region PK
    
        public PKInfo createXmdsPKInfo(dynamic input)
        {
            try
            {
                PKInfo pkInfo = new PKInfo();
    
                // Enum casts are not range-checked, so an unlisted mode or level number is kept as
                // an undefined enum value instead of throwing.
                pkInfo.CurPKMode = (CommonAI.Data.PKMode)input.mode;
                pkInfo.CurPKValue = (Int32)input.value;
                pkInfo.CurPKLevel = (CommonAI.Data.PKLevel)input.level;

                return pkInfo;
            }
            catch (Exception e)
            {
                this.log.Error("createXmdsPKInfo error: " + e.Message, e);
                return null;
            }
        }
    
        #endregion
    }
}
