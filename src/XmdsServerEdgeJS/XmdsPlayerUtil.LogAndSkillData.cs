/*
 * Adds an instance logger and a nested holder pairing normal and card skill info to the partial
 * XmdsPlayerUtil.
 */
using CommonAI.Data;
using XmdsCommon.Plugin;
using XmdsCommonServer;
using XmdsServerNode;
using static CommonLang.Log.LoggerFactory;
using Logger = CommonLang.Log.Logger;

namespace XmdsServerEdgeJS
{
    public partial class XmdsPlayerUtil
    {
        /// <summary>
        /// Instance field, so the factory lookup runs per XmdsPlayerUtil.
        /// </summary>
        private readonly Logger log = GetLogger("XmdsPlayer");

        public class UnitSkillData
        {
            /// <summary>
            /// Both fields start as new objects, so neither is null unless reassigned.
            /// </summary>
            public XmdsCommon.Plugin.XmdsUnitSkillInfo normalSkill = new XmdsCommon.Plugin.XmdsUnitSkillInfo();
            public XmdsCommon.Plugin.XmdsUnitSkillInfo cardSkill = new XmdsCommon.Plugin.XmdsUnitSkillInfo();
        }
    }
}
